using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Field expression of a parameter: the value of a parameter (size, rotation, colour, ...)
    ///   is taken from the field Field of the shape being drawn, multiplied by Factor; with
    ///   Scalable the result is a size that follows the map scale. An empty Field means that the
    ///   plain parameter value is used (see DRAROVEL_ParamsSpecific.GetParamSize).
    /// </summary>
    /// <remarks>
    ///   In an ini file the expression is one value: the field name, followed by ":" and the
    ///   factor (dot decimal) when the factor is not 1 or the expression is scalable, followed by
    ///   ":SCALABLE" when it is scalable. For example "POP:0.5" or "WIDTH:2:SCALABLE".
    /// </remarks>
    public class DRAROVEL_ParamsField
    {
        private const string SCALABLE_TOKEN = "SCALABLE";

        private readonly DRAROVEL_ParamsAbstract FOwner;
        private string FField;
        private double FFactor;
        private bool   FScalable;

        /// <summary>
        ///   Builds an empty expression (no field, factor 1, not scalable).
        /// </summary>
        /// <param name="_owner">
        ///   parameters that own the expression; they are touched when the expression changes
        ///   (may be null)
        /// </param>
        public DRAROVEL_ParamsField( DRAROVEL_ParamsAbstract _owner )
        {
            FOwner    = _owner;
            FField    = "";
            FFactor   = 1;
            FScalable = false;
        }

        private void changed()
        {
            if ( FOwner != null )
                FOwner.Touch();
        }

        /// <summary>
        ///   Copies the expression of _source; a null source clears the expression.
        /// </summary>
        public void Assign( DRAROVEL_ParamsField _source )
        {
            string field    = ( _source != null ) ? _source.FField    : "";
            double factor   = ( _source != null ) ? _source.FFactor   : 1;
            bool   scalable = ( _source != null ) && _source.FScalable;

            if ( ( FField == field ) && ( FFactor == factor ) && ( FScalable == scalable ) )
                return;
            FField    = field;
            FFactor   = factor;
            FScalable = scalable;
            changed();
        }

        /// <summary>
        ///   The expression as it is stored in an ini file (see the remarks of the class).
        /// </summary>
        public string AsText
        {
            get
            {
                if ( __Global.IsStringEmpty( FField ) )
                    return "";
                if ( ( FFactor == 1 ) && !FScalable )
                    return FField;
                string res = FField + ":" + __Global.DotFloatToStr( FFactor );
                if ( FScalable )
                    res = res + ":" + SCALABLE_TOKEN;
                return res;
            }
            set
            {
                string fieldName = "";
                double factor   = 1;
                bool   scalable = false;
                if ( !__Global.IsStringEmpty( value ) )
                {
                    string[] parts = value.Split( ':' );
                    fieldName = parts[0].Trim();
                    if ( parts.Length > 1 && parts[1].Trim().Length > 0 )
                        factor = __Global.DotStrToFloat( parts[1].Trim() );
                    if ( parts.Length > 2 )
                        scalable = string.Equals( parts[2].Trim(), SCALABLE_TOKEN,
                                                  StringComparison.OrdinalIgnoreCase );
                }
                if ( ( FField == fieldName ) && ( FFactor == factor ) && ( FScalable == scalable ) )
                    return;
                FField    = fieldName;
                FFactor   = factor;
                FScalable = scalable;
                changed();
            }
        }

        /// <summary>
        ///   Reads the expression from key _name of the current section of _ini; a missing key
        ///   gives the expression of _default (or an empty one).
        /// </summary>
        public void ReadFromIni( DRAROVEL_Ini _ini, string _name, DRAROVEL_ParamsField _default )
        {
            string def = ( _default != null ) ? _default.AsText : "";
            AsText = _ini.ReadString( _name, def );
        }

        /// <summary>
        ///   Writes the expression to key _name of the current section of _ini; an expression
        ///   equal to _default is not stored.
        /// </summary>
        public void WriteToIni( DRAROVEL_Ini _ini, string _name, DRAROVEL_ParamsField _default )
        {
            string def = ( _default != null ) ? _default.AsText : "";
            _ini.WriteString( _name, AsText, def );
        }

        /// <summary>
        ///   Name of the field the value is read from (empty: no field).
        /// </summary>
        public string Field
        {
            get { return FField; }
            set
            {
                string v = value ?? "";
                if ( FField == v ) return;
                FField = v;
                changed();
            }
        }

        /// <summary>
        ///   Factor applied to the field value.
        /// </summary>
        public double Factor
        {
            get { return FFactor; }
            set
            {
                if ( FFactor == value ) return;
                FFactor = value;
                changed();
            }
        }

        /// <summary>
        ///   If true, the value is a size that follows the map scale.
        /// </summary>
        public bool Scalable
        {
            get { return FScalable; }
            set
            {
                if ( FScalable == value ) return;
                FScalable = value;
                changed();
            }
        }
    }
}
