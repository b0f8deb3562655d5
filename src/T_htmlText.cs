namespace LorlaRel.NDK
{
    using System;
    using System.Xml.Serialization;

    using LorlaRel.RTL;
    using System.Windows.Controls;
    /// <summary>
    /// One run of text or a horizontal rule, with its measured sizes and font metrics.
    /// </summary>
    internal class T_htmlText : DRAROVEL_ObjectDisposable
    {
        internal DRAROVEL_GDI oCanvas = null;
        internal DRAROVEL_Font oFont = null;
        internal string sText = null;
        internal TSize iSize = new TSize();
        internal TSize iSizeNoTrail = new TSize();
        internal Char tmBreakChar = ' ';
        internal int tmHeight = 0;
        internal int tmAscent = 0;
        internal bool bHorzLine = false;
        internal bool bNewLine = false;
        internal bool bSpace = false;
        internal bool bPathEnabled = false;

        // Font sizes before the open superscripts and subscripts of each canvas.
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<DRAROVEL_GDI, System.Collections.Generic.Stack<int>> savedSizes =
            new System.Runtime.CompilerServices.ConditionalWeakTable<DRAROVEL_GDI, System.Collections.Generic.Stack<int>>();

        /// <summary>
        /// Build the element for one item of a parsed label: a run of text, or one of the
        /// markers of DRAROVEL_Utils (new line, space, rule, font change...). The element takes a
        /// copy of the canvas font as it is now, and its sizes and metrics in that font.
        /// </summary>
        /// <param name="_canvas">canvas the label is laid out on</param>
        /// <param name="_text">text run or marker</param>
        internal T_htmlText( DRAROVEL_GDI _canvas, string _text )
        {
            oCanvas = _canvas;

            if ( ( _text == DRAROVEL_Utils.HTML_TAG_NEWLINE ) ||
                 ( _text == DRAROVEL_Utils.HTML_TAG_SPACE_BREAK ) ||
                 ( _text == DRAROVEL_Utils.HTML_TAG_EOL_BREAK ) ||
                 ( _text == DRAROVEL_Utils.HTML_TAG_WORD_BREAK ) )
            {
                // In break-line mode every space and line end starts a new line.
                bNewLine = true;
                sText = "";
            }
            else if ( _text == DRAROVEL_Utils.HTML_TAG_HORZLINE )
            {
                bHorzLine = true;
                sText = "";
            }
            else if ( ( _text == DRAROVEL_Utils.HTML_TAG_SPACE ) ||
                      ( _text == DRAROVEL_Utils.HTML_TAG_EOL ) )
            {
                // A line end inside the text counts as a space; a line may break at a space.
                bSpace = true;
                sText = " ";
            }
            else if ( _text == DRAROVEL_Utils.HTML_TAG_WORD )
                sText = "";
            else if ( _text == DRAROVEL_Utils.HTML_TAG_SPECIAL )
                // an '&' that starts no entity stands for itself; its word follows as text
                sText = "&";
            else if ( ( _text == DRAROVEL_Utils.HTML_CHANGEFONT_SUP1 ) ||
                      ( _text == DRAROVEL_Utils.HTML_CHANGEFONT_SUB1 ) )
            {
                // Superscript and subscript text is two thirds of the size; the size before is
                // kept for the closing marker.
                savedSizes.GetOrCreateValue( _canvas ).Push( _canvas.Font.Size );
                _canvas.Font.Size = LorlaRel.RTL.__Global.Max( 1, _canvas.Font.Size * 2 / 3 );
                sText = "";
            }
            else if ( ( _text == DRAROVEL_Utils.HTML_CHANGEFONT_SUP2 ) ||
                      ( _text == DRAROVEL_Utils.HTML_CHANGEFONT_SUB2 ) )
            {
                System.Collections.Generic.Stack<int> sizes = savedSizes.GetOrCreateValue( _canvas );
                if ( sizes.Count > 0 )
                    _canvas.Font.Size = sizes.Pop();
                sText = "";
            }
            else if ( _text == DRAROVEL_Utils.HTML_CHANGEFONT_SMALL )
            {
                // Small text is four fifths of the size until the font is reset.
                _canvas.Font.Size = LorlaRel.RTL.__Global.Max( 1, _canvas.Font.Size * 4 / 5 );
                sText = "";
            }
            else
                sText = _text != null ? _text : "";

            oFont = new DRAROVEL_Font( _canvas.Font.PixelsPerInch );
            oFont.Assign( _canvas.Font );

            bool trueType = false;
            _canvas.GetTextMetrics( ref tmBreakChar, ref tmHeight, ref tmAscent, ref trueType );
            // Only outline (TrueType) fonts can be drawn as a path, as shadows need.
            bPathEnabled = trueType;

            if ( sText.Length > 0 )
            {
                iSize = _canvas.GetTextExtent( sText );
                // The width without trailing spaces is what a line ending here needs.
                string noTrail = sText.TrimEnd( ' ' );
                if ( noTrail.Length == sText.Length )
                    iSizeNoTrail = iSize;
                else if ( noTrail.Length > 0 )
                    iSizeNoTrail = _canvas.GetTextExtent( noTrail );
                else
                {
                    iSizeNoTrail.cx = 0;
                    iSizeNoTrail.cy = iSize.cy;
                }
            }
            else
            {
                iSize.cx = 0;
                iSize.cy = tmHeight;
                iSizeNoTrail = iSize;
            }
        }

        /// <summary>
        /// The element owns its font and frees it here, so a font assigned to oFont must not be
        /// freed or reused elsewhere.
        /// </summary>
        override protected void doDestroy()
        {
            object fontObj = oFont;
            __Global.FreeObject(ref fontObj);
            oFont = (DRAROVEL_Font)fontObj;

            base.doDestroy();
        }
    }
}
