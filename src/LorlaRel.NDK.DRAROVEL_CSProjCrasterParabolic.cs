/*
 * Projects longitude and latitude on a sphere to x and y and back, using one third of the latitude
 * for both coordinates. The constructor lists only the central meridian and the false offsets as
 * parameters, marks the projection revertible and calls datumChanged, which sets the validity
 * window. Project3D_Ref works in closed form and Unproject3D_Ref reverses it step by step, each
 * between the base pre and post hooks. The nested MetaClass keeps the one shared instance that
 * creates objects from an EPSG code and a WKT string.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class DRAROVEL_CSProjCrasterParabolic : DRAROVEL_CSProjAbstract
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
                    return typeof(DRAROVEL_CSProjCrasterParabolic);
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
                return new DRAROVEL_CSProjCrasterParabolic(_epsg, _wkt);
            }

            #endregion Overrides
        }


		#region Constructors
		#pragma warning disable 1591
		public DRAROVEL_CSProjCrasterParabolic( int _epsg, string _wkt ) : base(_epsg, _wkt)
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
			return new DRAROVEL_CSProjCrasterParabolic(EPSG, WKT);
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		protected internal override void datumChanged()
		{
			base.datumChanged();
			// The same window as the central meridian's half-width 3.141418120664594 plus the
			// fixed pair 0.0 and 1.570621793869697; there is no latitude-of-origin parameter.
			setValidity(FParameters.CentralMeridian, 3.141418120664594, 0.0, 1.570621793869697);
		}
		#pragma warning restore 1591

		#pragma warning disable 1591
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			unchecked
			{
				#region implementation

				double xy_x, xy_y;
				double lam = 0.0, phi = 0.0;

				projectPre(_coords, ref lam, ref phi);

				// After this line phi holds one third of the latitude, so phi + phi is two thirds
				// of it.
				phi *= 0.3333333333333333;
				// Example: phi = 0 gives x = 0.9772050238058398·lam·(2·1 − 1) =
				// 0.9772050238058398·lam and y = 0.
				xy_x = 0.9772050238058398 * lam * (2 * LorlaRel.RTL.__Global.Cos(phi + phi) - 1);
				xy_y = 3.0699801238394655 * LorlaRel.RTL.__Global.Sin(phi);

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

				double phi = 0.0, lam = 0.0;

				unprojectPre(_coords, ref lam, ref phi);

				// 0.32573500793527993 is the reciprocal of 3.0699801238394655, so ArcSin recovers
				// phi/3, and multiplying by 3 gives the latitude.
				phi = 3 * LorlaRel.RTL.__Global.ArcSin(phi * 0.32573500793527993);
				// 1.0233267079464885 is the reciprocal of 0.9772050238058398, and (phi + phi)/3
				// rebuilds the forward cosine argument, so lam is divided by the same factor the
				// forward path multiplied by.
				lam = lam * 1.0233267079464885 / (2 * LorlaRel.RTL.__Global.Cos((phi + phi) * 0.3333333333333333) - 1);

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
			// Returns the shared metaclass singleton.
			return MetaClass.fInstance;
		}
		#endregion Overrides

	}
}
