/*
 * Parses a string with HTML-like markup into a flat list of styled text items, wraps those items
 * into lines that fit a width and height, measures the result, and draws it on a canvas with
 * optional rotation and shadow. The constructor runs three stages in a fixed order.
 * HTMLLabel_SetFonts tokenizes the text into FHtmlTags with HTMLLabel_Process1, and falls back to
 * the plain-text HTMLLabel_Process2 when the markup is malformed. HTMLLabel_CutLines then
 * distributes the items into FLines, and HTMLLabel_BoundBox computes the extent and FBoundingBox.
 * Tags change the canvas font while parsing, so items pick up the style in effect where they
 * occur, and the canvas font is restored afterwards.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   A helper with styled text.
  /// </summary>
  internal class DRAROVEL_HtmlLabel : DRAROVEL_ObjectDisposable
  {
    #region private

    /// <summary>
    /// Computed by HTMLLabel_BoundBox and anchored at 0,0 with inclusive right and bottom
    /// coordinates; exposed through BoundingBox.
    /// </summary>
    private Rectangle FBoundingBox;

    /// <summary>
    /// Used both for measuring during construction and for drawing; it is supplied by the caller
    /// and doDestroy does not free it.
    /// </summary>
    private DRAROVEL_GDI FCanvas;
    /// <summary>
    /// Wrapped T_htmlLine objects built by HTMLLabel_CutLines; each line's iYOffset is the bottom
    /// of the line before it.
    /// </summary>
    private DRAROVEL_ObjectList FLines;

    /// <summary>
    /// In HTMLLabel_Draw, 1 draws lines at offset 0, 2 centres each line and 3 right-aligns it; any
    /// other value lays out and draws only the first line.
    /// </summary>
    private int FAlign;

    /// <summary>
    /// Name/value pairs of the tag being parsed, with names upper-cased. Each parse step clears it
    /// at its start, so attributes apply only to the tag read in that step.
    /// </summary>
    private DRAROVEL_StringList FAttributes;

    /// <summary>
    /// Copy of the canvas font that HTMLLabel_RestoreFont takes before a font tag changes it; the
    /// reset tags assign it back to the canvas.
    /// </summary>
    private DRAROVEL_Font FFont;

    /// <summary>
    /// Colour that HTMLLabel_SaveFont saves before an RGB font tag changes it; the colour tag puts
    /// it back.
    /// </summary>
    private int FColor;

    /// <summary>
    /// Flat list of T_htmlText items in text order, produced by parsing and consumed by
    /// HTMLLabel_CutLines.
    /// </summary>
    private DRAROVEL_ObjectList FHtmlTags;

    /// <summary>
    /// Line width limit used by HTMLLabel_CutLines.
    /// </summary>
    private int FWidth;
    /// <summary>
    /// Height limit; HTMLLabel_CutLines drops lines from the end whose bottom exceeds it.
    /// </summary>
    private int FHeight;

    /// <summary>
    /// Widest line, ignoring trailing width, among the lines counted by HTMLLabel_BoundBox.
    /// </summary>
    private int FMaxWidth;
    /// <summary>
    /// Sum of the counted line heights, plus underline space when the last counted line has
    /// underlined text.
    /// </summary>
    private int FMaxHeight;

    /// <summary>
    /// Read position in FText, shared by both parse methods and advanced only by the NextChar
    /// helpers; each parse call resumes where the previous one stopped.
    /// </summary>
    private int FText_Index;

    /// <summary>
    /// Set when HTMLLabel_Process1 meets malformed markup; HTMLLabel_SetFonts then discards the
    /// items and reparses the text as plain text.
    /// </summary>
    private bool HTMLLabel_ErrorMode;

    /// <summary>
    /// Source text; a null value parses like an empty string.
    /// </summary>
    private string FText;

    /// <summary>
    /// True when every counted line reports bPathEnabled; Draw then draws the shadow as a stroked
    /// path instead of as offset copies.
    /// </summary>
    private bool FPathEnabled;

    /// <summary>
    /// Set and cleared by tags while parsing. Upper-case is checked first, so it wins when both
    /// case flags are set.
    /// </summary>
    private bool HTMLLabel_UpCase;
    private bool HTMLLabel_LowCase;
    /// <summary>
    /// While set, HTMLLabel_Process1 emits spaces and control characters as their break variants.
    /// </summary>
    private bool HTMLLabel_BreakLine;

    /// <summary>
    /// Passes the object to __Global.FreeObject through an object-typed reference and casts the
    /// result back. Callers can then store whatever FreeObject leaves in the reference into their
    /// own typed field in one statement.
    /// </summary>
    private static T freeObject<T>( T _obj ) where T : class
    {
        object obj = _obj;
        __Global.FreeObject( ref obj );
        return (T)obj;
    }

    /// <inheritdoc/>
    protected override void doDestroy()
    {
        // Frees the lists and the saved font that the constructor created; FCanvas is only
        // borrowed and is left alone.
        FLines = freeObject( FLines );
        FAttributes = freeObject( FAttributes );
        FFont = freeObject( FFont );
        FHtmlTags = freeObject( FHtmlTags );

        base.doDestroy();
    }

    #endregion private

    /// <summary>
    ///   Create the label and lay out its text.
    /// </summary>
    /// <param name="_canvas">
    ///   canvas to draw on
    /// </param>
    /// <param name="_text">
    ///   text with markup
    /// </param>
    /// <param name="_align">
    ///   alignment of lines
    /// </param>
    /// <param name="_width">
    ///   maximal width
    /// </param>
    /// <param name="_height">
    ///   maximal height
    /// </param>
    public DRAROVEL_HtmlLabel( DRAROVEL_GDI _canvas, string _text, int _align, int _width, int _height )
    {
        FCanvas = _canvas;
        FText = _text;
        FAlign = _align;
        FWidth = _width;
        FHeight = _height;
        // The case and break flags start cleared; tags in the text may switch them during parsing,
        // and they persist across parse steps.
        HTMLLabel_UpCase = false;
        HTMLLabel_LowCase = false;
        HTMLLabel_BreakLine = false;
        FLines = new DRAROVEL_ObjectList();
        FAttributes = new DRAROVEL_StringList();
        // FFont gets real font data only when HTMLLabel_RestoreFont copies the canvas font into
        // it.
        FFont = new DRAROVEL_Font( _canvas.Font.PixelsPerInch );
        FHtmlTags = new DRAROVEL_ObjectList();
        // The order matters: items must exist before they can be cut into lines, and lines must
        // exist before the box is measured.
        HTMLLabel_SetFonts();
        HTMLLabel_CutLines();
        HTMLLabel_BoundBox();
    }

    #region private

    /// <summary>
    /// Reads one step of marked-up text from FText_Index and appends the items it finds to
    /// FHtmlTags. Curr drives a state machine: 1 dispatches on the next character, 4 collects a
    /// word and 6 emits it, 7 and 8 read an entity from '&amp;' to ';', 9 and 10 read a tag name up
    /// to '&gt;', 11 to 14 read attribute names with quoted or unquoted values, and 15 marks
    /// malformed input. It returns true while progress was made, and false at the end of the text
    /// or on an error, which ends the caller's loop.
    /// </summary>
    private bool HTMLLabel_Process1()
    {
        int Curr;
        int str_length;
        bool Result;
        bool stop;
        char c;
        string s;
        StringBuilder HTMLLabel_Word;
        StringBuilder HTMLLabel_Word2;
        StringBuilder HTMLLabel_Word3;

        HTMLLabel_Word3 = null;
        HTMLLabel_Word2 = null;
        HTMLLabel_Word = null;

        HTMLLabel_ErrorMode = false;
        Result = false;
        stop = false;
        // Each call starts in state 1, and a token is always completed within a single call.
        Curr = 1;

        if ( FText != null )
            str_length = FText.Length  ;
        else
            str_length = 0  ;
        // Clearing here ties attributes to the tag read in this step only.
        FAttributes.Clear();

        // At the end of the text nothing is added. FText is known to be non-null past this check,
        // because a null text has length 0.
        if ( FText_Index >= __Global.StringFirst() + str_length )
            return Result;

        // Word3 holds an attribute value, Word2 an attribute name, and Word the current word,
        // entity name or tag name.
        HTMLLabel_Create( ref HTMLLabel_Word3 );

        HTMLLabel_Create( ref HTMLLabel_Word2 );

        HTMLLabel_Create( ref HTMLLabel_Word );

        // c always mirrors the character at FText_Index; HTMLLabel_NextChar keeps the two in step.
        c = FText[ FText_Index ];
        while ( FText_Index < __Global.StringFirst() + str_length ) {
            switch ( Curr ) {
                case 1 :
                    {
                        // State 1 does not stop after whitespace, so one step can add several
                        // space or line items before its word, tag or entity. The '<' and '&'
                        // delimiters are consumed here and never stored.
                        if ( c == '<' ) {
                            Curr = 9;
                            HTMLLabel_NextChar( str_length, ref c );
                        }
                        else if ( c == '&' ) {
                            Curr = 7;
                            HTMLLabel_NextChar( str_length, ref c );
                        }
                        else if ( c == '\r' ) {
                            // new line
                            HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_NEWLINE );
                            HTMLLabel_NextChar( str_length, ref c );
                        }
                        else if ( c == ' ' ) {
                            if ( HTMLLabel_BreakLine )
                                HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_SPACE_BREAK );
                            else
                                HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_SPACE );
                            HTMLLabel_NextChar( str_length, ref c );
                        }
                        else if ( c < 32 ) {
                            if ( HTMLLabel_BreakLine )
                                HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_EOL_BREAK );
                            else
                                HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_EOL );
                            HTMLLabel_NextChar( str_length, ref c );
                        }
                        else
                            Curr = 4;
                        break;
                    }
                case 2 :
                    if ( c == '\r' ) {
                        // new line
                        HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_NEWLINE );
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    else if ( c <= ' ' ) // #32
                    {
                        HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_SPACE );
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    else
                        Curr = 3;
                    break;
                case 3 :
                    {
                        if ( HTMLLabel_BreakLine )
                            HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_WORD_BREAK );
                        else
                            HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_WORD );

                        HTMLLabel_ClearWord( ref HTMLLabel_Word );
                        stop = true;
                        break;
                    }
                // Delimiters end the word without being consumed, so the next step meets them in
                // state 1. A '>' inside plain text counts as malformed markup.
                case 4 :
                    if ( c == '<' )
                        Curr = 6;
                    else if ( c == '>' )
                        Curr = 15;
                    else if ( c == '&' )
                        Curr = 6;
                    else if ( c == '\r' )
                        Curr = 6;
                    else if ( c == ' ' )
                        Curr = 6;
                    else if ( c < 32 )
                        Curr = 6;
                    else {
                        // Case conversion happens as each character is read, so a case tag affects
                        // only text that follows it.
                        if ( HTMLLabel_UpCase )
                            HTMLLabel_Word.Append( LorlaRel.RTL.__Global.UpCase( c ) );
                        else if ( HTMLLabel_LowCase )
                            HTMLLabel_Word.Append( LorlaRel.RTL.__Global.LowCase( c ) );
                        else
                            HTMLLabel_Word.Append( c );
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    break;
                case 6 :
                    HTMLLabel_AddItem( HTMLLabel_Word.ToString() );
                    HTMLLabel_ClearWord( ref HTMLLabel_Word );
                    stop = true;
                    break;
                // When a '<' arrives before ';', the text after '&' was not an entity. The '&' is
                // put back in front of it and the result is emitted as an ordinary word; for
                // example, "&x<b>" yields the word "&x" and then the tag.
                case 7 :
                    if ( c == ';' )
                        Curr = 8;
                    else if ( c == '<' ) {
                        s = HTMLLabel_Word.ToString();
                        HTMLLabel_ClearWord( ref HTMLLabel_Word );
                        HTMLLabel_Word.Append( '&' );
                        HTMLLabel_Word.Append( s );
                        Curr = 6;
                    }
                    else {
                        HTMLLabel_Word.Append( c );
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    break;
                // Skips the ';' and maps the name through HTMLLabel_Tag. Names it does not
                // recognise return an empty string and are dropped, so "&foo;" adds nothing.
                case 8 :
                    HTMLLabel_NextChar( str_length, ref c );
                    s = HTMLLabel_Tag( HTMLLabel_Word.ToString() );
                    if ( !__Global.IsStringEmpty( s ) )
                        HTMLLabel_AddItem( s );
                    HTMLLabel_ClearWord( ref HTMLLabel_Word );
                    stop = true;
                    break;
                // Any character up to space (code 32) or below ends the tag name and switches to
                // attribute reading. A second '<' before '>' is malformed.
                case 9 :
                    if ( c == '>' )
                        Curr = 10;
                    else if ( c == '<' )
                        Curr = 15;
                    else if ( c <= 32 ) // space
                    {
                        Curr = 11;
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    else {
                        HTMLLabel_Word.Append( c );
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    break;
                // Skips the '>' and applies the tag, using any attributes gathered in FAttributes.
                // Only tags that yield a font-change item add to the list; the others act on the
                // canvas font or on the flags.
                case 10 :
                    HTMLLabel_NextChar( str_length, ref c );
                    s = HTMLLabel_TagWithParams( HTMLLabel_Word.ToString() );
                    if ( !__Global.IsStringEmpty( s ) )
                        HTMLLabel_AddItem( s );
                    HTMLLabel_ClearWord( ref HTMLLabel_Word );
                    stop = true;
                    break;
                // Between attributes: whitespace is skipped and text up to '=' forms the name. A
                // bare name followed by '>' is never stored and is lost when the builders are
                // freed.
                case 11 :
                    if ( c <= 32 ) // space
                        HTMLLabel_NextChar( str_length, ref c );
                    else if ( c == '>' )
                        Curr = 10;
                    else if ( c == '=' ) {
                        Curr = 12;
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    else {
                        HTMLLabel_Word2.Append( c );
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    break;
                // A value that opens with '"' is quoted, and the quote is skipped. Anything else
                // is read by state 14, starting with that character.
                case 12 :
                    if ( c == '"' ) {
                        Curr = 13;
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    else
                        Curr = 14;
                    break;
                // The closing quote stores the pair and is skipped. A '>' met before the closing
                // quote also stores the pair and then ends the tag.
                case 13 :
                    if ( c == '"' ) {
                        HTMLLabel_AddAttributes(
                                                ref HTMLLabel_Word3, ref HTMLLabel_Word2
                                               );
                        HTMLLabel_NextChar( str_length, ref c );
                        Curr = 11;
                    }
                    else if ( c == '>' ) {
                        HTMLLabel_AddAttributes(
                                                ref HTMLLabel_Word3, ref HTMLLabel_Word2
                                               );
                        Curr = 10;
                    }
                    else {
                        HTMLLabel_Word3.Append( c );
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    break;
                // An unquoted value ends at whitespace or '>', and neither is consumed here; for
                // example, size=12> stores SIZE=12 and then applies the tag.
                case 14 :
                    if ( c <= 32 ) {
                        HTMLLabel_AddAttributes(
                                                ref HTMLLabel_Word3, ref HTMLLabel_Word2
                                               );
                        Curr = 11;
                    }
                    else if ( c == '>' ) {
                        HTMLLabel_AddAttributes(
                                                ref HTMLLabel_Word3, ref HTMLLabel_Word2
                                               );
                        Curr = 10;
                    }
                    else {
                        HTMLLabel_Word3.Append( c );
                        HTMLLabel_NextChar( str_length, ref c );
                    }
                    break;
                // Flags the error and forces a false result, so HTMLLabel_SetFonts switches to
                // plain-text parsing.
                case 15 :
                    {
                        HTMLLabel_ErrorMode = true;
                        Result = false;
                        stop = true;
                        break;
                    }
                default :
                    {
                        HTMLLabel_ErrorMode = true;
                        Result = false;
                        stop = true;
                        break;
                    }
            }
            // Result becomes true only after a state that did not stop the step; the error states
            // reset it to false.
            if ( stop )
                break;
            Result = true;
        }

        // Text that ended mid-token is still emitted, whether a partial word, tag name or entity.
        // An entity with no ';' is preceded by the special marker item, so "&xy" at the end yields
        // the marker and then "xy".
        if ( HTMLLabel_Word.Length > 0 ) {
            if ( Curr == 7 )
                HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_SPECIAL );
            HTMLLabel_AddItem( HTMLLabel_Word.ToString() );
        }
        HTMLLabel_Word2 = freeObject( HTMLLabel_Word2 );
        HTMLLabel_Word3 = freeObject( HTMLLabel_Word3 );
        HTMLLabel_Word = freeObject( HTMLLabel_Word );
        return Result;
    }

    /// <summary>
    /// Plain-text counterpart of HTMLLabel_Process1, used after malformed markup. It handles no
    /// tags, entities or case flags, only words, spaces and line breaks. It shares FText_Index and
    /// returns true while text remains, so HTMLLabel_SetFonts loops until the whole text is
    /// consumed.
    /// </summary>
    private bool HTMLLabel_Process2()
    {
        char c;
        bool h;
        bool stop;
        int Curr;
        int str_length;
        StringBuilder HTMLLabel_Word;
        HTMLLabel_Word = null;

        HTMLLabel_ErrorMode = false;
        h = false;
        stop = false;
        Curr = 1;

        if (FText != null)
            str_length = FText.Length;
        else
            str_length = 0;
        FAttributes.Clear();
        if ( FText_Index >= __Global.StringFirst() + str_length )
            return h;

        HTMLLabel_Create2( ref HTMLLabel_Word );

        c = FText[ FText_Index ];
        while ( FText_Index < __Global.StringFirst() + str_length ) {
            switch ( Curr ) {
                // A '\r' adds a newline item and continues, and a space starts a run of spaces. A
                // control character becomes a one-space word; a lone tab, for instance, yields the
                // item " ".
                case 1 :
                    {
                        if ( c == '\r' ) {
                            HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_NEWLINE );
                            HTMLLabel_NextChar2( str_length, ref c );
                        }
                        else if ( c == ' ' )
                            Curr = 2;
                        else if ( c < 32 ) {
                            HTMLLabel_Word.Append( ' ' );
                            HTMLLabel_NextChar2( str_length, ref c );
                            Curr = 6;
                        }
                        else
                            Curr = 4;
                        break;
                    }
                // Each space or control character in the run adds one space item. The first
                // printable character moves on to state 3 without being consumed.
                case 2 :
                    if ( c == '\r' ) {
                        HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_NEWLINE );
                        HTMLLabel_NextChar2( str_length, ref c );
                    }
                    else if ( c > ' ' ) // >#32
                        Curr = 3;
                    else {
                        HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_SPACE );
                        HTMLLabel_NextChar2( str_length, ref c );
                    }
                    break;
                // Marks the end of a space run with a word item and ends the step; the waiting
                // printable character starts the next step's word.
                case 3 :
                    {
                        HTMLLabel_AddItem( DRAROVEL_Utils.HTML_TAG_WORD );
                        HTMLLabel_ClearWord2( ref HTMLLabel_Word );
                        stop = true;
                        break;
                    }
                // Space and '\r' end the word unconsumed. A control character is replaced by a
                // trailing space and also ends it, so "ab\tc" yields "ab " and then "c".
                case 4 :
                    if ( c == '\r' )
                        Curr = 6;
                    else if ( c == ' ' )
                        Curr = 6;
                    else if ( c < 32 ) {
                        HTMLLabel_Word.Append( ' ' );
                        HTMLLabel_NextChar2( str_length, ref c );
                        Curr = 6;
                    }
                    else {
                        HTMLLabel_Word.Append( c );
                        HTMLLabel_NextChar2( str_length, ref c );
                    }
                    break;
                case 5 :
                    if ( c > ' ' )
                        Curr = 6;
                    else {
                        HTMLLabel_Word.Append( ' ' );
                        HTMLLabel_NextChar2( str_length, ref c );
                    }
                    break;
                case 6 :
                    {
                        HTMLLabel_AddItem( HTMLLabel_Word.ToString() );
                        HTMLLabel_ClearWord2( ref HTMLLabel_Word );
                        stop = true;
                        break;
                    }
                default :
                    {
                        HTMLLabel_ErrorMode = true;
                        h = false;
                        stop = true;
                        break;
                    }
            }
            if ( stop )
                break;
            h = true;
        }
        // A word that runs to the end of the text is still emitted.
        if ( HTMLLabel_Word.Length > 0 )
            HTMLLabel_AddItem( HTMLLabel_Word.ToString() );
        HTMLLabel_Word = freeObject( HTMLLabel_Word );
        return h;
    }

    /// <summary>
    /// Maps an entity name to a font-change item, ignoring case. Only the four superscript and
    /// subscript names are recognised; any other name returns an empty string, which the caller
    /// skips.
    /// </summary>
    private string HTMLLabel_Tag( String _tag )
    {
        string Result;
        String upper;

        Result = "";
        upper = LorlaRel.RTL.__Global.UpperCase( _tag );
        if ( upper == DRAROVEL_Utils.HTML_TAG_SUP1 ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SUP1;
        }
        else if ( upper == DRAROVEL_Utils.HTML_TAG_SUP2 ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SUP2;
        }
        else if ( upper == DRAROVEL_Utils.HTML_TAG_SUB1 ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SUB1;
        }
        else if ( upper == DRAROVEL_Utils.HTML_TAG_SUB2 ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SUB2;
        }
        return Result;
    }

    /// <summary>
    /// Applies a tag name, ignoring case. Style tags add or remove an element of the canvas font
    /// style, each on-tag using the same element its off-tag removes. Font, colour, case and break
    /// tags call helpers or set flags. The superscript, subscript and small tags return a
    /// font-change item for the caller to add, and unknown tags return an empty string with no
    /// effect.
    /// </summary>
    private string HTMLLabel_TagWithParams( String _tag )
    {
        string Result;

        Result = "";
        String tag;
        tag = LorlaRel.RTL.__Global.UpperCase( _tag );
        // Style changes act directly on FCanvas.Font, so items created later are made while it
        // carries the style; HTMLLabel_SetFonts restores the font after parsing.
        if ( tag == DRAROVEL_Utils.HTML_TAG_BOLD ) {
            FCanvas.Font.Style = FCanvas.Font.Style + new Set<TFontStyle>( new byte[]{ 1 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_UNBOLD ) {
            FCanvas.Font.Style = FCanvas.Font.Style - new Set<TFontStyle>( new byte[]{ 1 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_ITALIC ) {
            FCanvas.Font.Style = FCanvas.Font.Style + new Set<TFontStyle>( new byte[]{ 2 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_UNDERLINE ) {
            FCanvas.Font.Style = FCanvas.Font.Style + new Set<TFontStyle>( new byte[]{ 4 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_NOTUNDERLINE ) {
            FCanvas.Font.Style = FCanvas.Font.Style - new Set<TFontStyle>( new byte[]{ 4 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_SUP1 ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SUP1;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_SUP2 ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SUP2;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_SUB1 ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SUB1;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_SUB2 ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SUB2;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_SMALL ) {
            Result = DRAROVEL_Utils.HTML_CHANGEFONT_SMALL;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_FONT ) {
            // Saves the current font into FFont, then applies the tag's attributes.
            HTMLLabel_RestoreFont();
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_RESETFONT ) {
            // Returns the canvas to the font saved by the most recent font tag.
            FCanvas.Font.Assign( FFont );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_STRONG ) {
            FCanvas.Font.Style = FCanvas.Font.Style + new Set<TFontStyle>( new byte[]{ 1 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_NOTSTRONG ) {
            FCanvas.Font.Style = FCanvas.Font.Style - new Set<TFontStyle>( new byte[]{ 1 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_BASEFONT ) {
            HTMLLabel_RestoreFont();
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_RESETBASEFONT ) {
            FCanvas.Font.Assign( FFont );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_FONTRGB ) {
            // Saves the colour into FColor and sets a new one from the tag's decimal colour
            // attributes; the colour tag puts FColor back.
            HTMLLabel_SaveFont();
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_COLOR ) {
            FCanvas.Font.Color = __Global.ConvertColor( FColor );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_UPCASE_ON ) {
            // The case flags affect only words that HTMLLabel_Process1 reads after this tag.
            HTMLLabel_UpCase = true;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_UPCASE_OFF ) {
            HTMLLabel_UpCase = false;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_LOWCASE_ON ) {
            HTMLLabel_LowCase = true;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_LOWCASE_OFF ) {
            HTMLLabel_LowCase = false;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_ENABLEBOLD ) {
            FCanvas.Font.Style = FCanvas.Font.Style + new Set<TFontStyle>( new byte[]{ 1 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_DISABLEBOLD ) {
            FCanvas.Font.Style = FCanvas.Font.Style - new Set<TFontStyle>( new byte[]{ 1 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_ENABLEITALIC ) {
            FCanvas.Font.Style = FCanvas.Font.Style + new Set<TFontStyle>( new byte[]{ 2 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_DISABLEITALIC ) {
            FCanvas.Font.Style = FCanvas.Font.Style - new Set<TFontStyle>( new byte[]{ 2 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_ENABLEUNDERLINE ) {
            FCanvas.Font.Style = FCanvas.Font.Style + new Set<TFontStyle>( new byte[]{ 4 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_DISABLEUNDERLINE ) {
            FCanvas.Font.Style = FCanvas.Font.Style - new Set<TFontStyle>( new byte[]{ 4 } );
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_BREAK_LINE_ON ) {
            HTMLLabel_BreakLine = true;
        }
        else if ( tag == DRAROVEL_Utils.HTML_TAG_BREAK_LINE_OFF ) {
            HTMLLabel_BreakLine = false;
        }

        return Result;
    }

    /// <summary>
    /// Appends one item to FHtmlTags. Paragraph and horizontal-line items first delete trailing
    /// space items. A paragraph becomes a newline item only when the list is non-empty and does not
    /// already end in a newline. For example, [word, space, space] followed by a paragraph becomes
    /// [word, newline], and a second paragraph adds nothing.
    /// </summary>
    private void HTMLLabel_AddItem( String _item )
    {
        int i;

        if ( _item == DRAROVEL_Utils.HTML_TAG_PARAGRAPH ) {
            // remove trailing spaces
            for ( i = FHtmlTags.Count - 1; i >= 0; i-- ) {
                if ( ( FHtmlTags[ i ] as T_htmlText ).bSpace )
                    FHtmlTags.Delete( i );
                else
                    break;
            }
            i = FHtmlTags.Count - 1;
            if ( ( i >= 0 ) && !( FHtmlTags[ i ] as T_htmlText ).bNewLine )
                FHtmlTags.Add( new T_htmlText( FCanvas, DRAROVEL_Utils.HTML_TAG_NEWLINE ) );
        }
        else if ( _item == DRAROVEL_Utils.HTML_TAG_HORZLINE ) {
            // remove trailing spaces
            for ( i = FHtmlTags.Count - 1; i >= 0; i-- ) {
                if ( ( FHtmlTags[ i ] as T_htmlText ).bSpace )
                    FHtmlTags.Delete( i );
                else
                    break;
            }
            // Unlike a paragraph, a horizontal line is added even when the list is empty.
            FHtmlTags.Add( new T_htmlText( FCanvas, DRAROVEL_Utils.HTML_TAG_HORZLINE ) );
        }
        else
            FHtmlTags.Add( new T_htmlText( FCanvas, _item ) );
    }

    /// <summary>
    /// Fills FHtmlTags from FText. It saves the canvas font first, because tags change it while
    /// parsing, and the finally block restores it even if parsing throws. If the markup was
    /// malformed, the partial items are discarded and the whole text is reparsed from the start as
    /// plain text.
    /// </summary>
    private void HTMLLabel_SetFonts() {
        DRAROVEL_Font Font_Temp;

        Font_Temp = new DRAROVEL_Font(FCanvas.Font.PixelsPerInch);
        try {
            Font_Temp.Assign( FCanvas.Font );
            FText_Index = __Global.StringFirst();
            // Each call adds the items of one step; the loop ends at the end of the text or on
            // malformed markup.
            while ( HTMLLabel_Process1() ) {
                ;
            }
            if ( HTMLLabel_ErrorMode ) {
                FAttributes.Clear();
                FHtmlTags.Clear();

                FText_Index = __Global.StringFirst();
                // The do-while runs HTMLLabel_Process2 at least once; for an empty text it returns
                // false at once.
                do {
                    ;
                }
                while ( HTMLLabel_Process2() );
            }
        }
        finally {
            FCanvas.Font.Assign( Font_Temp );
            Font_Temp = freeObject( Font_Temp );
        }
    }

    /// <summary>
    /// Distributes the items into lines no wider than FWidth. Newline items start a new line, and
    /// horizontal lines get a line of their own. Other items join the current line if they fit or
    /// the line cannot break; otherwise a new line starts first. An item still too wide is
    /// shortened one character at a time from its end and remeasured until it fits.
    /// </summary>
    private void HTMLLabel_CutLines()
    {
        int i;
        T_htmlText element;
        T_htmlLine line = null;

        // The first line always exists at y 0, so line is never null inside the loop.
        HTMLLabel_NewLine( ref line );

        element = null;
        i = 0;

        while ( true ) {
            element = HTMLLabel_GetText( ref i );
            if ( element == null ) {
                // to remove empty lines at the end
                for ( i = FLines.Count - 1; i >= 0; i-- ) {
                    line = FLines[ i ] as T_htmlLine;
                    if ( line.iHeight + line.iYOffset > FHeight )
                        FLines.Delete( i );
                    else
                        break;
                }

                return;
            }

            if ( element.bNewLine )
                HTMLLabel_NewLine( ref line );
            else if ( element.bHorzLine ) {
                // A line is closed before and after the horizontal line so that it stands alone.
                HTMLLabel_NewLine( ref line );
                line.AddText( element );
                HTMLLabel_NewLine( ref line );
            }
            else if ( ( line.Width + element.iSize.cx <= FWidth ) || ( !line.CanBreak ) ) {
                while ( line.Width + element.iSize.cx > FWidth )
                {
                    // Copy keeps all but the last character, and the shorter text is measured
                    // again on each pass.
                    element.sText = LorlaRel.RTL.__Global.Copy( element.sText, __Global.StringFirst(), (element.sText != null ? element.sText.Length : 0) - 1 );
                    element.iSize = element.oCanvas.GetTextExtent( element.sText );
                }
                line.AddText( element );
            }
            else {
                // A non-empty line is closed so the item starts fresh; an empty line is reused to
                // avoid a blank line.
                if ( !line.IsEmpty )
                    HTMLLabel_NewLine( ref line );

                while ( line.Width + element.iSize.cx > FWidth )
                {
                    element.sText = LorlaRel.RTL.__Global.Copy( element.sText, __Global.StringFirst(), (element.sText != null ? element.sText.Length : 0) - 1 );
                    element.iSize = element.oCanvas.GetTextExtent( element.sText );
                }
                line.AddText( element );
            }
        }
    }

    /// <summary>
    /// Measures the laid-out lines. Alignments 1 to 3 count every line, and any other value counts
    /// only the first, matching HTMLLabel_Draw. The width is the largest iWidthNoTrail and the
    /// height is the sum of line heights. The box runs from 0,0 to width-1 and height-1, so 120 by
    /// 45 gives right 119 and bottom 44; zero sizes give 0.
    /// </summary>
    private void HTMLLabel_BoundBox()
    {
        int i;
        T_htmlLine line;
        T_htmlText element;
        int L, T, W, H;

        FMaxWidth = 0;
        FMaxHeight = 0;
        FPathEnabled = true;

        switch ( FAlign ) {
            case 2 :
            case 3 :
                i = FLines.Count;
                break;

            case 1 :
                i = FLines.Count;
                break;

            default :
                i = LorlaRel.RTL.__Global.Min( 1, FLines.Count );
                break;
        }

        for( int lineIdx = 0; lineIdx < i; lineIdx++) {
            line = FLines[ lineIdx ] as T_htmlLine;

            FMaxWidth = LorlaRel.RTL.__Global.Max( FMaxWidth, line.iWidthNoTrail );
            FMaxHeight = FMaxHeight + line.iHeight;
            // The path flag stays true only if every counted line allows path drawing.
            FPathEnabled = FPathEnabled && line.bPathEnabled;
        }

        // A positive height means at least one line was counted, so index i-1 is valid.
        if ( FMaxHeight > 0 ) {
            line = FLines[ i - 1 ] as T_htmlLine;
            for( int elementIdx = 0; elementIdx < line.oElements.Count; elementIdx++) {
                element = line.oElements[ elementIdx ] as T_htmlText;
                // Stops at the first underlined element of the last counted line, so the underline
                // space is added only once.
                if ( Set<TFontStyle>.op_In( TFontStyle.fsUnderline, element.oFont.Style ) )
                {
                    FMaxHeight = FMaxHeight + FCanvas.GetSpace4Underline();
                    break;
                }
            }
        }

        L = 0;
        T = 0;

        // Subtracting 1 turns sizes into inclusive coordinates for MakeRectEx, which takes corners
        // as left, top, right, bottom.
        if ( FMaxWidth > 0 )
            W = FMaxWidth - 1;
        else
            W = 0  ;
        if ( FMaxHeight > 0 )
            H = FMaxHeight - 1;
        else
            H = 0  ;
        FBoundingBox = __Global.MakeRectEx( L, T, W, H );
    }

    /// <summary>
    /// Draws the lines inside r using the alignment in FAlign; when UseColor is set every line is
    /// drawn in color, which Draw uses for shadows. It saves the font, background mode, text
    /// alignment and brush style, sets a clear brush and fixed modes, and restores them all in
    /// finally.
    /// </summary>
    private void HTMLLabel_Draw(
                                System.Drawing.Rectangle r, bool UseColor, int color
                               )
    {
        int i;
        int j;
        int l;
        int t;
        int x;
        int border;
        bool stop;
        DRAROVEL_Font oldFont;

        // The inclusive width of r; for example, Left 10 and Right 209 give 200.
        border = r.Right - r.Left + 1;
        l = r.Left;
        t = r.Top;

        oldFont = new DRAROVEL_Font(FCanvas.Font.PixelsPerInch);
        oldFont.Assign( FCanvas.Font );
        i = FCanvas.SetBkMode( 1 );
        j = FCanvas.SetHtmlTextAlign( 0 );

        DRAROVEL_BrushStyle backup = FCanvas.Brush.Style;
        FCanvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear;

        try {
            stop = false;
            for( int I = 0; ( I < FLines.Count ) && !stop; I++) {
                switch ( FAlign ) {
                    case 1 :
                        {
                            x = 0;
                            HTMLLabel_DrawLines( UseColor, I, l, t, x, border, color );
                            break;
                        }
                    case 2 :
                        {
                            // Centres the line; a border of 200 and a line width of 120 give x =
                            // 40.
                            x = ( border - (FLines[ I ] as T_htmlLine).iWidthNoTrail ) / 2;
                            HTMLLabel_DrawLines(
                                                UseColor, I, l, t, x, border, color
                                               );
                            break;
                        }
                    case 3 :
                        {
                            // Right-aligns the line; the same numbers give x = 80.
                            x = border - (FLines[ I ] as T_htmlLine).iWidthNoTrail;
                            HTMLLabel_DrawLines(
                                                UseColor, I, l, t, x, border, color
                                               );
                            break;
                        }

                    default :
                        {
                            // Other alignments draw only the first line, then stop the loop.
                            x = 0;
                            HTMLLabel_DrawLines( UseColor, I, l, t, x, border, color );
                            stop = true;
                            break;
                        }
                }
            }
        }
        finally {
            FCanvas.Brush.Style = backup;
            // Puts back the alignment value returned by SetHtmlTextAlign.
            FCanvas.SetTextAlign( j );
            FCanvas.SetBkMode( i );

            FCanvas.Font.Assign( oldFont );
            oldFont = freeObject( oldFont );
        }
    }
    #endregion private

    #region  Public methods

    /// <summary>
    ///   Draw the object.
    /// </summary>
    /// <param name="_rect">
    ///   point to draw
    /// </param>
    /// <param name="_angle">
    ///   angle of rotation;
    /// </param>
    /// <param name="_origin">
    ///   origin of rotation;
    /// </param>
    /// <param name="_shadow_width">
    ///   shadow width;
    /// </param>
    /// <param name="_shadow_color">
    ///   shadow color;
    /// </param>
    public void Draw( System.Drawing.Rectangle _rect, double _angle,
                      System.Drawing.Point _origin, int _shadow_width,
                      int _shadow_color
                     )
    {
        int i;
        int j;
        System.Drawing.Rectangle r;
        System.Drawing.Rectangle r2;

        r2 = _rect;

        // Rotation is set only for a non-zero angle, and the finally block resets it even if
        // drawing throws.
        if ( _angle != 0.0 )
            FCanvas.SetTransformation( _angle, _origin.X, _origin.Y );
        try {
            // The shadow is drawn first so the final pass lies on top of it.
            if ( _shadow_width > 0 ) {
                if ( FPathEnabled ) {

                    // Traces the text outline as a path, then strokes it with a pen three times
                    // the shadow width in the shadow colour; a width of 2 gives a pen of 6.
                    FCanvas.BeginPath();
                    HTMLLabel_Draw( r2, false, 0 );
                    FCanvas.EndPath();
                    FCanvas.Pen.Style = DRAROVEL_PenStyle.gisPsSolid;
                    FCanvas.Pen.Color = __Global.ConvertColor( _shadow_color );
                    FCanvas.Pen.Width = _shadow_width * 3;
                    FCanvas.StrokePath();

                }
                else {
                    // Without path support, the text is drawn in the shadow colour at every offset
                    // of a square within the shadow width of the original position; a width of 1
                    // gives 9 copies and a width of 2 gives 25.
                    for( int offsetX = -_shadow_width; offsetX <= _shadow_width; offsetX++) {
                        i = offsetX;
                        for( int offsetY = -_shadow_width; offsetY <= _shadow_width; offsetY++) {
                            j = offsetY;

                            r = __Global.MakeRectEx( r2.Left + i, r2.Top + j, r2.Right + i, r2.Bottom + j );
                            HTMLLabel_Draw( r, true, _shadow_color );
                        }
                    }
                }
            }
            // The final pass draws the text in the items' own colours.
            HTMLLabel_Draw( r2, false, 0 );
        }
        finally {
            if ( _angle != 0.0 )
                FCanvas.ResetTransformation();
        }
    }
    /// <summary>
    ///   Bounding box.
    /// </summary>
    public System.Drawing.Rectangle BoundingBox {
        // Fixed at construction. It reflects neither the drawing rectangle's position nor rotation
        // nor shadow.
        get { return FBoundingBox; }
    }
    #endregion

    #region private
    /// <summary>
    /// Frees the builder and replaces it with an empty one through the reference, so the caller's
    /// variable stays usable.
    /// </summary>
    private void HTMLLabel_ClearWord( ref StringBuilder _word )
    {
        _word = freeObject( _word );
        _word = new StringBuilder();
    }

    private void HTMLLabel_ClearWord2( ref System.Text.StringBuilder _word )
    {
        // Same reset as HTMLLabel_ClearWord, used by HTMLLabel_Process2.
        _word = freeObject( _word );
        _word = new StringBuilder();
    }

    private void HTMLLabel_Create( ref StringBuilder _word )
    {
        // Allocates an empty builder into the caller's variable.
        _word = new StringBuilder();
    }

    private void HTMLLabel_Create2( ref System.Text.StringBuilder _word )
    {
        // Same allocation, used by HTMLLabel_Process2.
        _word = new StringBuilder();
    }

    private void HTMLLabel_AddAttributes(
                                         ref System.Text.StringBuilder _value, ref System.Text.StringBuilder _name
                                        )
    {

        // Stores the pair with the name upper-cased, then resets both builders for the next
        // attribute. Callers pass the value builder first and the name builder second.
        FAttributes.set_Values( LorlaRel.RTL.__Global.UpperCase( _name.ToString() ), _value.ToString() );
        HTMLLabel_ClearWord( ref _name );
        HTMLLabel_ClearWord( ref _value );
    }

    private void HTMLLabel_NextChar( int _length, ref char _char )
    {
        // Advances the position and loads the character there, or '\0' once past the end. The
        // parse loops check the index themselves, so the '\0' is never dispatched.
        FText_Index++;

        if ( FText_Index < __Global.StringFirst() + _length )
            _char = FText[ FText_Index ];
        else
            _char = '\0';
    }

    private void HTMLLabel_NextChar2( int _length, ref char _char )
    {
        // Same stepping as HTMLLabel_NextChar, used by HTMLLabel_Process2.
        FText_Index++;

        if ( FText_Index < __Global.StringFirst() + _length )
            _char = FText[ FText_Index ];
        else
            _char = '\0';
    }

    /// <summary>
    /// Saves the canvas font into FFont, then sets name, size, scale and colour from the current
    /// tag's attributes. Without an attribute, the default name, size 8, or the same colour value
    /// as BLACK is used. Failed conversions or assignments are ignored and leave the previous
    /// value.
    /// </summary>
    private void HTMLLabel_RestoreFont()
    {
        string val;
        FFont.Assign( FCanvas.Font );

        val = FAttributes.get_Values( DRAROVEL_Utils.ATTR_FONTFACE );
        if ( !__Global.IsStringEmpty( val ) ) {
            try {
                FCanvas.Font.Name = FAttributes.get_Values( DRAROVEL_Utils.ATTR_FONTNAME );
            }
            catch ( Exception ) {
                ;
            }
        }
        else {
            try {
                FCanvas.Font.Name = DRAROVEL_Utils.GIS_FONT_DEFAULT_NAME;
            }
            catch ( Exception ) {
                ;
            }
        }

        val = FAttributes.get_Values( DRAROVEL_Utils.ATTR_FONTSIZE );
        if ( !__Global.IsStringEmpty( val ) ) {
            try {
                FCanvas.Font.Size = LorlaRel.RTL.__Global.StrToInt( val );
            }
            catch ( Exception ) {
                ;
            }
        }
        else {
            try {
                FCanvas.Font.Size = 8;
            }
            catch ( Exception ) {
                ;
            }
        }

        // Scale is a percentage applied after the size; size 10 with scale 150 gives 15.
        val = FAttributes.get_Values( DRAROVEL_Utils.ATTR_FONTSCALE );
        if ( !__Global.IsStringEmpty( val ) ) {
            try {
                FCanvas.Font.Size = ( (FCanvas.Font.Size) *
                                 (LorlaRel.RTL.__Global.StrToInt( val )) ) / 100;
            }
            catch ( Exception ) {
                ;
            }
        }

        // The colour name is compared upper-cased. Names not in the list are passed to
        // HTMLLabel_DefaultColor, and an empty value gives the same colour as BLACK.
        val = LorlaRel.RTL.__Global.UpperCase( FAttributes.get_Values( DRAROVEL_Utils.ATTR_FONTCOLOR ) );
        if ( !__Global.IsStringEmpty( val ) ) {

            if ( val == "BLACK" )
                FCanvas.Font.Color = __Global.ConvertColor( 0 );
            else
            if ( val == "RED" )
                FCanvas.Font.Color = __Global.ConvertColor( 255 );
            else
            if ( val == "FUCHSIA" )
                FCanvas.Font.Color = __Global.ConvertColor( 16711935 );
            else
            if ( val == "GRAY" )
                FCanvas.Font.Color = __Global.ConvertColor( 8421504 );
            else
            if ( val == "GREEN" )
                FCanvas.Font.Color = __Global.ConvertColor( 32768 );
            else
            if ( val == "LIME" )
                FCanvas.Font.Color = __Global.ConvertColor( 65280 );
            else
            if ( val == "MAROON" )
                FCanvas.Font.Color = __Global.ConvertColor( 128 );
            else
            if ( val == "NAVY" )
                FCanvas.Font.Color = __Global.ConvertColor( 8388608 );
            else
            if ( val == "OLIVE" )
                FCanvas.Font.Color = __Global.ConvertColor( 32896 );
            else
            if ( val == "PURPLE" )
                FCanvas.Font.Color = __Global.ConvertColor( 8388736 );
            else
            if ( val == "BLUE" )
                FCanvas.Font.Color = __Global.ConvertColor( 16711680 );
            else
            if ( val == "SILVER" )
                FCanvas.Font.Color = __Global.ConvertColor( 12632256 );
            else
            if ( val == "WHITE" )
                FCanvas.Font.Color = __Global.ConvertColor( 16777215 );
            else
            if ( val == "YELLOW" )
                FCanvas.Font.Color = __Global.ConvertColor( 65535 );
            else
            if ( val == "TEAL" )
                FCanvas.Font.Color = __Global.ConvertColor( 8421376 );
            else
                FCanvas.Font.Color = __Global.ConvertColor(
                                                       HTMLLabel_DefaultColor( val )
                                                      );
        }
        else
            FCanvas.Font.Color = __Global.ConvertColor( 0 );
    }

    /// <summary>
    /// Reads three two-character pieces at offsets 1, 3 and 5 after StringFirst, so the first
    /// character is skipped. Each piece is prefixed with '$' and converted by StrToInt, and a piece
    /// that fails gives 0. For "#FF8000" the pieces are "FF", "80" and "00". The parts are combined
    /// with RGB.
    /// </summary>
    private int HTMLLabel_DefaultColor( string str )
    {
        byte r;
        byte g;
        byte b;

        try {
            r = (Byte)LorlaRel.RTL.__Global.StrToInt( "$" + LorlaRel.RTL.__Global.Copy( str, __Global.StringFirst() + 1, 2 ) );
        }
        catch ( Exception ) {
            r = 0;
        }

        try {
            g = (Byte)LorlaRel.RTL.__Global.StrToInt( "$" + LorlaRel.RTL.__Global.Copy( str, __Global.StringFirst() + 3, 2 ) );
        }
        catch ( Exception ) {
            g = 0;
        }

        try {
            b = (Byte)LorlaRel.RTL.__Global.StrToInt( "$" + LorlaRel.RTL.__Global.Copy( str, __Global.StringFirst() + 5, 2 ) );
        }
        catch ( Exception ) {
            b = 0;
        }

        return (int)LorlaRel.RTL.__Global.RGB( r, g, b );
    }

    /// <summary>
    /// Saves the current colour in FColor for the colour tag, then builds a new colour from the
    /// decimal red, green and blue attributes. Missing or invalid parts stay 0, so a lone red
    /// attribute of 200 gives RGB(200, 0, 0).
    /// </summary>
    private void HTMLLabel_SaveFont()
    {
        FColor = __Global.ConvertColor( FCanvas.Font.Color );

        string val;
        byte r, g, b;
        r = 0;
        g = 0;
        b = 0;

        val = FAttributes.get_Values( DRAROVEL_Utils.ATTR_FONTCOLORR );
        if ( !__Global.IsStringEmpty( val ) ) {
            try {
                r = (Byte)LorlaRel.RTL.__Global.StrToInt( val );
            }
            catch ( Exception ) {
                ;
            }
        }

        val = FAttributes.get_Values( DRAROVEL_Utils.ATTR_FONTCOLORG );
        if ( !__Global.IsStringEmpty( val ) ) {
            try {
                g = (Byte)LorlaRel.RTL.__Global.StrToInt( val );
            }
            catch ( Exception ) {
                ;
            }
        }

        val = FAttributes.get_Values( DRAROVEL_Utils.ATTR_FONTCOLORB );
        if ( !__Global.IsStringEmpty( val ) ) {
            try {
                b = (Byte)LorlaRel.RTL.__Global.StrToInt( val );
            }
            catch ( Exception ) {
                ;
            }
        }

        FCanvas.Font.Color = __Global.ConvertColor( (int)LorlaRel.RTL.__Global.RGB( r, g, b ) );
    }
    /// <summary>
    /// Returns the item at _idx and advances the index; null after the last item is what ends
    /// HTMLLabel_CutLines.
    /// </summary>
    private T_htmlText HTMLLabel_GetText( ref int _idx )
    {
        T_htmlText Result;
        if ( _idx < FHtmlTags.Count ) {
            Result = FHtmlTags[ _idx ] as T_htmlText;
            _idx = _idx + 1;
        }
        else
            Result = null;
        return Result;
    }

    /// <summary>
    /// Appends a new line directly below _line, or at y 0 when _line is null, and leaves _line
    /// referring to the new line. A previous line at offset 20 with height 18 places the new one at
    /// 38.
    /// </summary>
    private void HTMLLabel_NewLine( ref T_htmlLine _line )
    {
        int y;
        if ( _line != null )
            y = _line.iYOffset + _line.iHeight;
        else
            y = 0;
        _line = new T_htmlLine() ;
        _line.iYOffset = y;

        FLines.Add( _line );
    }

    private void HTMLLabel_DrawLines( bool _flag, int _idx, int l, int t, int x, int w, int color )
    {
        // Picks the T_htmlLine.Draw overload with an explicit colour when _flag is set, as for
        // shadow passes.
        if ( _flag )
            (FLines[ _idx ] as T_htmlLine).Draw( l, t, x, w, color );
        else
            (FLines[ _idx ] as T_htmlLine).Draw( l, t, x, w );
    }
    #endregion private
  }
}
