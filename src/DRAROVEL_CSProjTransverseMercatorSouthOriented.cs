namespace LorlaRel.NDK{
	using System;

	/// <summary>
	/// Projection:       Transverse Mercator South Oriented
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_CSProjTransverseMercatorSouthOriented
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
				FParameters.FalseEasting  = - FParameters.FalseEasting  ;
				FParameters.FalseNorthing = - FParameters.FalseNorthing ;

				base.datumChanged();

				FParameters.FalseEasting  = - FParameters.FalseEasting  ;
				FParameters.FalseNorthing = - FParameters.FalseNorthing ;
			}

			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract CreateCopy(){
				return new DRAROVEL_CSProjTransverseMercatorSouthOriented( EPSG, WKT  ) ;
			}

			/// <inheritdoc/>
			public override void Project3D_Ref( ref DRAROVEL_Point3D _coords ){
				base.Project3D_Ref( ref _coords );

				_coords.X = - _coords.X ;
				_coords.Y = - _coords.Y ;
			}

			/// <inheritdoc/>
			public override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords ){
				_coords.X = - _coords.X ;
				_coords.Y = - _coords.Y ;

				base.Unproject3D_Ref( ref _coords );
			}

			/// <inheritdoc/>
			public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass ()
			{ return MetaClass.Instance ; }

			/// <summary>
			///   Create an instance of DRAROVEL_CSProjTransverseMercatorSouthOriented.
			/// </summary>
			/// <param name="_epsg">
			///   standard EPSG parameter
			/// </param>
			/// <param name="_wkt">
			///   standard WKT parameter
			/// </param>
			public DRAROVEL_CSProjTransverseMercatorSouthOriented( int    _epsg,
															 string _wkt
															) :
																base( _epsg, _wkt ){}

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
					get { return typeof(DRAROVEL_CSProjTransverseMercatorSouthOriented) ;}
				}
				/** <inheritdoc/> */
				public override object @new( int _epsg, string _wkt )
				{ return new DRAROVEL_CSProjTransverseMercatorSouthOriented( _epsg, _wkt ) ; }
			}

		#endregion  //--- MetaClass
	}
}
