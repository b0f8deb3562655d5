/*
 * Routes SAX parsing events for an SVG document to a T_SVGParser, which holds all drawing state.
 * For a shape's start tag, the handler pushes the inherited attribute state, parses the shape and
 * pops the state again. A group pushes on its start tag and pops on its end tag, so its attributes
 * reach its children. A nesting counter skips everything inside defs, and a text flag set by a
 * text element lets Characters collect text until the end tag builds the element.
 */
using System;
using System.IO;



using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// SAX handler Class for SVG file.
    /// </summary>
    internal class T_SAXHandlerSVG : T_SaxHandler
    {
        #region Private

        /// <summary>
        /// Shared parse state; every handler dereferences it, so the constructor must receive a
        /// non-null parser.
        /// </summary>
        private T_SVGParser FSvg;

        #endregion //Private

        /// <inheritdoc/>
            public override void StartElement( ref string _strnamespaceuri,
                                              ref string _strlocalname,
                                              ref string _strqname,
                                              RTL.IVBSAXAttributes      _oattributes )
        {

            base.StartElement( ref _strnamespaceuri,
                                ref _strlocalname,
                                ref _strqname,
                                _oattributes );

            // This is a counter, so nested defs blocks end only when the outermost one closes. The
            // increment comes before the check below, so the defs element itself is skipped too.
            if ( _strlocalname == "defs" )   // Skip <defs> </defs>
            {
                FSvg.defsFlag = FSvg.defsFlag + 1;
            }
            if ( FSvg.defsFlag == 0 )
            {
                if ( _strlocalname == "svg" )  // Parse svg size
                {
                    FSvg.svgParseSvg( _oattributes );
                }
                else if ( _strlocalname == "g" )   // Push and parse attributes of shape <g>
                {
                    // The push stays in place until EndElement pops it, so child elements inherit
                    // the group's attributes.
                    FSvg.svgPushAttr();
                    FSvg.svgParseAttribs( _oattributes );
                }
                else if ( _strlocalname == "rect" )  // Rectangle <rect>
                {
                    // Each shape pushes and pops around its own parse, so its attributes do not
                    // leak into the siblings that follow.
                    FSvg.svgPushAttr();
                    FSvg.svgParseRect( _oattributes );
                    FSvg.svgPopAttr();
                }
                else if ( _strlocalname == "circle" )   // Circle <circle>
                {
                    FSvg.svgPushAttr();
                    FSvg.svgParseCircle( _oattributes );
                    FSvg.svgPopAttr();
                }
                else if ( _strlocalname == "ellipse" )   // Ellipse <ellipse>
                {
                    FSvg.svgPushAttr();
                    FSvg.svgParseEllipse( _oattributes );
                    FSvg.svgPopAttr();
                }
                else if ( _strlocalname == "line" )   // Line <line>
                {
                    FSvg.svgPushAttr();
                    FSvg.svgParseLine( _oattributes );
                    FSvg.svgPopAttr();
                }
                else if ( _strlocalname == "polyline" )   // Polyline <polyline>
                {
                    FSvg.svgPushAttr();
                    FSvg.svgParsePolyline( _oattributes );
                    FSvg.svgPopAttr();
                }
                else if ( _strlocalname == "polygon" )   // Polygon <polygon>
                {
                    FSvg.svgPushAttr();
                    FSvg.svgParsePolygon( _oattributes );
                    FSvg.svgPopAttr();
                }
                else if ( _strlocalname == "path" )     // Path <path>
                {
                    FSvg.svgPushAttr();
                    FSvg.svgParsePath( _oattributes );
                    FSvg.svgPopAttr();
                }
                else if ( _strlocalname == "text" )     // Text
                {
                    // The flag and the push stay in place until the matching end tag, where the
                    // text element is built and the state popped.
                    FSvg.textFlag = true;
                    FSvg.svgPushAttr();
                    FSvg.svgParseText( _oattributes );
                }
                else if ( _strlocalname == "text_annotation" )
                {  //Text
                    // Parsed into the current state without a push, so there is no matching pop.
                    FSvg.svgParseText( _oattributes );
                }
            }
        }

        /// <inheritdoc/>
        public override void EndElement( ref string _strnamespaceuri,
                                              ref string _strlocalname,
                                              ref string _strqname )
        {

            base.EndElement( ref _strnamespaceuri,
                                ref _strlocalname,
                                ref _strqname );

            if ( _strlocalname == "g" )   // Pop attribute for g
            {
                // Mirrors the start-tag check so pushes and pops stay paired; a group inside defs
                // was never pushed.
                if ( FSvg.defsFlag == 0 )
                {
                    FSvg.svgPopAttr();
                }
            }
            else if ( _strlocalname == "path" )   // Close path data string and create path element
            {
                // Called for every path end tag, inside or outside defs.
                FSvg.svgPathEnd();
            }
            else if ( _strlocalname == "defs" )   // Trace return of end defs and resume drawing
            {
                FSvg.defsFlag = FSvg.defsFlag - 1;
            }
            else if ( ( _strlocalname == "text" ) && FSvg.textFlag )    // Create Text
            {
                // Runs only when textFlag is set, so the end tag of a text skipped inside defs
                // builds nothing. Clearing the flag afterwards stops Characters from collecting.
                FSvg.svgPathCreate( 3 );
                FSvg.svgPopAttr();
                FSvg.textFlag = false;

            }
        }

        /// <inheritdoc/>
        public override void Characters( ref string _strchars )
        {
            base.Characters( ref _strchars );

            // Text is collected only between a text start tag and its end tag.
            if ( FSvg.textFlag )
            {
                // The trimmed, whitespace-normalized copy is used only to skip chunks made
                // entirely of whitespace, such as line breaks between tags.
                string s = LorlaRel.RTL.__Global.Trim( RemoveWhitesFast( _strchars ) );

                if ( !__Global.IsStringEmpty( s ) )
                {
                    // The raw chunk, not the trimmed copy, is converted and appended, so spacing
                    // inside the text is kept. A null buffer writes zero bytes.
                    byte[] bbuff = __Global.ConvertAnsiString( _strchars );

                    FSvg.text.WriteBuffer( bbuff, bbuff == null ? 0 : bbuff.Length );
                }
            }
        }

        /// <summary>
        /// The text with its line breaks and tabs turned into spaces.
        /// </summary>
        private static string RemoveWhitesFast( string _text )
        {
            // Null gives an empty string. Otherwise each whitespace character is replaced one for
            // one, so "a\tb\r\n" becomes "a b  " with the same length.
            if ( _text == null )
                return "";
            char[] chars = _text.ToCharArray();
            for ( int i = 0; i < chars.Length; i++ )
            {
                if ( ( chars[i] == '\r' ) || ( chars[i] == '\n' ) || ( chars[i] == '\t' ) )
                    chars[i] = ' ';
            }
            return new string( chars );
        }

    #region Constructors
        /// <summary>
        /// Constructor.
        /// <param name="_svg">parent structure T_SVGParser</param>
        /// </summary>
        public T_SAXHandlerSVG( T_SVGParser _svg )
        {
            FSvg = _svg;
        }
    #endregion //Constructors
    }
}
