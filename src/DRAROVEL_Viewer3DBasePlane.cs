/*
 * Settings for a 3D viewer base plane: active flag, level and colors.
 */
using System ;
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	
	public struct DRAROVEL_Viewer3DBasePlane
	{
		public bool Active;
		public double Level;
		public Int32 BackgroundColor;
		public Int32 GridColor;
	}
}
