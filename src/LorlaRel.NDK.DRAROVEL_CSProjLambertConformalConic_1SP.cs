namespace LorlaRel.NDK {
#pragma warning disable 1591
	using System;
	using LorlaRel.RTL;

	/// <summary>
	/// Lambert Conformal Conic projection.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto,
												  CharSet = System.Runtime.InteropServices.CharSet.Auto )]
	public class DRAROVEL_CSProjLambertConformalConic_1SP : DRAROVEL_CSProjLambertConformalConic  {

		#region inherited

		#region protected
			/* (INHERITED)
			 * Recalculate internal parameters due to parameters change
			 */
			protected internal override void datumChanged() {
				// The single standard parallel is forced to equal the latitude of origin before
				// base.datumChanged runs. The base then sees phi1 = phi2 and builds a tangent cone
				// with n = sin(phi0).
				P_k0 = FParameters.ScaleFactor;
				// P_phi0 is set here because base.datumChanged reads it for rho0.
				P_phi0 = FParameters.LatitudeOfOrigin;
				FParameters.StandardParallel_1 = P_phi0;
				FParameters.StandardParallel_2 = P_phi0;
				base.datumChanged();

				// The validity area extends from phi0 toward the pole the cone opens to. The limit
				// on the far side is the constant passed here instead of the full 90 degrees.
				if( P_phi0 >= 0 ) {
					setValidity( FParameters.CentralMeridian,
								 3.141418120664594,
								 P_phi0,
								 1.570621793869697,
								 -1.4833553312699803,
								 1.570621793869697
							   );
				}
				else {
					setValidity(FParameters.CentralMeridian,
								3.141418120664594,
								P_phi0,
								1.570621793869697,
								-1.570621793869697,
								1.4833553312699803
							   );
				}
			}
		#endregion

		#region constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="_epsg">
		///   number, identifying EPSG standards
		/// </param>
		/// <param name="_wkt">
		///   definition string in WKT form
		/// </param>
		public DRAROVEL_CSProjLambertConformalConic_1SP( int _epsg, string _wkt ) : base( _epsg, _wkt ) {
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic;
			FParametersSet =   DRAROVEL_CSProjParameter.gppCentralMeridian |
							   DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
							   DRAROVEL_CSProjParameter.gppFalseEasting |
							   DRAROVEL_CSProjParameter.gppFalseNorthing |
							   DRAROVEL_CSProjParameter.gppScaleFactor ;

			FIsRevertible   = true;
			FIsEllipsoid    = true;
			FIsSpheroid     = true;

			FDescription    = "";
			// The default origin of 45 degrees keeps n away from 0. An origin on the equator would
			// set phi1 + phi2 = 0 and produce error 101.
			FParameters.LatitudeOfOrigin = LorlaRel.RTL.__Global.DegToRad( 45 );
			datumChanged();
		}

		#endregion constructor

		#region DRAROVEL_CSProjAbstract

		/* (INHERITED)
		 * Duplicate an object instance.
		 * <returns>
		 * Duplicated object.
		 * </returns>
		 */
		public override DRAROVEL_CSProjAbstract CreateCopy() {
			return new DRAROVEL_CSProjLambertConformalConic_1SP( EPSG, WKT );
		}

		/* (INHERITED)
		 * Access meta class.
		 * <returns>
		 * Meta class.
		 * </returns>
		 */
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() {
			return DRAROVEL_CSProjLambertConformalConic_1SP.MetaClass.Instance;
		}

		#endregion DRAROVEL_CSProjAbstract

		#region Nested Types
		/// <summary>
		/// Meta class.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
		public new class MetaClass : DRAROVEL_CSProjLambertConformalConic.MetaClass {
			static internal readonly MetaClass fInstance = new MetaClass();
			/// <summary>
			/// Public object constructor.
			/// </summary>
			public MetaClass() { }

			/// <summary>
			///  Singleton.
			/// </summary>
			public static MetaClass Instance {
				get {
					return fInstance;
				}
			}

			/// <summary>
			/// Returns object type.
			/// </summary>
			public override Type ActualType {
				get {
					return typeof( DRAROVEL_CSProjLambertConformalConic_1SP );
				}
			}
			
			/// <inheritdoc/>
			public override object @new( int _epsg, String _wkt ) {
				return new DRAROVEL_CSProjLambertConformalConic_1SP(_epsg, _wkt);
			}
		}	

		#endregion

		#endregion inherited
	}
#pragma warning restore 1591
}
