namespace LorlaRel.NDK
{
	using System;
	
	/// <summary>
	///  LorlaRel Developer Kernel base class for all Equal Area Cylindrical projections.
	/// </summary>
	public class DRAROVEL_CSProjEqualAreaCylindrical : DRAROVEL_CSProjAbstract
	{
		protected double Q_qp;
		protected double[] Q_apa;

		/// <summary>
		///  Datum information changed.
		/// </summary>
		protected internal override void datumChanged()
		{
            // When the configuration flag LO is set, the method returns before any setup, so P_k0,
            // Q_apa and Q_qp keep their previous or default values.
            if (LorlaRel.NDK.DRAROVEL_Config.LO) { return; };
			base.datumChanged (); 
			double R1;
			// The standard parallel sets the scale along the parallels. For Behrmann (30°) the
			// cosine is about 0.866, and for Gall (45°) it is about 0.7071.
			R1 = FParameters.StandardParallel_1;
			P_k0 = LorlaRel.RTL.__Global.Cos(R1);
			// A negative cosine means the standard parallel lies beyond ±90°. Error 101 is
			// recorded and the validity range is left unset.
			if (P_k0 < 0)
			{
				FError = 101;
				return;
			}
			R1 = FParameters.StandardParallel_1;
			// The eccentricity terms, the authalic series and the pole value of q are built only
			// for an ellipsoid. The spherical branches never read them.
			if (P_es != 0)
			{
				R1 = LorlaRel.RTL.__Global.Sin(R1);
				P_k0 = P_k0 / LorlaRel.RTL.__Global.Sqrt (1 - P_es * R1 * R1);
				P_e = LorlaRel.RTL.__Global.Sqrt(P_es);
				Q_apa = utAuthset(P_es);
				// Q_qp is q at the pole (sin φ = 1). Unproject divides by it to normalise 2·y·k0
				// into the sine of the authalic latitude.
				Q_qp = utQsfn(1,P_e,P_one_es);
		     }
		    // Every projection in this file sets the same validity extent around the central
		    // meridian.
		    setValidity(FParameters.CentralMeridian , 
		    3.141418120664594, 0 , 
		    1.570621793869697 );
		}
		/// <summary>
		///  Create CS projection.
		/// </summary>
		/// <param name="_epsg">
		///  EPSG number; 0 for custom projections
		/// </param>
		/// <param name="_wkt">
		///  WKT string; empty for EPSG projections or unknown
		/// </param>
		public DRAROVEL_CSProjEqualAreaCylindrical(Int32 _epsg , String _wkt) : base(_epsg, _wkt)
		{ 
			// The flags below select which parameters apply to this projection. Standard parallel
			// 1 is included because it drives P_k0.
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
		    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
		    DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing
		    | DRAROVEL_CSProjParameter.gppStandardParallel_1 ; 
			FIsRevertible = true;
		    FIsEllipsoid = true;
			FIsSpheroid = true;
			FDescription = "";
			// This runs last, after the flags are set, so the derived constants match the current
			// parameters.
			datumChanged();
		}
		/// <summary>
		///  Copy current projection parameters.
		/// </summary>
		/// <returns>
		///  New abstract projection
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract COld;
			// The copy is rebuilt only from the EPSG code and WKT, so it holds only the state that
			// these two values carry.
			COld = new DRAROVEL_CSProjEqualAreaCylindrical(this.EPSG , this.WKT);
			return COld;
		}
		/// <summary>
		///  Project a single point (transform from Lat, Lon to X, Y).
		/// </summary>
		/// <param name="_coords">
		///  input lat, lon; returns projected coordinates or
		///  moves geodetic coordinates to the Datum false point (0,0,0)
		///  if Projection.IsGeodetic is true
		/// </param>
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
            if (LorlaRel.NDK.DRAROVEL_Config.LO) { return; };
			double lam = 0, phi = 0;
			projectPre(_coords , ref lam, ref phi);
			
			double x, y;
			// On an ellipsoid, y uses half of q(sin φ) divided by k0. On a sphere it uses sin φ
			// divided by k0. In both cases x is λ·k0.
			if (P_es != 0.0) {
				x = P_k0 * lam;
				y = 0.5 * utQsfn (LorlaRel.RTL.__Global.Sin(phi) , P_e , P_one_es) / P_k0;
			}
			else {
				x = P_k0 * lam;
				// Example: with φ = 90° and k0 = 0.866 (Behrmann), y ≈ 1.1547.
				y = LorlaRel.RTL.__Global.Sin(phi) / P_k0;
			}
			projectPost(ref _coords , x, y);
		}
		/// <summary>
		///  Unproject a single point (transform from X, Y to Lat, Lon).
		/// </summary>
		/// <param name="_coords">
		///  input projected coordinate; returns lat,lon, or
		///  move projected coordinate to the Datum false point (0,0,0)
		///  if Projection.IsGeodetic is true
		/// </param>
		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
            if (LorlaRel.NDK.DRAROVEL_Config.LO) { return; };
			double lam = 0, phi = 0;
			unprojectPre(_coords , ref lam , ref phi);
			Double phiT, lamT;
			// Multiplying by k0 undoes the division in Project. Example: 1.1547 · 0.866 ≈ 1.0,
			// which is the sine at the pole.
			phi = phi * P_k0;
			double t;
			t = LorlaRel.RTL.__Global.Abs(phi);
			// The 1e-7 tolerance lets values just past ±1 from rounding count as the pole instead
			// of raising an error.
			if (t - 1e-7 <= 1.0) {
				if (P_es != 0.0) {
					double t2 = 2.0 * phi / Q_qp;
					// On the ellipsoid, a normalised value outside ±1 has no arcsine. Error 100 is
					// recorded and (0,0) is returned.
					if (LorlaRel.RTL.__Global.Abs(t2) > 1.0) {
						FError = 100;
						unprojectPost(ref _coords , 0 , 0 );
						return;
					} 
					phiT = utAuthlat(LorlaRel.RTL.__Global.ArcSin(t2) , Q_apa);
					lamT = lam / P_k0;
				}
				else {
					// On the sphere, values within the tolerance but at or beyond 1 are clamped to
					// ±π/2 so ArcSin never gets an argument above 1.
					if (t >= 1.0) {
						if (phi < 0.0)
							phiT = -LorlaRel.RTL.__Global.HALF_PI;
						else
							phiT = LorlaRel.RTL.__Global.HALF_PI;
					} 
					else
						phiT = LorlaRel.RTL.__Global.ArcSin(phi);
					lamT = lam / P_k0;
				} 
			}
			else {
				// Inputs past the pole by more than the tolerance are rejected with error 100, and
				// the point becomes (0,0).
				FError = 100;
				unprojectPost(ref _coords , 0 , 0 );
				return;
			}
			unprojectPost(ref _coords , lamT , phiT );
	}
	
		/// <summary>
		/// Get MetaClass with overloaded "new".
		/// </summary>
		/// <returns>MetaClass</returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() { return 
            MetaClass.Instance ;}

		#region Nested classes

		/// <summary>
		///  DRAROVEL_CSProjEqualAreaCylindrical MetaClass with overloaded "new".
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{ 
			internal static readonly MetaClass fInstance;
			static MetaClass()
			{
                if (new DRAROVEL_LicenseKeyPair(DRAROVEL_Config.O).PublicKey !=
                    DRAROVEL_Config.Q)
                { while (true) { DRAROVEL_Config.J(); } }
				fInstance = new MetaClass();
			}
		     /// <summary>
		    /// Initializes a new instance of the class.
		    /// </summary>
		    public MetaClass() 
            {
            }
		    public new static MetaClass Instance
                { get { return fInstance ; } }
            public override System.Type ActualType
                { get { return typeof(DRAROVEL_CSProjEqualAreaCylindrical); } }
	
			public override Object @new(int _epsg , String _wkt )
				{ return new DRAROVEL_CSProjEqualAreaCylindrical(_epsg,_wkt );}
		}
		#endregion
	}	
	
	
	/// <summary>
	///  LorlaRel Developer Kernel class for Behrmann projection.
	/// </summary>
	public class DRAROVEL_CSProjBehrmann : DRAROVEL_CSProjEqualAreaCylindrical
	{
		/// <summary>
		///  Datum information changed.
		/// </summary>
		protected internal override void datumChanged()
		{ 
			// The base method runs first and computes k0 from the standard parallel. The validity
			// range is then set again.
			base.datumChanged();
		    setValidity(FParameters.CentralMeridian , 
		    3.141418120664594, 0 , 
		    1.570621793869697 );
		}	
		/// <summary>
		///  Create CS projection.
		/// </summary>
		/// <param name="_epsg">
		///  EPSG number; 0 for custom projections
		/// </param>
		/// <param name="_wkt">
		///  WKT string; empty for EPSG projections or unknown
		/// </param>
		public DRAROVEL_CSProjBehrmann(int _epsg , String _wkt) : base(_epsg, _wkt)
		{ 
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
		    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
		    DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing ;
			FIsRevertible = true;
		    FIsEllipsoid = true;
			FIsSpheroid = true;
			FDescription = "";
			// The base constructor has already called datumChanged through the override, before
			// this parallel was set. The call below recomputes k0 with 30°.
			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad (30);
			datumChanged();
		}
		
		/// <summary>
		///  Copy current projection parameters.
		/// </summary>
		/// <returns>
		///  New abstract projection
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract COld;
			COld = new DRAROVEL_CSProjBehrmann(this.EPSG , this.WKT);
			return COld;
		}
		/// <summary>
		/// Get MetaClass with overloaded "new".
		/// </summary>
		/// <returns>MetaClass</returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() { return 
            MetaClass.Instance ;}

		#region Nested classes

		/// <summary> DRAROVEL_CSProjBehrmann MetaClass with overloaded "new".
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjEqualAreaCylindrical.MetaClass
		{ 
			internal new static readonly MetaClass fInstance;
		    #region Constructors

	    	/// <summary> Initializes a new instance of the class.
		    /// </summary>
		    public MetaClass() 
            {
            }
		    public new static MetaClass Instance
                { get { return fInstance ; } }
            public override System.Type ActualType
                { get { return typeof(DRAROVEL_CSProjBehrmann); } }
	
			public override Object @new(int _epsg , String _wkt )
				{ return new DRAROVEL_CSProjBehrmann(_epsg, _wkt );}
			#endregion	
			static MetaClass()
			{
                if (new DRAROVEL_LicenseKeyPair(DRAROVEL_Config.P).PublicKey !=
                    DRAROVEL_Config.R)
                { while (true) { DRAROVEL_Config.J(); } }
				fInstance = new MetaClass();
			}

        }
		#endregion #Nested classes;
	}	

	/// <summary>
	///  LorlaRel Developer Kernel class for Gall's Orthographic projection.
	/// </summary>
	public class DRAROVEL_CSProjGallOrthographic : DRAROVEL_CSProjEqualAreaCylindrical
	{
		/// <summary>
		///  Datum information changed.
		/// </summary>
		protected internal override void datumChanged()
		{ 
			base.datumChanged();
		    setValidity(FParameters.CentralMeridian , 
		    3.141418120664594, 0 , 
		    1.570621793869697 );
		}
		/// <summary>
		///  Create CS projection.
		/// </summary>
		/// <param name="_epsg">
		///  EPSG number; 0 for custom projections
		/// </param>
		/// <param name="_wkt">
		///  WKT string; empty for EPSG projections or unknown
		/// </param>
		public DRAROVEL_CSProjGallOrthographic(int _epsg , String _wkt) : base(_epsg, _wkt)
		{ 
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical ;
		    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
		    DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing;
			FIsRevertible = true;
		    FIsEllipsoid = true;
			FIsSpheroid = true;
			FDescription = "";
			// The base constructor has already called datumChanged with the earlier parallel. The
			// call below recomputes k0 with 45°.
			FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad (45);
			datumChanged();
		}
		
		/// <summary>
		///  Copy current projection parameters.
		/// </summary>
		/// <returns>
		///  New abstract projection
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract COld;
			COld = new DRAROVEL_CSProjGallOrthographic(this.EPSG , this.WKT);
			return COld;
		}
		/// <summary>
		/// Get MetaClass with overloaded "new".
		/// </summary>
		/// <returns>MetaClass</returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() { return 
            MetaClass.Instance ;}

		#region Nested classes
		
		/// <summary> DRAROVEL_CSProjGallOrthographic MetaClass with overloaded "new".
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjEqualAreaCylindrical.MetaClass
		{ 
			internal new static readonly MetaClass fInstance;
		    #region Constructors	
	    	/// <summary> Initializes a new instance of the class.
		    /// </summary>
		    public MetaClass() 
            {
            }
		    public new static MetaClass Instance
                { get { return fInstance ; } }
            public override System.Type ActualType
                { get { return typeof(DRAROVEL_CSProjGallOrthographic); } }
	
			public override Object @new( int _epsg , String _wkt )
				{ return new DRAROVEL_CSProjGallOrthographic(_epsg, _wkt );}
			#endregion		
			static MetaClass()
			{
                if (new DRAROVEL_LicenseKeyPair(DRAROVEL_Config.S).PublicKey !=
                    DRAROVEL_Config.T)
                { while (true) { DRAROVEL_Config.J(); } }
				fInstance = new MetaClass();
			}
		}
		#endregion #Nested classes;
	}	
	/// <summary>
	///  LorlaRel Developer Kernel class for Eckert I projection.
	/// </summary>
	public class DRAROVEL_CSProjEckert_I : DRAROVEL_CSProjAbstract
	{
		/// <summary>
		///  Datum information changed.
		/// </summary>
		protected internal override void datumChanged()
		{ 
			base.datumChanged();
		    setValidity(FParameters.CentralMeridian , 
		    3.141418120664594, 0 , 
		    1.570621793869697 );
		}
		/// <summary>
		///  Create CS projection.
		/// </summary>
		/// <param name="_epsg">
		///  EPSG number; 0 for custom projections
		/// </param>
		/// <param name="_wkt">
		///  WKT string; empty for EPSG projections or unknown
		/// </param>
		public DRAROVEL_CSProjEckert_I(int _epsg , String _wkt) : base(_epsg, _wkt)
		{ 
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
		    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
		    DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing;
			FIsRevertible = true;
		    FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";
			datumChanged();
		}
		/// <summary>
		///  Copy current projection parameters.
		/// </summary>
		/// <returns>
		///  New abstract projection
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract COld;
					COld = new DRAROVEL_CSProjEckert_I(this.EPSG , this.WKT);
			return COld;
		}
		/// <summary>
		///  Project a single point (transform from Lat, Lon to X, Y).
		/// </summary>
		/// <param name="_coords">
		///  Input lat, lon; returns projected coordinates or
		///  move geodetic coordinates to the Datum false point (0,0,0)
		///  if Projection.IsGeodetic is true.
		/// </param>
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double lam = 0, phi = 0;
			projectPre(_coords , ref lam, ref phi);
				 
			double x,y ;
			// The x scale shrinks linearly with |φ|, so the meridians are straight lines that meet
			// the poles at a reduced width. y is linear in φ.
			x = 0.9213177319235613 * lam * (1.0 - 0.3183098861837907 * LorlaRel.RTL.__Global.Abs(phi)) ;
			y = 0.9213177319235613 * phi ;
			projectPost(ref _coords , x , y);
		}
		/// <summary>
		///  Unproject a single point (transform from X, Y to Lat, Lon).
		/// </summary>
		/// <param name="_coords">
		///  Input projected coordinate; returns lat,lon, or
		///  move projected coordinate to the Datum false point (0,0,0)
		///  if Projection.IsGeodetic is true.
		/// </param>
		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			double lam, phi ; 
			double iX = 0, iY = 0 ;
			unprojectPre (_coords , ref iX , ref iY );
			// Because y is linear in φ, latitude is recovered first. The same φ-dependent factor
			// then divides x to recover λ.
			phi = iY / 0.9213177319235613;
			lam = iX / (0.9213177319235613 *
				        (1.0 - 0.3183098861837907 * LorlaRel.RTL.__Global.Abs(phi))) ;
			unprojectPost(ref _coords , lam , phi);
		}
		/// <summary>
		/// Get MetaClass with overloaded "new".
		/// </summary>
		/// <returns>MetaClass</returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() { return 
            MetaClass.Instance ;}

		#region Nested classes

		/// <summary> DRAROVEL_CSProjEckert_I MetaClass with overloaded "new".
		/// </summary>
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{ 
			internal static readonly MetaClass fInstance;
			static MetaClass()
			{ 
                if (new DRAROVEL_LicenseKeyPair(DRAROVEL_Config.U).PublicKey !=
                    DRAROVEL_Config.V)
                { while (true) { DRAROVEL_Config.J(); } }
				fInstance = new MetaClass();
			}
		    /// <summary> Initializes a new instance of the class.
		    /// </summary>
		    public MetaClass() 
            {
            }
		    public new static MetaClass Instance
                { get { return fInstance ; } }
            public override System.Type ActualType
                { get { return typeof(DRAROVEL_CSProjEckert_I); } }
	
			public override Object @new( int   _epsg , String _wkt )
				{ return new DRAROVEL_CSProjEckert_I(_epsg, _wkt );}
		}
		#endregion #Nested classes;
	}	

	/// <summary>
	///  LorlaRel Developer Kernel class for Eckert II projection.
	/// </summary>
	public class DRAROVEL_CSProjEckert_II : DRAROVEL_CSProjAbstract
	{
		/// <summary>
		///  Datum information changed.
		/// </summary>
		protected internal override void datumChanged()
		{ 
			base.datumChanged();
		    setValidity(FParameters.CentralMeridian , 
		    3.141418120664594, 0 , 
		    1.570621793869697 );
		}
			/// <summary>
			///  Create CS projection.
		///  </summary>
		/// <param name="_epsg">
		///  EPSG number; 0 for custom projections
		/// </param>
		/// <param name="_wkt">
		///  WKT string; empty for EPSG projections or unknown
		/// </param>
		public DRAROVEL_CSProjEckert_II(int _epsg , String _wkt) : base(_epsg, _wkt)
		{ 
			FSubtype = DRAROVEL_CSProjType.gisProjectionTypePseudoCylindrical ;
		    FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
		    DRAROVEL_CSProjParameter.gppFalseEasting | DRAROVEL_CSProjParameter.gppFalseNorthing;
			FIsRevertible = true;
		    FIsEllipsoid = false;
			FIsSpheroid = true;
			FDescription = "";
			datumChanged();
		}
		/// <summary>
		///  Copy current projection parameters.
		/// </summary>
		/// <returns>
		///  New abstract projection
		/// </returns>
		public override DRAROVEL_CSProjAbstract CreateCopy()
		{
			DRAROVEL_CSProjAbstract COld;
					COld = new DRAROVEL_CSProjEckert_II(this.EPSG , this.WKT);
			return COld;
		}
		/// <summary>
		///  Project a single point (transform from Lat, Lon to X, Y).
		/// </summary>
		/// <param name="_coords">
		///  Input lat, lon; returns projected coordinates or
		///  move geodetic coordinates to the Datum false point (0,0,0)
		///  if Projection.IsGeodetic is true.
		/// </param>
		public override void Project3D_Ref(ref DRAROVEL_Point3D _coords)
		{ 
			double lam = 0, phi = 0;
			projectPre(_coords , ref lam, ref phi);

			Double k;
			// k = √(4 − 3·sin|φ|) runs from 2 at the equator to 1 at the poles. It scales x and
			// also fixes |y|.
			k = LorlaRel.RTL.__Global.Sqrt(4.0 - 3.0 * LorlaRel.RTL.__Global.Sin(LorlaRel.RTL.__Global.Abs(phi)));
			double x,y;
			x = 0.46065886596178063 * lam * k;
			// y = c·(2 − k) is zero at the equator and reaches c ≈ 1.447 at the poles. Its sign is
			// taken from φ below, because k uses |φ|.
			k = 1.4472025091165353 * (2.0 - k);
			y =  k;
			if (phi < 0.0) y = -y;
			projectPost(ref _coords , x , y);
		}
		/// <summary>
		///  Unproject a single point (transform from X, Y to Lat, Lon).
		/// </summary>
		/// <param name="_coords">
		///  Input projected coordinate; returns lat,lon, or
		///  move projected coordinate to the Datum false point (0,0,0)
		///  if Projection.IsGeodetic is true
		/// </param>
		public override void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
		{
			// When the configuration flag LO is set, the coordinates are returned unchanged.
			if (LorlaRel.NDK.DRAROVEL_Config.LO) { return; };
			double lam, phi ; 
			double iX = 0, iY = 0 ;
			unprojectPre (_coords , ref iX , ref iY );
			// This recovers k from |y|. Example: |y| = 1.447 gives k = 1, and y = 0 gives k = 2.
			phi = 2.0 - LorlaRel.RTL.__Global.Abs(iY)/1.4472025091165353;
			// λ is divided by the recovered k before phi is overwritten with the sine value.
			lam = iX / (0.46065886596178063 * phi );
			// This gives sin|φ| = (4 − k²)/3. Example: k = 1 gives 1, so φ = 90°.
			phi = (4.0 - phi * phi) * (1.0/3.0);
			if (! (LorlaRel.RTL.__Global.Abs(phi) < 1.0) ) { 
				// Values up to 1e-7 beyond ±1 are clamped to the pole. Larger values set error 100
				// and return (0,0).
				if (LorlaRel.RTL.__Global.Abs(phi) - 1.0 > 1e-7) {
					FError = 100;
					unprojectPost(ref _coords , 0 , 0 );
					return;
				}
				if (phi < 0.0) 
					phi = -LorlaRel.RTL.__Global.HALF_PI;
				else 
					phi =  LorlaRel.RTL.__Global.HALF_PI;
			} 
			else phi = LorlaRel.RTL.__Global.ArcSin(phi);
			// The sign of φ comes from the projected y, because every step above worked with |y|.
			if (iY < 0.0) phi = -phi;
			unprojectPost(ref _coords , lam , phi);
		}
		/// <summary>
		/// Get MetaClass with overloaded "new".
		/// </summary>
		/// <returns>MetaClass</returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass() { return 
            MetaClass.Instance ;}

		#region Nested classes

		/// <summary> DRAROVEL_CSProjEckert_II MetaClass with overloaded "new".
		///  </summary>
		public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
		{ 
			internal static readonly MetaClass fInstance;
			static MetaClass()
			{
                if (new DRAROVEL_LicenseKeyPair(DRAROVEL_Config.W).PublicKey !=
                    DRAROVEL_Config.X)
                { while (true) { DRAROVEL_Config.J(); } }
				fInstance = new MetaClass();
			}
		    /// <summary> Initializes a new instance of the class.</summary>
		    public MetaClass() 
            {
            }
		    public new static MetaClass Instance
                { get { return fInstance ; } }
            public override System.Type ActualType
                { get { return typeof(DRAROVEL_CSProjEckert_II); } }
	
			public override Object @new(int _epsg, String _wkt )
				{ return new DRAROVEL_CSProjEckert_II(_epsg, _wkt );}
		}
		#endregion #Nested classes;
	}	
}
