/*
 * Projects spherical coordinates azimuthally, scaling each point's distance from the centre by a
 * factor that depends on the constant Q_Cb. datumChanged must run before any projection, because
 * it derives Q_Cb from the azimuth and picks one of four modes from the latitude of origin.
 * Project3D_Ref takes lam and phi from projectPre, computes x and y for the current mode, and
 * passes them to projectPost. Rejected points set FError to 100 and pass 0,0 instead.
 */
using System;

namespace LorlaRel.NDK
{
	//=========================================================================
	/// <summary>
	/// <para>Defines Airy customized parameters.</para>
	/// </summary>
	public class DRAROVEL_CSProjAiry : DRAROVEL_CSProjAbstract
    //=========================================================================
	{
		/// <summary>
		/// Set to plus or minus HALFPI only in the pole modes; the pole branch measures distance
		/// from it.
		/// </summary>
		protected double Q_p_halfpi;

		/// <summary>
		/// sin of the latitude of origin of the projection.
		/// </summary>
		protected double Q_sinph0;

		/// <summary>
		/// cos of the latitude of origin of the projection.
		/// </summary>
		protected double Q_cosph0;

		protected double Q_Cb;

		protected double Q_am1;

		/// <summary>
		/// Mode
		/// </summary>
		protected int Q_mode;

		private const double HALFPI = Math.PI / 2 ;
		private const double EPS7   = 1e-7 ;

		private const int NORTH_POLE = 0 ;
		private const int SOUTH_POLE = 1 ;
		private const int EQUIT      = 2 ;
		private const int OBLIQ      = 3 ;

		protected internal override void datumChanged()
		{
			base.datumChanged();

			Q_am1 = FParameters.Azimuth;

			double lat;

			// An azimuth strictly between 0 and pi/4 is not used as given: lat is fixed at pi/8,
			// the value an azimuth of pi/4 would produce.
			if ( Q_am1 > 0 && Q_am1 < Math.PI / 4)
				lat = 0.5 * ( HALFPI - Math.PI / 4);
			else
				lat = 0.5 * (HALFPI - Q_am1);

			// Near lat 0 the tan/log formula would divide by zero, so -0.5 is used directly.
			// Otherwise, for example Azimuth 0 gives lat pi/4, tan 1, and Q_Cb = ln(cos(pi/4)) ≈
			// -0.3466.
			if ( LorlaRel.RTL.__Global.Abs ( lat ) < EPS7 )
				Q_Cb = -0.5;
			else
			{
				Q_Cb = 1 / LorlaRel.RTL.__Global.Tan(lat);
				Q_Cb = Q_Cb * Q_Cb * LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Cos(lat));
			}

			// A latitude of origin within EPS7 of a pole selects a polar mode, one near zero
			// selects equatorial, and any other value selects oblique. Sine and cosine are cached
			// only for oblique, the only mode that reads them.
			if ( LorlaRel.RTL.__Global.Abs ( LorlaRel.RTL.__Global.Abs(P_phi0) - HALFPI) < EPS7 )
			{
				if ( P_phi0 < 0 )
				{
					Q_p_halfpi = -HALFPI ;
					Q_mode = SOUTH_POLE ;
				}
				else
				{
					Q_p_halfpi = HALFPI ;
					Q_mode = NORTH_POLE ;
				}
			}
			else
			{
				if ( LorlaRel.RTL.__Global.Abs ( P_phi0 ) < EPS7 )
					Q_mode = EQUIT ;
				else
				{
					Q_mode = OBLIQ;
					Q_sinph0 = LorlaRel.RTL.__Global.Sin (P_phi0);
					Q_cosph0 = LorlaRel.RTL.__Global.Cos (P_phi0);
				}
			}
		}
	
		//-------------------------------------------------------------------------------------

		public DRAROVEL_CSProjAiry (
			int    _epsg ,
			string _wkt
		)
			: base( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous;

			FParametersSet =  DRAROVEL_CSProjParameter.gppCentralMeridian
						    | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
						    | DRAROVEL_CSProjParameter.gppFalseEasting
						    | DRAROVEL_CSProjParameter.gppFalseNorthing
						    | DRAROVEL_CSProjParameter.gppAzimuth;
			FIsRevertible = false ;
			FIsEllipsoid  = false ;
			FIsSpheroid   = true ;
			FDescription  = "";
			// Runs last so the Q_ values exist before any projection call.
			datumChanged();
		}

		//-------------------------------------------------------------------

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			 // The copy is rebuilt from the EPSG code and WKT alone, and its constructor
			 // recomputes the Q_ fields.
			 return new DRAROVEL_CSProjAiry ( EPSG, WKT );
		}
		
		//-------------------------------------------------------------------

		/// <inheritdoc/>
		public override void Project3D_Ref  ( ref DRAROVEL_Point3D _coords )
		{
			double sinlam = 0, coslam = 0, sinphi = 0, cosphi = 0, cosz, h, s, y, x;
			double lam = 0, phi = 0;

			projectPre( _coords, ref lam, ref phi );

			LorlaRel.RTL.__Global.SinCos ( lam, ref sinlam, ref coslam ) ;

			switch (Q_mode)
			{
				case EQUIT:
				case OBLIQ:
					LorlaRel.RTL.__Global.SinCos ( phi, ref sinphi, ref cosphi ) ;
					// cosz is the cosine of the angular distance from the centre; oblique mode
					// adds the tilt of the origin latitude.
					cosz = cosphi * coslam;

					if ( Q_mode == OBLIQ )
						cosz = Q_sinph0 * sinphi + Q_cosph0 * cosz;

					if (cosz < - EPS7 )
					{
						FError = 100 ;
						projectPost( ref _coords, 0, 0 );
						return;
					}

					y = 1 - cosz;

					// Near the centre y tends to zero, so the limit 0.5 - Q_Cb replaces -ln(h)/y.
					// Example: cosz 0 gives y 1, h 0.5, and s = ln 2 - 2·Q_Cb ≈ 1.693 when Q_Cb is
					// -0.5.
					if ( LorlaRel.RTL.__Global.Abs(y) > EPS7 )
					{
						h = 0.5 * (1 + cosz);
						s = - LorlaRel.RTL.__Global.Ln(h) / y - Q_Cb / h;
					}
					else
						s = 0.5 - Q_Cb;

					x = s * cosphi * sinlam;

					if ( Q_mode == OBLIQ )
						y = s * ( Q_cosph0 * sinphi - Q_sinph0 * cosphi*coslam);
					else
						y = s * sinphi ;
					break;

				case NORTH_POLE :
				case SOUTH_POLE :
					// phi becomes the angular distance from the pole; more than HALFPI means the
					// opposite hemisphere, which is rejected.
					phi = LorlaRel.RTL.__Global.Abs (Q_p_halfpi - phi);

					if ( phi - EPS7 > HALFPI)
					{
						FError = 100 ;
						projectPost( ref _coords, 0, 0 );
						return;
					}
					phi *= 0.5;
					// At the pole tan(phi) is zero in the divisor, so the point maps to 0,0.
					if ( phi > EPS7 )
					{
						h = LorlaRel.RTL.__Global.Tan (phi);
						s = -2 * (LorlaRel.RTL.__Global.Ln(LorlaRel.RTL.__Global.Cos(phi)) / h + h * Q_Cb);
						x = s * sinlam;
						y = s * coslam;
						// In NORTH_POLE mode the y axis is flipped so that the meridian below
						// the pole points down.
						if ( Q_mode == NORTH_POLE )
							y = - y;
					}
					else
					{
						x = y = 0;
					}
					break;
				default :
					x = y = 0;
					break;
			}

			projectPost( ref _coords, x, y );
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
			internal static readonly MetaClass fInstance = new LorlaRel.NDK.DRAROVEL_CSProjAiry.MetaClass();
			public MetaClass()
			{
			}

			public static new MetaClass Instance { get { return fInstance; } }

			public override Type ActualType { get { return typeof(DRAROVEL_CSProjAiry); } }

			/// <inheritdoc />
			public override object @new(int _epsg, string _wkt) { return new DRAROVEL_CSProjAiry( _epsg, _wkt ); }
		}
	}
}
