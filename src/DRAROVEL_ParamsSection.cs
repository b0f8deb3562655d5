using System;

namespace LorlaRel.NDK
{
    using LorlaRel.RTL;

    /// <summary>
    ///   One section of the layer parameters: an entry of DRAROVEL_ParamsList. It holds the
    ///   settings common to every kind of layer: visibility, the zoom and scale range in which the
    ///   section is used, its style name, its legend text and the 3D scaling of the Z values.
    /// </summary>
    public class DRAROVEL_ParamsSection : DRAROVEL_ParamsSpecific
    {
        /// <summary>
        ///   Name of the base ini section of the parameters: the one that DRAROVEL_Ini selects for
        ///   layer number 0 and section 0 (see DRAROVEL_Ini.getSectionName).
        /// </summary>
        public const string INI_SECTION = "Layer_";

        /// <summary>
        ///   Largest zoom or scale: a limit of this value (or above) means "no upper limit".
        /// </summary>
        internal const double MAX_LIMIT = 1.7e+308;

        /// <summary>
        ///   Shape through which the section is being used, or null. The sub-parameters redirect
        ///   their changes to a section of that shape (see DRAROVEL_ParamsVector.prepareParamsVector).
        /// </summary>
        internal object FShape;

        internal bool   FVisible;
        internal double FMinZoom;
        internal double FMaxZoom;
        internal double FMinScale;
        internal double FMaxScale;
        internal string FLegend;
        internal string FStyle;
        internal double FScaleZ;
        internal double FFalseZ;
        internal DRAROVEL_ParamsField FFalseZEx;

        /// <summary>
        ///   Builds a section with the default values: visible, no zoom or scale limit, no style,
        ///   no legend text, Z values used as they are (scale 1, offset 0).
        /// </summary>
        public DRAROVEL_ParamsSection() : base()
        {
            FVisible  = true;
            FMinZoom  = 0;
            FMaxZoom  = MAX_LIMIT;
            FMinScale = 0;
            FMaxScale = MAX_LIMIT;
            FLegend   = "";
            FStyle    = "";
            FScaleZ   = 1;
            FFalseZ   = 0;
            FFalseZEx = new DRAROVEL_ParamsField( this );
        }

        #region private

        /// <summary>
        ///   Section that receives a change. A section is changed in place; a vector section used
        ///   through a shape hands the change to the shape's own section.
        /// </summary>
        internal virtual DRAROVEL_ParamsSection prepareSection()
        {
            return this;
        }

        /// <summary>
        ///   Copies the common section values of _source (when it is a section) into this object,
        ///   without touching it.
        /// </summary>
        internal void assignSection( TPersistent _source )
        {
            DRAROVEL_ParamsSection src = _source as DRAROVEL_ParamsSection;
            if ( src == null )
                return;

            FVisible  = src.FVisible;
            FMinZoom  = src.FMinZoom;
            FMaxZoom  = src.FMaxZoom;
            FMinScale = src.FMinScale;
            FMaxScale = src.FMaxScale;
            FLegend   = src.FLegend;
            FStyle    = src.FStyle;
            FScaleZ   = src.FScaleZ;
            FFalseZ   = src.FFalseZ;
            FFalseZEx.Assign( src.FFalseZEx );
        }

        /// <summary>
        ///   Reads the common section values from the current section of _ini; a missing key keeps
        ///   the current value.
        /// </summary>
        internal void loadSection( DRAROVEL_Ini _ini )
        {
            FVisible  = _ini.ReadBoolean( "Visible" , FVisible  );
            FMinZoom  = _ini.ReadFloat  ( "MinZoom" , FMinZoom  );
            FMaxZoom  = _ini.ReadFloat  ( "MaxZoom" , FMaxZoom  );
            FMinScale = _ini.ReadFloat  ( "MinScale", FMinScale );
            FMaxScale = _ini.ReadFloat  ( "MaxScale", FMaxScale );
            FLegend   = _ini.ReadString ( "Legend"  , FLegend   );
            FStyle    = _ini.ReadString ( "Style"   , FStyle    );
            FScaleZ   = _ini.ReadFloat  ( "ScaleZ"  , FScaleZ   );
            FFalseZ   = _ini.ReadFloat  ( "FalseZ"  , FFalseZ   );
        }

        /// <summary>
        ///   Writes the common section values to the current section of _ini; a value equal to the
        ///   one of _default is not stored.
        /// </summary>
        internal void saveSection( DRAROVEL_Ini _ini, DRAROVEL_ParamsSection _default )
        {
            _ini.WriteBoolean( "Visible" , FVisible , _default.FVisible  );
            _ini.WriteFloat  ( "MinZoom" , FMinZoom , _default.FMinZoom  );
            _ini.WriteFloat  ( "MaxZoom" , FMaxZoom , _default.FMaxZoom  );
            _ini.WriteFloat  ( "MinScale", FMinScale, _default.FMinScale );
            _ini.WriteFloat  ( "MaxScale", FMaxScale, _default.FMaxScale );
            _ini.WriteString ( "Legend"  , FLegend  , _default.FLegend   );
            _ini.WriteString ( "Style"   , FStyle   , _default.FStyle    );
            _ini.WriteFloat  ( "ScaleZ"  , FScaleZ  , _default.FScaleZ   );
            _ini.WriteFloat  ( "FalseZ"  , FFalseZ  , _default.FFalseZ   );
        }

        /// <summary>
        ///   Section against which this one is saved: sections after the first one store only what
        ///   differs from the first (root) section, the root one what differs from the defaults.
        ///   The second result tells whether the returned object is a temporary one.
        /// </summary>
        internal DRAROVEL_ParamsSection defaultSection( out bool _temporary )
        {
            if ( ( FParamsList != null ) && ( FParamsList.Count > 0 ) &&
                 ( FParamsList[0] != this ) && ( FParamsList[0].GetType() == this.GetType() ) )
            {
                _temporary = false;
                return FParamsList[0];
            }
            _temporary = true;
            return (DRAROVEL_ParamsSection)Activator.CreateInstance( this.GetType() );
        }

        #endregion

        #region public methods

        /// <summary>
        ///   Copies all settings of _source (a section); a null source resets the defaults.
        /// </summary>
        public override void Assign( TPersistent _source )
        {
            DRAROVEL_ParamsSection dest = prepareSection();
            TPersistent src = _source ?? new DRAROVEL_ParamsSection();
            try
            {
                dest.assignSection( src );
                if ( dest != this )
                    dest.Touch();
                else
                    base.Assign( src );
            }
            finally
            {
                if ( src != _source )
                {
                    object obj = src;
                    __Global.FreeObject( ref obj );
                }
            }
        }

        /// <inheritdoc/>
        public override void LoadFromIni( DRAROVEL_Ini _ini )
        {
            loadSection( _ini );
            Touch();
        }

        /// <inheritdoc/>
        public override void SaveToIni( DRAROVEL_Ini _ini )
        {
            bool temporary;
            DRAROVEL_ParamsSection def = defaultSection( out temporary );
            try
            {
                saveSection( _ini, def );
            }
            finally
            {
                if ( temporary )
                {
                    object obj = def;
                    __Global.FreeObject( ref obj );
                }
            }
        }

        /// <inheritdoc/>
        public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_ParamsSection.MetaClass.fInstance;
        }

        #endregion

        #region properties

        /// <summary>
        ///   If false, the section (the whole layer for the first section) is not drawn.
        /// </summary>
        public bool Visible
        {
            get { return FVisible; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FVisible == value ) return;
                dest.FVisible = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Lowest zoom at which the section is used (0: no limit).
        /// </summary>
        public double MinZoom
        {
            get { return FMinZoom; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FMinZoom == value ) return;
                dest.FMinZoom = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Highest zoom at which the section is used (1.7e+308: no limit).
        /// </summary>
        public double MaxZoom
        {
            get { return FMaxZoom; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FMaxZoom == value ) return;
                dest.FMaxZoom = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Lowest map scale at which the section is used (0: no limit).
        /// </summary>
        public double MinScale
        {
            get { return FMinScale; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FMinScale == value ) return;
                dest.FMinScale = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Highest map scale at which the section is used (1.7e+308: no limit).
        /// </summary>
        public double MaxScale
        {
            get { return FMaxScale; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FMaxScale == value ) return;
                dest.FMaxScale = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Text shown for the section in the legend.
        /// </summary>
        public string Legend
        {
            get { return FLegend; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FLegend == value ) return;
                dest.FLegend = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Style name of the section; a layer drawn with a style uses only the sections of that
        ///   style (an empty name belongs to every style).
        /// </summary>
        public string Style
        {
            get { return FStyle; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FStyle == value ) return;
                dest.FStyle = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Factor applied to the Z values in 3D (Z * ScaleZ + FalseZ).
        /// </summary>
        public double ScaleZ
        {
            get { return FScaleZ; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FScaleZ == value ) return;
                dest.FScaleZ = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Offset added to the scaled Z values in 3D (Z * ScaleZ + FalseZ).
        /// </summary>
        public double FalseZ
        {
            get { return FFalseZ; }
            set
            {
                DRAROVEL_ParamsSection dest = prepareSection();
                if ( dest.FFalseZ == value ) return;
                dest.FFalseZ = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Field expression of FalseZ.
        /// </summary>
        public DRAROVEL_ParamsField FalseZEx
        {
            get { return FFalseZEx; }
        }

        #endregion

        #region MetaClass

        /// <summary>
        ///   Class information.
        /// </summary>
        public new class MetaClass : DRAROVEL_ParamsSpecific.MetaClass
        {
            /// <summary>Static instance of the class.</summary>
            internal static readonly new MetaClass fInstance = new MetaClass();

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance; } }

            /// <summary>Actual type of the class.</summary>
            public override System.Type ActualType { get { return typeof( DRAROVEL_ParamsSection ); } }

            /// <summary>Creates a new section with default values.</summary>
            public override object @new() { return new DRAROVEL_ParamsSection(); }
        }

        #endregion
    }

    /// <summary>
    ///   Section of the parameters of a vector layer: the common section values, the feature
    ///   parameters (line, area, marker, labels, chart, renderer), the filter query and the 3D
    ///   settings of the shapes.
    /// </summary>
    public class DRAROVEL_ParamsSectionVector : DRAROVEL_ParamsSection
    {
        internal DRAROVEL_ParamsLine   FLine;
        internal DRAROVEL_ParamsArea   FArea;
        internal DRAROVEL_ParamsMarker FMarker;
        internal DRAROVEL_ParamsLabel  FLabels;
        internal DRAROVEL_ParamsChart  FChart;
        internal DRAROVEL_ParamsRender FRender;

        internal string FQuery;
        private  DRAROVEL_SqlQuery FQueryObj;
        internal double FScaleM;
        internal double FFalseM;
        internal DRAROVEL_ParamsField FFalseMEx;
        internal DRAROVEL_3DGroundType   FGround;
        internal DRAROVEL_3DBasementType FBasement;

        /// <summary>
        ///   Builds a section with default values; each feature parameter object is owned by the
        ///   section and has it as its parent.
        /// </summary>
        public DRAROVEL_ParamsSectionVector() : base()
        {
            FLine   = new DRAROVEL_ParamsLine();   FLine.Parent   = this;
            FArea   = new DRAROVEL_ParamsArea();   FArea.Parent   = this;
            FMarker = new DRAROVEL_ParamsMarker(); FMarker.Parent = this;
            FLabels = new DRAROVEL_ParamsLabel();  FLabels.Parent = this;
            FChart  = new DRAROVEL_ParamsChart();  FChart.Parent  = this;
            FRender = new DRAROVEL_ParamsRender(); FRender.Parent = this;
            FQuery  = "";
            FScaleM = 1;
            FFalseM = 0;
            FFalseMEx = new DRAROVEL_ParamsField( this );
        }

        /// <summary>
        ///   Frees the owned feature parameters.
        /// </summary>
        protected override void doDestroy()
        {
            object obj;
            obj = FLine;   __Global.FreeObject( ref obj ); FLine   = null;
            obj = FArea;   __Global.FreeObject( ref obj ); FArea   = null;
            obj = FMarker; __Global.FreeObject( ref obj ); FMarker = null;
            obj = FLabels; __Global.FreeObject( ref obj ); FLabels = null;
            obj = FChart;  __Global.FreeObject( ref obj ); FChart  = null;
            obj = FRender; __Global.FreeObject( ref obj ); FRender = null;
            obj = FQueryObj; __Global.FreeObject( ref obj ); FQueryObj = null;
            base.doDestroy();
        }

        #region internal

        /// <summary>
        ///   A section reached through a shape which has no parameters of its own gives the shape
        ///   its own copy of the section, and the change lands there; the layer section stays as
        ///   it was.
        /// </summary>
        internal override DRAROVEL_ParamsSection prepareSection()
        {
            DRAROVEL_Shape shp = FShape as DRAROVEL_Shape;
            if ( shp == null )
                return this;
            if ( shp.LocalParams )
                return shp.Params;

            DRAROVEL_ParamsSectionVector result = new DRAROVEL_ParamsSectionVector();
            result.FShape = shp;
            result.assignInternal( this );
            shp.SetParamsInternal( result );
            return result;
        }

        /// <summary>
        ///   Copies every setting of _source (a vector section gives all of them, any other
        ///   section only the common ones) into this section; a null source resets the defaults.
        /// </summary>
        internal void assignInternal( TPersistent _source )
        {
            TPersistent src = _source ?? new DRAROVEL_ParamsSectionVector();
            try
            {
                assignSection( src );
                DRAROVEL_ParamsSectionVector vsrc = src as DRAROVEL_ParamsSectionVector;
                if ( vsrc != null )
                {
                    FQuery    = vsrc.FQuery;
                    FScaleM   = vsrc.FScaleM;
                    FFalseM   = vsrc.FFalseM;
                    FFalseMEx.Assign( vsrc.FFalseMEx );
                    FGround   = vsrc.FGround;
                    FBasement = vsrc.FBasement;
                    FLine  .assignInternal( vsrc.FLine   );
                    FArea  .assignInternal( vsrc.FArea   );
                    FMarker.assignInternal( vsrc.FMarker );
                    FLabels.assignInternal( vsrc.FLabels );
                    FChart .assignInternal( vsrc.FChart  );
                    FRender.assignInternal( vsrc.FRender );
                }
                Touch();
            }
            finally
            {
                if ( src != _source )
                {
                    object obj = src;
                    __Global.FreeObject( ref obj );
                }
            }
        }

        #endregion

        #region public methods

        /// <inheritdoc/>
        public override void Assign( TPersistent _source )
        {
            ( (DRAROVEL_ParamsSectionVector)prepareSection() ).assignInternal( _source );
        }

        /// <inheritdoc/>
        public override void LoadFromIni( DRAROVEL_Ini _ini )
        {
            loadSection( _ini );
            FQuery    = _ini.ReadString  ( "Query"   , FQuery    );
            FScaleM   = _ini.ReadFloat   ( "ScaleM"  , FScaleM   );
            FFalseM   = _ini.ReadFloat   ( "FalseM"  , FFalseM   );
            FGround   = _ini.ReadGround  ( "Ground"  , FGround   );
            FBasement = _ini.ReadBasement( "Basement", FBasement );
            FLine  .LoadFromIni( _ini );
            FArea  .LoadFromIni( _ini );
            FMarker.LoadFromIni( _ini );
            FLabels.LoadFromIni( _ini );
            FChart .LoadFromIni( _ini );
            FRender.LoadFromIni( _ini );
            Touch();
        }

        /// <inheritdoc/>
        public override void SaveToIni( DRAROVEL_Ini _ini )
        {
            bool temporary;
            DRAROVEL_ParamsSectionVector def = (DRAROVEL_ParamsSectionVector)defaultSection( out temporary );
            try
            {
                saveSection( _ini, def );
                _ini.WriteString  ( "Query"   , FQuery   , def.FQuery    );
                _ini.WriteFloat   ( "ScaleM"  , FScaleM  , def.FScaleM   );
                _ini.WriteFloat   ( "FalseM"  , FFalseM  , def.FFalseM   );
                _ini.WriteGround  ( "Ground"  , FGround  , def.FGround   );
                _ini.WriteBasement( "Basement", FBasement, def.FBasement );
            }
            finally
            {
                if ( temporary )
                {
                    object obj = def;
                    __Global.FreeObject( ref obj );
                }
            }
            FLine  .SaveToIni( _ini );
            FArea  .SaveToIni( _ini );
            FMarker.SaveToIni( _ini );
            FLabels.SaveToIni( _ini );
            FChart .SaveToIni( _ini );
            FRender.SaveToIni( _ini );
        }

        /// <inheritdoc/>
        public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_ParamsSectionVector.MetaClass.fInstance;
        }

        #endregion

        #region properties

        /// <summary>Shape through which the section is used (see DRAROVEL_Shape.Params).</summary>
        public DRAROVEL_Shape Shape
        {
            get { return FShape as DRAROVEL_Shape; }
            set { FShape = value; }
        }

        /// <summary>Line parameters.</summary>
        public DRAROVEL_ParamsLine Line { get { return FLine; } }

        /// <summary>Area parameters.</summary>
        public DRAROVEL_ParamsArea Area { get { return FArea; } }

        /// <summary>Marker parameters.</summary>
        public DRAROVEL_ParamsMarker Marker { get { return FMarker; } }

        /// <summary>Label parameters.</summary>
        public DRAROVEL_ParamsLabel Labels { get { return FLabels; } }

        /// <summary>Chart parameters.</summary>
        public DRAROVEL_ParamsChart Chart { get { return FChart; } }

        /// <summary>Renderer parameters.</summary>
        public DRAROVEL_ParamsRender Render { get { return FRender; } }

        /// <summary>
        ///   SQL filter: only the shapes that match it are drawn with this section (empty: all).
        /// </summary>
        public string Query
        {
            get { return FQuery; }
            set
            {
                DRAROVEL_ParamsSectionVector dest = (DRAROVEL_ParamsSectionVector)prepareSection();
                if ( dest.FQuery == value ) return;
                dest.FQuery = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Query compiled from Query, kept until Query changes; null when Query is empty. A
        ///   query that does not compile raises EGIS_Exception (GIS_RS_ERR_BADQUERY) with the
        ///   error position.
        /// </summary>
        public DRAROVEL_SqlQuery QueryObj
        {
            get
            {
                if ( __Global.IsStringEmpty( FQuery ) )
                {
                    if ( FQueryObj != null )
                    {
                        object obj = FQueryObj;
                        __Global.FreeObject( ref obj );
                        FQueryObj = null;
                    }
                    return null;
                }
                if ( ( FQueryObj == null ) || ( FQueryObj.Query != FQuery ) )
                {
                    if ( FQueryObj == null )
                        FQueryObj = new DRAROVEL_SqlQuery();
                    int err = FQueryObj.Prepare( FQuery );
                    if ( err >= 0 )
                    {
                        object obj = FQueryObj;
                        __Global.FreeObject( ref obj );
                        FQueryObj = null;
                        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADQUERY ), FQuery, err );
                    }
                }
                return FQueryObj;
            }
        }

        /// <summary>Factor applied to the M values in 3D (M * ScaleM + FalseM).</summary>
        public double ScaleM
        {
            get { return FScaleM; }
            set
            {
                DRAROVEL_ParamsSectionVector dest = (DRAROVEL_ParamsSectionVector)prepareSection();
                if ( dest.FScaleM == value ) return;
                dest.FScaleM = value;
                dest.Touch();
            }
        }

        /// <summary>Offset added to the scaled M values in 3D (M * ScaleM + FalseM).</summary>
        public double FalseM
        {
            get { return FFalseM; }
            set
            {
                DRAROVEL_ParamsSectionVector dest = (DRAROVEL_ParamsSectionVector)prepareSection();
                if ( dest.FFalseM == value ) return;
                dest.FFalseM = value;
                dest.Touch();
            }
        }

        /// <summary>
        ///   Field expression of FalseM.
        /// </summary>
        public DRAROVEL_ParamsField FalseMEx
        {
            get { return FFalseMEx; }
        }

        /// <summary>How the shapes are placed on the ground in 3D.</summary>
        public DRAROVEL_3DGroundType Ground
        {
            get { return FGround; }
            set
            {
                DRAROVEL_ParamsSectionVector dest = (DRAROVEL_ParamsSectionVector)prepareSection();
                if ( dest.FGround == value ) return;
                dest.FGround = value;
                dest.Touch();
            }
        }

        /// <summary>How the basement of the shapes is drawn in 3D.</summary>
        public DRAROVEL_3DBasementType Basement
        {
            get { return FBasement; }
            set
            {
                DRAROVEL_ParamsSectionVector dest = (DRAROVEL_ParamsSectionVector)prepareSection();
                if ( dest.FBasement == value ) return;
                dest.FBasement = value;
                dest.Touch();
            }
        }

        #endregion

        #region MetaClass

        /// <summary>
        ///   Class information.
        /// </summary>
        public new class MetaClass : DRAROVEL_ParamsSection.MetaClass
        {
            /// <summary>Static instance of the class.</summary>
            internal static readonly new MetaClass fInstance = new MetaClass();

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance; } }

            /// <summary>Actual type of the class.</summary>
            public override System.Type ActualType { get { return typeof( DRAROVEL_ParamsSectionVector ); } }

            /// <summary>Creates a new section with default values.</summary>
            public override object @new() { return new DRAROVEL_ParamsSectionVector(); }
        }

        #endregion
    }

    /// <summary>
    ///   Section of the parameters of a pixel (image or grid) layer: the common section values
    ///   and the pixel parameters.
    /// </summary>
    public class DRAROVEL_ParamsSectionPixel : DRAROVEL_ParamsSection
    {
        internal DRAROVEL_ParamsPixel FPixel;

        /// <summary>
        ///   Builds a section with default values; the pixel parameters are owned by the section
        ///   and have it as their parent.
        /// </summary>
        public DRAROVEL_ParamsSectionPixel() : base()
        {
            FPixel = new DRAROVEL_ParamsPixel();
            FPixel.Parent = this;
        }

        /// <summary>
        ///   Frees the owned pixel parameters.
        /// </summary>
        protected override void doDestroy()
        {
            object obj = FPixel;
            __Global.FreeObject( ref obj );
            FPixel = null;
            base.doDestroy();
        }

        /// <summary>
        ///   Copies every setting of _source (a pixel section gives all of them, any other section
        ///   only the common ones); a null source resets the defaults.
        /// </summary>
        public override void Assign( TPersistent _source )
        {
            TPersistent src = _source ?? new DRAROVEL_ParamsSectionPixel();
            try
            {
                assignSection( src );
                DRAROVEL_ParamsSectionPixel psrc = src as DRAROVEL_ParamsSectionPixel;
                if ( psrc != null )
                    FPixel.Assign( psrc.FPixel );
                Touch();
            }
            finally
            {
                if ( src != _source )
                {
                    object obj = src;
                    __Global.FreeObject( ref obj );
                }
            }
        }

        /// <inheritdoc/>
        public override void LoadFromIni( DRAROVEL_Ini _ini )
        {
            loadSection( _ini );
            FPixel.LoadFromIni( _ini );
            Touch();
        }

        /// <inheritdoc/>
        public override void SaveToIni( DRAROVEL_Ini _ini )
        {
            base.SaveToIni( _ini );
            FPixel.SaveToIni( _ini );
        }

        /// <inheritdoc/>
        public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_ParamsSectionPixel.MetaClass.fInstance;
        }

        /// <summary>Pixel parameters.</summary>
        public DRAROVEL_ParamsPixel Pixel { get { return FPixel; } }

        #region MetaClass

        /// <summary>
        ///   Class information.
        /// </summary>
        public new class MetaClass : DRAROVEL_ParamsSection.MetaClass
        {
            /// <summary>Static instance of the class.</summary>
            internal static readonly new MetaClass fInstance = new MetaClass();

            /// <summary>Static instance of the class.</summary>
            public static new MetaClass Instance { get { return fInstance; } }

            /// <summary>Actual type of the class.</summary>
            public override System.Type ActualType { get { return typeof( DRAROVEL_ParamsSectionPixel ); } }

            /// <summary>Creates a new section with default values.</summary>
            public override object @new() { return new DRAROVEL_ParamsSectionPixel(); }
        }

        #endregion
    }
}
