/*
 * Holds parameters for area features, adding symbol, symbol size, gap and rotation values and
 * outline-symbol values to those inherited from DRAROVEL_ParamsFeature. Every setter first asks
 * prepareParams which object to write to. When the parent section has a shape, the target is a
 * copy kept in that section's FArea and created on the first write; otherwise the target is this
 * object. A real change then calls Touch, and Assign uses the same redirection before
 * assignInternal copies the fields. LoadFromIni registers one keyed reader per setting in the
 * shared ini context, and SaveToIni writes each setting next to a default taken from the root
 * section's Area, or from a fresh instance when this object is that Area.
 */
namespace LorlaRel.NDK
{
    using System;

    using LorlaRel.RTL;

    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_ParamsArea : DRAROVEL_ParamsFeature
    {
        /// <summary>
        /// Symbol reference only; assignInternal copies the reference, so the source and the copy
        /// point at the same symbol object.
        /// </summary>
        private DRAROVEL_SymbolAbstract FSymbol;

        private int FSymbolSize;

        /// <summary>
        /// Raw stored rotation; getSymbolRotate combines it with FSymbolRotateEx through
        /// GetParamRotate, so the SymbolRotate property need not equal this field.
        /// </summary>
        private double FSymbolRotate;

        /// <summary>
        /// Owned by this object: it is created in the constructor, filled by content in
        /// assignInternal and freed in doDestroy, and the property only exposes it for reading.
        /// </summary>
        private DRAROVEL_ParamsField FSymbolRotateEx;

        private int FSymbolGap;

        private string FOutlineStyleEx;

        /// <summary>
        /// Shared by reference in the same way as FSymbol; assignInternal does not clone the
        /// symbol.
        /// </summary>
        private DRAROVEL_SymbolAbstract FOutlineSymbol;

        private int FOutlineSymbolGap;

        /// <summary>
        /// Unlike FSymbolRotate, this has no expression companion, and the OutlineSymbolRotate
        /// getter returns it unchanged.
        /// </summary>
        private double FOutlineSymbolRotate;

        /// <summary>
        /// Builds the area parameters; the symbol rotation expression is owned by this object.
        /// </summary>
        public DRAROVEL_ParamsArea() : base()
        {
            // Created once here; no setter replaces it, so the reference stays fixed until
            // doDestroy frees it.
            FSymbolRotateEx = new DRAROVEL_ParamsField(this);
        }
        /// <summary>
        /// Writes to the object returned by prepareParams, which may be a section-held copy rather
        /// than this one. The reference comparison means a different symbol object with identical
        /// content still counts as a change and calls Touch.
        /// </summary>
        protected void setSymbol(DRAROVEL_SymbolAbstract _value)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            if ((object)(params_area.FSymbol) ==  (object)  (_value)) return;
            params_area.FSymbol = _value;
            params_area.Touch();
        }

        /// <summary>
        /// Uses the same redirect-then-compare steps as setSymbol; Touch runs only when the stored
        /// integer actually changes, so setting 5 twice in a row touches once.
        /// </summary>
        protected void setSymbolSize(int _value)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            if ((params_area.FSymbolSize) ==  _value) return;
            params_area.FSymbolSize = _value;
            params_area.Touch();
        }

        /// <summary>
        /// Doubles are compared with ==, so NaN never matches the stored value and always triggers
        /// Touch; the comparison uses the target's raw field, not the computed SymbolRotate.
        /// </summary>
        protected void setSymbolRotate(double _value)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            if ((params_area.FSymbolRotate) ==  _value) return;
            params_area.FSymbolRotate = _value;
            params_area.Touch();
        }

        /// <summary>
        /// Computes the rotation from this object's raw value and expression field, not from the
        /// prepareParams target.
        /// </summary>
        protected double getSymbolRotate()
        {
            return GetParamRotate(FSymbolRotate, FSymbolRotateEx);
        }

        protected void setSymbolGap(int _value)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            if ((params_area.FSymbolGap) ==  _value) return;
            params_area.FSymbolGap = _value;
            params_area.Touch();
        }

        /// <summary>
        /// String == compares content, so an equal string from a different instance does not call
        /// Touch.
        /// </summary>
        protected void setOutlineStyleEx(String _value)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            if ((params_area.FOutlineStyleEx) ==  _value) return;
            params_area.FOutlineStyleEx = _value;
            params_area.Touch();
        }

        protected void setOutlineSymbol(DRAROVEL_SymbolAbstract _value)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            if ((object)(params_area.FOutlineSymbol) ==  (object)  (_value)) return;
            params_area.FOutlineSymbol = _value;
            params_area.Touch();
        }

        protected void setOutlineSymbolGap(int _value)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            if ((params_area.FOutlineSymbolGap) ==  _value) return;
            params_area.FOutlineSymbolGap = _value;
            params_area.Touch();
        }

        protected void setOutlineSymbolRotate(double _value)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            if ((params_area.FOutlineSymbolRotate) ==  _value) return;
            params_area.FOutlineSymbolRotate = _value;
            params_area.Touch();
        }

        /// <summary>
        /// Chooses where writes go. With a parent section whose FShape is set, prepareParamsVector
        /// yields the section. The first call clones this object through CreateCopy, parents the
        /// clone to that section and stores it in FArea, and later calls return that stored clone.
        /// Without a parent, or when FShape is null, writes go to this object.
        /// </summary>
        internal override DRAROVEL_ParamsVector prepareParams()
        {
            DRAROVEL_ParamsSectionVector section;
            if ((Parent != null) && ((Parent as DRAROVEL_ParamsSectionVector).FShape != null))
            {
                section = prepareParamsVector();
                if (section.FArea == null)
                {
                    // The clone is parented before it is stored in FArea, so later calls find it
                    // already linked to its section.
                    DRAROVEL_ParamsArea result = (DRAROVEL_ParamsArea)(CreateCopy());
                    result.Parent = section;
                    section.FArea = result;
                    return result;
                }
                else
                    return section.FArea;
            }
            else
                return this;
        }

        /// <summary>
        /// Copies every area field from a DRAROVEL_ParamsArea source and then lets the base copy
        /// its own settings; a source of any other type only reaches the base copy.
        /// </summary>
        internal override void assignInternal(TPersistent _source)
        {
            if (LorlaRel.RTL.__Global.SetToInt32Cnst(((System.Int32)(1) << ((System.Int32)(32 >> 4))), true) == 0) return ;
            // A null source is replaced by a freshly built instance, so assigning null resets
            // every field to the defaults of a new DRAROVEL_ParamsArea.
            TPersistent src__ = (_source == null) ? new DRAROVEL_ParamsArea() : _source;

            try
            {
                if (src__ is DRAROVEL_ParamsArea)
                {
                    // Values are read through the source's public properties, so SymbolRotate
                    // passes through getSymbolRotate while the outline rotation is read as stored.
                    FSymbol = (src__ as DRAROVEL_ParamsArea).Symbol;
                    FSymbolSize = (src__ as DRAROVEL_ParamsArea).SymbolSize;
                    FSymbolGap = (src__ as DRAROVEL_ParamsArea).SymbolGap;
                    FSymbolRotate = (src__ as DRAROVEL_ParamsArea).SymbolRotate;
                    // The expression field is filled through Assign instead of taking the source's
                    // reference, so each instance keeps its own field for doDestroy to free.
                    FSymbolRotateEx.Assign((src__ as DRAROVEL_ParamsArea).SymbolRotateEx);
                    FOutlineStyleEx = (src__ as DRAROVEL_ParamsArea).OutlineStyleEx;
                    FOutlineSymbol = (src__ as DRAROVEL_ParamsArea).OutlineSymbol;
                    FOutlineSymbolGap = (src__ as DRAROVEL_ParamsArea).OutlineSymbolGap;
                    FOutlineSymbolRotate = (src__ as DRAROVEL_ParamsArea).OutlineSymbolRotate;
                }
                // Runs for non-area sources too, so inherited settings are still copied from them.
                base.assignInternal(src__);
            }
            finally
            {
                // Only the temporary built for a null source is freed; a caller's source is never
                // released here.
                if (src__ != _source)
                {
                    Object obj = src__;
                    LorlaRel.RTL.__Global.FreeObject(ref obj);
                    src__ = (TPersistent)obj;
                }
            }
        }

        /// <summary>
        /// Frees the owned expression field before the base teardown. FreeObject takes a ref, so
        /// the field is written back from the local afterwards.
        /// </summary>
        protected override void doDestroy()
        {
            {
                Object obj = FSymbolRotateEx;
                LorlaRel.RTL.__Global.FreeObject(ref obj);
                FSymbolRotateEx = (DRAROVEL_ParamsField)obj;
            }
            base.doDestroy();
        }

        /// <summary>
        /// Copying is redirected like the setters: the fields land on the prepareParams target,
        /// which under a shaped section is the section's FArea clone, not this object.
        /// </summary>
        public override void Assign(TPersistent _source)
        {
            DRAROVEL_ParamsArea params_area = (DRAROVEL_ParamsArea)prepareParams();
            {
                params_area.assignInternal(_source);
            }
        }

        /// <summary>
        /// Registers one reader per setting in the global ini context, pairing a key with a setter
        /// delegate and the current value. The area-specific setters go through prepareParams.
        /// finalizeIniContext runs in finally, so it is reached even if a registration throws.
        /// </summary>
        public override void LoadFromIni(DRAROVEL_Ini _ini)
        {
            if (LorlaRel.RTL.__Global.SetToInt32Cnst(((System.Int32)(1) << ((System.Int32)(32 >> 3))), true) != 0)
            {
                LorlaRel.RTL.__Global.prepareIniContext();
                try
                {
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104585768)), new T_readColor(new T_setColor(setColor), Color));
                    // Expression fields are registered with the ini and the field object itself
                    // instead of a setter delegate.
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104585792)), new T_readField(_ini, ColorEx, ColorEx));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104585832)), new T_readBitmapSafe(new T_setBitmapSafe(setBitmapSafe), RestoreBitmap()));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104585858)), new T_readPattern(new T_setPattern(setPattern), Pattern));
                    // Symbol readers use setSymbol and setOutlineSymbol, so a loaded symbol
                    // replaces the reference rather than filling the existing object.
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104585886)), new T_readSymbol(new T_setSymbol(setSymbol), Symbol));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104585912)), new T_readInteger(new T_setInteger(setSymbolSize), SymbolSize));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104585946)), new T_readInteger(new T_setInteger(setSymbolGap), SymbolGap));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104585978)), new T_readFloat(new T_setFloat(setSymbolRotate), SymbolRotate));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586016)), new T_readField(_ini, SymbolRotateEx, SymbolRotateEx));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586062)), new T_readPen(new T_setPen(setOutlineStyle), OutlineStyle));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586102)), new T_readInteger(new T_setInteger(setOutlineWidth), OutlineWidth));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586152)), new T_readField(_ini, OutlineWidthEx, OutlineWidthEx));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586196)), new T_readColor(new T_setColor(setOutlineColor), OutlineColor));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586234)), new T_readField(_ini, OutlineColorEx, OutlineColorEx));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586276)), new T_readBitmapSafe(new T_setBitmapSafe(setOutlineBitmapSafe), RestoreOutlineBitmap()));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586302)), new T_readPattern(new T_setPattern(setOutlinePattern), OutlinePattern));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586328)), new T_readSymbol(new T_setSymbol(setOutlineSymbol), OutlineSymbol));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586352)), new T_readInteger(new T_setInteger(setOutlineSymbolGap), OutlineSymbolGap));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586378)), new T_readFloat(new T_setFloat(setOutlineSymbolRotate), OutlineSymbolRotate));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586410)), new T_readInteger(new T_setInteger(setSmartSize), SmartSize));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586436)), new T_readString(new T_setString(setSmartSizeField), SmartSizeField));
                    LorlaRel.RTL.__Global.iniCtx.Add(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586472)), new T_readBoolean(new T_setBoolean(setShowLegend), ShowLegend));
                }
                finally
                {
                    LorlaRel.RTL.__Global.finalizeIniContext(_ini);
                }
            }
        }

        /// <summary>
        /// Writes each setting together with its default value, in the same order in which
        /// LoadFromIni registers the readers.
        /// </summary>
        public override void SaveToIni(DRAROVEL_Ini _ini)
        {
            if (LorlaRel.RTL.__Global.SetToInt32Cnst(((System.Int32)(1) << ((System.Int32)(32 >> 3))), true) != 0)
            {
                // Other area parameters are compared against the root section's Area. The root
                // Area itself is compared against a new instance, whose Symbol is null and whose
                // SymbolSize, SymbolGap and OutlineSymbolGap are 0, because the constructor leaves
                // those fields unset.
                DRAROVEL_ParamsArea default_params = (((GetRoot() as DRAROVEL_ParamsSectionVector).Area) ==  (this)) ? (new DRAROVEL_ParamsArea()) : ((GetRoot() as DRAROVEL_ParamsSectionVector).Area);

                try
                {
                    _ini.WriteColor(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586536)), Color, default_params.Color);
                    ColorEx.WriteToIni(_ini, LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586560)), default_params.ColorEx);
                    _ini.WriteBitmap(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586588)), RestoreBitmap(), default_params.RestoreBitmap());
                    _ini.WritePattern(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586614)), Pattern, default_params.Pattern);
                    _ini.WriteSymbol(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586642)), Symbol, default_params.Symbol);
                    _ini.WriteInteger(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586668)), SymbolSize, default_params.SymbolSize);
                    _ini.WriteInteger(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586702)), SymbolGap, default_params.SymbolGap);
                    _ini.WriteFloat(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586734)), SymbolRotate, default_params.SymbolRotate);
                    SymbolRotateEx.WriteToIni(_ini, LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586772)), default_params.SymbolRotateEx);
                    _ini.WritePen(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586814)), OutlineStyle, default_params.OutlineStyle);
                    _ini.WriteInteger(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586852)), OutlineWidth, default_params.OutlineWidth);
                    OutlineWidthEx.WriteToIni(_ini, LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586890)), default_params.OutlineWidthEx);
                    _ini.WriteColor(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586932)), OutlineColor, default_params.OutlineColor);
                    OutlineColorEx.WriteToIni(_ini, LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104586970)), default_params.OutlineColorEx);
                    _ini.WriteBitmap(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104587012)), RestoreOutlineBitmap(), default_params.RestoreOutlineBitmap());
                    _ini.WritePattern(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104587052)), OutlinePattern, default_params.OutlinePattern);
                    _ini.WriteSymbol(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104587094)), OutlineSymbol, default_params.OutlineSymbol);
                    _ini.WriteInteger(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104587134)), OutlineSymbolGap, default_params.OutlineSymbolGap);
                    _ini.WriteFloat(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104587168)), OutlineSymbolRotate, default_params.OutlineSymbolRotate);
                    _ini.WriteInteger(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104587208)), SmartSize, default_params.SmartSize);
                    _ini.WriteString(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104587240)), SmartSizeField, default_params.SmartSizeField);
                    _ini.WriteBoolean(LorlaRel.RTL.__Global.SetStringCnst((System.IntPtr)(2104587288)), ShowLegend, default_params.ShowLegend);
                }
                finally
                {
                    // The same test is repeated so that only the fresh default instance is freed
                    // and the root's Area is left in place.
                    if (((GetRoot() as DRAROVEL_ParamsSectionVector).Area) ==  (this))
                    {
                        Object obj = default_params;
                        LorlaRel.RTL.__Global.FreeObject(ref obj);
                        default_params = (DRAROVEL_ParamsArea)obj;
                    }
                }
            }
        }

        /// <summary>
        /// Reads this object's field, but writes go through setSymbol and may land on a section
        /// clone. A read straight after a write can therefore still show the earlier value on this
        /// instance.
        /// </summary>
        public DRAROVEL_SymbolAbstract Symbol
        {
            get
            {
                return FSymbol;
            }
            set
            {
                {
                    setSymbol(value);
                }
            }
        }

        /// <summary>
        /// Follows the same read-here, write-through-prepareParams split as Symbol.
        /// </summary>
        public int SymbolSize
        {
            get
            {
                return FSymbolSize;
            }
            set
            {
                {
                    setSymbolSize(value);
                }
            }
        }

        public int SymbolGap
        {
            get
            {
                return FSymbolGap;
            }
            set
            {
                {
                    setSymbolGap(value);
                }
            }
        }

        /// <summary>
        /// The getter returns the computed rotation through getSymbolRotate, while the setter
        /// stores the raw field.
        /// </summary>
        public double SymbolRotate
        {
            get
            {
                return getSymbolRotate();
            }
            set
            {
                {
                    setSymbolRotate(value);
                }
            }
        }

        /// <summary>
        /// There is no setter: callers change the expression through the returned object, and
        /// assignInternal fills it by content.
        /// </summary>
        public DRAROVEL_ParamsField SymbolRotateEx
        {
            get
            {
                return FSymbolRotateEx;
            }
        }

        /// <summary>
        /// Copied by assignInternal; writes go through setOutlineStyleEx with its content
        /// comparison.
        /// </summary>
        public String OutlineStyleEx
        {
            get
            {
                return FOutlineStyleEx;
            }
            set
            {
                {
                    setOutlineStyleEx(value);
                }
            }
        }

        public DRAROVEL_SymbolAbstract OutlineSymbol
        {
            get
            {
                return FOutlineSymbol;
            }
            set
            {
                {
                    setOutlineSymbol(value);
                }
            }
        }

        public int OutlineSymbolGap
        {
            get
            {
                return FOutlineSymbolGap;
            }
            set
            {
                {
                    setOutlineSymbolGap(value);
                }
            }
        }

        /// <summary>
        /// Reads and writes the raw field with no expression step, unlike SymbolRotate.
        /// </summary>
        public double OutlineSymbolRotate
        {
            get
            {
                return FOutlineSymbolRotate;
            }
            set
            {
                {
                    setOutlineSymbolRotate(value);
                }
            }
        }
        /// <summary>
        /// Returns the shared MetaClass singleton instead of creating a new descriptor.
        /// </summary>
        public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
        {
            return DRAROVEL_ParamsArea.MetaClass.fInstance;
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MetaClass : DRAROVEL_ParamsFeature.MetaClass
        {
            /// <summary>
            /// A single shared descriptor, created when the nested type is initialised and returned
            /// by both Instance and GetMetaClass.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();
            public MetaClass()
            {
                LorlaRel.RTL.__Global.SLV0fFIsptsZtjvFft17();
            }
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }
            /// <summary>
            /// Reports DRAROVEL_ParamsArea as the type this descriptor stands for.
            /// </summary>
            public override Type ActualType
            {
                get
                {
                    return
         typeof(LorlaRel.NDK.DRAROVEL_ParamsArea)
        ;
                }
            }
            /// <summary>
            /// Factory used through the descriptor; it runs the public constructor, so the result
            /// owns its own new expression field.
            /// </summary>
            public override object @new()
            {
                return new DRAROVEL_ParamsArea();
            }
        }
    }
}
