/*
 * Computes the transverse cylindrical equal-area projection on a sphere, with a scale factor and a
 * latitude of origin. datumChanged reads the scale factor into P_k0 and stores its reciprocal in
 * Q_rk0. Both directions read these two values, so datumChanged must run before any projecting,
 * and the constructor calls it last. Project3D_Ref and Unproject3D_Ref place the formulas between
 * the base pre and post steps. The nested MetaClass exposes a shared instance and a factory.
 */
namespace LorlaRel.NDK
{
	using LorlaRel.RTL;
	using System;
	/// <summary>
	///   Transverse Cylindrical Equal Area algorithm.
	/// </summary>
	public class DRAROVEL_CSProjTransverseCylindricalEqualArea : DRAROVEL_CSProjAbstract
	{
		#region Protected

			/// <summary>
			/// Reciprocal of P_k0, set in datumChanged. A zero scale factor makes it infinity,
			/// because this is double division.
			/// </summary>
			protected double Q_rk0 ;
		#endregion
		#region Protected

			protected internal override  void datumChanged(
			)
			{
				base.datumChanged();

				P_k0 = FParameters.ScaleFactor; Q_rk0 = 1/P_k0 ;
				// Limits are set after the base call, so they follow the current central meridian.
				setValidity(FParameters.CentralMeridian, 1.570621793869697, -3.141418120664594, 3.141418120664594, 0, 1.570621793869697, -1.570621793869697, 1.570621793869697 );
			}
		#endregion

		#region ctors/dtor

			/// <summary>
			///   Create object with default values.
			/// </summary>
			public DRAROVEL_CSProjTransverseCylindricalEqualArea(int _epsg, String _wkt)
				: base(_epsg,_wkt)
			{
				FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
				FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian  |
						DRAROVEL_CSProjParameter.gppLatitudeOfOrigin|
						DRAROVEL_CSProjParameter.gppFalseEasting    |
						DRAROVEL_CSProjParameter.gppFalseNorthing   |
						DRAROVEL_CSProjParameter.gppScaleFactor ;

				FIsRevertible     = true;
				FIsEllipsoid      = false;
				FIsSpheroid       = true ;

				FDescription      = "";

				// Called last so the parameter set, including the scale factor, is declared before
				// the scale values are read.
				datumChanged();
			}
		#endregion

		#region Overridden Members

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract CreateCopy()
			{
				DRAROVEL_CSProjAbstract result = new DRAROVEL_CSProjTransverseCylindricalEqualArea( EPSG, WKT );
				
				
				return result;
			}

			override public void Project3D_Ref(ref DRAROVEL_Point3D _coords)
			{
				double lam = 0;
				double phi = 0 ;

				projectPre(_coords, ref lam, ref phi);

				// x shrinks by 1/k0 while y grows by k0, which keeps areas unchanged. With k0 = 1
				// and phi0 = 0, the point phi = 0, lam = 0 maps to x = 0, y = 0.
				double x = Q_rk0 * Math.Cos(phi) * Math.Sin(lam);
				double y = P_k0 * (Math.Atan2(Math.Tan(phi), Math.Cos(lam)) - P_phi0);

				projectPost(ref _coords, x, y);
			}

			override public void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
			{
				double lam = 0;
				double phi = 0 ;
				double cosphi;

				unprojectPre(_coords, ref lam, ref phi);

				// Undoes the forward scaling: the plane y is divided by k0 and shifted back by
				// P_phi0, and the plane x is multiplied by k0.
				phi = phi * Q_rk0 + P_phi0;
				lam *= P_k0;
				// If the scaled x is larger than 1 in size, the square root is NaN, and so are
				// both results.
				cosphi = Math.Sqrt(1 - lam * lam);
				lam = Math.Atan2(lam, cosphi * Math.Cos(phi));
				// phi is replaced only after the longitude step above has used its rotated value,
				// so these two lines must keep this order.
				phi = Math.Asin(cosphi * Math.Sin(phi));

				unprojectPost(ref _coords, lam, phi);
			}

			/// <inheritdoc/>
			override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
			{
				return DRAROVEL_CSProjTransverseCylindricalEqualArea.MetaClass.Instance;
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
				public static new DRAROVEL_CSProjTransverseCylindricalEqualArea.MetaClass Instance
				{
					get { return fInstance; }
				}

				internal static readonly DRAROVEL_CSProjTransverseCylindricalEqualArea.MetaClass fInstance = new DRAROVEL_CSProjTransverseCylindricalEqualArea.MetaClass() ;
				/// <summary>
				///   See:
				///   <see cref="DRAROVEL_CSProjAbstract.MetaClass.ActualType">MetaClass</see>.
				/// </summary>
				public override System.Type ActualType {
					get {
						return typeof( LorlaRel.NDK.DRAROVEL_CSProjTransverseCylindricalEqualArea ) ;
					}
				}

			public override object @new(int _epsg, String _wkt)
			{
				// Factory reached through the shared MetaClass instance.
				return new DRAROVEL_CSProjTransverseCylindricalEqualArea( _epsg, _wkt);
			}
		}
		#endregion
	}
}
