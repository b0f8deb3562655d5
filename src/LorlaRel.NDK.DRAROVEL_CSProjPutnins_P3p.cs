using System;

namespace LorlaRel.NDK {
	using LorlaRel.RTL;

	///<summary>
	///   http://pubs.usgs.gov/pp/1395/pdf/pp1395.pdf pg (329-333)
	///</summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]	public class DRAROVEL_CSProjPutnins_P3p : DRAROVEL_CSProjPutnins_P3
    {
		#region Private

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
		public DRAROVEL_CSProjPutnins_P3p( int    _epsg,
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
			// Half the base coefficient. At the pole 1 − 0.2026 × 2.467 ≈ 0.5, so the pole becomes
			// a line half the equator's length.
			Q_A = 0.2026423672;
			datumChanged();
		}

		#endregion //Public

		#region Overridden functions

        public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract proj ;
			proj = new DRAROVEL_CSProjPutnins_P3p( EPSG,
							                       WKT
												  ) ;
			return proj ;
		}

		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance ;
		}
		#endregion //Overrided functions

		#region MetaClass
		/// <summary>
		/// Class that can be called via reflection to create new instance of DRAROVEL_CSProjPutnins_P3p class.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]		public new class MetaClass : DRAROVEL_CSProjPutnins_P3.MetaClass {

			/// <summary>
			/// Get an instance of this singleton class.
			/// </summary>
			public static new MetaClass Instance {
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
					return typeof( DRAROVEL_CSProjPutnins_P3p ) ;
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
				return new DRAROVEL_CSProjPutnins_P3p( _epsg, _wkt ) ;
			}
			/// <summary>
			/// This hides the base fInstance, and GetMetaClass in this class returns this one.
			/// </summary>
			internal static new readonly DRAROVEL_CSProjPutnins_P3p.MetaClass fInstance = new MetaClass() ;
		}// MetaClass
		#endregion //MetaClass
	}
}//namespace
