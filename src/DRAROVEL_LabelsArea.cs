namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    ///   Register of the labels placed during one paint. The label allocator asks it for room:
    ///   a label is placed only if its box overlaps no box registered before. It also keeps the
    ///   texts already drawn, so that a label is not repeated when duplicates are not allowed.
    ///   Reset empties it before each full paint.
    /// </summary>
    public class DRAROVEL_LabelsArea : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///   A registered label box: a convex quadrilateral in map units, with its bounding
        ///   box for a quick rejection, and the layer and shape that own it.
        /// </summary>
        private class T_labelBox
        {
            internal DRAROVEL_Point[] Corners;
            internal DRAROVEL_Extent  Extent;
            internal int              LayerId;
            internal int              Uid;
        }

        private DRAROVEL_Viewer     FViewer;
        private List<T_labelBox>    FBoxes;
        private HashSet<string>     FTexts;

        /// <summary>
        ///   Create the register.
        /// </summary>
        /// <param name="_viewer">
        ///   viewer that owns it; null for a register shared by several views
        /// </param>
        public DRAROVEL_LabelsArea( DRAROVEL_Viewer _viewer ) : base()
        {
            FViewer = _viewer;
            FBoxes  = new List<T_labelBox>();
            FTexts  = new HashSet<string>( StringComparer.Ordinal );
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            FBoxes.Clear();
            FTexts.Clear();
            FViewer = null;
            base.doDestroy();
        }

        /// <summary>
        ///   Forget all registered boxes and texts.
        /// </summary>
        public void Reset()
        {
            FBoxes.Clear();
            FTexts.Clear();
        }

        /// <summary>
        ///   True if the text was already drawn as a label (see AddDuplicated).
        /// </summary>
        /// <param name="_text">label text</param>
        public bool IsDuplicated( string _text )
        {
            if ( _text == null )
                return false;
            return FTexts.Contains( _text );
        }

        /// <summary>
        ///   Record that the text was drawn as a label.
        /// </summary>
        /// <param name="_text">label text</param>
        public void AddDuplicated( string _text )
        {
            if ( _text == null )
                return;
            FTexts.Add( _text );
        }

        /// <summary>
        ///   Register a rectangular label box if it overlaps no box registered before.
        /// </summary>
        /// <param name="_extent">label box</param>
        /// <param name="_layerId">identifier of the layer of the label</param>
        /// <param name="_uid">uid of the shape of the label</param>
        /// <returns>true if the box was free and is now registered</returns>
        public bool Allocate( DRAROVEL_Extent _extent, int _layerId, int _uid )
        {
            return AllocateEx( __Global.GisPoint( _extent.XMin, _extent.YMax ),
                               __Global.GisPoint( _extent.XMax, _extent.YMax ),
                               __Global.GisPoint( _extent.XMin, _extent.YMin ),
                               __Global.GisPoint( _extent.XMax, _extent.YMin ),
                               _layerId, _uid );
        }

        /// <summary>
        ///   Register a label box given by its four corners (the box may be rotated) if it
        ///   overlaps no box registered before.
        /// </summary>
        /// <param name="_topLeft">corner at the start of the upper edge</param>
        /// <param name="_topRight">corner at the end of the upper edge</param>
        /// <param name="_bottomLeft">corner at the start of the lower edge</param>
        /// <param name="_bottomRight">corner at the end of the lower edge</param>
        /// <param name="_layerId">identifier of the layer of the label</param>
        /// <param name="_uid">uid of the shape of the label</param>
        /// <returns>true if the box was free and is now registered</returns>
        public bool AllocateEx( DRAROVEL_Point _topLeft, DRAROVEL_Point _topRight,
                                DRAROVEL_Point _bottomLeft, DRAROVEL_Point _bottomRight,
                                int _layerId, int _uid )
        {
            T_labelBox box = new T_labelBox();
            // The corners go round the box: along the upper edge, then back along the lower one.
            box.Corners = new DRAROVEL_Point[] { _topLeft, _topRight, _bottomRight, _bottomLeft };
            box.Extent  = boundingBox( box.Corners );
            box.LayerId = _layerId;
            box.Uid     = _uid;

            for ( int i = 0; i < FBoxes.Count; i++ )
            {
                T_labelBox other = FBoxes[ i ];
                if ( ( other.Extent.XMax < box.Extent.XMin ) || ( other.Extent.XMin > box.Extent.XMax ) ||
                     ( other.Extent.YMax < box.Extent.YMin ) || ( other.Extent.YMin > box.Extent.YMax ) )
                    continue;
                if ( overlaps( box.Corners, other.Corners ) )
                    return false;
            }

            FBoxes.Add( box );
            return true;
        }

        /// <summary>
        ///   Size of a label text laid out in a box of at most _size pixels.
        /// </summary>
        /// <param name="_canvas">canvas with the label font selected</param>
        /// <param name="_text">label text (may hold simple HTML formatting)</param>
        /// <param name="_size">largest width (X) and height (Y) of the box</param>
        /// <param name="_align">alignment of the lines</param>
        /// <returns>width (X) and height (Y) of the text in pixels; 0,0 for no text</returns>
        public Point TextExtent( DRAROVEL_GDI _canvas, string _text, Point _size, DRAROVEL_LabelAlignment _align )
        {
            if ( ( _canvas == null ) || string.IsNullOrEmpty( _text ) )
                return new Point( 0, 0 );

            Rectangle rect = __Global.MakeRect( 0, 0, _size.X - 1, _size.Y - 1 );
            _canvas.DrawText( _text, ref rect, (int)_align, 0, new Point( 0, 0 ), false, false );

            // The layout answers the bounding box of the text; its right and bottom edges are
            // the last pixel column and row used.
            if ( ( rect.Right <= rect.Left ) && ( rect.Bottom <= rect.Top ) )
                return new Point( 0, 0 );
            return new Point( rect.Right - rect.Left + 1, rect.Bottom - rect.Top + 1 );
        }

        /// <summary>
        ///   Draw a label text in a box.
        /// </summary>
        /// <param name="_canvas">canvas with the label font selected</param>
        /// <param name="_text">label text (may hold simple HTML formatting)</param>
        /// <param name="_rect">box of the text</param>
        /// <param name="_shadow">true to draw a shadow (outline) in the pen colour</param>
        /// <param name="_align">alignment of the lines</param>
        /// <param name="_angle">rotation angle in radians (0 for none)</param>
        /// <param name="_origin">point the text rotates around</param>
        public void TextOut( DRAROVEL_GDI _canvas, string _text, Rectangle _rect, bool _shadow,
                             DRAROVEL_LabelAlignment _align, double _angle, Point _origin )
        {
            if ( ( _canvas == null ) || string.IsNullOrEmpty( _text ) )
                return;
            Rectangle rect = _rect;
            _canvas.DrawText( _text, ref rect, (int)_align, _angle, _origin, _shadow, true );
        }

        private static DRAROVEL_Extent boundingBox( DRAROVEL_Point[] _pts )
        {
            DRAROVEL_Extent ext = new DRAROVEL_Extent();
            ext.XMin = ext.XMax = _pts[ 0 ].X;
            ext.YMin = ext.YMax = _pts[ 0 ].Y;
            for ( int i = 1; i < _pts.Length; i++ )
            {
                ext.XMin = Math.Min( ext.XMin, _pts[ i ].X );
                ext.XMax = Math.Max( ext.XMax, _pts[ i ].X );
                ext.YMin = Math.Min( ext.YMin, _pts[ i ].Y );
                ext.YMax = Math.Max( ext.YMax, _pts[ i ].Y );
            }
            return ext;
        }

        /// <summary>
        ///   True if two convex polygons share inner area (separating axis test). Boxes that
        ///   only touch along an edge do not overlap.
        /// </summary>
        private static bool overlaps( DRAROVEL_Point[] _a, DRAROVEL_Point[] _b )
        {
            return !hasSeparatingAxis( _a, _b ) && !hasSeparatingAxis( _b, _a );
        }

        private static bool hasSeparatingAxis( DRAROVEL_Point[] _poly, DRAROVEL_Point[] _other )
        {
            int n = _poly.Length;
            for ( int i = 0; i < n; i++ )
            {
                DRAROVEL_Point p1 = _poly[ i ];
                DRAROVEL_Point p2 = _poly[ ( i + 1 ) % n ];
                // The normal of the edge is the axis; a degenerate edge gives no axis.
                double ax = p1.Y - p2.Y;
                double ay = p2.X - p1.X;
                if ( ( ax == 0 ) && ( ay == 0 ) )
                    continue;

                double minA, maxA, minB, maxB;
                project( _poly, ax, ay, out minA, out maxA );
                project( _other, ax, ay, out minB, out maxB );
                if ( ( maxA <= minB ) || ( maxB <= minA ) )
                    return true;
            }
            return false;
        }

        private static void project( DRAROVEL_Point[] _poly, double _ax, double _ay, out double _min, out double _max )
        {
            _min = _max = _poly[ 0 ].X * _ax + _poly[ 0 ].Y * _ay;
            for ( int i = 1; i < _poly.Length; i++ )
            {
                double v = _poly[ i ].X * _ax + _poly[ i ].Y * _ay;
                if ( v < _min ) _min = v;
                if ( v > _max ) _max = v;
            }
        }
    }
}
