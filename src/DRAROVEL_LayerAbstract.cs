namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// 3D presentation settings of a layer.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerView3D
    {
        private DRAROVEL_3DLayerType FMode;

        /// <summary>
        /// Create an instance; the layer is shown as shapes.
        /// </summary>
        public DRAROVEL_LayerView3D()
        {
            FMode = DRAROVEL_3DLayerType.gis3DLayerTypeShapes;
        }

        /// <summary>
        /// How the layer is shown in 3D.
        /// </summary>
        public DRAROVEL_3DLayerType Mode
        {
            get { return FMode; }
            set { FMode = value; }
        }
    }

    /// <summary>
    /// The base of every layer: name, path, caption, extent, coordinate system, viewer,
    /// parameters and configuration, drawing and the life cycle (Open, setUp, setUp2).
    /// Most properties go through protected virtual accessors (getXxx / setXxx), so that
    /// layers which depend on another layer (sub-layers) can redirect them.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public abstract class DRAROVEL_LayerAbstract : DRAROVEL_BaseObjectDisposable
    {
        #region fields

        /// <summary>Layer path.</summary>
        protected internal string FPath;
        /// <summary>Stream the layer is read from instead of the path.</summary>
        protected internal Stream FStream;
        /// <summary>Layer name.</summary>
        protected internal string FName;
        /// <summary>Layer caption.</summary>
        protected internal string FCaption;
        /// <summary>User tag.</summary>
        protected internal int FTag;
        /// <summary>User object.</summary>
        protected internal object FTagPointer;
        /// <summary>Internal tag.</summary>
        protected internal int FTagInternal;
        /// <summary>Description of the file format.</summary>
        protected internal string FFileInfo;
        /// <summary>Copyright text of the data.</summary>
        protected internal string FFileCopyright;
        /// <summary>User comments.</summary>
        protected internal string FComments;
        /// <summary>Lock depth; see Lock and Unlock.</summary>
        protected internal int FLockLevel;
        /// <summary>True once the layer was opened.</summary>
        protected internal bool FIsOpened;
        /// <summary>True if the layer works in direct (non buffered) mode.</summary>
        protected internal bool FDirectMode;
        /// <summary>Time stamp of the data.</summary>
        protected internal DateTime FAge;
        /// <summary>Subtype flags.</summary>
        protected internal DRAROVEL_LayerSubType FSubType;
        /// <summary>Attached viewer.</summary>
        protected internal DRAROVEL_Viewer FViewer;
        /// <summary>Configuration file.</summary>
        protected internal DRAROVEL_Ini FConfigFile;
        /// <summary>Extent in the layer coordinate system.</summary>
        protected internal DRAROVEL_Extent FExtent;
        /// <summary>Extent in the viewer coordinate system.</summary>
        protected internal DRAROVEL_Extent FProjectedExtent;
        /// <summary>Active (visible) flag.</summary>
        protected internal bool FActive;
        /// <summary>Labels are drawn after all layers.</summary>
        protected internal bool FLabelsOnTop;
        /// <summary>Layer is not shown in a legend.</summary>
        protected internal bool FHideFromLegend;
        /// <summary>Layer is collapsed in a legend.</summary>
        protected internal bool FCollapsed;
        /// <summary>Configuration is read and written.</summary>
        protected internal bool FUseConfig;
        /// <summary>Configuration file name; empty means Path + ".ini".</summary>
        protected internal string FConfigName;
        /// <summary>Layer takes part in incremental painting.</summary>
        protected internal bool FIncrementalPaint;
        /// <summary>Layer may be painted through the cache.</summary>
        protected internal bool FCachedPaint;
        /// <summary>Transparency in percents (100 = opaque).</summary>
        protected internal int FTransparency;
        /// <summary>Color addition in percents.</summary>
        protected internal int FAddition;
        /// <summary>Dormant mode.</summary>
        protected internal DRAROVEL_LayerDormantMode FDormantMode;
        /// <summary>Code page of the data.</summary>
        protected internal int FCodePage;
        /// <summary>Code page used to write data.</summary>
        protected internal int FOutCodePage;
        /// <summary>Sub-layers.</summary>
        protected internal DRAROVEL_ObjectList FSubLayers;
        /// <summary>Field which tells sub-layers apart.</summary>
        protected internal string FSubLayersField;
        /// <summary>Owner layer.</summary>
        protected internal DRAROVEL_LayerAbstract FParentLayer;
        /// <summary>Coordinate system of the layer.</summary>
        protected internal DRAROVEL_CSCoordinateSystem FCS;
        /// <summary>Multi user mode.</summary>
        protected internal DRAROVEL_MultiUser FMultiUserMode;
        /// <summary>Layer is read only.</summary>
        protected internal bool FIsReadOnly;
        /// <summary>Stack of parameters.</summary>
        protected internal DRAROVEL_ParamsList FParamsList;
        /// <summary>Layer has unsaved changes.</summary>
        protected internal bool FIsModified;
        /// <summary>Paint event; replaces the default drawing.</summary>
        protected internal DRAROVEL_PaintLayerEvent FOnPaintLayer;
        /// <summary>3D settings.</summary>
        protected internal DRAROVEL_LayerView3D FView3D;
        /// <summary>Password event, handed on by the viewer.</summary>
        protected internal DRAROVEL_TemplateProducerEvent FOnPassword;
        /// <summary>Largest tile (in pixels) the layer can draw at once.</summary>
        protected internal System.Drawing.Point FMaxTileSize;
        /// <summary>Layer must be painted through a cache bitmap.</summary>
        protected internal bool forceCachedMode;
        /// <summary>Transformation of the layer coordinates (e.g. a rectification).</summary>
        protected internal DRAROVEL_Transform FTransform;

        /// <summary>
        /// Parameter sections which may be drawn at the current scale, prepared by
        /// prepareParamsCache; the last one has the highest priority.
        /// </summary>
        protected internal List<DRAROVEL_ParamsSection> paramsCache;

        /// <summary>
        /// Index (in paramsCache) of the section selected by optimizeParamsCache.
        /// </summary>
        protected internal int paramsCacheHit;

        #endregion

        #region constructor / destructor

        /// <summary>
        /// Create an instance. The parameter stack is empty; each layer kind puts its own
        /// section on it (ParamsList.SetUp).
        /// </summary>
        public DRAROVEL_LayerAbstract()
            : base()
        {
            FPath            = "";
            FName            = "";
            FCaption         = "";
            FFileInfo        = "";
            FFileCopyright   = "";
            FComments        = "";
            FConfigName      = "";
            FSubLayersField  = "";
            FActive          = true;
            FUseConfig       = true;
            FIncrementalPaint = true;
            FCachedPaint     = true;
            FTransparency    = 100;
            FAddition        = 0;
            FDormantMode     = DRAROVEL_LayerDormantMode.gisLayerDormantStandard;
            FCodePage        = 0;
            FOutCodePage     = 0;
            FAge             = DateTime.MinValue;
            FExtent          = __Global.GisNoWorld();
            FProjectedExtent = __Global.GisNoWorld();
            FCS              = __Global.CSUnknownCoordinateSystem();
            FParamsList      = new DRAROVEL_ParamsList();
            FParamsList.Layer = this;
            FView3D          = new DRAROVEL_LayerView3D();
            paramsCache      = new List<DRAROVEL_ParamsSection>();
            paramsCacheHit   = -1;
            FMaxTileSize     = new System.Drawing.Point(int.MaxValue, int.MaxValue);
            forceCachedMode  = false;
        }

        /// <summary>
        /// Destroy the instance: release the parameters, the configuration and the sub-layers.
        /// </summary>
        protected override void doDestroy()
        {
            object obj;

            paramsCache.Clear();

            obj = FConfigFile;
            __Global.FreeObject(ref obj);
            FConfigFile = null;

            obj = FParamsList;
            __Global.FreeObject(ref obj);
            FParamsList = null;

            if (FSubLayers != null)
            {
                obj = FSubLayers;
                __Global.FreeObject(ref obj);
                FSubLayers = null;
            }

            base.doDestroy();
        }

        #endregion

        #region property accessors

        /// <summary>Getter of Path.</summary>
        protected virtual string getPath() { return FPath; }

        /// <summary>Setter of Path.</summary>
        protected virtual void setPath(string _value) { FPath = _value ?? ""; }

        /// <summary>Getter of Stream.</summary>
        protected virtual Stream getStream() { return FStream; }

        /// <summary>Setter of Stream.</summary>
        protected virtual void setStream(Stream _value) { FStream = _value; }

        /// <summary>Getter of Caption.</summary>
        protected virtual string getCaption() { return FCaption; }

        /// <summary>Setter of Caption.</summary>
        protected virtual void setCaption(string _value) { FCaption = _value ?? ""; }

        /// <summary>Getter of Tag.</summary>
        protected virtual int getTag() { return FTag; }

        /// <summary>Setter of Tag.</summary>
        protected virtual void setTag(int _value) { FTag = _value; }

        /// <summary>Getter of TagPointer.</summary>
        protected virtual object getTagPointer() { return FTagPointer; }

        /// <summary>Setter of TagPointer.</summary>
        protected virtual void setTagPointer(object _value) { FTagPointer = _value; }

        /// <summary>Getter of TagInternal.</summary>
        protected virtual int getTagInternal() { return FTagInternal; }

        /// <summary>Setter of TagInternal.</summary>
        protected virtual void setTagInternal(int _value) { FTagInternal = _value; }

        /// <summary>Getter of Name.</summary>
        protected virtual string getName() { return FName; }

        /// <summary>Setter of Name.</summary>
        protected virtual void setName(string _value) { FName = _value ?? ""; }

        /// <summary>Getter of FileInfo.</summary>
        protected virtual string getFileInfo() { return FFileInfo; }

        /// <summary>Getter of FileCopyrights.</summary>
        protected virtual string getFileCopyrights() { return FFileCopyright; }

        /// <summary>Getter of Comments.</summary>
        protected virtual string getComments() { return FComments; }

        /// <summary>Setter of Comments.</summary>
        protected virtual void setComments(string _value) { FComments = _value ?? ""; }

        /// <summary>Getter of IsLocked.</summary>
        protected virtual bool getIsLocked() { return FLockLevel > 0; }

        /// <summary>Getter of IsOpened.</summary>
        protected virtual bool getIsOpened() { return FIsOpened; }

        /// <summary>Getter of DirectMode.</summary>
        protected virtual bool getDirectMode() { return FDirectMode; }

        /// <summary>Getter of Age.</summary>
        protected virtual DateTime getAge() { return FAge; }

        /// <summary>Getter of SubType.</summary>
        protected virtual DRAROVEL_LayerSubType getSubType() { return FSubType; }

        /// <summary>Getter of Viewer.</summary>
        protected virtual DRAROVEL_Viewer getViewer() { return FViewer; }

        /// <summary>
        /// Setter of Viewer. The projected extent follows the coordinate system of the new
        /// viewer.
        /// </summary>
        protected virtual void setViewer(DRAROVEL_Viewer _value)
        {
            FViewer = _value;
            FProjectedExtent = projectExtent(FExtent);
        }

        /// <summary>Getter of ConfigFile.</summary>
        protected virtual DRAROVEL_Ini getConfigFile() { return FConfigFile; }

        /// <summary>Getter of Extent.</summary>
        protected virtual DRAROVEL_Extent getExtent() { return FExtent; }

        /// <summary>
        /// Setter of Extent; the projected extent is computed again.
        /// </summary>
        protected virtual void setExtent(DRAROVEL_Extent _value)
        {
            FExtent = _value;
            FProjectedExtent = projectExtent(FExtent);
        }

        /// <summary>Getter of ProjectedExtent.</summary>
        protected virtual DRAROVEL_Extent getProjectedExtent() { return FProjectedExtent; }

        /// <summary>
        /// Setter of ProjectedExtent; the extent in the layer coordinate system follows.
        /// </summary>
        protected virtual void setProjectedExtent(DRAROVEL_Extent _value)
        {
            FProjectedExtent = _value;
            FExtent = unprojectExtent(_value);
        }

        /// <summary>Getter of Active.</summary>
        protected virtual bool getActive() { return FActive; }

        /// <summary>Setter of Active.</summary>
        protected virtual void setActive(bool _value) { FActive = _value; }

        /// <summary>Getter of LabelsOnTop.</summary>
        protected virtual bool getLabelsOnTop() { return FLabelsOnTop; }

        /// <summary>Setter of LabelsOnTop.</summary>
        protected virtual void setLabelsOnTop(bool _value) { FLabelsOnTop = _value; }

        /// <summary>Getter of HideFromLegend.</summary>
        protected virtual bool getHideFromLegend() { return FHideFromLegend; }

        /// <summary>Setter of HideFromLegend.</summary>
        protected virtual void setHideFromLegend(bool _value) { FHideFromLegend = _value; }

        /// <summary>Getter of Collapsed.</summary>
        protected virtual bool getCollapsed() { return FCollapsed; }

        /// <summary>Setter of Collapsed.</summary>
        protected virtual void setCollapsed(bool _value) { FCollapsed = _value; }

        /// <summary>
        /// List in which the layer stands for its z-order: the owner's list of sub-layers or the
        /// viewer's list of layers.
        /// </summary>
        private DRAROVEL_List zOrderList()
        {
            if ((FParentLayer != null) && (FParentLayer.SubLayers != null) &&
                (FParentLayer.SubLayers.IndexOf(this) >= 0))
                return FParentLayer.SubLayers;
            if ((FViewer != null) && (FViewer.Items != null) && (FViewer.Items.IndexOf(this) >= 0))
                return FViewer.Items;
            return null;
        }

        /// <summary>
        /// Getter of ZOrder: the position counted from the top of the layer list (0 is the layer
        /// drawn last, on top of all others).
        /// </summary>
        protected virtual int getZOrder()
        {
            DRAROVEL_List lst = zOrderList();
            if (lst == null)
                return 0;
            return lst.Count - 1 - lst.IndexOf(this);
        }

        /// <summary>
        /// Setter of ZOrder: moves the layer in the layer list; values out of range are clipped.
        /// </summary>
        protected virtual void setZOrder(int _value)
        {
            DRAROVEL_List lst = zOrderList();
            if (lst == null)
                return;
            int cnt = lst.Count;
            int v = Math.Max(0, Math.Min(cnt - 1, _value));
            moveInList(lst, cnt - 1 - v);
        }

        /// <summary>
        /// Getter of ZOrderEx: the position counted from the bottom of the layer list (0 is the
        /// layer drawn first).
        /// </summary>
        protected virtual int getZOrderEx()
        {
            DRAROVEL_List lst = zOrderList();
            if (lst == null)
                return 0;
            return lst.IndexOf(this);
        }

        /// <summary>
        /// Setter of ZOrderEx: moves the layer in the layer list; values out of range are
        /// clipped.
        /// </summary>
        protected virtual void setZOrderEx(int _value)
        {
            DRAROVEL_List lst = zOrderList();
            if (lst == null)
                return;
            moveInList(lst, Math.Max(0, Math.Min(lst.Count - 1, _value)));
        }

        private void moveInList(DRAROVEL_List _list, int _index)
        {
            int cur = _list.IndexOf(this);
            if ((cur < 0) || (cur == _index))
                return;
            _list.Delete(cur);
            _list.Insert(_index, this);
            if (FViewer != null)
                FViewer.Invalidate();
        }

        /// <summary>Getter of UseConfig.</summary>
        protected virtual bool getUseConfig() { return FUseConfig; }

        /// <summary>Setter of UseConfig.</summary>
        protected virtual void setUseConfig(bool _value) { FUseConfig = _value; }

        /// <summary>
        /// Getter of ConfigName: the given name or, when none was given, the path with ".ini"
        /// appended.
        /// </summary>
        protected virtual string getConfigName()
        {
            if (!__Global.IsStringEmpty(FConfigName))
                return FConfigName;
            if (__Global.IsStringEmpty(Path))
                return "";
            return Path + ".ini";
        }

        /// <summary>
        /// Setter of ConfigName; a configuration read from another file is dropped.
        /// </summary>
        protected virtual void setConfigName(string _value)
        {
            if (_value == FConfigName)
                return;
            FConfigName = _value ?? "";
            object obj = FConfigFile;
            __Global.FreeObject(ref obj);
            FConfigFile = null;
        }

        /// <summary>Getter of IncrementalPaint.</summary>
        protected virtual bool getIncrementalPaint() { return FIncrementalPaint; }

        /// <summary>Setter of IncrementalPaint.</summary>
        protected virtual void setIncrementalPaint(bool _value) { FIncrementalPaint = _value; }

        /// <summary>Getter of CachedPaint.</summary>
        protected virtual bool getCachedPaint() { return FCachedPaint; }

        /// <summary>Setter of CachedPaint.</summary>
        protected virtual void setCachedPaint(bool _value) { FCachedPaint = _value; }

        /// <summary>Getter of Transparency.</summary>
        protected virtual int getTransparency() { return FTransparency; }

        /// <summary>Setter of Transparency; clipped to 0..100.</summary>
        protected virtual void setTransparency(int _value)
        {
            FTransparency = Math.Max(0, Math.Min(100, _value));
        }

        /// <summary>Getter of Addition.</summary>
        protected virtual int getAddition() { return FAddition; }

        /// <summary>Setter of Addition; clipped to 0..100.</summary>
        protected virtual void setAddition(int _value)
        {
            FAddition = Math.Max(0, Math.Min(100, _value));
        }

        /// <summary>Getter of DormantMode.</summary>
        protected virtual DRAROVEL_LayerDormantMode getDormantMode() { return FDormantMode; }

        /// <summary>Setter of DormantMode.</summary>
        protected virtual void setDormantMode(DRAROVEL_LayerDormantMode _value) { FDormantMode = _value; }

        /// <summary>
        /// Getter of CodePage; 0 means the system code page.
        /// </summary>
        protected virtual int getCodePage()
        {
            if (FCodePage <= 0)
                return __Global.GisSystemCodePage();
            return FCodePage;
        }

        /// <summary>Setter of CodePage.</summary>
        protected virtual void setCodePage(int _value) { FCodePage = _value; }

        /// <summary>
        /// Getter of OutCodePage; 0 means the same as CodePage.
        /// </summary>
        protected virtual int getOutCodePage()
        {
            if (FOutCodePage <= 0)
                return getCodePage();
            return FOutCodePage;
        }

        /// <summary>Setter of OutCodePage.</summary>
        protected virtual void setOutCodePage(int _value) { FOutCodePage = _value; }

        /// <summary>
        /// Getter of GdiCharSet: the GDI character set matching the code page.
        /// </summary>
        protected virtual byte getCharset()
        {
            switch (getCodePage())
            {
                case 874:  return 222; // THAI_CHARSET
                case 932:  return 128; // SHIFTJIS_CHARSET
                case 936:  return 134; // GB2312_CHARSET
                case 949:  return 129; // HANGEUL_CHARSET
                case 950:  return 136; // CHINESEBIG5_CHARSET
                case 1250: return 238; // EASTEUROPE_CHARSET
                case 1251: return 204; // RUSSIAN_CHARSET
                case 1253: return 161; // GREEK_CHARSET
                case 1254: return 162; // TURKISH_CHARSET
                case 1255: return 177; // HEBREW_CHARSET
                case 1256: return 178; // ARABIC_CHARSET
                case 1257: return 186; // BALTIC_CHARSET
                case 1258: return 163; // VIETNAMESE_CHARSET
                default:   return 1;   // DEFAULT_CHARSET
            }
        }

        /// <summary>Getter of SubLayers.</summary>
        protected virtual DRAROVEL_ObjectList getSubLayers() { return FSubLayers; }

        /// <summary>Setter of SubLayers.</summary>
        protected virtual void setSubLayers(DRAROVEL_ObjectList _value) { FSubLayers = _value; }

        /// <summary>Getter of SubLayersField.</summary>
        protected virtual string getSubLayersField() { return FSubLayersField; }

        /// <summary>Setter of SubLayersField.</summary>
        protected virtual void setSubLayersField(string _value) { FSubLayersField = _value ?? ""; }

        /// <summary>Getter of ParentLayer.</summary>
        protected virtual DRAROVEL_LayerAbstract getParentLayer() { return FParentLayer; }

        /// <summary>Setter of ParentLayer.</summary>
        protected virtual void setParentLayer(DRAROVEL_LayerAbstract _value) { FParentLayer = _value; }

        /// <summary>Getter of CS.</summary>
        protected virtual DRAROVEL_CSCoordinateSystem getCS() { return FCS; }

        /// <summary>
        /// Setter of CS; null means unknown. The projected extent follows.
        /// </summary>
        protected virtual void setCS(DRAROVEL_CSCoordinateSystem _value)
        {
            if (_value == null)
                FCS = __Global.CSUnknownCoordinateSystem();
            else
                FCS = _value;
            FProjectedExtent = projectExtent(FExtent);
        }

        /// <summary>Getter of MultiUserMode.</summary>
        protected virtual DRAROVEL_MultiUser getMultiUserMode() { return FMultiUserMode; }

        /// <summary>Setter of MultiUserMode.</summary>
        protected virtual void setMultiUserMode(DRAROVEL_MultiUser _value) { FMultiUserMode = _value; }

        /// <summary>
        /// Getter of IsReadOnly: set when the layer was opened from a read only file.
        /// </summary>
        protected virtual bool getIsReadOnly() { return FIsReadOnly; }

        /// <summary>
        /// Getter of Params: the selected section of the parameter stack.
        /// </summary>
        protected virtual DRAROVEL_ParamsSection getParams()
        {
            if ((FParamsList == null) || (FParamsList.Count == 0))
                return null;
            // Read through the indexer, which detaches the section from the shape that used it
            // last, so that changes made through the layer go to the layer section.
            return FParamsList[FParamsList.Selected];
        }

        /// <summary>
        /// Setter of Params: the values are copied into the selected section; with an empty
        /// stack the section becomes the first one.
        /// </summary>
        protected virtual void setParams(DRAROVEL_ParamsSection _value)
        {
            if (_value == null)
                return;
            DRAROVEL_ParamsSection cur = getParams();
            if (cur == null)
                FParamsList.SetUp(_value);
            else if (cur != _value)
                cur.Assign(_value);
        }

        /// <summary>Getter of ParamsList.</summary>
        protected virtual DRAROVEL_ParamsList getParamsList() { return FParamsList; }

        /// <summary>Getter of IsPersistent.</summary>
        protected virtual bool getIsPersistent()
        {
            return (SubType & DRAROVEL_LayerSubType.Persistent) == DRAROVEL_LayerSubType.Persistent;
        }

        #endregion

        #region properties

        /// <summary>Path of the layer data.</summary>
        public string Path { get { return getPath(); } set { setPath(value); } }

        /// <summary>Stream of the layer data; used instead of Path when set.</summary>
        public Stream Stream { get { return getStream(); } set { setStream(value); } }

        /// <summary>Caption shown e.g. in a legend.</summary>
        public string Caption { get { return getCaption(); } set { setCaption(value); } }

        /// <summary>User tag.</summary>
        public int Tag { get { return getTag(); } set { setTag(value); } }

        /// <summary>User object.</summary>
        public object TagPointer { get { return getTagPointer(); } set { setTagPointer(value); } }

        /// <summary>Internal tag.</summary>
        public int TagInternal { get { return getTagInternal(); } set { setTagInternal(value); } }

        /// <summary>Unique name of the layer in the viewer.</summary>
        public string Name { get { return getName(); } set { setName(value); } }

        /// <summary>Description of the file format.</summary>
        public string FileInfo { get { return getFileInfo(); } }

        /// <summary>Copyright text of the data.</summary>
        public string FileCopyrights { get { return getFileCopyrights(); } }

        /// <summary>User comments.</summary>
        public string Comments { get { return getComments(); } set { setComments(value); } }

        /// <summary>True while the layer is locked (see Lock).</summary>
        public bool IsLocked { get { return getIsLocked(); } }

        /// <summary>True once the layer is opened.</summary>
        public bool IsOpened { get { return getIsOpened(); } }

        /// <summary>True if the layer works in direct mode.</summary>
        public bool DirectMode { get { return getDirectMode(); } }

        /// <summary>Time stamp of the data.</summary>
        public DateTime Age { get { return getAge(); } }

        /// <summary>Subtype flags.</summary>
        public DRAROVEL_LayerSubType SubType { get { return getSubType(); } }

        /// <summary>True if the layer keeps its data in a file or database.</summary>
        public bool IsPersistent { get { return getIsPersistent(); } }

        /// <summary>Attached viewer.</summary>
        public DRAROVEL_Viewer Viewer { get { return getViewer(); } set { setViewer(value); } }

        /// <summary>Configuration file (created by ReadConfig / WriteConfig).</summary>
        public DRAROVEL_Ini ConfigFile { get { return getConfigFile(); } }

        /// <summary>Extent in the layer coordinate system.</summary>
        public DRAROVEL_Extent Extent { get { return getExtent(); } set { setExtent(value); } }

        /// <summary>Extent in the viewer coordinate system.</summary>
        public DRAROVEL_Extent ProjectedExtent { get { return getProjectedExtent(); } set { setProjectedExtent(value); } }

        /// <summary>Active (visible) flag.</summary>
        public bool Active { get { return getActive(); } set { setActive(value); } }

        /// <summary>Labels are drawn after all layers.</summary>
        public bool LabelsOnTop { get { return getLabelsOnTop(); } set { setLabelsOnTop(value); } }

        /// <summary>Layer is not shown in a legend.</summary>
        public bool HideFromLegend { get { return getHideFromLegend(); } set { setHideFromLegend(value); } }

        /// <summary>Layer is collapsed in a legend.</summary>
        public bool Collapsed { get { return getCollapsed(); } set { setCollapsed(value); } }

        /// <summary>Position from the top of the layer list.</summary>
        public int ZOrder { get { return getZOrder(); } set { setZOrder(value); } }

        /// <summary>Position from the bottom of the layer list.</summary>
        public int ZOrderEx { get { return getZOrderEx(); } set { setZOrderEx(value); } }

        /// <summary>Configuration is read and written.</summary>
        public bool UseConfig { get { return getUseConfig(); } set { setUseConfig(value); } }

        /// <summary>Configuration file name.</summary>
        public string ConfigName { get { return getConfigName(); } set { setConfigName(value); } }

        /// <summary>Layer takes part in incremental painting.</summary>
        public bool IncrementalPaint { get { return getIncrementalPaint(); } set { setIncrementalPaint(value); } }

        /// <summary>Layer may be painted through the cache.</summary>
        public bool CachedPaint { get { return getCachedPaint(); } set { setCachedPaint(value); } }

        /// <summary>Transparency in percents (100 = opaque).</summary>
        public int Transparency { get { return getTransparency(); } set { setTransparency(value); } }

        /// <summary>Color addition in percents.</summary>
        public int Addition { get { return getAddition(); } set { setAddition(value); } }

        /// <summary>Dormant mode.</summary>
        public DRAROVEL_LayerDormantMode DormantMode { get { return getDormantMode(); } set { setDormantMode(value); } }

        /// <summary>Code page of the data.</summary>
        public int CodePage { get { return getCodePage(); } set { setCodePage(value); } }

        /// <summary>Code page used to write data.</summary>
        public int OutCodePage { get { return getOutCodePage(); } set { setOutCodePage(value); } }

        /// <summary>GDI character set matching the code page.</summary>
        public byte GdiCharSet { get { return getCharset(); } }

        /// <summary>Sub-layers.</summary>
        public DRAROVEL_ObjectList SubLayers { get { return getSubLayers(); } set { setSubLayers(value); } }

        /// <summary>Field which tells sub-layers apart.</summary>
        public string SubLayersField { get { return getSubLayersField(); } set { setSubLayersField(value); } }

        /// <summary>Owner layer.</summary>
        public DRAROVEL_LayerAbstract ParentLayer { get { return getParentLayer(); } set { setParentLayer(value); } }

        /// <summary>Coordinate system of the layer.</summary>
        public DRAROVEL_CSCoordinateSystem CS { get { return getCS(); } set { setCS(value); } }

        /// <summary>Multi user mode.</summary>
        public DRAROVEL_MultiUser MultiUserMode { get { return getMultiUserMode(); } set { setMultiUserMode(value); } }

        /// <summary>Layer is read only.</summary>
        public bool IsReadOnly { get { return getIsReadOnly(); } }

        /// <summary>Selected parameter section.</summary>
        public DRAROVEL_ParamsSection Params { get { return getParams(); } set { setParams(value); } }

        /// <summary>Stack of parameters.</summary>
        public DRAROVEL_ParamsList ParamsList { get { return getParamsList(); } }

        /// <summary>3D settings.</summary>
        public DRAROVEL_LayerView3D View3D { get { return FView3D; } }

        /// <summary>True if the layer has unsaved changes.</summary>
        public bool IsModified { get { return FIsModified; } }

        /// <summary>
        /// Transformation of the layer coordinates, applied (when active) before the conversion
        /// from the layer coordinate system to the viewer one.
        /// </summary>
        public DRAROVEL_Transform Transform
        {
            get { return FTransform; }
            set
            {
                FTransform = value;
                FProjectedExtent = projectExtent(FExtent);
            }
        }

        /// <summary>
        /// Largest tile (in pixels) the layer can draw at once; int.MaxValue when unlimited.
        /// </summary>
        public System.Drawing.Point MaxTileSize { get { return FMaxTileSize; } }

        /// <summary>
        /// Path under which the layer is stored in a project: the path the layer registry opens
        /// again with a driver of this layer class.
        /// </summary>
        public string PathWithDriver { get { return Path; } }

        /// <summary>
        /// Event which replaces the default drawing of the layer.
        /// </summary>
        public event DRAROVEL_PaintLayerEvent PaintLayer
        {
            add    { FOnPaintLayer = (DRAROVEL_PaintLayerEvent)Delegate.Combine(FOnPaintLayer, value); }
            remove { FOnPaintLayer = (DRAROVEL_PaintLayerEvent)Delegate.Remove(FOnPaintLayer, value); }
        }

        #endregion

        #region helpers

        /// <summary>
        /// True if the layer transformation is set and active.
        /// </summary>
        protected internal bool transformNeeded()
        {
            return (FTransform != null) && FTransform.Active;
        }

        /// <summary>
        /// Extent transformed by the layer transformation: to the target space when _forward is
        /// true, back otherwise. Without an active transformation the extent is returned as it
        /// is.
        /// </summary>
        protected internal DRAROVEL_Extent transformExtent(bool _forward, DRAROVEL_Extent _ext)
        {
            if (!transformNeeded() || __Global.GisIsNoWorld(_ext))
                return _ext;

            // The transformation need not keep lines straight, so the four corners are
            // transformed and the result is their bounding box.
            DRAROVEL_Point[] corners = new DRAROVEL_Point[] {
                __Global.GisPoint(_ext.XMin, _ext.YMin), __Global.GisPoint(_ext.XMax, _ext.YMin),
                __Global.GisPoint(_ext.XMax, _ext.YMax), __Global.GisPoint(_ext.XMin, _ext.YMax) };
            DRAROVEL_Extent res = __Global.GisNoWorld();
            foreach (DRAROVEL_Point c in corners)
            {
                DRAROVEL_Point p = _forward ? FTransform.Transform(c) : FTransform.Untransform(c);
                res = __Global.GisMaxExtent(res, __Global.GisExtent(p.X, p.Y, p.X, p.Y));
            }
            return res;
        }

        /// <summary>
        /// Extent converted from the layer coordinates (transformation, then coordinate system)
        /// to the viewer ones.
        /// </summary>
        protected internal DRAROVEL_Extent projectExtent(DRAROVEL_Extent _ext)
        {
            if (__Global.GisIsNoWorld(_ext))
                return _ext;
            _ext = transformExtent(true, _ext);
            DRAROVEL_Viewer vwr = FViewer;
            if ((vwr == null) || (vwr.CS == null) || (FCS == null) || vwr.CS.IsSame(FCS))
                return _ext;
            return vwr.CS.ExtentFromCS(FCS, _ext);
        }

        /// <summary>
        /// Extent converted from the viewer coordinates to the layer ones (coordinate system,
        /// then the transformation back).
        /// </summary>
        protected internal DRAROVEL_Extent unprojectExtent(DRAROVEL_Extent _ext)
        {
            if (__Global.GisIsNoWorld(_ext))
                return _ext;
            DRAROVEL_Viewer vwr = FViewer;
            if ((vwr != null) && (vwr.CS != null) && (FCS != null) && !vwr.CS.IsSame(FCS))
                _ext = FCS.ExtentFromCS(vwr.CS, _ext);
            return transformExtent(false, _ext);
        }

        /// <summary>
        /// Extent of the viewer area being drawn (in viewer units): the client area, or the
        /// clipped area while printing or exporting.
        /// </summary>
        protected internal DRAROVEL_Extent drawExtent()
        {
            DRAROVEL_Viewer vwr = Viewer;
            if (vwr == null)
                return __Global.GisNoWorld();
            return vwr.getVisibleExtentEx();
        }

        /// <summary>
        /// True if the coordinate system of the layer differs from the viewer one, so points
        /// must be converted.
        /// </summary>
        protected internal bool projectionNeeded()
        {
            DRAROVEL_Viewer vwr = Viewer;
            DRAROVEL_CSCoordinateSystem cs = CS;
            return (vwr != null) && (vwr.CS != null) && (cs != null) && !vwr.CS.IsSame(cs);
        }

        /// <summary>
        /// Let the viewer process pending messages.
        /// </summary>
        /// <returns>true if the user asked to break the current operation</returns>
        public bool HourglassShake()
        {
            DRAROVEL_Viewer vwr = Viewer;
            if (vwr == null)
                return false;
            return vwr.HourglassShake();
        }

        /// <summary>
        /// Prepare paramsCache: the sections of the parameter stack which are visible at the
        /// current scale of the viewer. With a non empty _style only sections of that style are
        /// taken.
        /// </summary>
        /// <param name="_style">style name; empty for all sections</param>
        protected internal virtual void prepareParamsCache(string _style)
        {
            DRAROVEL_Viewer vwr = Viewer;
            if (vwr == null)
                prepareParamsCache(_style, 0, 0);
            else
                prepareParamsCache(_style, vwr.ScaleAsFloat, vwr.Zoom);
        }

        /// <summary>
        /// Prepare paramsCache for a given scale (0 for any scale).
        /// </summary>
        /// <param name="_style">style name; empty for all sections</param>
        /// <param name="_scale">scale the sections must be visible at</param>
        protected internal void prepareParamsCache(string _style, double _scale)
        {
            prepareParamsCache(_style, _scale, 0);
        }

        private void prepareParamsCache(string _style, double _scale, double _zoom)
        {
            DRAROVEL_ParamsList lst = ParamsList;
            DRAROVEL_ParamsSection prm;

            paramsCache.Clear();
            paramsCacheHit = -1;
            if (lst == null)
                return;

            for (int i = 0; i < lst.Count; i++)
            {
                prm = lst[i];
                if (prm == null)
                    continue;
                if (!__Global.IsStringEmpty(_style) &&
                    (LorlaRel.RTL.__Global.CompareText(prm.Style, _style) != 0))
                    continue;
                if (_scale > 0)
                {
                    if ((prm.MinScale > 0) && (_scale < prm.MinScale))
                        continue;
                    if ((prm.MaxScale > 0) && (_scale > prm.MaxScale))
                        continue;
                }
                if (_zoom > 0)
                {
                    if ((prm.MinZoom > 0) && (_zoom < prm.MinZoom))
                        continue;
                    if ((prm.MaxZoom > 0) && (_zoom > prm.MaxZoom))
                        continue;
                }
                paramsCache.Add(prm);
            }
        }

        /// <summary>
        /// Select section _idx of paramsCache as the current Params.
        /// </summary>
        /// <param name="_idx">index in paramsCache</param>
        protected internal void optimizeParamsCache(int _idx)
        {
            if ((_idx < 0) || (_idx >= paramsCache.Count))
                return;
            paramsCacheHit = _idx;
            DRAROVEL_ParamsList lst = ParamsList;
            for (int i = 0; i < lst.Count; i++)
            {
                if (lst[i] == paramsCache[_idx])
                {
                    lst.Selected = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Select section _idx of paramsCache as the current Params. When the section was
        /// chosen by its query (_hit), it is tried first for the next shape.
        /// </summary>
        /// <param name="_idx">index in paramsCache</param>
        /// <param name="_hit">true if the section was chosen by its query</param>
        protected internal void optimizeParamsCache(int _idx, bool _hit)
        {
            optimizeParamsCache(_idx);
            if (!_hit)
                paramsCacheHit = -1;
        }

        #endregion

        #region life cycle

        /// <summary>
        /// Perform internal structure initialization (read the data). Called by Open; should not
        /// be called explicitly.
        /// </summary>
        protected internal virtual void setUp()
        {
            FAge = DateTime.MinValue;
            FIsReadOnly = false;
            string path = Path;
            if (!__Global.IsStringEmpty(path) && __Global.SafeFileExists(path))
            {
                try
                {
                    FAge = File.GetLastWriteTime(path);
                    FIsReadOnly = (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                    FIsReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Finish the initialization after the configuration was read. Called by Open; should not
        /// be called explicitly.
        /// </summary>
        protected internal virtual void setUp2()
        {
            RecalcProjectedExtent();
        }

        /// <summary>
        /// Called when the layer was attached to a viewer.
        /// </summary>
        protected internal virtual void attachViewer()
        {
            FProjectedExtent = projectExtent(FExtent);
        }

        /// <summary>
        /// Open the layer: read its data (setUp), its configuration (ReadConfig) and finish the
        /// set up (setUp2). An opened layer is not opened again.
        /// </summary>
        public virtual void Open()
        {
            if (IsOpened)
                return;

            setUp();
            FIsOpened = true;
            ReadConfig();
            setUp2();
            FIsModified = false;
        }

        /// <summary>
        /// Prepare the layer to be added to a viewer: the layer checks (PreRecognize) that it
        /// can open its path and may redirect it to another path.
        /// </summary>
        public virtual void Prepare()
        {
            string path = Path;
            if (__Global.IsStringEmpty(path))
                return;
            string newPath = path;
            if (!PreRecognize(path, ref newPath))
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_LAYERBADFORMAT), path, 0);
            if (!__Global.IsStringEmpty(newPath) && (newPath != path))
                Path = newPath;
        }

        /// <summary>
        /// Read the configuration of the layer from ConfigName.
        /// </summary>
        public virtual void ReadConfig()
        {
            if (!UseConfig)
                return;

            if (FConfigFile == null)
            {
                string cfg = ConfigName;
                if (__Global.IsStringEmpty(cfg) || !__Global.SafeFileExists(cfg))
                    return;
                FConfigFile = new DRAROVEL_Ini(this, cfg);
            }
            else
                FConfigFile.SetLayer(this);

            FConfigFile.SetSection(0);
            applyConfigProjection(FConfigFile);
            applyConfigOptions(FConfigFile);
            if (ParamsList.Count > 0)
                ParamsList.LoadFromIni(FConfigFile);
        }

        /// <summary>
        /// Read the configuration again from the file.
        /// </summary>
        public virtual void RereadConfig()
        {
            if (FConfigFile != null)
                FConfigFile.Reread();
            ReadConfig();
        }

        /// <summary>
        /// Write the configuration of the layer to ConfigName.
        /// </summary>
        public virtual void WriteConfig()
        {
            if (!UseConfig)
                return;

            if (FConfigFile == null)
            {
                string cfg = ConfigName;
                if (__Global.IsStringEmpty(cfg))
                    return;
                FConfigFile = new DRAROVEL_Ini(this, cfg);
            }
            else
                FConfigFile.SetLayer(this);

            FConfigFile.SetSection(0);
            storeConfigProjection(FConfigFile);
            storeConfigOptions(FConfigFile);
            if (ParamsList.Count > 0)
                ParamsList.SaveToIni(FConfigFile);
            FConfigFile.Save();
        }

        /// <summary>
        /// Read one parameter of the layer configuration.
        /// </summary>
        /// <param name="_name">parameter name</param>
        /// <returns>value; empty when there is no configuration or no such parameter</returns>
        public string ReadConfigParam(string _name)
        {
            if (!UseConfig)
                return "";
            DRAROVEL_Ini ini = FConfigFile;
            bool own = false;
            if (ini == null)
            {
                string cfg = ConfigName;
                if (__Global.IsStringEmpty(cfg) || !__Global.SafeFileExists(cfg))
                    return "";
                ini = new DRAROVEL_Ini(this, cfg);
                own = true;
            }
            try
            {
                ini.SetLayer(this);
                ini.SetSection(0);
                return ini.ReadString(_name, "");
            }
            finally
            {
                if (own)
                {
                    object obj = ini;
                    __Global.FreeObject(ref obj);
                }
            }
        }

        /// <summary>
        /// Read the coordinate system stored in the configuration.
        /// </summary>
        protected internal virtual void applyConfigProjection(DRAROVEL_Ini _ini)
        {
            int epsg = _ini.ReadInteger("EPSG", 0);
            string wkt = _ini.ReadString("CS_WKT", "");

            if (epsg > 0)
                CS = DRAROVEL_CSFactory.ByEPSG(epsg);
            else if (!__Global.IsStringEmpty(wkt))
                CS = DRAROVEL_CSFactory.ByWKT(wkt);
        }

        /// <summary>
        /// Write the coordinate system to the configuration.
        /// </summary>
        protected internal virtual void storeConfigProjection(DRAROVEL_Ini _ini)
        {
            DRAROVEL_CSCoordinateSystem cs = CS;
            int epsg = (cs != null) ? cs.EPSG : 0;
            _ini.WriteInteger("EPSG", epsg, 0);
            if ((cs != null) && (epsg <= 0))
                _ini.WriteString("CS_WKT", cs.FullWKT, "");
            else
                _ini.WriteString("CS_WKT", "", "");
        }

        /// <summary>
        /// Read the layer options stored in the configuration.
        /// </summary>
        protected internal virtual void applyConfigOptions(DRAROVEL_Ini _ini)
        {
            Caption          = _ini.ReadString("Caption", Caption);
            Active           = _ini.ReadBoolean("Active", Active);
            Transparency     = _ini.ReadInteger("Transparency", Transparency);
            Addition         = _ini.ReadInteger("Addition", Addition);
            LabelsOnTop      = _ini.ReadBoolean("LabelsOnTop", LabelsOnTop);
            HideFromLegend   = _ini.ReadBoolean("HideFromLegend", HideFromLegend);
            Collapsed        = _ini.ReadBoolean("Collapsed", Collapsed);
            IncrementalPaint = _ini.ReadBoolean("IncrementalPaint", IncrementalPaint);
            CachedPaint      = _ini.ReadBoolean("CachedPaint", CachedPaint);
            DormantMode      = _ini.ReadDormant("DormantMode", DormantMode);
            Comments         = _ini.ReadString("Comments", Comments);
            View3D.Mode      = _ini.Read3DLayerType("View3D", View3D.Mode);

            int cp = _ini.ReadInteger("CodePage", 0);
            if (cp > 0)
                CodePage = cp;
        }

        /// <summary>
        /// Write the layer options to the configuration; values equal to the defaults are not
        /// written.
        /// </summary>
        protected internal virtual void storeConfigOptions(DRAROVEL_Ini _ini)
        {
            _ini.WriteString("Caption", Caption, "");
            _ini.WriteBoolean("Active", Active, true);
            _ini.WriteInteger("Transparency", Transparency, 100);
            _ini.WriteInteger("Addition", Addition, 0);
            _ini.WriteBoolean("LabelsOnTop", LabelsOnTop, false);
            _ini.WriteBoolean("HideFromLegend", HideFromLegend, false);
            _ini.WriteBoolean("Collapsed", Collapsed, false);
            _ini.WriteBoolean("IncrementalPaint", IncrementalPaint, true);
            _ini.WriteBoolean("CachedPaint", CachedPaint, true);
            _ini.WriteDormant("DormantMode", DormantMode, DRAROVEL_LayerDormantMode.gisLayerDormantStandard);
            _ini.WriteString("Comments", Comments, "");
            _ini.Write3DLayerType("View3D", View3D.Mode, DRAROVEL_3DLayerType.gis3DLayerTypeShapes);
            _ini.WriteInteger("CodePage", FCodePage, 0);
        }

        /// <summary>
        /// Give back resources of the layer; the layer comes back on the next use (Alive).
        /// </summary>
        public virtual void Dormant()
        {
            paramsCache.Clear();
            paramsCacheHit = -1;
        }

        /// <summary>
        /// Bring the layer back from the dormant state: a layer which is not opened is opened.
        /// </summary>
        public virtual void Alive()
        {
            if (!IsOpened)
                Open();
        }

        /// <summary>
        /// Check if the layer can open _path.
        /// </summary>
        /// <param name="_path">path to be checked</param>
        /// <param name="_new_path">path to be opened instead; left as it is here</param>
        /// <returns>true if the layer can open the path</returns>
        public virtual bool PreRecognize(string _path, ref string _new_path)
        {
            return true;
        }

        /// <summary>
        /// Lock the layer: changes are collected until the last Unlock.
        /// </summary>
        public virtual void Lock()
        {
            FLockLevel++;
        }

        /// <summary>
        /// Unlock the layer. The last Unlock recalculates the projected extent.
        /// </summary>
        public virtual void Unlock()
        {
            if (FLockLevel <= 0)
                return;
            FLockLevel--;
            if (FLockLevel == 0)
                FProjectedExtent = projectExtent(FExtent);
        }

        /// <summary>
        /// Move the layer _step positions up (positive) or down (negative) the layer list.
        /// </summary>
        public virtual void Move(int _step)
        {
            ZOrder = ZOrder - _step;
        }

        /// <summary>
        /// Move the layer _step positions in the layer list counted from the bottom.
        /// </summary>
        public virtual void MoveEx(int _step)
        {
            ZOrderEx = ZOrderEx + _step;
        }

        #endregion

        #region drawing

        /// <summary>
        /// Paint the layer: through the PaintLayer event if set, otherwise by Draw.
        /// </summary>
        public virtual void Paint()
        {
            if (FOnPaintLayer != null)
            {
                DRAROVEL_PaintLayerEventArgs args = new DRAROVEL_PaintLayerEventArgs(this);
                FOnPaintLayer(Viewer, args);
            }
            else
                Draw();
        }

        /// <summary>
        /// Draw the layer on the viewer. The abstract layer holds nothing to draw.
        /// </summary>
        /// <returns>true if an asynchronous painting should continue</returns>
        public virtual bool Draw()
        {
            return false;
        }

        /// <summary>
        /// Draw the editing points of the edited shape, if the layer holds one.
        /// </summary>
        public virtual void DrawEditingPoints()
        {
            if (Viewer == null)
                return;
            DRAROVEL_Editor editor = Viewer.Editor;
            if ((editor == null) || !editor.InEdit || (editor.CurrentShape == null))
                return;
            DRAROVEL_Shape shp = editor.CurrentShape as DRAROVEL_Shape;
            if ((shp != null) && (shp.Layer == (object)this))
                shp.DrawEditingPoints();
        }

        /// <summary>
        /// Paint the labels (DrawLabel).
        /// </summary>
        public virtual void PaintLabel()
        {
            DrawLabel();
        }

        /// <summary>
        /// Draw the labels. The abstract layer has no labels.
        /// </summary>
        public virtual bool DrawLabel()
        {
            return false;
        }

        /// <summary>
        /// Paint the charts (DrawChart).
        /// </summary>
        public virtual void PaintChart()
        {
            DrawChart();
        }

        /// <summary>
        /// Draw the charts. The abstract layer has no charts.
        /// </summary>
        public virtual bool DrawChart()
        {
            return false;
        }

        #endregion

        #region data

        /// <summary>
        /// Drop the unsaved changes.
        /// </summary>
        public virtual void RevertAll()
        {
            FIsModified = false;
        }

        /// <summary>
        /// Save the data; the abstract layer has nothing to write. The modification flag stays:
        /// a driver asks MustSave after this base and clears it when it has written its data.
        /// </summary>
        public virtual void SaveData()
        {
        }

        /// <summary>
        /// Save the data and the configuration.
        /// </summary>
        public virtual void SaveAll()
        {
            SaveData();
            WriteConfig();
        }

        /// <summary>
        /// True if the layer has unsaved changes.
        /// </summary>
        public virtual bool MustSave()
        {
            return FIsModified;
        }

        /// <summary>
        /// Recalculate the extent; the abstract layer keeps the extent it was given and only
        /// recalculates the projected one.
        /// </summary>
        public virtual void RecalcExtent()
        {
            RecalcProjectedExtent();
        }

        /// <summary>
        /// Recalculate the extent in the viewer coordinate system.
        /// </summary>
        public virtual void RecalcProjectedExtent()
        {
            FProjectedExtent = projectExtent(Extent);
        }

        #endregion

        #region coordinate system

        /// <summary>
        /// Convert a point from the layer coordinates (transformation, then coordinate system)
        /// to the viewer ones.
        /// </summary>
        public virtual DRAROVEL_Point Project(DRAROVEL_Point _ptg)
        {
            if (transformNeeded())
                _ptg = FTransform.Transform(_ptg);
            if (!projectionNeeded())
                return _ptg;
            return Viewer.CS.FromCS(CS, _ptg);
        }

        /// <summary>
        /// Convert a point from the viewer coordinates to the layer ones (coordinate system,
        /// then the transformation back).
        /// </summary>
        public virtual DRAROVEL_Point Unproject(DRAROVEL_Point _ptg)
        {
            if (projectionNeeded())
                _ptg = CS.FromCS(Viewer.CS, _ptg);
            if (transformNeeded())
                _ptg = FTransform.Untransform(_ptg);
            return _ptg;
        }

        /// <summary>
        /// Convert a 3D point from the layer coordinates to the viewer ones.
        /// </summary>
        public virtual DRAROVEL_Point3D Project3D(DRAROVEL_Point3D _ptg)
        {
            if (transformNeeded())
                FTransform.Transform3D_Ref(ref _ptg);
            if (!projectionNeeded())
                return _ptg;
            return Viewer.CS.FromCS3D(CS, _ptg);
        }

        /// <summary>
        /// Convert a 3D point from the viewer coordinates to the layer ones.
        /// </summary>
        public virtual DRAROVEL_Point3D Unproject3D(DRAROVEL_Point3D _ptg)
        {
            if (projectionNeeded())
                _ptg = CS.FromCS3D(Viewer.CS, _ptg);
            if (transformNeeded())
                FTransform.Untransform3D_Ref(ref _ptg);
            return _ptg;
        }

        /// <summary>
        /// Convert a point in place from the layer coordinate system to the viewer one.
        /// </summary>
        public virtual void Project_Ref(ref DRAROVEL_Point _ptg)
        {
            _ptg = Project(_ptg);
        }

        /// <summary>
        /// Convert a point in place from the viewer coordinate system to the layer one.
        /// </summary>
        public virtual void Unproject_Ref(ref DRAROVEL_Point _ptg)
        {
            _ptg = Unproject(_ptg);
        }

        /// <summary>
        /// Convert a 3D point in place from the layer coordinate system to the viewer one.
        /// </summary>
        public virtual void Project3D_Ref(ref DRAROVEL_Point3D _ptg)
        {
            _ptg = Project3D(_ptg);
        }

        /// <summary>
        /// Convert a 3D point in place from the viewer coordinate system to the layer one.
        /// </summary>
        public virtual void Unproject3D_Ref(ref DRAROVEL_Point3D _ptg)
        {
            _ptg = Unproject3D(_ptg);
        }

        /// <summary>
        /// Set the coordinate system from a WKT text.
        /// </summary>
        public virtual void SetCSByWKT(string _wkt)
        {
            CS = DRAROVEL_CSFactory.ByWKT(_wkt);
        }

        /// <summary>
        /// Set the coordinate system from an EPSG code.
        /// </summary>
        public virtual void SetCSByEPSG(int _epsg)
        {
            CS = DRAROVEL_CSFactory.ByEPSG(_epsg);
        }

        /// <summary>
        /// Set the coordinate system from a file holding a WKT text (e.g. a .prj file); a
        /// missing file gives the unknown coordinate system.
        /// </summary>
        public virtual void SetCSByWKTFile(string _path)
        {
            if (__Global.IsStringEmpty(_path) || !__Global.SafeFileExists(_path))
            {
                CS = null;
                return;
            }
            CS = DRAROVEL_CSFactory.ByWKT(File.ReadAllText(_path).Trim());
        }

        #endregion

        #region MetaClass

        /// <summary>
        /// Metaclass of the layer.
        /// </summary>
        /// <returns>metaclass instance</returns>
        public virtual DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance;
        }

        /// <summary>
        /// Class information used to create layers by type (see the layer registry). Each
        /// layer class declares its own MetaClass derived from the one of its base class.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class MetaClass
        {
            /// <summary>
            /// Static instance of the class.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            /// Static instance of the class.
            /// </summary>
            public static MetaClass Instance
            {
                get { return fInstance; }
            }

            /// <summary>
            /// Actual type of the layer class.
            /// </summary>
            public virtual Type ActualType
            {
                get { return typeof(DRAROVEL_LayerAbstract); }
            }

            /// <summary>
            /// Create a new layer of the class.
            /// </summary>
            public virtual object @new()
            {
                // DRAROVEL_LayerAbstract is abstract: only its descendants can be created.
                throw new InvalidOperationException(
                    LorlaRel.RTL.__Global.Format("%s is abstract", new object[] { ActualType.Name }));
            }
        }

        #endregion
    }
}
