namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
    /// Called for each shape by DRAROVEL_LayerVector.ForEach.
    /// </summary>
    /// <param name="_shape">current shape</param>
    /// <returns>false to stop the enumeration</returns>
    public delegate bool DRAROVEL_ForEachShape(DRAROVEL_Shape _shape);

    /// <summary>Shape event (before / after painting, geometry change).</summary>
    public delegate void DRAROVEL_ShapeEvent(object _sender, DRAROVEL_ShapeEventArgs _e);

    /// <summary>Paint shape event; replaces the default drawing of a shape.</summary>
    public delegate void DRAROVEL_PaintShapeEvent(object _sender, DRAROVEL_PaintShapeEventArgs _e);

    /// <summary>Label position event.</summary>
    public delegate void DRAROVEL_ShapePosEvent(object _sender, DRAROVEL_ShapePosEventArgs _e);

    /// <summary>Shape field change event.</summary>
    public delegate void DRAROVEL_ShapeFieldChangeEvent(object _sender, DRAROVEL_ShapeFieldChangeEventArgs _e);

    /// <summary>
    /// Vector layer. The base class keeps its shapes in memory (Items); layers of file formats
    /// and databases derive from it and supply the stored shapes through the cursor methods
    /// (cursorOpen, cursorFirst, cursorNext, cursorEof, cursorShape, cursorClose), while the
    /// shapes created or edited in memory stay in Items.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerVector : DRAROVEL_LayerAbstract
    {
        #region nested types

        /// <summary>
        /// State of one cursor (one enumeration of shapes).
        /// </summary>
        public struct T_cursorState
        {
            /// <summary>Cursor is in use.</summary>
            public bool curInUse;
            /// <summary>Extent (in the layer coordinate system) the shapes must touch.</summary>
            public DRAROVEL_Extent curExtent;
            /// <summary>Extent exactly as given to cursorFirstInternal (before unprojection).</summary>
            public DRAROVEL_Extent curRawExtent;
            /// <summary>True if the extent is the whole world (no test).</summary>
            public bool curWholeWorld;
            /// <summary>Extent was given in the viewer coordinate system.</summary>
            public bool curViewerCS;
            /// <summary>Attribute query.</summary>
            public string curQuery;
            /// <summary>Prepared attribute query (query and layer scope).</summary>
            public DRAROVEL_SqlQuery curSqlQuery;
            /// <summary>Shape the found shapes must be in a relation with.</summary>
            public DRAROVEL_Shape curShape;
            /// <summary>DE-9IM relation with curShape.</summary>
            public string curDe9i;
            /// <summary>Shape of the DE-9IM relation (same as curShape).</summary>
            public DRAROVEL_Shape curRelShape;
            /// <summary>Deleted shapes are skipped.</summary>
            public bool curSkipDeleted;
            /// <summary>Index of the current shape in Items.</summary>
            public int curItemIndex;
            /// <summary>Enumeration reached the end.</summary>
            public bool curEof;
            /// <summary>Current shape.</summary>
            public DRAROVEL_Shape curCurrShape;
        }

        /// <summary>
        /// State of the join with an external table (JoinNET / JoinADO).
        /// </summary>
        public class T_join
        {
            /// <summary>Join is usable.</summary>
            public bool Active;
            /// <summary>Uid of the shape the current join row belongs to.</summary>
            public int LastUid = -1;
            /// <summary>Bound index of the primary (layer) field.</summary>
            public int Primary = -1;
            /// <summary>Value of the primary field of the previous shape.</summary>
            public object Prev;
            /// <summary>Join must start from the first row.</summary>
            public bool Reset = true;
            /// <summary>Current row of a DataTable join.</summary>
            public int RowNET;
            /// <summary>Schema row of the foreign column of a data reader join.</summary>
            public System.Data.DataRow ForeignRowNET;
            /// <summary>Foreign column of a DataTable join.</summary>
            public System.Data.DataColumn ForeignColNET;
            /// <summary>Foreign field of an ADO recordset join.</summary>
            public object ForeignADO;

            /// <summary>
            /// Start the join again from the first row.
            /// </summary>
            public void Restart()
            {
                LastUid       = -1;
                Primary       = -1;
                Prev          = LorlaRel.RTL.__Global.Unassigned();
                Reset         = true;
                RowNET        = 0;
                ForeignRowNET = null;
                ForeignColNET = null;
                ForeignADO    = null;
            }
        }

        /// <summary>
        /// A field bound by bindField.
        /// </summary>
        private struct T_bind
        {
            public string Name;
            public int    Cursor;
            public int    Field;
            public int    Internal;
        }

        #endregion

        #region fields

        /// <summary>Fields (DRAROVEL_FieldInfo).</summary>
        protected internal DRAROVEL_ObjectList FFields;
        /// <summary>Shapes kept in memory: created, added or edited shapes.</summary>
        protected internal DRAROVEL_ObjectList FItems;
        /// <summary>Cursor states.</summary>
        protected internal T_cursorState[] cursorState;
        /// <summary>Last uid given by GetNewUid.</summary>
        protected internal int lastNewUid;
        /// <summary>Spatial index is used.</summary>
        protected internal bool FUseRTree;
        /// <summary>Spatial index.</summary>
        protected internal DRAROVEL_RTree FRTree;
        /// <summary>Supported shape types.</summary>
        protected internal DRAROVEL_ShapeType FSupportedShapes;
        /// <summary>Supported dimensions.</summary>
        protected internal DRAROVEL_DimensionType FSupportedDimensions;
        /// <summary>Default shape type.</summary>
        protected internal DRAROVEL_ShapeType FDefaultShapeType;
        /// <summary>Default dimension.</summary>
        protected internal DRAROVEL_DimensionType FDefaultDimension;
        /// <summary>Layer scope: SQL filter applied to every enumeration.</summary>
        protected internal string FScope;
        /// <summary>3D extent.</summary>
        protected internal DRAROVEL_Extent3D FExtent3D;
        /// <summary>Shape params are ignored, the layer params are always used.</summary>
        protected internal bool bIgnoreShapeParams;
        /// <summary>Labeling mode.</summary>
        protected internal DRAROVEL_LabelingMode labelingMode;
        /// <summary>Factor of the "smart size" test.</summary>
        protected internal double findSmartSizeFactor;
        /// <summary>Join state.</summary>
        protected internal T_join rJoin;
        /// <summary>Join with a .NET data source (IDataReader or DataTable).</summary>
        protected internal object FJoinNET;
        /// <summary>Join with an ADO recordset.</summary>
        protected internal object FJoinADO;
        /// <summary>Primary (layer) field of the join.</summary>
        protected internal string FJoinPrimary;
        /// <summary>Foreign (table) field of the join.</summary>
        protected internal string FJoinForeign;
        /// <summary>Code page of the joined data.</summary>
        protected internal int FJoinCodePage;
        /// <summary>Fields bound by bindField.</summary>
        private List<T_bind> binds;
        /// <summary>Point markers close to the previous one are skipped while drawing.</summary>
        protected internal bool smartSizePointsDrawing;
        /// <summary>Screen X of the last point marker drawn.</summary>
        protected internal int oldMarkerPointX;
        /// <summary>Screen Y of the last point marker drawn.</summary>
        protected internal int oldMarkerPointY;
        /// <summary>Direct write mode: shapes go straight to the file.</summary>
        protected internal bool FDirectWrite;

        /// <summary>Paint shape event.</summary>
        protected internal DRAROVEL_PaintShapeEvent FOnPaintShape;
        /// <summary>Paint shape label event.</summary>
        protected internal DRAROVEL_PaintShapeEvent FOnPaintShapeLabel;
        /// <summary>Before shape paint event.</summary>
        protected internal DRAROVEL_ShapeEvent FOnBeforePaintShape;
        /// <summary>After shape paint event.</summary>
        protected internal DRAROVEL_ShapeEvent FOnAfterPaintShape;
        /// <summary>Label position event.</summary>
        protected internal DRAROVEL_ShapePosEvent FOnLabelPos;
        /// <summary>Shape geometry change event.</summary>
        protected internal DRAROVEL_ShapeEvent FOnShapeGeometryChange;
        /// <summary>Shape field change event.</summary>
        protected internal DRAROVEL_ShapeFieldChangeEvent FOnShapeFieldChange;

        #endregion

        #region constructor / destructor

        /// <summary>
        /// Create an in-memory vector layer.
        /// </summary>
        public DRAROVEL_LayerVector()
            : base()
        {
            FFields   = new DRAROVEL_ObjectList(true);
            FItems    = new DRAROVEL_ObjectList(true);
            cursorState = new T_cursorState[0];
            lastNewUid  = 0;
            FUseRTree   = false;
            FScope      = "";
            FSupportedShapes = DRAROVEL_ShapeType.gisShapeTypePoint |
                               DRAROVEL_ShapeType.gisShapeTypeMultiPoint |
                               DRAROVEL_ShapeType.gisShapeTypeArc |
                               DRAROVEL_ShapeType.gisShapeTypePolygon |
                               DRAROVEL_ShapeType.gisShapeTypeMultiPatch;
            FSupportedDimensions = DRAROVEL_DimensionType.gisDimensionType2D |
                                   DRAROVEL_DimensionType.gisDimensionTypeZ |
                                   DRAROVEL_DimensionType.gisDimensionTypeM |
                                   DRAROVEL_DimensionType.gisDimensionTypeZM;
            FDefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown;
            FDefaultDimension = DRAROVEL_DimensionType.gisDimensionType2D;
            FExtent3D = __Global.GisNoWorld3D();
            findSmartSizeFactor = 1;
            rJoin = new T_join();
            rJoin.Restart();
            FJoinPrimary = "";
            FJoinForeign = "";
            FJoinCodePage = 0;
            binds = new List<T_bind>();

            ParamsList.SetUp(new DRAROVEL_ParamsSectionVector());
        }

        /// <summary>
        /// Destroy the layer: cursors, shapes, fields and the spatial index.
        /// </summary>
        protected override void doDestroy()
        {
            object obj;

            if (cursorState != null)
            {
                for (int i = cursorState.Length - 1; i >= 0; i--)
                {
                    if (cursorState[i].curInUse)
                        cursorClose(i);
                }
            }

            obj = FItems;
            __Global.FreeObject(ref obj);
            FItems = null;

            obj = FFields;
            __Global.FreeObject(ref obj);
            FFields = null;

            obj = FRTree;
            __Global.FreeObject(ref obj);
            FRTree = null;

            base.doDestroy();
        }

        #endregion

        #region property accessors

        /// <summary>Getter of Fields.</summary>
        protected internal virtual DRAROVEL_ObjectList getFields() { return FFields; }

        /// <summary>Getter of PathRTree: the index file next to the layer.</summary>
        protected internal virtual string getPathRTree()
        {
            if (__Global.IsStringEmpty(Path))
                return "";
            return Path + ".rtree";
        }

        /// <summary>Getter of UseRTree.</summary>
        protected internal virtual bool getUseRTree() { return FUseRTree; }

        /// <summary>
        /// Setter of UseRTree; switching it off drops the index.
        /// </summary>
        protected internal virtual void setUseRTree(bool _value)
        {
            if (FUseRTree == _value)
                return;
            FUseRTree = _value;
            if (!_value)
            {
                object obj = FRTree;
                __Global.FreeObject(ref obj);
                FRTree = null;
            }
        }

        /// <summary>
        /// Getter of RTreeFile: the spatial index, created on first use and filled with the
        /// shapes of the layer when it is new.
        /// </summary>
        protected internal virtual DRAROVEL_RTree getRTree()
        {
            if (FRTree == null)
            {
                string path = PathRTree;
                bool fresh = __Global.IsStringEmpty(path) || !__Global.SafeFileExists(path);
                FRTree = new DRAROVEL_RTree(path);
                if (fresh || (FRTree.IsEmpty && !FRTree.IsReadOnly))
                    fillRTree();
            }
            return FRTree;
        }

        /// <summary>
        /// Put all shapes of the layer into a new spatial index.
        /// </summary>
        private void fillRTree()
        {
            bool use = FUseRTree;
            FUseRTree = false;
            try
            {
                int cur = cursorOpen();
                try
                {
                    cursorFirst(cur, false, __Global.GisWholeWorld(), "", null, "", true);
                    while (!cursorEof(cur))
                    {
                        DRAROVEL_Shape shp = cursorShape(cur);
                        if (shp != null)
                        {
                            if (shp.IsEmpty)
                                FRTree.Insert(__Global.GisExtent(0, 0, 0, 0), shp.Uid);
                            else
                                FRTree.Insert(shp.Extent, shp.Uid);
                        }
                        cursorNext(cur);
                    }
                }
                finally
                {
                    cursorClose(cur);
                }
                FRTree.Commit(true);
            }
            finally
            {
                FUseRTree = use;
            }
        }

        /// <summary>Getter of Params as a vector section.</summary>
        protected virtual DRAROVEL_ParamsSectionVector getParamsVector()
        {
            return getParams() as DRAROVEL_ParamsSectionVector;
        }

        #endregion

        #region properties

        /// <summary>Fields of the layer (DRAROVEL_FieldInfo).</summary>
        public DRAROVEL_ObjectList Fields { get { return getFields(); } }

        /// <summary>Shapes kept in memory (created, added or edited).</summary>
        public DRAROVEL_ObjectList Items { get { return FItems; } }

        /// <summary>Selected parameter section.</summary>
        public new DRAROVEL_ParamsSectionVector Params
        {
            get { return getParamsVector(); }
            set { setParams(value); }
        }

        /// <summary>Path of the spatial index file.</summary>
        public string PathRTree { get { return getPathRTree(); } }

        /// <summary>Spatial index is used.</summary>
        public bool UseRTree { get { return getUseRTree(); } set { setUseRTree(value); } }

        /// <summary>Spatial index.</summary>
        public DRAROVEL_RTree RTreeFile { get { return getRTree(); } }

        /// <summary>Supported shape types.</summary>
        public DRAROVEL_ShapeType SupportedShapes
        {
            get { return FSupportedShapes; }
            set { FSupportedShapes = value; }
        }

        /// <summary>Supported dimensions.</summary>
        public DRAROVEL_DimensionType SupportedDimensions
        {
            get { return FSupportedDimensions; }
            set { FSupportedDimensions = value; }
        }

        /// <summary>Default shape type (for example of a new file).</summary>
        public DRAROVEL_ShapeType DefaultShapeType
        {
            get { return FDefaultShapeType; }
            set { FDefaultShapeType = value; }
        }

        /// <summary>Default dimension of new shapes.</summary>
        public DRAROVEL_DimensionType DefaultDimension
        {
            get { return FDefaultDimension; }
            set { FDefaultDimension = value; }
        }

        /// <summary>
        /// Layer scope: SQL filter applied to every enumeration; empty for none.
        /// </summary>
        public string Scope
        {
            get { return FScope; }
            set
            {
                if (value == null)
                    value = "";
                if (FScope == value)
                    return;
                FScope = value;
                if (Viewer != null)
                    Viewer.Invalidate();
            }
        }

        /// <summary>3D extent (with Z and M ranges).</summary>
        public DRAROVEL_Extent3D Extent3D
        {
            get { return FExtent3D; }
            set { FExtent3D = value; }
        }

        /// <summary>Shape params are ignored, the layer params are always used.</summary>
        public bool IgnoreShapeParams
        {
            get { return bIgnoreShapeParams; }
            set { bIgnoreShapeParams = value; }
        }

        /// <summary>Join with a .NET data source (IDataReader or DataTable).</summary>
        public object JoinNET
        {
            get { return FJoinNET; }
            set { FJoinNET = value; resetJoin(); }
        }

        /// <summary>Join with an ADO recordset.</summary>
        public object JoinADO
        {
            get { return FJoinADO; }
            set { FJoinADO = value; resetJoin(); }
        }

        /// <summary>Primary (layer) field of the join.</summary>
        public string JoinPrimary
        {
            get { return FJoinPrimary; }
            set { FJoinPrimary = value ?? ""; resetJoin(); }
        }

        /// <summary>Foreign (table) field of the join.</summary>
        public string JoinForeign
        {
            get { return FJoinForeign; }
            set { FJoinForeign = value ?? ""; resetJoin(); }
        }

        /// <summary>Code page of the joined data; 0 means the layer code page.</summary>
        public int JoinCodePage
        {
            get { return FJoinCodePage > 0 ? FJoinCodePage : CodePage; }
            set { FJoinCodePage = value; }
        }

        private void resetJoin()
        {
            rJoin.Restart();
            rJoin.Active = ((FJoinNET != null) || (FJoinADO != null)) &&
                           !__Global.IsStringEmpty(FJoinPrimary) &&
                           !__Global.IsStringEmpty(FJoinForeign);
        }

        /// <summary>Paint shape event (replaces the drawing of a shape).</summary>
        public event DRAROVEL_PaintShapeEvent PaintShape
        {
            add    { FOnPaintShape = (DRAROVEL_PaintShapeEvent)Delegate.Combine(FOnPaintShape, value); }
            remove { FOnPaintShape = (DRAROVEL_PaintShapeEvent)Delegate.Remove(FOnPaintShape, value); }
        }

        /// <summary>Paint shape label event (replaces the drawing of a label).</summary>
        public event DRAROVEL_PaintShapeEvent PaintShapeLabel
        {
            add    { FOnPaintShapeLabel = (DRAROVEL_PaintShapeEvent)Delegate.Combine(FOnPaintShapeLabel, value); }
            remove { FOnPaintShapeLabel = (DRAROVEL_PaintShapeEvent)Delegate.Remove(FOnPaintShapeLabel, value); }
        }

        /// <summary>Raised before a shape is painted.</summary>
        public event DRAROVEL_ShapeEvent BeforePaintShape
        {
            add    { FOnBeforePaintShape = (DRAROVEL_ShapeEvent)Delegate.Combine(FOnBeforePaintShape, value); }
            remove { FOnBeforePaintShape = (DRAROVEL_ShapeEvent)Delegate.Remove(FOnBeforePaintShape, value); }
        }

        /// <summary>Raised after a shape was painted.</summary>
        public event DRAROVEL_ShapeEvent AfterPaintShape
        {
            add    { FOnAfterPaintShape = (DRAROVEL_ShapeEvent)Delegate.Combine(FOnAfterPaintShape, value); }
            remove { FOnAfterPaintShape = (DRAROVEL_ShapeEvent)Delegate.Remove(FOnAfterPaintShape, value); }
        }

        /// <summary>Raised when a label position is chosen.</summary>
        public event DRAROVEL_ShapePosEvent LabelPos
        {
            add    { FOnLabelPos = (DRAROVEL_ShapePosEvent)Delegate.Combine(FOnLabelPos, value); }
            remove { FOnLabelPos = (DRAROVEL_ShapePosEvent)Delegate.Remove(FOnLabelPos, value); }
        }

        /// <summary>Raised when the geometry of a shape changed.</summary>
        public event DRAROVEL_ShapeEvent ShapeGeometryChange
        {
            add    { FOnShapeGeometryChange = (DRAROVEL_ShapeEvent)Delegate.Combine(FOnShapeGeometryChange, value); }
            remove { FOnShapeGeometryChange = (DRAROVEL_ShapeEvent)Delegate.Remove(FOnShapeGeometryChange, value); }
        }

        /// <summary>Raised when a field value of a shape changed.</summary>
        public event DRAROVEL_ShapeFieldChangeEvent ShapeFieldChange
        {
            add    { FOnShapeFieldChange = (DRAROVEL_ShapeFieldChangeEvent)Delegate.Combine(FOnShapeFieldChange, value); }
            remove { FOnShapeFieldChange = (DRAROVEL_ShapeFieldChangeEvent)Delegate.Remove(FOnShapeFieldChange, value); }
        }

        #endregion

        #region fields (attributes)

        /// <summary>
        /// Field description.
        /// </summary>
        /// <param name="_id">field index</param>
        /// <returns>field or null if the index is out of range</returns>
        public virtual DRAROVEL_FieldInfo FieldInfo(int _id)
        {
            DRAROVEL_ObjectList flds = Fields;
            if ((flds == null) || (_id < 0) || (_id >= flds.Count))
                return null;
            return flds[_id] as DRAROVEL_FieldInfo;
        }

        /// <summary>
        /// Find a field by its name (case insensitive); deleted fields are not found.
        /// </summary>
        /// <param name="_name">field name</param>
        /// <returns>field index or -1</returns>
        public virtual int FindField(string _name)
        {
            DRAROVEL_ObjectList flds = Fields;
            if ((flds == null) || __Global.IsStringEmpty(_name))
                return -1;
            for (int i = 0; i < flds.Count; i++)
            {
                DRAROVEL_FieldInfo fld = flds[i] as DRAROVEL_FieldInfo;
                if ((fld == null) || fld.Deleted)
                    continue;
                if (LorlaRel.RTL.__Global.CompareText(fld.NewName, _name) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Find a field by the name under which it is stored (case insensitive).
        /// </summary>
        /// <param name="_name">stored field name</param>
        /// <returns>field index or -1</returns>
        public virtual int FindFieldInternal(string _name)
        {
            DRAROVEL_ObjectList flds = Fields;
            if ((flds == null) || __Global.IsStringEmpty(_name))
                return -1;
            for (int i = 0; i < flds.Count; i++)
            {
                DRAROVEL_FieldInfo fld = flds[i] as DRAROVEL_FieldInfo;
                if (fld == null)
                    continue;
                if (LorlaRel.RTL.__Global.CompareText(fld.Name, _name) == 0)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// A field name no field of the layer has: _name itself when no field has it, else _name
        /// followed by the smallest number 1, 2, ... that gives a free name.
        /// </summary>
        /// <param name="_name">wanted field name</param>
        /// <returns>unique field name</returns>
        protected internal string GetUniqueFieldName(string _name)
        {
            if (FindField(_name) < 0)
                return _name;
            int i = 1;
            while (FindField(_name + i.ToString()) >= 0)
                i++;
            return _name + i.ToString();
        }

        /// <summary>
        /// Add a field which exists in the storage (read from the file structure).
        /// </summary>
        public void AddFieldInternal(string _name, DRAROVEL_FieldType _type, int _width, int _decimal)
        {
            AddFieldInternal(_name, _type, _width, _decimal, true, 0);
        }

        /// <summary>
        /// Add a field which exists in the storage (read from the file structure).
        /// </summary>
        public void AddFieldInternal(string _name, DRAROVEL_FieldType _type, int _width, int _decimal,
                                     bool _saved)
        {
            AddFieldInternal(_name, _type, _width, _decimal, _saved, 0);
        }

        /// <summary>
        /// Add a field to the layer structure.
        /// </summary>
        /// <param name="_name">field name</param>
        /// <param name="_type">field type</param>
        /// <param name="_width">width</param>
        /// <param name="_decimal">decimal places</param>
        /// <param name="_saved">true if the field exists in the storage already</param>
        /// <param name="_binary">binary width, 0 if not binary</param>
        public virtual void AddFieldInternal(string _name, DRAROVEL_FieldType _type, int _width, int _decimal,
                                             bool _saved, int _binary)
        {
            DRAROVEL_FieldInfo fld = new DRAROVEL_FieldInfo();
            fld.Name       = _name;
            fld.NewName    = _name;
            fld.ExportName = _name;
            fld.FieldType  = _type;
            fld.Width      = _width;
            fld.NewWidth   = _width;
            fld.Decimal    = _decimal;
            fld.NewDecimal = _decimal;
            fld.Binary     = _binary;
            fld.Saved      = _saved;
            fld.Deleted    = false;
            Fields.Add(fld);
        }

        /// <summary>
        /// Add a new field to the layer.
        /// </summary>
        /// <param name="_name">field name; must be unique</param>
        /// <param name="_type">field type</param>
        /// <param name="_width">width</param>
        /// <param name="_decimal">decimal places</param>
        public void AddField(string _name, DRAROVEL_FieldType _type, int _width, int _decimal)
        {
            AddField(_name, _type, _width, _decimal, true);
        }

        /// <summary>
        /// Add a new field to the layer.
        /// </summary>
        /// <param name="_name">field name; must be unique</param>
        /// <param name="_type">field type</param>
        /// <param name="_width">width</param>
        /// <param name="_decimal">decimal places</param>
        /// <param name="_check">if true, the name is checked and made a valid field name</param>
        public virtual void AddField(string _name, DRAROVEL_FieldType _type, int _width, int _decimal,
                                     bool _check)
        {
            string name = _name;
            if (_check)
                name = __Global.CanonicalSQLName(_name);

            if (FindField(name) >= 0)
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FIELDEXIST), name, 0);

            int i = FindFieldInternal(name);
            if (i >= 0)
            {
                // A field deleted earlier under this name comes back as a new one.
                DRAROVEL_FieldInfo old = FieldInfo(i);
                if (old.Deleted)
                {
                    old.FieldType  = _type;
                    old.NewWidth   = _width;
                    old.NewDecimal = _decimal;
                    old.NewName    = name;
                    old.Deleted    = false;
                    old.Saved      = false;
                    FIsModified    = true;
                    return;
                }
            }

            AddFieldInternal(name, _type, _width, _decimal, false, 0);
            FIsModified = true;
        }

        /// <summary>
        /// Mark a field as deleted; it disappears from the storage on the next save.
        /// </summary>
        public virtual void DeleteField(string _name)
        {
            int i = FindField(_name);
            if (i < 0)
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FIELDNOEXIST), _name, 0);
            FieldInfo(i).Deleted = true;
            FIsModified = true;
        }

        /// <summary>
        /// Rename a field and change its width and decimals.
        /// </summary>
        public virtual void RenameField(string _name, string _newname, int _width, int _decimal)
        {
            int i = FindField(_name);
            if (i < 0)
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FIELDNOEXIST), _name, 0);
            int j = FindField(_newname);
            if ((j >= 0) && (j != i))
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FIELDEXIST), _newname, 0);
            DRAROVEL_FieldInfo fld = FieldInfo(i);
            fld.NewName    = _newname;
            fld.NewWidth   = _width;
            fld.NewDecimal = _decimal;
            FIsModified    = true;
        }

        /// <summary>
        /// Copy the field structure of another layer: fields which do not exist here are added.
        /// </summary>
        /// <param name="_layer">source layer</param>
        public virtual void ImportStructure(DRAROVEL_LayerVector _layer)
        {
            MergeStructure(_layer, false, false);
        }

        /// <summary>
        /// Merge the field structure of another layer into this one.
        /// </summary>
        /// <param name="_layer">source layer</param>
        /// <param name="_restrict">if true the structure of this layer is kept as it is</param>
        public void MergeStructure(DRAROVEL_LayerVector _layer, bool _restrict)
        {
            MergeStructure(_layer, _restrict, false);
        }

        /// <summary>
        /// Merge the field structure of another layer into this one: the fields of _layer which
        /// do not exist here (by name, case insensitive) are added.
        /// </summary>
        /// <param name="_layer">source layer</param>
        /// <param name="_restrict">if true the structure of this layer is kept as it is</param>
        /// <param name="_check">names of added fields are made valid field names</param>
        public virtual void MergeStructure(DRAROVEL_LayerVector _layer, bool _restrict, bool _check)
        {
            if ((_layer == null) || (_layer == this) || _restrict)
                return;
            for (int i = 0; i < _layer.Fields.Count; i++)
            {
                DRAROVEL_FieldInfo fld = _layer.FieldInfo(i);
                if ((fld == null) || fld.Deleted || fld.Temporary)
                    continue;
                string name = _check ? __Global.CanonicalSQLName(fld.NewName) : fld.NewName;
                if (FindField(name) >= 0)
                    continue;
                AddField(name, fld.FieldType, fld.NewWidth, fld.NewDecimal, false);
            }
        }

        /// <summary>
        /// Write the field structure to a ".fld" file next to the layer; the vector layer
        /// writes none (the CSV layer, which forms one, overrides this).
        /// </summary>
        public virtual void ExportStructureToFLD()
        {
        }

        /// <summary>
        /// Prepare ExportName of every field: a valid field name, cut to _maxLength characters
        /// and made unique with a numeric suffix.
        /// </summary>
        /// <param name="_maxLength">maximum length of a field name</param>
        public void PrepareExportFieldNames(int _maxLength)
        {
            PrepareExportFieldNames(_maxLength, true, true);
        }

        /// <summary>
        /// Prepare ExportName of every field.
        /// </summary>
        /// <param name="_maxLength">maximum length of a field name</param>
        /// <param name="_unique">names are made unique; false keeps the names as they are
        /// (apart from the length), as needed when a layer is exported onto itself</param>
        public void PrepareExportFieldNames(int _maxLength, bool _unique)
        {
            PrepareExportFieldNames(_maxLength, _unique, true);
        }

        /// <summary>
        /// Prepare ExportName of every field.
        /// </summary>
        /// <param name="_maxLength">maximum length of a field name; 0 or less for no limit</param>
        /// <param name="_unique">names are made unique with a numeric suffix</param>
        /// <param name="_canonical">names are turned into valid field names first</param>
        public virtual void PrepareExportFieldNames(int _maxLength, bool _unique, bool _canonical)
        {
            List<string> used = new List<string>();
            for (int i = 0; i < Fields.Count; i++)
            {
                DRAROVEL_FieldInfo fld = FieldInfo(i);
                if ((fld == null) || fld.Deleted)
                    continue;
                string name = _canonical ? __Global.CanonicalSQLName(fld.NewName) : fld.NewName;
                if ((_maxLength > 0) && (name.Length > _maxLength))
                    name = name.Substring(0, _maxLength);

                string candidate = name;
                if (_unique)
                {
                    int cnt = 1;
                    while (used.Exists(s => string.Compare(s, candidate, StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        string suffix = cnt.ToString();
                        string stem = name;
                        if ((_maxLength > 0) && (stem.Length + suffix.Length > _maxLength))
                            stem = stem.Substring(0, Math.Max(0, _maxLength - suffix.Length));
                        candidate = stem + suffix;
                        cnt++;
                    }
                }
                used.Add(candidate);
                fld.ExportName = candidate;
            }
        }

        /// <summary>
        /// Value of a field of a stored shape. The in-memory layer has no storage, so the value
        /// is unassigned; storage layers override it.
        /// </summary>
        protected internal virtual object getFieldInternal(int _uid, string _field, int _cursor)
        {
            return LorlaRel.RTL.__Global.Unassigned();
        }

        /// <summary>
        /// Value of a field given by its bound index (see bindField) for a stored shape.
        /// </summary>
        protected internal virtual object getBindedFieldInternal(object _shape, int _field, int _cursor)
        {
            DRAROVEL_Shape shp = _shape as DRAROVEL_Shape;
            DRAROVEL_FieldInfo fld = FieldInfo(_field);
            if ((shp == null) || (fld == null))
                return LorlaRel.RTL.__Global.Unassigned();
            return getFieldInternal(shp.Uid, fld.Name, _cursor);
        }

        /// <summary>
        /// Bind a stored field for repeated reading through getBindedFieldInternal.
        /// </summary>
        /// <param name="_field">field name</param>
        /// <param name="_cursor">cursor</param>
        /// <returns>storage index of the field or -1</returns>
        protected internal virtual int bindFieldInternal(string _field, int _cursor)
        {
            return FindField(_field);
        }

        /// <summary>
        /// Bind a field name for repeated reading (used by SQL queries).
        /// </summary>
        /// <param name="_name">field name (layer field or virtual field like the uid)</param>
        /// <param name="_cursor">cursor</param>
        /// <returns>index to be used with getBindedField</returns>
        protected internal virtual int bindField(string _name, int _cursor)
        {
            for (int i = 0; i < binds.Count; i++)
            {
                if ((binds[i].Cursor == _cursor) &&
                    (string.Compare(binds[i].Name, _name, StringComparison.OrdinalIgnoreCase) == 0))
                    return i;
            }

            T_bind b = new T_bind();
            b.Name     = _name;
            b.Cursor   = _cursor;
            b.Field    = FindField(_name);
            b.Internal = (b.Field >= 0) ? bindFieldInternal(FieldInfo(b.Field).Name, _cursor) : -1;
            binds.Add(b);
            return binds.Count - 1;
        }

        /// <summary>
        /// Read a field bound by bindField: values of shapes changed in memory (and of fields not
        /// stored yet) come from the shape, others straight from the storage.
        /// </summary>
        /// <param name="_shape">shape</param>
        /// <param name="_field">bound index</param>
        /// <param name="_cursor">cursor</param>
        /// <returns>field value</returns>
        protected internal virtual object getBindedField(object _shape, int _field, int _cursor)
        {
            DRAROVEL_Shape shp = _shape as DRAROVEL_Shape;
            if ((shp == null) || (_field < 0) || (_field >= binds.Count))
                return LorlaRel.RTL.__Global.Unassigned();

            T_bind b = binds[_field];
            int f = FindField(b.Name);
            if (f < 0)
                return shp.GetFieldEx(b.Name, _cursor);
            if (f != b.Field)
            {
                // The structure changed since the field was bound.
                b.Field    = f;
                b.Internal = bindFieldInternal(FieldInfo(f).Name, b.Cursor);
                binds[_field] = b;
            }

            DRAROVEL_FieldInfo fld = FieldInfo(b.Field);
            if ((fld == null) || fld.Deleted)
                return LorlaRel.RTL.__Global.Unassigned();

            if (shp.IsEditable || !fld.Saved || (b.Internal < 0) || shp.IsFieldModifiedEx(b.Field))
                return shp.GetFieldEx(fld.NewName, _cursor);

            return getBindedFieldInternal(shp, b.Internal, _cursor);
        }

        /// <summary>
        /// Field value of a shape given by its uid.
        /// </summary>
        public object GetField(int _uid, string _field)
        {
            DRAROVEL_Shape shp = GetShape(_uid);
            if (shp == null)
                return LorlaRel.RTL.__Global.Unassigned();
            return shp.GetField(_field);
        }

        /// <summary>
        /// Field value of a shape given by its uid, without default values for empty ones.
        /// </summary>
        public object GetFieldEx(int _uid, string _field)
        {
            DRAROVEL_Shape shp = GetShape(_uid);
            if (shp == null)
                return LorlaRel.RTL.__Global.Unassigned();
            return shp.GetFieldEx(_field);
        }

        /// <summary>
        /// Set a field value of a shape given by its uid; the shape becomes editable.
        /// </summary>
        public void SetField(int _uid, string _field, object _value)
        {
            DRAROVEL_Shape shp = GetShape(_uid);
            if (shp == null)
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_SHAPENOEXIST), _uid.ToString(), 0);
            shp = shp.MakeEditable();
            shp.SetField(_field, _value);
        }

        #endregion

        #region cursors

        /// <summary>
        /// The default cursor (0), used by FindFirst / FindNext and by the reads without a
        /// cursor of their own; it is opened on first use.
        /// </summary>
        protected internal int defaultCursor()
        {
            if ((cursorState.Length == 0) || !cursorState[0].curInUse)
                cursorOpen();
            return 0;
        }

        /// <summary>
        /// Set up the layer; the default cursor is opened, so that descendants can read through
        /// cursor 0 during their own set up.
        /// </summary>
        protected internal override void setUp()
        {
            base.setUp();
            defaultCursor();
        }

        /// <summary>
        /// Open a cursor.
        /// </summary>
        /// <returns>cursor index</returns>
        protected internal virtual int cursorOpen()
        {
            int i;
            for (i = 0; i < cursorState.Length; i++)
            {
                if (!cursorState[i].curInUse)
                    break;
            }
            if (i >= cursorState.Length)
                Array.Resize(ref cursorState, i + 1);

            cursorState[i] = new T_cursorState();
            cursorState[i].curInUse     = true;
            cursorState[i].curEof       = true;
            cursorState[i].curItemIndex = -1;
            cursorState[i].curQuery     = "";
            cursorState[i].curDe9i      = "";
            return i;
        }

        /// <summary>
        /// Close a cursor.
        /// </summary>
        protected internal virtual void cursorClose(int _cursor)
        {
            if ((_cursor < 0) || (_cursor >= cursorState.Length))
                return;
            object obj = cursorState[_cursor].curSqlQuery;
            __Global.FreeObject(ref obj);
            cursorState[_cursor] = new T_cursorState();

            int n = cursorState.Length;
            while ((n > 0) && !cursorState[n - 1].curInUse)
                n--;
            if (n != cursorState.Length)
                Array.Resize(ref cursorState, n);
        }

        /// <summary>
        /// Set up a cursor for a new enumeration without moving it.
        /// </summary>
        protected internal void cursorFirstInternal(int _cursor, bool _viewerCS, DRAROVEL_Extent _extent,
                                                    string _query, DRAROVEL_Shape _shape, string _de9i,
                                                    bool _skipDeleted)
        {
            object obj = cursorState[_cursor].curSqlQuery;
            __Global.FreeObject(ref obj);
            cursorState[_cursor].curSqlQuery = null;

            cursorState[_cursor].curViewerCS    = _viewerCS;
            cursorState[_cursor].curRawExtent   = _extent;
            cursorState[_cursor].curWholeWorld  = __Global.GisIsSameExtent(_extent, __Global.GisWholeWorld());
            if (_viewerCS && !cursorState[_cursor].curWholeWorld)
                cursorState[_cursor].curExtent = unprojectExtent(_extent);
            else
                cursorState[_cursor].curExtent = _extent;
            cursorState[_cursor].curQuery       = _query ?? "";
            cursorState[_cursor].curShape       = _shape;
            cursorState[_cursor].curRelShape    = _shape;
            cursorState[_cursor].curDe9i        = _de9i ?? "";
            cursorState[_cursor].curSkipDeleted = _skipDeleted;
            cursorState[_cursor].curItemIndex   = -1;
            cursorState[_cursor].curEof         = false;
            cursorState[_cursor].curCurrShape   = null;

            string q = cursorState[_cursor].curQuery;
            if (!__Global.IsStringEmpty(FScope))
            {
                if (__Global.IsStringEmpty(q))
                    q = FScope;
                else
                    q = "(" + FScope + ") AND (" + q + ")";
            }
            if (!__Global.IsStringEmpty(q))
            {
                DRAROVEL_SqlQuery sq = new DRAROVEL_SqlQuery();
                if (sq.Prepare(q) >= 0)
                {
                    obj = sq;
                    __Global.FreeObject(ref obj);
                    throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_BADQUERY), q, 0);
                }
                cursorState[_cursor].curSqlQuery = sq;
            }

            cursorNextInternal(_cursor);
        }

        /// <summary>
        /// Start an enumeration and move to the first matching shape.
        /// </summary>
        /// <param name="_cursor">cursor</param>
        /// <param name="_viewerCS">extent is given in the viewer coordinate system</param>
        /// <param name="_extent">extent the shapes must touch</param>
        /// <param name="_query">attribute query</param>
        /// <param name="_shape">shape the found shapes must be in relation with</param>
        /// <param name="_de9i">DE-9IM relation with _shape</param>
        /// <param name="_skipDeleted">skip deleted shapes</param>
        protected internal virtual void cursorFirst(int _cursor, bool _viewerCS, DRAROVEL_Extent _extent,
                                                    string _query, DRAROVEL_Shape _shape, string _de9i,
                                                    bool _skipDeleted)
        {
            cursorFirstInternal(_cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted);
            cursorState[_cursor].curEof       = cursorEofInternal(_cursor);
            cursorState[_cursor].curCurrShape = cursorShapeInternal(_cursor);
        }

        /// <summary>
        /// Move to the next matching shape.
        /// </summary>
        protected internal virtual void cursorNext(int _cursor)
        {
            cursorNextInternal(_cursor);
            cursorState[_cursor].curEof       = cursorEofInternal(_cursor);
            cursorState[_cursor].curCurrShape = cursorShapeInternal(_cursor);
        }

        /// <summary>
        /// True if the enumeration reached the end.
        /// </summary>
        protected internal virtual bool cursorEof(int _cursor)
        {
            return cursorState[_cursor].curEof;
        }

        /// <summary>
        /// Current shape of the enumeration.
        /// </summary>
        protected internal virtual DRAROVEL_Shape cursorShape(int _cursor)
        {
            return cursorState[_cursor].curCurrShape;
        }

        /// <summary>
        /// Move the in-memory part of a cursor to the next new shape (a shape created or added
        /// in memory, not an edited copy of a stored one) which matches the cursor.
        /// </summary>
        protected internal void cursorNextInternal(int _cursor)
        {
            while (true)
            {
                cursorState[_cursor].curItemIndex++;
                if (cursorState[_cursor].curItemIndex >= Items.Count)
                {
                    cursorState[_cursor].curItemIndex = Items.Count;
                    return;
                }

                DRAROVEL_Shape shp = Items[cursorState[_cursor].curItemIndex] as DRAROVEL_Shape;
                if ((shp == null) || !shp.IsNewShape)
                    continue;
                if (cursorState[_cursor].curSkipDeleted && shp.IsDeleted)
                    continue;
                if (!isInScope(shp, _cursor))
                    continue;
                return;
            }
        }

        /// <summary>
        /// True if the in-memory part of a cursor reached the end.
        /// </summary>
        protected internal bool cursorEofInternal(int _cursor)
        {
            return cursorState[_cursor].curItemIndex >= Items.Count;
        }

        /// <summary>
        /// Current shape of the in-memory part of a cursor.
        /// </summary>
        protected internal DRAROVEL_Shape cursorShapeInternal(int _cursor)
        {
            int i = cursorState[_cursor].curItemIndex;
            if ((i < 0) || (i >= Items.Count))
                return null;
            return Items[i] as DRAROVEL_Shape;
        }

        /// <summary>
        /// Check if a shape matches the conditions of a cursor: extent, relation with a shape
        /// and the query (with the layer scope).
        /// </summary>
        protected internal virtual bool isInScope(DRAROVEL_Shape _shape, int _cursor)
        {
            if (_shape == null)
                return false;

            if (!cursorState[_cursor].curWholeWorld)
            {
                if (_shape.IsEmpty)
                    return false;
                if (!__Global.GisIsCommonExtent(_shape.Extent, cursorState[_cursor].curExtent))
                    return false;
            }

            if ((cursorState[_cursor].curShape != null) && !__Global.IsStringEmpty(cursorState[_cursor].curDe9i))
            {
                if (!_shape.Relate(cursorState[_cursor].curShape, cursorState[_cursor].curDe9i))
                    return false;
            }

            DRAROVEL_SqlQuery q = cursorState[_cursor].curSqlQuery;
            if (q != null)
            {
                if (!q.ParseAsBoolean(null,
                                      new DRAROVEL_SqlQueryBindFun(bindField),
                                      new DRAROVEL_SqlQueryFieldBindFun(getBindedField),
                                      _shape, false, _cursor))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The edited version of a shape (from Items) if there is one, otherwise the shape.
        /// </summary>
        protected internal DRAROVEL_ShapeAbstract getEdited(DRAROVEL_ShapeAbstract _shape)
        {
            DRAROVEL_Shape shp = _shape as DRAROVEL_Shape;
            if (shp == null)
                return _shape;
            DRAROVEL_Shape ed = findInItems(shp.Uid);
            if (ed != null)
                return ed;
            return _shape;
        }

        /// <summary>
        /// The edited version of a shape (from Items) if there is one, otherwise the shape
        /// (the form the layers' cursors use: they keep DRAROVEL_Shape).
        /// </summary>
        protected internal DRAROVEL_Shape getEdited(DRAROVEL_Shape _shape)
        {
            return (DRAROVEL_Shape)getEdited((DRAROVEL_ShapeAbstract)_shape);
        }

        /// <summary>
        /// Shape with a given uid among Items or null.
        /// </summary>
        protected internal DRAROVEL_Shape findInItems(int _uid)
        {
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                DRAROVEL_Shape shp = Items[i] as DRAROVEL_Shape;
                if ((shp != null) && (shp.Uid == _uid))
                    return shp;
            }
            return null;
        }

        #endregion

        #region shapes

        /// <summary>
        /// Shape with a given uid.
        /// </summary>
        public DRAROVEL_Shape GetShape(int _uid)
        {
            return GetShape(_uid, defaultCursor());
        }

        /// <summary>
        /// Shape with a given uid held by the layer itself (its shapes, or the edited ones of a
        /// storage layer, which reads the others through its own cursor); null if there is none.
        /// </summary>
        public virtual DRAROVEL_Shape GetShape(int _uid, int _cursor)
        {
            if (_uid <= 0)
                return null;

            return findInItems(_uid);
        }

        /// <summary>
        /// Highest uid of the layer.
        /// </summary>
        public virtual int GetLastUid()
        {
            int res = 0;
            int cur = cursorOpen();
            try
            {
                cursorFirst(cur, false, __Global.GisWholeWorld(), "", null, "", false);
                while (!cursorEof(cur))
                {
                    DRAROVEL_Shape s = cursorShape(cur);
                    if ((s != null) && (s.Uid > res))
                        res = s.Uid;
                    cursorNext(cur);
                }
            }
            finally
            {
                cursorClose(cur);
            }
            return res;
        }

        /// <summary>
        /// New unique uid for a shape.
        /// </summary>
        public virtual int GetNewUid()
        {
            if (lastNewUid <= 0)
                lastNewUid = GetLastUid();
            lastNewUid++;
            return lastNewUid;
        }

        /// <summary>
        /// Create a new empty shape of the default dimension in the layer.
        /// </summary>
        public DRAROVEL_Shape CreateShape(DRAROVEL_ShapeType _type)
        {
            return CreateShape(_type, DefaultDimension);
        }

        /// <summary>
        /// Create a new empty shape in the layer.
        /// </summary>
        /// <param name="_type">shape type</param>
        /// <param name="_dim">dimension</param>
        /// <returns>new editable shape, already in Items</returns>
        public virtual DRAROVEL_Shape CreateShape(DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim)
        {
            DRAROVEL_Shape shp;
            int uid = GetNewUid();

            switch (_type)
            {
                case DRAROVEL_ShapeType.gisShapeTypePoint:
                    shp = new DRAROVEL_ShapePoint(null, null, false, uid, this, _dim);
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                    shp = new DRAROVEL_ShapeMultiPoint(null, null, false, uid, this, _dim);
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    shp = new DRAROVEL_ShapeArc(null, null, false, uid, this, _dim);
                    break;
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    shp = new DRAROVEL_ShapePolygon(null, null, false, uid, this, _dim);
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
                    shp = new DRAROVEL_ShapeMultiPatch(null, null, false, uid, this, _dim);
                    break;
                case DRAROVEL_ShapeType.gisShapeTypeComplex:
                    shp = new DRAROVEL_ShapeComplex(null, null, false, uid, this, _dim);
                    break;
                default:
                    throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_UNSUPPORTEDSHAPE),
                                             _type.ToString(), 0);
            }

            shp.FIsNewShape = true;
            shp.FIsEditable = true;
            Items.Add(shp);
            shp.AddToIndex();
            shp.layerModified(false);
            return shp;
        }

        /// <summary>
        /// Add a copy of a shape (geometry and the fields of the same names) to the layer.
        /// </summary>
        /// <param name="_shape">source shape, from any layer or none</param>
        /// <returns>new shape of the layer</returns>
        public DRAROVEL_Shape AddShape(DRAROVEL_Shape _shape)
        {
            return AddShape(_shape, true);
        }

        /// <summary>
        /// Add a shape to the layer.
        /// </summary>
        /// <param name="_shape">shape</param>
        /// <param name="_copy">if true a copy is added (geometry and the fields of the same
        /// names); if false a shape which belongs to no layer is taken over by this layer itself
        /// (a shape of another layer is still copied)</param>
        /// <returns>shape of the layer</returns>
        public virtual DRAROVEL_Shape AddShape(DRAROVEL_Shape _shape, bool _copy)
        {
            if (_shape == null)
                return null;

            if (!_copy && (_shape.Layer == null))
            {
                _shape.setLayer(this);
                _shape.FUid = GetNewUid();
                _shape.FIsNewShape = true;
                _shape.FIsEditable = true;
                Items.Add(_shape);
                _shape.AddToIndex();
                _shape.layerModified(false);
                extendExtent(_shape);
                return _shape;
            }

            DRAROVEL_DimensionType dim = _shape.Dimension;
            DRAROVEL_Shape shp = CreateShape(_shape.ShapeType, dim);
            shp.Lock(DRAROVEL_Lock.gisLockInternal);
            try
            {
                shp.CopyGeometry(_shape);
                if (_shape.Layer != null)
                    shp.CopyFields(_shape);
            }
            finally
            {
                shp.Unlock();
            }
            extendExtent(shp);
            return shp;
        }

        /// <summary>
        /// Widen the layer extent to cover a shape.
        /// </summary>
        private void extendExtent(DRAROVEL_Shape _shape)
        {
            if (_shape.IsEmpty)
                return;
            if (__Global.GisIsNoWorld(FExtent))
                FExtent = _shape.Extent;
            else
                FExtent = __Global.GisMaxExtent(FExtent, _shape.Extent);
            FProjectedExtent = projectExtent(FExtent);
        }

        /// <summary>
        /// Revert the changes of a shape: the edited copy is removed from memory.
        /// </summary>
        /// <param name="_uid">uid of the shape</param>
        public virtual void Revert(int _uid)
        {
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                DRAROVEL_Shape shp = Items[i] as DRAROVEL_Shape;
                if ((shp == null) || (shp.Uid != _uid))
                    continue;
                if (shp.ManageRTree && UseRTree)
                    RTreeFile.Delete(shp.Extent, shp.Uid);
                Items.Delete(i);
                shp.Dispose();
            }
        }

        /// <summary>
        /// Remove all shapes kept in memory (edited, added, created).
        /// </summary>
        public virtual void RevertShapes()
        {
            for (int i = cursorState.Length - 1; i >= 0; i--)
                cursorState[i].curCurrShape = null;
            Items.Clear();
            lastNewUid = 0;
            if (FRTree != null)
                FRTree.Clear();
        }

        /// <inheritdoc/>
        public override void RevertAll()
        {
            RevertShapes();
            for (int i = Fields.Count - 1; i >= 0; i--)
            {
                DRAROVEL_FieldInfo fld = FieldInfo(i);
                if ((fld != null) && !fld.Saved)
                    Fields.Delete(i);
                else if (fld != null)
                {
                    fld.NewName    = fld.Name;
                    fld.NewWidth   = fld.Width;
                    fld.NewDecimal = fld.Decimal;
                    fld.Deleted    = false;
                }
            }
            base.RevertAll();
            RecalcExtent();
        }

        /// <summary>
        /// Save the data. An in-memory layer keeps its shapes (they are its data): deleted
        /// shapes are removed and field changes are applied; the modification flag stays for
        /// the driver that writes the layer.
        /// </summary>
        public override void SaveData()
        {
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                DRAROVEL_Shape shp = Items[i] as DRAROVEL_Shape;
                if ((shp != null) && shp.IsDeleted)
                {
                    Items.Delete(i);
                    shp.Dispose();
                }
            }
            for (int i = Fields.Count - 1; i >= 0; i--)
            {
                DRAROVEL_FieldInfo fld = FieldInfo(i);
                if (fld == null)
                    continue;
                if (fld.Deleted)
                    continue;
                fld.Name    = fld.NewName;
                fld.Width   = fld.NewWidth;
                fld.Decimal = fld.NewDecimal;
            }
            base.SaveData();
        }

        #endregion

        #region enumeration

        /// <summary>
        /// Find the first shape which touches an extent.
        /// </summary>
        public DRAROVEL_Shape FindFirst(DRAROVEL_Extent _extent)
        {
            return FindFirst(_extent, "", null, "", true);
        }

        /// <summary>
        /// Find the first shape which touches an extent and matches a query.
        /// </summary>
        public DRAROVEL_Shape FindFirst(DRAROVEL_Extent _extent, string _query)
        {
            return FindFirst(_extent, _query, null, "", true);
        }

        /// <summary>
        /// Find the first shape which touches an extent, matches a query and is in a relation
        /// with a shape.
        /// </summary>
        public DRAROVEL_Shape FindFirst(DRAROVEL_Extent _extent, string _query, DRAROVEL_Shape _shape,
                                        string _de9i)
        {
            return FindFirst(_extent, _query, _shape, _de9i, true);
        }

        /// <summary>
        /// Find the first shape which touches an extent (in the layer coordinate system),
        /// matches a query and is in the _de9i relation with _shape. The enumeration continues
        /// with FindNext.
        /// </summary>
        /// <returns>shape or null</returns>
        public virtual DRAROVEL_Shape FindFirst(DRAROVEL_Extent _extent, string _query, DRAROVEL_Shape _shape,
                                                string _de9i, bool _skipDeleted)
        {
            int cur = defaultCursor();
            cursorFirst(cur, false, _extent, _query, _shape, _de9i, _skipDeleted);
            if (cursorEof(cur))
                return null;
            return cursorShape(cur);
        }

        /// <summary>
        /// Next shape of the enumeration started by FindFirst.
        /// </summary>
        /// <returns>shape or null at the end</returns>
        public virtual DRAROVEL_Shape FindNext()
        {
            int cur = defaultCursor();
            if (cursorEof(cur))
                return null;
            cursorNext(cur);
            if (cursorEof(cur))
                return null;
            return cursorShape(cur);
        }

        /// <summary>
        /// Enumerator of all shapes.
        /// </summary>
        public DRAROVEL_LayerVectorEnumerator Loop()
        {
            return Loop(__Global.GisWholeWorld(), "", null, "", true);
        }

        /// <summary>
        /// Enumerator of the shapes which touch an extent.
        /// </summary>
        public DRAROVEL_LayerVectorEnumerator Loop(DRAROVEL_Extent _extent)
        {
            return Loop(_extent, "", null, "", true);
        }

        /// <summary>
        /// Enumerator of the shapes which touch an extent and match a query.
        /// </summary>
        public DRAROVEL_LayerVectorEnumerator Loop(DRAROVEL_Extent _extent, string _query)
        {
            return Loop(_extent, _query, null, "", true);
        }

        /// <summary>
        /// Enumerator of the shapes which touch an extent, match a query and are in a relation
        /// with a shape.
        /// </summary>
        public DRAROVEL_LayerVectorEnumerator Loop(DRAROVEL_Extent _extent, string _query, DRAROVEL_Shape _shape,
                                                   string _de9i)
        {
            return Loop(_extent, _query, _shape, _de9i, true);
        }

        /// <summary>
        /// Enumerator of the shapes which touch an extent, match a query and are in a relation
        /// with a shape; it has its own cursor, freed when the enumerator is disposed.
        /// </summary>
        public virtual DRAROVEL_LayerVectorEnumerator Loop(DRAROVEL_Extent _extent, string _query, DRAROVEL_Shape _shape,
                                                           string _de9i, bool _skipDeleted)
        {
            return new DRAROVEL_LayerVectorEnumerator(this, _extent, _query, _shape, _de9i, _skipDeleted);
        }

        /// <summary>
        /// Call _proc for each shape which touches an extent (layer coordinate system), matches
        /// the conditions and, when _scale is given, is drawn at that scale (a visible parameter
        /// section is selected for it, as while drawing).
        /// </summary>
        /// <returns>false if _proc stopped the enumeration or the user broke it</returns>
        public virtual bool ForEach(DRAROVEL_Extent _extent, string _query, DRAROVEL_Shape _shape, string _de9i,
                                    bool _skipDeleted, double _scale, DRAROVEL_ForEachShape _proc)
        {
            bool byScale = _scale > 0;
            if (byScale)
                prepareParamsCache("", _scale);

            int cnt = 0;
            int cur = cursorOpen();
            try
            {
                cursorFirst(cur, false, _extent, _query, _shape, _de9i, _skipDeleted);
                while (!cursorEof(cur))
                {
                    DRAROVEL_Shape shp = cursorShape(cur);
                    if ((shp != null) && (!byScale || selectParams(shp, cur)))
                    {
                        if (!_proc(shp))
                            return false;
                    }
                    cnt++;
                    if (((cnt % 100) == 0) && HourglassShake())
                        return false;
                    cursorNext(cur);
                }
            }
            finally
            {
                cursorClose(cur);
                if (byScale && (ParamsList.Count > 0))
                    ParamsList.Selected = 0;
            }
            return true;
        }

        #endregion

        #region extent

        /// <inheritdoc/>
        public override void RecalcExtent()
        {
            DRAROVEL_Extent ext = __Global.GisNoWorld();
            DRAROVEL_Extent3D ext3 = __Global.GisNoWorld3D();

            int cur = cursorOpen();
            try
            {
                cursorFirst(cur, false, __Global.GisWholeWorld(), "", null, "", true);
                while (!cursorEof(cur))
                {
                    DRAROVEL_Shape shp = cursorShape(cur);
                    if ((shp != null) && !shp.IsEmpty)
                    {
                        ext  = __Global.GisMaxExtent(ext, shp.Extent);
                        ext3 = __Global.GisMaxExtent3D(ext3, shp.Extent3D);
                    }
                    cursorNext(cur);
                }
            }
            finally
            {
                cursorClose(cur);
            }

            FExtent   = ext;
            FExtent3D = ext3;
            RecalcProjectedExtent();
        }

        /// <summary>
        /// Set the extent of the layer (used while a file is built).
        /// </summary>
        public virtual void SetBounds(ref DRAROVEL_Extent _ext)
        {
            Extent = _ext;
        }

        #endregion

        #region locate

        /// <summary>
        /// Shape nearest to a point (in the viewer coordinate system) within _prec.
        /// </summary>
        public DRAROVEL_Shape Locate(DRAROVEL_Point _ptg, double _prec)
        {
            return Locate(_ptg, _prec, true);
        }

        /// <summary>
        /// Shape nearest to a point (in the viewer coordinate system) within _prec.
        /// </summary>
        /// <param name="_ptg">point</param>
        /// <param name="_prec">precision (distance) in map units</param>
        /// <param name="_visible">only shapes which are drawn</param>
        /// <returns>shape or null</returns>
        public virtual DRAROVEL_Shape Locate(DRAROVEL_Point _ptg, double _prec, bool _visible)
        {
            double dist = 0;
            int part = 0;
            DRAROVEL_Point proj = new DRAROVEL_Point();
            return LocateEx(_ptg, _prec, -1, ref dist, ref part, ref proj, _visible);
        }

        /// <summary>
        /// Shape nearest to a point (in the viewer coordinate system) within _prec.
        /// </summary>
        public DRAROVEL_Shape LocateEx(DRAROVEL_Point _ptg, double _prec, int _uid, ref double _dist,
                                       ref int _part, ref DRAROVEL_Point _proj)
        {
            return LocateEx(_ptg, _prec, _uid, ref _dist, ref _part, ref _proj, true);
        }

        /// <summary>
        /// Shape nearest to a point within _prec.
        /// </summary>
        /// <param name="_ptg">point in the viewer coordinate system</param>
        /// <param name="_prec">maximum distance in map units</param>
        /// <param name="_uid">if not -1, only this shape is tested</param>
        /// <param name="_dist">distance to the found shape</param>
        /// <param name="_part">part of the found shape</param>
        /// <param name="_proj">point of the shape nearest to _ptg (viewer coordinate system)</param>
        /// <param name="_visible">only shapes which are drawn</param>
        /// <returns>shape or null</returns>
        public virtual DRAROVEL_Shape LocateEx(DRAROVEL_Point _ptg, double _prec, int _uid,
                                               ref double _dist, ref int _part, ref DRAROVEL_Point _proj,
                                               bool _visible)
        {
            DRAROVEL_Shape result = null;
            double best = double.MaxValue;

            if (_visible && !Active)
                return null;

            DRAROVEL_Point ptg = Unproject(_ptg);
            DRAROVEL_Extent ext = __Global.GisExtent(ptg.X - _prec, ptg.Y - _prec, ptg.X + _prec, ptg.Y + _prec);

            if (_visible)
                prepareParamsCache("");

            int cur = cursorOpen();
            try
            {
                cursorFirst(cur, false, ext, "", null, "", true);
                while (!cursorEof(cur))
                {
                    DRAROVEL_Shape shp = cursorShape(cur);
                    cursorNext(cur);
                    if (shp == null)
                        continue;
                    if ((_uid >= 0) && (shp.Uid != _uid))
                        continue;
                    if (_visible)
                    {
                        if (shp.IsHidden)
                            continue;
                        if ((paramsCache.Count > 0) && !selectParams(shp, cur))
                            continue;
                    }

                    for (int p = 0; p < shp.GetNumParts(); p++)
                    {
                        DRAROVEL_Point pr = new DRAROVEL_Point();
                        double d = shp.Distance2Part(ptg, _prec, p, ref pr);
                        if ((d <= _prec) && (d < best))
                        {
                            best = d;
                            result = shp;
                            _dist = d;
                            _part = p;
                            _proj = Project(pr);
                        }
                    }
                }
            }
            finally
            {
                cursorClose(cur);
                if (_visible && (ParamsList.Count > 0))
                    ParamsList.Selected = 0;
            }

            if (result != null)
                return result.MakeEditable();
            return null;
        }

        #endregion

        #region drawing

        /// <summary>
        /// Select the parameter section for a shape: the last section of paramsCache whose query
        /// the shape matches (a section without a query matches every shape).
        /// </summary>
        /// <returns>true if the chosen section is visible</returns>
        protected internal bool selectParams(DRAROVEL_Shape _shape, int _cursor)
        {
            for (int i = paramsCache.Count - 1; i >= 0; i--)
            {
                DRAROVEL_ParamsSectionVector sec = paramsCache[i] as DRAROVEL_ParamsSectionVector;
                DRAROVEL_SqlQuery q = (sec != null) ? sec.QueryObj : null;
                bool hasQuery = (q != null) && !__Global.IsStringEmpty(q.Query);
                if (hasQuery)
                {
                    if (!q.ParseAsBoolean(null,
                                          new DRAROVEL_SqlQueryBindFun(bindField),
                                          new DRAROVEL_SqlQueryFieldBindFun(getBindedField),
                                          _shape, false, _cursor))
                        continue;
                }
                optimizeParamsCache(i, hasQuery);
                return paramsCache[i].Visible;
            }
            return false;
        }

        /// <summary>
        /// Draw one shape with the selected parameters (through the PaintShape event when set).
        /// </summary>
        protected internal virtual void drawShape(DRAROVEL_Shape _shape)
        {
            if (FOnBeforePaintShape != null)
                FOnBeforePaintShape(this, new DRAROVEL_ShapeEventArgs(_shape));

            if (FOnPaintShape != null)
            {
                using (DRAROVEL_PaintShapeEventArgs args = new DRAROVEL_PaintShapeEventArgs(_shape))
                    FOnPaintShape(this, args);
            }
            else
                _shape.Draw();

            if (FOnAfterPaintShape != null)
                FOnAfterPaintShape(this, new DRAROVEL_ShapeEventArgs(_shape));
        }

        /// <summary>
        /// Enumerate the shapes visible in the viewer with the matching parameter section
        /// selected, calling _action for each.
        /// </summary>
        /// <returns>false if the user broke the drawing</returns>
        private bool drawVisible(Action<DRAROVEL_Shape> _action)
        {
            DRAROVEL_Viewer vwr = Viewer;
            if ((vwr == null) || (vwr.Zoom <= 0) || !Active)
                return false;

            prepareParamsCache("");
            if (paramsCache.Count <= 0)
                return false;

            bool anyVisible = false;
            for (int i = 0; i < paramsCache.Count; i++)
                anyVisible = anyVisible || paramsCache[i].Visible;
            if (!anyVisible)
                return false;

            int cnt = 0;
            int cur = cursorOpen();
            try
            {
                cursorFirst(cur, true, vwr.VisibleExtent, "", null, "", true);
                while (!cursorEof(cur))
                {
                    DRAROVEL_Shape shp = cursorShape(cur);
                    if ((shp != null) && !shp.IsHidden && selectParams(shp, cur))
                        _action(shp);
                    cnt++;
                    if (((cnt % 100) == 0) && HourglassShake())
                        return false;
                    cursorNext(cur);
                }
            }
            finally
            {
                cursorClose(cur);
                if (ParamsList.Count > 0)
                    ParamsList.Selected = 0;
            }
            return true;
        }

        /// <summary>
        /// Draw the shapes visible in the viewer.
        /// </summary>
        public override bool Draw()
        {
            // Point markers closer than their smart size to the marker drawn before are skipped;
            // the remembered position starts far away so the first marker is always drawn.
            smartSizePointsDrawing = true;
            oldMarkerPointX = int.MinValue / 2;
            oldMarkerPointY = int.MinValue / 2;
            try
            {
                return drawVisible(drawShape);
            }
            finally
            {
                smartSizePointsDrawing = false;
            }
        }

        /// <summary>
        /// Draw the labels of the shapes visible in the viewer.
        /// </summary>
        public override bool DrawLabel()
        {
            return drawVisible(delegate (DRAROVEL_Shape shp)
            {
                if (FOnPaintShapeLabel != null)
                {
                    using (DRAROVEL_PaintShapeEventArgs args = new DRAROVEL_PaintShapeEventArgs(shp))
                        FOnPaintShapeLabel(this, args);
                }
                else
                    shp.DrawLabel();
            });
        }

        /// <summary>
        /// Draw the charts of the shapes visible in the viewer.
        /// </summary>
        public override bool DrawChart()
        {
            return drawVisible(delegate (DRAROVEL_Shape shp) { shp.DrawChart(); });
        }

        #endregion

        #region legend

        /// <summary>
        /// Size value of a parameter which is taken from the renderer.
        /// </summary>
        private const int RENDER_SIZE = -268435455;

        /// <summary>
        /// Color value (0xBBGGRR) of a parameter which is taken from the renderer.
        /// </summary>
        private const int RENDER_COLOR = 0xFF9933;

        /// <summary>
        /// Upper bound of a render zone: zones split the range evenly or, for a negative zone
        /// count, logarithmically.
        /// </summary>
        private static double zoneBound(double _min, double _max, int _zones, int _k)
        {
            int n = Math.Abs(_zones);
            if ((_zones < 0) && (_min > 0) && (_max > 0))
                return _min * Math.Pow(_max / _min, (double)_k / n);
            return _min + (_max - _min) * _k / n;
        }

        private static bool isRenderSize(int _size)
        {
            // A marker size is stored with 15 added to the render value.
            return (_size == RENDER_SIZE) || (_size == RENDER_SIZE + 15);
        }

        private static bool isRenderColor(System.Drawing.Color _color)
        {
            return __Global.ConvertColor(_color) == RENDER_COLOR;
        }

        private static void renderFeature(DRAROVEL_ParamsFeature _prm, int _size, System.Drawing.Color _color)
        {
            if (isRenderColor(_prm.Color))
                _prm.Color = _color;
            if (isRenderColor(_prm.OutlineColor))
                _prm.OutlineColor = _color;
            if (isRenderSize(_prm.OutlineWidth))
                _prm.OutlineWidth = _size;
        }

        /// <summary>
        /// Fill parameters with the look of one render zone, for a legend: the sizes and colors
        /// taken from the renderer get the values of the zone and Legend gets the value range
        /// of the zone.
        /// </summary>
        /// <param name="_render">zone: 1..Zones for the main range, -1..-ZonesEx for the Ex
        /// range</param>
        /// <param name="_params">parameters to be filled (their Render settings are used)</param>
        public void LegendInfo(int _render, DRAROVEL_ParamsSectionVector _params)
        {
            DRAROVEL_ParamsRender r = _params.Render;
            int zones, idx, ssize, esize;
            double minv, maxv;
            System.Drawing.Color scol, ecol;

            if (_render > 0)
            {
                zones = r.Zones; idx = _render;
                minv = r.MinVal; maxv = r.MaxVal;
                ssize = r.StartSize; esize = r.EndSize;
                scol = r.StartColor; ecol = r.EndColor;
            }
            else if (_render < 0)
            {
                zones = r.ZonesEx; idx = -_render;
                minv = r.MinValEx; maxv = r.MaxValEx;
                ssize = r.StartSizeEx; esize = r.EndSizeEx;
                scol = r.StartColorEx; ecol = r.EndColorEx;
            }
            else
                return;

            int n = Math.Abs(zones);
            if ((n == 0) || (idx > n))
                return;

            double f = (n > 1) ? (double)(idx - 1) / (n - 1) : 0;
            int size = (int)Math.Round(ssize + (esize - ssize) * f);
            System.Drawing.Color col = System.Drawing.Color.FromArgb(
                (int)Math.Round(scol.A + (ecol.A - scol.A) * f),
                (int)Math.Round(scol.R + (ecol.R - scol.R) * f),
                (int)Math.Round(scol.G + (ecol.G - scol.G) * f),
                (int)Math.Round(scol.B + (ecol.B - scol.B) * f));

            renderFeature(_params.Marker, size, col);
            renderFeature(_params.Line, size, col);
            renderFeature(_params.Area, size, col);
            if (isRenderSize(_params.Marker.Size))
                _params.Marker.Size = size;
            if (isRenderSize(_params.Line.Width))
                _params.Line.Width = size;

            double lo = zoneBound(minv, maxv, zones, idx - 1);
            double hi = zoneBound(minv, maxv, zones, idx);
            int dec = Math.Max(0, r.Round);
            _params.Legend = Math.Round(lo, dec).ToString(System.Globalization.CultureInfo.InvariantCulture) +
                             " - " +
                             Math.Round(hi, dec).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        #endregion

        #region import / export

        /// <summary>
        /// Create an empty layer: the structure is cleared and the extent set.
        /// </summary>
        /// <param name="_path">path of the layer</param>
        /// <param name="_extent">extent</param>
        /// <param name="_type">shape type</param>
        /// <param name="_dim">dimension</param>
        public virtual void Build(string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                  DRAROVEL_DimensionType _dim)
        {
            RevertShapes();
            Fields.Clear();
            Path = _path;
            FDefaultShapeType = _type;
            FDefaultDimension = _dim;
            Extent = _extent;
            FIsOpened = true;
            FIsModified = true;
        }

        /// <summary>
        /// Replace the content of the layer by the shapes of another layer.
        /// </summary>
        /// <param name="_layer">source layer</param>
        /// <param name="_extent">only shapes touching this extent</param>
        /// <param name="_type">only shapes of this type; unknown for all</param>
        /// <param name="_scope">SQL filter of the source shapes</param>
        /// <param name="_truncated">shapes are cut to the extent</param>
        public virtual void ImportLayer(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent,
                                        DRAROVEL_ShapeType _type, string _scope, bool _truncated)
        {
            if ((_layer == null) || (_layer == this))
                return;

            RevertShapes();
            Fields.Clear();
            CS = _layer.CS;
            ImportStructure(_layer);
            copyShapes(_layer, _extent, _type, _scope, _truncated, false);
            RecalcExtent();
            FIsModified = true;
        }

        /// <summary>
        /// Replace the content of the layer by the shapes of another layer.
        /// </summary>
        public void ImportLayer(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type)
        {
            ImportLayer(_layer, _extent, _type, "", false);
        }

        /// <summary>
        /// Export the shapes of this layer into another layer (its ImportLayer).
        /// </summary>
        public virtual void ExportLayer(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent,
                                        DRAROVEL_ShapeType _type, string _scope, bool _truncated)
        {
            if (_layer == null)
                return;
            _layer.ImportLayer(this, _extent, _type, _scope, _truncated);
        }

        /// <summary>
        /// Add the shapes of another layer to this one; the existing shapes stay.
        /// </summary>
        /// <param name="_layer">source layer</param>
        /// <param name="_extent">only shapes touching this extent</param>
        /// <param name="_type">only shapes of this type; unknown for all</param>
        /// <param name="_scope">SQL filter of the source shapes</param>
        /// <param name="_truncated">shapes are cut to the extent</param>
        /// <param name="_restrict">if true only fields which exist in this layer are copied,
        /// otherwise missing fields are added first</param>
        public virtual void MergeLayer(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent,
                                       DRAROVEL_ShapeType _type, string _scope, bool _truncated,
                                       bool _restrict)
        {
            if ((_layer == null) || (_layer == this))
                return;
            if (!_restrict)
                ImportStructure(_layer);
            copyShapes(_layer, _extent, _type, _scope, _truncated, true);
            RecalcExtent();
            FIsModified = true;
        }

        private void copyShapes(DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                string _scope, bool _truncated, bool _reproject)
        {
            bool wholeWorld = __Global.GisIsSameExtent(_extent, __Global.GisWholeWorld());
            int cnt = 0;
            using (DRAROVEL_LayerVectorEnumerator en = _layer.Loop(_extent, _scope, null, "", true))
            {
                while (en.MoveNext())
                {
                    DRAROVEL_Shape src = en.GetCurrent();
                    if (src == null)
                        continue;
                    if ((_type != DRAROVEL_ShapeType.gisShapeTypeUnknown) && (src.ShapeType != _type))
                        continue;

                    DRAROVEL_Shape shp = src;
                    bool own = false;
                    if (_truncated && !wholeWorld)
                    {
                        shp = src.GetIntersection(_extent);
                        own = true;
                        if ((shp == null) || shp.IsEmpty)
                        {
                            if (shp != null)
                                shp.Dispose();
                            continue;
                        }
                    }
                    try
                    {
                        DRAROVEL_Shape dst = AddShape(shp);
                        if (_reproject && (dst != null) && (CS != null) && (_layer.CS != null) &&
                            !CS.IsSame(_layer.CS) && (CS.EPSG > 0) && (_layer.CS.EPSG > 0))
                        {
                            DRAROVEL_Shape tmp = __Global.GisCreateReprojectedShape(shp, _layer.CS, CS);
                            try
                            {
                                dst.Lock(DRAROVEL_Lock.gisLockInternal);
                                dst.Reset();
                                dst.CopyGeometry(tmp);
                                dst.Unlock();
                            }
                            finally
                            {
                                if (tmp != null)
                                    tmp.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (own)
                            shp.Dispose();
                    }

                    cnt++;
                    if (((cnt % 100) == 0) && HourglassShake())
                        break;
                }
            }
        }

        #endregion

        #region direct write

        /// <summary>
        /// Prepare the layer for direct writing of shapes (see
        /// DRAROVEL_LayerVectorDirectWriteHelper): the layer is built empty and shapes written by
        /// WriteShapeDirect are added at once.
        /// </summary>
        public virtual void InitializeDirectWrite(string _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                                  DRAROVEL_DimensionType _dim)
        {
            Build(_path, _extent, _type, _dim);
            FDirectWrite = true;
            FDirectMode = true;
        }

        /// <summary>
        /// Write a shape in direct mode.
        /// </summary>
        public virtual void WriteShapeDirect(DRAROVEL_Shape _shape)
        {
            if (!FDirectWrite)
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSAVERROR), Path, 0);
            AddShape(_shape);
        }

        /// <summary>
        /// Finish direct writing: the data is saved and the layer recalculates its extent.
        /// </summary>
        public virtual void FinalizeDirectWrite()
        {
            if (!FDirectWrite)
                return;
            FDirectWrite = false;
            FDirectMode = false;
            SaveData();
            RecalcExtent();
        }

        #endregion

        #region MetaClass

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Class information of DRAROVEL_LayerVector.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerAbstract.MetaClass
        {
            /// <summary>
            /// Static instance of the class.
            /// </summary>
            internal static new readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            /// Static instance of the class.
            /// </summary>
            public static new MetaClass Instance
            {
                get { return fInstance; }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get { return typeof(DRAROVEL_LayerVector); }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_LayerVector();
            }
        }

        #endregion
    }
}
