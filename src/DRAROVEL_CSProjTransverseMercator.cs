namespace LorlaRel.NDK{
	using System;
	using LorlaRel.RTL;

	/// <summary>
	/// Projection:       Transverse Mercator
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_CSProjTransverseMercator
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

			protected double Q_esp;
			protected double Q_ml0;
			protected double[] Q_en;
		#endregion protected

		#region public

			protected internal override void datumChanged(){
				base.datumChanged();

				P_k0 = FParameters.ScaleFactor ;

				Q_en = utEnfn(P_es);

				if ( P_es != 0 ) {
					Q_ml0 = utMlfn( P_phi0, LorlaRel.RTL.__Global.Sin( P_phi0 ), LorlaRel.RTL.__Global.Cos( P_phi0 ), Q_en );
					Q_esp = P_es / ( 1 - P_es );
				} else {
					Q_esp = P_k0 ;
					Q_ml0 = .5 * Q_esp ;
				}

				setValidity( FParameters.CentralMeridian, 1.3960888686702642, -3.141418120664594, 3.141418120664594, 0, 1.570621793869697, -1.570621793869697, 1.570621793869697);
			}

			/// <inheritdoc/>
			public DRAROVEL_CSProjTransverseMercator( int    _epsg,
												string _wkt
											   ) :
												   base( _epsg, _wkt ){
				FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;

				FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian|DRAROVEL_CSProjParameter.gppLatitudeOfOrigin|DRAROVEL_CSProjParameter.gppFalseEasting|DRAROVEL_CSProjParameter.gppFalseNorthing|DRAROVEL_CSProjParameter.gppScaleFactor;

				FIsRevertible   = true ;
				FIsEllipsoid    = true ;
				FIsSpheroid     = true ;
				FDescription    = "Transverse Mercator";
				datumChanged() ;
			}

			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract CreateCopy(){
				return new DRAROVEL_CSProjTransverseMercator( EPSG, WKT  ) ;
			}

			/// <inheritdoc/>
			public override void Project3D_Ref( ref DRAROVEL_Point3D _coords ){
				double Cp   = 0;
				double Sp   = 0;
				double t    = 0;
				double denom;
				double al, als ;
				double c ;
				double lam = 0, phi = 0;

				projectPre( _coords, ref lam, ref phi ) ;

				if ( P_es != 0 ) {
					LorlaRel.RTL.__Global.SinCos( phi, ref Sp, ref Cp );

					if ( Math.Abs( Cp ) > 1e-10 ) {
						t = Sp / Cp;
					} else {
						 t = 0;
					}

					t *= t ;
					al = Cp * lam ;
					als = al * al ;
					al /= Math.Sqrt( 1 - P_es * Sp * Sp ) ;
					c = Q_esp * Cp * Cp ;

					_coords.X = P_k0 * al *( 1 + .16666666666666666 * als * ( 1 - t + c +
								 .05 * als * ( 5 + t * ( t - 18 ) + c *
								( 14 - 58 * t ) + .023809523809523808 * als *
								( 61 + t * ( t * ( 179 - t ) - 479 ) ) ) )
							) ;
					_coords.Y = P_k0 * ( utMlfn( phi, Sp, Cp, Q_en ) - Q_ml0 +
								Sp * al * lam * .5 * ( 1 + .08333333333333333 * als *
								( 5 - t + c * ( 9 + 4 * c ) + .03333333333333333 * als *
								( 61 + t *  ( t - 58 ) + c * ( 270 - 330 * t )
								+ .017857142857142856 * als * ( 1385 + t * ( t * ( 543 -  t ) - 3111 ) ) ) ) )
							) ;
				} else {
					Cp =  Math.Cos( phi );
					t  = Cp * Math.Sin( lam );
					denom = Math.Abs( Math.Abs( t ) - 1 );
					if( denom <= 1e-10 ) {
						FError = 100;
						projectPost( ref _coords, 0, 0 );
						return;
					}

					_coords.X = Q_ml0 * Math.Log( ( 1 + t )/( 1 - t ) ) ;
					_coords.Y = Cp * Math.Cos( lam ) / Math.Sqrt( 1 - t * t ) ;

					denom = Math.Abs( _coords.Y ) ;
					if ( denom >= 1 ) {
						if ( ((denom-1)) > 1e-10 ) {
							FError = 100;
							projectPost( ref _coords, 0, 0 );
							return;
						} else {
							_coords.Y = 0 ;
						}
					} else {
						_coords.Y = Math.Acos(_coords.Y);
					}

					if ( phi < 0 ) {
						_coords.Y = -_coords.Y ;
					}

					_coords.Y = Q_esp * ( _coords.Y - P_phi0 ) ;
				}

				projectPost( ref _coords, _coords.X, _coords.Y );
			}

			/// <inheritdoc/>
			public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords ){
				double x3;
				double con, den, cs = 0, ds, cosphi;
				double sn = 0, temp;
				double lam = 0, phi, y = 0 ;

				unprojectPre( _coords, ref lam, ref y );

				if ( P_es != 0 ) {
					phi = utInv_mlfn( Q_ml0 + y / P_k0, P_es, Q_en );
					if ( Math.Abs( phi ) >= Math.PI / 2 ) {
						if ( y < 0 ) {
							phi = -Math.PI / 2 ;
						} else {
							phi = Math.PI / 2 ;
						}

						lam = 0 ;
					} else {
						LorlaRel.RTL.__Global.SinCos( phi, ref sn, ref cs );

						if ( Math.Abs( cs ) > 1e-10 ) {
							con = sn / cs;
						} else {
							con = 0;
						}

						cosphi = cs ;
						cs  = Q_esp * cosphi * cosphi ;
						den = 1 - P_es * sn * sn ;
						ds  = lam * Math.Sqrt( den ) / P_k0 ;
						den *= con ;
						con *= con ;
						temp = ds * ds ;

						phi = phi - den * temp / ( 1 - P_es ) * .5 * ( 1 - temp *
							  .08333333333333333 * ( 5 + con * ( 3 - 9 * cs ) + cs *
							  ( 1 - 4 * cs ) - temp * .03333333333333333 * ( 61 +
							  con * ( 90 - 252 * cs + 45 * con ) + 46 * cs -
							  temp * .017857142857142856 * ( 1385 +
							  con * ( 3633 + con * ( 4095 + 1574 * con ) ) ) ) ) ) ;

						lam = ds * ( 1 - temp * .16666666666666666 *
							( 1 + 2 * con + cs - temp * .05 * ( 5 + con * ( 28 +
							24 * con + 8 * cs ) + 6 * cs - temp *
							.023809523809523808 *
							( 61 + con * ( 662 + con * ( 1320 + 720 * con ) ) ) ) ) )
							/ cosphi ;
					}
				} else {
					temp = Math.Exp( lam / Q_esp );
					x3  = .5 * ( temp - 1 / temp ) ;
					temp = Math.Cos( P_phi0 + y / Q_esp ) ;
					phi = Math.Asin(  Math.Sqrt( ( 1 - temp * temp ) /
						( 1 + x3 * x3 )  ) );

					if( y < 0 ) {
						phi = -phi ;
					}

					if ( ( x3 != 0 ) || ( temp != 0 ) ) {
						lam = Math.Atan2( x3, temp ) ;
					} else {
						lam = 0;
					}
				}

				unprojectPost( ref _coords, lam, phi );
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
					get { return typeof(DRAROVEL_CSProjTransverseMercator) ;}
				}
				/** <inheritdoc/> */
				public override object @new( int _epsg, string _wkt )
				{ return new DRAROVEL_CSProjTransverseMercator( _epsg, _wkt ) ; }
			}

		#endregion  //--- MetaClass

	}
}
