using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Lagrange (conformal, the whole world in a circle, spherical), with the
	/// standard parallel as its parameter and the usual W = 2.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjLagrange : DRAROVEL_CSProjAbstract
	{
		private const double Q_w   = 2.0 ;
		private const double Q_hw  = 0.5 * Q_w ;
		private const double Q_rw  = 1 / Q_w ;
		private const double Q_hrw = 0.5 * Q_rw ;
		private const double Q_tol = 1e-10 ;

		private double Q_a1 ;
		private double Q_a2 ;
		private bool   Q_bad ;

		/// <inheritdoc/>
		protected internal   override void datumChanged()
		{
			double sphi1 ;

			base.datumChanged( );

			// A standard parallel at a pole leaves no circle to map to, so the projection then
			// fails on every point.
			sphi1 = Math.Sin( FParameters.StandardParallel_1 ) ;
			Q_bad = Math.Abs( Math.Abs( sphi1 ) - 1 ) < Q_tol ;
			if ( !Q_bad )
			{
			  Q_a1 = Math.Pow( ( 1 - sphi1 ) / ( 1 + sphi1 ), Q_hrw ) ;
			  Q_a2 = Q_a1 * Q_a1 ;
			}
			setValidity( FParameters.CentralMeridian, Math.PI, 0.0, Math.PI / 2 ) ;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_epsg">
		/// EPSG code</param>
		/// <param name="_wkt">
		/// Well Known Text</param>
		public DRAROVEL_CSProjLagrange( int _epsg, string _wkt ) : base ( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous ;
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppStandardParallel_1 | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing ;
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
			double x = 0.0, y = 0.0 ;
			double v, c ;

			this.projectPre( _coords, ref lam, ref phi ) ;

			if ( Q_bad )
			  FError = 100 ;
			else if ( FError == 0 )
			{
			  if ( Math.Abs( Math.Abs( phi ) - Math.PI / 2 ) < Q_tol )
			  {
			    x = 0.0 ;
			    y = phi < 0 ? -2.0 : 2.0 ;
			  }
			  else
			  {
			    phi = Math.Sin( phi ) ;
			    v   = Q_a1 * Math.Pow( ( 1 + phi ) / ( 1 - phi ), Q_hrw ) ;
			    lam *= Q_rw ;
			    c   = 0.5 * ( v + 1 / v ) + Math.Cos( lam ) ;
			    if ( c < Q_tol )
			      FError = 100 ;
			    else
			    {
			      x = 2 * Math.Sin( lam ) / c ;
			      y = ( v - 1 / v ) / c ;
			    }
			  }
			}

			this.projectPost( ref _coords, x, y ) ;
		}

		/// <inheritdoc/>
		public  override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			double x = 0.0, y = 0.0 ;
			double lam = 0.0, phi = 0.0 ;
			double x2, y2p, y2m, c ;

			this.unprojectPre( _coords, ref x, ref y ) ;

			if ( Q_bad )
			  FError = 100 ;
			else if ( FError == 0 )
			{
			  if ( Math.Abs( Math.Abs( y ) - 2 ) < Q_tol )
			  {
			    phi = y < 0 ? -Math.PI / 2 : Math.PI / 2 ;
			    lam = 0.0 ;
			  }
			  else
			  {
			    x2  = x * x ;
			    y2p = 2 + y ;
			    y2m = 2 - y ;
			    c   = y2p * y2m - x2 ;
			    if ( Math.Abs( c ) < Q_tol )
			      FError = 100 ;
			    else
			    {
			      phi = 2 * Math.Atan( Math.Pow( ( y2p * y2p + x2 ) / ( Q_a2 * ( y2m * y2m + x2 ) ), Q_hw ) )
			            - Math.PI / 2 ;
			      lam = Q_w * Math.Atan2( 4 * x, c ) ;
			    }
			  }
			}

			this.unprojectPost( ref _coords, lam, phi ) ;
		}

		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjLagrange( this.EPSG, this.WKT ) ;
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
					return typeof( LorlaRel.NDK.DRAROVEL_CSProjLagrange ) ;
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
				return new DRAROVEL_CSProjLagrange( _epsg, _wkt ) ;
			}
		}
	}
}
