/*
 * Computes the Urmaev V projection on a sphere, in the forward direction only: FIsRevertible is
 * false and this class defines no inverse. Project3D_Ref maps the latitude to asin(Q_n sin phi).
 * From that it builds x with Q_m, and y from a cubic in that latitude scaled by Q_rmn, between
 * projectPre and projectPost. datumChanged only defers to the base. The nested MetaClass exposes a
 * shared instance and a factory.
 */
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	using System;
	/// <summary>
	///   Urmaev V algorithm.
	/// </summary>
	public partial class DRAROVEL_CSProjUrmaev_V : DRAROVEL_CSProjAbstract
	{
		#region Protected
			/// <summary>
			/// Coefficients read by Project3D_Ref: Q_n scales sin phi, Q_m scales x, Q_q3 weights
			/// the cubic term and Q_rmn scales y.
			/// </summary>
			protected double Q_m ;
			protected double Q_rmn ;
			protected double Q_q3 ;
			protected double Q_n ;


			protected internal override void datumChanged(
			)
			{
				base.datumChanged();
			}
		#endregion

		#region Overridden Members

			/// <inheritdoc/>
			public DRAROVEL_CSProjUrmaev_V( int _epsg, String _wkt ) : base( _epsg, _wkt )
			{
				FSubtype       = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
				FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
								 DRAROVEL_CSProjParameter.gppFalseEasting |
								 DRAROVEL_CSProjParameter.gppFalseNorthing ;
				FIsRevertible  = false ;
				FIsEllipsoid   = false ;
				FIsSpheroid    = true ;
				FDescription   = "" ;
				// Called last so the flags above are set before the base update runs.
				datumChanged() ;
			}

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract CreateCopy()
			{
				DRAROVEL_CSProjAbstract result = new DRAROVEL_CSProjUrmaev_V( EPSG, WKT ); 
				return result;
			}

			override public void Project3D_Ref(ref DRAROVEL_Point3D _coords)
			{
				double lam = 0, phi = 0;
				double phi2;
				double x;
				double y;

				projectPre(_coords, ref lam, ref phi);

				phi = utAasin( Q_n * Math.Sin( phi ) ) ;
				// phi2 copies the new latitude, and then holds its square for the cubic term.
				phi2 = phi ;

				x = Q_m * lam * Math.Cos( phi ) ;
				phi2 = phi2 * phi2 ;
				// y = rmn·(phi + q3·phi³); at phi = 0 both x and y are 0 before projectPost.
				y = phi * ( 1 + phi2 * Q_q3 ) * Q_rmn ;

				projectPost(ref _coords, x, y);
			}

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
			{
				return DRAROVEL_CSProjUrmaev_V.MetaClass.Instance;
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
				public static new DRAROVEL_CSProjUrmaev_V.MetaClass Instance
				{
					get { return fInstance; }
				}

				internal static readonly DRAROVEL_CSProjUrmaev_V.MetaClass fInstance = new DRAROVEL_CSProjUrmaev_V.MetaClass() ;
				/// <summary>
				///   See:
				///   <see cref="DRAROVEL_CSProjAbstract.MetaClass.ActualType">MetaClass</see>.
				/// </summary>
				public override System.Type ActualType {
					get {
						return typeof( LorlaRel.NDK.DRAROVEL_CSProjUrmaev_V ) ;
					}
				}

			public override object @new(int _epsg, String _wkt)
			{
				// Factory reached through the shared MetaClass instance.
				return new DRAROVEL_CSProjUrmaev_V( _epsg, _wkt);
			}
		}
		#endregion
	}
}
