/*
 * Projects longitude and latitude on a sphere to x and y in one direction only: the constructor
 * marks it not revertible, sets P_es to 0 and calls datumChanged, which here runs just the base
 * version. Project3D_Ref takes lam and phi from projectPre, solves for an auxiliary angle by
 * Newton iteration, combines that angle with phi into x and y, and hands both to projectPost. The
 * nested MetaClass holds a single shared instance whose @new builds objects from an EPSG code and
 * a WKT string.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class DRAROVEL_CSProjBoggsEumorphic : DRAROVEL_CSProjAbstract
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
                    return typeof(DRAROVEL_CSProjBoggsEumorphic);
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
                return new DRAROVEL_CSProjBoggsEumorphic(_epsg, _wkt);
            }

            #endregion Overrides
        }


		#region Constructors
		#pragma warning disable 1591
		public DRAROVEL_CSProjBoggsEumorphic( int _epsg, string _wkt ) : base(_epsg, _wkt)
		{
			unchecked
			{
				#region implementation

				FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical;
				FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin | DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing;
				FIsRevertible = false;
				FIsEllipsoid = false;
				FIsSpheroid = true;
				FDescription = "";
				// Set before datumChanged, so the value is in place when that call runs.
				P_es = 0;
				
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
			// Rebuilt from EPSG and WKT only, so the copy repeats the constructor's settings.
			return new DRAROVEL_CSProjBoggsEumorphic(EPSG, WKT);
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		protected internal override void datumChanged()
		{
			// Adds nothing to the base version; no validity window is set here.
			base.datumChanged();
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			unchecked
			{
				#region implementation

				double b, c, th, xy_x, xy_y;
				int i;
				double lam = 0.0, phi = 0.0;

				projectPre(_coords, ref lam, ref phi);

				th = phi;
				// Within 1e-7 of ±1.5707963267948966, x is 0 and the iteration is skipped, so th
				// stays equal to phi when y is formed.
				if (LorlaRel.RTL.__Global.Abs(LorlaRel.RTL.__Global.Abs(phi) - 1.5707963267948966) < 1e-07)
					xy_x = 0;
				else
				{
					// Newton iteration for th + sin th = c, with derivative 1 + cos th. There are
					// at most 21 steps, as i runs from 20 down to 0, and the loop stops once a
					// step falls below 1e-7.
					c = LorlaRel.RTL.__Global.Sin(th) * 3.141592653589793;
					for (i = 20; i >= 0; i--)
					{
						b = (th + LorlaRel.RTL.__Global.Sin(th) - c) / (1.0 + LorlaRel.RTL.__Global.Cos(th));
						th -= b;
						if (LorlaRel.RTL.__Global.Abs(b) < 1e-07)
							break;
					}
					// The solved angle is halved before both x and y use it.
					th *= 0.5;
					// Example: phi = 0 gives c = 0 and a first step b = 0, so th = 0 and x =
					// 2.00276·lam/(1 + 1.11072), about 0.9489·lam.
					xy_x = 2.00276 * lam / (1 / LorlaRel.RTL.__Global.Cos(phi) + 1.11072 / LorlaRel.RTL.__Global.Cos(th));
				}
				// y mixes phi with 1.4142135623730951·sin th; for phi = 0 it is 0.
				xy_y = 0.49931 * (phi + 1.4142135623730951 * LorlaRel.RTL.__Global.Sin(th));

				projectPost(ref _coords, xy_x, xy_y);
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
