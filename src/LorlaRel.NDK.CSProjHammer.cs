using System;
namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Hammer.
	/// 
	/// <seealso href="https://pro.arcgis.com/en/pro-app/latest/help/mapping/properties/hammer.htm">More details</seealso>
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjHammer : DRAROVEL_CSProjAbstract
	{
		/// <summary>
		/// Reciprocal of the unscaled Q_m, computed in datumChanged before Q_m is divided by Q_w;
		/// with the values set there it is 1.0 and scales the northing.
		/// </summary>
		protected double Q_rm;
		
		/// <summary>
		/// Scale for the easting; datumChanged leaves it at 1.0 / 0.5 = 2.0, which doubles the
		/// half-longitude x again.
		/// </summary>
		protected double Q_m;
		
		/// <summary>
		/// Longitude factor; 0.5 halves the longitude before the trigonometry, so the full +-pi
		/// range maps to +-pi/2.
		/// </summary>
		protected double Q_w;
		
		/// <inheritdoc/>
		protected internal   override void datumChanged()
		{
				        base.datumChanged( );

			Q_w = 0.5 ;
			Q_m = 1.0 ;
			// Q_rm must be taken from Q_m before the division below; swapping these lines would
			// make Q_rm 0.5 instead of 1.0.
			Q_rm = 1.0 / Q_m ;
			Q_m = Q_m / Q_w ;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">
		/// EPSG code</param>
		/// <param name="_wkt">
		/// Well Known Text</param>
		public DRAROVEL_CSProjHammer( int _epsg, string _wkt ) : base ( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous ;

			// inherited parameters
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing ;
			// No inverse is provided, so this class must stay non-revertible while Unproject3D_Ref
			// is not overridden.
			FIsRevertible = false ;


			// projection properties
			FIsEllipsoid = false ;
			FIsSpheroid = true ;


			// projection description
			FDescription = "Hammer" ;


			// copy properties from datum
			this.datumChanged();
		}
        		
		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
				        return new DRAROVEL_CSProjHammer( this.EPSG, this.WKT ) ;
		}
		
		/// <inheritdoc/>
		public  override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
        double cosphi, d ;
        double x = 0.0 ;
        double y = 0.0 ;
        this.projectPre( _coords, ref x, ref y ) ;

        cosphi = LorlaRel.RTL.__Global.Cos( y ) ;
        x *= Q_w ;
        // The denominator is zero only when cos(y) * cos(x) = -1, which needs |x| = pi after
        // halving, so inputs within +-pi longitude keep it positive.
        d = LorlaRel.RTL.__Global.Sqrt( 2.0 / ( 1 + cosphi * LorlaRel.RTL.__Global.Cos( x ) ) ) ;

        // Example on the equator at longitude pi/2: x = pi/4, d = sqrt(2 / (1 + 0.7071)) = 1.0824,
        // easting = 2 * 1.0824 * 0.7071 = 1.5307.
        double _x = Q_m * d * cosphi * LorlaRel.RTL.__Global.Sin( x ) ;
        double _y = Q_rm * d * LorlaRel.RTL.__Global.Sin( y ) ;

        this.projectPost( ref _coords, _x, _y ) ;
		}

		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
				        return MetaClass.Instance;
		}
		
		/// <summary>
		/// Meta class.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		 {
            #pragma warning disable 1591
			internal static readonly MetaClass fInstance;
			#pragma warning restore 1591
			
			/// <summary>
			/// Constructor.
			/// </summary>
			public MetaClass()
			{}
				
			/// <summary>
			/// Return instance.
			/// </summary>
			public static new MetaClass Instance
			{ 
				get
				{
					return fInstance;
				}
			}
			
			/// <summary>
			/// Type of a class.
			/// </summary>
			override public System.Type ActualType 
			{
				get
				{
				return typeof( LorlaRel.NDK.DRAROVEL_CSProjHammer ) ;
				}
			}
		
			static MetaClass()
			{
				
				fInstance = new  MetaClass() ;
			}
				
			/// <summary>
			/// New instance of the object.
			/// </summary>
			/// <param name="_epsg">
			/// EPSG code</param>
			/// <param name="_wkt">
			/// Well Known Text</param>
			/// <returns>
			/// new instance.</returns>
			public override Object @new(int _epsg, string _wkt)
			{

				return new DRAROVEL_CSProjHammer( _epsg, _wkt ) ;
			}
		
			}
	}
}
