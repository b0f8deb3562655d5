/*
 * Connects a vector layer to a SQL table that stores each feature's UID, attribute columns, a
 * binary geometry column and a native spatial column, and implements reading, writing, creating
 * and restructuring that table through the oGisDb driver. setUp runs macroConnect first, which
 * parses the connection parameters and fills the SQL command list. It then runs macroGetMetadata,
 * which finds the UID, geometry and native columns, the geometry type, SRID and extent, and
 * finally macroQueryStructure, which loads the attribute fields. Reading keeps per-cursor state in
 * cursorSql: cursorFirst picks one of many stored SELECT templates and cursorNext steps the driver
 * query, turning rows into shapes through the abstract sqlQueryGetGeometry. Writes go through
 * macroShapeUpdate between macroUpdateStart and macroUpdateEnd, retrying when a UID collides. Most
 * helpers share driver query slot 0 and table slots 0 and 1, so each one closes slot 0 before it
 * reuses it.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Abstract class for MS Sql Spatial layers.
  /// </summary>
  public abstract class DRAROVEL_LayerSqlGmMsSpatialAbstract
      : DRAROVEL_LayerVectorSqlAbstract
  {
    /// <summary>
    /// Holds one entry per open cursor, indexed by the number cursorOpen returns. cursorOpen grows
    /// the array to that index plus one, and cursorClose trims trailing entries whose curInUse flag
    /// is false.
    /// </summary>
    protected T_cursorSql_LayerSqlGmMsSpatial[] cursorSql;
    protected bool isNewVersion;
    /// <summary>
    /// Name of the integer UID column. macroParseConfig and macroTableCreate set it from command
    /// 109, and macroGetMetadata then replaces it with the name its metadata query returns.
    /// </summary>
    protected String FIndexColumn;
    /// <summary>
    /// Binary geometry column. Writes bind it as a blob parameter of size -1, and the spatial-index
    /// SELECT templates and the server-side relate filter name it.
    /// </summary>
    protected String FGeometryColumn;
    /// <summary>
    /// Native spatial column. Writes bind it as an object parameter whose subtype (geometry or
    /// geography) follows nameGeometryType, and the extent and spatial-index commands 35, 122 and
    /// 123 name it.
    /// </summary>
    protected String FGeometryColumnNative;
    /// <summary>
    /// Lower-cased geometry type name taken from the parameters, then overwritten from the column
    /// scan in macroGetMetadata. Comparisons against constant strings choose the parameter subtype,
    /// spatial-index command 122 or 123, FGeometryType, whether the extent is read, and EPSG 4326.
    /// </summary>
    protected String nameGeometryType;
    /// <summary>
    /// Table that actually holds the geometry. It defaults to Table and is replaced from field 107
    /// of the metadata row; the UID, structure and fetch queries run against it.
    /// </summary>
    protected String nameGeometryTable;
    protected String nameCoordSysGUID;
    protected int fixGEOUID;
    /// <summary>
    /// Last UID handed out while importing. macroUpdateStart sets it to -1 so the first imported
    /// shape asks macroUidNew for a fresh value; later shapes take lastUid + 1, and a failed
    /// attempt reloads it from GetLastUid.
    /// </summary>
    protected int lastUid;
    /// <summary>
    /// Set to 0 when nameGeometryType equals one constant and to 1 otherwise, in macroGetMetadata.
    /// </summary>
    protected int FGeometryType;
    /// <summary>
    /// Catalog, schema and bare table name, split from Table at ';' by macroParseConfig. The schema
    /// falls back to a constant when empty, so getTable takes its schema-qualified branch once the
    /// configuration has been parsed.
    /// </summary>
    protected String strCatalog;
    protected String strSchema;
    protected String strName;
    protected String forcedGeometryColumn;
    protected bool canSkipField;
    /// <summary>
    /// Set in macroGetMetadata when the metadata type code is 5. It adds two text fields in
    /// macroQueryStructure, copies label value and rotation into them in readShape, and makes
    /// getFieldInternal return Unassigned for them.
    /// </summary>
    protected bool hasText;
    /// <summary>
    /// Read by cursorFirst. Together with FIsDe9iOnServerSide it moves the relate test into SQL,
    /// and together with a small query extent it selects the index-bounded SELECT templates 46 to
    /// 53.
    /// </summary>
    protected bool FHasSpatialIndex;
    protected String FSpatialIndexName;
    /// <summary>
    /// When set and FSpatialIndexName is not empty, cursorFirst formats an index hint from the name
    /// and passes it into the bounded SELECT templates; otherwise the hint is an empty string.
    /// </summary>
    protected bool FForceSpatialIndex;
    /// <summary>
    /// SRID as text. It starts from a parameter or a default, is overwritten by field 118 of
    /// command 36 when that value is not null, is embedded in the geometry literals of the spatial
    /// queries, and is parsed for SetCSByEPSG.
    /// </summary>
    protected String FSrid;
    /// <summary>
    /// True when the upper-cased parameter value equals an upper-cased constant. With
    /// FHasSpatialIndex also set, cursorFirst hands the base class no shape and no DE-9IM pattern
    /// and puts the relate filter into the SQL instead.
    /// </summary>
    protected bool FIsDe9iOnServerSide;

    /// <summary>
    ///   Cursor state of the layer.
    /// </summary>
    public struct T_cursorSql_LayerSqlGmMsSpatial
    {
      /// <summary>
      /// cursorClose clears this flag and then shortens cursorSql from the end while the last
      /// entry's flag is false.
      /// </summary>
      internal bool curInUse;
      /// <summary>
      /// Set by cursorFirst so the first cursorNext reads the row the query already sits on instead
      /// of moving past it.
      /// </summary>
      internal bool isFirst;
      /// <summary>
      /// The only value cursorEof reports. It is set when the query and the candidates are
      /// exhausted, and also when cursorFirst or cursorNext throws.
      /// </summary>
      internal bool isEof;
      /// <summary>
      /// GetShape sets this around its UID-range lookup so cursorFirst builds the join clause from
      /// the qualified UID column instead of JoinPrimary.
      /// </summary>
      internal bool disableJoinPrimary;
      /// <summary>
      /// True when the expanded query contains a particular SQL token. It makes cursorFirst use the
      /// unfiltered templates for the query part and makes cursorNext check every shape with
      /// isInScope.
      /// </summary>
      internal bool fullSearch;
      /// <summary>
      /// Shape returned by cursorShape. It is null before the first read, after HourglassShake
      /// interrupts, and when no row or candidate is left.
      /// </summary>
      internal DRAROVEL_Shape currShape;
      /// <summary>
      /// Per-type shape objects allocated in cursorOpen and freed in cursorClose, so a cursor owns
      /// them for its whole lifetime.
      /// </summary>
      internal DRAROVEL_ShapePoint currPoint;
      internal DRAROVEL_ShapeArc currArc;
      internal DRAROVEL_ShapePolygon currPolygon;
      internal DRAROVEL_ShapeMultiPoint currMultipoint;
      internal DRAROVEL_ShapeComplex currComplex;
    }

    /// <summary>
    /// Implementations must load the current row of query slot _cursor into
    /// cursorSql[_cursor].currShape, or leave it null. readShape always passes gisShapeTypeUnknown
    /// and tests currShape for null afterwards.
    /// </summary>
    protected internal abstract void sqlQueryGetGeometry(int _uid, DRAROVEL_ShapeType _shapetype, int _cursor);

    protected internal abstract string sqlQueryNameGEOUID(int _cursor);

    /// <summary>
    /// Returns the UID value of the current row. Callers convert it with VarToInt32, so any value
    /// that conversion accepts will do.
    /// </summary>
    protected internal abstract object sqlQueryGetGEOUID(int _cursor);

    /// <summary>
    /// Starts an insert on table slot _id. macroShapeUpdate and macroUidReserve call it only on the
    /// first of their attempts, so it must leave a row that later field and post calls can reuse.
    /// </summary>
    protected internal abstract void sqlTableAppend(int _id, string _table);

    /// <summary>
    /// Opens table slot _id to update the row whose _uidCol equals _uidVal. macroShapeUpdate uses
    /// it for existing shapes and for imports whose UID the server assigned.
    /// </summary>
    protected internal abstract void sqlTableOpenWrite(int _id, string _table, string _uidCol, int _uidVal);

    /// <summary>
    /// Bind the shape's geometry to the named write parameter. macroShapeUpdate calls both for
    /// column and native column, unless it skips the geometry, before sqlTablePost.
    /// </summary>
    protected internal abstract void sqlTableSetGeometry(int _id, string _name, DRAROVEL_Shape _shp);

    protected internal abstract void sqlTableSetGeometryNative(int _id, string _name, DRAROVEL_Shape _shp);

    #region Constructor

    /// <summary>
    ///   Constructor.
    /// </summary>
    public DRAROVEL_LayerSqlGmMsSpatialAbstract()
        : base()
    {
        // Adds the exportable and importable subtypes to whatever subtype set the base constructor
        // left, converting to a set, taking the union and converting back.
        FSubType = __Global.ConvertSubTypeSet(
                     __Global.ConvertSubTypeSet( FSubType ) +
                     new Set<DRAROVEL_LayerSubType>( new DRAROVEL_LayerSubType[]{
                       DRAROVEL_LayerSubType.gisLayerSubTypeExportable,
                       DRAROVEL_LayerSubType.gisLayerSubTypeImportable } ) );
    }

    #endregion Constructor

    protected override String getTable()
    {
        String result;

        // Formats schema and name into a qualified name with a stored pattern when a schema is
        // known, and otherwise returns FCurrTable unchanged.
        if(!__Global.IsStringEmpty( strSchema )) {
            result = LorlaRel.RTL.__Global.Format(__Global.GetString( 223886 ), new Object[] {strSchema, strName});
        } else{
            result = FCurrTable  ;
        }
        return result;
    }

    protected internal String getTableFeatures() {
        // An empty ViewFeatures means features are read straight from Table.
        return __Global.IsStringEmpty( ViewFeatures  ) ? Table  : ViewFeatures;
    }

    /// <inheritdoc/>
    override protected void prepareCommandList() {
        // Stores each command at a fixed index that getCmd callers in this class rely on, for
        // example 109 for the default UID column, 110 and 111 for the default geometry columns,
        // and 134 for the list of system column names. Some indices are assigned out of order, so
        // a changed entry must keep its index. macroParseConfig runs this only while the list is
        // empty, and macroGetMetadata runs it again after updateDialectList.
        initializeCommandList(134);
        FSQLCommands[0] = __Global.GetString( 223900 );
        FSQLCommands[1] = __Global.GetString( 224410 );
        FSQLCommands[2] = __Global.GetString( 225502 );
        FSQLCommands[3] = __Global.GetString( 226224 );
        FSQLCommands[4] = __Global.GetString( 226604 );
        FSQLCommands[5] = __Global.GetString( 234336 );
        FSQLCommands[6] = __Global.GetString( 234636 );
        FSQLCommands[7] = __Global.GetString( 234950 );
        FSQLCommands[8] = __Global.GetString( 235670 );
        FSQLCommands[9] = __Global.GetString( 236954 );
        FSQLCommands[10] = __Global.GetString( 237612 );
        FSQLCommands[11] = __Global.GetString( 238930 );
        FSQLCommands[12] = __Global.GetString( 239932 );
        FSQLCommands[13] = __Global.GetString( 240974 );
        FSQLCommands[14] = __Global.GetString( 241238 );
        FSQLCommands[15] = __Global.GetString( 241496 );
        FSQLCommands[16] = __Global.GetString( 241770 );
        FSQLCommands[17] = __Global.GetString( 242040 );
        FSQLCommands[18] = __Global.GetString( 242354 );
        FSQLCommands[19] = __Global.GetString( 243020 );
        FSQLCommands[20] = __Global.GetString( 243850 );
        FSQLCommands[21] = __Global.GetString( 243942 );
        FSQLCommands[22] = __Global.GetString( 243972 );
        FSQLCommands[23] = __Global.GetString( 244138 );
        FSQLCommands[24] = __Global.GetString( 244314 );
        FSQLCommands[25] = __Global.GetString( 244624 );
        FSQLCommands[26] = __Global.GetString( 244998 );
        FSQLCommands[27] = __Global.GetString( 245310 );
        FSQLCommands[28] = __Global.GetString( 245416 );
        FSQLCommands[29] = __Global.GetString( 245530 );
        FSQLCommands[30] = __Global.GetString( 246040 );
        FSQLCommands[31] = __Global.GetString( 246738 );
        FSQLCommands[32] = __Global.GetString( 247450 );
        FSQLCommands[33] = __Global.GetString( 248068 );
        FSQLCommands[34] = __Global.GetString( 248528 );
        FSQLCommands[35] = __Global.GetString( 249204 );
        FSQLCommands[36] = __Global.GetString( 249596 );
        FSQLCommands[37] = __Global.GetString( 249670 );
        FSQLCommands[38] = __Global.GetString( 249706 );
        FSQLCommands[39] = __Global.GetString( 249760 );
        FSQLCommands[40] = __Global.GetString( 249866 );
        FSQLCommands[41] = __Global.GetString( 249962 );
        FSQLCommands[42] = __Global.GetString( 250314 );
        FSQLCommands[43] = __Global.GetString( 250686 );
        FSQLCommands[44] = __Global.GetString( 250762 );
        FSQLCommands[45] = __Global.GetString( 250860 );
        FSQLCommands[46] = __Global.GetString( 250958 );
        FSQLCommands[47] = __Global.GetString( 251246 );
        FSQLCommands[48] = __Global.GetString( 251592 );
        FSQLCommands[49] = __Global.GetString( 251868 );
        FSQLCommands[50] = __Global.GetString( 252200 );
        FSQLCommands[51] = __Global.GetString( 252510 );
        FSQLCommands[52] = __Global.GetString( 252878 );
        FSQLCommands[53] = __Global.GetString( 253174 );
        FSQLCommands[54] = __Global.GetString( 253526 );
        FSQLCommands[55] = __Global.GetString( 253618 );
        FSQLCommands[56] = __Global.GetString( 253768 );
        FSQLCommands[57] = __Global.GetString( 253842 );
        FSQLCommands[58] = __Global.GetString( 253978 );
        FSQLCommands[59] = __Global.GetString( 254084 );
        FSQLCommands[60] = __Global.GetString( 254248 );
        FSQLCommands[61] = __Global.GetString( 254340 );
        FSQLCommands[62] = __Global.GetString( 254490 );
        FSQLCommands[63] = __Global.GetString( 254546 );
        FSQLCommands[64] = __Global.GetString( 254792 );
        FSQLCommands[65] = __Global.GetString( 255040 );
        FSQLCommands[66] = __Global.GetString( 255152 );
        FSQLCommands[67] = __Global.GetString( 255260 );
        FSQLCommands[68] = __Global.GetString( 255366 );
        FSQLCommands[69] = __Global.GetString( 255668 );
        FSQLCommands[70] = __Global.GetString( 255974 );
        FSQLCommands[71] = __Global.GetString( 256144 );
        FSQLCommands[77] = __Global.GetString( 256296 );
        FSQLCommands[78] = __Global.GetString( 256832 );
        FSQLCommands[79] = __Global.GetString( 257462 );
        FSQLCommands[81] = __Global.GetString( 257624 );
        FSQLCommands[80] = __Global.GetString( 258812 );
        FSQLCommands[82] = __Global.GetString( 259088 );
        FSQLCommands[72] = __Global.GetString( 259446 );
        FSQLCommands[73] = __Global.GetString( 259588 );
        FSQLCommands[74] = __Global.GetString( 259858 );
        FSQLCommands[75] = __Global.GetString( 260108 );
        FSQLCommands[76] = __Global.GetString( 260152 );
        FSQLCommands[83] = __Global.GetString( 260212 );
        FSQLCommands[84] = __Global.GetString( 260408 );
        FSQLCommands[85] = __Global.GetString( 260478 );
        FSQLCommands[86] = __Global.GetString( 260558 );
        FSQLCommands[87] = __Global.GetString( 260720 );
        FSQLCommands[88] = __Global.GetString( 260848 );
        FSQLCommands[89] = __Global.GetString( 260930 );
        FSQLCommands[90] = __Global.GetString( 261056 );
        FSQLCommands[91] = __Global.GetString( 261124 );
        FSQLCommands[92] = __Global.GetString( 261190 );
        FSQLCommands[93] = __Global.GetString( 261264 );
        FSQLCommands[94] = __Global.GetString( 261332 );
        FSQLCommands[95] = __Global.GetString( 261404 );
        FSQLCommands[96] = __Global.GetString( 261418 );
        FSQLCommands[97] = __Global.GetString( 261464 );
        FSQLCommands[98] = __Global.GetString( 261640 );
        FSQLCommands[99] = __Global.GetString( 261680 );
        FSQLCommands[101] = __Global.GetString( 261700 );
        FSQLCommands[100] = __Global.GetString( 261720 );
        FSQLCommands[102] = __Global.GetString( 261740 );
        FSQLCommands[103] = __Global.GetString( 261760 );
        FSQLCommands[104] = __Global.GetString( 261790 );
        FSQLCommands[105] = __Global.GetString( 261818 );
        FSQLCommands[108] = __Global.GetString( 261858 );
        FSQLCommands[109] = __Global.GetString( 261884 );
        FSQLCommands[110] = __Global.GetString( 261908 );
        FSQLCommands[111] = __Global.GetString( 261936 );
        FSQLCommands[112] = __Global.GetString( 261972 );
        FSQLCommands[113] = __Global.GetString( 262014 );
        FSQLCommands[114] = __Global.GetString( 262048 );
        FSQLCommands[115] = __Global.GetString( 262072 );
        FSQLCommands[116] = __Global.GetString( 262104 );
        FSQLCommands[117] = __Global.GetString( 262148 );
        FSQLCommands[118] = __Global.GetString( 262166 );
        FSQLCommands[119] = __Global.GetString( 262178 );
        FSQLCommands[120] = __Global.GetString( 262190 );
        FSQLCommands[106] = __Global.GetString( 262210 );
        FSQLCommands[107] = __Global.GetString( 262240 );
        FSQLCommands[121] = __Global.GetString( 262274 );
        FSQLCommands[122] = __Global.GetString( 262402 );
        FSQLCommands[123] = __Global.GetString( 262580 );
        FSQLCommands[124] = __Global.GetString( 262674 );
        FSQLCommands[126] = __Global.GetString( 262826 );
        FSQLCommands[125] = __Global.GetString( 262998 );
        FSQLCommands[127] = __Global.GetString( 263174 );
        FSQLCommands[128] = __Global.GetString( 263318 );
        FSQLCommands[129] = __Global.GetString( 263464 );
        FSQLCommands[130] = __Global.GetString( 263612 );
        FSQLCommands[132] = __Global.GetString( 263762 );
        FSQLCommands[133] = __Global.GetString( 263944 );
        FSQLCommands[134] = __Global.GetString( 264116 );
        finalizeCommandList();
    }

    /// <inheritdoc/>
    override protected void prepareParametersExList() {
        // Keeps the base parameter names and appends four more to the extended parameter list.
        base.prepareParametersExList();
        SQLParametersEx.Add( __Global.GetString( 264204 ) );
        SQLParametersEx.Add( __Global.GetString( 264236 ) );
        SQLParametersEx.Add( __Global.GetString( 264264 ) );
        SQLParametersEx.Add( __Global.GetString( 264276 ) );
    }

    #region utilities

    protected internal void readShape (int _cursor)
    {
        // The UID is read first because the subclass geometry reader takes it as an argument.
        int uid = __Global.VarToInt32(sqlQueryGetGEOUID(_cursor));
        DRAROVEL_ShapeType shapetype = DRAROVEL_ShapeType.gisShapeTypeUnknown;

        sqlQueryGetGeometry(uid, shapetype, _cursor);

        // Label text and rotation live in shape params. When the table carries the two text
        // fields, they are copied into fields so they can be read like other attributes, unless
        // IgnoreShapeParams is set.
        if( cursorSql[_cursor].currShape != null && hasText ) {
          if( !IgnoreShapeParams ) {
            cursorSql[_cursor].currShape.SetField  ( __Global.GetString( 264322   ), cursorSql[_cursor].currShape.Params.Labels.Value  );
            cursorSql[_cursor].currShape.SetField  ( __Global.GetString( 264342   ), cursorSql[_cursor].currShape.Params.Labels.Rotate );
          }
        }

        // The shape read from SQL is handed to getEdited, and whatever it returns becomes the
        // cursor's current shape.
        cursorSql[_cursor].currShape = getEdited( cursorSql[_cursor].currShape );
    }

    /// <summary>
    ///   Prepare command using SQL Dialect.(internal use only)
    /// </summary>
    /// <param name="_sqlCmd"></param>
    /// <returns></returns>
    protected internal String prepareCommand(String _sqlCmd
                                   )
    {
      // Expands the macros in a command template against FSQLDialectList, which updateDialectList
      // fills with the discovered column names.
      return __Global.TemplateProducer( _sqlCmd,
                                      FSQLDialectList, null, false );
    }


    /// <summary>
    /// Id 0 gives the bare UID column; id 1 gives it qualified by command 117 and a separator
    /// string, which is the form the join clauses use. Any other id returns null.
    /// </summary>
    protected internal String getCmdGEOUID(int _id){
      String result = null;

      if(_id == 0) {
        result = FIndexColumn ;
      } else if(_id == 1){
        result = getCmd( 117 ) + __Global.GetString( 264374 ) + FIndexColumn ;
      }

      return result;
    }

    protected internal String getCmdSHAPETYPE(){
      return getCmd( 104 );
    }

    protected internal String getCmdXMIN(){
      return getCmd( 99 );
    }

    protected internal String getCmdYMIN(){
      return getCmd( 100 );
    }

    /// <summary>
    /// Same pattern as getCmdGEOUID, built on command 110 instead of the UID column: 0 is bare, 1
    /// is qualified, and anything else returns null.
    /// </summary>
    protected internal String getCmdGEOMETRY(int _id){
      String result = null;

      if(_id == 0) {
        result = getCmd( 110 ) ;
      } else if(_id == 1){
        result = getCmd( 117 ) + __Global.GetString( 264380 ) + getCmd( 110 ) ;
      }

      return result;
    }

    /// <summary>
    /// Builds the column list (sbp) and the parameter list (sb) in step, so both always hold the
    /// same number of entries in the same order: UID, each exportable field, geometry, native
    /// geometry. With exportable field A and non-exportable field B, the lists are
    /// UID,A,geometry,native. The order matches the parameters macroAppendParams declares.
    /// </summary>
    protected internal String prepareAppendParams(String _table
      ){
          System.Text.StringBuilder sb    = new System.Text.StringBuilder() ;
          System.Text.StringBuilder sbp   = new System.Text.StringBuilder() ;
          sbp.Append( safeName ( FIndexColumn ) ) ;
          sb.Append ( safeParam( FIndexColumn ) ) ;

          for( int i = 0 ; i <= Fields.Count-1 ; i++) {
            if( ( DRAROVEL_FieldFlags.gisFieldFlagsExportable & FieldInfo(i).Flags ) == 0 ) continue ;

            sbp.Append( ',' ) ;
            sbp.Append( safeName(FieldInfo(i).ExportName) ) ;

            sb.Append( ',' ) ;
            sb.Append( safeParam(FieldInfo(i).ExportName) ) ;
          }
          sbp.Append( ',' ) ;
          sbp.Append( safeName(FGeometryColumn) ) ;
          sb.Append( ',' ) ;
          sb.Append(  safeParam(FGeometryColumn ) ) ;

          sbp.Append( ',' ) ;
          sbp.Append( safeName(FGeometryColumnNative) ) ;
          sb.Append( ',' ) ;
          sb.Append(  safeParam(FGeometryColumnNative ) ) ;

          // Command 86 receives the table name three times plus the two lists, so any change to
          // that template must keep these five positions.
          return LorlaRel.RTL.__Global.Format(getCmd ( 86 ), new Object[]{_table, _table, sbp.ToString(), sb.ToString(), _table});
    }

    /// <summary>
    /// Builds a SET list that starts with both geometry columns and then adds each field carrying
    /// the Import flag, ending with a WHERE on _column against its parameter through command 76.
    /// </summary>
    protected internal String prepareUpdateParams(String _table, String _column
      ){
          System.Text.StringBuilder sb    = new System.Text.StringBuilder() ;

          sb.Append( FGeometryColumn + __Global.GetString( 264386 ) ) ;
          sb.Append( safeParam(FGeometryColumn) ) ;
          sb.Append( ',' ) ;

          sb.Append( FGeometryColumnNative + __Global.GetString( 264392 ) ) ;
          sb.Append( safeParam(FGeometryColumnNative) ) ;
          sb.Append( ',' ) ;

          for( int i = 0 ; i <= Fields.Count-1 ; i++) {
            if( ( DRAROVEL_FieldFlags.Import & FieldInfo(i).Flags ) == 0 ) continue ;

            sb.Append( FieldInfo(i).ExportName ) ;
            sb.Append( '=' ) ;
            sb.Append( safeParam( FieldInfo(i).ExportName ) ) ;
            // A comma follows every included field except the one at the last index. If the last
            // field lacks the Import flag, the previous comma is left dangling, and the trim below
            // removes it.
            if( i < Fields.Count-1 ) {
              sb.Append( ',' ) ;
            }
          }
          if( sb.Length > 0 && sb[sb.Length-1] == ',' ) sb.Length-- ;

          return LorlaRel.RTL.__Global.Format(getCmd ( 76 ), new Object[]{_table, sb.ToString(), _column, safeParam(_column)});
    }

    /// <summary>
    /// Builds the SET list for one shape. When fields are not skipped it includes only exportable
    /// fields the shape reports as modified; when geometry is not skipped it adds the native
    /// column. Each item after the first is preceded by a comma, so with both skip flags set the
    /// list is empty. macroTableUpdate declares its parameters with the same filters, so the two
    /// must change together.
    /// </summary>
    protected internal String macroPrepareUpdateCmd(DRAROVEL_Shape _shp,
                                          bool _skipFields,
                                          bool _skipGeom,
                                          String _table,
                                          String _uidCol
      ){
          System.Text.StringBuilder sb    = new System.Text.StringBuilder() ;

          if ( !_skipFields )
          {
            for( int i = 0 ; i <= Fields.Count-1 ; i++) {
              if( ( DRAROVEL_FieldFlags.gisFieldFlagsExportable & FieldInfo(i).Flags ) == 0 ) continue ;

              if(!_shp.IsFieldModifiedEx( i )) continue ;

              if( sb.Length > 0  ) sb.Append( ',' ) ;

              sb.Append( safeName( FieldInfo(i).ExportName ) ) ;
              sb.Append( '=' ) ;
              sb.Append( safeParam( FieldInfo(i).ExportName ) ) ;
            }
          }

          if ( !_skipGeom ) {
            if( sb.Length > 0  ) sb.Append( ',' ) ;

            sb.Append( safeName( FGeometryColumnNative ) ) ;
            sb.Append( '=' ) ;
            sb.Append( safeParam( FGeometryColumnNative ) ) ;
          }

          // The row key is written into the statement as the shape's integer UID text, not bound
          // as a parameter.
          return LorlaRel.RTL.__Global.Format(getCmd ( 76 ), new Object[]{_table, sb.ToString(), _uidCol, LorlaRel.RTL.__Global.IntToStr(_shp.Uid)});
    }

    protected internal String prepareSelectCommand(String _table, String _filter
      ){
          // An empty filter chooses command 37, which takes only the table; a filter chooses
          // command 38, which takes table and filter.
          if( !__Global.IsStringEmpty(_filter)) {
            return LorlaRel.RTL.__Global.Format(getCmd ( 38 ), new Object[]{_table, _filter});
          } else {
            return LorlaRel.RTL.__Global.Format(getCmd ( 37 ), new Object[]{_table});
          }
    }

    protected internal String prepareFilterUid(int _uid
      ){
          return LorlaRel.RTL.__Global.Format(getCmd ( 95 ), new Object[]{FIndexColumn, _uid});
    }
    #endregion
    #region data excess

    override protected void macroConnect(
      ) {
        // macroParseConfig runs outside the try, so a configuration failure such as an unsupported
        // dialect surfaces unwrapped; only connect failures are wrapped below.
        initializeConnect( false );
        macroParseConfig();
        try {
          // The working directory is switched to Path for the connect call only, and the finally
          // block restores it even when connect throws.
          String wd = __Global.ChangeDir( Path );
          try {
            oGisDb.sqlConnect(FSQLParameters);
          } finally {
            __Global.RestoreDir( wd );
          }
        } catch ( Exception e ) {
          // The wrapped message names Table when no Path is set, and otherwise the path as
          // GetSafeSQLPath renders it, followed by the driver's message.
          if(__Global.IsStringEmpty( Path )) {
            throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ) , LorlaRel.RTL.__Global.Format(__Global.GetString( 264398 ), new Object[]{Table, e.Message}), 0);
          } else {
            throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ) , LorlaRel.RTL.__Global.Format(__Global.GetString( 264414 ), new Object[]{__Global.GetSafeSQLPath(Path), e.Message}), 0);
          }
        }
    }

    override protected void macroDisconnect(
      ) {
          // Releases the shared query slot and both table slots before disconnecting. Cursor
          // queries on higher slots are released by cursorClose.
          oGisDb.sqlQueryClose( 0 );
          oGisDb.sqlTableClose( 0 );
          oGisDb.sqlTableClose( 1 );
          oGisDb.sqlDisconnect( );
      }

    override protected void macroUpdateStart(
      ) {
          // Resetting lastUid makes the first imported shape of this update ask the database for a
          // fresh UID instead of continuing from a stale counter.
          lastUid = -1;
          oGisDb.sqlTransactGlobalUpdateStart();
      }

    override protected void macroUpdateEnd(
      ) {
          // Both table slots are closed before the global commit so no write is left open across
          // it.
          oGisDb.sqlTableClose( 0 );
          oGisDb.sqlTableClose( 1 );
          oGisDb.sqlTransactGlobalUpdateCommit();
      }

    /// <summary>
    /// Runs the setup statements in one restructure transaction that the finally block commits.
    /// Each statement, or each group, has its own empty catch, so an object that already exists or
    /// fails does not stop the statements after it. Read-only layers skip everything.
    /// </summary>
    protected internal virtual void macroMasterCreate(
      ) {
          if( IsReadOnly) return;

          oGisDb.sqlTransactRestructStart();
          try {
            try {
              oGisDb.sqlExec(getCmd( 0 ));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(getCmd( 3 ));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(getCmd( 1 ));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(getCmd( 2 ));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(getCmd( 4 ));
            } catch ( Exception ) {
            }

                String   name, schema;

                // Command 5 is run first, then command 85 once for each stored string with a fixed
                // name and schema pair. All fourteen share one try, so the first failure skips the
                // remaining calls of this group.
                try {
                  oGisDb.sqlExec(getCmd( 5 ));

                  name   = __Global.GetString( 264430 );
                  schema = __Global.GetString( 264456 );
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 264500 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 264556 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 264622 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 264720 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 264814 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 264918 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 264978 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265050 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265122 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265188 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265260 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265332 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265390 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265428 ), ""}));

                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 8 ));
                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 9 ));
                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 10 ));
                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 11 ));
                } catch ( Exception ) {
                }
                // Second group of the same shape. Its first string gets a freshly generated GUID
                // inserted between two constants, so every master creation writes a different
                // value there.
                try {
                  oGisDb.sqlExec(getCmd( 6 ));

                  System.Guid guid;
                  guid = System.Guid.NewGuid();

                  name   = __Global.GetString( 265490 );
                  schema = __Global.GetString( 265516 );
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265556 ) + guid.ToString() + __Global.GetString( 265614 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265620 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265686 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265750 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265824 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265892 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 265974 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 266034 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 266120 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 266186 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 266244 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 266300 ), ""}));
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{name, schema, __Global.GetString( 266358 ), ""}));

                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 7 ));
                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 12 ));
                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 13 ));
                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 14 ));
                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 15 ));
                } catch ( Exception ) {
                }
                try {
                  oGisDb.sqlExec(getCmd( 16 ));
                } catch ( Exception ) {
                }
          } finally {
            oGisDb.sqlTransactRestructCommit();
          }

        }

    /// <summary>
    /// Empty here, so the extent, type and name passed to it are discarded. Subclasses can override
    /// it, and macroTableCreate, ImportLayer, MergeLayer and SaveData all call it.
    /// </summary>
    override protected void macroMasterUpdate(DRAROVEL_Extent _extent,
                                              DRAROVEL_ShapeType _type,
                                              string _name,
                                              DRAROVEL_DimensionType _dim
      ){

      }

    /// <summary>
    /// Creates the feature table and its registrations. The UID and geometry column names are reset
    /// to the defaults from commands 109 and 110 and the geometry table to Table before any
    /// statement runs. Read-only layers return at once.
    /// </summary>
    protected internal virtual void macroTableCreate(DRAROVEL_Extent _extent,
                                           DRAROVEL_ShapeType _type
      ){
          if( IsReadOnly) return;

          int minCellSize, maxCellSize;

          String geomindexname = getCmd( 109 );
          String geomname = getCmd( 110 );

          String grids = __Global.GetString( 266414 );

          FIndexColumn  = geomindexname;
          FGeometryColumn = geomname ;
          nameGeometryTable = Table;

          // Only the minimum cell size depends on the shape type: point 10, multipoint 3, arc 1,
          // polygon and anything else 2. The maximum is 32 in every case. A polygon layer
          // therefore passes 2 to commands 77 and 80 and the text "2" to command 82.
          switch( _type ) {
              case DRAROVEL_ShapeType.gisShapeTypePoint      :
                     minCellSize = 10;  maxCellSize = 32; break;
              case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
                     minCellSize = 3; maxCellSize = 32; break;
              case DRAROVEL_ShapeType.gisShapeTypeArc        :
                     minCellSize = 1; maxCellSize = 32; break;
              case DRAROVEL_ShapeType.gisShapeTypePolygon    :
                     minCellSize = 2; maxCellSize = 32; break;
              default                                    :
                     minCellSize = 2; maxCellSize = 32; break;
            }
            oGisDb.sqlTransactRestructStart();
            try {
              // Commands 17 to 19 are not guarded, so a failure here propagates to the caller,
              // although the finally block still commits the restructure transaction.
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 17 ), new Object[]{Table, nameGeometryType, strName}));
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 18 ), new Object[]{strSchema, strName, FGeometryColumnNative, strSchema, strName, FGeometryColumnNative, FGeometryColumn}));
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 19 ), new Object[]{strSchema, strName, FGeometryColumnNative, strSchema, strName, FGeometryColumnNative, FGeometryColumn, strName, FGeometryColumn, FIndexColumn, strName, FIndexColumn, FGeometryColumn}));
              // Commands 79, 78 and 82 register the UID column, and 79, 77, 80 and 82 register the
              // geometry column. If any of them fails, macroMasterUpdate is called instead and the
              // remaining registrations are skipped.
              try {
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 79 ), new Object[]{strName, geomindexname}));
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 78 ), new Object[]{1, __Global.GetString( 266498 ), 4, 1, 0, strName, geomindexname}));
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 82 ), new Object[]{strName, geomindexname, 4, __Global.GetString( 266530 ), __Global.GetString( 266542 ), '1', __Global.GetString( 266554 ), __Global.GetString( 266566 )}));
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 79 ), new Object[]{strName, geomname}));
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 77 ), new Object[]{1, minCellSize, grids, strName, geomname}));
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 80 ), new Object[]{strName, minCellSize, geomname}));
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 82 ), new Object[]{strName, geomname, maxCellSize, LorlaRel.RTL.__Global.IntToStr( minCellSize ), grids, __Global.GetString( 266578 ), __Global.GetString( 266590 ) + FGeometryColumnNative + __Global.GetString( 266596 ), FSrid}));
              } catch ( Exception ) {
                macroMasterUpdate( _extent, _type, "", DefaultDimension  ) ;
              }
            } finally {
              oGisDb.sqlTransactRestructCommit();
            }
            // After the commit, command 45 checks for a row for the grid string. Only when it
            // returns nothing is command 81 run to add one; an error just closes the slot.
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd( 45 ), new Object[]{grids}), 0);
            try {
              if (oGisDb.sqlQueryEof(0)) {
                oGisDb.sqlQueryClose(0);
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 81 ), new Object[]{grids}));
              }
            } catch ( Exception ) {
              oGisDb.sqlQueryClose(0);
            }
        }

    override protected void macroTableAlter(DRAROVEL_LayerVector _layer
      ){
        // Applies field changes of _layer to the table inside one restructure transaction. When
        // _layer is another layer, every one of its fields is added as a new column. Query slot 0
        // and table slot 0 are closed first so no open read or write holds the table.
        if( IsReadOnly) return;

          oGisDb.sqlQueryClose( 0 );
          oGisDb.sqlTableClose( 0 );

          int    len, i, j;
          DRAROVEL_FieldInfo fld;
          int     maxRecurce;
          String  name;
          int maxFieldLen;
          // The longest allowed column name comes from command 98. If that text does not parse as
          // an integer, 16 is used.
          try {
            maxFieldLen = LorlaRel.RTL.__Global.StrToInt(getCmd ( 98 ));
          } catch ( Exception ) {
            maxFieldLen = 16;
          }
          _layer.PrepareExportFieldNames( maxFieldLen, !Object.ReferenceEquals(this, _layer) ) ;

          String tableName;

          if( !__Global.IsStringEmpty(nameGeometryTable) ) {
            tableName = nameGeometryTable;
          } else {
            tableName = Table;
          }
          oGisDb.sqlTransactRestructStart();
          try {
            for(i = 0 ; i <= _layer.Fields.Count-1 ; i++)
            {
              fld = _layer.FieldInfo( i ) ;
              name = fld.ExportName;

              // len is the original name length plus 2, capped at maxFieldLen. A 4-character name
              // with limit 16 gives 6; a 20-character name gives 16. Each retry name is formatted
              // from the first len - 2 characters of the original name plus the attempt number j.
              len = LorlaRel.RTL.__Global.Min((name != null ? name.Length : 0) + 2, maxFieldLen);

              if      ( fld.Temporary                                                 ) continue ;
              else if ( fld.Deleted                                                   ) {
                // Drop errors are ignored, but macroDropIndex below is not guarded, so a failure
                // there leaves this method with an exception after the transaction is committed.
                try {
                   oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 87 ), new Object[]{tableName, name}));
                } catch ( Exception ) {}
                macroDropIndex( name ) ;
              }
              else if ( !fld.Saved  || !Object.ReferenceEquals(this, _layer)           ) {
                maxRecurce = 255 ;
                // Up to 256 attempts with j from 0 to 255. Each failure renames the column and
                // tries again, and the exception from the attempt at j equal to 255 is rethrown.
                // The break after the switch ends the loop on the first success.
                for(j = 0 ; j <= 255 ; j++)
                {
                  try {
                    switch (fld.FieldType) {
                      case DRAROVEL_FieldType.gisFieldTypeString :
                        {
                          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 88 ), new Object[]{tableName, name, fld.NewWidth}));
                          macroAlterAlterString(name, fld.FieldType);
                          break;
                        }
                      case DRAROVEL_FieldType.gisFieldTypeDate :
                        {
                          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 90 ), new Object[]{tableName, name}));
                          macroAlterAlterString(name, fld.FieldType);
                          break;
                        }
                      case DRAROVEL_FieldType.gisFieldTypeBoolean :
                        {
                          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 91 ), new Object[]{tableName, name}));
                          macroAlterAlterString(name, fld.FieldType);
                          break;
                        }
                      case DRAROVEL_FieldType.gisFieldTypeNumber :
                        {
                          // Whole numbers up to width 6 get command 92 and are registered as
                          // Number. Wider whole numbers and anything with decimals get command 94
                          // and are registered as Float. A width-8 field with no decimals
                          // therefore becomes the Float kind.
                          if( fld.NewDecimal == 0 ) {
                            if( fld.Width <= 6 ) {
                              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 92 ), new Object[]{tableName, name}));
                              macroAlterAlterString(name, DRAROVEL_FieldType.gisFieldTypeNumber);
                            } else {
                              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 94 ), new Object[]{tableName, name}));
                              macroAlterAlterString(name, DRAROVEL_FieldType.gisFieldTypeFloat);
                            }
                          } else {
                              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 94 ), new Object[]{tableName, name}));
                              macroAlterAlterString(name, DRAROVEL_FieldType.gisFieldTypeFloat);
                          }
                          break;
                        }
                      case DRAROVEL_FieldType.gisFieldTypeFloat :
                        {
                          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 94 ), new Object[]{tableName, name}));
                          macroAlterAlterString(name, fld.FieldType);
                          break;
                        }
                      default :
                          // Field types other than the five handled throw, and the retry loop
                          // catches that like any other failure, renaming and retrying until the
                          // last attempt rethrows.
                          throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFIELD ), "", 0);
                    }
                    break ;
                  } catch ( Exception ) {
                    name = LorlaRel.RTL.__Global.Format(__Global.GetString( 266602 ), new Object[]{LorlaRel.RTL.__Global.Copy(name, __Global.StringFirst(), len-2), j});
                    if (j == maxRecurce) {
                      throw;
                    }
                  }
                }

                // Records the name that succeeded, which may be a retry name, as both export name
                // and field name, and commits the pending width and decimals.
                fld.Saved = true ;
                fld.ExportName = name ;
                fld.Name       = fld.ExportName ;

                fld.Width   = fld.NewWidth   ;
                fld.Decimal = fld.NewDecimal ;
              } else {
                // For a saved field of this same layer, a pending rename is discarded by setting
                // NewName back to Name, since no rename statement is issued here.
                if( fld.NewName != fld.Name  ) {
                  fld.NewName  = fld.Name ;
                  fld.ExportName = fld.Name ;
                }
                // A changed string width is applied with command 89, except when the current width
                // is 1999. On failure the pending width is set back to the current width so the
                // field stays consistent with the table.
                if(fld.FieldType == DRAROVEL_FieldType.gisFieldTypeString && fld.Width != 1999 && fld.NewWidth != fld.Width )
                {
                  try {
                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 89 ), new Object[]{tableName, name, fld.NewWidth}));
                  } catch ( Exception ) {
                    fld.NewWidth = fld.Width ;
                  }
                }
              }

            }
          } finally {
            oGisDb.sqlTransactRestructCommit();
          }

      }

    /// <summary>
    /// Drops the feature table by Table, then runs five cleanup commands keyed by the bare table
    /// name. Each failure is ignored so the rest still run, and the restructure transaction is
    /// committed in finally. Read-only layers return at once.
    /// </summary>
    protected internal virtual void macroTableDrop(
      ){
          if( IsReadOnly) return;

          oGisDb.sqlTransactRestructStart();
          try {
            try {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 21 ), new Object[]{Table}));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 63 ), new Object[]{strName}));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 64 ), new Object[]{strName}));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 65 ), new Object[]{strName}));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 66 ), new Object[]{strName}));
            } catch ( Exception ) {
            }
            try {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 67 ), new Object[]{strName}));
            }  catch ( Exception ) {
            }
          } finally {
            oGisDb.sqlTransactRestructCommit();
          }

      }

    /// <summary>
    /// Declares insert parameters in the same order prepareAppendParams lists them: UID as an
    /// integer of size 8, each exportable field, the geometry as a blob of size -1, and the native
    /// column as an object. Whole numbers up to width 9 map to Integer and wider ones to LargeInt,
    /// so width 10 with no decimals becomes LargeInt. Types outside the mapped five default to
    /// String.
    /// </summary>
    protected internal void macroAppendParams(int _id, String _table
      ){
          String userfield;
          int sizedata;
          DRAROVEL_DataType fieldtype;

          oGisDb.sqlTableCreateParam(_id, safeParam(FIndexColumn), DRAROVEL_DataType.gisDataTypeInteger,
            DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8);

          for( int i = 0 ; i <= Fields.Count-1 ; i++ ) {
            if( ( DRAROVEL_FieldFlags.gisFieldFlagsExportable & FieldInfo(i).Flags ) == 0 ) continue ;

            userfield = safeParam(FieldInfo(i).ExportName);
            sizedata  = FieldInfo(i).Width;
            switch( FieldInfo(i).FieldType ) {
              case DRAROVEL_FieldType.gisFieldTypeString   : fieldtype =  DRAROVEL_DataType.gisDataTypeString ; break ;
              case DRAROVEL_FieldType.gisFieldTypeNumber   :
                if (FieldInfo(i).NewDecimal == 0) {
                    if (FieldInfo(i).Width <= 9) {
                        fieldtype = DRAROVEL_DataType.gisDataTypeInteger;
                    } else {
                        fieldtype = DRAROVEL_DataType.gisDataTypeLargeInt;
                    }
                } else {
                  fieldtype = DRAROVEL_DataType.gisDataTypeFloat ;
                }
                break ;
              case DRAROVEL_FieldType.gisFieldTypeFloat    : fieldtype =  DRAROVEL_DataType.gisDataTypeFloat ; break ;
              case DRAROVEL_FieldType.gisFieldTypeBoolean  : fieldtype =  DRAROVEL_DataType.gisDataTypeBoolean ; break ;
              case DRAROVEL_FieldType.gisFieldTypeDate     : fieldtype =  DRAROVEL_DataType.gisDataTypeDateTime ; break ;
              default                                  : fieldtype =  DRAROVEL_DataType.gisDataTypeString ; break ;
            }
            oGisDb.sqlTableCreateParam(_id, userfield, fieldtype, DRAROVEL_SubDataType.gisSubDataTypeUnknown,
                                        sizedata);
          }
          oGisDb.sqlTableCreateParam(_id, safeParam(FGeometryColumn),
                                      DRAROVEL_DataType.gisDataTypeBlob,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown,
                                      -1);
          // The native parameter uses the SQL geometry subtype when nameGeometryType equals one
          // constant string and the geography subtype otherwise.
          oGisDb.sqlTableCreateParam(_id, safeParam(FGeometryColumnNative),
                                      DRAROVEL_DataType.gisDataTypeObject,
                                      nameGeometryType == __Global.GetString( 266618 ) ? DRAROVEL_SubDataType.gisSubDataTypeSqlGeometry
                                                               : DRAROVEL_SubDataType.gisSubDataTypeSqlGeography,
                                      0);
      }

    /// <summary>
    /// Opens table slot _id with the SQL from macroPrepareUpdateCmd, then declares parameters with
    /// the same two filters, exportable and modified, so the parameters line up with the names in
    /// the SET list.
    /// </summary>
    protected internal void macroTableUpdate(int _id, DRAROVEL_Shape _shp, bool _skipFields, bool _skipGeom,
                                   String _table, String _uidCol
      ) {
          String userfield;
          int sizedata;
          DRAROVEL_DataType fieldtype;

          oGisDb.sqlTableOpenWrite(_id,
            macroPrepareUpdateCmd(_shp, _skipFields, _skipGeom, _table, _uidCol));
          if ( !_skipFields )
          {
            for( int i = 0 ; i <= Fields.Count-1 ; i++ ) {
              if( ( DRAROVEL_FieldFlags.gisFieldFlagsExportable & FieldInfo(i).Flags ) == 0 ) continue ;

              if(!_shp.IsFieldModifiedEx( i )) continue ;

              userfield = safeParam(FieldInfo(i).ExportName);
              sizedata  = FieldInfo(i).Width;
              switch( FieldInfo(i).FieldType ) {
                case DRAROVEL_FieldType.gisFieldTypeString   : fieldtype =  DRAROVEL_DataType.gisDataTypeString ; break ;
                case DRAROVEL_FieldType.gisFieldTypeNumber   :
                  if (FieldInfo(i).NewDecimal == 0) {
                      if (FieldInfo(i).Width <= 9) {
                          fieldtype = DRAROVEL_DataType.gisDataTypeInteger;
                      } else {
                          fieldtype = DRAROVEL_DataType.gisDataTypeLargeInt;
                      }
                  } else {
                    fieldtype = DRAROVEL_DataType.gisDataTypeFloat ;
                  }
                  break ;
                case DRAROVEL_FieldType.gisFieldTypeFloat    : fieldtype =  DRAROVEL_DataType.gisDataTypeFloat ; break ;
                case DRAROVEL_FieldType.gisFieldTypeBoolean  : fieldtype =  DRAROVEL_DataType.gisDataTypeBoolean ; break ;
                case DRAROVEL_FieldType.gisFieldTypeDate     : fieldtype =  DRAROVEL_DataType.gisDataTypeDateTime ; break ;
                default                                  : fieldtype =  DRAROVEL_DataType.gisDataTypeString ; break ;
              }
              oGisDb.sqlTableCreateParam(_id, userfield, fieldtype, DRAROVEL_SubDataType.gisSubDataTypeUnknown,
                                          sizedata);
            }
          }
          if ( !_skipGeom ) {
            oGisDb.sqlTableCreateParam(_id, safeParam(FGeometryColumn),
                                      DRAROVEL_DataType.gisDataTypeBlob,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown,
                                      -1);
            oGisDb.sqlTableCreateParam(_id, safeParam(FGeometryColumnNative),
                                      DRAROVEL_DataType.gisDataTypeObject,
                                      nameGeometryType == __Global.GetString( 266638 ) ? DRAROVEL_SubDataType.gisSubDataTypeSqlGeometry
                                                               : DRAROVEL_SubDataType.gisSubDataTypeSqlGeography,
                                      0);
          }
      }

    /// <summary>
    /// A field found by name that is not file-format is written under its export name with its
    /// pending width. An unknown name, or a file-format system column such as the UID marked by
    /// macroQueryStructure, is written under the name given, with size 1. Errors are rethrown
    /// unchanged, and read-only layers write nothing.
    /// </summary>
    protected internal virtual void macroTableSetField(int _id, String _name, Object _val
      ){
          if( IsReadOnly ) return;

          int fld = FindField( _name ) ;
          try {
            if( ( fld >= 0 ) && !FieldInfo(fld).FileFormat ) {
              oGisDb.sqlTableSetField(_id, FieldInfo(fld).ExportName, _val, FieldInfo(fld).NewWidth);
            } else {
              oGisDb.sqlTableSetField(_id, _name, _val, 1);
            }
          } catch ( Exception ) { throw ; }
      }

    /// <summary>
    /// Rebuilds Fields from the table. A query on the geometry table, or command 39 with the view
    /// join when ViewFeatures is set, is opened so the driver can describe its columns and call
    /// macroAddField for each one. Columns listed in command 134 are then hidden, and the two text
    /// fields are added when hasText is set.
    /// </summary>
    protected internal virtual void macroQueryStructure() {
        int cursor = 0;
        int i ;

        Fields.Clear() ;

        if (__Global.IsStringEmpty(ViewFeatures)) {
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd( 38 ), new Object[]{nameGeometryTable, LorlaRel.RTL.__Global.Format(__Global.GetString( 266658 ), new Object[]{getCmdGEOUID(0)})}), 0);
        } else {
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd( 39 ), new Object[]{Table, ViewFeatures, getCmdGEOUID(0), getCmdGEOUID(0), getCmdGEOUID(0)}), 0);
        }

        oGisDb.sqlQueryStructure(nameGeometryTable, FIndexColumn, new DRAROVEL_OnLayerAddField(macroAddField)) ;

        DRAROVEL_StringList lst = new DRAROVEL_StringList();
        try {
          lst.Text = getCmd( 134 );
          lst.Sorted = true;
          for(i = 0 ; i <= Fields.Count-1 ; i++)
          {
            DRAROVEL_FieldInfo fld = FieldInfo(i);
            // Find on the sorted list of system column names needs a ref position, which cursor
            // supplies. A match is hidden, read-only and file-format; if it is the UID column it
            // also becomes the field IsUID.
            if(lst.Find( fld.NewName , ref cursor )){
              fld.FileFormat = true;
              fld.Hidden = true;
              fld.ReadOnly = true;

              if( fld.NewName == getCmdGEOUID(0) ) {
                  fld.IsUID = true ;
              }
            }
          }
        } finally {
          object objLst = lst ;
          __Global.FreeObject( ref objLst );
        }

        oGisDb.sqlQueryClose( 0 ) ;
        if(hasText ) {
          // The two label fields are added only when missing, as a width-1 string and an 18.6
          // number, both unsaved, so repeated calls do not duplicate them.
          if( FindField( __Global.GetString( 266670 ) ) < 0 ) {
            AddFieldInternal(__Global.GetString( 266690 ), DRAROVEL_FieldType.gisFieldTypeString, 1, 0, false, 0);
          }
          if( FindField( __Global.GetString( 266710 ) ) < 0 ) {
            AddFieldInternal(__Global.GetString( 266742 ), DRAROVEL_FieldType.gisFieldTypeNumber, 18, 6, false, 0);
          }
        }

        ReadFieldRules();
      }


    /// <summary>
    /// Deletes by UID with command 62 on Table. Errors are rethrown unchanged, and read-only layers
    /// do nothing.
    /// </summary>
    protected internal virtual void   macroShapeDelete (int _uid) {
          if( IsReadOnly) return;

          try {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 62 ), new Object[]{Table, FIndexColumn, _uid}));
          } catch ( Exception ) { throw ; }
    }

    /// <summary>
    /// The shorter overloads default to a saved field with binary 0, so columns the driver reports
    /// count as already present in the table.
    /// </summary>
    protected internal void macroAddField(String _uidname, String _name, DRAROVEL_FieldType _type,
                                int _width, int _decimal){
          macroAddField( _uidname, _name, _type, _width, _decimal, true, 0 );
    }

    protected internal void macroAddField(String _uidname, String _name, DRAROVEL_FieldType _type,
                                int _width, int _decimal, bool _saved){
          macroAddField( _uidname, _name, _type, _width, _decimal, _saved, 0 );
    }

    protected internal void macroAddField(String _uidname, String _name, DRAROVEL_FieldType _type,
                                int _width, int _decimal, bool _saved, int _binary){
          AddFieldInternal(_name, _type, _width, _decimal, _saved, _binary);
          // The name comparison with the UID column ignores case. Only the field just added, the
          // last one in Fields, is marked hidden, read-only, file-format and UID.
          if( LorlaRel.RTL.__Global.CompareText( _name, _uidname ) == 0 ) {
            if( Fields.Count > 0 ) {
              DRAROVEL_FieldInfo fld = FieldInfo(Fields.Count-1) ;
              fld.FileFormat = true ;
              fld.ReadOnly   = true ;
              fld.Hidden     = true ;
              fld.IsUID      = true ;
            }
          }
    }

    /// <summary>
    /// Writes one shape inside its own update transaction and makes up to nine attempts; the
    /// finally block commits even after an early return or a final failure. For imports the UID
    /// comes from the running lastUid counter, and otherwise from the shape. Read-only layers write
    /// nothing.
    /// </summary>
    override protected void macroShapeUpdate(DRAROVEL_Shape _shp, bool _import) {
        bool isNewUID, skipUpdate, noFieldUpdate;
        int i, uid, testTry;
        Object tmpData;
        System.Random rand;

        if( IsReadOnly) return;

        isNewUID = false;
        skipUpdate = false;
        oGisDb.sqlTransactUpdateStart();
        try {
          testTry = 9;
          while( testTry > 0 )
          {
            try {
              if( _import ) {
                  // Import UIDs continue from lastUid. After macroUpdateStart it is -1, so
                  // macroUidNew supplies the first one; if the table's last UID is 41, the first
                  // shape gets 42 and the next 43. A UID the server guarantees is not stored in
                  // lastUid.
                  uid = lastUid;
                  if( uid < 0 ) {
                      uid = macroUidNew(ref isNewUID);
                  } else {
                      uid++;
                  }
                  if (!isNewUID) {
                      lastUid = uid;
                  }
                  // A non-empty value for this parameter switches to server-side insertion.
                  // Command 83 is tried first; if it fails, command 85 runs, command 84 is queried
                  // and field 109 gives the new UID, which is marked as guaranteed. Either way the
                  // row is then opened for update by that UID.
                  if (FSQLParameters.get_Values(__Global.GetString( 266774 )) != "") {
                    try {
                      oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 83 ), new Object[]{Table, Table, uid, Table}));
                    } catch ( Exception ) {
                      oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 85 ), new Object[]{Table, getCmd( 110 ), __Global.GetString( 266784 ), ""}));
                      oGisDb.sqlQueryOpen(getCmd( 84 ), 0);
                      if (!oGisDb.sqlQueryEof(0)) {
                        uid = __Global.VarToInt32(oGisDb.sqlQueryGetField(getCmd( 109 ), 0));
                        oGisDb.sqlQueryClose(0);
                        isNewUID = true;
                      }
                    }
                    sqlTableOpenWrite(0, Table, FIndexColumn, uid);
                  } else {
                    // Without that parameter the row is appended only on the first attempt,
                    // testTry 9. Retries reuse the pending append and only set a new UID value.
                    if (testTry == 9) {
                      sqlTableAppend(0, Table);
                    }
                    macroTableSetField(0, FIndexColumn, uid);
                  }
              } else {
                uid = _shp.Uid;

                // In single-user mode a new shape is inserted with the UID it already has; any
                // other case updates the existing row by UID.
                if( ( MultiUserMode == DRAROVEL_MultiUser.gisMultiUserSingleUser ) &&
                    _shp.IsNewShape ) {
                  sqlTableAppend(0, Table) ;
                  macroTableSetField(0, FIndexColumn, uid);
                } else {
                  // An existing shape whose geometry is unchanged returns early only if no field
                  // write is needed either.
                  skipUpdate = !_shp.GeometryChanged && !_shp.IsNewShape;
                  if(_shp.FieldChanged) {
                    // Field changes are written only when features come from Table itself. When
                    // ViewFeatures names some other source, the fields are treated as not needing
                    // an update.
                    noFieldUpdate = !__Global.IsStringEmpty( ViewFeatures ) && ViewFeatures != Table ;
                  } else {
                    noFieldUpdate = true ;
                  }
                  if( skipUpdate && noFieldUpdate ) return; // no modifications needed

                  // The update statement sets the geometry columns too, so a field change writes
                  // the unchanged geometry back with the fields.
                  skipUpdate = false ;
                  sqlTableOpenWrite(0, Table, FIndexColumn, uid);
                }
              }
              // Attribute values are written only when ViewFeatures is empty. Imports write every
              // exportable field, while edits write only the fields the shape marks as modified.
              if (__Global.IsStringEmpty( ViewFeatures  )) {
                for(i = 0 ; i <= Fields.Count-1 ; i++)
                {
                  DRAROVEL_FieldInfo fld = FieldInfo(i);
                  if( ( DRAROVEL_FieldFlags.gisFieldFlagsExportable & fld.Flags ) == 0 ) continue ;
                  if( !_import && !_shp.IsFieldModifiedEx( i ) ) continue ;

                  tmpData = _shp.GetFieldEx( fld.NewName );

                  switch( fld.FieldType ) {
                  case DRAROVEL_FieldType.gisFieldTypeString :
                     // A null string value is passed through unchanged so the column receives a
                     // null; any other value is converted to text first.
                     if( LorlaRel.RTL.__Global.VarIsNull( tmpData ) ) {
                        macroTableSetField(0, fld.NewName, tmpData);
                     } else {
                        String val = __Global.VarToString(tmpData);
                        macroTableSetField(0, fld.NewName, val);
                     }
                     break ;
                  case DRAROVEL_FieldType.gisFieldTypeDate     :
                     macroTableSetField(0, fld.NewName, tmpData);
                     break ;
                  case DRAROVEL_FieldType.gisFieldTypeBoolean  :
                     macroTableSetField(0, fld.NewName, tmpData);
                     break ;
                  case DRAROVEL_FieldType.gisFieldTypeNumber   :
                     macroTableSetField(0, fld.NewName, tmpData);
                     break ;
                  case DRAROVEL_FieldType.gisFieldTypeFloat    :
                     macroTableSetField(0, fld.NewName, tmpData);
                     break ;
                  default                      :
                    throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFIELD ) , "", 0);
                  }
                }
              }

              if( !skipUpdate ){
                sqlTableSetGeometry (0, FGeometryColumn,              _shp);
                sqlTableSetGeometryNative (0, FGeometryColumnNative,  _shp);
              }

              // Posting is the step that reaches the server, so a UID collision usually appears
              // here and goes to the retry handler.
              oGisDb.sqlTablePost  (0);
              testTry=  0; // to pass the while
            } catch ( Exception ) {
              // When the UID was not guaranteed, the attempt counter drops by one, the thread
              // sleeps 0 to 99 ms at random, and lastUid is reloaded so the next import attempt
              // takes the current maximum plus one. Starting from 9, the ninth failure brings it
              // to 0 and rethrows. A failure with a guaranteed UID is wrapped at once with the
              // driver's last error message.
              if(!isNewUID) {
                testTry--;
                if (testTry <= 0) {
                  throw;
                }
                rand = new System.Random();
                LorlaRel.RTL.__Global.Sleep(rand.Next(100));
                lastUid = GetLastUid( );
              } else {
                throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_SQLQUERY ), oGisDb.GetLastErrorMessage(), 0);
              }
            }
          }
        } finally {
          oGisDb.sqlTransactUpdateCommit();
        }

    }

    /// <summary>
    /// Returns the value of field 108 from command 28 on the geometry table. An empty result, a
    /// null value, or any error during the query gives 0, so an empty table starts UIDs at 1
    /// through macroUidNew.
    /// </summary>
    protected internal virtual int macroUidLast() {
        try {
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd( 28 ), new Object[]{nameGeometryTable}), 0);
          try {
            Object field;

            if (oGisDb.sqlQueryEof(0)) {
              return 0;
            } else {
              try {
                field = oGisDb.sqlQueryGetField(getCmd( 108 ), 0);
                if (LorlaRel.RTL.__Global.VarIsNull(field)) {
                  return 0;
                } else {
                  return __Global.VarToInt32(field);
                }

              } catch ( Exception ) {
                return 0;
              }
            }
          } finally {
            oGisDb.sqlQueryClose(0);
          }
        } catch ( Exception ) {
          oGisDb.sqlQueryClose(0);
          return 0;
        }
    }

    /// <summary>
    /// Reserves a UID by inserting a row that carries only the UID into the geometry table, inside
    /// its own update transaction. Read-only layers get -1.
    /// </summary>
    protected internal virtual int macroUidReserve() {
        int fieldResult, retry;
        bool isNewUID;
        System.Random rand;
        int result = -1;

        rand = new System.Random();
        if( IsReadOnly) return result;

        isNewUID = false;

        macroUpdateStart();
        try {
          fieldResult = -1;
          retry = 9;
          while( retry > 0 )
          {
            try {
              // The first attempt asks macroUidNew; each retry adds one to the previous candidate.
              // If 41 is the last UID, 42 is tried, and after a collision 43.
              if (fieldResult < 0) {
                  fieldResult = macroUidNew(ref isNewUID);
              } else {
                  fieldResult++;
              }

              if (retry == 9) {
                sqlTableAppend(0, nameGeometryTable);
              }
              macroTableSetField(0, FIndexColumn, fieldResult);
              oGisDb.sqlTablePost(0);

              retry=  0; // to pass the while
            } catch ( Exception ) {
              // Non-guaranteed failures retry up to nine times with a random sleep of under 100
              // ms, rethrowing on the last. A failure with a guaranteed UID leaves the loop and
              // returns the candidate without rethrowing.
              if(!isNewUID) {
                retry--;
                if (retry <= 0) {
                    throw;
                }
                rand = new System.Random();
                LorlaRel.RTL.__Global.Sleep(rand.Next(100));
                lastUid = GetLastUid( );
              } else {
                break;
              }
            }
          }
          result = fieldResult;
        } finally {
          macroUpdateEnd();
        }
        return result ;
    }

    /// <summary>
    /// The base rule is last UID plus one and never guaranteed. An override that sets _guaranted
    /// changes how macroShapeUpdate and macroUidReserve treat a failed write.
    /// </summary>
    protected internal virtual int macroUidNew(ref bool _guaranted ){
        _guaranted = false;
        return macroUidLast( ) + 1;
    }

    /// <summary>
    /// Keeps FSQLDialectList entries of the form name, separator, value. A value equal to the name
    /// removes the entry; any other value replaces an existing entry or adds a new one, so a column
    /// named exactly like its macro leaves no entry.
    /// </summary>
    protected internal void updateDialectList ( String _name, String _value ) {
      int pos;

      pos = FSQLDialectList.IndexOfName(_name);
      if (pos != -1) {
        if( _name != _value ) {
          FSQLDialectList[pos] = _name + __Global.GetString( 266796 ) + _value ;
        } else {
          FSQLDialectList.Delete(pos);
        }
      } else {
        if( _name != _value ) {
          FSQLDialectList.Add(_name + __Global.GetString( 266802 ) + _value ) ;
        }
      }
    }

    /// <summary>
    /// Reuses the open query when the cursor already sits on a row with the requested UID.
    /// Otherwise it reopens the cursor's slot with command 40 for that UID. The return value tells
    /// whether a new query was opened.
    /// </summary>
    protected internal virtual bool macroFetchRecord(int _uid, int _cursor) {
        bool newQuery;

        newQuery = true;
        if( !oGisDb.sqlQueryEof(_cursor ) ) {
          if( __Global.VarToInt32(sqlQueryGetGEOUID(_cursor)) == _uid ) {
            newQuery = false;
          }
        }
        if( newQuery ) {
          oGisDb.sqlQueryClose( _cursor ) ;
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 40 ), new Object[]{nameGeometryTable, FIndexColumn, _uid}), _cursor);
        }

        return newQuery;
    }

    protected internal void macroCreateSpatialIndex() {
        try {
          // Command 34 looks for an existing spatial index. Only when it returns no rows is one
          // created: command 122, bounded by the layer Extent, for the type that equals one
          // constant, and command 123 without bounds for the other. Any error is swallowed after
          // closing the slot.
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 34 ), new Object[]{strSchema, strName}), 0);
          if( oGisDb.sqlQueryEof(0) ) {
            oGisDb.sqlQueryClose(0);
            if( nameGeometryType == __Global.GetString( 266808 ) ) {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 122 ), new Object[]{strName, FGeometryColumnNative, Table, FGeometryColumnNative, __Global.DotFloatToStr(Extent.XMin), __Global.DotFloatToStr(Extent.YMin), __Global.DotFloatToStr(Extent.XMax), __Global.DotFloatToStr(Extent.YMax)}));
            } else {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 123 ), new Object[]{strName, FGeometryColumnNative, Table, FGeometryColumnNative}));
            }
          }
        } catch ( Exception ) {
          oGisDb.sqlQueryClose(0);
        }
    }

    protected internal void macroUpdateSpatialIndex() {
      DRAROVEL_Extent ext = default(DRAROVEL_Extent);

      try {
        // Command 35 returns the four bounds in columns 0 to 3, read here as XMin, YMin, XMax and
        // YMax.
        oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 35 ), new Object[]{FGeometryColumnNative, FGeometryColumnNative, FGeometryColumnNative, FGeometryColumnNative, Table}), 0);
        if( !oGisDb.sqlQueryEof(0) ) {
          try {
            ext.XMin = __Global.VarToDouble(oGisDb.sqlQueryGetFieldById(0, 0));
            ext.XMax = __Global.VarToDouble(oGisDb.sqlQueryGetFieldById(2, 0));
            ext.YMin = __Global.VarToDouble(oGisDb.sqlQueryGetFieldById(1, 0));
            ext.YMax = __Global.VarToDouble(oGisDb.sqlQueryGetFieldById(3, 0));
          } catch ( Exception ) {
            // If a bound fails to convert, fixed values of -2147483648 and 2147483647 are used
            // instead.
            ext.XMin = -2147483648.0;
            ext.XMax = -2147483648.0;
            ext.YMin = 2147483647.0;
            ext.YMax = 2147483647.0;
          }
          oGisDb.sqlQueryClose(0);
          if( nameGeometryType == __Global.GetString( 266828 ) ) {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 122 ), new Object[]{strName, FGeometryColumnNative, Table, FGeometryColumnNative, __Global.DotFloatToStr(ext.XMin), __Global.DotFloatToStr(ext.YMin), __Global.DotFloatToStr(ext.XMax), __Global.DotFloatToStr(ext.YMax)}));
          } else {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 123 ), new Object[]{strName, FGeometryColumnNative, Table, FGeometryColumnNative}));
          }
        }
        if( oGisDb.sqlQueryEof(0) ) {
          if( nameGeometryType == __Global.GetString( 266848 ) ) {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 122 ), new Object[]{strName, FGeometryColumnNative, Table, FGeometryColumnNative, __Global.DotFloatToStr(Extent.XMin), __Global.DotFloatToStr(Extent.YMin), __Global.DotFloatToStr(Extent.XMax), __Global.DotFloatToStr(Extent.YMax)}));
          } else {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 123 ), new Object[]{strName, FGeometryColumnNative, Table, FGeometryColumnNative}));
          }
        }
      } catch ( Exception ) {}
    }

    protected internal void macroParseConfig() {
        // These reset on every connect: the geometry table goes back to Table and the forced
        // geometry column is cleared before metadata is read again.
        nameGeometryTable = Table;
        forcedGeometryColumn = "";
        oGisDb.CurrentSQLDialect = LorlaRel.RTL.__Global.UpperCase( FSQLParameters.get_Values(__Global.GetString( 266868 )) );

        // The dialect parameter, upper-cased, selects the driver dialect, and only the one the
        // driver reports through IsMsSql is accepted. Any other dialect throws with the
        // parameter's value.
        if ( !oGisDb.IsMsSql ) {
          throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDDIALECT ) , FSQLParameters.get_Values(__Global.GetString( 266886 )), 0);
        }

        if( FSQLCommands.Count == 0 ) {
          prepareCommandList();
        }

        oGisDb.sqlInitialize(FSQLParameters, FSQLDialectList) ;

        FIndexColumn = getCmd ( 109 );
        // Each column name and the SRID come from a parameter when one is given and otherwise from
        // a default: command 110 for the geometry column, 111 for the native column, and a
        // constant string for the SRID.
        FGeometryColumn = __Global.ParamString(FSQLParameters.get_Values(__Global.GetString( 266904 )), getCmd( 110 ));
        FGeometryColumnNative = __Global.ParamString(FSQLParameters.get_Values(__Global.GetString( 266936 )), getCmd( 111 ));
        FSrid = __Global.ParamString(FSQLParameters.get_Values(__Global.GetString( 266980 )), __Global.GetString( 266992 ));
        FIsDe9iOnServerSide = LorlaRel.RTL.__Global.UpperCase( FSQLParameters.get_Values(__Global.GetString( 266998 )) ) == LorlaRel.RTL.__Global.UpperCase(__Global.GetString( 267044 ));

        DRAROVEL_Tokenizer tkn ;
        String diaco = __Global.ParamString( FSQLParameters.get_Values(__Global.GetString( 267060 )), "") ;
        // Fills in a default value for this parameter when it is missing or empty, so later
        // readers find it set.
        if( __Global.IsStringEmpty ( diaco ) ) {
          FSQLParameters.set_Values(__Global.GetString( 267080 ), __Global.GetString( 267100 )) ;
        }

        nameGeometryType = LorlaRel.RTL.__Global.LowerCase( __Global.ParamString(FSQLParameters.get_Values(__Global.GetString( 267146 )),  __Global.GetString( 267174 )) );
        // Table is parsed only while strName is still empty. "ROADS;GIS" gives name ROADS, schema
        // GIS and an empty catalog. An empty first part throws, and more than three parts match no
        // case and leave the parts unset. Once set, strName is not parsed again on later connects.
        if( __Global.IsStringEmpty ( strName ) ) {
          tkn = new DRAROVEL_Tokenizer() ;
          try {
            tkn.ExecuteEx(Table, ';', ' ');
            if( tkn.Result.Count == 0 || __Global.IsStringEmpty(tkn.Result[0] ) ) {
              throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ) , __Global.GetString( 267194 ), 0);
            }
            switch( tkn.Result.Count ) {
              case 1 : strName = tkn.Result[0] ;
                      strSchema = "" ;
                      strCatalog = "" ;
                      break;
              case 2 : strName = tkn.Result[0] ;
                      strSchema = tkn.Result[1] ;
                      strCatalog = "" ;
                      break;
              case 3 : strName = tkn.Result[0] ;
                      strSchema = tkn.Result[1] ;
                      strCatalog = tkn.Result[2] ;
                      break;
            }
            if( __Global.IsStringEmpty ( strSchema ) ) {
              strSchema = __Global.GetString( 267208 ) ;
            }
          } finally {
            object objTkn = tkn ;
            __Global.FreeObject( ref objTkn );
          }
        }
    }

    /// <summary>
    /// Reads the layer's metadata in a fixed order. The type code and geometry table come first,
    /// then the UID column and the geometry columns with their coordinate-system GUID, then the
    /// command list is rebuilt. After that come the last UID, the native column and its type name,
    /// the SRID, the extent for one geometry type, and the coordinate system. Each step reuses
    /// query slot 0, so each closes it before the next opens.
    /// </summary>
    protected internal void macroGetMetadata (
        ) {
        if( __Global.IsStringEmpty(forcedGeometryColumn ) ) {
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 24 ), new Object[]{strName}), 0);
        } else {
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 25 ), new Object[]{strName, forcedGeometryColumn}), 0);
        }
        // When no metadata row exists, the layer is reported as not existing under the Table name.
        if(oGisDb.sqlQueryEof( 0 )) {
          oGisDb.sqlQueryClose( 0 );
          throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_LAYERNOEXIST ) , Table, 0);
        }

        object qry_res = 0;
        try {
          qry_res = oGisDb.sqlQueryGetField( getCmd( 104 ), 0 );
          // A null or empty type code is treated as 0, which reaches the default case and is
          // reported as unsupported.
          if( LorlaRel.RTL.__Global.VarIsNull(qry_res) || LorlaRel.RTL.__Global.VarIsEmpty(qry_res) ) {
            qry_res = 0;
          }

          // Codes 5, 10 and 33 allow points only, 3 allows point, multipoint, arc and polygon with
          // no default type, 1 allows arcs and 2 polygons. Every case defaults to Z and also
          // allows ZM.
          hasText = __Global.VarToInt32(qry_res) == 5 ;
          switch ( __Global.VarToInt32( qry_res ) ) {
            case 5  :
            case 10 :
            case 33 :
                      DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
                      FSupportedShapes = __Global.ConvertShapeSet( new Set<DRAROVEL_ShapeType>( new DRAROVEL_ShapeType[]{
                                           DRAROVEL_ShapeType.gisShapeTypePoint } ) );
                      DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ ;
                      FSupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>( new DRAROVEL_DimensionType[]{
                                               DRAROVEL_DimensionType.gisDimensionTypeZ, DRAROVEL_DimensionType.gisDimensionTypeZM } ) ) ;
                      break;
            case 3  : DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown;
                      FSupportedShapes = __Global.ConvertShapeSet( new Set<DRAROVEL_ShapeType>( new DRAROVEL_ShapeType[]{
                                           DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_ShapeType.gisShapeTypeMultiPoint,
                                           DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_ShapeType.gisShapeTypePolygon } ) );
                      DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ ;
                      FSupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>( new DRAROVEL_DimensionType[]{
                                               DRAROVEL_DimensionType.gisDimensionTypeZ, DRAROVEL_DimensionType.gisDimensionTypeZM } ) ) ;
                      break;
            case 1  : DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
                      FSupportedShapes = __Global.ConvertShapeSet( new Set<DRAROVEL_ShapeType>( new DRAROVEL_ShapeType[]{
                                           DRAROVEL_ShapeType.gisShapeTypeArc } ) );
                      DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ ;
                      FSupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>( new DRAROVEL_DimensionType[]{
                                               DRAROVEL_DimensionType.gisDimensionTypeZ, DRAROVEL_DimensionType.gisDimensionTypeZM } ) ) ;
                      break;
            case 2  : DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
                      FSupportedShapes = __Global.ConvertShapeSet( new Set<DRAROVEL_ShapeType>( new DRAROVEL_ShapeType[]{
                                           DRAROVEL_ShapeType.gisShapeTypePolygon } ) );
                      DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ ;
                      FSupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>( new DRAROVEL_DimensionType[]{
                                               DRAROVEL_DimensionType.gisDimensionTypeZ, DRAROVEL_DimensionType.gisDimensionTypeZM } ) ) ;
                      break;
            default : DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown;
                      FSupportedShapes = __Global.ConvertShapeSet( new Set<DRAROVEL_ShapeType>( new DRAROVEL_ShapeType[]{} ) ) ;
                      DefaultDimension     = DRAROVEL_DimensionType.gisDimensionTypeZ ;
                      FSupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>( new DRAROVEL_DimensionType[]{
                                               DRAROVEL_DimensionType.gisDimensionTypeZ, DRAROVEL_DimensionType.gisDimensionTypeZM } ) ) ;
                      // The throw in the default case is caught by the handler below, which clears
                      // the supported shapes and throws again with the same code. If reading the
                      // field itself failed, the reported code is 0.
                      throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ) , "", __Global.VarToInt32(qry_res)) ;
            }
        } catch ( Exception ) {
          FSupportedShapes = __Global.ConvertShapeSet( new Set<DRAROVEL_ShapeType>( new DRAROVEL_ShapeType[]{} ) ) ;
          FSupportedDimensions = __Global.ConvertDimensionSet( new Set<DRAROVEL_DimensionType>( new DRAROVEL_DimensionType[]{
                                   DRAROVEL_DimensionType.gisDimensionTypeZ, DRAROVEL_DimensionType.gisDimensionTypeZM } ) ) ;
          throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE ) , "", __Global.VarToInt32(qry_res)) ;
        }

        try {
          nameGeometryTable = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd ( 107 ), 0));
        } catch ( Exception ) {
          nameGeometryTable = Table;
        }
        oGisDb.sqlQueryClose( 0 );

        // The UID column is looked up with the table name and 1, through a dialect-expanded
        // template. With no row, an expanded default name is used.
        oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(prepareCommand ( __Global.GetString( 267218 ) ), new Object[]{strName, 1}), 0);
        try {
          if(oGisDb.sqlQueryEof( 0 )) {
            FIndexColumn = prepareCommand( __Global.GetString( 267728 ) ) ;
          } else {
            FIndexColumn = __Global.VarToString(oGisDb.sqlQueryGetField(prepareCommand ( __Global.GetString( 267752 ) ), 0));
          }
        } finally {
          oGisDb.sqlQueryClose(0);
        }
        if(__Global.IsStringEmpty(forcedGeometryColumn)) {
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(prepareCommand ( __Global.GetString( 267782 ) ), new Object[]{Table}), 0);
        } else {
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(prepareCommand ( __Global.GetString( 268480 ) ), new Object[]{strName, forcedGeometryColumn}), 0);
        }
        try {
          // With no row, both geometry columns fall back to expanded defaults and the
          // coordinate-system GUID is empty.
          if(oGisDb.sqlQueryEof( 0 )) {
            FGeometryColumn         = prepareCommand( __Global.GetString( 269192 ) ) ;
            FGeometryColumnNative   = prepareCommand( __Global.GetString( 269220 ) ) ;
            nameCoordSysGUID = "" ;
          } else {
            FGeometryColumn         = __Global.VarToString(oGisDb.sqlQueryGetField(prepareCommand ( __Global.GetString( 269256 ) ), 0));
            FGeometryColumnNative   = __Global.VarToString(oGisDb.sqlQueryGetField(prepareCommand ( __Global.GetString( 269286 ) ), 0));
            nameCoordSysGUID = __Global.VarToString(oGisDb.sqlQueryGetField(prepareCommand ( __Global.GetString( 269328 ) ), 0));
          }
        } finally {
          oGisDb.sqlQueryClose(0);
        }

        // Registers the discovered names in the dialect list and then rebuilds the command list,
        // so the rebuilt commands are prepared after the dialect list changes.
        updateDialectList( __Global.GetString( 269372 ), FIndexColumn );
        updateDialectList( __Global.GetString( 269388 ), FGeometryColumn );
        updateDialectList( __Global.GetString( 269408 ), FGeometryColumnNative );
        prepareCommandList();

        oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 28 ), new Object[]{nameGeometryTable}), 0);
        try {
          if(oGisDb.sqlQueryEof( 0 )) {
            // lastUid becomes 0 for an empty result and keeps its previous value when the field
            // cannot be converted.
            lastUid = 0;
          } else {
            try {
              lastUid = __Global.VarToInt32(oGisDb.sqlQueryGetField(getCmd ( 108 ), 0)) ;
            } catch ( Exception ) {
              // no shapes
            }
          }
        } finally {
          oGisDb.sqlQueryClose(0);
        }

        bool foundGeometry;
        foundGeometry = false;
        // Scans the column list from command 32 for the native column name found so far and takes
        // its type name. If no column matches, a second pass takes the first listed column
        // instead; if the list is empty, the layer is reported as not existing.
        oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 32 ), new Object[]{strSchema, strName}), 0);
        while(!oGisDb.sqlQueryEof( 0 )) {
          qry_res = oGisDb.sqlQueryGetField(getCmd( 105 ), 0);
          if( __Global.VarToString(qry_res) == FGeometryColumnNative ) {
              FGeometryColumnNative = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd( 105 ), 0)) ;
              nameGeometryType = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd( 120 ), 0)) ;
              foundGeometry = true ;
              break;
          }
          oGisDb.sqlQueryMoveNext( 0 );
        }
        oGisDb.sqlQueryClose( 0 );
        if( !foundGeometry ) {
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 32 ), new Object[]{strSchema, strName}), 0);
          if( !oGisDb.sqlQueryEof( 0 ) ) {
            FGeometryColumnNative = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd( 105 ), 0));
            nameGeometryType = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd( 120 ), 0));
            foundGeometry = true ;
          }
          oGisDb.sqlQueryClose( 0 );
        }
        if( foundGeometry ) {
          // The SRID from field 118 of command 36 overrides the configured one only when it is
          // neither null nor empty.
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 36 ), new Object[]{FGeometryColumnNative, Table}), 0);
          qry_res = oGisDb.sqlQueryGetField(getCmd( 118 ), 0);
          if( !LorlaRel.RTL.__Global.VarIsNull(qry_res) && !LorlaRel.RTL.__Global.VarIsEmpty(qry_res) ) {
            FSrid = __Global.VarToString(qry_res);
          }
          oGisDb.sqlQueryClose( 0 );
        } else {
          oGisDb.sqlQueryClose( 0 );
          throw new EGIS_Exception(__Global._rsrc( ref __Global.GIS_RS_ERR_LAYERNOEXIST ) , Table, 0);
        }

        if (nameGeometryType == __Global.GetString( 269436 )) {
          FGeometryType = 0;
        } else {
          FGeometryType = 1;
        }

        DRAROVEL_Extent extent;

        extent = __Global.GisNoWorld();
        // The extent is read only for the geometry type equal to this constant; other types keep
        // the extent they already had. It starts as GisNoWorld, and any failure resets it to
        // GisNoWorld.
        if (nameGeometryType == __Global.GetString( 269456 )) {
          try {

            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 34 ), new Object[]{strSchema, strName}), 0);
            if (oGisDb.sqlQueryEof(0)) {
              oGisDb.sqlQueryClose(0);
            }
            if (!oGisDb.sqlQueryEof(0)) {
              try {
                // Fields 99 and 101 give XMin and XMax, and 100 and 102 give YMin and YMax. Null
                // values leave the GisNoWorld values, and field 119 supplies the spatial-index
                // name.
                qry_res = oGisDb.sqlQueryGetField(getCmd ( 99 ), 0);
                if (!LorlaRel.RTL.__Global.VarIsNull(qry_res) && !LorlaRel.RTL.__Global.VarIsEmpty(qry_res)) {
                    extent.XMin = __Global.VarToDouble(qry_res);
                }
                qry_res = oGisDb.sqlQueryGetField(getCmd ( 101 ), 0);
                if (!LorlaRel.RTL.__Global.VarIsNull(qry_res) && !LorlaRel.RTL.__Global.VarIsEmpty(qry_res)) {
                    extent.XMax = __Global.VarToDouble(qry_res);
                }
                qry_res = oGisDb.sqlQueryGetField(getCmd ( 100 ), 0);
                if (!LorlaRel.RTL.__Global.VarIsNull(qry_res) && !LorlaRel.RTL.__Global.VarIsEmpty(qry_res)) {
                    extent.YMin = __Global.VarToDouble(qry_res);
                }
                qry_res = oGisDb.sqlQueryGetField(getCmd ( 102 ), 0);
                if (!LorlaRel.RTL.__Global.VarIsNull(qry_res) && !LorlaRel.RTL.__Global.VarIsEmpty(qry_res)) {
                    extent.YMax = __Global.VarToDouble(qry_res);
                }
                qry_res = oGisDb.sqlQueryGetField(getCmd ( 119 ), 0);
                if (!LorlaRel.RTL.__Global.VarIsNull(qry_res) && !LorlaRel.RTL.__Global.VarIsEmpty(qry_res)) {
                    FSpatialIndexName = __Global.VarToString(qry_res);
                }
              } finally {
                oGisDb.sqlQueryClose(0);
              }
            }
            // When the index reports exactly the bounds -2147483648 to 2147483647 on both axes,
            // the extent is recomputed from the data by macroUpdateNativeExtent.
            if( checkMms( extent ) ) macroUpdateNativeExtent( ref extent ) ;
            Extent = extent;
          } catch ( Exception ) {
            Extent = __Global.GisNoWorld();
          }
        }

        // The geometry type equal to this constant always uses EPSG 4326. Any other type uses the
        // SRID, and a SRID that does not parse as an integer leaves the coordinate system
        // unchanged.
        if(nameGeometryType == __Global.GetString( 269476 )) {
          SetCSByEPSG(4326) ;
        } else if( !__Global.IsStringEmpty(FSrid) ) {
          try {
            SetCSByEPSG(LorlaRel.RTL.__Global.StrToInt(FSrid)) ;
          } catch ( Exception ) {
            // silently pass - incosistent data
          }
        }
    }

    protected internal override Object getFieldInternal(int _uid, String _field, int _cursor ){
      Object result ;

      // Moves the cursor's query to the row with this UID, reusing the current row when it already
      // matches.
      macroFetchRecord(_uid, _cursor ) ;
      if( !oGisDb.sqlQueryEof(_cursor) ) {
        // When hasText is set, the two label fields are not columns to read, so they return
        // Unassigned; their values come from the shape params that readShape copies. A missing
        // column, a read error, or no matching row also gives Unassigned.
        if( hasText && ( _field == __Global.GetString( 269498 ) || _field == __Global.GetString( 269518 ) ) ) {
          result = LorlaRel.RTL.__Global.Unassigned();
        } else {
          try {
            result = oGisDb.sqlQueryGetField(_field, _cursor) ;
          } catch ( Exception ) {
            result = LorlaRel.RTL.__Global.Unassigned();
          }
        }
      } else {
        result = LorlaRel.RTL.__Global.Unassigned();
      }

      return result ;
    }


    override internal protected void setUp()
    {
        // The R-tree is switched off before base setup runs. Connection, metadata and structure
        // must then run in this order, because each step depends on the column names and table set
        // by the one before.
        FUseRTree = false;

        base.setUp();

        macroConnect();

        macroGetMetadata();
        macroQueryStructure();
        fixGEOUID = -1;

        FFileInfo = __Global.GetString( 269550 );
    }

    override internal protected int cursorOpen()
    {
        int cursor;

        cursor = base.cursorOpen();

        // Grows cursorSql so the returned index fits. Cursor 3 on a two-entry array extends it to
        // four.
        if(cursor >= ( cursorSql != null ? cursorSql.Length : 0 ) ) {
          LorlaRel.RTL.__Global.SetLength( ref cursorSql, cursor + 1 ) ;
        }
        cursorSql[cursor].curInUse = true;
        cursorSql[cursor].currPoint = new DRAROVEL_ShapePoint( null, null, false, -1, null );
        cursorSql[cursor].currMultipoint = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null );
        cursorSql[cursor].currArc = new DRAROVEL_ShapeArc( null, null, false, -1, null );
        cursorSql[cursor].currPolygon = new DRAROVEL_ShapePolygon( null, null, false, -1, null );
        cursorSql[cursor].currComplex = new DRAROVEL_ShapeComplex( null, null, false, -1, null );

        cursorSql[cursor].disableJoinPrimary = false ;

        // Slot 0 is the driver's default slot used by the helper queries, so only higher cursors
        // open a slot on the driver.
        if( cursor > 0 ) {
          oGisDb.cursorOpen( cursor );
        }

        return cursor;
    }

    override internal protected void cursorClose(int _cursor)
    {
      int i;
      object obj;

      // Frees the five per-type shape objects. Trailing entries that are no longer in use are then
      // removed, so with length 3, closing cursor 2 while cursor 1 is open leaves length 2, while
      // closing cursor 1 alone leaves the length at 3.
      cursorSql[_cursor].curInUse = false;
      obj = cursorSql[_cursor].currPoint;
      __Global.FreeObject( ref obj );
      cursorSql[_cursor].currPoint = null;
      obj = cursorSql[_cursor].currMultipoint;
      __Global.FreeObject( ref obj );
      cursorSql[_cursor].currMultipoint = null;
      obj = cursorSql[_cursor].currArc;
      __Global.FreeObject( ref obj );
      cursorSql[_cursor].currArc = null;
      obj = cursorSql[_cursor].currPolygon;
      __Global.FreeObject( ref obj );
      cursorSql[_cursor].currPolygon = null;
      obj = cursorSql[_cursor].currComplex;
      __Global.FreeObject( ref obj );
      cursorSql[_cursor].currComplex = null;
      for( i = ( cursorSql != null ? cursorSql.Length : 0 )-1; i>= 0; i-- )
      {
        if(cursorSql[i].curInUse == false) LorlaRel.RTL.__Global.SetLength( ref cursorSql , i ) ;
        else break;
      }

      // The driver slot is closed only for cursors above 0, matching cursorOpen, and only while
      // oGisDb still exists.
      if(_cursor > 0 && oGisDb != null) {
        oGisDb.cursorClose( _cursor );
      }

      base.cursorClose(_cursor);
    }

    override internal protected void cursorFirst(int _cursor, bool _viewerCS, DRAROVEL_Extent _extent,
                                                 String _query, DRAROVEL_Shape _shape, String _de9i, bool _skipDeleted)
    {
      String qry;

        // The layer's code pages are copied to the driver before any query runs for this cursor.
        iCodePage = CodePage;
        iOutCodePage = OutCodePage;
        iJoinCodePage = JoinCodePage;
        oGisDb.iCodePage = iCodePage;
        oGisDb.iOutCodePage = iOutCodePage;

        cursorSql[_cursor].currShape = null;
        try {
          // With server-side DE-9IM and a spatial index, the base class receives no shape and no
          // pattern, so its own relate filtering is skipped and the relate test is added to the
          // SQL further down.
          if(FIsDe9iOnServerSide && FHasSpatialIndex) {
            base.cursorFirstInternal(_cursor, _viewerCS, _extent, _query, null, "", _skipDeleted);
          } else {
            base.cursorFirstInternal(_cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted);
          }

          prepareCandidates  (_cursor);

          // The user query has its macros expanded, then a token is replaced by the qualified UID
          // column. fullSearch records whether another token is present.
          qry = __Global.ExpandSQLMacros(cursorState[_cursor].curQuery, FSQLDialectList);

          qry = __Global.ReplaceSQLToken(qry, __Global.GetString( 269664 ), getCmdGEOUID( 1 ));
          cursorSql[_cursor].fullSearch = __Global.TestSQLTokens(qry, __Global.GetString( 269682 ));

          if( JoinPrimary == null) JoinPrimary = "";

          String joinPrimary;

          // While the viewer paints and JoinPrimary is empty, no join clause is added. When the
          // join is disabled, empty, equal to a constant, or equal to either UID form, the clause
          // is built on the qualified UID; otherwise it is built on JoinPrimary.
          if ( Viewer != null && Viewer.InPaint && __Global.IsStringEmpty( JoinPrimary ) ) {
            joinPrimary = "";
          } else if ( ( !cursorSql[_cursor].disableJoinPrimary ? __Global.IsStringEmpty(JoinPrimary)
                                                              : true
                    ) ||
            LorlaRel.RTL.__Global.CompareText(JoinPrimary, __Global.GetString( 269842 )) == 0 ||
            LorlaRel.RTL.__Global.CompareText(JoinPrimary, getCmdGEOUID( 0 )     ) == 0 ||
            LorlaRel.RTL.__Global.CompareText(JoinPrimary, getCmdGEOUID( 1 )     ) == 0 ) {

            joinPrimary =
                      LorlaRel.RTL.__Global.Format(__Global.GetString( 269860 ),
                      new Object[]{getCmdGEOUID( 1 )})
                      ;
          } else {
            joinPrimary =
                      LorlaRel.RTL.__Global.Format(__Global.GetString( 269886 ),
                      new Object[]{JoinPrimary})
                      ;
          }

          DRAROVEL_Extent limitedExtent;

          String shapeStr;
          String de9Str;
          String de9WhereStr;
          // Builds the server-side relate filter only when a shape and a pattern are both given.
          // The shape becomes a geometry literal from the type name, the hex string
          // GisExportWKB2Hex produces, and the SRID. The pattern is extended by one constant
          // string for each position between its end and position 9.
          if( FIsDe9iOnServerSide && FHasSpatialIndex && _shape != null
              && !__Global.IsStringEmpty ( _de9i )) {
               shapeStr = LorlaRel.RTL.__Global.Format(__Global.GetString( 269912 ),
                                   new Object[]{nameGeometryType, __Global.GisExportWKB2Hex(_shape), FSrid});
               de9Str = _de9i ;
               for(int i = __Global.StringFirst(); i <= 9 - __Global.StringLast(_de9i); i++) de9Str += __Global.GetString( 269968 );
               de9WhereStr = LorlaRel.RTL.__Global.Format(__Global.GetString( 269974 ),
                                   new Object[]{FGeometryColumn, shapeStr, de9Str});
          } else {
              shapeStr = "";
              de9Str = "";
              de9WhereStr = "";
          }

          bool smallArea;
          // A query counts as small when its extent is under a quarter of the layer's extent area.
          // For a 100 by 100 layer (area 10000), a 40 by 40 view (1600) is below 2500 and
          // qualifies, while a 60 by 60 view (3600) does not. Whole-world and no-world extents
          // never count as small.
          if( !(__Global.GisIsWholeWorld(cursorState[_cursor].curRawExtent)
                || __Global.GisIsNoWorld(cursorState[_cursor].curRawExtent))
              ) {
            smallArea = __Global.GisExtentArea(cursorState[_cursor].curExtent ) <
                        __Global.GisExtentArea(Extent)/4 ;
          } else {
            smallArea = false;
          }

          // Without a spatial index, for a whole-world extent, or for a large area, one of the
          // full-table templates 54 to 61 is used. The choice depends on whether a view is set, a
          // user query applies, and a relate filter exists.
          if ((__Global.GisIsWholeWorld(cursorState[_cursor].curRawExtent) || !FHasSpatialIndex)
              || !smallArea ){
            if( __Global.IsStringEmpty(qry) || cursorSql[_cursor].fullSearch ) {
              if (__Global.IsStringEmpty(ViewFeatures)) {
                if (!__Global.IsStringEmpty(de9WhereStr)) {
                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 54 ), new Object[]{Table, de9WhereStr, joinPrimary}), _cursor);
                } else {
                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 56 ), new Object[]{Table, joinPrimary}), _cursor);
                }
              } else {
                if (!__Global.IsStringEmpty(de9WhereStr)) {
                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 55 ), new Object[]{Table, ViewFeatures, de9WhereStr, getCmdGEOUID(0), getCmdGEOUID(0), joinPrimary}), _cursor);
                } else {
                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 57 ), new Object[]{Table, ViewFeatures, getCmdGEOUID( 0 ), getCmdGEOUID( 0 ), joinPrimary}), _cursor);
                }
              }
            } else {
              if (__Global.IsStringEmpty(ViewFeatures)) {
                if (!__Global.IsStringEmpty(de9WhereStr)) {
                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 58 ), new Object[]{Table, qry, de9WhereStr, joinPrimary}), _cursor);
                } else {
                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 60 ), new Object[]{Table, qry, joinPrimary}), _cursor);
                }
              } else {
                if (!__Global.IsStringEmpty(de9WhereStr)) {
                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 59 ), new Object[]{Table, ViewFeatures, qry, de9WhereStr, getCmdGEOUID( 0 ), getCmdGEOUID( 0 ), joinPrimary}), _cursor);
                } else {
                  oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 61 ), new Object[]{Table, ViewFeatures, qry, getCmdGEOUID( 0 ), getCmdGEOUID( 0 ), joinPrimary}), _cursor);
                }
              }
            }

          } else {
            // The extent is clamped to ±1e37 before it is written into SQL. The corners are passed
            // as a closed ring: XMin,YMin then XMax,YMin, XMax,YMax, XMin,YMax and back to
            // XMin,YMin.
            limitedExtent = __Global.GisCommonExtent(
                                        cursorState[_cursor].curExtent,
                                        __Global.GisExtent(-1e+37, -1e+37, 1e+37, 1e+37));

            String indexName;
            if (FForceSpatialIndex && !__Global.IsStringEmpty(FSpatialIndexName)) {
                indexName = LorlaRel.RTL.__Global.Format(__Global.GetString( 270026 ),
                                     new Object[]{FSpatialIndexName}) ;
            } else {
                indexName = "";
            }

            if( __Global.IsStringEmpty(qry) || cursorSql[_cursor].fullSearch ) {
              if (__Global.IsStringEmpty(ViewFeatures)) {
                  if (!__Global.IsStringEmpty(de9WhereStr)) {
                      oGisDb.sqlQueryOpen(
                             LorlaRel.RTL.__Global.Format(getCmd ( 46 ),
                             new Object[]{Table, indexName, de9WhereStr, FGeometryColumn, nameGeometryType,
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                            FSrid, joinPrimary}), _cursor);
                  } else {
                      oGisDb.sqlQueryOpen(
                             LorlaRel.RTL.__Global.Format(getCmd ( 48 ),
                             new Object[]{Table, indexName, FGeometryColumn, nameGeometryType,
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                            FSrid, joinPrimary}), _cursor);
                  }
              } else {
                  if (!__Global.IsStringEmpty(de9WhereStr)) {
                      oGisDb.sqlQueryOpen(
                             LorlaRel.RTL.__Global.Format(getCmd ( 47 ),
                             new Object[]{Table, ViewFeatures, indexName, de9WhereStr, FGeometryColumn,
                                    nameGeometryType,
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                            FSrid, getCmdGEOUID( 0 ), getCmdGEOUID( 0 ), joinPrimary}), _cursor);
                  } else {
                      oGisDb.sqlQueryOpen(
                             LorlaRel.RTL.__Global.Format(getCmd ( 49 ),
                             new Object[]{Table, ViewFeatures, indexName, FGeometryColumn, nameGeometryType,
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                            FSrid, getCmdGEOUID( 0 ), getCmdGEOUID( 0 ), joinPrimary}), _cursor);
                  }
              }
            } else {
              if (__Global.IsStringEmpty(ViewFeatures)) {
                  if (!__Global.IsStringEmpty(de9WhereStr)) {
                      oGisDb.sqlQueryOpen(
                               LorlaRel.RTL.__Global.Format(getCmd ( 50 ),
                               new Object[]{Table, indexName, qry, de9WhereStr, FGeometryColumn, nameGeometryType,
                                      __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                                      __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMin),
                                      __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMax),
                                      __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMax),
                                      __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                              FSrid, joinPrimary}), _cursor);
                  } else {
                      oGisDb.sqlQueryOpen(
                               LorlaRel.RTL.__Global.Format(getCmd ( 52 ),
                               new Object[]{Table, indexName, qry, FGeometryColumn, nameGeometryType,
                                      __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                                      __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMin),
                                      __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMax),
                                      __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMax),
                                      __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                              FSrid, joinPrimary}), _cursor);
                  }
              } else {
                  if (!__Global.IsStringEmpty(de9WhereStr)) {
                      oGisDb.sqlQueryOpen(
                             LorlaRel.RTL.__Global.Format(getCmd ( 51 ),
                             new Object[]{Table, ViewFeatures, indexName, qry, de9WhereStr, FGeometryColumn, nameGeometryType,
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                            FSrid, getCmdGEOUID( 0 ), getCmdGEOUID( 0 ), joinPrimary}), _cursor);
                  } else {
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 53 ),
                             new Object[]{Table, ViewFeatures, indexName, qry, FGeometryColumn, nameGeometryType,
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMin),
                                    __Global.DotFloatToStr(limitedExtent.XMax), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMax),
                                    __Global.DotFloatToStr(limitedExtent.XMin), __Global.DotFloatToStr(limitedExtent.YMin),
                            FSrid, getCmdGEOUID( 0 ), getCmdGEOUID( 0 ), joinPrimary}), _cursor);
                  }
              }
            }
          }

          // Marks the query as positioned on its first row; cursorNext then reads the first
          // accepted shape. Any failure while building or opening the query instead marks the
          // cursor as at its end.
          cursorSql[_cursor].isEof = false;
          cursorSql[_cursor].isFirst = true;

          cursorNext(_cursor);

        } catch ( Exception ) {
          cursorSql[_cursor].isEof = true;
        }
    }

    override internal protected void cursorNext(int _cursor)
    {
      try {
        // Keeps reading rows until a shape passes every filter or the data runs out. A true return
        // from HourglassShake stops with no current shape without marking the cursor as ended.
        while(!cursorEof(_cursor)) {
          if( HourglassShake() ) {
            cursorSql[_cursor].currShape = null;
            break ;
          }

          cursorSql[_cursor].currShape = null;
          // The first call after cursorFirst reads the row the query already sits on; later calls
          // move to the next row first.
          if(!oGisDb.sqlQueryEof(_cursor) && !cursorSql[_cursor].isFirst)
            oGisDb.sqlQueryMoveNext(_cursor);
          cursorSql[_cursor].isFirst = false;
          if( !oGisDb.sqlQueryEof(_cursor) ) {
            readShape( _cursor ) ;
          }
          // When SQL gives no shape, the base candidate list is consulted. Only when both are
          // exhausted is the cursor ended; if only this row produced nothing, the loop moves on.
          if( cursorSql[_cursor].currShape == null ) {
            cursorSql[_cursor].currShape = nextCandidate(_cursor);
            if( cursorSql[_cursor].currShape == null ) {
              if( oGisDb.sqlQueryEof(_cursor) ) {
                cursorSql[_cursor].isEof = true ;
                break ;
              } else {
                continue ;
              }
            }
          }

          // The returned shape is removed from the candidate list so it is not returned again from
          // there.
          removeCandidate( _cursor, cursorSql[_cursor].currShape ) ;

          if ( cursorState[_cursor].curSkipDeleted && cursorSql[_cursor].currShape.IsDeleted ) {
            continue ;
          }

          // Shapes are checked again in code with isInScope when they are editable, the search is
          // full, a relation shape is set, or the viewer is painting a shape with a non-zero
          // SmartSize. Shapes from a Jet driver without a query are also checked. A shape out of
          // scope is skipped.
          if( ( (     cursorSql[_cursor].currShape.IsEditable || cursorSql[_cursor].fullSearch
                  ||  cursorState[_cursor].curRelShape != null
                  || ( Viewer != null && Viewer.InPaint && cursorSql[_cursor].currShape.SmartSize != 0 ) )
                && !isInScope( cursorSql[_cursor].currShape, _cursor ) )
              || (
                oGisDb.IsMsJet &&
                __Global.IsStringEmpty(cursorState[_cursor].curQuery) &&
                !isInScope( cursorSql[_cursor].currShape, _cursor ) ) ) {
            continue;
          }
          break;
        }

      } catch ( Exception ) {
        cursorSql[_cursor].isEof = true;
      }
    }

    override internal protected bool cursorEof(int _cursor)
    {
      bool res ;

      res = cursorSql[_cursor].isEof ;

      return res ;
    }

    override internal protected DRAROVEL_Shape cursorShape(int _cursor)
    {
      DRAROVEL_Shape res ;

      if( cursorSql[_cursor].currShape != null ) {
          res = cursorSql[_cursor].currShape ;
      } else {
          // Without a current SQL shape, the base class's current shape is returned.
          res = base.cursorShape(_cursor) ;
      }

      return res;
    }

    override protected void doDestroy()
    {
        base.doDestroy();
    }

    #endregion
    #region overriden methods
    /// <inheritdoc/>
    override public void Build(String _path,
                                DRAROVEL_Extent _extent,
                                DRAROVEL_ShapeType _type,
                                DRAROVEL_DimensionType _dim
      ) {
          // Read-only layers stop after the base build. With a path, a new instance of the same
          // runtime type is given this layer's parameters, SQL-execute hook and coordinate system,
          // and creates the table on that connection. It is always disconnected and freed, and
          // master-create and drop errors are ignored.
          base.Build(_path, _extent, _type, _dim) ;
          if( IsReadOnly) return;

          if( !__Global.IsStringEmpty(_path ) ) {
              DRAROVEL_LayerSqlGmMsSpatialAbstract newly = System.Activator.CreateInstance(this.GetType()) as DRAROVEL_LayerSqlGmMsSpatialAbstract;
              newly.FSQLParameters.Assign(FSQLParameters);
              try {
                newly.Path = _path;
                newly.oGisDb.OnSQLExecute = oGisDb.OnSQLExecute;
                newly.CS = CS;
                newly.macroConnect();
                try {
                  try {
                    newly.macroMasterCreate();
                  } catch ( Exception ) {}
                  try {
                    newly.macroTableDrop();
                  } catch ( Exception ) {}
                  newly.macroTableCreate(_extent, _type);
                } finally {
                  newly.macroDisconnect();
                }
              } finally {
                object objNewly = newly ;
                __Global.FreeObject( ref objNewly );
              }
          } else {
              // Without a path, this layer's own connection creates the master objects, with
              // errors ignored, and the table, and then disconnects.
              macroConnect();
              try {
                try {
                  macroMasterCreate();
                } catch ( Exception ) {}
                macroTableCreate(_extent, _type);
              } finally {
                macroDisconnect();
              }
          }
      }

    /// <inheritdoc/>
    override public void ImportLayer(DRAROVEL_LayerVector _layer,
                                     DRAROVEL_Extent _extent,
                                     DRAROVEL_ShapeType _type,
                                     String _scope,
                                     bool _truncated
      ) {
      // Replaces this layer's table with the contents of _layer. The old table is dropped (errors
      // ignored), rebuilt with an empty extent, given _layer's structure, and filled inside one
      // update transaction and batch. The layer is then reopened. Read-only layers or a null
      // source return at once.
      if( IsReadOnly) return;

      if( _layer == null ) return;

      int nMaxFieldLen;
      DRAROVEL_Shape shp, shpRecalc;
      DRAROVEL_ShapeType sct ;
      bool sLE ;
      uint i;
      int recCount;
      bool aborted = false;

      i = 0;
      recCount = _layer.GetLastUid() ;

      FSQLParameters.Text = Path ;

      // calculate extent
      Extent = _layer.Extent ;

      sct = _type ;
      sLE = true ;
      if( _layer.Viewer != null ) {
        _layer.Viewer.BusyPrepare( _layer,
                                   LorlaRel.RTL.__Global.Format(__Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ), new Object[]{Name})
        );
      }
      if ( AssignedEventBusy() ) FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, aborted));
      try {
        try {
          macroConnect();
          macroTableDrop();
          macroDisconnect();
        } catch ( Exception ) {
          //nothing to do here
        }
        Build( Path, __Global.GisExtent(0,0,0,0), _type, _layer.DefaultDimension ) ;
        macroConnect();
        Fields.Clear();
        ImportStructure(_layer);

        // The command text 98 gives the maximum field-name length, with 16 used when it does not
        // parse; names are then prepared and the table altered before any shape is written.
        try {
          nMaxFieldLen = LorlaRel.RTL.__Global.StrToInt(getCmd ( 98 ));
        } catch ( Exception ) {
          nMaxFieldLen = 16;
        }

        PrepareExportFieldNames(nMaxFieldLen);
        macroTableAlter(this);
        ExportStructureToFLD() ;

        macroUpdateStart();
        macroBeginBatchMode();
        try {
          foreach ( DRAROVEL_Shape shpIn in _layer.Loop(_extent, _scope) ) {
            shp = shpIn ;
            shpRecalc = shp.PrepareExportShape(CS, _extent, _truncated, true);
            if( shpRecalc != null ) {
              try {
                // A shape is accepted when its type equals the first accepted shape's type or
                // _type is Unknown. With _type Polygon only polygons are written; with _type
                // Unknown every type is written, and sct records the first type only for
                // macroMasterUpdate.
                if( !shpRecalc.IsDeleted && ( shpRecalc.ShapeType == sct ||
                    _type == DRAROVEL_ShapeType.gisShapeTypeUnknown ) ) {
                  if( sLE ) {
                    Extent = shpRecalc.Extent;
                    sct = shpRecalc.ShapeType;
                    sLE = false;
                  } else {
                    Extent = __Global.GisMaxExtent( Extent, shpRecalc.Extent);
                  }
                  macroShapeUpdate( shpRecalc, true ) ;
                }
              } finally {
                // PrepareExportShape may return a new shape; only such a copy is freed here, never
                // the source layer's own shape.
                if ( shp != shpRecalc ) {
                  object objShp = shpRecalc ;
                  __Global.FreeObject( ref objShp );
                }
              }
            }

            // Progress is reported when i % 100 equals 1, at shapes 1, 101, 201 and so on. Either
            // the viewer or the busy event can abort, which ends the loop with the shapes written
            // so far kept.
            if( i % 100 == 1 ) {
              if( _layer.Viewer != null ){
                _layer.Viewer.BusyShake( _layer, shp.Uid, recCount, ref aborted);
                if( aborted ) break ;
              }

              if ( AssignedEventBusy() ) {
                DRAROVEL_BusyEventArgs args = new DRAROVEL_BusyEventArgs(shp.Uid, recCount, aborted);
                try {
                  FireEventBusy(_layer, args);
                } finally {
                  aborted = args.Abort;
                  object objArgs = args ;
                  __Global.FreeObject( ref objArgs );
                }
                if( aborted ) break ;
              }
            }
            ++i;
          }
        } finally {
          // This runs even after an abort or error: master update, transaction commit, end of
          // batch, spatial index creation, then command 75 on the table with errors ignored.
          macroMasterUpdate( Extent, sct, "", DefaultDimension ) ;
          macroUpdateEnd();
          macroEndBatchMode();
          macroCreateSpatialIndex();
          FIsModified = false;
          try {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 75 ), new Object[]{Table}));
          } catch ( Exception ) {}
        }
      } finally {
        // The layer is disconnected and reopened so its items and fields reflect the new table.
        // Reopen errors are swallowed, and the busy display is released in every case.
        try {
          macroDisconnect();
          Items.Clear() ;
          Fields.Clear();
          FIsModified = false;
          FIsOpened = false;
          Open();
        } catch ( Exception ) {}
        if( _layer.Viewer != null ) {
          _layer.Viewer.BusyRelease( _layer );
        }
        if ( AssignedEventBusy() ) FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, aborted));
      }
    }

    /// <inheritdoc/>
    override public void MergeLayer(DRAROVEL_LayerVector _layer,
                                    DRAROVEL_Extent _extent,
                                    DRAROVEL_ShapeType _type,
                                    String _scope,
                                    bool _truncated,
                                    bool _restrict
      ) {
      // Appends _layer's shapes to the existing table after merging structures, without dropping
      // or rebuilding it. It stays connected afterwards and creates no spatial index. Read-only
      // layers or a null source return at once.
      if( IsReadOnly) return;

      if( _layer == null ) return;

      int nMaxFieldLen;
      DRAROVEL_Shape shp, shpRecalc;
      DRAROVEL_ShapeType sct ;
      bool sLE ;
      uint i;
      int recCount;
      bool aborted = false;

      FSQLParameters.Text = Path ;

      macroConnect();
      recCount = _layer.GetLastUid() ;

      Extent = Extent ; // old extent
      // The current extent is kept and grown by each merged shape. Only a whole-world extent is
      // replaced outright by the first merged shape.
      if( __Global.GisIsWholeWorld( Extent ) ) sLE = true; else sLE = false;

      i = 0;
      sct = _type ;
      if( _layer.Viewer != null ) {
        _layer.Viewer.BusyPrepare( _layer,
                                   LorlaRel.RTL.__Global.Format(__Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ), new Object[]{Name})
        );
      }
      if ( AssignedEventBusy() ) FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, aborted));
      try {
        try {
          nMaxFieldLen = LorlaRel.RTL.__Global.StrToInt(getCmd ( 98 ));
        } catch ( Exception ) {
          nMaxFieldLen = 16;
        }

        PrepareExportFieldNames(nMaxFieldLen);
        _layer.PrepareExportFieldNames(nMaxFieldLen, !Object.ReferenceEquals(this, _layer));

        MergeStructure( _layer, _restrict, true ) ;

        macroUpdateStart();

        try {
          foreach ( DRAROVEL_Shape shpIn in _layer.Loop(_extent, _scope) ) {
            shp = shpIn ;
            shpRecalc = shp.PrepareExportShape(CS, _extent, _truncated, true);
            if( shpRecalc != null ) {
              try {
                // sct never changes here, so with a specific _type only shapes of that type are
                // written, and with Unknown all are.
                if( !shpRecalc.IsDeleted &&
                    ( shpRecalc.ShapeType == sct ||
                      sct == DRAROVEL_ShapeType.gisShapeTypeUnknown
                    ) ) {
                  if( sLE ) {
                    Extent = shpRecalc.Extent;
                    sLE = false;
                  } else {
                    Extent = __Global.GisMaxExtent( Extent, shpRecalc.Extent );
                  }
                  macroShapeUpdate( shpRecalc, true ) ;
                }
              } finally {
                if ( shp != shpRecalc ) {
                  object objShp = shpRecalc ;
                  __Global.FreeObject( ref objShp );
                }
              }
            }

            if( i % 100 == 1 ) {
              if( _layer.Viewer != null ){
                _layer.Viewer.BusyShake( _layer, shp.Uid, recCount, ref aborted);
                if( aborted ) break ;
              }

              if ( AssignedEventBusy() ) {
                DRAROVEL_BusyEventArgs args = new DRAROVEL_BusyEventArgs(shp.Uid, recCount, aborted);
                try {
                  FireEventBusy(_layer, args);
                } finally {
                  aborted = args.Abort;
                  object objArgs = args ;
                  __Global.FreeObject( ref objArgs );
                }
                if( aborted ) break ;
              }
            }
            ++i;
          }
        } finally {
          macroMasterUpdate( Extent, sct, Table, DefaultDimension ) ;

          macroUpdateEnd();
          try {
            // Command 75 on the table runs after the commit, and its errors are ignored.
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 75 ), new Object[]{Table}));
          } catch ( Exception ) {}
          FIsModified = false;
        }
      } finally {
        if( _layer.Viewer != null ) {
          _layer.Viewer.BusyRelease( _layer );
        }
        if ( AssignedEventBusy() ) FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, aborted));
      }
    }

    /// <summary>
    ///   Re-reads the layer structure.
    /// </summary>
    public void ReStructure () {
      macroQueryStructure() ;
    }

    /// <inheritdoc/>
    override public DRAROVEL_Strings GetAvailableLayers() {
      String name ;
      int type ;
      DRAROVEL_ShapeType shape;
      DRAROVEL_Strings lst = new DRAROVEL_StringList();

      // Lists layers from command 23, where column 0 is the name and column 1 a type code. Codes
      // map to shapes as in macroGetMetadata, with 10 joining 5 for points and any unknown code
      // treated as a point. The shape is then stored as 1 to 4, so code 3 gives multipoint and 2.
      // Any error leaves whatever was collected so far, possibly nothing.
      try {
        macroConnect();
        try {
          try {
            oGisDb.sqlQueryOpen(getCmd ( 23 ), 0);
            while(!oGisDb.sqlQueryEof(0)) {
              name = __Global.VarToString(oGisDb.sqlQueryGetFieldById(0, 0));
              type = __Global.VarToInt32(oGisDb.sqlQueryGetFieldById(1, 0));
              switch( type ) {
                case 5  :
                case 10 : shape = DRAROVEL_ShapeType.gisShapeTypePoint;
                break;
                case 3  : shape = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
                break;
                case 1  : shape = DRAROVEL_ShapeType.gisShapeTypeArc;
                break;
                case 2  : shape = DRAROVEL_ShapeType.gisShapeTypePolygon;
                break;
                default : shape = DRAROVEL_ShapeType.gisShapeTypePoint;
                break;
              }
              switch (shape) {
                  case DRAROVEL_ShapeType.gisShapeTypePoint:
                      type = 1;
                      break;
                  case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                      type = 2;
                      break;
                  case DRAROVEL_ShapeType.gisShapeTypeArc:
                      type = 3;
                      break;
                  case DRAROVEL_ShapeType.gisShapeTypePolygon:
                      type = 4;
                      break;
                  case DRAROVEL_ShapeType.gisShapeTypeComplex:
                      type = 5;
                      break;
                  default:
                      type = 0;
                      break;
              }
              lst.AddObject(name, type);
              oGisDb.sqlQueryMoveNext(0);
            }
          } catch ( Exception ) {
          }
        } finally {
          oGisDb.sqlQueryClose(0);
          macroDisconnect();
        }
      } catch ( Exception ) {}
      return  lst;

    }

    /// <inheritdoc/>
    override public DRAROVEL_Shape GetShape(int _uid, int _cursor)
    {
      // Looks in stages: the base class, then the cursor's current shape, then by reading forward
      // on the same cursor, and finally by reopening the cursor with command 96 for UIDs from _uid
      // to _uid + 500. A request for 1200 queries 1200 to 1700. If nothing matches, null is
      // returned.
      DRAROVEL_Shape tmp = base.GetShape(_uid, _cursor);
      if (tmp != null) return tmp;

      if( cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid ) {
         tmp = cursorShape(_cursor);
         return tmp ;
      }

      while (!cursorEof(_cursor))
      {
        cursorNext(_cursor);
        if( cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid ) {
           tmp = cursorShape(_cursor);
           return tmp ;
        }
      }

      // The join is disabled only for this lookup, and the finally block restores it even when
      // cursorFirst throws.
      cursorSql[_cursor].disableJoinPrimary = true ;
      try {
        cursorFirst(_cursor, false, __Global.GisWholeWorld(), LorlaRel.RTL.__Global.Format(getCmd ( 96 ), new Object[]{getCmdGEOUID( 0 ), _uid, getCmdGEOUID( 0 ), _uid + 500}), null, "", true);
      } finally {
        cursorSql[_cursor].disableJoinPrimary = false ;
      }

      if( cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid ) {
         tmp = cursorShape(_cursor);
         return tmp ;
      }

      return tmp;
    }

    /// <inheritdoc/>
    override public int GetLastUid()
    {
      int tmp;
      // Returns the larger of the database's last UID and the base class's, so shapes still
      // pending in memory are also counted.
      int res = macroUidLast();
      tmp = base.GetLastUid();
      if( res > tmp ) tmp = res ;
      return tmp;
    }

    /// <inheritdoc/>
    override public int GetNewUid()
    {
      int res ;

      // Each call inserts a placeholder row through macroUidReserve, so every UID it returns is
      // already occupied in the table.
      res = macroUidReserve() ;

      return res;
    }

    /// <inheritdoc/>
    override public void SaveData()
    {
      // Writes modified items inside one update transaction: deleted shapes are removed by UID and
      // the rest go through macroShapeUpdate. Afterwards the extent is recorded, the spatial index
      // ensured and the structure re-read. Read-only layers return at once.
      int i ;
      DRAROVEL_Shape shp;
      bool canUpdate ;
      uint updateCount;
      int recordCount;
      bool aborted = false;

      if( IsReadOnly ) return;

      iCodePage = CodePage;
      iOutCodePage = OutCodePage;
      iJoinCodePage = JoinCodePage;

      base.SaveData();
      updateCount = 0;
      recordCount = Items.Count;
      if( Viewer != null ) {
        Viewer.BusyPrepare( this, LorlaRel.RTL.__Global.Format(__Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ), new Object[]{Name}) );
      }
      try {
        macroConnect();

        macroTableAlter(this);

        canUpdate = true;
        ExportStructureToFLD();

        bool dataSaved = false ;
        macroUpdateStart();
        try {
          for(i = 0 ; i <= Items.Count-1 ; i++)
          {
            shp = Items[i] as DRAROVEL_Shape;
            // Only modified items are written; a deleted one is removed and does not count toward
            // the extent.
            if (!shp.IsModified) continue;

            if(shp.IsDeleted) {
              macroShapeDelete( shp.Uid ) ;
              continue ;
            }

            if(canUpdate)
            {
              // The first written shape replaces a no-world or whole-world extent; every written
              // shape then grows it.
              if( __Global.GisIsNoWorld(Extent) || __Global.GisIsWholeWorld(Extent) ) {
                Extent = shp.Extent ;
              }
              canUpdate = false ;
            }
            Extent = __Global.GisMaxExtent( Extent, shp.Extent ) ;

            macroShapeUpdate(shp, false) ;

            updateCount++;
            // Progress is reported after updates 1, 101, 201 and so on, and an abort ends the loop
            // with the shapes written so far kept.
            if( (updateCount % 100 == 1) && (Viewer != null) ) {
              Viewer.BusyShake( this, i + 1, recordCount, ref aborted );
              if( aborted ) break ;
            }
          }
          dataSaved = true ;
        } finally {
          macroUpdateEnd();

          // dataSaved is set only when the loop ends without an exception, so failed saves keep
          // Items for another attempt. An aborted loop still counts as saved. macroMasterUpdate
          // runs only when at least one shape was written.
          if ( dataSaved ) {
            if( !canUpdate ) {
              macroMasterUpdate( Extent, DefaultShapeType, Table, DefaultDimension ) ;
            }
            Items.Clear() ;
          }
          macroCreateSpatialIndex();
          macroQueryStructure();
          FIsModified = false ;
          // Clears cursor 0's shape so no shape read before the save is reused.
          cursorSql[0].currShape = null;
        }

      } finally {
        if( Viewer != null ) {
          Viewer.BusyRelease( this );
        }
      }
    }

    /// <inheritdoc/>
    public override void Dormant() {
      // After the base call, the shared query slot and both table slots are released.
      base.Dormant();
      oGisDb.sqlQueryClose( 0 );
      oGisDb.sqlTableClose( 0 );
      oGisDb.sqlTableClose( 1 );
    }

    /// <inheritdoc/>
    override public DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
                                                          )
    {
        return DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass.fInstance;
    }

    /// <summary>
    /// Matches the bounds -2147483648 to 2147483647 on both axes exactly; macroGetMetadata then
    /// recomputes the extent from the data.
    /// </summary>
    private bool checkMms( DRAROVEL_Extent _ext ) {
      return ( ( _ext.XMin == -2147483648.0 ) &&
                      ( _ext.YMin == -2147483648.0 ) &&
                      ( _ext.XMax == 2147483647.0 ) &&
                      ( _ext.YMax == 2147483647.0 )
                    );
    }

    private void macroUpdateNativeExtent( ref DRAROVEL_Extent _ext ) {
      // Reads four bounds with command 35 (columns XMin, YMin, XMax, YMax). A conversion failure
      // fills in fixed values, and an empty result leaves the extent unchanged. The slot is closed
      // in every case except when the query itself fails.
      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd ( 35 ), new Object[]{FGeometryColumnNative, FGeometryColumnNative, FGeometryColumnNative, FGeometryColumnNative, Table}), 0);
      if( !oGisDb.sqlQueryEof( 0 ) ) {
        try {
          _ext.XMin = __Global.VarToDouble(oGisDb.sqlQueryGetFieldById(0, 0));
          _ext.XMax = __Global.VarToDouble(oGisDb.sqlQueryGetFieldById(2, 0));
          _ext.YMin = __Global.VarToDouble(oGisDb.sqlQueryGetFieldById(1, 0));
          _ext.YMax = __Global.VarToDouble(oGisDb.sqlQueryGetFieldById(3, 0));
        } catch ( Exception ) {
          _ext.XMin = -2147483648.0;
          _ext.XMax = -2147483648.0;
          _ext.YMin = 2147483647.0;
          _ext.YMax = 2147483647.0;
        }
      }
      oGisDb.sqlQueryClose(0);
    }

    private void macroDropIndex( String name ) {
      // Runs commands 70, 69 and 71 for the table and column in that order. Errors are not caught
      // here.
      oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 70 ), new Object[]{strName, name}));
      oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 69 ), new Object[]{strName, name}));
      oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 71 ), new Object[]{strName, name}));
    }

    private void macroAlterAlterString( String _name, DRAROVEL_FieldType _type ) {
        // Command 79 runs for every field type. Commands 78 and 82 add type-specific numbers: 10
        // for strings, 8 for dates, 1 for booleans, 4 for numbers, and 7 with 6 decimals for
        // floats. Other types get command 79 only.
        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd( 79 ), new Object[]{strName, _name}));
        switch ( _type ) {
          case DRAROVEL_FieldType.gisFieldTypeString:
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 78 ), new Object[]{0, "", 10, 1, 0,
                          strName, _name}));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 82 ), new Object[]{strName, _name, 10,
                          __Global.GetString( 270060 ), __Global.GetString( 270072 ), __Global.GetString( 270084 ), __Global.GetString( 270096 ), __Global.GetString( 270108 )
                          }));
            break;
          case DRAROVEL_FieldType.gisFieldTypeDate:
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 78 ), new Object[]{0, __Global.GetString( 270120 ), 8, 1, 0, strName, _name}));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 82 ), new Object[]{strName, _name, 8, __Global.GetString( 270132 ), __Global.GetString( 270144 ), __Global.GetString( 270156 ), __Global.GetString( 270168 ), __Global.GetString( 270180 )}));
            break;
          case DRAROVEL_FieldType.gisFieldTypeBoolean:
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 78 ), new Object[]{0, "", 1, 1, 0, strName, _name}));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 82 ), new Object[]{strName, _name, 1, __Global.GetString( 270192 ), __Global.GetString( 270204 ), __Global.GetString( 270216 ), __Global.GetString( 270228 ), __Global.GetString( 270240 )}));
            break;
          case DRAROVEL_FieldType.gisFieldTypeNumber:
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 78 ), new Object[]{0, __Global.GetString( 270252 ), 4, 1, 0,
                          strName, _name}));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 82 ), new Object[]{strName, _name, 4,
                          __Global.GetString( 270284 ), __Global.GetString( 270296 ), __Global.GetString( 270308 ), __Global.GetString( 270320 ), __Global.GetString( 270332 )}));
            break;
          case DRAROVEL_FieldType.gisFieldTypeFloat:
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 78 ), new Object[]{0, __Global.GetString( 270344 ), 7, 1, 6,
                          strName, _name}));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd ( 82 ), new Object[]{strName, _name, 7,
                          __Global.GetString( 270376 ), __Global.GetString( 270388 ), __Global.GetString( 270400 ), __Global.GetString( 270412 ), __Global.GetString( 270424 )}));
            break;
          default:
            break;
        }
    }

    #endregion

    /// <summary>
    ///   Meta class of the layer.
    /// </summary>
    public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
    {
      internal static readonly DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass fInstance;

      static MetaClass()
      {
        // One shared instance is created when the class is first used; Instance and GetMetaClass
        // both return it.
        fInstance = new DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass();
      }

      /// <summary>
      ///   Constructor.
      /// </summary>
      public MetaClass()
      {
      }

      /// <summary>
      ///   Shared instance.
      /// </summary>
      public static DRAROVEL_LayerSqlGmMsSpatialAbstract.MetaClass Instance
      {
        get {
          return fInstance;
        }
      }

      /// <inheritdoc/>
      public override System.Type ActualType
      {
        get {
          return typeof(DRAROVEL_LayerSqlGmMsSpatialAbstract);
        }
      }

      /// <inheritdoc/>
      public override object @new()
      {
        // The layer class is abstract, so its meta class cannot create an instance and throws
        // instead.
        throw new Exception( __Global.GetString( 270436 ) );
      }
    }
  }
}
