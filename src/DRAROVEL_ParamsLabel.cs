/*
 * Holds the label settings of a vector section: visibility flags, the field and value expressions,
 * alignment, position, font, font colour, logo size and rotation, plus the fill, outline and
 * smart-size settings it reads and writes through its feature base. Most setters first call
 * prepareParams, which returns either this object or a per-shape labels copy that is created
 * lazily on the section. They then write to that target and call Touch only when the value really
 * changes. The font is always held as a private copy and is released through __Global.FreeObject
 * when it is replaced and in doDestroy. LoadFromIni registers per-key readers in a shared global
 * ini context, and SaveToIni writes each value next to a default taken from a fresh instance or
 * from the root section's labels.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Runtime.CompilerServices;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Settings for Labeling classes.
    /// </summary>
    public class DRAROVEL_ParamsLabel : DRAROVEL_ParamsFeature
    {
        /// <summary>
        /// Setters write these fields on whatever object prepareParams returns, which may be a
        /// per-shape copy rather than this instance.
        /// </summary>
        private bool fVisible  ;
        private bool fAllocator;
        private bool fDuplicates;
        private string fField;
        private string fValue;
        private DRAROVEL_LabelAlignment fAlignment;
        private DRAROVEL_LabelPositions fPosition;
        private DRAROVEL_ParamsField fPositionEx;
        private Font fFontLabel;
        private Color fFontColorLabel;
        private DRAROVEL_ParamsField fFontColorEx;
        /// <summary>
        /// Logo width and height are exposed as Width and Height and stored as PRM_WIDTH and
        /// PRM_HEIGHT in the ini file.
        /// </summary>
        private int fLogo_Height;
        private int fLogo_Width;
        private double fLogo_Rotation;
        private DRAROVEL_ParamsField fRotationEx;
        /// <summary>
        /// True when the last size passed to AssignSizeToFont was negative; RestoreSizeFromFont
        /// then reports the size as negative so the flag survives a save and load.
        /// </summary>
        private bool fInternalLeading ;

        /// <summary>
        /// Builds the label parameters. LoadFromIni needs a font, so a default one (Arial, 8 pt)
        /// is made; the font and the field expressions are owned by this object.
        /// </summary>
        public DRAROVEL_ParamsLabel() : base()
        {
            fFontLabel   = new Font("Arial", 8f);
            // The three expression fields are created with this object as their owner and released
            // in doDestroy.
            fPositionEx  = new DRAROVEL_ParamsField(this);
            fFontColorEx = new DRAROVEL_ParamsField(this);
            fRotationEx  = new DRAROVEL_ParamsField(this);
        }

        /// <summary>
        /// Set Visible.
        /// </summary>
        /// <param name="_value">visible value</param>
        protected void setVisible(bool _value)
        {
            // prepareParams may hand back a different object, so the compare, the write and Touch
            // all go to obj; an unchanged value returns early and raises no change notification.
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            if (obj.fVisible == _value ) return;
            obj.fVisible = _value;
            obj.Touch();
        }

        /// <summary>
        /// Set Allocator flag.
        /// </summary>
        /// <param name="_value">allocator value</param>
        protected void setAllocator(bool _value)
        {
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            // Same pattern as setVisible: a write and Touch happen only on an actual change.
            if (obj.fAllocator == _value) return;
            obj.fAllocator = _value;
            obj.Touch();
        }

        /// <summary>
        /// Set Duplicates.
        /// </summary>
        /// <param name="_value">duplicates value</param>
        protected void setDuplicates (bool _value)
        {
            // The duplicates flag follows the same compare, write and Touch order on the prepared
            // object.
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();
            if (obj.fDuplicates  == _value ) return;
            obj.fDuplicates  = _value ;
            obj.Touch();
        }

        /// <summary>
        /// Set Field.
        /// </summary>
        /// <param name="_value">field name</param>
        protected void setField (string _value)
        {
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();
            // The name is converted with DeNormalizedSQLName before the comparison, so a spelling
            // that converts to the stored name counts as unchanged and causes no Touch.
            string fieldname = __Global.DeNormalizedSQLName(_value);

            if (obj.fField == fieldname) return;
            obj.fField = fieldname;
            obj.Touch();
        }

        /// <summary>
        /// Set value.
        /// </summary>
        /// <param name="_value">string value</param>
        protected void setValue(string _value)
        {
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            // String comparison is by value, so reassigning an equal string leaves the object
            // untouched.
            if (obj.fValue == _value) return;
            obj.fValue = _value;
            obj.Touch();
        }

        /// <summary>
        /// Set Alignment.
        /// </summary>
        /// <param name="_value">label alignment</param>
        protected void setAlignment(DRAROVEL_LabelAlignment _value)
        {
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            // The enum compare skips Touch when the alignment already matches.
            if (obj.fAlignment ==_value ) return;
            obj.fAlignment =_value ;
            obj.Touch();
        }

        /// <summary>
        /// Set Position.
        /// </summary>
        /// <param name="_value">label position</param>
        protected void setPosition(DRAROVEL_LabelPositions _value)
        {
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            // Same compare and Touch sequence as the other setters, applied to the position enum.
            if (obj.fPosition  == _value) return;
            obj.fPosition  = _value;
            obj.Touch();
        }

        /// <summary>
        /// Set Font.
        /// </summary>
        /// <param name="_value">font value</param>
        protected void setFont (Font _value)
        {
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            // Two fonts count as equal when all six construction attributes match, and then the
            // call returns without freeing or touching anything. The comparison is skipped when
            // _value is null, so a null _value always gets past this point.
            if ( obj.fFontLabel != null && _value != null ) {
                if (obj.fFontLabel.Name == _value.Name &&
                    obj.fFontLabel.Size == _value.Size &&
                    obj.fFontLabel.Style == _value.Style &&
                    obj.fFontLabel.Unit == _value.Unit && 
                    obj.fFontLabel.GdiCharSet == _value.GdiCharSet &&
                    obj.fFontLabel.GdiVerticalFont == _value.GdiVerticalFont )
                    return;
            }

           // The current font is released before the new copy is made; with a null _value the
           // field keeps whatever FreeObject writes back through the ref.
           object oldfont = obj.fFontLabel;
           __Global.FreeObject(ref oldfont);
           obj.fFontLabel = (Font)oldfont;
 
           // A new Font is constructed from _value's attributes, so this object owns its own font
           // and the caller keeps its instance.
           if (_value != null)
               obj.fFontLabel = new Font(_value.Name, _value.Size, _value.Style, _value.Unit, _value.GdiCharSet, _value.GdiVerticalFont);
 
            // Touch runs for every path that gets past the equality check, including a null
            // _value.
            obj.Touch();
        }

        /// <summary>
        /// Get Font.
        /// </summary>
        /// <returns> font value</returns>
        protected Font getFont()
        {
            Font retval = fFontLabel;
            // Reading the font also stores the colour evaluated from fFontColorEx into
            // fFontColorLabel, so every Font read can change the stored font colour.
            fFontColorLabel = GetParamColor(fFontColorLabel, fFontColorEx);
            return retval;
        }

        /// <summary>
        /// Get Font color.
        /// </summary>
        /// <returns> color value</returns>
        protected Color getFontColor()
        {
            // Unlike getFont, this returns the evaluated colour without storing it back.
            Color retval = GetParamColor(fFontColorLabel, fFontColorEx);

            return retval;
        }

        /// <summary>
        /// Set Logo height.
        /// </summary>
        /// <param name="_value">height</param>
        protected void setHeight(int _value)
        {
            // Height is stored unchanged, with no range check; Touch fires only when it differs.
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            if (obj.fLogo_Height == _value) return;
            obj.fLogo_Height = _value;
            obj.Touch();
        }

        /// <summary>
        /// Set Logo width.
        /// </summary>
        /// <param name="_value">width</param>
        protected void setWidth (int _value)
        {
            // Width follows the same rule as setHeight.
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            if (obj.fLogo_Width == _value) return;
            obj.fLogo_Width = _value;
            obj.Touch();
        }

        /// <summary>
        /// Set Rotation.
        /// </summary>
        /// <param name="_value">rotation</param>
        protected void setRotate(double _value)
        {
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)prepareParams();

            // Exact double comparison: any difference, however small, counts as a change.
            if (obj.fLogo_Rotation == _value) return;
            obj.fLogo_Rotation = _value;
            obj.Touch();
        }

        /// <summary>
        /// Get Rotation.
        /// </summary>
        /// <returns> rotation value</returns>
        protected double getRotate()
        {
            // Rotate therefore returns the value produced by GetParamRotate from the stored angle
            // and the rotation expression, which need not equal the last value set.
            return GetParamRotate(fLogo_Rotation, fRotationEx);
        }

        /// <summary>
        /// Picks the object that setters should edit. When the parent section has a shape attached,
        /// edits go to that section's FLabels, which is created on first use; otherwise they go to
        /// this instance.
        /// </summary>
        internal override DRAROVEL_ParamsVector prepareParams()
        {
            DRAROVEL_ParamsVector retval ;

            if ((Parent != null) && ((Parent as DRAROVEL_ParamsSectionVector).FShape != null))
            {
                    DRAROVEL_ParamsSectionVector pp = prepareParamsVector();
                    if (pp.FLabels == null)
                    {
                        // The copy is made only once per section; later calls find FLabels set and
                        // reuse it, so a run of setters all edit the same copy.
                        retval = (DRAROVEL_ParamsLabel)CreateCopy();
                        retval.Parent = pp;
                        pp.FLabels = (DRAROVEL_ParamsLabel)retval;
                    }
                    else
                    {
                        retval = pp.FLabels;
                    }
            }
            else
            {
                retval = this;
            }

            return retval;
        }

        /// <summary>
        /// Copies label settings from _source; a null source copies from a temporary default
        /// instance, which resets every label field to constructor defaults.
        /// </summary>
        internal override void assignInternal(TPersistent _source) 
        {
            TPersistent srcp;

            if (_source == null)
                srcp = new DRAROVEL_ParamsLabel();
            else
                srcp = _source;

            try
            {
                // A source of another type gets past this block and only base.assignInternal
                // copies from it.
                if (srcp is DRAROVEL_ParamsLabel )
                {
                    fVisible      = (srcp as DRAROVEL_ParamsLabel).Visible;
                    fAllocator    = (srcp as DRAROVEL_ParamsLabel).Allocator;
                    fDuplicates   = (srcp as DRAROVEL_ParamsLabel).Duplicates;
                    fField        = (srcp as DRAROVEL_ParamsLabel).Field;
                    fValue        = (srcp as DRAROVEL_ParamsLabel).Value;

                    fAlignment    = (srcp as DRAROVEL_ParamsLabel).Alignment;
                    fPosition     = (srcp as DRAROVEL_ParamsLabel).Position;
                    fPositionEx.Assign((srcp as DRAROVEL_ParamsLabel).PositionEx);
                    // Rotate on the source returns the evaluated angle from getRotate, and that
                    // value is what gets stored here.
                    fLogo_Rotation= (srcp as DRAROVEL_ParamsLabel).Rotate;
                    fRotationEx.Assign((srcp as DRAROVEL_ParamsLabel).RotateEx);

                    // Font, font colour and the internal-leading flag are copied only when the
                    // source has a font; otherwise all three keep their current values.
                    if ((srcp as DRAROVEL_ParamsLabel).Font != null)
                    {
                        // The copy is built before the old font is released, so assigning an
                        // object to itself still reads a live font.
                        Font tmpfont = new Font((srcp as DRAROVEL_ParamsLabel).Font.Name, 
                                                (srcp as DRAROVEL_ParamsLabel).Font.Size, 
                                                (srcp as DRAROVEL_ParamsLabel).Font.Style, 
                                                (srcp as DRAROVEL_ParamsLabel).Font.Unit, 
                                                (srcp as DRAROVEL_ParamsLabel).Font.GdiCharSet, 
                                                (srcp as DRAROVEL_ParamsLabel).Font.GdiVerticalFont);
                        if (fFontLabel != null)
                        {
                            object oldfont = fFontLabel;
                            __Global.FreeObject(ref oldfont);
                            fFontLabel = (Font)oldfont;
                        }
                        
                        fFontLabel = tmpfont;

                        // FontColor on the source is the evaluated colour from getFontColor, not
                        // necessarily its raw stored colour.
                        fFontColorLabel = (srcp as DRAROVEL_ParamsLabel).FontColor;
                        fInternalLeading = (srcp as DRAROVEL_ParamsLabel).RestoreInternalLeadingFlag();
                    }

                    fFontColorEx.Assign((srcp as DRAROVEL_ParamsLabel).FontColorEx);
                    fLogo_Height = (srcp as DRAROVEL_ParamsLabel).Height;
                    fLogo_Width  = (srcp as DRAROVEL_ParamsLabel).Width;
                    
                }
                // The base part (fill, outline and related settings) is copied after the
                // label-specific fields.
                base.assignInternal(srcp);
            }
            finally
            {
                // srcp differs from _source only when the temporary default was created above, so
                // only that temporary object is released.
                if (srcp != _source)
                {
                    object tmp = srcp;
                    __Global.FreeObject(ref tmp);
                    srcp = (TPersistent)tmp;
                }
            }
        }

        /// <summary>
        /// Releases the owned font and the three expression objects, then lets the base release its
        /// own resources.
        /// </summary>
        protected override void doDestroy()
        {
            object tmp = fFontLabel;
            __Global.FreeObject(ref tmp);
            fFontLabel = (Font)tmp;
            tmp = fFontColorEx;
            __Global.FreeObject(ref tmp);
            fFontColorEx = (DRAROVEL_ParamsField)tmp;
            tmp = fPositionEx;
            __Global.FreeObject(ref tmp);
            fPositionEx = (DRAROVEL_ParamsField)tmp;
            tmp = fRotationEx;
            __Global.FreeObject(ref tmp);
            fRotationEx = (DRAROVEL_ParamsField)tmp;
            base.doDestroy();
        }

        /// <summary>
        /// Assign another object to own instance.
        /// </summary>
        /// <param name="_source">source object</param>
        public override void Assign(TPersistent _source)
        {
            // Assignment goes to the object prepareParams selects, so assigning to a shape-bound
            // label fills the per-shape copy.
            DRAROVEL_ParamsLabel obj = (DRAROVEL_ParamsLabel)(prepareParams());

            obj.assignInternal(_source);
        }

        /// <summary>
        /// Load an object properties from a file/registry.
        /// </summary>
        /// <param name="_ini">
        /// ini file object
        /// </param>
        public override void LoadFromIni ( DRAROVEL_Ini _ini )
        {
            // Most keys are added to the global iniCtx with a setter delegate and the current
            // value, and the context is finalized with _ini in the finally block; the font keys
            // are instead read from _ini at once.
            __Global.prepareIniContext();
            try
            {
                #region callback methods 
                __Global.iniCtx.Add("VISIBLE"        , new T_readBoolean(new T_setBoolean(setVisible)  , Visible   ));
                __Global.iniCtx.Add("ALLOCATOR"      , new T_readBoolean(new T_setBoolean(setAllocator), Allocator ));
                __Global.iniCtx.Add("DUPLICATES"     , new T_readBoolean(new T_setBoolean(setDuplicates), Duplicates));
                __Global.iniCtx.Add("FIELD"          , new T_readString (new T_setString (setField)    , Field     ));
                __Global.iniCtx.Add("VALUE"          , new T_readString (new T_setString (setValue)    , Value     ));
                // Name, size and style are applied one by one, and each builds a new font from the
                // current one, so each step keeps the attributes the others set.
                AssignNameToFont(_ini.ReadString ( "FONT_NAME"       , Font.Name));
                // With the flag set the default size is negative: an 8 pt font gives a default of
                // -8, and AssignSizeToFont(-8) keeps the size at 8 and the flag true.
                if (fInternalLeading)
                    AssignSizeToFont(_ini.ReadInteger("FONT_SIZE", (int)LorlaRel.RTL.__Global.Round(-Font.Size)));
                else
                    AssignSizeToFont(_ini.ReadInteger("FONT_SIZE", (int)LorlaRel.RTL.__Global.Round(Font.Size)));
                AssignStyleToFont (_ini.ReadFontStyle ( "FONT_STYLE"    , Font.Style));
                // FontColor's setter writes the field directly, so this read bypasses
                // prepareParams and Touch.
                FontColor       =  _ini.ReadColor  ( "FONT_COLOR"      , FontColor );
                __Global.iniCtx.Add("FONT_COLOR_EX"   , new T_readField(_ini, FontColorEx, FontColorEx));

                __Global.iniCtx.Add("PRM_WIDTH"         , new T_readInteger (new T_setInteger (setWidth)       , Width));
                __Global.iniCtx.Add("PRM_HEIGHT"        , new T_readInteger (new T_setInteger (setHeight)      , Height));
                __Global.iniCtx.Add("POSITION"          , new T_readPosition(new T_setPosition(setPosition)    , Position));
                __Global.iniCtx.Add("POSITION_EX"       , new T_readField(_ini, PositionEx, PositionEx));
                __Global.iniCtx.Add("ALIGNMENT"         , new T_readAlignment(new T_setAlignment(setAlignment), Alignment));
                __Global.iniCtx.Add("ROTATE"            , new T_readFloat(new T_setFloat(setRotate)      , Rotate));
                __Global.iniCtx.Add("ROTATE_EX"         , new T_readField(_ini, RotateEx, RotateEx));
                // The keys from here on map to colour, bitmap, pattern, outline, smart-size and
                // legend setters that this class inherits.
                __Global.iniCtx.Add("COLOR"             , new T_readColor(new T_setColor(setColor)       , Color));
                __Global.iniCtx.Add("COLOR_EX"          , new T_readField(_ini, ColorEx, ColorEx));
                __Global.iniCtx.Add("BITMAP"            , new T_readBitmapSafe(new T_setBitmapSafe(setBitmapSafe), RestoreBitmap()));
                __Global.iniCtx.Add("PATTERN"           , new T_readPattern(new T_setPattern(setPattern),  Pattern));
                __Global.iniCtx.Add("OUTLINE_STYLE"     , new T_readPen (new T_setPen (setOutlineStyle)  , OutlineStyle));
                __Global.iniCtx.Add("OUTLINE_WIDTH"     , new T_readInteger (new T_setInteger (setOutlineWidth), OutlineWidth));
                __Global.iniCtx.Add("OUTLINE_WIDTH_EX"  , new T_readField(_ini, OutlineWidthEx, OutlineWidthEx));
                __Global.iniCtx.Add("OUTLINE_COLOR"     , new T_readColor(new T_setColor(setOutlineColor), OutlineColor));
                __Global.iniCtx.Add("OUTLINE_COLOR_EX"  , new T_readField(_ini, OutlineColorEx, OutlineColorEx));
                __Global.iniCtx.Add("OUTLINE_BITMAP"    , new T_readBitmapSafe(new T_setBitmapSafe(setOutlineBitmapSafe), RestoreOutlineBitmap()));
                __Global.iniCtx.Add("OUTLINE_PATTERN"   , new T_readPattern(new T_setPattern(setOutlinePattern), OutlinePattern));
                __Global.iniCtx.Add("SMART_SIZE"        , new T_readInteger(new T_setInteger(setSmartSize), SmartSize)); 
                __Global.iniCtx.Add("SMART_SIZE_FIELD"  , new T_readString(new T_setString(setSmartSizeField), SmartSizeField)); 
                __Global.iniCtx.Add("SHOW_LEGEND"       , new T_readBoolean(new T_setBoolean(setShowLegend), ShowLegend)); 
                #endregion
            }
            finally
            {
                __Global.finalizeIniContext(_ini);
            }
        }
       
        /// <summary>
        /// Save an object properties to a file/registry.
        /// </summary>
        /// <param name="_ini">
        /// ini file object
        /// </param>
        public override void SaveToIni(DRAROVEL_Ini _ini)
        {
            // Defaults for comparison: a fresh instance when this is the root section's Labels,
            // otherwise the root's Labels themselves.
            DRAROVEL_ParamsLabel defp;

            if ((GetRoot() as DRAROVEL_ParamsSectionVector).Labels == this)
                defp = new DRAROVEL_ParamsLabel();
            else
                defp = (GetRoot() as DRAROVEL_ParamsSectionVector).Labels;
                
            try {
                _ini.WriteBoolean ( "VISIBLE"        , Visible        , defp.Visible);
                _ini.WriteBoolean ( "ALLOCATOR"      , Allocator      , defp.Allocator);
                _ini.WriteBoolean ( "DUPLICATES"     , Duplicates     , defp.Duplicates);
                _ini.WriteString  ( "FIELD"          , Field          , defp.Field );
                _ini.WriteString  ( "VALUE"          , Value          , defp.Value );
                _ini.WriteString  ( "FONT_NAME"      , Font.Name      , defp.Font.Name);
                // The size is written through RestoreSizeFromFont, so a 9 pt font with the
                // internal-leading flag set is written as -9 and read back with the flag on.
                _ini.WriteInteger ( "FONT_SIZE"      , (int)LorlaRel.RTL.__Global.Round(RestoreSizeFromFont()) , (int)LorlaRel.RTL.__Global.Round(defp.RestoreSizeFromFont()));
                _ini.WriteFontStyle ( "FONT_STYLE"   , Font.Style , defp.Font.Style);
                _ini.WriteColor   ( "FONT_COLOR"     , FontColor      , defp.FontColor);
                FontColorEx.WriteToIni(_ini, "FONT_COLOR_EX"  , defp.FontColorEx);

                _ini.WriteInteger ( "PRM_WIDTH"      , Width          , defp.Width);
                _ini.WriteInteger ( "PRM_HEIGHT"     , Height         , defp.Height);
                _ini.WritePosition( "POSITION"       , Position       , defp.Position );
                PositionEx.WriteToIni(_ini, "POSITION_EX", defp.PositionEx);
                _ini.WriteAlignment( "ALIGNMENT"     , Alignment      , defp.Alignment );
                // Rotate yields the evaluated angle from GetParamRotate, and that is the value
                // written.
                _ini.WriteFloat   ( "ROTATE"         , Rotate         , defp.Rotate);
                RotateEx.WriteToIni  (_ini, "ROTATE_EX", defp.RotateEx);
                _ini.WriteColor   ( "COLOR"          , Color          , defp.Color);
                ColorEx.WriteToIni( _ini, "COLOR_EX", defp.ColorEx);
                _ini.WriteBitmap  ( "BITMAP"         , RestoreBitmap() , defp.RestoreBitmap());
                _ini.WritePattern ( "PATTERN"        , Pattern        , defp.Pattern);
                _ini.WritePen     ( "OUTLINE_STYLE"      , OutlineStyle , defp.OutlineStyle );
                _ini.WriteInteger ( "OUTLINE_WIDTH"      , OutlineWidth , defp.OutlineWidth );
                OutlineWidthEx.WriteToIni(_ini, "OUTLINE_WIDTH_EX", defp.OutlineWidthEx);
                _ini.WriteColor   ( "OUTLINE_COLOR"      , OutlineColor , defp.OutlineColor);
                OutlineColorEx.WriteToIni(_ini, "OUTLINE_COLOR_EX", defp.OutlineColorEx);
                _ini.WriteBitmap  ( "OUTLINE_BITMAP"     , RestoreOutlineBitmap() , defp.RestoreOutlineBitmap());
                _ini.WritePattern ( "OUTLINE_PATTERN"    , OutlinePattern , defp.OutlinePattern);
                _ini.WriteInteger ( "SMART_SIZE"         , SmartSize      , defp.SmartSize);
                _ini.WriteString  ( "SMART_SIZE_FIELD"   , SmartSizeField , defp.SmartSizeField );
                _ini.WriteBoolean ( "SHOW_LEGEND"        , ShowLegend      , defp.ShowLegend);
            }
            finally
            {
                // Only the temporary default built above is released; the root's Labels object is
                // not owned here.
                if ((GetRoot() as DRAROVEL_ParamsSectionVector).Labels == this)
                {
                    object tmp = defp;
                    __Global.FreeObject(ref tmp);
                    defp = (DRAROVEL_ParamsLabel)tmp;
                }
            }
        }

        /// <summary>
        /// Assign font name and respect style.
        /// </summary>
        public void AssignNameToFont ( string _name ) 
        {
            // Skips work when the name already matches; otherwise a font with the new name and all
            // other attributes kept is passed through the Font setter, which makes its own copy.
            if (fFontLabel.Name == _name)
                return;

            if (fFontLabel != null)
            {
                Font tmp_font = new Font ( _name, fFontLabel.Size, fFontLabel.Style,
                                           fFontLabel.Unit, fFontLabel.GdiCharSet, fFontLabel.GdiVerticalFont);
                Font = tmp_font;
            }
        }

        /// <summary>
        /// Assign size to font as directly.
        /// </summary>
        public void AssignSizeToFont    ( float _size ) 
        {
            // A negative _size marks the internal-leading flag and uses its magnitude; a
            // non-negative one clears the flag. The unit is always Point.
            if (fFontLabel != null)
            {
                
                   float size;
                   GraphicsUnit unit;
                   if (_size < 0) 
                   {
                      size = -_size;
                      unit = GraphicsUnit.Point;
                      fInternalLeading = true;
                   }
                   else 
                   {
                     size = _size;
                     unit = GraphicsUnit.Point;
                     fInternalLeading = false;
                   }

                   // The flag is already updated before this check, so AssignSizeToFont(-8) on an
                   // 8 pt font only turns the flag on and returns without building a font.
                   if (fFontLabel.Size == size)
                       return;

                   Font _font = new Font(fFontLabel.Name, size, fFontLabel.Style, unit, 
                                          fFontLabel.GdiCharSet, fFontLabel.GdiVerticalFont);
                   try
                   {
                       Font = _font ;
                   }
                   finally
                   {
                       // The temporary font is released after the Font setter has stored its own
                       // copy.
                       object tmp = _font;
                       __Global.FreeObject(ref tmp);
                       _font = (Font)tmp;
                   }
                
            }
        }
        
        /// <summary>
        /// Size from a font.
        /// </summary>
        /// <returns>
        /// size directly from a Font.Size, negative if the internal leading flag is set
        /// </returns>
        public float RestoreSizeFromFont()
        {
            // Examples: an 8 pt font with the flag set returns -8; without the flag it returns 8.
            bool def = true;
           float retval;
            if (fInternalLeading == def)
                retval = -fFontLabel.Size;
            else
                retval = fFontLabel.Size;
            
            return retval;
        }
      
        /// <summary>
        /// Resore for FontLabel -> InternalLeading flag
        /// </summary>
        public bool RestoreInternalLeadingFlag()
        {
            // Returns the internal-leading flag; assignInternal uses it to copy the flag between
            // objects.
            bool retval = fInternalLeading;

            return retval ;
        }

        /// <summary>
        /// Assign style to font and respect style.
        /// </summary>
        public void AssignStyleToFont(FontStyle _style )
        {
            // Returns early when the style already matches; otherwise it builds a font that keeps
            // name, size, unit and charset, and assigns it through the Font setter.
            if (fFontLabel.Style == _style)
                return;

            if (fFontLabel != null)
            {
                Font tmp_font = new Font(fFontLabel.Name, fFontLabel.Size, _style,
                                         fFontLabel.Unit, fFontLabel.GdiCharSet, fFontLabel.GdiVerticalFont);
                Font = tmp_font;
            }
        }

        /// <summary>
        /// Visibility flag.
        /// </summary>
        public bool Visible
        {
            get
            {
                return fVisible;
            }
            set
            {
                // Routed through setVisible, so the write reaches the prepared object and triggers
                // Touch.
                setVisible(value);
            }
        }

        /// <summary>
        /// Allocator flag.
        /// </summary>
        public bool Allocator
        {
            get
            {
                return fAllocator;
            }
            set
            {
                // Routed through setAllocator, so only a changed value raises Touch.
                setAllocator(value);
            }
        }


        /// <summary>
        /// Duplicates flag.
        /// </summary>
        public bool Duplicates
        {
            get
            {
                return fDuplicates;
            }
            set
            {
                // Routed through setDuplicates on the prepared object.
                setDuplicates(value);
            }
        }

        /// <summary>
        /// Expression evaluated prior labeling.
        /// </summary>
        public string Field 
        {
            get
            {
                    return fField;
            }
            set
            {
                // The stored value is the result of DeNormalizedSQLName, so the getter may return
                // a different spelling than was set.
                setField(value);
            }
        }

        /// <summary>
        /// Expression evaluated prior labeling.
        /// </summary>
        public string Value 
        {
            get
            {
                return fValue;
            }
            set
            {
                // Routed through setValue, which stores the string unchanged.
                setValue(value);
            }
        }


        /// <summary>
        /// Shape label's alignment.
        /// </summary>
        public DRAROVEL_LabelAlignment Alignment 
        {
            get
            {
                return fAlignment;
            }
            set
            {
                // Routed through setAlignment on the prepared object.
                setAlignment(value);
            }
        }

        /// <summary>
        /// Shape label's position.
        /// </summary>
        public DRAROVEL_LabelPositions Position 
        {
            get
            {
                return fPosition;
            }
            set
            {
                // Routed through setPosition on the prepared object.
                setPosition(value);
            }
        }

        /// <summary>
        /// Field that return position of a shape label.
        /// </summary>
        public DRAROVEL_ParamsField PositionEx
        {
            get
            {
                    // Read-only reference to the owned expression; callers change it in place, and
                    // Assign copies into it rather than replacing it.
                    return fPositionEx;
            }
        }

        /// <summary>
        /// Label Font.
        /// </summary>
        public Font Font
        {
            get
            {
                // Reading Font goes through getFont, which also refreshes the stored font colour.
                return getFont();
            }
            set 
            {
                // Goes through setFont, which stores a private copy of the font on the prepared
                // object.
                setFont(value);
            }
        }

        /// <summary>
        /// Label Font color.
        /// </summary>
        public Color FontColor
        {
            get
            {
                // Returns the colour evaluated from the stored colour and fFontColorEx.
                return getFontColor();
            }
            set
            {
                // Writes only this instance's field, with no prepareParams redirection and no
                // Touch.
                this.fFontColorLabel = value;
            }
        }

        /// <summary>
        /// Field that return font color of a label.
        /// </summary>
        public DRAROVEL_ParamsField FontColorEx
        {
            get
            {
                // Owned expression for the font colour; getFontColor and getFont use it in
                // GetParamColor.
                return fFontColorEx;
            }
        }

        /// <summary>
        /// Height of a bitmap.
        /// </summary>
        public int Height
        {
            get
            {
                return fLogo_Height;
            }
            set
            {
                // Routed through setHeight on the prepared object.
                setHeight(value);
            }
        }

        /// <summary>
        /// Width of a bitmap.
        /// </summary>
        public int Width
        {
            get
            {
                return fLogo_Width;
            }
            set
            {
                // Routed through setWidth on the prepared object.
                setWidth(value);
            }
        }

        /// <summary>
        /// Rotation angle of a logo.
        /// </summary>
        public double Rotate
        {
            get
            {
                // Goes through getRotate, so the angle read back can differ from the one assigned.
                return getRotate();
            }
            set
            {
                setRotate(value);
            }
        }

        /// <summary>
        /// Field that return bitmap rotation of a label.
        /// </summary>
        public DRAROVEL_ParamsField RotateEx
        {
            get
            {
                // Owned expression that getRotate combines with the stored angle.
                return fRotationEx;
            }
        }

        /// <summary>
        /// Every label instance reports the same shared metaclass singleton.
        /// </summary>
        public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.Instance ;
        }
        #region Nested Classes

        /// <summary>
        /// Meta class.
        /// </summary>
        public new class MetaClass : DRAROVEL_ParamsFeature.MetaClass
        {
            /// <summary>
            /// Created once when the nested type is first used and shared afterwards.
            /// </summary>
            internal static readonly DRAROVEL_ParamsLabel.MetaClass fInstance = new DRAROVEL_ParamsLabel.MetaClass();

            public static DRAROVEL_ParamsLabel.MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    // Tells callers working with the metaclass which concrete type it describes.
                    return typeof(DRAROVEL_ParamsLabel);
                }
            }

            public override Object @new()
            {
                // Creates a label with constructor defaults: an 8 pt Arial font and fresh
                // expression objects.
                return new DRAROVEL_ParamsLabel();
            }
        }
        #endregion
    }
}
