/*
 * Two projections that share the projectPre/projectPost and unprojectPre/unprojectPost framing.
 * The first uses truncated series around the latitude of origin when P_es is nonzero and closed
 * spherical formulas otherwise. datumChanged must run first so that Q_en and Q_m0 exist for the
 * ellipsoid. The second is spherical only: it passes x through and maps latitude to its tangent,
 * rejecting points close to either pole.
 */
namespace LorlaRel.NDK;

using System;

/// <summary>
/// Cassini projection class.
/// </summary>
public class DRAROVEL_CSProjCassini : DRAROVEL_CSProjAbstract
{

#region Private


    /// <summary>
    /// Set only for the ellipsoid from P_phi0; the forward pass subtracts it and the inverse adds
    /// it back.
    /// </summary>
    protected double Q_m0;
    /// <summary>
    /// The fields from here to Q_tn are overwritten on every projection call and carry nothing
    /// between calls; some change meaning partway through a method.
    /// </summary>
    protected double Q_n;
    protected double Q_t;
    protected double Q_a1;
    protected double Q_c;
    protected double Q_r;
    protected double Q_dd;
    protected double Q_d2;
    protected double Q_a2;
    protected double Q_tn;
    protected double[] Q_en;

#endregion

  /// <inheritdoc/>
  override protected internal void datumChanged()
  {
    
    base.datumChanged();

    // A sphere leaves Q_en and Q_m0 unset, and the spherical branches never read them.
    if (P_es != 0)
    {
      Q_en = utEnfn(P_es);
      Q_m0 = utMlfn(P_phi0, Math.Sin(P_phi0), Math.Cos(P_phi0), Q_en);
    }

    setValidity(FParameters.CentralMeridian, 1.3960888686702642, 0, 1.570621793869697);
  }

    public DRAROVEL_CSProjCassini( int _epsg,string _wkt ) : base(_epsg,_wkt)
    {
      FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
      FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                      DRAROVEL_CSProjParameter.gppLatitudeOfOrigin |
                      DRAROVEL_CSProjParameter.gppFalseEasting |
                      DRAROVEL_CSProjParameter.gppFalseNorthing
                    ;
      FIsRevertible = true;
      FIsEllipsoid = true;
      FIsSpheroid = true;
      FDescription = "";
      datumChanged();
    }

#region Methods
  override public DRAROVEL_CSProjAbstract CreateCopy()
  {
    DRAROVEL_CSProjCassini proj_cassini = this;
    return new DRAROVEL_CSProjCassini
            (proj_cassini.EPSG, proj_cassini.WKT);
  }
  /// <inheritdoc/>
  override public void Project3D_Ref(ref DRAROVEL_Point3D _coords)
  {
    DRAROVEL_CSProjCassini me = this;

    double x = 0;
    double y = 0;
    double lx, ly;

    me.projectPre(_coords, ref x, ref y);

    if (P_es != 0)
    { 
		  // Q_n holds sin y for utMlfn, and then it is replaced by 1/sqrt(1 − es·sin²y).
		  Q_n = Math.Sin(y);
		  Q_c = Math.Cos(y);
		  double md = me.utMlfn(y, Q_n, Q_c, Q_en);
		  Q_n = 1 / Math.Sqrt(1 - P_es * Q_n * Q_n);
		  Q_tn = Math.Tan(y);
		  Q_t = Q_tn * Q_tn;
		  // Q_a1 = x·cos y, after which Q_c becomes es·cos²y/(1 − es).
		  Q_a1 = x * Q_c;
		  Q_c *= P_es * Q_c / (1 - P_es);
		  Q_a2 = Q_a1 * Q_a1;
		  // At y = 0 both Q_tn and Q_t are 0, so lx = Q_n·x and ly = md − Q_m0.
		  lx = Q_n * Q_a1 * (1 - Q_a2 * Q_t * ((double)1 / 6 - (8 - Q_t + 8 * Q_c) * Q_a2 * ((double)1 / 120)));
		  ly = md - (Q_m0 - Q_n * Q_tn * Q_a2 * ((double)1 / 2 + (5 - Q_t + 6 * Q_c) * Q_a2 * ((double)1 / 24)));
    }
	  else
    { 
		  // Closed spherical form; x = 0 gives lx = 0 and ly = y − P_phi0.
		  lx = Math.Asin(Math.Cos(y) * Math.Sin(x));
		  ly = Math.Atan2(Math.Tan(y), Math.Cos(x)) - P_phi0;
    }
  me.projectPost(ref _coords, lx, ly);
  }

  /// <inheritdoc/>
  override public void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
  {
    DRAROVEL_CSProjCassini me = this;

    double x, y, dd, phi, ph1;
	  x = 0;
	  y = 0;

    me.unprojectPre( _coords,ref x,ref y );

    if (P_es != 0)
    {
      // Latitude whose utMlfn value equals Q_m0 + y, reversing the forward subtraction of Q_m0.
      ph1 = me.utInv_mlfn(Q_m0 + y, P_es, Q_en);
		  Q_tn = Math.Tan(ph1);
		  Q_t = Q_tn * Q_tn;
		  Q_n = Math.Sin(ph1);
		  // Q_r becomes 1/(1 − es·sin²), Q_n becomes its square root, and then Q_r is multiplied
		  // to (1 − es)/(1 − es·sin²)^1.5.
		  Q_r = 1 / (1 - P_es * Q_n * Q_n);
		  Q_n = Math.Sqrt(Q_r);
		  Q_r *= (1 - P_es) * Q_n;
		  Q_dd = x / Q_n;
		  Q_d2 = Q_dd * Q_dd;
		  // With x = 0, Q_d2 is 0, so phi = ph1 and dd = 0.
		  phi = ph1 - (Q_n * Q_tn / Q_r) * Q_d2 * ((double)1 / 2 - (1 + 3 * Q_t) * Q_d2 * ((double)1 / 24));
		  dd = Q_dd * (1 + Q_t * Q_d2 *((double)-1 / 3 + (1 + 3 * Q_t) * Q_d2 * ((double)1 / 15))) / Math.Cos(ph1);
    }
	  else
    { 
		  // Q_dd is reused to hold y + P_phi0, which undoes the forward subtraction.
		  Q_dd = y + P_phi0;
		  phi = Math.Asin(Math.Sin(Q_dd) * Math.Cos(x));
		  dd = Math.Atan2(Math.Tan(x), Math.Cos(Q_dd));
    }
    me.unprojectPost(ref _coords, dd, phi);
  }

  override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
  { return MetaClass.fInstance; }
#endregion

#region MetaClass
  public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
  {
    internal static readonly DRAROVEL_CSProjCassini.MetaClass fInstance;

    public  MetaClass( ) { }
    static public new DRAROVEL_CSProjCassini.MetaClass Instance { get { return fInstance; } }
    override public System.Type ActualType {get{return typeof(DRAROVEL_CSProjCassini);}}
    static MetaClass()
    {
       fInstance = new DRAROVEL_CSProjCassini.MetaClass();
    }

    override public object @new(int _epsg, string _wkt)
    { return new DRAROVEL_CSProjCassini(_epsg,_wkt); }
  }
#endregion
}
/// <summary>
/// Central Cylindrical projection class.
/// </summary>
public class DRAROVEL_CSProjCentralCylindrical : DRAROVEL_CSProjAbstract
{
  /// <inheritdoc/>
  override protected internal void datumChanged()
  {
    
    base.datumChanged();

    setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.3960888686702642);
  }

    public DRAROVEL_CSProjCentralCylindrical( int _epsg,string _wkt ) : base(_epsg,_wkt)
    {
      // Projection Parameters:
      FSubtype = DRAROVEL_CSProjType.gisProjectionTypeCylindrical;
      FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                      DRAROVEL_CSProjParameter.gppFalseEasting |
                      DRAROVEL_CSProjParameter.gppFalseNorthing
                    ;
      // Supporting:
      FIsRevertible = true;
      // Only the spherical tangent formula exists, and P_es is never consulted.
      FIsEllipsoid = false;
      FIsSpheroid = true;
		  FDescription = "";
      datumChanged();
    }

  override public DRAROVEL_CSProjAbstract CreateCopy()
  {
    DRAROVEL_CSProjCentralCylindrical proj_central_cylindrical = this;
    return new DRAROVEL_CSProjCentralCylindrical
            (proj_central_cylindrical.EPSG, proj_central_cylindrical.WKT);
  }
  /// <inheritdoc/>
  override public void Project3D_Ref(ref DRAROVEL_Point3D _coords)
  {
    DRAROVEL_CSProjCentralCylindrical me = this;

    double x = 0;
    double y = 0;
    
    me.projectPre(_coords,ref x,ref y);

    // Latitudes closer to ±HALFPI than the literal margin set FError to 100 and produce (0, 0),
    // where tan would grow without bound.
    if (Math.Abs(Math.Abs(y) - Consts.HALFPI) < 0.17453292519943295)
    {
      FError = 100;
      me.projectPost(ref _coords, 0, 0);
      return;
    }
    
    // x passes through unchanged; y = π/4 gives 1.
    me.projectPost(ref _coords, x, Math.Tan(y));
  }
    
  /// <inheritdoc/>
  override public void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
  {
    DRAROVEL_CSProjCentralCylindrical me = this;

    double x, y;
    
    x = 0;
    y = 0;

    me.unprojectPre(_coords,ref x, ref y);


    // Atan is defined for every real value, so no range check is needed; 1 gives π/4.
    y = Math.Atan(y);

    me.unprojectPost(ref _coords,x, y);
  }

  override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
  { return MetaClass.fInstance; }

#region MetaClass
  public new class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
  {
    /// <summary>
    /// Single instance created by the static constructor and returned by GetMetaClass.
    /// </summary>
    internal static readonly DRAROVEL_CSProjCentralCylindrical.MetaClass fInstance;

    public  MetaClass( ) { }
    static public new DRAROVEL_CSProjCentralCylindrical.MetaClass Instance { get { return fInstance; } }
    override public System.Type ActualType {get{return typeof(DRAROVEL_CSProjCentralCylindrical);}}
    static MetaClass()
    {
       fInstance = new DRAROVEL_CSProjCentralCylindrical.MetaClass();
    }

    override public object @new(int _epsg, string _wkt)
    { return new DRAROVEL_CSProjCentralCylindrical(_epsg,_wkt); }
  }
#endregion
}
