namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    #region DRAROVEL_LayerSubType

    /// <summary>
    /// Subtypes of a layer (what the layer is able to do). The values are flags and, at the
    /// same time, the ordinals of the members of Set&lt;DRAROVEL_LayerSubType&gt;, so a byte table
    /// { 2 } stands for Persistent, { 6 } for Persistent and Importable, and { 18 } for
    /// Persistent and Exportable.
    /// </summary>
    [Flags]
    public enum DRAROVEL_LayerSubType
    {
        /// <summary>
        /// The layer keeps its data in a file or a database.
        /// </summary>
        Persistent = 1,

        /// <summary>
        /// The layer can import data of other layers (can be written).
        /// </summary>
        Importable = 2,

        /// <summary>
        /// The layer can be exported to other layers.
        /// </summary>
        Exportable = 4,

        /// <summary>
        /// The layer keeps its data in memory only.
        /// </summary>
        InMemory = 8,

        /// <summary>
        /// Same as InMemory: the data lives only as long as the layer.
        /// </summary>
        Temporary = InMemory,

        /// <summary>Same as Persistent.</summary>
        gisLayerSubTypePersistent = Persistent,

        /// <summary>Same as Importable.</summary>
        gisLayerSubTypeImportable = Importable,

        /// <summary>Same as Exportable.</summary>
        gisLayerSubTypeExportable = Exportable,

        /// <summary>Same as InMemory.</summary>
        gisLayerSubTypeInMemory = InMemory,

        /// <summary>
        /// Members of the set that ConvertSubTypeSet maps to the
        /// GIS_LAYER_SUBTYPE_* flags.
        /// </summary>
        Segment = 16,

        /// <summary>
        /// See Segment.
        /// </summary>
        Bezier = 32,

        /// <summary>
        /// See Segment.
        /// </summary>
        Rom = 64,

        /// <summary>
        /// The layer holds a grid: values of cells rather than colors.
        /// </summary>
        Grid = 128,

        /// <summary>
        /// The layer keeps its data in a storage (e.g. a pixel store) rather than in a plain
        /// file.
        /// </summary>
        Storage = 256,

        /// <summary>
        /// The layer is a reference to a database (its shapes/cells live in database tables:
        /// the SQL layers).
        /// </summary>
        Database = 512,

        /// <summary>Same as Database.</summary>
        gisLayerSubTypeDatabase = Database,

        /// <summary>Same as Database.</summary>
        Db = Database,

        /// <summary>Same as Database.</summary>
        ReferenceToDB = Database,

        /// <summary>
        /// The layer is served by a sub-service of another layer (e.g. an ArcSDE sub-layer).
        /// </summary>
        Subservice = 1024,

        /// <summary>
        /// The layer is a text table of delimited values (CSV).
        /// </summary>
        CSV = 2048,

        /// <summary>
        /// The layer is a delimited text exchange file (e.g. DLG).
        /// </summary>
        Delimited = 4096,

        /// <summary>
        /// The layer holds an image: colours rather than grid values (the opposite of Grid).
        /// </summary>
        Image = 8192,

        /// <summary>
        /// The layer is a pixel (raster) layer.
        /// </summary>
        Pixel = 16384,

        /// <summary>
        /// The layer reads a MicroStation design file (DGN).
        /// </summary>
        MicroStation = 32768,

        /// <summary>
        /// The layer cannot be written (its data is read only).
        /// </summary>
        ReadOnly = 65536,

        /// <summary>
        /// The layer is a picture of a WMS server.
        /// </summary>
        Wms = 131072,

        /// <summary>
        /// The layer is served by a web tile service.
        /// </summary>
        Serve = 262144,

        /// <summary>
        /// The layer is an ArcSDE raster.
        /// </summary>
        SdeRaster = 524288,

        /// <summary>
        /// Flag of Segment.
        /// </summary>
        GIS_LAYER_SUBTYPE_ARC = Segment,

        /// <summary>
        /// Flag of Bezier.
        /// </summary>
        GIS_LAYER_SUBTYPE_BEZIER = Bezier,

        /// <summary>
        /// Flag of Rom.
        /// </summary>
        GIS_LAYER_SUBTYPE_RECORDS_ORIGIN_MARKER = Rom
    }

    #endregion

    #region DRAROVEL_LayerDormantMode

    /// <summary>
    /// How a layer gives back its resources when it is not drawn.
    /// </summary>
    public enum DRAROVEL_LayerDormantMode
    {
        /// <summary>
        /// Resources are never released.
        /// </summary>
        gisLayerDormantOff = 0,

        /// <summary>
        /// Resources are released when the layer is out of the visible extent.
        /// </summary>
        gisLayerDormantStandard = 1,

        /// <summary>
        /// Resources are released also right after the layer was drawn.
        /// </summary>
        gisLayerDormantAgressive = 2,

        /// <summary>
        /// Same as gisLayerDormantOff.
        /// </summary>
        Off = gisLayerDormantOff
    }

    #endregion

    #region DRAROVEL_LabelingMode

    /// <summary>
    /// How labels of a vector layer compete for their place.
    /// </summary>
    public enum DRAROVEL_LabelingMode
    {
        /// <summary>Labels are placed in the order of the shapes.</summary>
        gisLabelingModeCascade = 0,
        /// <summary>Labels are compared and the more important one wins.</summary>
        gisLabelingModeComparative = 1,
        /// <summary>Labels are placed by their weight.</summary>
        gisLabelingModeWeighted = 2,
        /// <summary>Comparison and weight combined.</summary>
        gisLabelingModeMixed = 3
    }

    #endregion

    #region DRAROVEL_OnLayerAddField

    /// <summary>
    /// Called by a database driver for each column it finds in a table structure, so that the
    /// layer can add the matching field.
    /// </summary>
    /// <param name="_uidname">name of the unique identifier column</param>
    /// <param name="_name">column name</param>
    /// <param name="_type">field type</param>
    /// <param name="_width">field width</param>
    /// <param name="_decimal">number of decimal places</param>
    /// <param name="_saved">true if the field exists already in the storage</param>
    /// <param name="_binary">binary width, 0 if not binary</param>
    public delegate void DRAROVEL_OnLayerAddField(
        string             _uidname,
        string             _name,
        DRAROVEL_FieldType _type,
        int                _width,
        int                _decimal,
        bool               _saved,
        int                _binary
    );

    #endregion

    #region Paint layer event

    /// <summary>
    /// Arguments of the PaintLayer event: the layer to be drawn.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_PaintLayerEventArgs : EventArgs
    {
        private DRAROVEL_LayerAbstract FLayer;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="_layer">layer to be painted</param>
        public DRAROVEL_PaintLayerEventArgs(DRAROVEL_LayerAbstract _layer)
            : base()
        {
            FLayer = _layer;
        }

        /// <summary>
        /// Layer to be painted. The handler draws it, e.g. by calling Layer.Draw().
        /// </summary>
        public DRAROVEL_LayerAbstract Layer
        {
            get { return FLayer; }
        }
    }

    /// <summary>
    /// Replaces the default painting of a layer.
    /// </summary>
    /// <param name="_sender">viewer which paints</param>
    /// <param name="_e">event arguments</param>
    public delegate void DRAROVEL_PaintLayerEvent(object _sender, DRAROVEL_PaintLayerEventArgs _e);

    #endregion

    #region User defined layer events

    /// <summary>
    /// Arguments of the GetShapeGeometry event of a user defined layer.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_GetShapeGeometryEventArgs : EventArgs
    {
        private int            FUid;
        private bool           FInMemory;
        private int            FCursor;
        private DRAROVEL_Shape FShape;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="_uid">uid of the requested shape</param>
        /// <param name="_inMemory">true if the layer loads all shapes into memory</param>
        /// <param name="_cursor">cursor index</param>
        public DRAROVEL_GetShapeGeometryEventArgs(int _uid, bool _inMemory, int _cursor)
            : base()
        {
            FUid      = _uid;
            FInMemory = _inMemory;
            FCursor   = _cursor;
            FShape    = null;
        }

        /// <summary>
        /// Uid of the requested shape.
        /// </summary>
        public int Uid { get { return FUid; } }

        /// <summary>
        /// True if the layer works in memory.
        /// </summary>
        public bool InMemory { get { return FInMemory; } }

        /// <summary>
        /// Cursor index.
        /// </summary>
        public int Cursor { get { return FCursor; } }

        /// <summary>
        /// Shape created by the handler; null means there is no more shapes. The layer takes
        /// the ownership of the shape.
        /// </summary>
        public DRAROVEL_Shape Shape
        {
            get { return FShape; }
            set { FShape = value; }
        }
    }

    /// <summary>
    /// Arguments of the GetLayerExtent event of a user defined layer.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_GetLayerExtentEventArgs : EventArgs
    {
        private DRAROVEL_Extent FExtent;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="_extent">initial extent</param>
        public DRAROVEL_GetLayerExtentEventArgs(DRAROVEL_Extent _extent)
            : base()
        {
            FExtent = _extent;
        }

        /// <summary>
        /// Layer extent; leaving it as "no world" lets the layer compute the extent itself.
        /// </summary>
        public DRAROVEL_Extent Extent
        {
            get { return FExtent; }
            set { FExtent = value; }
        }
    }

    /// <summary>Shape geometry is requested.</summary>
    public delegate void DRAROVEL_GetShapeGeometryEvent(object _sender, DRAROVEL_GetShapeGeometryEventArgs _e);

    /// <summary>Layer extent is requested.</summary>
    public delegate void DRAROVEL_GetLayerExtentEvent(object _sender, DRAROVEL_GetLayerExtentEventArgs _e);

    /// <summary>Shape field value is requested.</summary>
    public delegate void DRAROVEL_GetShapeFieldEvent(object _sender, DRAROVEL_GetShapeFieldEventArgs _e);

    /// <summary>Layer moves to the first shape.</summary>
    public delegate void DRAROVEL_LayerMoveFirstEvent(object _sender, DRAROVEL_LayerMoveFirstEventArgs _e);

    /// <summary>Layer moves to the next shape.</summary>
    public delegate void DRAROVEL_LayerMoveNextEvent(object _sender, DRAROVEL_LayerMoveNextEventArgs _e);

    /// <summary>End of the shapes is asked for.</summary>
    public delegate void DRAROVEL_LayerEofEvent(object _sender, DRAROVEL_LayerEofEventArgs _e);

    /// <summary>Shape object is requested.</summary>
    public delegate void DRAROVEL_GetShapeObjectEvent(object _sender, DRAROVEL_GetShapeObjectEventArgs _e);

    /// <summary>Uid of the last shape is requested.</summary>
    public delegate void DRAROVEL_GetLayerLastShapeUidEvent(object _sender, DRAROVEL_GetLayerLastShapeUidEventArgs _e);

    /// <summary>Layer structure (fields) is requested.</summary>
    public delegate void DRAROVEL_LayerGetStructureEvent(object _sender, EventArgs _e);

    #endregion
}
