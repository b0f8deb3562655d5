namespace LorlaRel.NDK {
#pragma warning disable 1591
	using System;
	using LorlaRel.RTL;

	/// <summary>
	/// Loximuthal (PCYL) projection.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, 
												  CharSet = System.Runtime.InteropServices.CharSet.Auto )]
	public class DRAROVEL_CSProjLoximuthal : DRAROVEL_CSProjAbstract  {
		#region protected
		   protected double Q_phi1;
		   protected double Q_cosphi1;
		   protected double Q_tanphi1;


		   /* (INHERITED)
			* Recalculate internal parameters due to parameters change
			*/
		   protected internal override void datumChanged() {
				base.datumChanged();

				Q_phi1 = FParameters.StandardParallel_1;

				Q_cosphi1 = LorlaRel.RTL.__Global.Cos(Q_phi1);

				// A standard parallel at a pole makes cos(phi1) about 0. Along that parallel the
				// scale would divide by zero, so error 101 is raised.
				if( Q_cosphi1 < 1E-7 ) {
					FError = 101;
					return;
				}

				// This stores tan(pi/4 + phi1/2), the reference term for the logarithm in both
				// projection directions.
				Q_tanphi1 = LorlaRel.RTL.__Global.Tan(DtConsts.HalfPiPa / 2 + Q_phi1 / 2);

				setValidity( FParameters.CentralMeridian,
							 3.141418120664594,
							 0, 
							 1.570621793869697
						   );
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
		public DRAROVEL_CSProjLoximuthal( int _epsg, string _wkt ) : base(_epsg, _wkt) {
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
							  DRAROVEL_CSProjParameter.gppFalseEasting |
							  DRAROVEL_CSProjParameter.gppFalseNorthing |
							  DRAROVEL_CSProjParameter.gppStandardParallel_1;

			FIsRevertible = true;
			FIsEllipsoid = false;
			FIsSpheroid   = true;

			FDescription = "";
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
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjLoximuthal( EPSG, WKT );
		}

		/* (INHERITED)
		 * Project ry ref.
		 * <param name="_coords">
		 * source and destination coordinates as 3d point
		 * </param> 
		 */
		public override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
		   Double x, y, phi, phi_diff;

		   x = 0;
		   y = 0;
		  
		   projectPre(_coords, ref x, ref y );
		  
		   // In the forward projection, y is the latitude offset from phi1. Close to phi1, the
		   // limit x * cos(phi1) replaces the 0/0 form.
		   phi_diff = y - Q_phi1;
		   if( Math.Abs( phi_diff ) < 1E-7 ) {
			   x = x * Q_cosphi1;
		   }
		   else {
			   phi = DtConsts.HalfPiPa / 2 + y / 2;
			   // When tan is at its pole or its zero, the logarithm cannot be evaluated, so x is
			   // collapsed to 0.
			   if( Math.Abs( phi ) < 1E-7 || Math.Abs( Math.Abs( phi ) - (Math.PI/2) ) < 1E-7 ) {
				   x = 0;
			   }
			   else
				   x = x * phi_diff / Math.Log( LorlaRel.RTL.__Global.Tan( phi ) / Q_tanphi1 );
		   }

		   projectPost(ref _coords, x, phi_diff );  
		}
		 
		/* (INHERITED)
		 * Unproject ref.
		 * <param name="_coords">
		 * source and destination coordinates as 3d point
		 * </param> 
		 */
		public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
		   Double x, y, lat, lam_diff;

		   x = 0;
		   y = 0;

		   unprojectPre(_coords, ref x, ref y);

		   // In the inverse, the planar y plus phi1 gives back the latitude, since y is the
		   // latitude offset from phi1.
		   lam_diff = y + Q_phi1;

		   // This inverts the forward near-phi1 limit by dividing by cos(phi1).
		   if( Math.Abs( y ) < 1E-7 ) {
			   x = x / Q_cosphi1;
		   }
		   else {
			   lat = DtConsts.HalfPiPa / 2 + lam_diff / 2;
			   if( Math.Abs(Math.Abs( lat ) - (Math.PI / 2 )) < 1E-7 ||
				   Math.Abs( lat ) < 1E-7 ) {
				   x = 0;
			   }
			   else {
				   // This inverts the forward scaling by multiplying by ln(tan ratio) / offset.
				   x = x * LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Tan(lat) / Q_tanphi1) / y;
			   }
		   }
		   unprojectPost(ref _coords, x, lam_diff);   
		}

		/* (INHERITED)
		 * Access meta class.
		 * <returns>
		 * Meta class.
		 * </returns>
		 */
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return DRAROVEL_CSProjLoximuthal.MetaClass.Instance;
		}

		#endregion DRAROVEL_CSProjAbstract

		#region Nested Types
		/// <summary>
		/// Meta class.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass {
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
					return typeof( DRAROVEL_CSProjLoximuthal );
				}
			}
			
			/// <inheritdoc/>
			public override object @new( int _epsg, String _wkt ) {
				return new DRAROVEL_CSProjLoximuthal( _epsg, _wkt );
			}
		}
	#endregion
	}
#pragma warning restore 1591
}
