/*
 * Projects longitude and latitude on a sphere to x and y and back, using one square-root term in 1
 * − sin(latitude) for both axes. The constructor lists only the central meridian and the false
 * offsets as parameters, marks the projection revertible and calls datumChanged to set the
 * validity window. Project3D_Ref and Unproject3D_Ref are exact inverses, each placed between the
 * base pre and post hooks. A nested MetaClass holds the single shared instance used to create
 * objects from an EPSG code and a WKT string.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class DRAROVEL_CSProjCollignon : DRAROVEL_CSProjAbstract
	{

		/// <summary>
		/// Metaobject reflecting the certain class.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
		new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			#pragma warning disable 1591
			/// <summary>
			/// Shared metaclass instance, returned by Instance and by GetMetaClass.
			/// </summary>
			internal static readonly MetaClass fInstance = new MetaClass();

			public MetaClass()
				:base()
			{
			}
			#pragma warning restore 1591

			/// <summary>
			/// Class instance representing object of certain metaclass.
			/// </summary>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

            #region Overrides

            /// <summary>
            /// Class Type representing object of certain metaclass.
            /// </summary>
            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_CSProjCollignon);
                }
            }

            /// <summary>
            /// Create an object of the class represented by this metaclass.
            /// </summary>
            /// <param name="_epsg">generate with support of EPSG id</param>
            /// <param name="_wkt">generate with support of OGC WKT string based on _epsg</param>
            /// <returns>
            /// Class instance.
            /// </returns>
            public override Object @new(int _epsg, string _wkt)
            {
                return new DRAROVEL_CSProjCollignon(_epsg, _wkt);
            }

            #endregion Overrides
        }


		#region Constructors
		#pragma warning disable 1591
		public DRAROVEL_CSProjCollignon( int _epsg, string _wkt ) : base(_epsg, _wkt)
		{
			unchecked
			{
				#region implementation

				FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;
				FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing;
				FIsRevertible = true;
				FIsEllipsoid = false;
				FIsSpheroid = true;
				FDescription = "";
				
				datumChanged();
				#endregion implementation
			}
		}
		#pragma warning restore 1591
		#endregion Constructors

		#region Overrides
		#pragma warning disable 1591
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{			
			// Rebuilt from EPSG and WKT only.
			return new DRAROVEL_CSProjCollignon(EPSG, WKT);
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		protected internal override void datumChanged()
		{
			base.datumChanged();
			// Centred on the current central meridian with half-width 3.141418120664594. The next
			// pair, 0.0 and 1.570621793869697, is fixed, since FParametersSet here holds no
			// latitude of origin.
			setValidity(FParameters.CentralMeridian, 3.141418120664594, 0.0, 1.570621793869697);
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			unchecked
			{
				#region implementation

				double s, xy_x, xy_y;
				double lam = 0.0, phi = 0.0;

				projectPre(_coords, ref lam, ref phi);

				// s = sqrt(1 − sin phi), clamped to 0 whenever the difference is not positive, so
				// Sqrt never receives a negative value.
				s = 1 - LorlaRel.RTL.__Global.Sin(phi);
				if (s <= 0.0)
					s = 0.0;
				else
					s = LorlaRel.RTL.__Global.Sqrt(s);
				// Example: phi = 0 gives s = 1, so x = 1.1283791670955126·lam and y =
				// 1.772453850905516·(1 − 1) = 0. Where sin phi reaches 1, s = 0, so x = 0 and y =
				// 1.772453850905516.
				xy_x = 1.1283791670955126 * lam * s;
				s = 1.772453850905516 * (1 - s);
				xy_y = s;

				projectPost(ref _coords, xy_x, xy_y);
				#endregion implementation
			}
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			unchecked
			{
				#region implementation

				double s, lam = 0.0, phi = 0.0;

				// unprojectPre writes x into lam and y into phi, so those names hold planar values
				// until the swap at the end.
				unprojectPre(_coords, ref lam, ref phi);

				// Inverts y: y/1.772453850905516 − 1 equals −sqrt(1 − sin φ), so 1 minus its
				// square gives back sin φ, which ArcSin turns into the latitude.
				s = phi / 1.772453850905516 - 1;
				s = 1 - LorlaRel.RTL.__Global.Sqr(s);
				if (LorlaRel.RTL.__Global.Abs(s) < 1)
					s = LorlaRel.RTL.__Global.ArcSin(s);
				else
				{
					// Values outside the ArcSin domain end with FError 100 and a 0,0 result.
					if (LorlaRel.RTL.__Global.Abs(s) > 1.0e-10)
					{
						FError = 100;
						unprojectPost(ref _coords,0,0);
						return;
					}
					else
						s = s < 0.0 ? -1.5707963267948966 : 1.5707963267948966;
				}
				// phi is reused for 1 − sin(latitude), which rebuilds the square-root term; when
				// it is not positive the longitude is set to 0, which avoids dividing by zero.
				phi = 1 - LorlaRel.RTL.__Global.Sin(s);
				if (phi <= 0.0)
					phi = 0.0;
				else
					phi = lam / (1.1283791670955126 * LorlaRel.RTL.__Global.Sqrt(phi));
				// Moves the results into place: lam first takes the longitude held in phi, and
				// then phi takes the latitude from s.
				lam = phi;
				phi = s;

				unprojectPost(ref _coords,lam, phi);
				#endregion implementation
			}
		}
		#pragma warning restore 1591

		/// <summary>
		/// <para>
		/// Get metadata representing class.
		/// </para>
		/// </summary>
		/// <returns>
		/// Created class.
		/// </returns>
		override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance;
		}
		#endregion Overrides

	}
}
