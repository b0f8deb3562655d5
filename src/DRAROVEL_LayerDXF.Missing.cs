namespace LorlaRel.NDK
{
    using System;
    using System.Text;
    using LorlaRel.RTL;

    /// <summary>
    ///   Layer of AutoCAD DXF files: the parts that the reading and writing pieces share (state,
    ///   keywords, field names, construction and class information).
    /// </summary>
    /// <remarks>
    ///   A DXF file is a list of pairs of lines: an integer group code and a value. The reader
    ///   (setUp) scans it once: header variables ($ACADVER, $EXTMIN, $EXTMAX), the TABLES section
    ///   (layer colours, line types and weights), the BLOCK definitions (only their positions are
    ///   recorded; INSERT reads them again from there), then, from the start of the ENTITIES
    ///   section, every entity.
    /// </remarks>
    public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
    {
        #region keywords

        // Values of group code 0 (entities and markers).
        private const string CODE_EOF        = "EOF" ;
        private const string CODE_BLOCK      = "BLOCK" ;
        private const string CODE_END_BLOCK  = "ENDBLK" ;

        /// <summary>
        ///   End of a definition read item by item: the ENDBLK that closes a block definition
        ///   (DoProcessINSERT); it also closes the attribute group (1002) that this layer writes
        ///   after its 1000 "name=value" groups (doProcessATTRIB, addExtAttributes).
        /// </summary>
        private const string CODE_END_TYPE   = CODE_END_BLOCK ;

        private const string CODE_INSERT     = "INSERT" ;
        private const string CODE_ARC        = "ARC" ;
        private const string CODE_CIRCLE     = "CIRCLE" ;
        private const string CODE_SOLID      = "SOLID" ;
        private const string CODE_TRACE      = "TRACE" ;
        private const string CODE_POINT      = "POINT" ;
        private const string CODE_POLYLINE   = "POLYLINE" ;
        private const string CODE_LINE       = "LINE" ;
        private const string CODE_TEXT       = "TEXT" ;
        private const string CODE_ATTDEF     = "ATTDEF" ;
        private const string CODE_MTEXT      = "MTEXT" ;
        private const string CODE_LWPOLYLINE = "LWPOLYLINE" ;
        private const string CODE_3DFACE     = "3DFACE" ;
        private const string CODE_ELLIPSE    = "ELLIPSE" ;
        private const string CODE_SPLINE     = "SPLINE" ;
        private const string CODE_HATCH      = "HATCH" ;
        private const string CODE_DIMENSION  = "DIMENSION" ;
        private const string CODE_POINTCLOUD = "POINTCLOUD" ;

        // Values of group code 2 that name a section.
        private const string SECTION_TABLES   = "TABLES" ;
        private const string SECTION_ENTITIES = "ENTITIES" ;

        // Values of group code 9 (header variables).
        private const string VAR_ACADVER = "$ACADVER" ;
        private const string VAR_EXTMIN  = "$EXTMIN" ;
        private const string VAR_EXTMAX  = "$EXTMAX" ;

        /// <summary>
        ///   Main drawing layer of a DXF file. An entity of a block that lies on it takes the
        ///   layer of the INSERT that places the block (layerName).
        /// </summary>
        private const string gisEtMain = "0" ;

        /// <summary>
        ///   Layer name that is always active once the drawing has named layers (see setUp).
        /// </summary>
        private const string ARROWBLOCK = "ARROWBLOCK" ;

        /// <summary>
        ///   Application name of the extended data (1001) with which the shape attributes are
        ///   written, and which ReadPoint reads back.
        /// </summary>
        private const string DXF_APPID = "APPID" ;

        #endregion

        #region field names

        // entity, handle, layer and elevation: the names that ReadArc gives them by hidden texts
        private static string FLD_ENTITY { get { return LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl( 482370 ) ; } }
        private static string FLD_HANDLE { get { return LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl( 482400 ) ; } }
        private static string FLD_LAYER  { get { return LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl( 482430 ) ; } }
        private static string FLD_ELEV   { get { return LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl( 482452 ) ; } }
        private const string FLD_LABEL_TEXT   = "Text" ;
        private const string FLD_LABEL_ANGLE  = "Angle" ;
        private const string FLD_LABEL_HEIGHT = "Height" ;
        private const string FLD_UID          = "UID" ;

        #endregion

        #region state

        /// <summary>
        ///   Scale of the INSERT being read (groups 41, 42, 43).
        /// </summary>
        private DRAROVEL_Point3D insertScale ;

        /// <summary>
        ///   Layer table: colour index by layer name (negative = layer off).
        /// </summary>
        private DRAROVEL_StringList layerColors ;

        /// <summary>
        ///   Layer table: line pattern (0 solid, 1 dash, 2 dash-dot, 3 dash-dot-dot, 4 dot) by
        ///   layer name.
        /// </summary>
        private DRAROVEL_StringList layerLineTypes ;

        /// <summary>
        ///   Layer table: line weight (group 370) by layer name.
        /// </summary>
        private DRAROVEL_StringList layerLineWeights ;

        /// <summary>
        ///   True when the file is read through the binary group reader.
        /// </summary>
        private bool isBinary ;

        /// <summary>
        ///   AutoCAD version that wrote the file (from $ACADVER), shown in FileInfo.
        /// </summary>
        private string dxfVersion ;

        /// <summary>
        ///   Backing field of ForceExtent.
        /// </summary>
        private bool forceExtent ;

        /// <summary>
        ///   Furthest line and stream position read, for the progress shown while reading (INSERT
        ///   reads block definitions again from earlier positions).
        /// </summary>
        private int progressLines ;

        private int progressPosition ;

        #endregion

        #region constructor

        /// <summary>
        ///   Create a DXF layer (points, lines and areas, 2D or 3D; read, written and created).
        /// </summary>
        public DRAROVEL_LayerDXF()
        {
            FSubType = FSubType | DRAROVEL_LayerSubType.Persistent |
                                  DRAROVEL_LayerSubType.Importable |
                                  DRAROVEL_LayerSubType.Exportable ;
            FSupportedShapes = __Global.ConvertShapeSet(
                new Set<DRAROVEL_ShapeType>( DRAROVEL_ShapeType.gisShapeTypePoint,
                                             DRAROVEL_ShapeType.gisShapeTypeMultiPoint,
                                             DRAROVEL_ShapeType.gisShapeTypeArc,
                                             DRAROVEL_ShapeType.gisShapeTypePolygon ) ) ;
            FSupportedDimensions = DRAROVEL_DimensionType.gisDimensionType2D |
                                   DRAROVEL_DimensionType.gisDimensionTypeZ ;

            // The names of the drawing's layers and the visibility the user gave them (the
            // LayerVisibility indexer) outlive a reread of the file.
            layerList    = new DRAROVEL_StringList() ;
            layersActive = new DRAROVEL_StringList() ;

            insertScale = __Global.GisPoint3D( 1, 1, 1 ) ;
            dxfVersion  = "" ;
            forceExtent = false ;
        }

        #endregion

        #region reading

        /// <summary>
        ///   Prepare a read of the file: the tables that the sections fill, and the fields that
        ///   the entity readers set. The sublayers are built again from the file's layers.
        /// </summary>
        private void configKeywords()
        {
            createLists() ;

            layerColors = new DRAROVEL_StringList() ;
            layerColors.Sorted = true ;
            layerColors.Duplicates = TDuplicates.dupIgnore ;

            layerLineTypes = new DRAROVEL_StringList() ;
            layerLineTypes.Sorted = true ;
            layerLineTypes.Duplicates = TDuplicates.dupIgnore ;

            layerLineWeights = new DRAROVEL_StringList() ;
            layerLineWeights.Sorted = true ;
            layerLineWeights.Duplicates = TDuplicates.dupIgnore ;

            activeInsertBlocks.Clear() ;
            insertDepth = 0 ;
            insertScale = __Global.GisPoint3D( 1, 1, 1 ) ;
            currentShape = null ;
            vertexBuffer = null ;
            faceIndices  = null ;
            isEof = false ;
            currentCode = 0 ;
            currentValue = "" ;
            dxfVersion = "" ;

            SubLayers = null ;

            // the fields named in plain by the entity readers
            addDxfField( FLD_LABEL_TEXT  , DRAROVEL_FieldType.gisFieldTypeString, 1 , 0 ) ;
            addDxfField( FLD_LABEL_ANGLE , DRAROVEL_FieldType.gisFieldTypeFloat , 18, 6 ) ;
            addDxfField( FLD_LABEL_HEIGHT, DRAROVEL_FieldType.gisFieldTypeFloat , 18, 6 ) ;
            addDxfField( FLD_UID         , DRAROVEL_FieldType.gisFieldTypeString, 1 , 0 ) ;

            // the fields that ReadArc, ReadArcEllipse and ReadCircle (entity, handle, layer,
            // elevation) and ApplyColor / ApplyLineWidth (colour, width) name by hidden texts
            int[] textFields = { 482370, 482400, 482430, 482482, 482512, 482542, 482594, 482630, 482660 } ;
            foreach ( int id in textFields )
                addDxfField( LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl( id ), DRAROVEL_FieldType.gisFieldTypeString, 1, 0 ) ;
            int[] elevationFields = { 482452, 482564, 482682 } ;
            foreach ( int id in elevationFields )
                addDxfField( LorlaRel.RTL.__Global.ldr56pzzz3aowvffhl( id ), DRAROVEL_FieldType.gisFieldTypeFloat, 18, 6 ) ;
            addDxfField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 484074 ), DRAROVEL_FieldType.gisFieldTypeNumber, 5, 0 ) ;
            addDxfField( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 484096 ), DRAROVEL_FieldType.gisFieldTypeNumber, 5, 0 ) ;
        }

        /// <summary>
        ///   Add a field unless the layer has one of that name already.
        /// </summary>
        private void addDxfField( string _name, DRAROVEL_FieldType _type, int _width, int _decimal )
        {
            if ( FindField( _name ) < 0 )
                AddFieldInternal( _name, _type, _width, _decimal ) ;
        }

        /// <summary>
        ///   Read on up to the next group 0 whose value is _value (any group 0 when _value is
        ///   empty), or to the end of the file; that group is left as the current pair.
        /// </summary>
        private void skipToGroup( string _value )
        {
            readGroup() ;
            while ( !isEof && !isGroup( 0, _value ) )
                readGroup() ;
        }

        /// <summary>
        ///   Group code of the binary group reader: a 16-bit little-endian integer.
        /// </summary>
        private int ReadBinaryCode()
        {
            short code = 0 ;

            dxfStream.Read( ref code ) ;
            lineNo++ ;
            isEof = dxfStream.Position >= dxfStream.Size ;

            return code ;
        }

        /// <summary>
        ///   Real value of the binary group reader: an 8-byte IEEE double, given back as text
        ///   (for ParseGroupValue); _size receives its byte length.
        /// </summary>
        private string ReadBinaryDouble( ref int _size )
        {
            double value = 0 ;

            dxfStream.Read( ref value ) ;
            _size = 8 ;
            lineNo++ ;
            isEof = dxfStream.Position >= dxfStream.Size ;

            return LorlaRel.RTL.__Global.FloatToStr( value ) ;
        }

        /// <summary>
        ///   Uid of the shape being built, as text.
        /// </summary>
        private string UID_STR
        {
            get
            {
                return currentShape == null ? "" : currentShape.Uid.ToString() ;
            }
        }

        /// <summary>
        ///   Text of the current value with the DXF control codes resolved: %%d (degree), %%p
        ///   (plus/minus), %%c (diameter), %%% and %%nnn (character nnn); underline / overline
        ///   switches are dropped. The MTEXT codes: \P (new paragraph), \~ (hard space), \\ \{ \}
        ///   (the characters themselves), \U+XXXX (a Unicode character), \S (stacked text, given
        ///   as "a/b"); formatting codes (\A \C \F \H \Q \T \W \p ... up to their ';') and the
        ///   braces that group them are dropped.
        /// </summary>
        private string getText()
        {
            string        s  = currentValue ?? "" ;
            StringBuilder sb = new StringBuilder( s.Length ) ;
            int           i  = 0 ;

            while ( i < s.Length )
            {
                char c = s[i] ;

                if ( ( c == '%' ) && ( i + 2 < s.Length ) && ( s[i + 1] == '%' ) )
                {
                    char k = char.ToLowerInvariant( s[i + 2] ) ;
                    i += 3 ;
                    switch ( k )
                    {
                        case 'd' : sb.Append( '\u00B0' ) ; break ;
                        case 'p' : sb.Append( '\u00B1' ) ; break ;
                        case 'c' : sb.Append( '\u00D8' ) ; break ;
                        case '%' : sb.Append( '%' ) ; break ;
                        case 'u' :
                        case 'o' :
                        case 'k' : break ;
                        default  :
                            if ( char.IsDigit( k ) )
                            {
                                int n = k - '0' ;
                                int d = 1 ;
                                while ( ( d < 3 ) && ( i < s.Length ) && char.IsDigit( s[i] ) )
                                {
                                    n = n * 10 + ( s[i] - '0' ) ;
                                    i++ ;
                                    d++ ;
                                }
                                sb.Append( (char)n ) ;
                            }
                            else
                                sb.Append( "%%" ).Append( s[i - 1] ) ;
                            break ;
                    }
                    continue ;
                }

                if ( ( c == '\\' ) && ( i + 1 < s.Length ) )
                {
                    char k = s[i + 1] ;
                    switch ( k )
                    {
                        case 'P' :
                            sb.Append( "\r\n" ) ;
                            i += 2 ;
                            break ;
                        case '~' :
                            sb.Append( ' ' ) ;
                            i += 2 ;
                            break ;
                        case '\\' :
                        case '{' :
                        case '}' :
                            sb.Append( k ) ;
                            i += 2 ;
                            break ;
                        case 'U' :
                        case 'u' :
                        {
                            int code ;
                            if ( ( i + 6 < s.Length ) && ( s[i + 2] == '+' ) &&
                                 int.TryParse( s.Substring( i + 3, 4 ),
                                               System.Globalization.NumberStyles.HexNumber,
                                               System.Globalization.CultureInfo.InvariantCulture,
                                               out code ) )
                            {
                                sb.Append( (char)code ) ;
                                i += 7 ;
                            }
                            else
                            {
                                sb.Append( k ) ;
                                i += 2 ;
                            }
                            break ;
                        }
                        case 'S' :
                        {
                            // stacked text "\Sup^down;" (also with / or #)
                            int end = s.IndexOf( ';', i + 2 ) ;
                            if ( end < 0 )
                                end = s.Length ;
                            string stack = s.Substring( i + 2, end - i - 2 ) ;
                            sb.Append( stack.Replace( '^', '/' ).Replace( '#', '/' ) ) ;
                            i = end + 1 ;
                            break ;
                        }
                        case 'L' : case 'l' : case 'O' : case 'o' : case 'K' : case 'k' :
                            i += 2 ;
                            break ;
                        case 'A' : case 'C' : case 'c' : case 'F' : case 'f' : case 'H' :
                        case 'Q' : case 'T' : case 'W' : case 'p' :
                        {
                            int end = s.IndexOf( ';', i + 2 ) ;
                            i = end < 0 ? s.Length : end + 1 ;
                            break ;
                        }
                        default :
                            sb.Append( k ) ;
                            i += 2 ;
                            break ;
                    }
                    continue ;
                }

                if ( ( c == '{' ) || ( c == '}' ) )
                {
                    i++ ;
                    continue ;
                }

                sb.Append( c ) ;
                i++ ;
            }

            return sb.ToString() ;
        }

        /// <summary>
        ///   Line weight of the current shape from a group 370 value (hundredths of a millimetre;
        ///   -1 by layer, -2 by block and -3 default keep the width the layer gave). The width is
        ///   set in twips and is at least 1, as ApplyLineWidth does.
        /// </summary>
        private void UpdateLineWeight( string _value )
        {
            int weight ;
            int width ;

            if ( currentShape == null )
                return ;
            if ( !LorlaRel.RTL.__Global.TryStrToInt( LorlaRel.RTL.__Global.Trim( _value ?? "" ), out weight ) )
                return ;
            if ( weight < 0 )
                return ;

            width = (int)Math.Round( weight * 1440.0 / 2540.0 ) ;
            if ( width == 0 )
                width = 1 ;

            if ( currentShape is DRAROVEL_ShapeArc )
                currentShape.Params.Line.Width = width ;
            else if ( currentShape is DRAROVEL_ShapePolygon )
                currentShape.Params.Area.OutlineWidth = width ;
        }

        /// <summary>
        ///   Read a SPLINE entity as a line: its control points (10/20/30) give a cubic B-spline
        ///   (PreparePointsForSpliner), a spline of degree 1 is the polygon of its control points,
        ///   and a spline given only by fit points (11/21/31) is the line through them. Spline
        ///   coordinates are world coordinates, so only the placement of an enclosing INSERT is
        ///   applied to them.
        /// </summary>
        private void readSPLINE()
        {
            DRAROVEL_Point3D[] ctrl  = null ;
            DRAROVEL_Point3D[] fit   = null ;
            int                nctrl = 0 ;
            int                nfit  = 0 ;
            int                degree = 3 ;
            string             layer = null ;
            DRAROVEL_Point3D[] pts ;
            int                cnt ;
            int                i ;

            readGroup() ;
            if ( isGroup( 8, "" ) && !isLayerVisible( currentValue ) )
                return ;

            currentShape = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
            currentShape.Lock( DRAROVEL_Lock.gisLockProjection ) ;
            currentShape.AddPart() ;
            currentShape.SetField( FLD_ENTITY, CODE_SPLINE ) ;

            while ( !isEof && !isGroup( 0, "" ) )
            {
                if ( isGroup( 5, "" ) )
                    currentShape.SetField( FLD_HANDLE, currentValue ) ;
                else if ( isGroup( 8, "" ) )
                {
                    layer = ( currentValue == gisEtMain ) ? layerName : currentValue ;
                    currentShape.SetField( FLD_LAYER, layer ) ;
                    ApplyColor( layer, 0 ) ;
                }
                else if ( isGroup( 62, "" ) )
                    ApplyColor( "", LorlaRel.RTL.__Global.StrToInt( currentValue ) ) ;
                else if ( isGroup( 6, "" ) )
                    ApplyLineStyle( currentValue ) ;
                else if ( isGroup( 370, "" ) )
                    UpdateLineWeight( currentValue ) ;
                else if ( isGroup( 71, "" ) )
                    degree = LorlaRel.RTL.__Global.StrToInt( currentValue ) ;
                else if ( isGroup( 10, "" ) )
                {
                    nctrl++ ;
                    LorlaRel.RTL.__Global.SetLength( ref ctrl, nctrl ) ;
                    ctrl[nctrl - 1].X = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 20, "" ) && ( nctrl > 0 ) )
                    ctrl[nctrl - 1].Y = __Global.DotStrToFloat( currentValue ) ;
                else if ( isGroup( 30, "" ) && ( nctrl > 0 ) )
                    ctrl[nctrl - 1].Z = __Global.DotStrToFloat( currentValue ) ;
                else if ( isGroup( 11, "" ) )
                {
                    nfit++ ;
                    LorlaRel.RTL.__Global.SetLength( ref fit, nfit ) ;
                    fit[nfit - 1].X = __Global.DotStrToFloat( currentValue ) ;
                }
                else if ( isGroup( 21, "" ) && ( nfit > 0 ) )
                    fit[nfit - 1].Y = __Global.DotStrToFloat( currentValue ) ;
                else if ( isGroup( 31, "" ) && ( nfit > 0 ) )
                    fit[nfit - 1].Z = __Global.DotStrToFloat( currentValue ) ;

                readGroup() ;
            }

            prepareOcsMatrix( __Global.GisPoint3D( 0, 0, 1 ) ) ;

            pts = nctrl > 0 ? ctrl : fit ;
            cnt = nctrl > 0 ? nctrl : nfit ;
            for ( i = 0 ; i < cnt ; i++ )
                pts[i] = transformPoint( pts[i] ) ;

            if ( ( nctrl > 2 ) && ( degree > 1 ) )
            {
                // the samples end one step before the last control point, which the curve ends at
                PreparePointsForSpliner( pts, ( cnt - 1 ) * 8 ) ;
                currentShape.AddPoint3D( pts[cnt - 1] ) ;
            }
            else
            {
                for ( i = 0 ; i < cnt ; i++ )
                    currentShape.AddPoint3D( pts[i] ) ;
            }

            currentShape.Unlock() ;
            currentShape.Layer = getExtLayer( layer ) ;
        }

        /// <summary>
        ///   A DXF file: text whose first line is a group code, a binary DXF, or a file whose
        ///   first line is an AutoCAD version (as setUp reads it).
        /// </summary>
        public override bool PreRecognize( string _path, ref string _new_path )
        {
            bool result = base.PreRecognize( _path, ref _new_path ) ;
            string line = "" ;
            int code ;

            if ( !result || !__Global.SafeFileExists( _path ) )
                return result ;

            DRAROVEL_BufferedFileStream file = new DRAROVEL_BufferedFileStream( _path, DRAROVEL_StreamMode.gisStreamRead ) ;
            try
            {
                // leading blank lines are allowed
                for ( int i = 0 ; ( i < 16 ) && !file.Eof() ; i++ )
                {
                    line = LorlaRel.RTL.__Global.Trim( file.ReadLine() ) ;
                    // a UTF-8 byte order mark, decoded as such or as three ANSI characters
                    line = line.TrimStart( '\uFEFF' ) ;
                    if ( line.StartsWith( "\u00EF\u00BB\u00BF", StringComparison.Ordinal ) )
                        line = line.Substring( 3 ) ;
                    if ( !__Global.IsStringEmpty( line ) )
                        break ;
                }
            }
            finally
            {
                object obj = file ;
                __Global.FreeObject( ref obj ) ;
            }

            return line.StartsWith( "AutoCAD Binary DXF", StringComparison.Ordinal ) ||
                   line.StartsWith( "AC10", StringComparison.Ordinal ) ||
                   LorlaRel.RTL.__Global.TryStrToInt( line, out code ) ;
        }

        #endregion

        #region MetaClass

        /// <summary>
        ///   Class information of DRAROVEL_LayerDXF.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
        public new class MetaClass : DRAROVEL_LayerVector.MetaClass
        {
            /// <summary>
            ///   Static instance of the class.
            /// </summary>
            internal static new readonly MetaClass fInstance = new MetaClass() ;

            /// <summary>
            ///   Static instance of the class.
            /// </summary>
            public static new MetaClass Instance
            {
                get { return fInstance ; }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get { return typeof( DRAROVEL_LayerDXF ) ; }
            }

            /// <inheritdoc/>
            public override object @new()
            {
                return new DRAROVEL_LayerDXF() ;
            }
        }

        #endregion
    }
}
