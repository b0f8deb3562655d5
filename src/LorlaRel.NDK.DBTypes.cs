namespace LorlaRel.NDK
{
  /// <summary>
  ///   Storage names and text pieces of the Informix ADO layer (DRAROVEL_LayerSqlIfxAdo).
  /// </summary>
  public static class DBTypes
  {
    /// <summary>
    ///   One character of an empty well-known string: the geometry text is padded with it to
    ///   its full length before its parts are read in.
    /// </summary>
    public const string SQL_WKS_EMPTY = " " ;

    /// <summary>
    ///   Storage of a new Informix layer: the geometry as a well-known string (WKT) in a CLOB
    ///   column, the only storage that DRAROVEL_LayerSqlIfxAbstract connects to.
    /// </summary>
    public const string SQL_CREATE_GENERIC_WITH_WKS = "CLOB" ;
  }
}
