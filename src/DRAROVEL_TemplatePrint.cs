using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

namespace LorlaRel.NDK
{
  #region DRAROVEL_TemplatePrint

  /// <summary>
  /// <para>
  ///  Prints a page laid out by a template file: a descendant brings the device (a page, its
  ///  resolution and the drawing of each kind of element), this class reads the template and
  ///  places the elements.
  /// </para>
  /// <para>
  ///  A template is a text file of sections, one element each, drawn in file order:
  ///  <code>
  ///  [Map]
  ///  Type=MAP
  ///  Left=10
  ///  Top=10
  ///  Width=190
  ///  Height=150
  ///  </code>
  ///  Type is MAP, LEGEND, SCALE, NORTHARROW (the viewer, legend, scale or north arrow number
  ///  Index, 1 by default), GRAPHIC (the picture Path, relative to the template), TEXT (Text
  ///  written with Font, Size in points, Style of the letters B, I, U, S, Color and Align LEFT,
  ///  CENTER or RIGHT), BOX (an area filled with Color) or FRAME (a frame of Color, LineWidth
  ///  millimetres wide). Left, Top, Width and Height are millimetres from the top left corner of
  ///  the print area, or a share of it when they end with '%'. A colour is an HTML colour
  ///  ("#RRGGBB", "#AARRGGBB" or a name). Lines starting with ';' are comments; a section
  ///  without Type is skipped. The legend and scale take the scale of the map of the same
  ///  number drawn before them.
  /// </para>
  /// </summary>
  [System.Runtime.InteropServices.StructLayout(
    System.Runtime.InteropServices.LayoutKind.Auto,
    CharSet = System.Runtime.InteropServices.CharSet.Auto
  )]
  public abstract class DRAROVEL_TemplatePrint : DRAROVEL_ObjectDisposable
  {
    private string templatePath ;
    private readonly Dictionary<int, DRAROVEL_Viewer> viewers
      = new Dictionary<int, DRAROVEL_Viewer>() ;
    private readonly Dictionary<int, DRAROVEL_Extent> viewerExtents
      = new Dictionary<int, DRAROVEL_Extent>() ;
    private readonly Dictionary<int, LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend> legends
      = new Dictionary<int, LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend>() ;
    private readonly Dictionary<int, LorlaRel.NDK.WinForms.DRAROVEL_ControlScale> scales
      = new Dictionary<int, LorlaRel.NDK.WinForms.DRAROVEL_ControlScale>() ;
    private readonly Dictionary<int, LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow> northArrows
      = new Dictionary<int, LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow>() ;

    /// <summary>Extension of a PNG picture (upper case, with the dot).</summary>
    protected const string GIS_FILE_EXT_PNG = ".PNG" ;
    /// <summary>Extension of a JPEG picture.</summary>
    protected const string GIS_FILE_EXT_JPG = ".JPG" ;
    /// <summary>Extension of a BMP picture.</summary>
    protected const string GIS_FILE_EXT_BMP = ".BMP" ;
    /// <summary>Extension of an icon.</summary>
    protected const string GIS_FILE_EXT_ICO = ".ICO" ;
    /// <summary>Extension of a Windows metafile.</summary>
    protected const string GIS_FILE_EXT_WMF = ".WMF" ;
    /// <summary>Extension of an enhanced metafile.</summary>
    protected const string GIS_FILE_EXT_EMF = ".EMF" ;

    /// <summary>
    ///  Create the object.
    /// </summary>
    /// <param name="_templatePath">template file; null or "" for none (the map fills the page)</param>
    protected DRAROVEL_TemplatePrint( string _templatePath )
    {
      templatePath = _templatePath ?? "" ;
    }

    #region device (the descendant)

    /// <summary>Starts a new page; false if no page can be made.</summary>
    protected abstract bool init_page() ;

    /// <summary>Resolution of the page in dots per inch.</summary>
    protected abstract Int32 get_dpi() ;

    /// <summary>Width of the page in dots.</summary>
    protected abstract Int32 get_pageWidth() ;

    /// <summary>Height of the page in dots.</summary>
    protected abstract Int32 get_pageHeight() ;

    /// <summary>Printable part of the page in dots.</summary>
    protected abstract Rectangle get_printArea() ;

    /// <summary>Fills _rect with _color.</summary>
    protected abstract void draw_box( DRAROVEL_GDI _gdi, Rectangle _rect, Color _color ) ;

    /// <summary>Draws _extent of _viewer into _rect; _scale gives (0: fit) and returns the scale.</summary>
    protected abstract void draw_map( DRAROVEL_GDI _gdi, DRAROVEL_Viewer _viewer, Rectangle _rect,
                                      DRAROVEL_Extent _extent, ref double _scale ) ;

    /// <summary>Draws _legend into _rect for a map of scale _scale.</summary>
    protected abstract void draw_legend( DRAROVEL_GDI _gdi,
                                         LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend _legend,
                                         Rectangle _rect, double _scale ) ;

    /// <summary>Draws the scale bar _cscale into _rect for a map of scale _scale.</summary>
    protected abstract void draw_scale( DRAROVEL_GDI _gdi,
                                        LorlaRel.NDK.WinForms.DRAROVEL_ControlScale _cscale,
                                        Rectangle _rect, double _scale ) ;

    /// <summary>Draws the north arrow _narrow into _rect.</summary>
    protected abstract void draw_northarrow( DRAROVEL_GDI _gdi,
                                             LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow _narrow,
                                             Rectangle _rect ) ;

    /// <summary>Draws the picture file _path into _rect.</summary>
    protected abstract void draw_graphic( DRAROVEL_GDI _gdi, String _path, Rectangle _rect ) ;

    /// <summary>Writes _text into _rect.</summary>
    protected abstract void draw_text( DRAROVEL_GDI _gdi, String _text, String _name,
                                       FontStyle _style, Int32 _size, byte _chset, Color _color,
                                       DRAROVEL_LabelAlignment _align, Rectangle _rect ) ;

    /// <summary>Draws a frame of _color, _width dots wide, along _rect.</summary>
    protected abstract void draw_frame( DRAROVEL_GDI _gdi, Color _color, Int32 _width, Rectangle _rect ) ;

    #endregion

    #region viewers and controls

    /// <summary>
    ///  Makes _viewer the viewer number 1, printed over _extent.
    /// </summary>
    protected void assignViewer( DRAROVEL_Viewer _viewer, DRAROVEL_Extent _extent )
    {
      viewers[ 1 ] = _viewer ;
      viewerExtents[ 1 ] = _extent ;
    }

    /// <summary>
    ///  Forgets the viewer number 1 (after a print).
    /// </summary>
    protected void freeViewer()
    {
      viewers.Remove( 1 ) ;
      viewerExtents.Remove( 1 ) ;
    }

    /// <summary>
    ///  Viewer number _index (from 1) of the template; null when none is set. Setting a viewer
    ///  prints its visible extent.
    /// </summary>
    public DRAROVEL_Viewer this[ int _index ]
    {
      get
      {
        DRAROVEL_Viewer v ;
        return viewers.TryGetValue( _index, out v ) ? v : null ;
      }
      set
      {
        if ( value == null )
        {
          viewers.Remove( _index ) ;
          viewerExtents.Remove( _index ) ;
        }
        else
        {
          viewers[ _index ] = value ;
          viewerExtents[ _index ] = value.VisibleExtent ;
        }
      }
    }

    /// <summary>
    ///  Extent printed of the viewer number _index (its visible extent when none was given).
    /// </summary>
    protected DRAROVEL_Extent get_GIS_ViewerExtent( int _index )
    {
      DRAROVEL_Extent e ;
      if ( viewerExtents.TryGetValue( _index, out e ) )
        return e ;
      DRAROVEL_Viewer v = this[ _index ] ;
      return v != null ? v.VisibleExtent : __Global.GisNoWorld() ;
    }

    /// <summary>Sets the legend number _index of the template (null to forget it).</summary>
    public void SetLegend( int _index, LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend _legend )
    {
      if ( _legend == null ) legends.Remove( _index ) ; else legends[ _index ] = _legend ;
    }

    /// <summary>Sets the scale bar number _index of the template (null to forget it).</summary>
    public void SetScale( int _index, LorlaRel.NDK.WinForms.DRAROVEL_ControlScale _scale )
    {
      if ( _scale == null ) scales.Remove( _index ) ; else scales[ _index ] = _scale ;
    }

    /// <summary>Sets the north arrow number _index of the template (null to forget it).</summary>
    public void SetNorthArrow( int _index, LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow _arrow )
    {
      if ( _arrow == null ) northArrows.Remove( _index ) ; else northArrows[ _index ] = _arrow ;
    }

    /// <summary>
    ///  Template file ("" for none).
    /// </summary>
    public string TemplatePath
    {
      get { return templatePath ; }
      set { templatePath = value ?? "" ; }
    }

    #endregion

    #region template

    // One element of the template: its keys (upper case names).
    private sealed class T_element
    {
      internal readonly Dictionary<string, string> Keys
        = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase ) ;

      internal string Get( string _key, string _default )
      {
        string v ;
        return Keys.TryGetValue( _key, out v ) ? v : _default ;
      }
    }

    // Elements of the template, in file order.
    private static List<T_element> readTemplate( string _path )
    {
      List<T_element> res = new List<T_element>() ;
      T_element cur = null ;
      foreach ( string raw in File.ReadAllLines( _path ) )
      {
        string line = raw.Trim() ;
        if ( ( line.Length == 0 ) || ( line[0] == ';' ) )
          continue ;
        if ( ( line[0] == '[' ) && ( line[ line.Length - 1 ] == ']' ) )
        {
          cur = new T_element() ;
          res.Add( cur ) ;
          continue ;
        }
        int eq = line.IndexOf( '=' ) ;
        if ( ( eq <= 0 ) || ( cur == null ) )
          continue ;
        cur.Keys[ line.Substring( 0, eq ).Trim() ] = line.Substring( eq + 1 ).Trim() ;
      }
      return res ;
    }

    // A length of the template in dots: millimetres, or a share of _whole when it ends with '%'.
    private int toDots( string _value, int _whole )
    {
      string s = ( _value ?? "" ).Trim() ;
      if ( s.Length == 0 )
        return 0 ;
      double v ;
      if ( s.EndsWith( "%" ) )
      {
        if ( !double.TryParse( s.Substring( 0, s.Length - 1 ), NumberStyles.Float,
                               CultureInfo.InvariantCulture, out v ) )
          return 0 ;
        return (int)LorlaRel.RTL.__Global.Round( v * _whole / 100.0 ) ;
      }
      if ( !double.TryParse( s, NumberStyles.Float, CultureInfo.InvariantCulture, out v ) )
        return 0 ;
      return (int)LorlaRel.RTL.__Global.Round( v / 25.4 * get_dpi() ) ;
    }

    private static int toInt( string _value, int _default )
    {
      int v ;
      return int.TryParse( ( _value ?? "" ).Trim(), NumberStyles.Integer,
                           CultureInfo.InvariantCulture, out v ) ? v : _default ;
    }

    private static Color toColor( string _value, Color _default )
    {
      if ( string.IsNullOrEmpty( _value ) )
        return _default ;
      try
      {
        return ColorTranslator.FromHtml( _value.Trim() ) ;
      }
      catch ( Exception )
      {
        return _default ;
      }
    }

    private static FontStyle toStyle( string _value )
    {
      FontStyle res = FontStyle.Regular ;
      string s = ( _value ?? "" ).ToUpperInvariant() ;
      if ( s.IndexOf( 'B' ) >= 0 ) res |= FontStyle.Bold ;
      if ( s.IndexOf( 'I' ) >= 0 ) res |= FontStyle.Italic ;
      if ( s.IndexOf( 'U' ) >= 0 ) res |= FontStyle.Underline ;
      if ( s.IndexOf( 'S' ) >= 0 ) res |= FontStyle.Strikeout ;
      return res ;
    }

    private static DRAROVEL_LabelAlignment toAlign( string _value )
    {
      switch ( ( _value ?? "" ).Trim().ToUpperInvariant() )
      {
        case "CENTER" : return DRAROVEL_LabelAlignment.gisLabelAlignmentCenter ;
        case "RIGHT"  : return DRAROVEL_LabelAlignment.gisLabelAlignmentRightJustify ;
        default       : return DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify ;
      }
    }

    /// <summary>
    ///  Prints one page of the template (TemplatePath) through the device of _printer: a new
    ///  page, then every element of the template in file order.
    /// </summary>
    protected void doPrintPageEx( DRAROVEL_TemplatePrint _printer )
    {
      List<T_element> elements = readTemplate( templatePath ) ;
      if ( !_printer.init_page() )
        return ;

      Rectangle area = _printer.get_printArea() ;
      Dictionary<int, double> mapScales = new Dictionary<int, double>() ;

      foreach ( T_element el in elements )
      {
        string type = el.Get( "Type", "" ).ToUpperInvariant() ;
        if ( type.Length == 0 )
          continue ;

        Rectangle rect = new Rectangle(
          area.Left + _printer.toDots( el.Get( "Left", "0" ), area.Width ),
          area.Top  + _printer.toDots( el.Get( "Top" , "0" ), area.Height ),
          _printer.toDots( el.Get( "Width" , "100%" ), area.Width ),
          _printer.toDots( el.Get( "Height", "100%" ), area.Height )
        ) ;
        if ( ( rect.Width <= 0 ) || ( rect.Height <= 0 ) )
          continue ;

        int index = toInt( el.Get( "Index", "1" ), 1 ) ;
        double scale ;
        if ( !mapScales.TryGetValue( index, out scale ) )
          scale = 0 ;

        switch ( type )
        {
          case "MAP" :
            {
              DRAROVEL_Viewer v = _printer[ index ] ;
              if ( v == null )
                break ;
              double sc = 0 ;
              _printer.draw_map( null, v, rect, _printer.get_GIS_ViewerExtent( index ), ref sc ) ;
              mapScales[ index ] = sc ;
              break ;
            }
          case "LEGEND" :
            {
              LorlaRel.NDK.WinForms.DRAROVEL_ControlLegend c ;
              if ( _printer.legends.TryGetValue( index, out c ) )
                _printer.draw_legend( null, c, rect, scale ) ;
              break ;
            }
          case "SCALE" :
            {
              LorlaRel.NDK.WinForms.DRAROVEL_ControlScale c ;
              if ( _printer.scales.TryGetValue( index, out c ) )
                _printer.draw_scale( null, c, rect, scale ) ;
              break ;
            }
          case "NORTHARROW" :
            {
              LorlaRel.NDK.WinForms.DRAROVEL_ControlNorthArrow c ;
              if ( _printer.northArrows.TryGetValue( index, out c ) )
                _printer.draw_northarrow( null, c, rect ) ;
              break ;
            }
          case "GRAPHIC" :
            {
              string path = el.Get( "Path", "" ) ;
              if ( path.Length == 0 )
                break ;
              path = __Global.GetPathAbsolute( __Global.GetFileDir( templatePath ), path ) ;
              if ( __Global.SafeFileExists( path ) )
                _printer.draw_graphic( null, path, rect ) ;
              break ;
            }
          case "TEXT" :
            _printer.draw_text( null, el.Get( "Text", "" ), el.Get( "Font", "Arial" ),
                                toStyle( el.Get( "Style", "" ) ),
                                toInt( el.Get( "Size", "10" ), 10 ), 1,
                                toColor( el.Get( "Color", "" ), Color.Black ),
                                toAlign( el.Get( "Align", "" ) ), rect ) ;
            break ;
          case "BOX" :
            _printer.draw_box( null, rect, toColor( el.Get( "Color", "" ), Color.White ) ) ;
            break ;
          case "FRAME" :
            _printer.draw_frame( null, toColor( el.Get( "Color", "" ), Color.Black ),
                                 Math.Max( 1, _printer.toDots( el.Get( "LineWidth", "0.25" ), 0 ) ),
                                 rect ) ;
            break ;
        }
      }
    }

    #endregion
  }

  #endregion DRAROVEL_TemplatePrint
}
