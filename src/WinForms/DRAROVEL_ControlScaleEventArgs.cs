/*
 * Carries two points, a distance and a units string as event data that is set once in the
 * constructor and then only read through get-only properties.
 */
#pragma warning disable 1591

namespace LorlaRel.NDK.WinForms
{
	[global::System.Runtime.InteropServices.StructLayoutAttribute(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet=global::System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_ControlScaleEventArgs : global::System.EventArgs
	{
		private global::LorlaRel.NDK.DRAROVEL_Point pointA;
		private global::LorlaRel.NDK.DRAROVEL_Point pointB;
		private double distance;
		private string units;
		/// <summary>
		/// Stores each argument exactly as given, without checks, so a null units string or a
		/// negative distance reaches handlers unchanged.
		/// </summary>
		public DRAROVEL_ControlScaleEventArgs(global::LorlaRel.NDK.DRAROVEL_Point _ptA, global::LorlaRel.NDK.DRAROVEL_Point _ptB, double _distance, string _units)
		{
			this.pointA = _ptA;
			this.pointB = _ptB;
			this.distance = _distance;
			this.units = _units;
		}
		public DRAROVEL_Point PointA
		{
			get
			{
				return this.pointA;
			}
		}
		public DRAROVEL_Point PointB
		{
			get
			{
				return this.pointB;
			}
		}
		public double Distance
		{
			get
			{
				return this.distance;
			}
		}
		public string Units
		{
			get
			{
				return this.units;
			}
		}
	}
}
#pragma warning restore 1591
