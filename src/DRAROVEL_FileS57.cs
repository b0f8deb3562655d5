/*
 * Converts an S-57 file into drawing callbacks. The constructor keeps the file path and creates
 * the metadata tables. ParseS57 hands the path and this instance to a T_S57Reader, opens it,
 * builds features and then frees the reader. The helper methods resolve a numeric object-class
 * code against the metadata's class table, or fall back to a fixed palette, and turn the result
 * into pen style, fill, outline, brush, layer and skip decisions. Those decisions are sent through
 * delegate fields that consumers fill via the public events, while FSkipObject keeps the outcome
 * of the last testLayer call.
 */
namespace LorlaRel.NDK
{
  using System;
  using System.Collections.Generic;
  using System.Media;
  using System.Runtime.Versioning;
  using System.Windows.Forms;
  using System.Windows.Interop;
  using System.Xml.Serialization;
  using Microsoft.SqlServer.Types;
  using Microsoft.Win32;

  using LorlaRel.NDK;
  #pragma warning disable 1591

  /// <summary>
  ///   Internal class.
  /// </summary>
  internal class DRAROVEL_FileS57 : LorlaRel.NDK.DRAROVEL_ObjectDisposable
  {
    /// <summary>
    /// Backing store for UseS57Draw, false until a caller sets the property.
    /// </summary>
    internal bool FUseS57Draw = false;
    /// <summary>
    /// Declared as object but created as T_S57Metadata by doConstructor; findObjClass and
    /// findAttrName cast it back with as on every lookup, so it has to keep that type for them to
    /// work.
    /// </summary>
    internal System.Object FS57Metadata;
    /// <summary>
    /// Callback backing fields, each filled through the matching public event below; the helpers
    /// invoke these fields directly rather than going through the events.
    /// </summary>
    internal LorlaRel.NDK.T_ExecNewShape FOnNewShape ;
    internal LorlaRel.NDK.T_ExecEndShape FOnEndShape ;
    internal LorlaRel.NDK.T_ExecAddPart FOnAddPart ;
    internal LorlaRel.NDK.T_ExecAddCoord FOnAddCoord ;
    internal LorlaRel.NDK.T_ExecAddAttr FOnAddAttr ;
    internal LorlaRel.NDK.T_ExecSetColor FOnSetColor ;
    /// <summary>
    /// Shares the T_ExecSetColor signature with FOnSetColor; addFeaColors sends the line colour
    /// here when it also sends a separate fill colour.
    /// </summary>
    internal LorlaRel.NDK.T_ExecSetColor FOnSetOutlineColor ;
    internal LorlaRel.NDK.T_ExecSetStyle FOnSetStyle ;
    internal LorlaRel.NDK.T_ExecSetBrush FOnSetBrush ;
    internal LorlaRel.NDK.DRAROVEL_BusyEvent FOnBusy;
    internal LorlaRel.NDK.T_ExecSetLayer FOnSetLayer;
    /// <summary>
    /// Backing store for LayerName; testLayer replaces a null value with an empty string before
    /// comparing against it.
    /// </summary>
    internal string FLayerName;
    /// <summary>
    /// Path given to the constructor and passed unchanged to T_S57Reader by ParseS57.
    /// </summary>
    internal string fname;
    /// <summary>
    /// Set by testLayer; it is changed only when a filter is set and the class is known, otherwise
    /// it keeps the value from the previous call.
    /// </summary>
    internal bool FSkipObject = false;

    /// <summary>
    /// Creates the metadata object that findObjClass and findAttrName query, so it has to run
    /// before any lookup.
    /// </summary>
    private void doConstructor()
    {
      FS57Metadata = new LorlaRel.NDK.T_S57Metadata();
    }

    /// <summary>
    /// Looks the code up in the lstOC dictionary; a hit returns true with the class as an object, a
    /// miss returns false with null, so callers cast the output only after a true result.
    /// </summary>
    protected internal bool findObjClass(int _objl, out System.Object _objIdx)
    {
      LorlaRel.NDK.T_S57ObjectClass rObjIdx = default(LorlaRel.NDK.T_S57ObjectClass);
      bool Result = false;
      _objIdx = null;
      if ((FS57Metadata as LorlaRel.NDK.T_S57Metadata).lstOC.TryGetValue(_objl, out rObjIdx))
      {
        Result = true;
        _objIdx = rObjIdx;
      }
      return Result;
    }

    /// <summary>
    /// On a miss the outputs stay an empty name and a space for the type and the result is false;
    /// on a hit they carry the entry's an and at values.
    /// </summary>
    protected internal bool findAttrName(int _attrIdx, out string _attrName, out char _attrType)
    {
      LorlaRel.NDK.T_S57Attr rAttrIdx = default(LorlaRel.NDK.T_S57Attr);
      bool Result = false;
      _attrName = ("");
      _attrType = ' ';
      if ((FS57Metadata as LorlaRel.NDK.T_S57Metadata).lstAT.TryGetValue(_attrIdx, out rAttrIdx))
      {
        _attrName = rAttrIdx.an;
        _attrType = rAttrIdx.at;
        Result = true;
      }
      return Result;
    }

    /// <summary>
    /// Reports the class code as an attribute named UnitGlobals.SSU_PRIM with type 'I' and the code
    /// written as a decimal string, for example 43 becomes "43"; nothing is sent without an
    /// OnAddAttr handler.
    /// </summary>
    protected internal void addAttrPrim(int _objl)
    {
      if (FOnAddAttr != null)
      {
        FOnAddAttr((LorlaRel.NDK.UnitGlobals.SSU_PRIM), LorlaRel.RTL.__Global.IntToStr(_objl), ('I'));
      }
    }

    /// <summary>
    /// Chooses pen, fill, outline and brush for a feature of class _objl, and does nothing without
    /// a GUI or an OnSetColor handler. A class found in the metadata with a line or area colour
    /// other than -1 uses its own style and returns early; unknown classes and classes with both
    /// colours at -1 use the fixed palette below.
    /// </summary>
    protected internal void addFeaColors(int _objl)
    {
      System.Object rObjIdx = default(System.Object);
      int lColor = 0;
      int aColor = 0;
      var SelfRef = this;
      if (!LorlaRel.NDK.DRAROVEL_Utils.isGuiRunning()) return ;
      if (FOnSetColor != null)
      {
        {
          if (SelfRef.findObjClass(_objl, out rObjIdx)) 
          {
            lColor = (rObjIdx as LorlaRel.NDK.T_S57ObjectClass).st.linecolor;
            aColor = (rObjIdx as LorlaRel.NDK.T_S57ObjectClass).st.areacolor;
            // -1 marks an unset colour, so a class with both colours at -1 skips this block and is
            // painted like an unknown class.
            if ((lColor != -(1)) || (aColor != -(1)))
            {
              if (FOnSetStyle != null)
              {
                FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle)((rObjIdx as LorlaRel.NDK.T_S57ObjectClass).st.style));
              }
              // gt chooses which colours apply: 1 sends the area colour, 2 sends the line colour,
              // 3 combines both; with any other value only the style is sent before returning.
              int temp0 = (rObjIdx as LorlaRel.NDK.T_S57ObjectClass).gt;
              if (temp0 == 1)
              {
                FOnSetColor(__Global.ConvertColor(aColor));
              }
              else if (temp0 == 2)
              {
                FOnSetColor(__Global.ConvertColor(lColor));
              }
              else if (temp0 == 3)
              {
                // Case 3 with only a line colour, for example aColor -1 and lColor 5: colour 5 is
                // sent as the main colour, and the brush is cleared when the style is non-zero or
                // dp is above 3.
                if ((aColor == -(1)) && (lColor != -(1)))
                {
                  FOnSetColor(__Global.ConvertColor(lColor));
                  if ((rObjIdx as LorlaRel.NDK.T_S57ObjectClass).st.style != 0) FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsClear));
                  else if ((rObjIdx as LorlaRel.NDK.T_S57ObjectClass).dp > 3) FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsClear));
                }
                else 
                {
                  // With an area colour, it becomes the main colour and the line colour (when set)
                  // the outline; the brush is cleared for dp above 3 or a non-zero style, which is
                  // the same test as the branch above in the opposite order.
                  if (aColor != -(1))
                  {
                    FOnSetColor(__Global.ConvertColor(aColor));
                    if (lColor != -(1)) FOnSetOutlineColor(__Global.ConvertColor(lColor));
                    if ((rObjIdx as LorlaRel.NDK.T_S57ObjectClass).dp > 3) FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsClear));
                    else if ((rObjIdx as LorlaRel.NDK.T_S57ObjectClass).st.style != 0) FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsClear));
                  }
                  else 
                  {
                    FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsClear));
                  }
                }
              }
              // Returning here prevents a class that has its own colours from also receiving the
              // palette below.
              return ;
            }
          }
          // Palette defaults: cases that assign only one colour, or none, such as 046 and the
          // 069/154/114/023 group, send these values; the default case sends nothing.
          lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
          aColor = __Global.RGBToColor((int)(167), (int)(224), (int)(233));
          // C# has no octal literals, so a label written as 043 is decimal 43 and matches code 43.
          switch (_objl)
          {
            case 043 :
              aColor = __Global.RGBToColor((int)(133), (int)(213), (int)(224));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 011 :
              aColor = 8421504;
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              if (FOnSetBrush != null) FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsDiagCross));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 012 :
              aColor = __Global.RGBToColor((int)(207), (int)(170), (int)(67));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 013 :
            case 059 :
            case 065 :
              aColor = __Global.RGBToColor((int)(182), (int)(157), (int)(64));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 126 :
            case 072 :
              aColor = __Global.RGBToColor((int)(173), (int)(125), (int)(41));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 116 :
              aColor = __Global.RGBToColor((int)(147), (int)(116), (int)(39));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 051 :
              aColor = __Global.RGBToColor((int)(198), (int)(227), (int)(239));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 085 :
              aColor = 8421504;
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            // Unlike its neighbours this case does not assign lColor, so it sends the default line
            // colour set above, which is the same RGB(165,166,148).
            case 109 :
              aColor = 8421504;
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 119 :
              aColor = 8421504;
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              if (FOnSetBrush != null) FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsClear));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 122 :
              aColor = 8421504;
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 128 :
              aColor = 8421504;
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 155 :
              aColor = __Global.RGBToColor((int)(204), (int)(197), (int)(123));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              if (FOnSetBrush != null) FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsDiagCross));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 129 :
              aColor = 16777215;
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              if (FOnSetBrush != null) FOnSetBrush((LorlaRel.NDK.DRAROVEL_BrushStyle.gisBsCross));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 046 :
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            // Fill and outline get the same value and the pen is set to clear.
            case 302 :
              aColor = 12632256;
              lColor = 12632256;
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsClear));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 069 :
            case 154 :
            case 114 :
            case 023 :
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 071 :
              aColor = __Global.RGBToColor((int)(239), (int)(215), (int)(132));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            case 073 :
              aColor = __Global.RGBToColor((int)(182), (int)(157), (int)(64));
              lColor = __Global.RGBToColor((int)(165), (int)(166), (int)(148));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            // These codes use the default area colour with a dashed outline in RGB(198,77,187).
            case 091 :
            case 092 :
            case 048 :
            case 083 :
            case 022 :
            case 027 :
            case 112 :
            case 020 :
              lColor = __Global.RGBToColor((int)(198), (int)(77), (int)(187));
              if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsDash));
              FOnSetColor(__Global.ConvertColor(aColor));
              FOnSetOutlineColor(__Global.ConvertColor(lColor));
              break;
            default :
              break;
          }
        }                
      }
    }

    /// <summary>
    /// For classes 42 and 4, sets a solid pen and a colour taken from the numeric value of
    /// attribute 87 or 88; other classes get nothing, and without a GUI nothing runs. With another
    /// attribute or an empty value, the starting colour RGB(167,224,233) is sent unchanged.
    /// </summary>
    protected internal void addSndColors(int _objl, int _atId, string _atVl)
    {
      int lColor = 0;
      int vColor = 0;
      if (LorlaRel.NDK.DRAROVEL_Utils.isGuiRunning())
      {
        lColor = __Global.RGBToColor((int)(167), (int)(224), (int)(233));
        {
          if ((_objl == 042) || (_objl == 004)) 
          {
            if (FOnSetStyle != null) FOnSetStyle((LorlaRel.NDK.DRAROVEL_PenStyle.gisPsSolid));
            if ((_atId == 087) && (!__Global.IsStringEmpty(_atVl)))
            {
              // The value is parsed with DotStrToFloat and cut with Trunc; for example "12.7"
              // becomes 12, falls in the 11..20 band and gives RGB(231,243,222). The -5..0 and
              // 6..10 bands share RGB(198,227,239).
              vColor = (int)(LorlaRel.RTL.__Global.Trunc(__Global.DotStrToFloat(_atVl)));
              if ((vColor >= -(5)) && (vColor <= 0)) lColor = __Global.RGBToColor((int)(198), (int)(227), (int)(239));
              else if ((vColor >= 1) && (vColor <= 5)) lColor = __Global.RGBToColor((int)(165), (int)(211), (int)(239));
              else if ((vColor >= 6) && (vColor <= 10)) lColor = __Global.RGBToColor((int)(198), (int)(227), (int)(239));
              else if ((vColor >= 11) && (vColor <= 20)) lColor = __Global.RGBToColor((int)(231), (int)(243), (int)(222));
              else lColor = __Global.RGBToColor((int)(255), (int)(255), (int)(230));
            }
            // Attribute 88 uses the same bands plus a 21..30 band at RGB(182,235,219); "25" gets
            // that colour here, but under attribute 87 it falls to RGB(255,255,230), as do values
            // below -5.
            if ((_atId == 088) && (!__Global.IsStringEmpty(_atVl)))
            {
              vColor = (int)(LorlaRel.RTL.__Global.Trunc(__Global.DotStrToFloat(_atVl)));
              if ((vColor >= -(5)) && (vColor <= 0)) lColor = __Global.RGBToColor((int)(198), (int)(227), (int)(239));
              else if ((vColor >= 1) && (vColor <= 5)) lColor = __Global.RGBToColor((int)(165), (int)(211), (int)(239));
              else if ((vColor >= 6) && (vColor <= 10)) lColor = __Global.RGBToColor((int)(198), (int)(227), (int)(239));
              else if ((vColor >= 11) && (vColor <= 20)) lColor = __Global.RGBToColor((int)(231), (int)(243), (int)(222));
              else if ((vColor >= 21) && (vColor <= 30)) lColor = __Global.RGBToColor((int)(182), (int)(235), (int)(219));
              else lColor = __Global.RGBToColor((int)(255), (int)(255), (int)(230));
            }
            FOnSetColor(__Global.ConvertColor(lColor));
          }
        }
      }
    }

    /// <summary>
    /// Applies the LayerName filter to a feature. When LayerName is non-empty and the class is
    /// known, FSkipObject becomes true when the class's ac text differs from LayerName after both
    /// are trimmed and upper-cased, so " abc " matches "ABC".
    /// </summary>
    protected internal void testLayer(int _objl)
    {
      System.Object rObjIdx = default(System.Object);
      var SelfRef = this;
      // Leaves LayerName as an empty string rather than null after the call, so the comparisons
      // below always receive a string.
      if (SelfRef.LayerName == null) SelfRef.LayerName = ("");
      if (((this as DRAROVEL_FileS57).findObjClass(_objl, out rObjIdx)) && (!__Global.IsStringEmpty(SelfRef.LayerName))
      ) 
      {
        FSkipObject = LorlaRel.RTL.__Global.Trim(LorlaRel.RTL.__Global.UpperCase((rObjIdx as LorlaRel.NDK.T_S57ObjectClass).ac)) 
                      != LorlaRel.RTL.__Global.Trim(LorlaRel.RTL.__Global.UpperCase(SelfRef.LayerName)) ;
      }
    }

    /// <summary>
    /// Returns the class's dp value, or 999 for a code that is missing from the metadata.
    /// </summary>
    protected internal int getLayerPriority(int _objl)
    {
      System.Object rObjIdx = default(System.Object);
      int Result = 0;
      var SelfRef = this;
      if (SelfRef.findObjClass(_objl, out rObjIdx)) 
      {
        Result = (rObjIdx as LorlaRel.NDK.T_S57ObjectClass).dp;
      }
      else Result = 999;
      return Result;
    }

    /// <summary>
    /// Announces the layer for a feature. A known class sends its ac, oc and gt values; an unknown
    /// code sends its text twice and 0, so code 999 gives "999", "999", 0. Nothing is sent without
    /// an OnSetLayer handler.
    /// </summary>
    protected internal void prepareLayer(int _objl)
    {
      System.Object rObjIdx = default(System.Object);
      var SelfRef = this;
      if (FOnSetLayer != null)
      {
        if (SelfRef.findObjClass(_objl, out rObjIdx)) FOnSetLayer((rObjIdx as LorlaRel.NDK.T_S57ObjectClass).ac, (rObjIdx as LorlaRel.NDK.T_S57ObjectClass).oc, (rObjIdx as LorlaRel.NDK.T_S57ObjectClass).gt);
        else FOnSetLayer(LorlaRel.RTL.__Global.IntToStr(_objl), LorlaRel.RTL.__Global.IntToStr(_objl), 0);
      }
    }

    /// <summary>
    /// Frees the metadata through FreeObject by reference, stores back whatever that call leaves in
    /// the variable, and then lets the base class finish its own cleanup.
    /// </summary>
    protected override void doDestroy()
    {
      object ___obj2 = (object) (FS57Metadata);
      __Global.FreeObject(ref ___obj2);
      FS57Metadata = (System.Object) ___obj2;
      base.doDestroy();
    }

    /// <summary>
    ///   Create an instance for the file.
    /// </summary>
    /// <param name="_file">
    ///   file path
    /// </param>
    public DRAROVEL_FileS57(string _file)
    {
      // Only stores the path and builds the metadata; the file is not opened until ParseS57 runs.
      fname = _file;
      doConstructor();
    }

    /// <summary>
    ///   Convert file.
    /// </summary>
    public void ParseS57()
    {
      LorlaRel.NDK.T_S57Reader aFile = default(LorlaRel.NDK.T_S57Reader);
      // Each call builds a fresh reader over fname and passes this instance to it.
      aFile = new LorlaRel.NDK.T_S57Reader(fname, this);
      try
      {
        // Open is called before BuildFeatures, in that order, inside the try block.
        aFile.Open();
        aFile.BuildFeatures();
      }
      finally
      {
        // The finally block frees the reader even when Open or BuildFeatures throws; the exception
        // still reaches the caller.
        object ___obj2 = (object) (aFile);
        __Global.FreeObject(ref ___obj2);
        aFile = (LorlaRel.NDK.T_S57Reader)___obj2;
      }
    }

    /// <summary>
    ///   Indicate if S57 layer should be drawn by S57 draw rules.
    /// </summary>
    public bool UseS57Draw
    {
      get {
        return FUseS57Draw ; 
      }
      set {
        FUseS57Draw = value ; 
      }
    }

    /// <summary>
    ///   Layer to be forced.
    /// </summary>
    public string LayerName
    {
      get {
        return FLayerName ; 
      }
      set {
        FLayerName = value ; 
      }
    }

    /// <summary>
    /// Each event stores its handlers in the matching internal field with Delegate.Combine and
    /// Delegate.Remove; removing the last handler sets the field back to null, which the helpers'
    /// null checks treat as having no handler.
    /// </summary>
    public event LorlaRel.NDK.DRAROVEL_BusyEvent OnBusy
    {
       add
       {
          FOnBusy = (LorlaRel.NDK.DRAROVEL_BusyEvent)(System.Delegate.Combine(FOnBusy, value) as LorlaRel.NDK.DRAROVEL_BusyEvent);
       }
       remove
       {
          FOnBusy = (LorlaRel.NDK.DRAROVEL_BusyEvent)(System.Delegate.Remove(FOnBusy, value) as LorlaRel.NDK.DRAROVEL_BusyEvent);
       }
    }

    public event LorlaRel.NDK.T_ExecNewShape OnNewShape
    {
       add
       {
          FOnNewShape = (LorlaRel.NDK.T_ExecNewShape)(System.Delegate.Combine(FOnNewShape, value) as LorlaRel.NDK.T_ExecNewShape);
       }
       remove
       {
          FOnNewShape = (LorlaRel.NDK.T_ExecNewShape)(System.Delegate.Remove(FOnNewShape, value) as LorlaRel.NDK.T_ExecNewShape);
       }
    }

    public event LorlaRel.NDK.T_ExecEndShape OnEndShape
    {
       add
       {
          FOnEndShape = (LorlaRel.NDK.T_ExecEndShape)(System.Delegate.Combine(FOnEndShape, value) as LorlaRel.NDK.T_ExecEndShape);
       }
       remove
       {
          FOnEndShape = (LorlaRel.NDK.T_ExecEndShape)(System.Delegate.Remove(FOnEndShape, value) as LorlaRel.NDK.T_ExecEndShape);
       }
    }

    public event LorlaRel.NDK.T_ExecAddPart OnAddPart
    {
       add
       {
          FOnAddPart = (LorlaRel.NDK.T_ExecAddPart)(System.Delegate.Combine(FOnAddPart, value) as LorlaRel.NDK.T_ExecAddPart);
       }
       remove
       {
          FOnAddPart = (LorlaRel.NDK.T_ExecAddPart)(System.Delegate.Remove(FOnAddPart, value) as LorlaRel.NDK.T_ExecAddPart);
       }
    }

    public event LorlaRel.NDK.T_ExecAddCoord OnAddCoord
    {
       add
       {
          FOnAddCoord = (LorlaRel.NDK.T_ExecAddCoord)(System.Delegate.Combine(FOnAddCoord, value) as LorlaRel.NDK.T_ExecAddCoord);
       }
       remove
       {
          FOnAddCoord = (LorlaRel.NDK.T_ExecAddCoord)(System.Delegate.Remove(FOnAddCoord, value) as LorlaRel.NDK.T_ExecAddCoord);
       }
    }

    public event LorlaRel.NDK.T_ExecAddAttr OnAddAttr
    {
       add
       {
          FOnAddAttr = (LorlaRel.NDK.T_ExecAddAttr)(System.Delegate.Combine(FOnAddAttr, value) as LorlaRel.NDK.T_ExecAddAttr);
       }
       remove
       {
          FOnAddAttr = (LorlaRel.NDK.T_ExecAddAttr)(System.Delegate.Remove(FOnAddAttr, value) as LorlaRel.NDK.T_ExecAddAttr);
       }
    }

    /// <summary>
    /// addFeaColors returns without doing anything unless this event has a handler.
    /// </summary>
    public event LorlaRel.NDK.T_ExecSetColor OnSetColor
    {
       add
       {
          FOnSetColor = (LorlaRel.NDK.T_ExecSetColor)(System.Delegate.Combine(FOnSetColor, value) as LorlaRel.NDK.T_ExecSetColor);
       }
       remove
       {
          FOnSetColor = (LorlaRel.NDK.T_ExecSetColor)(System.Delegate.Remove(FOnSetColor, value) as LorlaRel.NDK.T_ExecSetColor);
       }
    }

    /// <summary>
    /// addFeaColors sends the outline colour here, both for metadata classes with an area colour
    /// and in most palette cases.
    /// </summary>
    public event LorlaRel.NDK.T_ExecSetColor OnSetOutlineColor
    {
       add
       {
          FOnSetOutlineColor = (LorlaRel.NDK.T_ExecSetColor)(System.Delegate.Combine(FOnSetOutlineColor, value) as LorlaRel.NDK.T_ExecSetColor);
       }
       remove
       {
          FOnSetOutlineColor = (LorlaRel.NDK.T_ExecSetColor)(System.Delegate.Remove(FOnSetOutlineColor, value) as LorlaRel.NDK.T_ExecSetColor);
       }
    }

    public event LorlaRel.NDK.T_ExecSetStyle OnSetStyle
    {
       add
       {
          FOnSetStyle = (LorlaRel.NDK.T_ExecSetStyle)(System.Delegate.Combine(FOnSetStyle, value) as LorlaRel.NDK.T_ExecSetStyle);
       }
       remove
       {
          FOnSetStyle = (LorlaRel.NDK.T_ExecSetStyle)(System.Delegate.Remove(FOnSetStyle, value) as LorlaRel.NDK.T_ExecSetStyle);
       }
    }

    /// <summary>
    /// Brush changes from addFeaColors arrive here, either as a clear brush or as the cross and
    /// diagonal-cross patterns from the palette.
    /// </summary>
    public event LorlaRel.NDK.T_ExecSetBrush OnSetBrush
    {
       add
       {
          FOnSetBrush = (LorlaRel.NDK.T_ExecSetBrush)(System.Delegate.Combine(FOnSetBrush, value) as LorlaRel.NDK.T_ExecSetBrush);
       }
       remove
       {
          FOnSetBrush = (LorlaRel.NDK.T_ExecSetBrush)(System.Delegate.Remove(FOnSetBrush, value) as LorlaRel.NDK.T_ExecSetBrush);
       }
    }

    /// <summary>
    /// prepareLayer raises this with the class's ac, oc and gt values, or with the code as text and
    /// 0 for an unknown class.
    /// </summary>
    public event LorlaRel.NDK.T_ExecSetLayer OnSetLayer
    {
       add
       {
          FOnSetLayer = (LorlaRel.NDK.T_ExecSetLayer)(System.Delegate.Combine(FOnSetLayer, value) as LorlaRel.NDK.T_ExecSetLayer);
       }
       remove
       {
          FOnSetLayer = (LorlaRel.NDK.T_ExecSetLayer)(System.Delegate.Remove(FOnSetLayer, value) as LorlaRel.NDK.T_ExecSetLayer);
       }
    }
  }

  #pragma warning restore 1591
}
