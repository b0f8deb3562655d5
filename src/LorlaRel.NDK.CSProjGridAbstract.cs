using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Reflection;
using System.CodeDom.Compiler;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Projection type: Grid.<para/>
	/// Projection: Abstract projection.<para/>
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public abstract class DRAROVEL_CSProjGridAbstract : DRAROVEL_CSProjAbstract
	{
		/// <summary>
		/// Projected from grid.
		/// </summary>
		/// <param name="_coords">
		/// grid coordinates; where value has 
		/// DD or D units </param>
		/// <returns>
		/// projected value in meters</returns>
		public abstract string ProjectedTxt(DRAROVEL_Point _coords);

		/// <summary>
		/// Projected from grid.
		/// </summary>
		/// <param name="_coords">
		/// grid coordinates; where value has 
		/// DD or DD units </param>
		/// <param name="_prec">
		/// accuracy of fractional part</param>
		/// <returns>
		/// projected value in meters</returns>
		public abstract string ProjectedTxt(DRAROVEL_Point _coords, int _prec);

		/// <summary>
		/// Unprojected from grid.
		/// </summary>
		/// <param name="_coords">
		/// projected value in meters</param>
		/// <returns>
		/// grid coordinates; where value has 
		/// DD or DDD units </returns>
		public abstract DRAROVEL_Point UnprojectedTxt(string _coords);

        /// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}

		#region Nested types
		
		/// <summary>
		/// Metaclass.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{
			/*
			 Private singleton instance.
			*/
			internal static readonly MetaClass fInstance;

			/// <summary>
			/// Create an instance.
			/// </summary>
			public MetaClass()
			{
				RuntimeLoader.Initialize();
			}

			/// <summary>
			/// Singleton object.
			/// </summary>
			public static new MetaClass Instance
			{	get
				{
					return fInstance;
				}
			}

			/// <inheritdoc/>
			public override Type ActualType
			{
				get
				{
					return ( typeof(DRAROVEL_CSProjGridAbstract) );
				}
			}
			static MetaClass(){
				if (RuntimeGuard.HashToken(System.Convert.ToBase64String(typeof(MetaClass).Assembly.GetName().GetPublicKeyToken()), "QAe") != "ZWIW3ons03n4veRio0rGtcFWtYjmxJGQENGmXZiFJTY="){
                    for(;;){
                        RuntimeGuard.Trap();
                    }
                }
				RuntimeLoader.Initialize();
				fInstance = new MetaClass();
            }

            /// <inheritdoc/>
            public override object @new(int _epsg, string _wkt)
			{
				// This factory method always throws. Grid projections have to be created through a
				// concrete subclass constructor.
				throw new Exception("Required arguments not passed");
			}
		}

		#endregion
		
		/// <summary>
		/// Create an instance.
		/// </summary>
		/// <param name="_epsg">EPSG code</param>
		/// <param name="_wkt">OpenGIS WKT</param>
		protected internal  DRAROVEL_CSProjGridAbstract(int _epsg, string _wkt)
			: base(_epsg, _wkt)
		{
			// This constructor only forwards to the base. Subclasses set their own subtype and
			// parameters.
			RuntimeLoader.Initialize();
		}
        static DRAROVEL_CSProjGridAbstract(){
			if (RuntimeGuard.HashToken(System.Convert.ToBase64String(typeof(DRAROVEL_CSProjGridAbstract).Assembly.GetName().GetPublicKeyToken()), "Pze") != "yIKSsm5Kl/j2WIDJdLjKVBxpM3shrwspfrQfFLFODZ8="){
                for(;;){
                    RuntimeGuard.Trap();
                }
            }
        }
	}
}
