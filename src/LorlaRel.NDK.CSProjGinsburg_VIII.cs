using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection: Ginsburg VIII (TsNIIGAiK), a polynomial pseudocylindrical projection
	/// (spherical, forward only).
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto,CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	public  class DRAROVEL_CSProjGinsburg_VIII : DRAROVEL_CSProjAbstract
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
		public DRAROVEL_CSProjGinsburg_VIII( int _epsg, string _wkt ) : base ( _epsg, _wkt )
		{
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
			FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing ;
			// No inverse is implemented for this polynomial, so it must not be marked revertible.
			FIsRevertible = false ;
			FIsEllipsoid = false ;
			FIsSpheroid = true ;
			FDescription = "" ;
			this.datumChanged();
		}

		/// <inheritdoc/>
		public  override void Project3D_Ref( ref DRAROVEL_Point3D _coords )
		{
			double lam = 0.0, phi = 0.0 ;
			double t, x, y ;

			this.projectPre( _coords, ref lam, ref phi ) ;

			t = phi * phi ;
			y = phi * ( 1 + t / 12 ) ;
			x = lam * ( 1 - 0.162388 * t ) ;
			t = lam * lam ;
			x *= 0.87 - 0.000952426 * t * t ;

			this.projectPost( ref _coords, x, y ) ;
		}

		/// <inheritdoc/>
		public  override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjGinsburg_VIII( this.EPSG, this.WKT ) ;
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
					return typeof( LorlaRel.NDK.DRAROVEL_CSProjGinsburg_VIII ) ;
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
				return new DRAROVEL_CSProjGinsburg_VIII( _epsg, _wkt ) ;
			}
		}
	}
}
