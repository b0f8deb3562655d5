using System;
using System.Drawing;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Helpers of the symbol line drawing of __Global.cs (drawLine_Symbol, drawLine_Continues):
    ///   the buffer of points of the line, the clip test of a placed symbol and the walk along
    ///   the line that cuts it into the pieces of a dash pattern.
    /// </summary>
    public static partial class __Global
    {
        // Makes symbolBuffer hold at least _count points.
        private static void growSymbolBuffer( int _count )
        {
            if ( ( symbolBuffer == null ) || ( symbolBuffer.Length < _count ) )
                symbolBuffer = new Point[Math.Max( _count, 16 )];
        }

        /// <summary>
        ///   Copies the first _cnt points of the viewer's DrawBuf into symbolBuffer, leaving out
        ///   a point equal to the one before it, so that every segment has a length and a
        ///   direction. _nSegCount receives the number of points kept, _pxs the last index of
        ///   symbolBuffer, _ptLast the last point kept and _j the index it was taken from.
        ///   _segVectLen (the step between symbols) needs no preparation of the points.
        /// </summary>
        private static void drawLine_Prepare( ref int _pxs, ref int _nSegCount, object _viewer, ref int _j,
                                              ref Point _ptLast, int _cnt, double _segVectLen )
        {
            DRAROVEL_Viewer vwr = (DRAROVEL_Viewer)_viewer;
            growSymbolBuffer( _cnt );
            _nSegCount = 0;
            for ( int i = 0; i < _cnt; i++ )
            {
                Point p = vwr.DrawBuf[i];
                if ( ( _nSegCount > 0 ) && ( p == _ptLast ) )
                    continue;
                symbolBuffer[_nSegCount++] = p;
                _ptLast = p;
                _j = i;
            }
            _pxs = symbolBuffer.Length - 1;
        }

        /// <summary>
        ///   True if a symbol drawn at (_x, _y) may touch the clip rectangle _rc: the symbol is
        ///   taken as the square around that point whose half side is the diagonal of the
        ///   symbol's size, which holds it whatever its rotation and anchor.
        /// </summary>
        private static bool doesIntersectWithClipRectEx( int _x, Rectangle _rc, DRAROVEL_SymbolAbstract _sym, int _y )
        {
            double w = Math.Abs( (double)_sym.getRealWidth() );
            double h = Math.Abs( (double)_sym.getRealHeight() );
            int d = (int)Math.Ceiling( Math.Sqrt( w * w + h * h ) ) + 1;
            return ( _x + d >= _rc.Left ) && ( _x - d <= _rc.Right ) &&
                   ( _y + d >= _rc.Top  ) && ( _y - d <= _rc.Bottom );
        }

        /// <summary>
        ///   Next piece of the line in the viewer's DrawBuf (its first _cnt points), _pLen pixels
        ///   long: it starts at _L1 (on segment _segPos, from point _segPos to _segPos + 1), runs
        ///   along the line and ends where the length is used up. The piece is put into
        ///   symbolBuffer (_segCount points); _L1 and _segPos move to its end, _P1 receives that
        ///   end point and _pxs the last index of symbolBuffer. False when the piece reaches the
        ///   end of the line (it is then the last one).
        /// </summary>
        private static bool extractSymbol_Segment( int _pLen, ref int _segCount, ref int _segPos, int _cnt,
                                                   DRAROVEL_Viewer _vwr, ref DRAROVEL_Point _P1,
                                                   ref DRAROVEL_Point _L1, ref int _pxs )
        {
            growSymbolBuffer( _cnt + 2 );
            _segCount = 0;
            symbolBuffer[_segCount++] = new Point( (int)Math.Round( _L1.X ), (int)Math.Round( _L1.Y ) );

            double left = _pLen;
            while ( _segPos < _cnt - 1 )
            {
                Point b = _vwr.DrawBuf[_segPos + 1];
                double dx = b.X - _L1.X;
                double dy = b.Y - _L1.Y;
                double len = Math.Sqrt( dx * dx + dy * dy );
                if ( len > left )
                {
                    // The piece ends inside this segment.
                    _L1 = GisPoint( _L1.X + dx * left / len, _L1.Y + dy * left / len );
                    _P1 = _L1;
                    symbolBuffer[_segCount++] = new Point( (int)Math.Round( _L1.X ), (int)Math.Round( _L1.Y ) );
                    _pxs = symbolBuffer.Length - 1;
                    return true;
                }
                left -= len;
                _L1 = GisPoint( b.X, b.Y );
                symbolBuffer[_segCount++] = b;
                _segPos++;
            }
            _P1 = _L1;
            _pxs = symbolBuffer.Length - 1;
            return false;
        }
    }
}
