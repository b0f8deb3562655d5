namespace LorlaRel.NDK{
	using System;
	using LorlaRel.RTL;

	/// <summary>
	/// Projection: Universal Transverse Mercator
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_CSProjUniversalTransverseMercator
	#if !CLR2 && !CF2 && !WPF2
		#if WPF1
		: DRAROVEL_CSProjTransverseMercator
		#else
		: DRAROVEL_CSProjTransverseMercator
		#endif
	#elif WPF2
		: DRAROVEL_CSProjTransverseMercator
	#elif CF2
		: DRAROVEL_CSProjTransverseMercator
	#else
		: DRAROVEL_CSProjTransverseMercator
	#endif

	{

		#region public

			/// <inheritdoc/>
			protected internal override void datumChanged(){
				if ( Math.Abs( FParameters.Zone ) > 60 ) {
					if ( FParameters.Zone > 0 ) {
						FParameters.Zone = 60;
					} else {
						FParameters.Zone = -60;
					}
				} else if ( (FParameters.Zone ) == 0 ) {
					FError = 101;
					return;
				}

				int zoneIndex = Math.Abs( FParameters.Zone )-1 ;

				if ( FParameters.Zone < 0 ) {
					FParameters.FalseNorthing = +10000000 ;
				} else {
					FParameters.FalseNorthing = 0 ;
				}

				FParameters.FalseEasting      = +500000  ;
				FParameters.CentralMeridian   = ( zoneIndex + .5 ) * Math.PI/30 - Math.PI  ;
				FParameters.LatitudeOfOrigin  = 0 ;
				FParameters.ScaleFactor       = 0.9996 ;

				base.datumChanged();

				setValidity( FParameters.CentralMeridian, 1.3960888686702642, -3.141418120664594, 3.141418120664594, 0, 1.570621793869697, -1.570621793869697, 1.570621793869697);
			}

			/// <inheritdoc/>
			public DRAROVEL_CSProjUniversalTransverseMercator( int    _epsg,
														 string _wkt
														) :
															base( _epsg, _wkt ){
				FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
				FParametersSet = DRAROVEL_CSProjParameter.gppZone;

				FIsRevertible   = true ;
				FIsEllipsoid    = true ;
				FIsSpheroid     = true ;
				FDescription    = "";
				datumChanged();
			}

			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract CreateCopy(){
				return new DRAROVEL_CSProjUniversalTransverseMercator( EPSG, WKT  ) ;
			}

			/// <inheritdoc/>
			public override void Project3D_Ref( ref DRAROVEL_Point3D _coords ){
				if ( FParameters.Zone == 0 ) {
					FParameters.Zone = LorlaRel.RTL.__Global.Floor( ( utAdjlon( _coords.X ) + Math.PI ) * 30 / Math.PI ) + 1;

					if ( FParameters.Zone < 1 ) {
						FParameters.Zone = 1 ;
					} else if ( FParameters.Zone > 60 ) {
						FParameters.Zone = 60 ;
					}

					if ( _coords.Y < 0 ) {
						FParameters.Zone = -FParameters.Zone ;
					}

					datumChanged();
				}

				base.Project3D_Ref( ref _coords );
			}

			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass ()
			{ return MetaClass.Instance ; }

		#endregion public

		#region MetaClass
			[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
			public new class MetaClass : DRAROVEL_CSProjTransverseMercator.MetaClass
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
					get { return typeof(DRAROVEL_CSProjUniversalTransverseMercator) ;}
				}
				/** <inheritdoc/> */
				public override object @new( int _epsg, string _wkt )
				{ return new DRAROVEL_CSProjUniversalTransverseMercator( _epsg, _wkt ) ; }
			}

		#endregion  //--- MetaClass

	}
}
