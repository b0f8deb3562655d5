using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Foucaut Sinusoidal (pseudocylindrical equal-area, spherical), the blend
	/// y = n * phi + (1 - n) * sin(phi) of the sinusoidal (n = 1) and the cylindrical equal-area
	/// (n = 0) projection, with Foucaut's n = 0.5.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjFoucautSinusoidal : DRAROVEL_CSProjAbstract
	{
		private const double Q_n  = 0.5 ;
		private const double Q_n1 = 1 - Q_n ;

		/// <inheritdoc/>
		protected internal   override void datumChanged()
		{
			base.datumChanged( );
			setValidity( FParameters.CentralMeridian, Math.PI, 0.0, Math.PI / 2 ) ;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">
		/// EPSG code</param>
		/// <param name="_wkt">
		/// Well Known Text</param>
		public DRAROVEL_CSProjFoucautSinusoidal( int _epsg, string _wkt ) : base ( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing ;
			FIsRevertible = true ;
			FIsEllipsoid = false ;
			FIsSpheroid = true ;
			FDescription = "" ;
			this.datumChanged();
		}

		/// <inheritdoc/>
		public  override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			double lam = 0.0, phi = 0.0 ;
			double t ;

			this.projectPre( _coords, ref lam, ref phi ) ;

			t = Math.Cos( phi ) ;
			this.projectPost( ref _coords,
			                  lam * t / ( Q_n + Q_n1 * t ),
			                  Q_n * phi + Q_n1 * Math.Sin( phi ) ) ;
		}

		/// <inheritdoc/>
		public  override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			double x = 0.0, y = 0.0 ;
			double lam, phi, v ;
			int    i ;

			this.unprojectPre( _coords, ref x, ref y ) ;

			// Newton iteration on n * phi + (1 - n) * sin(phi) = y, started at phi = y.
			phi = y ;
			for ( i = 10 ; i > 0 ; i-- )
			{
			  v = ( Q_n * phi + Q_n1 * Math.Sin( phi ) - y ) /
			      ( Q_n + Q_n1 * Math.Cos( phi ) ) ;
			  phi -= v ;
			  if ( Math.Abs( v ) < 1e-7 )
			    break ;
			}
			if ( i == 0 )
			  phi = y < 0 ? -Math.PI / 2 : Math.PI / 2 ;

			v = Math.Cos( phi ) ;
			// At the poles every longitude gives the same point; longitude 0 is returned there.
			if ( Math.Abs( v ) < 1e-10 )
			  lam = 0.0 ;
			else
			  lam = x * ( Q_n + Q_n1 * v ) / v ;

			this.unprojectPost( ref _coords, lam, phi ) ;
		}

		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjFoucautSinusoidal( this.EPSG, this.WKT ) ;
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
			internal static readonly MetaClass fInstance = new MetaClass() ;

			public MetaClass()
			{
			}
			#pragma warning restore 1591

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
					return typeof( LorlaRel.NDK.DRAROVEL_CSProjFoucautSinusoidal ) ;
				}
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
				return new DRAROVEL_CSProjFoucautSinusoidal( _epsg, _wkt ) ;
			}
		}
	}
}
