using System;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  /// Event arguments for DRAROVEL_NetworkLinkEvent.
  /// </summary>
  public class DRAROVEL_NetworkLinkEventArgs : System.EventArgs
  {
    #region Variables
    private DRAROVEL_ShapeArc   FShape ;
    private DRAROVEL_NetworkLink FLink ;
    #endregion Variables

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="_shape"></param>
    /// <param name="_link"></param>
    public DRAROVEL_NetworkLinkEventArgs(
      DRAROVEL_ShapeArc _shape,
      DRAROVEL_NetworkLink _link
    )
    {
      FShape = _shape;
      FLink = _link;
    }

    /// <summary>
    /// Get shape.
    /// </summary>
    public DRAROVEL_ShapeArc Shape
	  {
		  get {return FShape;}
	  }

    /// <summary>
    /// Get link.
    /// </summary>
    public DRAROVEL_NetworkLink Link
    {
        get {return FLink;}
    }
  }
}
