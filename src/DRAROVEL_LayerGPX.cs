/*
 * Reads and writes GPX documents as a vector layer holding arcs, points and multipoints. When the
 * layer is set up, it adds the internal _type, _ptgattr and _ptgseg fields and hands the file path
 * or stream to a SAX parser built around this layer. The helpers addPoint, addLine,
 * addPointInternal, addShapePart and the addAtr methods build shapes in this layer and share their
 * progress through currShp, currPShp, currShpUid and currShpPart. Export goes through ImportLayer,
 * which Build and SaveData also call: it writes the gpx root into a temporary file and sends each
 * shape through writeGeometry to writePoint, writeLine or writeMultiLine, which use writeData for
 * field elements and findPoints or writeWaypoints for vertices. A source layer that has a _type
 * field is exported by that field and by its "center" points, which prepareFind copies into
 * FFindLayer. Afterwards the temporary file replaces the target, the old file is kept as a backup,
 * and the layer reopens itself.
 */
using System;

namespace LorlaRel.NDK
{
    /// <summary>
    /// setUp limits the supported shapes to arcs, points and multipoints, and the DataType flags
    /// choose which GPX elements lines become on export.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_LayerGPX : DRAROVEL_LayerVector
    {
        /// <summary>
        /// Bit flags tested with &amp; against Route, Track and Waypoint in ImportLayer and
        /// writeLine, but compared for equality with Waypoint in writeMultiLine; the constructor
        /// sets it to Track.
        /// </summary>
        internal DRAROVEL_LayerGPXDataType FDataType;
        internal bool FAdditionalWPT;
        internal bool addingObject;
        internal bool addingMetadata;
        internal bool usingCoord;
        internal bool UseAttrName;
        internal string fieldName;
        internal uint elementNo;
        /// <summary>
        /// Selects the target of addAtrToArray: false appends pairs to oAtributes, true appends
        /// them to oPtgAttr.
        /// </summary>
        internal bool addingPtgInt;
        internal bool hadSegment;
        /// <summary>
        /// Appended to the FFileInfo text at the end of setUp; it starts as "0", so the info reads
        /// "Trackpoints: 0" unless something replaces it.
        /// </summary>
        internal string layerInfo;
        /// <summary>
        /// Set in ImportLayer to true when the source layer has no _type field; it switches line
        /// export between DataType-driven and _type-driven naming, and point lookup between direct
        /// vertices and FFindLayer.
        /// </summary>
        internal bool nativeLayer;
        /// <summary>
        /// The upper-cased element name of the line last written by writeLine or writeMultiLine;
        /// writeData puts it in front of the uid in the generated ext:Hauptmenu value, and point
        /// shapes reuse whatever value the last line left (null before any line).
        /// </summary>
        internal string currType;
        /// <summary>
        /// Running number appended to generated waypoint names; ImportLayer resets it to 1 before
        /// each pass over the source layer.
        /// </summary>
        internal int wptCounter;
        /// <summary>
        /// The XML engine, held as object and cast to DRAROVEL_XML at each use; the constructor
        /// creates it and doDestroy frees it.
        /// </summary>
        internal System.Object FXML;
        /// <summary>
        /// Name/value pairs, each row a two-element array, grown one row per addAtrToArray call;
        /// setUp drops them once parsing ends.
        /// </summary>
        internal string[][] oAtributes;
        internal string[][] oPtgAttr;
        /// <summary>
        /// Shape built by addPoint or addLine; addShapePart adds parts to it and addPointInternal
        /// reads its uid and part through currShpUid and currShpPart.
        /// </summary>
        internal DRAROVEL_Shape currShp;
        internal DRAROVEL_Point currPtg;
        internal DRAROVEL_Shape currPShp;
        internal DRAROVEL_PointList ptgList;
        /// <summary>
        /// Uid of the line last created by addLine; addPointInternal stamps it as "uid" on center
        /// points so findPoints can match them back to their line.
        /// </summary>
        internal int currShpUid;
        internal int currShpPart;
        /// <summary>
        /// Temporary layer holding only the source's "center" points during a non-native export;
        /// prepareFind builds it and ImportLayer frees it in its finally block.
        /// </summary>
        internal DRAROVEL_LayerVector FFindLayer;

        /// <summary>
        /// Create a GPX layer: its XML engine reads GPX documents through T_saxHandlerGPX and
        /// writes them in ImportLayer; lines are written as tracks unless DataType says otherwise.
        /// </summary>
        public DRAROVEL_LayerGPX()
        {
            // The SAX handler is constructed with this layer, and writeData later fetches it back
            // from the engine to escape text.
            FXML = new DRAROVEL_XML(new T_saxHandlerGPX(this));
            ptgList = new DRAROVEL_PointList();
            FDataType = DRAROVEL_LayerGPXDataType.Track;
            FAdditionalWPT = false;
            layerInfo = "0";
        }

        /*+ Helper funcition -- do not modify +*/
        internal void addShapePart()
        {
            // Does nothing when no shape is under construction.
            if (currShp != null)
            {
                currShp.AddPart();
                // Records the index of the part just added, for example 2 after the third AddPart,
                // so later center points carry that part number as uidpart.
                currShpPart = currShp.GetNumParts() - 1;
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal string formatCoord(double _val)
        {
            // The global separator is saved so it can be restored after formatting.
            string tmpDecimalSeparator = LorlaRel.RTL.__Global.DecimalSeparator;
            try
            {
                // Forcing "." keeps coordinates valid GPX whatever the locale, for example 8.5
                // becomes "8.500000" with six decimals.
                LorlaRel.RTL.__Global.DecimalSeparator = ("."); ;
                return LorlaRel.RTL.__Global.Format(("%.6f"), _val);
            }
            finally
            {
                // Restored in finally so a failing Format still leaves the global setting as it
                // was.
                LorlaRel.RTL.__Global.DecimalSeparator = tmpDecimalSeparator;
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void addPointInternal(DRAROVEL_Point _ptg)
        {
            // Creates a separate point shape, not a vertex of currShp, and unlocks it itself,
            // unlike addPoint and addLine, which leave currShp locked.
            currPShp = CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint);
            currPShp.Lock(DRAROVEL_Lock.gisLockProjection);
            currPShp.Reset();
            currPShp.AddPart();
            currPShp.AddPoint(_ptg);
            currPShp.Unlock();
            // These three fields are exactly what findPoints queries on export: _type "center"
            // plus the uid and part of the line the point belongs to.
            currPShp.SetField(("_type"), ("center"));
            currPShp.SetField(("uid"), currShpUid);
            currPShp.SetField(("uidpart"), currShpPart);
        }

        /*+ Helper funcition -- do not modify +*/
        internal void addPoint(string _type)
        {
            // Leaves the new point locked with one empty part; no uid is recorded, so center
            // points are only linked to lines made by addLine.
            currShp = CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint);
            currShp.Lock(DRAROVEL_Lock.gisLockProjection);
            currShp.Reset();
            currShp.AddPart();
            currShp.SetField(("_type"), _type);
        }

        /*+ Helper funcition -- do not modify +*/
        internal void addLine(string _type)
        {
            currShp = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc);
            currShp.Lock(DRAROVEL_Lock.gisLockProjection);
            currShp.Reset();
            currShp.AddPart();
            currShp.SetField(("_type"), _type);
            // Saved so that following center points can refer to this line.
            currShpUid = currShp.Uid;
        }

        /*+ Helper funcition -- do not modify +*/
        internal void addAtrToShp(string _atrname, string _atrvalue, DRAROVEL_Shape _shp)
        {
            // A null shape does nothing, not even create the field.
            if (_shp != null)
            {
                int fld;
                string atrname = _atrname;
                string atrvalue = _atrvalue;
                fld = FindField(atrname);
                // An unknown attribute name creates a new string field on the layer the first time
                // it appears.
                if (fld == -1)
                {
                    AddFieldInternal(atrname, DRAROVEL_FieldType.gisFieldTypeString, 0x1 | 0x0, 0);
                }
                // An empty value still creates the field but leaves the shape unchanged.
                if (!__Global.IsStringEmpty(atrvalue))
                {
                    // Appends to the current field text instead of replacing it, so "Ab" followed
                    // by "c" gives "Abc".
                    _shp.SetField(atrname, ((System.Object)(_shp.GetField(atrname))) + atrvalue);
                }
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void addAtrToArray(string _atrname, string _atrvalue)
        {
            // Forwards with _useAttrName false, so empty values are dropped.
            addAtrToArray(_atrname, _atrvalue, false);
        }

        /*+ Helper funcition -- do not modify +*/
        internal void addAtrToArray(string _atrname, string _atrvalue, bool _useAttrName)
        {
            // The name must be non-empty; the value may be empty only when _useAttrName is true,
            // so ("ele","") is kept only with the flag set.
            if ((!__Global.IsStringEmpty(_atrvalue) || _useAttrName) && !__Global.IsStringEmpty(_atrname))
            {
                int sz;
                if (!addingPtgInt)
                {
                    // The array grows by exactly one row per stored pair; a null array counts as
                    // length 0.
                    sz = oAtributes != null ? (((System.Array)(oAtributes)).Length) : (0);
                    LorlaRel.RTL.__Global.SetLength(ref oAtributes, sz + 1);
                    oAtributes[sz] = new string[2];
                    oAtributes[sz][0] = _atrname;
                    oAtributes[sz][1] = _atrvalue;
                }
                else
                {
                    sz = oPtgAttr != null ? (((System.Array)(oPtgAttr)).Length) : (0);
                    LorlaRel.RTL.__Global.SetLength(ref oPtgAttr, sz + 1);
                    oPtgAttr[sz] = new string[2];
                    oPtgAttr[sz][0] = _atrname;
                    oPtgAttr[sz][1] = _atrvalue;
                }
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void writeGeometry(DRAROVEL_Shape _shp)
        {
            int np;
            np = _shp.GetNumParts();
            // Shapes without parts write nothing.
            if (np <= 0) return; 
            if (_shp is DRAROVEL_ShapePoint)
            {
                // A single point is written as a wpt at the document level.
                this.writePoint(_shp, ("wpt"), 0);
            }
            else if (_shp is DRAROVEL_ShapeMultiPoint)
            {
                // Only part 0 is walked, and each index i is a point within that part, because
                // writePoint reads GetPoint(0, _part); three points give three wpt elements for
                // indices 0, 1 and 2.
                int i;
                i = 0;
                int stop = _shp.GetPartSize(0) - 1;
                // The guard stops the do-while from running when part 0 is empty, where stop is
                // -1.
                if (i <= stop)
                {
                    do
                    {
                        this.writePoint(_shp, ("wpt"), i);
                        i++;
                    } while (i != stop + 1);
                }
            }
            else if ((_shp is DRAROVEL_ShapeArc) || (_shp is DRAROVEL_ShapePolygon))
            {
                // A single-part line is written on its own; several parts go to writeMultiLine,
                // which wraps them in one container.
                if (np == 1)
                {
                    this.writeLine(_shp);
                }
                else
                {
                    this.writeMultiLine(_shp);
                }
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void writeData(DRAROVEL_Shape _shp)
        {
            // Writes one child element per exportable field of _shp, then adds an ext:Hauptmenu
            // element if no field produced one.
            LorlaRel.RTL.SAXAttributes atts = null;
            string nspace = null;
            string tag = null;
            string qname = null;
            atts = new LorlaRel.RTL.SAXAttributes();
            try
            {
                string s;
                int i;
                bool s_present = false;
                // Fields are visited in layer order, so child elements follow the field order.
                int stop = this.Fields.Count - 1;
                for (i = 0; i <= stop; i++)
                {
                    if (FieldInfo(i).Deleted)
                    {
                        continue;
                    }
                    if (FieldInfo(i).Temporary)
                    {
                        continue;
                    }
                    // The handler is only used here for escaping text.
                    T_saxHandlerGPX xml = ((FXML as DRAROVEL_XML).SAX.ContentHandler as T_saxHandlerGPX);
                    // Date fields are written as XML date strings; every other type goes through
                    // VarToString, and both are escaped.
                    if (FieldInfo(i).FieldType == DRAROVEL_FieldType.gisFieldTypeDate)
                    {
                        s = xml.EscapeText((__Global.DateTimeToXMLString(__Global.VarToDateTime(_shp.GetField(FieldInfo(i).NewName)), 2, true)));
                    }
                    else
                    {
                        s = xml.EscapeText((__Global.VarToString(_shp.GetField(FieldInfo(i).NewName))));
                    }
                    // Fields whose value is blank after trimming produce no element.
                    if (__Global.IsStringEmpty(LorlaRel.RTL.__Global.Trim(s)))
                    {
                        continue;
                    }
                    string p;
                    // Internal fields are compared by their canonical name before lower-casing, so
                    // the match is exact and case-sensitive; the value comes from NewName while
                    // the tag comes from Name.
                    p = __Global.CanonicalSQLName(this.FieldInfo(i).Name);
                    if (p == ("_type") || p == ("_ptgattr") || p == ("_ptgseg"))
                    {
                        continue;
                    }
                    p = LorlaRel.RTL.__Global.LowerCase(p);
                    // A field that lower-cases to "ext:hauptmenu" is written like any other field
                    // and suppresses the generated element below.
                    if (p == "ext:hauptmenu")
                    {
                        s_present = true;
                    }
                    tag = p;
                    (FXML as DRAROVEL_XML).Writer.StartElement(ref nspace, ref qname, ref tag, atts);
                    (FXML as DRAROVEL_XML).Writer.Characters(ref s);
                    tag = p;
                    (FXML as DRAROVEL_XML).Writer.EndElement(ref nspace, ref qname, ref tag);
                }
                // The generated value is currType followed by the uid, for example "TRK42" for uid
                // 42 after a track; with currType still null it is just "42".
                if (!s_present)
                {
                    atts.Clear();
                    this.startTag(("http://extensions.example/"), ("ext"), ("ext:Hauptmenu"), atts);
                    s = LorlaRel.RTL.__Global.Format((this.currType ) + ("%d"), _shp.Uid);
                    (FXML as DRAROVEL_XML).Writer.Characters(ref s);
                    this.endTag(("http://extensions.example/"), ("ext"), ("ext:Hauptmenu"));
                }
            }
            catch (System.Exception)
            {
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void writePoint(DRAROVEL_Shape _shp, string _type, int _part)
        {
            // Forwards with _internal false, so the center-point filter below applies.
            writePoint(_shp, _type, _part, false);
        }

        /*+ Helper funcition -- do not modify +*/
        internal void writePoint(DRAROVEL_Shape _shp, string _type, int _part, bool _internal)
        {
            // On non-native sources, only points tagged with a _type other than "center" are
            // exported; untyped and "center" helper points are skipped. Internal calls from
            // findPoints bypass this check.
            if ((!nativeLayer) && !_internal)
            {
                if ((__Global.VarToString(_shp.GetField(("_type")))) == ("") || (__Global.VarToString(_shp.GetField(("_type")))) == ("center"))
                {
                    return;
                }
            }
            LorlaRel.RTL.SAXAttributes atts = null;
            atts = new LorlaRel.RTL.SAXAttributes();
            // _part is a point index inside part 0, not a part number.
            DRAROVEL_Point pt = _shp.GetPoint(0, _part);
            // Y is written as lat and X as lon.
            atts.AddAttribute((""), ("lat"), ("lat"), ("CDATA"), this.formatCoord(pt.Y));
            atts.AddAttribute((""), ("lon"), ("lon"), ("CDATA"), this.formatCoord(pt.X));
            // The element name is the caller's type, such as wpt, rtept or trkpt, with the shape's
            // fields as its children.
            this.startTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), _type, atts);
            this.writeData(_shp);
            this.endTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), _type);
        }

        /*+ Helper funcition -- do not modify +*/
        internal void writeLine(DRAROVEL_Shape _shp)
        {
            DRAROVEL_LayerGPX layer = this;
            // Writes part 0 as a standalone line and lets the method choose the element name.
            layer.writeLine(_shp, 0, false, "");
        }

        /*+ Helper funcition -- do not modify +*/
        internal void writeLine(DRAROVEL_Shape _shp, int _partno, bool _multi, string _gpxType)
        {
            // Writes one part of a line; with _multi true only the vertices are written, because
            // writeMultiLine has already opened the container and written the fields.
            string nspace = null;
            string tag = null;
            string qname = null;
            LorlaRel.RTL.SAXAttributes atts = null;
            atts = new LorlaRel.RTL.SAXAttributes();
            try
            {
                string t;
                // Native layers take the name from _gpxType or else from DataType, where Route
                // wins over Track when both bits are set; with neither bit, t is empty and no
                // container is written.
                if (nativeLayer)
                {
                    if (__Global.IsStringEmpty(_gpxType))
                    {
                        if (((int)FDataType & (int)DRAROVEL_LayerGPXDataType.Route) != 0)
                        {
                            t = ("rte");
                        }
                        else if (((int)FDataType & (int)DRAROVEL_LayerGPXDataType.Track) != 0)
                        {
                            t = ("trk");
                        }
                        else
                        {
                            t = (""); ;
                        }
                    }
                    else
                    {
                        t = _gpxType;
                    }
                }
                else
                {
                    // Non-native layers use the shape's own _type value and fall back to "trk".
                    t = (__Global.VarToString(_shp.GetField(("_type"))));
                    if (__Global.IsStringEmpty(t))
                    {
                        t = ("trk");
                    }
                }
                currType = LorlaRel.RTL.__Global.UpperCase(t);
                // The container element and its field data are written only for standalone lines
                // with a name.
                if (!_multi && !__Global.IsStringEmpty(t))
                {
                    this.setAttributes(ref nspace, ref tag, ref qname, t);
                    (FXML as DRAROVEL_XML).Writer.StartElement(ref nspace, ref tag, ref qname, atts);
                }
                if (!_multi && !__Global.IsStringEmpty(t))
                {
                    this.writeData(_shp);
                }
                string ptType;
                // A route puts all of this part's vertices inside a single rtept element and names
                // each one wpt; an empty t gives an empty point type, which writeWaypoints skips
                // for every point.
                if (t == ("rte"))
                {
                    this.startTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("rtept"), atts);
                    ptType = ("wpt");
                }
                else if (__Global.IsStringEmpty(t))
                {
                    ptType = (""); ;
                }
                else
                {
                    ptType = ("trkpt");
                }
                // Vertices come either straight from the shape or from the matching center points,
                // depending on nativeLayer.
                this.findPoints(_shp, ptType, _partno);
                if (t == ("rte"))
                {
                    this.endTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("rtept"));
                }
                if (!_multi && !__Global.IsStringEmpty(t))
                {
                    (FXML as DRAROVEL_XML).Writer.EndElement(ref nspace, ref tag, ref qname);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void writeMultiLine(DRAROVEL_Shape _shp)
        {
            // Writes a multi-part line as one container with the shape's fields, and each part
            // follows through writeLine in multi mode.
            string nspace = null;
            string tag = null;
            string qname = null;
            LorlaRel.RTL.SAXAttributes atts = null;
            atts = new LorlaRel.RTL.SAXAttributes();
            try
            {
                int i;
                int ip;
                // Equality, not a bit test: only a DataType of exactly Waypoint suppresses the
                // container and its fields, while the parts are still written.
                bool opened = ((int)FDataType == (int)DRAROVEL_LayerGPXDataType.Waypoint);
                string t = __Global.VarToString(_shp.GetField(("_type")));
                if (__Global.IsStringEmpty(t))
                {
                    t = ("trk");
                }
                currType = LorlaRel.RTL.__Global.UpperCase(t);
                // Non-native containers are named by _type (default "trk"); native containers are
                // always named "trk", while the parts still receive t.
                if (!nativeLayer)
                {
                    this.setAttributes(ref nspace, ref tag, ref qname, t);
                }
                else if (!opened)
                {
                    this.setAttributes(ref nspace, ref tag, ref qname, ("trk"));
                }
                if (!opened)
                {
                    (FXML as DRAROVEL_XML).Writer.StartElement(ref nspace, ref tag, ref qname, atts);
                    this.writeData(_shp);
                }
                // For example, three parts give calls for parts 0, 1 and 2, all inside the same
                // container.
                i = _shp.GetNumParts();
                ip = 0;
                int stop = i - 1;
                if (ip <= stop)
                {
                    do
                    {
                        this.writeLine(_shp, ip, true, t);
                        ip++;
                    } while (ip != stop + 1);
                }
                // The names are set again before closing because StartElement took them by ref, so
                // EndElement receives the same names as the opening call.
                if (!nativeLayer)
                {
                    this.setAttributes(ref nspace, ref tag, ref qname, t);
                }
                else if (!opened)
                {
                    this.setAttributes(ref nspace, ref tag, ref qname, ("trk"));
                }
                if (!opened)
                {
                    (FXML as DRAROVEL_XML).Writer.EndElement(ref nspace, ref tag, ref qname);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void setAttributes(ref string _namespaceuri, ref string _localname, ref string _qname, string _val)
        {
            // Fills in the names for container elements: the extension namespace and local name,
            // with the given element name as the qualified name.
            _namespaceuri = ("http://extensions.example/");
            _localname = ("ext");
            _qname = _val;
        }

        /*+ Helper funcition -- do not modify +*/
        internal void startTag(string _namespaceuri, string _localname, string _qname, System.Object _attributes)
        {
            // Copies into locals because the writer takes its arguments by ref, so the caller's
            // strings are never touched.
            string nspace;
            string tag;
            tag = _localname;
            nspace = _namespaceuri;
            string qname;
            qname = _qname;
            (FXML as DRAROVEL_XML).Writer.StartElement(ref nspace, ref tag, ref qname, (LorlaRel.RTL.IVBSAXAttributes)(_attributes));
        }

        /*+ Helper funcition -- do not modify +*/
        internal void endTag(string _namespaceuri, string _localname, string _qname)
        {
            // Same local copies as startTag, for the closing call.
            string qname, nspace;
            string tag = _localname;
            nspace = _namespaceuri;
            qname = _qname;
            (FXML as DRAROVEL_XML).Writer.EndElement(ref nspace, ref tag, ref qname);
        }

        /*+ Helper funcition -- do not modify +*/
        internal void findPoints(DRAROVEL_Shape _src, string _type, int _part)
        {
            // Native layers have no center points, so the part's own vertices are written.
            if (nativeLayer)
            {
                writeWaypoints(_src, _part, _type);
            }
            else
            {   
                DRAROVEL_Shape fnd;
                // Matches center points stored with this shape's uid and this part number, for
                // example uid 7 and uidpart 1; FFindLayer is only built for non-native exports,
                // which are the only ones that reach this branch.
                fnd = FFindLayer.FindFirst(__Global.GisWholeWorld(), (("uid = " + LorlaRel.RTL.__Global.QuotedStr((LorlaRel.RTL.__Global.IntToStr(_src.Uid)))) + " and uidpart = ") + LorlaRel.RTL.__Global.QuotedStr((LorlaRel.RTL.__Global.IntToStr(_part))) + " and _type = " + LorlaRel.RTL.__Global.QuotedStr(("center")));
                // With no matching center points, the part falls back to its own vertices.
                if (fnd == null)
                {
                    writeWaypoints(_src, _part, _type);
                }
                else
                {
                    while (true)
                    {
                        if (fnd == null)
                        {
                            break;
                        }
                        // _internal true bypasses the non-native center filter, so the center
                        // points themselves are written together with their fields.
                        this.writePoint(fnd, _type, 0, true);
                        fnd = FFindLayer.FindNext();
                    }
                }
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void writeWPT(DRAROVEL_Shape _shp)
        {
            // Points and multipoints are skipped; only vertices of lines and polygons become
            // standalone waypoints.
            if ((_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint) || (_shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint))
            {
                return;
            }
            int ip;
            int j;
            LorlaRel.RTL.SAXAttributes atts = null;
            atts = new LorlaRel.RTL.SAXAttributes();
            // Locked for the whole walk and unlocked in finally even if writing fails.
            _shp.Lock(DRAROVEL_Lock.gisLockProjection);
            try
            {
                ip = 0;
                int stop = _shp.GetNumParts() - 1;
                if (ip <= stop)
                {
                    do
                    {
                        // Every vertex of every part becomes one wpt with a generated name and no
                        // field data.
                        j = 0;
                        int stop2 = _shp.GetPartSize(ip) - 1;
                        if (j <= stop2)
                        {
                            do
                            {
                                DRAROVEL_Point pt = _shp.GetPoint(ip, j);
                                atts.AddAttribute((""), ("lat"), ("lat"), ("CDATA"), this.formatCoord(pt.Y));
                                atts.AddAttribute((""), ("lon"), ("lon"), ("CDATA"), this.formatCoord(pt.X));
                                this.startTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("wpt"), atts);
                                // Cleared after opening wpt so the name element gets no attributes
                                // and the next vertex starts with an empty set.
                                atts.Clear();
                                this.startTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("name"), atts);
                                string s;
                                // The name prefix is the first three characters of _name, else of
                                // the layer Name, else of the file name.
                                s = __Global.VarToString(_shp.GetField(("_name")));
                                if (!__Global.IsStringEmpty(s))
                                {
                                    s = LorlaRel.RTL.__Global.Copy(s, __Global.StringFirst(), 3);
                                }
                                else if (!__Global.IsStringEmpty(this.Name))
                                {
                                    s = LorlaRel.RTL.__Global.Copy(this.Name, __Global.StringFirst(), 3);
                                }
                                else
                                {
                                    s = LorlaRel.RTL.__Global.Copy(__Global.GetFileName(this.Path), __Global.StringFirst(), 3);
                                }
                                string s_1;
                                // For example, layer Name "Harbour" with counter 5 gives "Har5";
                                // the counter keeps rising across shapes during one pass.
                                s_1 = LorlaRel.RTL.__Global.Format("%s%d", s, this.wptCounter);
                                (FXML as DRAROVEL_XML).Writer.Characters(ref s_1);
                                this.endTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("name"));
                                this.endTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("wpt"));
                                this.wptCounter++;
                                j++;
                            } while (j != stop2 + 1);
                        }
                        ip++;
                    } while (ip != stop + 1);
                }
            }
            finally
            {
                _shp.Unlock();
            }
        }

        /*+ Helper funcition -- do not modify +*/
        internal void prepareFind(DRAROVEL_LayerVector _layer)
        {
            // Builds a layer with the same fields as the source and copies only its point shapes
            // whose _type is "center".
            FFindLayer = new DRAROVEL_LayerVector();
            FFindLayer.ImportStructure(_layer);
            DRAROVEL_Shape shp;
            shp = _layer.FindFirst(__Global.GisWholeWorld());
            while (true)
            {
                if (shp == null)
                {
                    break;
                }
                if (shp != null)
                {
                    if (((shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint) && (__Global.VarToString(shp.GetField(("_type")))) == ("center")))
                    {
                        FFindLayer.AddShape(shp, true);
                    }
                }
                shp = _layer.FindNext();
            }
        }

        /*++ Isolated code - do not modify ++*/
        protected internal override void setUp()
        {
            System.Object strm = null;
            // Base setup runs first; the supported shapes and internal fields are then fixed
            // before any parsing.
            base.setUp();
            FSupportedShapes = __Global.ConvertShapeSet(new LorlaRel.RTL.Set<DRAROVEL_ShapeType>(
                    DRAROVEL_ShapeType.gisShapeTypeArc
                , DRAROVEL_ShapeType.gisShapeTypePoint
                , DRAROVEL_ShapeType.gisShapeTypeMultiPoint));
            usingCoord = false;
            addingObject = false;
            UseAttrName = false;
            hadSegment = false;
            // The three internal fields are added before the document is parsed; writeData later
            // skips them on export.
            AddFieldInternal(("_type"), DRAROVEL_FieldType.gisFieldTypeString, 0x1 | 0x0, 0);
            AddFieldInternal(("_ptgattr"), DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0);
            AddFieldInternal(("_ptgseg"), DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0);
            if (Viewer != null)
            {
                Viewer.BusyPrepare(this, LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_READ), Name));
            }
            try
            {
                try
                {
                    // A non-empty Path takes precedence over Stream; a path to a missing file
                    // parses nothing and raises no error.
                    if (!__Global.IsStringEmpty(Path))
                    {
                        if (__Global.SafeFileExists(Path))
                        {
                            (FXML as DRAROVEL_XML).SAX.ParseURL(Path);
                        }
                    }
                    else if (Stream != null)
                    {
                        this.READ_Streams(ref strm);
                        (FXML as DRAROVEL_XML).SAX.Parse(strm);
                    }
                }
                catch (System.Exception ex)
                {
                    if (!__Global.IsStringEmpty((FXML as DRAROVEL_XML).ErrorMessage))
                    {
                        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_TXTFILESTRUCT) + 
                            " (" + (FXML as DRAROVEL_XML).ErrorMessage,
                            Path, (FXML as DRAROVEL_XML).ErrorLine);
                    }
                    else
                    {
                        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT) + 
                            " (" + ex.Message,
                            Path, 0);
                    }
                }
                if (__Global.SafeFileExists(Path))
                {
                    FAge = __Global.GisFileAge(Path);
                }
                // The trackpoint figure shown is whatever layerInfo holds after parsing.
                FFileInfo = "GPX: Trackpoints: " + layerInfo;
            }
            finally
            {
                if (Viewer != null)
                {
                    Viewer.BusyRelease(this);
                }
                // Loading does not count as a change, and the collected attribute pairs are
                // dropped once parsing ends.
                FIsModified = false;
                oAtributes = null;
            }
        }

        /// <summary>
        /// Assigning a coordinate system has no effect on this layer.
        /// </summary>
        protected override void setCS(DRAROVEL_CSCoordinateSystem _value) { }

        protected override void doDestroy()
        {
            // Both owned objects are freed through FreeObject by ref, and the result is written
            // back into the field before the base teardown.
            System.Object tmpXML = FXML;
            __Global.FreeObject(ref tmpXML);
            FXML = (System.Object)(tmpXML);
            System.Object tmpptgList = ptgList;
            __Global.FreeObject(ref tmpptgList);
            ptgList = (DRAROVEL_PointList)(tmpptgList);
            base.doDestroy();
        }

        public override void Build(string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim)
        {
            // Base Build runs before the existence check, so an existing file raises the error
            // only after it.
            base.Build(_path, _extent, _type, _dim);
            if (__Global.SafeFileExists(_path))
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEEXIST) ,
                              _path, 0)
                              ;
            // Writes this layer out to its own path, creating the GPX file.
            ImportLayer(this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, ("") , false); 
        }

        public override void ImportLayer(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, string _scope, bool _truncated)
        {
            DRAROVEL_Shape shp;
            DRAROVEL_Shape ns;
            bool caseSame;
            int numRead;
            int uidg;
            bool cancelAbort;
            string oldScope = null;

            // A null source layer returns without writing anything.
            if (_layer == null)
                return;

            if (!__Global.CheckFileWriteAccessEx(Path, true, true, true))
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSAVERROR) ,
                    Path,
                    0);

            numRead = 0;
            // The last uid serves as the upper bound passed to the progress display.
            uidg = _layer.GetLastUid();
            cancelAbort = false;

            if (_layer.Viewer != null)
            {
                _layer.Viewer.BusyPrepare(_layer, LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE), Name));
            }

            try
            {
                ImportStructure(_layer);
                PrepareExportFieldNames(32);
                ExportStructureToFLD();
                // True when source and target resolve to the same file, compared with CompareText.
                caseSame = LorlaRel.RTL.__Global.CompareText(__Global.GetPathAbsolute("", Path), __Global.GetPathAbsolute("", _layer.Path)) == 0;
                DRAROVEL_FileStream f;
                try
                {
                    // Output goes to a temporary file first, so the real file is only replaced
                    // after a complete write.
                    f = new DRAROVEL_FileStream(__Global.GetTemporaryName(Path), 0xff00);
                }
                catch (System.Exception)
                {
                    throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) ,
                        __Global.GetTemporaryName(Path), 
                        LorlaRel.RTL.__Global.GetLastError());
                }
                (FXML as DRAROVEL_XML).Writer.DocumentWriter.Stream = f;
                (FXML as DRAROVEL_XML).Writer.DocumentWriter.Indent = true;
                (FXML as DRAROVEL_XML).Writer.StartDocument();
                LorlaRel.RTL.SAXAttributes atts = new LorlaRel.RTL.SAXAttributes();
                try
                {
                    // Root gpx attributes: version 1.1, creator, and the GPX 1.1 namespace and
                    // schema location.
                    atts.AddAttribute((""), ("version"), ("version"), ("CDATA"), ("1.1"));
                    atts.AddAttribute((""), ("creator"), ("creator"), ("CDATA"), ("LorlaRel Developer Kernel"));
                    atts.AddAttribute(("http://www.w3.org/2000/xmlns/"), ("xmlns:xsi"), ("xmlns:xsi"), ("CDATA"), ("http://www.w3.org/2001/XMLSchema-instance"));
                    atts.AddAttribute(("http://www.w3.org/2000/xmlns/"), ("xmlns"), ("xmlns"), ("CDATA"), ("http://www.topografix.com/GPX/1/1"));
                    atts.AddAttribute(("http://www.w3.org/2000/xmlns/"), ("xsi:schemaLocation"), ("xsi:schemaLocation"), ("CDATA"), ("http://www.topografix.com/GPX/1/1 http://www.topografix.com/GPX/1/1/gpx.xsd"));
                    this.startTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("gpx"), atts);
                    atts.RemoveAttribute(0);
                }
                catch (System.Exception)
                {
                }
                // A source without a _type field is treated as native and uses DataType to name
                // lines.
                nativeLayer = _layer.FindField(("_type")) == -1;
                try
                {
                    if (!nativeLayer)
                    {
                        prepareFind(_layer);
                    }
                    oldScope = _layer.Scope;
                    // When the layer exports onto its own file, its Scope is cleared for the
                    // loops; the finally block restores it.
                    if (caseSame)
                    {
                        _layer.Scope = "";
                    }
                    // With the Waypoint bit set, a first pass writes every line vertex as a wpt,
                    // so waypoints come before routes and tracks as the GPX 1.1 schema orders
                    // them.
                    if (((int)FDataType & (int)DRAROVEL_LayerGPXDataType.Waypoint) != 0)
                    {
                        wptCounter = 1;
                        var s = _layer.Loop(_extent, _scope).GetEnumerator();
                        try
                        {
                            while (s.MoveNext())
                            {
                                var localForEachVar0 = s.GetCurrent();
                                shp = localForEachVar0;
                                // The export shape may be the source shape itself or a new object;
                                // it is freed only when it differs, so source shapes are never
                                // freed here.
                                ns = shp.PrepareExportShape(CS, _extent, _truncated, true);
                                try
                                {
                                    if (ns != null)
                                    {
                                        if (!ns.IsDeleted)
                                        {
                                            // An Unknown _type exports every shape type; otherwise
                                            // only shapes of exactly that type are written.
                                            if ((((int)_type == (int)(ns.ShapeType)) || (_type == DRAROVEL_ShapeType.gisShapeTypeUnknown)))
                                            {
                                                writeWPT(ns);
                                            }
                                        }
                                    }
                                }
                                finally
                                {
                                    if (shp != ns)
                                    {
                                        System.Object tmpns = ns;
                                        __Global.FreeObject(ref tmpns);
                                        ns = (DRAROVEL_Shape)(tmpns);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            System.Object tmps = s;
                            __Global.FreeObject(ref tmps);
                            s = (DRAROVEL_LayerVectorEnumerator)(tmps);
                        }
                    }
                    // The counter starts again at 1 for the geometry pass.
                    wptCounter = 1;
                    var e = _layer.Loop(_extent, _scope).GetEnumerator();
                    try
                    {
                        while (e.MoveNext())
                        {
                            var localForEachVar1 = e.GetCurrent();
                            shp = localForEachVar1;
                            ns = shp.PrepareExportShape(CS, _extent, _truncated, true);
                            try
                            {
                                if (ns != null)
                                {
                                    if (!ns.IsDeleted)
                                    {
                                        if ((((int)_type == (int)(ns.ShapeType)) || (_type == DRAROVEL_ShapeType.gisShapeTypeUnknown)))
                                        {
                                            writeGeometry(ns);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                if (shp != ns)
                                {
                                    System.Object tmpns = ns;
                                    __Global.FreeObject(ref tmpns);
                                    ns = (DRAROVEL_Shape)(tmpns);
                                }
                            }
                            // Progress is reported at shapes 1, 101, 201 and so on; a cancel
                            // breaks the loop and marks the output for discarding.
                            if (((numRead % 100) == 1) && (_layer.Viewer != null))
                            {
                                _layer.Viewer.BusyShake(_layer, shp.Uid, uidg, ref cancelAbort);
                                if (cancelAbort)
                                {
                                    break;
                                }
                            }
                            numRead++;
                        }
                    }
                    finally
                    {
                        System.Object tmpe = e;
                        __Global.FreeObject(ref tmpe);
                        e = (DRAROVEL_LayerVectorEnumerator)(tmpe);
                    }
                }
                catch (System.Exception)
                {
                    // Any failure marks the output for discarding, and the exception is rethrown
                    // after the cleanup below.
                    cancelAbort = true;
                    throw;
                }
                finally
                {
                    if (!nativeLayer)
                    {
                        System.Object tmpFFindLayer = FFindLayer;
                        __Global.FreeObject(ref tmpFFindLayer);
                        FFindLayer = (DRAROVEL_LayerVector)(tmpFFindLayer);
                    }
                    _layer.Scope = oldScope;
                    // The root and the document are closed and the stream is detached and freed
                    // before any renaming, so the temporary file is complete and released.
                    endTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("gpx"));
                    (FXML as DRAROVEL_XML).Writer.EndDocument();
                    (FXML as DRAROVEL_XML).Writer.DocumentWriter.Stream = null;
                    System.Object tmpf = f;
                    __Global.FreeObject(ref tmpf);
                    f = (DRAROVEL_FileStream)(tmpf);
                    // A cancelled or failed export deletes the temporary file and leaves the
                    // target untouched.
                    if (cancelAbort)
                    {
                        LorlaRel.RTL.SysUtils.DeleteFile(__Global.GetTemporaryName(Path));
                    }
                    else
                    {
                        // The previous backup is deleted, the current file becomes the backup, and
                        // the temporary file takes its name; if that last rename fails, the backup
                        // is renamed back and the error propagates.
                        LorlaRel.RTL.SysUtils.DeleteFile(__Global.GetBackupName(Path));
                        LorlaRel.RTL.SysUtils.RenameFile(Path,  __Global.GetBackupName(Path));
                        try
                        {
                            if (!LorlaRel.RTL.__Global.RenameFile(__Global.GetTemporaryName(Path), Path))
                            {
                                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEWRITE) ,
                                                              Path,
                                                              LorlaRel.RTL.__Global.GetLastError());
                            }
                        }
                        catch (System.Exception)
                        {
                            LorlaRel.RTL.__Global.RenameFile(__Global.GetBackupName(Path), Path);
                            throw;
                        }
                    }
                    // This runs in finally whether the export succeeded or not: shapes and fields
                    // are cleared and Open re-reads the file now at Path through setUp.
                    Items.Clear();
                    Fields.Clear();
                    FIsModified = false;
                    FIsOpened = false;
                    Open();
                }
            }
            finally
            {
                if (_layer.Viewer != null)
                {
                    _layer.Viewer.BusyRelease(_layer);
                }
            }
        }

        public override void SaveData()
        {
            base.SaveData();
            // The layer is only written out when MustSave reports pending changes, by exporting it
            // onto its own path.
            if (MustSave())
            {
                ImportLayer(this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, (""), false);
            }
        }

        /// <summary>
        /// Bit flags: Route or Track choose how native lines are named, and Waypoint adds a first
        /// pass of vertex waypoints.
        /// </summary>
        public DRAROVEL_LayerGPXDataType DataType
        {
            get { return FDataType;  }
            set { FDataType = value; }
        }
        
        public bool AdditionalWayPoints
        {
            get { return FAdditionalWPT;  }
            set { FAdditionalWPT = value; }
        }

        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_LayerGPX.MetaClass.fInstance;
        }

        /*+ Helper funcition -- do not modify +*/
        private void writeWaypoints(DRAROVEL_Shape _shp, int _part, string _type)
        {
            // Writes every vertex of one part as an element named _type with a generated name; an
            // empty _type skips every point, even though each point is still fetched.
            _shp.Lock(DRAROVEL_Lock.gisLockProjection);
            try
            {
                int i;
                int cnt = _shp.GetPartSize(_part);
                LorlaRel.RTL.SAXAttributes atts = new LorlaRel.RTL.SAXAttributes();
                for (i = 0; i < cnt; i++)
                {
                    DRAROVEL_Point pt = _shp.GetPoint(_part, i);
                    if (__Global.IsStringEmpty(_type))
                    {
                        continue;
                    }
                    atts.AddAttribute((""), ("lat"), ("lat"), ("CDATA"), this.formatCoord(pt.Y));
                    atts.AddAttribute((""), ("lon"), ("lon"), ("CDATA"), this.formatCoord(pt.X));
                    this.startTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), _type, atts);
                    atts.Clear();
                    this.startTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("name"), atts);
                    string s;
                    // The name prefix follows the same rule as writeWPT: the first three
                    // characters of _name, else of Name, else of the file name, followed by the
                    // running counter.
                    s = __Global.VarToString(_shp.GetField(("_name")));
                    if (!__Global.IsStringEmpty(s))
                    {
                        s = LorlaRel.RTL.__Global.Copy(s, __Global.StringFirst(), 3);
                    }
                    else if (!__Global.IsStringEmpty(this.Name))
                    {
                        s = LorlaRel.RTL.__Global.Copy(this.Name, __Global.StringFirst(), 3);
                    }
                    else
                    {
                        s = LorlaRel.RTL.__Global.Copy(__Global.GetFileName(this.Path), __Global.StringFirst(), 3);
                    }
                    string s_1;
                    s_1 = LorlaRel.RTL.__Global.Format("%s%d", s, this.wptCounter);
                    (FXML as DRAROVEL_XML).Writer.Characters(ref s_1);
                    this.endTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), ("name"));
                    this.wptCounter++;
                    // Each point element is closed right after its name.
                    this.endTag(("http://www.topografix.com/GPX/1/1"), ("gpx"), _type);
                    // Cleared so the next vertex starts with no leftover lat and lon attributes.
                    atts.Clear();
                }
            }
            finally
            {
                _shp.Unlock();
            }
        }

        /*+ Helper funcition -- do not modify +*/
        private void READ_Streams(ref System.Object _stream)
        {
            // Hands the layer's Stream to setUp as an untyped object for the parser.
            _stream = Stream;
        }

        #region MetaClass method

        /*+ Layer metaclass. Do not use it! +*/
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MetaClass : DRAROVEL_LayerVector.MetaClass
        {
            /// <summary>
            /// Singleton created once by the static constructor.
            /// </summary>
            internal static readonly MetaClass fInstance;

            /*+ Built-in Meta constructor +*/
            public MetaClass()
            {
                // Every construction calls SetDRAROVEL_LayerGPX, including the one made by the
                // static constructor.
                DRAROVEL_LicenseProvider.SetDRAROVEL_LayerGPX();
            }

            public static MetaClass Instance { get { return fInstance;} }

            public override System.Type ActualType { get { return typeof(DRAROVEL_LayerGPX); } }

            static MetaClass()
            {
                // The static constructor calls SetDRAROVEL_LayerGPX before creating the shared
                // instance.
                DRAROVEL_LicenseProvider.SetDRAROVEL_LayerGPX();
                fInstance = new MetaClass();
            }
            
            /// <summary>
            /// Each call returns a new, independent layer, not the singleton.
            /// </summary>
            public override System.Object @new()
            {
                return new DRAROVEL_LayerGPX();
            }
        }
        #endregion
    }
}
