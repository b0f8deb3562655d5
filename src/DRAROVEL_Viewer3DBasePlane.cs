using System ;
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	using LorlaRel.RTL.DB;
	
	public struct DRAROVEL_Viewer3DBasePlane
	{
		public bool Active;
		public double Level;
		public Int32 BackgroundColor;
		public Int32 GridColor;
	}
}
