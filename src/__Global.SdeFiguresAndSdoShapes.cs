/*
 * Turns two kinds of stored geometry into DRAROVEL shapes, and writes shapes out through a
 * SqlGeometryBuilder. For the indexed binary buffer, f_fSDE_FIGURE_COMPLEX gathers the shape
 * entries that point back to a parent and sends each one, by shape type, to a builder.
 * f_fSDE_FIGURE_SIMPLE_POLY builds one polygon with a part per figure. f_fSDE_FIGURE_COLLECT walks
 * a compound figure's segment list, using f_fSDE_FIGURE_TYPE_COMPOUND to find where that figure's
 * segments start. For the ordinate-array form, f_fSdeInitShape walks the element-info triples and
 * f_fSdeInitShapeHelper converts each element, recursing into compound elements and moving the
 * shared element index forward by reference. f_fEncodeSdeShape maps each shape type to builder
 * calls and recurses into complex shapes.
 */
using System;
using System.Runtime.InteropServices;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
	public static partial class __Global
	{


        // Corners of the box of an optimized 3D rectangle (poly[0..7] in f_fSdeInitShapeHelper)
        // taken five at a time: the six faces as closed rings, each turning outwards (top, bottom,
        // +X, -X, +Y, -Y).
        private static readonly byte[] boxFaceCorners = { 0, 1, 2, 3, 0,  7, 6, 5, 4, 7,  0, 3, 4, 5, 0,
                                                          1, 6, 7, 2, 1,  0, 5, 6, 1, 0,  2, 7, 4, 3, 2 };

        /// <summary>
        /// Returns the index of the first segment-type entry that belongs to figure _iFigure. It
        /// counts the entries used by every earlier compound (type 3) figure; figures of other
        /// types use none. For an _iFigure of zero or below it returns 0. Example: one earlier
        /// compound figure whose oo starts at 3, with segment types line then arc, uses entries 0
        /// and 1 (oo goes 3→2→0), so i ends at 1 and the result is 2.
        /// </summary>
        static private int f_fSDE_FIGURE_TYPE_COMPOUND(int _iFigure, int figurepos, byte[] _buf, int numfigures, int numpoints, int segpos)
        {
            int result =0;
            int i ;
            int kk ;
            int oo ;
            int seg ;

            kk = 0;
            // Starts one below zero so that the first increment addresses segment entry 0, and i +
            // 1 at the end is the number of entries consumed.
            i = -1;
            if (_iFigure > 0 )
            {
                while (kk < _iFigure )
                {
                    if (f_fSDE_FIGURE_TYPE(kk, figurepos, _buf) == 3)
                    {
                        // Counts only the segments of earlier figures of type 3 (compound),
                        // measured as that figure's point count less its shared start point.
                        oo = f_fSDE_FIGURE_NUM_SEGMENTS(kk, numfigures,
                            numpoints, figurepos, _buf) - f_fSDE_FIGURE_GET_SEGMENT_OFFSET(
                            kk, figurepos, _buf) - 1;
                        // An arc met when only one point remains still takes one entry and drives
                        // oo below zero, which ends the loop.
                        while (oo > 0)
                        {
                            i = i + 1;
                            // The segment type is read exactly as f_fSDE_FIGURE_COLLECT reads it,
                            // so both walks agree on the offsets.
                            seg = f_fSDE_SEGMENT_TYPE2(i, segpos, _buf);
                            // As in f_fSDE_FIGURE_COLLECT, line segments (types 0 and 2) add one
                            // point and arcs add two, which keeps i aligned with the first
                            // segment of the requested figure.
                            if ((seg == 2) || (seg == 0))
                                oo = oo - 1;
                            else
                                oo = oo - 2;
                        }
                    }
                    kk = kk + 1;
                }
                result = i + 1;
            }
            return result;
        }

        /// <summary>
        /// Builds a single-part arc shape from one compound figure by pairing its segment-type
        /// entries with its points. Line entries (0, 2) step one point and arc entries (1, 3) step
        /// two, and each segment starts on the point where the previous one ended. When _iFigure is
        /// zero or negative, the shape's own figure offset is used, which is how callers passing -1
        /// address a whole shape. Reading stops at whichever runs out first: the numseg segment
        /// entries or the figure's points.
        /// </summary>
        static private DRAROVEL_Shape f_fSDE_FIGURE_COLLECT(int _iShape, [Optional, DefaultParameterValue(-1)] int _iFigure, DRAROVEL_DimensionType dim,
            int numseg, bool is3d,  
            int shapepos, byte[] _buf, int numfigures, int numpoints,
            int figurepos, int segpos, bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos,
            int mvaluepos)
        {
            int iFigure ;
            int i_num ;
            int i;
            int nc_ind ;
            int nstype ;
            double R = 0.0;
            double Xc = 0.0;
            double ang = 0.0;
            DRAROVEL_Point pF;
            DRAROVEL_Point pM;
            DRAROVEL_Point pL;
            DRAROVEL_Point pCNR = new DRAROVEL_Point();
            DRAROVEL_Point3D fF;
            DRAROVEL_Point3D fM;
            DRAROVEL_Point3D fL;
            DRAROVEL_Point3D fC = new DRAROVEL_Point3D();


            if (_iFigure > 0)
                iFigure = _iFigure;
            else
                iFigure = f_fSDE_SHAPE_FIGURE_OFFSET(_iShape, shapepos, _buf);

            // The result is always an arc shape, even when f_fSDE_FIGURE_SIMPLE_POLY later copies
            // its points into a polygon ring.
            DRAROVEL_Shape result = new DRAROVEL_ShapeArc(_dim: dim);
            // Lock and Unlock bracket the edits, and the finally block releases the lock even if a
            // point read throws.
            try {
                result.Lock(DRAROVEL_Lock.gisLockInternal);

                result.AddPart();
                i_num = f_fSDE_FIGURE_NUM_SEGMENTS(iFigure, numfigures, numpoints, figurepos, _buf);
                nc_ind = f_fSDE_FIGURE_GET_SEGMENT_OFFSET(iFigure, figurepos, _buf);
                // Segment entries are shared by all compound figures, so the walk begins after the
                // entries used by earlier figures.
                nstype = f_fSDE_FIGURE_TYPE_COMPOUND(iFigure, figurepos, _buf, numfigures, numpoints, 
                    segpos);

                while (nstype  < numseg &&  nc_ind <  i_num ){
                    i = f_fSDE_SEGMENT_TYPE2(nstype, segpos, _buf);
                    switch (i )
                    {
                        case 0:
                        case 2:
                            if (is3d) {
                                fF = f_fSDE_GETPOINT(nc_ind, _reverse, hasz, hasm, pointpos, pointsize, _buf,
                                    zvaluepos, mvaluepos);
                                // nc_ind is advanced only to the second point, so the next segment
                                // reuses it as its start point; both end points are added for
                                // every segment.
                                nc_ind = nc_ind + 1;
                                fM = f_fSDE_GETPOINT(nc_ind, _reverse, hasz, hasm, pointpos, pointsize, _buf,
                                    zvaluepos, mvaluepos);
                                result.AddPoint3D(fF);
                                result.AddPoint3D(fM);
                            }
                            else {
                                pF = f_SDE_GETPT(nc_ind, _reverse, pointpos, pointsize, _buf);
                                nc_ind = nc_ind + 1;
                                pM = f_SDE_GETPT(nc_ind, _reverse, pointpos, pointsize, _buf);
                                result.AddPoint(pF);
                                result.AddPoint(pM);
                            }
                            break;
                        case 1:
                        case 3:
                            if (is3d)
                            {
                                fF = f_fSDE_GETPOINT(nc_ind, _reverse, hasz, hasm, pointpos, pointsize, _buf,
                                    zvaluepos, mvaluepos);
                                nc_ind = nc_ind + 1;
                                fM = f_fSDE_GETPOINT(nc_ind, _reverse, hasz, hasm, pointpos, pointsize, _buf,
                                    zvaluepos, mvaluepos);
                                nc_ind = nc_ind + 1;
                                fL = f_fSDE_GETPOINT(nc_ind, _reverse, hasz, hasm, pointpos, pointsize, _buf,
                                    zvaluepos, mvaluepos);
                                // Derives the centre, radius and two angle values from the start,
                                // middle and end points. When that fails, the chord from the first
                                // to the last point replaces the arc and the middle point is
                                // dropped.
                                if (GisArcFrom3Points3D(fF, fM, fL, ref fC, ref R, ref ang, ref Xc))
                                    result.StrokeArc(fC, R, R, ang, Xc, 0, 45);
                                else {
                                    result.AddPoint3D(fF);
                                    result.AddPoint3D(fL);
                                }
                            }
                            else {
                                pF = f_SDE_GETPT(nc_ind, _reverse, pointpos, pointsize, _buf);
                                nc_ind = nc_ind + 1;
                                pM = f_SDE_GETPT(nc_ind, _reverse, pointpos, pointsize, _buf);
                                nc_ind = nc_ind + 1;
                                pL = f_SDE_GETPT(nc_ind, _reverse, pointpos, pointsize, _buf);
                                if (GisArcFrom3Points(pF, pM, pL, ref pCNR, ref R, ref ang, ref Xc))
                                    result.StrokeArc(GisPoint3DFrom2D(pCNR), R, R, ang, Xc, 0, 45);
                                else {
                                    result.AddPoint(pF);
                                    result.AddPoint(pL);
                                }
                            }
                            break;
                    }
                    // nstype advances once per entry whatever its type; an entry of an unlisted
                    // type adds nothing and leaves nc_ind where it is.
                    nstype = nstype + 1;
                }               
            }
            finally {
                result.Unlock();
            }

            return result ; 
        }

        /// <summary>
        /// Builds a polygon with one part per figure of the shape. Each figure is compiled on its
        /// own by figure type: 1 through f_SdeShapeCompile, 2 through f_SdeArcShapeCompile, and 3
        /// through f_fSDE_FIGURE_COLLECT. The points of every part of the compiled figure are then
        /// copied into the polygon part opened for that figure, which merges them into one ring.
        /// </summary>
        static private DRAROVEL_Shape f_fSDE_FIGURE_SIMPLE_POLY(int _iShape, DRAROVEL_DimensionType dim, int numshapes,
            int numfigures,
            int shapepos, byte[] _buf, int figurepos, bool is3d, int numpoints, bool _reverse, bool hasz, bool hasm, int pointpos,
            int pointsize, int zvaluepos, int mvaluepos, int numseg, int segpos)
        {
            DRAROVEL_Shape result = new DRAROVEL_ShapePolygon(_dim: dim);
            try {
                result.Lock(DRAROVEL_Lock.gisLockInternal);

                int iShape;
                int iFigure ;
                DRAROVEL_Shape shp = null;

                // This value serves as the exclusive end of the figure range: the loop visits
                // figure indices from the shape's offset up to one below it. Example: offset 4 and
                // end 7 give figures 4, 5 and 6.
                iShape = f_fSDE_SHAPE_FIGURE_COUNT(_iShape, numshapes, numfigures, shapepos, _buf);
                iFigure = f_fSDE_SHAPE_FIGURE_OFFSET(_iShape, shapepos, _buf);
                // Starting one below the offset lets the increment at the top of the loop land on
                // the first figure.
                iFigure = iFigure - 1;
                while (iFigure < iShape - 1) {
                    iFigure = iFigure + 1 ;
                    result.AddPart();

                    int fg = f_fSDE_FIGURE_TYPE(iFigure, figurepos, _buf);
                    switch (fg) {
                        case 1:
                            shp = f_SdeShapeCompile(_iShape, iFigure, dim, is3d, shapepos, _buf, numfigures, numpoints,
                                figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                            break;
                        case 2:
                            shp = f_SdeArcShapeCompile(_iShape, iFigure, dim, is3d, shapepos, _buf, numfigures, numpoints,
                                figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                            break;
                        case 3:
                            shp = f_fSDE_FIGURE_COLLECT(_iShape, iFigure, dim, numseg, is3d, shapepos, _buf, numfigures, numpoints,
                                figurepos, segpos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                            break;
                    }

                    // Points are copied in part order, then point order, through the 3D getter, so
                    // Z and M go into the ring along with X and Y.
                    for (var p = 0; p <= shp.GetNumParts() - 1; p++) {
                        for (var i = 0; i <= shp.GetPartSize(p) - 1; i++) {
                            result.AddPointUnconditional3D(shp.GetPoint3D(p, i));
                        }
                    }
                    // FreeObject takes an object by reference, so the shape passes through a local
                    // object and is cast back. The compiled figure is released before the next
                    // figure is built.
                    object obj = shp;
                    FreeObject(ref obj);
                    shp = (DRAROVEL_Shape)obj;
                }
            }
            finally {
                result.Unlock();
            }
            return result ;
        }

        /// <summary>
        /// Elements of shape type 11 produce no shape; the null result makes f_fSDE_FIGURE_COMPLEX
        /// skip them.
        /// </summary>
        static private DRAROVEL_Shape f_fSDE_FIGURE_NULL(
            int _iShape)
        {

            DRAROVEL_Shape result = null;
            return result ;
        }

        /// <summary>
        /// Builds a complex shape from every later shape entry whose sub-element value equals
        /// _iShape, and dispatches each one on its shape type to the matching builder. Only indices
        /// after _iShape are scanned, so children must follow their parent in the buffer. Type 7
        /// recurses for nested complexes. Type 11, unknown types and any null result add nothing.
        /// </summary>
        static private DRAROVEL_Shape f_fSDE_FIGURE_COMPLEX(int _iShape, DRAROVEL_DimensionType dim, int numshapes, int shapepos,
            byte[] _buf, int numfigures, int numpoints, bool is3d,  
            int figurepos, bool _reverse, bool hasz, bool hasm, int pointpos, int pointsize, int zvaluepos,
            int mvaluepos, int numseg, int segpos)
        {
            DRAROVEL_Shape result = new DRAROVEL_ShapeComplex(_dim: dim);
            try {
                result.Lock(DRAROVEL_Lock.gisLockInternal);

                int i;
                for (i = _iShape + 1; i < numshapes; i++) {
                    if (f_fSDE_SHAPE_SUB_ELEMENT(i, shapepos, _buf) == _iShape) {
                        DRAROVEL_Shape shp;
                        switch (f_fSDE_SHAPE_TYPE(i, shapepos, _buf)) {
                            case 1:
                                shp = f_SdePointShapeCompile(i, numfigures, numpoints, dim, is3d, shapepos, _buf, figurepos,
                                    _reverse, hasz, hasm,
                                    pointpos, pointsize, zvaluepos, mvaluepos);
                                break;
                            case 2:
                                // Passing -1 makes the builder start from the shape's own figure
                                // offset rather than from a given figure.
                                shp = f_SdeShapeCompile(i, -1, dim, is3d, shapepos, _buf, numfigures, numpoints,
                                    figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                                break;
                            case 3:
                                shp = f_SdePolygonShapeCompile(i, dim, is3d, numshapes, numfigures, shapepos, _buf, figurepos,
                                    numpoints, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                                break;
                            case 4:
                                shp = f_SdeMultiPointShapeCompile(i, dim, is3d, shapepos, _buf, numfigures, numpoints,
                                    figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                                break;
                            case 5:
                                shp = f_SdeArcPolylineShapeCompile(i, dim, numshapes, is3d, shapepos, _buf, numfigures,
                                    numpoints,
                                    figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                                break;
                            case 6:
                                shp = f_SdeMultiPolygonShapeCompile(i, dim, numshapes, is3d, shapepos, _buf, numfigures, figurepos,
                                    numpoints, _reverse, hasz, hasm,
                                    pointpos, pointsize, zvaluepos, mvaluepos);
                                break;
                            case 7:
                                shp = f_fSDE_FIGURE_COMPLEX(i, dim, numshapes, shapepos, _buf, numfigures, numpoints, is3d, figurepos, _reverse,
                                    hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos, numseg, segpos);
                                break;
                            case 8:
                                shp = f_SdeArcShapeCompile(i, -1, dim, is3d, shapepos, _buf, numfigures, numpoints,
                                    figurepos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                                break;
                            case 9:
                                shp = f_fSDE_FIGURE_COLLECT(i, -1, dim, numseg, is3d, shapepos, _buf, numfigures, numpoints,
                                    figurepos, segpos, _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos);
                                break;
                            case 10:
                                shp = f_fSDE_FIGURE_SIMPLE_POLY(i, dim, numshapes, numfigures, shapepos, _buf, figurepos, is3d, numpoints,
                                    _reverse, hasz, hasm, pointpos, pointsize, zvaluepos, mvaluepos, numseg, segpos);
                                break;
                            case 11:
                                shp = f_fSDE_FIGURE_NULL(i);
                                break;
                            default:
                                shp = null;
                                break;
                        }

                        if (shp != null) {
                            ((DRAROVEL_ShapeComplex)result).AddShape(shp);
                        }
                    }
                }
            }
            finally {
                result.Unlock();
            }
            return result ;
        }
        /// <summary>
        /// Writes a shape to the builder as the matching OpenGIS geometry. It recurses through
        /// complex shapes, so their members become nested geometries of one GeometryCollection.
        /// Coordinates go out as X,Y when the shape is XY, and as X,Y,Z,M for any other dimension.
        /// Shape types not handled in the switch emit no calls. As SqlGeometryBuilder requires, the
        /// SRID must be set on gb before the outermost BeginGeometry.
        /// </summary>
        static private void f_fEncodeSdeShape(DRAROVEL_Shape _shp, Microsoft.SqlServer.Types.SqlGeometryBuilder gb)
        {
            switch (_shp.ShapeType) {
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                    DRAROVEL_Point3D p1;

                    // A point shape is written from its first stored point only.
                    gb.BeginGeometry(Microsoft.SqlServer.Types.OpenGisGeometryType.Point);
                    p1 = _shp.GetPoint3D(0, 0);
                    if (_shp.Dimension == DRAROVEL_DimensionType.XY)
                        gb.BeginFigure(p1.X, p1.Y);
                    else
                        gb.BeginFigure(p1.X, p1.Y, p1.Z, p1.M);

                    gb.EndFigure();
                    gb.EndGeometry();
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                    int i ;
                    int j ;
                    gb.BeginGeometry(Microsoft.SqlServer.Types.OpenGisGeometryType.MultiPoint);
                    for (i = 0; i <= _shp.GetNumParts() - 1; i++) {
                        for (j = 0; j <= _shp.GetPartSize(i) - 1; j++) {
                            // Each stored point becomes its own Point geometry nested inside the
                            // MultiPoint.
                            gb.BeginGeometry(Microsoft.SqlServer.Types.OpenGisGeometryType.Point);
                            p1 = _shp.GetPoint3D(i, j);
                            if (_shp.Dimension == DRAROVEL_DimensionType.XY)
                                gb.BeginFigure(p1.X, p1.Y);
                            else
                                gb.BeginFigure(p1.X, p1.Y, p1.Z, p1.M);
                            gb.EndFigure();
                            gb.EndGeometry();
                        }
                    }
                    gb.EndGeometry();
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    // A single part is written as a bare LineString. Two or more parts are wrapped
                    // in a MultiLineString, which the matching test after the loop closes.
                    if (_shp.GetNumParts() > 1) gb.BeginGeometry(Microsoft.SqlServer.Types.OpenGisGeometryType.MultiLineString);
                    for (i = 0; i <= _shp.GetNumParts() - 1; i++) {
                        gb.BeginGeometry(Microsoft.SqlServer.Types.OpenGisGeometryType.LineString);
                        for (j = 0; j <= _shp.GetPartSize(i) - 1; j++) {
                            p1 = _shp.GetPoint3D(i, j);
                            // The first vertex opens the figure, and each later vertex adds a
                            // straight line to it.
                            if (j == 0) {
                                if (_shp.Dimension == DRAROVEL_DimensionType.XY)
                                    gb.BeginFigure(p1.X, p1.Y);
                                else
                                    gb.BeginFigure(p1.X, p1.Y, p1.Z, p1.M);
                            }
                            else {
                                if (_shp.Dimension == DRAROVEL_DimensionType.XY)
                                    gb.AddLine(p1.X, p1.Y);
                                else gb.AddLine(p1.X, p1.Y, p1.Z, p1.M);
                            }
                        }

                        gb.EndFigure();
                        gb.EndGeometry();
                    }
                    if (_shp.GetNumParts() > 1) gb.EndGeometry();
                    break;
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    // Every part becomes one ring figure of the same Polygon, in stored order, so
                    // the first part is taken as the exterior ring. Points are written as stored,
                    // and no closing point is added here.
                    gb.BeginGeometry(Microsoft.SqlServer.Types.OpenGisGeometryType.Polygon);
                    for (i = 0; i <= _shp.GetNumParts() - 1; i++) {
                        for (j = 0; j <= _shp.GetPartSize(i) - 1; j++) {
                            p1 = _shp.GetPoint3D(i, j);
                            if (j == 0) {
                                if (_shp.Dimension == DRAROVEL_DimensionType.XY)
                                    gb.BeginFigure(p1.X, p1.Y);
                                else
                                    gb.BeginFigure(p1.X, p1.Y, p1.Z, p1.M);
                            }
                            else {
                                if (_shp.Dimension == DRAROVEL_DimensionType.XY)
                                    gb.AddLine(p1.X, p1.Y);
                                else gb.AddLine(p1.X, p1.Y, p1.Z, p1.M);
                            }
                        }

                        gb.EndFigure();
                    }
                    gb.EndGeometry();
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeComplex:
                    gb.BeginGeometry(Microsoft.SqlServer.Types.OpenGisGeometryType.GeometryCollection);
                    for (i = 0; i <= ((DRAROVEL_ShapeComplex)_shp).ShapesCount - 1; i++) {
                        f_fEncodeSdeShape(((DRAROVEL_ShapeComplex)_shp).GetShape(i), gb);
                    }
                    gb.EndGeometry();
                    break;
            }
        }

        /// <summary>
        /// Appends the point whose ordinates start at the 0-based _offset in Coords. It reads two
        /// ordinates when _dim is 2, and otherwise X, Y and Z, so any ordinates past the third are
        /// skipped. Example: _offset 4 with _dim 3 reads Coords[4], [5] and [6].
        /// </summary>
        static private void f_fSdeInitPt(int _offset, int _dim, DRAROVEL_Shape _shp, DRAROVEL_SdoGeometry _sdo)
        {
            if (_dim == 2)
                _shp.AddPoint(GisPoint(
                    _sdo.Coords[_offset],
                    _sdo.Coords[(_offset + 1)]
                ));
            else
                _shp.AddPoint3D(GisPoint3D(
                    _sdo.Coords[_offset],
                    _sdo.Coords[(_offset + 1)],
                    _sdo.Coords[(_offset + 2)]
                ));
        }

        /// <summary>
        /// Fills _ptg from Coords at _offset in the same way. Z is set to 0 for two dimensions and
        /// M is always 0, so the arc and circle fitting below always gets 3D points.
        /// </summary>
        static private void f_fSdeInitPt3D(int _offset, int _dim, ref DRAROVEL_Point3D _ptg, DRAROVEL_SdoGeometry _sdo) {
            if (_dim == 2) {
                _ptg.X = _sdo.Coords[_offset];
                _ptg.Y = _sdo.Coords[_offset + 1];
                _ptg.Z = 0;
                _ptg.M = 0;
            }
            else {
                _ptg.X = _sdo.Coords[_offset];
                _ptg.Y = _sdo.Coords[_offset + 1];
                _ptg.Z = _sdo.Coords[_offset + 2];
                _ptg.M = 0;
            }
        }

        /// <summary>
        /// Appends an arc through a start, middle and end point by stroking the fitted arc. When no
        /// arc can be fitted from the three points, it adds the chord from the first point to the
        /// last instead.
        /// </summary>
        static private void f_fSdeInitArc(DRAROVEL_Point3D _first, DRAROVEL_Point3D _axis, DRAROVEL_Point3D _last, DRAROVEL_Shape _shp)
        {
           
            double R = 0;
            double angsz = 0;
            double Xc = 0;
            DRAROVEL_Point3D CNR = new DRAROVEL_Point3D();


            if (GisArcFrom3Points3D(_first, _axis, _last, ref CNR, ref R, ref angsz, ref Xc))
                _shp.StrokeArc(CNR, R, R, angsz, Xc, 0);
            else {
                _shp.AddPoint3D(_first);
                _shp.AddPoint3D(_last);
            }
        }

        /// <summary>
        /// Works like f_fSdeInitArc but fits a whole circle through the three points; the fallback
        /// adds the first and third points.
        /// </summary>
        static private void f_fSdeInitCircle(DRAROVEL_Point3D _p1, DRAROVEL_Point3D _p2, DRAROVEL_Point3D _p3, DRAROVEL_Shape _shp)
        {
            DRAROVEL_Point3D cnr = new DRAROVEL_Point3D();
           
            double R = 0;
            double Xc = 0;
            double angsz = 0;


            if (GisCircleFrom3Points3D(_p1, _p2, _p3, ref cnr, ref R, ref angsz, ref Xc))
                _shp.StrokeArc(cnr, R, R, angsz, Xc , 0);
            else {
                _shp.AddPoint3D(_p1);
                _shp.AddPoint3D(_p3);
            }
        }

        /// <summary>
        /// Converts one element, given by its type _eType, interpretation _interp, 0-based ordinate
        /// start and ordinate count, into points, arcs, parts or a label on _shp. Compound types (4
        /// and remainders 5 to 8) read their sub-element triples from ElemInfo and call this method
        /// again for each one. _iElement is the ElemInfo index of the current triple and is passed
        /// by reference. Compound branches leave it on the last triple they consumed, so the
        /// caller's step of 3 lands on the first unread one. issolid is set for remainders 7 and 8.
        /// </summary>
        static private void f_fSdeInitShapeHelper(ref int _iElement, int _gType,
            int _dimension, int _eType, int _interp, int _coordStart, int _coordCount, DRAROVEL_Shape _shp,
            DRAROVEL_SdoGeometry _sdo, ref bool issolid) {
            int ie ;
            int tmp;
            int nInt ;
            int nOffset ;
            int nElemType ;
            DRAROVEL_Point3D p1 = new DRAROVEL_Point3D();
            DRAROVEL_Point3D p2 = new DRAROVEL_Point3D();
            DRAROVEL_Point3D p3 = new DRAROVEL_Point3D();
            byte[] iJunk = new byte[4];

            string lbl ;
            DRAROVEL_Point3D[] poly = new DRAROVEL_Point3D[8];


            var k = 0;
            if ((_eType == 1) && (_interp == 1)) {
                f_fSdeInitPt(_coordStart, _dimension, _shp, _sdo);
            }
            else if ((_eType == 0) && (_interp == SDESDO_INTERP_GRAPHIC_TEXT)) {
                // Text elements ignore _coordStart. Coords[5] gives a length that drops by 2 per
                // character, Coords[0] gives the rotation, and the characters follow from
                // Coords[6], packed two per ordinate.
                k = (int) LorlaRel.RTL.__Global.Trunc(_sdo.Coords[5]);
                var i = 0;
                lbl = "";
                // Each ordinate is truncated to a 32-bit integer and its four bytes are split into
                // two chars: the low pair first, then the high pair, in the platform's byte order.
                // Example: a length of 6 takes two chars from Coords[6] and one from Coords[7],
                // then stops at the break.
                while (k > 0) {
                    iJunk = System.BitConverter.GetBytes(System.Convert.ToInt32(LorlaRel.RTL.__Global.Trunc(_sdo.Coords[6 + i])));
                    lbl += new string(System.BitConverter.ToChar(iJunk, 0), 1);
                    k -= 2;

                    if (k <= 0)
                        break;
                    lbl += new string(System.BitConverter.ToChar(iJunk, 2), 1);
                    k -= 2;
                    i += 1;
                }

                // The trimmed label and its rotation are stored only when the shape has a layer
                // that does not ignore shape parameters; otherwise the decoded text is dropped.
                if ((_shp.Layer != null) && !_shp.Layer.IgnoreShapeParams) {
                    _shp.Params.Labels.Value = LorlaRel.RTL.__Global.Trim(lbl);
                    _shp.Params.Labels.Rotate = LorlaRel.RTL.__Global.Trunc(_sdo.Coords[0]);
                }
            } // test for text, end
            else {
                // A point cluster: _interp gives the number of points, which are read from
                // consecutive ordinates. Example: _interp 3 in two dimensions reads offsets start,
                // start+2 and start+4.
                if ((_eType == 1) && (_interp > 1)) {
                    for (var i = 0; i <= _interp - 1; i++) {
                        f_fSdeInitPt(_coordStart + (i * _dimension), _dimension, _shp, _sdo);
                    }
                }
                else {
                    if ((_eType == 1) && (_interp == 0)) {
                        // unknow, ignore
                    }
                    else {
                        if ((_eType == 2) && (_interp == 1)) {
                            // Integer division drops a trailing partial point. Example: 7
                            // ordinates in two dimensions give 3 points.
                            tmp = _coordCount / _dimension;
                            for (k = 0; k <= tmp - 1; k++) {
                                f_fSdeInitPt(_coordStart + (k * _dimension), _dimension, _shp, _sdo);
                            }
                        }
                        else {
                            if ((_eType == 2) && (_interp == 2)) {
                                     tmp = _coordCount / _dimension;
                                     // Arcs are read as overlapping triples (k, k+1, k+2) with k
                                     // stepping by 2, so each arc's end point starts the next arc.
                                     // Example: 5 points give arcs over points 0-1-2 and 2-3-4.
                                     // With 4 points, only the first arc is built and point 3 goes
                                     // unused.
                                     for (k = 0; k <= tmp - 3; k = k + 2) {
                                         f_fSdeInitPt3D(_coordStart + (k * _dimension), _dimension, ref p1, _sdo);
                                         f_fSdeInitPt3D(_coordStart + ((k + 1) * _dimension), _dimension, ref p2,
                                             _sdo);
                                         f_fSdeInitPt3D(_coordStart + ((k + 2) * _dimension), _dimension, ref p3,
                                             _sdo);
                                         f_fSdeInitArc(p1, p2, p3, _shp);
                                     }
                                 }
                            else {
                                // Remainder 3 covers both outer (1003) and inner (2003) rings. The
                                // straight-line case adds the points as given and adds no closing
                                // point.
                                if ((_eType % 1000 == 3) && (_interp == 1)) {
                                    tmp = _coordCount / _dimension;
                                    for (k = 0; k <= tmp - 1; k++) {
                                        f_fSdeInitPt(_coordStart + (k * _dimension), _dimension, _shp, _sdo);
                                    }
                                }
                                else {
                                    if ((_eType % 1000 == 3) && (_interp == 2)) {
                                             tmp = _coordCount / _dimension;
                                             // Uses the same overlapping-triple walk as the arc
                                             // line string, here for a ring.
                                             for (k = 0; k <= tmp - 3; k += 2) {
                                                 f_fSdeInitPt3D(_coordStart + (k * _dimension), _dimension, ref p1, _sdo);
                                                 f_fSdeInitPt3D(_coordStart + ((k + 1) * _dimension), _dimension, ref p2,
                                                     _sdo);
                                                 f_fSdeInitPt3D(_coordStart + ((k + 2) * _dimension), _dimension, ref p3,
                                                     _sdo);
                                                 f_fSdeInitArc(p1, p2, p3, _shp);
                                             }
                                         }
                                    else {
                                        if ((_eType % 1000 == 3) && (_interp == 3)) {
                                                 f_fSdeInitPt3D(_coordStart, _dimension, ref p1, _sdo);
                                                 f_fSdeInitPt3D(_coordStart + _dimension, _dimension, ref p2, _sdo);
                                                 // In two dimensions, the two corners become a closed
                                                 // five-point ring. Example: corners (0,0) and (2,1)
                                                 // give (0,0), (2,0), (2,1), (0,1), (0,0).
                                                 if (_dimension == 2) {
                                                     _shp.AddPoint(GisPoint(p1.X, p1.Y));
                                                     _shp.AddPoint(GisPoint(p2.X, p1.Y));
                                                     _shp.AddPoint(GisPoint(p2.X, p2.Y));
                                                     _shp.AddPoint(GisPoint(p1.X, p2.Y));
                                                     _shp.AddPoint(GisPoint(p1.X, p1.Y));
                                                 }
                                                 else {
                                                     // In 3D the two corners span a box. poly holds its
                                                     // eight corners, and boxFaceCorners indexes them as 30 entries.
                                                     poly[0] = p2;
                                                     poly[1] = GisPoint3D(p1.X, p2.Y, p2.Z);
                                                     poly[2] = GisPoint3D(p1.X, p1.Y, p2.Z);
                                                     poly[3] = GisPoint3D(p2.X, p1.Y, p2.Z);
                                                     poly[4] = GisPoint3D(p2.X, p1.Y, p1.Z);
                                                     poly[5] = GisPoint3D(p2.X, p2.Y, p1.Z);
                                                     poly[6] = GisPoint3D(p1.X, p2.Y, p1.Z);
                                                     poly[7] = p1;
                                                     for (k = 0; k <= 29; k++) {
                                                         // A new part starts at every fifth entry after the
                                                         // first, which gives six closed faces; the first
                                                         // face goes into the part the caller already opened.
                                                         if (k > 0 && k % 5 == 0)
                                                             _shp.AddPart();
                                                         _shp.AddPoint3D(poly[boxFaceCorners[k]]);
                                                     }
                                                 }
                                             }
                                        else {
                                            if ((_eType % 1000 == 3) && (_interp == 4)) {
                                                     tmp = _coordCount / _dimension;
                                                     k = 0;
                                                     // Each pass reads three points, stepping k by
                                                     // _dimension ordinates between them, and strokes the
                                                     // circle through those points.
                                                     while (k < tmp - 2) {
                                                         f_fSdeInitPt3D(_coordStart + k, _dimension, ref p1, _sdo);
                                                         k = k + _dimension;
                                                         f_fSdeInitPt3D(_coordStart + k, _dimension, ref p2, _sdo);
                                                         k = k + _dimension;
                                                         f_fSdeInitPt3D(_coordStart + k, _dimension, ref p3, _sdo);
                                                         f_fSdeInitCircle(p1, p2, p3, _shp);
                                                     }
                                                 }
                                            else {
                                                // Compound line (type 4) or compound ring (remainder
                                                // 5): _interp counts the sub-element triples that
                                                // follow, and their pieces are added to the same
                                                // part in order.
                                                if ((_eType == 4) || (_eType % 1000 == 5)) {
                                                    var j = _interp;
                                                    _iElement = _iElement + 3;
                                                    while (j > 0) {
                                                        nInt = _sdo.ElemInfo[_iElement];
                                                        nElemType = _sdo.ElemInfo[(_iElement + 1)];
                                                        nOffset = _sdo.ElemInfo[(_iElement + 2)];
                                                        // A sub-element's ordinate count runs up to the next
                                                        // triple's 1-based start offset, or to the end of
                                                        // Coords for the last triple; the +1 turns the
                                                        // 1-based start into a count. Example: 10 ordinates
                                                        // and a start of 7 give 4 ordinates.
                                                        if (_iElement < _sdo.ElemInfoLen - 3) {
                                                            ie = _sdo.ElemInfo[(_iElement + 3)] - nInt;
                                                        }
                                                        else {
                                                            ie = _sdo.CoordsLen - nInt + 1;
                                                        }

                                                        j = j - 1;
                                                        // Every sub-element except the last also takes the
                                                        // point where the next one starts, so the pieces
                                                        // join. Example: in two dimensions with starts 1 and
                                                        // 5, ie is 4 and is widened to 6, covering the three
                                                        // points at offsets 1, 3 and 5.
                                                        if (j > 0) ie = ie + _dimension;
                                                        // nInt - 1 converts the 1-based start offset into
                                                        // the 0-based index that the point readers use;
                                                        // _sdo.GType is passed on in place of _gType.
                                                        f_fSdeInitShapeHelper(ref _iElement, _sdo.GType, _dimension,
                                                            nElemType,
                                                            nOffset,
                                                            nInt - 1, ie, _shp, _sdo, ref issolid);
                                                        _iElement = _iElement + 3;
                                                    }

                                                    // Stepping back one triple leaves _iElement on the
                                                    // last sub-element consumed, because the caller adds
                                                    // 3 after this call returns.
                                                    _iElement = _iElement - 3;
                                                }
                                                else if (_eType % 1000 == 6) {
                                                    // Remainder 6: each of the _interp sub-elements
                                                    // fills its own part. The part is marked as an outer
                                                    // ring when _eType is 1006 and as an inner ring
                                                    // otherwise. A new part is opened between
                                                    // sub-elements but not after the last one. Unlike
                                                    // the compound case, no shared end point is added.
                                                    int jj = _interp;
                                                    _iElement = _iElement + 3;
                                                    while (jj > 0) {
                                                        nInt = _sdo.ElemInfo[_iElement];
                                                        nElemType = _sdo.ElemInfo[(_iElement + 1)];
                                                        nOffset = _sdo.ElemInfo[(_iElement + 2)];
                                                        if (_iElement < (_sdo.ElemInfoLen - 3)) {
                                                            ie = _sdo.ElemInfo[(_iElement + 3)] - nInt;
                                                        }
                                                        else {
                                                            ie = _sdo.CoordsLen - nInt + 1;
                                                        }

                                                        jj = jj - 1;
                                                        f_fSdeInitShapeHelper(ref _iElement, _sdo.GType, _dimension,
                                                            nElemType,
                                                            nOffset,
                                                            nInt - 1, ie, _shp, _sdo, ref issolid);
                                                        if (_eType == 1006)
                                                            _shp.SetPartType(_shp.GetNumParts() - 1,
                                                                DRAROVEL_PartType.gisPartTypeOuterRing);
                                                        else
                                                            _shp.SetPartType(_shp.GetNumParts() - 1,
                                                                DRAROVEL_PartType.gisPartTypeInnerRing);
                                                        if (jj > 0)
                                                            _shp.AddPart();

                                                        _iElement = _iElement + 3;
                                                    }

                                                    _iElement = _iElement - 3;
                                                }
                                                else if (_eType % 1000 == 7) {
                                                    // Remainder 7 marks the shape as solid. With one
                                                    // sub-element, that triple is decoded. Any other
                                                    // _interp re-enters this method as a 1003 ring with
                                                    // the same ordinates, which does not move _iElement,
                                                    // so the final step back restores it.
                                                    int jj = _interp;
                                                    _iElement = _iElement + 3;
                                                    issolid = true;
                                                    if (jj == 1) {
                                                        while (jj > 0) {
                                                            nInt = _sdo.ElemInfo[_iElement];
                                                            nElemType = _sdo.ElemInfo[(_iElement + 1)];
                                                            nOffset = _sdo.ElemInfo[(_iElement + 2)];
                                                            if (_iElement < (_sdo.ElemInfoLen - 3)) {
                                                                ie = _sdo.ElemInfo[(_iElement + 3)] - nInt;
                                                            }
                                                            else {
                                                                ie = _sdo.CoordsLen - nInt + 1;
                                                            }

                                                            jj = jj - 1;
                                                            f_fSdeInitShapeHelper(ref _iElement, _sdo.GType,
                                                                _dimension,
                                                                nElemType,
                                                                nOffset,
                                                                nInt - 1, ie, _shp, _sdo, ref issolid);
                                                            _iElement = _iElement + 3;
                                                        }
                                                    }
                                                    else
                                                        f_fSdeInitShapeHelper(ref _iElement, _sdo.GType, _dimension, 1003,
                                                            _interp, _coordStart, _coordCount,
                                                            _shp, _sdo, ref issolid);

                                                    _iElement = _iElement - 3;
                                                }
                                                else if (_eType % 1000 == 8) {
                                                    int jj = _interp;
                                                    _iElement = _iElement + 3;
                                                    // Remainder 8 also marks the shape as solid. It
                                                    // decodes its _interp sub-elements one after another
                                                    // into the current shape and opens no parts here.
                                                    issolid = true;
                                                    while (jj > 0) {
                                                        nInt = _sdo.ElemInfo[_iElement];
                                                        nElemType = _sdo.ElemInfo[(_iElement + 1)];
                                                        nOffset = _sdo.ElemInfo[(_iElement + 2)];
                                                        if (_iElement < _sdo.ElemInfoLen - 3) {
                                                            ie = _sdo.ElemInfo[(_iElement + 3)] - nInt;
                                                        }
                                                        else {
                                                            ie = _sdo.CoordsLen - nInt + 1;
                                                        }

                                                        jj = jj - 1;
                                                        f_fSdeInitShapeHelper(ref _iElement, _sdo.GType, _dimension,
                                                            nElemType,
                                                            nOffset,
                                                            nInt - 1, ie, _shp, _sdo, ref issolid);
                                                        _iElement = _iElement + 3;
                                                    }

                                                    _iElement = _iElement - 3;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts every top-level element of an ordinate-array geometry into a child of _shp,
        /// which must be a DRAROVEL_ShapeComplex.
        /// </summary>
        static private void f_fSdeInitShape(int _gType, DRAROVEL_SdoGeometry _sdo,
            DRAROVEL_Shape _shp, ref bool issolid) {
            // k walks ElemInfo in triples of 1-based start offset, element type and
            // interpretation.
            int k = 0;
            int type;
            int interpol;
            int numsegm;

            // The dimension is taken from the thousands digit of the geometry type, with a minimum
            // of 2. Example: 3003 gives 3, 2001 gives 2, and a type below 1000 gives 0, which is
            // raised to 2.
            var iDim = LorlaRel.RTL.__Global.Max(2, _gType / 1000);

            while (k < _sdo.ElemInfoLen) {
                int kk = _sdo.ElemInfo[k];
                type = _sdo.ElemInfo[k + 1];
                interpol = _sdo.ElemInfo[k + 2];

                // The ordinate count for this element runs up to the next triple's start, or to
                // the end of Coords for the last triple.
                if (k < _sdo.ElemInfoLen - 3) {
                    numsegm = _sdo.ElemInfo[k + 3] - kk;
                }
                else {
                    numsegm = _sdo.CoordsLen - kk + 1;
                }

                DRAROVEL_Shape shp;
                switch (type) {
                    case 1:
                        // Exactly one point's ordinates make a single point; anything else of
                        // type 1 is decoded as a multipoint.
                        if (numsegm == iDim)
                            shp = new DRAROVEL_ShapePoint(_dim: _shp.Dimension);
                        else
                            shp = new DRAROVEL_ShapeMultiPoint(_dim: _shp.Dimension);
                        break;
                    case 0:
                    case 2:
                    case 4:
                        shp = new DRAROVEL_ShapeArc(_dim: _shp.Dimension);
                        break;
                    case 1003:
                    case 2003:
                    case 1005:
                    case 2005:
                        shp = new DRAROVEL_ShapePolygon(_dim: _shp.Dimension);
                        break;
                    // Types not listed here, such as 1006 or 1007, create no shape. Only their own
                    // triple is skipped, so their sub-element triples are then read as top-level
                    // elements.
                    default:
                        shp = null ;
                        break;
                }

                if (shp != null) {
                    // The helper writes into this first part. It takes k by reference so that
                    // compound elements can move k past their sub-elements before the step of 3.
                    shp.AddPart();
                    f_fSdeInitShapeHelper(ref k, _gType,
                        iDim, type, interpol,
                        kk - 1, numsegm, shp, _sdo, ref issolid);
                    ((DRAROVEL_ShapeComplex)_shp).AddShape(shp);
                }
                k = k + 3;
            }
        }
	}
}
