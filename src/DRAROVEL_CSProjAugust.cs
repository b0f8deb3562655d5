/*
 * Computes a spherical projection in closed form. It maps half the longitude and the latitude to
 * an intermediate point x1,y1, then applies a cubic correction to both coordinates before passing
 * them to projectPost. datumChanged adds nothing beyond the base call.
 */
using System;

namespace LorlaRel.NDK
{
	//=========================================================================
	/// <summary>
	/// <para>Defines August customized parameters.</para>
	/// </summary>
	public class DRAROVEL_CSProjAugust : DRAROVEL_CSProjAbstract
    //=========================================================================
	{
		protected internal override void datumChanged()
		{
			base.datumChanged();
		}

		//-------------------------------------------------------------------------------------

		public DRAROVEL_CSProjAugust (
			int    _epsg ,
			string _wkt
		)
			: base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian
						    | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
						    | DRAROVEL_CSProjParameter.gppFalseEasting
						    | DRAROVEL_CSProjParameter.gppFalseNorthing;
			FIsRevertible = false ;
			FIsEllipsoid  = false ;
			FIsSpheroid   = true ;
			FDescription  = "";
				datumChanged();
		}

		//-------------------------------------------------------------------

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			 return new DRAROVEL_CSProjAugust ( EPSG, WKT );
		}
		
		//-------------------------------------------------------------------

		/// <inheritdoc/>
		public override void Project3D_Ref  ( ref DRAROVEL_Point3D _coords )
		{
			double t, c1, c, x1, x, y1, y;
			double lam = 0, phi = 0;

			projectPre( _coords, ref lam, ref phi );

			// For latitudes within ±HALFPI, t stays within -1..1, which keeps 1 - t*t non-negative
			// under the square root.
			t = LorlaRel.RTL.__Global.Tan( 0.5 * phi );
			c1 = LorlaRel.RTL.__Global.Sqrt(1 - t * t);
			lam *= 0.5;
			c = 1 +  c1 * LorlaRel.RTL.__Global.Cos( lam );
			x1 = LorlaRel.RTL.__Global.Sin( lam ) * c1 / c;
			y1 = t / c;
			// The names are crossed: y holds x1 squared and x holds y1 squared for the cubic step.
			y = x1 * x1;
			x = y1 * y1;
			// Both lines use the squares taken before either correction, so their order does not
			// matter. Example: phi 0 and lam pi give a halved lam of pi/2, c 1, x1 1 and y1 0, so
			// x1 becomes 16/3 ≈ 5.333 and y1 stays 0. At a pole, t is 1 and c1 is 0, so y1 becomes
			// 8/3.
			x1 *= (3 + y - 3 * x) * 4.0/3.0;
			y1 *= (3 + 3 * y - x) * 4.0/3.0;

			projectPost( ref _coords, x1, y1 );
		}

		//-------------------------------------------------------------------

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
		

		/// <summary>
		///   <para>
		///     Metaclass for proper creation.
		///   </para>
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			internal static readonly MetaClass fInstance = new LorlaRel.NDK.DRAROVEL_CSProjAugust.MetaClass();
			public MetaClass()
			{
			}

			public static new MetaClass Instance { get { return fInstance; } }

			public override Type ActualType { get { return typeof(DRAROVEL_CSProjAugust); } }

			/// <inheritdoc />
			public override object @new(int _epsg, string _wkt) { return new DRAROVEL_CSProjAugust( _epsg, _wkt ); }
		}
	}
}
