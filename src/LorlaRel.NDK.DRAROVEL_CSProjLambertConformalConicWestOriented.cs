namespace LorlaRel.NDK {
#pragma warning disable 1591
	using System;
	using LorlaRel.RTL;

	/// <summary>
	/// Switch West and East.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto,
												  CharSet = System.Runtime.InteropServices.CharSet.Auto )]
	public class DRAROVEL_CSProjLambertConformalConicWestOriented : DRAROVEL_CSProjLambertConformalConic_1SP {

		#region inherited

		#region protected
			/* (INHERITED)
			 * Recalculate internal parameters due to parameters change
			 */
			protected internal override void datumChanged() {
				// Q_west must be set after the base call, because the base resets it to +1.
				base.datumChanged();

				// A value of -1 flips the sign of the easting in Project3D_Ref and tells
				// Unproject3D_Ref to mirror the input X.
				Q_west = -1d;
			}
		#endregion

		#region constructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="_epsg">
		///   number, identifying EPSG standards
		/// </param>
		/// <param name="_wkt">
		///   definition string in WKT form
		/// </param>
		public DRAROVEL_CSProjLambertConformalConicWestOriented( int _epsg, string _wkt ) : base( _epsg, _wkt ) {
		}

		#endregion constructor

		#region DRAROVEL_CSProjAbstract

		/* (INHERITED)
		 * Duplicate an object instance.
		 * <returns>
		 * Duplicated object.
		 * </returns>
		 */
		public override DRAROVEL_CSProjAbstract CreateCopy() {
			return new DRAROVEL_CSProjLambertConformalConicWestOriented(EPSG, WKT);
		}

		/* (INHERITED)
		 * Access meta class.
		 * <returns>
		 * Meta class.
		 * </returns>
		 */
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() {
			return DRAROVEL_CSProjLambertConformalConicWestOriented.MetaClass.Instance;
		}

		#endregion DRAROVEL_CSProjAbstract

		#region Nested Types
		/// <summary>
		/// Meta class.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
		public new class MetaClass : DRAROVEL_CSProjLambertConformalConic_1SP.MetaClass {
			static internal readonly MetaClass fInstance = new MetaClass();
			/// <summary>
			/// Public object constructor.
			/// </summary>
			public MetaClass() { }

			/// <summary>
			///  Singleton.
			/// </summary>
			public static MetaClass Instance {
				get {
					return fInstance;
				}
			}

			/// <summary>
			/// Returns object type.
			/// </summary>
			public override Type ActualType {
				get {
					return typeof( DRAROVEL_CSProjLambertConformalConicWestOriented );
				}
			}
			
			/// <inheritdoc/>
			public override object @new( int _epsg, String _wkt ) {
				return new DRAROVEL_CSProjLambertConformalConicWestOriented( _epsg, _wkt );
			}
		}	

		#endregion

		#endregion inherited

	}
#pragma warning restore 1591
}
