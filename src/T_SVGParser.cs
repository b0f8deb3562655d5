/*
 * Reads an SVG document into a flat list of drawable elements in user units. Parse runs a SAX
 * reader over the stream with a T_SAXHandlerSVG bound to this parser, and the svg* methods are the
 * entry points it calls. Presentation attributes and the transform live in FAttr, which
 * svgPushAttr/svgPopAttr save and restore. Each shape applies its own attributes, builds subpaths
 * in FParts/FClosed through beginPart, lineTo and closePart, and hands them to svgPathCreate or
 * addElement, which transform every point by the current matrix and append a T_SVGElement to
 * Elements. A path is held until svgPathEnd, and text is collected in a stream until
 * svgPathCreate(3). When the document gives no usable size, the bounds of what was drawn are used
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// One drawable element of a parsed SVG picture, in the picture's user units (already
    /// transformed): a set of rings or lines with its fill and stroke, or a text.
    /// </summary>
    internal class T_SVGElement
    {
        /// <summary>1 line (never filled), 2 shape, 3 text.</summary>
        internal int Kind;
        /// <summary>
        /// One array per subpath with x and y interleaved (x0, y0, x1, y1, ...), already mapped
        /// through the element's matrix; every array holds at least two points.
        /// </summary>
        internal List<double[]> Parts = new List<double[]>();
        /// <summary>
        /// Parallel to Parts: Closed[i] tells whether Parts[i] ends back at its start; the closing
        /// point itself is not repeated in the array.
        /// </summary>
        internal List<bool> Closed = new List<bool>();
        internal bool Fill;
        internal Color FillColor;
        internal bool Stroke;
        internal Color StrokeColor;
        /// <summary>
        /// Already multiplied by the area scale of the element's transform, so a stroke width of 1
        /// under scale(3) is stored as 3.
        /// </summary>
        internal double StrokeWidth;
        internal string Text;
        /// <summary>
        /// For a text, X and Y are the transformed anchor point (the first x and y of the text
        /// element).
        /// </summary>
        internal double X;
        internal double Y;
        /// <summary>
        /// Font size of a text after the transform's scale, in the same units as X and Y.
        /// </summary>
        internal double FontSize;
        internal string FontFamily;
        /// <summary>
        /// Rotation of a text in radians, taken from the first column of the matrix; rotate(30)
        /// gives about 0.5236.
        /// </summary>
        internal double Angle;
    }

    /// <summary>
    /// Reader of an SVG picture for the SVG symbols. T_SAXHandlerSVG hands it the elements of
    /// the document; it keeps the inherited presentation attributes on a stack and turns every
    /// shape (rect, circle, ellipse, line, polyline, polygon, path, text) into a T_SVGElement.
    /// Curves and arcs are flattened into short lines. Gradients and patterns are painted in
    /// gray, and opacity is not applied.
    /// </summary>
    internal class T_SVGParser : DRAROVEL_Object
    {
        /// <summary>Depth of the open &lt;defs&gt; blocks; nothing is drawn inside them.</summary>
        internal int defsFlag;

        /// <summary>True inside &lt;text&gt;: the character data is collected in text.</summary>
        internal bool textFlag;

        /// <summary>Character data of the open &lt;text&gt; element (ANSI bytes).</summary>
        internal DRAROVEL_MemoryStream text;

        /// <summary>Left edge of the picture (viewBox) in user units.</summary>
        internal double OriginX;

        /// <summary>Top edge of the picture (viewBox) in user units.</summary>
        internal double OriginY;

        /// <summary>Width of the picture in user units.</summary>
        internal double Width;

        /// <summary>Height of the picture in user units.</summary>
        internal double Height;

        /// <summary>Elements in drawing order.</summary>
        internal List<T_SVGElement> Elements = new List<T_SVGElement>();

        /// <summary>
        /// Inherited presentation state of one element. Defaults follow SVG: filled in black, no
        /// stroke, stroke width 1, font size 16, identity matrix.
        /// </summary>
        private class T_svgAttr
        {
            internal bool Fill = true;
            internal Color FillColor = Color.Black;
            internal bool Stroke = false;
            internal Color StrokeColor = Color.Black;
            internal double StrokeWidth = 1;
            internal bool Hidden = false;
            internal double FontSize = 16;
            internal string FontFamily = "Arial";
            // affine matrix a b c d e f: x' = a x + c y + e, y' = b x + d y + f
            internal double[] M = new double[] { 1, 0, 0, 1, 0, 0 };

            /// <summary>
            /// MemberwiseClone shares the matrix array, so M is cloned to give the copy its own
            /// array; the Color fields are structs and the strings are immutable, so they need no
            /// copy.
            /// </summary>
            internal T_svgAttr Copy()
            {
                T_svgAttr a = (T_svgAttr)MemberwiseClone();
                a.M = (double[])M.Clone();
                return a;
            }
        }

        /// <summary>
        /// Saved states of the enclosing elements; FAttr is the state being edited for the element
        /// now open.
        /// </summary>
        private Stack<T_svgAttr> FStack = new Stack<T_svgAttr>();
        private T_svgAttr FAttr = new T_svgAttr();

        // geometry being built: subpaths and whether each one is closed
        private List<List<double>> FParts = new List<List<double>>();
        /// <summary>
        /// Same length as FParts; beginPart adds an entry and closePart sets the last one.
        /// </summary>
        private List<bool> FClosed = new List<bool>();

        // a <path> waits for its end tag with its own attributes
        private T_svgAttr FPathAttr;
        /// <summary>
        /// Not null only between svgParsePath and svgPathEnd; svgPathEnd uses this null check to
        /// tell whether a path is pending.
        /// </summary>
        private List<List<double>> FPathParts;
        private List<bool> FPathClosed;

        /// <summary>
        /// Position of the open text in the text's own coordinates; the matrix is applied only when
        /// the element is made.
        /// </summary>
        private double FTextX;
        private double FTextY;

        /// <summary>
        /// Segments per cubic or quadratic curve and per quarter turn of an arc; a full ellipse
        /// gets 4 × 16 = 64 points.
        /// </summary>
        private const int CURVE_STEPS = 16;

        public T_SVGParser() : base()
        {
            text = new DRAROVEL_MemoryStream();
        }

        /// <summary>
        /// Frees the text stream; the element lists are plain managed lists and need no release.
        /// </summary>
        protected override void doDestroy()
        {
            object obj = text;
            __Global.FreeObject( ref obj );
            text = null;
            base.doDestroy();
        }

        /// <summary>
        /// Read a whole SVG document.
        /// </summary>
        internal void Parse( Stream _stream )
        {
            // The handler receives this parser and drives the svg* methods while the SAX reader
            // walks the stream.
            T_SAX sax = new T_SAX( new T_SAXHandlerSVG( this ) );
            try
            {
                sax.Parse( _stream );
            }
            finally
            {
                // Disposed in finally, so the reader is released even when the document fails to
                // parse; the exception still reaches the caller, and the size fallback then does
                // not run.
                sax.Dispose();
            }
            // a picture without a size takes the bounds of what it draws
            if ( ( Width <= 0 ) || ( Height <= 0 ) )
                sizeFromElements();
        }

        #region attributes

        /// <summary>
        /// Saves the current state and goes on with a copy, so whatever the next element sets
        /// disappears at the matching svgPopAttr; each push needs one pop.
        /// </summary>
        internal void svgPushAttr()
        {
            FStack.Push( FAttr );
            FAttr = FAttr.Copy();
        }

        /// <summary>
        /// With an empty stack the current state is kept, so an unmatched pop does not throw.
        /// </summary>
        internal void svgPopAttr()
        {
            if ( FStack.Count > 0 )
                FAttr = FStack.Pop();
        }

        /// <summary>
        /// Sets the picture frame from the root element, then applies the root's own presentation
        /// attributes and transform.
        /// </summary>
        internal void svgParseSvg( IVBSAXAttributes _attrs )
        {
            string vb = value( _attrs, "viewBox" );
            double w = length( value( _attrs, "width" ), 0 );
            double h = length( value( _attrs, "height" ), 0 );
            double[] v = numbers( vb );
            // The viewBox wins when it has exactly four numbers and a positive size: "0 0 100 50"
            // gives origin (0,0), size 100 × 50. Otherwise width and height are used with origin
            // 0, and a percentage or missing size leaves 0, which makes Parse fall back to the
            // drawn bounds.
            if ( v.Length == 4 && v[2] > 0 && v[3] > 0 )
            {
                OriginX = v[0];
                OriginY = v[1];
                Width = v[2];
                Height = v[3];
            }
            else
            {
                OriginX = 0;
                OriginY = 0;
                Width = w;
                Height = h;
            }
            svgParseAttribs( _attrs );
        }

        /// <summary>
        /// Presentation attributes (also inside a style attribute) and the transform.
        /// </summary>
        internal void svgParseAttribs( IVBSAXAttributes _attrs )
        {
            // Attributes are applied in the order the reader reports them, so a later attribute of
            // the same name overrides an earlier one.
            for ( int i = 0; i < _attrs.Length(); i++ )
            {
                string name = _attrs.GetLocalName( i );
                // Falls back to the qualified name when the reader reports no local name.
                if ( string.IsNullOrEmpty( name ) )
                    name = _attrs.GetQName( i );
                string val = _attrs.GetValue( i );
                // A style value is split at ';' and each declaration at its first ':', so
                // "fill:red; stroke:none" gives two calls to setAttribute; a declaration without a
                // name before the colon is dropped. A transform is composed after the inherited
                // matrix, so the element's points go through its own transform first and then its
                // parents'.
                if ( name == "style" )
                {
                    foreach ( string decl in val.Split( ';' ) )
                    {
                        int k = decl.IndexOf( ':' );
                        if ( k > 0 )
                            setAttribute( decl.Substring( 0, k ).Trim(), decl.Substring( k + 1 ).Trim() );
                    }
                }
                else if ( name == "transform" )
                    FAttr.M = multiply( FAttr.M, parseTransform( val ) );
                else
                    setAttribute( name, val );
            }
        }

        /// <summary>
        /// Names other than the ones listed are ignored; a value that cannot be read keeps the
        /// inherited setting.
        /// </summary>
        private void setAttribute( string _name, string _value )
        {
            switch ( _name )
            {
                case "fill":
                    paint( _value, ref FAttr.Fill, ref FAttr.FillColor );
                    break;
                case "stroke":
                    paint( _value, ref FAttr.Stroke, ref FAttr.StrokeColor );
                    break;
                case "stroke-width":
                    // A percentage or a value that cannot be parsed keeps the current width
                    // (length returns the default it is given).
                    FAttr.StrokeWidth = length( _value, FAttr.StrokeWidth );
                    break;
                case "display":
                    // display and visibility both write Hidden, so the one read last decides:
                    // display="none" followed by visibility="visible" leaves the element shown.
                    FAttr.Hidden = _value.Trim() == "none";
                    break;
                case "visibility":
                    FAttr.Hidden = ( _value.Trim() == "hidden" ) || ( _value.Trim() == "collapse" );
                    break;
                case "font-size":
                    FAttr.FontSize = length( _value, FAttr.FontSize );
                    break;
                case "font-family":
                    // Only the first family of the list is used, without quotes: "'Times New
                    // Roman', serif" gives Times New Roman. An empty name keeps the inherited
                    // font.
                    string f = _value.Split( ',' )[0].Trim().Trim( '\'', '"' );
                    if ( f.Length > 0 )
                        FAttr.FontFamily = f;
                    break;
            }
        }

        // "none", a colour, or a paint server (gradient/pattern, drawn in gray)
        private static void paint( string _value, ref bool _on, ref Color _color )
        {
            // Empty, "inherit" and "currentColor" leave the inherited paint as it is.
            string v = _value.Trim();
            if ( ( v.Length == 0 ) || ( v == "inherit" ) || ( v == "currentColor" ) )
                return;
            // "none" switches the paint off but keeps its colour, so a child that sets only the
            // colour switches it on again.
            if ( v == "none" )
            {
                _on = false;
                return;
            }
            // A reference to a gradient or pattern is painted solid gray.
            if ( v.StartsWith( "url(", StringComparison.Ordinal ) )
            {
                _on = true;
                _color = Color.Gray;
                return;
            }
            Color c;
            // A colour that cannot be read leaves both the switch and the colour unchanged.
            if ( parseColor( v, out c ) )
            {
                _on = true;
                _color = c;
            }
        }

        /// <summary>
        /// Returns false, with black in _color, when the text is not a colour; a failure inside the
        /// parsing is caught and also gives false.
        /// </summary>
        private static bool parseColor( string _value, out Color _color )
        {
            _color = Color.Black;
            string v = _value.Trim();
            try
            {
                if ( v.StartsWith( "rgb(", StringComparison.OrdinalIgnoreCase ) )
                {
                    // Reads the functional form: "rgb(255, 50%, 0)" gives 255, 127.5 rounded to
                    // even 128, and 0. Each channel is clamped to 0..255, and components after the
                    // third are ignored.
                    string[] p = v.Substring( 4 ).TrimEnd( ')', ' ' ).Split( ',' );
                    if ( p.Length < 3 )
                        return false;
                    int[] c = new int[3];
                    for ( int i = 0; i < 3; i++ )
                    {
                        string s = p[i].Trim();
                        // A percentage is scaled to 255; a component that is not a number reads as
                        // 0.
                        double d = s.EndsWith( "%" ) ? number( s.TrimEnd( '%' ) ) * 255 / 100 : number( s );
                        c[i] = Math.Max( 0, Math.Min( 255, (int)Math.Round( d ) ) );
                    }
                    _color = Color.FromArgb( c[0], c[1], c[2] );
                    return true;
                }
                // The three-digit form is expanded by doubling each digit: "#f80" becomes
                // "#ff8800".
                if ( ( v.Length == 4 ) && ( v[0] == '#' ) )
                    v = "#" + v[1] + v[1] + v[2] + v[2] + v[3] + v[3];
                // ColorTranslator reads #rrggbb and named colours; alpha is forced to 255 because
                // opacity is not applied.
                Color col = ColorTranslator.FromHtml( v );
                _color = Color.FromArgb( 255, col.R, col.G, col.B );
                return true;
            }
            catch ( Exception )
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a list of transform functions and composes them left to right, so "translate(10)
        /// scale(2)" scales first and then translates. Unknown names and wrong argument counts are
        /// skipped, and parsing stops at the first '(' or ')' that is missing.
        /// </summary>
        private static double[] parseTransform( string _value )
        {
            double[] m = new double[] { 1, 0, 0, 1, 0, 0 };
            int i = 0;
            while ( i < _value.Length )
            {
                int open = _value.IndexOf( '(', i );
                if ( open < 0 )
                    break;
                int close = _value.IndexOf( ')', open );
                if ( close < 0 )
                    break;
                // The name is the text between the previous ')' and this '(', with separating
                // commas and spaces removed.
                string name = _value.Substring( i, open - i ).Trim().Trim( ',' ).Trim();
                double[] a = numbers( _value.Substring( open + 1, close - open - 1 ) );
                double[] t = null;
                switch ( name )
                {
                    case "matrix":
                        // matrix needs exactly six numbers, which are taken as a b c d e f.
                        if ( a.Length == 6 )
                            t = a;
                        break;
                    case "translate":
                        if ( a.Length >= 1 )
                            t = new double[] { 1, 0, 0, 1, a[0], a.Length > 1 ? a[1] : 0 };
                        break;
                    case "scale":
                        if ( a.Length >= 1 )
                            t = new double[] { a[0], 0, 0, a.Length > 1 ? a[1] : a[0], 0, 0 };
                        break;
                    case "rotate":
                        if ( a.Length >= 1 )
                        {
                            double r = a[0] * Math.PI / 180;
                            double cs = Math.Cos( r );
                            double sn = Math.Sin( r );
                            t = new double[] { cs, sn, -sn, cs, 0, 0 };
                            // With a centre the rotation is translate(c) · rotate · translate(−c):
                            // rotate(90 10 0) keeps the point (10,0) in place.
                            if ( a.Length >= 3 )
                                t = multiply( multiply( new double[] { 1, 0, 0, 1, a[1], a[2] }, t ),
                                              new double[] { 1, 0, 0, 1, -a[1], -a[2] } );
                        }
                        break;
                    case "skewX":
                        if ( a.Length >= 1 )
                            t = new double[] { 1, 0, Math.Tan( a[0] * Math.PI / 180 ), 1, 0, 0 };
                        break;
                    case "skewY":
                        if ( a.Length >= 1 )
                            t = new double[] { 1, Math.Tan( a[0] * Math.PI / 180 ), 0, 1, 0, 0 };
                        break;
                }
                // Each accepted function is multiplied on the right, so it acts on the points
                // before the functions to its left.
                if ( t != null )
                    m = multiply( m, t );
                i = close + 1;
            }
            return m;
        }

        // _a applied after _b (the transform of a parent then of a child)
        private static double[] multiply( double[] _a, double[] _b )
        {
            // Matrix product as used by the a b c d e f layout. Example: _a = translate(5,0), _b =
            // scale(2) gives {2,0,0,2,5,0}, which maps (1,0) to (7,0): scaled first, then moved.
            return new double[] {
                _a[0] * _b[0] + _a[2] * _b[1],
                _a[1] * _b[0] + _a[3] * _b[1],
                _a[0] * _b[2] + _a[2] * _b[3],
                _a[1] * _b[2] + _a[3] * _b[3],
                _a[0] * _b[4] + _a[2] * _b[5] + _a[4],
                _a[1] * _b[4] + _a[3] * _b[5] + _a[5]
            };
        }

        #endregion

        #region shapes

        /// <summary>
        /// Attributes are applied first so that the matrix and the paint are current when
        /// svgPathCreate builds the element.
        /// </summary>
        internal void svgParseRect( IVBSAXAttributes _attrs )
        {
            svgParseAttribs( _attrs );
            double x = length( value( _attrs, "x" ), 0 );
            double y = length( value( _attrs, "y" ), 0 );
            double w = length( value( _attrs, "width" ), 0 );
            double h = length( value( _attrs, "height" ), 0 );
            // A rectangle with no positive width and height builds no geometry and adds no
            // element.
            if ( ( w <= 0 ) || ( h <= 0 ) )
                return;
            beginPart( x, y );
            lineTo( x + w, y );
            lineTo( x + w, y + h );
            lineTo( x, y + h );
            closePart();
            svgPathCreate( 2 );
        }

        internal void svgParseCircle( IVBSAXAttributes _attrs )
        {
            svgParseAttribs( _attrs );
            double r = length( value( _attrs, "r" ), 0 );
            // A circle is an ellipse with equal radii; the centre defaults to (0,0).
            ellipse( length( value( _attrs, "cx" ), 0 ), length( value( _attrs, "cy" ), 0 ), r, r );
        }

        internal void svgParseEllipse( IVBSAXAttributes _attrs )
        {
            svgParseAttribs( _attrs );
            ellipse( length( value( _attrs, "cx" ), 0 ), length( value( _attrs, "cy" ), 0 ),
                     length( value( _attrs, "rx" ), 0 ), length( value( _attrs, "ry" ), 0 ) );
        }

        /// <summary>
        /// Builds a closed ring of 64 points starting at angle 0, (cx + rx, cy), going toward +y; a
        /// radius that is zero or negative gives nothing.
        /// </summary>
        private void ellipse( double _cx, double _cy, double _rx, double _ry )
        {
            if ( ( _rx <= 0 ) || ( _ry <= 0 ) )
                return;
            // The last point is left out because closePart marks the ring closed instead of
            // repeating its start.
            int steps = 4 * CURVE_STEPS;
            beginPart( _cx + _rx, _cy );
            for ( int i = 1; i < steps; i++ )
            {
                double a = 2 * Math.PI * i / steps;
                lineTo( _cx + _rx * Math.Cos( a ), _cy + _ry * Math.Sin( a ) );
            }
            closePart();
            svgPathCreate( 2 );
        }

        /// <summary>
        /// Kind 1 is never filled, so a line only becomes an element when a stroke is on; missing
        /// coordinates read as 0.
        /// </summary>
        internal void svgParseLine( IVBSAXAttributes _attrs )
        {
            svgParseAttribs( _attrs );
            beginPart( length( value( _attrs, "x1" ), 0 ), length( value( _attrs, "y1" ), 0 ) );
            lineTo( length( value( _attrs, "x2" ), 0 ), length( value( _attrs, "y2" ), 0 ) );
            svgPathCreate( 1 );
        }

        /// <summary>
        /// A polyline stays open but is made with kind 2, so it is filled when fill is on.
        /// </summary>
        internal void svgParsePolyline( IVBSAXAttributes _attrs )
        {
            svgParseAttribs( _attrs );
            if ( pointList( value( _attrs, "points" ) ) )
                svgPathCreate( 2 );
        }

        /// <summary>
        /// Same points as a polyline, marked closed.
        /// </summary>
        internal void svgParsePolygon( IVBSAXAttributes _attrs )
        {
            svgParseAttribs( _attrs );
            if ( pointList( value( _attrs, "points" ) ) )
            {
                closePart();
                svgPathCreate( 2 );
            }
        }

        /// <summary>
        /// Needs at least two points, that is four numbers; with fewer it builds nothing and
        /// returns false. An odd trailing number is ignored: "10,10 20,20 30" gives two points.
        /// </summary>
        private bool pointList( string _points )
        {
            double[] v = numbers( _points );
            if ( v.Length < 4 )
                return false;
            beginPart( v[0], v[1] );
            // Points after the first extend the same subpath.
            for ( int i = 2; i + 1 < v.Length; i += 2 )
                lineTo( v[i], v[i + 1] );
            return true;
        }

        /// <summary>
        /// The path data is read now, with the path's own attributes; the element is made at
        /// &lt;/path&gt; (svgPathEnd).
        /// </summary>
        internal void svgParsePath( IVBSAXAttributes _attrs )
        {
            // The path geometry is built now, then moved into the pending fields and replaced by
            // empty lists, so shapes read before svgPathEnd start from empty lists.
            svgParseAttribs( _attrs );
            parsePathData( value( _attrs, "d" ) );
            // A copy, so changes made to FAttr before the end tag (such as a pop) do not alter the
            // path's paint or matrix.
            FPathAttr = FAttr.Copy();
            FPathParts = FParts;
            FPathClosed = FClosed;
            FParts = new List<List<double>>();
            FClosed = new List<bool>();
        }

        /// <summary>
        /// Makes the pending path as a kind 2 element; with nothing pending the call does nothing.
        /// </summary>
        internal void svgPathEnd()
        {
            if ( FPathParts == null )
                return;
            addElement( 2, FPathAttr, FPathParts, FPathClosed );
            FPathParts = null;
            FPathClosed = null;
            FPathAttr = null;
        }

        /// <summary>
        /// Only the first x and y are used when the attribute lists several; the text collected
        /// before is discarded.
        /// </summary>
        internal void svgParseText( IVBSAXAttributes _attrs )
        {
            svgParseAttribs( _attrs );
            // numbers returns an empty array for a missing attribute, which makes the position 0.
            double[] x = numbers( value( _attrs, "x" ) );
            double[] y = numbers( value( _attrs, "y" ) );
            FTextX = x.Length > 0 ? x[0] : 0;
            FTextY = y.Length > 0 ? y[0] : 0;
            text.Clear();
        }

        /// <summary>
        /// Make an element of the geometry built so far (kind 1 line, 2 shape) or, for kind 3,
        /// of the collected text, with the current attributes.
        /// </summary>
        internal void svgPathCreate( int _kind )
        {
            // Text ends here: the collected bytes are read from the start, the buffer is emptied
            // for the next text, and the string is trimmed.
            if ( _kind == 3 )
            {
                text.Position = 0;
                byte[] buf = new byte[ (int)text.Length ];
                text.Read( buf, 0, buf.Length );
                text.Clear();
                // Empty text, a hidden text or a text with fill none adds no element; the stroke
                // is not used for text.
                string s = __Global.ConvertAnsiString( buf ).Trim();
                if ( ( s.Length == 0 ) || FAttr.Hidden || !FAttr.Fill )
                    return;
                T_SVGElement e = new T_SVGElement();
                e.Kind = 3;
                e.Text = s;
                double[] m = FAttr.M;
                // Only the anchor is transformed; the glyphs are placed later from X, Y, FontSize
                // and Angle.
                e.X = m[0] * FTextX + m[2] * FTextY + m[4];
                e.Y = m[1] * FTextX + m[3] * FTextY + m[5];
                e.FontSize = FAttr.FontSize * scaleOf( m );
                e.FontFamily = FAttr.FontFamily;
                e.FillColor = FAttr.FillColor;
                e.Fill = true;
                // Rotation is taken from the first column of the matrix alone; the scale is
                // carried by FontSize.
                e.Angle = Math.Atan2( m[1], m[0] );
                Elements.Add( e );
                return;
            }
            // The built geometry is discarded after the call whether or not an element was made,
            // so the next shape starts empty.
            addElement( _kind, FAttr, FParts, FClosed );
            FParts = new List<List<double>>();
            FClosed = new List<bool>();
        }

        /// <summary>
        /// Makes one element from the given subparts with the given attributes. Nothing is added
        /// when the attributes are hidden, when there are no parts, when neither fill nor stroke
        /// applies, or when no part keeps at least two points.
        /// </summary>
        private void addElement( int _kind, T_svgAttr _attr, List<List<double>> _parts, List<bool> _closed )
        {
            if ( _attr.Hidden || ( _parts.Count == 0 ) )
                return;
            // Kind 1 (a line) is never filled, whatever the fill attribute says.
            bool fill = ( _kind != 1 ) && _attr.Fill;
            if ( !fill && !_attr.Stroke )
                return;

            T_SVGElement e = new T_SVGElement();
            e.Kind = _kind;
            e.Fill = fill;
            e.FillColor = _attr.FillColor;
            e.Stroke = _attr.Stroke;
            e.StrokeColor = _attr.StrokeColor;
            e.StrokeWidth = _attr.StrokeWidth * scaleOf( _attr.M );
            double[] m = _attr.M;
            for ( int i = 0; i < _parts.Count; i++ )
            {
                List<double> p = _parts[i];
                // A part with a single point has nothing to draw and is dropped together with its
                // closed flag.
                if ( p.Count < 4 )
                    continue;
                double[] t = new double[ p.Count ];
                for ( int j = 0; j + 1 < p.Count; j += 2 )
                {
                    t[j]     = m[0] * p[j] + m[2] * p[j + 1] + m[4];
                    t[j + 1] = m[1] * p[j] + m[3] * p[j + 1] + m[5];
                }
                e.Parts.Add( t );
                e.Closed.Add( _closed[i] );
            }
            if ( e.Parts.Count > 0 )
                Elements.Add( e );
        }

        // lengths grow with the transform by the square root of its area factor
        private static double scaleOf( double[] _m )
        {
            // Square root of the absolute determinant: scale(2,8) gives sqrt(16) = 4, and any
            // rotation gives 1.
            return Math.Sqrt( Math.Abs( _m[0] * _m[3] - _m[1] * _m[2] ) );
        }

        /// <summary>
        /// Starts a new open subpath at the point; the previous subpath is kept as it is.
        /// </summary>
        private void beginPart( double _x, double _y )
        {
            FParts.Add( new List<double> { _x, _y } );
            FClosed.Add( false );
        }

        /// <summary>
        /// With no subpath yet the point starts one, so path data without a leading moveto still
        /// builds geometry.
        /// </summary>
        private void lineTo( double _x, double _y )
        {
            if ( FParts.Count == 0 )
                beginPart( _x, _y );
            else
            {
                FParts[ FParts.Count - 1 ].Add( _x );
                FParts[ FParts.Count - 1 ].Add( _y );
            }
        }

        /// <summary>
        /// Only the flag is set; with no subpath there is nothing to close.
        /// </summary>
        private void closePart()
        {
            if ( FClosed.Count > 0 )
                FClosed[ FClosed.Count - 1 ] = true;
        }

        #endregion

        #region path data

        /// <summary>
        /// Reads path data one command at a time. A number without a new command letter repeats the
        /// last command, and a moveto turns into a lineto for its extra pairs. cx/cy is the current
        /// point, sx/sy the start that Z returns to, and qx/qy the last control point used to
        /// mirror S and T.
        /// </summary>
        private void parsePathData( string _d )
        {
            if ( string.IsNullOrEmpty( _d ) )
                return;
            int pos = 0;
            char cmd = ' ';
            double cx = 0, cy = 0;      // current point
            double sx = 0, sy = 0;      // start of the subpath
            double qx = 0, qy = 0;      // last control point (for S and T)
            char last = ' ';

            while ( true )
            {
                skipSeparators( _d, ref pos );
                if ( pos >= _d.Length )
                    break;
                // 'e' and 'E' are not taken as commands so they can only start an exponent; a
                // number before any command letter ends the parsing.
                char c = _d[pos];
                if ( char.IsLetter( c ) && ( c != 'e' ) && ( c != 'E' ) )
                {
                    cmd = c;
                    pos++;
                    // Z reads no numbers: it closes the subpath and moves the current point back
                    // to its start.
                    if ( ( cmd == 'Z' ) || ( cmd == 'z' ) )
                    {
                        closePart();
                        cx = sx;
                        cy = sy;
                        last = cmd;
                        continue;
                    }
                }
                else if ( cmd == ' ' )
                    break;

                // A lowercase command adds its coordinates to the current point; uppercase uses
                // them as they are.
                bool rel = char.IsLower( cmd );
                double ox = rel ? cx : 0;
                double oy = rel ? cy : 0;
                double x, y, x1, y1, x2, y2;
                switch ( char.ToUpper( cmd ) )
                {
                    // Every M starts a new subpath and sets the point Z returns to.
                    case 'M':
                        x = ox + next( _d, ref pos );
                        y = oy + next( _d, ref pos );
                        beginPart( x, y );
                        cx = sx = x;
                        cy = sy = y;
                        // further pairs are lines
                        cmd = rel ? 'l' : 'L';
                        break;
                    case 'L':
                        cx = ox + next( _d, ref pos );
                        cy = oy + next( _d, ref pos );
                        lineTo( cx, cy );
                        break;
                    // H keeps y, and V below keeps x.
                    case 'H':
                        cx = ox + next( _d, ref pos );
                        lineTo( cx, cy );
                        break;
                    case 'V':
                        cy = oy + next( _d, ref pos );
                        lineTo( cx, cy );
                        break;
                    // The second control point is remembered so that a following S can mirror it.
                    case 'C':
                        x1 = ox + next( _d, ref pos ); y1 = oy + next( _d, ref pos );
                        x2 = ox + next( _d, ref pos ); y2 = oy + next( _d, ref pos );
                        x = ox + next( _d, ref pos );  y = oy + next( _d, ref pos );
                        cubic( cx, cy, x1, y1, x2, y2, x, y );
                        qx = x2; qy = y2; cx = x; cy = y;
                        break;
                    // Example: after a C that ends at (10,0) with second control point (8,2), the
                    // first control point of S is (12,−2). After any other command it is the
                    // current point.
                    case 'S':
                        // the first control point mirrors the previous one
                        if ( "CcSs".IndexOf( last ) >= 0 ) { x1 = 2 * cx - qx; y1 = 2 * cy - qy; }
                        else { x1 = cx; y1 = cy; }
                        x2 = ox + next( _d, ref pos ); y2 = oy + next( _d, ref pos );
                        x = ox + next( _d, ref pos );  y = oy + next( _d, ref pos );
                        cubic( cx, cy, x1, y1, x2, y2, x, y );
                        qx = x2; qy = y2; cx = x; cy = y;
                        break;
                    // The control point is remembered so that a following T can mirror it.
                    case 'Q':
                        x1 = ox + next( _d, ref pos ); y1 = oy + next( _d, ref pos );
                        x = ox + next( _d, ref pos );  y = oy + next( _d, ref pos );
                        quadratic( cx, cy, x1, y1, x, y );
                        qx = x1; qy = y1; cx = x; cy = y;
                        break;
                    // Mirrors the previous quadratic control point in the same way; after any
                    // other command the curve starts with its control at the current point.
                    case 'T':
                        if ( "QqTt".IndexOf( last ) >= 0 ) { x1 = 2 * cx - qx; y1 = 2 * cy - qy; }
                        else { x1 = cx; y1 = cy; }
                        x = ox + next( _d, ref pos ); y = oy + next( _d, ref pos );
                        quadratic( cx, cy, x1, y1, x, y );
                        qx = x1; qy = y1; cx = x; cy = y;
                        break;
                    // Radii, rotation and the two flags are absolute; only the end point is
                    // relative for 'a'. A flag is true when it is not 0.
                    case 'A':
                        double rx = next( _d, ref pos );
                        double ry = next( _d, ref pos );
                        double rot = next( _d, ref pos );
                        bool large = next( _d, ref pos ) != 0;
                        bool sweep = next( _d, ref pos ) != 0;
                        x = ox + next( _d, ref pos );
                        y = oy + next( _d, ref pos );
                        arc( cx, cy, rx, ry, rot, large, sweep, x, y );
                        cx = x; cy = y;
                        break;
                    default:
                        // unknown command: the rest of the data is ignored
                        return;
                }
                // After M this stores 'L' or 'l', so an S or T directly after a moveto does not
                // mirror.
                last = cmd;
            }
        }

        /// <summary>
        /// The start point is already the current point, so t runs from 1/16 to 1 and appends 16
        /// points on the Bézier curve.
        /// </summary>
        private void cubic( double _x0, double _y0, double _x1, double _y1, double _x2, double _y2, double _x3, double _y3 )
        {
            for ( int i = 1; i <= CURVE_STEPS; i++ )
            {
                double t = (double)i / CURVE_STEPS;
                double u = 1 - t;
                lineTo( u * u * u * _x0 + 3 * u * u * t * _x1 + 3 * u * t * t * _x2 + t * t * t * _x3,
                        u * u * u * _y0 + 3 * u * u * t * _y1 + 3 * u * t * t * _y2 + t * t * t * _y3 );
            }
        }

        private void quadratic( double _x0, double _y0, double _x1, double _y1, double _x2, double _y2 )
        {
            for ( int i = 1; i <= CURVE_STEPS; i++ )
            {
                double t = (double)i / CURVE_STEPS;
                double u = 1 - t;
                lineTo( u * u * _x0 + 2 * u * t * _x1 + t * t * _x2,
                        u * u * _y0 + 2 * u * t * _y1 + t * t * _y2 );
            }
        }

        // Elliptical arc from the current point (SVG 1.1, F.6.5: endpoint to centre form).
        private void arc( double _x1, double _y1, double _rx, double _ry, double _rot,
                          bool _large, bool _sweep, double _x2, double _y2 )
        {
            // Negative radii count as positive; a zero radius or an arc that ends where it starts
            // becomes a straight line to the end point.
            _rx = Math.Abs( _rx );
            _ry = Math.Abs( _ry );
            if ( ( _rx == 0 ) || ( _ry == 0 ) || ( ( _x1 == _x2 ) && ( _y1 == _y2 ) ) )
            {
                lineTo( _x2, _y2 );
                return;
            }
            double phi = _rot * Math.PI / 180;
            double cs = Math.Cos( phi ), sn = Math.Sin( phi );
            // Half the chord, rotated into the ellipse's own axes.
            double dx = ( _x1 - _x2 ) / 2, dy = ( _y1 - _y2 ) / 2;
            double x1p = cs * dx + sn * dy;
            double y1p = -sn * dx + cs * dy;
            // radii too small are scaled up to just reach
            double l = x1p * x1p / ( _rx * _rx ) + y1p * y1p / ( _ry * _ry );
            // Radii too small to span the chord are scaled up. Example: radius 1 from (0,0) to
            // (4,0) gives x1p = −2 and l = 4, so both radii become 2, a half circle.
            if ( l > 1 )
            {
                _rx *= Math.Sqrt( l );
                _ry *= Math.Sqrt( l );
            }
            double num = _rx * _rx * _ry * _ry - _rx * _rx * y1p * y1p - _ry * _ry * x1p * x1p;
            double den = _rx * _rx * y1p * y1p + _ry * _ry * x1p * x1p;
            // Math.Max keeps rounding from giving the square root a negative number when the radii
            // have just been scaled to fit.
            double k = Math.Sqrt( Math.Max( 0, num / den ) );
            // Of the two possible centres, this sign picks the one matching the large-arc and
            // sweep flags.
            if ( _large == _sweep )
                k = -k;
            double cxp = k * _rx * y1p / _ry;
            double cyp = -k * _ry * x1p / _rx;
            double cx = cs * cxp - sn * cyp + ( _x1 + _x2 ) / 2;
            double cy = sn * cxp + cs * cyp + ( _y1 + _y2 ) / 2;

            double a1 = Math.Atan2( ( y1p - cyp ) / _ry, ( x1p - cxp ) / _rx );
            double a2 = Math.Atan2( ( -y1p - cyp ) / _ry, ( -x1p - cxp ) / _rx );
            double da = a2 - a1;
            // With sweep the angle grows, otherwise it shrinks; adding or removing a full turn
            // gives the span the right direction.
            if ( _sweep && ( da < 0 ) )
                da += 2 * Math.PI;
            else if ( !_sweep && ( da > 0 ) )
                da -= 2 * Math.PI;

            // 16 segments per quarter turn, at least 2: a half circle gets 32.
            int steps = Math.Max( 2, (int)Math.Ceiling( Math.Abs( da ) / ( Math.PI / 2 ) * CURVE_STEPS ) );
            for ( int i = 1; i <= steps; i++ )
            {
                double a = a1 + da * i / steps;
                double ex = _rx * Math.Cos( a ), ey = _ry * Math.Sin( a );
                // Points are rotated back and moved to the centre; the last one falls on the arc's
                // end point.
                lineTo( cs * ex - sn * ey + cx, sn * ex + cs * ey + cy );
            }
        }

        /// <summary>
        /// Whitespace and commas both separate numbers.
        /// </summary>
        private static void skipSeparators( string _s, ref int _pos )
        {
            while ( ( _pos < _s.Length ) && ( char.IsWhiteSpace( _s[_pos] ) || ( _s[_pos] == ',' ) ) )
                _pos++;
        }

        // next number of path data; a flag of an arc may be written without a separator
        private static double next( string _s, ref int _pos )
        {
            // Reads an optional sign, digits with at most one dot, and an exponent with its own
            // sign. A number ends where the next sign or second dot starts: "1.5.5" reads 1.5 then
            // .5, "-1-2" reads −1 then −2, and "1e3" reads 1000.
            skipSeparators( _s, ref _pos );
            int start = _pos;
            if ( ( _pos < _s.Length ) && ( ( _s[_pos] == '+' ) || ( _s[_pos] == '-' ) ) )
                _pos++;
            bool dot = false, exp = false;
            while ( _pos < _s.Length )
            {
                char c = _s[_pos];
                if ( char.IsDigit( c ) )
                    _pos++;
                else if ( ( c == '.' ) && !dot && !exp )
                {
                    dot = true;
                    _pos++;
                }
                else if ( ( ( c == 'e' ) || ( c == 'E' ) ) && !exp && ( _pos > start ) )
                {
                    // An exponent is accepted only after some character of the number, and its
                    // sign is read with it.
                    exp = true;
                    _pos++;
                    if ( ( _pos < _s.Length ) && ( ( _s[_pos] == '+' ) || ( _s[_pos] == '-' ) ) )
                        _pos++;
                }
                else
                    break;
            }
            // Nothing readable moves the position to the end, so both the path loop and numbers
            // stop after returning 0.
            if ( _pos == start )
            {
                // not a number: the data is broken, stop reading it
                _pos = _s.Length;
                return 0;
            }
            return number( _s.Substring( start, _pos - start ) );
        }

        #endregion

        #region values

        /// <summary>
        /// Finds an attribute by local name, or by qualified name when there is none; a missing
        /// attribute and a null value both give an empty string, never null.
        /// </summary>
        private static string value( IVBSAXAttributes _attrs, string _name )
        {
            for ( int i = 0; i < _attrs.Length(); i++ )
            {
                string name = _attrs.GetLocalName( i );
                if ( string.IsNullOrEmpty( name ) )
                    name = _attrs.GetQName( i );
                if ( name == _name )
                    return _attrs.GetValue( i ) ?? "";
            }
            return "";
        }

        /// <summary>
        /// Uses the invariant culture so a dot is always the decimal mark; text that is not a
        /// number gives 0.
        /// </summary>
        private static double number( string _s )
        {
            double d;
            if ( double.TryParse( _s, NumberStyles.Float, CultureInfo.InvariantCulture, out d ) )
                return d;
            return 0;
        }

        // all numbers of a list ("1,2 3 4")
        private static double[] numbers( string _s )
        {
            // An empty or missing string gives an empty array; reading stops at the first text
            // that is not a number.
            List<double> list = new List<double>();
            if ( string.IsNullOrEmpty( _s ) )
                return list.ToArray();
            int pos = 0;
            while ( true )
            {
                skipSeparators( _s, ref pos );
                if ( pos >= _s.Length )
                    break;
                list.Add( next( _s, ref pos ) );
            }
            return list.ToArray();
        }

        // a length with an optional unit, in user units (px); a percentage gives _default
        private static double length( string _s, double _default )
        {
            // Converts to pixels at 96 per inch: "12pt" gives 16 and "1in" gives 96. An empty
            // value, a percentage or an unknown unit (such as "em") gives _default.
            string s = _s.Trim();
            if ( ( s.Length == 0 ) || s.EndsWith( "%" ) )
                return _default;
            double f = 1;
            // Only one unit suffix is removed; the rest must be a plain number.
            if ( s.EndsWith( "px" ) ) s = s.Substring( 0, s.Length - 2 );
            else if ( s.EndsWith( "pt" ) ) { f = 96.0 / 72; s = s.Substring( 0, s.Length - 2 ); }
            else if ( s.EndsWith( "pc" ) ) { f = 16; s = s.Substring( 0, s.Length - 2 ); }
            else if ( s.EndsWith( "mm" ) ) { f = 96 / 25.4; s = s.Substring( 0, s.Length - 2 ); }
            else if ( s.EndsWith( "cm" ) ) { f = 96 / 2.54; s = s.Substring( 0, s.Length - 2 ); }
            else if ( s.EndsWith( "in" ) ) { f = 96; s = s.Substring( 0, s.Length - 2 ); }
            double d;
            if ( !double.TryParse( s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d ) )
                return _default;
            return d * f;
        }

        private void sizeFromElements()
        {
            // Starts from an inverted box so that the first point sets both edges.
            double xmin = double.MaxValue, ymin = double.MaxValue;
            double xmax = double.MinValue, ymax = double.MinValue;
            foreach ( T_SVGElement e in Elements )
            {
                foreach ( double[] p in e.Parts )
                    for ( int j = 0; j + 1 < p.Length; j += 2 )
                    {
                        xmin = Math.Min( xmin, p[j] );
                        xmax = Math.Max( xmax, p[j] );
                        ymin = Math.Min( ymin, p[j + 1] );
                        ymax = Math.Max( ymax, p[j + 1] );
                    }
                // A text counts from its baseline up by one font size, at its anchor x only, since
                // the width of the glyphs is not known here.
                if ( e.Kind == 3 )
                {
                    xmin = Math.Min( xmin, e.X );
                    xmax = Math.Max( xmax, e.X );
                    ymin = Math.Min( ymin, e.Y - e.FontSize );
                    ymax = Math.Max( ymax, e.Y );
                }
            }
            // With no points at all the box stays inverted and the size is left as it was.
            if ( xmax < xmin )
                return;
            OriginX = xmin;
            OriginY = ymin;
            // Width and height are at least 1: a single horizontal line from x 0 to 10 gives a 10
            // × 1 picture.
            Width = Math.Max( xmax - xmin, 1 );
            Height = Math.Max( ymax - ymin, 1 );
        }

        #endregion
    }
}
