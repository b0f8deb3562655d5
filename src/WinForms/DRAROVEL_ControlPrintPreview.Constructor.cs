using System;
using System.Drawing;
using System.Windows.Forms;

namespace LorlaRel.NDK.WinForms
{
  public partial class DRAROVEL_ControlPrintPreview
  {
    /// <summary>
    /// Builds the preview area: a white sheet (PObjs_) with two grey strips as its shadow, and
    /// the picture of the printed page (PImage_) laid over the printable part of the sheet.
    /// OnResize places them once Preview has given the page size.
    /// </summary>
    public DRAROVEL_ControlPrintPreview() : base()
    {
      viewer_   = null ;
      islast_   = true ;
      doResize_ = true ;
      BackColor = SystemColors.AppWorkspace ;

      PObjs_ = new Panel() ;
      PObjs_.BackColor = Color.White ;
      PObjs_.BorderStyle = BorderStyle.FixedSingle ;

      PShadow1_ = new Panel() ;
      PShadow1_.BackColor = SystemColors.ControlDarkDark ;
      PShadow2_ = new Panel() ;
      PShadow2_.BackColor = SystemColors.ControlDarkDark ;

      PImage_ = new PictureBox() ;
      PImage_.BackColor = Color.White ;
      PImage_.SizeMode = PictureBoxSizeMode.StretchImage ;

      // The picture is added first so that it lies above the sheet.
      Controls.Add( PImage_ ) ;
      Controls.Add( PObjs_ ) ;
      Controls.Add( PShadow1_ ) ;
      Controls.Add( PShadow2_ ) ;
    }
  }
}
