/*
 * Defines a sphere-only variant of the oblique cylindrical equal-area projection class, where the
 * line is set by two points instead of an azimuth. No projection math is overridden here. The
 * constructor narrows the accepted parameter set, stores default points, sets Q_mode and then
 * recomputes derived state through the inherited datumChanged. A nested MetaClass singleton lets
 * callers create instances from an EPSG code and WKT text.
 */
using System ;

namespace LorlaRel.NDK {

	//==============================================================================
	//  DRAROVEL_CSProjObliqueCylindricalEqualAreaTwoPoint
	//==============================================================================

	/// <summary>
	///  Units supported classes available via <see cref="M:LorlaRel.NDK.DRAROVEL_CSFactory.ByEPSG(System.Int32)">DRAROVEL_CSFactory.ByEPSG</see> and <see cref="M:LorlaRel.NDK.DRAROVEL_CSFactory.ByWKT(System.String)">DRAROVEL_CSFactory.ByWKT</see> factory methods.
	/// </summary>
	public class DRAROVEL_CSProjObliqueCylindricalEqualAreaTwoPoint : DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth {
		//==============================================================================

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">EPSG code</param>
		/// <param name="_wkt">WKT definition</param>
		public DRAROVEL_CSProjObliqueCylindricalEqualAreaTwoPoint( int _epsg, string _wkt )
			: base(_epsg, _wkt) {
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;

			// Accepted parameters are the false easting and northing plus the longitude and
			// latitude of two points, stored in radians as the defaults below show.
			FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting |
			DRAROVEL_CSProjParameter.gppFalseNorthing |
			DRAROVEL_CSProjParameter.gppLongitudeOfPoint_1 |
			DRAROVEL_CSProjParameter.gppLatitudeOfPoint_1 |
			DRAROVEL_CSProjParameter.gppLongitudeOfPoint_2 |
			DRAROVEL_CSProjParameter.gppLatitudeOfPoint_2 ;

			FIsRevertible = true ;
			// FIsEllipsoid false together with FIsSpheroid true marks this projection as working
			// on a sphere only.
			FIsEllipsoid = false ;
			FIsSpheroid = true ;
			FDescription = "" ;

			// defaults
			FParameters.LongitudeOfPoint_1 = LorlaRel.RTL.__Global.DegToRad(60) ;
			// Default points are (lon 60°, lat 60°) and (lon 0°, lat 0°), converted to radians
			// before storing.
			FParameters.LatitudeOfPoint_1 = LorlaRel.RTL.__Global.DegToRad(60) ;
			FParameters.LongitudeOfPoint_2 = LorlaRel.RTL.__Global.DegToRad( 0) ;
			FParameters.LatitudeOfPoint_2 = LorlaRel.RTL.__Global.DegToRad(0) ;

			// Q_mode and the default points are set before base.datumChanged(), so the
			// recomputation runs on this object's final values.
			Q_mode = 1 ;

			base.datumChanged() ;
		}
		//==============================================================================

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy() {
			// The copy is rebuilt through the constructor from EPSG and WKT, so it gets fresh
			// defaults and recomputed state rather than copied fields.
			return new DRAROVEL_CSProjObliqueCylindricalEqualAreaTwoPoint(EPSG, WKT);
		}
		//==============================================================================

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() {
			return MetaClass.fInstance ;
		}
		//==============================================================================

		#region Statics

			//=========================================================================
			// DRAROVEL_CSProjObliqueCylindricalEqualAreaTwoPoint
			//=========================================================================
			public new class MetaClass : DRAROVEL_CSProjObliqueCylindricalEqualAreaAzimuth.MetaClass {
				/// <summary>
				/// Single shared instance; `new` hides the base MetaClass's fInstance and Instance,
				/// so GetMetaClass returns this type's metadata.
				/// </summary>
				internal static new readonly MetaClass fInstance = new MetaClass();

				public static new MetaClass Instance {
					get { return fInstance; }
				}

				public override Type ActualType {
					 get { return typeof( LorlaRel.NDK.DRAROVEL_CSProjObliqueCylindricalEqualAreaTwoPoint ); } 
				}

				/// <summary>
				/// Factory entry used through the metaclass: creates a fresh projection for the
				/// given EPSG code and WKT.
				/// </summary>
				public override object @new( int _epsg, string _wkt ) {
					return new DRAROVEL_CSProjObliqueCylindricalEqualAreaTwoPoint( _epsg, _wkt ) ;
				}
			}

			//=========================================================================

			#endregion statics

		//==============================================================================
	}
}
