/*
 * Builds vertex tables for flat marker outlines pushed out between two depths. The outlines are a
 * square, four triangles, a plus-shaped cross and a diagonal cross, each centred on (_x, _y).
 * Every method walks a closed outline point by point and writes two T_colorVertex entries per
 * point into the caller's array, one at depth _z and one at _zz, all with the same colour, so
 * consecutive groups of four entries span one side wall between the two levels. While writing,
 * each method resets the shared markerLgth member and adds up the outline's perimeter in the XY
 * plane, so that value describes only the most recent call. The return value is the number of
 * entries written, and the array must already be long enough to hold them.
 */
using System;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    #pragma warning disable 1591

    /// <summary>
	/// For internal use only.
	/// </summary>
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
		//=============================== Rendering helpers

		private int testMarkerEx1(	double _x,  double _y,  double _z, double _zz,
		                            double _size,
		                            double _body,
		                            Int32  _color,
		                            ref T_colorVertex[] _table )
		{
			// Square outline with corners at _x ± b, _y ± b, visited (-,-), (-,+), (+,+), (+,-)
			// and back to (-,-); the closing point repeats the first so the walls close up. Writes
			// and returns 10 entries, so _table needs at least 10 elements. Example: _size = 2 and
			// _body = 0.5 give b = 1, four sides of length 2, and markerLgth = 8.
			int k ;
			double b ;

			// b is the half-width of the marker's bounding box, with _body scaling _size. A zero b
			// collapses every point onto the centre and leaves markerLgth at 0. A negative b
			// mirrors the outline through the centre, and the perimeter stays the same because
			// only squared differences are summed.
			b = _size * _body ;

			// 1 fill
				k = 0 ;
                // markerLgth is reset here rather than by the caller, so each call replaces the
                // previous marker's length instead of adding to it; read it before the next marker
                // call.
                markerLgth = 0 ;

				// Start point of the outline, as the bottom vertex at _z; no length is added
				// because there is no previous point yet. Every entry gets the same colour, and in
				// an unchecked context the Int32-to-UInt32 cast keeps the 32-bit pattern, so
				// negative values become large unsigned ones.
				_table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y - b );    _table[k].P.Z = (float)( _z );   _table[k].Color = (UInt32)_color;   k++ ;
				// Matching top vertex at _zz with the same X and Y. This bottom/top interleaving
				// is what makes the entry two back from each later bottom vertex the previous
				// outline point's bottom vertex.
				_table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y - b );    _table[k].P.Z = (float)( _zz );  _table[k].Color = (UInt32)_color;  k++ ;
				_table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y + b );    _table[k].P.Z = (float)( _z );   _table[k].Color = (UInt32)_color;
                    // Adds the length of the edge just finished, measured between this bottom
                    // vertex and the one two entries earlier. Only X and Y are used, so _z and _zz
                    // never affect it. The values are read back from the table after the float
                    // casts, so the sum carries float rounding. Here the edge runs from (_x-b,
                    // _y-b) to (_x-b, _y+b), giving 2b.
                    markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                    // k is advanced only after the length is taken, because the formula indexes k
                    // and k-2 relative to the vertex just written.
                    k++;
				_table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y + b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

				_table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y + b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                    markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                    k++;
				_table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y + b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

				_table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y - b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                    markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                    k++;
				_table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y - b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

				// Closing point equals the start point, so the last edge back along the bottom
				// side is counted and the band of walls ends where it began.
				_table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y - b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                    markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                    k++;
				_table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y - b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

				// k is 10 here: five outline points, two entries each.
				return k ;
		}

        /// <summary>
        /// Triangle with a horizontal side along _y + b from _x - b to _x + b and its apex at (_x,
        /// _y - b), traced left end, right end, apex and back to the left end. Writes and returns 8
        /// entries. With b = 1 the sides are 2 and twice the square root of 5, so markerLgth is
        /// about 2 + 4.472 = 6.472.
        /// </summary>
        private int testMarkerEx2(	double _x,  double _y,  double _z, double _zz,
                                    double _size,
                                    double _body,
                                    Int32  _color,
                                    ref T_colorVertex[] _table )
        {
            int k ;
            double b ;

            // Same half-extent as the other shapes, so markers built with one _size and _body
            // share a 2b by 2b box.
            b = _size * _body ;

            // 1 fill
            k = 0 ;
            markerLgth = 0 ;

            // Start at the left end of the horizontal side.
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;   k++ ;
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

            _table[k].P.X = (float)( _x + b );    _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + b );    _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Apex: the edge to it from (_x+b, _y+b) spans b in X and 2b in Y, length b times the
            // square root of 5.
            _table[k].P.X = (float)_x;              _table[k].P.Y = (float)( _y - b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)_x;              _table[k].P.Y = (float)( _y - b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Returning to the first point closes the triangle; without this pair the slanted left
            // side would have no wall and the perimeter would be short by about 2.236b.
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Returns 8: four outline points including the repeated start.
            return k ;
        }

        /// <summary>
        /// Mirror of the previous triangle in Y: base along _y - b, apex at (_x, _y + b), traced
        /// left corner, apex, right corner and back. Also 8 entries, with a perimeter of 2b plus
        /// two slanted sides of b times the square root of 5 each.
        /// </summary>
        private int testMarkerEx3(	double _x,  double _y,  double _z, double _zz,
                                    double _size,
                                    double _body,
                                    Int32  _color,
                                    ref T_colorVertex[] _table )
        {
            int k ;
            double b ;

            b = _size * _body ;

            // 1 fill
            k = 0 ;
            markerLgth = 0 ;

            // Start at the bottom-left corner of the box.
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;   k++ ;
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

            // The apex sits at the centre X, so both slanted sides have the same length.
            _table[k].P.X = (float)_x;              _table[k].P.Y = (float)( _y + b );          _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)_x;              _table[k].P.Y = (float)( _y + b );          _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

            _table[k].P.X = (float)( _x + b );    _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + b );    _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // The closing pair repeats the first point; the last edge added is the base, length
            // 2b.
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            return k ;
        }

        /// <summary>
        /// Triangle whose vertical side lies on _x + b and whose apex is at (_x - b, _y), traced
        /// top-right, bottom-right, apex and back. Writes 8 entries. Example: b = 0.5 gives sides
        /// of 1, about 1.118 and about 1.118, so markerLgth is about 3.236.
        /// </summary>
        private int testMarkerEx5(	double _x,  double _y,  double _z, double _zz,
                                    double _size,
                                    double _body,
                                    Int32  _color,
                                    ref T_colorVertex[] _table )
        {
            int k ;
            double b ;

            b = _size * _body ;

            // 1 fill
            k = 0 ;
            markerLgth = 0 ;

            // Start at the top-right corner of the box.
            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;   k++ ;
            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y - b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y - b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // The apex is at the centre Y on the left edge of the bounding box; the edge to it
            // spans 2b in X and b in Y.
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)_y;              _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)_y;              _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Returns 8, matching the other triangles.
            return k ;
        }

        /// <summary>
        /// Triangle with its vertical side on _x - b and its apex at (_x + b, _y), traced
        /// bottom-left, top-left, apex and back to bottom-left. Writes 8 entries, with a perimeter
        /// of 2b plus two slanted sides of b times the square root of 5.
        /// </summary>
        private int testMarkerEx6(	double _x,  double _y,  double _z, double _zz,
                                    double _size,
                                    double _body,
                                    Int32  _color,
                                    ref T_colorVertex[] _table )
        {
            int k ;
            double b ;

            b = _size * _body ;

            // 1 fill
            k = 0 ;
            markerLgth = 0 ;

            // Start at the bottom-left corner of the box.
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y - b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;   k++ ;
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y - b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Apex: from (_x-b, _y+b) this edge spans 2b in X and b in Y.
            _table[k].P.X = (float)( _x + b );    _table[k].P.Y = (float)_y;              _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + b );    _table[k].P.Y = (float)_y;              _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // The closing point equals the start, so the final slanted edge back to the
            // bottom-left corner is counted.
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y - b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );    _table[k].P.Y = (float)( _y - b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            return k ;
        }

        /// <summary>
        /// Plus-shaped outline: two bars of width 0.5b cross at the centre, each reaching out to
        /// ±b. Twelve corners plus the repeated start give 13 points, so 26 entries are written and
        /// returned. The perimeter is four bar ends of 0.5b and eight edges of 0.75b, so markerLgth
        /// is 8b, the same as the square; with b = 1 that is 8.
        /// </summary>
        private int testMarkerEx7(	double _x,  double _y,  double _z, double _zz,
                                    double _size,
                                    double _body,
                                    Int32  _color,
                                    ref T_colorVertex[] _table )
        {
            int k ;
            double b ;

            b = _size * _body ;

            // 1 fill
            k = 0 ;
            markerLgth = 0 ;

            // Start at the lower corner of the left bar end. The walk goes up that end, then round
            // the top, right and bottom bars.
            _table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;   k++ ;
            _table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;  k++ ;

            _table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y + 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y + 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Inner corner where the left bar meets the top bar; the edge to it is 0.75b long.
            _table[k].P.X = (float)( _x - 0.25 * b ); _table[k].P.Y = (float)( _y + 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - 0.25 * b ); _table[k].P.Y = (float)( _y + 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x - 0.25 * b ); _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - 0.25 * b ); _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Across the top bar end, an edge of 0.5b.
            _table[k].P.X = (float)( _x + 0.25 * b ); _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + 0.25 * b ); _table[k].P.Y = (float)( _y + b );      _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + 0.25 * b ); _table[k].P.Y = (float)( _y + 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + 0.25 * b ); _table[k].P.Y = (float)( _y + 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // The right bar end begins here. Edges keep alternating between 0.75b inner runs and
            // 0.5b bar ends all the way round.
            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y + 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;

            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y + 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + b );   _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + 0.25 * b ); _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + 0.25 * b ); _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + 0.25 * b ); _table[k].P.Y = (float)( _y - b );         _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + 0.25 * b ); _table[k].P.Y = (float)( _y - b );         _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x - 0.25 * b ); _table[k].P.Y = (float)( _y - b );         _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - 0.25 * b ); _table[k].P.Y = (float)( _y - b );         _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Last inner corner before returning to the left bar.
            _table[k].P.X = (float)( _x - 0.25 * b ); _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - 0.25 * b ); _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Repeats the start point to close the outline and count its final 0.75b edge.
            _table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );   _table[k].P.Y = (float)( _y - 0.25 * b ); _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // k is 26 here. If _table is shorter, the array access throws IndexOutOfRangeException
            // partway through, after earlier entries and markerLgth have already been changed.
            return k ;
        }

        /// <summary>
        /// Diagonal cross outline: notches 0.5b deep are cut into each side of the bounding box, so
        /// every edge runs at 45 degrees. Thirteen points including the repeated start give 26
        /// entries. Each of the 12 edges spans 0.5b in both X and Y, about 0.7071b long, so
        /// markerLgth is about 8.485b; with b = 2 that is about 16.97.
        /// </summary>
        private int testMarkerEx8(	double _x,  double _y,  double _z, double _zz,
                                    double _size,
                                    double _body,
                                    Int32  _color,
                                    ref T_colorVertex[] _table )
        {
            int k ;
            double b ;

            b = _size * _body ;

            // 1 fill
            k = 0 ;
            markerLgth = 0 ;

            // Start on the left side of the box, 0.5b below the centre; the next point steps
            // inward to the notch at (_x - 0.5b, _y).
            _table[k].P.X = (float)( _x - b );       _table[k].P.Y = (float)( _y - 0.5 * b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;    k++ ;
            _table[k].P.X = (float)( _x - b );       _table[k].P.Y = (float)( _y - 0.5 * b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Inner notch on the left side; reaching it moves +0.5b in X and +0.5b in Y.
            _table[k].P.X = (float)( _x - 0.5 * b ); _table[k].P.Y = (float)_y;                  _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - 0.5 * b ); _table[k].P.Y = (float)_y;                  _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x - b );       _table[k].P.Y = (float)( _y + 0.5 * b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );       _table[k].P.Y = (float)( _y + 0.5 * b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x - 0.5 * b ); _table[k].P.Y = (float)( _y + b );          _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - 0.5 * b ); _table[k].P.Y = (float)( _y + b );          _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Top notch, 0.5b above the centre, between the two upper arm tips.
            _table[k].P.X = (float)_x;                 _table[k].P.Y = (float)( _y + 0.5 * b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)_x;                 _table[k].P.Y = (float)( _y + 0.5 * b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + 0.5 * b ); _table[k].P.Y = (float)( _y + b );          _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + 0.5 * b ); _table[k].P.Y = (float)( _y + b );          _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + b );       _table[k].P.Y = (float)( _y + 0.5 * b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + b );       _table[k].P.Y = (float)( _y + 0.5 * b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Right notch at the centre Y, mirroring the left one.
            _table[k].P.X = (float)( _x + 0.5 * b ); _table[k].P.Y = (float)_y;                  _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + 0.5 * b ); _table[k].P.Y = (float)_y;                  _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + b );       _table[k].P.Y = (float)( _y - 0.5 * b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + b );       _table[k].P.Y = (float)( _y - 0.5 * b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x + 0.5 * b ); _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x + 0.5 * b ); _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Bottom notch, 0.5b below the centre.
            _table[k].P.X = (float)_x;                 _table[k].P.Y = (float)( _y - 0.5 * b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)_x;                 _table[k].P.Y = (float)( _y - 0.5 * b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            _table[k].P.X = (float)( _x - 0.5 * b ); _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - 0.5 * b ); _table[k].P.Y = (float)( _y - b );          _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Back to the start point: this pair closes the outline and adds the twelfth 45-degree
            // edge.
            _table[k].P.X = (float)( _x - b );       _table[k].P.Y = (float)( _y - 0.5 * b );    _table[k].P.Z = (float)( _z );  _table[k].Color = (UInt32)_color;
                markerLgth += Math.Sqrt( __Global.Sqr(_table[k].P.X - _table[k-2].P.X) + __Global.Sqr( _table[k].P.Y - _table[k-2].P.Y) );
                k++;
            _table[k].P.X = (float)( _x - b );       _table[k].P.Y = (float)( _y - 0.5 * b );    _table[k].P.Z = (float)( _zz ); _table[k].Color = (UInt32)_color;   k++ ;

            // Returns 26, the same count as the plus shape.
            return k ;
        }
        #pragma warning restore 1591

    }
}//LorlaRel.NDK
