/*
 * Implements a sphere-only pseudo-cylindrical projection whose constants differ by hemisphere.
 * Project3D_Ref chooses northern or southern factors from the sign of the latitude and solves θ +
 * sin θ = c by Newton iteration. It then halves θ and scales into planar values. Unproject3D_Ref
 * chooses its factors from the sign of projected y and inverts each step in closed form. Near-±1
 * arcsine inputs are clamped, and larger ones set FError. datumChanged, called at the end of the
 * constructor, sets the validity window; MetaClass is the singleton factory.
 */
using System;
namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Hatano.
	/// 
	/// <seealso href="https://pro.arcgis.com/en/pro-app/latest/help/mapping/properties/hatano.htm">More details</seealso>
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjHatano : DRAROVEL_CSProjAbstract
	{
		/// <inheritdoc/>
		protected internal   override void datumChanged()
		{
				        base.datumChanged( );

        setValidity( FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697 ) ;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">
		/// EPSG code</param>
		/// <param name="_wkt">
		/// Well Known Text</param>
		public DRAROVEL_CSProjHatano( int _epsg, string _wkt ) : base ( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;

			// inherited parameters
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing ;
			FIsRevertible = true ;


			// projection properties
			FIsEllipsoid = false ;
			FIsSpheroid = true ;


			// projection description
			FDescription = "Hatano" ;


			// copy properties from datum
			this.datumChanged();
		}
        		
		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
				        return new DRAROVEL_CSProjHatano( this.EPSG, this.WKT ) ;
		}
		
		/// <inheritdoc/>
		public  override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
        double th1, c ;
        double x = 0.0 ;
        double y = 0.0 ;
        this.projectPre( _coords, ref x, ref y ) ;

        // The hemisphere is chosen by the sign of y, and y=0 takes the second branch with c=0.
        if ( y < 0 )
          c = LorlaRel.RTL.__Global.Sin( y ) * 2.43763 ;
        else
          c = LorlaRel.RTL.__Global.Sin( y ) * 2.67595 ;
        // Newton step for θ + sin θ = c, with derivative 1 + cos θ and at most 21 passes. The loop
        // exits early only when the new iterate's magnitude is below 1e-7, as when y=0.
        for ( int i = 20 ; i >= 0 ; i-- ) {
          th1 = y - ( y + LorlaRel.RTL.__Global.Sin( y ) - c ) / ( 1.0 + LorlaRel.RTL.__Global.Cos( y ) ) ;
          y = th1 ;
          if ( LorlaRel.RTL.__Global.Abs( th1 ) < 1e-7 ) break ;
        }
        // Halving keeps the sign of θ, so the hemisphere test below matches the one above.
        y *= 0.5 ;

        // The forward x factor 0.85 is undone by 1.1764705882352942 in Unproject3D_Ref.
        double _x = 0.85 * x * LorlaRel.RTL.__Global.Cos( y ) ;
        double _y ;
        if ( y < 0 )
          _y = LorlaRel.RTL.__Global.Sin( y ) * 1.93052 ;
        else
          _y = LorlaRel.RTL.__Global.Sin( y ) * 1.75859 ;

        this.projectPost( ref _coords, _x, _y ) ;
		}

		/// <inheritdoc/>
		public  override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
				        double th, phi ;

        double x = 0.0 ;
        double y = 0.0 ;
        this.unprojectPre( _coords, ref x, ref y ) ;

        // Each factor is the reciprocal of the matching forward _y multiplier, so th becomes
        // sin(θ/2) for the hemisphere given by the sign of y.
        if ( y < 0 )
          th = y * 0.5179951515653813 ;
        else
          th = y * 0.5686373742600607 ;

        // Values up to 1.000001 are snapped to ±π/2. Larger ones set FError to 100 and return
        // early.
        if ( LorlaRel.RTL.__Global.Abs( th ) > 1 ) 
          if ( LorlaRel.RTL.__Global.Abs( th ) > 1.000001 ) 
          {
					  FError = 100 ;

					  this.unprojectPost( ref _coords, 0.0, 0.0 );
					  return;
          }
          else
            th = th > 0.0 ? HALFPI : -HALFPI ;
        else
          th = LorlaRel.RTL.__Global.ArcSin( th ) ;

        // This undoes the 0.85·cos(θ/2) scaling of the forward x; it is done before th is doubled.
        x = 1.1764705882352942 * x / LorlaRel.RTL.__Global.Cos( th ) ;
        th *= 2.0 ;

        // Each factor is the reciprocal of the forward c multiplier for that hemisphere. The
        // equation solved iteratively forward is thus inverted directly to sin of the latitude.
        if ( y < 0 )
          phi = ( th + LorlaRel.RTL.__Global.Sin( th ) ) * 0.4102345310814193 ;
        else
          phi = (th + LorlaRel.RTL.__Global.Sin( th ) ) * 0.3736990601468637 ;

        // Same tolerance as above, now on the latitude's sine.
        if ( LorlaRel.RTL.__Global.Abs( phi ) > 1 ) 
          if ( LorlaRel.RTL.__Global.Abs( phi ) > 1.000001 ) 
          {
					  FError = 100 ;

					  this.unprojectPost( ref _coords, x, phi );
					  return;
          }
          else
            phi = phi > 0.0 ? HALFPI : -HALFPI ;
        else
          phi = LorlaRel.RTL.__Global.ArcSin( phi ) ;
        this.unprojectPost( ref _coords, x, phi ) ;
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
			/// <summary>
			/// Assigned once in the static constructor and returned by Instance.
			/// </summary>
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
				return typeof( LorlaRel.NDK.DRAROVEL_CSProjHatano ) ;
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

				return new DRAROVEL_CSProjHatano( _epsg, _wkt ) ;
			}
		
			}
	}
}
