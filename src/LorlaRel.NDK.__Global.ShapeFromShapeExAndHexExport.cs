/*
 * Turns a serialized shape buffer into a DRAROVEL_Shape, and turns a shape back into hexadecimal
 * text. GisCreateShapeFromShapeEx reads a 32-bit type word at offset 0 and takes Z and M flags
 * from its top bits and from specific type numbers. It then picks one of four decoders: single
 * point; multipoint; arc or polygon, optionally with curve records; or multipatch with part
 * descriptors, normals, textures and materials. Each decoder locks the new shape with
 * gisLockInternal, adds parts and points, and unlocks it before returning. Unmatched types yield
 * null. The two export functions ask the shape for a variant byte array and join the bytes as hex
 * pairs, returning an empty string on null input or on any exception.
 */
using System ;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Misc globall functions.
    /// </summary>
	public static partial class __Global
    {
        /// <summary>
        /// Its value 65535 is used below as a 16-bit mask that keeps bits 16 and up of each
        /// multipatch part word for the part descriptor.
        /// </summary>
        internal const int OCI_DURATION_INVALID = 65535; // duration for which a temporary object will exist
        /// <summary>
        /// Retrieve DRAROVEL_Shape object from a serialized Bytes table.
        /// </summary>
        /// <param name="_ptr">      pointer</param>
        /// <returns>               created DRAROVEL_Shape or null</returns>
        public static DRAROVEL_Shape GisCreateShapeFromShapeEx( DRAROVEL_Bytes _ptr
                                                          )
        {
            // Locals are declared up front and reused across the branches. Names such as cidx,
            // cidy, cidz, m1, m2, hi and lo hold different offsets or counters in different
            // branches, so read each branch's own assignments rather than relying on the name.
            UInt32            shapeType  ;
            Boolean           hasZ       ;
            Boolean           hasM       ;
            Int32             clen       ;
            Int32             clenu      ;
            Int32             curlenl    ;
            Double            idx        ;
            Double            idy        ;
            Double            idz        ;
            Double            idm        ;
            Int32             cidx       ;
            Int32             cidy       ;
            Int32             cidz       ;
            Int32             sc1        ;
            Int32             sc2        ;
            Int32             sc3        ;
            Int32             sc3u       ;
            Int32             sc3l       ;
            Int32             np         ;
            Int32             nop        ;
            Int32             curlen     ;
            Int32             rlen       ;
            Int32             rsc1       ;
            Int32             rsc2       ;
            Int32             rsc3       ;
            // prev holds the X and Y of the vertex read just before the current one, and curve
            // segments use it as their start point. It begins as the type's default value.
            DRAROVEL_Point        prev       = default(DRAROVEL_Point) ;
            T_curve[]         curves     = null ;
            Boolean           curveFound ;
            // maxC carries a radius between vertices. The three-point case and the center-point
            // case set it, and the bit-64 case strokes with whatever value was last stored, which
            // is 0 if no arc has set it yet.
            Double            maxC       = 0 ;
            DRAROVEL_Point        d1         = default(DRAROVEL_Point) ;
            DRAROVEL_Point        pm         ;
            DRAROVEL_Point[]      pts4       = null ;
            Double            le         ;
            DRAROVEL_Material     mat        = default(DRAROVEL_Material) ;
            Boolean           lhz        ;
            Boolean           lhm        ;
            Boolean           is2d       ;
            Boolean           haso       ;
            Boolean           hasn       ;
            Boolean           hast       ;
            Boolean           hasp       ;
            Boolean           hasm       ;
            Int32             i          ;
            Int32             j          ;
            Int32             c          ;
            Int32             hi         ;
            Int32             lo         ;
            Int32             shiftc     ;
            Int32             m1         ;
            Int32             m2         ;
            Int32             mc         ;
            Int32             md         ;
            Int32             last       ;
            Int32             start      ;
            double stangle = 0;
            double stlong = 0;

            DRAROVEL_Shape result = null;

            // Null input returns null without touching the buffer.
            if( _ptr == null ) return result ;

            // The first four bytes hold the type word. A zero type returns null and builds no
            // shape.
            shapeType = _ptr.ReadUInt32(0);
            if (shapeType == 0) return result;
            // Bit 31 turns on Z and bit 30 turns on M. Each branch below also turns Z or M on for
            // particular plain type numbers, so either source is enough.
            hasZ = (shapeType & 0x80000000) != 0;
            hasM = (shapeType & 0x40000000) != 0;
            // Point branch: the low byte 0x34 catches types whose upper bits carry flags. Example:
            // type 11 sets both Z and M, so X, Y, Z and M are read from offsets 4, 12, 20 and 28.
            if (((shapeType == 1) || (shapeType == 21) || (shapeType == 11) || (shapeType == 9)) || ((shapeType & 0x000000FF) == 0x34))
            {
                hasZ = ((hasZ) || (shapeType == 11) || (shapeType == 9));
                hasM = ((hasM) || (shapeType == 21) || (shapeType == 11));

                result = new DRAROVEL_ShapePoint(DRAROVEL_GeometryHelper2.ShapeTypeFromRecordType(hasZ, hasM));
                result.Lock(DRAROVEL_Lock.gisLockInternal);
                result.AddPart();
                idx = _ptr.ReadDouble(4);
                idy = _ptr.ReadDouble(12);
                if (hasZ)
                    idz = _ptr.ReadDouble(20);
                else
                    idz = 0;
                // M sits right after Z when Z is present and right after Y otherwise, so its
                // offset is 28 or 20.
                if (hasM)
                    if (hasZ)
                        idm = _ptr.ReadDouble(28);
                    else
                        idm = _ptr.ReadDouble(20);
                else
                    idm = 0;
                // A NaN measure is stored as 0. Every branch below does the same.
                if (LorlaRel.RTL.__Global.IsNan(idm)) idm = 0;
                // Any Z or M adds a 3D point; otherwise only X and Y are kept.
                if ((hasZ) || (hasM))
                    result.AddPoint3D(GisPoint3D(idx, idy, idz, idm));
                else
                    result.AddPoint(GisPoint(idx, idy));
                result.Unlock();
                return result;
            }

            // Multipoint branch: plain types 8, 28, 18 and 20, or low byte 0x35.
            if (((shapeType == 8) || (shapeType == 28) || (shapeType == 18) || (shapeType == 20)) || ((shapeType & 0x000000FF) == 0x35))
            {
                hasZ = ((hasZ) || (shapeType == 18) || (shapeType == 20));
                hasM = ((hasM) || (shapeType == 28) || (shapeType == 18));

                result = new DRAROVEL_ShapeMultiPoint(DRAROVEL_GeometryHelper2.ShapeTypeFromRecordType(hasZ, hasM));
                result.Lock(DRAROVEL_Lock.gisLockInternal);
                result.AddPart();
                // The point count is at offset 36 and X/Y pairs start at 40, 16 bytes each. Z
                // values follow after a 16-byte range pair, and M values follow after another
                // 16-byte range, placed after the Z array when there is one. Example: with np 3, Z
                // starts at 40+48+16=104 and M at 104+16+24=144.
                np = _ptr.ReadInt32(36);
                cidx = 40 + 16 * np + 16; // start of Z values
                if (hasZ)
                    cidy = cidx + 16 + 8 * np; // start of M values
                else
                    cidy = 40 + 16 * np + 16; // start of M values

                // Point i takes its X/Y from the pair array and its Z and M from index i of the Z
                // and M arrays.
                for (i = 0; i <= np - 1; i++)
                {
                    idx = _ptr.ReadDouble(40 + i * 16);
                    idy = _ptr.ReadDouble(40 + i * 16 + 8);
                    if (hasZ)
                        idz = _ptr.ReadDouble(cidx + i * 8);
                    else
                        idz = 0;
                    if (hasM)
                        idm = _ptr.ReadDouble(cidy + i * 8);
                    else
                        idm = 0;
                    if (LorlaRel.RTL.__Global.IsNan(idm)) idm = 0;
                    if ((hasZ) || (hasM))
                        result.AddPoint3D(GisPoint3D(idx, idy, idz, idm));
                    else
                        result.AddPoint(GisPoint(idx, idy));
                }

                result.Unlock();
                return result;
            }

            // Arc and polygon branch. It shares one layout of part start indices followed by
            // coordinates, with optional Z, M and curve blocks.
            if (((shapeType == 3) || (shapeType == 23) || (shapeType == 13) || (shapeType == 10) || (shapeType == 5) || (shapeType == 25) || (shapeType == 15) || (shapeType == 19)) || ((shapeType & 0x000000FF) == 0x32) || ((shapeType & 0x000000FF) == 0x33))
            {
                hasZ = ((hasZ) || (shapeType == 13) || (shapeType == 10) || (shapeType == 15) || (shapeType == 19));
                hasM = ((hasM) || (shapeType == 23) || (shapeType == 13) || (shapeType == 25) || (shapeType == 15));
                // Bit 29 means curve records follow the vertex data.
                hasp = ((shapeType & 0x20000000) != 0);

                // The first four plain types and low byte 0x32 build an arc; the other plain types
                // and low byte 0x33 build a polygon.
                if (((shapeType == 3) || (shapeType == 23) || (shapeType == 13) || (shapeType == 10)) || ((shapeType & 0x000000FF) == 0x32))
                    result = new DRAROVEL_ShapeArc(DRAROVEL_GeometryHelper2.ShapeTypeFromRecordType(hasZ, hasM));
                else
                    result = new DRAROVEL_ShapePolygon(DRAROVEL_GeometryHelper2.ShapeTypeFromRecordType(hasZ, hasM));

                result.Lock(DRAROVEL_Lock.gisLockInternal);
                // The part count is at 36 and the point count at 40. Then come nop four-byte part
                // start indices from 44, so coordinates begin at clen. Example: 2 parts put the
                // first coordinate at 52.
                nop = _ptr.ReadInt32(36);
                np = _ptr.ReadInt32(40);
                clen = 44 + 4 * nop;

                // curlen walks past each block in turn. cidy and cidz mark the Z and M arrays,
                // each placed after a 16-byte range, and stay 0 when that dimension is absent.
                curlen = clen + 16 * np;
                if (hasZ)
                {
                    cidy = curlen + 16;
                    curlen = curlen + 16 + 8 * np; // start of M values
                }
                else
                    cidy = 0;
                if (hasM)
                {
                    cidz = curlen + 16;
                    curlen = curlen + 16 + 8 * np; // start of T values
                }
                else
                    cidz = 0;

                // When curves are present, a four-byte record count sits where curlen has arrived
                // after the M block, and the records follow it.
                if (hasp)
                {
                    rlen = _ptr.ReadInt32(curlen); // length of composite line part
                    curlen = curlen + 4; // start of composite line description
                    curlenl = curlen;
                }
                else
                {
                    curlenl = 0;
                    rlen = 0;
                }

                if (hasp)
                {
                    // Each curve record is a start-point index and a segment type, followed by a
                    // payload that depends on the type. Type 1 has two doubles and a flags int (20
                    // bytes), type 4 has four doubles (32), and type 5 has five doubles and an int
                    // (44). Other types read no payload.
                    LorlaRel.RTL.__Global.SetLength(ref curves, rlen);
                    for (i = 0; i <= rlen - 1; i++)
                    {
                        curves[i].startPoint = _ptr.ReadInt32(curlenl);
                        curlenl = curlenl + 4;
                        curves[i].segmentType = _ptr.ReadInt32(curlenl);
                        curlenl = curlenl + 4;
                        switch (curves[i].segmentType)
                        {
                            case 1: // circular arc
                                curves[i].v1 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].v2 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].bits = _ptr.ReadInt32(curlenl);
                                curlenl = curlenl + 4;
                                break;
                            case 4: // cureved arc
                                curves[i].v1 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].v2 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].v3 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].v4 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                break;
                            case 5: // spiral of archimedes
                                curves[i].v1 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].v2 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].v3 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].v4 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].v5 = _ptr.ReadDouble(curlenl);
                                curlenl = curlenl + 8;
                                curves[i].bits = _ptr.ReadInt32(curlenl);
                                curlenl = curlenl + 4;
                                break;
                        }
                    }
                    // lo counts vertices across all parts as one sequence, and last indexes the
                    // next curve record still to apply.
                    lo = 0;
                    last = 0;
                    curveFound = false;

                    for (i = 0; i <= nop - 1; i++)
                    {
                        result.AddPart();
                        if (i == nop - 1)
                            clenu = np - _ptr.ReadInt32(44 + i * 4);
                        else
                            clenu = _ptr.ReadInt32(44 + (i + 1) * 4) - _ptr.ReadInt32(44 + i * 4);
                        hi = _ptr.ReadInt32(44 + i * 4);
                        for (j = 0; j <= clenu - 1; j++)
                        {
                            idx = _ptr.ReadDouble(clen + hi * 16 + j * 16);
                            idy = _ptr.ReadDouble(clen + hi * 16 + j * 16 + 8);
                            if (hasZ)
                                idz = _ptr.ReadDouble(cidy + hi * 8 + j * 8);
                            else
                                idz = 0;
                            if (hasM)
                                idm = _ptr.ReadDouble(cidz + hi * 8 + j * 8);
                            else
                                idm = 0;
                            if (LorlaRel.RTL.__Global.IsNan(idm)) idm = 0;

                            // A record with startPoint s fires on the vertex with global index
                            // s+1, so the curve runs from prev to that vertex. Example: startPoint
                            // 0 fires on the second vertex read.
                            if ((hasp) && (last < rlen) && ((lo == curves[last].startPoint + 1)))
                                curveFound = true;

                            if (curveFound)
                            { // generate curve points list
                                // Each curve case produces the segment that ends at the current
                                // vertex, in place of a plain point.
                                switch (curves[last].segmentType)
                                {
                                    case 1:
                                        // The flag bits are tested in order. Bit 1 adds the vertex
                                        // as a straight point, and so does bit 32 without bit 64.
                                        // Bit 64 strokes around the vertex. Bit 128 fits an arc
                                        // through three points. Otherwise v1 and v2 are taken as a
                                        // center.
                                        is2d = (curves[last].bits & 1) == 1;
                                        haso = (curves[last].bits & 8) == 8;
                                        hast = (curves[last].bits & 32) == 32;
                                        hasn = (curves[last].bits & 64) == 64;
                                        hasm = (curves[last].bits & 128) == 128;

                                        if (is2d == true)
                                        {
                                            if ((hasZ) || (hasM))
                                                result.AddPoint3D(GisPoint3D(idx, idy, idz, idm));
                                            else
                                                result.AddPoint(GisPoint(idx, idy));
                                        }
                                        else if ((hast == true) && (hasn == false))
                                        {
                                            if ((hasZ) || (hasM))
                                                result.AddPoint3D(GisPoint3D(idx, idy, idz, idm));
                                            else
                                                result.AddPoint(GisPoint(idx, idy));
                                        }
                                        else if (hasn == true)
                                        {
                                            // The current vertex serves as the center, and v1 and
                                            // v2 are passed as the two angles. The radius is the
                                            // maxC value left over from an earlier arc.
                                            result.StrokeArc(GisPoint3D(idx, idy, idz, idm), // center
                                                            maxC, maxC, curves[last].v1, curves[last].v2, 0, 45);
                                        }
                                        else if (hasm == true)
                                        {
                                            // When prev, the stored point and the vertex define an
                                            // arc, the helper fills the center d1, the radius maxC
                                            // and the two angles. Otherwise the vertex is added as
                                            // a straight point.
                                            if (GisArcFrom3Points(prev, GisPoint(curves[last].v1, curves[last].v2), GisPoint(idx, idy), ref d1, ref maxC, ref stangle, ref stlong))
                                                result.StrokeArc(GisPoint3DFrom2D(d1), // center
                                                                maxC, maxC, stangle, stlong, 0, 45);
                                            else
                                            {
                                                if ((hasZ) || (hasM))
                                                    result.AddPoint3D(GisPoint3D(idx, idy, idz, idm));
                                                else
                                                    result.AddPoint(GisPoint(idx, idy));
                                            }
                                        }
                                        else
                                        {
                                            // The radius is the distance from prev to the stored
                                            // center, and haso is passed on to strokeArcByCenter
                                            // unchanged.
                                            d1 = GisPoint(curves[last].v1, curves[last].v2);
                                            maxC = GisPoint2Point(prev, d1);
                                            strokeArcByCenter(result, prev, GisPoint(idx, idy), GisPoint(curves[last].v1, curves[last].v2), haso, maxC);
                                        }
                                        break;
                                    case 4:
                                        // generate 10 part quater bezier curve
                                        LorlaRel.RTL.__Global.SetLength(ref pts4, 4);
                                        // The four points are prev, the two stored control points
                                        // and the vertex. le starts at 0.1, so prev is not added
                                        // again, and only 2D points are emitted whatever Z or M
                                        // the shape has.
                                        pts4[0] = prev;
                                        pts4[1] = GisPoint(curves[last].v1, curves[last].v2);
                                        pts4[2] = GisPoint(curves[last].v3, curves[last].v4);
                                        pts4[3] = GisPoint(idx, idy);
                                        le = 0.1;
                                        while (le <= 1)
                                        {
                                            result.AddPoint(bezierPoint(le, pts4));
                                            le = le + 0.1;
                                        }
                                        break;
                                    case 5:
                                        // v1 and v2 are the center. The start angle is the negated
                                        // angle from the center to prev, and the stroke spans one
                                        // full turn from there. v4 and v4 times v5 are passed as
                                        // the two radius arguments, and -v3 and 90 as the last
                                        // two.
                                        pm = GisPoint(curves[last].v1, curves[last].v2);
                                        // counterclockwise
                                        le = -1 * LorlaRel.RTL.__Global.ArcTan2(prev.Y - curves[last].v2, prev.X - curves[last].v1);
                                        // create arc first should be an angle as a spiral possbile
                                        result.StrokeArc(GisPoint3DFrom2D(pm),
                                                         curves[last].v4,
                                                         (curves[last].v4 * curves[last].v5),
                                                         le, le + TWOPI, -curves[last].v3, 90);
                                        break;
                                }
                                // Once a record has been applied, the next one becomes the
                                // candidate; records are consumed strictly in stored order.
                                curveFound = false;
                                last++;
                            }
                            else
                            {
                                if ((hasZ) || (hasM))
                                    result.AddPoint3D(GisPoint3D(idx, idy, idz, idm));
                                else
                                    result.AddPoint(GisPoint(idx, idy));
                            }

                            // prev is updated after every vertex, curved or not, so the next curve
                            // starts at this vertex.
                            prev.X = idx;
                            prev.Y = idy;
                            lo = lo + 1;
                        }
                    }
                    result.Unlock();
                    return result;
                }

                // Without curve data, each part runs from its start index up to the next part's
                // start index, and the last part runs up to np. Example: starts 0 and 4 with np 10
                // give parts of 4 and 6 points.
                for (i = 0; i <= nop - 1; i++)
                {
                    result.AddPart();
                    if (i == nop - 1)
                        clenu = np - _ptr.ReadInt32(44 + i * 4);
                    else
                        clenu = _ptr.ReadInt32(44 + (i + 1) * 4) - _ptr.ReadInt32(44 + i * 4);
                    hi = _ptr.ReadInt32(44 + i * 4);
                    for (j = 0; j <= clenu - 1; j++)
                    {
                        idx = _ptr.ReadDouble(clen + hi * 16 + j * 16);
                        idy = _ptr.ReadDouble(clen + hi * 16 + j * 16 + 8);
                        if (hasZ)
                            idz = _ptr.ReadDouble(cidy + hi * 8 + j * 8);
                        else
                            idz = 0;
                        if (hasM)
                            idm = _ptr.ReadDouble(cidz + hi * 8 + j * 8);
                        else
                            idm = 0;
                        if (LorlaRel.RTL.__Global.IsNan(idm)) idm = 0;

                        if ((hasZ) || (hasM))
                            result.AddPoint3D(GisPoint3D(idx, idy, idz, idm));
                        else
                            result.AddPoint(GisPoint(idx, idy));
                    }
                }
                result.Unlock();
                return result;
            }

            // Multipatch branch: plain types 32 and 31 both force Z and M, and low byte 0x36 takes
            // both from the flag bits.
            if ((shapeType == 32) || (shapeType == 31) || ((shapeType & 0x000000FF) == 0x36))
            {
                hasZ = ((hasZ) || (shapeType == 32) || (shapeType == 31));
                hasM = ((hasM) || (shapeType == 32) || (shapeType == 31));
                // Bit 28 means a block of rsc1 four-byte items follows the M data. It is only
                // stepped over here.
                lhz = ((shapeType & 0x10000000) != 0);
                lhm = ((shapeType & 0x08000000) != 0); // shape has normals
                hast = ((shapeType & 0x04000000) != 0); // shape has textures
                hasm = ((shapeType & 0x01000000) != 0); // shape has materials

                result = new DRAROVEL_ShapeMultiPatch(DRAROVEL_GeometryHelper2.ShapeTypeFromRecordType(hasZ, hasM));
                result.Lock(DRAROVEL_Lock.gisLockInternal);
                nop = _ptr.ReadInt32(36);
                np = _ptr.ReadInt32(40);

                // The layout is part start indices at 44, then one part word per part at cidy,
                // then coordinates at cidx. Example: nop 2 and np 5 give cidy 52, cidx 60 and m1
                // 140.
                cidy = 44 + 4 * nop;
                cidx = cidy + 4 * nop;
                m1 = cidx + 16 * np;
                // m2 marks the Z array, placed after its 16-byte range, and m1 keeps advancing to
                // the end of each block.
                if (hasZ)
                {
                    m2 = m1 + 16;
                    m1 = m1 + 16 + 8 * np;
                }
                else
                    m2 = 0;

                // Four bytes are read at the current position. When M exists, the M array starts
                // 20 bytes on, past these four bytes and a 16-byte range. Otherwise only the four
                // bytes are skipped.
                rlen = _ptr.ReadInt32(m1);
                if (hasM)
                {
                    cidz = m1 + 20;
                    m1 = m1 + 20 + 8 * np;
                }
                else
                {
                    cidz = 0;
                    m1 = m1 + 4;
                }
                // This count sizes the bit-28 block, which is skipped over only when that bit is
                // set.
                rsc1 = _ptr.ReadInt32(m1);

                if (lhz)
                {
                    rsc2 = m1 + 4;
                    m1 = m1 + 4 + 4 * rsc1;
                }
                else
                {
                    rsc2 = 0;
                    m1 = m1 + 4;
                }
                // Each normal is three singles, so the block spans 12 bytes per normal.
                rsc3 = _ptr.ReadInt32(m1); // normals count
                if (lhm)
                {
                    shiftc = m1 + 4; //  normals
                    m1 = m1 + 4 + 12 * rsc3;
                }
                else
                {
                    shiftc = 0;
                    m1 = m1 + 4;
                }

                // With textures, the layout is a count sc2, then sc3u, then nop four-byte part
                // offsets at mc, then sc2*sc3u singles at md.
                sc2 = _ptr.ReadInt32(m1);
                if (hast)
                {
                    m1 = m1 + 4;
                    sc3u = _ptr.ReadInt32(m1);
                    m1 = m1 + 4;
                    mc = m1;
                    md = m1 + 4 * nop;
                    m1 = md + 4 * sc3u * sc2;
                }
                else
                {
                    mc = 0;
                    md = 0;
                    sc3u = 0;
                    m1 = m1 + 4;
                }

                // With materials, the layout is the count sc3l, then a compression int, then
                // sc3l+1 four-byte offsets at start. The material byte stream begins at sc1, right
                // after the offsets.
                sc3l = _ptr.ReadInt32(m1); // materials

                if (hasm)
                {
                    m1 = m1 + 4;
                    sc3 = _ptr.ReadInt32(m1); // compression type
                    m1 = m1 + 4;
                    start = m1;
                    m1 = m1 + (sc3l + 1) * 4;
                    sc1 = m1;
                }
                else
                {
                    start = 0;
                    sc1 = 0;
                    sc3 = 0;
                }

                (result as DRAROVEL_ShapeMultiPatch).HasPartDescriptors = true;
                (result as DRAROVEL_ShapeMultiPatch).PartDescriptors.Resize(nop);
                // Each part word packs the part type in bits 0-3, two 6-bit fields at bits 4 and
                // 10, and the value from bit 16 up. Example: word 0x00010025 gives type 5, then 2,
                // 0 and 1.
                for (i = 0; i <= nop - 1; i++)
                {
                    result.AddPart();
                    if (i == nop - 1)
                        clenu = np - _ptr.ReadInt32(44 + i * 4);
                    else
                        clenu = _ptr.ReadInt32(44 + (i + 1) * 4) - _ptr.ReadInt32(44 + i * 4);
                    hi = _ptr.ReadInt32(44 + i * 4);
                    c = _ptr.ReadInt32(cidy + i * 4);
                    result.SetPartType(i, (DRAROVEL_PartType)(c & 0x0000000F));
                    (result as DRAROVEL_ShapeMultiPatch).PartDescriptors[i] = GisPartDescriptor(c & 0x0000000F, ((c >> 4) & 0x0000003F), ((c >> 10) & 0x0000003F), ((c >> 16) & __Global.OCI_DURATION_INVALID));
                    for (j = 0; j <= clenu - 1; j++)
                    {
                        idx = _ptr.ReadDouble(cidx + hi * 16 + j * 16);
                        idy = _ptr.ReadDouble(cidx + hi * 16 + j * 16 + 8);
                        if (hasZ)
                            idz = _ptr.ReadDouble(m2 + hi * 8 + j * 8);
                        else
                            idz = 0;
                        if (hasM)
                            idm = _ptr.ReadDouble(cidz + hi * 8 + j * 8);
                        else
                            idm = 0;
                        if (LorlaRel.RTL.__Global.IsNan(idm)) idm = 0;

                        if ((hasZ) || (hasM))
                            result.AddPointUnconditional3D(GisPoint3D(idx, idy, idz, idm));
                        else
                            result.AddPointUnconditional(GisPoint(idx, idy));
                    }
                }
                // Normals are copied in order at a 12-byte stride, and HasNormals is set either
                // way so the shape reflects the flag.
                if (lhm)
                {
                    (result as DRAROVEL_ShapeMultiPatch).HasNormals = true;
                    (result as DRAROVEL_ShapeMultiPatch).Normals.Resize(rsc3);
                    for (i = 0; i <= rsc3 - 1; i++)
                    {
                        (result as DRAROVEL_ShapeMultiPatch).Normals[i] =
                                GisSingleVector(_ptr.ReadSingle(shiftc + i * 12),
                                                _ptr.ReadSingle(shiftc + i * 12 + 4),
                                                _ptr.ReadSingle(shiftc + i * 12 + 8));
                    }
                }
                else
                    (result as DRAROVEL_ShapeMultiPatch).HasNormals = false;

                // Textures are sized as nop parts and sc2*sc3u coordinates before any offsets or
                // coordinates are stored.
                if (hast)
                {
                    (result as DRAROVEL_ShapeMultiPatch).HasTextures = true;
                    (result as DRAROVEL_ShapeMultiPatch).Textures.Resize(nop, sc2, sc3u);

                    for (i = 0; i <= nop - 1; i++)
                        (result as DRAROVEL_ShapeMultiPatch).Textures.SetPartOffset(i, _ptr.ReadInt32(mc + i * 4));

                    // Coordinates are copied as one flat run. Example: sc2 2 and sc3u 6 copy 12
                    // singles.
                    for (i = 0; i <= sc2 * sc3u - 1; i++)
                        (result as DRAROVEL_ShapeMultiPatch).Textures.SetTextureCoord(i, _ptr.ReadSingle(md + i * 4));
                }
                else
                    (result as DRAROVEL_ShapeMultiPatch).HasTextures = false;

                if (hasm)
                {
                    (result as DRAROVEL_ShapeMultiPatch).HasMaterials = true;
                    (result as DRAROVEL_ShapeMultiPatch).Materials.Resize(sc3l);

                    // The block-level code 3 maps to JPEG and 4 to JPEGPlus; any other value means
                    // no compression.
                    switch (sc3)
                    {
                        case 3:
                            (result as DRAROVEL_ShapeMultiPatch).Materials.CompressionType = DRAROVEL_CompressionType.gisCompressionTypeJPEG;
                            break;
                        case 4:
                            (result as DRAROVEL_ShapeMultiPatch).Materials.CompressionType = DRAROVEL_CompressionType.gisCompressionTypeJPEGPlus;
                            break;
                        default:
                            (result as DRAROVEL_ShapeMultiPatch).Materials.CompressionType = DRAROVEL_CompressionType.gisCompressionTypeNone;
                            break;
                    }

                    // Material i's bytes run from offset table entry i to entry i+1, both relative
                    // to sc1. This is why the table holds sc3l+1 entries.
                    for (i = 0; i <= sc3l - 1; i++)
                    {
                        hi = _ptr.ReadInt32(start + i * 4);
                        lo = _ptr.ReadInt32(start + (i + 1) * 4);

                        // Every field is reset before each stream is parsed, so a tag that the
                        // stream omits leaves that property at its default.
                        mat.CompressionType = DRAROVEL_CompressionType.gisCompressionTypeNone;
                        mat.HasColor = false;
                        mat.Color = System.Drawing.Color.Black;
                        mat.HasEdgeColor = false;
                        mat.EdgeColor = System.Drawing.Color.Black;
                        mat.HasEdgeWidth = false;
                        mat.EdgeWidth = 0;
                        mat.HasTransparency = false;
                        mat.Transparency = 0;
                        mat.HasShininess = false;
                        mat.Shininess = 0;
                        mat.HasTextureMap = false;
                        mat.Bpp = 0;
                        mat.Width = 0;
                        mat.Height = 0;
                        mat.Size = 0;
                        mat.Buffer = null;
                        mat.HasCullBackFaces = false;
                        mat.SharedTextureIndex = 0;
                        mat.HasSharedTexture = false;

                        // The stream is a series of one-byte tags, each followed by its payload.
                        // Tags 1 and 9 read three bytes as red, green and blue; tags 3, 4 and 10
                        // read one byte; tag 5 reads four bytes; tags 6 and 11 read nothing; tag 2
                        // reads a texture.
                        while (hi < lo)
                        {
                            c = _ptr.ReadByte(sc1 + hi);
                            hi = hi + 1;
                            switch (c)
                            {
                                case 1:
                                    mat.Color = System.Drawing.Color.FromArgb((Int32)_ptr.ReadByte(sc1 + hi), (Int32)_ptr.ReadByte(sc1 + hi + 1), (Int32)_ptr.ReadByte(sc1 + hi + 2));
                                    mat.HasColor = true;
                                    hi = hi + 3;
                                    break;
                                case 9:
                                    mat.EdgeColor = System.Drawing.Color.FromArgb((Int32)_ptr.ReadByte(sc1 + hi), (Int32)_ptr.ReadByte(sc1 + hi + 1), (Int32)_ptr.ReadByte(sc1 + hi + 2));
                                    mat.HasEdgeColor = true;
                                    hi = hi + 3;
                                    break;
                                case 2:
                                    // The texture header is one byte of bpp, two-byte width and
                                    // height, then four-byte size and compression, followed by
                                    // size bytes of image data copied into a buffer of that
                                    // length. Example: size 1000 moves hi forward by 13+1000.
                                    mat.Bpp = _ptr.ReadByte(sc1 + hi);
                                    hi = hi + 1;
                                    mat.Width = _ptr.ReadWord(sc1 + hi);
                                    hi = hi + 2;
                                    mat.Height = _ptr.ReadWord(sc1 + hi);
                                    hi = hi + 2;
                                    mat.Size = _ptr.ReadInt32(sc1 + hi);
                                    hi = hi + 4;
                                    c = _ptr.ReadInt32(sc1 + hi);
                                    switch (c)
                                    {
                                        case 3:
                                            mat.CompressionType = DRAROVEL_CompressionType.gisCompressionTypeJPEG;
                                            break;
                                        case 4:
                                            mat.CompressionType = DRAROVEL_CompressionType.gisCompressionTypeJPEGPlus;
                                            break;
                                        default:
                                            mat.CompressionType = DRAROVEL_CompressionType.gisCompressionTypeNone;
                                            break;
                                    }
                                    hi = hi + 4;
                                    if (mat.Buffer == null)
                                        LorlaRel.RTL.__Global.SetLength(ref mat.Buffer, mat.Size);
                                    else
                                        LorlaRel.RTL.__Global.SetLength(ref mat.Buffer, mat.Size);
                                    _ptr.CopyTo(
                                             mat.Buffer,
                                             0,
                                             sc1 + hi,
                                             mat.Size
                                            );
                                    mat.HasTextureMap = true;
                                    hi = hi + mat.Size;
                                    break;
                                case 3:
                                    mat.Transparency = _ptr.ReadByte(sc1 + hi);
                                    mat.HasTransparency = true;
                                    hi = hi + 1;
                                    break;
                                case 4:
                                    mat.Shininess = _ptr.ReadByte(sc1 + hi);
                                    mat.HasShininess = true;
                                    hi = hi + 1;
                                    break;
                                case 10:
                                    mat.EdgeWidth = _ptr.ReadByte(sc1 + hi);
                                    mat.HasEdgeWidth = true;
                                    hi = hi + 1;
                                    break;
                                case 5:
                                    mat.SharedTextureIndex = _ptr.ReadInt32(sc1 + hi);
                                    mat.HasSharedTexture = true;
                                    hi = hi + 4;
                                    break;
                                case 6:
                                    mat.HasCullBackFaces = true;
                                    break;
                                case 11:
                                    // future
                                    break;
                            } // eof case
                        } // eof while
                        (result as DRAROVEL_ShapeMultiPatch).Materials[i] = mat;
                    }
                }
                else
                    (result as DRAROVEL_ShapeMultiPatch).HasMaterials = false;

                // The lock is released only after parts, normals, textures and materials have all
                // been filled.
                result.Unlock();
            }
            // Types that match no branch reach here with result still null.
            return result;
        }

        /// <summary>
        /// Get hex string representation fromm geometry.
        /// </summary>
        /// <param name="_shp">
        /// input geometry
        /// </param>
        /// <returns>
        /// hex string
        /// </returns>
        public static string GisExportGeometry2Hex(DRAROVEL_Shape _shp)
        {
            object o = null;
            object v;
            string s;
            Int32 i;

            string result = "";
            // A null shape gives an empty string.
            if (_shp == null) return result;
            try
            {
                // ExportToVAR fills o with a variant array. Each element from index 0 to its upper
                // bound becomes two hex digits appended in order. Example: elements 1 and 16 give
                // 0110.
                _shp.ExportToVAR(ref o);
                v = o;
                for (i = 0; i <= LorlaRel.RTL.__Global.VarArrayHighBound(v, 1); i++)
                {
                    s = LorlaRel.RTL.__Global.IntToHex(VarToInt32(LorlaRel.RTL.__Global.VarArrayGetItem(v, i)), 2);
                    result = result + s;
                }
                // The variant is cleared once the text is built.
                v = LorlaRel.RTL.__Global.Unassigned();
            }
            catch (System.Exception)
            {
                // Any exception discards the partial text and returns an empty string.
                result = "";
                v = LorlaRel.RTL.__Global.Unassigned();
            }
            return result;
        }

        /// <summary>
        /// Get hex string representation fromm geometry.
        /// </summary>
        /// <param name="_shp">
        /// input geometry
        /// </param>
        /// <returns>
        /// hex string
        /// </returns>
        public static string GisExportWKB2Hex(DRAROVEL_Shape _shp)
        {
            object o = null;
            object v;
            string s;
            Int32 i;

            string result = "";
            if (_shp == null) return result;
            try
            {
                // Same steps as GisExportGeometry2Hex, but the bytes come from ExportToWKB.
                // Example: elements 0 and 1 give 0001.
                _shp.ExportToWKB(ref o);
                v = o;
                for (i = 0; i <= LorlaRel.RTL.__Global.VarArrayHighBound(v, 1); i++)
                {
                    s = LorlaRel.RTL.__Global.IntToHex(VarToInt32(LorlaRel.RTL.__Global.VarArrayGetItem(v, i)), 2);
                    result = result + s;
                }
                v = LorlaRel.RTL.__Global.Unassigned();
            }
            catch (System.Exception)
            {
                // On any exception the text built so far is dropped and the variant cleared, so
                // callers see only an empty string.
                result = "";
                v = LorlaRel.RTL.__Global.Unassigned();
            }
            return result;
        }

	} // eof static class __Global
} // eof namespace LorlaRel.NDK
