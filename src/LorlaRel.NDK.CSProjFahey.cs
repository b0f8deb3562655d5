using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Fahey (pseudocylindrical, spherical).
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjFahey : DRAROVEL_CSProjAbstract
	{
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
		public DRAROVEL_CSProjFahey( int _epsg, string _wkt ) : base ( _epsg, _wkt )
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

			// t = tan(phi/2) runs from -1 to 1 between the poles, so the meridians close to a
			// point there.
			t = Math.Tan( 0.5 * phi ) ;
			this.projectPost( ref _coords,
			                  0.819152 * lam * Math.Sqrt( Math.Max( 0.0, 1 - t * t ) ),
			                  1.819152 * t ) ;
		}

		/// <inheritdoc/>
		public  override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			double x = 0.0, y = 0.0 ;
			double lam, phi, t ;

			this.unprojectPre( _coords, ref x, ref y ) ;

			t   = y / 1.819152 ;
			phi = 2 * Math.Atan( t ) ;
			t   = 1 - t * t ;
			// At the poles every longitude gives the same point; longitude 0 is returned there.
			if ( Math.Abs( t ) < 1e-6 )
			  lam = 0.0 ;
			else
			  lam = x / ( 0.819152 * Math.Sqrt( Math.Abs( t ) ) ) ;

			this.unprojectPost( ref _coords, lam, phi ) ;
		}

		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjFahey( this.EPSG, this.WKT ) ;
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
					return typeof( LorlaRel.NDK.DRAROVEL_CSProjFahey ) ;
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
				return new DRAROVEL_CSProjFahey( _epsg, _wkt ) ;
			}
		}
	}
}
