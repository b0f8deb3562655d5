/*
 * Holds the pen settings for drawing a line feature (style, width, symbol, symbol gap and
 * rotation, outline style text) on top of the inherited feature settings, and reads and writes
 * them through an ini object. Every setter first calls prepareParams, which picks the object that
 * actually receives the write: this object, or a lazily created per-shape copy held by the parent
 * section. A write of an unchanged value is skipped; a real change is stored and followed by Touch
 * on the receiving object. Width and symbol rotation are read through helpers that combine the
 * plain value with an owned field expression. Those two field objects are created in the
 * constructor and freed in doDestroy.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;

        /// <summary>
        /// Class defining line parameters.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public class DRAROVEL_ParamsLine : DRAROVEL_ParamsFeature
        {
            /// <summary>
            /// Pen style returned as-is by Style; written only through setStyle, assignInternal or
            /// loading.
            /// </summary>
            private DRAROVEL_PenStyle FStyle ;
            /// <summary>
            /// Symbol repeated along the line; assigned by reference, and nothing in doDestroy
            /// frees it.
            /// </summary>
            private DRAROVEL_SymbolAbstract FSymbol ;
            /// <summary>
            /// Plain line width; Width reads it together with FWidthEx through GetParamSize rather
            /// than returning it directly.
            /// </summary>
            private int FWidth ;
            /// <summary>
            /// Field expression paired with FWidth; owned by this object and freed in doDestroy.
            /// </summary>
            private DRAROVEL_ParamsField FWidthEx ;
            /// <summary>
            /// Gap between repeated symbols, stored and returned unchanged.
            /// </summary>
            private int FSymbolGap ;
            /// <summary>
            /// Plain symbol angle; SymbolRotate reads it together with FSymbolRotateEx through
            /// GetParamRotate.
            /// </summary>
            private double FSymbolRotate ;
            /// <summary>
            /// Field expression paired with FSymbolRotate; owned by this object and freed in
            /// doDestroy.
            /// </summary>
            private DRAROVEL_ParamsField FSymbolRotateEx ;
            /// <summary>
            /// Outline style text. Unlike the other settings, it is neither registered in
            /// LoadFromIni nor written by SaveToIni.
            /// </summary>
            private string FOutlineStyleEx ;

            /// <summary>
            /// Builds the line parameters; the field expressions are owned by this object.
            /// </summary>
            public DRAROVEL_ParamsLine() : base()
            {
                // Both field objects get this instance as their owner; they stay allocated until
                // doDestroy releases them.
                FWidthEx        = new DRAROVEL_ParamsField( this ) ;
                FSymbolRotateEx = new DRAROVEL_ParamsField( this ) ;
            }

            /// <summary>
            /// Property Style setter.
            /// </summary>
            /// <param name="_value">
            /// property value
            /// </param>
            protected void setStyle( DRAROVEL_PenStyle  _value )
            {
                // The target may be a per-shape copy rather than this object, so both the
                // comparison and the write below go to params_, not to this.
                var params_ = prepareParams() as DRAROVEL_ParamsLine;

                // An unchanged value returns early, so Touch runs only on a real change.
                if( params_.FStyle == _value )
                 return ;

                params_.FStyle = _value;

                // Touch runs on the object that was changed, which is the shape copy when one was
                // chosen.
                params_.Touch();
            }

            /// <summary>
            /// Property Symbol setter.
            /// </summary>
            /// <param name="_value">
            /// property value
            /// </param>
            protected void setSymbol( DRAROVEL_SymbolAbstract  _value )
            {
                // Same copy-on-write pattern as setStyle; symbols are compared by reference, so an
                // equal but distinct symbol object still counts as a change.
                var params_ = prepareParams() as DRAROVEL_ParamsLine;

                if( params_.FSymbol == _value )
                 return ;

                params_.FSymbol = _value;

                params_.Touch();
            }

            /// <summary>
            /// Property Width setter.
            /// </summary>
            /// <param name="_value">
            /// property value
            /// </param>
            protected void setWidth( int   _value )
            {
                // Stores only the plain width; FWidthEx is left untouched, so the value later read
                // back through Width may differ from the value written.
                var params_ = prepareParams() as DRAROVEL_ParamsLine;

                if( params_.FWidth == _value )
                 return ;

                params_.FWidth = _value;

                params_.Touch();
            }

            /// <summary>
            /// Property Width getter.
            /// </summary>
            /// <returns>
            /// property value
            /// </returns>
            protected int getWidth(  )
            {
                // The result comes from GetParamSize given both the fixed width and its field
                // expression. Because it reads this object's fields, a value written into a shape
                // copy does not show up here.
                return GetParamSize( FWidth , FWidthEx );
            }

            /// <summary>
            /// Property SymbolGap setter.
            /// </summary>
            /// <param name="_value">
            /// property value
            /// </param>
            protected void setSymbolGap( int   _value )
            {
                // Same copy-on-write pattern as setStyle, applied to the symbol gap.
                var params_ = prepareParams() as DRAROVEL_ParamsLine;

                if( params_.FSymbolGap == _value )
                 return ;

                params_.FSymbolGap = _value;

                params_.Touch();
            }

            /// <summary>
            /// Property SymbolRotate setter.
            /// </summary>
            /// <param name="_value">
            /// property value
            /// </param>
            protected void setSymbolRotate( double   _value )
            {
                // Compares doubles with ==, so any difference, however small, counts as a change
                // and triggers Touch.
                var params_ = prepareParams() as DRAROVEL_ParamsLine;

                if( params_.FSymbolRotate == _value )
                 return ;

                params_.FSymbolRotate = _value;

                params_.Touch();
            }

            /// <summary>
            /// Property SymbolRotate getter.
            /// </summary>
            /// <returns>
            /// property value
            /// </returns>
            protected double getSymbolRotate(  )
            {
                // Combines the plain angle with its field expression through GetParamRotate and
                // reads this object, not any shape copy.
                return GetParamRotate( FSymbolRotate , FSymbolRotateEx );
            }

            /// <summary>
            /// Property OutlineStyleEx setter.
            /// </summary>
            /// <param name="_value">
            /// property value
            /// </param>
            protected void setOutlineStyleEx( string  _value )
            {
                // Strings compare by value here, so assigning equal text does not call Touch; null
                // and empty are treated as different values.
                var params_ = prepareParams() as DRAROVEL_ParamsLine;

                if( params_.FOutlineStyleEx == _value )
                 return ;

                params_.FOutlineStyleEx = _value;

                params_.Touch();
            }


            // @see DRAROVEL_ParamsAbstract.prepareParams
            internal override DRAROVEL_ParamsVector prepareParams()
            {
                DRAROVEL_ParamsVector result ;
                DRAROVEL_ParamsSectionVector vparams;

                // A copy is used only when the parent is a vector section with a shape set. With
                // no parent, or a parent without a shape, writes go straight to this object.
                if( Parent != null &&
                    (Parent as DRAROVEL_ParamsSectionVector).FShape != null  )
                {
                    // Section parameters for the shape, as returned by prepareParamsVector; their
                    // FLine slot caches this object's shape copy.
                    vparams = prepareParamsVector();

                    // create own data in shape parameters
                    if( vparams.FLine == null )
                     {
                        // First write for this shape: the current values are cloned through
                        // CreateCopy, so the shape starts from the shared settings instead of
                        // defaults.
                        result = CreateCopy() as DRAROVEL_ParamsLine;
                        // Reparents the copy to the shape section, so later calls on the copy
                        // resolve relative to that section.
                        result.Parent = vparams;
                        // Caches the copy, so every later setter for the same shape reuses it
                        // instead of cloning again.
                        vparams.FLine = result as DRAROVEL_ParamsLine;
                    }
                    else
                     result = vparams.FLine;
                }
                else
                 result = this;

                // Returns this object, a newly created copy, or a previously cached copy.
                return result;
            }

            /// <summary>
            /// Assing one object to another.
            /// </summary>
            /// <param name="_source">
            /// source object
            /// </param>
            internal override void assignInternal( LorlaRel.RTL.TPersistent _source )
            {

                // Returns without copying anything when the global switch call with this method's
                // number returns true.
                if(__Global.ObdatecMethodSwitch(676))return ;

                        LorlaRel.RTL.TPersistent src ;
                        // A null source is replaced by a fresh default instance, so assigning null
                        // resets every setting to its defaults. The finally block frees that
                        // temporary.
                        if( _source == null ) {
                           src = new DRAROVEL_ParamsLine () ;
                        } else
                           src =  _source ;


                        try {


                        // Line-specific values are copied only from another line parameters
                        // object; any other source still reaches the base class below.
                        if( src is DRAROVEL_ParamsLine ) {

                            FStyle = ( src as DRAROVEL_ParamsLine ).Style ;
                            // Reading through the Width and SymbolRotate properties copies the
                            // combined results of GetParamSize and GetParamRotate, not the raw
                            // stored fields.
                            FWidth = ( src as DRAROVEL_ParamsLine ).Width ;
                            // The field expressions are copied into this object's own field
                            // instances, so ownership stays here and doDestroy frees only its own
                            // objects.
                            FWidthEx.Assign( (src as DRAROVEL_ParamsLine).WidthEx ) ;
                            FSymbol = ( src as DRAROVEL_ParamsLine ).Symbol ;
                            FSymbolGap = ( src as DRAROVEL_ParamsLine ).SymbolGap ;
                            FSymbolRotate = ( src as DRAROVEL_ParamsLine ).SymbolRotate ;
                            FSymbolRotateEx.Assign( (src as DRAROVEL_ParamsLine).SymbolRotateEx ) ;
                            FOutlineStyleEx = ( src as DRAROVEL_ParamsLine ).OutlineStyleEx ;
                        }

                        // The base class copies the inherited settings (color, outline, pattern
                        // and so on) after the line settings, whether or not the source is a line.
                        base.assignInternal(src) ;

                        } finally {
                        // Only the temporary built for a null source is freed; a caller-supplied
                        // source is left to its owner.
                        if( src != _source )
                           { object toFree = src ; __Global.FreeObject( ref toFree ) ; src = ( LorlaRel.RTL.TPersistent  )(toFree) ; }
                        }

                        }

            /// <summary>
            /// Destroy an instance. Must be called explicite by
            /// every class implementing this interface.
            /// </summary>
            protected override void doDestroy(  )
            {
                {object toFree = FColorEx ; __Global.FreeObject( ref toFree ); FColorEx = toFree as DRAROVEL_ParamsField;}
                {object toFree = FWidthEx ; __Global.FreeObject( ref toFree ); FWidthEx = toFree as DRAROVEL_ParamsField;}
                {object toFree = FSymbolRotateEx ; __Global.FreeObject( ref toFree ); FSymbolRotateEx = toFree as DRAROVEL_ParamsField;}
                {object toFree = FOutlineColorEx ; __Global.FreeObject( ref toFree ); FOutlineColorEx = toFree as DRAROVEL_ParamsField;}

                // The base cleanup runs after this class's four field objects are released.
                base.doDestroy();
            }

            /// <summary>
            /// Assing one object to another.
            /// </summary>
            /// <param name="_source">
            /// source object
            /// </param>
            public override void Assign( LorlaRel.RTL.TPersistent  _source )
            {
                // Routing through prepareParams means that assigning onto shared settings of a
                // shaped section fills the shape's own copy and leaves this object unchanged.
                var params_ = prepareParams();

                params_.assignInternal( _source );
            }

            /// <summary>
            /// Read all parameters from the IIni object.
            /// </summary>
            /// <param name="_ini">
                ///   ini file
            /// </param>
            public override void LoadFromIni( DRAROVEL_Ini  _ini )
            {
                // Returns without loading when the global switch call with this method's number
                // returns true.
                if(__Global.ObdatecMethodSwitch(684))return ;

                            // Loading is two-phase: keys are registered in the global ini context
                            // here, and finalizeIniContext then receives the ini object.
                            __Global.prepareIniContext();

                            try {

                            // Each plain entry pairs a reader with a setter delegate and the
                            // current value, so loaded values pass through the setters and their
                            // copy-and-Touch logic.
                            __Global.iniCtx.Add( "Style",
                                            new T_readPen  ( new T_setPen  ( setStyle   ), Style    )
                                          ) ;
                            __Global.iniCtx.Add( "Width",
                                            new T_readInteger  ( new T_setInteger  ( setWidth   ), Width    )
                                          ) ;
                            // Field-expression entries are given the ini object and the field
                            // instance itself rather than a setter, so those fields are filled in
                            // place.
                            __Global.iniCtx.Add( "WidthEx",
                                            new T_readField  ( _ini, WidthEx,  WidthEx    )
                                          ) ;
                            __Global.iniCtx.Add( "Color",
                                            new T_readColor  ( new T_setColor  ( setColor ), Color    )
                                          ) ;
                            __Global.iniCtx.Add( "ColorEx",
                                            new T_readField  ( _ini, ColorEx,  ColorEx    )
                                          ) ;
                            // Bitmaps are registered with the result of RestoreBitmap() and a safe
                            // setter instead of a plain property value.
                            __Global.iniCtx.Add( "Bitmap",
                                            new T_readBitmapSafe  ( new T_setBitmapSafe  ( setBitmapSafe ), RestoreBitmap()    )
                                          ) ;
                            __Global.iniCtx.Add( "Pattern",
                                            new T_readPattern  ( new T_setPattern  ( setPattern ), Pattern    )
                                          ) ;
                            __Global.iniCtx.Add( "Symbol",
                                            new T_readSymbol  ( new T_setSymbol  ( setSymbol   ), Symbol    )
                                          ) ;
                            __Global.iniCtx.Add( "SymbolGap",
                                            new T_readInteger  ( new T_setInteger  ( setSymbolGap   ), SymbolGap    )
                                          ) ;
                            __Global.iniCtx.Add( "SymbolRotate",
                                            new T_readFloat  ( new T_setFloat  ( setSymbolRotate   ), SymbolRotate    )
                                          ) ;
                            __Global.iniCtx.Add( "SymbolRotateEx",
                                            new T_readField  ( _ini, SymbolRotateEx,  SymbolRotateEx    )
                                          ) ;
                            __Global.iniCtx.Add( "OutlineStyle",
                                            new T_readPen  ( new T_setPen  ( setOutlineStyle ), OutlineStyle    )
                                          ) ;
                            __Global.iniCtx.Add( "OutlineWidth",
                                            new T_readInteger  ( new T_setInteger  ( setOutlineWidth ), OutlineWidth    )
                                          ) ;
                            __Global.iniCtx.Add( "OutlineWidthEx",
                                            new T_readField  ( _ini, OutlineWidthEx,  OutlineWidthEx    )
                                          ) ;
                            __Global.iniCtx.Add( "OutlineColor",
                                            new T_readColor  ( new T_setColor  ( setOutlineColor ), OutlineColor    )
                                          ) ;
                            __Global.iniCtx.Add( "OutlineColorEx",
                                            new T_readField  ( _ini, OutlineColorEx,  OutlineColorEx    )
                                          ) ;
                            __Global.iniCtx.Add( "OutlineBitmap",
                                            new T_readBitmapSafe  ( new T_setBitmapSafe  ( setOutlineBitmapSafe ), RestoreOutlineBitmap()    )
                                          ) ;
                            __Global.iniCtx.Add( "OutlinePattern",
                                            new T_readPattern  ( new T_setPattern  ( setOutlinePattern ), OutlinePattern    )
                                          ) ;
                            __Global.iniCtx.Add( "SmartSize",
                                            new T_readInteger  ( new T_setInteger  ( setSmartSize   ), SmartSize    )
                                          ) ;
                            __Global.iniCtx.Add( "SmartSizeField",
                                            new T_readString  ( new T_setString  ( setSmartSizeField   ), SmartSizeField    )
                                          ) ;
                            __Global.iniCtx.Add( "ShowLegend",
                                            new T_readBoolean  ( new T_setBoolean  ( setShowLegend   ), ShowLegend    )
                                          ) ;

                            } finally {
                            // Placed in finally, so the context is finalized with the ini object
                            // even if a registration throws.
                            __Global.finalizeIniContext(_ini);
                            }
                            }

            /// <summary>
            /// Write all parameters to the IIni object.
            /// </summary>
            /// <param name="_ini">
                ///   ini file
            /// </param>
            public override void SaveToIni( DRAROVEL_Ini  _ini )
            {
                // Returns without saving when the global switch call with this method's number
                // returns true.
                if(__Global.ObdatecMethodSwitch(688))return ;

                            DRAROVEL_ParamsLine dummy ;
                            // When this object is the root section's own Line, a fresh default
                            // instance serves as the comparison reference; otherwise the root's
                            // Line does.
                            if( (GetRoot() as DRAROVEL_ParamsSectionVector).Line == this ) {
                                dummy = new DRAROVEL_ParamsLine() ;
                            } else {
                                // A borrowed reference owned by the root, so the finally block
                                // must not free it.
                                dummy = (GetRoot() as DRAROVEL_ParamsSectionVector).Line ;
                            }

                            try {

                            // Each write passes the current value together with the matching value
                            // from dummy. The 21 keys match, in the same order, those registered
                            // in LoadFromIni.
                            _ini.WritePen ( "Style", Style, dummy.Style );
                            _ini.WriteInteger ( "Width", Width, dummy.Width );
                            // Field expressions write themselves, using the reference object's
                            // matching field for comparison.
                            WidthEx.WriteToIni( _ini, "WidthEx", dummy.WidthEx  );
                            _ini.WriteColor ( "Color", Color, dummy.Color );
                            ColorEx.WriteToIni( _ini, "ColorEx", dummy.ColorEx  );
                            // Bitmaps on both sides are obtained through RestoreBitmap() rather
                            // than a property.
                            _ini.WriteBitmap ( "Bitmap", RestoreBitmap(), dummy.RestoreBitmap() );
                            _ini.WritePattern ( "Pattern", Pattern, dummy.Pattern );
                            _ini.WriteSymbol ( "Symbol", Symbol, dummy.Symbol );
                            _ini.WriteInteger ( "SymbolGap", SymbolGap, dummy.SymbolGap );
                            _ini.WriteFloat ( "SymbolRotate", SymbolRotate, dummy.SymbolRotate );
                            SymbolRotateEx.WriteToIni( _ini, "SymbolRotateEx", dummy.SymbolRotateEx  );
                            _ini.WritePen ( "OutlineStyle", OutlineStyle, dummy.OutlineStyle );
                            _ini.WriteInteger ( "OutlineWidth", OutlineWidth, dummy.OutlineWidth );
                            OutlineWidthEx.WriteToIni( _ini, "OutlineWidthEx", dummy.OutlineWidthEx  );
                            _ini.WriteColor ( "OutlineColor", OutlineColor, dummy.OutlineColor );
                            OutlineColorEx.WriteToIni( _ini, "OutlineColorEx", dummy.OutlineColorEx  );
                            _ini.WriteBitmap ( "OutlineBitmap", RestoreOutlineBitmap(), dummy.RestoreOutlineBitmap() );
                            _ini.WritePattern ( "OutlinePattern", OutlinePattern, dummy.OutlinePattern );
                            _ini.WriteInteger ( "SmartSize", SmartSize, dummy.SmartSize );
                            _ini.WriteString ( "SmartSizeField", SmartSizeField, dummy.SmartSizeField );
                            _ini.WriteBoolean ( "ShowLegend", ShowLegend, dummy.ShowLegend );

                            } finally {
                            // Repeats the root test, so only the fresh default instance created
                            // above is freed, never the root's Line.
                            if( (GetRoot() as DRAROVEL_ParamsSectionVector).Line == this )
                               { object toFree = dummy ; __Global.FreeObject( ref toFree ) ; dummy = ( DRAROVEL_ParamsLine  )(toFree) ; }
                            }
                            }

            /// <summary>
            /// Line pen style;
            /// </summary>
                public DRAROVEL_PenStyle Style {
                    get {
                        // Returns the stored style from this object, even when setters have
                        // written to a shape copy.
                        return FStyle ;
                    }
                    set {
                        // Goes through setStyle, so the value may land in a shape copy rather than
                        // here.
                        setStyle( value ) ;
                    }
                }

            /// <summary>
            /// Line texture symbol.
            /// </summary>
                public DRAROVEL_SymbolAbstract Symbol {
                    get {
                        return FSymbol ;
                    }
                    set {
                        setSymbol( value ) ;
                    }
                }

            /// <summary>
            /// Gap between symbols along the line.
            /// </summary>
                public int SymbolGap {
                    get {
                        return FSymbolGap ;
                    }
                    set {
                        setSymbolGap( value ) ;
                    }
                }

            /// <summary>
            /// Rotate angle for every symbol along the line.
            /// </summary>
                public double SymbolRotate {
                    get {
                        // Returns the combined result of GetParamRotate, not just the stored
                        // angle.
                        return getSymbolRotate();
                    }
                    set {
                        setSymbolRotate( value ) ;
                    }
                }

            /// <summary>
            /// Rotate angle parameters.
            /// </summary>
                public DRAROVEL_ParamsField SymbolRotateEx
                {
                get {
                    // Exposes the owned instance itself; callers change it in place rather than
                    // replacing it.
                    return FSymbolRotateEx ;
                }
            }

            /// <summary>
            /// Outline pen style; none is used if for Outline*W;
            /// </summary>
                public String OutlineStyleEx {
                    get {
                        return FOutlineStyleEx ;
                    }
                    set {
                        setOutlineStyleEx( value ) ;
                    }
                }

            /// <summary>
            /// Width of the line.
            /// </summary>
                public int Width {
                    get {
                        // Returns the combined result of GetParamSize, so it can differ from the
                        // last value passed to the setter.
                        return getWidth();
                    }
                    set {
                        setWidth( value ) ;
                    }
                }

            /// <summary>
            /// Width of the line.
            /// </summary>
                public DRAROVEL_ParamsField WidthEx
                {
                get {
                    return FWidthEx ;
                }
            }

            /// <inheritdoc />
            public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
            {
                // Always returns the single shared meta instance for this class.
                return DRAROVEL_ParamsLine.MetaClass.Instance;
            }

            /// <inheritdoc />
            [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
            new public class MetaClass : DRAROVEL_ParamsFeature.MetaClass
            {
                /// <summary>Singleton instance.</summary>
                internal new static readonly MetaClass fInstance = new MetaClass ( );

                /// <summary>
                /// Instance of the class represented by this type.
                /// </summary>
                public static new MetaClass Instance
                {
                    // The instance is created once during static initialization of the meta class
                    // and reused by every caller.
                    get { return fInstance; }
                }

                /// <inheritdoc />
                public override Type ActualType
                {
                    // Reports the line parameters class as the type this meta class describes.
                    get { return typeof( DRAROVEL_ParamsLine ); }
                }

                #pragma warning disable 1591

                public MetaClass(
                ) : base(
                ) {
                }

                /// <summary>
                /// Factory entry point: builds a default line parameters object with fresh owned
                /// field expressions.
                /// </summary>
                public override object @new() {
                    return new DRAROVEL_ParamsLine();

                } // !new
                #pragma warning restore 1591
            }
        }
}
