/*
 * Converts between geographic and planar coordinates on a sphere. The forward direction solves an
 * equation in an auxiliary angle iteratively, while the inverse is closed form. Both transform
 * methods get l and p from the base class's pre step and pass their results to its post step. The
 * constructor sets the capability fields and then calls datumChanged to install validity limits,
 * and a nested singleton MetaClass creates instances by type.
 */
using System;

namespace LorlaRel.NDK {
	using LorlaRel.RTL;

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]	public class DRAROVEL_CSProjFlatPolarSine2 : DRAROVEL_CSProjAbstract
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

		public DRAROVEL_CSProjFlatPolarSine2( int    _epsg,
											  String _wkt
											) : base( _epsg, _wkt )
		{
			FSubtype             = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
			FParametersSet       = DRAROVEL_CSProjParameter.gppCentralMeridian |
								   DRAROVEL_CSProjParameter.gppFalseEasting |
								   DRAROVEL_CSProjParameter.gppFalseNorthing ;
			FIsRevertible        = true;
			FIsEllipsoid         = false;
			FIsSpheroid          = true;
			FDescription         = System.Text.Encoding.Default.GetString( new byte[] {
				0x4C, 0x61, 0x6D, 0x62, 0x65, 0x72, 0x74, 0x20,  0x73, 0x69, 0x6E, 0x75, 0x73, 0x6F, 0x69, 0x64,
				0x61, 0x6C, 0x20, 0x65, 0x71, 0x75, 0x69, 0x76,  0x61, 0x6C, 0x65, 0x6E, 0x74, 0x20, 0x43, 0x61,
				0x72, 0x74, 0x65, 0x73, 0x69, 0x61, 0x6E, 0x00
			} );
			datumChanged();
		}

		#endregion //Public

		#region Overridden functions

        /// <summary>
        /// Builds a new instance from EPSG and WKT only; no other field value is carried over
        /// directly.
        /// </summary>
        public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract proj ;
			proj = new DRAROVEL_CSProjFlatPolarSine2( EPSG,
							                          WKT
													) ;
			return proj ;
		}

        public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			int i ;
			double l = 0, p = 0, c, s, fxa, fxb ;

			this.projectPre(_coords, ref l, ref p);
			// fxa is the target: Newton's method below looks for p where 0.45503 * sin(p /
			// 1.36509) + sin(p) equals fxa, starting from the input p itself.
			fxa = 1.41546 * Math.Sin(p) ;
			i = 10;
			do
			{
				c = p / 1.36509;
				// fxb is the Newton step, the function divided by its derivative;
				// 0.3333333333333333 is about 0.45503 / 1.36509, the coefficient of the
				// derivative's first term.
				fxb = (0.45503 * Math.Sin(c) + Math.Sin(p) - fxa) /
					  (0.3333333333333333 * Math.Cos(c) + Math.Cos(p));
				p -= fxb;
				// Stops once a step falls under 1e-7. Otherwise the do-while, counting i down from
				// 10, runs the body at most 11 times and keeps the last p.
				if (Math.Abs(fxb) < 0.0000001 )
					break;
			} while (i-- != 0);
			c = p / 1.36509;
			// Example: p = 0 leaves the loop at once with fxb = 0, giving c = 0, x = 0.22248 * l *
			// (1 + 3) = 0.88992 * l and y = 0.
			l = 0.22248 * l * (1 + 3 * Math.Cos(p) / Math.Cos(c));
			s = 1.44492 * Math.Sin(c);

			this.projectPost( ref _coords, l, s ) ;
		}

		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double c, l = 0, p = 0 ;

			this.unprojectPre(_coords, ref l, ref p );
			// Inverts the closed-form part. It takes c from y, sets p = 1.36509 * c as in the
			// forward step, and divides out the same x factor. The latitude then comes directly
			// from the equation the forward loop solved, so no iteration is needed.
			p /= 1.44492 ;

			c = utAasin( p ) ;
			p = 1.36509 * c ;
			l /= 0.22248*(1+3*Math.Cos(p)/Math.Cos(c)) ;
			p = utAasin((0.45503*Math.Sin(c)+Math.Sin(p))/1.41546) ;
			this.unprojectPost( ref _coords, l, p ) ;
		}

		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance ;
		}
		#endregion //Overriden functions

		#region MetaClass

		/// <summary>
		/// Class that can be called via reflection to create new instance of DRAROVEL_CSProjFlatPolarSine2 class.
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
					return typeof( DRAROVEL_CSProjFlatPolarSine2 ) ;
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
				return new DRAROVEL_CSProjFlatPolarSine2( _epsg, _wkt ) ;
			}
			internal static readonly DRAROVEL_CSProjFlatPolarSine2.MetaClass fInstance = new MetaClass() ;
		}// MetaClass

		#endregion //MetaClass
	}
}//namespace
