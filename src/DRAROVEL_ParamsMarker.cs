/*
 * Holds a marker's drawing parameters: style, symbol, symbol rotation and size, with a field
 * expression for the size and for the rotation, on top of the inherited feature parameters. Every
 * setter and Assign first asks prepareParams for the object to write to. For parameters reached
 * through a section that has a shape, that object is a copy kept in the section's FMarker and made
 * on the first write; otherwise it is this object. LoadFromIni and SaveToIni move every "Marker.*"
 * key, including inherited colour, outline, pattern and legend values, under the global lock. The
 * nested MetaClass singleton reports the type and creates default instances.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Shapes;
    using System.Windows.Forms;
    using LorlaRel.RTL;

    #region MetaDescription
#pragma warning disable 1591
    // Only Style, Symbol, SymbolRotate and Size, with their two field expressions, are declared
    // here; Color, Pattern, the outline members, SmartSize and ShowLegend used by the ini methods
    // are inherited.
    [DRAROVEL_MetadataPresentation( Category = "Params" )]
    #endregion
    /// <summary>
    ///   Marker Params wrapper class.
    ///   For a configuration accessed by a Symbology.Params Shape.Params property
    ///   agreegated by a Params property, all editable properties are read-write; in all other cases properties are read-only.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class DRAROVEL_ParamsMarker : DRAROVEL_ParamsFeature
    {
        /// <summary>
        /// Fixed marker style; returned by Style as stored, without any field lookup.
        /// </summary>
        private DRAROVEL_MarkerStyle fStyle   ;
        /// <summary>
        /// Symbol reference; assignInternal and setSymbol store the reference they are given and do
        /// not copy the symbol.
        /// </summary>
        private DRAROVEL_SymbolAbstract fSymbol  ;
        /// <summary>
        /// Fixed rotation angle; the public getter passes it through GetParamRotate together with
        /// fSymbolRotateEx.
        /// </summary>
        private double fSymbolRotate;
        /// <summary>
        /// Field expression for the rotation, created in the constructor with this object as owner
        /// and freed in doDestroy.
        /// </summary>
        private DRAROVEL_ParamsField fSymbolRotateEx;
        /// <summary>
        /// Fixed marker size; the public getter passes it through GetParamSize together with
        /// fSizeEx.
        /// </summary>
        private int fSize;
        /// <summary>
        /// Field expression for the size, owned and freed the same way as fSymbolRotateEx.
        /// </summary>
        private DRAROVEL_ParamsField fSizeEx;

        /// <summary>
        /// Builds the marker parameters with the declared defaults (Style None, Size 1,
        /// SymbolRotate 0.0); the field expressions are owned by this object.
        /// </summary>
        public DRAROVEL_ParamsMarker() : base()
        {
            // Style and SymbolRotate keep the type defaults (the first enum value and 0.0), so
            // only the size needs setting.
            fSize = 1;
            // Passing this makes the marker the owner of the expression, which is why doDestroy
            // must free it.
            fSymbolRotateEx = new DRAROVEL_ParamsField( this );
            fSizeEx = new DRAROVEL_ParamsField( this );
        }

        /// <summary>
        /// Returns the object that a write should change. The write goes to this object unless it
        /// sits in a section that has a shape. In that case it goes to the section's own marker,
        /// which is cloned from this one the first time it is needed. Example: the first setSize on
        /// such a marker creates section.FMarker from CreateCopy, and a second setSize finds and
        /// reuses that copy.
        /// </summary>
        internal override DRAROVEL_ParamsVector prepareParams()
        {
            DRAROVEL_ParamsSectionVector section ;
            DRAROVEL_ParamsVector result ;

            // A missing parent, or a parent section with no shape, means the parameters are not
            // shape-specific, so they are edited in place.
            if ( ( Parent == null ) || ( ( Parent as DRAROVEL_ParamsSectionVector ).FShape == null ) )
                return this ;

            // prepareParamsVector is inherited; its result is the section whose FMarker holds the
            // shape-specific copy.
            section = prepareParamsVector() ;
            if ( ( section.FMarker == null ) ) {
                // The copy starts with every current value of this marker, so changing one
                // property later does not reset the others.
                section.FMarker = CreateCopy() as DRAROVEL_ParamsMarker ;
                result = section.FMarker ;
                // Reparenting ties the copy to the section, so later prepareParams calls made on
                // the copy see the same section.
                result.Parent = section ;
            }
            else {
                // The section already has its marker, so every later write lands on that same
                // object.
                result = section.FMarker ;
            }

            return result ;
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            // free objects

            object obj = fSizeEx;
            // FreeObject takes an object reference, so the field is passed through a local and
            // cast back afterwards, keeping whatever FreeObject leaves in it.
            __Global.FreeObject( ref obj );
            fSizeEx = obj as DRAROVEL_ParamsField;

            // The rotation expression is released the same way as the size expression.
            obj = fSymbolRotateEx;
            __Global.FreeObject( ref obj );
            fSymbolRotateEx = obj as DRAROVEL_ParamsField;

            // Own fields are freed before the inherited cleanup runs.
            base.doDestroy();
        }

        #region Mandatory functions

        #region Internal Interface
        /// <summary>
        /// Copies marker values from _source into this object. A null source stands for defaults
        /// and is replaced by a new default marker. A source of another type copies only the
        /// inherited part through base.assignInternal.
        /// </summary>
        internal override void assignInternal( LorlaRel.RTL.TPersistent _source )
        {
            // When assertExternalParams returns true, nothing is copied at all.
            if ( __Global.assertExternalParams() ) return;

            // A null _source becomes a temporary default instance; the finally block frees it
            // because it then differs from _source.
            LorlaRel.RTL.TPersistent tmp = ( _source == null ) ? new DRAROVEL_ParamsMarker() : _source;

            try {
                if ( tmp is DRAROVEL_ParamsMarker ) {
                    // Backing fields are written directly, so the setters' prepareParams
                    // redirection and Touch calls are bypassed here.
                    fStyle              = (tmp as DRAROVEL_ParamsMarker).Style;
                    // Size and SymbolRotate are read through their public getters, so the copied
                    // values are what GetParamSize and GetParamRotate return, not necessarily the
                    // source's raw fields.
                    fSize               = (tmp as DRAROVEL_ParamsMarker).Size;
                    // Field expressions are copied into this object's own instances with Assign
                    // rather than shared, which keeps doDestroy freeing only objects it owns.
                    fSizeEx.Assign( (tmp as DRAROVEL_ParamsMarker).SizeEx );
                    fSymbol             = (tmp as DRAROVEL_ParamsMarker).Symbol;
                    fSymbolRotate       = (tmp as DRAROVEL_ParamsMarker).SymbolRotate;
                    fSymbolRotateEx.Assign( (tmp as DRAROVEL_ParamsMarker).SymbolRotateEx);
                }
                // The inherited feature values are copied whether or not the source is a marker.
                base.assignInternal( tmp );
            }
            finally {
                // Only the temporary created for a null source is freed; a caller's source object
                // is left alone.
                if (tmp != _source) {
                    object obj = tmp;
                    __Global.FreeObject( ref obj );
                }
            }
        }


        #endregion

        #endregion

        #region Properties
        #region Property Access methods
        /// <summary>
        /// Each setter has the same shape. It finds the target through prepareParams and returns
        /// early when the value is unchanged. Otherwise it stores the value and calls Touch on that
        /// target. Example: setStyle with the current style returns with no Touch.
        /// </summary>
        protected void setStyle(DRAROVEL_MarkerStyle _value)
        {
            var param = prepareParams() as DRAROVEL_ParamsMarker;

            // The comparison is against the target's field, which may be the section copy rather
            // than this object.
            if (param.fStyle == _value) return;
            param.fStyle = _value;
            param.Touch();
        }

        protected void setSymbol(DRAROVEL_SymbolAbstract _value)
        {
            var param = prepareParams() as DRAROVEL_ParamsMarker;

            // Reference comparison: assigning the same symbol object does nothing, and a different
            // symbol object is stored.
            if (param.fSymbol == _value) return;
            param.fSymbol = _value;
            param.Touch();
        }

        protected void setSymbolRotate(double _value)
        {
            var param = prepareParams() as DRAROVEL_ParamsMarker;

            // Exact double equality; any different value, even a tiny one, is stored and touched.
            if (param.fSymbolRotate == _value) return;
            param.fSymbolRotate = _value;
            param.Touch();
        }

        /// <summary>
        /// The stored angle and the rotation field expression both go to GetParamRotate, which
        /// produces the value the property reports.
        /// </summary>
        protected double getSymbolRotate()
        {
            return GetParamRotate( fSymbolRotate, fSymbolRotateEx ) ;
        }

        protected void setSize(int _value)
        {
            var param = prepareParams() as DRAROVEL_ParamsMarker;

            // No range check is made here, although the Size summary speaks of 1 to 255.
            if (param.fSize == _value) return;
            param.fSize = _value;
            param.Touch();
        }

        /// <summary>
        /// Like getSymbolRotate, the stored size and the size field expression both go to
        /// GetParamSize.
        /// </summary>
        protected int getSize()
        {
          return GetParamSize( fSize, fSizeEx ) ;
        }

        #endregion //Property Access methods

        #region Style
        #region MetaDescription
#pragma warning disable 1591
        [DRAROVEL_MetadataCategory( "Marker" )]
        [DRAROVEL_MetadataDisplayName( "Style", "Marker style" )]
        #endregion
        /// <summary>
        ///   Style;
        ///   Default: None.
        /// </summary>
        /// <example>
        /// <code>
        /// ParamsSection.Add("Params.MarkerStyle = Hexagon");
        /// </code>
        /// </example>
        public DRAROVEL_MarkerStyle Style
        {
            get
            {
                // Style is read from this object's field, while writes go through prepareParams.
                return fStyle;
            }
            set
            {
                // Routed through setStyle, so a shape-level marker may redirect the change to the
                // section copy.
                setStyle( value ) ;
            }
        }
        #endregion //Style

        #region Symbol
        #region MetaDescription
#pragma warning disable 1591
        [DRAROVEL_MetadataCategory( "Marker" )]
        [DRAROVEL_MetadataDisplayName( "Symbol", "Marker Symbol" )]
        #endregion
        /// <summary>
        ///   Symbol;
        ///   Default: None.
        /// </summary>
        /// <example>
        /// <code>
        /// int iFont = GIS_FontStyleBold;
        /// ((DRAROVEL_SymbolFont)
        ///    layer.Params.Marker.Symbol
        /// ).Name = GIS_FontWingDings;
        /// ((DRAROVEL_SymbolFont)
        ///    layer.Params.Marker.Symbol
        /// ).Style = iFont;
        /// ((DRAROVEL_SymbolFont)
        ///    layer.Params.Marker.Symbol
        /// ).CharCode = 0xF085;
        ///
        /// layer.Params.Marker.Size = 40;
        /// layer.Params.Marker.Color =
        /// DRAROVEL_Utils.GIS_RGB_RED;
        /// layer.Params.Marker.OutlineColor = layer.Params.Marker.Color;
        /// layer.Params.Marker.SymbolRotate = 65;
        /// layer.Params.Marker.Style = DRAROVEL_MarkerStyle.NONE;
        /// layer.Params.Labels.Value = "say{T_STRING}";
        /// layer.Params.Area.Color =
        /// DRAROVEL_Utils.GIS_COLOR_WHITE;
        /// layer.Params.Area.Color.Alpha = 64;
        /// </code>
        /// </example>
        public DRAROVEL_SymbolAbstract Symbol
        {
            get
            {
                // Returns the stored reference itself, so changes made through it, as in the
                // example, act on the shared symbol object.
                return fSymbol;
            }
            set
            {
                // The new symbol reference is stored only if it differs from the current one.
                setSymbol( value );
            }
        }
        #endregion //Symbol

        #region SymbolRotate
        #region MetaDescription
#pragma warning disable 1591
        [DRAROVEL_MetadataCategory( "Marker" )]
        [DRAROVEL_MetadataDisplayName("Symbol Rotation Angle", "Symbol rotation angle")]
#pragma warning restore 1591
        #endregion
        /// <summary>
        ///   Symbol's rotation angle;
        ///   Default: 0.0.
        /// </summary>
        public double SymbolRotate
        {
            get
            {
                // Not a plain field read: the result comes from GetParamRotate, which also gets
                // the rotation field expression.
                return getSymbolRotate() ;
            }
            set
            {
                // Writes the fixed angle only; the field expression in SymbolRotateEx is left
                // untouched.
                setSymbolRotate(value);
            }
        }
        #endregion //SymbolRotate

		#region SymbolRotateEx
        #region MetaDescription
#pragma warning disable 1591
        [DRAROVEL_MetadataCategory( "Marker" )]
        [DRAROVEL_MetadataDisplayName("Symbol Rotation Angle", "Symbol rotation angle")]
#pragma warning restore 1591
        #endregion
        /// <summary>
        ///   Refering field for a symbol rotation angle.
        /// </summary>
        /// <remarks>
        ///   Engine will fill this parameter internaly;
        ///   Accesible in read-only mode.
        /// </remarks>
        public DRAROVEL_ParamsField SymbolRotateEx
        {
            get
            {
                // The getter exposes the owned expression object; callers change it in place
                // because there is no setter.
                return fSymbolRotateEx;
            }
        }
		#endregion //SymbolRotateEx

        #region Size
        #region MetaDescription
#pragma warning disable 1591
        [DRAROVEL_MetadataCategory( "Marker" )]
        [DRAROVEL_MetadataDisplayName( "Size", "Marker size" )]
#pragma warning restore 1591
        #endregion
        /// <summary>
        ///   Code marker size (from 1 to 255);
        ///   Default: 1.
        /// </summary>
        public int Size
        {
            get
            {
                // The result comes from GetParamSize, which also gets the size field expression,
                // not just fSize.
                return getSize() ;
            }
            set
            {
                // Writes only the fixed size; SizeEx is left as it is.
                setSize( value ) ;
            }
        }
        #endregion //Size

		#region SizeEx
        #region MetaDescription
#pragma warning disable 1591
        [DRAROVEL_MetadataCategory( "Marker" )]
        [DRAROVEL_MetadataDisplayName( "Size", "Marker size" )]
#pragma warning restore 1591
        #endregion
        /// <summary>
        ///   Refering field for a marker size.
        /// </summary>
        /// <remarks>
        ///   Engine will fill this parameter internaly;
        ///   Accesible in read-only mode.
        /// </remarks>
        public DRAROVEL_ParamsField SizeEx
        {
            get
            {
                // Returns the owned expression object, which the ini methods read into and write
                // from directly.
                return fSizeEx;
            }
        }
		#endregion //SizeEx
        #endregion //Properties

        #region Overrides

        ///<inheritdoc/>
        public override void Assign( LorlaRel.RTL.TPersistent _source )
        {
            // Assignment is redirected like a setter, so a shape-level marker fills its section
            // copy rather than itself.
            var param = prepareParams() as DRAROVEL_ParamsMarker;

            param.assignInternal( _source );

        }
        
        ///<inheritdoc/>
        public override void LoadFromIni(DRAROVEL_Ini _ini)
        {

            // All ini reads share the global GisSyncRoot lock and iniCtx, so two loads cannot mix
            // their registrations.
            lock (__Global.GisSyncRoot)
            {
                // Each Add pairs a key with a reader holding a setter and the current value. Field
                // entries instead get the ini and the field expression object, which they use for
                // both arguments.
                __Global.prepareIniContext();
                try
                {
                    __Global.iniCtx.Add( "Marker.Style",
                            new T_readMarker(
                               setStyle,
                               Style
                              ));
                    // Like the other setter-based readers, this one writes through setSize, so
                    // loaded values follow the same prepareParams and Touch path as code
                    // assignments.
                    __Global.iniCtx.Add( "Marker.Size",
                            new T_readInteger(
                               setSize,
                               Size
                              ));
                    __Global.iniCtx.Add( "Marker.SizeField",
                           new T_readField( _ini,
                               SizeEx,
                               SizeEx
                              ));
                    __Global.iniCtx.Add( "Marker.Color",
                            new T_readColor(
                               setColor,
                               Color
                              ));
                    __Global.iniCtx.Add( "Marker.ColorField",
                           new T_readField( _ini,
                               ColorEx,
                               ColorEx
                              ));
                    // The bitmap entry takes its current value from RestoreBitmap() rather than
                    // from a property.
                    __Global.iniCtx.Add( "Marker.Bitmap",
                            new T_readBitmapSafe(
                               setBitmapSafe,
                               RestoreBitmap()
                              ));
                    __Global.iniCtx.Add( "Marker.Pattern",
                            new T_readPattern(
                               setPattern,
                               Pattern
                              ));
                    __Global.iniCtx.Add( "Marker.Symbol",
                            new T_readSymbol(
                               setSymbol,
                               Symbol
                              ));
                    __Global.iniCtx.Add( "Marker.SymbolRotate",
                            new T_readFloat(
                               setSymbolRotate,
                               SymbolRotate
                              ));
                    __Global.iniCtx.Add( "Marker.SymbolRotateField",
                           new T_readField( _ini,
                               SymbolRotateEx,
                               SymbolRotateEx
                              ));
                    __Global.iniCtx.Add( "Marker.OutlineStyle",
                         new T_readPen(
                            setOutlineStyle,
                            OutlineStyle
                           ));
                    __Global.iniCtx.Add( "Marker.OutlineSize",
                            new T_readInteger(
                               setOutlineWidth,
                               OutlineWidth
                              ));
                    __Global.iniCtx.Add( "Marker.OutlineSizeField",
                           new T_readField( _ini,
                               OutlineWidthEx,
                               OutlineWidthEx
                              ));
                    __Global.iniCtx.Add( "Marker.OutlineColor",
                            new T_readColor(
                               setOutlineColor,
                               OutlineColor
                              ));
                    __Global.iniCtx.Add( "Marker.OutlineColorField",
                           new T_readField( _ini,
                               OutlineColorEx,
                               OutlineColorEx
                              ));
                    __Global.iniCtx.Add( "Marker.OutlineBitmap",
                            new T_readBitmapSafe(
                               setOutlineBitmapSafe,
                               RestoreOutlineBitmap()
                              ));
                    __Global.iniCtx.Add( "Marker.OutlinePattern",
                            new T_readPattern(
                               setOutlinePattern,
                               OutlinePattern
                              ));
                    // SmartSize and ShowLegend share the scheme; SmartSizeField is read as a plain
                    // string, not as a field expression.
                    __Global.iniCtx.Add("Marker.SmartSize",
                            new T_readInteger(
                            setSmartSize,
                            SmartSize
                            ));
                    __Global.iniCtx.Add("Marker.SmartSizeField",
                            new T_readString(
                            setSmartSizeField,
                            SmartSizeField
                            ));
                    __Global.iniCtx.Add("Marker.ShowLegend",
                            new T_readBoolean(
                            setShowLegend,
                            ShowLegend
                            ));
                }
                finally
                {
                    // Runs in finally, so the context is completed with the ini even if an Add
                    // throws.
                    __Global.finalizeIniContext( _ini );
                }
            }
        }

        ///<inheritdoc/>
        public override void SaveToIni(DRAROVEL_Ini _ini)
        {
            // Writes each key with its current value next to a baseline value.
            lock (__Global.GisSyncRoot)
            {
                DRAROVEL_ParamsMarker src;
                // For the root section's own marker the baseline is a fresh default instance; for
                // any other marker it is the root's marker, so each key is written against what
                // the root holds.
                if (((GetRoot() as DRAROVEL_ParamsSectionVector).Marker == this))
                    src = new DRAROVEL_ParamsMarker();
                else
                    src = (GetRoot() as DRAROVEL_ParamsSectionVector).Marker;

                try
                {
                    // Each writer receives the current value and the baseline. Example: a shape
                    // marker with Size 10 under a root marker of Size 10 passes 10 and 10 for
                    // "Marker.Size".
                    _ini.WriteMarker( "Marker.Style", Style, src.Style); // marker code
                    _ini.WriteInteger( "Marker.Size", Size, src.Size);
                    // Field expressions write themselves, given their key and the baseline's
                    // expression.
                    SizeEx.WriteToIni( _ini, "Marker.SizeField", src.SizeEx);
                    _ini.WriteColor( "Marker.Color", Color, src.Color);
                    ColorEx.WriteToIni( _ini, "Marker.ColorField", src.ColorEx);
                    // Bitmaps for both sides come from RestoreBitmap(), matching the value used
                    // when loading.
                    _ini.WriteBitmap( "Marker.Bitmap", RestoreBitmap(), src.RestoreBitmap());
                    _ini.WritePattern( "Marker.Pattern", Pattern, src.Pattern);
                    _ini.WriteSymbol( "Marker.Symbol", Symbol, src.Symbol);
                    _ini.WriteFloat( "Marker.SymbolRotate", SymbolRotate, src.SymbolRotate);
                    SymbolRotateEx.WriteToIni( _ini, "Marker.SymbolRotateField", src.SymbolRotateEx);
                    _ini.WritePen( "Marker.OutlineStyle", OutlineStyle, src.OutlineStyle);
                    _ini.WriteInteger( "Marker.OutlineSize", OutlineWidth, src.OutlineWidth);
                    OutlineWidthEx.WriteToIni( _ini, "Marker.OutlineSizeField", src.OutlineWidthEx);
                    _ini.WriteColor( "Marker.OutlineColor", OutlineColor, src.OutlineColor);
                    OutlineColorEx.WriteToIni( _ini, "Marker.OutlineColorField", src.OutlineColorEx);
                    _ini.WriteBitmap( "Marker.OutlineBitmap", RestoreOutlineBitmap(), src.RestoreOutlineBitmap());
                    _ini.WritePattern( "Marker.OutlinePattern", OutlinePattern, src.OutlinePattern);
                    _ini.WriteInteger( "Marker.SmartSize", SmartSize, src.SmartSize );
                    _ini.WriteString("Marker.SmartSizeField", SmartSizeField, src.SmartSizeField);
                    _ini.WriteBoolean( "Marker.ShowLegend", ShowLegend, src.ShowLegend );
                }
                finally
                {
                    // The same test as when choosing src, so only the default instance made here
                    // is freed and the root's marker is kept.
                    if ((GetRoot() as DRAROVEL_ParamsSectionVector).Marker == this) {
                        object obj = src;
                        __Global.FreeObject( ref obj );
                    }
                }
            }
        }

        ///<inheritdoc/>
        public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
        {
            // Returns the shared MetaClass singleton, so every marker reports the same object.
            return DRAROVEL_ParamsMarker.MetaClass.fInstance;
        }

        #region MetaClass
        /// <summary>
        ///   Meta class.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public new class MetaClass : DRAROVEL_ParamsFeature.MetaClass
        {
            /// <summary>
            /// Created once when the MetaClass type is initialised; Instance and GetMetaClass both
            /// return it.
            /// </summary>
            internal static new readonly
             MetaClass fInstance = new DRAROVEL_ParamsMarker.MetaClass() ;

            /// <summary>
            ///   Return singelton instance.
            /// </summary>
            public static new DRAROVEL_ParamsMarker.MetaClass Instance { get { return fInstance ; } }

            /// <summary>
            ///   Return actual type.
            /// </summary>
            public override System.Type ActualType
             {
              get
               {
                  // Reports the marker class itself, not the inherited feature type.
                  return typeof(DRAROVEL_ParamsMarker);
               }
             }

            /// <summary>
            ///   Create new instance..
            /// </summary>
            /// <returns>
            ///   New instance of TObject.
            /// </returns>
            public override object @new()
             {
              // Creates a marker with the constructor defaults: size 1, rotation 0.0 and new field
              // expressions.
              return new DRAROVEL_ParamsMarker() ;
             }
           }
        #endregion

        #endregion
    }
}
