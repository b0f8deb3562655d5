/*
 * Converts between geodetic and plane coordinates with the azimuthal equidistant projection.
 * datumChanged sorts the latitude of origin into north pole, south pole, equatorial or oblique
 * aspect in Q_mode and stores its sine and cosine. For an ellipsoid it also precomputes either the
 * polar meridian distance Q_Mp or the constants Q_N1, Q_He and Q_G, and it sets a validity range
 * for each aspect. Project3D_Ref and Unproject3D_Ref branch first on P_es (ellipsoid or sphere)
 * and then on Q_mode, wrapped by the base class pre and post steps. The constructor calls
 * datumChanged, so Q_mode is set before any transform.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK {
	/// <summary>
	///  Transformation from geodetic to plane coordinates by
	///  azimuthal equidistant projection.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto )]
	public class DRAROVEL_CSProjAzimuthalEquidistant : DRAROVEL_CSProjAbstract
	{
		#region fields
		   protected double Q_sinph0 ;
		   protected double Q_cosph0 ;
		   protected double[] Q_en;
		   protected double Q_M1 ;
		   protected double Q_N1 ;
		   protected double Q_Mp ;
		   protected double Q_He ;
		   protected double Q_G ;
		   /// <summary>
		   /// Holds one of the SK_ codes chosen in datumChanged; both transforms switch on it.
		   /// </summary>
		   protected int Q_mode ;
		#endregion
	 #region protected

		// <summary>
		// Recalculate parameters.
		// </summary>
		override protected internal void datumChanged()
		{
				base.datumChanged();


				// A latitude of origin within 1e-10 of a pole selects a polar aspect, within 1e-10
				// of zero the equatorial one, and anything else the oblique one.
				if (Math.Abs(Math.Abs(P_phi0) - Math.PI/2) < 1.0E-10)
				{

					 Q_mode = P_phi0 < 0.0 ? DRAROVEL_CSProjAzimuthalEquidistant.SK_SOUTHPOLE : DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE;
					 Q_sinph0 = P_phi0 < 0.0 ? -1.0 : 1.0;
					 Q_cosph0 = 0.0;
				}
				 else if (Math.Abs(P_phi0) < 1.0E-10)
				{
					 Q_mode = DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT;
					 Q_sinph0 = 0.0;
					 Q_cosph0 = 1.0;
				}
				 else
				{
					 Q_mode = DRAROVEL_CSProjAzimuthalEquidistant.SK_OBLIQ;
					 Q_sinph0 = Math.Sin(P_phi0);
					 Q_cosph0 = Math.Cos(P_phi0);
				}

				if (P_es != 0.0)
				{
						 Q_en = utEnfn(P_es);
						 switch (Q_mode)
				{
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE:
						 // Q_Mp is the meridian distance from the equator to the pole on the
						 // origin's side, negative for the south; polar radii are measured from
						 // it.
						 Q_Mp = utMlfn(Math.PI / 2, 1.0, 0.0, Q_en);
						break;
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_SOUTHPOLE:
						 Q_Mp = utMlfn(-(Math.PI / 2), -(1.0), (0.0), Q_en);
						break;
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT:
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_OBLIQ:
						 // Q_N1 is 1 / sqrt(1 - e^2 sin^2 phi0) at the origin; the inverse series
						 // divides the radius by it.
						 Q_N1 = 1.0 / Math.Sqrt(1.0 - P_es * Q_sinph0 * Q_sinph0);
						 // Q_He is first set to e / sqrt(1 - e^2) inside this expression, so Q_G
						 // gets sin phi0 times that value before the next line scales Q_He by cos
						 // phi0. Reordering these lines would change Q_G.
						 Q_G = Q_sinph0 * (Q_He = P_e / Math.Sqrt(P_one_es));
						 Q_He *= Q_cosph0;
						break;
				}
				}

				switch (Q_mode)
				{
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE:
						setValidity(FParameters.CentralMeridian,
							3.141418120664594,-3.141418120664594,3.141418120664594,
							0.0,3.141418120664594,
							-1.0470230182713982,1.570621793869697
							) ;
						break;
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_SOUTHPOLE:
						setValidity(FParameters.CentralMeridian,
							3.141418120664594,-3.141418120664594,3.141418120664594,
							0.0,3.141418120664594,
							-1.570621793869697,1.0470230182713982
							) ;
						break;
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT:
						setValidity(FParameters.CentralMeridian,
							1.570621793869697,-3.141418120664594,3.141418120664594,
							FParameters.LatitudeOfOrigin,1.570621793869697,
							-1.570621793869697,1.570621793869697
							) ;
						break;
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_OBLIQ:
						setValidity(FParameters.CentralMeridian,
							1.2215559434708312,-1.570621793869697,1.570621793869697,
							FParameters.LatitudeOfOrigin,1.2215559434708312,
							-1.570621793869697,1.570621793869697
							) ;
						break;
				}
		}

	 #endregion

	 #region public

		 private const int SK_NORTHPOLE = 0 ;
		 private const int SK_SOUTHPOLE = 1 ;
		 private const int SK_EQUIT = 2 ;
		 private const int SK_OBLIQ = 3 ;
		// <summary>
		// Constructor.
		// </summary>
		// <param name="_epsg">
		//   EPSG Id of the object
		// </param>
		// <param name="_wkt">
		//   OpenGIS WKT of the object
		// </param>
		public DRAROVEL_CSProjAzimuthalEquidistant (int _epsg, string _wkt)
			: base(_epsg, _wkt)
		{
			FSubtype           = DRAROVEL_CSProjType.gisProjectionTypeAzimuthal ;
			FParametersSet     = DRAROVEL_CSProjParameter.gppCentralMeridian
								 | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
								 | DRAROVEL_CSProjParameter.gppFalseEasting
								 | DRAROVEL_CSProjParameter.gppFalseNorthing
								 ;
			FIsRevertible      = true;
			FIsEllipsoid       = true;
			FIsSpheroid        = true;
			FDescription       = "Azimuthal Equidistant" ;

		   	datumChanged() ;
		}

		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjAzimuthalEquidistant(EPSG, WKT);
		}

		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double coslam, sinphi, cosphi, azi1 ;
			double part1, part2, part3, part4, part5 ;
			double x, y;

			double lambda = 0 ;
			double phi = 0 ;
			projectPre(_coords, ref lambda, ref phi) ;

		    if( P_es != 0 )
			 {
				 coslam = Math.Cos(lambda);
				 cosphi = Math.Cos(phi);
				 sinphi = Math.Sin(phi);
				switch (Q_mode) {
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE:
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_SOUTHPOLE:
						 // For the north pole the cosine is negated, so meridian zero runs toward
						 // negative y. The radius is the meridian distance between the pole and
						 // the point.
						 if (Q_mode == DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE) coslam = -coslam;

						 y = Math.Abs(Q_Mp - utMlfn(phi, sinphi, cosphi, Q_en));
						 x = y * Math.Sin(lambda);
							 y *= coslam;
						break;
					 default:
						 // The origin itself maps to 0, 0 before the azimuth math, which has no
						 // direction there.
						 if ((Math.Abs(lambda) < 1e-10) && (Math.Abs(phi-P_phi0)< 1e-10 ))
						 {
							x = 0 ;
							y = 0 ;
								 break;
						 }
						 // azi1 is an auxiliary angle of the point that folds in the ellipsoid
						 // term at the origin. az is then the azimuth from the origin, and phi is
						 // reused for the angular distance taken from the asin.
						 azi1 = Math.Atan2( P_one_es * sinphi + P_es * Q_N1 * Q_sinph0 *
								 Math.Sqrt(1 - P_es * sinphi * sinphi), cosphi );

						 double sin_az1 = Math.Sin(azi1);
						 double cos_az1 = Math.Cos(azi1);
						 double az = Math.Atan2( Math.Sin(lambda) * cos_az1,
								 Q_cosph0 * sin_az1 - Q_sinph0 * coslam * cos_az1 );

						 double sin_az = Math.Sin(az);
						 double cos_az = Math.Cos(az);

						 // When sin(az) is near zero, the distance comes from the cosine form so
						 // the code does not divide by a value near zero.
						 if (Math.Abs(sin_az) < 1e-10) phi = utAasin((Q_cosph0 * sin_az1 - Q_sinph0
										 * coslam * cos_az1) / cos_az);
						  else phi = utAasin(Math.Sin(lambda) * cos_az1 / sin_az);

						 // part3 is Q_N1 times a power series in that angle with Q_He and Q_G,
						 // giving the ground distance. It is laid off along az, with the sine for
						 // x and the cosine for y.
						 part1 = Q_He * cos_az;
						 part2 = part1 * part1;
						 part3 = Q_N1 * phi * (1 + phi * phi *(-part2 * (1 - part2) /  6.0 +
										 phi * (Q_G * part1 * (1 - 2.0 * part2 * part2) / 8.0 +
												phi * ( ( part2 * (4 - 7 * part2) - 3 * Q_G * Q_G * (1 - 7 * part2) ) / 120
												 - phi * Q_G * part1 / 48 )))) ;

						x = part3 * sin_az;
				y = part3 * cos_az;
								break ;
				 }
			 }
			  else
			 {
				 part4 = Math.Sin(phi);
				 part5 = Math.Cos(phi);
				 coslam = Math.Cos(lambda);
				switch (Q_mode)
				{
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_OBLIQ:
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT:
						 // On the sphere, y first holds the cosine of the angular distance c from
						 // the origin; for the equatorial aspect sin phi0 = 0 and cos phi0 = 1
						 // shorten the formula.
						 y = (Q_mode == DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT?part5*coslam:Q_sinph0*part4+Q_cosph0*part5*coslam);

						 // A cosine near 1 is the origin and maps to 0, 0. A cosine near -1 is the
						 // antipode, which has no single direction and is reported with FError
						 // 100.
						 if (Math.Abs(Math.Abs(y) - 1) < 1e-10)
						 {
								if (y < 0)
								{
								 FError = 100;
								 projectPost(ref _coords, 0, 0) ;
								 return ;
								}
								 x = 0;
								 y = 0;
						 }
						  else
						 {
								 y = Math.Acos(y);
								 // y becomes c / sin c, the scale applied to the unit direction; a
								 // point 90 degrees away has c = pi/2 and a scale of 1.5708.
								 y /= Math.Sin(y);
								 x = y * part5 * Math.Sin(lambda);
								 y *= (Q_mode == DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT?part4:Q_cosph0*part4-Q_sinph0*part5*coslam);
							}
						  break;
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE:
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_SOUTHPOLE:
						 if (Q_mode == DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE)
						 {
							 // For the north pole, phi and the cosine are negated so the shared
							 // formula pi/2 + phi gives the colatitude. At phi = 60 degrees north
							 // the radius is pi/2 - pi/3 = 0.5236.
							 phi = -phi ;
							 coslam = -coslam ;
						 }
						 // After the negation, phi = pi/2 is the opposite pole, which is reported
						 // with FError 100.
						 if (Math.Abs(phi-Math.PI / 2) < 1e-10)
						 {
							 FError = 100;
							 projectPost(ref _coords, 0, 0) ;
							 return ;
						 }
						 y = (Math.PI / 2 + phi);
						 x = y * Math.Sin( lambda );
						 y *= coslam;
						  break;
					 default:
						 x = 0;
						 y = 0;
						  break;
				 }
			 }

				projectPost( ref _coords, x, y ) ;
		}

		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double  cosphi, c_lam, c, lam;
			double x = 0;
			double y = 0;
			double temp = 0;
			double temp2 = 0;

			unprojectPre(_coords, ref x, ref y);

			if( P_es != 0 )
			 {
				 double rh;
				 rh = Math.Sqrt( x * x + y * y );
				 // A radius below 1e-10 is the origin, so it returns latitude P_phi0 and longitude
				 // 0.
				 if( rh < 1e-10 ) {
					lam = 0;
					temp = P_phi0;
				 } else switch ( Q_mode ) {
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_OBLIQ :
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT :
						  // c is the azimuth of the point from the origin. cosphi = cos phi0 cos
						  // az feeds the series terms c14 and c24; c1 is the angular distance from
						  // rh / Q_N1, and c3 is an intermediate latitude.
						  c = Math.Atan2( x, y );
						 c_lam = Math.Cos( c );

						 temp2 = P_es * (cosphi = Q_cosph0*c_lam)/P_one_es;
						 double c14 = -temp2 * cosphi;
						 double c24 = temp2 * 3 * (1 -  c14) * Q_sinph0;
						 double cr = rh / Q_N1;

						 double c1 = cr * (1 - cr * cr * (c14 * (1 + c14) / 6 + c24 * (1
								 + 3 * c14) * cr / 24));
						 double c2 = 1 - c1 * c1 * (c14 / 2 + c24 * c1 / 6);
						 double c3 = utAasin(Q_sinph0 * Math.Cos(c1) + cosphi * Math.Sin(c1));
						 lam = utAasin(Math.Sin(c) * Math.Sin(c1) / Math.Cos(c3) );

						 // cosphi is reused for |c3|. Near zero the latitude is 0; otherwise the
						 // atan line corrects c3 to the ellipsoid using c2.
						 cosphi = Math.Abs(c3);
						 if ( cosphi < 1e-10 ) {
							temp = 0;
						 } else if ( Math.Abs ( cosphi - Math.PI / 2) < 0.0)  {
							temp = Math.PI / 2;
						 } else {
							temp = Math.Atan( ( 1 - P_es * c2 * Q_sinph0  /
									 Math.Sin(c3)) * Math.Tan(c3) / P_one_es) ;
						 }
						  break;
					 default :
						 // For a polar ellipsoid the point's meridian distance is Q_Mp minus the
						 // radius (north pole) or plus it (south pole), and utInv_mlfn turns that
						 // into latitude. atan2(x, -y) undoes the negated cosine used when
						 // projecting.
						 if ( Q_mode == DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE) temp =        utInv_mlfn(Q_Mp - rh, P_es, Q_en);
						  else temp =  utInv_mlfn(Q_Mp + rh, P_es, Q_en);

						 if( Q_mode == DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE) lam = Math.Atan2( x, -y );
						 else lam = Math.Atan2( x, y );

						 break;
				 }
			 }
			  else
			 {
				 // On the sphere, temp2 is the angular distance. A distance beyond pi by more than
				 // 1e-10 gives FError 100; a distance only slightly above pi is clamped to pi.
				 temp2 = Math.Sqrt(x * x + y * y);
				 if (temp2 > Math.PI)
				 {
						 if (temp2 - 1e-10 > Math.PI)
						 {
							 FError = 100;
							 unprojectPost(ref _coords, 0, 0) ;
							 return ;
						 }
						 temp2 = Math.PI;
				 }

				  else if (temp2 < 1e-10)
				 {
						 temp = P_phi0;
						 lam = 0;
								 // The origin is finished here because the formulas below divide
								 // by temp2.
								 unprojectPost(ref _coords, lam, temp) ;

						 return ;
				 } ;

				 switch (Q_mode)
				 {
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_OBLIQ:
					 case DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT:
						 // c is the sine and c_lam the cosine of the angular distance. temp gets
						 // the latitude from asin, and x and y become the numerator and
						 // denominator of the longitude's atan2.
						 c = Math.Sin(temp2);
						 c_lam = Math.Cos(temp2);

						 if (Q_mode == DRAROVEL_CSProjAzimuthalEquidistant.SK_EQUIT)
						 {
								 temp = utAasin(y * c / temp2);
								 x *= c;
								 y = c_lam * temp2;
						 }
						  else
						 {
							  temp = utAasin(c_lam * Q_sinph0 + y * c * Q_cosph0 / temp2);
							  y = (c_lam - Q_sinph0 * Math.Sin(temp)) * temp2;
							  x *= c * Q_cosph0;
					 }
					  if (y == 0)
					 {
							  lam = 0;
					 }
					  else
					 {
							  lam = Math.Atan2(x,y) ;
					 }
					 break;
					 default:
						 if (Q_mode == DRAROVEL_CSProjAzimuthalEquidistant.SK_NORTHPOLE)
						 {
								 // On a polar sphere, latitude is pi/2 minus the distance at the
								 // north pole and the distance minus pi/2 at the south pole;
								 // 0.5236 from the north pole gives 60 degrees.
								 temp = Math.PI / 2 - temp2;
								 lam = Math.Atan2(x, -y);
						 }
						 else
						 {
								 temp = temp2 - Math.PI / 2;
								 lam = Math.Atan2( x, y );
						 }

						 break;
				 }
			 };
				unprojectPost( ref _coords, lam, temp );
		}


		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			 return DRAROVEL_CSProjAzimuthalEquidistant.MetaClass.Instance ;
		}
	 #endregion


	 #region "METACLASS"

		/// <summary>
		///   Meta Class of this object.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto )]
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			internal static readonly MetaClass fInstance;

			// <summary>
			//   Meta Class constructor.
			// </summary>
			public MetaClass(  ) : base(  ){ }

			/// <summary>
			///   Get only instance of the meta class.
			/// </summary>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}


			/// <summary>
			///   Get raw type of the object.
			/// </summary>
			override public Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_CSProjAzimuthalEquidistant);
				}
			}

			static MetaClass()
			{
				fInstance = new MetaClass(  );
			}

			public override object @new( int _epsg, string _wkt)
			{
				return new DRAROVEL_CSProjAzimuthalEquidistant(_epsg, _wkt);
			}
		}
	 #endregion

	}
}
//==================================== END =====================================
