/*
 * Settings for a 3D viewer flood surface: active flag, level, color and transparency.
 */
using System ;
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	
	public struct DRAROVEL_Viewer3DFlood
	{
		public bool Active;
		public double Level;
		public Int32 Color;
		public Int32 Transparency;
	}
}
