using System;

namespace LorlaRel.NDK {
	using LorlaRel.RTL;

	///<summary>
	///   http://pubs.usgs.gov/pp/1395/pdf/pp1395.pdf pg (329-333)
	///</summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]	public class DRAROVEL_CSProjPutnins_P3 : DRAROVEL_CSProjAbstract
    {
		#region Fields
		/// <summary>
		/// Projection parameter: Putnin's Q.
		/// </summary>
		protected double Q_A ;
		#endregion

		#region Private

		/// <summary>
		/// Derived classes override this too, so the same validity area is set again after this
		/// one.
		/// </summary>
		override protected internal void datumChanged()
		{
			base.datumChanged();

			setValidity( FParameters.CentralMeridian,
							  3.141418120664594,
							  0,
							  1.570621793869697 );
		}
		#endregion

		#region Public

		public DRAROVEL_CSProjPutnins_P3( int    _epsg,
										  String _wkt
										) : base( _epsg, _wkt )
		{
			FSubtype             = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
			FParametersSet       = DRAROVEL_CSProjParameter.gppCentralMeridian |
								   DRAROVEL_CSProjParameter.gppFalseEasting |
								   DRAROVEL_CSProjParameter.gppFalseNorthing ;
			FIsRevertible        = true;
			FIsEllipsoid         = false;
			FIsSpheroid          = true;
			FDescription         = "Putnins";
			// Q_A must be assigned before datumChanged, which may run overridden code that reads
			// the parameters.
			Q_A = 0.4052847344;
			datumChanged();
		}
		#endregion //Public

		#region Overrided functions

        public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract proj ;
			proj = new DRAROVEL_CSProjPutnins_P3( EPSG,
							                      WKT
												) ;
			return proj ;
		}

        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double l = 0, p = 0 ;

			this.projectPre(_coords, ref l, ref p ) ;
			// The x scale falls off with the square of latitude. With Q_A = 0.4052847344 at the
			// pole (p ≈ 1.5708) it gives 1 − 1.0 ≈ 0, so meridians meet at a point.
			l *= 0.79788456 * ( 1 - Q_A * p * p);
			// Northing is linear in latitude, so the inverse needs no root finding.
			p *= 0.79788456;

			this.projectPost( ref _coords, l, p ) ;
		}

		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double l = 0, p = 0;

			this.unprojectPre(_coords, ref l, ref p);
			// Latitude must be restored before the longitude is divided, because the x scale
			// depends on it.
			p /= 0.79788456;
			// With Q_A near 1/p² at the poles the divisor is close to zero, so longitude is poorly
			// determined at a pole.
			l /= (0.79788456 * (1 - Q_A * p * p));

			this.unprojectPost( ref _coords, l, p ) ;
		}

		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance ;
		}
        #endregion //Overrided functions

		#region MetaClass
		/// <summary>
		/// Class that can be called via reflection to create new instance of DRAROVEL_CSProjPutnins_P3 class.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass {

			/// <summary>
			/// Get an instance of this singleton class.
			/// </summary>
			public static MetaClass Instance {
				get {
					return fInstance ;
				}
			}

			/// <summary>
			/// Actual type of this class.
			/// </summary>
			override public Type ActualType {
				[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
				get {
					return typeof( DRAROVEL_CSProjPutnins_P3 ) ;
				}
			}

			/// <summary>
			/// Create a new instance of the corresponding DRAROVEL_CSProj class object.
			/// (for internal use only)
			/// </summary>
			/// <param name="_epsg">EPSG</param>
			/// <param name="_wkt">WKT string for projection</param>
			/// <returns>
			/// DRAROVEL_CSProj object
			/// </returns>
			override public Object @new( int _epsg, String _wkt )
			{
				return new DRAROVEL_CSProjPutnins_P3( _epsg, _wkt ) ;
			}
			internal static readonly DRAROVEL_CSProjPutnins_P3.MetaClass fInstance = new MetaClass() ;
		}// MetaClass
		#endregion //MetaClass
	}
}//namespace
