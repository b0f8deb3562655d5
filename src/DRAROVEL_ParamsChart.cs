/*
 * Holds the settings of a chart feature (style, size, a colon-separated list of numeric values and
 * a colon-separated legend) and reads and writes them as "Chart." ini keys. Every setter first
 * calls prepareParams, which may redirect the write to a chart copy owned by the parent section
 * vector, and then writes there and calls Touch. Values and Legend are split on ':' by setValues
 * and setLegend with helper routines. Each helper reports whether a token at position two or later
 * was accepted. If none was, the whole list is emptied. A nested MetaClass singleton returns the
 * type and builds default instances.
 */
namespace LorlaRel.NDK
{
    using System;
    using LorlaRel.RTL;

    /// <summary>
    ///   Description of a Chart.
    /// </summary>
    public class DRAROVEL_ParamsChart : DRAROVEL_ParamsFeature
    {
        /// <summary>
        /// The setters write these fields on the object returned by prepareParams, which may be a
        /// different instance from this one.
        /// </summary>
        private DRAROVEL_ChartStyle style;
        private Int32 size;
        private string legendInternal;

        /// <summary>
        ///   Chart values.
        /// </summary>
        public double[] ValuesInternal;

        #region Internal properties

        /// <summary>
        ///   Style property setter.
        /// </summary>
        /// <param name="_value">
        ///   property value to set
        /// </param>
        protected void setStyle(DRAROVEL_ChartStyle _value)
        {
            // The write goes to whatever prepareParams returns, and the equality check means Touch
            // runs only when the style actually changes.
            var obj = prepareParams() as DRAROVEL_ParamsChart;

            if (obj.Style == _value) return;
            obj.style = _value;
            obj.Touch();
        }

        /// <summary>
        ///   Size property setter.
        /// </summary>
        /// <param name="_value">
        ///   property value to set
        /// </param>
        protected void setSize(Int32 _value)
        {
            // The value is not range-checked, so zero or negative sizes are stored as given.
            var obj = prepareParams() as DRAROVEL_ParamsChart;

            if (obj.Size == _value) return;
            obj.size = _value;
            obj.Touch();
        }

        /// <summary>
        ///   Values property getter.
        /// </summary>
        /// <returns>property value</returns>
        protected string getValues()
        {
            int i;
            var result = "";
            {
                i = 0;
                // A null array is treated as empty, so the getter then returns "".
                int count = ValuesInternal != null ? ValuesInternal.Length : 0;
                // The values are joined with ':' in array order, so {1, 2.5} gives "1:2.5" if
                // DotFloatToStr writes them that way, which matches the format setValues splits
                // on.
                for (int last = count - 1; i <= last; i++)
                {
                    if (i > 0)
                        result += ":";
                    result += __Global.DotFloatToStr(ValuesInternal[i]);
                }
            }

            return result;
        }

        /// <summary>
        ///   Values property setter.
        /// </summary>
        /// <param name="_value">
        ///   property value to set
        /// </param>

        protected void setValues(string _value)
        {
            bool save, ok;
            string str;
            char ch;
            DRAROVEL_ParamsChart obj;
            int idx;

            save = false;
            obj = prepareParams() as DRAROVEL_ParamsChart;

            // The comparison is against the text rebuilt by getValues, so setting the same list
            // again does nothing.
            if (obj.Values == _value) return;
            idx = 0;
            str = "";
            // The loop scans character by character, collects text into str and hands it to
            // addValueToken at each ':'; that helper grows ValuesInternal by one slot per token.
            for (int pos = __Global.StringFirst(), last = __Global.StringLast(_value);
                 pos <= last; pos++)
            {
                ch = _value[pos];
                if (ch == ':')
                {
                    ok = addValueToken(obj, ref idx, ref str);
                    // This is equivalent to save || ok: once any token reports true, later tokens
                    // cannot reset it.
                    save = save ? save : ok;
                }
                else
                {
                    str += new string(ch, 1);
                }
            }

            // The text after the last ':' becomes the final token, but a trailing ':' leaves str
            // empty and adds no extra slot.
            if (str.Length > 0)
            {
                ok = addValueToken(obj, ref idx, ref str);
                save = save ? save : ok;
            }

            // For example, "1:2" parses two values at positions 0 and 1 and reports false, so the
            // array is cut to length zero. "1:2:3" keeps all three because position 2 parsed.
            if (!save)
                LorlaRel.RTL.__Global.SetLength<double>(ref obj.ValuesInternal, 0);

            obj.Touch();
        }

        /// <summary>
        ///   Legend property setter.
        /// </summary>
        /// <param name="_value">
        ///   property value to set
        /// </param>
        protected void setLegend(string _value)
        {
            bool save, ok;
            string str;
            char ch;
            DRAROVEL_ParamsChart obj;
            int idx;

            save = false;
            obj = prepareParams() as DRAROVEL_ParamsChart;

            if (obj.Legend == _value) return;
            // The legend is rebuilt from scratch, so the old text never mixes with the new tokens.
            obj.legendInternal = "";
            idx = 0;
            str = "";
            for (int pos = __Global.StringFirst(), last = __Global.StringLast(_value);
                 pos <= last; pos++)
            {
                ch = _value[pos];
                if (ch == ':')
                {
                    ok = addLegendToken(obj, ref str, ref idx);
                    // Each ':' becomes "•" in the stored legend, even after an empty token, so the
                    // stored form never equals the colon-separated input.
                    obj.legendInternal += "•";
                    save = save ? save : ok;
                }
                else
                {
                    str += new string(ch, 1);
                }
            }

            if (str.Length > 0)
            {
                ok = addLegendToken(obj, ref str, ref idx);
                save = save ? save : ok;
            }

            // For example, "A:B:C" is stored as "A•B•C" and kept, while "A:B" builds "A•B",
            // reports false, and the legend is truncated to length zero.
            if (!save)
                LorlaRel.RTL.__Global.SetLength(ref obj.legendInternal, 0);

            obj.Touch();
        }
        #endregion

        /// <inheritdoc/>
        internal override DRAROVEL_ParamsVector prepareParams()
        {
            DRAROVEL_ParamsVector obj;
            DRAROVEL_ParamsSectionVector objParent;

            // A copy is only needed when the parent section vector has a shape. Otherwise this
            // instance itself is edited.
            if ((this.Parent != null) && ((this.Parent as DRAROVEL_ParamsSectionVector).FShape != null))
            {
                objParent = prepareParamsVector();
                if (objParent.FChart == null)
                {
                    // The first edit clones this chart, attaches the clone to the parent from
                    // prepareParamsVector and stores it as FChart. Later edits reuse that same
                    // clone.
                    obj = this.CreateCopy() as DRAROVEL_ParamsChart;
                    obj.Parent = objParent;
                    objParent.FChart = obj as DRAROVEL_ParamsChart;
                }
                else
                {
                    obj = objParent.FChart;
                }
            }
            else
            {
                obj = this;
            }

            return obj;
        }

        /// <inheritdoc/>
        internal override void assignInternal(TPersistent _source)
        {
            TPersistent srcobj;
            // A null source is replaced by a fresh default instance, so assigning null resets the
            // fields to the constructor defaults.
            if (_source == null)
                srcobj = new DRAROVEL_ParamsChart();
            else
                srcobj = _source;

            try
            {
                if (srcobj is DRAROVEL_ParamsChart)
                {
                    style = (srcobj as DRAROVEL_ParamsChart).style;
                    size = (srcobj as DRAROVEL_ParamsChart).size;
                    // Only the array reference is assigned, so source and target share one values
                    // array.
                    ValuesInternal = (srcobj as DRAROVEL_ParamsChart).ValuesInternal;
                    legendInternal = (srcobj as DRAROVEL_ParamsChart).legendInternal;
                }
                base.assignInternal(srcobj);
            }
            finally
            {
                // Only the temporary default built for a null source is freed. A caller's source
                // is left alone.
                if (srcobj != _source)
                {
                    object tmp = srcobj;
                    __Global.FreeObject(ref tmp);
                }
            }
        }
        #region .ctor

        /// <summary>
        ///   Build a default instance.
        /// </summary>
        public DRAROVEL_ParamsChart()
            : base()
        {
            // The defaults are pie style, size 250, no values and an empty legend.
            style = DRAROVEL_ChartStyle.gisChartStylePie;
            size = 250;
            legendInternal = "";

            FColorEx = new DRAROVEL_ParamsField(this);
            FOutlineColorEx = new DRAROVEL_ParamsField(this);
            FOutlineWidthEx = new DRAROVEL_ParamsField(this);
        }
        #endregion .ctor
        #region Public methods

        /// <inheritdoc/>
        public override void Assign(TPersistent _source)
        {
            // The assignment lands on the instance chosen by prepareParams, so it can hit a copy
            // attached to the parent rather than this object.
            var obj = prepareParams() as DRAROVEL_ParamsChart;

            obj.assignInternal(_source);
        }

        /// <inheritdoc/>
        public override void LoadFromIni(DRAROVEL_Ini _ini)
        {
            // Each key is registered with its setter and its current value as the default. Reading
            // happens when the context is finalized against the ini. The keys carry the "Chart."
            // prefix (as the marker keys carry "Marker."), so they do not meet the section keys
            // Style and Legend of DRAROVEL_ParamsSection.
            __Global.prepareIniContext();
            try
            {
                __Global.iniCtx.Add("Chart.Style", new T_readChart(new T_setChart(setStyle), Style));
                __Global.iniCtx.Add("Chart.Size", new T_readInteger(new T_setInteger(setSize), Size));
                __Global.iniCtx.Add("Chart.Values", new T_readString(new T_setString(setValues), Values));
                __Global.iniCtx.Add("Chart.Legend", new T_readString(new T_setString(setLegend), Legend));
                __Global.iniCtx.Add("Chart.ShowLegend", new T_readBoolean(new T_setBoolean(setShowLegend), ShowLegend));
            }
            finally
            {
                __Global.finalizeIniContext(_ini);
            }
        }

        /// <inheritdoc/>
        public override void SaveToIni(DRAROVEL_Ini _ini)
        {
            DRAROVEL_ParamsChart obj;

            // When this is the root's own chart, a new default instance serves as the reference
            // values. Otherwise the root's chart is the reference passed with each current value.
            if ((this.GetRoot() as DRAROVEL_ParamsSectionVector).Chart == this)
                obj = new DRAROVEL_ParamsChart();
            else
                obj = (this.GetRoot() as DRAROVEL_ParamsSectionVector).Chart;

            try
            {
                _ini.WriteChart("Chart.Style", this.Style, obj.Style);
                _ini.WriteInteger("Chart.Size", this.Size, obj.Size);
                _ini.WriteString("Chart.Values", this.Values, obj.Values);
                _ini.WriteString("Chart.Legend", this.Legend, obj.Legend);
                _ini.WriteBoolean("Chart.ShowLegend", this.ShowLegend, obj.ShowLegend);
            }
            finally
            {
                // The same test as above decides ownership, so only the temporary default instance
                // is freed, never the root's chart.
                if ((this.GetRoot() as DRAROVEL_ParamsSectionVector).Chart == this)
                {
                    object tmp = obj;
                    __Global.FreeObject(ref tmp);
                }
            }
        }
        #endregion Public methods

        #region Public properties

        /// <summary>
        ///   Style.
        /// </summary>
        public DRAROVEL_ChartStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                setStyle(value);
            }
        }

        /// <summary>
        ///   Size.
        /// </summary>
        public Int32 Size
        {
            get
            {
                return size;
            }
            set
            {
                setSize(value);
            }
        }

        /// <summary>
        ///   Values.
        /// </summary>
        public string Values
        {
            get
            {
                return getValues();
            }
            set
            {
                setValues(value);

            }
        }

        /// <summary>
        ///   Legend.
        /// </summary>
        public string Legend
        {
            get
            {
                return legendInternal;
            }
            set
            {
                setLegend(value);
            }
        }
        #endregion Public properties

        #region Private helpers

        private bool addValueToken(DRAROVEL_ParamsChart _obj, ref int _idx, ref string _str)
        {
            bool res = false;

            // The array is resized to _idx + 1 before writing, so each token occupies the slot
            // equal to its position.
            LorlaRel.RTL.__Global.SetLength<double>(ref _obj.ValuesInternal, _idx + 1);
            if (__Global.IsStringEmpty(_str))
            {
                // An empty token, as in "1::3", stores 1.7e+308 and never counts toward keeping
                // the list.
                _obj.ValuesInternal[_idx] = 1.7e+308;
            }
            else
            {
                try
                {
                    _obj.ValuesInternal[_idx] = __Global.DotStrToFloat(_str);
                    // Only a successful parse at position 2 or later reports true, which is why
                    // fewer than three values lead setValues to clear the array.
                    if (_idx >= 2)
                        res = true;
                }
                catch (Exception)
                {
                    // Text that fails to parse stores 0 and reports false, but the token still
                    // takes its slot.
                    _obj.ValuesInternal[_idx] = 0;
                }
            }

            _str = "";
            _idx = _idx + 1;
            return res;
        }

        private bool addLegendToken(DRAROVEL_ParamsChart _obj, ref string _str, ref int _idx)
        {
            bool res = false;

            // An empty legend token adds no text, yet the position still advances, so later tokens
            // keep their index.
            if (!__Global.IsStringEmpty(_str))
            {
                _obj.legendInternal = _obj.legendInternal + _str;
                if (_idx >= 2)
                    res = true;
            }

            _str = "";
            _idx = _idx + 1;
            return res;
        }

        #endregion Private helpers

        #region MetaObject

        #region MetaClass
        /// <summary>
        ///   Class meta object.
        /// </summary>
        public new class MetaClass : DRAROVEL_ParamsFeature.MetaClass
        {
            /// <summary>
            /// This single instance is created in the static constructor and returned by Instance
            /// and by GetMetaClass.
            /// </summary>
            internal static readonly new DRAROVEL_ParamsChart.MetaClass fInstance;

            static MetaClass()
            {
                fInstance = new DRAROVEL_ParamsChart.MetaClass();
            }

            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass()
                : base()
            {
            }

            /// <summary>
            ///   Meta class of the object.
            /// </summary>
            public static new DRAROVEL_ParamsChart.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <summary>
            ///   ActualType property getter.
            /// </summary>
            /// <returns>
            ///   ActualType property value
            /// </returns>
            public override Type ActualType
            {
                get
                {
                    return typeof(DRAROVEL_ParamsChart);
                }
            }

            /// <summary>
            ///   New instance creator.
            /// </summary>
            /// <returns>
            ///   New instance of corresponding object
            /// </returns>
            public override Object @new()
            {
                // The creator builds a default chart through the public constructor, with the same
                // defaults as above.
                return new DRAROVEL_ParamsChart();
            }
        }
        #endregion MetaClass

        /// <inheritdoc/>
        public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
        {
            // The static singleton is returned instead of a new meta object, so every chart shares
            // one MetaClass.
            return DRAROVEL_ParamsChart.MetaClass.fInstance;
        }

        #endregion MetaObject
    }
}
