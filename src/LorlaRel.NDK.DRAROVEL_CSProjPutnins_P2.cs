/*
 * Converts between geographic and planar coordinates on a sphere with a pseudocylindrical formula.
 * The forward direction solves for an auxiliary angle by Newton iteration, while the inverse is
 * closed form. Transforms run between the base class's pre and post steps. The constructor sets
 * the capability fields before datumChanged installs validity limits, and a nested singleton
 * MetaClass creates instances by type.
 */
using System;

namespace LorlaRel.NDK {
	using LorlaRel.RTL;

	///<summary>
	///   http://pubs.usgs.gov/pp/1395/pdf/pp1395.pdf pg (329-333)
	///</summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]	public class DRAROVEL_CSProjPutnins_P2 : DRAROVEL_CSProjAbstract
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

		public DRAROVEL_CSProjPutnins_P2( int    _epsg,
										  String _wkt
										) : base( _epsg, _wkt )
		{
			// Flags a pseudocylindrical, spherical-only projection that accepts just central
			// meridian, false easting and false northing.
			FSubtype             = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
			FParametersSet       = DRAROVEL_CSProjParameter.gppCentralMeridian |
								   DRAROVEL_CSProjParameter.gppFalseEasting |
								   DRAROVEL_CSProjParameter.gppFalseNorthing ;
			FIsRevertible        = true;
			FIsEllipsoid         = false;
			FIsSpheroid          = true;
			FDescription         = "Putnins";
			datumChanged();
		}

		#endregion //Public

		#region Overridden funtions

        public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract proj ;
			proj = new DRAROVEL_CSProjPutnins_P2( EPSG,
							                      WKT
												) ;
			return proj ;
		}

		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double l = 0, p = 0, c, s, q, fac ;
			int i ;

			this.projectPre(_coords, ref l , ref p ) ;
			// Newton's method solves p + sin(p) * (cos(p) - 1) = fac. The polynomial in p² below
			// gives the starting guess from the input latitude.
			fac = 0.6141848493043784 * Math.Sin(p);
			c = p * p;
			p *= (0.615709 + c * (0.00909953 + c * 0.0046292));
			i = 10;
			do
			{
				c = Math.Cos(p);
				s = Math.Sin(p);
				// q is the function divided by its derivative, since the derivative of p + sin p
				// (cos p - 1) is 1 + cos p (cos p - 1) - sin² p.
				q = (p + s * (c - 1) - fac) / (1 + c * (c - 1) - s * s);
				p -= q;
				// Stops once a step is under 1e-10. The counter i starts at 10 and the loop ends
				// when it reaches -1, so the body runs at most 11 times.
				if (Math.Abs(q) < 1e-10)
					break;
				--i;
			} while (i != -1);
			if (i == 0)
			{
				if (p < 0)
					p = -1.0471975511965976;
				else
					p = 1.0471975511965976;
			}
			// x scales with cos(p) - 0.5, which is zero at p = ±π/3. Example: an input p of 0
			// gives fac = 0 and q = 0 on the first pass, so x = 1.8949 * 0.5 * l = 0.94745 * l and
			// y = 0.
			l *= (1.89490 * (Math.Cos(p) - 0.5));
			p = 1.71848 * Math.Sin(p);

			this.projectPost( ref _coords, l, p ) ;
		}

		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double c, l = 0, p = 0 ;

			this.unprojectPre(_coords, ref l, ref p );
			p /= 1.71848 ;

			// Closed-form inverse: p comes from y, the x factor is divided out using the same
			// cosine, and the latitude comes from the left side of the equation the forward loop
			// solved.
			p = utAasin(p) ;
			c = Math.Cos(p);
			l /= (1.89490 * (c - 0.5));
			p = utAasin((p + Math.Sin(p) * (c - 1)) / 0.6141848493043784);

			this.unprojectPost( ref _coords, l, p ) ;
		}

		/// <summary>
		/// Returns the shared singleton, so every instance of this class reports the same MetaClass
		/// object.
		/// </summary>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance ;
		}
		#endregion //Overriden functions

		#region MetaClass
		/// <summary>
		/// Class that can be called via reflection to create new instance of DRAROVEL_CSProjPutnins_P2 class.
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
					return typeof( DRAROVEL_CSProjPutnins_P2 ) ;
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
				return new DRAROVEL_CSProjPutnins_P2( _epsg, _wkt ) ;
			}
			internal static readonly DRAROVEL_CSProjPutnins_P2.MetaClass fInstance = new MetaClass() ;
		}// MetaClass

		#endregion //MetaClass
	}
}//namespace
