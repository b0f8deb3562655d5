/*
 * Draws a map symbol as one character of a font. The constructor splits the symbol name into a
 * font name, a style and a character code, and builds a 10-point font. Each sizing or rotation
 * step (getRealWidth, getRealHeight, prepareRotate, set_symbol_parameters) rebuilds windowsFont_
 * at the size from get_symSize. It then copies that font onto symCanvas through set_symbol_font
 * before measuring or rotating. Draw places the character around the anchor, can ring it with an
 * outline in the second color, and paints it in the first color using baseline alignment.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Symbol type with font content.
    /// </summary>
    [StructLayout( LayoutKind.Auto,
        CharSet = CharSet.Auto )]
    public class DRAROVEL_SymbolFont : DRAROVEL_SymbolAbstract
    {
        #region .private

	    /// <summary>
	    /// Replaced by a new instance whenever the size is recomputed; only its name, style and
	    /// truncated size are copied to the canvas.
	    /// </summary>
	    System.Drawing.Font windowsFont_ ;
	    /// <summary>
	    /// Single character that is drawn; a space when the symbol name carries no code.
	    /// </summary>
	    char windowsChar_ ;

	    private int get_symSize()
	    {
		    // A zero size stays zero, so callers report zero extents and skip resizing.
		    if( symSize == 0 )
		    {
			    return 0 ;
		    }
		    else
		    {
			    // PixelsToTwips gives twips, and multiplying by 72 then dividing by 1440 turns
			    // that into points using integer division, with a floor of 2. Example: 200 twips
			    // gives 200*72/1440 = 10 points, while 20 twips gives 1, which is raised to 2.
			    return __Global.Max( 2, (symViewer as DRAROVEL_Viewer).PixelsToTwips( (int)__Global.Trunc( symSize ) ) * 72 / 1440 ) ;
		    }
	    }
        #endregion

        #region .protected

	    /*
	      Get Width of the symbol.
	      <returns>
	      Width.
	      </returns>
	    */
	    protected internal override int getRealWidth()
	    {
		    int fwidth ;
		    // symSize is in pt while unit in twips
		    fwidth = get_symSize() ;
		    if(
			    ( symCanvas != null ) &&
			    ( fwidth != 0 )
		       )
		    {
			    // A Font's size is read-only, so a new Font is built with the computed size and
			    // the other attributes of the current one.
			    windowsFont_ = new Font( windowsFont_.Name,
									    fwidth,
									    windowsFont_.Style,
									    windowsFont_.Unit,
									    windowsFont_.GdiCharSet,
									    windowsFont_.GdiVerticalFont
                                      ) ;
			    // set_symbol_font needs symCanvas, which the condition above ensures is non-null.
			    set_symbol_font() ;
		    }
		    if( fwidth != 0 )
		    {
			    // Without a canvas there is nothing to measure, so 1 marks a present but
			    // unmeasured symbol.
			    if( symCanvas != null )
				    return symCanvas.TextWidth( new string(windowsChar_, 1) ) ;
			    else
				    return 1 ;
		    }
		    else
		    {
			    return 0 ;
		    }
	    }

	    /// <summary>
	    ///   Get Height of the symbol
	    /// </summary>
	    /// <returns>
	    ///   Height
	    /// </returns>
	    protected internal override int getRealHeight()
	    {
		    int fheight ;

		    // Same sizing steps as getRealWidth, measuring the character's height instead.
		    fheight = get_symSize() ;
		    if(
			    ( symCanvas != null ) &&
			    (fheight != 0 )
		       )
		    {
			    windowsFont_ = new Font( windowsFont_.Name,
									    fheight,
									    windowsFont_.Style,
									    windowsFont_.Unit,
									    windowsFont_.GdiCharSet,
									    windowsFont_.GdiVerticalFont
                                      ) ;
			    set_symbol_font() ;
		    }

		    if( fheight != 0 )
		    {
                if ( symCanvas != null )
                    return symCanvas.TextHeight( new string(windowsChar_, 1) ) ;
                else
                    return 1 ;
		    }
		    else
		    {
			    return 0 ;
		    }
	    }

	    /// <summary>
	    /// Prepare canvas for parametrized drawing
	    /// </summary>
	    /// <param name="_angle">
	    /// angle</param>
	    protected internal override void prepareRotate( double _angle,
											            bool _marker )
	    {
		    int fsize ;
		    double fradangle ;

		    // calculate nearest pixel and its angle
		    base.prepareRotate( _angle,
							    _marker ) ;

		    // set font angle
		    // correct angle to match counterclockwise (GIS) to clockwise (Windows) rotation
		    fradangle = -symFullRot ;
		    // The negated angle is folded into 0..2π. Example: symFullRot = π/2 gives -π/2, then
		    // 3π/2, which is 270 degrees.
		    if( fradangle < 0 )
		    {
			    fradangle = 2 * Math.PI + fradangle ;
		    }
		    // The canvas font is resized here, before its orientation is set below.
		    fsize = get_symSize() ;
		    if ( symCanvas != null )
		    {
			    if( fsize != 0 )
			    {
				    windowsFont_ = new Font( windowsFont_.Name,
											    fsize,
											    windowsFont_.Style,
											    windowsFont_.Unit,
											    windowsFont_.GdiCharSet,
											    windowsFont_.GdiVerticalFont
									      ) ;
				    set_symbol_font() ;
			    }
		    }
		    // Orientation is in tenths of a degree, so 270 degrees becomes 2700.
		    if ( symCanvas != null )
			    symCanvas.Font.Orientation = (int)__Global.Round( __Global.RadToDeg( fradangle ) * 10 ) ;
	    }

	    /// <summary>
	    ///   Calculate nearest pixel parameters (size, position etc).
	    /// </summary>
	    protected internal override void set_symbol_parameters( bool _marker )
        {
	        int fsize ;
	        double fradangle ;

	        // calculate nearest pixel and its angle
	        // (side effect - set the proper font size)
	        fsize = get_symSize() ;
	        if( symCanvas != null )
	        {
		        if( fsize != 0 )
		        {
			        windowsFont_ = new Font( windowsFont_.Name,
										        fsize,
										        windowsFont_.Style,
										        windowsFont_.Unit,
										        windowsFont_.GdiCharSet,
										        windowsFont_.GdiVerticalFont
										  ) ;
			        set_symbol_font() ;
		        }
	        }
	        if( fsize == 0 )
	        {
		        FWidth = 0 ;
		        FHeight = 0 ;
	        }
	        else
	        {
		        if( symCanvas != null )
		        {
			        // The extent of the single character, in canvas units, becomes the symbol's
			        // width and height.
			        TSize p_size = symCanvas.GetTextExtent( new string(windowsChar_, 1) ) ;
			        FWidth = p_size.cx ;
			        FHeight = p_size.cy ;
		        }
		        else
		        {
			        // Without a canvas, a 1 by 1 placeholder keeps the symbol non-empty.
			        FWidth = 1 ;
			        FHeight = 1 ;
		        }
	        }

	        // FSize takes the larger of Width and Height, read after FWidth and FHeight have been
	        // set.
	        FSize = __Global.Max( this.Width, this.Height ) ;

		        // calculate nearest pixel and its angle
		        base.prepareRotate( symAngle,
								        _marker ) ;

		        // set font angle
		        // correct angle to match counterclockwise (GIS) to clockwise (Windows) rotation
		        fradangle = -symFullRot ;
		        // Same angle correction as prepareRotate, here using the stored symAngle.
		        if( fradangle < 0 )
		        {
			        fradangle = 2 * Math.PI + fradangle ;
		        }
		        if( symCanvas != null )
			        symCanvas.Font.Orientation = (int)__Global.Round( __Global.RadToDeg( fradangle ) * 10 ) ;
        }

	    /// <summary>
        ///   Set Windows font.
        /// </summary>
        protected internal void set_symbol_font()
        {
	        // Requires a non-null symCanvas; every caller in this class checks it first.
	        symCanvas.Font.Name = windowsFont_.Name ;
	        symCanvas.Font.SetFontStyle( windowsFont_.Style ) ;
	        // The size is truncated to whole points, so 10.5 becomes 10.
	        symCanvas.Font.Size = (int)__Global.Trunc( windowsFont_.Size );
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // Going through an object local lets FreeObject take the value by ref; the result is
            // then written back to the field.
            object obj = windowsFont_ ;
            __Global.FreeObject( ref obj ) ;
            windowsFont_ = (System.Drawing.Font)obj ;
	        base.doDestroy() ;
        }

        /// <summary>
        ///   Create a symbol drawn with one character of a font. The name is
        ///   "FontName-Code" or "FontName-Code:STYLE" where Code is the character code
        ///   (decimal, or hexadecimal after '$') and STYLE the font style as written to project
        ///   files (see ConstructParamFontStyle).
        /// </summary>
        /// <param name="_name">
        ///   symbol name
        /// </param>
        public DRAROVEL_SymbolFont( string _name )
        : base()
        {
            string fontName ;
            string code ;
            string style ;
            int    i ;

            FName = _name ;
            FIsFileBased = false ;
            FCenter = __Global.GisPoint( 0, 0 ) ;
            // A font symbol is sized by the point size of its font, not by scaling.
            symHeight = 1 ;

            // Everything after the first ':' is the style and the rest is name and code. Example:
            // "My Font-65:X" gives style "X" and leaves "My Font-65".
            style = "" ;
            i = _name.IndexOf( ':' ) ;
            if ( i >= 0 )
            {
                style = _name.Substring( i + 1 ) ;
                _name = _name.Substring( 0, i ) ;
            }
            // The font name itself may hold '-', so the code is what follows the last one.
            i = _name.LastIndexOf( '-' ) ;
            // "A-B-120" splits into font name "A-B" and code "120".
            if ( i >= 0 )
            {
                fontName = _name.Substring( 0, i ).Trim() ;
                code = _name.Substring( i + 1 ).Trim() ;
            }
            else
            {
                // With no '-', the whole name is the font and the drawn character is a space.
                fontName = _name.Trim() ;
                code = "" ;
            }

            // Starts at 10 points; the sizing methods replace it with the computed size.
            windowsFont_ = new Font( fontName, 10,
                                     __Global.ParamFontStyle( style, FontStyle.Regular ),
                                     GraphicsUnit.Point ) ;
            // StrToInt reads the code, and charFromCode keeps its low 16 bits as one UTF-16 unit.
            if ( code.Length > 0 )
                windowsChar_ = charFromCode( LorlaRel.RTL.__Global.StrToInt( code ) ) ;
            else
                windowsChar_ = ' ' ;
        }
        #endregion

        #region public

        public override void Draw( int _x,
                                   int _y )
        {
            // Sizes below 1 draw nothing.
            if( symSize < 1 )
                return ;

	        symCanvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear ;
	        // The previous alignment is returned into p_align and restored after drawing.
	        int p_align = symCanvas.SetTextAlign( 8 ) ; // GIS_RL_TA_BASELINE

	        int p_usepen, p_x, p_y, ftwidth, ftheight ;

	        // move by anchor point

	        ftwidth  = this.Width ;
	        ftheight = this.Height ;

            // Shifts from the anchor by half the width and height, rotated by symCos and symSin,
            // plus symOffset. Example: width 20, height 10, no rotation (cos 1, sin 0) gives _x-10
            // and _y+5; -ftwidth / 2 is an integer division done before the multiply.
            p_x = (int)( _x
	                   + __Global.Round( -ftwidth  / 2 * symCos
	                            - ftheight / 2 * symSin
                              )
                       + symOffset.X
                       ) ;
            p_y = (int)( _y
	                   + __Global.Round( -ftwidth  / 2 * symSin
                                + ftheight / 2 * symCos
                              )
                       + symOffset.Y
                       ) ;

	        // draw outline
	        if( symColor1 != symColor2 )
	        {
                // Outline thickness follows resolution through integer division: a 300 dpi canvas
                // gives 300/96 = 3 rings, and a 96 dpi window gives 1.
                if( ( (symViewer as DRAROVEL_Viewer).Device == DRAROVEL_Device.gisDevicePrinter )
                    ||
                    ( ( (symViewer as DRAROVEL_Viewer).Device == DRAROVEL_Device.gisDeviceWindow ) &&
		              ( symCanvas.Font.PixelsPerInch != 96 )
                    )
                  )
                    p_usepen = symCanvas.Font.PixelsPerInch / 96 ;
                else
                    p_usepen = 1 ;

		        symCanvas.Font.Color = __Global.ConvertColor( symColor2 );
		        symCanvas.Pen.Color  = __Global.ConvertColor( symColor2 );

		        // Each ring stamps the character in color2 shifted by i left, right, up and down,
		        // and printers also get the four diagonals.
		        for( int i = 1; i <= p_usepen; i ++ )
		        {
			        symCanvas.TextOut( p_x-i, p_y, new string(windowsChar_, 1) ) ;
			        symCanvas.TextOut( p_x+i, p_y, new string(windowsChar_, 1) ) ;
			        symCanvas.TextOut( p_x, p_y-i, new string(windowsChar_, 1) ) ;
			        symCanvas.TextOut( p_x, p_y+i, new string(windowsChar_, 1) ) ;

                    if( (symViewer as DRAROVEL_Viewer).Device == DRAROVEL_Device.gisDevicePrinter )
			        {
				        symCanvas.TextOut( p_x-i, p_y-i, new string(windowsChar_, 1) ) ;
				        symCanvas.TextOut( p_x+i, p_y+i, new string(windowsChar_, 1) ) ;
				        symCanvas.TextOut( p_x-i, p_y+i, new string(windowsChar_, 1) ) ;
				        symCanvas.TextOut( p_x+i, p_y-i, new string(windowsChar_, 1) ) ;
			        }

		        }
	        }

	        // draw symbol
	        symCanvas.Font.Color = __Global.ConvertColor( symColor1 );
	        // Drawn last in color1, so it lies on top of the outline copies.
	        symCanvas.TextOut( p_x,  p_y, new string(windowsChar_, 1) ) ;
	        symCanvas.SetTextAlign( p_align ) ;
        }

        /// <summary>
        ///   Font used for drawing.
        /// </summary>
        public Font Font
        {
            get{
                    // Returns the most recently rebuilt font, which after any sizing call is no
                    // longer the 10-point font from construction.
                    return windowsFont_ ;
            }
        }

        /// <summary>
        ///   Character for drawing.
        /// </summary>
        public char Char
        {
            get{
                    return windowsChar_ ;
            }
        }
        #endregion

        /// <summary>
        /// Builds a little-endian UTF-16 pair from the low 16 bits of the code. Example: 0x1234
        /// gives bytes 0x34 and 0x12, which decode to U+1234; higher bits are dropped.
        /// </summary>
        private char charFromCode( int _code ) {
            byte[] buf = null ;
            LorlaRel.RTL.__Global.SetLength<byte>(ref buf, 2) ;
            buf[0] = (byte)(_code & 0xFF) ;
            buf[1] = (byte)((_code & 0xFF00) >> 8) ;
            return System.Text.Encoding.Unicode.GetString(buf, 0, 2)[__Global.StringFirst()] ;
        }

    }

}
