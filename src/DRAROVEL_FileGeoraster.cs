/*
 * Reads Oracle GeoRaster rasters through a database object, one raster at a time. connect and
 * findGeorColumn locate the GeoRaster column, Open reads the metadata XML of one selected row,
 * parseMetadata and parseGeoreference derive the sizes, blocking, cell format and map extent, and
 * prepareBands builds the band objects and empties the block cache. SetScope then chooses a
 * pyramid level and a rectangle of block indices, and MoveNext walks it row by row: readBlock
 * takes each block from the cache or the raster data table, decodes every BLOB into the band
 * buffers, and MoveNext gives each band the block's map extent. Every query shares cursor 0, so
 * each one is closed in a finally block before the next is opened.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Xml;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Oracle GeoRaster store: reads the SDO_GEORASTER objects of a table through a database
    ///   object (Db). The GeoRaster metadata (XML) gives the size, the blocking, the cell depth,
    ///   the interleaving, the pyramid, the compression, the georeference (functional fitting
    ///   model), the statistics, the no-data value and the colormap; the cells are read block
    ///   by block from the raster data table (rasterBlock BLOBs, stored big-endian, raw,
    ///   DEFLATE or JPEG compressed) into the bands (BandR/BandG/BandB), block after block of
    ///   the scope set by SetScope (MoveFirst, MoveNext, Eof).
    /// </summary>
    public class DRAROVEL_FileGeoraster : DRAROVEL_ObjectDisposable
    {
        #region fields

        /// <summary>
        /// Database object; assigning it through Db clears FConnected so the next connect sets it
        /// up again.
        /// </summary>
        private DRAROVEL_DbAbstract FDb;
        private DRAROVEL_Strings FSQLParameters;
        private string FTableName;
        private string FWhereFilter;
        /// <summary>
        /// Quoted name of the GeoRaster column, empty until findGeorColumn finds it; the TableName
        /// setter empties it so a new table is looked up again.
        /// </summary>
        private string FGeorColumn;
        private string FColumnName;
        private DRAROVEL_StringList FRasterIdList;
        /// <summary>
        /// True once connect has run on the current Db, so later calls skip provider setup and
        /// sqlConnect.
        /// </summary>
        private bool FConnected;

        /// <summary>
        /// Raster data table, raster id and metadata of the raster that Open read; readBlock
        /// queries blocks with the first two.
        /// </summary>
        private string FRasterDataTable;
        private long FRasterId;
        private XmlDocument FMetadata;

        /// <summary>
        /// Block size and grid flag, shared with the bands; FCellBufferSize is the number of cells
        /// in one block, set by SetScope.
        /// </summary>
        internal bool FIsGrid;
        internal int FRowBlockSize;
        internal int FColumnBlockSize;
        internal int FCellBufferSize;

        private int FRasterRows;
        private int FRasterColumns;
        private int FRasterBands;
        private int FBandBlockSize;
        private int FCellDepth;
        private bool FCellSigned;
        private bool FCellReal;
        /// <summary>
        /// "BIP" and "BIL" are laid out as named in cellIndex; any other value is read as band
        /// sequential.
        /// </summary>
        private string FInterleaving;
        private string FCompression;
        /// <summary>
        /// Highest pyramid level; SetScope and MoveNext treat cells of level L as 2^L raster cells
        /// wide and high.
        /// </summary>
        private int FPyramidMaxLevel;
        private int FSrid;
        private DRAROVEL_Extent FExtent;
        private double FPixelSizeX;
        private double FPixelSizeY;
        /// <summary>
        /// No-data state from the metadata; it fills cleared grid cells and is each band's default
        /// no-data.
        /// </summary>
        private bool FHasNoData;
        private bool FHasColorMap;
        private float FNoData;

        /// <summary>
        /// One band object per raster band, in band order, rebuilt by prepareBands.
        /// </summary>
        private DRAROVEL_ObjectList FBands;
        private T_SDERasterBand FBandR;
        private T_SDERasterBand FBandG;
        private T_SDERasterBand FBandB;

        /// <summary>
        /// Walk state: FScopeRect holds block indices (right and bottom exclusive), and FScopePos
        /// is the block read last.
        /// </summary>
        private bool FScopeEof;
        private Rectangle FScopeRect;
        private Point FScopePos;
        private int FScopeLevel;
        /// <summary>
        /// Level the band buffers were sized for; -1 makes the next SetScope resize them.
        /// </summary>
        private int FPreparedLevel;
        private T_CacheList FCacheList;

        // cursor of the database object used by the store
        private const int CURSOR = 0;

        #endregion

        #region construction

        /// <summary>
        ///   An empty store, not opened.
        /// </summary>
        public DRAROVEL_FileGeoraster()
        {
            FTableName = "";
            FWhereFilter = "";
            FGeorColumn = "";
            FColumnName = "";
            FRasterIdList = new DRAROVEL_StringList();
            FBands = new DRAROVEL_ObjectList( true );
            FInterleaving = "BSQ";
            FCompression = "NONE";
            // Until Open computes the real extent, the store has the no-world extent.
            FExtent = __Global.GisNoWorld();
            // -1 makes the first SetScope size the band buffers; FScopeEof set to true makes
            // MoveNext do nothing before SetScope.
            FPreparedLevel = -1;
            FScopeEof = true;
            FCacheList = new T_CacheList( this );
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            object obj;
            // The cache, band list and id list are freed and their fields set to null before the
            // base class is destroyed.
            obj = FCacheList; __Global.FreeObject( ref obj ); FCacheList = null;
            obj = FBands; __Global.FreeObject( ref obj ); FBands = null;
            obj = FRasterIdList; __Global.FreeObject( ref obj ); FRasterIdList = null;
            base.doDestroy();
        }

        #endregion

        #region properties

        /// <summary>Database object the store reads through.</summary>
        public DRAROVEL_DbAbstract Db
        {
            get { return FDb; }
            set { FDb = value; FConnected = false; }
        }

        /// <summary>SQL parameters of the connection.</summary>
        public DRAROVEL_Strings SQLParameters
        {
            get { return FSQLParameters; }
            set { FSQLParameters = value; }
        }

        /// <summary>Table holding the SDO_GEORASTER column ("TABLE" or "OWNER.TABLE").</summary>
        public string TableName
        {
            get { return FTableName; }
            set { FTableName = value == null ? "" : value.Trim(); FGeorColumn = ""; }
        }

        /// <summary>SQL condition on the table selecting the rasters.</summary>
        public string WhereFilter
        {
            get { return FWhereFilter; }
            set { FWhereFilter = value == null ? "" : value.Trim(); }
        }

        /// <summary>
        ///   Expression of the raster id in the table (after OpenFull), to build a condition
        ///   selecting one raster: "t.COLUMN.rasterId".
        /// </summary>
        public string ColumnName
        {
            get { return FColumnName; }
        }

        /// <summary>Raster ids of the table (after OpenFull).</summary>
        public DRAROVEL_StringList RasterIdList
        {
            get { return FRasterIdList; }
        }

        /// <summary>True when the cells are values (more than 8 bits) rather than colours.</summary>
        public bool IsGrid { get { return FIsGrid; } }

        /// <summary>Raster size in cells.</summary>
        public int RasterColumns { get { return FRasterColumns; } }
        public int RasterRows { get { return FRasterRows; } }

        /// <summary>Number of bands.</summary>
        public int RasterBands { get { return FRasterBands; } }

        /// <summary>Block size in cells.</summary>
        public int ColumnBlockSize { get { return FColumnBlockSize; } }
        public int RowBlockSize { get { return FRowBlockSize; } }

        /// <summary>Bits of a cell.</summary>
        public int CellDepth { get { return FCellDepth; } }

        /// <summary>Compression of the blocks as the metadata names it (NONE, DEFLATE, JPEG-F...).</summary>
        public string CompressionType { get { return FCompression; } }

        /// <summary>Cell size in map units.</summary>
        public double PixelSizeX { get { return FPixelSizeX; } }
        public double PixelSizeY { get { return FPixelSizeY; } }

        /// <summary>Extent of the raster in map units.</summary>
        public DRAROVEL_Extent Extent { get { return FExtent; } }

        /// <summary>Bands shown as red, green and blue (the same band for a one-band raster).</summary>
        internal T_SDERasterBand BandR { get { return FBandR; } }
        internal T_SDERasterBand BandG { get { return FBandG; } }
        internal T_SDERasterBand BandB { get { return FBandB; } }

        /// <summary>Band _index (from 0).</summary>
        internal T_SDERasterBand this[ int _index ]
        {
            get { return FBands[ _index ] as T_SDERasterBand; }
        }

        #endregion

        #region SQL helpers

        /// <summary>
        /// Ids are formatted with the invariant culture, so they hold only digits and a sign;
        /// RasterIdList holds them in this form.
        /// </summary>
        private static string sqlInt( long _value )
        {
            return _value.ToString( CultureInfo.InvariantCulture );
        }

        // An identifier (table, column, "OWNER.TABLE") is put in the SQL text as it is, so only
        // plain or quoted identifiers are accepted.
        private static string sqlName( string _name )
        {
            // Characters between double quotes are skipped, so "SCOTT.ROADS" and a quoted name
            // with spaces pass, while a name holding a space, a semicolon or a parenthesis outside
            // quotes is rejected.
            if ( string.IsNullOrEmpty( _name ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ), "TABLE", 0 );
            bool quoted = false;
            foreach ( char c in _name )
            {
                if ( c == '"' ) { quoted = !quoted; continue; }
                if ( quoted ) continue;
                if ( !char.IsLetterOrDigit( c ) && ( c != '_' ) && ( c != '$' ) && ( c != '#' ) && ( c != '.' ) )
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ), _name, 0 );
            }
            // A quote left open at the end of the name leaves quoted true, so the name is
            // rejected.
            if ( quoted )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ), _name, 0 );
            return _name;
        }

        // Name as the data dictionary stores it: a quoted name as written, otherwise upper case.
        private static string dictionaryName( string _name )
        {
            // For example a quoted "MixedCase" gives MixedCase, and roads gives ROADS, which is
            // the form compared against TABLE_NAME and OWNER.
            if ( ( _name.Length > 1 ) && ( _name[ 0 ] == '"' ) && ( _name[ _name.Length - 1 ] == '"' ) )
                return _name.Substring( 1, _name.Length - 2 );
            return _name.ToUpperInvariant();
        }

        private void connect()
        {
            if ( FDb == null )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ), "Db", 0 );
            // The null check comes first, so a missing Db fails even after an earlier connect.
            if ( FConnected )
                return;
            if ( !FDb.IsProviderInitialized )
                FDb.InitializeProvider();
            // Without SQLParameters no sqlConnect is made; only the provider is initialized.
            if ( FSQLParameters != null )
                FDb.sqlConnect( FSQLParameters );
            FConnected = true;
        }

        private string whereClause()
        {
            // The filter goes into the SQL text unchanged, after the table alias t, so it may
            // refer to t.
            return __Global.IsStringEmpty( FWhereFilter ) ? "" : " WHERE " + FWhereFilter;
        }

        // Finds the SDO_GEORASTER column of the table in the GeoRaster system data.
        private void findGeorColumn()
        {
            // The column found earlier for this table is used again without a query.
            if ( !__Global.IsStringEmpty( FGeorColumn ) )
                return;

            string table = sqlName( FTableName );
            string owner = "";
            // The split is at the last dot, so "OWNER.TABLE" gives owner OWNER and table TABLE; a
            // leading dot (position 0) is not split.
            int p = table.LastIndexOf( '.' );
            if ( p > 0 )
            {
                owner = table.Substring( 0, p );
                table = table.Substring( p + 1 );
            }

            string sql;
            // Without an owner the user's own view is searched; with one, the all-users view is
            // filtered by owner. Both names are bound as parameters, not put into the text.
            if ( __Global.IsStringEmpty( owner ) )
                sql = "SELECT COLUMN_NAME FROM USER_SDO_GEOR_SYSDATA WHERE TABLE_NAME = " +
                      FDb.safeParam( "TNAME" ) + " ORDER BY COLUMN_NAME";
            else
            {
                sql = "SELECT COLUMN_NAME FROM ALL_SDO_GEOR_SYSDATA WHERE OWNER = " +
                      FDb.safeParam( "TOWNER" ) + " AND TABLE_NAME = " +
                      FDb.safeParam( "TNAME" ) + " ORDER BY COLUMN_NAME";
                FDb.sqlQuerySetParam( CURSOR, "TOWNER", dictionaryName( owner ) );
            }
            FDb.sqlQuerySetParam( CURSOR, "TNAME", dictionaryName( table ) );

            FDb.sqlQueryOpen( sql, CURSOR );
            try
            {
                // Only the first row is used; because of ORDER BY it is the alphabetically first
                // column when the table holds several.
                if ( !FDb.sqlQueryEof( CURSOR ) )
                    FGeorColumn = LorlaRel.RTL.__Global.VarToString( FDb.sqlQueryGetField( "COLUMN_NAME", CURSOR ) );
            }
            finally
            {
                FDb.sqlQueryClose( CURSOR );
            }

            if ( __Global.IsStringEmpty( FGeorColumn ) )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERNOEXIST ), FTableName, 0 );
            // Quote characters are stripped and the name is wrapped in quotes, so its case is kept
            // as the dictionary stores it; for example RASTER gives t."RASTER".rasterId.
            FGeorColumn = "\"" + FGeorColumn.Replace( "\"", "" ) + "\"";
            FColumnName = "t." + FGeorColumn + ".rasterId";
        }

        #endregion

        #region opening

        /// <summary>
        ///   Connects and lists the rasters of the table (RasterIdList) that the where filter
        ///   selects.
        /// </summary>
        public void OpenFull()
        {
            connect();
            findGeorColumn();

            // The list is emptied first, so it holds only the ids from this call, in ascending
            // order because of ORDER BY 1.
            FRasterIdList.Clear();
            FDb.sqlQueryOpen( "SELECT " + FColumnName + " RID FROM " + sqlName( FTableName ) + " t" +
                              whereClause() + " ORDER BY 1", CURSOR );
            try
            {
                while ( !FDb.sqlQueryEof( CURSOR ) )
                {
                    object v = FDb.sqlQueryGetField( "RID", CURSOR );
                    // Rows with a null id are skipped.
                    if ( !LorlaRel.RTL.__Global.VarIsNull( v ) )
                        FRasterIdList.Add( sqlInt( Convert.ToInt64( v, CultureInfo.InvariantCulture ) ) );
                    FDb.sqlQueryMoveNext( CURSOR );
                }
            }
            finally
            {
                FDb.sqlQueryClose( CURSOR );
            }
        }

        /// <summary>
        ///   Connects and opens the first raster the where filter selects: its metadata is read
        ///   and its bands are prepared.
        /// </summary>
        public void Open()
        {
            connect();
            findGeorColumn();

            // The query has no ORDER BY, so the raster opened is the first row the server returns.
            string md = null;
            FDb.sqlQueryOpen( "SELECT t." + FGeorColumn + ".rasterDataTable RDT, t." + FGeorColumn +
                              ".rasterId RID, t." + FGeorColumn + ".metadata.getClobVal() MD FROM " +
                              sqlName( FTableName ) + " t" + whereClause(), CURSOR );
            try
            {
                // A filter selecting no row fails here, before any state of the store is changed.
                if ( FDb.sqlQueryEof( CURSOR ) )
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERNOEXIST ), FTableName, 0 );
                // All three values are read before the cursor is closed, because the cursor is
                // reused afterwards.
                FRasterDataTable = LorlaRel.RTL.__Global.VarToString( FDb.sqlQueryGetField( "RDT", CURSOR ) );
                FRasterId = Convert.ToInt64( FDb.sqlQueryGetField( "RID", CURSOR ), CultureInfo.InvariantCulture );
                md = LorlaRel.RTL.__Global.VarToString( FDb.sqlQueryGetField( "MD", CURSOR ) );
            }
            finally
            {
                FDb.sqlQueryClose( CURSOR );
            }

            // parseMetadata must run before prepareBands, which copies sizes, blocking and extent
            // into the bands.
            FMetadata = new XmlDocument();
            FMetadata.LoadXml( md );
            parseMetadata();
            prepareBands();
        }

        // First element named _name (any namespace) below _parent, or null.
        private static XmlElement find( XmlNode _parent, string _name )
        {
            // A null parent gives null, so calls can be chained, as in find( find( info, "pyramid"
            // ), ... ).
            if ( _parent == null )
                return null;
            // Direct children are checked first, then each child's subtree in turn, so a shallow
            // match beats a deeper one; LocalName ignores any namespace prefix.
            foreach ( XmlNode n in _parent.ChildNodes )
            {
                if ( ( n is XmlElement ) && ( n.LocalName == _name ) )
                    return (XmlElement)n;
            }
            foreach ( XmlNode n in _parent.ChildNodes )
            {
                XmlElement e = find( n, _name );
                if ( e != null )
                    return e;
            }
            return null;
        }

        private static string text( XmlNode _parent, string _name, string _default )
        {
            XmlElement e = find( _parent, _name );
            // A missing element gives the default, while a present but empty one gives "".
            return e == null ? _default : e.InnerText.Trim();
        }

        private static double number( string _text, double _default )
        {
            double d;
            // Parsing uses the invariant culture, so "1.5e3" reads as 1500 while "1,5" fails and
            // gives the default.
            if ( double.TryParse( _text, NumberStyles.Float, CultureInfo.InvariantCulture, out d ) )
                return d;
            return _default;
        }

        private static double attr( XmlElement _e, string _name, double _default )
        {
            if ( ( _e == null ) || !_e.HasAttribute( _name ) )
                return _default;
            return number( _e.GetAttribute( _name ), _default );
        }

        private void parseMetadata()
        {
            XmlElement root = FMetadata.DocumentElement;
            XmlElement info = find( root, "rasterInfo" );

            // The defaults are zero rows, zero columns and one band; a dimension missing from the
            // metadata keeps its default.
            FRasterRows = 0;
            FRasterColumns = 0;
            FRasterBands = 1;
            if ( info != null )
            {
                foreach ( XmlNode n in info.ChildNodes )
                {
                    XmlElement e = n as XmlElement;
                    if ( ( e == null ) || ( e.LocalName != "dimensionSize" ) )
                        continue;
                    int size = (int)number( text( e, "size", "0" ), 0 );
                    // The type attribute is compared in upper case; a dimensionSize of any other
                    // type is ignored.
                    switch ( e.GetAttribute( "type" ).ToUpperInvariant() )
                    {
                        case "ROW": FRasterRows = size; break;
                        case "COLUMN": FRasterColumns = size; break;
                        case "BAND": FRasterBands = size; break;
                    }
                }
            }
            if ( FRasterBands < 1 )
                FRasterBands = 1;

            // cell depth: 1BIT, 2BIT, 4BIT, 8BIT_U, 8BIT_S, 16BIT_U/S, 32BIT_U/S, 32BIT_REAL, 64BIT_REAL
            string depth = text( info, "cellDepth", "8BIT_U" ).ToUpperInvariant();
            int bit = depth.IndexOf( "BIT", StringComparison.Ordinal );
            // For example "16BIT_S" gives depth 16, signed and a grid; "32BIT_REAL" gives 32, real
            // and a grid; "4BIT" gives 4; a missing cellDepth gives "8BIT_U", an image.
            FCellDepth = bit > 0 ? (int)number( depth.Substring( 0, bit ), 8 ) : 8;
            FCellSigned = depth.EndsWith( "_S", StringComparison.Ordinal );
            FCellReal = depth.EndsWith( "_REAL", StringComparison.Ordinal );
            FIsGrid = FCellDepth > 8;

            XmlElement blocking = find( info, "blocking" );
            // A missing blocking makes the whole raster one block; for example 1000 rows and no
            // rowBlockSize give a 1000-row block. Sizes below 1 are raised to 1.
            FRowBlockSize = (int)number( text( blocking, "rowBlockSize", "" ), FRasterRows );
            FColumnBlockSize = (int)number( text( blocking, "columnBlockSize", "" ), FRasterColumns );
            FBandBlockSize = (int)number( text( blocking, "bandBlockSize", "" ), FRasterBands );
            if ( FRowBlockSize < 1 ) FRowBlockSize = 1;
            if ( FColumnBlockSize < 1 ) FColumnBlockSize = 1;
            if ( FBandBlockSize < 1 ) FBandBlockSize = 1;

            FInterleaving = text( info, "interleaving", "BSQ" ).ToUpperInvariant();
            // A missing pyramid gives level 0 only; the compression type is kept in upper case,
            // for example "DEFLATE" or "JPEG-F".
            FPyramidMaxLevel = (int)number( text( find( info, "pyramid" ), "maxLevel", "0" ), 0 );
            FCompression = text( find( info, "compression" ), "type", "NONE" ).ToUpperInvariant();

            parseGeoreference( root );

            // Whether a colormap exists decides in decodeBlock whether sub-byte values are
            // stretched to greys.
            FHasColorMap = find( root, "colorMap" ) != null;

            // no-data value of the raster (first one given)
            XmlElement nd = find( root, "NODATA" );
            FHasNoData = nd != null;
            if ( FHasNoData )
                FNoData = (float)number( text( nd, "value", nd.InnerText.Trim() ), 0 );
        }

        private void parseGeoreference( XmlElement _root )
        {
            XmlElement sri = find( _root, "spatialReferenceInfo" );
            XmlElement model = find( sri, "polynomialModel" );
            // A raster counts as referenced when both elements exist and isReferenced is not
            // "false"; a missing isReferenced counts as true.
            bool referenced = ( sri != null ) && ( model != null ) &&
                              ( text( sri, "isReferenced", "true" ).ToLowerInvariant() != "false" );
            FSrid = (int)number( text( sri, "SRID", "0" ), 0 );

            // The upper-left cell's row and column shift the cell coordinates that are put through
            // the model.
            XmlElement ult = find( find( _root, "rasterInfo" ), "ULTCoordinate" );
            double ultRow = number( text( ult, "row", "0" ), 0 );
            double ultCol = number( text( ult, "column", "0" ), 0 );

            if ( !referenced )
            {
                // No georeference: one map unit for each cell.
                FExtent = __Global.GisExtent( 0, 0, FRasterColumns, FRasterRows );
                FPixelSizeX = 1;
                FPixelSizeY = 1;
                return;
            }

            double[] p = coefficients( find( model, "pPolynomial" ) );
            double[] c = coefficients( find( model, "cPolynomial" ) );
            double rowOff = attr( model, "rowOff", 0 ), columnOff = attr( model, "columnOff", 0 );
            double rowScale = attr( model, "rowScale", 1 ), columnScale = attr( model, "columnScale", 1 );
            double xOff = attr( model, "xOff", 0 ), yOff = attr( model, "yOff", 0 );
            double xScale = attr( model, "xScale", 1 ), yScale = attr( model, "yScale", 1 );
            // A zero scale would divide by zero in the inversion below, so it is replaced by 1.
            if ( rowScale == 0 ) rowScale = 1;
            if ( columnScale == 0 ) columnScale = 1;

            // row = rowOff + rowScale * (p0 + p1*X + p2*Y), column = columnOff + columnScale *
            // (c0 + c1*X + c2*Y), with X = (x - xOff) / xScale and Y = (y - yOff) / yScale.
            double det = c[ 1 ] * p[ 2 ] - c[ 2 ] * p[ 1 ];
            if ( det == 0 )
            {
                FExtent = __Global.GisExtent( 0, 0, FRasterColumns, FRasterRows );
                FPixelSizeX = 1;
                FPixelSizeY = 1;
                return;
            }

            // The model gives the centre of a cell unless it is located at its upper left corner.
            double half = text( sri, "modelCoordinateLocation", "CENTER" ).ToUpperInvariant() == "UPPERLEFT" ? 0 : 0.5;

            double xmin = double.MaxValue, ymin = double.MaxValue;
            double xmax = -double.MaxValue, ymax = -double.MaxValue;
            // The edges of the four corners are mapped, and the min/max box holds them even when
            // the model rotates the raster.
            double[] rows = { ultRow - half, ultRow - half + FRasterRows };
            double[] cols = { ultCol - half, ultCol - half + FRasterColumns };
            foreach ( double row in rows )
            {
                foreach ( double col in cols )
                {
                    // For example with p = (0,0,-1), c = (0,1,0), unit scales and no offsets, det
                    // is -1; a 100-row by 200-column CENTER raster gives X from -0.5 to 199.5 and
                    // Y from -99.5 to 0.5.
                    double rn = ( row - rowOff ) / rowScale - p[ 0 ];
                    double cn = ( col - columnOff ) / columnScale - c[ 0 ];
                    double X = ( cn * p[ 2 ] - c[ 2 ] * rn ) / det;
                    double Y = ( c[ 1 ] * rn - p[ 1 ] * cn ) / det;
                    double x = X * xScale + xOff;
                    double y = Y * yScale + yOff;
                    xmin = Math.Min( xmin, x ); xmax = Math.Max( xmax, x );
                    ymin = Math.Min( ymin, y ); ymax = Math.Max( ymax, y );
                }
            }
            FExtent = __Global.GisExtent( xmin, ymin, xmax, ymax );
            // The cell size is the box size divided by the cell count; with no rows or no columns
            // it stays 1.
            FPixelSizeX = FRasterColumns > 0 ? ( xmax - xmin ) / FRasterColumns : 1;
            FPixelSizeY = FRasterRows > 0 ? ( ymax - ymin ) / FRasterRows : 1;
        }

        // Coefficients (constant, X, Y) of a first order polynomial of the model.
        private static double[] coefficients( XmlElement _poly )
        {
            // Missing coefficients stay 0; for example "10 0 -1" gives (10, 0, -1), and any
            // numbers after the third are ignored.
            double[] res = { 0, 0, 0 };
            string txt = text( _poly, "polynomialCoefficients", "" );
            string[] parts = txt.Split( new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries );
            for ( int i = 0; ( i < parts.Length ) && ( i < 3 ); i++ )
                res[ i ] = number( parts[ i ], 0 );
            return res;
        }

        private void prepareBands()
        {
            // Blocks cached for an earlier raster are dropped.
            int cacheSize = FCacheList.MaxSize;
            FCacheList.MaxSize = 0;
            FCacheList.MaxSize = cacheSize;

            FBands.Clear();
            for ( int i = 0; i < FRasterBands; i++ )
            {
                T_SDERasterBand band = new T_SDERasterBand();
                band.Id = i;
                band.Width = FRasterColumns;
                band.Height = FRasterRows;
                band.BlockWidth = FColumnBlockSize;
                band.BlockHeight = FRowBlockSize;
                band.MaxPyramidLevel = FPyramidMaxLevel;
                band.CellDepth = FCellDepth;
                // Grid cells take depth/8 bytes, for example 4 for 32 bits; image bands take one
                // byte per cell even below 8 bits, because decodeBlock gives each cell its own
                // byte.
                band.CellSizeBytes = FIsGrid ? FCellDepth / 8 : 1;
                band.EMinX = FExtent.XMin;
                band.EMinY = FExtent.YMin;
                band.EMaxX = FExtent.XMax;
                band.EMaxY = FExtent.YMax;
                if ( FHasNoData )
                    band.FDefaultNoData = FNoData;
                FBands.Add( band );
            }

            // The bands shown as red, green and blue: the default ones of the metadata
            // (1-based), else the first three.
            XmlElement oi = find( FMetadata.DocumentElement, "objectInfo" );
            // The metadata numbers bands from 1; for example a defaultRed of 4 on a three-band
            // raster is out of range and falls back to band 0. On a one-band raster all three fall
            // back to band 0.
            FBandR = bandOf( (int)number( text( oi, "defaultRed", "" ), 1 ) - 1, 0 );
            FBandG = bandOf( (int)number( text( oi, "defaultGreen", "" ), 2 ) - 1, 1 );
            FBandB = bandOf( (int)number( text( oi, "defaultBlue", "" ), 3 ) - 1, 2 );
            // The scope is reset, so SetScope must run again before blocks can be read, and it
            // resizes the buffers.
            FPreparedLevel = -1;
            FScopeEof = true;
        }

        private T_SDERasterBand bandOf( int _index, int _fallback )
        {
            if ( ( _index < 0 ) || ( _index >= FBands.Count ) )
                _index = _fallback < FBands.Count ? _fallback : 0;
            return FBands[ _index ] as T_SDERasterBand;
        }

        #endregion

        #region information

        /// <summary>
        ///   Fills the palette of _colors from the colormap of the raster (entries in blue,
        ///   green, red order); false when the raster has none.
        /// </summary>
        public bool FillColorMap( ref TBitmapInfo _colors )
        {
            // Without an opened raster, or without a colormap, nothing is filled.
            XmlElement cm = FMetadata == null ? null : find( FMetadata.DocumentElement, "colorMap" );
            if ( cm == null )
                return false;
            bool any = false;
            // Cells are taken from a colors element when there is one, else straight from
            // colorMap.
            foreach ( XmlNode n in ( find( cm, "colors" ) ?? cm ).ChildNodes )
            {
                XmlElement e = n as XmlElement;
                if ( ( e == null ) || ( e.LocalName != "cell" ) )
                    continue;
                // A missing value reads as -1; cells with values outside the palette are skipped.
                // If no cell is valid the result is false.
                int v = (int)attr( e, "value", -1 );
                if ( ( v < 0 ) || ( v >= TBitmapInfo.PaletteSize ) )
                    continue;
                _colors.bmiColors[ v ] = LorlaRel.RTL.__Global.RGB( (int)attr( e, "blue", 0 ),
                                                                  (int)attr( e, "green", 0 ),
                                                                  (int)attr( e, "red", 0 ) );
                any = true;
            }
            return any;
        }

        /// <summary>
        ///   Minimum and maximum of the statistics of the raster, and its no-data value when it
        ///   has one; false when no statistics are stored.
        /// </summary>
        public bool GetStatistic( ref float _minZ, ref float _maxZ, ref float _noData )
        {
            // The no-data value is set even when the result is false for lack of statistics.
            if ( FHasNoData )
                _noData = FNoData;
            XmlElement st = FMetadata == null ? null : find( FMetadata.DocumentElement, "statisticDataset" );
            if ( st == null )
                return false;
            // find returns the first MIN and MAX anywhere below statisticDataset, so when several
            // are stored the first one found is used; text that is not a number reads as 0.
            string min = text( st, "MIN", "" );
            string max = text( st, "MAX", "" );
            if ( ( min.Length == 0 ) || ( max.Length == 0 ) )
                return false;
            _minZ = (float)number( min, 0 );
            _maxZ = (float)number( max, 0 );
            return true;
        }

        /// <summary>
        ///   WKT of the coordinate system of the raster (Oracle's MDSYS.CS_SRS), empty when the
        ///   raster has no SRID or the system is unknown.
        /// </summary>
        public string GetProjectionWKT()
        {
            // Without a positive SRID no query is made.
            if ( FSrid <= 0 )
                return "";
            string res = "";
            try
            {
                // The parameter is bound before the query is opened, as in every query of the
                // store.
                FDb.sqlQuerySetParam( CURSOR, "SRID", (long)FSrid );
                FDb.sqlQueryOpen( "SELECT WKTEXT FROM MDSYS.CS_SRS WHERE SRID = " + FDb.safeParam( "SRID" ), CURSOR );
                try
                {
                    if ( !FDb.sqlQueryEof( CURSOR ) )
                        res = LorlaRel.RTL.__Global.VarToString( FDb.sqlQueryGetField( "WKTEXT", CURSOR ) );
                }
                finally
                {
                    FDb.sqlQueryClose( CURSOR );
                }
            }
            catch ( Exception )
            {
                // A system the server cannot describe leaves the raster without one.
                res = "";
            }
            // A null text from the server is returned as "".
            return res ?? "";
        }

        /// <summary>
        ///   Tables of the user holding GeoRaster objects.
        /// </summary>
        public DRAROVEL_Strings GetAvailableLayers()
        {
            DRAROVEL_StringList res = new DRAROVEL_StringList();
            connect();
            // DISTINCT lists a table once even when the system data has several rows for it.
            FDb.sqlQueryOpen( "SELECT DISTINCT TABLE_NAME FROM USER_SDO_GEOR_SYSDATA ORDER BY TABLE_NAME", CURSOR );
            try
            {
                while ( !FDb.sqlQueryEof( CURSOR ) )
                {
                    res.Add( LorlaRel.RTL.__Global.VarToString( FDb.sqlQueryGetField( "TABLE_NAME", CURSOR ) ) );
                    FDb.sqlQueryMoveNext( CURSOR );
                }
            }
            finally
            {
                FDb.sqlQueryClose( CURSOR );
            }
            return res;
        }

        #endregion

        #region scope

        /// <summary>
        ///   Sets the blocks to read: those covering _extent at the coarsest pyramid level
        ///   whose cells are not larger than a screen pixel. A positive _zoom is screen pixels
        ///   per map unit, a negative one screen pixels per raster cell.
        /// </summary>
        public void SetScope( DRAROVEL_Extent _extent, double _zoom )
        {
            double zoom = _zoom;

            // The end flag is set first, so each early return leaves no block to read.
            FScopeEof = true;
            if ( ( FRasterBands == 0 ) || ( _extent.XMax <= _extent.XMin ) || ( _extent.YMax <= _extent.YMin ) )
                return;

            // A positive zoom multiplied by the cell size gives screen pixels per level-0 cell; a
            // negative zoom is already per cell, and its search starts one level lower.
            if ( _zoom > 0 )
            {
                FScopeLevel = FPyramidMaxLevel;
                zoom *= FPixelSizeX;
            }
            else
            {
                FScopeLevel = FPyramidMaxLevel - 1;
                zoom = Math.Abs( zoom );
            }
            // A zoom of zero gives 1, which leads to level 0.
            if ( zoom <= 0 )
                zoom = 1;
            // The highest level L with 2^L <= 1/zoom is taken; for example zoom 0.25 with maximum
            // level 4 tests 16 and 8 against 4, fails both, and stops at level 2. Any zoom of at
            // least 1 reaches level 0.
            while ( FScopeLevel > 0 )
            {
                if ( Math.Pow( 2, FScopeLevel ) <= 1 / zoom )
                    break;
                FScopeLevel--;
            }
            // A negative zoom on a raster with no pyramid starts at -1; the start is clamped here.
            if ( FScopeLevel < 0 )
                FScopeLevel = 0;

            // The buffers are resized only when the level differs from the prepared one: a float
            // grid of block rows by columns for grids, a byte buffer of block cells for images.
            if ( FPreparedLevel != FScopeLevel )
            {
                FPreparedLevel = FScopeLevel;
                FCellBufferSize = FColumnBlockSize * FRowBlockSize;
                for ( int i = 0; i < FRasterBands; i++ )
                {
                    if ( FIsGrid )
                        this[ i ].ResizeGrid( FRowBlockSize, FColumnBlockSize );
                    else
                        this[ i ].ResizeBuffer( FCellBufferSize );
                }
            }

            // blocks of the level covering the extent (right and bottom exclusive)
            double f = Math.Pow( 2, FScopeLevel );
            // Block size in map units at this level; for example 512-cell blocks of 10 units at
            // level 2 give 20480.
            double bw = FColumnBlockSize * FPixelSizeX * f;
            double bh = FRowBlockSize * FPixelSizeY * f;
            // Blocks per row at this level; for example 1000 columns at level 2 give 250 cells,
            // which fit in one 512-cell block.
            int levelCols = (int)Math.Ceiling( Math.Ceiling( FRasterColumns / f ) / FColumnBlockSize );
            int levelRows = (int)Math.Ceiling( Math.Ceiling( FRasterRows / f ) / FRowBlockSize );
            // Columns are counted from the left edge and rows down from the top edge, where block
            // row 0 lies. The 1e-7 keeps an edge lying on a block boundary from pulling in the
            // neighbouring block.
            int x1 = Math.Max( 0, (int)Math.Floor( ( _extent.XMin - FExtent.XMin ) / bw + 1e-7 ) );
            int x2 = Math.Min( levelCols, (int)Math.Ceiling( ( _extent.XMax - FExtent.XMin ) / bw - 1e-7 ) );
            int y1 = Math.Max( 0, (int)Math.Floor( ( FExtent.YMax - _extent.YMax ) / bh + 1e-7 ) );
            int y2 = Math.Min( levelRows, (int)Math.Ceiling( ( FExtent.YMax - _extent.YMin ) / bh - 1e-7 ) );
            // When the extent misses the raster, the scope stays at its end.
            if ( ( x2 <= x1 ) || ( y2 <= y1 ) )
                return;

            FScopeRect = Rectangle.FromLTRB( x1, y1, x2, y2 );
            // The position starts one block left of the rectangle, so the first MoveNext lands on
            // its top-left block.
            FScopePos = new Point( x1 - 1, y1 );
            FScopeEof = false;
        }

        /// <summary>Reads the first block of the scope.</summary>
        public void MoveFirst()
        {
            MoveNext();
        }

        /// <summary>Reads the next block of the scope (row by row).</summary>
        public void MoveNext()
        {
            if ( FScopeEof )
                return;
            // Columns advance first and wrap to the next row at the right edge, so blocks come row
            // by row.
            FScopePos.X++;
            if ( FScopePos.X >= FScopeRect.Right )
            {
                FScopePos.X = FScopeRect.Left;
                FScopePos.Y++;
            }
            if ( FScopePos.Y >= FScopeRect.Bottom )
            {
                FScopeEof = true;
                return;
            }

            readBlock( FScopeLevel, FScopePos.Y, FScopePos.X );

            double f = Math.Pow( 2, FScopeLevel );
            // Every block is given a full block's extent, from XMin plus X block widths and YMax
            // minus Y block heights.
            DRAROVEL_Extent ext = __Global.GisExtent(
                FExtent.XMin + FScopePos.X * FColumnBlockSize * FPixelSizeX * f,
                FExtent.YMax - ( FScopePos.Y + 1 ) * FRowBlockSize * FPixelSizeY * f,
                FExtent.XMin + ( FScopePos.X + 1 ) * FColumnBlockSize * FPixelSizeX * f,
                FExtent.YMax - FScopePos.Y * FRowBlockSize * FPixelSizeY * f );
            for ( int i = 0; i < FRasterBands; i++ )
                this[ i ].SetExtent( ext );
        }

        /// <summary>True when every block of the scope was read.</summary>
        public bool Eof()
        {
            return FScopeEof;
        }

        #endregion

        #region blocks

        // Reads block (_row, _col) of pyramid level _level into the bands: from the cache when
        // it holds every band of it, else from the raster data table.
        private void readBlock( int _level, int _row, int _col )
        {
            Point pos = new Point( _col, _row );
            bool cached = true;
            // The cache numbers bands from 1. One missing band sends the whole block to the
            // database, which refills every band.
            for ( int b = 1; b <= FRasterBands; b++ )
            {
                if ( !FCacheList.Fetch( _level, pos, b, b ) )
                {
                    cached = false;
                    break;
                }
            }
            if ( cached )
                return;

            // Bands of blocks not stored hold no data.
            for ( int b = 0; b < FRasterBands; b++ )
                clearBand( this[ b ] );

            try
            {
                // All four keys are bound before the query is opened.
                FDb.sqlQuerySetParam( CURSOR, "RID", FRasterId );
                FDb.sqlQuerySetParam( CURSOR, "PLEVEL", (long)_level );
                FDb.sqlQuerySetParam( CURSOR, "RBLOCK", (long)_row );
                FDb.sqlQuerySetParam( CURSOR, "CBLOCK", (long)_col );
                FDb.sqlQueryOpen( "SELECT bandBlockNumber BBN, rasterBlock RB FROM " + sqlName( FRasterDataTable ) +
                                  " WHERE rasterId = " + FDb.safeParam( "RID" ) +
                                  " AND pyramidLevel = " + FDb.safeParam( "PLEVEL" ) +
                                  " AND rowBlockNumber = " + FDb.safeParam( "RBLOCK" ) +
                                  " AND columnBlockNumber = " + FDb.safeParam( "CBLOCK" ) +
                                  " ORDER BY bandBlockNumber", CURSOR );
                try
                {
                    while ( !FDb.sqlQueryEof( CURSOR ) )
                    {
                        // A BLOB holds bandBlockSize bands starting at band bbn*bandBlockSize; for
                        // example with two bands per block, bbn 1 starts at band 2.
                        int bbn = Convert.ToInt32( FDb.sqlQueryGetField( "BBN", CURSOR ), CultureInfo.InvariantCulture );
                        byte[] blob = readBlob( FDb.sqlQueryGetBlob( "RB", CURSOR ) );
                        // Missing or empty BLOBs are skipped, so their bands keep the cleared
                        // values.
                        if ( ( blob != null ) && ( blob.Length > 0 ) )
                            decodeBlock( blob, bbn * FBandBlockSize );
                        FDb.sqlQueryMoveNext( CURSOR );
                    }
                }
                finally
                {
                    FDb.sqlQueryClose( CURSOR );
                }
            }
            catch ( EGIS_Exception )
            {
                throw;
            }
            catch ( Exception e )
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ),
                                          FRasterDataTable + " : " + e.Message, 0 );
            }

            // The cache is updated only after a successful read, because an exception skips this
            // loop.
            for ( int b = 1; b <= FRasterBands; b++ )
                FCacheList.Update( _level, pos, b );
        }

        private static byte[] readBlob( Stream _stream )
        {
            if ( _stream == null )
                return null;
            try
            {
                MemoryStream ms = new MemoryStream();
                // The stream is rewound before copying and disposed whether or not the copy
                // succeeds.
                _stream.Position = 0;
                _stream.CopyTo( ms );
                return ms.ToArray();
            }
            finally
            {
                _stream.Dispose();
            }
        }

        private void clearBand( T_SDERasterBand _band )
        {
            if ( FIsGrid )
            {
                // Grid cells are set to the no-data value, or to 0 when there is none; image bytes
                // are set to 0.
                float nd = FHasNoData ? FNoData : 0;
                foreach ( float[] row in _band.FCellGrid )
                    for ( int c = 0; c < row.Length; c++ )
                        row[ c ] = nd;
            }
            else
                Array.Clear( _band.FCellBuffer, 0, _band.FCellBuffer.Length );
        }

        // Cells of one stored block holding the bands _firstBand.._firstBand+bandBlockSize-1.
        private void decodeBlock( byte[] _blob, int _firstBand )
        {
            int cells = FRowBlockSize * FColumnBlockSize;
            // Bands in this BLOB are limited to those left; for example three bands, two per block
            // and first band 2 give one band.
            int nb = Math.Min( FBandBlockSize, FRasterBands - _firstBand );
            if ( nb <= 0 )
                return;

            // Every compression type beginning with JPEG is decoded as an image; types other than
            // NONE, DEFLATE and JPEG fail as unsupported.
            if ( FCompression.StartsWith( "JPEG", StringComparison.Ordinal ) )
            {
                decodeJpeg( _blob, _firstBand, nb );
                return;
            }

            byte[] data = _blob;
            if ( FCompression == "DEFLATE" )
                data = inflate( _blob );
            else if ( FCompression != "NONE" )
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ), FCompression, 0 );

            // 0 marks sub-byte cells, which are read by bit position; deeper cells are read by
            // byte offset.
            int bytes = FCellDepth >= 8 ? FCellDepth / 8 : 0;
            for ( int b = 0; b < nb; b++ )
            {
                T_SDERasterBand band = this[ _firstBand + b ];
                for ( int i = 0; i < cells; i++ )
                {
                    int r = i / FColumnBlockSize;
                    int c = i % FColumnBlockSize;
                    long index = cellIndex( r, c, b, nb );
                    if ( bytes == 0 )
                    {
                        // sub-byte cells, most significant bits first
                        long bitPos = index * FCellDepth;
                        // Cells past the end of the data keep their cleared value.
                        if ( ( bitPos >> 3 ) >= data.Length )
                            continue;
                        // For example with 4-bit cells, cell 3 is at bit 12: byte 1, shift 8-4-4 =
                        // 0, the low nibble. With 2-bit cells, cell 1 is at bit 2, shift 4.
                        int v = ( data[ bitPos >> 3 ] >> ( 8 - FCellDepth - (int)( bitPos & 7 ) ) ) & ( ( 1 << FCellDepth ) - 1 );
                        // Without a colormap the values are shown as greys over the whole range.
                        if ( !FHasColorMap )
                            v = v * 255 / ( ( 1 << FCellDepth ) - 1 );
                        band.FCellBuffer[ i ] = (byte)v;
                    }
                    else
                    {
                        long off = index * bytes;
                        if ( off + bytes > data.Length )
                            continue;
                        if ( FIsGrid )
                        {
                            band.FCellGrid[ r ][ c ] = cellValue( data, (int)off );
                        }
                        else
                            band.FCellBuffer[ i ] = data[ off ];
                    }
                }
            }
        }

        // Position of a cell in a block of _nb bands in the interleaving of the raster.
        private long cellIndex( int _r, int _c, int _b, int _nb )
        {
            // For example in a 4x4 block with 3 bands, cell row 1 column 2 of band 1 is at 19 for
            // BIP, 18 for BIL and 22 for band sequential.
            long rowLen = FColumnBlockSize;
            switch ( FInterleaving )
            {
                case "BIP": return ( _r * rowLen + _c ) * _nb + _b;
                case "BIL": return ( (long)_r * _nb + _b ) * rowLen + _c;
                default: return (long)_b * FRowBlockSize * rowLen + _r * rowLen + _c;
            }
        }

        // Big-endian cell value of the depth of the raster.
        private float cellValue( byte[] _data, int _off )
        {
            // The bytes are written into the buffer reversed, so the big-endian cell becomes
            // little-endian for BitConverter; for example 0x01 0x02 as 16-bit unsigned gives 258.
            byte[] b = new byte[ 8 ];
            int n = FCellDepth / 8;
            for ( int i = 0; i < n; i++ )
                b[ i ] = _data[ _off + n - 1 - i ];
            switch ( FCellDepth )
            {
                case 16: return FCellSigned ? BitConverter.ToInt16( b, 0 ) : BitConverter.ToUInt16( b, 0 );
                case 32:
                    if ( FCellReal ) return BitConverter.ToSingle( b, 0 );
                    return FCellSigned ? BitConverter.ToInt32( b, 0 ) : BitConverter.ToUInt32( b, 0 );
                case 64: return (float)BitConverter.ToDouble( b, 0 );
                // Any depth not matched above, including 8, reads one byte.
                default: return _data[ _off ];
            }
        }

        // zlib (DEFLATE) block: two header bytes, the deflate data, an Adler-32 checksum.
        private static byte[] inflate( byte[] _blob )
        {
            // A first byte whose low four bits are 8 (such as 0x78) marks a zlib header, which is
            // skipped. DeflateStream reads the raw data and stops before the checksum.
            int start = ( _blob.Length > 2 ) && ( ( _blob[ 0 ] & 0x0F ) == 8 ) ? 2 : 0;
            using ( MemoryStream src = new MemoryStream( _blob, start, _blob.Length - start ) )
            using ( DeflateStream ds = new DeflateStream( src, CompressionMode.Decompress ) )
            using ( MemoryStream dst = new MemoryStream() )
            {
                ds.CopyTo( dst );
                return dst.ToArray();
            }
        }

        // JPEG block of one (grey) or three (colour) bands of 8 bits.
        private void decodeJpeg( byte[] _blob, int _firstBand, int _nb )
        {
            // The image is redrawn into 24-bit RGB, so every source format, grey or paletted, is
            // read as blue, green, red triples.
            using ( MemoryStream ms = new MemoryStream( _blob ) )
            using ( Bitmap src = new Bitmap( ms ) )
            using ( Bitmap bmp = new Bitmap( src.Width, src.Height, PixelFormat.Format24bppRgb ) )
            {
                using ( Graphics g = Graphics.FromImage( bmp ) )
                    g.DrawImage( src, 0, 0, src.Width, src.Height );

                BitmapData bd = bmp.LockBits( new Rectangle( 0, 0, bmp.Width, bmp.Height ),
                                              ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb );
                try
                {
                    // One row is copied at a time, with the stride's absolute value as its length.
                    byte[] line = new byte[ Math.Abs( bd.Stride ) ];
                    // Rows and columns are clipped to the block, so an image larger than the block
                    // does not overflow the buffer.
                    int rows = Math.Min( bmp.Height, FRowBlockSize );
                    int cols = Math.Min( bmp.Width, FColumnBlockSize );
                    for ( int r = 0; r < rows; r++ )
                    {
                        Marshal.Copy( IntPtr.Add( bd.Scan0, r * bd.Stride ), line, 0, line.Length );
                        for ( int b = 0; b < _nb; b++ )
                        {
                            // pixels are blue, green, red; band 0 is red
                            int chan = _nb >= 3 ? 2 - Math.Min( b, 2 ) : 2;
                            T_SDERasterBand band = this[ _firstBand + b ];
                            for ( int c = 0; c < cols; c++ )
                                band.FCellBuffer[ r * FColumnBlockSize + c ] = line[ c * 3 + chan ];
                        }
                    }
                }
                finally
                {
                    // The bits are unlocked even when a copy fails.
                    bmp.UnlockBits( bd );
                }
            }
        }

        #endregion
    }
}
