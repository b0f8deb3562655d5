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
    private DRAROVEL_ShapeArc   sh ;
    private DRAROVEL_NetworkLink lnk ;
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
      sh = _shape;
      lnk = _link;
    }

    /// <summary>
    /// Get shape.
    /// </summary>
    public DRAROVEL_ShapeArc Shape
	  {
		  get {return sh;}
	  }

    /// <summary>
    /// Get link.
    /// </summary>
    public DRAROVEL_NetworkLink Link
    {
        get {return lnk;}
    }
  }
}
