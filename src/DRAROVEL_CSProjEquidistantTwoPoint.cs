namespace LorlaRel.NDK{
	using System;
	using LorlaRel.RTL;

	/// <summary>
	///   Projection: Equidistant Two-point
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public partial class DRAROVEL_CSProjEquidistantTwoPoint
	#if !CLR2 && !CF2 && !WPF2
		#if WPF1
		: DRAROVEL_CSProjAbstract
		#else
		: DRAROVEL_CSProjAbstract
		#endif
	#elif WPF2
		: DRAROVEL_CSProjAbstract
	#elif CF2
		: DRAROVEL_CSProjAbstract
	#else
		: DRAROVEL_CSProjAbstract
	#endif

	{
		#region protected

			protected double Q_cp1;
			protected double Q_sp1;
			protected double Q_cp2;
			protected double Q_sp2;
			protected double Q_ccs;
			protected double Q_cs;
			protected double Q_sc;
			protected double Q_r2z0;
			protected double Q_z02;

			protected double Q_dlam2;
			protected double Q_hz0;
			protected double Q_thz0;
			protected double Q_rhshz0;
			protected double Q_ca;
			protected double Q_sa;
			protected double Q_lp;
			protected double Q_lamc;

		#endregion protected

		#region public

			protected internal override void datumChanged(){
				base.datumChanged();

				double lam1, lam2, phi1, phi2;

				lam1 = FParameters.LongitudeOfPoint_1;
				phi1 = FParameters.LatitudeOfPoint_1;
				lam2 = FParameters.LongitudeOfPoint_2;
				phi2 = FParameters.LatitudeOfPoint_2;

				if ( ( phi1 == phi2 ) && ( lam1 == lam2 ) ) {
					FError = 101;
					return ;
				}

				P_lam0 = utAdjlon( .5 * ( lam1 + lam2 ) );
				Q_dlam2 = utAdjlon( lam2 - lam1 );
				Q_cp1 = Math.Cos( phi1 );
				Q_cp2 = Math.Cos( phi2 );
				Q_sp1 = Math.Sin( phi1 );
				Q_sp2 = Math.Sin( phi2 );
				Q_cs  = Q_cp1 * Q_sp2;
				Q_sc  = Q_sp1 * Q_cp2;
				Q_ccs = Q_cp1 * Q_cp2 * Math.Sin( Q_dlam2 );
				Q_z02 = utAacos( Q_sp1 * Q_sp2 + Q_cp1 * Q_cp2 * Math.Cos( Q_dlam2));
				Q_hz0 = .5 * Q_z02;

				double azi1 = Math.Atan2(Q_cp2 * Math.Sin(Q_dlam2), Q_cp1 * Q_sp2 - Q_sp1 * Q_cp2 * Math.Cos( Q_dlam2));
				double lam = utAasin(Q_cp1 * Math.Sin(azi1));

				Q_ca = Math.Cos( lam );
				Q_sa = Math.Sin( lam );
				Q_lp = utAdjlon( Math.Atan2(Q_cp1 * Math.Cos(azi1), Q_sp1) - Q_hz0 );
				Q_dlam2 = .5 * Q_dlam2;
				Q_lamc = Math.PI/2 - Math.Atan2(Math.Sin(azi1) * Q_sp1, Math.Cos(azi1)) - Q_dlam2;
				Q_thz0 = Math.Tan(Q_hz0);
				Q_rhshz0 = .5 / Math.Sin( Q_hz0 );
				Q_r2z0 = .5 / Q_z02;
				Q_z02 *= Q_z02;

				FValidityOriginWGS.X = P_lam0;
				FValidityOriginWGS.Y = (phi1+phi2)/2;
				FValidityExtentWGS.XMin = -3.141418120664594 ;
				FValidityExtentWGS.XMax =  3.141418120664594 ;
				if(FValidityOriginWGS.Y>=0){
					FValidityExtentWGS.YMin =  0;
					FValidityExtentWGS.YMax =  1.570621793869697 ;
				}else{
					FValidityExtentWGS.YMin =  -1.570621793869697 ;
					FValidityExtentWGS.YMax =  0 ;
				}
			}

			/// <inheritdoc/>
			public DRAROVEL_CSProjEquidistantTwoPoint( int    _epsg,
												   string _wkt
												 ) :
												   base( _epsg, _wkt ){
				FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous ;

				FParametersSet = DRAROVEL_CSProjParameter.gppFalseEasting|DRAROVEL_CSProjParameter.gppFalseNorthing|DRAROVEL_CSProjParameter.gppLongitudeOfPoint_1|DRAROVEL_CSProjParameter.gppLatitudeOfPoint_1|DRAROVEL_CSProjParameter.gppLongitudeOfPoint_2|DRAROVEL_CSProjParameter.gppLatitudeOfPoint_2;

				FIsRevertible   = true ;
				FIsEllipsoid    = false ;
				FIsSpheroid     = true ;
				FDescription    = "" ;
				datumChanged() ;
			}

			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract CreateCopy(){
				return new DRAROVEL_CSProjEquidistantTwoPoint( EPSG, WKT  ) ;
			}

			/// <inheritdoc/>
			public override void Project3D_Ref( ref DRAROVEL_Point3D _coords ){
				double cosphi = 0, coslam, sinphi = 0;
				double t, z1, z2;
				double lam = 0, phi = 0 ;

				projectPre( _coords, ref lam, ref phi ) ;

				LorlaRel.RTL.__Global.SinCos( phi , ref sinphi, ref cosphi );

				coslam = lam - Q_dlam2;
				lam  = lam + Q_dlam2;
				z1 = utAacos(Q_sp1 * sinphi + Q_cp1 * cosphi * Math.Cos(lam));
				z2 = utAacos(Q_sp2 * sinphi + Q_cp2 * cosphi * Math.Cos(coslam));
				z1 *= z1;
				z2 *= z2;
				t = z1 - z2;
				_coords.X = Q_r2z0 * t;
				t = Q_z02 - t;
				_coords.Y = Q_r2z0 * utAsqrt( 4 * Q_z02 * z2 - t * t );
				if ( Q_ccs * sinphi - cosphi * ( Q_cs * Math.Sin( lam ) - Q_sc * Math.Sin( coslam ) ) < 0 )
					_coords.Y = -_coords.Y;

				projectPost( ref _coords, _coords.X, _coords.Y );
			}

			/// <inheritdoc/>
			public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords ){

				double cosphi = 0, sinphi = 0, cosz1, cosz2, sumz, diffz, tmp;
				double lam, phi ;
				double x = 0, y = 0;

				unprojectPre( _coords, ref x, ref y ) ;

				cosz1 = Math.Cos(LorlaRel.RTL.__Global.Hypot(y, x + Q_hz0));
				cosz2 = Math.Cos(LorlaRel.RTL.__Global.Hypot(y, x - Q_hz0));

				sumz = cosz1 + cosz2;
				diffz = cosz1 - cosz2;
				lam = -Math.Atan2(diffz, sumz * Q_thz0);
				double aux = LorlaRel.RTL.__Global.Hypot(Q_thz0 * sumz, diffz) * Q_rhshz0;
				phi = utAacos( aux );

				if( y < 0 )
					phi = -phi;

				LorlaRel.RTL.__Global.SinCos( phi, ref sinphi, ref cosphi );

				lam -= Q_lp;
				tmp = Math.Cos(lam);
				phi = utAasin(Q_sa * sinphi + Q_ca * cosphi * tmp);
				lam = Math.Atan2(cosphi * Math.Sin(lam), Q_sa * cosphi * tmp - Q_ca * sinphi) + Q_lamc;

				unprojectPost( ref _coords, lam, phi ) ;
			}

			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass ()
			{ return MetaClass.Instance ; }

		#endregion public

		#region MetaClass
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
			{
				/// <summary>
				///   Instance of MetaClass.
				/// </summary>
				internal static readonly MetaClass fInstance = new MetaClass();
				/**
				* <summary>
				*   Create an instance of MetaClass.
				* </summary>
				*/
				public MetaClass(){

				}
				/**
				* <summary>
				*   An instance of MetaClass.
				* </summary>
				*/
				public static new MetaClass Instance
				{
					get
					{
						return fInstance;
					}
				}
				public override System.Type ActualType
				{
					get { return typeof(DRAROVEL_CSProjEquidistantTwoPoint) ;}
				}
				/** <inheritdoc/> */
				public override object @new( int _epsg, string _wkt )
				{ return new DRAROVEL_CSProjEquidistantTwoPoint( _epsg, _wkt ) ; }
			}

		#endregion  //--- MetaClass
	}
}
