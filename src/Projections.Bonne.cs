/*
 * Forward and inverse formulas for a conic-style projection built around one standard parallel. An
 * ellipsoidal branch runs when P_es is nonzero and a spherical branch runs otherwise. datumChanged
 * precomputes the Q_ fields from FParameters, and Project3D_Ref and Unproject3D_Ref read them
 * between the projectPre/projectPost and unprojectPre/unprojectPost calls. The south-oriented
 * subclass only flips the sign factor Q_south. The forward pass multiplies that factor into both
 * outputs, and the inverse undoes it by reflecting the input about (P_x0, P_y0). The Werner
 * subclass fixes the standard parallel at HALFPI, and each MetaClass holds one shared instance
 * that builds its projection type from an EPSG code and WKT.
 */
namespace LorlaRel.NDK;

using System;

public class DRAROVEL_CSProjBonne : DRAROVEL_CSProjAbstract
{
  #region Private

  /// <summary>
  /// Standard parallel copied from FParameters on every datumChanged; the spherical formulas add it
  /// to Q_cphi1 to form the radius constant.
  /// </summary>
  protected double Q_phi1;
  protected double Q_cphi1;
  /// <summary>
  /// Ellipsoid only: ends as cos φ1 / (sqrt(1 − es·sin²φ1)·sin φ1), used as the base radius in both
  /// directions.
  /// </summary>
  protected double Q_am1;
  protected double Q_m1;
  /// <summary>
  /// Filled only when P_es is nonzero, and then passed to utMlfn and utInv_mlfn.
  /// </summary>
  protected double[] Q_en;
  /// <summary>
  /// Either 1 or -1; it multiplies both forward outputs and selects the reflection step in the
  /// inverse.
  /// </summary>
  protected int Q_south;
#endregion

  /// <inheritdoc/>
  override protected internal void datumChanged()
  {
    
    base.datumChanged();

    Q_phi1 = FParameters.StandardParallel_1;
    // Because this resets the factor, a subclass that needs -1 must assign it after calling
    // base.datumChanged.
    Q_south = 1;

    // A zero standard parallel sets FError to 101 and returns before setValidity, leaving the
    // other Q_ fields unchanged.
    if (Math.Abs(Q_phi1) < Consts.EPS10)
    {
      FError = 101;
      return;
    }

    if (P_es != 0)
    {
      Q_en = utEnfn(P_es);
      // Q_am1 briefly holds sin φ1 so the next two lines can reuse it, and then it is overwritten
      // with the final constant.
      Q_am1 = Math.Sin(Q_phi1);
      Q_m1 = utMlfn(Q_phi1, Q_am1, Math.Cos(Q_phi1), Q_en);
      Q_am1 = Math.Cos(Q_phi1) / (Math.Sqrt(1 - P_es * Q_am1 * Q_am1) * Q_am1);
    }
    else
    {
      // At or within EPS10 of a pole the cotangent is taken as 0; otherwise φ1 = 30° gives
      // 1/tan(0.5236) ≈ 1.732.
      if (Math.Abs(Q_phi1) + Consts.EPS10 >= Consts.HALFPI)
        Q_cphi1 = 0;
      else
       Q_cphi1 = 1 / Math.Tan(Q_phi1);
    }
    setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
  }

    public DRAROVEL_CSProjBonne( int _epsg,string _wkt ) : base(_epsg,_wkt)
    {
      FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic;
      FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                      DRAROVEL_CSProjParameter.gppFalseEasting |
                      DRAROVEL_CSProjParameter.gppFalseNorthing |
                      DRAROVEL_CSProjParameter.gppStandardParallel_1
                    ;
      FIsRevertible = true;
      FIsEllipsoid = true;
      FIsSpheroid = true;
      FDescription = "";

      // Default of 30° in radians. datumChanged is virtual, so a subclass override already runs
      // during this call.
      FParameters.StandardParallel_1 = LorlaRel.RTL.__Global.DegToRad(30);

      datumChanged();
    }

  override public DRAROVEL_CSProjAbstract CreateCopy()
  {
    DRAROVEL_CSProjBonne proj_bonne = this;

    // The copy is rebuilt from EPSG and WKT alone, so its Q_ fields are recomputed by the
    // constructor.
    return new DRAROVEL_CSProjBonne(proj_bonne.EPSG, proj_bonne.WKT);
  }

  /// <inheritdoc/>
  override public void Project3D_Ref(ref DRAROVEL_Point3D _coords)
  {
    DRAROVEL_CSProjBonne me = this;

    double x,y;
    double a,e,c,s;
    double lx,ly;


    x = 0;
    y = 0;
    c = 0;
    s = 0;
    me.projectPre(_coords, ref x, ref y);

    if (P_es != 0)
    {
      // c and s go to utMlfn in the same argument positions where datumChanged passes the sine and
      // then the cosine, so their order must match.
      LorlaRel.RTL.__Global.SinCos(y, ref c, ref s);
      // Radius of the point's arc; at y = φ1 the utMlfn term cancels Q_m1 and a equals Q_am1.
      a = Q_am1 + Q_m1 - me.utMlfn(y, c, s, Q_en);
      e = s * x / (a * Math.Sqrt(1 - P_es * c * c));
      lx = Q_south * a * Math.Sin(e);
      // With Q_south = -1 both outputs are negated before projectPost applies its own offsets.
      ly = Q_south * (Q_am1 - a * Math.Cos(e));
    }
    else
    {
      // Spherical radius; for φ1 = y = 0.5236 it gives a = 1.732 + 0.5236 − 0.5236 = 1.732.
      a = Q_cphi1 + Q_phi1 - y;
      // A radius within EPS10 of zero would make e divide by almost nothing, so that point is sent
      // to projectPost as (0, 0).
      if (Math.Abs(a) > Consts.EPS10)
      {
        e = x * Math.Cos(y) / a;
        lx = Q_south * a * Math.Sin(e);
        ly = Q_south * (Q_cphi1 - a * Math.Cos(e));
      }
      else
      {
        lx = 0;
        ly = 0;
      }
    }

    me.projectPost(ref _coords, lx, ly);
  }

  /// <inheritdoc/>
  override public void Unproject3D_Ref(ref DRAROVEL_Point3D _coords)
  {
    DRAROVEL_CSProjBonne me = this;

    double x, y, a, b, c, s;
    
    x = 0;
    y = 0;

    // Reflects the input about (P_x0, P_y0) in place, e.g. P_x0 = 500 and X = 300 give 700. The
    // rest of the method then runs as in the north-up case.
    if (Q_south < 0)
    {
      _coords.X = -_coords.X + 2 * P_x0;
      _coords.Y = -_coords.Y + 2 * P_y0;
    }

    me.unprojectPre( _coords,ref x ,ref y );
    if (P_es != 0)
    {
      // Measures y from the arc centre so Hypot yields the radius b, reversing the forward ly =
      // Q_am1 − a·cos e.
      y = Q_am1 - y;
      b = LorlaRel.RTL.__Global.Hypot(x, y);
      // Latitude from the inverse of the same sum Q_am1 + Q_m1 − b that the forward pass used to
      // form a.
      s = me.utInv_mlfn(Q_am1 + Q_m1 - b, P_es, Q_en);
      a = Math.Abs(s);

      if (a < Consts.HALFPI)
      {
        a = Math.Sin(s);
        // Longitude is b times the angle from ArcTan2, rescaled by sqrt(1 − es·sin²s)/cos s, which
        // reverses the forward e.
        c = b * LorlaRel.RTL.__Global.ArcTan2(x, y) *
            Math.Sqrt(1 - P_es * a * a) / Math.Cos(s);
      }
      else if (Math.Abs(a - Consts.HALFPI) <= Consts.EPS10)
      {
        // At a pole the longitude has no single value, so 0 is used.
        c = 0;
      }
      else
      {
        // A latitude beyond a pole sets FError to 100 and returns (0, 0) through unprojectPost.
        FError = 100;
        me.unprojectPost( ref _coords, 0,0);
        return;
      }
    }
    else
    {
      y = Q_cphi1 - y;
      b = LorlaRel.RTL.__Global.Hypot(x, y);
      // Reverses the forward a = Q_cphi1 + Q_phi1 − y.
      s = Q_cphi1 + Q_phi1 - b;
      if (Math.Abs(s) > Consts.HALFPI)
      {
        FError = 100;
        me.unprojectPost( ref _coords, 0, 0);
        return;
      }

      if (Math.Abs(Math.Abs(s) - Consts.HALFPI) <= Consts.EPS10)
      {
        c = 0;
      }
      else
      {
        c = b * LorlaRel.RTL.__Global.ArcTan2(x, y) / Math.Cos(s);
      }
    }

    // Longitude c and latitude s go out in the same order the forward pass reads x and y.
    me.unprojectPost(ref _coords,c, s);
  }

  override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
  { return MetaClass.fInstance; }

#region MetaClass
  public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass
  {
    /// <summary>
    /// Single instance created by the static constructor and returned by GetMetaClass.
    /// </summary>
    internal static readonly DRAROVEL_CSProjBonne.MetaClass fInstance;

    public  MetaClass( ) { }
    static public new DRAROVEL_CSProjBonne.MetaClass Instance { get { return fInstance; } }
    override public System.Type ActualType {get{return typeof(DRAROVEL_CSProjBonne);}}
    static MetaClass()
    {
       fInstance = new DRAROVEL_CSProjBonne.MetaClass();
    }

    /// <summary>
    /// Factory that builds a new projection from an EPSG code and WKT.
    /// </summary>
    override public object @new(int _epsg, string _wkt)
    { return new DRAROVEL_CSProjBonne(_epsg,_wkt); }
  }
#endregion
}
public class DRAROVEL_CSProjBonneSouthOriented : DRAROVEL_CSProjBonne
{

  /// <inheritdoc/>
  override protected internal void datumChanged()
  {
    base.datumChanged();
    // Assigned after the base call so the reset to 1 does not win. This also happens during the
    // Bonne constructor's virtual datumChanged call.
    Q_south = -1;
  }

#region Methods
  /// <inheritdoc/>
  override public DRAROVEL_CSProjAbstract CreateCopy()
  {
      DRAROVEL_CSProjBonneSouthOriented proj_bonne = 
        this;
      return new DRAROVEL_CSProjBonneSouthOriented
                  (proj_bonne.EPSG, proj_bonne.WKT);
  }

  override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
  { return MetaClass.fInstance; }
#endregion

    /// <summary>
    /// The body is empty because the base constructor's datumChanged call already reaches the
    /// override above.
    /// </summary>
    public DRAROVEL_CSProjBonneSouthOriented( int _epsg,string _wkt ) : base(_epsg,_wkt)
    {
    }

#region MetaClass
  public new class MetaClass : DRAROVEL_CSProjBonne.MetaClass
  {
    internal static readonly DRAROVEL_CSProjBonneSouthOriented.MetaClass fInstance;

    public  MetaClass( ) { }
    static public new DRAROVEL_CSProjBonneSouthOriented.MetaClass Instance { get { return fInstance; } }
    override public System.Type ActualType {get{return typeof(DRAROVEL_CSProjBonneSouthOriented);}}
    static MetaClass()
    {
       fInstance = new DRAROVEL_CSProjBonneSouthOriented.MetaClass();
    }

    override public object @new(int _epsg, string _wkt)
    { return new DRAROVEL_CSProjBonneSouthOriented(_epsg,_wkt); }
  }
#endregion
}
public class DRAROVEL_CSProjWerner : DRAROVEL_CSProjBonne
{
  /// <inheritdoc/>
  override protected internal void datumChanged()
  {
    
    base.datumChanged();
    setValidity(FParameters.CentralMeridian, 3.141418120664594, 0, 1.570621793869697);
  }

    public DRAROVEL_CSProjWerner( int _epsg,string _wkt ) : base(_epsg,_wkt)
    {
      FSubtype = DRAROVEL_CSProjType.gisProjectionTypeConic;
      // The standard parallel is left out of the parameter set because it is fixed below.
      FParametersSet = DRAROVEL_CSProjParameter.gppCentralMeridian |
                      DRAROVEL_CSProjParameter.gppFalseEasting |
                      DRAROVEL_CSProjParameter.gppFalseNorthing
                    ;
      FIsRevertible = true;
      FIsEllipsoid = true;
      FIsSpheroid = true;
      FDescription = "";

      // HALFPI hits the cotangent-zero case, so the spherical radius becomes φ1 − y.
      FParameters.StandardParallel_1 = LorlaRel.NDK.Consts.HALFPI;

      // Second run: the Bonne constructor already ran datumChanged once with 30°, and this call
      // recomputes everything with HALFPI.
      datumChanged();
    }

#region Methods
  override public DRAROVEL_CSProjAbstract CreateCopy()
  {
    DRAROVEL_CSProjWerner proj_bonne = this;
    return new DRAROVEL_CSProjWerner(proj_bonne.EPSG, proj_bonne.WKT);
  }

  override public DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
  { return MetaClass.fInstance; }
#endregion

#region MetaClass
  public new class MetaClass : DRAROVEL_CSProjBonne.MetaClass
  {
    internal static readonly DRAROVEL_CSProjWerner.MetaClass fInstance;

    public  MetaClass( ) { }
    static public new DRAROVEL_CSProjWerner.MetaClass Instance { get { return fInstance; } }
    override public System.Type ActualType {get{return typeof(DRAROVEL_CSProjWerner);}}
    static MetaClass()
    {
       fInstance = new DRAROVEL_CSProjWerner.MetaClass();
    }

    override public object @new(int _epsg, string _wkt)
    { return new DRAROVEL_CSProjWerner(_epsg,_wkt); }
  }
#endregion
}
