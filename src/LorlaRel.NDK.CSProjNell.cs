/*
 * Computes the Nell pseudocylindrical projection on a sphere, forward and inverse. The constructor
 * declares the parameter set and flags, then calls datumChanged, so the validity limits are set
 * from the current central meridian. Project3D_Ref places the math between projectPre and
 * projectPost, and solves for an auxiliary angle by Newton iteration. Unproject3D_Ref places a
 * closed-form inverse between unprojectPre and unprojectPost. The nested MetaClass gives a shared
 * instance that reports the type and builds new objects from an EPSG code and WKT.
 */
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	using System;
	/// <summary>
	///   Nell algorithm.
	/// </summary>
	public class DRAROVEL_CSProjNell : DRAROVEL_CSProjAbstract
	{
		#region Protected

			protected internal override void datumChanged(
			)
			{
				base.datumChanged();
				// Runs after the base update, so the limits passed here are the last ones applied,
				// centred on the current central meridian.
				setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697 );
			}
		#endregion
		#region ctors/dtor

			/// <summary>
			///   Create object with default values.
			/// </summary>
			public DRAROVEL_CSProjNell(int _epsg, String _wkt)
				: base(_epsg,_wkt)
			{
				FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
				FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian |
						DRAROVEL_CSProjParameter.gppFalseEasting |
						DRAROVEL_CSProjParameter.gppFalseNorthing ;

				FIsRevertible     = true;
				FIsEllipsoid      = false;
				FIsSpheroid       = true ;

				FDescription      = "";

				// Called last so the flags and parameter set above are in place when the base
				// update and limits run.
				datumChanged();
			}
		#endregion

		#region Overridden Members

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract CreateCopy()
			{
				// Built from EPSG and WKT alone; no other state is copied here.
				DRAROVEL_CSProjAbstract result = new DRAROVEL_CSProjNell( EPSG, WKT );
				
				
				return result;
			}

			override public void Project3D_Ref(ref DRAROVEL_Point3D _coords)
			{

			double k, V;
			int i;
			double lam = 0 ;
			double phi = 0 ;

			projectPre(_coords, ref lam, ref phi);

			// k is the right-hand side of theta + sin(theta) = k, which the loop below solves for
			// theta.
			k = 2.0 * Math.Sin(phi);
			V = phi * phi;
			// Polynomial start value for theta, so the Newton loop usually needs only a few steps.
			phi *= 1.00371 + V * (-0.0935382 + V * -0.011412);

			// At most 11 Newton steps (i from 10 down to 0); if the step never drops below 1e-7,
			// the last estimate is used. At the equator k and the start are both 0, so the first
			// step is 0 and the loop exits at once.
			for (i = 10; i >= 0; --i) {
				V = (phi + Math.Sin(phi) - k) /
					(1.0 + Math.Cos(phi));
				phi -= V;
				if (Math.Abs(V) < 1e-7)
					break;
			}

			// With theta from the loop: at phi = 0, theta = 0, so x = lam and y = 0.
			double x = 0.5 * lam * (1.0 + Math.Cos(phi)) ;
			double y = phi;

			projectPost(ref _coords, x, y);

			}

			override public void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
			{
				double lam = 0;
				double phi = 0;
				double x, y;
				unprojectPre(_coords, ref lam, ref phi);

				// Here lam and phi hold the plane x and y, and the inverse takes theta = y
				// directly: longitude is 2x/(1 + cos y) and latitude is asin((y + sin y)/2).
				x = 2.0 * lam/(1.0 + Math.Cos(phi)) ;
				y = utAasin(0.5 * ( phi + Math.Sin(phi) ));
				unprojectPost(ref _coords, x, y);
			}

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
			{
				return DRAROVEL_CSProjNell.MetaClass.Instance;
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
				public static new DRAROVEL_CSProjNell.MetaClass Instance
				{
					get { return fInstance; }
				}

				internal static readonly DRAROVEL_CSProjNell.MetaClass fInstance = new DRAROVEL_CSProjNell.MetaClass() ;
				/// <summary>
				///   See:
				///   <see cref="DRAROVEL_CSProjAbstract.MetaClass.ActualType">MetaClass</see>.
				/// </summary>
				public override System.Type ActualType {
					get {
						return typeof( LorlaRel.NDK.DRAROVEL_CSProjNell ) ;
					}
				}

			public override object @new(int _epsg, String _wkt)
			{
				// Factory reached through the shared MetaClass instance; it gives the same result
				// as calling the constructor.
				return new DRAROVEL_CSProjNell( _epsg, _wkt);
			}
		}
		#endregion
	}
}
