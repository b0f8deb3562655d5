/*
 * Maps points between geographic and planar coordinates with a closed-form spherical formula,
 * exposed through the DRAROVEL_CSProjAbstract contract. The constructor fills the capability
 * fields and then calls datumChanged, so the validity limits are set last. Project3D_Ref and
 * Unproject3D_Ref run their math between the base class's pre and post steps, which supply l and p
 * and write the result back into the point. A nested singleton MetaClass lets callers create
 * instances by type.
 */
using System;

namespace LorlaRel.NDK {
	using LorlaRel.RTL;
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]	public class DRAROVEL_CSProjFlatPolarParabolic : DRAROVEL_CSProjAbstract {

		#region Private

        /// <summary>
        /// Calls the base version before setValidity, so the limits passed here, centred on the
        /// current central meridian, are the last ones applied.
        /// </summary>
        override protected internal void datumChanged()
		{
			base.datumChanged();

			setValidity( FParameters.CentralMeridian,
							  3.141418120664594,
							  0,
							  1.570621793869697 );
		}

		#endregion

		#region Public

		public DRAROVEL_CSProjFlatPolarParabolic( int    _epsg,
												  String _wkt
												) : base( _epsg, _wkt )
		{
			// Only central meridian, false easting and false northing are accepted as parameters,
			// and only the spherical form is flagged, matching formulas that carry no ellipsoid
			// terms.
			FSubtype             = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
			FParametersSet       = DRAROVEL_CSProjParameter.gppCentralMeridian |
								   DRAROVEL_CSProjParameter.gppFalseEasting |
								   DRAROVEL_CSProjParameter.gppFalseNorthing ;
			FIsRevertible        = true;
			FIsEllipsoid         = false;
			FIsSpheroid          = true;
			FDescription         = System.Text.Encoding.Default.GetString( new byte[] {
				0x6D, 0x69, 0x2D, 0x6C, 0x61, 0x74, 0x69, 0x74,  0x75, 0x64, 0x65, 0x20, 0x70, 0x61, 0x72, 0x61,
				0x62, 0x6F, 0x6C, 0x69, 0x63, 0x20, 0x6F, 0x72,  0x20, 0x45, 0x6B, 0x68, 0x61, 0x72, 0x64, 0x74
			} );
			// Called last so that setValidity reads the central meridian once every field above
			// has been set.
			datumChanged();
        }

		#endregion //Public

		#region Overridden funcions

        /// <summary>
        /// Rebuilds a fresh instance from EPSG and WKT alone, so the copy holds only what the
        /// constructor derives from those two values.
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract proj ;
			proj = new DRAROVEL_CSProjFlatPolarParabolic( EPSG,
							                              WKT
														) ;
			return proj ;
		}

        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double l = 0, p = 0 ;

			this.projectPre( _coords, ref l, ref p ) ;
			// The forward math has three steps: an auxiliary angle from a scaled sine of p, x
			// scaled by a factor in two thirds of that angle, and y from the sine of one third of
			// it. Example: p = 0 gives an auxiliary angle of 0 and a factor of 0.9258200997725514
			// * (2 - 1), so x = 0.92582 * l and y = 0.
			p = Math.Asin(0.9525793444156804 * Math.Sin(p));
			l *= 0.9258200997725514*(2*Math.Cos(p*0.666666666666666666)-1);
			p = 3.401680257083045*Math.Sin(p*0.333333333333333333);
			this.projectPost( ref _coords, l, p ) ;
		}

		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double l = 0, p = 0;

			this.unprojectPre(_coords, ref l, ref p);
			p /= 3.401680257083045;
			// Undoes the y scaling. Arcsine is undefined beyond ±1, so overshoots of no more than
			// 1e-8 are treated as rounding and clamped to ±π/2, while larger ones set FError to
			// 100 and output (0, 0).
			if (Math.Abs(p) >= 1.0)
			{
				if (Math.Abs(p) > 1.00000001)
				{
					this.FError = 100;
					this.unprojectPost(ref _coords, 0.0, 0.0);
					return;
				}
				else
				{
					if (p < 0)
						p = -1.5707963267948966;
					else
						p = 1.5707963267948966;
				}
			}
			else
				p = Math.Asin(p);
			// Multiplying by 3 recovers the forward auxiliary angle, so the same x factor can be
			// divided out. Its sine is then rescaled to the sine of the latitude, which gets the
			// same overshoot check.
			p *= 3;
			l /= (0.9258200997725514 * (2 * Math.Cos(p * 0.666666666666666666) - 1));
			p = Math.Sin(p) / 0.9525793444156804;
			if (Math.Abs(p) >= 1)
			{
				if (Math.Abs(p) > 1.00000001)
				{
					this.FError = 100;
					this.unprojectPost(ref _coords, 0.0, 0.0);
					return;
				}
				else
				{
					if (p < 0)
						p = -1.5707963267948966;
					else
						p = 1.5707963267948966;
				}
			}
			else
				p = Math.Asin(p);

			this.unprojectPost( ref _coords, l, p ) ;
		}

		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance ;
		}
		#endregion //Overriden functions

		#region MetaClass

		/// <summary>
		/// Class that can be called via reflection to create new instance of DRAROVEL_CSProjFlatPolarParabolic class.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass {

			/// <summary>
			/// Get an instance of this singleton class.
			/// </summary>
			public static MetaClass Instance {
				get {
					return fInstance ;
				}
			}

			/// <summary>
			/// Actual type of this class.
			/// </summary>
			override public Type ActualType {
				[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
				get {
					return typeof( DRAROVEL_CSProjFlatPolarParabolic ) ;
				}
			}

			/// <summary>
			/// Create a new instance of the corresponding DRAROVEL_CSProj class object.
			/// (for internal use only)
			/// </summary>
			/// <param name="_epsg">EPSG</param>
			/// <param name="_wkt">WKT string for projection</param>
			/// <returns>
			/// DRAROVEL_CSProj object
			/// </returns>
			override public Object @new( int _epsg, String _wkt )
			{
				return new DRAROVEL_CSProjFlatPolarParabolic( _epsg, _wkt ) ;
			}
			internal static readonly DRAROVEL_CSProjFlatPolarParabolic.MetaClass fInstance = new MetaClass() ;
		}// MetaClass
		#endregion //MetaClass
	}
}//namespace
