/*
 * Computes an Aitoff-style spherical projection from lam and phi supplied by projectPre. When
 * Q_mode is nonzero, it averages that result with lam·Q_cosphi1 and phi. datumChanged here always
 * resets Q_mode to 0, so this class alone yields the plain form; a subclass can call it, then set
 * Q_cosphi1 and Q_mode.
 */
using System;

namespace LorlaRel.NDK
{
	//=========================================================================
	/// <summary>
	/// <para>Defines Aitof customized parameters.</para>
	/// </summary>
	public class DRAROVEL_CSProjAitof : DRAROVEL_CSProjAbstract
    //=========================================================================
	{
		protected double Q_cosphi1;

		/// <summary>
		/// Only compared with 0; nonzero selects the averaged form.
		/// </summary>
		protected double Q_mode;

		protected internal override void datumChanged()
		{
			base.datumChanged();

			Q_mode = 0 ;
		}
		
		//-------------------------------------------------------------------------------------

		public DRAROVEL_CSProjAitof (
			int    _epsg ,
			string _wkt
		)
			: base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian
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
			 return new DRAROVEL_CSProjAitof ( EPSG, WKT );
		}
		
		//-------------------------------------------------------------------

		/// <inheritdoc/>
		public override void Project3D_Ref  ( ref DRAROVEL_Point3D _coords )
		{
			double c, d;
			double y, a2;
			double lam = 0, phi = 0;

			projectPre( _coords, ref lam, ref phi );

			a2 = 0.5 * lam;

			// c is the angular distance from the centre after halving longitude; y and d then hold
			// the x and y outputs. Example: phi 0 and lam pi/2 give a2 pi/4 and c pi/4, so y =
			// pi/2 and d = 0.
			c = LorlaRel.RTL.__Global.ArcCos ( LorlaRel.RTL.__Global.Cos (phi) * LorlaRel.RTL.__Global.Cos(a2));

			// c is zero at the centre, where 1/sin(c) would overflow, so the output is 0,0.
			if ( c != 0 )
			{
				d = 1 / LorlaRel.RTL.__Global.Sin(c);

				y = 2 * c * LorlaRel.RTL.__Global.Cos( phi ) * LorlaRel.RTL.__Global.Sin( a2 ) * d;

				d = d * c * LorlaRel.RTL.__Global.Sin ( phi );
			}
			else
			{
				y = 0 ;
				d = 0 ;
			}

			// Q_cosphi1 is not set in this class, so this branch depends on a subclass setting it
			// along with Q_mode.
			if ( Q_mode != 0 )
			{
				y = (y + lam * Q_cosphi1) * 0.5;
				d = (d + phi) * 0.5;
			}
			projectPost( ref _coords, y, d );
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
			internal static readonly MetaClass fInstance = new LorlaRel.NDK.DRAROVEL_CSProjAitof.MetaClass();
			public MetaClass()
			{
			}

			public static new MetaClass Instance { get { return fInstance; } }

			public override Type ActualType { get { return typeof(DRAROVEL_CSProjAitof); } }

			/// <inheritdoc />
			public override object @new(int _epsg, string _wkt) { return new DRAROVEL_CSProjAitof( _epsg, _wkt ); }
		}
	}
}
