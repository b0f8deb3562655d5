using System;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Layer of a MapInfo TAB table: the .TAB header (fields and charset, DRAROVEL_FileTAB), the
    /// objects of the .MAP file (DRAROVEL_FileTAB_MAP) located through the .ID file
    /// (DRAROVEL_FileTAB_ID) and the attributes of the .DAT file (DRAROVEL_FileDBF). The table
    /// is read into memory when the layer is opened; saving and importing write the whole table
    /// again through DRAROVEL_FileTAB.Write.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public class DRAROVEL_LayerTAB : DRAROVEL_LayerVector
    {
        private const int CURSOR = 0;

        private DRAROVEL_FileTAB_MAP fileMAP;
        private DRAROVEL_FileTAB_ID  fileID;
        private DRAROVEL_FileDBF     fileDAT;
        private int                  fileCodePage;

        /// <summary>
        /// Standard Class constructor.
        /// </summary>
        public DRAROVEL_LayerTAB()
        {
            FSubType = FSubType | DRAROVEL_LayerSubType.Persistent |
                                  DRAROVEL_LayerSubType.Importable |
                                  DRAROVEL_LayerSubType.Exportable;
        }

        #region Private

        /// <summary>
        /// Path of a file of the table: the path of the .TAB with the extension _ext (lower
        /// case), or in upper case when only such a file exists.
        /// </summary>
        private string siblingPath( string _ext )
        {
            string path = __Global.GetPathNoExt( Path ) + _ext.ToLowerInvariant();
            if ( !__Global.SafeFileExists( path ) )
            {
                string upper = __Global.GetPathNoExt( Path ) + _ext.ToUpperInvariant();
                if ( __Global.SafeFileExists( upper ) )
                    return upper;
            }
            return path;
        }

        private static DRAROVEL_PenStyle penStyle( int _pattern )
        {
            // MapInfo line patterns: 1 none, 2 solid, 3-4 dotted, 5-13 dashed, 14-19 dash-dot,
            // 20-25 dash-dot-dot, the others are special lines drawn solid here.
            if ( _pattern == 1 )
                return DRAROVEL_PenStyle.gisPsClear;
            if ( ( _pattern >= 3 ) && ( _pattern <= 4 ) )
                return DRAROVEL_PenStyle.gisPsDot;
            if ( ( _pattern >= 5 ) && ( _pattern <= 13 ) )
                return DRAROVEL_PenStyle.gisPsDash;
            if ( ( _pattern >= 14 ) && ( _pattern <= 19 ) )
                return DRAROVEL_PenStyle.gisPsDashDot;
            if ( ( _pattern >= 20 ) && ( _pattern <= 25 ) )
                return DRAROVEL_PenStyle.gisPsDashDotDot;
            return DRAROVEL_PenStyle.gisPsSolid;
        }

        private static DRAROVEL_BrushStyle brushStyle( int _pattern )
        {
            // MapInfo fill patterns 1-8 (the others are drawn solid)
            switch ( _pattern )
            {
                case 1  : return DRAROVEL_BrushStyle.gisBsClear;
                case 3  : return DRAROVEL_BrushStyle.gisBsHorizontal;
                case 4  : return DRAROVEL_BrushStyle.gisBsVertical;
                case 5  : return DRAROVEL_BrushStyle.gisBsBDiagonal;
                case 6  : return DRAROVEL_BrushStyle.gisBsFDiagonal;
                case 7  : return DRAROVEL_BrushStyle.gisBsCross;
                case 8  : return DRAROVEL_BrushStyle.gisBsDiagCross;
                default : return DRAROVEL_BrushStyle.gisBsSolid;
            }
        }

        private static int penWidth( DRAROVEL_TABPenDef _pen )
        {
            // a width in tenths of a point becomes twips (positive), a width in pixels a
            // negative width
            if ( _pen.nPointWidth > 0 )
                return _pen.nPointWidth * 2;
            return -Math.Max( 1, (int)_pen.nPixelWidth );
        }

        private void applyPen( DRAROVEL_Shape _shp, int _id )
        {
            if ( ( _id < 1 ) || ( fileMAP.TabPenDef == null ) || ( _id > fileMAP.TabPenDef.Length ) )
                return;
            DRAROVEL_TABPenDef pen = fileMAP.TabPenDef[_id - 1];

            if ( _shp.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon )
            {
                _shp.Params.Area.OutlineColor = __Global.ConvertColor( pen.rgbColor );
                _shp.Params.Area.OutlineStyle = penStyle( pen.nLinePattern );
                _shp.Params.Area.OutlineWidth = penWidth( pen );
            }
            else
            {
                _shp.Params.Line.Color = __Global.ConvertColor( pen.rgbColor );
                _shp.Params.Line.Style = penStyle( pen.nLinePattern );
                _shp.Params.Line.Width = penWidth( pen );
            }
        }

        private void applyBrush( DRAROVEL_Shape _shp, int _id )
        {
            if ( ( _id < 1 ) || ( fileMAP.TabBrushDef == null ) || ( _id > fileMAP.TabBrushDef.Length ) )
                return;
            DRAROVEL_TABBrushDef brush = fileMAP.TabBrushDef[_id - 1];

            _shp.Params.Area.Color   = __Global.ConvertColor( brush.rgbFGColor );
            _shp.Params.Area.Pattern = brushStyle( brush.nFillPattern );
        }

        private void applySymbol( DRAROVEL_Shape _shp, int _id )
        {
            if ( ( _id < 1 ) || ( fileMAP.TabSymbolDef == null ) || ( _id > fileMAP.TabSymbolDef.Length ) )
                return;
            DRAROVEL_TABSymbolDef sym = fileMAP.TabSymbolDef[_id - 1];

            _shp.Params.Marker.Color = __Global.ConvertColor( sym.rgbColor );
            // point size to twips
            _shp.Params.Marker.Size  = sym.nPointSize * 20;
        }

        private int readColor()
        {
            // red, green, blue: a TColor ($00BBGGRR)
            byte r = fileMAP.ReadByte();
            byte g = fileMAP.ReadByte();
            byte b = fileMAP.ReadByte();
            return __Global.RGBToColor( r, g, b );
        }

        private DRAROVEL_Point readPoint( bool _compressed )
        {
            return fileMAP.ReadCoordinate( _compressed, CURSOR );
        }

        private void skipIntCoords( int _count, bool _compressed )
        {
            for ( int i = 0; i < _count; i++ )
            {
                if ( _compressed )
                {
                    fileMAP.ReadSmallint();
                    fileMAP.ReadSmallint();
                }
                else
                {
                    fileMAP.ReadLongint();
                    fileMAP.ReadLongint();
                }
            }
        }

        /// <summary>
        /// Outline of an ellipse arc around the centre of _rect, from _start to _end degrees
        /// (counter-clockwise from the x axis), a vertex every 5 degrees at most.
        /// </summary>
        private static void addEllipseArc( DRAROVEL_Shape _shp, DRAROVEL_Point _centre,
                                           double _rx, double _ry, double _start, double _end )
        {
            double sweep = _end - _start;
            int steps = Math.Max( 1, (int)Math.Ceiling( Math.Abs( sweep ) / 5.0 ) );

            for ( int i = 0; i <= steps; i++ )
            {
                double a = ( _start + sweep * i / steps ) * Math.PI / 180.0;
                _shp.AddPoint( __Global.GisPoint( _centre.X + _rx * Math.Cos( a ),
                                                  _centre.Y + _ry * Math.Sin( a ) ) );
            }
        }

        /// <summary>
        /// Rectangle with rounded corners of radii _rx, _ry (0 for square corners; half the
        /// sizes for an ellipse).
        /// </summary>
        private static void addRoundRect( DRAROVEL_Shape _shp, DRAROVEL_Extent _ext, double _rx, double _ry )
        {
            _rx = Math.Min( Math.Abs( _rx ), ( _ext.XMax - _ext.XMin ) / 2 );
            _ry = Math.Min( Math.Abs( _ry ), ( _ext.YMax - _ext.YMin ) / 2 );

            if ( ( _rx == 0 ) || ( _ry == 0 ) )
            {
                _shp.AddPoint( __Global.GisPoint( _ext.XMin, _ext.YMin ) );
                _shp.AddPoint( __Global.GisPoint( _ext.XMin, _ext.YMax ) );
                _shp.AddPoint( __Global.GisPoint( _ext.XMax, _ext.YMax ) );
                _shp.AddPoint( __Global.GisPoint( _ext.XMax, _ext.YMin ) );
                return;
            }

            addEllipseArc( _shp, __Global.GisPoint( _ext.XMax - _rx, _ext.YMax - _ry ), _rx, _ry,   0,  90 );
            addEllipseArc( _shp, __Global.GisPoint( _ext.XMin + _rx, _ext.YMax - _ry ), _rx, _ry,  90, 180 );
            addEllipseArc( _shp, __Global.GisPoint( _ext.XMin + _rx, _ext.YMin + _ry ), _rx, _ry, 180, 270 );
            addEllipseArc( _shp, __Global.GisPoint( _ext.XMax - _rx, _ext.YMin + _ry ), _rx, _ry, 270, 360 );
        }

        private DRAROVEL_Shape newShape( DRAROVEL_ShapeType _type )
        {
            DRAROVEL_Shape shp = CreateShape( _type );
            shp.Lock( DRAROVEL_Lock.gisLockExtent );
            return shp;
        }

        /// <summary>
        /// Read the object at _offset of the .MAP file into a new shape; null for an object
        /// which has no geometry of its own (type none, collections and types of newer versions).
        /// </summary>
        private DRAROVEL_Shape readObject( int _offset )
        {
            DRAROVEL_Shape     shp = null;
            DRAROVEL_RecordTAB_MAP rec;
            DRAROVEL_Point     pt;
            int                type, i, j;
            bool               compr;

            fileMAP.Position = _offset;
            rec   = fileMAP.ReadRecord( CURSOR );
            type  = rec.RecordType;
            // the compressed types (1, 4, 7...) hold 16 bit offsets from a centre
            compr = ( type % 3 ) == 1;

            switch ( type )
            {
                case 1  : case 2  :    // symbol
                {
                    if ( compr )
                        fileMAP.ReadCenterFromBlock( CURSOR );
                    pt = readPoint( compr );
                    int sym = fileMAP.ReadByte();

                    shp = newShape( DRAROVEL_ShapeType.gisShapeTypePoint );
                    shp.AddPart();
                    shp.AddPoint( pt );
                    applySymbol( shp, sym );
                    break;
                }
                case 40 : case 41 :    // font symbol
                {
                    if ( compr )
                        fileMAP.ReadCenterFromBlock( CURSOR );
                    fileMAP.ReadByte();                       // symbol number
                    int size = fileMAP.ReadByte();
                    fileMAP.ReadSmallint();                   // style
                    int fg   = readColor();
                    int bg   = readColor();
                    int rot  = fileMAP.ReadSmallint();        // tenths of a degree
                    pt = readPoint( compr );
                    fileMAP.ReadByte();                       // font

                    shp = newShape( DRAROVEL_ShapeType.gisShapeTypePoint );
                    shp.AddPart();
                    shp.AddPoint( pt );
                    shp.Params.Marker.Color        = __Global.ConvertColor( fg );
                    shp.Params.Marker.OutlineColor = __Global.ConvertColor( bg );
                    shp.Params.Marker.Size         = size * 20;
                    shp.Params.Marker.SymbolRotate = LorlaRel.RTL.__Global.DegToRad( -rot / 10.0 );
                    break;
                }
                case 43 : case 44 :    // custom symbol
                {
                    if ( compr )
                        fileMAP.ReadCenterFromBlock( CURSOR );
                    fileMAP.ReadByte();                       // unknown
                    fileMAP.ReadByte();                       // custom style
                    pt = readPoint( compr );
                    int sym = fileMAP.ReadByte();
                    fileMAP.ReadByte();                       // font

                    shp = newShape( DRAROVEL_ShapeType.gisShapeTypePoint );
                    shp.AddPart();
                    shp.AddPoint( pt );
                    applySymbol( shp, sym );
                    break;
                }
                case 4  : case 5  :    // line
                {
                    if ( compr )
                        fileMAP.ReadCenterFromBlock( CURSOR );
                    DRAROVEL_Point a = readPoint( compr );
                    DRAROVEL_Point b = readPoint( compr );
                    int pen = fileMAP.ReadByte();

                    shp = newShape( DRAROVEL_ShapeType.gisShapeTypeArc );
                    shp.AddPart();
                    shp.AddPoint( a );
                    shp.AddPoint( b );
                    applyPen( shp, pen );
                    break;
                }
                case 7  : case 8  :    // polyline
                case 37 : case 38 :    // multiple polyline
                case 49 : case 50 :    // V450 multiple polyline
                case 13 : case 14 :    // region
                case 46 : case 47 :    // V450 region
                {
                    bool region = ( type == 13 ) || ( type == 14 ) || ( type == 46 ) || ( type == 47 );
                    bool v450   = ( type >= 46 );
                    int  ptr    = fileMAP.ReadLongint();
                    int  size   = (int)( fileMAP.ReadLongword() & 0x7FFFFFFF );
                    int  sections = 1;
                    if ( ( type != 7 ) && ( type != 8 ) )
                        sections = (ushort)fileMAP.ReadSmallint();

                    if ( compr )
                    {
                        skipIntCoords( 1, true );            // label
                        fileMAP.ReadCenter( CURSOR );       // compression origin
                        skipIntCoords( 2, true );            // MBR
                    }
                    else
                        skipIntCoords( 3, false );           // label, MBR
                    int pen   = fileMAP.ReadByte();
                    int brush = region ? fileMAP.ReadByte() : 0;

                    fileMAP.Position = ptr;
                    int[] counts = new int[sections];
                    if ( ( type == 7 ) || ( type == 8 ) )
                        counts[0] = size / ( compr ? 4 : 8 );
                    else
                    {
                        for ( i = 0; i < sections; i++ )
                        {
                            counts[i] = v450 ? fileMAP.ReadLongint() : (ushort)fileMAP.ReadSmallint();
                            fileMAP.ReadSmallint();                      // holes
                            fileMAP.ReadExtent( compr, CURSOR );         // MBR of the section
                            fileMAP.ReadLongint();                       // data offset
                        }
                    }

                    shp = newShape( region ? DRAROVEL_ShapeType.gisShapeTypePolygon
                                           : DRAROVEL_ShapeType.gisShapeTypeArc );
                    for ( i = 0; i < sections; i++ )
                    {
                        shp.AddPart();
                        for ( j = 0; j < counts[i]; j++ )
                            shp.AddPoint( readPoint( compr ) );
                    }
                    applyPen( shp, pen );
                    if ( region )
                        applyBrush( shp, brush );
                    break;
                }
                case 52 : case 53 :    // multipoint
                {
                    int ptr = fileMAP.ReadLongint();
                    int cnt = fileMAP.ReadLongint();
                    for ( i = 0; i < 3; i++ )
                        fileMAP.ReadLongint();
                    for ( i = 0; i < 3; i++ )
                        fileMAP.ReadByte();
                    int sym = fileMAP.ReadByte();
                    fileMAP.ReadByte();
                    if ( compr )
                    {
                        skipIntCoords( 1, true );            // label
                        fileMAP.ReadCenter( CURSOR );       // compression origin
                        skipIntCoords( 2, true );            // MBR
                    }
                    else
                        skipIntCoords( 3, false );           // label, MBR

                    fileMAP.Position = ptr;
                    shp = newShape( DRAROVEL_ShapeType.gisShapeTypeMultiPoint );
                    shp.AddPart();
                    for ( i = 0; i < cnt; i++ )
                        shp.AddPoint( readPoint( compr ) );
                    applySymbol( shp, sym );
                    break;
                }
                case 16 : case 17 :    // text
                {
                    int ptr   = fileMAP.ReadLongint();
                    int len   = (ushort)fileMAP.ReadSmallint();
                    fileMAP.ReadSmallint();                   // alignment
                    double angle = fileMAP.ReadSmallint() / 10.0;
                    fileMAP.ReadSmallint();                   // font style
                    int fg = readColor();
                    readColor();                              // background
                    if ( compr )
                        fileMAP.ReadCenterFromBlock( CURSOR );
                    readPoint( compr );                       // end of the label line
                    int height = compr ? fileMAP.ReadSmallint() : fileMAP.ReadLongint();
                    fileMAP.ReadByte();                       // font
                    DRAROVEL_Extent mbr = fileMAP.ReadExtent( compr, CURSOR );
                    int pen = fileMAP.ReadByte();

                    byte[] txt = new byte[len];
                    fileMAP.Position = ptr;
                    // A text which does not fit in the rest of a coordinate block is written at
                    // the start of the next block of the chain.
                    if ( len > 0 )
                        fileMAP.NextBlock( len );
                    for ( i = 0; i < len; i++ )
                        txt[i] = fileMAP.ReadByte();

                    // The anchor is the corner of the MBR from which the rotated text starts:
                    // it lies on the MBR side that the angle turns the text base to.
                    double h    = Math.Abs( height / fileMAP.YScale );
                    double xmin = Math.Min( mbr.XMin, mbr.XMax ), xmax = Math.Max( mbr.XMin, mbr.XMax );
                    double ymin = Math.Min( mbr.YMin, mbr.YMax ), ymax = Math.Max( mbr.YMin, mbr.YMax );
                    double sin  = Math.Sin( angle * Math.PI / 180.0 );
                    double cos  = Math.Cos( angle * Math.PI / 180.0 );
                    if ( ( sin >= 0 ) && ( cos >= 0 ) )
                        pt = __Global.GisPoint( xmin + h * sin, ymin );
                    else if ( ( sin >= 0 ) && ( cos < 0 ) )
                        pt = __Global.GisPoint( xmax, ymin - h * cos );
                    else if ( ( sin < 0 ) && ( cos < 0 ) )
                        pt = __Global.GisPoint( xmax + h * sin, ymax );
                    else
                        pt = __Global.GisPoint( xmin, ymax - h * cos );

                    shp = newShape( DRAROVEL_ShapeType.gisShapeTypePoint );
                    shp.AddPart();
                    shp.AddPoint( pt );
                    shp.Params.Labels.Value     = System.Text.Encoding.GetEncoding( fileCodePage ).GetString( txt );
                    shp.Params.Labels.FontColor = __Global.ConvertColor( fg );
                    shp.Params.Labels.Rotate    = LorlaRel.RTL.__Global.DegToRad( angle );
                    applyPen( shp, pen );
                    break;
                }
                case 19 : case 20 :    // rectangle
                case 22 : case 23 :    // rounded rectangle
                case 25 : case 26 :    // ellipse
                {
                    if ( compr )
                        fileMAP.ReadCenterFromBlock( CURSOR );
                    double rx = 0, ry = 0;
                    if ( ( type == 22 ) || ( type == 23 ) )
                    {
                        // diameters of the corner arcs
                        int cw = compr ? fileMAP.ReadSmallint() : fileMAP.ReadLongint();
                        int ch = compr ? fileMAP.ReadSmallint() : fileMAP.ReadLongint();
                        rx = cw / fileMAP.XScale / 2;
                        ry = ch / fileMAP.YScale / 2;
                    }
                    DRAROVEL_Extent mbr = fileMAP.ReadExtent( compr, CURSOR );
                    mbr = __Global.GisExtent( Math.Min( mbr.XMin, mbr.XMax ), Math.Min( mbr.YMin, mbr.YMax ),
                                              Math.Max( mbr.XMin, mbr.XMax ), Math.Max( mbr.YMin, mbr.YMax ) );
                    if ( ( type == 25 ) || ( type == 26 ) )
                    {
                        rx = ( mbr.XMax - mbr.XMin ) / 2;
                        ry = ( mbr.YMax - mbr.YMin ) / 2;
                    }
                    int pen   = fileMAP.ReadByte();
                    int brush = fileMAP.ReadByte();

                    shp = newShape( DRAROVEL_ShapeType.gisShapeTypePolygon );
                    shp.AddPart();
                    addRoundRect( shp, mbr, rx, ry );
                    applyPen( shp, pen );
                    applyBrush( shp, brush );
                    break;
                }
                case 10 : case 11 :    // arc
                {
                    if ( compr )
                        fileMAP.ReadCenterFromBlock( CURSOR );
                    double start = fileMAP.ReadSmallint() / 10.0;
                    double end   = fileMAP.ReadSmallint() / 10.0;
                    DRAROVEL_Extent ell = fileMAP.ReadExtent( compr, CURSOR );
                    fileMAP.ReadExtent( compr, CURSOR );     // MBR of the arc
                    int pen = fileMAP.ReadByte();

                    // The angles are counted in the integer space: an axis running against the
                    // coordinates mirrors them, and one mirror reverses the direction.
                    int q = fileMAP.CoordOriginQuadrant;
                    bool mx = ( q == 2 ) || ( q == 3 ) || ( q == 0 );
                    bool my = ( q == 3 ) || ( q == 4 ) || ( q == 0 );
                    if ( mx ) { start = 180 - start; end = 180 - end; }
                    if ( my ) { start = -start;      end = -end;      }
                    if ( mx != my ) { double t = start; start = end; end = t; }
                    while ( end <= start )
                        end += 360;

                    shp = newShape( DRAROVEL_ShapeType.gisShapeTypeArc );
                    shp.AddPart();
                    addEllipseArc( shp,
                                   __Global.GisPoint( ( ell.XMin + ell.XMax ) / 2, ( ell.YMin + ell.YMax ) / 2 ),
                                   Math.Abs( ell.XMax - ell.XMin ) / 2, Math.Abs( ell.YMax - ell.YMin ) / 2,
                                   start, end );
                    applyPen( shp, pen );
                    break;
                }
                default :
                    return null;
            }

            shp.Unlock();
            return shp;
        }

        /// <summary>
        /// Give row _uid its attributes from the .DAT, in _shp, or for a row without object (or
        /// with one of no geometry of its own) in an empty complex shape, which a save writes
        /// back as a row without object.
        /// </summary>
        private void readRow( int _uid, DRAROVEL_Shape _shp )
        {
            if ( _shp == null )
            {
                _shp = newShape( DRAROVEL_ShapeType.gisShapeTypeComplex );
                _shp.Unlock();
            }
            if ( fileDAT != null )
            {
                for ( int i = 0; i < Fields.Count; i++ )
                    _shp.SetField( FieldInfo( i ).Name, fileDAT.GetField( _uid, null, i ) );
            }
        }

        /// <summary>
        /// Read the table: fields and charset from the .TAB, objects from the .MAP through the
        /// .ID, attributes from the .DAT.
        /// </summary>
        private void readTable()
        {
            DRAROVEL_FileTAB tab = new DRAROVEL_FileTAB( Path, false );
            try
            {
                int type = tab.Prerecognize();
                // 1 and 2 are tables; 3 is the registration of an image (read by the pixel
                // layers), 4 a table of another kind
                if ( ( type != 1 ) && ( type != 2 ) )
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), Path, type );

                Fields.Clear();
                tab.ReadFieldsStructure( this );
                fileCodePage = tab.CodePage;

                // the attributes stand in the .DAT file, or in the file that the header names
                string datPath = PathDAT;
                if ( ( type == 2 ) && !__Global.IsStringEmpty( tab.FilePath ) )
                    datPath = __Global.GetPathAbsolute( __Global.GetFilePath( Path ), tab.FilePath.Trim( '"' ) );

                int fieldsCount = Fields.Count;
                if ( __Global.SafeFileExists( datPath ) )
                {
                    fileDAT = new DRAROVEL_FileDBF( datPath, this, DRAROVEL_StreamMode.gisStreamRead, null, null );
                    fileDAT.ReadHeader( false );
                    fileDAT.ReadStructure();
                    if ( fieldsCount == 0 )
                    {
                        // The .TAB header named no field: the fields are those of the .DAT
                        // header, and the file is opened again for a layer holding them.
                        fieldsCount = Fields.Count;
                        fileDAT.Dispose();
                        fileDAT = new DRAROVEL_FileDBF( datPath, this, DRAROVEL_StreamMode.gisStreamRead, null, null );
                        fileDAT.ReadHeader( false );
                        fileDAT.ReadStructure();
                    }
                    // The .TAB gives the fields (with the binary ones, which the .DAT header
                    // cannot tell): the fields the .DAT header added again are dropped.
                    while ( Fields.Count > fieldsCount )
                        Fields.Delete( Fields.Count - 1 );
                }
                CodePage = fileCodePage;
            }
            finally
            {
                tab.Free();
            }

            string mapPath = siblingPath( ".map" );
            string idPath  = siblingPath( ".id" );
            if ( !__Global.SafeFileExists( mapPath ) || !__Global.SafeFileExists( idPath ) )
            {
                // a table without geometry: no row has an object
                for ( int uid = 1; ( fileDAT != null ) && ( uid <= fileDAT.RecordsCount ); uid++ )
                    readRow( uid, null );
                return;
            }

            fileMAP = new DRAROVEL_FileTAB_MAP( mapPath, false );
            fileID  = new DRAROVEL_FileTAB_ID( idPath, false );
            fileMAP.CursorOpen( CURSOR );
            fileID.CursorOpen( CURSOR );

            try
            {
                CS = __Global.GisMapinfoBuildCs( fileMAP.ProjId, fileMAP.UnitsId, fileMAP.DatumId, "",
                                                 fileMAP.ProjParams, fileMAP.DatumParams );
            }
            catch ( Exception )
            {
                CS = __Global.CSUnknownCoordinateSystem();
            }

            int  last  = fileID.RecordsCount;
            bool abort = false;
            for ( int uid = 1; uid <= last; uid++ )
            {
                int offset = fileID.ReadRecord( uid, CURSOR ).Offset;
                readRow( uid, offset > 0 ? readObject( offset ) : null );

                if ( ( uid % 100 == 1 ) && ( Viewer != null ) )
                {
                    Viewer.BusyShake( this, uid, last, ref abort );
                    if ( abort )
                        break;
                }
            }
        }

        #endregion Private

        #region Internal

        /// <inheritdoc/>
        override protected internal void setUp()
        {
            base.setUp();

            FSupportedShapes = __Global.ConvertShapeSet( new Set< DRAROVEL_ShapeType >
                                                ( DRAROVEL_ShapeType.gisShapeTypePoint      ,
                                                  DRAROVEL_ShapeType.gisShapeTypeMultiPoint ,
                                                  DRAROVEL_ShapeType.gisShapeTypeArc        ,
                                                  DRAROVEL_ShapeType.gisShapeTypePolygon
                                                )
                                              ) ;
            FFileInfo = "MapInfo TAB";

            if ( __Global.IsStringEmpty( Path ) )
                return;
            if ( !__Global.SafeFileExists( Path ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), Path, 0 );

            if ( Viewer != null )
                Viewer.BusyPrepare( this, LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_READ ), new object[] { Name } ) );
            try
            {
                readTable();
            }
            finally
            {
                CloseFiles();
                RecalcExtent();
                FIsModified = false;
                if ( Viewer != null )
                    Viewer.BusyRelease( this );
            }
        }

        #endregion Internal

        #region Public

        /// <summary>
        /// Path of the .DAT file (the attributes).
        /// </summary>
        public string PathDAT
        {
            get
            {
                return siblingPath( ".dat" );
            }
        }

        /// <summary>
        /// Close the files of the table. The layer reads them completely when it is opened and
        /// closes them then; this releases them when a read is still going on (before the files
        /// are replaced by a save).
        /// </summary>
        public void CloseFiles()
        {
            object obj = fileMAP;
            __Global.FreeObject( ref obj );
            fileMAP = null;

            obj = fileID;
            __Global.FreeObject( ref obj );
            fileID = null;

            obj = fileDAT;
            __Global.FreeObject( ref obj );
            fileDAT = null;
        }

        /// <inheritdoc/>
        override public void Build( String  _path,
                                    DRAROVEL_Extent _extent,
                                    DRAROVEL_ShapeType  _type,
                                    DRAROVEL_DimensionType  _dim
                                  )
        {
            base.Build( _path, _extent, _type, _dim );

            if ( __Global.SafeFileExists( _path ) )
               throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXIST ), _path, 0 );

            ImportLayer( this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false );
        }

        /// <inheritdoc/>
        override public void ImportLayer( DRAROVEL_LayerVector _layer,
                                          DRAROVEL_Extent      _extent ,
                                          DRAROVEL_ShapeType   _type   ,
                                          String           _scope  ,
                                          bool             _truncated
                                        )
        {
            if ( _layer == null )
                return;

            if ( !__Global.CheckFileWriteAccessEx( Path, true, true, true ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSAVERROR ), Path, 0 );

            DRAROVEL_FileTAB tab = new DRAROVEL_FileTAB( Path, true );
            try
            {
                tab.Write( this, _layer, _extent, _type, _scope, _truncated );
            }
            finally
            {
                tab.Free();
            }

            // the layer is read again, so that it holds exactly what was written
            Items.Clear();
            Fields.Clear();
            FIsModified = false;
            FIsOpened = false;
            Open();
        }

        /// <inheritdoc/>
        public override void SaveData()
        {
            base.SaveData();

            if ( MustSave() )
                ImportLayer( this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false );
        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            return MetaClass.fInstance;
        }

        #endregion Public

        #region Metaclass
        /// <summary>
        /// Metaclass for DRAROVEL_LayerTAB.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : DRAROVEL_LayerVector.MetaClass
        {
            /// <summary>
            /// Instance of the MetaClass.
            /// </summary>
            internal static readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            /// Standard Class constructor.
            /// </summary>
            public MetaClass()
            {
            }

            /// <summary>
            /// Instance of the MetaClass.
            /// </summary>
            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get
                {
                    return typeof( DRAROVEL_LayerTAB );
                }
            }

            /// <inheritdoc/>
            public override object @new() { return new DRAROVEL_LayerTAB() ; }
        }
        #endregion Metaclass
    }
}
