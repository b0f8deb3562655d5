/*
 * Decodes a leader entity through the object reader and turns its vertex list into a 3D shape.
 * ReadObject fills the fields between the inherited header and tail reads, and several groups are
 * read only when version checks pass. BuildShape later uses the stored points and extrusion. The
 * nested MetaClass supplies one shared descriptor that reports TDWG_Leader as its type and
 * constructs new leaders for a given super type.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /**
    * Leader object.
    */
    internal class TDWG_Leader : TDWG_Object
    {
        internal byte unknown_bit_1;
        internal UInt32 annot_type;
        internal UInt32 path_type;
        internal UInt32 numpts;
        internal TDWG_3D[] points;
        internal TDWG_3D end_pt_proj;
        internal TDWG_3D extrusion;
        internal TDWG_3D x_direction;
        internal TDWG_3D offset_to_block_inspt;
        internal TDWG_3D unknown_pt;
        internal double dimgap;
        internal double box_height;
        internal double box_width;
        internal byte hooklineonxdir;
        internal byte arrowhead_on;
        internal UInt32 arrowhead_type;
        internal double dimasz;
        internal byte unknown_bit_2;
        internal byte unknown_bit_3;
        internal UInt32 unknown_short_1;
        internal UInt32 byblock_color;
        internal byte unknown_bit_4;
        internal byte unknown_bit_5;
        internal TDWG_ObjectRef associated_annotation;
        internal TDWG_ObjectRef dimstyle;
        /** <inheritdoc/> */
        public override void ReadObject()
        {
            // The field values depend on the order of the rdr calls, which runs header, data
            // fields, readObjectTail, then the handle reads.
            readObjectHeader();

            rdr.fldB(ref unknown_bit_1);
            rdr.fldBS(ref annot_type);
            rdr.fldBS(ref path_type);
            rdr.fldBL(ref numpts);
            // The guard matters because numpts is unsigned. With 0, numpts - 1 would wrap to
            // 4294967295 and the loop would index into a points array that was never sized.
            if (numpts > 0)
            {
                LorlaRel.RTL.__Global.SetLength(ref points, (int)numpts);
                for (int i = 0; i <= numpts - 1; i++)
                    rdr.fld3BD(ref points[i]);
            }
            rdr.fld3BD(ref end_pt_proj);
            rdr.fld3BD(ref extrusion);
            rdr.fld3BD(ref x_direction);
            rdr.fld3BD(ref offset_to_block_inspt);
            // unknown_pt is read only when since(1014) passes, and dimgap only when versions(1012,
            // 1014) passes. Otherwise both keep their current values.
            if (rdr.since(1014))
                rdr.fld3BD(ref unknown_pt);
            if (rdr.versions(1012, 1014))
                rdr.fldBD(ref dimgap);
            rdr.fldBD(ref box_height);
            rdr.fldBD(ref box_width);
            rdr.fldB(ref hooklineonxdir);
            rdr.fldB(ref arrowhead_on);
            // unknown_short_1, unknown_bit_4 and unknown_bit_5 are filled either by this block or
            // by the since(1015) block below. That block reads only those three, not
            // arrowhead_type, dimasz, byblock_color or the other unknown bits.
            if (rdr.versions(1012, 1014))
            {
                rdr.fldBS(ref arrowhead_type);
                rdr.fldBD(ref dimasz);
                rdr.fldB(ref unknown_bit_2);
                rdr.fldB(ref unknown_bit_3);
                rdr.fldBS(ref unknown_short_1);
                rdr.fldBS(ref byblock_color);
                rdr.fldB(ref unknown_bit_4);
                rdr.fldB(ref unknown_bit_5);
            }
            if (rdr.since(1015))
            {
                rdr.fldBS(ref unknown_short_1);
                rdr.fldB(ref unknown_bit_4);
                rdr.fldB(ref unknown_bit_5);
            }

            readObjectTail();

            // The associated annotation handle is read only under since(1014). dimstyle is read in
            // every case, after it.
            if (rdr.since(1014))
                rdr.fldH(ref associated_annotation, 5);
            rdr.fldH(ref dimstyle, 5);
        }

        /** <inheritdoc/> */
        public override void BuildShape()
        {
            // The shape is created as an arc type with a Z dimension. setTransform is called with
            // the extrusion before any point is transformed.
            createShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
            setTransform(extrusion);

            shp.Lock(DRAROVEL_Lock.gisLockProjection);
            shp.AddPart();
            // All points go into one part in stored order. With numpts 0 the part stays empty, and
            // the guard again avoids the unsigned wrap of numpts - 1. Unlock pairs with the Lock
            // above before the inherited BuildShape runs.
            if (numpts > 0)
            {
                for (int i = 0; i <= numpts - 1; i++)
                    shp.AddPoint3D(transformPtg(points[i]));
            }

            shp.Unlock();
            base.BuildShape();
        }

        /** <inheritdoc/> */
        public override TDWG_Object.MetaClass GetMetaClass() { return MetaClass.Instance; }

        public TDWG_Leader(TDWG_ObjectSuperType _superType)
                           : base(_superType)
        { }

        /** <summary>
        *  Meta class element.
        * </summary>
        */
        public class MetaClass : TDWG_Object.MetaClass
        {
            /// <summary>
            /// One instance is created at type initialization and is shared by every caller of
            /// Instance. GetMetaClass therefore returns the same object for every leader.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            /// <summary>
            /// Default constructor.
            /// </summary>
            public MetaClass() { }

            /// <summary>
            /// Get static instance of the class.
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /** <inheritdoc/> */
            public override System.Type ActualType
            {
                get { return typeof(TDWG_Leader); }
            }

            /** <inheritdoc/> */
            public override object @new(TDWG_ObjectSuperType _superType)
            {
                // Each call builds a new leader for the given super type, and ReadObject fills its
                // fields afterwards.
                return new TDWG_Leader(_superType);
            }
        }
    }
}
