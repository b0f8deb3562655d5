using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Gall Stereographic (cylindrical, secant at 45 degrees, spherical).
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjGallStereographic : DRAROVEL_CSProjAbstract
	{
		// x = cos(45) * lam, y = (1 + cos(45)) * tan(phi / 2).
		private const double Q_XF = 0.70710678118654752440 ;
		private const double Q_YF = 1.70710678118654752440 ;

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
		public DRAROVEL_CSProjGallStereographic( int _epsg, string _wkt ) : base ( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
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

			this.projectPre( _coords, ref lam, ref phi ) ;
			this.projectPost( ref _coords, Q_XF * lam, Q_YF * Math.Tan( 0.5 * phi ) ) ;
		}

		/// <inheritdoc/>
		public  override void Unproject3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			double x = 0.0, y = 0.0 ;

			this.unprojectPre( _coords, ref x, ref y ) ;
			this.unprojectPost( ref _coords, x / Q_XF, 2 * Math.Atan( y / Q_YF ) ) ;
		}

		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjGallStereographic( this.EPSG, this.WKT ) ;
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
					return typeof( LorlaRel.NDK.DRAROVEL_CSProjGallStereographic ) ;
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
				return new DRAROVEL_CSProjGallStereographic( _epsg, _wkt ) ;
			}
		}
	}
}
