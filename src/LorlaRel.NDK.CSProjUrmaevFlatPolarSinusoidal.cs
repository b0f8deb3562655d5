namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	using System;
	/// <summary>
	///   Urmaev Flat-Polar Sinusoidal algorithm.
	/// </summary>
	public class DRAROVEL_CSProjUrmaevFlatPolarSinusoidal : DRAROVEL_CSProjAbstract
	{
		#region Protected
			
			/// <summary>
			/// Coefficient for y, equal to 1.139753528477 divided by Q_n; with n = 0.7 it is about
			/// 1.628.
			/// </summary>
			protected double Q_C_y ;
			protected double Q_n ;

			protected internal override void datumChanged(
			)
			{
				Q_n = FParameters.ScaleFactor ;
				// An n outside 0..1 sets error 101 and returns before the base update and the
				// limits, so Q_C_y keeps its previous value. n = 0 passes the check and makes
				// Q_C_y infinite.
				if ( Q_n < 0 || Q_n > 1 ) {
					FError = 101 ;
					return;
				}
				Q_C_y = 1.139753528477/Q_n ;
				base.datumChanged();
				setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697 );
			}
		#endregion
		#region ctors/dtor

			/// <summary>
			///   Create object with default values.
			/// </summary>
			public DRAROVEL_CSProjUrmaevFlatPolarSinusoidal(int _epsg, String _wkt)
				: base(_epsg,_wkt)
			{
				FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
				FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
						DRAROVEL_CSProjParameter.gppFalseEasting |
						DRAROVEL_CSProjParameter.gppFalseNorthing |
            			DRAROVEL_CSProjParameter.gppScaleFactor ;

				FIsRevertible     = true;
				FIsEllipsoid      = false;
				FIsSpheroid       = true ;

				FDescription      = "";

				// Set before datumChanged, which reads this value as n.
				FParameters.ScaleFactor = 0.7 ;
				P_es = 0.0;
				datumChanged();
			}
		#endregion

		#region Overridden Members

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract CreateCopy()
			{
				DRAROVEL_CSProjAbstract result = new DRAROVEL_CSProjUrmaevFlatPolarSinusoidal( EPSG, WKT );
				
				
				return result;
			}

			override public void Project3D_Ref(ref DRAROVEL_Point3D _coords)
			{
				double lam = 0;
				double phi = 0 ;

				projectPre(_coords, ref lam, ref phi);

				// Replaces the latitude with asin(n sin phi); both x and y use this new value.
				phi = utAasin( Q_n * Math.Sin( phi ) ) ;

				// Example with n = 0.7 at the pole: the new latitude is asin(0.7), about 0.775, so
				// y is about 1.263 and x is about 0.627 times lam.
				double x = 0.8773826753  * lam * Math.Cos( phi );
				double y = Q_C_y * phi;

				projectPost(ref _coords, x, y);
			}

			override public void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
			{
				double lam = 0;
				double phi = 0 ;
				double x, y;
				unprojectPre(_coords, ref lam, ref phi);

				// Dividing by Q_C_y recovers the auxiliary latitude, which both results below use.
				phi /= Q_C_y ;
				// Latitude is asin(sin(aux)/n); the longitude divides by the same cosine that the
				// forward step multiplied by.
				y = utAasin( Math.Sin( phi ) / Q_n ) ;
				x = lam / (0.8773826753 * Math.Cos( phi ));

				unprojectPost(ref _coords, x, y );
			}

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
			{
				return DRAROVEL_CSProjUrmaevFlatPolarSinusoidal.MetaClass.Instance;
			}

		#endregion

		#region MetaClass

			/// <summary>
			///   Metaclass.
			/// </summary>
			public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass {
				/// <summary>
				///   Instance method.
				/// </summary>
				public static new DRAROVEL_CSProjUrmaevFlatPolarSinusoidal.MetaClass Instance
				{
					get { return fInstance; }
				}

				internal static readonly DRAROVEL_CSProjUrmaevFlatPolarSinusoidal.MetaClass fInstance = new DRAROVEL_CSProjUrmaevFlatPolarSinusoidal.MetaClass() ;
				/// <summary>
				///   See:
				///   <see cref="DRAROVEL_CSProjAbstract.MetaClass.ActualType">MetaClass</see>.
				/// </summary>
				public override System.Type ActualType {
					get {
						return typeof( LorlaRel.NDK.DRAROVEL_CSProjUrmaevFlatPolarSinusoidal ) ;
					}
				}

			public override object @new(int _epsg, String _wkt)
			{
				return new DRAROVEL_CSProjUrmaevFlatPolarSinusoidal( _epsg, _wkt);
			}
		}
		#endregion
	}
}
