using System;
namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Laskowski.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjLaskowski : DRAROVEL_CSProjAbstract
	{
		/// <inheritdoc/>
		protected internal   override void datumChanged()
		{
				        base.datumChanged( );
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">
		/// EPSG code</param>
		/// <param name="_wkt">
		/// Well Known Text</param>
		public DRAROVEL_CSProjLaskowski( int _epsg, string _wkt ) : base ( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous ;

			// inherited parameters
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing ;
			// No inverse is implemented for this polynomial, so it must not be marked revertible.
			FIsRevertible = false ;


			// projection properties
			FIsEllipsoid = false ;
			FIsSpheroid = true ;


			// projection description
			FDescription = "" ;


			// copy properties from datum
			this.datumChanged();
		}
        		
		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
				        return new DRAROVEL_CSProjLaskowski( this.EPSG, this.WKT ) ;
		}
		
		/// <inheritdoc/>
		public  override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
        // Squared longitude and latitude; the formula is a polynomial, odd in each coordinate, so
        // the sign of x and of y carries through.
        double lam2, phi2 ;

        double x = 0.0 ;
        double y = 0.0 ;
        this.projectPre( _coords, ref x, ref y ) ;

        lam2 = x * x;
        phi2 = y * y;
        // Polynomial in radians; at the origin the easting scale is 0.975534 and the northing
        // scale is 1.00384.
        double _x = x * (0.975534 + phi2 * (-0.119161 + lam2 * -0.0143059
            + phi2 * -0.0547009));
        // Example at longitude 1, latitude 0: lam2 = 1, phi2 = 0, so the northing is 0 and the
        // easting is 0.975534.
        double _y = y * (1.00384 + lam2 * (0.0802894 + phi2 * -0.02855 + lam2 * 0.000199025)
            + phi2 * (0.0998909 + phi2 * -0.0491032));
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
				return typeof( LorlaRel.NDK.DRAROVEL_CSProjLaskowski ) ;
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

				return new DRAROVEL_CSProjLaskowski( _epsg, _wkt ) ;
			}
		
			}
	}
}
