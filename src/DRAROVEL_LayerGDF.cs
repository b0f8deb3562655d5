/*
 * Loads a text file of fixed-width 80-character lines into vector shapes and returns their
 * attribute values on request. setUp first reads header and definition records into lookup lists.
 * For each section it then stores the file offsets of coordinate, node and edge lines in hash
 * maps, and builds point, line and complex shapes by seeking back to those offsets and parsing
 * coordinates. Attribute records are not parsed during loading: only their offsets and each
 * shape's attribute ids are kept, and getFieldInternal later seeks the still-open stream to read
 * them. All readers share one current line, gdfLine, from which parseStr and parseNum cut
 * fixed-width fields, continuing a field onto the next line when the line's last character is '1'.
 */
using System;
using System.Collections.Generic;
using System.IO;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// GIS Layer for GDF reader.
    /// </summary>
    public class DRAROVEL_LayerGDF : DRAROVEL_LayerVector
    {
      public class MetaClass : LorlaRel.NDK.DRAROVEL_LayerVector.MetaClass
      {
        /// <summary>
        /// The single instance is built once by the static constructor and is returned both by
        /// Instance and by GetMetaClass.
        /// </summary>
        static MetaClass() {
            fInstance = new MetaClass();
        }
         public MetaClass()
          : base()
         {
         }

         internal static readonly MetaClass fInstance;
         public static MetaClass Instance { get { return DRAROVEL_LayerGDF.MetaClass.fInstance; } }

         public override Type ActualType { get { return typeof(LorlaRel.NDK.DRAROVEL_LayerGDF); } }

         /// <summary>
         /// Returns a new layer built by the parameterless constructor, with no file read yet.
         /// </summary>
         public override object  @new(
                                     )
         {
            return new DRAROVEL_LayerGDF(
                                   );
         }

      }
      /// <summary>
      /// Class to read GDF files. Gbf part with maps (edge, node etc.) is
      /// loaded to memory. Small files will by loaded to memory. Large
      /// files are read while paning or zooming - large area has to be
      /// shown else it will take a while or no records will be shown.
      /// </summary>
      public DRAROVEL_LayerGDF()
      {
         // Adds one more subtype to the set inherited from the base constructor: the set is
         // converted to a typed Set, joined with a one-member set and converted back.
         FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(this.FSubType) + 
                    new LorlaRel.RTL.Set<LorlaRel.NDK.DRAROVEL_LayerSubType>(new byte[] { 18 }));
         // pointBuf is created here rather than in prepareLists because it is kept for the life of
         // the layer and freed only in doDestroy.
         pointBuf = new DRAROVEL_Point3DList();
      }

      /// <summary>
      /// Stream over the whole file. It stays open after setUp because getFieldInternal seeks it to
      /// read attribute records, and it is freed in doDestroy.
      /// </summary>
      private DRAROVEL_BufferedFileStream gdfFile;
      /// <summary>
      /// Set by gdfFetchLine once the stream position reaches the file size; while it is set,
      /// gdfFetchLine leaves gdfLine unchanged.
      /// </summary>
      private bool gdfEof;
      /// <summary>
      /// Count of lines fetched, including lines fetched again after seeks; it is reported in
      /// structure errors and drives progress reporting.
      /// </summary>
      private int gdfLineNo;
      private int gdfLineMax;
      /// <summary>
      /// Position just before the current line was fetched in setUp's loops, passed to the viewer
      /// as the progress value.
      /// </summary>
      private long gdfLastPos;
      /// <summary>
      /// The current 80-character line. Every parse method reads from it, and parseInternal may
      /// replace it with the next line.
      /// </summary>
      private string gdfLine;
      /// <summary>
      /// Number of line-break characters after each 80-character line, found by GetBreakCount. Line
      /// starts are 80 plus this value apart, for example 82 with CR LF endings.
      /// </summary>
      private int breakCount;
      private DRAROVEL_Shape currShape;
      private string headerInfo;
      /// <summary>
      /// coordMap maps a coordinate record id to the start offset of its line. nodeMap maps a node
      /// id to the offset of its coordinate line, edgeMap and lineMap map ids to their own line
      /// offsets, and pointMap maps a point id to a coordinate line offset. All five are cleared at
      /// the end of each section.
      /// </summary>
      private DRAROVEL_HashList coordMap;
      private DRAROVEL_HashList nodeMap;
      private DRAROVEL_HashList pointMap;
      private DRAROVEL_HashList edgeMap;
      private DRAROVEL_HashList lineMap;
      private DRAROVEL_StringList attrNames;
      /// <summary>
      /// Sorted list from attribute record id to the offset of its line, kept after loading for
      /// getFieldInternal.
      /// </summary>
      private DRAROVEL_StringList attrMap;
      /// <summary>
      /// Sorted list of joined key and text entries added by addName and searched by getAttValDef.
      /// </summary>
      private DRAROVEL_StringList nameList;
      /// <summary>
      /// Sorted list keyed by a shape's uid as a decimal string; each entry holds a T_ObjAttr with
      /// that shape's attribute record ids.
      /// </summary>
      private DRAROVEL_StringList shapeAttrs;
      private DRAROVEL_StringList featureDefs;
      private DRAROVEL_StringList defaultAttrValues;
      private DRAROVEL_StringList attrValueDefs;
      private DRAROVEL_StringList recDefs;
      /// <summary>
      /// Reusable record objects. Each read method overwrites the one it fills, so their contents
      /// are valid only until the next read of the same kind.
      /// </summary>
      private object pointRec;
      private object lineRec;
      private object faceRec;
      private object complexRec;
      private object attrRec;
      private DRAROVEL_Point3D currPoint;
      private DRAROVEL_Point3DList pointBuf;
      /// <summary>
      /// Column widths for coordinates and the edge count; zero makes the readers fall back to
      /// their default widths. setUp resets them for each load, and addFieldDefinition or
      /// coordinate detection may change them.
      /// </summary>
      private int xLen;
      private int yLen;
      private int zLen;
      private int numEdgeLen;
      private int extraLen;
      /// <summary>
      /// True until the first coordinate line has been read; after that the coordinate widths stay
      /// fixed for the rest of the load.
      /// </summary>
      private bool detectCoordLen;
      private int codePage;
      private int outCodePage;
      /// <summary>
      /// When set, the text of an attribute value definition starts three characters further along
      /// the line.
      /// </summary>
      private bool longAttrValues;

        /// <summary>
        /// Fills the shared attrRec from the attribute line in gdfLine. If a record definition is
        /// found in recDefs, fields are read in the order the definition names them; otherwise a
        /// fixed default layout is used.
        /// </summary>
        internal void readAttribute()
        {
            int recIdx = 0;

            // Unlike the other readers, parsing starts at the first character, so REC_DESCR takes
            // the two-character record code itself.
            int p = __Global.StringFirst();

            int idx = 0;

            T_Attrobj attrobj = (T_Attrobj)attrRec;
            if (recDefs.Find(StringTable.Get(488010), ref recIdx))
            {
                T_RecDefobj reccat = recDefs.get_Objects(recIdx) as T_RecDefobj;
                // Each listed field name is compared with the known names; a name that matches
                // none is passed over without consuming any characters of the line.
                while (idx < (((reccat.AFlds == null) ? 0 : reccat.AFlds.Length)))
                {
                    if (reccat.AFlds[idx] == StringTable.Get(488018))
                        attrobj.REC_DESCR = (int)parseNum(ref p, 0, 2);
                    else if (reccat.AFlds[idx] == StringTable.Get(488040))
                        attrobj.SATT_ID = (uint)parseNum(ref p, 0, 10);
                    else if (reccat.AFlds[idx] == StringTable.Get(488058))
                        attrobj.FROM_ = (int)parseNum(ref p, 0, 5);
                    else if (reccat.AFlds[idx] == StringTable.Get(488070))
                        attrobj.TO_ = (int)parseNum(ref p, 0, 5);
                    else if (reccat.AFlds[idx] == StringTable.Get(488078))
                        attrobj.ABS_REL = parseStr(ref p, 0, 1);
                    else if (reccat.AFlds[idx] == StringTable.Get(488096))
                        attrobj.ATT_DIR = parseStr(ref p, 0, 1);
                    else if (reccat.AFlds[idx] == StringTable.Get(488114))
                    {
                        // In the definition, the count is followed by the per-attribute field
                        // names, so idx is moved onto the first of them.
                        attrobj.NUM_ATT = (int)parseNum(ref p, 0, 5);
                        idx++;
                        if (attrobj.NUM_ATT > 0)
                        {
                            LorlaRel.RTL.__Global.SetLength<T_AttrAtt>(ref attrobj.ATT_TAB, attrobj.NUM_ATT);
                            for (int i = 0; i < attrobj.NUM_ATT; i++)
                            {
                                // Each of the three per-attribute fields is read only when the
                                // definition lists it at idx, so a definition may leave some of
                                // them out.
                                if (reccat.AFlds[idx] == StringTable.Get(488132))
                                {
                                    attrobj.ATT_TAB[i].ATT_TYPE = parseStr(ref p, 0, 2);
                                    idx++;
                                }
                                if (reccat.AFlds[idx] == StringTable.Get(488156))
                                {
                                    attrobj.ATT_TAB[i].DESC_ID = (int)parseNum(ref p, 0, 5);
                                    idx++;
                                }
                                if (reccat.AFlds[idx] == StringTable.Get(488178))
                                {
                                    attrobj.ATT_TAB[i].ATT_VAL = parseStr(ref p, 0, 10);
                                }
                                // After the third field idx points at that field's name, so
                                // stepping back two returns it to the first per-attribute name for
                                // the next entry. After the last entry idx stays put and the outer
                                // idx++ moves past the group. With NUM_ATT 2 and the three names
                                // at 5, 6 and 7: entry one ends at 7 and steps back to 5, entry
                                // two ends at 7, then idx becomes 8.
                                if (i < attrobj.NUM_ATT - 1)
                                    idx -= 2;
                            }
                        }
                    }
                    idx++;
                }
            }
            else
            {
                // Without a definition the layout is fixed: a 2-character descriptor, a
                // 10-character id, two 5-character numbers, two single characters, then a
                // 5-character attribute count and, for each attribute, a 2-character type, a
                // 5-character number and a 10-character value.
                attrobj.REC_DESCR = (int)parseNum(ref p, 0, 2);
                attrobj.SATT_ID = (uint)parseNum(ref p, 0, 10);
                attrobj.FROM_ = (int)parseNum(ref p, 0, 5);
                attrobj.TO_ = (int)parseNum(ref p, 0, 5);
                attrobj.ABS_REL = parseStr(ref p, 0, 1);
                attrobj.ATT_DIR = parseStr(ref p, 0, 1);
                attrobj.NUM_ATT = (int)parseNum(ref p, 0, 5);
                if (attrobj.NUM_ATT > 0)
                {
                    LorlaRel.RTL.__Global.SetLength<T_AttrAtt>(ref attrobj.ATT_TAB, attrobj.NUM_ATT);
                    for (int i = 0; i < attrobj.NUM_ATT; i++)
                    {
                        attrobj.ATT_TAB[i].ATT_TYPE = parseStr(ref p, 0, 2);
                        attrobj.ATT_TAB[i].DESC_ID = (int)parseNum(ref p, 0, 5);
                        attrobj.ATT_TAB[i].ATT_VAL = parseStr(ref p, 0, 10);
                    }
                }
            }
        }

        /// <summary>
        /// Records where the current coordinate line starts, keyed by the 10-character id that
        /// follows the 2-character record code.
        /// </summary>
        internal void mapCoordinates()
        {
            int p = __Global.StringFirst() + 2;
            // gdfFetchLine leaves the stream after the 80 characters and the line break, so
            // subtracting both gives the line start. A line read from offset 820 with CR LF
            // endings leaves the stream at 902, and 902 - 80 - 2 = 820.
            long pos = this.gdfFile.Position - 80 - this.breakCount;
            this.coordMap.Add(parseStr(ref p, 0, 10), pos);
        }

        /// <summary>
        /// Works like mapCoordinates but for edge lines, whose offsets getEdgeIdxByID later seeks
        /// to.
        /// </summary>
        internal void mapEdges()
        {
            int p = __Global.StringFirst() + 2;
            long pos = this.gdfFile.Position - 80 - this.breakCount;
            this.edgeMap.Add(parseStr(ref p, 0, 10), pos);
        }

        /// <summary>
        /// A node is not given its own offset; it maps straight to the offset of its coordinate
        /// line. Coordinate records must therefore be mapped before the nodes that refer to them,
        /// and a node whose coordinate id is unknown is left out.
        /// </summary>
        internal void mapNodes()
        {
            int p = __Global.StringFirst() + 2;

            string cnt = parseStr(ref p, 0, 10);

            string gone = parseStr(ref p, 0, 10);
            object tag;
            if (this.coordMap.Find(gone, out tag))
                this.nodeMap.Add(cnt, tag);
        }

        /// <summary>
        /// Only the offset of an attribute line is stored here; readAttribute parses its contents
        /// later, when getFieldInternal asks for a value.
        /// </summary>
        internal void mapAttributes()
        {
            int p = __Global.StringFirst() + 2;
            string cnt = parseStr(ref p, 0, 10);

            long pos = this.gdfFile.Position - 80 - this.breakCount;
            this.attrMap.AddObject(cnt, pos);
        }

        /// <summary>
        /// Stores the full name of a 2-character attribute type code and registers a string field
        /// named by that code, so attribute values can be requested by the code.
        /// </summary>
        internal void addAttributeDefinition()
        {
            int p = __Global.StringFirst() + 2;
            string tcode = parseStr(ref p, 2);
            // The name is read from a fixed column rather than right after the code. Its
            // 80-character width runs to the end of the line and continues onto the next line when
            // this one is flagged as continued.
            p = __Global.StringFirst() + 43;
            string tname = parseStr(ref p, 80);
            this.attrNames.set_Values(tcode, tname);

            AddFieldInternal(tcode, DRAROVEL_FieldType.gisFieldTypeString, 1, 0);
        }

        /// <summary>
        /// Stores a 10-character value under a 2-character code.
        /// </summary>
        internal void addDefaultAttributeValue()
        {
            int p = __Global.StringFirst() + 2;
            string cnt = parseStr(ref p, 0, 2);
            string tag = parseStr(ref p, 0, 10);
            this.defaultAttrValues.set_Values(cnt, tag);
        }

        /// <summary>
        /// Keys each value text by the 2-character code joined with the 10-character value, the
        /// same key getAttValDef builds from an attribute's type and value.
        /// </summary>
        internal void addAttributeValueDefinition()
        {
            int p = __Global.StringFirst() + 2;
            string t1 = parseStr(ref p, 0, 2);
            string t2 = parseStr(ref p, 0, 10);
            string key = t1 + t2;
            // Set by addRecDefinition; skips three extra characters before the text.
            if (longAttrValues)
                p = p + 3;
            string tag = parseStr(ref p, 0, 80);
            this.attrValueDefs.set_Values(key, tag);
        }

        /// <summary>
        /// Maps a 4-character feature code to a 20-character name, which buildFeature writes onto
        /// each shape.
        /// </summary>
        internal void addFeatureDefinition()
        {
            int p = __Global.StringFirst() + 2;
            string t1 = parseStr(ref p, 0, 4);
            string tname = parseStr(ref p, 0, 20);
            this.featureDefs.set_Values(t1, tname);
        }

        /// <summary>
        /// Reads a 10-character field name and a 2-character width, and stores the width in the
        /// matching coordinate or count width; other names are ignored.
        /// </summary>
        internal void addFieldDefinition()
        {
            int p = __Global.StringFirst() + 2;
            string tname = LorlaRel.RTL.__Global.Trim(parseStr(ref p, 10));
            string tval = parseStr(ref p, 2);
            // When the trimmed width equals the compared string it becomes 0, so later reads use
            // their default width.
            int cnt = (LorlaRel.RTL.__Global.Trim(tval) != StringTable.Get(488200)) ? LorlaRel.RTL.__Global.StrToInt(tval) : 0;
            if (tname == StringTable.Get(488206))
                this.xLen = cnt;
            else if (tname == StringTable.Get(488224))
                this.yLen = cnt;
            else if (tname == StringTable.Get(488242))
                this.zLen = cnt;
            else if (tname == StringTable.Get(488260))
                this.numEdgeLen = cnt;
            else if (tname == StringTable.Get(488280))
                this.extraLen = cnt;
        }

        /// <summary>
        /// Builds one multipoint shape from the point record in gdfLine. Each knot id found in
        /// nodeMap adds the points of its coordinate line, then the feature name is set and any
        /// attribute ids are saved under the shape's uid.
        /// </summary>
        internal void addPoint()
        {
            // The position after this record's first line is saved and restored in the finally
            // block. readPoint may fetch continuation lines and addCoordsByPos seeks to other
            // lines, so restoring lets setUp's scan resume just after this line.
            long p = gdfFile.Position;
            T_PointObj pointobj = (T_PointObj)pointRec;

            try
            {
                readPoint();
                shapeBeginAdding(DRAROVEL_ShapeType.gisShapeTypeMultiPoint);
                try
                {
                    object tag;
                    for (int I2 = 0; I2 < pointobj.NUM_KNOT; I2++)
                    {
                        if (nodeMap.Find(pointobj.KNOT_TAB[I2], out tag))
                        {
                            addCoordsByPos((long)tag);
                            // The point id is mapped to the coordinate line offset so getPointByID
                            // can rebuild the point when a complex feature refers to it.
                            pointMap.Add(pointobj.POINT_ID, tag);
                        }
                    }
                }
                finally
                {
                    // Unlocking in finally pairs with the lock taken in shapeBeginAdding, even
                    // when a lookup throws.
                    shapeEndAdding();
                }
                buildFeature(pointobj.FEAT_CODE);
                if (pointobj.NUM_ATT > 0)
                {
                    T_ObjAttr attrobj = new T_ObjAttr();
                    LorlaRel.RTL.__Global.SetLength<string>(ref attrobj.attrList, pointobj.NUM_ATT);
                    for (int I3 = 0; I3 < pointobj.NUM_ATT; I3++)
                    {
                        attrobj.attrList[I3] = pointobj.ATT_TAB[I3];
                    }
                    // Attribute values are not read now; only the ids are kept, keyed by the uid
                    // as a decimal string, for getFieldInternal.
                    shapeAttrs.AddObject(LorlaRel.RTL.__Global.IntToStr(currShape.Uid), attrobj);
                }
            }
            finally
            {
                gdfFile.Position = p;
            }
        }

        /// <summary>
        /// After the record code the layout is: 10-character id, 5-character number, 4-character
        /// feature code, a 5-character knot count followed by that many 10-character knot ids, then
        /// a 5-character attribute count followed by that many 10-character attribute ids. A count
        /// of zero leaves the old table unresized.
        /// </summary>
        internal void readPoint()
        {
            int p = __Global.StringFirst() + 2;

            T_PointObj pointobj = (T_PointObj)pointRec;
            pointobj.POINT_ID = parseStr(ref p, 0, 10);
            pointobj.DESC_ID = (int)parseNum(ref p, 0, 5);
            pointobj.FEAT_CODE = parseStr(ref p, 0, 4);

            pointobj.NUM_KNOT = (int)parseNum(ref p, 0, 5);
            if (pointobj.NUM_KNOT > 0)
            {
                LorlaRel.RTL.__Global.SetLength<string>(ref pointobj.KNOT_TAB, pointobj.NUM_KNOT);
                for (int i = 0; i < pointobj.NUM_KNOT; i++)
                {
                    pointobj.KNOT_TAB[i] = parseStr(ref p, 0, 10);
                }
            }

            pointobj.NUM_ATT = (int)parseNum(ref p, 0, 5);
            if (pointobj.NUM_ATT > 0)
            {
                LorlaRel.RTL.__Global.SetLength<string>(ref pointobj.ATT_TAB, pointobj.NUM_ATT);
                for (int i = 0; i < pointobj.NUM_ATT; i++)
                {
                    pointobj.ATT_TAB[i] = parseStr(ref p, 0, 10);
                }
            }
        }

        /// <summary>
        /// Builds one arc shape from the line record in gdfLine by appending, for each edge found
        /// in edgeMap, the points of the three coordinate lines the edge refers to. Afterwards the
        /// line's own offset is stored in lineMap so complex features can rebuild it.
        /// </summary>
        internal void addLine()
        {
            long id_from = 0;
            long id_to = 0;
            long xy = 0;
            long p = gdfFile.Position;
            T_LineObj lineobj = (T_LineObj)lineRec;
            try
            {
                readLine();
                shapeBeginAdding(DRAROVEL_ShapeType.gisShapeTypeArc);
                try
                {
                    for (int I2 = 0; I2 < lineobj.NUM_EDGE; I2++)
                    {
                        // getEdgeIdxByID fills its three ref arguments by position. id_from
                        // receives the offset for the edge's first id through coordMap; id_to and
                        // xy receive the offsets for its second and third ids through nodeMap. A
                        // value of 0 means not found, and addCoordsByPos skips it.
                        if (getEdgeIdxByID(lineobj.EDGE_TAB[I2].EDGE_ID, ref id_from, ref id_to, ref xy))
                        {
                            // ORIENT 0 appends id_to, id_from and xy in that order. Any other
                            // value appends xy, id_from and id_to, with id_from's points reversed.
                            if (lineobj.EDGE_TAB[I2].ORIENT == 0)
                            {
                                addCoordsByPos(id_to);
                                addCoordsByPos(id_from);
                                addCoordsByPos(xy);
                            }
                            else
                            {
                                addCoordsByPos(xy);
                                addCoordsByPos(id_from, true);
                                addCoordsByPos(id_to);
                            }
                        }
                    }
                }
                finally
                {
                    shapeEndAdding();
                }
                buildFeature(lineobj.FEAT_CODE);
                if (lineobj.NUM_ATT > 0)
                {
                    T_ObjAttr attrobj = new T_ObjAttr();
                    LorlaRel.RTL.__Global.SetLength<string>(ref attrobj.attrList, lineobj.NUM_ATT);
                    for (int I3 = 0; I3 < lineobj.NUM_ATT; I3++)
                    {
                        attrobj.attrList[I3] = lineobj.ATTR_TAB[I3];
                    }
                    shapeAttrs.AddObject(LorlaRel.RTL.__Global.IntToStr(currShape.Uid), attrobj);
                }
            }
            finally
            {
                // The position is restored before the offset is computed, so the record's own line
                // start is stored even after the seeks made by the edge lookups.
                gdfFile.Position = p;
                long tag = gdfFile.Position - 80 - breakCount;
                lineMap.Add(lineobj.LIFE_ID, tag);
            }
        }

        /// <summary>
        /// Fills the shared lineRec from gdfLine: 10-character id, 5-character number, 4-character
        /// feature code, 1-character indicator, an edge count, edge entries of a 10-character id
        /// and a 2-character orientation, then a 5-character attribute count followed by
        /// 10-character attribute ids.
        /// </summary>
        internal void readLine()
        {
            int p = __Global.StringFirst() + 2;

            int cnt;

            T_LineObj lineobj = (T_LineObj)lineRec;

            lineobj.LIFE_ID = parseStr(ref p, 0, 10);
            lineobj.DESC_ID = (int)parseNum(ref p, 0, 5);
            lineobj.FEAT_CODE = parseStr(ref p, 0, 4);
            lineobj.SPLIT_IND = (int)parseNum(ref p, 0, 1);

            string tval;

            // The edge count is read with width numEdgeLen, or 5 when numEdgeLen is zero. If that
            // column is blank, the count comes from the next 5 characters and numEdgeLen grows by
            // 5 for all later lines. For example, with numEdgeLen 5 and a blank first column, the
            // count is read from the following 5 characters and later lines read one 10-character
            // column.
            tval = LorlaRel.RTL.__Global.Trim(parseStr(ref p, numEdgeLen, 5));
            if (!__Global.IsStringEmpty(tval))
                cnt = LorlaRel.RTL.__Global.StrToInt(tval);
            else
            {
                numEdgeLen = numEdgeLen + 5;
                cnt = (int)parseNum(ref p, 5, 5);
            }

            // each edge entry occupies 12 characters of the current or following lines
            if ((long)cnt * 12 > gdfFile.Size - gdfFile.Position + 80)
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_TXTFILESTRUCT),
                                        this.Path,
                                        this.gdfLineNo);

            // The edge table is resized only when this count exceeds the previous line's count;
            // otherwise the existing table is reused and only its first cnt entries are
            // overwritten.
            if (cnt > lineobj.NUM_EDGE)
                LorlaRel.RTL.__Global.SetLength<T_FaceEdgeRec>(ref lineobj.EDGE_TAB, cnt);
            lineobj.NUM_EDGE = cnt;

            for (int i = 0; i < lineobj.NUM_EDGE; i++)
            {
                lineobj.EDGE_TAB[i].EDGE_ID = parseStr(ref p, 0, 10);
                lineobj.EDGE_TAB[i].ORIENT = (int)parseNum(ref p, 0, 2);
            }

            lineobj.NUM_ATT = (int)parseNum(ref p, 0, 5);

            if (lineobj.NUM_ATT > 0)
            {
                LorlaRel.RTL.__Global.SetLength<string>(ref lineobj.ATTR_TAB, lineobj.NUM_ATT);
                for (int i = 0; i < lineobj.NUM_ATT; i++)
                {
                    lineobj.ATTR_TAB[i] = parseStr(ref p, 0, 10);
                }
            }
        }

        /// <summary>
        /// Builds one shape for each part of the complex record in gdfLine, each carrying the
        /// complex feature's name. Category 1 parts rebuild a point through pointMap, categories 2
        /// and 3 rebuild a line through lineMap, and category 4 ends the whole record at once.
        /// </summary>
        internal void addComplex()
        {
            long p = gdfFile.Position;

            try
            {
                T_Complexobj complexobj = (T_Complexobj)complexRec;
                readComplex();

                // Only points and lines already met in the current section can be found, since
                // pointMap and lineMap are filled as those records are read and are cleared at the
                // end of each section.
                for (int I2 = 0; I2 < complexobj.NUM_PARTS; I2++)
                {
                    switch (complexobj.FeatTab[I2].FEAT_CAT)
                    {
                        case 1:
                            shapeBeginAdding(DRAROVEL_ShapeType.gisShapeTypeMultiPoint);
                            try
                            {
                                getPointByID(complexobj.FeatTab[I2].FEAT_ID);
                            }
                            finally
                            {
                                shapeEndAdding();
                            }
                            break;
                        case 2:
                            shapeBeginAdding(DRAROVEL_ShapeType.gisShapeTypeArc);
                            try
                            {
                                getLineByID(complexobj.FeatTab[I2].FEAT_ID);
                            }
                            finally
                            {
                                shapeEndAdding();
                            }
                            break;
                        case 3:
                            shapeBeginAdding(DRAROVEL_ShapeType.gisShapeTypeArc);
                            try
                            {
                                getLineByID(complexobj.FeatTab[I2].FEAT_ID);
                            }
                            finally
                            {
                                shapeEndAdding();
                            }
                            break;
                        case 4:
                            // Returning here skips the remaining parts and makes no shape for this
                            // one; the finally block still restores the stream position.
                            return;
                    }
                    buildFeature(complexobj.FEAT_CODE);
                }
            }
            finally
            {
                gdfFile.Position = p;
            }
        }

        /// <summary>
        /// Fills the shared complexRec: 10-character numeric id, 5-character number, 4-character
        /// feature code, 1-character indicator, a part count with a 2-character category and a
        /// 10-character id for each part, then a 5-character attribute count followed by
        /// 10-character attribute ids.
        /// </summary>
        internal void readComplex()
        {
            int p = __Global.StringFirst() + 2;

            T_Complexobj complexobj = (T_Complexobj)complexRec;
            complexobj.COMF_ID = (uint)parseNum(ref p, 0, 10);
            complexobj.DESC_ID = (int)parseNum(ref p, 0, 5);
            complexobj.FEAT_CODE = parseStr(ref p, 0, 4);
            complexobj.SPLIT_IND = (int)parseNum(ref p, 0, 1);

            complexobj.NUM_PARTS = (int)parseNum(ref p, 0, 5);
            if (complexobj.NUM_PARTS > 0)
            {
                LorlaRel.RTL.__Global.SetLength<T_ComplexFeatRec>(ref complexobj.FeatTab, complexobj.NUM_PARTS);
                for (int i = 0; i < complexobj.NUM_PARTS; i++)
                {
                    complexobj.FeatTab[i].FEAT_CAT = (int)parseNum(ref p, 2);
                    complexobj.FeatTab[i].FEAT_ID = parseStr(ref p, 0, 10);
                }
            }

            complexobj.NUM_ATT = (int)parseNum(ref p, 5);
            if (complexobj.NUM_ATT > 0)
            {
                LorlaRel.RTL.__Global.SetLength<string>(ref complexobj.ATT_TAB, complexobj.NUM_ATT);
                for (int i = 0; i < complexobj.NUM_ATT; i++)
                {
                    complexobj.ATT_TAB[i] = parseStr(ref p, 0, 10);
                }
            }
        }

        /// <summary>
        /// Parses the fixed-width header line from its first character and keeps a short summary of
        /// four of its fields in headerInfo, which setUp appends to the file info.
        /// </summary>
        internal void addHeader()
        {
            int p;
            T_HeaderRec tag, whatever;
            whatever = new T_HeaderRec();
            tag = whatever;
            p = __Global.StringFirst();
            // Any parse failure is swallowed and headerInfo is left as it was, so a malformed
            // header does not stop loading.
            try
            {
                tag.REC_DESCR = (int)parseNum(ref p, 2);
                tag.SUP_NAME = parseStr(ref p, 20);
                tag.STAN_NAME = parseStr(ref p, 10);
                tag.VERSION = parseStr(ref p, 4);
                tag.CREA_DATE = parseStr(ref p, 6);
                tag.VOL_SIZE = parseStr(ref p, 10);
                tag.ALBUM_ID = (int)parseNum(ref p, 10);
                tag.TOT_VOL = (int)parseNum(ref p, 4);
                tag.VOL_ID = (int)parseNum(ref p, 4);
                tag.CHAR_SET = parseStr(ref p, 10);
                this.headerInfo = tag.STAN_NAME + StringTable.Get(488298) + tag.VERSION + StringTable.Get(488304) + tag.CREA_DATE + StringTable.Get(488314) + tag.SUP_NAME + StringTable.Get(488320);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the next line into gdfLine, or fewer characters when less than 80 remain, then
        /// skips breakCount line-break characters so the stream sits at the next line start.
        /// </summary>
        internal void gdfFetchLine()
        {
            if (!this.gdfEof)
            {
                if (gdfFile.Position + 80 <= gdfFile.Size)
                    this.gdfFile.ReadString(ref this.gdfLine, 80);
                else
                    this.gdfFile.ReadString(ref this.gdfLine, (int)(this.gdfFile.Size - this.gdfFile.Position));

                // Skipping breakCount keeps line starts 80 plus breakCount apart, which the offset
                // arithmetic in the map methods relies on.
                this.gdfFile.Position = this.gdfFile.Position + this.breakCount;
                this.gdfLineNo++;
                this.gdfEof = gdfFile.Position >= gdfFile.Size;
            }
            // The viewer gets a progress update when the line counter is a multiple of 1000 and
            // the viewer is busy, reporting gdfLastPos against the file size.
            this.gdfLineMax = LorlaRel.RTL.__Global.Max(this.gdfLineMax, this.gdfLineNo);
            if (((this.gdfLineMax % 1000 == 0) && (Viewer != null)))
            {
                bool abort = false;
                if (Viewer.BusyLevel > 0)
                    Viewer.BusyShake(this, ((int)this.gdfLastPos), ((int)gdfFile.Size), ref abort);
            }
        }

        /// <summary>
        /// Releases the lock taken in shapeBeginAdding; each call must follow one shapeBeginAdding
        /// on the same currShape.
        /// </summary>
        internal void shapeEndAdding()
        {
            currShape.Unlock();
        }

        /// <summary>
        /// Registers one string field before the first record is read.
        /// </summary>
        internal void prepareAttributes()
        {
            AddFieldInternal(StringTable.Get(488328), DRAROVEL_FieldType.gisFieldTypeString, 1, 0);
        }

        /// <summary>
        /// If the current line starts with the first code, fetches lines for as long as they carry
        /// the second code, leaving gdfLine on the first line without it or at the end of the file.
        /// </summary>
        internal void skipSection()
        {
            if (gdfTestLine(StringTable.Get(488346), this.gdfLine))
            {
                do
                {
                    gdfFetchLine();
                } while (!gdfEof && gdfTestLine(StringTable.Get(488354), this.gdfLine));
            }
        }

        /// <summary>
        /// Creates every list and record used during loading. The sorted lists let Find return an
        /// index, and the hash lists are set to HashLevel 16 with FastAdding on. gdfLine is given
        /// length 80 before the first fetch.
        /// </summary>
        internal void prepareLists()
        {
            this.featureDefs = new DRAROVEL_StringList();
            this.defaultAttrValues = new DRAROVEL_StringList();
            this.attrValueDefs = new DRAROVEL_StringList();
            this.recDefs = new DRAROVEL_StringList();
            this.recDefs.Sorted = true;
            this.attrNames = new DRAROVEL_StringList();
            this.nameList = new DRAROVEL_StringList();
            this.nameList.Sorted = true;
            this.attrMap = new DRAROVEL_StringList();
            this.attrMap.Sorted = true;
            this.shapeAttrs = new DRAROVEL_StringList();
            this.shapeAttrs.Sorted = true;
            this.coordMap = new DRAROVEL_HashList();
            this.coordMap.HashLevel = 16;
            this.coordMap.FastAdding = true;
            this.nodeMap = new DRAROVEL_HashList();
            this.nodeMap.HashLevel = 16;
            this.nodeMap.FastAdding = true;
            this.edgeMap = new DRAROVEL_HashList();
            this.edgeMap.HashLevel = 16;
            this.edgeMap.FastAdding = true;
            this.pointMap = new DRAROVEL_HashList();
            this.pointMap.HashLevel = 16;
            this.pointMap.FastAdding = true;
            this.lineMap = new DRAROVEL_HashList();
            this.lineMap.HashLevel = 16;
            this.lineMap.FastAdding = true;
            this.pointRec = new T_PointObj();
            this.lineRec = new T_LineObj();
            this.complexRec = new T_Complexobj();
            this.attrRec = new T_Attrobj();
            LorlaRel.RTL.__Global.SetLength(ref gdfLine, 80);
        }

        /// <summary>
        /// Frees what is needed only during loading: the feature and default value lists, the five
        /// offset maps, and the point, line, face and complex records. attrNames, attrValueDefs,
        /// recDefs, nameList, attrMap, shapeAttrs and attrRec are kept because getFieldInternal and
        /// the indexer still use them; doDestroy frees them.
        /// </summary>
        internal void unPrepareLists()
        {
            object o;
            o = this.featureDefs;
            __Global.FreeObject(ref o);
            this.featureDefs = (DRAROVEL_StringList)o;
            o = this.defaultAttrValues;
            __Global.FreeObject(ref o);
            this.defaultAttrValues = (DRAROVEL_StringList)o;
            o = this.coordMap;
            __Global.FreeObject(ref o);
            this.coordMap = (DRAROVEL_HashList)o;
            o = this.nodeMap;
            __Global.FreeObject(ref o);
            this.nodeMap = (DRAROVEL_HashList)o;
            o = this.edgeMap;
            __Global.FreeObject(ref o);
            this.edgeMap = (DRAROVEL_HashList)o;
            o = this.pointMap;
            __Global.FreeObject(ref o);
            this.pointMap = (DRAROVEL_HashList)o;
            o = this.lineMap;
            __Global.FreeObject(ref o);
            this.lineMap = (DRAROVEL_HashList)o;
            o = this.pointRec;
            __Global.FreeObject(ref o);
            this.pointRec = o;
            o = this.lineRec;
            __Global.FreeObject(ref o);
            this.lineRec = o;
            o = this.faceRec;
            __Global.FreeObject(ref o);
            this.faceRec = o;
            o = this.complexRec;
            __Global.FreeObject(ref o);
            this.complexRec = o;
        }

        /// <summary>
        /// Handles a record definition line by its 2-character type after the record code. Type 44
        /// stores a T_RecDefobj with a subtype, a trimmed name and a counted list of 10-character
        /// field names in recDefs, under the type as a decimal string. Type 18 only sets
        /// longAttrValues, and other types are ignored.
        /// </summary>
        internal void addRecDefinition()
        {
            int p = __Global.StringFirst() + 2;

            int t0 = (int)parseNum(ref p, 2);
            T_RecDefobj tag;
            int tmp;
            if (t0 == 44)
            {
                tag = new T_RecDefobj();
                try
                {
                    tag.REC_TYPE = t0;
                    tag.REC_STYPE = (int)parseNum(ref p, 2);
                    tag.REC_NAME = LorlaRel.RTL.__Global.Trim(parseStr(ref p, 10));
                    LorlaRel.RTL.__Global.SetLength<string>(ref tag.AFlds, (int)parseNum(ref p, 2));

                    for (int i = 0; i < ((tag.AFlds == null) ? 0 : tag.AFlds.Length); i++)
                    {
                        tag.AFlds[i] = LorlaRel.RTL.__Global.Trim(parseStr(ref p, 10));
                    }

                    recDefs.AddObject(LorlaRel.RTL.__Global.IntToStr(tag.REC_TYPE), tag);
                }
                catch (Exception)
                {
                    // A definition that fails to parse is freed and not added to recDefs.
                    object o;
                    o = tag;
                    __Global.FreeObject(ref o);
                    tag = (T_RecDefobj)o;
                }
            }
            else if (t0 == 18)
            {
                // Two fields are read and discarded. Only the third, a 2-character number, is
                // used: a value above 4 sets longAttrValues for all later value definitions.
                tmp = (int)parseNum(ref p, 2);

                parseStr(ref p, 10);

                tmp = (int)parseNum(ref p, 2);
                if (tmp > 4)
                    longAttrValues = true;
            }
        }

        /// <summary>
        /// Looks up the full name that addAttributeDefinition stored for a type code.
        /// </summary>
        internal string getAttrNameByType(string _tname)
        {
            return attrNames.get_Values(_tname);
        }

        /// <summary>
        /// Appends the points of the coordinate line that addPoint stored for a point id; an
        /// unknown id adds nothing.
        /// </summary>
        internal void getPointByID(string _id)
        {
            object tag;
            if (this.pointMap.Find(_id, out tag))
                addCoordsByPos((long)tag);
        }

        /// <summary>
        /// Rebuilds a line from the offset addLine stored. The line is fetched and read again into
        /// the shared lineRec, replacing its contents, and its edges are always appended in the
        /// ORIENT 0 order, whatever their orientation.
        /// </summary>
        internal void getLineByID(string _id)
        {
            long pos;
            long xy = 0;
            long id_from = 0;
            long id_to = 0;
            object tag;
            T_LineObj lineobj;
            if (lineMap.Find(_id, out tag))
            {
                pos = ((long)tag);
                gdfFile.Position = pos;
                gdfFetchLine();
                readLine();
                lineobj = (T_LineObj)lineRec;
                for (int I2 = 0; I2 < lineobj.NUM_EDGE; I2++)
                {
                    if (getEdgeIdxByID(lineobj.EDGE_TAB[I2].EDGE_ID, ref id_from, ref id_to, ref xy))
                    {
                        addCoordsByPos(id_to);
                        addCoordsByPos(id_from);
                        addCoordsByPos(xy);
                    }
                }
            }
        }

        /// <summary>
        /// Seeks to an edge line recorded by mapEdges and reads three 10-character ids starting 12
        /// characters into the line. The first id is resolved through coordMap and the other two
        /// through nodeMap into line offsets, and an unmapped id gives 0. When the edge id is
        /// unknown it returns false and leaves the refs untouched.
        /// </summary>
        internal bool getEdgeIdxByID(string _id, ref long _xyzid, ref long _fromid, ref long _toid)
        {
            bool result = false;
            object tmpPos;

            if (this.edgeMap.Find(_id, out tmpPos))
            {
                this.gdfFile.Position = (long)tmpPos;
                gdfFetchLine();

                int p = __Global.StringFirst() + 12;
                string sxyid, sfromid, stoid;
                sxyid = parseStr(ref p, 0, 10);
                sfromid = parseStr(ref p, 0, 10);
                stoid = parseStr(ref p, 0, 10);

                if (coordMap.Find(sxyid, out tmpPos))
                    _xyzid = (long)tmpPos;
                else
                    _xyzid = 0;

                if (this.nodeMap.Find(sfromid, out tmpPos))
                    _fromid = (long)tmpPos;
                else
                    _fromid = 0;

                if (this.nodeMap.Find(stoid, out tmpPos))
                    _toid = (long)tmpPos;
                else
                    _toid = 0;

                result = true;
            }
            return result;
        }

        /// <summary>
        /// Writes the feature name defined for a code onto currShape, falling back to the code
        /// itself when no name was defined. It must be called while currShape is the shape just
        /// built.
        /// </summary>
        internal void buildFeature(string _id)
        {
            string tag = this.featureDefs.get_Values(_id);
            if (__Global.IsStringEmpty(tag))
                tag = _id;
            this.currShape.SetField(StringTable.Get(488362), tag);
        }

        internal void addCoordsByPos(long _pos)
        {
            addCoordsByPos(_pos, false);
        }

        /// <summary>
        /// Seeks to a coordinate line, reads its 5-character point count 20 characters in, then
        /// reads that many x, y, z values and appends them to currShape, in reverse order when
        /// _reverse is set. The stream is left wherever reading stopped, so callers restore it.
        /// </summary>
        internal void addCoordsByPos(long _pos, bool _reverse)
        {
            // 0 is the offset the lookups return for a missing record, so nothing is added.
            if (_pos == 0)
                return;

            this.gdfFile.Position = _pos;

            gdfFetchLine();

            int p = __Global.StringFirst() + 20;
            int cnt = ((int)parseNum(ref p, 0, 5));
            // Runs once per load. If the first x or y fails to parse as a number, all three widths
            // grow by one and the same values are read again, until both parse or xLen passes 20.
            // For example, if width 10 and width 11 both fail and 12 succeeds, every later
            // coordinate is read 12 characters wide.
            if (this.detectCoordLen)
            {
                int po = p;
                while (true)
                {
                    string t1, t2;
                    t1 = parseStr(ref p, xLen, 10);
                    t2 = parseStr(ref p, yLen, 10);
                    try
                    {
                        LorlaRel.RTL.__Global.StrToFloat(t1);
                        LorlaRel.RTL.__Global.StrToFloat(t2);
                    }
                    catch (Exception)
                    {
                        if (xLen <= 20)
                        {
                            p = po;
                            this.xLen += 1;
                            this.yLen += 1;
                            this.zLen += 1;
                            continue;
                        }
                    }
                    break;
                }
                p = po;
                this.detectCoordLen = false;
            }

            if (!_reverse)
            {
                for (int I1 = 0; I1 <= cnt - 1; I1++)
                {
                    // Coordinates are read with parseNum, so each is a whole number; no scale is
                    // applied here.
                    currPoint.X = parseNum(ref p, xLen, 10);
                    currPoint.Y = parseNum(ref p, yLen, 10);
                    currPoint.Z = parseNum(ref p, zLen, 10);
                    this.currShape.AddPoint3D(currPoint);
                }
            }
            else
            {
                // Reversed points are first gathered in pointBuf and then appended from last to
                // first.
                this.pointBuf.Clear();

                for (int I1 = 0; I1 <= cnt - 1; I1++)
                {
                    currPoint.X = parseNum(ref p, xLen, 10);
                    currPoint.Y = parseNum(ref p, yLen, 10);
                    currPoint.Z = parseNum(ref p, zLen, 10);
                    this.pointBuf.Add(currPoint);
                }

                for (int I1 = this.pointBuf.Count - 1; I1 >= 0; I1--)
                {
                    this.currShape.AddPoint3D(this.pointBuf[I1]);
                }
            }
        }

        /// <summary>
        /// Creates a new 3D shape of the given type as currShape, locks it for internal changes and
        /// opens its first part; shapeEndAdding must follow.
        /// </summary>
        internal void shapeBeginAdding(DRAROVEL_ShapeType _shp_type)
        {
            currShape = CreateShape(_shp_type,
                                    DRAROVEL_DimensionType.gisDimensionTypeZ
                                   );
            currShape.Lock(DRAROVEL_Lock.gisLockInternal);
            currShape.AddPart();
        }

        /// <summary>
        /// True when the 80th character of the line is '1', which parseInternal treats as a field
        /// continuing onto the next line.
        /// </summary>
        internal bool gdfTestContinous(string _line)
        {
            return (_line[80 + __Global.StringFirst() - 1] == '1');
        }

        /// <summary>
        /// Compares only the first two characters, the record code; anything after them in _code is
        /// ignored.
        /// </summary>
        internal bool gdfTestLine(string _code, string _line)
        {
            return ((_code[__Global.StringFirst()] == _line[__Global.StringFirst()]) &&
                           (_code[__Global.StringFirst() + 1] == _line[__Global.StringFirst() + 1]));
        }

        /// <summary>
        /// Cuts _cnt characters at _off from gdfLine and trims them, never including the 80th
        /// character, which holds the continuation flag. When the field runs past that point and
        /// the line is flagged, the part before the flag is joined with characters from the next
        /// line, starting after its 2-character code.
        /// </summary>
        internal string parseInternal(ref int _off, ref int _cnt)
        {
            string result = null;
            LorlaRel.RTL.__Global.SetLength(ref result, _cnt);

            string tval;
            // Take a 10-wide field starting four characters before the flag whose four characters
            // on this line are non-blank: it takes the remaining six from the next line. If those
            // four are blank, all ten come from the next line instead.
            if ((_off + _cnt) > (80 + __Global.StringFirst() - 1)
                 && gdfTestContinous(gdfLine)
                )
            {

                tval = LorlaRel.RTL.__Global.Trim(LorlaRel.RTL.__Global.Copy(gdfLine,
                                                       _off,
                                                       80 + __Global.StringFirst() - 1 - _off));
                // The next line replaces gdfLine, so the caller continues parsing from the new
                // line at the updated _off.
                gdfFetchLine();
                _off = 3 + __Global.StringFirst() - 1;
                if (__Global.IsStringEmpty(tval))
                    result = LorlaRel.RTL.__Global.Trim(LorlaRel.RTL.__Global.Copy(gdfLine, _off, _cnt));
                else
                    result = LorlaRel.RTL.__Global.Trim(tval +
                                            LorlaRel.RTL.__Global.Copy(gdfLine, _off, _cnt - ((tval == null) ? 0 : tval.Length))
                                            );
            }
            else
            {
                // Without a continuation flag, a field running past the flag is cut to end just
                // before it, and _cnt is shortened so the caller advances only by the characters
                // taken.
                if ((_off + _cnt == 80 + __Global.StringFirst() - 1)
                    || ((_off + _cnt > 80 + __Global.StringFirst() - 1) && !gdfTestContinous(gdfLine)))
                {
                    _cnt = 80 + __Global.StringFirst() - 1 - _off;
                    result = LorlaRel.RTL.__Global.Trim(LorlaRel.RTL.__Global.Copy(gdfLine, _off, _cnt));
                }
                else
                    result = LorlaRel.RTL.__Global.Trim(LorlaRel.RTL.__Global.Copy(gdfLine, _off, _cnt));

            }

            return result;
        }

        internal string parseStr(ref int _off, int _cnt)
        {
            return parseStr(ref _off, _cnt, -1);
        }

        /// <summary>
        /// A _cnt of 0 means no width was set, so _cntdef is used. _off is then advanced by the
        /// width actually read, as adjusted by parseInternal.
        /// </summary>
        internal string parseStr(ref int _off, int _cnt, int _cntdef)
        {
            int tc;
            if (_cnt == 0)
                tc = _cntdef;
            else
                tc = _cnt;
            string res = parseInternal(ref _off, ref tc);
            _off = _off + tc;
            return res;
        }

        internal long parseNum(ref int _off, int _cnt)
        {
            return parseNum(ref _off, _cnt, -1);
        }

        /// <summary>
        /// Uses the same width rule as parseStr; a blank field gives 0, and any other text is
        /// converted with StrToInt64.
        /// </summary>
        internal long parseNum(ref int _off, int _cnt, int _cntdef)
        {
            string tval;
            int tc;
            if (_cnt == 0)
                tc = _cntdef;
            else
                tc = _cnt;
            tval = parseInternal(ref _off, ref tc);
            long res;
            if (!__Global.IsStringEmpty(tval))
                res = LorlaRel.RTL.__Global.StrToInt64(tval);
            else
                res = 0;
            _off = _off + tc;
            return res;
        }

        /// <summary>
        /// Turns a raw attribute value into display text. When the value's first character,
        /// upper-cased, is not in the fixed character set, a name from nameList keyed by the value
        /// is preferred, then a value definition keyed by code plus value, and otherwise the raw
        /// value is kept. A value whose first character is in the set is returned as it is.
        /// </summary>
        internal string getAttValDef(string _code, string _val)
        {
            string res;
            string tmp;
            try
            {
                if (!__Global.CharInSet(LorlaRel.RTL.__Global.UpCase(_val[__Global.StringFirst()]), new LorlaRel.RTL.Set<char>(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 254, 255, 255, 7 })))
                {
                    res = nameList.get_Values(_val);
                    if (__Global.IsStringEmpty(res))
                    {
                        tmp = _code + _val;
                        res = attrValueDefs.get_Values(tmp);
                        if (__Global.IsStringEmpty(res))
                            res = _val;
                    }
                }
                else
                    res = _val;
            }
            catch (Exception)
            {
                // Any exception, such as one from indexing the first character of an empty value,
                // returns the raw value.
                res = _val;
            }
            return res;
        }

        /// <summary>
        /// Counts the carriage return and line feed characters that follow the first 80 characters
        /// of the file, e.g. 2 for CR LF, 1 for LF alone and 0 for one unbroken stream, then
        /// restores the stream position. gdfFetchLine skips this many characters after every line.
        /// If the file is too short to skip 80 characters, counting starts at the current position
        /// instead.
        /// </summary>
        internal int GetBreakCount()
        {
            int res;
            char ch = ' ';
            int I1;
            res = 0;
            I1 = ((int)(this.gdfFile.Position));
            try
            {
                if (gdfFile.Position + 80 + 2 < gdfFile.Size)
                    gdfFile.Position = gdfFile.Position + 80;

                while (true)
                {
                    gdfFile.ReadBuffer(ref ch, 1);
                    if ((ch == '\r') || (ch == '\n'))
                        res++;
                    else
                        break;
                }
            }
            finally
            {
                this.gdfFile.Position = ((long)I1);
            }
            return res;
        }

        /// <summary>
        /// Stores a 10-character key and the text that starts 20 characters into the line as one
        /// joined entry in nameList, which getAttValDef searches by value.
        /// </summary>
        internal void addName()
        {
            int p = __Global.StringFirst() + 2;
            string key = parseStr(ref p, 0, 10);
            p = __Global.StringFirst() + 20;
            string value = parseStr(ref p, 0, 80);
            nameList.Add(key + StringTable.Get(488380) + value);
        }

        /// <inheritdoc/>
        protected internal override void setUp()
        {
            // After the base setup the file is loaded: the stream is opened, lists are prepared,
            // line breaks are measured, widths are reset, and lines are then scanned in the phases
            // below. Any exception during the scan becomes a structure error, and the finally
            // block frees the loading-only lists and releases the viewer.
            base.setUp();

            // The stream is not closed at the end of loading, because getFieldInternal keeps
            // reading attribute records from it.
            gdfFile = new DRAROVEL_BufferedFileStream(this.Path, DRAROVEL_StreamMode.gisStreamRead);

            if (this.Viewer != null)
                Viewer.BusyPrepare(this, LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_READ),
                                                                      new object[] { Name }));

            prepareLists();
            try
            {
                this.gdfLineNo = 0;
                this.gdfLineMax = 0;
                this.gdfLastPos = 0;
                this.gdfEof = gdfFile.Position >= gdfFile.Size;
                // Measured before the first fetch, since gdfFetchLine needs it to step from one
                // line to the next.
                this.breakCount = GetBreakCount();
                // Widths start at their defaults for each load; definition lines and coordinate
                // detection may change them.
                xLen = 10;
                yLen = 10;
                zLen = 10;
                numEdgeLen = 5;
                extraLen = 0;
                detectCoordLen = true;

                codePage = this.CodePage;
                outCodePage = this.OutCodePage;
                longAttrValues = false;

                gdfFetchLine();
                prepareAttributes();
                try
                {
                    while (!gdfEof)
                    {
                        // First phase: header and definition lines are dispatched by record code
                        // until a line with one of two section codes appears; lines with any other
                        // code are passed over.
                        while (!(gdfTestLine(StringTable.Get(488386), this.gdfLine) ||
                                 gdfTestLine(StringTable.Get(488394), this.gdfLine)) &&
                               !gdfEof)
                        {
                            if (gdfTestLine(StringTable.Get(488402), this.gdfLine))
                                addHeader();
                            else
                                if (gdfTestLine(StringTable.Get(488410), this.gdfLine))
                                addFieldDefinition();
                            else
                                    if (gdfTestLine(StringTable.Get(488418), this.gdfLine))
                                addRecDefinition();
                            else
                                        if (gdfTestLine(StringTable.Get(488426), this.gdfLine))
                                addAttributeDefinition();
                            else
                                            if (gdfTestLine(StringTable.Get(488434), this.gdfLine))
                                addFeatureDefinition();
                            else
                                                if (gdfTestLine(StringTable.Get(488442), this.gdfLine))
                                addDefaultAttributeValue();
                            else
                                                    if (gdfTestLine(StringTable.Get(488450), this.gdfLine))
                                addAttributeValueDefinition();
                            // The position before the fetch is kept as the progress value.
                            this.gdfLastPos = gdfFile.Position;
                            gdfFetchLine();
                        }
                        // Lines of the section that skipSection recognises are passed over before
                        // geometry starts.
                        skipSection();
                        while (!gdfEof)
                        {
                            // For each section, a first pass records the offsets of coordinate,
                            // node and edge lines until one of four codes is met. That line is not
                            // consumed, so the feature pass below examines it first.
                            while (!(gdfTestLine(StringTable.Get(488458), this.gdfLine) ||
                                     gdfTestLine(StringTable.Get(488466), this.gdfLine) ||
                                     gdfTestLine(StringTable.Get(488474), this.gdfLine) ||
                                     gdfTestLine(StringTable.Get(488482), this.gdfLine)) &&
                                   !gdfEof)
                            {

                                if (gdfTestLine(StringTable.Get(488490), this.gdfLine))
                                    mapCoordinates();
                                else
                                    if (gdfTestLine(StringTable.Get(488498), this.gdfLine))
                                    mapNodes();
                                else
                                        if (gdfTestLine(StringTable.Get(488506), this.gdfLine))
                                    mapEdges();
                                this.gdfLastPos = gdfFile.Position;
                                gdfFetchLine();
                            }
                            // The second pass builds shapes from point, line and complex lines,
                            // keeps name entries and attribute offsets, and stops on one of two
                            // codes. The maps it reads were filled by the pass above, so a feature
                            // can only use geometry mapped in its own section.
                            while ((!gdfEof) &&
                                   !(gdfTestLine(StringTable.Get(488514), this.gdfLine) ||
                                     gdfTestLine(StringTable.Get(488522), this.gdfLine)))
                            {

                                if (gdfTestLine(StringTable.Get(488530), this.gdfLine))
                                    addPoint();
                                else
                                    if (gdfTestLine(StringTable.Get(488538), this.gdfLine))
                                    addLine();
                                else
                                        if (gdfTestLine(StringTable.Get(488546), this.gdfLine))
                                    addComplex();
                                else
                                            if (gdfTestLine(StringTable.Get(488554), this.gdfLine))
                                    addName();
                                else
                                                if (gdfTestLine(StringTable.Get(488562), this.gdfLine))
                                    mapAttributes();

                                gdfLastPos = gdfFile.Position;
                                gdfFetchLine();
                            }
                            // Offsets are cleared for each section, so ids resolve only within the
                            // section they appear in; attrMap and shapeAttrs are not cleared.
                            coordMap.Clear();
                            nodeMap.Clear();
                            edgeMap.Clear();
                            pointMap.Clear();
                            lineMap.Clear();
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure is wrapped in a structure error carrying the path and the line
                    // counter.
                    throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_TXTFILESTRUCT),
                                            this.Path,
                                            this.gdfLineNo);
                }
            }
            finally
            {
                // Runs on success and failure alike. It marks the layer unmodified, clears gdfEof
                // so gdfFetchLine can read attribute lines later, releases the viewer and frees
                // the loading-only lists.
                FIsModified = false;
                this.gdfEof = false;
                if (Viewer != null)
                    Viewer.BusyRelease(this);
                unPrepareLists();
            }

            // headerInfo stays null if no header was parsed, and string concatenation then treats
            // it as empty.
            FFileInfo = StringTable.Get(488570) + headerInfo;
        }

        /// <inheritdoc/>
        protected internal override object getFieldInternal(int _uid, string _field, int _cursor)
        {
            // Reads an attribute value on request. The shape's attribute ids are found by its uid,
            // each id's attribute line is fetched again and parsed into attrRec, and the first
            // entry whose type equals _field gives the value through getAttValDef. A match in a
            // later attribute record replaces an earlier one, and the result stays a null variant
            // when nothing matches.
            int oshp = 0, idx = 0;
            T_Attrobj attrobj;
            object tag = LorlaRel.RTL.__Global.NullVar();
            if (shapeAttrs.Find(LorlaRel.RTL.__Global.IntToStr(_uid), ref oshp))
            {
                T_ObjAttr shpattr = shapeAttrs.get_Objects(oshp) as T_ObjAttr;
                for (int i = 0; i <= ((shpattr.attrList == null) ? 0 : shpattr.attrList.Length) - 1; i++)
                {
                    if (attrMap.Find(shpattr.attrList[i], ref idx))
                    {
                        ((DRAROVEL_BufferedStream)gdfFile).Position = (long)(attrMap.get_Objects(idx));

                        attrobj = (T_Attrobj)attrRec;
                        // This moves the stream and replaces gdfLine, the same state the loading
                        // methods use while parsing a record.
                        gdfFetchLine();
                        readAttribute();
                        for (int I4 = 0; I4 < attrobj.NUM_ATT; I4++)
                        {
                            if (_field == attrobj.ATT_TAB[I4].ATT_TYPE)
                            {
                                tag = getAttValDef(attrobj.ATT_TAB[I4].ATT_TYPE,
                                                  attrobj.ATT_TAB[I4].ATT_VAL
                                                 );
                                break;
                            }
                        }
                    }
                }
            }
            return tag;
        }

      protected override void doDestroy()
      {
            // The objects stored in shapeAttrs and recDefs are freed one by one before the lists
            // themselves, which are freed below together with the stream and the other lists kept
            // after loading.
            for (int i = 0; this.shapeAttrs != null && i < this.shapeAttrs.Count; i++)
                __Global.FreeObjectNotNil(this.shapeAttrs.get_Objects(i));

            for (int i = 0; this.recDefs != null && i < this.recDefs.Count; i++)
                __Global.FreeObjectNotNil(this.recDefs.get_Objects(i));


            object o;

            o = this.shapeAttrs;
            __Global.FreeObject(ref o);
            this.shapeAttrs = (DRAROVEL_StringList)o;
            o = this.attrMap;
            __Global.FreeObject(ref o);
            this.attrMap = (DRAROVEL_StringList)o;
            o = this.gdfFile;
            __Global.FreeObject(ref o);
            this.gdfFile = (DRAROVEL_BufferedFileStream)o;
            o = this.attrRec;
            __Global.FreeObject(ref o);
            this.attrRec = o;
            o = this.attrValueDefs;
            __Global.FreeObject(ref o);
            this.attrValueDefs = (DRAROVEL_StringList)o;
            o = this.recDefs;
            __Global.FreeObject(ref o);
            this.recDefs = (DRAROVEL_StringList)o;
            o = this.attrNames;
            __Global.FreeObject(ref o);
            this.attrNames = (DRAROVEL_StringList)o;
            o = this.nameList;
            __Global.FreeObject(ref o);
            this.nameList = (DRAROVEL_StringList)o;
            o = this.pointBuf;
            __Global.FreeObject(ref o);
            this.pointBuf = (DRAROVEL_Point3DList)o;
         base.doDestroy();
      }

        /// <inheritdoc/>
        public override LorlaRel.NDK.DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
      {
        return MetaClass.fInstance;
      }


      /// <summary>
      /// List of all atributes names.
      /// </summary>
      public LorlaRel.NDK.DRAROVEL_StringList  AttributeNames { get { return attrNames; }}
      /// <summary>
      /// Full names of attributes by their type.
      /// </summary>
      /// <param name="_name">
      /// Attribute short name
      /// </param>
      [System.Runtime.CompilerServices.IndexerName("AttributeNameByType")]
      public string this[string _name] { get { return getAttrNameByType(_name); }}
   }

}
