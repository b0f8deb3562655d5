/*
 * Implements an abstract SQL vector layer whose shapes live in a geometry table and a features
 * table joined on one key column, both registered in a master row that also records storage kind,
 * shape type, dimension and points per row. Geometry is kept as WKB, as WKT or as rows of
 * coordinate slots, as parseConfigLayerName decides. setUp reads the master row and the fields.
 * cursorFirst then picks a joined query template from prepareCommandList, and cursorNext builds
 * shapes through readShape and sqlQueryGetGeometry into per-cursor objects in cursorSql. Writes
 * pass through macroUpdateStart, macroShapeUpdate, macroMasterUpdate and macroUpdateEnd, and new
 * uids are the stored maximum plus one.
 */
namespace LorlaRel.NDK {
  using System;
  using System.Collections.Generic;           //list
  using System.Text;
  using RtlGlobal = LorlaRel.RTL.__Global ;


  /// <summary>
  ///   OGIS SQL layer.
  /// </summary>
  public abstract class DRAROVEL_LayerSqlOgisAbstract : DRAROVEL_LayerVectorSqlAbstract
  {
    /// <summary>
    ///   State of a single cursor.
    /// </summary>
    public struct T_cursorSql_LayerSqlOgis {
      /// <summary>
      ///   Is cursor in use.
      /// </summary>
      public bool curInUse ;
      /// <summary>
      ///   Is first record to be read.
      /// </summary>
      public bool isFirst ;
      /// <summary>
      ///   Is end of data.
      /// </summary>
      public bool isEof ;
      /// <summary>
      ///   Disable ordering by JoinPrimary.
      /// </summary>
      public bool disableJoinPrimary ;
      /// <summary>
      ///   Is a full search required.
      /// </summary>
      public bool fullSearch ;
      /// <summary>
      ///   Current shape.
      /// </summary>
      public DRAROVEL_Shape currShape ;
      /// <summary>
      ///   Preallocated point shape.
      /// </summary>
      public DRAROVEL_ShapePoint currPoint ;
      /// <summary>
      ///   Preallocated arc shape.
      /// </summary>
      public DRAROVEL_ShapeArc currArc ;
      /// <summary>
      ///   Preallocated polygon shape.
      /// </summary>
      public DRAROVEL_ShapePolygon currPolygon ;
      /// <summary>
      ///   Preallocated multipoint shape.
      /// </summary>
      public DRAROVEL_ShapeMultiPoint currMultipoint ;
      /// <summary>
      ///   Preallocated complex shape.
      /// </summary>
      public DRAROVEL_ShapeComplex currComplex ;
    }

    /// <summary>
    ///   Cursor states.
    /// </summary>
    protected T_cursorSql_LayerSqlOgis[] cursorSql ;

    /// <summary>
    ///   Name of the columns with the geometry.
    /// </summary>
    protected string nameColumnGeometry;

    /// <summary>
    ///   Name of the table with features.
    /// </summary>
    protected string nameTableFeatures;

    #region Protected fields

    /// <summary>
    ///   Name of the table with geometry.
    /// </summary>
    protected string nameTableGeometry;

    /// <summary>
    ///  Maximum number of points per row.
    /// </summary>
    protected int valueMaxPPR;

    /// <summary>
    ///   Workaround for NULL id column.
    /// </summary>
    protected int fixGEOUID;

    /// <summary>
    ///   Is the geometry column are BLOB.
    /// </summary>
    protected bool isBlob;

    /// <summary>
    ///   Is the geometry column are WKT.
    /// </summary>
    protected bool isWkt;
    /// <summary>
    ///   Is short SRS table.
    /// </summary>
    protected bool isSRSshort;

    /// <summary>
    ///   Last used uid in a single user mode.
    /// </summary>
    protected int lastUid;

    /// <summary>
    ///   Last used new uid in a multi user mode.
    /// </summary>
    protected int lastNewUid;

    /// <summary>
    ///   Catalog name.
    /// </summary>
    protected string strCatalog;

    /// <summary>
    ///   Schema name.
    /// </summary>
    protected string strSchema;

    /// <summary>
    ///   Table name.
    /// </summary>
    protected string strName;

    /// <summary>
    ///   Id of Spatial Reference SRID (column SRID).
    /// </summary>
    protected int SridId;

    /// <summary>
    ///   Offset for geometry query with full X,Y.
    /// </summary>
    protected int fldX1offset;

    /// <summary>
    ///  Flag if smart features fields can be avoided in SQL queery.
    /// </summary>
    protected bool canSkipField;

    /// <summary>
    ///   Duplicated shape type for FindFirst method.
    /// </summary>
    protected DRAROVEL_ShapeType layerstp;
    #endregion


    /// <summary>
    ///   Construct a SQL query with named GEOUID.
    /// </summary>
    /// <param name="_cursor"> cursor</param>
    protected abstract string sqlQueryNameGEOUID( int _cursor ) ;
    /// <summary>
    ///   Get the unique shape identification from a named parameter.
    /// </summary>
    /// <param name="_cursor"> cursor </param>
    /// <returns> result </returns>
    /// <remarks>
    ///   Mandatory and unavailable for read-only database.
    ///   Should be implemented for database.
    /// </remarks>
    protected abstract object sqlQueryGetGEOUID  ( int _cursor
                                                 ) ;
    /// <summary>
    ///   Append a record to the table. See isBlob.
    /// </summary>
    /// <param name="_id">     cursor</param>
    /// <param name="_table"> table to be appended</param>
    /// <exception cref="T:LorlaRel.NDK.EGIS_Exception">
    ///   raised if operation fails
    /// </exception>
    protected abstract void sqlTableAppend      ( int    _id,
                                                  string _table
                                                ) ;
    /// <summary>
    ///   Open a record to write.
    /// </summary>
    /// <param name="_id">      cursor</param>
    /// <param name="_table"> table to be opened</param>
    /// <param name="_uidCol">column with uid</param>
    /// <param name="_uidVal">value of uid</param>
    /// <exception cref="T:LorlaRel.NDK.EGIS_Exception">
    ///   raised if operation fails
    /// </exception>
    protected abstract void sqlTableOpenWrite   ( int    _id,
                                                  string _table,
                                                  string _uidCol,
                                                  int    _uidVal
                                                ) ;

    /// <summary>
    ///   Get master table name.
    /// </summary>
    /// <returns>
    ///   Master table name/code.
    /// </returns>
    protected string getTableMaster() {
      // The master table name is not kept in a field. It is read each time from command-list entry
      // 60, so it follows whatever text that entry holds after prepareCommandList and
      // finalizeCommandList have run.
      return getCmd(60);
    }

    /// <summary>
    ///   Get geometry table name.
    /// </summary>
    /// <returns>
    ///   Geometry table name/code.
    /// </returns>
    protected string getTableGeometry() {
      // A schema is prefixed only when one was parsed from the layer name (the second token of
      // Table) and the backend is not MS Jet; otherwise the bare stored name is returned.
      // getTableFeatures and getTableWithSchema repeat this rule exactly, so a change here must be
      // made there too. The prepare methods compare against TableGeometry and need the same text
      // on every call.
      if ( !String.IsNullOrEmpty( strSchema ) && !oGisDb.IsMsJet )
        return RtlGlobal.Format( "", new object[] { strSchema, nameTableGeometry } ) ;
      else
        return nameTableGeometry ;
    }

    /// <summary>
    ///   Get features table name.
    /// </summary>
    /// <returns>
    ///   Features table name/code.
    /// </returns>
    protected string getTableFeatures() {
      // Same schema rule as getTableGeometry, applied to nameTableFeatures. Writes, deletes and
      // macroTableAlter use this result even when reads go through a view.
      if ( !String.IsNullOrEmpty( strSchema ) && !oGisDb.IsMsJet )
        return RtlGlobal.Format( "", new object[] { strSchema, nameTableFeatures } ) ;
      else
        return nameTableFeatures ;
    }

    /// <inheritdoc/>
    protected override string getViewFeatures() {
      // A configured view name takes precedence for reading. When it differs from TableFeatures,
      // macroShapeUpdate stops after the geometry and does not write attributes.
      if ( !String.IsNullOrEmpty( FViewFeatures ) )
        return FViewFeatures ;
      else
        return getTableFeatures() ;
    }

    /// <summary>
    ///   Read new shape using values from current record.
    /// </summary>
    /// <param name="_cursor">    native <see cref="T:LorlaRel.NDK.RTL.DRAROVEL_Cursor" /> </param>
    protected void readShape( int _cursor ) {
      // The uid comes from the subclass's sqlQueryGetGEOUID for the cursor's current row.
      // sqlQueryGetGeometry then fills cursorSql[_cursor].currShape from that row, and for row
      // storage also from the following rows with the same uid. The result of getEdited replaces
      // it as the shape the cursor exposes.
      int uid = __Global.VarToInt32( sqlQueryGetGEOUID( _cursor ) ) ;
      sqlQueryGetGeometry( uid, DRAROVEL_ShapeType.gisShapeTypeUnknown, _cursor ) ;
      cursorSql[_cursor].currShape = getEdited(
                                               cursorSql[_cursor].currShape
                                              ) ;
    }

    /// <summary>
    ///   Create query list.
    /// </summary>
    protected override void prepareCommandList() {
      // Fills FSQLCommands between initializeCommandList and finalizeCommandList, which must
      // bracket every assignment. macroConnect calls this again after adding the key column name
      // to FSQLParameters for a moment, so the templates are rebuilt once that name is known.
      // getCmd calls embedded in the templates are evaluated once, while this method runs, and
      // their text is fixed into the stored strings.
      initializeCommandList( 93 ) ;

      FSQLCommands[0]  = "CREATE TABLE " ;
      FSQLCommands[1]  = "CREATE TABLE " ;
      FSQLCommands[2]  = "CREATE INDEX " ;
      FSQLCommands[3]  = "CREATE UNIQUE INDEX " ;
      FSQLCommands[4]  = "CREATE UNIQUE INDEX " ;
      // Identifiers in these templates carry a sqlDialectParam(false) prefix, whose text the
      // dialect decides.
      FSQLCommands[5]  = "SELECT COUNT(1) AS CNT FROM " + sqlDialectParam( false ) + "T_SYSTEM_TABLE" ;
      FSQLCommands[6]  = "DROP TABLE " ;
      // Entry 7 reads the master row. macroConnect, setUp, macroTableDrop and GetAvailableLayers
      // format it with getCmdSRSTable() and a prepareMasterQuery(..., true) condition.
      FSQLCommands[7]   = "SELECT * FROM "
                         +  sqlDialectParam( false ) + "T_SRS WHERE AUTH_ID="
                         +  sqlDialectParam( false ) + "CLASS"
                         +  sqlDialectParam( true )  + getCmd( 77 ) ;
      // Entry 8 lists the registered layers. GetAvailableLayers reads column 0 as the layer name
      // and column 1 as the stored type code.
      FSQLCommands[8]   = "SELECT "
                         +  sqlDialectParam( false ) + "CLASS, "
                         +  sqlDialectParam( false ) + "TYPE FROM "
                         +  sqlDialectParam( false ) + "T_SYSTEM_TABLE ORDER BY "
                         +  sqlDialectParam( false ) + "CLASS" ;
      FSQLCommands[9]  = "SELECT * FROM " + sqlDialectParam( false ) + "T_SYSTEM_TABLE if 1=0" ;
      FSQLCommands[10] = "DELETE FROM " ;
      // Entry 11 inserts a system-table row from three format arguments. Every other column gets a
      // fixed initial value: a zero extent, empty coordinate-system text, MAX_PPR of -1 and SRID
      // 0.
      FSQLCommands[11]  = "INSERT INTO "
                         +  sqlDialectParam( false ) + "T_SYSTEM_TABLE ("
                         +  sqlDialectParam( false ) + "CLASS, "
                         +  sqlDialectParam( false ) + "TYPE, "
                         +  sqlDialectParam( false ) + "GEOMETRY_TABLE, "
                         +  sqlDialectParam( false ) + "FEATURE_TABLE, "
                         +  sqlDialectParam( false ) + "GEOMETRY_COLUMN, "
                         +  sqlDialectParam( false ) + "MIN_X, "
                         +  sqlDialectParam( false ) + "MIN_Y, "
                         +  sqlDialectParam( false ) + "MAX_X, "
                         +  sqlDialectParam( false ) + "MAX_Y, "
                         +  sqlDialectParam( false ) + "CS_WKT, "
                         +  sqlDialectParam( false ) + "MAX_PPR, "
                         +  sqlDialectParam( false ) + "SRID) VALUES ('{0}','{1}','{2}'," + sqlDialectParam( false ) + "''," + sqlDialectParam( false ) + "''"
                         +  sqlDialectParam( false ) + ", 0.0,0.0,0.0,0.0,''," + sqlDialectParam( false ) + "-1," + sqlDialectParam( false ) + "0)" ;
      // Entry 12 yields the highest GEOUID of the table given as {0}. macroUidLast formats it with
      // TableGeometry and reads the result under the name in entry 13.
      FSQLCommands[12] = "SELECT MAX("
                         +  sqlDialectParam( false ) + "GEOUID) FROM " + sqlDialectParam( false ) + "{0}" ;
      FSQLCommands[13] = "FIRST(COALESCE(ALIAS,0))" ;
      // Entries 14 to 17 are extent aggregates over {0}. setUp opens entry 14 with TableGeometry
      // and then reads the fields named by entries 15, 17, 16 and 18 as XMin, XMax, YMin and YMax.
      FSQLCommands[14] = "SELECT MIN("
                         +  sqlDialectParam( false ) + "MIN_X) FROM " + sqlDialectParam( false ) + "{0}" ;
      FSQLCommands[15] = "SELECT MIN("
                         +  sqlDialectParam( false ) + "MIN_Y) FROM " + sqlDialectParam( false ) + "{0}" ;
      FSQLCommands[16] = "SELECT MAX("
                         +  sqlDialectParam( false ) + "MAX_Y) FROM " + sqlDialectParam( false ) + "{0}" ;
      FSQLCommands[17] = "SELECT MAX("
                         +  sqlDialectParam( false ) + "MAX_X) FROM " + sqlDialectParam( false ) + "{0}" ;
      FSQLCommands[18] = "SELECT MAX("
                         +  sqlDialectParam( false ) + "PPR) FROM " + sqlDialectParam( false ) + "{0}" ;
      // Entries 19 and 20 are the plain select and the filtered select used by
      // prepareSelectCommand. Entry 20 is also reused by macroQueryStructure and macroTableCreate
      // with their own table and filter.
      FSQLCommands[19] = "SELECT * FROM {0}" ;
      FSQLCommands[20] = "SELECT * FROM {0} WHERE " + getCmd( 83 ) ;
      // Entry 21 selects the joined view and geometry rows of one key. macroFetchRecord formats it
      // with the view, the geometry table, the key column and the uid.
      FSQLCommands[21] = "SELECT A.*,B.* FROM " + sqlDialectParam( false ) + "{0} A,"
                                                     + sqlDialectParam( false ) + "{1} B WHERE "
                                                     + sqlDialectParam( false ) + "A.{2}={4} AND "
                                                     + sqlDialectParam( false ) + "B.{3}={4} " ;
      // Entries 22 to 27 are the cursor queries chosen in cursorFirst. 24 and 22 serve BLOB or WKT
      // storage without a user filter: 24 for a large or whole-world extent, 22 for a small one.
      // 25 and 23 cover the same cases with a filter. 26 and 27 serve row storage without and with
      // a filter.
      FSQLCommands[24] =   "SELECT A.*,B.{4} FROM {0} A LEFT JOIN {1} B ON A.{2} = B.{3} WHERE B."+getCmd(82)+
                         "{5} and ( (B."+getCmd(82)+" between {6} and {7} ) OR (B."+getCmd(84)+" between {6} and {7}) ) "+
                         "and ( (B."+getCmd(86)+" between {8} and {9} ) OR (B."+getCmd(88)+" between {8} and {9}) ) {10}";
      // Each range test accepts a geometry row when either of two columns lies between a pair of
      // bounds, and the two tests are joined with AND. The trailing placeholder takes the smart
      // filter and ordering text from cursorFirst.
      FSQLCommands[22] =  "SELECT A.*,B.{4} FROM {0} A, {1} B WHERE A."+getCmd(85)+
                          "=B."+getCmd(82)+" and A."+
                          getCmd(87)+"=B."+getCmd(86)+
                          " and A."+getCmd(89)+"=B."+getCmd(88)+" and A."+
                          getCmd(85)+"={6} and A."+getCmd(87)+"={7} and A."+getCmd(89)+
                          "={8} and B."+getCmd(83)+"={2} and ( (B."+getCmd(82)+
                          " between {3} and {4} ) OR (B."+getCmd(84)+
                          " between {3} and {4}) ) and ( (B."+getCmd(86)+
                          " between {5} and {7} ) OR (B."+getCmd(88)+
                          " between {5} and {7}) ) {9}";

      // Entry 23 has the same structure as entry 22, but names its range columns through entries
      // 64 to 67, the extent columns that macroShapeUpdate writes.
      FSQLCommands[23] =  "SELECT A.*,B.{4} FROM {0} A, {1} B WHERE A."+getCmd(85)+
                          "=B."+getCmd(64)+" and A."+
                          getCmd(87)+"=B."+getCmd(66)+
                          " and A."+getCmd(89)+"=B."+getCmd(65)+" and A."+
                          getCmd(85)+"={6} and A."+getCmd(87)+"={7} and A."+
                          getCmd(89)+"={8} and B."+getCmd(83)+"={2} and ( (B."+
                          getCmd(64)+" between {3} and {4} ) OR (B."+
                          getCmd(66)+" between {3} and {4}) ) and ( (B."+
                          getCmd(65)+" between {5} and {7} ) OR (B."+
                          getCmd(67)+" between {5} and {7}) ) {9}";
      // Entry 25 tolerates NULL bounds. On each axis a row passes when one column of the pair is
      // NULL and the other lies in range, or when both lie in range.
      FSQLCommands[25] =   "SELECT A.*,B.{3} FROM {0} A LEFT JOIN {1} B ON A.{2} = B."+
                          getCmd(83)+" WHERE ((B."+
                          getCmd(64)+" between {4} and {5} and "+getCmd(65)+
                          " is null or B."+getCmd(64)+" is null) OR (B."+
                          getCmd(64)+" is null and "+getCmd(65)+" between {4} and {5}) "+
                          "OR (B."+getCmd(64)+" between {4} and {5} and "+getCmd(65)+
                          " between {4} and {5})) and ((B."+
                          getCmd(66)+" between {6} and {7} and "+getCmd(67)+
                          " is null or B."+getCmd(66)+" is null) OR (B."+
                          getCmd(66)+" is null and "+getCmd(67)+" between {6} and {7}) "+
                          "OR (B."+getCmd(66)+" between {6} and {7} and "+
                          getCmd(67)+" between {6} and {7})) "+getCmd(20)+
                          " order by A."+getCmd(85);

      // Entry 26 joins without any range test and is ordered by the column from entry 85.
      // sqlQueryGetGeometry reads consecutive rows that share one uid, so whatever order is used
      // must keep a shape's rows adjacent.
      FSQLCommands[26] = "SELECT A.*,B.{3} FROM {0} A LEFT JOIN {1} B ON A.{2} = B."+
                         getCmd(83) +getCmd(20)+
                          " order by A."+getCmd(85);
      // Entry 27 is the filtered counterpart used for row storage.
      FSQLCommands[27] = "SELECT A.*,B.{4} FROM {0} A,{1} B WHERE B."+getCmd(83)+
                         getCmd(20)+" AND A."+getCmd(85);
      // This method gives entries 28 to 93 empty text. Later code reads many of them through
      // getCmd: column names between 64 and 93, limits at 58 and 59, statement templates between
      // 28 and 56. What those calls receive depends on what the list holds after
      // finalizeCommandList.
      FSQLCommands[28] = "" ;
      FSQLCommands[29] = "" ;
      FSQLCommands[30] = "" ;
      FSQLCommands[31] = "" ;
      FSQLCommands[32] = "" ;
      FSQLCommands[33] = "" ;
      FSQLCommands[34] = "" ;
      FSQLCommands[35] = "" ;
      FSQLCommands[36] = "" ;
      FSQLCommands[37] = "" ;
      FSQLCommands[38] = "" ;
      FSQLCommands[39] = "" ;
      FSQLCommands[40] = "" ;
      FSQLCommands[41] = "" ;
      FSQLCommands[42] = "" ;
      FSQLCommands[43] = "" ;
      FSQLCommands[44] = "" ;
      FSQLCommands[45] = "" ;
      FSQLCommands[46] = "" ;
      FSQLCommands[47] = "" ;
      FSQLCommands[48] = "" ;
      FSQLCommands[49] = "" ;
      FSQLCommands[50] = "" ;
      FSQLCommands[51] = "" ;
      FSQLCommands[52] = "" ;
      FSQLCommands[53] = "" ;
      FSQLCommands[54] = "" ;
      FSQLCommands[55] = "" ;
      FSQLCommands[56] = "" ;
      FSQLCommands[57] = "" ;
      FSQLCommands[58] = "" ;
      FSQLCommands[59] = "" ;
      FSQLCommands[60] = "" ;
      FSQLCommands[61] = "" ;
      FSQLCommands[62] = "" ;
      FSQLCommands[63] = "" ;
      FSQLCommands[64] = "" ;
      FSQLCommands[65] = "" ;
      FSQLCommands[66] = "" ;
      FSQLCommands[67] = "" ;
      FSQLCommands[68] = "" ;
      FSQLCommands[69] = "" ;
      FSQLCommands[70] = "" ;
      FSQLCommands[71] = "" ;
      FSQLCommands[72] = "" ;
      FSQLCommands[73] = "" ;
      FSQLCommands[74] = "" ;
      FSQLCommands[75] = "" ;
      FSQLCommands[76] = "" ;
      FSQLCommands[77] = "" ;
      FSQLCommands[78] = "" ;
      FSQLCommands[79] = "" ;
      FSQLCommands[80] = "" ;
      FSQLCommands[81] = "" ;
      FSQLCommands[82] = "" ;
      FSQLCommands[83] = "" ;
      FSQLCommands[84] = "" ;
      FSQLCommands[85] = "" ;
      FSQLCommands[86] = "" ;
      FSQLCommands[87] = "" ;
      FSQLCommands[88] = "" ;
      FSQLCommands[89] = "" ;
      FSQLCommands[90] = "" ;
      FSQLCommands[91] = "" ;
      FSQLCommands[92] = "" ;
      FSQLCommands[93] = "" ;

      // Must follow every assignment above, since the list is finalized once, here.
      finalizeCommandList() ;
    }

    /// <summary>
    ///   Get GEOUID column name.
    /// </summary>
    /// <param name="_id">0 - plain name, 1 - qualified name</param>
    /// <returns>column name</returns>
    protected string getCmdGEOUID( int _id ) {
      // Selector 0 returns the bare key column name. Selector 1 returns it prefixed with entry 80
      // for joined queries. Any other value returns null. The key column is the name setUp and
      // macroConnect read from the master row through entry 70, and this class uses it as the
      // shared key of both tables.
      string res = null ;

      if ( _id == 0 )
        res = nameColumnGeometry ;
      else if ( _id == 1 )
        res = getCmd( 80 ) + "" + nameColumnGeometry ;

      return res ;
    }

    /// <summary>
    ///   Get SHAPETYPE column name.
    /// </summary>
    /// <returns>column name</returns>
    protected string getCmdSHAPETYPE() {
      // Entry 69 names the shape-type field. setUp reads the same field of the master row to set
      // layerstp and DefaultShapeType.
      return getCmd( 69 ) ;
    }

    /// <summary>
    ///   Get XMIN column name.
    /// </summary>
    /// <returns>column name</returns>
    protected string getCmdXMIN() {
      // Entry 64 is also the extent column that macroShapeUpdate fills with the shape's XMin.
      return getCmd( 64 ) ;
    }

    /// <summary>
    ///   Get YMIN column name.
    /// </summary>
    /// <returns>column name</returns>
    protected string getCmdYMIN() {
      // Entry 66 receives the shape's YMin in macroShapeUpdate and the no-world YMin in
      // macroUidReserve.
      return getCmd( 66 ) ;
    }

    /// <summary>
    ///   Get GEOMETRY column name.
    /// </summary>
    /// <returns>column name</returns>
    protected string getCmdGEOMETRY() {
      // BLOB storage reads WKB from this column in sqlQueryGetGeometry and writes it back through
      // sqlTableSetGeometry.
      return getCmd( 76 ) ;
    }

    /// <summary>
    ///   Get WKT GEOMETRY column name.
    /// </summary>
    /// <returns>column name</returns>
    protected string getCmdGEOMETRYWkt() {
      // WKT storage reads and writes its text through this column.
      return getCmd( 78 ) ;
    }

    /// <summary>
    ///   Get SRS table name.
    /// </summary>
    /// <returns>table name</returns>
    protected string getCmdSRSTable() {
      // isSRSshort, set by parseConfigLayerName, selects entry 62 instead of entry 61 for every
      // SRS lookup and insert.
      if ( isSRSshort )
        return getCmd( 62 ) ;
      else
        return getCmd( 61 ) ;
    }

    /// <summary>
    ///   Get table name prefixed with schema.
    /// </summary>
    /// <param name="_table">table name</param>
    /// <returns>table name</returns>
    protected string getTableWithSchema( string _table ) {
      // Same schema rule as getTableGeometry, for any name. macroTableCreate uses it to qualify
      // strName before running its statements.
      if ( !String.IsNullOrEmpty( strSchema ) && !oGisDb.IsMsJet )
        return RtlGlobal.Format( "", new object[] { strSchema, _table } ) ;
      else
        return _table ;
    }

    /// <summary>
    ///   Prepare append command.
    /// </summary>
    /// <param name="_table">table name</param>
    /// <returns>command text</returns>
    protected string prepareAppendCommand( string _table ) {
      // Builds a literal, non-parameterized insert from entry 44 with four arguments: table, field
      // list, value list and an extra clause.
      string fields ;
      string values ;
      string extra = null ;

      // When no key column name was read from the master row, entry 75 is used as the key column.
      // prepareAppendParams, macroAppendParams, prepareFilterUid and macroShapeUpdate apply the
      // same fallback, so they agree on the key.
      if ( String.IsNullOrEmpty( nameColumnGeometry ) ) {
        fields = getCmd( 75 ) ;
        values = "" + fields ;
      }
      else {
        fields = nameColumnGeometry ;
        values = "" + nameColumnGeometry ;
      }

      // For the geometry table the key column chosen above is discarded. Each storage kind has its
      // own column list and value list: entries 38 and 41 for BLOB, 39 and 42 for WKT, 40 and 43
      // for row storage. Only BLOB on Oracle gets entry 45 as the extra clause.
      if ( _table == TableGeometry ) {
        if ( isBlob ) {
          fields = getCmd( 38 ) ;
          values = getCmd( 41 ) ;
          if ( oGisDb.IsOracle )
            extra = getCmd( 45 ) ;
          else
            extra = "" ;
        }
        else if ( isWkt ) {
          fields = getCmd( 39 ) ;
          values = getCmd( 42 ) ;
          extra  = "" ;
        }
        else {
          fields = getCmd( 40 ) ;
          values = getCmd( 43 ) ;
          extra  = "" ;
        }
      }
      else {
        // For any other table, each field flagged gisFieldFlagsExportable is appended by its
        // ExportName after the key column. Fields without the flag are left out of the statement.
        for ( int i = 0 ; i < Fields.Count ; i++ ) {
          if ( ( FieldInfo( i ).Flags & DRAROVEL_FieldFlags.gisFieldFlagsExportable ) == 0 )
            continue ;

          if ( !String.IsNullOrEmpty( fields ) )
            fields += "" ;
          fields += FieldInfo( i ).ExportName ;
          if ( !String.IsNullOrEmpty( values ) )
            values += "" ;
          values = values + "" + FieldInfo( i ).ExportName ;
        }
      }

      // Entry 44 also formats prepareAppendParams, so both methods must hand it lists in the same
      // argument order.
      return RtlGlobal.Format( getCmd( 44 ), new object[] { _table, fields, values, extra } ) ;
    }

    /// <summary>
    ///   Prepare parametrized append command.
    /// </summary>
    /// <param name="_table">table name</param>
    /// <returns>command text</returns>
    protected string prepareAppendParams( string _table ) {
      // Parameterized counterpart of prepareAppendCommand: the value list holds safeParam names
      // instead of literals. For each table these names and their order must match, one for one,
      // the parameters macroAppendParams creates.
      StringBuilder values = new StringBuilder() ;
      StringBuilder fields = new StringBuilder() ;
      string        extra ;

      if ( _table == TableGeometry ) {
        // BLOB order is the key (entry 75), the four extent columns as 64, 66, 65, 67, then the
        // geometry (entry 76). macroAppendParams creates the parameters in this same order.
        if ( isBlob ) {
          fields.Append( getCmd( 38 ) ) ;
          values.Append( safeParam( getCmd( 75 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 64 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 66 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 65 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 67 ) ) ) ;
          values.Append( ',' ) ;
          // On Oracle the geometry value slot receives entry 77 instead of a parameter. The
          // geometry parameter moves into the extra clause, built from entry 76 and its safeParam
          // name.
          if ( oGisDb.IsOracle ) {
            values.Append( getCmd( 77 ) ) ;
            extra = RtlGlobal.Format( "", new object[] { getCmd( 76 ), safeParam( getCmd( 76 ) ) } ) ;
          }
          else {
            values.Append( safeParam( getCmd( 76 ) ) ) ;
            extra = "" ;
          }
        }
        else if ( isWkt ) {
          // WKT order matches BLOB except for the last value, which is the text parameter named
          // from entry 78.
          fields.Append( getCmd( 39 ) ) ;
          values.Append( safeParam( getCmd( 75 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 64 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 66 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 65 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 67 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 78 ) ) ) ;
          extra = "" ;
        }
        else {
          // Row storage lists the key, three integer parameters (entries 91 to 93), then two
          // parameters for each slot 1 to 16, 36 values in all. The 16 slots match the ppr of 16
          // that macroTableCreate registers and the 16 points per row written by
          // sqlTableSetGeometry.
          fields.Append( getCmd( 40 ) ) ;
          values.Append( safeParam( getCmd( 75 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 91 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 92 ) ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( getCmd( 93 ) ) ) ;
          for ( int i = 1 ; i <= 16 ; i++ ) {
            values.Append( ',' ) ;
            values.Append( safeParam( RtlGlobal.Format( "", new object[] { i } ) ) ) ;
            values.Append( ',' ) ;
            values.Append( safeParam( RtlGlobal.Format( "", new object[] { i } ) ) ) ;
          }
          extra = "" ;
        }
      }
      else {
        // For the features table the key column comes first, with the same entry 75 fallback as
        // prepareAppendCommand.
        if ( String.IsNullOrEmpty( nameColumnGeometry ) ) {
          fields.Append( getCmd( 75 ) ) ;
          values.Append( safeParam( getCmd( 75 ) ) ) ;
        }
        else {
          fields.Append( nameColumnGeometry ) ;
          values.Append( safeParam( nameColumnGeometry ) ) ;
        }
        for ( int i = 0 ; i < Fields.Count ; i++ ) {
          if ( ( FieldInfo( i ).Flags & DRAROVEL_FieldFlags.gisFieldFlagsExportable ) == 0 )
            continue ;

          // Each exportable field adds a comma-separated name (through safeName) and parameter
          // (through safeParam). Because the key entry always leads, no field is ever first in the
          // list.
          fields.Append( ',' ) ;
          fields.Append( safeName( FieldInfo( i ).ExportName ) ) ;
          values.Append( ',' ) ;
          values.Append( safeParam( FieldInfo( i ).ExportName ) ) ;
        }
        extra = "" ;
      }

      // Formatted with entry 44 exactly as in the literal variant.
      return RtlGlobal.Format( getCmd( 44 ),
                               new object[] { _table, fields.ToString(), values.ToString(), extra }
                             ) ;
    }

    /// <summary>
    ///   Prepare update command.
    /// </summary>
    /// <param name="_table">table name</param>
    /// <param name="_column">uid column</param>
    /// <returns>command text</returns>
    protected string prepareUpdateCommand( string _table, string _column ) {
      // Literal update built from entry 35 with the table, the assignment list, the key column
      // twice and an extra clause. The geometry table takes its assignment list from entry 32, 33
      // or 34 by storage kind.
      string fields = "" ;
      string extra ;

      if ( _table == TableGeometry ) {
        if ( isBlob ) {
          fields = getCmd( 32 ) ;
          // Only BLOB on Oracle carries entry 45 as the extra clause.
          if ( oGisDb.IsOracle )
            extra = getCmd( 45 ) ;
          else
            extra = "" ;
        }
        else if ( isWkt ) {
          fields = getCmd( 33 ) ;
          extra  = "" ;
        }
        else {
          fields = getCmd( 34 ) ;
          extra  = "" ;
        }
      }
      else {
        // Each exportable field contributes its ExportName twice, once on each side of its
        // assignment. Other fields are skipped.
        for ( int i = 0 ; i < Fields.Count ; i++ ) {
          if ( ( FieldInfo( i ).Flags & DRAROVEL_FieldFlags.gisFieldFlagsExportable ) == 0 )
            continue ;

          if ( !String.IsNullOrEmpty( fields ) )
            fields += "" ;
          fields = fields + FieldInfo( i ).ExportName + "" + FieldInfo( i ).ExportName ;
        }
        extra = "" ;
      }

      return RtlGlobal.Format( getCmd( 35 ), new object[] { _table, fields, _column, _column, extra } ) ;
    }

    /// <summary>
    ///   Prepare parametrized update command.
    /// </summary>
    /// <param name="_table">table name</param>
    /// <param name="_column">uid column</param>
    /// <returns>command text</returns>
    protected string prepareUpdateParams( string _table, string _column ) {
      // Parameterized update: builds column-to-parameter assignments whose parameter names follow
      // the same naming as prepareAppendParams.
      StringBuilder fields = new StringBuilder() ;
      string        extra  = null ;

      if ( _table == TableGeometry ) {
        if ( isBlob ) {
          // BLOB assigns the four extent columns, each to its own safeParam name, and then the
          // geometry column.
          fields.Append( getCmd( 64 ) + "" ) ;
          fields.Append( safeParam( getCmd( 64 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 66 ) + "" ) ;
          fields.Append( safeParam( getCmd( 66 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 65 ) + "" ) ;
          fields.Append( safeParam( getCmd( 65 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 67 ) + "" ) ;
          fields.Append( safeParam( getCmd( 67 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 76 ) + "" ) ;
          // On Oracle the geometry column is assigned entry 77 and the real parameter travels in
          // the extra clause, as in prepareAppendParams.
          if ( oGisDb.IsOracle ) {
            fields.Append( getCmd( 77 ) ) ;
            extra = RtlGlobal.Format( "", new object[] { getCmd( 76 ), safeParam( getCmd( 76 ) ) } ) ;
          }
          else {
            fields.Append( safeParam( getCmd( 76 ) ) ) ;
            extra = "" ;
          }
        }
        else if ( isWkt ) {
          // WKT assigns the extent columns as BLOB does. The column named by entry 76 receives the
          // parameter named from entry 78.
          fields.Append( getCmd( 64 ) + "" ) ;
          fields.Append( safeParam( getCmd( 64 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 66 ) + "" ) ;
          fields.Append( safeParam( getCmd( 66 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 65 ) + "" ) ;
          fields.Append( safeParam( getCmd( 65 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 67 ) + "" ) ;
          fields.Append( safeParam( getCmd( 67 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 76 ) + "" ) ;
          fields.Append( safeParam( getCmd( 78 ) ) ) ;
          extra = "" ;
        }
        else {
          // Row storage assigns the key, the three integer columns and two columns for each slot 1
          // to 16.
          fields.Append( getCmd( 75 ) + "" ) ;
          fields.Append( safeParam( getCmd( 75 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 91 ) + "" ) ;
          fields.Append( safeParam( getCmd( 91 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 92 ) + "" ) ;
          fields.Append( safeParam( getCmd( 92 ) ) ) ;
          fields.Append( ',' ) ;
          fields.Append( getCmd( 93 ) + "" ) ;
          fields.Append( safeParam( getCmd( 93 ) ) ) ;
          for ( int i = 1 ; i <= 16 ; i++ ) {
            fields.Append( ',' ) ;
            fields.Append( RtlGlobal.Format( "", new object[] { i } ) ) ;
            fields.Append( safeParam( RtlGlobal.Format( "", new object[] { i } ) ) ) ;
            fields.Append( ',' ) ;
            fields.Append( RtlGlobal.Format( "", new object[] { i } ) ) ;
            fields.Append( safeParam( RtlGlobal.Format( "", new object[] { i } ) ) ) ;
          }
        }
      }
      else {
        // For the features table there is one name=parameter pair per exportable field. The comma
        // goes in only once the builder holds text, so the first pair has no leading comma.
        for ( int i = 0 ; i < Fields.Count ; i++ ) {
          if ( ( FieldInfo( i ).Flags & DRAROVEL_FieldFlags.gisFieldFlagsExportable ) == 0 )
            continue ;

          if ( fields.Length > 0 )
            fields.Append( ',' ) ;
          fields.Append( safeName( FieldInfo( i ).ExportName ) ) ;
          fields.Append( '=' ) ;
          fields.Append( safeParam( FieldInfo( i ).ExportName ) ) ;
        }
        extra = "" ;
      }

      // The five format arguments are the table, the assignment list, the key column, the key
      // parameter name and the extra clause.
      return RtlGlobal.Format( "",
                               new object[] { _table, fields.ToString(), _column, safeParam( _column ), extra }
                             ) ;
    }

    /// <summary>
    ///   Create parameters for append command.
    /// </summary>
    /// <param name="_table">table name</param>
    protected void macroAppendParams( string _table ) {
      // Creates the parameters on table slot 0 for the geometry table or slot 1 for features, in
      // the order prepareAppendParams lists them. Integer parameters are sized 8, floats 20, and
      // BLOB or memo values -1.
      if ( _table == TableGeometry ) {
        if ( isBlob ) {
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 75 ) ), DRAROVEL_DataType.gisDataTypeInteger,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 64 ) ), DRAROVEL_DataType.gisDataTypeFloat,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 66 ) ), DRAROVEL_DataType.gisDataTypeFloat,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 65 ) ), DRAROVEL_DataType.gisDataTypeFloat,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 67 ) ), DRAROVEL_DataType.gisDataTypeFloat,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 76 ) ), DRAROVEL_DataType.gisDataTypeBlob,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, -1 ) ;
        }
        else if ( isWkt ) {
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 75 ) ), DRAROVEL_DataType.gisDataTypeInteger,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 64 ) ), DRAROVEL_DataType.gisDataTypeFloat,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 66 ) ), DRAROVEL_DataType.gisDataTypeFloat,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 65 ) ), DRAROVEL_DataType.gisDataTypeFloat,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 67 ) ), DRAROVEL_DataType.gisDataTypeFloat,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 78 ) ), DRAROVEL_DataType.gisDataTypeMemo,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, -1 ) ;
        }
        else {
          // Row storage creates the key and the three integer columns (entries 91 to 93), then two
          // float parameters for each slot 1 to 16: 36 parameters, matching prepareAppendParams.
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 75 ) ), DRAROVEL_DataType.gisDataTypeInteger,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 91 ) ), DRAROVEL_DataType.gisDataTypeInteger,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 92 ) ), DRAROVEL_DataType.gisDataTypeInteger,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8 ) ;
          oGisDb.sqlTableCreateParam( 0, safeParam( getCmd( 93 ) ), DRAROVEL_DataType.gisDataTypeInteger,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8 ) ;
          for ( int i = 1 ; i <= 16 ; i++ ) {
            oGisDb.sqlTableCreateParam( 0, safeParam( RtlGlobal.Format( "", new object[] { i } ) ),
                                        DRAROVEL_DataType.gisDataTypeFloat,
                                        DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
            oGisDb.sqlTableCreateParam( 0, safeParam( RtlGlobal.Format( "", new object[] { i } ) ),
                                        DRAROVEL_DataType.gisDataTypeFloat,
                                        DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20 ) ;
          }
        }
      }
      else {
        // The key parameter on slot 1 uses entry 75 when no key column name was read.
        if ( String.IsNullOrEmpty( nameColumnGeometry ) )
          oGisDb.sqlTableCreateParam( 1, safeParam( getCmd( 75 ) ), DRAROVEL_DataType.gisDataTypeInteger,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8 ) ;
        else
          oGisDb.sqlTableCreateParam( 1, safeParam( nameColumnGeometry ), DRAROVEL_DataType.gisDataTypeInteger,
                                      DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8 ) ;

        // Only exportable fields get a parameter, sized by the field's Width.
        for ( int i = 0 ; i < Fields.Count ; i++ ) {
          if ( ( FieldInfo( i ).Flags & DRAROVEL_FieldFlags.gisFieldFlagsExportable ) == 0 )
            continue ;

          string        name  = safeParam( FieldInfo( i ).ExportName ) ;
          int           width = FieldInfo( i ).Width ;
          DRAROVEL_DataType dtype ;

          // Field types map to parameter types as follows. Number with NewDecimal 0 becomes
          // Integer when Width is at most 9 and LargeInt above that, so Width 9 gives Integer and
          // Width 10 LargeInt. Number with decimals and Float become Float, Date becomes DateTime,
          // and any unlisted type falls back to String. macroTableAlter uses the same thresholds
          // when it adds columns.
          switch ( FieldInfo( i ).FieldType ) {
            case DRAROVEL_FieldType.gisFieldTypeString :
              dtype = DRAROVEL_DataType.gisDataTypeString ;
              break ;
            case DRAROVEL_FieldType.gisFieldTypeNumber :
              if ( FieldInfo( i ).NewDecimal == 0 ) {
                if ( FieldInfo( i ).Width <= 9 )
                  dtype = DRAROVEL_DataType.gisDataTypeInteger ;
                else
                  dtype = DRAROVEL_DataType.gisDataTypeLargeInt ;
              }
              else
                dtype = DRAROVEL_DataType.gisDataTypeFloat ;
              break ;
            case DRAROVEL_FieldType.gisFieldTypeFloat :
              dtype = DRAROVEL_DataType.gisDataTypeFloat ;
              break ;
            case DRAROVEL_FieldType.gisFieldTypeBoolean :
              dtype = DRAROVEL_DataType.gisDataTypeBoolean ;
              break ;
            case DRAROVEL_FieldType.gisFieldTypeDate :
              dtype = DRAROVEL_DataType.gisDataTypeDateTime ;
              break ;
            default :
              dtype = DRAROVEL_DataType.gisDataTypeString ;
              break ;
          }
          oGisDb.sqlTableCreateParam( 1, name, dtype, DRAROVEL_SubDataType.gisSubDataTypeUnknown, width ) ;
        }
      }
    }

    /// <summary>
    ///   Prepare select command.
    /// </summary>
    /// <param name="_table">table name</param>
    /// <param name="_filter">filter</param>
    /// <returns>command text</returns>
    protected string prepareSelectCommand( string _table, string _filter ) {
      // A null or empty filter selects entry 19 with only the table. Otherwise entry 20 receives
      // the table and the filter.
      if ( !String.IsNullOrEmpty( _filter ) )
        return RtlGlobal.Format( getCmd( 20 ), new object[] { _table, _filter } ) ;
      else
        return RtlGlobal.Format( getCmd( 19 ), new object[] { _table } ) ;
    }

    /// <summary>
    ///   Prepare filter by uid.
    /// </summary>
    /// <param name="_uid">uid</param>
    /// <returns>filter text</returns>
    protected string prepareFilterUid( int _uid ) {
      // Builds the filter from entry 55 with the key column (entry 75 when none was read) and the
      // uid.
      if ( String.IsNullOrEmpty( nameColumnGeometry ) )
        return RtlGlobal.Format( getCmd( 55 ), new object[] { getCmd( 75 ), _uid } ) ;
      else
        return RtlGlobal.Format( getCmd( 55 ), new object[] { nameColumnGeometry, _uid } ) ;
    }

    /// <summary>
    ///   Prepare master table query.
    /// </summary>
    /// <param name="_catalog">catalog name</param>
    /// <param name="_schema">schema name</param>
    /// <param name="_name">table name</param>
    /// <param name="_usealias">if true, columns are aliased</param>
    /// <returns>query text</returns>
    protected string prepareMasterQuery( string _catalog,
                                         string _schema,
                                         string _name,
                                         bool   _usealias
                                       ) {
      // Builds the condition that finds this layer's master row from catalog, schema and table
      // name, with the column names taken from entries 9, 10 and 11.
      string colCatalog ;
      string colSchema  ;
      string colName    ;
      string partCatalog ;
      string partSchema  ;
      string partName    ;

      if ( _usealias ) {
        colCatalog = "" ;
        colSchema  = "" ;
        colName    = "" ;
      }
      else {
        colCatalog = "" ;
        colSchema  = "" ;
        colName    = "" ;
      }
      colCatalog += getCmd( 9 ) ;
      colSchema  += getCmd( 10 ) ;
      colName    += getCmd( 11 ) ;

      // An empty catalog, and below it an empty schema, is formatted with the column name in both
      // positions, so no literal value for that part enters the condition.
      if ( String.IsNullOrEmpty( _catalog ) )
        partCatalog = RtlGlobal.Format( "", new object[] { colCatalog, colCatalog } ) ;
      else
        partCatalog = RtlGlobal.Format( "", new object[] { colCatalog, _catalog } ) ;

      if ( String.IsNullOrEmpty( _schema ) )
        partSchema = RtlGlobal.Format( "", new object[] { colSchema, colSchema } ) ;
      else
        partSchema = RtlGlobal.Format( "", new object[] { colSchema, _schema } ) ;

      // The table-name part always carries _name.
      partName = RtlGlobal.Format( "", new object[] { colName, _name } ) ;

      // The three parts are combined into one condition. setUp, macroConnect, macroMasterUpdate,
      // macroTableDrop and GetAvailableLayers all find the master row through it.
      return RtlGlobal.Format( "", new object[] { partCatalog, partSchema, partName } ) ;
    }

    /// <summary>
    ///   Open a query.
    /// </summary>
    /// <param name="_query">query text</param>
    /// <param name="_cursor">cursor</param>
    protected void sqlQueryOpen( string _query, int _cursor ) {
      oGisDb.sqlQueryOpen( _query, _cursor ) ;
      // Every query open resets fldX1offset. sqlQueryGetGeometry then looks up the first
      // coordinate column again for the new result set instead of reusing a position from an
      // earlier query.
      fldX1offset = -1 ;
    }

    /// <summary>
    ///   Read geometry of the current record.
    /// </summary>
    /// <param name="_uid">shape uid</param>
    /// <param name="_shapetype">shape type</param>
    /// <param name="_cursor">cursor</param>
    protected void sqlQueryGetGeometry( int _uid, DRAROVEL_ShapeType _shapetype, int _cursor ) {
      // Builds cursorSql[_cursor].currShape from the current record in one of three ways, by
      // storage kind. It then copies the shape into the cursor's preallocated object of the same
      // type, so callers get either one of the cursor's own objects or null.
      bool   fallback ;
      object val ;

      // Cleared first so that every early return below leaves the cursor without a shape.
      cursorSql[_cursor].currShape = null ;

      if ( isBlob ) {
        // BLOB: the geometry value is parsed as WKB. A parse exception is swallowed and leaves the
        // shape null, which the check after the branches turns into an early return.
        val = oGisDb.sqlQueryGetGeomVAR( getCmdGEOMETRY(), "", _cursor, false ) ;
        try {
          cursorSql[_cursor].currShape = __Global.GisCreateShapeFromWKB( val, null, null, false, 0, null ) ;
        }
        catch ( Exception ) {
          cursorSql[_cursor].currShape = null ;
        }
        fallback = cursorSql[_cursor].currShape == null ;
      }
      else if ( isWkt ) {
        // WKT: the text column is parsed the same way, and a parse failure also ends in a null
        // shape.
        val = oGisDb.sqlQueryGetField( getCmdGEOMETRYWkt(), _cursor ) ;
        try {
          cursorSql[_cursor].currShape = __Global.GisCreateShapeFromWKT(
                                           __Global.VarToString( val ), null, null, false, 0, null
                                         ) ;
        }
        catch ( Exception ) {
          cursorSql[_cursor].currShape = null ;
        }
        fallback = cursorSql[_cursor].currShape == null ;
      }
      else {
        // Row storage needs a positive points-per-row value from the master row. With zero or
        // less, no shape is built.
        if ( valueMaxPPR <= 0 ) return ;

        // The index of the first coordinate column is resolved once per query and cached in
        // fldX1offset. If the lookup fails it stays negative and no shape is built.
        if ( fldX1offset < 0 )
          fldX1offset = oGisDb.sqlQueryGetFieldIndex( "", _cursor ) ;
        if ( fldX1offset < 0 ) return ;

        // The stored shape code selects the class: 1 point, 2 arc, 3 polygon. These are the codes
        // sqlTableSetGeometry writes.
        switch ( RtlGlobal.StrToInt( __Global.VarToString( oGisDb.sqlQueryGetField( "", _cursor ) ) ) ) {
          case 1 :
            cursorSql[_cursor].currShape = new DRAROVEL_ShapePoint( null, null, false, _uid, this, DefaultDimension ) ;
            break ;
          case 2 :
            cursorSql[_cursor].currShape = new DRAROVEL_ShapeArc( null, null, false, _uid, this, DefaultDimension ) ;
            break ;
          case 3 :
            cursorSql[_cursor].currShape = new DRAROVEL_ShapePolygon( null, null, false, _uid, this, DefaultDimension ) ;
            break ;
        }

        // Any other code leaves fallback set, and a polygon is built anyway. After the rows are
        // read, Reset is called on it.
        fallback = cursorSql[_cursor].currShape == null ;
        if ( fallback )
          cursorSql[_cursor].currShape = new DRAROVEL_ShapePolygon( null, null, false, _uid, this, DefaultDimension ) ;

        // Attribute values are copied into the new shape starting at field index 1, so field 0 is
        // not copied.
        for ( int i = 1 ; i < Fields.Count ; i++ )
          cursorSql[_cursor].currShape.SetField( FieldInfo( i ).NewName,
                                                 cursorSql[_cursor].currShape.GetFieldEx( FieldInfo( i ).Name )
                                               ) ;

        // Points are added between Lock, with the internal lock kind, and Unlock.
        cursorSql[_cursor].currShape.Lock( DRAROVEL_Lock.gisLockInternal ) ;

        // Rows are read as long as their uid equals the first row's uid, so all coordinate rows of
        // a shape must be adjacent in the result. When the loop ends, the query already stands on
        // the first row of the next shape. That is why cursorNext skips its own MoveNext for row
        // storage.
        int firstUid = __Global.VarToInt32( oGisDb.sqlQueryGetField( sqlQueryNameGEOUID( _cursor ), _cursor ) ) ;
        int rowUid   = firstUid ;
        int lastPart = 0 ;
        int coords ;

        // Coordinates per point slot: 2 for plain layers, 3 for Z or M, 4 for ZM. The stride
        // through the coordinate columns uses this count.
        switch ( DefaultDimension ) {
          case DRAROVEL_DimensionType.gisDimensionTypeZ  : coords = 3 ; break ;
          case DRAROVEL_DimensionType.gisDimensionTypeM  : coords = 3 ; break ;
          case DRAROVEL_DimensionType.gisDimensionTypeZM : coords = 4 ; break ;
          default                                    : coords = 2 ; break ;
        }

        object valX ;
        object valY ;
        object valZ = null ;
        object valM = null ;

        while ( !oGisDb.sqlQueryEof( _cursor ) && rowUid == firstUid ) {
          // A change of the part-number field opens a new part. lastPart starts at 0, so the first
          // row, which sqlTableSetGeometry writes with part 1, opens the first part. Rows with
          // parts 1, 1, 2 call AddPart on the first and the third row.
          int part = __Global.VarToInt32( oGisDb.sqlQueryGetField( "", _cursor ) ) ;
          if ( lastPart != part )
            cursorSql[_cursor].currShape.AddPart() ;
          lastPart = part ;

          // Walks valueMaxPPR point slots. With valueMaxPPR 16 and 2 coordinates, i takes 0, 2,
          // ..., 30 and reads X at fldX1offset+i and Y at fldX1offset+i+1, so the coordinates lie
          // slot after slot across the row.
          for ( int i = 0 ; i <= ( valueMaxPPR - 1 ) * coords ; i += coords ) {
            valX = oGisDb.sqlQueryGetFieldById( fldX1offset + i, _cursor ) ;
            valY = oGisDb.sqlQueryGetFieldById( fldX1offset + i + 1, _cursor ) ;
            if ( coords > 2 )
              valZ = oGisDb.sqlQueryGetFieldById( fldX1offset + i + 2, _cursor ) ;
            if ( coords > 3 )
              valM = oGisDb.sqlQueryGetFieldById( fldX1offset + i + 3, _cursor ) ;

            // A null X or Y ends the row, so a partly filled last row of a part stops after its
            // real points.
            if ( RtlGlobal.VarIsNull( valX ) || RtlGlobal.VarIsNull( valY ) )
              break ;

            double x = __Global.VarToDouble( valX ) ;
            double y = __Global.VarToDouble( valY ) ;
            double z ;
            double m ;
            // Missing Z or M values default to 0.
            if ( coords > 2 && !RtlGlobal.VarIsNull( valZ ) )
              z = __Global.VarToDouble( valZ ) ;
            else
              z = 0 ;
            if ( coords > 3 && !RtlGlobal.VarIsNull( valM ) )
              m = __Global.VarToDouble( valM ) ;
            else
              m = 0 ;

            if ( coords == 2 )
              cursorSql[_cursor].currShape.AddPoint( __Global.GisPoint( x, y ) ) ;
            else
              cursorSql[_cursor].currShape.AddPoint3D( __Global.GisPoint3D( x, y, z, m ) ) ;
          }

          // The next row's uid is read only when a next row exists. At the end of data the loop
          // stops through the Eof test.
          oGisDb.sqlQueryMoveNext( _cursor ) ;
          if ( !oGisDb.sqlQueryEof( _cursor ) )
            rowUid = __Global.VarToInt32( oGisDb.sqlQueryGetField( sqlQueryNameGEOUID( _cursor ), _cursor ) ) ;
        }

        cursorSql[_cursor].currShape.Unlock() ;
      }

      // No shape was produced, because of a parse failure or an unusable row setup, so the cursor
      // is left without one.
      if ( cursorSql[_cursor].currShape == null ) return ;

      if ( fallback )
        cursorSql[_cursor].currShape.Reset() ;

      // The shape just built is copied through Recreate into the cursor's preallocated object of
      // the same type, which becomes currShape. The next shape of that type read on this cursor
      // reuses the same object, so a caller holding it across reads sees it replaced.
      DRAROVEL_Shape shp = cursorSql[_cursor].currShape ;
      switch ( shp.ShapeType ) {
        case DRAROVEL_ShapeType.gisShapeTypePoint :
          cursorSql[_cursor].currPoint.Recreate( shp, null, false, _uid, this, DefaultDimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currPoint ;
          break ;
        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
          cursorSql[_cursor].currMultipoint.Recreate( shp, null, false, _uid, this, DefaultDimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currMultipoint ;
          break ;
        case DRAROVEL_ShapeType.gisShapeTypeArc :
          cursorSql[_cursor].currArc.Recreate( shp, null, false, _uid, this, DefaultDimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currArc ;
          break ;
        case DRAROVEL_ShapeType.gisShapeTypePolygon :
          cursorSql[_cursor].currPolygon.Recreate( shp, null, false, _uid, this, DefaultDimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currPolygon ;
          break ;
        case DRAROVEL_ShapeType.gisShapeTypeComplex :
          cursorSql[_cursor].currComplex.Recreate( shp, null, false, _uid, this, DefaultDimension ) ;
          cursorSql[_cursor].currShape = cursorSql[_cursor].currComplex ;
          break ;
        // Any other shape type leaves the cursor without a shape.
        default :
          cursorSql[_cursor].currShape = null ;
          return ;
      }

      // The temporary shape built above is freed once its content has been copied.
      object obj = shp ;
      __Global.FreeObject( ref obj ) ;
    }

    /// <summary>
    ///   Write geometry of the shape to the table.
    /// </summary>
    /// <param name="_id">table id</param>
    /// <param name="_name">geometry column name</param>
    /// <param name="_shp">shape</param>
    protected void sqlTableSetGeometry( int _id, string _name, DRAROVEL_Shape _shp ) {
      // Writes the shape into the row open on table slot _id. BLOB exports WKB into the named
      // column. WKT exports text and passes its length as the width, 0 for null text.
      if ( isBlob ) {
        object wkb = null ;
        _shp.ExportToWKB( ref wkb ) ;
        oGisDb.sqlTableSetGeometry( _id, _name, wkb, null ) ;
      }
      else if ( isWkt ) {
        string wkt = _shp.ExportToWKT() ;
        oGisDb.sqlTableSetField( _id, _name, wkt, wkt != null ? wkt.Length : 0 ) ;
      }
      else {
        // Row storage spreads the points over rows of 16 X/Y slots and repeats uid, part number,
        // shape code and row number on each row. cnt counts points across all parts, so the writer
        // knows whether more rows are needed.
        int cnt = 0 ;
        // The uid is read back from the row the caller already opened.
        int uid = __Global.VarToInt32( oGisDb.sqlTableGetField( _id, "" ) ) ;

        int numParts = _shp.GetNumParts() ;
        // Parts and points are numbered from 1 in the table but read from the shape with
        // zero-based indexes.
        for ( int part = 1 ; part <= numParts ; part++ ) {
          int row = 1 ;
          int partSize = _shp.GetPartSize( part - 1 ) ;
          for ( int pnt = 1 ; pnt <= partSize ; pnt++ ) {
            cnt++ ;
            DRAROVEL_Point ptg = _shp.GetPoint( part - 1, pnt - 1 ) ;
            oGisDb.sqlTableSetField( _id, "", uid, 1 ) ;
            oGisDb.sqlTableSetField( _id, "", part, 1 ) ;

            // Shape codes are point and multipoint 1, arc 2, polygon 3, anything else 0.
            // sqlQueryGetGeometry builds a polygon for any code other than 1 to 3.
            int stype = 0 ;
            switch ( _shp.ShapeType ) {
              case DRAROVEL_ShapeType.gisShapeTypePoint      : stype = 1 ; break ;
              case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : stype = 1 ; break ;
              case DRAROVEL_ShapeType.gisShapeTypeArc        : stype = 2 ; break ;
              case DRAROVEL_ShapeType.gisShapeTypePolygon    : stype = 3 ; break ;
            }
            oGisDb.sqlTableSetField( _id, "", stype, 1 ) ;
            oGisDb.sqlTableSetField( _id, "", row, 1 ) ;

            // Points 1 to 15 of a part go to the slot named with their number, and point 16 (pnt %
            // 16 == 0) goes to the last slot. A 20-point part fills row 1 with points 1 to 16 and
            // posts it. If points remain, row 2 is appended, and points 17 to 20 land in slots 1
            // to 4.
            int idx = pnt % 16 ;
            if ( idx == 0 ) {
              oGisDb.sqlTableSetField( _id, "", ptg.X, 1 ) ;
              oGisDb.sqlTableSetField( _id, "", ptg.Y, 1 ) ;
            }
            else {
              oGisDb.sqlTableSetField( _id, "" + idx.ToString(), ptg.X, 1 ) ;
              oGisDb.sqlTableSetField( _id, "" + idx.ToString(), ptg.Y, 1 ) ;
            }

            if ( idx == 0 ) {
              oGisDb.sqlTablePost( 0 ) ;
              // A full row is always posted, but a new row is appended only while points remain in
              // the shape, so no empty row is opened after the last point.
              if ( cnt < _shp.GetNumPoints() )
                oGisDb.sqlTableAppend( 0, strName ) ;
              row++ ;
            }
          }
          // A partly filled row is posted and followed by a new row only when later parts still
          // have points. The shape's final partly filled row stays open for the caller, which
          // posts it in macroShapeUpdate.
          if ( partSize % 16 != 0 && cnt < _shp.GetNumPoints() ) {
            oGisDb.sqlTablePost( 0 ) ;
            oGisDb.sqlTableAppend( 0, strName ) ;
          }
        }
      }
    }

    /// <inheritdoc/>
    protected override void macroConnect() {
      // Prepares the connection, clears the PostgreSQL flag, and parses the storage flags and the
      // catalog, schema and name from Table before connecting.
      initializeConnect( true ) ;
      oGisDb.IsPostgreSql = false ;
      parseConfigLayerName() ;

      try {
        string dir ;
        // The working directory is switched to the project location for an embedded SQL path
        // inside a project, otherwise to Path. The finally block restores it whether or not the
        // connect succeeds.
        if ( __Global.IsEmbeddedSQLPath( Path ) && Viewer != null && Viewer.ProjectFile != null )
          dir = __Global.ChangeDir( Viewer.ProjectName ) ;
        else
          dir = __Global.ChangeDir( Path ) ;
        try {
          oGisDb.sqlConnect( FSQLParameters ) ;
        }
        finally {
          __Global.RestoreDir( dir ) ;
        }

        // Looks up the master row right after connecting. Any failure here is swallowed, so the
        // connection stands even when the lookup fails, and the table and column names keep their
        // earlier values.
        try {
          try {
            sqlQueryOpen( RtlGlobal.Format( getCmd( 7 ),
                                            new object[] { getCmdSRSTable(),
                                                           prepareMasterQuery( strCatalog, strSchema, strName, true )
                                                         }
                                          ),
                          0
                        ) ;
            if ( !oGisDb.sqlQueryEof( 0 ) ) {
              nameColumnGeometry = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 70 ), 0 ) ) ;
              // When a key column name is known, it sits in FSQLParameters only while
              // prepareCommandList rebuilds the templates, and is then removed again.
              if ( !String.IsNullOrEmpty( nameColumnGeometry ) ) {
                FSQLParameters.set_Values( "", nameColumnGeometry ) ;
                prepareCommandList() ;
                FSQLParameters.Delete( FSQLParameters.IndexOfName( "" ) ) ;
              }
              nameTableGeometry = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 71 ), 0 ) ) ;
              nameTableFeatures = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 72 ), 0 ) ) ;
            }
          }
          finally {
            oGisDb.sqlQueryClose( 0 ) ;
          }
        }
        catch ( Exception ) {
        }
      }
      catch ( Exception e ) {
        // Connection failures are rethrown as EGIS_Exception with the inner message. The exception
        // names Table when Path is empty, and otherwise the path returned by GetSafeSQLPath.
        if ( String.IsNullOrEmpty( Path ) )
          throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                    RtlGlobal.Format( "", new object[] { Table, e.Message } ),
                                    0
                                  ) ;
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSQLERROR ),
                                  RtlGlobal.Format( "", new object[] { __Global.GetSafeSQLPath( Path ), e.Message } ),
                                  0
                                ) ;
      }
    }

    /// <inheritdoc/>
    protected override void macroDisconnect() {
      // Closes query cursor 0 and table slots 0 and 1 before disconnecting. Other cursors are
      // closed through cursorClose.
      oGisDb.sqlQueryClose( 0 ) ;
      oGisDb.sqlTableClose( 0 ) ;
      oGisDb.sqlTableClose( 1 ) ;
      oGisDb.sqlDisconnect() ;
    }

    /// <inheritdoc/>
    protected override void macroUpdateStart() {
      // Setting lastUid to -1 makes the first imported shape of the batch fetch a fresh uid
      // through macroUidNew instead of continuing an old counter.
      lastUid = -1 ;
      oGisDb.sqlTransactGlobalUpdateStart() ;
    }

    /// <inheritdoc/>
    protected override void macroUpdateEnd() {
      // Both table slots are closed before the global transaction is committed.
      oGisDb.sqlTableClose( 0 ) ;
      oGisDb.sqlTableClose( 1 ) ;
      oGisDb.sqlTransactGlobalUpdateCommit() ;
    }

    /// <summary>
    ///   Create master tables.
    /// </summary>
    protected virtual void macroMasterCreate() {
      // Entries 0 and 90 run in one restructure transaction, and each failure is ignored so the
      // next statement still runs. Entry 1, formatted with the SRS table name, then runs with its
      // failure also ignored and is committed again in its own finally.
      if ( IsReadOnly ) return ;

      oGisDb.sqlTransactRestructStart() ;
      try {
        try {
          oGisDb.sqlExec( getCmd( 0 ) ) ;
        }
        catch ( Exception ) {
        }
        try {
          oGisDb.sqlExec( getCmd( 90 ) ) ;
        }
        catch ( Exception ) {
        }
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }

      try {
        try {
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 1 ), new object[] { getCmdSRSTable() } ) ) ;
        }
        catch ( Exception ) {
        }
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }
    }

    /// <inheritdoc/>
    protected override void macroMasterUpdate( DRAROVEL_Extent        _extent,
                                               DRAROVEL_ShapeType     _type,
                                               string             _name,
                                               DRAROVEL_DimensionType _dim
                                             ) {
      // Rewrites this layer's master row through entry 31 with a type code, a dimension count and
      // the unaliased master condition, after closing cursor 0 and both table slots.
      if ( IsReadOnly ) return ;

      oGisDb.sqlQueryClose( 0 ) ;
      oGisDb.sqlTableClose( 0 ) ;
      oGisDb.sqlTableClose( 1 ) ;

      int geomType ;
      // Type codes are point 1, multipoint 7, arc 9, polygon 11, others 0. setUp reads them back
      // and also accepts 3 for arc and 5 for polygon.
      switch ( _type ) {
        case DRAROVEL_ShapeType.gisShapeTypePoint      : geomType = 1  ; break ;
        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : geomType = 7  ; break ;
        case DRAROVEL_ShapeType.gisShapeTypeArc        : geomType = 9  ; break ;
        case DRAROVEL_ShapeType.gisShapeTypePolygon    : geomType = 11 ; break ;
        default                                    : geomType = 0  ; break ;
      }

      int dims ;
      // Dimension counts are 2 for 2D, 3 for Z and M, 4 for ZM, and 2 for anything else.
      switch ( _dim ) {
        case DRAROVEL_DimensionType.gisDimensionType2D : dims = 2 ; break ;
        case DRAROVEL_DimensionType.gisDimensionTypeZ  : dims = 3 ; break ;
        case DRAROVEL_DimensionType.gisDimensionTypeM  : dims = 3 ; break ;
        case DRAROVEL_DimensionType.gisDimensionTypeZM : dims = 4 ; break ;
        default                                    : dims = 2 ; break ;
      }

      oGisDb.sqlExec( RtlGlobal.Format( getCmd( 31 ),
                                        new object[] { geomType, dims,
                                                       prepareMasterQuery( strCatalog, strSchema, strName, false )
                                                     }
                                      )
                    ) ;
    }

    /// <summary>
    ///   Create layer tables.
    /// </summary>
    /// <param name="_extent">layer extent</param>
    /// <param name="_type">shape type</param>
    /// <param name="_dim">dimension</param>
    protected virtual void macroTableCreate( DRAROVEL_Extent        _extent,
                                             DRAROVEL_ShapeType     _type,
                                             DRAROVEL_DimensionType _dim
                                           ) {
      // Runs the statements that build and register the layer's tables for strName, inside one
      // restructure transaction committed in finally.
      if ( IsReadOnly ) return ;

      oGisDb.sqlTransactRestructStart() ;
      try {
        int geomType ;
        int storage ;
        int dims ;
        int ppr ;
        string table = getTableWithSchema( strName ) ;

        // BLOB and WKT share one layout: storage code 1 with entry 2 for BLOB, or storage code 2
        // with entry 3 for WKT. Entry 83 follows with its failure ignored, then entries 84 to 88,
        // whose failures propagate. The points-per-row value is 0.
        if ( isBlob || isWkt ) {
          storage = 1 ;
          if ( isBlob )
            oGisDb.sqlExec( RtlGlobal.Format( getCmd( 2 ), new object[] { table } ) ) ;
          else if ( isWkt ) {
            oGisDb.sqlExec( RtlGlobal.Format( getCmd( 3 ), new object[] { table } ) ) ;
            storage = 2 ;
          }
          try {
            oGisDb.sqlExec( RtlGlobal.Format( getCmd( 83 ), new object[] { strName, table } ) ) ;
          }
          catch ( Exception ) {
          }
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 84 ), new object[] { strName, table } ) ) ;
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 85 ), new object[] { strName, table } ) ) ;
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 86 ), new object[] { strName, table } ) ) ;
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 87 ), new object[] { strName, table } ) ) ;
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 88 ), new object[] { strName, table } ) ) ;
          ppr = 0 ;
        }
        else {
          // Row storage runs entries 4 and 89, with storage code 0 and ppr 16, the row width
          // sqlTableSetGeometry fills.
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 4 ), new object[] { table } ) ) ;
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 89 ), new object[] { strName, table } ) ) ;
          storage = 0 ;
          ppr = 16 ;
        }

        // A second name, the table name plus the suffix from entry 81, goes through entry 5 and
        // then entry 83, whose failure is ignored.
        oGisDb.sqlExec( RtlGlobal.Format( getCmd( 5 ), new object[] { table + getCmd( 81 ) } ) ) ;
        try {
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 83 ),
                                            new object[] { strName + getCmd( 81 ), table + getCmd( 81 ) }
                                          )
                        ) ;
        }
        catch ( Exception ) {
        }

        try {
          // Same type codes as macroMasterUpdate. For the dimension, only 2D, Z and ZM are listed
          // here, and any other value gives 2.
          switch ( _type ) {
            case DRAROVEL_ShapeType.gisShapeTypePoint      : geomType = 1  ; break ;
            case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : geomType = 7  ; break ;
            case DRAROVEL_ShapeType.gisShapeTypeArc        : geomType = 9  ; break ;
            case DRAROVEL_ShapeType.gisShapeTypePolygon    : geomType = 11 ; break ;
            default                                    : geomType = 0  ; break ;
          }

          switch ( _dim ) {
            case DRAROVEL_DimensionType.gisDimensionType2D : dims = 2 ; break ;
            case DRAROVEL_DimensionType.gisDimensionTypeZ  : dims = 3 ; break ;
            case DRAROVEL_DimensionType.gisDimensionTypeZM : dims = 4 ; break ;
            default                                    : dims = 2 ; break ;
          }

          // Looks up the SRS row for the layer's EPSG code. When one exists, it supplies SridId
          // directly.
          sqlQueryOpen( RtlGlobal.Format( getCmd( 20 ),
                                          new object[] { getCmdSRSTable(), "" + CS.EPSG.ToString() }
                                        ),
                        0
                      ) ;
          if ( !oGisDb.sqlQueryEof( 0 ) ) {
            SridId = __Global.VarToInt32( oGisDb.sqlQueryGetField( "", 0 ) ) ;
            oGisDb.sqlQueryClose( 0 ) ;
          }
          else {
            oGisDb.sqlQueryClose( 0 ) ;
            // Otherwise the entry 28 query yields a number and SridId becomes that number plus
            // one, or 1 when the read throws; a returned 41 gives 42. A new SRS row is then
            // written through entry 37 with the id, the EPSG code and the full WKT.
            sqlQueryOpen( RtlGlobal.Format( getCmd( 28 ), new object[] { getCmdSRSTable() } ), 0 ) ;
            try {
              try {
                SridId = __Global.VarToInt32( oGisDb.sqlQueryGetField( "", 0 ) ) ;
              }
              catch ( Exception ) {
                SridId = 0 ;
              }
              SridId++ ;
            }
            finally {
              oGisDb.sqlQueryClose( 0 ) ;
            }
            oGisDb.sqlExec( RtlGlobal.Format( getCmd( 37 ),
                                              new object[] { getCmdSRSTable(), SridId, "", CS.EPSG, CS.FullWKT }
                                            )
                          ) ;
          }

          // Registers the layer through entry 36 with catalog, schema and the suffixed name, the
          // key column from entry 75, catalog, schema and base name again, then storage code, type
          // code, dimension count, ppr and SridId.
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 36 ),
                                            new object[] { strCatalog, strSchema, strName + getCmd( 81 ),
                                                           getCmd( 75 ), strCatalog, strSchema, strName,
                                                           storage, geomType, dims, ppr, SridId
                                                         }
                                          )
                        ) ;
        }
        catch ( Exception ) {
          // If any step of the lookup or registration fails, the existing master row is updated
          // instead with the default dimension, and the exception is not passed on.
          macroMasterUpdate( _extent, _type, "", DefaultDimension ) ;
        }
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }
    }

    /// <inheritdoc/>
    protected override void macroTableAlter( DRAROVEL_LayerVector _layer ) {
      // Brings the database columns of the features table in line with _layer's field list. When
      // _layer is another layer, every one of its fields is added as new.
      if ( IsReadOnly ) return ;

      oGisDb.sqlQueryClose( 0 ) ;
      oGisDb.sqlTableClose( 0 ) ;

      int maxNameLen ;
      try {
        // The maximum column-name length comes from entry 58, and is 16 when that text does not
        // parse.
        maxNameLen = RtlGlobal.StrToInt( getCmd( 58 ) ) ;
      }
      catch ( Exception ) {
        maxNameLen = 16 ;
      }

      int maxWidth ;
      try {
        // The maximum string width comes from entry 59, and is 1999 when that entry is empty or
        // does not parse.
        if ( !String.IsNullOrEmpty( getCmd( 59 ) ) )
          maxWidth = RtlGlobal.StrToInt( getCmd( 59 ) ) ;
        else
          maxWidth = 1999 ;
      }
      catch ( Exception ) {
        maxWidth = 1999 ;
      }

      // Export names are prepared first, limited to maxNameLen. The second argument is true only
      // when the fields come from another layer.
      _layer.PrepareExportFieldNames( maxNameLen, !Object.ReferenceEquals( this, _layer ) ) ;

      oGisDb.sqlTransactRestructStart() ;
      try {
        for ( int i = 0 ; i < _layer.Fields.Count ; i++ ) {
          DRAROVEL_FieldInfo fld  = _layer.FieldInfo( i ) ;
          string         name = fld.ExportName ;
          // len is the export name's length plus 2, capped at maxNameLen, and it sets how much of
          // the name survives a rename. With maxNameLen 16, a 20-character name gives len 16 and
          // keeps 14 characters before the attempt number.
          int            len  = Math.Min( ( name != null ? name.Length : 0 ) + 2, maxNameLen ) ;

          // Temporary fields never reach the database.
          if ( fld.Temporary )
            continue ;

          // Deleted fields are passed to entry 46 with the table and name, and a failure there is
          // ignored.
          if ( fld.Deleted ) {
            try {
              oGisDb.sqlExec( RtlGlobal.Format( getCmd( 46 ), new object[] { TableFeatures, name } ) ) ;
            }
            catch ( Exception ) {
            }
          }
          else if ( !fld.Saved || !Object.ReferenceEquals( _layer, this ) ) {
            // Tries the add up to 256 times (attempts 0 to 255). Each failure renames the column:
            // the name is cut to len-2 characters and combined with the attempt number. The
            // failure of attempt 255 is rethrown.
            for ( int attempt = 0 ; attempt <= 255 ; attempt++ ) {
              try {
                switch ( fld.FieldType ) {
                  case DRAROVEL_FieldType.gisFieldTypeString :
                    // Strings up to maxWidth use entry 47 with the width, and wider ones use entry
                    // 48 without a width. With the default 1999, a NewWidth of 4000 goes to entry
                    // 48.
                    if ( fld.NewWidth <= maxWidth )
                      oGisDb.sqlExec( RtlGlobal.Format( getCmd( 47 ),
                                                        new object[] { TableFeatures, safeName( name ), fld.NewWidth }
                                                      )
                                    ) ;
                    else
                      oGisDb.sqlExec( RtlGlobal.Format( getCmd( 48 ),
                                                        new object[] { TableFeatures, safeName( name ) }
                                                      )
                                    ) ;
                    break ;
                  case DRAROVEL_FieldType.gisFieldTypeDate :
                    oGisDb.sqlExec( RtlGlobal.Format( getCmd( 50 ),
                                                      new object[] { TableFeatures, safeName( name ) }
                                                    )
                                  ) ;
                    break ;
                  case DRAROVEL_FieldType.gisFieldTypeBoolean :
                    oGisDb.sqlExec( RtlGlobal.Format( getCmd( 51 ),
                                                      new object[] { TableFeatures, safeName( name ) }
                                                    )
                                  ) ;
                    break ;
                  case DRAROVEL_FieldType.gisFieldTypeNumber :
                    // Numbers follow the same thresholds as macroAppendParams. With no decimals,
                    // Width up to 9 uses entry 52 and wider uses 53. With decimals, entry 54 is
                    // used, which Float also uses.
                    if ( fld.NewDecimal == 0 ) {
                      if ( fld.Width <= 9 )
                        oGisDb.sqlExec( RtlGlobal.Format( getCmd( 52 ),
                                                          new object[] { TableFeatures, safeName( name ) }
                                                        )
                                      ) ;
                      else
                        oGisDb.sqlExec( RtlGlobal.Format( getCmd( 53 ),
                                                          new object[] { TableFeatures, safeName( name ) }
                                                        )
                                      ) ;
                    }
                    else
                      oGisDb.sqlExec( RtlGlobal.Format( getCmd( 54 ),
                                                        new object[] { TableFeatures, safeName( name ) }
                                                      )
                                    ) ;
                    break ;
                  case DRAROVEL_FieldType.gisFieldTypeFloat :
                    oGisDb.sqlExec( RtlGlobal.Format( getCmd( 54 ),
                                                      new object[] { TableFeatures, safeName( name ) }
                                                    )
                                  ) ;
                    break ;
                  default :
                    // An unsupported type raises inside the try, so the handler treats it like a
                    // database error: the name is changed and the add retried until the last
                    // attempt rethrows.
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFIELD ), "", 0 ) ;
                }
                break ;
              }
              catch ( Exception ) {
                name = RtlGlobal.Format( "",
                                         new object[] { RtlGlobal.Copy( name, __Global.StringFirst(), len - 2 ),
                                                        attempt
                                                      }
                                       ) ;
                if ( attempt == 255 )
                  throw ;
              }
            }

            // After a successful add the field is marked saved, and its name, width and decimals
            // take the values actually used.
            fld.Saved      = true ;
            fld.ExportName = name ;
            fld.Name       = fld.ExportName ;
            fld.Width      = fld.NewWidth ;
            fld.Decimal    = fld.NewDecimal ;
          }
          else {
            // For existing saved fields of this layer, a pending rename is cancelled by restoring
            // NewName and ExportName from Name, so no column is renamed here.
            if ( fld.NewName != fld.Name ) {
              fld.NewName    = fld.Name ;
              fld.ExportName = fld.Name ;
            }
            // A string width change runs entry 49 unless the stored width is 1999. If the database
            // refuses, NewWidth reverts to Width.
            if ( fld.FieldType == DRAROVEL_FieldType.gisFieldTypeString &&
                 fld.Width != 1999 &&
                 fld.NewWidth != fld.Width
               ) {
              try {
                oGisDb.sqlExec( RtlGlobal.Format( getCmd( 49 ),
                                                  new object[] { TableFeatures, safeName( name ), fld.NewWidth }
                                                )
                              ) ;
              }
              catch ( Exception ) {
                fld.NewWidth = fld.Width ;
              }
            }
          }
        }
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }
    }

    /// <summary>
    ///   Drop layer tables.
    /// </summary>
    protected virtual void macroTableDrop() {
      // Removes the layer's two tables and handles its master row inside one restructure
      // transaction, and each step ignores its own failure.
      if ( IsReadOnly ) return ;

      oGisDb.sqlTransactRestructStart() ;
      try {
        try {
          // Table names are refreshed from the master row. If that lookup throws,
          // nameTableGeometry is cleared so the geometry drop below is skipped, while
          // nameTableFeatures keeps its earlier value.
          sqlQueryOpen( RtlGlobal.Format( getCmd( 7 ),
                                          new object[] { getCmdSRSTable(),
                                                         prepareMasterQuery( strCatalog, strSchema, strName, true )
                                                       }
                                        ),
                        0
                      ) ;
          try {
            if ( !oGisDb.sqlQueryEof( 0 ) ) {
              nameTableGeometry = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 71 ), 0 ) ) ;
              nameTableFeatures = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 72 ), 0 ) ) ;
            }
          }
          finally {
            oGisDb.sqlQueryClose( 0 ) ;
          }
        }
        catch ( Exception ) {
          nameTableGeometry = "" ;
        }

        try {
          // Drops run only for names that are set, and use the schema-qualified TableGeometry and
          // TableFeatures.
          if ( !String.IsNullOrEmpty( nameTableGeometry ) )
            oGisDb.sqlExec( RtlGlobal.Format( getCmd( 6 ), new object[] { TableGeometry } ) ) ;
        }
        catch ( Exception ) {
        }

        try {
          if ( !String.IsNullOrEmpty( nameTableFeatures ) )
            oGisDb.sqlExec( RtlGlobal.Format( getCmd( 6 ), new object[] { TableFeatures } ) ) ;
        }
        catch ( Exception ) {
        }

        try {
          // Entry 30 runs last, with the unaliased master condition.
          oGisDb.sqlExec( RtlGlobal.Format( getCmd( 30 ),
                                            new object[] { prepareMasterQuery( strCatalog, strSchema, strName, false ) }
                                          )
                        ) ;
        }
        catch ( Exception ) {
        }
      }
      finally {
        oGisDb.sqlTransactRestructCommit() ;
      }
    }

    /// <summary>
    ///   Set a field value in the table.
    /// </summary>
    /// <param name="_id">table id</param>
    /// <param name="_name">field name</param>
    /// <param name="_val">value</param>
    protected virtual void macroTableSetField( int _id, string _name, object _val ) {
      if ( IsReadOnly ) return ;

      // Known fields that are not FileFormat are written under their ExportName with NewWidth as
      // size. The key column, which macroAddField marks FileFormat, and names the layer does not
      // know are written under the given name with size 1. The catch only rethrows.
      int idx = FindField( _name ) ;
      try {
        if ( idx >= 0 && !FieldInfo( idx ).FileFormat )
          oGisDb.sqlTableSetField( _id, FieldInfo( idx ).ExportName, _val, FieldInfo( idx ).NewWidth ) ;
        else
          oGisDb.sqlTableSetField( _id, _name, _val, 1 ) ;
      }
      catch ( Exception ) {
        throw ;
      }
    }

    /// <summary>
    ///   Add a field to the layer structure.
    /// </summary>
    /// <param name="_uidname">name of the uid field</param>
    /// <param name="_name">field name</param>
    /// <param name="_type">field type</param>
    /// <param name="_width">field width</param>
    /// <param name="_decimal">field decimal</param>
    protected void macroAddField( string         _uidname,
                                  string         _name,
                                  DRAROVEL_FieldType _type,
                                  int            _width,
                                  int            _decimal
                                ) {
      // Defaults to a saved field with binary width 0.
      macroAddField( _uidname, _name, _type, _width, _decimal, true, 0 ) ;
    }

    /// <summary>
    ///   Add a field to the layer structure.
    /// </summary>
    /// <param name="_uidname">name of the uid field</param>
    /// <param name="_name">field name</param>
    /// <param name="_type">field type</param>
    /// <param name="_width">field width</param>
    /// <param name="_decimal">field decimal</param>
    /// <param name="_saved">is field saved</param>
    protected void macroAddField( string         _uidname,
                                  string         _name,
                                  DRAROVEL_FieldType _type,
                                  int            _width,
                                  int            _decimal,
                                  bool           _saved
                                ) {
      // Defaults the binary width to 0.
      macroAddField( _uidname, _name, _type, _width, _decimal, _saved, 0 ) ;
    }

    /// <summary>
    ///   Add a field to the layer structure.
    /// </summary>
    /// <param name="_uidname">name of the uid field</param>
    /// <param name="_name">field name</param>
    /// <param name="_type">field type</param>
    /// <param name="_width">field width</param>
    /// <param name="_decimal">field decimal</param>
    /// <param name="_saved">is field saved</param>
    /// <param name="_binary">binary width</param>
    protected void macroAddField( string         _uidname,
                                  string         _name,
                                  DRAROVEL_FieldType _type,
                                  int            _width,
                                  int            _decimal,
                                  bool           _saved,
                                  int            _binary
                                ) {
      // The field is added first. When its name equals _uidname, ignoring case, the field at the
      // last index is then marked as the hidden, read-only uid field in file format.
      AddFieldInternal( _name, _type, _width, _decimal, _saved, _binary ) ;

      if ( String.Compare( _name, _uidname, StringComparison.OrdinalIgnoreCase ) == 0 && Fields.Count > 0 ) {
        DRAROVEL_FieldInfo fld = FieldInfo( Fields.Count - 1 ) ;
        fld.FileFormat = true ;
        fld.ReadOnly   = true ;
        fld.Hidden     = true ;
        fld.IsUID      = true ;
      }
    }

    /// <summary>
    ///   Read layer structure.
    /// </summary>
    protected virtual void macroQueryStructure() {
      // Rebuilds Fields from the database. A features-table query filtered on the key column is
      // open on cursor 0 while sqlQueryStructure reports the columns, and each column arrives
      // through macroAddField with nameColumnGeometry as the uid name. Field rules are read after
      // the query is closed.
      Fields.Clear() ;

      sqlQueryOpen( RtlGlobal.Format( getCmd( 20 ),
                                      new object[] { TableFeatures,
                                                     RtlGlobal.Format( "", new object[] { getCmdGEOUID( 0 ) } )
                                                   }
                                    ),
                    0
                  ) ;
      try {
        oGisDb.sqlQueryStructure( TableFeatures, nameColumnGeometry, new DRAROVEL_OnLayerAddField( macroAddField ) ) ;
      }
      finally {
        oGisDb.sqlQueryClose( 0 ) ;
      }

      ReadFieldRules() ;
    }

    /// <summary>
    ///   Delete a shape.
    /// </summary>
    /// <param name="_uid">shape uid</param>
    protected virtual void macroShapeDelete( int _uid ) {
      if ( IsReadOnly ) return ;

      try {
        // Removes the key's rows from the geometry table and then from the features table through
        // entry 29. Each removal ignores its own failure, so one can succeed without the other.
        oGisDb.sqlExec( RtlGlobal.Format( getCmd( 29 ), new object[] { TableGeometry, nameColumnGeometry, _uid } ) ) ;
      }
      catch ( Exception ) {
      }
      try {
        oGisDb.sqlExec( RtlGlobal.Format( getCmd( 29 ), new object[] { TableFeatures, nameColumnGeometry, _uid } ) ) ;
      }
      catch ( Exception ) {
      }
    }

    /// <inheritdoc/>
    protected override void macroShapeUpdate( DRAROVEL_Shape _shp, bool _import ) {
      // Writes one shape in two stages: the geometry inside an update transaction with up to nine
      // attempts, then the attributes outside it. The geometry transaction is committed before the
      // attribute rows are touched, so a failure in the second stage leaves the geometry stored.
      int  uid       = 0 ;
      bool guaranted = false ;

      if ( IsReadOnly ) return ;

      oGisDb.sqlTransactUpdateStart() ;
      try {
        uid = -1 ;
        int retry = 9 ;
        while ( retry > 0 ) {
          try {
            bool skip = false ;
            // On the import path the uid continues from lastUid, or comes from macroUidNew while
            // lastUid is negative. A stored maximum of 120 gives 121 for the first shape and 122
            // for the next. A uid reported as guaranteed is not kept in lastUid.
            if ( _import ) {
              uid = lastUid ;
              if ( uid < 0 )
                uid = macroUidNew( ref guaranted ) ;
              else
                uid++ ;
              if ( !guaranted )
                lastUid = uid ;
              // The row is appended only on the first attempt, and retries reuse it with a new
              // uid.
              if ( retry == 9 )
                sqlTableAppend( 0, TableGeometry ) ;
              if ( String.IsNullOrEmpty( nameColumnGeometry ) )
                macroTableSetField( 0, getCmd( 75 ), uid ) ;
              else
                macroTableSetField( 0, nameColumnGeometry, uid ) ;
            }
            else {
              uid = _shp.Uid ;
              // New shapes in multi-user mode carry uids from the GetNewUid counter and have no
              // row yet, so one is appended. Other shapes open their existing row, which for a new
              // shape in single-user mode is the row macroUidReserve inserted. Existing shapes
              // whose geometry did not change are skipped.
              if ( MultiUserMode == DRAROVEL_MultiUser.gisMultiUser && _shp.IsNewShape ) {
                sqlTableAppend( 0, TableGeometry ) ;
                if ( String.IsNullOrEmpty( nameColumnGeometry ) )
                  macroTableSetField( 0, getCmd( 75 ), uid ) ;
                else
                  macroTableSetField( 0, nameColumnGeometry, uid ) ;
              }
              else {
                skip = !_shp.GeometryChanged && !_shp.IsNewShape ;
                if ( !skip )
                  sqlTableOpenWrite( 0, TableGeometry, nameColumnGeometry, uid ) ;
              }
            }

            // BLOB and WKT rows receive the shape extent in entries 64 to 67 (XMin, XMax, YMin,
            // YMax) before the geometry itself. Row storage writes its rows through
            // sqlTableSetGeometry alone.
            if ( isBlob || isWkt ) {
              if ( !skip ) {
                macroTableSetField( 0, getCmd( 64 ), _shp.Extent.XMin ) ;
                macroTableSetField( 0, getCmd( 65 ), _shp.Extent.XMax ) ;
                macroTableSetField( 0, getCmd( 66 ), _shp.Extent.YMin ) ;
                macroTableSetField( 0, getCmd( 67 ), _shp.Extent.YMax ) ;
                if ( isBlob )
                  sqlTableSetGeometry( 0, getCmdGEOMETRY(), _shp ) ;
                else
                  sqlTableSetGeometry( 0, getCmdGEOMETRYWkt(), _shp ) ;
              }
            }
            else if ( !skip )
              sqlTableSetGeometry( 0, "", _shp ) ;

            // One post covers the whole BLOB or WKT row, or the last open coordinate row of row
            // storage.
            if ( !skip )
              oGisDb.sqlTablePost( 0 ) ;
            retry = 0 ;
          }
          catch ( Exception ) {
            // After a failure with a guaranteed uid, the loop ends without retrying or rethrowing.
            // Otherwise the ninth failure propagates. Before each retry the thread sleeps 0 to 99
            // ms and lastUid is refreshed from GetLastUid, so the import path moves on to the next
            // uid.
            if ( guaranted )
              break ;

            retry-- ;
            if ( retry <= 0 )
              throw ;
            Random rnd = new Random() ;
            System.Threading.Thread.Sleep( rnd.Next( 100 ) ) ;
            lastUid = GetLastUid() ;
          }
        }
      }
      finally {
        // The update transaction is committed in finally, also while an exception is propagating.
        oGisDb.sqlTransactUpdateCommit() ;
      }

      // Attributes are written only when reads come from the features table itself, not from a
      // separate view.
      if ( ViewFeatures != TableFeatures ) return ;

      bool onlyModified ;
      // New or imported shapes append a features row. Writing only modified fields is allowed just
      // for new shapes, when canSkipField is set and the backend is not PostgreSQL, so imported
      // existing shapes write every exportable field.
      if ( _import || _shp.IsNewShape ) {
        onlyModified = canSkipField && !oGisDb.IsPostgreSql && _shp.IsNewShape ;
        sqlTableAppend( 1, TableFeatures ) ;
        if ( String.IsNullOrEmpty( nameColumnGeometry ) )
          macroTableSetField( 1, getCmd( 75 ), uid ) ;
        else
          macroTableSetField( 1, nameColumnGeometry, uid ) ;
      }
      else {
        // Existing shapes with no field change stop here. Otherwise their row is opened, and only
        // modified fields are written when canSkipField allows it and the backend is not
        // PostgreSQL.
        if ( !_shp.FieldChanged ) return ;
        onlyModified = canSkipField && !oGisDb.IsPostgreSql ;
        sqlTableOpenWrite( 1, TableFeatures, nameColumnGeometry, uid ) ;
      }

      for ( int i = 0 ; i < Fields.Count ; i++ ) {
        DRAROVEL_FieldInfo fld = FieldInfo( i ) ;
        if ( ( fld.Flags & DRAROVEL_FieldFlags.gisFieldFlagsExportable ) == 0 )
          continue ;

        if ( onlyModified ) {
          // A field is checked by index when the shape's own layer has a field with the same
          // NewName at that index, and by name otherwise, so shapes from a layer with a different
          // field order are compared by name.
          if ( _shp.Layer.FieldInfo( i ).NewName == fld.NewName ) {
            if ( !_shp.IsFieldModifiedEx( i ) )
              continue ;
          }
          else if ( !_shp.IsFieldModified( fld.NewName ) )
            continue ;
        }

        object val ;
        // The uid field takes its value from the shape under the key column name rather than under
        // its own field name.
        if ( fld.IsUID )
          val = _shp.GetFieldEx( nameColumnGeometry ) ;
        else
          val = _shp.GetFieldEx( fld.NewName ) ;

        // Non-null string values are converted to text, and the other listed types pass through
        // unchanged. An unknown field type raises WRONGFIELD, after the geometry has already been
        // committed.
        switch ( fld.FieldType ) {
          case DRAROVEL_FieldType.gisFieldTypeString :
            if ( RtlGlobal.VarIsNull( val ) )
              macroTableSetField( 1, fld.NewName, val ) ;
            else
              macroTableSetField( 1, fld.NewName, __Global.VarToString( val ) ) ;
            break ;
          case DRAROVEL_FieldType.gisFieldTypeDate :
            macroTableSetField( 1, fld.NewName, val ) ;
            break ;
          case DRAROVEL_FieldType.gisFieldTypeBoolean :
            macroTableSetField( 1, fld.NewName, val ) ;
            break ;
          case DRAROVEL_FieldType.gisFieldTypeNumber :
            macroTableSetField( 1, fld.NewName, val ) ;
            break ;
          case DRAROVEL_FieldType.gisFieldTypeFloat :
            macroTableSetField( 1, fld.NewName, val ) ;
            break ;
          default :
            throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFIELD ), "", 0 ) ;
        }
      }
      // A single post on slot 1 stores all attribute values of the row.
      oGisDb.sqlTablePost( 1 ) ;
    }

    /// <summary>
    ///   Get last used uid.
    /// </summary>
    /// <returns>last uid</returns>
    protected virtual int macroUidLast() {
      // Reads the highest stored key of the geometry table through entry 12. A NULL result, as
      // from an empty table, or a read error gives 0, so the first uid from macroUidNew is then 1.
      sqlQueryOpen( RtlGlobal.Format( getCmd( 12 ), new object[] { TableGeometry } ), 0 ) ;
      try {
        try {
          object val = oGisDb.sqlQueryGetField( getCmd( 13 ), 0 ) ;
          if ( RtlGlobal.VarIsNull( val ) )
            return 0 ;
          else
            return __Global.VarToInt32( val ) ;
        }
        catch ( Exception ) {
          return 0 ;
        }
      }
      finally {
        oGisDb.sqlQueryClose( 0 ) ;
      }
    }

    /// <summary>
    ///   Reserve a new uid.
    /// </summary>
    /// <returns>reserved uid</returns>
    protected virtual int macroUidReserve() {
      int  result = -1 ;
      bool guaranted ;

      // Read-only layers get -1.
      if ( IsReadOnly ) return result ;

      guaranted = false ;
      // Runs in its own update batch. macroUpdateStart resets lastUid and starts the global
      // transaction, and macroUpdateEnd in finally closes the table slots and commits.
      macroUpdateStart() ;
      try {
        int uid   = -1 ;
        int retry = 9 ;
        while ( retry > 0 ) {
          try {
            // The first attempt takes its uid from macroUidNew, and each retry tries the next
            // integer.
            if ( uid < 0 )
              uid = macroUidNew( ref guaranted ) ;
            else
              uid++ ;

            // Appends a reserved geometry row only on the first attempt, keyed through entry 75.
            // It carries the no-world extent for BLOB and WKT, or zeros in entries 91 to 93 for
            // row storage. macroShapeUpdate later opens this row to write the real geometry.
            if ( retry == 9 )
              sqlTableAppend( 0, TableGeometry ) ;

            macroTableSetField( 0, getCmd( 75 ), uid ) ;
            if ( isBlob || isWkt ) {
              macroTableSetField( 0, getCmd( 64 ), __Global.GisNoWorld().XMin ) ;
              macroTableSetField( 0, getCmd( 65 ), __Global.GisNoWorld().XMax ) ;
              macroTableSetField( 0, getCmd( 66 ), __Global.GisNoWorld().YMin ) ;
              macroTableSetField( 0, getCmd( 67 ), __Global.GisNoWorld().YMax ) ;
            }
            else {
              macroTableSetField( 0, getCmd( 91 ), 0 ) ;
              macroTableSetField( 0, getCmd( 92 ), 0 ) ;
              macroTableSetField( 0, getCmd( 93 ), 0 ) ;
            }
            oGisDb.sqlTablePost( 0 ) ;
            retry = 0 ;
          }
          catch ( Exception ) {
            // Failure handling matches macroShapeUpdate: a guaranteed uid stops the retries, and
            // the ninth failure is rethrown.
            if ( guaranted )
              break ;

            retry-- ;
            if ( retry <= 0 )
              throw ;
            Random rnd = new Random() ;
            System.Threading.Thread.Sleep( rnd.Next( 100 ) ) ;
            lastUid = GetLastUid() ;
          }
        }
        // result is assigned only after the loop, so a propagating exception leaves no value
        // returned. A break after a guaranteed-uid failure still returns the uid attempted.
        result = uid ;
      }
      finally {
        macroUpdateEnd() ;
      }

      return result ;
    }

    /// <summary>
    ///   Get a new uid.
    /// </summary>
    /// <param name="_guaranted">true if uid is guaranteed to be unique</param>
    /// <returns>new uid</returns>
    protected virtual int macroUidNew( ref bool _guaranted ) {
      // Default allocation is one above macroUidLast and is never reported as guaranteed, so
      // callers retry on failure. Overriding this virtual method is how a subclass supplies
      // guaranteed uids.
      _guaranted = false ;
      return macroUidLast() + 1 ;
    }

    /// <summary>
    ///   Fetch a record for a given uid.
    /// </summary>
    /// <param name="_uid">shape uid</param>
    /// <param name="_cursor">cursor</param>
    /// <returns>true if the query was reopened</returns>
    protected virtual bool macroFetchRecord( int _uid, int _cursor ) {
      // Keeps the open query when it already stands on a row with this uid. For row storage the
      // uid of the last built shape also counts, because sqlQueryGetGeometry leaves the query on
      // the next shape's first row. Otherwise the query is reopened through entry 21 for that uid,
      // and the return value tells whether that happened.
      bool reopen = true ;

      if ( !oGisDb.sqlQueryEof( _cursor ) &&
           __Global.VarToInt32( sqlQueryGetGEOUID( _cursor ) ) == _uid
         )
        reopen = false ;

      if ( !isBlob && !isWkt ) {
        if ( cursorSql[_cursor].currShape != null && cursorSql[_cursor].currShape.Uid == _uid )
          reopen = false ;
      }

      if ( reopen ) {
        oGisDb.sqlQueryClose( _cursor ) ;
        sqlQueryOpen( RtlGlobal.Format( getCmd( 21 ),
                                        new object[] { ViewFeatures, TableGeometry, nameColumnGeometry, _uid,
                                                       nameColumnGeometry, nameColumnGeometry
                                                     }
                                      ),
                      _cursor
                    ) ;
      }

      return reopen ;
    }

    /// <summary>
    ///   Parse layer configuration and layer name.
    /// </summary>
    protected void parseConfigLayerName() {
      // When the first configuration value read here is set, isBlob, isWkt and isSRSshort come
      // from case-insensitive comparisons against fixed texts. Otherwise isBlob follows another
      // comparison, isSRSshort is false and isWkt keeps its earlier value.
      if ( !String.IsNullOrEmpty( FSQLParameters.get_Values( "" ) ) ) {
        isBlob = String.Compare( FSQLParameters.get_Values( "" ), "", StringComparison.OrdinalIgnoreCase ) != 0 &&
                 String.Compare( FSQLParameters.get_Values( "" ), "", StringComparison.OrdinalIgnoreCase ) != 0 &&
                 String.Compare( FSQLParameters.get_Values( "" ), "", StringComparison.OrdinalIgnoreCase ) != 0 ;
        isWkt  = String.Compare( FSQLParameters.get_Values( "" ), "", StringComparison.OrdinalIgnoreCase ) == 0 ;
        isSRSshort = String.Compare( FSQLParameters.get_Values( "" ), "", StringComparison.OrdinalIgnoreCase ) == 0 ||
                     String.Compare( FSQLParameters.get_Values( "" ), "", StringComparison.OrdinalIgnoreCase ) == 0 ;
      }
      else {
        isBlob     = FSQLParameters.get_Values( "" ) == "" ;
        isSRSshort = false ;
      }

      DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer() ;
      try {
        // Table is split on ';' into name, schema and catalog, in that order, so "ROADS;GIS" gives
        // name ROADS, schema GIS and no catalog. No token, or an empty first token, raises
        // BADPARAM.
        tkn.ExecuteEx( Table, ';', ' ' ) ;
        if ( tkn.Result.Count == 0 || String.IsNullOrEmpty( tkn.Result[0] ) )
          throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ), "", 0 ) ;

        switch ( tkn.Result.Count ) {
          case 1 :
            strName    = tkn.Result[0] ;
            strSchema  = "" ;
            strCatalog = "" ;
            break ;
          case 2 :
            strName    = tkn.Result[0] ;
            strSchema  = tkn.Result[1] ;
            strCatalog = "" ;
            break ;
          case 3 :
            strName    = tkn.Result[0] ;
            strSchema  = tkn.Result[1] ;
            strCatalog = tkn.Result[2] ;
            break ;
        }
      }
      finally {
        // The tokenizer is freed in finally, also after BADPARAM.
        object obj = tkn ;
        __Global.FreeObject( ref obj ) ;
      }
    }

    /// <inheritdoc/>
    protected internal override object getFieldInternal( int _uid, string _field, int _cursor ) {
      // Positions the cursor on the uid's record before reading, reopening the query if needed.
      // Past the end of data the result is Unassigned.
      macroFetchRecord( _uid, _cursor ) ;

      if ( oGisDb.sqlQueryEof( _cursor ) )
        return RtlGlobal.Unassigned() ;

      try {
        // The bare key column name is read through the subclass's name for it. A read error also
        // yields Unassigned.
        if ( _field == getCmdGEOUID( 0 ) )
          return oGisDb.sqlQueryGetField( sqlQueryNameGEOUID( _cursor ), _cursor ) ;
        else
          return oGisDb.sqlQueryGetField( _field, _cursor ) ;
      }
      catch ( Exception ) {
        return RtlGlobal.Unassigned() ;
      }
    }

    /// <inheritdoc/>
    protected internal override void setUp() {
      DRAROVEL_Extent ext = new DRAROVEL_Extent() ;
      object      val ;

      // R-tree use is switched off before the base setup runs.
      FUseRTree = false ;
      base.setUp() ;

      macroConnect() ;
      // Multi-user mode comes from the database and decides how GetLastUid and GetNewUid hand out
      // uids.
      MultiUserMode = oGisDb.MultiUserMode ;

      sqlQueryOpen( RtlGlobal.Format( getCmd( 7 ),
                                      new object[] { getCmdSRSTable(),
                                                     prepareMasterQuery( strCatalog, strSchema, strName, true )
                                                   }
                                    ),
                    0
                  ) ;
      try {
        // Without a master row the layer does not exist, and setup fails with LAYERNOEXIST.
        if ( oGisDb.sqlQueryEof( 0 ) )
          throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERNOEXIST ), Table, 0 ) ;

        // A stored dimension count of 2 maps to 2D, 3 to Z and 4 to ZM. Any other value leaves the
        // dimension Unknown, which sqlQueryGetGeometry reads with 2 coordinates per point.
        switch ( __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 82 ), 0 ) ) ) {
          case 2  : DefaultDimension = DRAROVEL_DimensionType.gisDimensionType2D      ; break ;
          case 3  : DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ       ; break ;
          case 4  : DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZM      ; break ;
          default : DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeUnknown ; break ;
        }

        try {
          // Stored type codes 0 and 1 give point, 7 multipoint, 3 and 9 arc, 5 and 11 polygon, and
          // anything else point. A read failure also falls back to point. layerstp keeps the
          // result for the smart-size filter in cursorFirst.
          switch ( __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 69 ), 0 ) ) ) {
            case 0 :
            case 1 :
              layerstp = DRAROVEL_ShapeType.gisShapeTypePoint ;
              break ;
            case 7 :
              layerstp = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
              break ;
            case 3 :
            case 9 :
              layerstp = DRAROVEL_ShapeType.gisShapeTypeArc ;
              break ;
            case 5 :
            case 11 :
              layerstp = DRAROVEL_ShapeType.gisShapeTypePolygon ;
              break ;
            default :
              layerstp = DRAROVEL_ShapeType.gisShapeTypePoint ;
              break ;
          }
          DefaultShapeType = layerstp ;
        }
        catch ( Exception ) {
          DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint ;
        }

        // The key column, table names and points per row come from the master row. The coordinate
        // system is set from its WKT only when that value is neither null nor empty.
        nameColumnGeometry = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 70 ), 0 ) ) ;
        nameTableGeometry  = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 71 ), 0 ) ) ;
        nameTableFeatures  = __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 72 ), 0 ) ) ;
        valueMaxPPR        = __Global.VarToInt32( oGisDb.sqlQueryGetField( getCmd( 74 ), 0 ) ) ;

        val = oGisDb.sqlQueryGetField( getCmd( 63 ), 0 ) ;
        if ( !RtlGlobal.VarIsNull( val ) && !RtlGlobal.VarIsEmpty( val ) )
          SetCSByWKT( __Global.VarToString( val ) ) ;
      }
      finally {
        oGisDb.sqlQueryClose( 0 ) ;
      }

      // For BLOB and WKT layers without an extent, the extent is computed from the geometry table
      // through entry 14. A null or empty bound calls RtlGlobal.Abort instead of being assigned,
      // and any exception in the block sets Extent to the no-world extent. Row-storage layers skip
      // this step.
      if ( ( isBlob || isWkt ) && __Global.GisIsNoWorld( Extent ) ) {
        try {
          sqlQueryOpen( RtlGlobal.Format( getCmd( 14 ), new object[] { TableGeometry } ), 0 ) ;
          try {
            val = oGisDb.sqlQueryGetField( getCmd( 15 ), 0 ) ;
            if ( RtlGlobal.VarIsNull( val ) || RtlGlobal.VarIsEmpty( val ) )
              RtlGlobal.Abort() ;
            ext.XMin = __Global.VarToDouble( val ) ;

            val = oGisDb.sqlQueryGetField( getCmd( 17 ), 0 ) ;
            if ( RtlGlobal.VarIsNull( val ) || RtlGlobal.VarIsEmpty( val ) )
              RtlGlobal.Abort() ;
            ext.XMax = __Global.VarToDouble( val ) ;

            val = oGisDb.sqlQueryGetField( getCmd( 16 ), 0 ) ;
            if ( RtlGlobal.VarIsNull( val ) || RtlGlobal.VarIsEmpty( val ) )
              RtlGlobal.Abort() ;
            ext.YMin = __Global.VarToDouble( val ) ;

            val = oGisDb.sqlQueryGetField( getCmd( 18 ), 0 ) ;
            if ( RtlGlobal.VarIsNull( val ) || RtlGlobal.VarIsEmpty( val ) )
              RtlGlobal.Abort() ;
            ext.YMax = __Global.VarToDouble( val ) ;
          }
          finally {
            oGisDb.sqlQueryClose( 0 ) ;
          }
          Extent = ext ;
        }
        catch ( Exception ) {
          Extent = __Global.GisNoWorld() ;
        }
      }

      // Fields are read only after the master row is known, because the key column name decides
      // which field becomes the uid.
      macroQueryStructure() ;

      fixGEOUID = -1 ;

      FFileInfo = "" ;
      if ( isBlob )
        FFileInfo += "" ;
      else if ( isWkt )
        FFileInfo += "" ;
      else
        FFileInfo += "" ;
    }

    /// <inheritdoc/>
    protected internal override int cursorOpen() {
      // The base class picks the cursor index, and cursorSql grows to at least index+1. Each open
      // creates fresh objects of the five shape types that sqlQueryGetGeometry copies into.
      int cursor = base.cursorOpen() ;

      if ( cursor >= ( cursorSql != null ? cursorSql.Length : 0 ) )
        Array.Resize( ref cursorSql, cursor + 1 ) ;

      cursorSql[cursor].curInUse       = true ;
      cursorSql[cursor].currPoint      = new DRAROVEL_ShapePoint( null, null, false, -1, null ) ;
      cursorSql[cursor].currMultipoint = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null ) ;
      cursorSql[cursor].currArc        = new DRAROVEL_ShapeArc( null, null, false, -1, null ) ;
      cursorSql[cursor].currPolygon    = new DRAROVEL_ShapePolygon( null, null, false, -1, null ) ;
      cursorSql[cursor].currComplex    = new DRAROVEL_ShapeComplex( null, null, false, -1, null ) ;
      cursorSql[cursor].disableJoinPrimary = false ;

      // Cursors above 0 are also opened on oGisDb. Cursor 0 is not opened here; it is the one the
      // connection, structure and uid queries use directly.
      if ( cursor > 0 )
        oGisDb.cursorOpen( cursor ) ;

      return cursor ;
    }

    /// <inheritdoc/>
    protected internal override void cursorClose( int _cursor ) {
      object obj ;

      // Marks the slot free and frees its five preallocated shapes, storing back whatever
      // FreeObject leaves in each reference, then trims trailing free slots. With three slots and
      // only cursor 0 still in use, closing cursor 2 after cursor 1 shrinks the array to length 1.
      // Closing cursor 1 while 2 is in use shrinks nothing.
      cursorSql[_cursor].curInUse = false ;

      obj = cursorSql[_cursor].currPoint ;
      __Global.FreeObject( ref obj ) ;
      cursorSql[_cursor].currPoint = obj as DRAROVEL_ShapePoint ;

      obj = cursorSql[_cursor].currMultipoint ;
      __Global.FreeObject( ref obj ) ;
      cursorSql[_cursor].currMultipoint = obj as DRAROVEL_ShapeMultiPoint ;

      obj = cursorSql[_cursor].currArc ;
      __Global.FreeObject( ref obj ) ;
      cursorSql[_cursor].currArc = obj as DRAROVEL_ShapeArc ;

      obj = cursorSql[_cursor].currPolygon ;
      __Global.FreeObject( ref obj ) ;
      cursorSql[_cursor].currPolygon = obj as DRAROVEL_ShapePolygon ;

      obj = cursorSql[_cursor].currComplex ;
      __Global.FreeObject( ref obj ) ;
      cursorSql[_cursor].currComplex = obj as DRAROVEL_ShapeComplex ;

      int len = cursorSql != null ? cursorSql.Length : 0 ;
      for ( int i = len - 1 ; i >= 0 ; i-- ) {
        if ( cursorSql[i].curInUse )
          break ;
        Array.Resize( ref cursorSql, i ) ;
      }

      // The database cursor is closed only for indexes above 0 and while oGisDb exists, before the
      // base class releases the index.
      if ( _cursor > 0 && oGisDb != null )
        oGisDb.cursorClose( _cursor ) ;

      base.cursorClose( _cursor ) ;
    }

    /// <inheritdoc/>
    protected internal override void cursorFirst( int         _cursor,
                                                  bool        _viewerCS,
                                                  DRAROVEL_Extent _extent,
                                                  string      _query,
                                                  DRAROVEL_Shape  _shape,
                                                  string      _de9i,
                                                  bool        _skipDeleted
                                                ) {
      // Code pages are copied to the layer and to oGisDb before any query is built.
      iCodePage     = CodePage ;
      iOutCodePage  = OutCodePage ;
      iJoinCodePage = JoinCodePage ;
      oGisDb.iCodePage    = iCodePage ;
      oGisDb.iOutCodePage = iOutCodePage ;

      // The base method records the extent, query and shape filters in cursorState, and
      // prepareCandidates runs before the SQL query opens. cursorNext later draws on nextCandidate
      // when a database row gives no shape.
      cursorSql[_cursor].currShape = null ;
      try {
        base.cursorFirstInternal( _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted ) ;
        prepareCandidates( _cursor ) ;

        // The stored filter has its SQL macros expanded and a token replaced by the qualified key
        // column. fullSearch records the token test on the result. When true, it forces the
        // unfiltered query templates and an isInScope check on every shape.
        string query = __Global.ExpandSQLMacros( cursorState[_cursor].curQuery, FSQLDialectList ) ;
        query = __Global.ReplaceSQLToken( query, "", getCmdGEOUID( 1 ) ) ;
        cursorSql[_cursor].fullSearch = __Global.TestSQLTokens( query, "" ) ;

        if ( JoinPrimary == null )
          JoinPrimary = "" ;

        string order ;
        // While painting without a join key, one fixed order is used. When JoinPrimary is disabled
        // (GetShape does this), empty, a fixed text or either form of the key column, rows are
        // ordered by the qualified key column. Any other JoinPrimary orders by that column.
        if ( Viewer != null && Viewer.InPaint && String.IsNullOrEmpty( JoinPrimary ) )
          order = "" ;
        else if ( cursorSql[_cursor].disableJoinPrimary ||
                  String.IsNullOrEmpty( JoinPrimary ) ||
                  String.Compare( JoinPrimary, "", StringComparison.OrdinalIgnoreCase ) == 0 ||
                  String.Compare( JoinPrimary, getCmdGEOUID( 0 ), StringComparison.OrdinalIgnoreCase ) == 0 ||
                  String.Compare( JoinPrimary, getCmdGEOUID( 1 ), StringComparison.OrdinalIgnoreCase ) == 0
                )
          order = "" + getCmdGEOUID( 1 ) ;
        else
          order = "" + JoinPrimary ;

        string smartFilter ;
        // The smart-size filter applies only while painting layers that are neither points nor
        // Unknown. The smaller of the line and area smart sizes in pixels is divided by
        // findSmartSizeFactor times Zoom, and the extent columns are tested against the result.
        // For example, 4 pixels with factor 1 and zoom 2 gives 2.
        if ( Viewer != null && Viewer.InPaint ) {
          int pixels = Math.Min( Viewer.TwipsToPixels( Params.Line.SmartSize ),
                                 Viewer.TwipsToPixels( Params.Area.SmartSize )
                               ) ;
          double size = pixels / ( findSmartSizeFactor * Viewer.Zoom ) ;
          if ( size > 0 &&
               layerstp != DRAROVEL_ShapeType.gisShapeTypePoint &&
               layerstp != DRAROVEL_ShapeType.gisShapeTypeUnknown
             )
            smartFilter = RtlGlobal.Format( "",
                                            new object[] { getCmd( 65 ), getCmd( 64 ), __Global.DotFloatToStr( size ),
                                                           getCmd( 67 ), getCmd( 66 ), __Global.DotFloatToStr( size )
                                                         }
                                          ) ;
          else
            smartFilter = "" ;
        }
        else
          smartFilter = "" ;

        bool smallExtent ;
        // A whole-world or no-world raw extent counts as large. Otherwise the extent is small when
        // its area is under a quarter of the layer extent's area: in a 100 by 100 layer, a 40 by
        // 40 window (1600 against 2500) is small and selects entry 22 or 23.
        if ( __Global.GisIsWholeWorld( cursorState[_cursor].curRawExtent ) ||
             __Global.GisIsNoWorld( cursorState[_cursor].curRawExtent )
           )
          smallExtent = false ;
        else
          smallExtent = __Global.GisExtentArea( cursorState[_cursor].curExtent ) <
                        __Global.GisExtentArea( Extent ) / 4 ;

        // Template choice follows the list in prepareCommandList. Row-storage queries receive the
        // key column three times and no smart-filter or ordering argument.
        if ( __Global.GisIsWholeWorld( cursorState[_cursor].curRawExtent ) || !smallExtent ) {
          if ( String.IsNullOrEmpty( query ) || cursorSql[_cursor].fullSearch ) {
            if ( isBlob || isWkt )
              sqlQueryOpen( RtlGlobal.Format( getCmd( 24 ),
                                              new object[] { ViewFeatures, TableGeometry,
                                                             wrapNonEmpty( "", smartFilter, "" ),
                                                             nameColumnGeometry, nameColumnGeometry, order
                                                           }
                                            ),
                            _cursor
                          ) ;
            else
              sqlQueryOpen( RtlGlobal.Format( getCmd( 26 ),
                                              new object[] { ViewFeatures, TableGeometry, "",
                                                             nameColumnGeometry, nameColumnGeometry, nameColumnGeometry
                                                           }
                                            ),
                            _cursor
                          ) ;
          }
          else if ( isBlob || isWkt )
            sqlQueryOpen( RtlGlobal.Format( getCmd( 25 ),
                                            new object[] { ViewFeatures, TableGeometry, query,
                                                           wrapNonEmpty( "", smartFilter, "" ),
                                                           nameColumnGeometry, nameColumnGeometry, order
                                                         }
                                          ),
                          _cursor
                        ) ;
          else
            sqlQueryOpen( RtlGlobal.Format( getCmd( 27 ),
                                            new object[] { ViewFeatures, TableGeometry, query, "",
                                                           nameColumnGeometry, nameColumnGeometry, nameColumnGeometry
                                                         }
                                          ),
                          _cursor
                        ) ;
        }
        else {
          // The query extent is clipped to plus or minus 1e37, so the bounds formatted into SQL
          // stay finite.
          DRAROVEL_Extent ext = __Global.GisCommonExtent( cursorState[_cursor].curExtent,
                                                      __Global.GisExtent( -1e37, -1e37, 1e37, 1e37 )
                                                    ) ;
          if ( String.IsNullOrEmpty( query ) || cursorSql[_cursor].fullSearch ) {
            if ( isBlob || isWkt )
              sqlQueryOpen( RtlGlobal.Format( getCmd( 22 ),
                                              new object[] { ViewFeatures, TableGeometry,
                                                             __Global.DotFloatToStr( ext.XMin ),
                                                             __Global.DotFloatToStr( ext.XMax ),
                                                             __Global.DotFloatToStr( ext.YMin ),
                                                             __Global.DotFloatToStr( ext.YMax ),
                                                             wrapNonEmpty( "", smartFilter, "" ),
                                                             nameColumnGeometry, nameColumnGeometry, order
                                                           }
                                            ),
                            _cursor
                          ) ;
            else
              sqlQueryOpen( RtlGlobal.Format( getCmd( 26 ),
                                              new object[] { ViewFeatures, TableGeometry, "",
                                                             nameColumnGeometry, nameColumnGeometry, nameColumnGeometry
                                                           }
                                            ),
                            _cursor
                          ) ;
          }
          else if ( isBlob || isWkt )
            sqlQueryOpen( RtlGlobal.Format( getCmd( 23 ),
                                            new object[] { ViewFeatures, TableGeometry, query,
                                                           __Global.DotFloatToStr( ext.XMin ),
                                                           __Global.DotFloatToStr( ext.XMax ),
                                                           __Global.DotFloatToStr( ext.YMin ),
                                                           __Global.DotFloatToStr( ext.YMax ),
                                                           wrapNonEmpty( "", smartFilter, "" ),
                                                           nameColumnGeometry, nameColumnGeometry, order
                                                         }
                                          ),
                          _cursor
                        ) ;
          else
            sqlQueryOpen( RtlGlobal.Format( getCmd( 27 ),
                                            new object[] { ViewFeatures, TableGeometry, query, "",
                                                           nameColumnGeometry, nameColumnGeometry, nameColumnGeometry
                                                         }
                                          ),
                          _cursor
                        ) ;
        }

        // isFirst stops cursorNext from moving past the first row of a freshly opened BLOB or WKT
        // query.
        cursorSql[_cursor].isEof   = false ;
        cursorSql[_cursor].isFirst = true ;
        cursorNext( _cursor ) ;
      }
      catch ( Exception ) {
        // Any failure while building or opening the query leaves the cursor at end of data instead
        // of raising.
        cursorSql[_cursor].isEof = true ;
      }
    }

    /// <inheritdoc/>
    protected internal override void cursorNext( int _cursor ) {
      try {
        int cnt = 0 ;
        while ( !cursorEof( _cursor ) ) {
          cnt++ ;
          // HourglassShake is consulted every 1000 rows. A true result ends the call with no
          // shape, but without marking end of data.
          if ( cnt % 1000 == 0 && HourglassShake() ) {
            cursorSql[_cursor].currShape = null ;
            break ;
          }

          cursorSql[_cursor].currShape = null ;
          // BLOB and WKT hold one row per shape, so the query advances here except on the first
          // call. Row storage has already been advanced by sqlQueryGetGeometry.
          if ( isBlob || isWkt ) {
            if ( !oGisDb.sqlQueryEof( _cursor ) && !cursorSql[_cursor].isFirst )
              oGisDb.sqlQueryMoveNext( _cursor ) ;
          }
          cursorSql[_cursor].isFirst = false ;

          if ( !oGisDb.sqlQueryEof( _cursor ) )
            readShape( _cursor ) ;

          // When no database row gives a shape, candidates from prepareCandidates are returned
          // next. With none left and the query exhausted, the cursor reaches end of data; a row
          // that produced no shape is just passed over.
          if ( cursorSql[_cursor].currShape == null ) {
            cursorSql[_cursor].currShape = nextCandidate( _cursor ) ;
            if ( cursorSql[_cursor].currShape == null ) {
              if ( oGisDb.sqlQueryEof( _cursor ) ) {
                cursorSql[_cursor].isEof = true ;
                return ;
              }
              continue ;
            }
          }

          // A returned shape is removed from the candidates so it is not returned a second time.
          removeCandidate( _cursor, cursorSql[_cursor].currShape ) ;

          if ( cursorState[_cursor].curSkipDeleted && cursorSql[_cursor].currShape.IsDeleted )
            continue ;

          // isInScope is evaluated only for editable shapes, full searches, relation filters and
          // smart-sized shapes during paint. Other shapes rely on the SQL query's extent and
          // filter alone.
          if ( ( cursorSql[_cursor].currShape.IsEditable ||
                 cursorSql[_cursor].fullSearch ||
                 cursorState[_cursor].curRelShape != null ||
                 ( Viewer != null && Viewer.InPaint && cursorSql[_cursor].currShape.SmartSize != 0 )
               ) &&
               !isInScope( cursorSql[_cursor].currShape, _cursor )
             )
            continue ;

          return ;
        }
      }
      catch ( Exception ) {
        // Errors while reading end the iteration by marking end of data.
        cursorSql[_cursor].isEof = true ;
      }
    }

    /// <inheritdoc/>
    protected internal override bool cursorEof( int _cursor ) {
      return cursorSql[_cursor].isEof ;
    }

    /// <inheritdoc/>
    protected internal override DRAROVEL_Shape cursorShape( int _cursor ) {
      // Without a current shape, the base cursor's shape is returned.
      if ( cursorSql[_cursor].currShape != null )
        return cursorSql[_cursor].currShape ;
      else
        return base.cursorShape( _cursor ) ;
    }

    /// <inheritdoc/>
    protected override void doDestroy() {
      base.doDestroy() ;
    }

    /// <summary>
    ///   Create an instance.
    /// </summary>
    public DRAROVEL_LayerSqlOgisAbstract() {
      // Adds the database subtype to the layer's subtype set.
      FSubType = __Global.ConvertSubTypeSet(
                   __Global.ConvertSubTypeSet( FSubType ) +
                   new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.gisLayerSubTypeDatabase )
                 ) ;
      // A value of -1 makes the first GetLastUid in multi-user mode read the stored maximum.
      lastNewUid = -1 ;
      isWkt  = false ;
      isBlob = false ;
    }

    /// <inheritdoc/>
    public override void Build( string             _path,
                                DRAROVEL_Extent        _extent,
                                DRAROVEL_ShapeType     _type,
                                DRAROVEL_DimensionType _dim
                              ) {
      base.Build( _path, _extent, _type, _dim ) ;
      if ( IsReadOnly ) return ;

      // With a path, a new instance of the runtime type is created; Activator needs a public
      // parameterless constructor in subclasses. It copies parameters, path, SQL hook, coordinate
      // system and password handler, then connects and creates the master structures. Existing
      // layer tables are dropped, with both steps ignoring failures, before the tables are created
      // and the instance disconnects. The helper instance is freed in finally.
      if ( !String.IsNullOrEmpty( _path ) ) {
        DRAROVEL_LayerSqlOgisAbstract lv = Activator.CreateInstance( GetType() ) as DRAROVEL_LayerSqlOgisAbstract ;
        lv.FSQLParameters.Assign( FSQLParameters ) ;
        try {
          lv.Path = _path ;
          lv.oGisDb.OnSQLExecute = oGisDb.OnSQLExecute ;
          lv.CS = CS ;
          lv.FOnPassword = FOnPassword ;
          lv.macroConnect() ;
          try {
            try {
              lv.macroMasterCreate() ;
            }
            catch ( Exception ) {
            }
            try {
              lv.macroTableDrop() ;
            }
            catch ( Exception ) {
            }
            lv.macroTableCreate( _extent, _type, _dim ) ;
          }
          finally {
            lv.macroDisconnect() ;
          }
        }
        finally {
          object obj = lv ;
          __Global.FreeObject( ref obj ) ;
        }
      }
      else {
        // Without a path the same steps run on this instance, except that existing tables are not
        // dropped first.
        macroConnect() ;
        try {
          try {
            macroMasterCreate() ;
          }
          catch ( Exception ) {
          }
          macroTableCreate( _extent, _type, _dim ) ;
        }
        finally {
          macroDisconnect() ;
        }
      }
    }

    /// <inheritdoc/>
    public override void ImportLayer( DRAROVEL_LayerVector _layer,
                                      DRAROVEL_Extent      _extent,
                                      DRAROVEL_ShapeType   _type,
                                      string           _scope,
                                      bool             _truncated
                                    ) {
      // Replaces this layer's tables with a copy of _layer. Old tables are dropped, with failures
      // ignored, and Build recreates them with a zero extent and the source dimension. The
      // structure is then imported, names are fitted to entry 58, and columns are added through
      // macroTableAlter before shapes are copied in one update batch.
      if ( IsReadOnly ) return ;
      if ( _layer == null ) return ;

      uint   cnt      = 0 ;
      int    endUid   = _layer.GetLastUid() ;
      bool   abort    = false ;

      Extent = _layer.Extent ;
      DRAROVEL_ShapeType     stype = _type ;
      DRAROVEL_DimensionType dim ;
      bool               first = true ;

      if ( _layer.Viewer != null )
        _layer.Viewer.BusyPrepare( _layer,
                                   RtlGlobal.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ),
                                                     new object[] { Name }
                                                   )
                                 ) ;

      string oldView = FViewFeatures ;
      if ( AssignedEventBusy() )
        FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, abort ) ) ;
      try {
        try {
          macroConnect() ;
          macroTableDrop() ;
          macroDisconnect() ;
        }
        catch ( Exception ) {
        }

        // ViewFeatures is reassigned during the import and restored from oldView in the final
        // block.
        ViewFeatures = "" ;
        Build( Path, __Global.GisExtent( 0, 0, 0, 0 ), _type, _layer.DefaultDimension ) ;
        dim = _layer.DefaultDimension ;
        SupportedDimensions = _layer.SupportedDimensions ;
        macroConnect() ;
        ViewFeatures = "" ;
        Fields.Clear() ;
        ImportStructure( _layer ) ;

        int maxNameLen ;
        try {
          maxNameLen = RtlGlobal.StrToInt( getCmd( 58 ) ) ;
        }
        catch ( Exception ) {
          maxNameLen = 16 ;
        }
        PrepareExportFieldNames( maxNameLen ) ;
        macroTableAlter( this ) ;
        ExportStructureToFLD() ;

        macroUpdateStart() ;
        macroBeginBatchMode() ;
        try {
          DRAROVEL_LayerVectorEnumerator en = _layer.Loop( _extent, _scope ).GetEnumerator() ;
          object obj ;
          try {
            while ( en.MoveNext() ) {
              DRAROVEL_Shape shp     = en.GetCurrent() ;
              // Each source shape is prepared for export in this layer's coordinate system and
              // extent. Deleted shapes are skipped, and so are shapes of another type unless _type
              // is Unknown.
              DRAROVEL_Shape shp_tmp = shp.PrepareExportShape( CS, _extent, _truncated, true ) ;
              if ( shp_tmp != null ) {
                try {
                  if ( !shp_tmp.IsDeleted &&
                       ( shp_tmp.ShapeType == stype || stype == DRAROVEL_ShapeType.gisShapeTypeUnknown )
                     ) {
                    // The extent starts from the first accepted shape and grows with each later
                    // one. The first accepted shape's dimension is what the master row records.
                    if ( first ) {
                      Extent = shp_tmp.Extent ;
                      first  = false ;
                      dim    = shp_tmp.Dimension ;
                    }
                    else
                      Extent = __Global.GisMaxExtent( Extent, shp_tmp.Extent ) ;
                    // Import mode makes macroShapeUpdate allocate consecutive uids instead of
                    // keeping the source uids.
                    macroShapeUpdate( shp_tmp, true ) ;
                  }
                }
                finally {
                  // The prepared copy is freed only when PrepareExportShape returned a different
                  // object.
                  if ( !Object.ReferenceEquals( shp, shp_tmp ) ) {
                    obj = shp_tmp ;
                    __Global.FreeObject( ref obj ) ;
                  }
                }
              }

              // cnt is tested before it is increased, so progress is reported at the 2nd, 102nd,
              // 202nd enumerated shape and so on. Either the viewer or the busy event can stop the
              // loop.
              if ( cnt % 100 == 1 ) {
                if ( _layer.Viewer != null ) {
                  _layer.Viewer.BusyShake( _layer, shp.Uid, endUid, ref abort ) ;
                  if ( abort ) break ;
                }
                if ( AssignedEventBusy() ) {
                  DRAROVEL_BusyEventArgs args = new DRAROVEL_BusyEventArgs( shp.Uid, endUid, abort ) ;
                  try {
                    FireEventBusy( _layer, args ) ;
                  }
                  finally {
                    abort = args.Abort ;
                    obj = args ;
                    __Global.FreeObject( ref obj ) ;
                  }
                  if ( abort ) break ;
                }
              }
              cnt++ ;
            }
          }
          finally {
            obj = en ;
            __Global.FreeObject( ref obj ) ;
          }
        }
        finally {
          // The master row, the update batch and batch mode are finished even when copying fails
          // or is stopped.
          macroMasterUpdate( Extent, stype, "", dim ) ;
          macroUpdateEnd() ;
          macroEndBatchMode() ;
          FIsModified = false ;
        }
      }
      finally {
        // The layer is disconnected, its cached items and fields are dropped, and it is reopened
        // with the old view. Failures in this step are ignored.
        try {
          macroDisconnect() ;
          Items.Clear() ;
          Fields.Clear() ;
          FIsModified = false ;
          FIsOpened   = false ;
          ViewFeatures = oldView ;
          Open() ;
        }
        catch ( Exception ) {
        }

        if ( _layer.Viewer != null )
          _layer.Viewer.BusyRelease( _layer ) ;
        if ( AssignedEventBusy() )
          FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, abort ) ) ;
      }
    }

    /// <inheritdoc/>
    public override void MergeLayer( DRAROVEL_LayerVector _layer,
                                     DRAROVEL_Extent      _extent,
                                     DRAROVEL_ShapeType   _type,
                                     string           _scope,
                                     bool             _truncated,
                                     bool             _restrict
                                   ) {
      // Appends _layer's shapes to the existing tables without dropping them. Field names on both
      // layers are fitted to entry 58, and the structures are merged, restricted when _restrict is
      // set. The shapes are then written with fresh uids.
      if ( IsReadOnly ) return ;
      if ( _layer == null ) return ;

      bool   abort   = false ;
      string oldView = FViewFeatures ;

      macroConnect() ;

      int endUid = _layer.GetLastUid() ;
      Extent = Extent ;
      // A whole-world extent is replaced by the first accepted shape's extent. Otherwise the
      // current extent is widened by each shape.
      bool first = __Global.GisIsWholeWorld( Extent ) ;
      uint cnt   = 0 ;
      DRAROVEL_ShapeType stype = _type ;

      if ( _layer.Viewer != null )
        _layer.Viewer.BusyPrepare( _layer,
                                   RtlGlobal.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ),
                                                     new object[] { Name }
                                                   )
                                 ) ;
      if ( AssignedEventBusy() )
        FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, abort ) ) ;
      try {
        int maxNameLen ;
        try {
          maxNameLen = RtlGlobal.StrToInt( getCmd( 58 ) ) ;
        }
        catch ( Exception ) {
          maxNameLen = 16 ;
        }

        ViewFeatures = "" ;
        PrepareExportFieldNames( maxNameLen ) ;
        _layer.PrepareExportFieldNames( maxNameLen, !Object.ReferenceEquals( this, _layer ) ) ;
        MergeStructure( _layer, _restrict, true ) ;

        macroUpdateStart() ;
        try {
          DRAROVEL_LayerVectorEnumerator en = _layer.Loop( _extent, _scope ).GetEnumerator() ;
          object obj ;
          try {
            while ( en.MoveNext() ) {
              DRAROVEL_Shape shp     = en.GetCurrent() ;
              DRAROVEL_Shape shp_tmp = shp.PrepareExportShape( CS, _extent, _truncated, true ) ;
              if ( shp_tmp != null ) {
                try {
                  if ( !shp_tmp.IsDeleted &&
                       ( shp_tmp.ShapeType == stype || stype == DRAROVEL_ShapeType.gisShapeTypeUnknown )
                     ) {
                    if ( first ) {
                      Extent = shp_tmp.Extent ;
                      first  = false ;
                    }
                    else
                      Extent = __Global.GisMaxExtent( Extent, shp_tmp.Extent ) ;
                    macroShapeUpdate( shp_tmp, true ) ;
                  }
                }
                finally {
                  if ( !Object.ReferenceEquals( shp, shp_tmp ) ) {
                    obj = shp_tmp ;
                    __Global.FreeObject( ref obj ) ;
                  }
                }
              }

              // Progress checks work as in ImportLayer: at the 2nd, 102nd, 202nd enumerated shape.
              if ( cnt % 100 == 1 ) {
                if ( _layer.Viewer != null ) {
                  _layer.Viewer.BusyShake( _layer, shp.Uid, endUid, ref abort ) ;
                  if ( abort ) break ;
                }
                if ( AssignedEventBusy() ) {
                  DRAROVEL_BusyEventArgs args = new DRAROVEL_BusyEventArgs( shp.Uid, endUid, abort ) ;
                  try {
                    FireEventBusy( _layer, args ) ;
                  }
                  finally {
                    abort = args.Abort ;
                    obj = args ;
                    __Global.FreeObject( ref obj ) ;
                  }
                  if ( abort ) break ;
                }
              }
              cnt++ ;
            }
          }
          finally {
            obj = en ;
            __Global.FreeObject( ref obj ) ;
          }
        }
        finally {
          // The master row records the merged extent with this layer's Table and default
          // dimension, even when copying stopped early.
          macroMasterUpdate( Extent, stype, Table, DefaultDimension ) ;
          macroUpdateEnd() ;
          FIsModified = false ;
        }
      }
      finally {
        ViewFeatures = oldView ;
        if ( _layer.Viewer != null )
          _layer.Viewer.BusyRelease( _layer ) ;
        if ( AssignedEventBusy() )
          FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, abort ) ) ;
      }
    }

    /// <summary>
    ///   Re-read the layer structure.
    /// </summary>
    public void ReStructure() {
      // Re-reads the field list from the database.
      macroQueryStructure() ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_Strings GetAvailableLayers() {
      // Lists the registered layers. Any failure is swallowed, and the method returns whatever was
      // collected, possibly nothing.
      DRAROVEL_Strings list = new DRAROVEL_StringList() ;

      try {
        macroConnect() ;
        try {
          try {
            // The layer's own master row is opened and closed first; if that throws, the listing
            // is skipped.
            sqlQueryOpen( RtlGlobal.Format( getCmd( 7 ),
                                            new object[] { getCmdSRSTable(),
                                                           prepareMasterQuery( strCatalog, strSchema, strName, true )
                                                         }
                                          ),
                          0
                        ) ;
            oGisDb.sqlQueryClose( 0 ) ;

            oGisDb.sqlQueryOpen( getCmd( 8 ), 0 ) ;
            while ( !oGisDb.sqlQueryEof( 0 ) ) {
              string name = __Global.VarToString( oGisDb.sqlQueryGetFieldById( 0, 0 ) ) ;
              int    code = __Global.VarToInt32( oGisDb.sqlQueryGetFieldById( 1, 0 ) ) ;
              DRAROVEL_ShapeType stype ;

              // Stored codes are mapped as in setUp (0 and 1 point, 7 multipoint, 3 and 9 arc, 5
              // and 11 polygon, others point) and then renumbered for the list as point 1,
              // multipoint 2, arc 3, polygon 4. A stored 11 ends up as 4.
              switch ( code ) {
                case 0 :
                case 1 :
                  stype = DRAROVEL_ShapeType.gisShapeTypePoint ;
                  break ;
                case 7 :
                  stype = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
                  break ;
                case 3 :
                case 9 :
                  stype = DRAROVEL_ShapeType.gisShapeTypeArc ;
                  break ;
                case 5 :
                case 11 :
                  stype = DRAROVEL_ShapeType.gisShapeTypePolygon ;
                  break ;
                default :
                  stype = DRAROVEL_ShapeType.gisShapeTypePoint ;
                  break ;
              }

              switch ( stype ) {
                case DRAROVEL_ShapeType.gisShapeTypePoint      : code = 1 ; break ;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : code = 2 ; break ;
                case DRAROVEL_ShapeType.gisShapeTypeArc        : code = 3 ; break ;
                case DRAROVEL_ShapeType.gisShapeTypePolygon    : code = 4 ; break ;
                case DRAROVEL_ShapeType.gisShapeTypeComplex    : code = 5 ; break ;
                default                                    : code = 0 ; break ;
              }

              list.AddObject( name, code ) ;
              oGisDb.sqlQueryMoveNext( 0 ) ;
            }
          }
          catch ( Exception ) {
          }
        }
        finally {
          oGisDb.sqlQueryClose( 0 ) ;
          macroDisconnect() ;
        }
      }
      catch ( Exception ) {
      }

      return list ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_Shape GetShape( int _uid, int _cursor ) {
      // Searches for the uid in this order: the base lookup, the cursor's current shape, the
      // remaining rows of the current scan, and finally a new query.
      DRAROVEL_Shape shp = base.GetShape( _uid, _cursor ) ;
      if ( shp != null ) return shp ;

      if ( cursorShape( _cursor ) != null && cursorShape( _cursor ).Uid == _uid )
        return cursorShape( _cursor ) ;

      while ( !cursorEof( _cursor ) ) {
        cursorNext( _cursor ) ;
        if ( cursorShape( _cursor ) != null && cursorShape( _cursor ).Uid == _uid )
          return cursorShape( _cursor ) ;
      }

      // The new query orders by the key column and uses entry 56 formatted with the uid and
      // uid+500, for example 1000 and 1500, with deleted shapes skipped. The flag is reset in
      // finally.
      cursorSql[_cursor].disableJoinPrimary = true ;
      try {
        cursorFirst( _cursor, false, __Global.GisWholeWorld(),
                     RtlGlobal.Format( getCmd( 56 ),
                                       new object[] { getCmdGEOUID( 1 ), _uid, getCmdGEOUID( 1 ), _uid + 500 }
                                     ),
                     null, "", true
                   ) ;
      }
      finally {
        cursorSql[_cursor].disableJoinPrimary = false ;
      }

      if ( cursorShape( _cursor ) != null && cursorShape( _cursor ).Uid == _uid )
        return cursorShape( _cursor ) ;

      // When nothing matched, the base result is returned, which is null at this point.
      return shp ;
    }

    /// <inheritdoc/>
    public override int GetLastUid() {
      int result ;

      // Multi-user mode reads the stored maximum once and then serves the cached counter.
      // Single-user mode returns the larger of the stored maximum and the base class's value.
      if ( MultiUserMode == DRAROVEL_MultiUser.gisMultiUser ) {
        if ( lastNewUid == -1 )
          lastNewUid = macroUidLast() ;
        result = lastNewUid ;
      }
      else {
        int last = macroUidLast() ;
        result = base.GetLastUid() ;
        if ( last > result )
          result = last ;
      }

      return result ;
    }

    /// <inheritdoc/>
    public override int GetNewUid() {
      // In multi-user mode the counter is only incremented, and no database row exists until
      // macroShapeUpdate appends one; with 57 cached, the next calls return 58 and then 59. In
      // single-user mode macroUidReserve inserts a reserved row and returns its uid.
      if ( MultiUserMode == DRAROVEL_MultiUser.gisMultiUser ) {
        lastNewUid++ ;
        return lastNewUid ;
      }
      else
        return macroUidReserve() ;
    }

    /// <inheritdoc/>
    public override void SaveData() {
      // Writes pending edits. Columns are altered first, then every modified item is removed or
      // updated inside one update batch, and the master row is refreshed at the end.
      if ( IsReadOnly ) return ;

      iCodePage     = CodePage ;
      iOutCodePage  = OutCodePage ;
      iJoinCodePage = JoinCodePage ;

      base.SaveData() ;

      uint cnt   = 0 ;
      int  total = Items.Count ;
      bool abort = false ;

      if ( Viewer != null )
        Viewer.BusyPrepare( this,
                            RtlGlobal.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ),
                                              new object[] { Name }
                                            )
                          ) ;
      try {
        // SQLite layers are not reconnected here.
        if ( !oGisDb.IsSqlite )
          macroConnect() ;

        macroTableAlter( this ) ;
        bool first = true ;
        ExportStructureToFLD() ;

        bool done = false ;
        macroUpdateStart() ;
        try {
          for ( int i = 0 ; i < Items.Count ; i++ ) {
            DRAROVEL_Shape shp = Items[i] as DRAROVEL_Shape ;
            // Unmodified items are skipped, and deleted ones are removed by uid.
            if ( !shp.IsModified )
              continue ;

            if ( shp.IsDeleted )
              macroShapeDelete( shp.Uid ) ;
            else {
              // A no-world or whole-world extent is replaced by the first written shape's extent,
              // and each written shape then widens it.
              if ( first ) {
                if ( __Global.GisIsNoWorld( Extent ) || __Global.GisIsWholeWorld( Extent ) )
                  Extent = shp.Extent ;
                first = false ;
              }
              Extent = __Global.GisMaxExtent( Extent, shp.Extent ) ;
              macroShapeUpdate( shp, false ) ;

              cnt++ ;
              // Progress is shown at the 1st, 101st, 201st written shape. Stopping here ends the
              // loop, but the run still counts as finished.
              if ( cnt % 100 == 1 && Viewer != null ) {
                Viewer.BusyShake( this, i + 1, total, ref abort ) ;
                if ( abort ) break ;
              }
            }
          }
          // done is set only when the loop completes or is stopped. After an exception the master
          // row is not updated and Items are kept.
          done = true ;
        }
        finally {
          if ( done ) {
            if ( !first )
              macroMasterUpdate( Extent, DefaultShapeType, Table, DefaultDimension ) ;
            Items.Clear() ;
          }
          // In every case the batch is closed, the fields are re-read and cursor 0's shape is
          // dropped.
          macroUpdateEnd() ;
          macroQueryStructure() ;
          FIsModified = false ;
          cursorSql[0].currShape = null ;
        }
      }
      finally {
        if ( Viewer != null )
          Viewer.BusyRelease( this ) ;
      }
    }

    /// <inheritdoc/>
    public override void Dormant() {
      // Closes cursor 0 and both table slots after the base class.
      base.Dormant() ;
      oGisDb.sqlQueryClose( 0 ) ;
      oGisDb.sqlTableClose( 0 ) ;
      oGisDb.sqlTableClose( 1 ) ;
    }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass() {
      return MetaClass.fInstance ;
    }

    /// <summary>
    ///   Master table name.
    /// </summary>
    public string TableMaster {
      get {
        return getTableMaster() ;
      }
    }

    /// <summary>
    ///   Geometry table name.
    /// </summary>
    public string TableGeometry {
      get {
        // The prepare methods compare their table argument with this value by string equality, so
        // callers must pass exactly this schema-qualified text to get the geometry-table branch.
        return getTableGeometry() ;
      }
    }

    /// <summary>
    ///   Features table name.
    /// </summary>
    public string TableFeatures {
      get {
        return getTableFeatures() ;
      }
    }

    /// <summary>
    /// Returns an empty string for a null or empty value, so prefix and suffix appear only around a
    /// real filter. cursorFirst uses it for the smart-size filter.
    /// </summary>
    private string wrapNonEmpty( string _prefix, string _value, string _suffix ) {
      if ( String.IsNullOrEmpty( _value ) )
        return "" ;
      else
        return _prefix + _value + _suffix ;
    }

    /// <summary>
    ///   Metaclass of the layer.
    /// </summary>
    public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass {
      /// <summary>
      /// Single instance, created by the static constructor and returned by Instance and
      /// GetMetaClass.
      /// </summary>
      internal static readonly MetaClass fInstance ;

      static MetaClass() {
        fInstance = new MetaClass() ;
      }

      /// <summary>
      ///   Create an instance.
      /// </summary>
      public MetaClass() {
      }

      /// <summary>
      ///   Metaclass instance.
      /// </summary>
      public static MetaClass Instance {
        get {
          return fInstance ;
        }
      }

      /// <inheritdoc/>
      public override Type ActualType {
        get {
          return typeof( DRAROVEL_LayerSqlOgisAbstract ) ;
        }
      }

      /// <inheritdoc/>
      public override object @new() {
        // Creation through the metaclass is refused, since the layer class is abstract.
        throw new Exception( "" ) ;
      }
    }
  }
}
