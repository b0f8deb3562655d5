/*
 * Abstract vector layer that keeps its shapes and attributes in an SQL spatial database through
 * the shared oGisDb connection; concrete subclasses supply the geometry read and write primitives
 * declared abstract here. macroConnect parses the layer name, connects, and reads the geometry
 * column, table names, srid and shape-type code from a metadata row. setUp then loads the
 * coordinate system, extent and field list. Reading runs through per-cursor state in cursorSql:
 * cursorFirst builds and opens a query on a numbered database cursor, and cursorNext steps through
 * its rows and the edit candidates. Writing runs through Build, macroTableCreate, macroTableAlter
 * and macroShapeUpdate inside restructure or update transactions. All SQL text comes from getCmd
 * indices, and macroConnect fills the command list when it is empty.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Base for database-backed vector layers. It is marked abstract, and MetaClass.@new throws, so
    /// only subclasses that implement the seven sql* primitives can be created.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public abstract class DRAROVEL_LayerSqlIfxAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
      /// <summary>
      /// Read state for one cursor. Entries are indexed by the cursor number that base.cursorOpen
      /// hands out, so two cursors can walk the table independently without sharing a current row.
      /// </summary>
      public struct T_cursorSql_LayerSqlIfx
      {
        /// <summary>
        /// Marks the slot as taken. cursorClose trims the array from the end back to the last slot
        /// still in use.
        /// </summary>
        internal bool                 curInUse      ;
        /// <summary>
        /// Set by cursorFirst so that the first cursorNext reads the row the query opened on,
        /// instead of moving past it.
        /// </summary>
        internal bool                 isFirst       ;
        /// <summary>
        /// Returned by cursorEof. It is also set whenever cursorFirst or cursorNext catches an
        /// exception, so a failed query looks like an empty result.
        /// </summary>
        internal bool                 isEof         ;
        /// <summary>
        /// GetShape sets this around its own uid lookup through cursorFirst and clears it again in
        /// a finally block.
        /// </summary>
        internal bool                 disableJoinPrimary;
        internal bool                 disableJoin   ;
        /// <summary>
        /// True when the expanded query still contains the $EXTENT token. cursorNext then checks
        /// the scope of every row, and cursorFirst drops the attribute filter from the SQL.
        /// </summary>
        internal bool                 fullSearch    ;
        /// <summary>
        /// Shape the cursor currently points at. Null means no shape is loaded, and cursorShape
        /// then falls back to the base class.
        /// </summary>
        internal DRAROVEL_Shape           currShape     ;
        /// <summary>
        /// The four per-type shape objects are created in cursorOpen and freed in cursorClose, so
        /// they live exactly as long as the cursor slot.
        /// </summary>
        internal DRAROVEL_ShapePoint      currPoint     ;
        internal DRAROVEL_ShapeArc        currArc       ;
        internal DRAROVEL_ShapePolygon    currPolygon   ;
        internal DRAROVEL_ShapeMultiPoint currMultipoint;
      };
      /// <summary>
      /// Grown on demand by cursorOpen to cursor+1 entries and shrunk by cursorClose. Code that
      /// indexes it must use only open cursor numbers.
      /// </summary>
      protected internal T_cursorSql_LayerSqlIfx[] cursorSql ;
      /// <summary>
      /// Upper-cased STORAGE connection parameter. macroConnect rejects any value other than CLOB.
      /// </summary>
      protected internal String  storageName  ;
      /// <summary>
      /// Cached comma-separated column list. An empty value makes prepareColumnsNames and
      /// prepareColumnsNamesEx rebuild it. cursorFirst clears it before the non-box queries.
      /// </summary>
      protected internal String  columnsNames ;
      /// <summary>
      /// Set in macroConnect to getCmd(70). Used as the ORDER BY column in setUp and as the seed of
      /// the skip list in prepareColumnsNames.
      /// </summary>
      protected internal String  nameColumnFeaUid;
      /// <summary>
      /// Geometry column. It comes from the metadata row in macroConnect, or from getCmd(71) in
      /// macroTableCreate, and getCmdGEOMETRY returns it.
      /// </summary>
      protected internal String  nameColumnGeometry;
      /// <summary>
      /// parseConfigLayerName sets both table names to strName, and macroConnect and macroTableDrop
      /// then read both from the same metadata field. The two therefore normally hold the same
      /// table.
      /// </summary>
      protected internal String  nameTableFeatures;
      protected internal String  nameTableGeometry ;
      /// <summary>
      /// Spatial reference id. It comes from metadata in macroConnect or is allocated in
      /// macroTableCreate, and it is passed to ST_GeomFromText in the cursor queries.
      /// </summary>
      protected internal int     srId         ;
      /// <summary>
      /// True unless the DDIMMEMPLACED parameter is YES. When true, the DE9-IM relation is placed
      /// in the SQL rather than evaluated by the base class.
      /// </summary>
      protected internal bool    isDe9iOnServerSide;
      /// <summary>
      /// Last uid handed out during an import. -1 means unknown, and macroShapeUpdate then fetches
      /// it from macroUidLast before the next append.
      /// </summary>
      protected internal int     lastUid;
      /// <summary>
      /// Reset to -1 by setUp.
      /// </summary>
      protected internal int     fixGEOUID ;
      /// <summary>
      /// The three name parts come from parseConfigLayerName and are always lower-cased. Missing
      /// catalog or schema parts are filled from a server query.
      /// </summary>
      protected internal String  strCatalog  ;
      protected internal String  strSchema   ;
      protected internal String  strName     ;

      /// <summary>
      /// readShape reads cursorSql[_cursor].currShape right after this call, so an implementation
      /// is expected to leave the shape for the current row of that cursor there.
      /// </summary>
      abstract protected void      sqlQueryGetGeometry( int _uid, DRAROVEL_ShapeType _shapetype, int _cursor );
      abstract protected String    sqlQueryNameGEOUID(  int _cursor );
      /// <summary>
      /// Returns the raw uid value of the cursor's current row. Callers convert it with VarToInt32.
      /// </summary>
      abstract protected Object    sqlQueryGetGEOUID(   int _cursor );
      /// <summary>
      /// The table primitives work on a numbered table slot, always 0 in this class. The order of
      /// use is: append or open-for-write, set geometry and fields, then post.
      /// </summary>
      abstract protected void      sqlTableAppend(      int _id, String _table );
      abstract protected void      sqlTableOpenWrite(   int _id, String _table,  String _uidCol, int _uidVal );
      abstract protected void      sqlTablePost(        int _id );
      abstract protected void      sqlTableSetGeometry( int _id, String _name, DRAROVEL_Shape _shp );

      /// <summary>
      /// Text of command 57, exposed through the TableMaster property.
      /// </summary>
      protected String getTableMaster()
      {
        return getCmd(57);
      }

      protected String getTableGeometry()
      {
          // Builds a schema-qualified, double-quoted name when a schema is known. With strSchema
          // "gis" and nameTableGeometry "roads" it gives "gis"."roads", including the quotes.
          // Without a schema it gives the bare roads.
          String tab;
          if ( !  __Global.IsStringEmpty(strSchema) )
              tab = LorlaRel.RTL.__Global.Format( @"""{0}"".""{1}""", strSchema, nameTableGeometry );
          else
              tab = nameTableGeometry;

          return tab;
      }

      protected String getTableFeatures()
      {
          // Same quoting rule as getTableGeometry, applied to nameTableFeatures. Every SQL that
          // uses TableFeatures gets the schema prefix whenever strSchema is set.
          String tab;
          if ( ! __Global.IsStringEmpty(strSchema) )
              tab = LorlaRel.RTL.__Global.Format( @"""{0}"".""{1}""", strSchema, nameTableFeatures );
          else
              tab = nameTableFeatures;

          return tab;
      }

      protected void  readShape( int _cursor )
      {
          // Loads the current row as a shape. The uid is taken from the row, the layer's
          // DefaultShapeType is used as the expected type, and the result is passed through
          // getEdited. Whatever getEdited returns becomes currShape, and cursorNext skips the row
          // when that is null.
          int uid = __Global.VarToInt32 (sqlQueryGetGEOUID( _cursor )) ;
          DRAROVEL_ShapeType shapetype  = this.DefaultShapeType ;
          sqlQueryGetGeometry     ( uid, shapetype , _cursor ) ;
          cursorSql[_cursor].currShape = this.getEdited(cursorSql[_cursor].currShape);
      }

      protected String getCmdGEOUID(int _id)
      {
        // _id is ignored; the result is always the text of command 70, the same text used
        // elsewhere as the uid column name.
        return getCmd(70);
      }
      protected String getCmdSHAPETYPE()
      {
        return getCmd(60);
      }
      protected String getCmdGEOMETRY()
      {
        // Returns the stored geometry column name directly rather than a command text.
        return nameColumnGeometry;
      }
      protected String getCmdGEOMETRY_CAST()
      {
        return getCmd(72);
      }
      /// <summary>
      /// String form of the page size. It must stay in step with getBufferSize, because both are
      /// baked into the paged templates.
      /// </summary>
      protected String getCmdBufferSize()
      {
        return LorlaRel.RTL.__Global.IntToStr( 2000 );
      }
      protected int getBufferSize()
      {
        // Page size used by prepareSelectCommandEx and by the DISTINCT templates built in
        // prepareCommandList.
        return 2000 ;
      }

      override protected void prepareCommandList()
      {
        // Builds the SQL template table. Tokens such as %TAB_GEO%, %GEOMETRY%, %UID% and %UID_FIX%
        // are placeholders expanded later with the dialect list. macroConnect calls this again
        // once the shape type is known, so edits here take effect on reconnect.
        initializeCommandList( 82 );

        // Entry 0 is a bare placeholder token, not a statement.
        FSQLCommands[0] = @"%UID_0%" ;
        // Geometry-grouped templates come in threes: count, select and select distinct. The four
        // variants are: extent filter only, extent plus %UID%<=%UID_FIX%, no filter, and uid
        // filter only.
        FSQLCommands[00+1] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%) GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+2] = @"SELECT %GEOMETRY%,ST_GeometryType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) % GROUP BY %GEOMETRY%" ;
        // The DISTINCT variants splice in getBufferSize twice, so changing the page size changes
        // these statements too.
        FSQLCommands[00+3] = @"SELECT DISTINCT %GEOMETRY% FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) % """ + getBufferSize() + @""" + 1," + getBufferSize() + @""")) and (%UID%> %UID_FIX%) % GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+4] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%) AND (%UID%<= %UID_FIX%) GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+5] = @"SELECT %GEOMETRY%,ST_GeometryType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) AND (%UID%<= %UID_FIX%) % GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+6] = @"SELECT DISTINCT %GEOMETRY% FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) AND (%UID%<= %UID_FIX%) % """ + getBufferSize() + @""" + 1," + getBufferSize() + @""")) and (%UID%> %UID_FIX%) % GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+7] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+8] = @"SELECT %GEOMETRY%,ST_GeometryType(%GEOMETRY%) FROM ""%TAB_GEO%"" % GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+9] = @"SELECT DISTINCT %GEOMETRY% FROM ""%TAB_GEO%"" % """ + getBufferSize() + @""" + 1," + getBufferSize() + @""")) and (%UID%> %UID_FIX%) % GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+10] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %UID%<= %UID_FIX% GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+11] = @"SELECT %GEOMETRY%,ST_GeometryType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%UID%<= %UID_FIX%) % GROUP BY %GEOMETRY%" ;
        FSQLCommands[00+12] = @"SELECT DISTINCT %GEOMETRY% FROM ""%TAB_GEO%"" WHERE (%UID%<= %UID_FIX%) % """ + getBufferSize() + @""" + 1," + getBufferSize() + @""")) and (%UID%> %UID_FIX%) % GROUP BY %GEOMETRY%" ;
        // The same count, select and distinct pattern, grouped by ST_Label of the geometry.
        FSQLCommands[00+13] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%) GROUP BY ST_Label(%GEOMETRY%) DB2GSEMICOLON S_Label(%GEOMETRY%)" ;
        FSQLCommands[00+16] = @"SELECT ST_Label(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) % GROUP BY ST_Label(%GEOMETRY%) DB2GSEMICOLON S_Label(%GEOMETRY%)" ;
        FSQLCommands[00+17] = @"SELECT DISTINCT ST_Label(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) % " ;
        FSQLCommands[00+14] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%) AND (%UID%<= %UID_FIX%) GROUP BY ST_Label(%GEOMETRY%) DB2GSEMICOLON S_Label(%GEOMETRY%)" ;
        FSQLCommands[00+15] = @"SELECT ST_Label(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) AND (%UID%<= %UID_FIX%) % GROUP BY ST_Label(%GEOMETRY%) DB2GSEMICOLON S_Label(%GEOMETRY%)" ;
        FSQLCommands[00+18] = @"SELECT DISTINCT ST_Label(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) AND (%UID%<= %UID_FIX%) % " ;
        FSQLCommands[00+19] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" GROUP BY ST_Label(%GEOMETRY%) DB2GSEMICOLON S_Label(%GEOMETRY%)" ;
        FSQLCommands[00+20] = @"SELECT ST_Label(%GEOMETRY%) FROM ""%TAB_GEO%"" % GROUP BY ST_Label(%GEOMETRY%) DB2GSEMICOLON S_Label(%GEOMETRY%)" ;
        FSQLCommands[00+21] = @"SELECT DISTINCT ST_Label(%GEOMETRY%) FROM ""%TAB_GEO%"" % " ;
        FSQLCommands[00+22] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %UID%<= %UID_FIX% GROUP BY ST_Label(%GEOMETRY%) DB2GSEMICOLON S_Label(%GEOMETRY%)" ;
        FSQLCommands[00+23] = @"SELECT ST_Label(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%UID%<= %UID_FIX%) % GROUP BY ST_Label(%GEOMETRY%) DB2GSEMICOLON S_Label(%GEOMETRY%)" ;
        FSQLCommands[00+24] = @"SELECT DISTINCT ST_Label(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%UID%<= %UID_FIX%) % " ;
        // The same pattern grouped by ST_SubType.
        FSQLCommands[00+25] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%) GROUP BY ST_SubType(%GEOMETRY%)" ;
        FSQLCommands[00+26] = @"SELECT ST_SubType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) % GROUP BY ST_SubType(%GEOMETRY%)" ;
        FSQLCommands[00+27] = @"SELECT DISTINCT ST_SubType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) % " ;
        FSQLCommands[00+28] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%) AND (%UID%<= %UID_FIX%) GROUP BY ST_SubType(%GEOMETRY%)" ;
        FSQLCommands[00+29] = @"SELECT ST_SubType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) AND (%UID%<= %UID_FIX%) % GROUP BY ST_SubType(%GEOMETRY%)" ;
        FSQLCommands[00+30] = @"SELECT DISTINCT ST_SubType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) AND (%UID%<= %UID_FIX%) % " ;
        FSQLCommands[00+31] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" GROUP BY ST_SubType(%GEOMETRY%)" ;
        FSQLCommands[00+32] = @"SELECT ST_SubType(%GEOMETRY%) FROM ""%TAB_GEO%"" % GROUP BY ST_SubType(%GEOMETRY%)" ;
        FSQLCommands[00+33] = @"SELECT DISTINCT ST_SubType(%GEOMETRY%) FROM ""%TAB_GEO%"" % " ;
        FSQLCommands[00+34] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %UID%<= %UID_FIX% GROUP BY ST_SubType(%GEOMETRY%)" ;
        FSQLCommands[00+35] = @"SELECT ST_SubType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%UID%<= %UID_FIX%) % GROUP BY ST_SubType(%GEOMETRY%)" ;
        FSQLCommands[00+36] = @"SELECT DISTINCT ST_SubType(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%UID%<= %UID_FIX%) % " ;
        // The same pattern grouped by the srid of the geometry.
        FSQLCommands[00+37] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%) GROUP BY srid(%GEOMETRY%)" ;
        FSQLCommands[00+38] = @"SELECT srid(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) % GROUP BY srid(%GEOMETRY%)" ;
        FSQLCommands[00+39] = @"SELECT DISTINCT srid(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) % " ;
        FSQLCommands[00+40] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%) AND (%UID%<= %UID_FIX%) GROUP BY srid(%GEOMETRY%)" ;
        FSQLCommands[00+41] = @"SELECT srid(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) AND (%UID%<= %UID_FIX%) % GROUP BY srid(%GEOMETRY%)" ;
        FSQLCommands[00+42] = @"SELECT DISTINCT srid(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%EXTENTxg%BETWEEN (%EXTENT%)) AND (%UID%<= %UID_FIX%) % " ;
        FSQLCommands[00+43] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" GROUP BY srid(%GEOMETRY%)" ;
        FSQLCommands[00+44] = @"SELECT srid(%GEOMETRY%) FROM ""%TAB_GEO%"" % GROUP BY srid(%GEOMETRY%)" ;
        FSQLCommands[00+45] = @"SELECT DISTINCT srid(%GEOMETRY%) FROM ""%TAB_GEO%"" % " ;
        FSQLCommands[00+46] = @"SELECT COUNT(*) FROM ""%TAB_GEO%"" WHERE %UID%<= %UID_FIX% GROUP BY srid(%GEOMETRY%)" ;
        FSQLCommands[00+47] = @"SELECT srid(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%UID%<= %UID_FIX%) % GROUP BY srid(%GEOMETRY%)" ;
        FSQLCommands[00+48] = @"SELECT DISTINCT srid(%GEOMETRY%) FROM ""%TAB_GEO%"" WHERE (%UID%<= %UID_FIX%) % " ;
        // Whole-row select limited only by the extent range.
        FSQLCommands[00+49] = @"SELECT * FROM ""%TAB_GEO%"" WHERE %EXTENTxg%BETWEEN (%EXTENT%)" ;

        // Server version query against the system dual table.
        FSQLCommands[00+50] = @"SELECT DBINFO('version','full') FROM sysmaster:sysdual" ;

        // Each procedure template creates a routine whose body only returns 1 when the named table
        // exists in systables. The variants differ only in their parameter lists.
        FSQLCommands[00+51] = @"CREATE PROCEDURE TATUKi_CreateGeoIndex (TableName CHAR(128)) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+52] = @"CREATE PROCEDURE TATUKi_CreateGeoIndex9 (TableName CHAR(128)) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+53] = @"CREATE PROCEDURE TATUKi_CreateGeoIndex10 (TableName CHAR(128), SRID INT) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+54] = @"CREATE PROCEDURE TATUKi_CreateGeoIndex19 (TableName CHAR(128)) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+55] = @"CREATE PROCEDURE TATUKi_CreateGeoIndex20 (TableName CHAR(128), SRID INT) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+56] = @"CREATE PROCEDURE TATUKi_IndexExists (TableName CHAR(128), IdxName CHAR(128)) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+57] = @"CREATE PROCEDURE TATUKi_DeGeoIndexEx9 (TableName CHAR(128), IdxName CHAR(128)) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+58] = @"CREATE PROCEDURE TATUKi_DeGeoIndexEx10 (TableName CHAR(128), IdxName CHAR(128), SRID INT) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+59] = @"CREATE PROCEDURE TATUKi_DeGeoIndexEx19 (TableName CHAR(128), IdxName CHAR(128)) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";
        FSQLCommands[00+60] = @"CREATE PROCEDURE TATUKi_DeGeoIndexEx20 (TableName CHAR(128), IdxName CHAR(128), SRID INT) SELECT 1 as Result FROM SYSMASTER:systables WHERE tabname = TableName;";

        // Returns a row only if a table named gse_columns exists, so an empty result means it is
        // absent.
        FSQLCommands[00+61] = @"SELECT FIRST 1 1 as Result FROM SYSMASTER:systables WHERE tabname = 'gse_columns'";

        // Metadata lookups in the geometry_columns table, keyed by %TAB% and optionally %GEO%,
        // each returning the first matching value as Result.
        FSQLCommands[00+62] = @"SELECT FIRST 1 f_catalog_name as Result FROM TATUKi_geometry_columns WHERE f_table_name = '%TAB%' AND f_geometry_column = '%GEO%'";
        FSQLCommands[00+63] = @"SELECT FIRST 1 f_table_schema as Result FROM TATUKi_geometry_columns WHERE f_table_name = '%TAB%' AND f_geometry_column = '%GEO%'";
        FSQLCommands[00+64] = @"SELECT FIRST 1 f_geometry_column as Result FROM TATUKi_geometry_columns WHERE f_table_name = '%TAB%'";
        FSQLCommands[00+65] = @"SELECT FIRST 1 srid as Result FROM TATUKi_geometry_columns WHERE f_table_name = '%TAB%'";
        FSQLCommands[00+66] = @"SELECT FIRST 1 geometrytype(%GEOMETRY%) as Result FROM TATUKi_geometry_columns AA, %TAB% WHERE AA.f_table_name = '%TAB%'";
        FSQLCommands[00+67] = @"SELECT srtext as Result FROM TATUKi_spatial_ref_sys WHERE TATUKi_spatial_ref_sys.srid = %GEO%";
        // The four extent bounds are fetched by separate single-value queries over ST_Extent.
        FSQLCommands[00+68] = @"SELECT FIRST 1 ST_XMin(ST_Extent(%GEO%)) as Result FROM %TAB%";
        FSQLCommands[00+69] = @"SELECT FIRST 1 ST_YMin(ST_Extent(%GEO%)) as Result FROM %TAB%";
        FSQLCommands[00+70] = @"SELECT FIRST 1 ST_XMax(ST_Extent(%GEO%)) as Result FROM %TAB%";
        FSQLCommands[00+71] = @"SELECT FIRST 1 ST_YMax(ST_Extent(%GEO%)) as Result FROM %TAB%";
        // Full-row queries with an extra geometry-type column. Each filter comes in a pair split
        // at %UID_FIX%, greater than versus less or equal.
        FSQLCommands[00+72] = @"SELECT *,ST_GeometryType(%GEO%) as ST_GEOMETTYPE FROM `%TAB%` WHERE (ST_Intersects(ST_Buffer(%GEO%,2000),ST_GeomFromText('%EXT%',%SRID%))) AND (ST_Relate(%GEO%,ST_GeomFromText('%EXT%',%SRID%)) = 1) AND (%UID%> %UID_FIX%)";
        FSQLCommands[00+73] = @"SELECT *,ST_GeometryType(%GEO%) as ST_GEOMETTYPE FROM `%TAB%` WHERE (ST_Intersects(ST_Buffer(%GEO%,2000),ST_GeomFromText('%EXT%',%SRID%))) AND (ST_Relate(%GEO%,ST_GeomFromText('%EXT%',%SRID%)) = 1) AND (%UID%<= %UID_FIX%)";
        FSQLCommands[00+74] = @"SELECT *,ST_GeometryType(%GEO%) as ST_GEOMETTYPE FROM `%TAB%` WHERE (ST_Intersects(ST_Buffer(%GEO%,2000),ST_GeomFromText('%EXT%',%SRID%))) AND (%UID%> %UID_FIX%)";
        FSQLCommands[00+75] = @"SELECT *,ST_GeometryType(%GEO%) as ST_GEOMETTYPE FROM `%TAB%` WHERE (ST_Intersects(ST_Buffer(%GEO%,2000),ST_GeomFromText('%EXT%',%SRID%))) AND (%UID%<= %UID_FIX%)";
        // Relation queries where %DE9IM% is replaced by a predicate function name applied to the
        // WKT shape and the geometry column.
        FSQLCommands[00+76] = @"SELECT *,ST_GeometryType(%GEO%) as ST_GEOMETTYPE FROM `%TAB%` WHERE (%DE9IM%(ST_GeomFromText('%WKT%',%SRID%), %GEO%) = 1) AND (%UID%> %UID_FIX%)";
        FSQLCommands[00+77] = @"SELECT *,ST_GeometryType(%GEO%) as ST_GEOMETTYPE FROM `%TAB%` WHERE (%DE9IM%(ST_GeomFromText('%WKT%',%SRID%), %GEO%) = 1) AND (%UID%<= %UID_FIX%)";
        FSQLCommands[00+78] = @"SELECT *,ST_GeometryType(%GEO%) as ST_GEOMETTYPE FROM `%TAB%` WHERE (%UID%> %UID_FIX%)";
        FSQLCommands[00+79] = @"SELECT *,ST_GeometryType(%GEO%) as ST_GEOMETTYPE FROM `%TAB%` WHERE (%UID%<= %UID_FIX%)";
        // Spatial index creation using an rtree on the geometry column.
        FSQLCommands[00+80] = @"CREATE INDEX %TAB%_%GEO% ON `%TAB%` USING rtree (%GEO%)";
        FSQLCommands[00+81] = @"PRAGMA table_info(%TAB%)";
        FSQLCommands[00+82] = @"INSERT INTO GE_TRIGGERS (type, name, tbl_name, sql) VALUES('trigger', 'trig_%TAB%_GEO_insert', '%TAB%', '');";

        // Must follow the assignments; the table is not usable until finalized.
        finalizeCommandList();
      }

      protected void prepareParamsCommand(  String _table, DRAROVEL_Strings _params )
      {
        // Rebuilds _params from scratch. The header is command 73, followed by one "NAME=:%" entry
        // per stored field.
        _params.Clear();
        _params.Text = getCmd(73);

        for ( int i=0; i<Fields.Count ; i++ )
        {
            // Deleted, file-format (uid) and temporary fields are not columns in the table, so
            // they are left out of every generated statement.
            if (FieldInfo(i).Deleted   ) { continue ; }
            if (FieldInfo(i).FileFormat) { continue ; }
            if (FieldInfo(i).Temporary ) { continue ; }

            _params.Add( FieldInfo(i).ExportName + @"=:%" );
        }
      }

      protected String prepareAppendCommand( String _table )
      {
        int     i    ;
        String  v,fld;

        // fld and v start from commands 41 and 42. If either is non-empty, a comma is placed
        // before the first field appended to it.
        fld  = getCmd(41) ;
        v    = getCmd(42) ;

        i = 0 ;
        while ( i<Fields.Count )
        {
            if (FieldInfo(i).Deleted   ) { i++ ; continue ; }
            if (FieldInfo(i).FileFormat) { i++ ; continue ; }
            if (FieldInfo(i).Temporary ) { i++ ; continue ; }

            // Example: fields A and B with empty starting texts give fld "A,B" and v ":A,:B". Both
            // are then formatted into command 43 together with the table.
            if ( !  __Global.IsStringEmpty(fld) )
                fld += @",";
            fld +=              FieldInfo(i).ExportName    ;

            if ( !  __Global.IsStringEmpty(v  ) )
                v += @",";
            v = v + @":" + FieldInfo(i).ExportName ;
            i = i + 1;
        }

        return LorlaRel.RTL.__Global.Format( getCmd( 43 ), _table, fld, v ) ;
      }

      protected String prepareAppendCommandEx( String _table, DRAROVEL_Strings _params )
      {
        int     i    ;
        String  v,fld;

        fld  = @"";
        v    = @"";

        i = 0 ;
        while ( i<_params.Count )
        {
            // Values are copied verbatim from the name=value pairs. With params "A=1" and "B='x'"
            // the result has columns "A,B" and values "1,'x'", so quoting must already be in the
            // values.
            if ( !  __Global.IsStringEmpty(fld) )
                fld += @",";
            fld += _params.get_Names(i) ;

            if ( !  __Global.IsStringEmpty(v) )
                v += @",";
            v   += _params.get_Values(_params.get_Names(i)) ;

            i = i + 1;
        }

        return LorlaRel.RTL.__Global.Format( getCmd( 43 ), _table, fld, v ) ;
      }

      protected String prepareUpdateCommand( String _table, String _column )
      {
        int    i;
        String v;

        v = @"";

        // The geometry table gets its SET list from command 36. Any other table gets "F=:F" for
        // every field that is not deleted or file-format. Unlike the insert builders, temporary
        // fields are not skipped here.
        if ( _table==TableGeometry)
        {
            v = getCmd(36) ;
        }
        else
        {
            i = 0 ;
            while ( i<Fields.Count )
            {
                if (FieldInfo(i).Deleted   ) { i++ ; continue ; }
                if (FieldInfo(i).FileFormat) { i++ ; continue ; }

                if ( !  __Global.IsStringEmpty(v) )
                    v += @",";
                v = v + FieldInfo(i).ExportName + @"=:" + FieldInfo(i).ExportName ;

                i = i + 1;
            }
        }

        // The column name is passed twice because command 38 refers to it in two places.
        return LorlaRel.RTL.__Global.Format( getCmd( 38 ),
                 _table, v, _column, _column );
      }

      protected String prepareUpdateCommandEx( String _table, DRAROVEL_Strings _params )
      {
        int    i;
        String v;
        DRAROVEL_FieldInfo fldinfo;

        v = @"";

        i = 0 ;
        while ( i<_params.Count )
        {
            // Parameters naming a file-format field are skipped. A name with no matching field
            // info (null) is kept and written as given.
            fldinfo = FieldInfo(FindField(_params.get_Names(i)));
            if ( ( fldinfo!=null ) && fldinfo.FileFormat ) { i++ ; continue ; }

            if ( !  __Global.IsStringEmpty(v) )
                v += @",";
            v = v + _params.get_Names(i) + @"=:" + _params.get_Values(_params.get_Names(i)) ;

            i = i + 1;
        }

        // The WHERE part takes the uid column from getCmdGEOUID(0) and its value from the
        // parameter of that same name, so _params must carry the uid.
        return LorlaRel.RTL.__Global.Format( getCmd( 37 ),
                 _table, v, getCmdGEOUID( 0 ), _params.get_Values(getCmdGEOUID(0)) );
      }

      protected String prepareSelectCommand( String _table, String _filter )
      {
        // A non-empty filter selects command 21, with the filter as its second argument; otherwise
        // command 20 selects the whole table.
        if ( !  __Global.IsStringEmpty(_filter) )
            return LorlaRel.RTL.__Global.Format( getCmd( 21 ), _table, _filter ) ;
        else
            return LorlaRel.RTL.__Global.Format( getCmd( 20 ), _table ) ;
      }

      protected String prepareSelectCommandEx( String _table, int _uid, int _part )
      {
        String strcmd;

        // Part 0 uses the first-page template. Part n starts at getBufferSize()*(n-1)+1, so part 3
        // starts at row 4001 and reads 2000 rows.
        if ( _part==0 )
            strcmd = LorlaRel.RTL.__Global.Format( getCmd( 31 ),
            getCmdGEOMETRY(), getBufferSize(), getCmdGEOMETRY(), _table, _uid ) ;
        else
            strcmd = LorlaRel.RTL.__Global.Format( getCmd( 32 ),
            getCmdGEOMETRY(), getBufferSize(), getBufferSize()*(_part-1)+1,
                              getBufferSize(), getCmdGEOMETRY(), _table, _uid ) ;

        return strcmd;
      }

      protected String prepareFilterUid( int _uid )
      {
        // Wraps command 70, used as the uid column, and the uid into the filter template of
        // command 53.
        return LorlaRel.RTL.__Global.Format(getCmd(53), getCmd(70), _uid);
      }

      protected String prepareColumnsNames()
      {
        int b = 0 ;
        DRAROVEL_StringList lst ;
        DRAROVEL_FieldInfo fld;
        int i    ;

        // The list is built only when the cache is empty. With no fields the method returns null
        // and leaves columnsNames empty. setUp assigns that result back, so the cache can end up
        // null.
        if (   __Global.IsStringEmpty(columnsNames) )
        {
            if ( this.Fields.Count == 0 )
            {
                columnsNames = @"" ;
                return null;
            }
            else if ( this.Fields.Count > 0 )
                columnsNames = @"" ;

            lst = new DRAROVEL_StringList( );
            try
            {
                // The sorted list is seeded with the uid column name, so a field whose NewName
                // matches it is not added twice.
                lst.Text = nameColumnFeaUid ;
                lst.Sorted = true ;
                for ( i=0 ; i<Fields.Count ; i++ )
                {
                    fld = FieldInfo( i );
                    if ( !lst.Find(fld.NewName, ref b) )
                    {
                      // Each kept NewName is appended. Copy with start Length and count 1 reads
                      // the last character, and a comma is added unless the text ends with ")".
                      // Fields NAME and POP therefore give "NAME,POP," before cleanup.
                      columnsNames += fld.NewName;

                      if ( !  __Global.IsStringEmpty(columnsNames)
                         && LorlaRel.RTL.__Global.Copy(columnsNames,
                            columnsNames.Length,1) != @")"
                         ){ columnsNames += @","; }
                    }
                }

                if ( LorlaRel.RTL.__Global.Copy(columnsNames,
                        columnsNames.Length,1) != @"," )
                    columnsNames += @"";
            }
            finally
            {
                // Runs even after an exception. An empty result falls back to the uid column name,
                // or to command 70 when no uid name is known.
                if (   __Global.IsStringEmpty(columnsNames) )
                {
                    if (   __Global.IsStringEmpty( nameColumnFeaUid ) )
                        columnsNames = getCmd(70)  ;
                    else
                        columnsNames = nameColumnFeaUid  ;
                }

                // Removes the single trailing comma left by the loop, turning "NAME,POP," into
                // "NAME,POP".
                if (LorlaRel.RTL.__Global.Copy(columnsNames,
                    columnsNames.Length,1) == @",")
                    LorlaRel.RTL.SystemUnit.Delete(ref columnsNames,
                        columnsNames.Length, 1);

                // The string list is released through FreeObject, and the cleared reference is
                // written back to lst.
                object obj = lst ;
                __Global.FreeObject( ref obj ) ;
                lst = (DRAROVEL_StringList)obj ;
            }
        }

        return columnsNames;
      }

      protected String prepareColumnsNamesEx(  )
      {
      String fldname;
      String s;

      if (   __Global.IsStringEmpty(columnsNames) )
      {
          // Lists the table's columns with command 4, formatted with schema and table name, on
          // cursor 0. Each row's field named by command 65 holds one column name.
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(
              getCmd(4), strSchema, strName), 0) ;

          try
          {
            columnsNames = @"" ;
            try
            {
                while (!oGisDb.sqlQueryEof(0))
                {
                  fldname = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd(65), 0));

                  // The uid column, compared upper-cased against command 70, is skipped here and
                  // prepended once in the finally block.
                  if ( LorlaRel.RTL.__Global.UpperCase(fldname) != getCmd(70) )
                    columnsNames = columnsNames + fldname;

                  oGisDb.sqlQueryMoveNext(0);

                  // A comma is added only when another row follows and the current name was kept.
                  // If the last row is the skipped uid column, a trailing comma remains and is
                  // removed below.
                  if ( (!oGisDb.sqlQueryEof(0)) && (! __Global.IsStringEmpty(columnsNames))
                       && ( LorlaRel.RTL.__Global.UpperCase(fldname) != getCmd(70) ) )
                      columnsNames = columnsNames + @",";
                }
            }
            catch ( System.Exception )
            {
                // If reading fails, the list is reset to the uid column name alone.
                columnsNames = getCmd(70)  ;
            }
          }
          finally
          {
              if (   __Global.IsStringEmpty(columnsNames) )
              {
                  if (   __Global.IsStringEmpty( nameColumnFeaUid ) )
                      columnsNames = getCmd(70)  ;
                  else
                      columnsNames = nameColumnFeaUid  ;
              }
              else
              {
                  // Example: rows uid, name, pop become "name,pop" and then "<command
                  // 70>,name,pop". The uid column is always first.
                  columnsNames = getCmd(70)+@","+columnsNames;

                  s = columnsNames ;
                  if ( LorlaRel.RTL.__Global.Copy(s, s.Length, 1) == @"," )
                      LorlaRel.RTL.SystemUnit.Delete(ref columnsNames, columnsNames.Length, 1);
              }

              // Closes cursor 0 whatever happened, because setUp opens its next query on the same
              // cursor.
              oGisDb.sqlQueryClose(0);
          }
      }

      return columnsNames;
      }

      override protected void macroConnect()
      {
        // Connection steps run in this order: read parameters, check dialect and storage, change
        // to the layer's directory, connect, build commands, parse the layer name, read metadata,
        // settle the shape type, rebuild commands, and restore the directory.
        initializeConnect( false );

        storageName = LorlaRel.RTL.__Global.UpperCase(FSQLParameters.get_Values(@"STORAGE"));

        FCurrTable = FSQLParameters.get_Values(@"TABLE");
        // Both sides are upper-cased, so "yes" and "YES" both turn server-side DE9-IM evaluation
        // off. Any other value, including a missing one, leaves it on.
        isDe9iOnServerSide = LorlaRel.RTL.__Global.UpperCase(FSQLParameters.get_Values(@"DDIMMEMPLACED")) != LorlaRel.RTL.__Global.UpperCase(@"YES");

        oGisDb.CurrentSQLDialect = LorlaRel.RTL.__Global.UpperCase(FSQLParameters.get_Values(@"DIALECT"));

        // Only the database family reported by IsInformix is accepted. Any other dialect stops the
        // connection before any SQL is sent.
        if ( ! oGisDb.IsInformix )
            throw new EGIS_Exception( __Global.GIS_RS_ERR_UNSUPPORTEDDIALECT
                                      , FSQLDialectList.get_Values(@"DIALECT"), 0 );

        // With the accepted dialect, only CLOB storage passes. The error text shows dialect and
        // storage joined by a slash.
        if (   oGisDb.IsInformix
           && (   storageName != LorlaRel.RTL.__Global.UpperCase(@"CLOB"))
           )
            throw new EGIS_Exception( __Global.GIS_RS_ERR_UNSUPPORTEDDIALECT
                                      , oGisDb.CurrentSQLDialect + @"/" + storageName, 0 );

        String _opathabs  ;
        String _tpathabs  ;
        // When Path names an existing directory, the current directory is saved and switched to
        // that directory for the connection. The outer finally restores it.
        if ( !  __Global.IsStringEmpty(this.Path) )
            _tpathabs = __Global.GetFilePath(__Global.GetPathAbsolute(@"", this.Path));
        else
            _tpathabs = @"";
        _opathabs = @"";
        if (   !  __Global.IsStringEmpty(_tpathabs)
            && LorlaRel.RTL.__Global.DirectoryExists(_tpathabs) )
        {
            LorlaRel.RTL.__Global.GetDir( 0, ref _opathabs );
            LorlaRel.RTL.__Global.ChDir( _tpathabs );
        }

        try
        {
            try
            {
                oGisDb.sqlConnect( FSQLParameters );
                // The command list is built lazily on the first connect. Every getCmd call below
                // depends on it.
                if ( FSQLCommands.Count == 0 ) prepareCommandList(  );

                // Must come before the metadata query, which formats strCatalog, strSchema and
                // strName into command 5.
                parseConfigLayerName();

                try
                {
                    nameColumnFeaUid = getCmd( 70 ) ;

                    // An empty catalog is formatted in as is. A named catalog is first wrapped
                    // with command 59.
                    if ( __Global.IsStringEmpty(strCatalog) )
                        oGisDb.sqlQueryOpen(
                            LorlaRel.RTL.__Global.Format( getCmd(5), strCatalog, strSchema, strName), 0) ;
                    else
                        oGisDb.sqlQueryOpen(
                            LorlaRel.RTL.__Global.Format( getCmd(5), LorlaRel.RTL.__Global.Format( getCmd(59), strCatalog ), strSchema, strName), 0 ) ;

                    // With no metadata row, the names, srid and shape type keep their previous
                    // values.
                    if ( ! oGisDb.sqlQueryEof(0) )
                    {
                        nameColumnGeometry = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd(61), 0));
                        nameTableGeometry = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd(64), 0));
                        // Both table names are read from the same field, so features and geometry
                        // resolve to one table.
                        nameTableFeatures = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd(64), 0));
                        srId              = __Global.VarToInt32 (oGisDb.sqlQueryGetField(getCmd(75), 0)) ;

                        int dim;

                        // Shape-type codes: 1 point, 7 multipoint, 3 or 9 arc, 5 or 11 polygon.
                        // Any other code, including 0, allows all four types and leaves the
                        // default Unknown.
                        dim = __Global.VarToInt32 (oGisDb.sqlQueryGetField(getCmd(60), 0));
                        if ((LorlaRel.RTL.__Global.VarIsNull(dim) || LorlaRel.RTL.__Global.VarIsEmpty(dim)))
                            dim = 0;

                        switch (dim)
                        {
                          case 1:  FSupportedShapes = __Global.ConvertShapeSet(new LorlaRel.RTL.Set<DRAROVEL_ShapeType>( DRAROVEL_ShapeType.gisShapeTypePoint )) ;
                                   this.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
                                   break;
                          case 7:  FSupportedShapes = __Global.ConvertShapeSet(new LorlaRel.RTL.Set<DRAROVEL_ShapeType>( DRAROVEL_ShapeType.gisShapeTypeMultiPoint )) ;
                                   this.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
                                   break;
                          case 3:
                          case 9:  FSupportedShapes = __Global.ConvertShapeSet(new LorlaRel.RTL.Set<DRAROVEL_ShapeType>( DRAROVEL_ShapeType.gisShapeTypeArc )) ;
                                   this.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
                                   break;
                          case 5:
                          case 11: FSupportedShapes = __Global.ConvertShapeSet(new LorlaRel.RTL.Set<DRAROVEL_ShapeType>( DRAROVEL_ShapeType.gisShapeTypePolygon )) ;
                                   this.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
                                   break;
                          default: FSupportedShapes = __Global.ConvertShapeSet(new LorlaRel.RTL.Set<DRAROVEL_ShapeType>( DRAROVEL_ShapeType.gisShapeTypePoint,
                                                                                              DRAROVEL_ShapeType.gisShapeTypeMultiPoint,
                                                                                              DRAROVEL_ShapeType.gisShapeTypeArc,
                                                                                              DRAROVEL_ShapeType.gisShapeTypePolygon )) ;
                                   this.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown;
                                   break;
                        }
                    }

                    // All four known types set the same two dialect entries, CACHEPOINTS=2 and
                    // EXTENT=",,0", which the rebuilt command list then uses.
                    if ( this.DefaultShapeType == DRAROVEL_ShapeType.gisShapeTypePoint )
                    {
                      updateDialectList( @"CACHEPOINTS", @"2" );
                      updateDialectList( @"EXTENT", @",,0");
                    }
                    else if ( this.DefaultShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint )
                    {
                      updateDialectList( @"CACHEPOINTS", @"2" );
                      updateDialectList( @"EXTENT", @",,0");
                    }
                    else if ( this.DefaultShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
                    {
                      updateDialectList( @"CACHEPOINTS", @"2" );
                      updateDialectList( @"EXTENT", @",,0");
                    }
                    else if ( this.DefaultShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon )
                    {
                      updateDialectList( @"CACHEPOINTS", @"2" );
                      updateDialectList( @"EXTENT", @",,0");
                    }
                    // Commands are rebuilt only when the type is known, so the dialect changes
                    // above reach the templates.
                    if( this.DefaultShapeType != DRAROVEL_ShapeType.gisShapeTypeUnknown )
                        prepareCommandList() ;

                    FSupportedDimensions = __Global.ConvertDimensionSet( new LorlaRel.RTL.Set<DRAROVEL_DimensionType>( DRAROVEL_DimensionType.gisDimensionType2D,
                                                                                       DRAROVEL_DimensionType.gisDimensionType3D,
                                                                                       DRAROVEL_DimensionType.gisDimensionType3DM,
                                                                                       DRAROVEL_DimensionType.gisDimensionType4D ) ) ;
                }
                finally
                {
                    // Cursor 0 is closed even when the metadata read fails.
                    oGisDb.sqlQueryClose(0);
                }
            }
            catch ( System.Exception e )
            {
                // Any failure is rethrown as a layer SQL error naming the table, or the sanitized
                // path when Path is set.
                if ( __Global.IsStringEmpty( this.Path ) )
                    throw new EGIS_Exception( __Global.GIS_RS_ERR_LAYERSQLERROR,
                      LorlaRel.RTL.__Global.Format(@"Problem with accessing to Geometry Table {0}:{1}",
                                                FCurrTable, e.Message), 0 ) ;
                else
                    throw new EGIS_Exception( __Global.GIS_RS_ERR_LAYERSQLERROR,
                       LorlaRel.RTL.__Global.Format(@"Problem with accessing to Geometry Table in {0}:{1}",
                                                 __Global.GetSafeSQLPath( this.Path ), e.Message), 0 ) ;
            }
        }
        finally
        {
            // Only changes back when the directory was actually switched, which is when _opathabs
            // was filled.
            if ( !  __Global.IsStringEmpty( _opathabs ) )
                LorlaRel.RTL.__Global.ChDir( _opathabs );
        }
      }

      override protected void macroDisconnect()
      {
          oGisDb.sqlDisconnect();
      }

      override protected void macroUpdateStart()
      {
          // Forces the next import append to fetch the last uid from the database again.
          lastUid = -1 ;
      }

      override protected void macroUpdateEnd()
      {
          // Closes both table slots used by the write primitives.
          oGisDb.sqlTableClose(0);
          oGisDb.sqlTableClose(1);
      }

      virtual protected void macroMasterCreate()
      {
        // Only the read-only guard is here; nothing is created at this level.
        if ( IsReadOnly ) return ;
      }

      /// <inheritdoc/>
      override protected void macroMasterUpdate( DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
              String _name, DRAROVEL_DimensionType _dim )
      {
        // Adds _type to the supported shapes, makes it the default, closes open cursors and
        // tables, and writes the type code into the metadata through command 35. It then runs
        // command 82 for the geometry table. Failures of either statement are ignored.
        if ( IsReadOnly ) return  ;

        SupportedShapes = __Global.ConvertShapeSet( __Global.ConvertShapeSet(SupportedShapes) + new LorlaRel.RTL.Set<DRAROVEL_ShapeType>(_type) );
        DefaultShapeType = _type;

        oGisDb.sqlQueryClose(0) ;
        oGisDb.sqlTableClose(0) ;
        oGisDb.sqlTableClose(1) ;

        int dim;
        // The inverse of the connect mapping writes 9 for arcs and 11 for polygons, both of which
        // macroConnect reads back as the same type.
        switch(_type)
        {
            case DRAROVEL_ShapeType.gisShapeTypePoint:      dim = 1 ; break ;
            case DRAROVEL_ShapeType.gisShapeTypeMultiPoint: dim = 7 ; break ;
            case DRAROVEL_ShapeType.gisShapeTypeArc:        dim = 9 ; break ;
            case DRAROVEL_ShapeType.gisShapeTypePolygon:    dim = 11; break ;
            default:                                    dim = 0 ; break ;
        }

        try
        {
            if ( __Global.IsStringEmpty(strCatalog) )
                oGisDb.sqlExec(
                 LorlaRel.RTL.__Global.Format(getCmd(35), dim, strCatalog, strSchema, strName  ) ) ;
            else
                oGisDb.sqlExec(
                   LorlaRel.RTL.__Global.Format(getCmd(35), dim, LorlaRel.RTL.__Global.Format( getCmd(59), strCatalog ), strSchema, strName  ) ) ;
        }
        catch ( System.Exception )
        {
        }

        try
        {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(82), TableGeometry)) ;
        }
        catch ( System.Exception )
        {
        }
      }

      virtual protected void macroTableCreate( DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type)
      {
      bool    needAutoSrid   ;
      int     i,p,d    ;

        // Creates the table objects inside a restructure transaction. Each statement sits in its
        // own try block, so a failing one is ignored and the next still runs. The commit in
        // finally always happens.
        if ( IsReadOnly ) return  ;

        oGisDb.sqlTransactRestructStart();
        try
        {
            // The geometry column name is reset to command 71 before any DDL uses it.
            nameColumnGeometry = getCmd(71);

            d = 0;

            try
            {
                // Create table, primary key, a statement from command 44, and then the geometry
                // index, in that order. The key and index names are the table name with _PK and
                // _GEO appended.
                oGisDb.sqlExec(
                  LorlaRel.RTL.__Global.Format(getCmd(2),this.TableGeometry, nameTableGeometry)) ;
            }
            catch ( System.Exception )
            {
            }

            try
            {
                oGisDb.sqlExec(
                  LorlaRel.RTL.__Global.Format(getCmd(80),
                           nameTableGeometry+@"_PK", this.TableGeometry, getCmd(70))
                  ) ;
            }
            catch ( System.Exception )
            {
            }

            try
            {
                oGisDb.sqlExec(
                  LorlaRel.RTL.__Global.Format(getCmd(44),this.TableGeometry, getCmd(70), nameTableGeometry) );
            }
            catch ( System.Exception )
            {
            }

            try
            {
                oGisDb.sqlExec(
                  LorlaRel.RTL.__Global.Format(getCmd(81), nameTableGeometry+@"_GEO",
                             this.TableGeometry, nameColumnGeometry)) ;
            }
            catch ( System.Exception )
            {
            }

            // EPSG 0 means no known system, so srid 0 is used and no spatial reference row is
            // inserted.
            if ( CS.EPSG==0 )
            {
                srId = 0;
                needAutoSrid = false;
            }
            else
                needAutoSrid = true;

            if ( needAutoSrid )
            {
                // The starting id comes from command 9, field 75. A read error starts from 0.
                oGisDb.sqlQueryOpen( getCmd(9), 0 ) ;
                try
                {
                    try
                    {
                        d = __Global.VarToInt32 (oGisDb.sqlQueryGetField(getCmd(75), 0)) ;
                    }
                    catch(System.Exception)
                    {
                        d = 0 ;
                    }
                }
                finally
                {
                     oGisDb.sqlQueryClose( 0 ) ;
                }

                try
                {
                    // Up to 9 attempts. d is raised before each insert, so a collision moves to
                    // the next id. Example: a seed of 12 tries 13, then 14, and so on.
                    p = 9 ;
                    while ( p>0 )
                    {
                        try
                        {
                            d++;
                            // Inserts a spatial reference row with the new id, the CS description,
                            // EPSG code, full WKT and fixed numeric parameters.
                            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(40), d, CS.Description, @" ", CS.EPSG, -180, -90, 5965232,
                            -50000, 1000, -1000, 1000, CS.FullWKT ) );
                            srId = d ;
                            p = 0 ;
                        }
                        catch ( System.Exception )
                        {
                            p-- ;
                            // The last failure is rethrown and caught by the outer handler, which
                            // leaves srId 0.
                            if ( p <= 0 ) throw ;
                            System.Random zrand;
                            zrand = new System.Random();
                            // Waits a random 0 to 99 ms before the next attempt.
                            LorlaRel.RTL.__Global.Sleep(zrand.Next(100));
                            srId = 0 ;
                        }
                    }
                }
                catch ( System.Exception )
                {
                    srId = 0 ;
                }
            }

            switch(_type)
            {
                case DRAROVEL_ShapeType.gisShapeTypePoint:      i = 1 ; break ;
                case DRAROVEL_ShapeType.gisShapeTypeMultiPoint: i = 7 ; break ;
                case DRAROVEL_ShapeType.gisShapeTypeArc:        i = 9 ; break ;
                case DRAROVEL_ShapeType.gisShapeTypePolygon:    i = 11; break ;
                default:                                    i = 0 ; break ;
            }
            try
            {
                  // Registers the geometry column with the lower-cased column name, the shape code
                  // and the srid just settled.
                  oGisDb.sqlExec(
                    LorlaRel.RTL.__Global.Format(getCmd(39),
                        strCatalog, strSchema, strName,
                        LorlaRel.RTL.__Global.LowerCase(nameColumnGeometry), i, srId)) ;
            }
            catch ( System.Exception )
            {
            }
        }
        finally
        {
            oGisDb.sqlTransactRestructCommit();
        }
      }

      /// <inheritdoc/>
      override protected void macroTableAlter( DRAROVEL_LayerVector _layer )
      {
      int     i,j ;
      String  fld ;
      DRAROVEL_FieldInfo fldinfo ;
      int     maxsize;

        if ( IsReadOnly ) return  ;

        // Closes cursor 0 and table 0 before the ALTER statements run.
        oGisDb.sqlQueryClose(0) ;
        oGisDb.sqlTableClose(0) ;

        try
        {
            // The maximum column name length comes from command 56, or 16 when that text is not a
            // number.
            maxsize = LorlaRel.RTL.__Global.StrToInt( getCmd(56) ) ;
        }
        catch( System.Exception )
        {
            maxsize = 16 ;
        }
        // Export names are recomputed. The second argument is true when the fields come from
        // another layer.
        _layer.PrepareExportFieldNames( maxsize, ( this!=_layer ) );

        int tmpMaxsize ;

        // Alters the features table field by field inside one restructure transaction. Deleted
        // fields are dropped, new or foreign fields are added, and saved fields only get width
        // changes tested.
        string curMasterTable = nameTableFeatures ;

        oGisDb.sqlTransactRestructStart();
        try
        {
            // check if there are modified fields in the underlying layer
            i = 0  ;
            while ( i<_layer.Fields.Count )
            {
                fldinfo = _layer.FieldInfo(i);
                fld     = fldinfo.ExportName ;
                // Length limit for renamed retries. "POPULATION" (10 chars) with maxsize 16 gives
                // 12. A 20-char name gives 16, so retries keep the first 14 chars.
                tmpMaxsize =  LorlaRel.RTL.__Global.Min(LorlaRel.RTL.__Global.Length(fld) + 2, maxsize) ;

                if ( fldinfo.Temporary ) { i++ ; continue; }
                // A deleted field is dropped with command 45. A failure, for example a missing
                // column, is ignored.
                if ( fldinfo.Deleted )
                {
                    try
                    {
                        oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(45), curMasterTable, fld) );
                    }
                    catch( System.Exception )
                    {
                    }
                }
                else if ( (!fldinfo.Saved)
                          || (_layer != this) )
                {
                    // Up to 256 attempts. After a failed ADD, the name is rebuilt from its prefix
                    // and the counter j through command 55 and tried again.
                    for ( j=0 ; j<=255 ; j++ )
                    {
                        try
                        {
                            switch( fldinfo.FieldType )
                            {
                                case DRAROVEL_FieldType.gisFieldTypeString:
                                  oGisDb.sqlExec(
                                      LorlaRel.RTL.__Global.Format( getCmd(46), curMasterTable, fld, fldinfo.NewWidth ) );
                                  break;
                                case DRAROVEL_FieldType.gisFieldTypeInteger:
                                  oGisDb.sqlExec(
                                      LorlaRel.RTL.__Global.Format( getCmd(48), curMasterTable, fld ) );
                                  break;
                                case DRAROVEL_FieldType.gisFieldTypeDate:
                                  oGisDb.sqlExec(
                                      LorlaRel.RTL.__Global.Format( getCmd(49), curMasterTable, fld ) );
                                  break;
                                case DRAROVEL_FieldType.gisFieldTypeNumber:
                                    // Whole numbers up to 9 digits wide use command 50 and wider
                                    // ones command 51. Numbers with decimals use command 52, the
                                    // same as floats.
                                    if ( fldinfo.NewDecimal == 0 )
                                    {
                                        // due to unreliability of casting do not take chance to save as float
                                        if ( fldinfo.Width <= 9 )
                                            oGisDb.sqlExec(
                                              LorlaRel.RTL.__Global.Format( getCmd(50), curMasterTable, fld ) );
                                        else
                                            oGisDb.sqlExec(
                                              LorlaRel.RTL.__Global.Format( getCmd(51), curMasterTable, fld ) );
                                    }
                                    else
                                        oGisDb.sqlExec(
                                          LorlaRel.RTL.__Global.Format( getCmd(52), curMasterTable, fld ) );
                                    break;
                                case DRAROVEL_FieldType.gisFieldTypeFloat:
                                    oGisDb.sqlExec(
                                      LorlaRel.RTL.__Global.Format( getCmd(52), curMasterTable, fld ) );
                                    break;
                                default:
                                    // This throw lands in the retry handler below like any failed
                                    // statement, so an unsupported type runs through all attempts
                                    // before the error leaves.
                                    throw new EGIS_Exception( __Global.GIS_RS_ERR_WRONGFIELD, @"", 0 );
                            }

                            // store (new)field name and size as saved
                            fldinfo.Saved   = true;
                            fldinfo.ExportName = fld ;

                            // After a successful ADD, the field's current name, width and decimals
                            // are set to the exported name and the new values, so the next save
                            // sees it as unchanged.
                            fldinfo.Name    = fldinfo.ExportName             ;
                            fldinfo.Width   = fldinfo.NewWidth   ;
                            fldinfo.Decimal = fldinfo.NewDecimal ;

                            // done
                            break ;
                        }
                        catch( System.Exception )
                        {
                            // fld is replaced by the new name, and the next attempt truncates that
                            // replaced name, whose prefix length stays fixed because tmpMaxsize
                            // was computed once.
                            fld =  LorlaRel.RTL.__Global.Format(getCmd(55),
                                LorlaRel.RTL.__Global.Copy(fld, 1, tmpMaxsize - 2), j )  ;
                            // After the 256th failure the exception propagates; the finally block
                            // still commits.
                            if ( j == 255 ) throw ;
                        }
                    }
                }
                else
                {
                    // Renames of saved fields are not applied to the database. The new name is
                    // reverted to the stored one.
                    if ( fldinfo.NewName != fldinfo.Name )
                    {
                        fldinfo.NewName = fldinfo.Name;
                        fldinfo.ExportName = fldinfo.Name ;
                    }
                    if (  ( fldinfo.FieldType == DRAROVEL_FieldType.gisFieldTypeString )
                       && ( fldinfo.NewWidth != fldinfo.Width )
                       )
                    {
                        // just check if it is possible to modify size
                        try
                        {
                            // Tries the width change with command 47. If the database refuses,
                            // NewWidth is put back to the current width.
                            oGisDb.sqlExec(
                              LorlaRel.RTL.__Global.Format( getCmd(47), curMasterTable, fld, fldinfo.NewWidth ) );
                        }
                        catch( System.Exception )
                        {
                            fldinfo.NewWidth =  fldinfo.Width ;
                        }
                    }
                }
                i++ ;
            }
        }
        finally
        {
            oGisDb.sqlTransactRestructCommit();
        }
      }

      virtual protected void macroTableDrop( )
      {
        // Drops the layer inside a restructure transaction. The names are re-read, then the
        // geometry table is dropped and the metadata entry is removed. Each step ignores its own
        // failure.
        if ( IsReadOnly ) return  ;

        oGisDb.sqlTransactRestructStart();
        try
        {
            try
            {
                if ( __Global.IsStringEmpty(strCatalog) )
                    oGisDb.sqlQueryOpen(
                        LorlaRel.RTL.__Global.Format( getCmd(5), strCatalog, strSchema, strName), 0) ;
                else
                    oGisDb.sqlQueryOpen(
                        LorlaRel.RTL.__Global.Format( getCmd(5), LorlaRel.RTL.__Global.Format( getCmd(59), strCatalog ), strSchema, strName), 0) ;

                // With no metadata row the old names are kept. A failed read empties
                // nameTableGeometry, which skips the drop below.
                if ( ! oGisDb.sqlQueryEof(0) )
                {
                    nameTableGeometry = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd(64), 0));
                    nameTableFeatures = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd(64), 0));
                }

                oGisDb.sqlQueryClose(0);
            }
            catch ( System.Exception )
            {
                nameTableGeometry = @"" ;
            }

            try
            {
                // TableGeometry is only dropped when a geometry table name is known.
                if ( !  __Global.IsStringEmpty(nameTableGeometry) )
                    oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd(3), this.TableGeometry) ) ;
            }
            catch ( System.Exception )
            {
            }

            try
            {
                // Removes the metadata entry with command 34, using the same catalog wrapping as
                // the metadata query.
                if ( __Global.IsStringEmpty(strCatalog) )
                    oGisDb.sqlExec(
                        LorlaRel.RTL.__Global.Format(getCmd(34), strCatalog, strSchema, strName) ) ;
                else
                    oGisDb.sqlExec(
                        LorlaRel.RTL.__Global.Format(getCmd(34), LorlaRel.RTL.__Global.Format( getCmd(59), strCatalog ), strSchema, strName) ) ;
            }
            catch ( System.Exception )
            {
            }
        }
        finally
        {
            oGisDb.sqlTransactRestructCommit();
        }
      }

      virtual protected void macroTableSetField( int _id, String _name, Object _val )
      {
      int     i      ;

        if ( IsReadOnly ) return  ;

        // A known field that is not file-format is written under its export name and new width.
        // Any other name, such as the uid column, is written as given with width 1.
        i = FindField( _name ) ;
        try
        {
          if ( ( i>=0 ) && ( ! FieldInfo(i).FileFormat ) )
              oGisDb.sqlTableSetField( _id, FieldInfo(i).ExportName, _val, FieldInfo(i).NewWidth ) ;
          else
              oGisDb.sqlTableSetField( _id, _name, _val, 1 ) ;
        }
        catch ( System.Exception )
        {
            throw ;
        }
      }

      virtual protected void macroShapeDelete(int _uid)
      {
        if ( IsReadOnly ) return  ;

        try
        {
            // Deletes the row whose command-70 column equals _uid, using command 33.
            oGisDb.sqlExec(
               LorlaRel.RTL.__Global.Format(getCmd(33), TableGeometry, getCmd(70), _uid) ) ;
        }
        catch ( System.Exception )
        {
            throw ;
        }
      }

      /// <inheritdoc/>
      override protected void macroShapeUpdate( DRAROVEL_Shape _shp, bool _import )
      {
      // Writes one shape inside an update transaction, with up to 9 attempts. An import appends a
      // new row with the next uid; an update opens the existing row by uid. The geometry is set,
      // the fields are written and the row is posted.
      int     i     ;
      int     cnt   ;
      Object  val   ;
      DRAROVEL_FieldInfo    fld   ;
      int     uid   ;
      String  v     ;

        if ( IsReadOnly ) return  ;

        oGisDb.sqlTransactUpdateStart();
        try
        {
            cnt = 9;
            while ( cnt > 0 )
            {
                try
                {
                    if ( _import )
                    {
                        // Example: lastUid -1 and macroUidLast 41 give uid 42. After a failure,
                        // GetLastUid might return 45, so the retry uses 46.
                        if ( lastUid < 0 ) lastUid= macroUidLast() ;
                        lastUid++;
                        uid = lastUid ;

                        // The row is appended only on the first attempt. Retries reuse the
                        // appended row and overwrite its uid.
                        if ( cnt == 9 )
                            sqlTableAppend( 0, TableGeometry) ;
                        macroTableSetField( 0, getCmd(70), uid);
                    }
                    else
                    {
                        uid = _shp.Uid;
                        // Updates locate the row through the command-70 column and the shape's own
                        // uid.
                        sqlTableOpenWrite(0, TableGeometry, getCmd(70), uid);
                    }

                    sqlTableSetGeometry( 0, getCmdGEOMETRY(), _shp );

                    if (Fields.Count > 0)
                        for ( i=0 ; i<Fields.Count ; i++ )
                        {
                            fld = FieldInfo( i );

                            // File-format, deleted and temporary fields are not table columns and
                            // are never written.
                            if ( fld.Deleted   ) continue ;
                            if ( fld.FileFormat) continue ;
                            if ( fld.Temporary ) continue ;
                            // On update only fields the shape marks as modified are written. An
                            // import writes every stored field.
                            if (  ( !_import ) && ( !_shp.IsFieldModified(fld.NewName) ) ) continue ;
                            val = _shp.GetFieldEx(fld.NewName) ;

                            switch ( fld.FieldType )
                            {
                                case DRAROVEL_FieldType.gisFieldTypeString:
                                    // A null string value is passed through as null. Any other
                                    // value is converted to text first.
                                    if ( LorlaRel.RTL.__Global.VarIsNull(val) )
                                        macroTableSetField( 0, fld.NewName, val);
                                    else
                                    {
                                        v = __Global.VarToString(val) ;

                                        macroTableSetField( 0, fld.NewName, v);
                                    }
                                    break ;
                                case DRAROVEL_FieldType.gisFieldTypeDate:
                                    macroTableSetField( 0, fld.NewName, val) ;
                                    break ;
                                case DRAROVEL_FieldType.gisFieldTypeInteger:
                                    macroTableSetField( 0, fld.NewName, val) ;
                                    break ;
                                case DRAROVEL_FieldType.gisFieldTypeNumber:
                                    macroTableSetField( 0, fld.NewName, val) ;
                                    break ;
                                case DRAROVEL_FieldType.gisFieldTypeFloat:
                                    macroTableSetField( 0, fld.NewName, val) ;
                                    break ;
                                default:
                                    throw new EGIS_Exception( __Global.GIS_RS_ERR_WRONGFIELD, @"", 0 );
                            }
                        }
                    // cnt 0 ends the retry loop after a successful post.
                    sqlTablePost(0);
                    cnt = 0 ;
                }
                catch ( System.Exception )
                {
                    // Each failure costs one attempt. The ninth failure propagates after the
                    // random wait logic is skipped.
                    cnt-- ;
                    if ( cnt <= 0 ) throw ;
                    System.Random zrand;
                    zrand = new System.Random();
                    LorlaRel.RTL.__Global.Sleep(zrand.Next(100));
                    // Re-reads the highest uid so the next import attempt takes a value above rows
                    // written meanwhile.
                    lastUid = GetLastUid();
                }
            }
        }
        finally
        {
            // Commits even when the write failed after all attempts.
            oGisDb.sqlTransactUpdateCommit();
        }
      }

      virtual protected int macroUidLast( )
      {
      Object res ;

        // Reads the highest uid with command 10 and field 11 on cursor 0. A null result or any
        // read error gives 0, so an empty table starts numbering at 1.
        oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(10),
            TableGeometry), 0 ) ;
        try
        {
            try
            {
                res = oGisDb.sqlQueryGetField(getCmd(11), 0) ;
                if ( LorlaRel.RTL.__Global.VarIsNull(res) )
                    return 0 ;
                else
                    return __Global.VarToInt32(res) ;
            }
            catch ( System.Exception )
            {
                return 0 ;
            }
        }
        finally
        {
            oGisDb.sqlQueryClose( 0 ) ;
        }
      }

      virtual protected int macroUidNew( )
      {
        // Only computes the next value; nothing is written, so two callers can get the same uid.
        // macroUidReserve writes a row to claim one.
        return macroUidLast( ) + 1 ;
      }

      virtual protected int macroUidReserve()
      {
      int     i,uid   ;
      int     res     ;
      bool    err     ;

        // Returns -1 for a read-only layer. Otherwise it returns the uid of a row it has appended
        // with only the uid set.
        res = -1 ;
        if ( IsReadOnly ) return res  ;

        err = false ;
        macroUpdateStart();
        try
        {
            uid = -1;
            i = 9;
            while ( i > 0 )
            {
                try
                {
                    if ( uid < 0 )
                    {
                        // The first attempt takes macroUidNew. Each retry takes uid+1, regardless
                        // of the lastUid refreshed in the handler.
                        uid = macroUidNew();
                    }
                    else
                    {
                      uid++;
                    }

                    // Appends only on the first attempt; retries reuse that pending row.
                    if ( i == 9 )
                      sqlTableAppend(0, TableGeometry) ;

                    macroTableSetField( 0, getCmd(70), uid);
                    sqlTablePost(0);
                    i = 0 ;
                }
                catch ( System.Exception )
                {
                    if ( !err )
                    {
                        i-- ;
                        if ( i <= 0 ) throw ;
                        System.Random zrand;
                        zrand = new System.Random();
                        LorlaRel.RTL.__Global.Sleep(zrand.Next(100));
                        lastUid     = GetLastUid() ;
                    }
                    else
                      break;
                }
            }

            res = uid ;
        }
        finally
        {
            // macroUpdateEnd closes both table slots whether the reservation succeeded or not.
            macroUpdateEnd();
        }
        return res ;
      }

      protected void updateDialectList( String _name, String _value )
      {
      int     i;

        // Sets NAME=VALUE, replacing an existing entry or adding a new one. ("EXTENT", ",,0")
        // gives "EXTENT=,,0". A value equal to the name removes the entry, or adds nothing.
        i = FSQLDialectList.IndexOfName(_name);
        if (i != -1)
        {
            if ( _name != _value )
                FSQLDialectList[i] = _name + @"="+ _value;
            else
                FSQLDialectList.Delete(i);
        }
        else
            if ( _name != _value )
                FSQLDialectList.Add(_name + @"="+ _value);
      }

      protected void parseConfigLayerName()
      {
      DRAROVEL_Tokenizer _rt     ;

        _rt = new DRAROVEL_Tokenizer() ;

        try
        {
            // Splits Table on ';' with ' ' as the second tokenizer argument. Token 1 is the name,
            // token 2 the schema and token 3 the catalog, all lower-cased.
            _rt.ExecuteEx(this.Table, ';', ' ');
            // An empty first token, or no token at all, raises a bad-parameter error before any
            // field is changed.
            if ( (_rt.Result.Count == 0 ) || ( __Global.IsStringEmpty(_rt.Result[0]) ) )
              throw new EGIS_Exception( __Global.GIS_RS_ERR_BADPARAM, @"Empty Geometry Name", 0 ) ;

            // With four or more tokens no case matches, and the three name fields keep their
            // previous values.
            switch (_rt.Result.Count)
            {
                case 1 :
                    {
                        strName    = LorlaRel.RTL.__Global.LowerCase( _rt.Result[0] );
                        strSchema  = @"";
                        strCatalog = @"";
                        break;
                    }
                case 2 :
                    {
                        strName    = LorlaRel.RTL.__Global.LowerCase(_rt.Result[0]);
                        strSchema  = LorlaRel.RTL.__Global.LowerCase(_rt.Result[1]);
                        strCatalog = @"";
                        break;
                    }
                case 3 :
                    {
                        strName    = LorlaRel.RTL.__Global.LowerCase(_rt.Result[0]);
                        strSchema  = LorlaRel.RTL.__Global.LowerCase(_rt.Result[1]);
                        strCatalog = LorlaRel.RTL.__Global.LowerCase(_rt.Result[2]);
                        break;
                    }
            }

            // A missing catalog or schema is read from command 7 on cursor 0, fields 62 and 63,
            // and lower-cased. "roads;gis" therefore keeps schema gis and asks only for the
            // catalog.
            if ( ( __Global.IsStringEmpty(strCatalog) ) ||
                 ( __Global.IsStringEmpty(strSchema) ) )
            {
                oGisDb.sqlQueryOpen( getCmd( 7 ),0 ) ;
                try
                {
                    if ( __Global.IsStringEmpty(strCatalog) )
                        strCatalog = LorlaRel.RTL.__Global.LowerCase(__Global.VarToString(oGisDb.sqlQueryGetField(getCmd(62), 0)));
                    if ( __Global.IsStringEmpty(strSchema) )
                        strSchema = LorlaRel.RTL.__Global.LowerCase(__Global.VarToString(oGisDb.sqlQueryGetField(getCmd(63), 0)));
                }
                finally
                {
                    oGisDb.sqlQueryClose( 0 ) ;
                }
            }

            // Both table names become the bare layer name. getTableGeometry and getTableFeatures
            // add the schema.
            nameTableGeometry  = strName ;
            nameTableFeatures  = strName ;
        }
        finally
        {
            // The tokenizer is freed even when parsing throws.
            object obj = _rt ;
            __Global.FreeObject( ref obj ) ;
            _rt = (DRAROVEL_Tokenizer)obj ;
        }
      }

      protected void macroAddField( String _uidname, String _name,
                                    DRAROVEL_FieldType _type,
                                    int _width, int _decimal,
                                    bool _saved = true,
                                    int  _binary = 0 )
      {
        // Callback for sqlQueryStructure. Columns matching the uid name or command 71, compared
        // case-insensitively, are not added as fields.
        if (   ( 0 == LorlaRel.RTL.__Global.CompareText( _name, getCmdGEOUID(0) ) )
            || ( 0 == LorlaRel.RTL.__Global.CompareText( _name, getCmd(71) ) )
           ) return ;
        // When the column matches _uidname, the field just added is flagged file-format,
        // read-only, hidden and uid. The write loops then skip it.
        AddFieldInternal( _name, _type, _width, _decimal, _saved, _binary  );
        if ( (0 == LorlaRel.RTL.__Global.CompareText( _name, _uidname )) && (this.Fields.Count > 0))
        {
          FieldInfo( this.Fields.Count - 1 ).FileFormat = true ;
          FieldInfo( this.Fields.Count - 1 ).ReadOnly   = true ;
          FieldInfo( this.Fields.Count - 1 ).Hidden     = true ;
          FieldInfo( this.Fields.Count - 1 ).IsUID      = true ;
        }
      }

      virtual protected bool macroFetchRecord(  int _uid, int _cursor )
      {
      bool _query;

        // The open result is reused when its current row already has _uid. Otherwise cursor
        // _cursor is reopened with command 22 for that uid. Returns true when a new query was
        // issued.
        _query = true ;
        if (  ( ! oGisDb.sqlQueryEof(_cursor) )
            && ( __Global.VarToInt32(sqlQueryGetGEOUID(_cursor)) == _uid )
           ) _query = false ;

        if ( _query )
        {
            oGisDb.sqlQueryClose( _cursor ) ;
            oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(22), TableGeometry, getCmd(70), _uid), _cursor) ;
        }

        return _query ;
      }

      override protected internal Object getFieldInternal(int _uid, String _field, int _cursor )
      {
      Object _val  ;        // processed value

        // Positions the cursor on _uid first. Unassigned is returned when the row is missing or
        // the field cannot be read.
        macroFetchRecord( _uid, _cursor ) ;

        if ( ! oGisDb.sqlQueryEof(_cursor) )
            try
            {
                _val = oGisDb.sqlQueryGetField(_field, _cursor);
            }
            catch ( System.Exception )
            {
                _val = LorlaRel.RTL.__Global.Unassigned() ;
            }
        else
            _val = LorlaRel.RTL.__Global.Unassigned() ;

        return _val ;
      }

      /// <inheritdoc/>
      override protected internal void setUp()
      {
      // Opening order: the base setup, the connection, a required metadata row, the coordinate
      // system from WKT, the four extent bounds, the field structure, and the rebuilt column list.
      DRAROVEL_Extent _ext;
      DRAROVEL_Extent gisExtentEngine = default(DRAROVEL_Extent);
      Object val;

          _ext = gisExtentEngine;
          // R-tree use is switched off before base.setUp runs.
          FUseRTree = false ;
          base.setUp();

          macroConnect();

          if (   __Global.IsStringEmpty(strCatalog) )
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(
                getCmd(5), strCatalog, strSchema, strName), 0) ;
          else
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(
                getCmd(5), LorlaRel.RTL.__Global.Format( getCmd(59), strCatalog ), strSchema, strName), 0) ;

          // A missing metadata row means the layer does not exist. Cursor 0 is closed before the
          // error is thrown.
          if (   oGisDb.sqlQueryEof( 0 ))
          {
              oGisDb.sqlQueryClose( 0 );
              throw new EGIS_Exception( __Global.GIS_RS_ERR_LAYERNOEXIST, Table, 0 ) ;
          }

          val = oGisDb.sqlQueryGetField( getCmd( 68 ), 0 );

          // The coordinate system is set only when field 68 holds a value.
          if  ( ! (   LorlaRel.RTL.__Global.VarIsNull(val)
                   || LorlaRel.RTL.__Global.VarIsEmpty(val)
                  ) )
              SetCSByWKT( __Global.VarToString(val) );

          oGisDb.sqlQueryClose( 0 );

          try
          {
              // Each bound uses its own query and field pair: 12/13 XMin, 16/17 XMax, 14/15 YMin
              // and 18/19 YMax. A null bound takes the matching whole-world bound.
              oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(12),
                  nameColumnGeometry,  TableGeometry),0 );
              try
              {
                val = oGisDb.sqlQueryGetField( getCmd( 13 ), 0 );
                if  (   LorlaRel.RTL.__Global.VarIsNull(val)
                        || LorlaRel.RTL.__Global.VarIsEmpty(val)
                        )
                 {
                     gisExtentEngine = __Global.GisWholeWorld();

                     _ext.XMin = gisExtentEngine.XMin;
                 }
                 else
                    _ext.XMin = __Global.VarToDouble(val);
              }
              finally
              {
                  oGisDb.sqlQueryClose( 0 );
              }

              oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(16),
                  nameColumnGeometry,  TableGeometry),0 );
              try
              {
                  val = oGisDb.sqlQueryGetField( getCmd( 17 ), 0 );
                  if  (   LorlaRel.RTL.__Global.VarIsNull(val)
                        || LorlaRel.RTL.__Global.VarIsEmpty(val)
                     )
                  {
                      gisExtentEngine = __Global.GisWholeWorld();
                      _ext.XMax = gisExtentEngine.XMax;
                  }
                  else
                      _ext.XMax = __Global.VarToDouble(val);
              }
              finally
              {
                  oGisDb.sqlQueryClose( 0 );
              }

              oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(14),
                  nameColumnGeometry,  TableGeometry),0 );
              try
              {
                  val = oGisDb.sqlQueryGetField( getCmd( 15 ), 0 );
                  if  (   LorlaRel.RTL.__Global.VarIsNull(val)
                        || LorlaRel.RTL.__Global.VarIsEmpty(val)
                        )
                  {
                      gisExtentEngine = __Global.GisWholeWorld();
                      _ext.YMin = gisExtentEngine.YMin;
                  }
                  else
                      _ext.YMin = __Global.VarToDouble(val);
              }
              finally
              {
                  oGisDb.sqlQueryClose( 0 );
              }

              oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format(getCmd(18),
                  nameColumnGeometry,  TableGeometry), 0 );
              try
              {
                  val = oGisDb.sqlQueryGetField( getCmd( 19 ), 0 );
                  if  (   LorlaRel.RTL.__Global.VarIsNull(val)
                       || LorlaRel.RTL.__Global.VarIsEmpty(val)
                       )
                  {
                      gisExtentEngine = __Global.GisWholeWorld();
                      _ext.YMax = gisExtentEngine.YMax;
                  }
                  else
                      _ext.YMax = __Global.VarToDouble(val);
              }
              finally
              {
                  oGisDb.sqlQueryClose( 0 );
              }

              // The assembled extent is applied only when all four queries succeed. Any exception
              // replaces it with the whole world.
              Extent = _ext;
          }
          catch ( System.Exception )
          {
              Extent = __Global.GisWholeWorld();
          }

          try
          {
              // The server column list is used only for the structure query. sqlQueryStructure
              // calls macroAddField once per column, ordered by the uid column.
              columnsNames = prepareColumnsNamesEx();
              oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(21),
              columnsNames, TableFeatures,
              LorlaRel.RTL.__Global.Format( @"ORDER BY {0}",
                  nameColumnFeaUid)), 0 ) ;
              oGisDb.sqlQueryStructure(nameColumnFeaUid, nameColumnGeometry,
                  new DRAROVEL_OnLayerAddField(macroAddField));
              oGisDb.sqlQueryClose(0) ;
          }
          catch ( System.Exception )
          {
              oGisDb.sqlQueryClose(0) ;
          }

          // Clears the cache so prepareColumnsNames rebuilds it from the fields just added.
          columnsNames = @"";
          columnsNames = prepareColumnsNames();
          fixGEOUID = -1;

          FFileInfo = @"Informix DBMS\r\n" ;
      }

      override protected internal int cursorOpen()
      {
      int cursor;

        // The base class hands out the cursor number, and the array grows to cursor+1 entries when
        // needed. Numbers below the current length reuse their slot.
        cursor = base.cursorOpen();

        if ( cursor >= ( cursorSql != null ? cursorSql.Length : 0 ) )
            LorlaRel.RTL.__Global.SetLength( ref cursorSql,  cursor + 1);

        cursorSql[cursor].curInUse    = true ;
        // Fresh per-type shape objects for this cursor. They are released in cursorClose.
        cursorSql[cursor].currPoint   = new DRAROVEL_ShapePoint        (null, null, false, -1, null  )  ;
        cursorSql[cursor].currMultipoint=new DRAROVEL_ShapeMultiPoint   (null, null, false, -1, null  )  ;
        cursorSql[cursor].currArc     = new DRAROVEL_ShapeArc          (null, null, false, -1, null  )  ;
        cursorSql[cursor].currPolygon= new DRAROVEL_ShapePolygon    (null, null, false, -1, null  )  ;
        cursorSql[cursor].disableJoinPrimary = false ;
        cursorSql[cursor].disableJoin = false ;

        // Only cursors above 0 are opened on oGisDb. Cursor 0 is not.
        if ( cursor > 0 )
            oGisDb.cursorOpen( cursor ) ;

        return cursor;
      }

      override protected internal void cursorClose(int _cursor)
      {
      int     i;
      object  obj;

        // Marks the slot free, then releases the four shape objects through FreeObject.
        cursorSql[_cursor].curInUse = false ;

        obj = cursorSql[_cursor].currPoint ;
        __Global.FreeObject( ref obj ) ;
        cursorSql[_cursor].currPoint = (DRAROVEL_ShapePoint)obj ;

        obj = cursorSql[_cursor].currMultipoint ;
        __Global.FreeObject( ref obj ) ;
        cursorSql[_cursor].currMultipoint = (DRAROVEL_ShapeMultiPoint)obj ;

        obj = cursorSql[_cursor].currArc ;
        __Global.FreeObject( ref obj ) ;
        cursorSql[_cursor].currArc = (DRAROVEL_ShapeArc)obj ;

        obj = cursorSql[_cursor].currPolygon ;
        __Global.FreeObject( ref obj ) ;
        cursorSql[_cursor].currPolygon = (DRAROVEL_ShapePolygon)obj ;

        // Trims unused slots from the end and stops at the first slot still in use. With slot 0 in
        // use, slot 1 free and slot 2 closing, the length drops to 1.
        for ( i=( cursorSql != null ? cursorSql.Length : 0 ) - 1 ; i>=0 ; i-- )
            if ( ! cursorSql[i].curInUse )
                LorlaRel.RTL.__Global.SetLength(ref cursorSql, i) ;
            else
                break;

        // Cursor 0 is never closed on oGisDb, matching cursorOpen, and nothing is sent when the
        // connection is gone.
        if ( ( _cursor > 0 ) && oGisDb != null ) oGisDb.cursorClose( _cursor ) ;
        base.cursorClose( _cursor ) ;
      }

      override protected internal void cursorFirst(int _cursor, bool _viewerCS, DRAROVEL_Extent _extent, String _query, DRAROVEL_Shape _shape, String _de9i, bool _skipDeleted)
      {
      DRAROVEL_Extent    _abox ;
      bool           _joinPrimary;
      bool           _full  ;
      String         _cmdjoinPrimary;
      String         _spatial,_nonspatial  ;
      String         _qry  ;

        // The layer's code pages are copied to the layer and connection fields before the query
        // runs.
        iCodePage = this.CodePage ;
        iOutCodePage = this.OutCodePage ;
        iJoinCodePage = this.JoinCodePage ;
        oGisDb.iCodePage = iCodePage ;
        oGisDb.iOutCodePage = iOutCodePage ;
        cursorSql[_cursor].currShape = null ;
        try
        {
          // With server-side DE9-IM, the base class gets no shape and no relation, so the relation
          // filter comes only from the SQL built below.
          if ( isDe9iOnServerSide )
              base.cursorFirstInternal(_cursor, _viewerCS, _extent, _query, null, @"", _skipDeleted);
          else
             base.cursorFirstInternal(_cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted);

          prepareCandidates( _cursor );
          // Expands dialect macros and replaces the UID token with the uid column. A remaining
          // $EXTENT token marks a full search.
          _qry = __Global.ExpandSQLMacros( cursorState[_cursor].curQuery, FSQLDialectList );
          _qry = __Global.ReplaceSQLToken( _qry, @"UID", getCmdGEOUID( 1 ) );
          cursorSql[_cursor].fullSearch = __Global.TestSQLTokens( _qry , @"$"
                                                                         + @"EXTENT");
          if ( this.JoinPrimary      == null ) JoinPrimary = @""  ;

          // True when join-primary is disabled or empty, or when JoinPrimary is TRUE or the uid
          // column name. In those cases the uid column is used for the join; otherwise the
          // JoinPrimary text is.
          _joinPrimary = ( ! ( ( ! cursorSql[_cursor].disableJoinPrimary ) && ( ! __Global.IsStringEmpty(JoinPrimary) ) )
                          ) ||
                         ( LorlaRel.RTL.__Global.CompareText(this.JoinPrimary, @"TRUE") == 0 ) ||
                         ( LorlaRel.RTL.__Global.CompareText(this.JoinPrimary, getCmdGEOUID(0) ) == 0 ) ||
                         ( LorlaRel.RTL.__Global.CompareText(this.JoinPrimary, getCmdGEOUID(1) ) == 0 );
          if (_joinPrimary)
              _cmdjoinPrimary = @", " + getCmdGEOUID(1) ;
          else
              _cmdjoinPrimary = @", " + JoinPrimary ;

          // The box filter is used only when the requested extent covers under a quarter of the
          // layer extent. With a layer area of 400, a query area of 90 uses it and 150 does not.
          // Whole-world or no-world requests never do.
          if (   __Global.GisIsWholeWorld( cursorState[_cursor].curRawExtent )
              || __Global.GisIsNoWorld   ( cursorState[_cursor].curRawExtent ) )
          {
              _full = false;
          }
          else
              _full = ( __Global.GisExtentArea( cursorState[_cursor].curExtent )
                        < ( __Global.GisExtentArea( Extent )/ 4 ) );

          String _cmdde9im;

          if ( ( isDe9iOnServerSide )
              && ( _shape != null ) && ( ! __Global.IsStringEmpty(_de9i) ) )
          {
              String s;
              int i;

              // The relation shape is sent as WKT with the layer srid.
              _spatial = LorlaRel.RTL.__Global.Format( @"ST_GeomFromText('{0}',{1})",
                                   _shape.ExportToWKT(), srId );

              s = _de9i;
              // The DE9-IM mask is padded with '*' to 9 characters, so "T*F" becomes "T*F******".
              for ( i = 1 ; i <= 9 - LorlaRel.RTL.__Global.Length(_de9i) ; i++ )
                  s = s + @"*";

              _cmdde9im = LorlaRel.RTL.__Global.Format( @"AND ((%s)=1 AND (%s) :%s)",
                                   nameColumnGeometry, _spatial, s );
          }
          else
          {
              _spatial = @"";
              _nonspatial = @"";
              _cmdde9im = @"";
          }

          if  (  __Global.GisIsWholeWorld( cursorState[_cursor].curRawExtent ) ||
            ( ! _full )
            )
          {
              // Without a box filter the column list is cleared first. Commands 27 to 30 are
              // chosen by whether a DE9-IM clause and an attribute query are present.
              columnsNames = @"";

              // An empty query, or a full search whose $EXTENT is left to the scope check, drops
              // the attribute filter from the SQL.
              if ( (  ( __Global.IsStringEmpty(_qry) )
                   || ( cursorSql[_cursor].fullSearch ) ) )
              {
                  if ( ! __Global.IsStringEmpty(_cmdde9im) )
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(27), columnsNames,
                          TableGeometry, _cmdde9im), _cursor ) ;
                  else
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(28), columnsNames,
                          TableGeometry), _cursor ) ;
              }
              else
              {
                  if ( ! __Global.IsStringEmpty(_cmdde9im) )
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(29), columnsNames,
                          TableGeometry, _cmdde9im, _qry), _cursor ) ;
                  else
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(30), columnsNames,
                          TableGeometry, _qry), _cursor ) ;
              }
          }
          else
          {
              // With a box filter the requested extent is clipped to ±1E+37. Its corners go in as
              // dot-decimal text for commands 23 to 26.
              _abox = __Global.GisCommonExtent( cursorState[_cursor].curExtent,
                              __Global.GisExtent( -1E+37, -1E+37, 1E+37, 1E+37 ) );

              if (  (  ( __Global.IsStringEmpty(_qry) )
                   || ( cursorSql[_cursor].fullSearch ) ) )
              {
                  if ( ! __Global.IsStringEmpty(_cmdde9im) )
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(23), columnsNames,
                          TableGeometry, nameColumnGeometry,
                          __Global.DotFloatToStr(_abox.XMin), __Global.DotFloatToStr(_abox.YMin),
                          __Global.DotFloatToStr(_abox.XMax), __Global.DotFloatToStr(_abox.YMax), srId, _cmdde9im),
                          _cursor ) ;
                  else
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(24), columnsNames,
                          TableGeometry, nameColumnGeometry,
                          __Global.DotFloatToStr(_abox.XMin), __Global.DotFloatToStr(_abox.YMin),
                          __Global.DotFloatToStr(_abox.XMax), __Global.DotFloatToStr(_abox.YMax), srId),
                          _cursor ) ;
              }
              else
              {
                  if ( ! __Global.IsStringEmpty(_cmdde9im) )
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(25), columnsNames,
                          TableGeometry, nameColumnGeometry,
                          __Global.DotFloatToStr(_abox.XMin), __Global.DotFloatToStr(_abox.YMin),
                          __Global.DotFloatToStr(_abox.XMax), __Global.DotFloatToStr(_abox.YMax), srId, _cmdde9im, _qry),
                          _cursor ) ;
                  else
                      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(26), columnsNames,TableGeometry,
                          nameColumnGeometry,
                          __Global.DotFloatToStr(_abox.XMin), __Global.DotFloatToStr(_abox.YMin),
                          __Global.DotFloatToStr(_abox.XMax), __Global.DotFloatToStr(_abox.YMax), srId, _qry), _cursor ) ;
              }
          }
          // isFirst makes the following cursorNext read the row the query opened on, which loads
          // the first shape.
          cursorSql[_cursor].isEof = false ;
          cursorSql[_cursor].isFirst = true ;
          cursorNext( _cursor ) ;
        }
        catch ( System.Exception )
        {
            // Any failure while building or opening the query leaves the cursor at end.
            cursorSql[_cursor].isEof = true ;
        }
      }

      override protected internal void cursorNext(int _cursor = 0)
      {
      // Moves to the next acceptable shape. Query rows come first, then candidates from
      // nextCandidate. Each chosen shape goes through removeCandidate, the deleted filter and the
      // scope check before being returned.
      int     i    ;

        try
        {
            i = 0;

            for (; ;)
            {
                if ( cursorEof( _cursor ) ) break ;

                i++ ;
                // Every 1000 iterations HourglassShake can stop the walk. The cursor then has no
                // current shape but is not at end.
                if ( ( (i % 1000)==0 ) && HourglassShake( ) )
                {
                  cursorSql[_cursor].currShape = null ;
                  break ;
                }
                else
                {
                    cursorSql[_cursor].currShape = null ;

                    // Moves the database cursor only after the first row, which cursorFirst left
                    // in place.
                    if ( ( ! oGisDb.sqlQueryEof( _cursor ) ) && (! cursorSql[_cursor].isFirst) )
                        oGisDb.sqlQueryMoveNext( _cursor ) ;
                    cursorSql[_cursor].isFirst = false ;

                    if ( ! oGisDb.sqlQueryEof( _cursor ) )
                    {
                        readShape( _cursor ) ;
                        // A row that yields no shape is skipped, and the loop moves on to the next
                        // row.
                        if ( cursorSql[_cursor].currShape == null ) continue;
                    }

                    if ( cursorSql[_cursor].currShape == null )
                    {
                        // When the query rows are used up, shapes come from nextCandidate. When
                        // that is empty too, the cursor reaches end.
                        cursorSql[_cursor].currShape = nextCandidate( _cursor );
                        if ( cursorSql[_cursor].currShape == null )
                        {
                            cursorSql[_cursor].isEof = true ;
                            return ;
                        }
                    }

                    // Runs for every chosen shape, whether it came from a row or from the
                    // candidates.
                    removeCandidate( _cursor, cursorSql[_cursor].currShape ) ;

                    // _skip_deleted
                    if (   ( cursorState[_cursor].curSkipDeleted )
                           &&( cursorSql[_cursor].currShape.IsDeleted )
                           )
                        continue ;

                    // The scope test runs only when the SQL may not have filtered exactly:
                    // editable shapes, a full search, a shape relation, or painting a shape with a
                    // SmartSize. Shapes outside scope are skipped.
                    if (  (   cursorSql[_cursor].currShape.IsEditable
                           || cursorSql[_cursor].fullSearch
                           || ( cursorState[_cursor].curShape != null )
                           || ( cursorState[_cursor].curRelShape != null )
                           || (    ( Viewer != null ) && ( Viewer.InPaint )
                                && ( cursorSql[_cursor].currShape.SmartSize != 0 ) )
                          )
                         && ( ! isInScope(cursorSql[_cursor].currShape, _cursor) )
                    ) continue;

                    return ;
                }
            }
        }
        catch ( System.Exception )
        {
            // Any exception while reading ends the cursor.
            cursorSql[_cursor].isEof = true ;
        }
      }

      override protected internal bool cursorEof(int _cursor = 0)
      {
      return cursorSql[_cursor].isEof ;
      }

      override protected internal DRAROVEL_Shape cursorShape(int _cursor = 0)
      {
        // A shape loaded by this class takes precedence over the base class's current shape.
        if ( cursorSql[_cursor].currShape != null )
          return cursorSql[_cursor].currShape ;
        else
          return  base.cursorShape ( _cursor );
      }

      override protected void doDestroy()
      {
          base.doDestroy() ;
      }

      public DRAROVEL_LayerSqlIfxAbstract() : base()
      {
        // Marks the layer as both exportable and importable, in addition to the subtypes set by
        // the base constructor.
        FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.Exportable, DRAROVEL_LayerSubType.Importable)) ;
      }

      override public void Build( String _path, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim)
      {
          DRAROVEL_LayerSqlIfxAbstract l = this;

        // After the base build, a non-empty _path is built through a new instance of the same
        // runtime type, which must have a public parameterless constructor. An empty path builds
        // on this instance.
        base.Build( _path, _extent, _type, _dim );
        if ( IsReadOnly ) return  ;

        if ( !  __Global.IsStringEmpty(_path) )
        {
            l = Activator.CreateInstance(GetType()) as DRAROVEL_LayerSqlIfxAbstract;
            // The new instance receives the connection parameters, CS, password handler and SQL
            // event, plus the requested dimension and shape type, before it connects.
            l.FSQLParameters.Assign(FSQLParameters);
            try
            {
                l.Path = _path;
                l.CS = CS;
                l.FOnPassword =  this.FOnPassword ;
                l.oGisDb.OnSQLExecute =  oGisDb.OnSQLExecute ;
                l.SupportedDimensions = __Global.ConvertDimensionSet( __Global.ConvertDimensionSet(l.SupportedDimensions) + new LorlaRel.RTL.Set<DRAROVEL_DimensionType>(_dim) );
                l.DefaultDimension = _dim;
                l.SupportedShapes = __Global.ConvertShapeSet( __Global.ConvertShapeSet(l.SupportedShapes) + new LorlaRel.RTL.Set<DRAROVEL_ShapeType>(_type) );
                l.DefaultShapeType = _type ;

                l.macroConnect() ;

                try
                {
                    // Master creation and the drop of any old table are best effort. The table
                    // creation that follows is the only step whose failure propagates.
                    l.macroMasterCreate();
                }
                catch ( System.Exception )
                {
                }

                try
                {
                    l.macroTableDrop();
                }
                catch ( System.Exception )
                {
                }

                try
                {
                    l.macroTableCreate(_extent, _type) ;
                }
                finally
                {
                    // The temporary instance disconnects after creation and is then freed, even on
                    // failure.
                    l.macroDisconnect() ;
                }
            }
            finally
            {
                object obj = l ;
                __Global.FreeObject( ref obj ) ;
                l = (DRAROVEL_LayerSqlIfxAbstract)obj ;
            }
        }
        else
        {
            macroConnect();
            try
            {
              try
              {
                // This branch does not drop an existing table first, unlike the path branch.
                macroMasterCreate();
              }
              catch ( System.Exception )
              {
              }

              macroTableCreate( _extent, _type );
            }
            finally
            {
                macroDisconnect();
            }
        }
      }         // Build

      override public void ImportLayer( DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, String _scope, bool _truncated)
      {
      DRAROVEL_Shape      shp,shpx   ;
      DRAROVEL_ShapeType  shptype    ;
      bool        first    ;
      int         k        ;
      uint        cnt      ;
      int         maxsize  ;
      String      old_view ;

      bool        _aborted ;

        // Replaces the table with the contents of _layer. The old table is dropped and the layer
        // rebuilt, the structure imported and altered, and each matching shape inserted with a new
        // uid. The layer then reopens.
        if ( IsReadOnly ) return  ;
        if ( _layer == null ) return  ;

        cnt = 0;

        // The source's last uid is the total used for progress reports.
        k = _layer.GetLastUid( ) ;

        _aborted = false ;
        this.Extent = _layer.Extent;
        shptype = _type ;
        first = true ;
        // Unknown means take the source layer's default type. If that is Unknown as well, every
        // shape type passes the filter below.
        if ( shptype == DRAROVEL_ShapeType.gisShapeTypeUnknown )
            shptype = _layer.DefaultShapeType ;

        if ( _layer.Viewer != null )
            _layer.Viewer.BusyPrepare( _layer,
                                       LorlaRel.RTL.__Global.Format(__Global.GIS_RS_BUSY_SAVE,Name) ) ;
        if ( AssignedEventBusy() )
            FireEventBusy( _layer, new DRAROVEL_BusyEventArgs(-1,-1,_aborted) );

        old_view = FViewFeatures ;

        try
        {
            try
            {
                // Drops the old table on a separate connection. Failure is ignored, because the
                // table may not exist.
                macroConnect() ;
                macroTableDrop() ;
                macroDisconnect() ;
            }
            catch( System.Exception )
            {
            }

            ViewFeatures = @"";

            // Rebuilds the table with a zero extent. The real extent is accumulated from the
            // imported shapes and written by macroMasterUpdate.
            Build( Path, __Global.GisExtent( 0, 0, 0, 0 ),
                                shptype, _layer.DefaultDimension ) ;
            macroConnect() ;
            ViewFeatures = @"";
            Fields.Clear() ;
            ImportStructure( _layer ) ;

            try
            {
                maxsize = LorlaRel.RTL.__Global.StrToInt(  getCmd(56) ) ;
            }
            catch( System.Exception )
            {
                maxsize = 16 ;
            }
            // Export names are limited to the length from command 56, or 16 when that text is not
            // a number, before macroTableAlter creates the columns.
            PrepareExportFieldNames( maxsize ) ;

            macroTableAlter( this ) ;
            ExportStructureToFLD() ;

            macroUpdateStart();
            macroBeginBatchMode();
            try
            {
                foreach ( DRAROVEL_Shape var_shp1 in _layer.Loop(_extent,_scope) )
                {
                    shp = var_shp1 ;
                    shpx = shp.PrepareExportShape(this.CS, _extent, _truncated, true) ;
                    if ( shpx != null )
                    {
                        try
                        {
                            // Deleted shapes and shapes of another type are not written. The layer
                            // extent starts from the first written shape and grows with each one.
                            if (  ( ! shpx.IsDeleted)
                                  && ( ( shpx.ShapeType == shptype ) ||
                                       ( shptype == DRAROVEL_ShapeType.gisShapeTypeUnknown )
                                     )
                               )
                            {
                                if ( first )
                                {
                                    this.Extent = shpx.Extent ;
                                    first = false ;
                                }
                                else
                                    this.Extent =  __Global.GisMaxExtent(this.Extent, shpx.Extent) ;

                                // import=true makes macroShapeUpdate append a new row with the
                                // next uid instead of updating by the source uid.
                                macroShapeUpdate( shpx, true ) ;
                            }
                        }
                        finally
                        {
                            if ( !object.ReferenceEquals(shp,shpx) )   // only copy should be deleted
                            {
                                object obj = shpx ;
                                __Global.FreeObject( ref obj ) ;
                                shpx = (DRAROVEL_Shape)obj ;
                            }
                        }
                    }

                    // Progress is reported when cnt%100 is 1, that is at cnt 1, 101, 201 and so
                    // on. An abort from the viewer stops the loop.
                    if ( ( cnt % 100 ) == 1 )
                    {
                        if ( _layer.Viewer != null )
                        {
                            _layer.Viewer.BusyShake( _layer,
                                                        shp.Uid, k, ref _aborted ) ;
                            if ( _aborted ) break ;
                        }
                        if ( AssignedEventBusy() )
                            FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(shp.Uid, k, _aborted) );
                    }
                    cnt ++ ;
                }
            }
            finally
            {
                // Runs even after an abort or error, so the metadata records the extent and type
                // of what was written.
                macroMasterUpdate( this.Extent, shptype,
                                  @"", DRAROVEL_DimensionType.gisDimensionType2D ) ;
                macroUpdateEnd();
                macroEndBatchMode();
                FIsModified = false ;
            }
        }
        finally
        {
          // if error occurs layer can be corrupted and would
          // not be able to disconnect and close neatly
          try
          {
            // Reopens the layer on its original view. Errors are swallowed, so a broken import
            // still reaches the busy-release calls.
            macroDisconnect();

            Items.Clear() ;
            Fields.Clear() ;
            FIsModified = false ;
            FIsOpened = false ;
            ViewFeatures = old_view ;
            Open() ;
          }
          catch ( System.Exception )
          {
          }

          if ( _layer.Viewer != null )
            _layer.Viewer.BusyRelease( _layer ) ;
          if ( AssignedEventBusy() )
            FireEventBusy( _layer, new DRAROVEL_BusyEventArgs(-1,-1,_aborted) );
        }
      }

      override public void MergeLayer( DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, String _scope, bool _truncated, bool _restrict)
      {
      DRAROVEL_Shape      shp,shpx;
      DRAROVEL_ShapeType  shptype;
      bool    first;
      uint    cnt  ;
      int     k    ;
      int     maxsize ;

      bool        _aborted ;

        // Appends shapes from _layer to the existing table without dropping it. Structures are
        // merged first, and each matching shape is inserted with a new uid.
        if ( IsReadOnly ) return  ;
        if ( _layer == null ) return  ;

        _aborted = false ;
        macroConnect();
        k = _layer.GetLastUid( ) ;
        this.Extent = this.Extent ;
        // A whole-world extent is treated as unset, so the first written shape replaces it.
        // Otherwise shapes grow the current extent.
        first = __Global.GisIsWholeWorld( this.Extent ) ;
        cnt = 0;

        shptype = _type ;

        if ( _layer.Viewer != null )
            _layer.Viewer.BusyPrepare( _layer,
                                       LorlaRel.RTL.__Global.Format(__Global.GIS_RS_BUSY_SAVE, Name) ) ;
        if ( AssignedEventBusy() )
            FireEventBusy( _layer, new DRAROVEL_BusyEventArgs(-1,-1,_aborted) );

        try
        {
            try
            {
                maxsize = LorlaRel.RTL.__Global.StrToInt(  getCmd(56) ) ;
            }
            catch( System.Exception )
            {
                maxsize = 16 ;
            }
            // Both layers get export names limited to the same length before MergeStructure
            // compares them.
            PrepareExportFieldNames( maxsize ) ;
            _layer.PrepareExportFieldNames( maxsize, ( this!=_layer ) ) ;
            // With _restrict, the merge of structures is restricted; the call also alters this
            // layer's table.
            MergeStructure( _layer, _restrict, true ) ;

            macroUpdateStart();
            try
            {
               foreach ( DRAROVEL_Shape var_shp2 in _layer.Loop(_extent,_scope) )
                {
                    shp = var_shp2 ;
                    shpx = shp.PrepareExportShape(this.CS, _extent, _truncated, true) ;
                    if ( shpx != null )
                    {
                        try
                        {
                            if (  ( ! shpx.IsDeleted )
                                  && (     ( shpx.ShapeType == shptype )
                                        || ( shptype == DRAROVEL_ShapeType.gisShapeTypeUnknown )
                                      )
                               )
                            {
                                if ( first )
                                {
                                    this.Extent = shpx.Extent ;
                                    first = false ;
                                }
                                else
                                    this.Extent = __Global.GisMaxExtent(this.Extent, shpx.Extent) ;

                                macroShapeUpdate( shpx, true ) ;
                            }
                        }
                        finally
                        {
                            if ( !object.ReferenceEquals(shp,shpx) )   // only copy should be deleted
                            {
                                object obj = shpx ;
                                __Global.FreeObject( ref obj ) ;
                                shpx = (DRAROVEL_Shape)obj ;
                            }
                        }
                    }

                    // Same progress rule as ImportLayer: a report when cnt%100 is 1, and the
                    // viewer can abort.
                    if ( ( cnt % 100 ) == 1 )
                    {
                        if ( _layer.Viewer != null )
                        {
                            _layer.Viewer.BusyShake( _layer,
                                                     shp.Uid, k,
                                                     ref _aborted ) ;
                            if ( _aborted ) break ;
                        }
                        if ( AssignedEventBusy() )
                            FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(shp.Uid, k, _aborted) );
                    }
                    cnt ++ ;
                }
            }
            finally
            {
                // Unlike ImportLayer, the table name is passed, and batch mode is not used.
                macroMasterUpdate( this.Extent, shptype,
                                   Table, DRAROVEL_DimensionType.gisDimensionType2D ) ;
                macroUpdateEnd();
                FIsModified = false ;
            }
        }
        finally
        {
            if ( _layer.Viewer != null )
                _layer.Viewer.BusyRelease( _layer ) ;
            if ( AssignedEventBusy() )
                FireEventBusy( _layer, new DRAROVEL_BusyEventArgs(-1,-1,_aborted) );
        }
      }

      override public DRAROVEL_Strings GetAvailableLayers()
      {
      DRAROVEL_Strings Layers = new DRAROVEL_StringList();
      String   stab ;
      int       stype;
      DRAROVEL_ShapeType gtype;

        try
        {
            // Lists layers with command 6. Column 0 is the table name and column 1 a shape-type
            // code, which is mapped to a small type number stored as the list item's object.
            macroConnect( );
            try
            {
                oGisDb.sqlQueryOpen(getCmd(6), 0);

                while ( ! oGisDb.sqlQueryEof(0) )
                {
                    stab = __Global.VarToString(oGisDb.sqlQueryGetFieldById(0, 0));
                    stype = __Global.VarToInt32 (oGisDb.sqlQueryGetFieldById(1, 0));
                    // Example: code 9 maps to arc and then to 3. Codes 0, 1 and any unknown code
                    // map to point, and then to 1.
                    switch   (stype)
                    {
                        case 0: gtype = DRAROVEL_ShapeType.gisShapeTypePoint; break;
                        case 1: gtype = DRAROVEL_ShapeType.gisShapeTypePoint; break;

                        case 7: gtype = DRAROVEL_ShapeType.gisShapeTypeMultiPoint; break;

                        case 3: gtype = DRAROVEL_ShapeType.gisShapeTypeArc; break;
                        case 9: gtype = DRAROVEL_ShapeType.gisShapeTypeArc; break;

                        case 5: gtype = DRAROVEL_ShapeType.gisShapeTypePolygon; break;
                        case 11: gtype = DRAROVEL_ShapeType.gisShapeTypePolygon; break;

                        default: gtype = DRAROVEL_ShapeType.gisShapeTypePoint; break;
                    }

                    switch( gtype )
                    {
                        case DRAROVEL_ShapeType.gisShapeTypePoint:      stype=1 ; break ;
                        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint: stype=2 ; break ;
                        case DRAROVEL_ShapeType.gisShapeTypeArc:        stype=3 ; break ;
                        case DRAROVEL_ShapeType.gisShapeTypePolygon:    stype=4 ; break ;
                        case DRAROVEL_ShapeType.gisShapeTypeComplex:    stype=5 ; break ;
                        default:                                    stype=0 ; break ;
                    }
                    Layers.AddObject(stab, stype );
                    oGisDb.sqlQueryMoveNext(0);
                }
            }
            catch ( System.Exception )
            {
            }
            finally
            {
                oGisDb.sqlQueryClose(0);
                macroDisconnect( );
            }
        }
        catch ( System.Exception )
        {
        }

        return Layers;
      }

      override public DRAROVEL_Shape GetShape(int _uid, int _cursor)
      {
      DRAROVEL_Shape shp ;

        // Lookup order: base cache, the cursor's current shape, a forward walk of the same cursor,
        // and finally a fresh query.
        shp = base.GetShape(_uid, _cursor);
        if (shp != null)
            return shp;

        // if exist in cursor go to here
        if (   cursorShape(_cursor) != null
            && cursorShape(_cursor).Uid == _uid)
        {
            shp = cursorShape(_cursor);
            return shp;
        }
        // Walks the cursor forward only, so a uid already passed is not found here and falls
        // through to the new query.
        while (!cursorEof(_cursor))
        {
            cursorNext(_cursor);
            if (   cursorShape(_cursor) != null
                && cursorShape(_cursor).Uid == _uid)
            {
                shp = cursorShape(_cursor);
                return shp;
            }
        }

        // Join-primary is disabled for the lookup query and re-enabled in finally. The query uses
        // command 54 with the range _uid to _uid+100, for example 500 to 600.
        cursorSql[_cursor].disableJoinPrimary = true ;
        try
        {
            cursorFirst(_cursor,
                false, __Global.GisWholeWorld(),
                        LorlaRel.RTL.__Global.Format(getCmd(54), getCmdGEOUID(1), _uid, getCmdGEOUID(1), _uid+100), null,
                @"", true
                            ) ;
        }
        finally
        {
            cursorSql[_cursor].disableJoinPrimary = false;
        }
        if (   cursorShape(_cursor) != null
            && cursorShape(_cursor).Uid == _uid)
        {
            shp = cursorShape(_cursor);
            return shp;
        }
        // shp is still the base result, which is null here, when the uid was not found.
        return shp;
      }

      override public int GetLastUid()
      {
      int mlu;
      int llu;

        // Takes the larger of the database's highest uid and the in-memory one, so uids given to
        // unsaved shapes are counted.
        mlu = macroUidLast( );
        llu = base.GetLastUid();

        if (mlu > llu)
            llu = mlu;
        return llu;
      }

      override public int GetNewUid()
      {
        // Reserves the uid by writing a placeholder row rather than only computing it.
        return macroUidReserve();
      }

      override public void SaveData()
      {
      int        i  ;
      DRAROVEL_Shape shp;
      uint       cnt;
      int        k  ;
      bool       aborted ;

        // Writes modified in-memory shapes to the table. Deleted ones are removed by uid, and the
        // others are updated in place, while the extent grows and the master record is updated.
        if ( IsReadOnly ) return  ;

        iCodePage = this.CodePage ;
        iOutCodePage = this.OutCodePage ;
        iJoinCodePage = this.JoinCodePage ;

        // The base save runs before the connection, the table alter and the structure export.
        base.SaveData();

        cnt = 0 ;
        k = this.Items.Count;
        aborted = false ;
        if ( this.Viewer != null )
            this.Viewer.BusyPrepare( this, LorlaRel.RTL.__Global.Format(__Global.GIS_RS_BUSY_SAVE, Name) );

        try
        {
            macroConnect();
            macroTableAlter( this );

            bool _first = true;

            ExportStructureToFLD();

            bool _hadErrors = false;

            macroUpdateStart() ;
            try
            {
                for ( i=0 ; i<this.Items.Count ; i++ )
                {
                    shp = this.Items[i] as DRAROVEL_Shape ;
                    // Only modified shapes are processed. A deleted shape is deleted in the
                    // database and does not affect the extent.
                    if ( ! shp.IsModified ) continue;
                    if ( shp.IsDeleted )
                    {
                        macroShapeDelete(shp.Uid);
                        continue;
                    }
                    if ( _first == true )
                    {
                        // A whole-world or no-world extent is replaced by the first saved shape's
                        // extent before it grows.
                        if (   __Global.GisIsNoWorld   ( this.Extent )
                            || __Global.GisIsWholeWorld( this.Extent ) )
                            this.Extent = shp.Extent ;
                        _first = false;
                    }
                    this.Extent =  __Global.GisMaxExtent(Extent,shp.Extent) ;
                    macroShapeUpdate(shp, false);
                    cnt++;
                    // Progress uses the item position i+1 out of the item count, and the viewer
                    // can abort the loop.
                    if( ( cnt % 100 == 1 ) && ( this.Viewer != null ) )
                    {
                        this.Viewer.BusyShake( this,i+1, k, ref aborted ) ;
                        if ( aborted ) break;
                    }
                }
                // Set only when the loop finishes, including by abort, without an exception. The
                // master update and Items.Clear below depend on it.
                _hadErrors = true;
            }
            finally
            {
                if ( _hadErrors == true )
                {
                    if ( _first == false )
                        macroMasterUpdate( this.Extent, this.DefaultShapeType,
                            this.Table, DRAROVEL_DimensionType.gisDimensionType2D );
                    this.Items.Clear();
                }
                // Always closes the tables, clears the modified flag and drops cursor 0's current
                // shape, because the saved items may have been freed.
                macroUpdateEnd();
                FIsModified = false ;
                cursorSql[0].currShape = null ;
            }
        }
        finally
        {
            if ( this.Viewer != null )
                this.Viewer.BusyRelease( this ) ;
        }
      }

      override public void Dormant()
      {
            // After the base class goes dormant, cursor 0 and both table slots are closed on the
            // connection.
            base.Dormant() ;

            oGisDb.sqlQueryClose(0) ;
            oGisDb.sqlTableClose(0) ;
            oGisDb.sqlTableClose(1) ;
      }

      /// <summary>
      /// <para>Name of the layer configuration table (see: TableConfig for details).
      /// </para>
      /// <para><note type="note">If set via Path in Open/Build method,
      ///  names should be passed in proper case. Informix is not treating
      ///  object name as case-sensitive. All below are treated as the same
      ///  table: EAlIlMap, EaLiLmap, EALILMAP, ealilmap etc.
      /// </note></para>
      /// </summary>
      public String TableMaster
      {
        get {
        // Returns the text of command 57 rather than a stored name.
        return this.getTableMaster();
        }
      }

      /// <summary>
      /// Get name of the configuration table for the layer.
      /// </summary>
      public String     TableConfig
      {
        get {
        // Value of the TABLE parameter, stored by macroConnect.
        return FCurrTable ;
        }
      }

      /// <summary>
      /// Get name of the geometry table for the layer.
      /// </summary>
      public String     TableGeometry
      {
        get {
        // Schema-qualified and quoted when a schema is known.
        return getTableGeometry()   ;
       }
      }

      /// <summary>
      /// Get name of the features table for the layer.
      /// </summary>
      public String     TableFeatures
      {
        get {
        // Same form as TableGeometry but built from nameTableFeatures.
        return getTableFeatures() ;
       }
      }
      /// <inheritdoc/>
      public
      override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
                                                        )
      {
        // Returns the shared singleton, so static and instance callers see the same metaclass.
        return MetaClass.Instance;
      }

      /// <summary>
      ///   Class instance valid for both static and non-static call.
      /// </summary>
      [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
      public
         new
         class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
      {
        /// <summary>
        /// Created once when the metaclass type is initialized.
        /// </summary>
        internal static readonly DRAROVEL_LayerSqlIfxAbstract.MetaClass fInstance =
                                  new DRAROVEL_LayerSqlIfxAbstract.MetaClass();

        /// <summary>
        ///   Class instance valid for static call.
        /// </summary>
        public static DRAROVEL_LayerSqlIfxAbstract.MetaClass Instance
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
            // Reports the abstract layer type.
            return typeof(DRAROVEL_LayerSqlIfxAbstract);
          }
        }/// <inheritdoc/>
        public
           override
        object @new(
                      )
        {
          // Always throws, so the metaclass cannot create an instance of this abstract class;
          // subclasses must provide their own.
          throw new Exception(@"Bad Class instance");
        }
      }
    }
}
