using System;
using System.Runtime.CompilerServices;
using T_GIS = LorlaRel.RTL;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Implementation of a layer parameters stack.
    /// </summary>
    public class DRAROVEL_ParamsList : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Index into FStack of the selected section. It changes only through setSelected, so an
        /// out-of-range value is ignored and the old selection stays.
        /// </summary>
        private int FSelected;
        private Object FLayer;
        /// <summary>
        /// Kept in step with FSelected by setSelected, but the SelectedObj setter writes it
        /// directly, so the two can disagree until Selected is set again.
        /// </summary>
        private DRAROVEL_ParamsSection FSelectedObj;
        private DRAROVEL_List FStack;

        static DRAROVEL_ParamsList()
        {
		    T_GIS.GisSignVerify.Verify( "BTekmRMU9UGowJW6yPiOIU2+IFOwbPJXeAE5kRPzFTQ=", 
		        typeof(LorlaRel.NDK.DRAROVEL_ParamsList).Assembly.GetName().GetPublicKeyToken() );
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DRAROVEL_ParamsList()
        {
            FSelected = 0;
            FStack = new DRAROVEL_List();
        }

        /// <summary>
        /// Delivers a number of layers on the stack.
        /// </summary>
        public int Count
        {
            get
            {
                return getCount();
            }
        }

        /// <summary>
        /// Get or set an index of selected layer on the stack.
        /// </summary>
        public int Selected
        {
            get
            {
                return FSelected;
            }
            set
            {
                setSelected(value);
            }
        }

        /// <summary>
        /// Get or set object of selected layer on the stack.
        /// </summary>
        public DRAROVEL_ParamsSection SelectedObj
        {
            get
            {
                return FSelectedObj;
            }
            set
            {
                FSelectedObj = value;
            }
        }

        /// <summary>
        /// Access to the layer parameters list.
        /// </summary>
        /// <param name="_idx">
        /// index
        /// </param>
        /// <returns>
        /// DRAROVEL_ParamsSection object
        /// </returns>
        [IndexerName("Items")]
        public DRAROVEL_ParamsSection this[int _idx]
        {
            get
            {
                return getItem(_idx);
            }
            set
            {
                setItem(_idx, value);
            }
        }

        /// <summary>
        ///   Delivers a sum of all layer params serial.
        /// </summary>
        /// <returns>
        ///   Serial number.
        /// </returns>
        public int Serial
        {
            get
            {
                return getSerial();
            }
        }

        /// <summary>
        /// Dummy object for UI.
        /// </summary>
        public Object Layer
        {
            get
            {
                return FLayer;
            }
            set
            {
                FLayer = value;
            }
        }

        /// <summary>
        /// Frees every section on the stack, last to first, and then the list itself, so sections
        /// handed out by the indexer must not be used after this.
        /// </summary>
        protected override void doDestroy()
		{
            DRAROVEL_ParamsSection param;
            object obj;
            for ( int i = FStack.Count - 1; i >= 0; --i )
            {
                param = FStack[i] as DRAROVEL_ParamsSection;
                obj = param;
                __Global.FreeObject( ref obj );
                param = (DRAROVEL_ParamsSection)obj;
            }
            
            obj = FStack;
            __Global.FreeObject( ref obj );
            FStack = (DRAROVEL_List)obj;

            base.doDestroy();
        }

        /// <summary>
        ///   Get number of items in params stack.
        /// </summary>
        /// <returns>
        ///   Integer.
        /// </returns>
        protected int getCount()
        {
            return FStack.Count;
        }

        /// <summary>
        ///   Set current item in params stack.
        /// </summary>
        /// <param name="_idx">
        ///   index value
        /// </param>
        protected void setSelected(int _idx)
        {
            // Out-of-range indexes, including any index on an empty stack, are silently ignored
            // rather than raising.
            if ((_idx < 0) || (_idx >= FStack.Count))
            {
                return;
            }

            FSelected = _idx;
            FSelectedObj = FStack[_idx] as DRAROVEL_ParamsSection;
        }

        /// <summary>
        ///   Returns an item object.
        /// </summary>
        /// <param name="_idx">
        ///   index of item
        /// </param>
        /// <returns>
        ///   DRAROVEL_ParamsSection object
        /// </returns>
        protected DRAROVEL_ParamsSection getItem(int _idx)
        {

            // Each read through the indexer clears FShape on the stored section, so a shape link
            // set earlier does not survive a later read.
            DRAROVEL_ParamsSection result;
            result = FStack[_idx] as DRAROVEL_ParamsSection;
            result.FShape = null;
            return result;
        }

        /// <summary>
        /// Copies the values into the existing section instead of replacing the reference, so the
        /// stack keeps ownership and the caller keeps its own _value.
        /// </summary>
        protected void setItem(int _idx, DRAROVEL_ParamsSection _value)
        {
            (FStack[_idx] as DRAROVEL_ParamsAbstract).Assign(_value);
        }

        /// <summary>
        /// Sums the serials of all sections, so a change in any one section changes the total. The
        /// int sum is unchecked and can wrap.
        /// </summary>
        protected int getSerial()
        {
            int result;

            result = 0;
            for (int i = 0; i < FStack.Count; i++)
                result += (FStack[i] as DRAROVEL_ParamsAbstract).Serial;

            return result;
        }

        /// <summary>
        /// Assign an object.
        /// </summary>
        /// <param name="_params">
        /// source object.
        /// </param>
        public void Assign(DRAROVEL_ParamsList _params)
        {
            int i;

            // Frees and drops every current section before copying, so references taken from this
            // list earlier become invalid.
            for (i = FStack.Count - 1; i >= 0; --i)
            {
                __Global.FreeObjectNotNil(FStack[i] as DRAROVEL_ParamsSection);
            }
            FStack.Clear();

            DRAROVEL_ParamsAbstract param;
            for (i = 0; i < _params.Count; i++)
            {
                // Deep copies are re-parented to this list so that they never point back at the
                // source list.
                param = (_params[i] as DRAROVEL_ParamsAbstract).CreateCopy();
                param.FParamsList = this;
                FStack.Add(param as DRAROVEL_ParamsSection);
            }

            // On an empty source nothing is selected and the previous FSelectedObj stays in place.
            Selected = 0;
        }

        /// <summary>
        /// Set stack with new first element.
        /// </summary>
        /// <param name="_params">
        /// new params
        /// </param>
        public void SetUp(DRAROVEL_ParamsSection _params)
        {
            // Appends rather than replaces, so this is meant for an empty stack, where _params
            // becomes element 0.
            FStack.Add(_params);
            _params.FParamsList = this;
            Selected = 0;
        }

        /// <summary>
        /// Makes stack empty.
        /// </summary>
        public void Clear()
        {
            int i;
            // Stops at index 1. Section 0 is the base layer and is never removed, so "empty" here
            // means only the base section is left.
            for (i = FStack.Count - 1; i >= 1; --i)
            {
                __Global.FreeObjectNotNil( FStack[i] as DRAROVEL_ParamsSection );
                FStack.Delete( i );
            }

            Selected = 0;
        }

        /// <summary>
        /// Makes stack empty and create new accordingly to an existing ones.
        /// </summary>
        public void ClearAndSetDefaults()
        {
            DRAROVEL_ParamsSectionVector tmpVector;
            DRAROVEL_ParamsSectionPixel tmpPixel;
            object obj;

            // Resets section 0 in place by assigning a freshly built default of the same kind.
            // Other section types are left untouched.
            if (this[0] is DRAROVEL_ParamsSectionVector)
            {
                tmpVector = new DRAROVEL_ParamsSectionVector();
                (this[0] as DRAROVEL_ParamsSectionVector).Assign(tmpVector);
                obj = tmpVector;
                __Global.FreeObject(ref obj);
                tmpVector = (DRAROVEL_ParamsSectionVector)obj;
            }
            else if (this[0] is DRAROVEL_ParamsSectionPixel)
            {
                tmpPixel = new DRAROVEL_ParamsSectionPixel();
                // The grid no-value is carried over because it belongs to the data, not to the
                // display defaults.
                tmpPixel.Pixel.GridNoValue = (this[0] as DRAROVEL_ParamsSectionPixel).Pixel.GridNoValue;
                (this[0] as DRAROVEL_ParamsSectionPixel).Assign(tmpPixel);
                obj = tmpPixel;
                __Global.FreeObject(ref obj);
                tmpPixel = (DRAROVEL_ParamsSectionPixel)obj;
            }
        }

        /// <summary>
        /// Add new selected params to the list and select them.
        /// </summary>
        public void Add()
        {
            DRAROVEL_ParamsAbstract param;
            // New entries are always cloned from section 0, so they start from the base settings
            // and not from the selected one.
            param = (FStack[0] as DRAROVEL_ParamsSection).CreateCopy();
            param.FParamsList = this;
            FStack.Add( param );
            this.Selected = FStack.Count - 1;
        }

        /// <summary>
        ///   Delete current selected layer in params stack.
        /// </summary>
        public void Delete()
        {
            // Index 0 is the base section and cannot be deleted. When it is selected, this call
            // does nothing.
            if( this.Selected <= 0 )
                return;

            __Global.FreeObjectNotNil( FStack[ this.Selected ] as DRAROVEL_ParamsSection );
            FStack.Delete( Selected );
            this.Selected = 0  ;
        }

        /// <summary>
        ///   Exchange parameters objects in stack.
        /// </summary>
        /// <param name="_index1">
        ///   index of the first item
        /// </param>
        /// <param name="_index2">
        ///   index of the second item
        /// </param>
        public void Exchange(int _index1, int _index2)
        {
            // Can swap index 0 away, and the selection is not updated, so SelectedObj may then
            // name a different position.
            FStack.Exchange(_index1, _index2);
        }

        /// <summary>
        ///   Loads parameters stack from a list of strings.
        /// </summary>
        /// <param name="_str">
        ///   source string
        /// </param>
        public void LoadFromStrings(DRAROVEL_Strings _str)
        {
            DRAROVEL_Ini _ini;

            _ini = new DRAROVEL_Ini(null, String.Empty);
            try
            {
                string sectionName = String.Format( "[{0}]", DRAROVEL_ParamsSection.INI_SECTION ) ;

                // The INI parser needs a section header. Text without one gets the default header
                // added first, and the header is removed again after parsing so the caller's list
                // comes back unchanged.
                bool sectionExists = false ;
                for (int i = 0; i < _str.Count; i++)
                    if (T_GIS.__Global.CompareText( T_GIS.__Global.Trim(_str[i]), sectionName ) == 0)
                    {
                        sectionExists = true ;
                        break;
                    }
                
                if (!sectionExists)
                    _str.Insert( 0, sectionName );

                _ini.IniObj.SetStrings( _str );
                if (!sectionExists)
                    _str.Delete(0);
                _ini.SetLayer(null);
                this.LoadFromIni( _ini );
            }
            finally
            {
                object obj = _ini;
                __Global.FreeObject(ref obj);
                _ini = (DRAROVEL_Ini)obj;
            }
        }

        /// <summary>
        ///   Save parameters stack to a list of strings.
        /// </summary>
        /// <param name="_str">
        ///   out string
        /// </param>
        virtual public void SaveToStrings(DRAROVEL_Strings _str)
        {
            DRAROVEL_Ini _ini;

            _ini = new DRAROVEL_Ini(null, String.Empty);
            try
            {
                SaveToIni(_ini);
                _ini.IniObj.GetStrings(_str);
            }
            finally
            {
                object obj = _ini;
                __Global.FreeObject(ref obj);
                _ini = (DRAROVEL_Ini)obj;
            }
        }


        /// <summary>
        ///   Load composite params from Ini file. Will add params after clear
        ///   of stack.
        /// </summary>
        /// <param name="_ini">
        ///   Ini file
        /// </param>
        public void LoadFromIni(DRAROVEL_Ini _ini)
        {
            LoadFromIni(_ini, false, false);
        }

        /// <summary>
        ///   Load composite params from Ini file. Will add params after clear
        ///   of stack.
        /// </summary>
        /// <param name="_ini">
        ///   Ini file
        /// </param>
        /// <param name="_subLayer">
        ///   if true, load sublayer params
        /// </param>
        public void LoadFromIni(DRAROVEL_Ini _ini, bool _subLayer)
        {
            LoadFromIni( _ini, _subLayer, false );
        }

        /// <summary>
        ///   Load composite params from Ini file. Will add params after clear
        ///   of stack.
        /// </summary>
        /// <param name="_ini">
        ///   Ini file
        /// </param>
        /// <param name="_subLayer">
        ///   if true, load sublayer params
        /// </param>
        /// <param name="_groups">
        ///   if true, load group params
        /// </param>
        public void LoadFromIni(DRAROVEL_Ini _ini, bool _subLayer, bool _groups)
        {
            int i;

            // Section 0 is loaded into the existing base entry. The stack is cleared only once a
            // second section is found, so input with a single section keeps any extra entries
            // already present.
            if (_subLayer)
            {
                _ini.SetSubSection(0);
                this[0].LoadFromIni(_ini);
                i = 1;

                while (_ini.SetSubSection(i))
                {
                    if (i == 1)
                        Clear();
 
                    // Add makes the new entry the selected one, so this[Selected] writes into the
                    // entry just created.
                    Add();
                    this[Selected].LoadFromIni(_ini);
                    ++i;
                }
            }
            else if (_groups)
            {
                _ini.SetGroupSection(0);
                this[0].LoadFromIni(_ini);
                i = 1;

                while (_ini.SetGroupSection(i))
                {
                    if (i == 1)
                        Clear();

                    Add();
                    this[Selected].LoadFromIni(_ini);
                    ++i;
                }
            }
            else
            {
                _ini.SetSection(0);
                this[0].LoadFromIni(_ini);
                i = 1;
                while (_ini.SetSection(i) )
                {
                    if (i == 1)
                        Clear();

                    Add();
                    this[Selected].LoadFromIni(_ini);
                    ++i;
                }
            }
        }

        /// <summary>
        ///   Save composite params to Ini file. Will erase all past params.
        /// </summary>
        /// <param name="_ini">
        ///   Ini file
        /// </param>
        public void SaveToIni(DRAROVEL_Ini _ini)
        {
            SaveToIni(_ini, false, false);
        }

        /// <summary>
        ///   Save composite params to Ini file. Will erase all past params.
        /// </summary>
        /// <param name="_ini">
        ///   Ini file
        /// </param>
        /// <param name="_subLayer">
        ///   if true, save sublayer params
        /// </param>
        public void SaveToIni(DRAROVEL_Ini _ini, bool _subLayer)
        {
            SaveToIni( _ini, _subLayer, false );
        }

        /// <summary>
        ///   Save composite params to Ini file. Will erase all past params.
        /// </summary>
        /// <param name="_ini">
        ///   Ini file
        /// </param>
        /// <param name="_subLayer">
        ///   if true, save sublayer params
        /// </param>
        /// <param name="_groups">
        ///   if true, save group params
        /// </param>
        public void SaveToIni(DRAROVEL_Ini _ini, bool _subLayer, bool _groups)
        {
            // Clears old sections of the chosen kind first, so a shorter stack does not leave
            // stale numbered sections behind.
            if (_subLayer)
                _ini.ClearSubSections();
            else
            {
                if (_groups)
                    _ini.ClearGroups();
                else
                    _ini.ClearSections();
            }

            int i;
            if (_subLayer)
            {
                for (i = 0; i < this.Count; i++)
                {
                    _ini.SetSubSection(i);
                    this[i].SaveToIni(_ini);
                }
            }
            else
            {
                if (_groups)
                {
                    for (i = 0; i < this.Count; i++)
                    {
                        _ini.SetGroupSection(i);
                        this[i].SaveToIni(_ini);
                    }
                }
                else
                {
                    for (i = 0; i < this.Count; i++)
                    {
                        _ini.SetSection(i);
                        this[i].SaveToIni(_ini);
                    }
                }
            }
        }

        /// <summary>
        ///   Load parameters stack from a file.
        /// </summary>
        /// <param name="_path">
        ///   source file path
        /// </param>
        public void LoadFromFile(String _path)
        {
            DRAROVEL_Ini _ini;

            _ini = new DRAROVEL_Ini(null, _path);
            try
            {
                LoadFromIni(_ini);
            }
            finally
            {
                object obj = _ini;
                __Global.FreeObject(ref obj);
                _ini = (DRAROVEL_Ini)obj;
            }
        }

        /// <summary>
        ///   Save parameters stack to a file.
        /// </summary>
        /// <param name="_path">
        ///   output file path
        /// </param>
        public void SaveToFile(String _path)
        {
            DRAROVEL_Ini _ini;

            _ini = new DRAROVEL_Ini(null, _path );
            try
            {
                // Only values that differ from their defaults are written to the file.
                _ini.WriteFull = false;
                SaveToIni(_ini);
                _ini.Save();
            }
            finally
            {
                object obj = _ini;
                __Global.FreeObject(ref obj);
                _ini = (DRAROVEL_Ini)obj;
            }
        }
    }
}
