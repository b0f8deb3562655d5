using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK {
	/// <summary>
	///  Transformation from geodetic to plane coordinates by
	///  Lambert conformal conic projection.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto )]
	public class DRAROVEL_CSProjLambert : DRAROVEL_CSProjAlbers
	{

	 #region protected

		// <summary>
		// Recalculate parameters.
		// </summary>
		override protected internal void datumChanged()
		{
				// The second parallel is forced to the pole on its own side (the side of the first
				// parallel when it lies on the equator), so the Albers setup
				// in base.datumChanged runs with that parallel.
				if (FParameters.StandardParallel_2 < 0 ||
					(FParameters.StandardParallel_2 == 0 && FParameters.StandardParallel_1 < 0))
					FParameters.StandardParallel_2 = -Math.PI / 2 ;
				else FParameters.StandardParallel_2 =  Math.PI / 2 ;
			 // Runs after the override of StandardParallel_2 so the base constants are derived
			 // from the forced value.
			 base.datumChanged() ;

			 // This repeats the base extent, so an extent change in the base does not alter it
			 // here.
			 setValidity(FParameters.CentralMeridian,
						3.141418120664594,0,1.570621793869697
						) ;
		}
	 #endregion

	 #region public

		// <summary>
		// Constructor.
		// </summary>
		// <param name="_epsg">
		//   EPSG Id of the object
		// </param>
		// <param name="_wkt">
		//   OpenGIS WKT of the object
		// </param>
		public DRAROVEL_CSProjLambert ( int _epsg, string _wkt )
			: base(_epsg, _wkt)
		{
			FSubtype           = DRAROVEL_CSProjType.gisProjectionTypeConic ;
			FParametersSet     = DRAROVEL_CSProjParameter.gppCentralMeridian
								 | DRAROVEL_CSProjParameter.gppLatitudeOfOrigin
								 | DRAROVEL_CSProjParameter.gppFalseEasting
								 | DRAROVEL_CSProjParameter.gppFalseNorthing
								 | DRAROVEL_CSProjParameter.gppStandardParallel_1
								 | DRAROVEL_CSProjParameter.gppStandardParallel_2
								 ;
			FIsRevertible      = true;
			FIsEllipsoid       = true;
			FIsSpheroid        = true;
			FDescription       = "Lambert Conformal 2SP" ;

			// These values are overwritten by base.datumChanged, which reads the parallels from
			// FParameters.
			Q_phi1 =  Math.PI/2 ;
			Q_phi2 = 0;

		  	datumChanged() ;
		}

		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			return new DRAROVEL_CSProjLambert(EPSG, WKT);
		}



		override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			 return DRAROVEL_CSProjLambert.MetaClass.Instance ;
		}

	 #endregion


	 #region "METACLASS"

		/// <summary>
		///   Meta Class of this object.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto )]
		public new class MetaClass : DRAROVEL_CSProjAlbers.MetaClass
		{
			internal static readonly MetaClass fInstance;

			// <summary>
			//   Meta Class constructor.
			// </summary>
			public MetaClass(  ) : base(  ){ }

			/// <summary>
			///   Get only instance of the meta class.
			/// </summary>
			public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}


			/// <summary>
			///   Get raw type of the object.
			/// </summary>
			override public Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_CSProjLambert);
				}
			}

			static MetaClass()
			{
				fInstance = new MetaClass(  );
			}

			public override object @new( int _epsg, string _wkt)
			{
				return new DRAROVEL_CSProjLambert(_epsg, _wkt);
			}
		}
	 #endregion

	}
}
//==================================== END =====================================
