namespace LorlaRel.NDK.Properties
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.Text;

    /// <summary>
    ///   Images of the WinForms controls, built in code: the twelve north arrows of
    ///   DRAROVEL_ControlNorthArrow (SVG documents), the colour ramps of the grid legend wizard
    ///   (an XML document) and the add / delete / clear glyphs of the legend dialog.
    /// </summary>
    public static partial class Resources
    {
        #region north arrows

        // Outlines of the four arrow shapes in a 100 x 100 picture, pointing up.
        private static readonly double[][] northArrowShapes = {
            // classic arrow head with a notch
            new double[] { 50, 5,  80, 90,  50, 70,  20, 90 },
            // compass needle
            new double[] { 50, 5,  62, 50,  50, 95,  38, 50 },
            // four point star
            new double[] { 50, 5,  58, 42,  95, 50,  58, 58,  50, 95,  42, 58,  5, 50,  42, 42 },
            // arrow on a stem
            new double[] { 50, 5,  75, 45,  56, 45,  56, 95,  44, 95,  44, 45,  25, 45 }
        };

        /// <summary>
        ///   The points of _pts (x, y pairs) moved into the lower part of the picture, leaving
        ///   the top for the letter N.
        /// </summary>
        private static double[] lowered( double[] _pts )
        {
            double[] res = new double[ _pts.Length ];
            for ( int i = 0; i < _pts.Length; i += 2 )
            {
                res[i] = 50 + ( _pts[i] - 50 ) * 0.75;
                res[i + 1] = 28 + _pts[i + 1] * 0.7;
            }
            return res;
        }

        /// <summary>
        ///   The part of polygon _pts left of x = 50 (Sutherland-Hodgman clipping).
        /// </summary>
        private static double[] leftHalf( double[] _pts )
        {
            List<double> res = new List<double>();
            int n = _pts.Length / 2;
            for ( int i = 0; i < n; i++ )
            {
                double x1 = _pts[2 * i], y1 = _pts[2 * i + 1];
                double x2 = _pts[( 2 * i + 2 ) % _pts.Length], y2 = _pts[( 2 * i + 3 ) % _pts.Length];
                bool in1 = x1 <= 50, in2 = x2 <= 50;
                if ( in1 )
                {
                    res.Add( x1 );
                    res.Add( y1 );
                }
                if ( in1 != in2 )
                {
                    res.Add( 50 );
                    res.Add( y1 + ( y2 - y1 ) * ( 50 - x1 ) / ( x2 - x1 ) );
                }
            }
            return res.ToArray();
        }

        private static string svgPoints( double[] _pts )
        {
            StringBuilder sb = new StringBuilder();
            for ( int i = 0; i < _pts.Length; i += 2 )
            {
                if ( i > 0 ) sb.Append( ' ' );
                sb.Append( _pts[i].ToString( "0.##", CultureInfo.InvariantCulture ) );
                sb.Append( ',' );
                sb.Append( _pts[i + 1].ToString( "0.##", CultureInfo.InvariantCulture ) );
            }
            return sb.ToString();
        }

        /// <summary>
        ///   North arrow number _shape (0..3) in style _style: 0 filled, 1 outlined with the
        ///   left half filled, 2 as 1 with the letter N above the arrow.
        /// </summary>
        private static byte[] northArrow( int _shape, int _style )
        {
            double[] pts = northArrowShapes[_shape];
            if ( _style == 2 )
                pts = lowered( pts );

            StringBuilder sb = new StringBuilder();
            sb.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" );
            sb.Append( "<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"100\" height=\"100\" viewBox=\"0 0 100 100\">" );
            if ( _style == 0 )
            {
                sb.Append( "<polygon points=\"" ).Append( svgPoints( pts ) )
                  .Append( "\" fill=\"#000000\" stroke=\"#000000\" stroke-width=\"2\"/>" );
            }
            else
            {
                sb.Append( "<polygon points=\"" ).Append( svgPoints( leftHalf( pts ) ) )
                  .Append( "\" fill=\"#000000\" stroke=\"none\"/>" );
                sb.Append( "<polygon points=\"" ).Append( svgPoints( pts ) )
                  .Append( "\" fill=\"none\" stroke=\"#000000\" stroke-width=\"3\"/>" );
            }
            if ( _style == 2 )
                sb.Append( "<text x=\"41\" y=\"24\" font-family=\"Arial\" font-size=\"24\" fill=\"#000000\">N</text>" );
            sb.Append( "</svg>" );
            return Encoding.UTF8.GetBytes( sb.ToString() );
        }

        /// <summary>North arrow 0, filled (SVG document).</summary>
        public static byte[] NORTHARROW_00 { get { return northArrow( 0, 0 ); } }
        /// <summary>North arrow 0, half filled (SVG document).</summary>
        public static byte[] NORTHARROW_01 { get { return northArrow( 0, 1 ); } }
        /// <summary>North arrow 0, half filled with N (SVG document).</summary>
        public static byte[] NORTHARROW_02 { get { return northArrow( 0, 2 ); } }
        /// <summary>Compass needle, filled (SVG document).</summary>
        public static byte[] NORTHARROW_10 { get { return northArrow( 1, 0 ); } }
        /// <summary>Compass needle, half filled (SVG document).</summary>
        public static byte[] NORTHARROW_11 { get { return northArrow( 1, 1 ); } }
        /// <summary>Compass needle, half filled with N (SVG document).</summary>
        public static byte[] NORTHARROW_12 { get { return northArrow( 1, 2 ); } }
        /// <summary>Four point star, filled (SVG document).</summary>
        public static byte[] NORTHARROW_20 { get { return northArrow( 2, 0 ); } }
        /// <summary>Four point star, half filled (SVG document).</summary>
        public static byte[] NORTHARROW_21 { get { return northArrow( 2, 1 ); } }
        /// <summary>Four point star, half filled with N (SVG document).</summary>
        public static byte[] NORTHARROW_22 { get { return northArrow( 2, 2 ); } }
        /// <summary>Arrow on a stem, filled (SVG document).</summary>
        public static byte[] NORTHARROW_30 { get { return northArrow( 3, 0 ); } }
        /// <summary>Arrow on a stem, half filled (SVG document).</summary>
        public static byte[] NORTHARROW_31 { get { return northArrow( 3, 1 ); } }
        /// <summary>Arrow on a stem, half filled with N (SVG document).</summary>
        public static byte[] NORTHARROW_32 { get { return northArrow( 3, 2 ); } }

        #endregion

        #region colour ramps

        // Name and stops (position in percent, red, green, blue) of each ramp.
        private static readonly object[][] colorRamps = {
            new object[] { "Blue - Red",          new int[] { 0, 0, 0, 255,    100, 255, 0, 0 } },
            new object[] { "Green - Red",         new int[] { 0, 0, 160, 0,    50, 255, 255, 0,    100, 255, 0, 0 } },
            new object[] { "Blue - Green - Red",  new int[] { 0, 0, 0, 255,    50, 0, 255, 0,    100, 255, 0, 0 } },
            new object[] { "Spectrum",            new int[] { 0, 128, 0, 255,  20, 0, 0, 255,    40, 0, 255, 255,
                                                              60, 0, 255, 0,   80, 255, 255, 0,  100, 255, 0, 0 } },
            new object[] { "Elevation",           new int[] { 0, 0, 97, 71,    15, 16, 122, 47,  30, 232, 215, 125,
                                                              50, 161, 67, 0,  75, 130, 30, 30,  100, 255, 255, 255 } },
            new object[] { "Black - White",       new int[] { 0, 0, 0, 0,      100, 255, 255, 255 } },
            new object[] { "Yellow - Brown",      new int[] { 0, 255, 255, 190, 50, 245, 170, 60, 100, 120, 50, 10 } },
            new object[] { "White - Blue",        new int[] { 0, 255, 255, 255, 100, 0, 40, 160 } }
        };

        /// <summary>
        ///   Colour ramps of the grid legend wizard: an XML document whose root holds one element
        ///   per ramp (attribute name) with one element per stop (attributes index, 0 to 100, and
        ///   rgb, the colour as a TColor $00BBGGRR written in decimal).
        /// </summary>
        public static byte[] COLORRAMPS
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append( "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ramps>" );
                foreach ( object[] ramp in colorRamps )
                {
                    sb.Append( "<ramp name=\"" ).Append( (string)ramp[0] ).Append( "\">" );
                    int[] stops = (int[])ramp[1];
                    for ( int i = 0; i < stops.Length; i += 4 )
                    {
                        int rgb = stops[i + 1] | ( stops[i + 2] << 8 ) | ( stops[i + 3] << 16 );
                        sb.Append( "<color index=\"" ).Append( stops[i].ToString( CultureInfo.InvariantCulture ) )
                          .Append( "\" rgb=\"" ).Append( rgb.ToString( CultureInfo.InvariantCulture ) ).Append( "\"/>" );
                    }
                    sb.Append( "</ramp>" );
                }
                sb.Append( "</ramps>" );
                return Encoding.UTF8.GetBytes( sb.ToString() );
            }
        }

        #endregion

        #region legend dialog glyphs

        /// <summary>
        ///   A 16 x 16 glyph on a Fuchsia background (the colour the legend dialog makes
        ///   transparent).
        /// </summary>
        private static Bitmap glyph( int _kind )
        {
            Bitmap bmp = new Bitmap( 16, 16 );
            using ( Graphics g = Graphics.FromImage( bmp ) )
            {
                g.Clear( Color.Fuchsia );
                switch ( _kind )
                {
                    case 0: // add: green plus
                        g.FillRectangle( Brushes.Green, 7, 2, 3, 12 );
                        g.FillRectangle( Brushes.Green, 2, 7, 12, 3 );
                        break;
                    case 1: // delete: red cross
                        using ( Pen p = new Pen( Color.Red, 3 ) )
                        {
                            g.DrawLine( p, 3, 3, 12, 12 );
                            g.DrawLine( p, 12, 3, 3, 12 );
                        }
                        break;
                    default: // clear: eraser
                        g.FillPolygon( Brushes.LightPink, new Point[] { new Point( 2, 10 ), new Point( 8, 4 ), new Point( 13, 9 ), new Point( 7, 15 ) } );
                        g.FillPolygon( Brushes.SteelBlue, new Point[] { new Point( 8, 4 ), new Point( 11, 1 ), new Point( 15, 6 ), new Point( 13, 9 ) } );
                        g.DrawPolygon( Pens.Black, new Point[] { new Point( 2, 10 ), new Point( 11, 1 ), new Point( 15, 6 ), new Point( 7, 15 ) } );
                        break;
                }
            }
            return bmp;
        }

        /// <summary>"Add" glyph of the legend dialog (16 x 16, Fuchsia background).</summary>
        public static Bitmap DRAROVEL_LEGENDFORMIMAGE_ADD { get { return glyph( 0 ); } }

        /// <summary>"Delete" glyph of the legend dialog (16 x 16, Fuchsia background).</summary>
        public static Bitmap DRAROVEL_LEGENDFORMIMAGE_DELETE { get { return glyph( 1 ); } }

        /// <summary>"Clear" glyph of the legend dialog (16 x 16, Fuchsia background).</summary>
        public static Bitmap DRAROVEL_LEGENDFORMIMAGE_CLEAR { get { return glyph( 2 ); } }

        #endregion
    }
}
