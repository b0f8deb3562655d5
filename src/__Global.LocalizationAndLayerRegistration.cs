using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Global routines and objects.
    /// </summary>
    public static partial class __Global
    {
        internal static LorlaRel.RTL.TDictionary<string, LorlaRel.NDK.T_read> iniCtx ;
        internal static int iniCtxLevel;
        /// <summary>
    /// Object holding resource strings.
    /// </summary>
    public static DRAROVEL_LocalizedNotification LocalizedNotification  ;
        private static readonly object localizedStringsLock = new object();

        /// <summary>
    /// Text of current character map.
    /// </summary>
    public static string GIS_RS_CHARSET  ;

        /// <summary>
    /// Localized string.
    /// </summary>
    public static string GIS_RS_GENERAL_ALLFILES  ;

        /// <summary>
    /// Localized string.
    /// </summary>
    public static string GIS_RS_GENERAL_COMMONFILES  ;

        /// <summary>
    /// Localized string.
    /// </summary>
    public static string GIS_RS_GENERAL_ALLPROJECT  ;

        /// <summary>
    /// Localized string.
    /// </summary>
    public static string GIS_RS_GENERAL_ALLVECTOR  ;

        /// <summary>
    /// Localized string.
    /// </summary>
    public static string GIS_RS_GENERAL_ALLGRID  ;

        /// <summary>
    /// Localized string.
    /// </summary>
    public static string GIS_RS_GENERAL_ALLPIXEL  ;

        /// <summary>
    /// List of registered drivers.
    /// </summary>
    public static LorlaRel.NDK.DRAROVEL_ObjectList lstRegisteredLayers ;

        /// <summary>
    /// List of common drivers.
    /// </summary>
    public static LorlaRel.RTL.TDictionary<string, int> lstCommonLayers ;

        // Written in managed code (kernel32 FillMemory is Windows only), so it works on every
        // platform.
        internal static void FillMemory(IntPtr Destination, uint Length, byte Fill)
        {
            for (uint i = 0; i < Length; i++)
                System.Runtime.InteropServices.Marshal.WriteByte(Destination, (int)i, Fill);
        }

        /// <summary>
        /// Convert String into DRAROVEL_3DGroundType.
        /// </summary>
        /// <param name="_value">
        /// string value
        /// </param>
        /// <param name="_default">
        /// default value
        /// </param>
        /// <returns>
        /// DRAROVEL_3DGroundType object
        /// </returns>
        public static DRAROVEL_3DGroundType ParamGround( String _value, DRAROVEL_3DGroundType _default )
        {
            // Only an exact empty string short-circuits here. Any other text that matches no
            // member name, including null, also falls through to _default.
            if (_value == "") return _default;


          // Matching is case-insensitive against the enum member names, so
          // "GIS3DGROUNDTYPEABOVEDEM" parses as gis3DGroundTypeAboveDem. This keeps it symmetric
          // with ConstructParamGround, which writes those same names.
          if ( (String.Compare(DRAROVEL_3DGroundType.gis3DGroundTypeOnDem.ToString(), _value, true) == 0) )
            return DRAROVEL_3DGroundType.gis3DGroundTypeOnDem;
          else
          if ( (String.Compare(DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem.ToString(), _value, true) == 0) )
            return DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem;
          else
          if ( (String.Compare(DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero.ToString(), _value, true) == 0) )
            return DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero;
          else
          
            return _default;
        }

        /// <summary>
        /// Convert DRAROVEL_3DGroundType into String.
        /// </summary>
        /// <param name="_value">
        /// DRAROVEL_3DGroundType object
        /// </param>
        /// <returns>
        /// string equivalent of DRAROVEL_3DGroundType object
        /// </returns>
        public static String ConstructParamGround( DRAROVEL_3DGroundType _value )
        {
            // This is the inverse of ParamGround. Any value other than OnDem or AboveDem,
            // including an out-of-range integer cast to the enum, is written as AboveZero.
            switch( (int)_value )
            {
                case (int)DRAROVEL_3DGroundType.gis3DGroundTypeOnDem: return DRAROVEL_3DGroundType.gis3DGroundTypeOnDem.ToString();
                case (int)DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem: return DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem.ToString();
                default: return DRAROVEL_3DGroundType.gis3DGroundTypeAboveZero.ToString();
            }
        }

        /// <summary>
        /// Convert String into DRAROVEL_3DBasementType.
        /// </summary>
        /// <param name="_value">
        /// string value
        /// </param>
        /// <param name="_default">
        /// default value
        /// </param>
        /// <returns>
        /// DRAROVEL_3DBasementType equivalent of string
        /// </returns>
        public static DRAROVEL_3DBasementType ParamBasement( String _value, DRAROVEL_3DBasementType _default )
        {
            // Empty input returns _default. Unmatched text also returns _default.
            if (_value == "") return _default;


          // Members are compared case-insensitively by name, matching what ConstructParamBasement
          // writes.
          if ( (String.Compare(DRAROVEL_3DBasementType.gis3DBasementTypeOff.ToString(), _value, true) == 0) )
            return DRAROVEL_3DBasementType.gis3DBasementTypeOff;
          else
          if ( (String.Compare(DRAROVEL_3DBasementType.gis3DBasementTypeLowest.ToString(), _value, true) == 0) )
            return DRAROVEL_3DBasementType.gis3DBasementTypeLowest;
          else
          
            return _default;
        }

        /// <summary>
        /// Construct string from DRAROVEL_3DBasementType object.
        /// </summary>
        /// <param name="_value">
        /// DRAROVEL_3DBasementType object
        /// </param>
        /// <returns>
        /// string equivalent of DRAROVEL_3DBasementType object
        /// </returns>
        public static String ConstructParamBasement( DRAROVEL_3DBasementType _value )
        {
            // Everything except Lowest serialises as Off, so an undefined value round-trips back
            // as Off.
            switch( (int)_value )
            {
                case (int)DRAROVEL_3DBasementType.gis3DBasementTypeLowest: return DRAROVEL_3DBasementType.gis3DBasementTypeLowest.ToString();
                default: return DRAROVEL_3DBasementType.gis3DBasementTypeOff.ToString();
            }
        }

        /// <summary>
        /// Convert String into DRAROVEL_3DLayerType.
        /// </summary>
        /// <param name="_value">
        /// string value
        /// </param>
        /// <param name="_default">
        /// default value
        /// </param>
        /// <returns>
        /// DRAROVEL_3DLayerType object
        /// </returns>
        public static DRAROVEL_3DLayerType Param3DLayerType(String _value, DRAROVEL_3DLayerType _default)
        {
          // Only empty input returns _default. Unlike ParamGround and ParamBasement, unmatched
          // text returns gis3DLayerTypeOff rather than _default.
          if ( _value == "" ) return _default;
          // This is a case-insensitive comparison against the member names written by
          // ConstructParam3DLayerType.
          if ( ( String.Compare( DRAROVEL_3DLayerType.gis3DLayerTypeDem.ToString(), _value, true ) == 0 ) )
            return DRAROVEL_3DLayerType.gis3DLayerTypeDem;
          else
          if ( ( String.Compare( DRAROVEL_3DLayerType.gis3DLayerTypeShapes.ToString(), _value, true ) == 0 ) )
            return DRAROVEL_3DLayerType.gis3DLayerTypeShapes;
          else
            return DRAROVEL_3DLayerType.gis3DLayerTypeOff;
        }


        /// <summary>
        /// Convert DRAROVEL_3DLayerType into String.
        /// </summary>
        /// <param name="_value">
        /// DRAROVEL_3DLayerType object
        /// </param>
        /// <returns>
        /// string equivalent of DRAROVEL_3DLayerType object
        /// </returns>
        public static String ConstructParam3DLayerType(DRAROVEL_3DLayerType _value)
        {
            // Any value other than Dem or Shapes, including undefined integers, is written as Off.
            switch ((int)_value)
            {
                case (int)DRAROVEL_3DLayerType.gis3DLayerTypeDem: return DRAROVEL_3DLayerType.gis3DLayerTypeDem.ToString();
                case (int)DRAROVEL_3DLayerType.gis3DLayerTypeShapes: return DRAROVEL_3DLayerType.gis3DLayerTypeShapes.ToString();
                default: return DRAROVEL_3DLayerType.gis3DLayerTypeOff.ToString() ;
            }
        }

        /// <summary>
        /// Calls may nest. The dictionary is created only on the outermost call, and each call must
        /// be paired with one finalizeIniContext.
        /// </summary>
        internal static void prepareIniContext()
        {
            // Keys are matched ignoring case, so ini keys differing only in case reach the same
            // reader.
            if (iniCtx is null)
                iniCtx = new RTL.TDictionary<string, T_read>(System.StringComparer.OrdinalIgnoreCase);
            iniCtxLevel += 1;
        }

        /// <summary>
        /// Only when the nesting level drops back to zero are the collected readers applied and the
        /// context discarded. Inner calls only decrement the counter.
        /// </summary>
        internal static void finalizeIniContext(LorlaRel.NDK.DRAROVEL_Ini _ini)
        {
            iniCtxLevel -= 1;
            // The counter is reset to zero below, so an extra finalize call cannot leave it
            // negative for the next prepare.
            if (iniCtxLevel <= 0)
            {
                // Only the last section of the ini object is walked. Keys with no registered
                // reader are ignored.
                if (_ini.IniObj.LastSec is not null)
                {
                    T_read item;
                    foreach (var oPair in _ini.IniObj.LastSec)
                    {
                        if (iniCtx.TryGetValue(oPair.Key, out item))
                        {
                            // Symbol and safe-bitmap readers get a path resolved relative to the
                            // ini file, but only when the value has a file extension. Other values
                            // are passed through unchanged.
                            if (((item is T_readSymbol) || (item is T_readBitmapSafe)) && (!IsStringEmpty(GetFileExt(oPair.Value))))
                                item.Read(oPair.Key, _ini.GetAbsolutePath(oPair.Value));
                            else
                                item.Read(oPair.Key, oPair.Value);
                        }
                    }
                }

                // Entries are cleared before the dictionary is released. The next
                // prepareIniContext builds a new one if the field is null.
                iniCtx.Clear();
                var tmpObject = iniCtx as object; FreeObject(ref tmpObject); iniCtx = tmpObject as LorlaRel.RTL.TDictionary<string, T_read>;

                iniCtxLevel = 0;
            }
        }

        /// <summary>
        /// Sets function which return a translated string for a specific
        /// language. This string will be used to translate internal component
        /// string values. If parameter is set to null, internal predefined
        /// string values will be used.
        /// </summary>
        /// <param name="_fn">
        /// Null or user callback function.
        /// </param>
        public static void GisLocalizedStrings( LorlaRel.NDK.DRAROVEL_GetLocalizedString _fn )
        {
            // Passing null restores the built-in strings. Any other callback replaces them.
            if ( _fn  is null )
                GisDefaultLocalizedStrings(  )
            ;
            else
                GisExternalLocalizedStrings( _fn );
        }

        /// <summary>
        /// Sets function which return a translated string for a specific
        /// language. This string will be used to translate internal component
        /// string values.
        /// </summary>
        /// <param name="_localization">
        /// StringList build by the first parameter constructor
        /// "Language=value=translation".
        /// </param>
        /// <param name="_errpath">
        /// Errors file path.
        /// </param>
        public static void GisLocalizedStringsFromString( string _localization, string _errpath )
        {
          // The text is split into lines by the string list. Each line has the form
          // "Language=value=translation".
          using ( var o = new DRAROVEL_StringList() )
          {
            o.Text = _localization;

            // The translations are installed while the loader is still alive and disposed right
            // after. GetLocalizedString must therefore not be needed beyond what
            // GisLocalizedStrings does with it during this call.
            using (var l = new T_LoadFromStringList(o, _errpath))
            {
              GisLocalizedStrings(l.GetLocalizedString);
            }
          }
        }

        /// <summary>
        /// Sets function which return a translated string for a specific
        /// language. This string will be used to translate internal component
        /// string values.
        /// </summary>
        /// <param name="_path">
        /// definition file path.
        /// </param>
        /// <param name="_language">
        /// definition file section of the language.
        /// </param>
        /// <param name="_errpath">
        /// Errors file path.
        /// </param>
        public static void GisLocalizedStringsFromFile( string _path, string _language, string _errpath )
        {
          // Only the section named by _language is read into the list.
          using ( var mem = new LorlaRel.RTL.TMemIniFile( _path ) )
          {
            using ( var o = new DRAROVEL_StringList() )
            {
              mem.ReadSectionValues( _language , o  );
              try{
              
            	  // The GIS_LOCALIZED_NOT_UNICODE entry names a code page. When it is present,
            	  // every line is converted from that code page before use.
            	  var sCP = o.get_Values( LorlaRel.NDK.__Global.GIS_LOCALIZED_NOT_UNICODE );
              	if ( !( IsStringEmpty( sCP ) ) )
					  {
					  	// A non-numeric value here throws and is swallowed below. Lines converted
					  	// before a failure stay converted, and the rest are left raw.
					  	int iCP = LorlaRel.RTL.__Global.StrToInt( sCP );
	                    for ( int i = 0 ; i <= o.Count - 1 ; i++ )
	                    {
	                      o[ i ] = ConvertStr2WStrCP( o[ i ], iCP );
	                    }
					  }

              } catch ( Exception ) {}

              // Translations are installed even when the code-page step failed.
              using(var l = new T_LoadFromStringList(o,_errpath))
              {
                GisLocalizedStrings(l.GetLocalizedString);
              }
            }
          }
        }

        /// <summary>
        /// Character map used for translations. Used by all GIS visual
        /// controls to set a character map for their forms and dialogues.
        /// </summary>
        /// <returns>
        /// Application language character map.
        /// </returns>
        public static byte GisLocalizedCharset()
		{
            // The charset text comes through _rsrc, so localisation is initialised on first use.
            // The 1 is the fallback passed to ParamFontCharset.
            return ParamFontCharset( _rsrc( ref LorlaRel.NDK.__Global.GIS_RS_CHARSET ), 1 );
		}

        /// <summary>
        /// Get resource string.
        /// </summary>
        /// <param name="_r">
        /// Param string.
        /// </param>
        /// <returns>
        /// Resource string.
        /// </returns>
        public static string _rsrc( ref  string _r )
        {
            // This is lazy initialisation. The first access to any resource string creates the
            // notifier and loads the built-in strings; a thread that asks meanwhile waits for them.
            lock( localizedStringsLock )
            if( LocalizedNotification is null )
            {
                LocalizedNotification = new DRAROVEL_LocalizedNotification();
                GisLocalizedStrings( null );
            }
            // Because _r is passed by ref, the field is read after initialisation above. The first
            // call therefore returns the freshly loaded text, not the value the field held on
            // entry.
            return _r;
        }

        /// <summary>
        /// Create layer by name. If not registered returns null.
        /// </summary>
        /// <param name="_name">
        /// layer class to be created
        /// </param>
        /// <param name="_path">
        /// file to be oped (if "" nothing will be opened)
        /// </param>
        /// <returns>
        /// original layer class
        /// </returns>
      public static DRAROVEL_LayerAbstract GisCreateLayer( string _name, string _path )
      {
        // The registry wrapper lives only for this call. The returned layer, or null when the name
        // is unknown, belongs to the caller.
        using ( var tmpInstance00 = new LorlaRel.NDK.DRAROVEL_RegistredLayers() ) {
          return tmpInstance00.CreateLayer( _name, _path ) ;
        }
      }

        /// <summary>
        /// Returns a list of files supported for a given file type (READ).
        /// </summary>
        /// <param name="_mode">
        /// file type
        /// </param>
        /// <param name="_save">
    /// if true, returns result suitable for save dialog; if false,
    /// returns result suitable for open dialog
    /// </param>
        /// <returns>List of supported files.</returns>
    public static string GisSupportedFiles(
      Set<LorlaRel.NDK.DRAROVEL_FileType> _mode, bool _save
    )
    {
            // This overload returns dialog filter text, not the driver list.
            return GisSupportedFiles(_mode, _save, false);
        }

        /// <summary>
    /// Returns a list of files supported for a given file type.
    /// </summary>
        /// <param name="_mode">
        /// file type
        /// </param>
        /// <param name="_save">
    /// if true, returns result suitable for save dialog; if false,
    /// returns result suitable for open dialog
    /// </param>
        /// <param name="_fileformats">
    /// if true, returns result drivers list
    /// </param>
        /// <returns>List of supported files.</returns>
    public static string GisSupportedFiles(
      Set<LorlaRel.NDK.DRAROVEL_FileType> _mode, bool _save, bool _fileformats
    )
    {
            // sp, sv, sg and sx collect patterns for the project, vector, grid and pixel groups.
            // sCommon collects the common group and sAll collects all patterns. sa receives the
            // dialog lines and sb the driver list.
            LorlaRel.NDK.DRAROVEL_StringList sa, sb, sFF, sp, sv, sx, sg, sAll, sCommon;
            String tmp;
            int i;
            LorlaRel.NDK.DRAROVEL_RegistredLayer layer = null;

            // Built-in drivers must be registered before the registry is read, otherwise the lists
            // would miss them.
            SelfRegisterLayers();


            sp = (new LorlaRel.NDK.DRAROVEL_StringList());

            // Each group list is sorted and joined with ";" only, so DelimitedText yields patterns
            // like "*.a;*.b" with no quoting.
            sp.Sorted = true;
            sp.Delimiter = ";";
            sp.StrictDelimiter = true;

            sv = (new LorlaRel.NDK.DRAROVEL_StringList());

            sv.Sorted = true;
            sv.Delimiter = ";";
            sv.StrictDelimiter = true;

            sx = (new LorlaRel.NDK.DRAROVEL_StringList());

            sx.Sorted = true;
            sx.Delimiter = ";";
            sx.StrictDelimiter = true;

            sg = (new LorlaRel.NDK.DRAROVEL_StringList());

            sg.Sorted = true;
            sg.Delimiter = ";";
            sg.StrictDelimiter = true;

            sCommon = (new LorlaRel.NDK.DRAROVEL_StringList());
            sCommon.Sorted = true;
            sCommon.Delimiter = ";";
            sCommon.StrictDelimiter = true;

            sAll = (new LorlaRel.NDK.DRAROVEL_StringList());

            sAll.Sorted = true;
            sAll.Delimiter = ";";
            sAll.StrictDelimiter = true;

            sa = (new LorlaRel.NDK.DRAROVEL_StringList());
            sb = (new LorlaRel.NDK.DRAROVEL_StringList());
            sFF = (new LorlaRel.NDK.DRAROVEL_StringList());

            // sa stays sorted while drivers are added, so individual format lines come out
            // alphabetically.
            sa.Sorted = true;

            try
            {
                if ( !_save )
                {
                    // The project group lists the project files plus the SHP/SHPZ, TAB and
                    // KML/KMZ/KMLZ patterns. gisFileTypeAll enables every group.
                    if ( Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode ) ||
                         Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeProject, _mode ) )
                    {
                        FillSupported(DRAROVEL_FileType.gisFileTypeProject,
                                      "*" + DRAROVEL_Utils.GIS_EXTENSION_PRJ,
                                      "",
                                      sa, sb, sp, sv, sx, sg, sAll, sCommon);
                        FillSupported(DRAROVEL_FileType.gisFileTypeProject,
                                      "*" + DRAROVEL_Utils.GIS_EXTENSION_PRJZ,
                                      "",
                                      sa, sb, sp, sv, sx, sg, sAll, sCommon);
                        FillSupported(DRAROVEL_FileType.gisFileTypeProject,
                                      "*" + DRAROVEL_Utils.GIS_EXTENSION_GPPZ,
                                      "",
                                      sa, sb, sp, sv, sx, sg, sAll, sCommon);
                        FillSupported(DRAROVEL_FileType.gisFileTypeProject,
                                      "*" + DRAROVEL_Utils.GIS_EXTENSION_WSZ,
                                      "",
                                      sa, sb, sp, sv, sx, sg, sAll, sCommon);
                        // The third argument is a primary extension. Project entries without one
                        // pass "".
                        FillSupported(DRAROVEL_FileType.gisFileTypeProject,
                                      "*" + DRAROVEL_Utils.GIS_EXTENSION_SHP + ";" +
                                            "*" + DRAROVEL_Utils.GIS_EXTENSION_SHPZ,
                                      DRAROVEL_Utils.GIS_EXTENSION_SHP,
                                      sa, sb, sp, sv, sx, sg, sAll, sCommon);
                        FillSupported(DRAROVEL_FileType.gisFileTypeProject,
                                      "*" + DRAROVEL_Utils.GIS_EXTENSION_TAB,
                                      "",
                                      sa, sb, sp, sv, sx, sg, sAll, sCommon);
                        FillSupported(DRAROVEL_FileType.gisFileTypeProject,
                                      "*" + DRAROVEL_Utils.GIS_EXTENSION_KML + ";" +
                                            "*" + DRAROVEL_Utils.GIS_EXTENSION_KMZ + ";" +
                                            "*" + DRAROVEL_Utils.GIS_EXTENSION_KMLZ,
                                      DRAROVEL_Utils.GIS_EXTENSION_KML,
                                      sa, sb, sp, sv, sx, sg, sAll, sCommon);
                    }
                    if ( Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode ) ||
                         Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeVector, _mode ) )
                    {
                        CollectFileFilters(LorlaRel.NDK.DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypeVector,
                                   LorlaRel.NDK.DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeRead,
                                   LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeVector,
                                   sFF, ref layer, sa, sb, sp, sv, sx, sg, sAll, sCommon);
                    }
                    if ( Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode ) ||
                         Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeGrid, _mode ) )
                    {
                        CollectFileFilters(LorlaRel.NDK.DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypeGrid,
                                   LorlaRel.NDK.DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeRead,
                                   LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeGrid,
                                   sFF, ref layer, sa, sb, sp, sv, sx, sg, sAll, sCommon);
                    }
                    if ( Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode ) ||
                         Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypePixel, _mode ) )
                    {
                        CollectFileFilters(LorlaRel.NDK.DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypePixel,
                                   LorlaRel.NDK.DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeRead,
                                   LorlaRel.NDK.DRAROVEL_FileType.gisFileTypePixel,
                                   sFF, ref layer, sa, sb, sp, sv, sx, sg, sAll, sCommon);
                    }

                    // Sorting is switched off before the header lines are inserted. Otherwise
                    // Insert(0, ...) would not keep them at the top.
                    sa.Sorted = false;

                    if (Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In(LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode) ||
                        Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In(LorlaRel.NDK.DRAROVEL_FileType.gisFileTypePixel, _mode))
                    {
                        // Headers are inserted at index 0 in reverse order. The final order is
                        // common files, all files, project, vector, grid, pixel, then the
                        // individual formats.
                        sa.Insert(0, LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF,
                                  new object[] { _rsrc(ref LorlaRel.NDK.__Global.GIS_RS_GENERAL_ALLPIXEL), sx.DelimitedText() }));
                    }

                    if (Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In(LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode) ||
                        Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In(LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeGrid, _mode))
                    {
                        sa.Insert(0, LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF,
                                  new object[] { _rsrc(ref LorlaRel.NDK.__Global.GIS_RS_GENERAL_ALLGRID), sg.DelimitedText() }));
                    }

                    if (Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In(LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode) ||
                        Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In(LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeVector, _mode))
                    {
                        sa.Insert(0, LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF,
                                  new object[] { _rsrc(ref LorlaRel.NDK.__Global.GIS_RS_GENERAL_ALLVECTOR), sv.DelimitedText() }));
                    }

                    if (Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In(LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode) ||
                        Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In(LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeProject, _mode))
                    {
                        sa.Insert(0, LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF,
                                  new object[] { _rsrc(ref LorlaRel.NDK.__Global.GIS_RS_GENERAL_ALLPROJECT), sp.DelimitedText() }));
                    }

                    // The all-files entry is always present in an open filter, whatever _mode
                    // contains.
                    sa.Insert(0, LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF,
                              new object[] { _rsrc(ref LorlaRel.NDK.__Global.GIS_RS_GENERAL_ALLFILES), "*.*" }));
                    sa.Insert(0, LorlaRel.RTL.__Global.Format(LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF + "%s" + LorlaRel.RTL.__Global.CRLF,
                              new object[] { _rsrc(ref LorlaRel.NDK.__Global.GIS_RS_GENERAL_COMMONFILES), sCommon.DelimitedText() }));
                }
                else
                {
                    // Save patterns use the bare extension without a leading "*". No group header
                    // lines are added.
                    if ( Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode ) ||
                         Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeProject, _mode ) )
                    {
                        FillSupported(DRAROVEL_FileType.gisFileTypeProject,
                                      DRAROVEL_Utils.GIS_EXTENSION_PRJ,
                                      "",
                                      sa, sb, sp, sv, sx, sg, sAll, sCommon);
                    }
                    if ( Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode ) ||
                         Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeVector, _mode ) )
                    {
                        CollectFileFilters(LorlaRel.NDK.DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypeVector,
                                   LorlaRel.NDK.DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeWrite,
                                   LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeVector,
                                   sFF, ref layer, sa, sb, sp, sv, sx, sg, sAll, sCommon);
                    }
                    if ( Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode ) ||
                         Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeGrid, _mode ) )
                    {
                        CollectFileFilters(LorlaRel.NDK.DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypeGrid,
                                   LorlaRel.NDK.DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeWrite,
                                   LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeGrid,
                                   sFF, ref layer, sa, sb, sp, sv, sx, sg, sAll, sCommon);
                    }
                    if ( Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypeAll, _mode ) ||
                         Set<LorlaRel.NDK.DRAROVEL_FileType>.op_In( LorlaRel.NDK.DRAROVEL_FileType.gisFileTypePixel, _mode ) )
                    {
                        CollectFileFilters(LorlaRel.NDK.DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypePixel,
                                   LorlaRel.NDK.DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeWrite,
                                   LorlaRel.NDK.DRAROVEL_FileType.gisFileTypePixel,
                                   sFF, ref layer, sa, sb, sp, sv, sx, sg, sAll, sCommon);
                    }

                    // Sorting is turned off here to match the open branch. It has no insertions
                    // after it.
                    sa.Sorted = false;
                }
            }
            finally
            {
              // The result is built in finally, so all lists are freed even when filling throws.
              // In that case the exception still propagates and tmp is never returned.
              if ( _fileformats )
                tmp = sb.Text;
              else
              {
                tmp = "";

                // Every CR and LF in sa.Text is dropped, so all lines and the CRLF padding inside
                // each header collapse into one string.
                for ( i = LorlaRel.NDK.__Global.StringFirst() ; i <= sa.Text.Length - 1 ; i++ )
                {
                  if ( ( sa.Text[ i ] == '\r' ) || ( sa.Text[ i ] == '\n' ) )
                    continue;

                  tmp+= sa.Text[ i ];
                }
              }
              // Drops the last character of the joined text, so one trailing separator is not
              // emitted. Empty results are left as "".
              if ( !( IsStringEmpty( tmp ) ) )
                tmp = tmp.Remove( tmp.Length - 1, 1 );

              object tmpObject = sa; FreeObject(ref tmpObject);
              tmpObject = sb; FreeObject(ref tmpObject);
              tmpObject = sFF; FreeObject(ref tmpObject);
              tmpObject = sAll; FreeObject(ref tmpObject);
              tmpObject = sCommon; FreeObject(ref tmpObject);
              tmpObject = sp; FreeObject(ref tmpObject);
              tmpObject = sv; FreeObject(ref tmpObject);
              tmpObject = sx; FreeObject(ref tmpObject);
              tmpObject = sg; FreeObject(ref tmpObject);
            }
            return tmp;

        }

        /// <summary>
        /// Returns a list of files supported for a given file type (READ).
        /// </summary>
        /// <param name="_mode">
        /// file type
        /// </param>
        /// <param name="_save">
        /// if true, returns result suitable for save dialog; if false,
        /// returns result suitable for open dialog
        /// </param>
        /// <returns>List of supported files.</returns>
		public static string GisSupportedFiles( LorlaRel.NDK.DRAROVEL_FileType _mode, bool _save )
        {
            return GisSupportedFiles(_mode, _save, false);
        }

        /// <summary>
    /// Returns a list of files supported for a given file type.
    /// </summary>
        /// <param name="_mode">
        /// file type
        /// </param>
        /// <param name="_save">
    /// if true, returns result suitable for save dialog; if false,
    /// returns result suitable for open dialog
    /// </param>
        /// <param name="_fileformats">
    /// if true, returns result drivers list
    /// </param>
        /// <returns>List of supported files.</returns>
		public static string GisSupportedFiles( LorlaRel.NDK.DRAROVEL_FileType _mode, bool _save, bool _fileformats )
        {
            // A single file type is wrapped into a one-element set and handled like the set
            // overload.
            return GisSupportedFiles(new Set<LorlaRel.NDK.DRAROVEL_FileType>().Include(_mode), _save, _fileformats);
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
		/// <param name="_class">
		/// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
		  LorlaRel.NDK.DRAROVEL_LayerAbstract.MetaClass _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          Set<LorlaRel.NDK.DRAROVEL_RegisteredOperationType> _operations
        )
        {
            // Registers with priority 100 and not common.
            RegisterLayer(_driverName, _driverInfo, _class, _extensions, _layerType, _formatType, _operations, 100, false);
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
		/// <param name="_class">
		/// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        /// <param name="_common">
        /// if yes, driver will be added to common format list;
        /// otherwise it will be added to the registered format list
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
		  LorlaRel.NDK.DRAROVEL_LayerAbstract.MetaClass _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          Set<LorlaRel.NDK.DRAROVEL_RegisteredOperationType> _operations,
          bool _common
        )
        {
          int i ;

          // Common drivers get 100 and others 110. With lower numbers sorting first, common
          // drivers are listed ahead of others.
          if ( _common )
            i = 100;
          else
            i = 110;

            // The priority derived above is passed on, and _common is still stored for
            // tie-breaking in SortList.
            RegisterLayer(_driverName, _driverInfo, _class, _extensions, _layerType, _formatType, _operations, i, _common);
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
		/// <param name="_class">
		/// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        /// <param name="_priority">
        /// the priority of the the layer being registered; lower
        /// number means higher priority
        /// </param>
        /// <param name="_common">
        /// parameter is obsolete starting with GisLayerSDK v10;
        /// if TRUE, driver will be added to common format list;
        /// otherwise it will be added to the registered format list;
        /// starting with v10 this is determined by the priority
        /// parameter
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
		  LorlaRel.NDK.DRAROVEL_LayerAbstract.MetaClass _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          Set<LorlaRel.NDK.DRAROVEL_RegisteredOperationType> _operations,
          int _priority,
          bool _common
        )
        {
                // Unlike the Type-based overloads, this one does not call SelfRegisterLayers
                // first.
                DRAROVEL_RegistredLayer layer;

                layer = (new LorlaRel.NDK.DRAROVEL_RegistredLayer());
                layer.DriverName = _driverName;
                layer.DriverInfo = _driverInfo;
                layer.LayerClass = _class;
                // LayerClassEx holds the runtime type of the metaclass object, or null when no
                // metaclass is given.
                layer.LayerClassEx = _class as object != null ? _class.GetType() : null ;
                layer.Extensions = _extensions;
                layer.LayerType = _layerType;
                layer.FormatType = _formatType;
                layer.Operations = _operations;
                layer.Priority = _priority;
                layer.Common = _common;

                // The list is created on first registration. Its true argument is passed when it
                // is constructed.
                if (lstRegisteredLayers is null)
                {
                    lstRegisteredLayers = new DRAROVEL_ObjectList(true);
                }

                (lstRegisteredLayers as DRAROVEL_ObjectList).Add(layer);
                (lstRegisteredLayers as DRAROVEL_ObjectList).Sort(SortList);

                // The common-format dictionary is only created here, lazily, with case-insensitive
                // keys.
                if (lstCommonLayers is null)
                {
                    lstCommonLayers = new RTL.TDictionary<string, int>( System.StringComparer.OrdinalIgnoreCase );
                }
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
        /// <param name="_class">
        /// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
          System.Type _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          Set<LorlaRel.NDK.DRAROVEL_RegisteredOperationType> _operations
        )
        {
            // Registers with priority 100 and not common.
            RegisterLayer(_driverName, _driverInfo, _class, _extensions, _layerType, _formatType, _operations, 100, false);
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
        /// <param name="_class">
        /// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        /// <param name="_common">
        /// if yes, driver will be added to common format list;
        /// otherwise it will be added to the registered format list
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
          System.Type _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          Set<LorlaRel.NDK.DRAROVEL_RegisteredOperationType> _operations,
          bool _common
        )
        {
            // This overload always uses priority 100 whether or not _common is set. _common then
            // only affects ordering within the same priority.
            RegisterLayer(_driverName, _driverInfo, _class, _extensions, _layerType, _formatType, _operations, 100, _common);
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
        /// <param name="_class">
        /// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        /// <param name="_priority">
        /// the priority of the the layer being registered; lower
        /// number means higher priority
        /// </param>
        /// <param name="_common">
        /// parameter is obsolete starting with GisLayerSDK v10;
        /// if True, driver will be added to common format list;
        /// otherwise it will be added to the registered format list;
        /// starting with v10 this is determined by the priority
        /// parameter
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
          System.Type _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          Set<LorlaRel.NDK.DRAROVEL_RegisteredOperationType> _operations,
          int _priority,
          bool _common
        )
        {
            DRAROVEL_RegistredLayer layer;

            // Built-in drivers are registered before this one is added, so both end up in the same
            // sorted list.
            SelfRegisterLayers();

            layer = (new LorlaRel.NDK.DRAROVEL_RegistredLayer());
            layer.DriverName = _driverName;
            layer.DriverInfo = _driverInfo;
            // Only the System.Type is kept. LayerClass stays null for drivers registered this way.
            layer.LayerClass = null;
            layer.LayerClassEx = _class;
            layer.Extensions = _extensions;
            layer.LayerType = _layerType;
            layer.FormatType = _formatType;
            layer.Operations = _operations;
            layer.Priority = _priority;
            layer.Common = _common;

            if (lstRegisteredLayers is null)
            {
                lstRegisteredLayers = new DRAROVEL_ObjectList(true);
            }

            (lstRegisteredLayers as DRAROVEL_ObjectList).Add(layer);
            (lstRegisteredLayers as DRAROVEL_ObjectList).Sort(SortList);

            if (lstCommonLayers is null)
            {
                lstCommonLayers = new RTL.TDictionary<string,int>( System.StringComparer.OrdinalIgnoreCase );
            }
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
        /// <param name="_class">
        /// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
          System.Type _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          LorlaRel.NDK.DRAROVEL_RegisteredOperationType _operations
        )
        {
            // This is the single-operation form. It is forwarded with priority 100 and not common.
            RegisterLayer(_driverName, _driverInfo, _class, _extensions, _layerType, _formatType, _operations, 100, false);
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
        /// <param name="_class">
        /// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        /// <param name="_common">
        /// if yes, driver will be added to common format list;
        /// otherwise it will be added to the registered format list
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
          System.Type _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          LorlaRel.NDK.DRAROVEL_RegisteredOperationType _operations,
          bool _common
        )
        {
            // The priority is fixed at 100 regardless of _common.
            RegisterLayer(_driverName, _driverInfo, _class, _extensions, _layerType, _formatType, _operations, 100, _common);
        }

        /// <summary>
        /// Register a layer in LorlaRel Layers Factory
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_driverInfo">
        /// description of the driver
        /// </param>
        /// <param name="_class">
        /// pointer to the metaclass of the layer being registered
        /// </param>
        /// <param name="_extensions">
        /// file extensions supported by the driver
        /// </param>
        /// <param name="_layerType">
        /// supported type
        /// </param>
        /// <param name="_formatType">
        /// supported format
        /// </param>
        /// <param name="_operations">
        /// types of supported operations
        /// </param>
        /// <param name="_priority">
        /// the priority of the the layer being registered; lower
        /// number means higher priority
        /// </param>
        /// <param name="_common">
        /// parameter is obsolete starting with GisLayerSDK v10;
        /// if True, driver will be added to common format list;
        /// otherwise it will be added to the registered format list;
        /// starting with v10 this is determined by the priority
        /// parameter
        /// </param>
        public static void RegisterLayer(
          string _driverName,
          string _driverInfo,
          System.Type _class,
          string _extensions,
          LorlaRel.NDK.DRAROVEL_RegisteredLayerType _layerType,
          LorlaRel.NDK.DRAROVEL_RegisteredFormatType _formatType,
          LorlaRel.NDK.DRAROVEL_RegisteredOperationType _operations,
          int _priority,
          bool _common
        )
        {
                DRAROVEL_RegistredLayer layer;

                SelfRegisterLayers();

                layer = (new LorlaRel.NDK.DRAROVEL_RegistredLayer());
                layer.DriverName = _driverName;
                layer.DriverInfo = _driverInfo;
                layer.LayerClass = null;
                layer.LayerClassEx = _class;
                layer.Extensions = _extensions;
                layer.LayerType = _layerType;
                layer.FormatType = _formatType;
                // The single operation value is converted to the set form used by every registered
                // entry.
                layer.Operations = OperationsToSet(_operations);
                layer.Priority = _priority;
                layer.Common = _common;

                if (lstRegisteredLayers is null)
                {
                    lstRegisteredLayers = new DRAROVEL_ObjectList(true);
                }

                (lstRegisteredLayers as DRAROVEL_ObjectList).Add(layer);
                (lstRegisteredLayers as DRAROVEL_ObjectList).Sort(SortList);

                if (lstCommonLayers is null)
                {
                    lstCommonLayers = new RTL.TDictionary<string,int>( System.StringComparer.OrdinalIgnoreCase );
                }
        }

        /// <summary>
        /// Changes priority of a driver.
        /// </summary>
        /// <param name="_driverName">
        /// name of the driver for internal manangement
        /// </param>
        /// <param name="_priority">
        /// new priority
        /// </param>
        public static void SetDriverPriority(
            string _driverName,
            int _priority
        )
        {
            if (lstRegisteredLayers is not null)
            {
                // Every entry whose name matches exactly, case-sensitively, gets the new priority,
                // not just the first one.
                for (int i = 0; i <= lstRegisteredLayers.Count - 1; i++)
                {
                    DRAROVEL_RegistredLayer layer = lstRegisteredLayers[i] as DRAROVEL_RegistredLayer;
                    if (layer is not null)
                    {
                        if (layer.DriverName == _driverName)
                            layer.Priority = _priority;
                    }
                }

                (lstRegisteredLayers as DRAROVEL_ObjectList).Sort(SortList);
            }
        }

        /// <summary>
        /// Entries are ordered by ascending Priority, then common before non-common, then
        /// case-insensitive Extensions. For example, (100, common, "*.b") sorts before (100, not
        /// common, "*.a"). Both items must be DRAROVEL_RegistredLayer.
        /// </summary>
        internal static int SortList(
            object Item1,
            object Item2)
        {
            if ((Item1 as DRAROVEL_RegistredLayer).Priority < (Item2 as DRAROVEL_RegistredLayer).Priority)
                return -1;
            else
                if ((Item1 as DRAROVEL_RegistredLayer).Priority > (Item2 as DRAROVEL_RegistredLayer).Priority)
                    return 1;
                else
                    if ((Item1 as DRAROVEL_RegistredLayer).Common && !(Item2 as DRAROVEL_RegistredLayer).Common)
                        return -1;
                    else
                  if ( !(Item1 as DRAROVEL_RegistredLayer).Common && (Item2 as DRAROVEL_RegistredLayer).Common )
                        return 1;
                    else
                        return LorlaRel.RTL.__Global.CompareText((Item1 as DRAROVEL_RegistredLayer).Extensions, (Item2 as DRAROVEL_RegistredLayer).Extensions);
        }

        /// <summary>
        /// The list is cleared before release. Both fields are reassigned from what FreeObject
        /// leaves, so later registrations can test them for null.
        /// </summary>
        internal static void FreeRegisteredLayers() {
            if ( lstRegisteredLayers is not null ) {
                   (lstRegisteredLayers as DRAROVEL_ObjectList).Clear();
                   var tmpObject = lstRegisteredLayers as object; FreeObject(ref tmpObject); lstRegisteredLayers = tmpObject as LorlaRel.NDK.DRAROVEL_ObjectList;
            }

            if ( lstCommonLayers is not null ) {
                var tmpObject = lstCommonLayers as object; FreeObject(ref tmpObject); lstCommonLayers = tmpObject as LorlaRel.RTL.TDictionary<string, int>;
            }
        }

        internal static void RemoveDriver(string _driverName)
        {
            if( lstRegisteredLayers is not null )
            {
                // The loop walks backwards so that deleting entry i does not shift the entries
                // still to be visited. All entries with the exact name are removed.
                for( int i = (lstRegisteredLayers as DRAROVEL_ObjectList).Count - 1 ; i >= 0 ; i-- )
                {
          var r = lstRegisteredLayers[ i ] as LorlaRel.NDK.DRAROVEL_RegistredLayer;
                    if( r is not null )
                    {
                        if (r.DriverName == _driverName)
                            lstRegisteredLayers.Delete(i);
                    }
                }
            }
        }

        /// <summary>
        /// _count is cast to uint, and the fill value is written to that many bytes starting at _x.
        /// </summary>
        internal static void FillBufOCI(System.IntPtr _x, int _count, byte _value)
        {
            FillMemory(_x, (uint)(_count), (byte)_value);
        }

    }
}
