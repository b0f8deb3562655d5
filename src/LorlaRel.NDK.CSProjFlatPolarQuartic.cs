/*
 * Implements a sphere-only projection. Project3D_Ref turns each point's angles from projectPre
 * into planar values for projectPost, solving for an auxiliary angle by Newton iteration.
 * Unproject3D_Ref reverses this in closed form through unprojectPre and unprojectPost, with no
 * iteration. The constructor sets the flags and then calls datumChanged, which sets the validity
 * window. The nested MetaClass singleton reports the class type and builds new instances.
 */
using System;
namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Flat-polar Quartic.
	/// 
	/// <seealso href="https://pro.arcgis.com/en/pro-app/latest/help/mapping/properties/flat-polar-quartic.htm">More details</seealso>
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjFlatPolarQuartic : DRAROVEL_CSProjAbstract
	{
		/// <inheritdoc/>
		protected internal   override void datumChanged()
		{
				        base.datumChanged( );

        // The window is centred on the central meridian, and the extents passed sit just under π
        // and π/2.
        setValidity( FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697 ) ;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">
		/// EPSG code</param>
		/// <param name="_wkt">
		/// Well Known Text</param>
		public DRAROVEL_CSProjFlatPolarQuartic( int _epsg, string _wkt ) : base ( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;

			// inherited parameters
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing ;
			// Set to true because Unproject3D_Ref is overridden below.
			FIsRevertible = true ;


			// projection properties
			FIsEllipsoid = false ;
			FIsSpheroid = true ;


			// projection description
			FDescription = "Flat-polar Quartic" ;


			// copy properties from datum
			this.datumChanged();
		}
        		
		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
				        // The copy is rebuilt only from EPSG and WKT, so it runs the constructor
				        // and datumChanged again.
				        return new DRAROVEL_CSProjFlatPolarQuartic( this.EPSG, this.WKT ) ;
		}
		
		/// <inheritdoc/>
		public  override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
        double th1 ;
        double x = 0.0 ;
        double y = 0.0 ;
        this.projectPre( _coords, ref x, ref y ) ;

        // th1 is the target value, and y is reused as the iterate, starting from the latitude
        // itself.
        th1 = 1.7071067811865475 * LorlaRel.RTL.__Global.Sin( y ) ;
        // Newton iteration on sin(θ/2)+sin θ = th1, whose derivative is the denominator of tej. It
        // runs at most 21 passes and stops once a step is under 1e-7; without convergence the last
        // iterate is kept. Example: y=0 gives th1=0 and tej=0/1.5=0, so it breaks on the first
        // pass.
        for ( int i = 20 ; i >= 0 ; i-- ) {
          double tej ;
          tej = ( LorlaRel.RTL.__Global.Sin( 0.5 * y ) + LorlaRel.RTL.__Global.Sin( y ) - th1 ) / (0.5 * LorlaRel.RTL.__Global.Cos( 0.5 * y ) + LorlaRel.RTL.__Global.Cos( y )) ;
          y -= tej ;
          if ( LorlaRel.RTL.__Global.Abs( tej ) < 1e-7 ) break ;
        }

        // At θ=0 the bracket is 1+2·1/1=3, so _x = 0.3124597141037825·3·x ≈ 0.9374·x.
        double _x = 0.3124597141037825 * x * (1.0 + 2.0 * LorlaRel.RTL.__Global.Cos( y ) / LorlaRel.RTL.__Global.Cos( 0.5 * y )) ;
        double _y = 1.874758284622695 * LorlaRel.RTL.__Global.Sin( 0.5 * y ) ;

        this.projectPost( ref _coords, _x, _y ) ;
		}

		/// <inheritdoc/>
		public  override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
				        double lam, phi, th, api, sphi ;

        double x = 0.0 ;
        double y = 0.0 ;
        this.unprojectPre( _coords, ref x, ref y ) ;

        // This factor is the reciprocal of the _y factor in Project3D_Ref, so sphi recovers
        // sin(θ/2).
        sphi = 0.533402096794177 * y ;
        // Values just past ±1 (up to 1.000001) are treated as rounding and snapped to ±1 with
        // θ=±π. Anything larger sets FError to 100 and returns a zero point.
        if ( (api = LorlaRel.RTL.__Global.Abs( sphi )) > 1.0 ) 
          if ( api > 1.000001 ) 
          {
					  FError = 100 ;

					  this.projectPost( ref _coords, 0.0, 0.0 );
					  return;
          }
          else 
            if ( sphi < 0.0 ) { sphi = -1.0; th = -Math.PI; }
            else { sphi = 1.0; th = Math.PI; }
        else {
          th = 2.0 * LorlaRel.RTL.__Global.ArcSin( sphi ) ;
        }
        // The factor is the reciprocal of the forward x factor, and the divisor repeats the
        // forward bracket for the same θ.
        lam =3.2004125807650623 * x /
          (1.0 + 2.0 * LorlaRel.RTL.__Global.Cos( th ) / LorlaRel.RTL.__Global.Cos( 0.5 * th )) ;
        // Multiplies by the reciprocal of the forward th1 factor. This inverts the iterated
        // equation directly, giving sin of the latitude.
        sphi = 0.585786437626905 * (sphi + LorlaRel.RTL.__Global.Sin( th )) ;
        // Applies the same ±1 tolerance as above before taking the arcsine.
        if ( (api = LorlaRel.RTL.__Global.Abs( sphi )) > 1.0 ) 
          if ( api > 1.000001 ) 
          {
					  FError = 100 ;

					  this.projectPost( ref _coords, 0.0, 0.0 );
					  return;
          }
          else
          if ( sphi < 0.0 )
            phi = -HALFPI; 
          else phi = HALFPI;
        else {
          phi = LorlaRel.RTL.__Global.ArcSin( sphi );
        }
        this.unprojectPost( ref _coords, lam, phi ) ;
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
			/// Assigned once in the static constructor, and shared by all callers of Instance.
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
				return typeof( LorlaRel.NDK.DRAROVEL_CSProjFlatPolarQuartic ) ;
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

				return new DRAROVEL_CSProjFlatPolarQuartic( _epsg, _wkt ) ;
			}
		
			}
	}
}
