/*
 * Stores a vector layer in an SQL database reached through oGisDb, accepting only the MSSQL and
 * Jet dialects. macroConnect reads the connection parameters, builds FSQLDialectList and the
 * numbered SQL template table from prepareCommandList, and connects. setUp then probes the layer
 * table and derives the shape type, the key and geometry column names, the last UID and the extent
 * before loading the field list. Reading runs through per-cursor state in cursorSql: cursorFirst
 * builds and opens a query, cursorNext walks its rows, and readShape asks a subclass's abstract
 * sqlQuery methods for the key and geometry. Build, ImportLayer, MergeLayer and SaveData write
 * through the macro methods, wrapping macroShapeUpdate calls between macroUpdateStart and
 * macroUpdateEnd, while most errors in schema steps are discarded.
 */
namespace LorlaRel.NDK
{
    #region Imports

    using System;
    using System.Linq;
    using System.Runtime;
    using LorlaRel.RTL;

    #endregion Imports

    /// <summary>
    /// Base to all SQL Gm layer classes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public abstract class DRAROVEL_LayerSqlGmAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
  #region internal types

  /// <summary>
  /// Shape cursor internal structure for SQL layer.
  /// </summary>
  public struct T_cursorSql_LayerSqlGm
  {
    /// <summary>
    /// If true, cursor is in use
    /// </summary>
    public bool curInUse;

    /// <summary>
    /// If true, it is first record in SQL query
    /// </summary>
    public bool isFirst;

    /// <summary>
    /// If true, then Primary Key is disabled in initialization
    /// </summary>
    public bool disableJoinPrimary;

    /// <summary>
    /// If true, result is empty
    /// </summary>
    public bool isEof;

    /// <summary>
    /// If true, then query may be used for external filtering
    /// </summary>
    public bool fullSearch;

    /// <summary>
    /// Current Shape.
    /// </summary>
    public DRAROVEL_Shape currShape;

    /// <summary>
    /// Temporary Point.
    /// </summary>
    public DRAROVEL_ShapePoint currPoint;

    /// <summary>
    ///  Temporary Arc.
    /// </summary>
    public DRAROVEL_ShapeArc currArc;

    /// <summary>
    ///  Temporary Polygon.
    /// </summary>
    public DRAROVEL_ShapePolygon currPolygon;

    /// <summary>
    /// Temporary MultiPoint.
    /// </summary>
    public DRAROVEL_ShapeMultiPoint currMultipoint;
  }

  #endregion  internal types

  #region protected variables

  /// <summary>
  /// SQL cursor information.
  /// </summary>
  protected T_cursorSql_LayerSqlGm[] cursorSql ;

  /// <summary>
  /// True if new version of layer.
  /// </summary>
  protected bool isNewVersion ;

  /// <summary>
  /// Data source.
  /// </summary>
  protected string dataSource ;

  /// <summary>
  /// Name of geometry column.
  /// </summary>
  protected string nameGeometryColumn ;

  /// <summary>
  /// Name of geometry BLOB.
  /// </summary>
  protected string nameGeometryBlob ;

  /// <summary>
  /// Name of table with geometries.
  /// </summary>
  protected string nameGeometryTable ;

  /// <summary>
  /// Name of coordinate system.
  /// </summary>
  protected string nameCoordSysGUID ;

  /// <summary>
  /// Fixer GEOUID numbering (ignoring external provided one).
  /// </summary>
  protected int fixGEOUID ;

  /// <summary>
  /// Last UID added.
  /// </summary>
  protected int lastUid ;
  
  /// <summary>
  /// If not empty, forced geometry column.
  /// </summary>
  protected string forcedGeometryColumn;

  /// <summary>
  /// If true, then skip unmodified fields
  /// </summary>
  protected bool canSkipField;

  /// <summary>
  /// If true, then special text fields have been found
  /// </summary>
  protected bool hasText;
  #endregion protected variables

  #region protected methods

    /// <summary>
    /// Get shape geometry.
    /// </summary>
    /// <param name="_uid">
    /// uid
    /// </param>
    /// <param name="_shapetype">
    /// type of shape
    /// </param>
    /// <param name="_cursor">
    /// cursor number
    /// </param>
    protected abstract void sqlQueryGetGeometry (
      int _uid,
      DRAROVEL_ShapeType _shapetype,
      int _cursor
    )  ;

    /// <summary>
    /// Get GEOUID.
    /// </summary>
    /// <param name="_cursor">
    /// cursor number
    /// </param>
    /// <returns>
    /// uid
    /// </returns>
    protected abstract string sqlQueryNameGEOUID(int _cursor) ;

    /// <summary>
    /// Get GEOUID.
    /// </summary>
    /// <param name="_cursor">
    /// cursor number
    /// </param>
    /// <returns>
    /// uid
    /// </returns>
    protected abstract object sqlQueryGetGEOUID(int _cursor) ;

    /// <summary>
    /// Append record.
    /// </summary>
    /// <param name="_id">
    /// cursor number
    /// </param>
    /// <param name="_table">
    /// table's name
    /// </param>
    protected   abstract void sqlTableAppend(
      int _id,
      string _table
    ) ;

    /// <summary>
    /// Open for write.
    /// </summary>
    /// <param name="_id">
    /// cursor number
    /// </param>
    /// <param name="_table">
    /// table's name
    /// </param>
    /// <param name="_uidCol">
    ///   name of UID columns
    /// </param>
    /// <param name="_uidVal">
    /// value of UID column
    /// </param>
    protected   abstract void sqlTableOpenWrite(
      int    _id,
      string _table   ,
      string _uidCol  ,
      int    _uidVal
    ) ;

    /// <summary>
    /// Set geometry field.
    /// </summary>
    /// <param name="_id">
    /// cursor number
    /// </param>
    /// <param name="_name">
    /// name of geometry BLOB
    /// </param>
    /// <param name="_shp">
    /// shape to be set
    /// </param>
    protected   abstract void sqlTableSetGeometry (
      int _id,
      string _name,
      DRAROVEL_Shape _shp
    ) ;

    /// <summary>
    /// Read current shape of a cursor.
    /// </summary>
    /// <param name="_cursor">
    /// cursor number
    /// </param>
    protected void readShape(int _cursor)
    {
      // The row's GEOUID comes back from the subclass as an object and is converted to int to
      // become the uid handed to sqlQueryGetGeometry; a conversion failure here propagates to
      // cursorNext, whose catch turns any exception into end of data.
      int id = __Global.VarToInt32(
        sqlQueryGetGEOUID(_cursor)
      );
      // readShape always passes gisShapeTypeUnknown, so it never tells sqlQueryGetGeometry which
      // kind of shape to build.
      DRAROVEL_ShapeType shapetype = DRAROVEL_ShapeType.gisShapeTypeUnknown;
      // The geometry call reports its result only through cursorSql[_cursor].currShape, which
      // cursorNext cleared beforehand; a null left there makes cursorNext fall back to its
      // candidate list.
      sqlQueryGetGeometry(id, shapetype, _cursor);
      // Label text and rotation are copied into the virtual $_text and $_textangle fields only for
      // text layers (hasText is set in setUp when the stored type code is 5) and only while shape
      // parameters are not ignored; getFieldInternal returns Unassigned for these names, so this
      // copy is their only source of values.
      if (cursorSql[_cursor].currShape != null && hasText &&
          IgnoreShapeParams == false
      ){
        cursorSql[_cursor].currShape.SetField("$_text", 
                 cursorSql[_cursor].currShape.Params.Labels.Value);
        cursorSql[_cursor].currShape.SetField("$_textangle", 
                 cursorSql[_cursor].currShape.Params.Labels.Rotate);
      }
      // The shape read from the database goes through getEdited, and whatever that returns
      // replaces the cursor's current shape, so cursorShape callers see the result of getEdited
      // rather than necessarily the raw row.
      cursorSql[_cursor].currShape = 
                        getEdited(cursorSql[_cursor].currShape);
    }

    /// <inheritdoc/>
    protected override void prepareCommandList()
    {
      // The table is sized by initializeCommandList before any entry is stored. Entries are
      // assigned out of numeric order, and every index is a fixed key that getCmd callers
      // throughout this class rely on, so moving or renumbering an entry changes which statement
      // those callers run. Templates carry $-prefixed placeholders that callers fill positionally
      // through __Global.Format, plus %WHERE%, %AND% and %{...} markers and tokens such as
      // $DATABASE and $SIZE.
      initializeCommandList(113);

      // Entries 0 to 8 are executed by macroMasterCreate inside try blocks that discard failures,
      // so any of them may fail without stopping the master setup.
      FSQLCommands[0] = "USE $DATABASE";

      FSQLCommands[1] = "UPDATE master..spt_values SET number=$SIZE WHERE idx=2 AND status=0 AND low=0 AND high=0 AND type='S' AND name='$1' AND number<>$SIZE";

      FSQLCommands[2] = "INSERT INTO master..spt_values VALUES (2,0,0,0,'S','$1',$SIZE)";

      FSQLCommands[3] = "UPDATE master..spt_values SET number=5 WHERE idx=3 AND status=0 AND low=0 AND high=0 AND type='V' AND name='0x0005' AND number=3 AND 3=2 ";

      FSQLCommands[4] = "UPDATE master..spt_values SET number=3 WHERE idx=3 AND status=0 AND low=0 AND high=0 AND type='V' AND name='0x0003' AND number=11 AND 11=5 ";

      FSQLCommands[5] = "INSERT INTO master..spt_values VALUES (1,0,0,1000,NULL,'$1 Tables (1000)',0)";

      FSQLCommands[6] = "UPDATE master..spt_values SET number=1 WHERE idx=3 AND status=0 AND low=0 AND high=0 AND type='V' AND name='0x0001' AND number=7 AND 7=3 ";

      FSQLCommands[7] = "UPDATE master..spt_values SET number=4 WHERE idx=3 AND status=0 AND low=0 AND high=0 AND type='V' AND name='0x0004' AND number=128 AND (1=-3 OR 128=-4) ";

      FSQLCommands[8] = "UPDATE master..spt_values SET number=9 WHERE idx=3 AND status=0 AND low=0 AND high=0 AND type='V' AND name='0x0009' AND number=0 AND 0=-1 ";

      // Entry 9 creates the $DATABASE table only when OBJECT_ID finds no object of that name, so
      // running macroMasterCreate again on an existing database does not recreate it.
      FSQLCommands[9] = "IF (OBJECT_ID(N'[dbo].[$DATABASE]'))IS NULL\nCREATE TABLE [dbo].[$DATABASE](\n[Uid] [int] IDENTITY(1,1) NOT NULL,\n[Geometry] [image] NULL,\nCONSTRAINT [PK_$DATABASE] PRIMARY KEY NONCLUSTERED (\n[Uid] ASC\n)\n)";

      // Entry 10 uses the same existence guard for the table named by $1, giving it an identity
      // Uid, an integer SizeRange and four float bounds.
      FSQLCommands[10] = "IF (OBJECT_ID(N'[dbo].[$1]'))IS NULL\nCREATE TABLE [dbo].[$1](\n\t[Uid] [int] IDENTITY(1,1) NOT NULL,\n\t[SizeRange] [int] NOT NULL,\n\t[LowerLeftX] [float] NOT NULL,\n\t[LowerLeftY] [float] NOT NULL,\n\t[UpperRightX] [float] NOT NULL,\n\t[UpperRightY] [float] NOT NULL\n\t)";

      // Entry 11 is run only on the Jet branch of macroMasterCreate, as the first statement of the
      // group that then inserts rows into MSysIMEXSpecs.
      FSQLCommands[11] = "create table [$1] (\n[GEOUID] INTEGER IDENTITY (1) CONSTRAINT PKC NOT NULL,\n[SHAPEGEO] IMAGE NULL,\n\nCONSTRAINT [_] PRIMARY KEY (\n[GEOUID] ASC\n)\n\n)";

      FSQLCommands[12] = "create index [IX$1] on [$1] \n(\n[GEOUID] ASC\n)";

      FSQLCommands[13] = "create index [DX$1] on [$1] \n(\n[SHAPEGEO] ASC\n)";

      // Entries 14 and 15 drop their tables only when they exist; macroTableCreate runs them on
      // MSSQL outside its inner try, so an error in them leaves macroTableCreate with the
      // exception while its restructure transaction is still committed in finally.
      FSQLCommands[14] = "IF (OBJECT_ID(N'[dbo].[$1]'))IS NOT NULL\nDROP TABLE [dbo].[$1] ";

      FSQLCommands[15] = "IF (OBJECT_ID(N'[dbo].[$DATABASE]'))IS NOT NULL\nDROP TABLE [dbo].[$DATABASE] ";

      // Entries 17, 16 and 18 are the conditional index drops that macroTableCreate executes in
      // that order, each formatted with Table twice.
      FSQLCommands[17] = "IF (OBJECT_ID(N'[dbo].[$__]'))IS NOT NULL\nDROP INDEX [dbo].[$__].[$_]";

      FSQLCommands[16] = "IF (OBJECT_ID(N'[dbo].[$__]'))IS NOT NULL\nDROP INDEX [dbo].[$__].[$_]";

      FSQLCommands[18] = "IF (OBJECT_ID(N'[dbo].[$__]'))IS NOT NULL\nDROP INDEX [dbo].[$__].[$_]";

      // Entry 19 is the Jet drop that macroTableCreate runs immediately before entry 101 creates
      // the table.
      FSQLCommands[19] = "drop table \"$1\"";

      FSQLCommands[20] = " SELECT SHAPEGEO FROM [$_]%WHERE%{ WHERE ([$_].GEOUID = $UIDVALUE)} ORDER BY [$_].GEOUID";

      FSQLCommands[21] = "DROP TABLE [$1]";

      FSQLCommands[22] = "SELECT $1 FROM [$2]%WHERE%";

      // Entry 23 feeds GetAvailableLayers, which reads its two result columns by position: column
      // 0 as the layer name and column 1 as the type code.
      FSQLCommands[23] = "SELECT [$DATABASE].COORDSYSGUID, [$DATABASE].GEOMETRYTABLE FROM [$DATABASE]";

      // setUp opens entry 24, or entry 25 when a forced geometry column is configured, as its
      // first probe of the layer table; if the probe fails the dialect list is rebuilt with the
      // opposite isNewVersion setting and the probe is retried.
      FSQLCommands[24] = "SELECT SHAPEGEO FROM [$_] ORDER BY [$_].GEOUID";

      FSQLCommands[25] = "SELECT [$_].$2 FROM [$_] ORDER BY [$_].GEOUID";

      FSQLCommands[26] = "EXEC sp_help '$1'";

      // Entry 27 returns the largest GEOUID; macroUidLast and setUp read its result under the
      // field name held in entry 93.
      FSQLCommands[27] = " SELECT MAX ([$_].GEOUID) FROM [$_]";

      FSQLCommands[28] = " SELECT GEOUID FROM [$_]%WHERE%{ WHERE (IFZERO([$_]))}";

      FSQLCommands[29] = " SELECT SHAPEGEO FROM [$_]%WHERE%{ WHERE (IFZERO([$_]))}";

      FSQLCommands[30] = "SELECT $MIN$1 AS LOWERLEFTX FROM [$_]";

      FSQLCommands[31] = "SELECT $MIN$1 AS UPPERRIGHTX, $MIN$2 AS LOWERLEFTY, $MIN$3 AS UPPERRIGHTY FROM [$_]";

      // Entries 32 and 33 select GEOUIDs, either with only a %WHERE% marker or with a condition in
      // $2; prepareSelectCommand picks between them, and macroQueryStructure uses 33 with a
      // positive-key condition.
      FSQLCommands[32] = "SELECT [$1].GEOUID FROM [$1] %WHERE%";

      FSQLCommands[33] = "SELECT [$1].GEOUID FROM [$1] WHERE ([$1].$2) %AND%";

      // Entry 34 fetches a single row by GEOUID for macroFetchRecord, with the table in $1, the
      // column in $2 and the uid in $3.
      FSQLCommands[34] = "SELECT [$1].[$2] FROM [$1] WHERE ([$1].GEOUID = $3)";

      // Entries 35 and 36 add a bounding-box test against the extent columns; cursorFirst uses
      // them only when the cursor extent is not the whole world and the dialect is not Jet.
      FSQLCommands[35] = "SELECT [$1].GEOUID FROM [$1] WHERE ( ([$2]<=$3) AND ([$4]>=$5) AND ([$6]<=$7) AND ([$8]>=$9) ) AND ([$1].$10) %AND%";

      FSQLCommands[36] = "SELECT [$1].GEOUID FROM [$1] WHERE ( ([$2]<=$3) AND ([$4]>=$5) AND ([$6]<=$7) AND ([$8]>=$9) ) AND ([$1].$10)";

      // Entries 37 and 38 are the extent-free cursor queries: 37 returns the chosen key column for
      // every row, 38 adds the expanded user query as a condition.
      FSQLCommands[37] = "SELECT [$1].$2 FROM [$1]";

      FSQLCommands[38] = "SELECT [$1].$2 FROM [$1] WHERE ([$1].$3) %AND%";

      // Entry 39 is opened by macroTableCreate right after the table is built; an empty result
      // makes it reseed the identity through entry 65.
      FSQLCommands[39] = "SELECT * FROM [$1] WHERE ([$1].GEOUID = -9)";

      // Entry 40 deletes by key and is formatted by macroShapeDelete with the table, the key
      // column name and the uid.
      FSQLCommands[40] = "DELETE FROM [$_] WHERE ([$_].$_ = $UID)";

      // Entries 41 to 44 are executed on Table by macroTableDrop after the drop in entry 21, each
      // with its errors ignored.
      FSQLCommands[41] = "create table [$1] (\n[Uid] INTEGER IDENTITY (1,1) NOT NULL)";

      FSQLCommands[42] = "create table [$1] (\n[SizeRange] INTEGER NOT NULL,\n[LowerLeftX] FLOAT NOT NULL,\n[LowerLeftY] FLOAT NOT NULL,\n[UpperRightX] FLOAT NOT NULL,\n[UpperRightY] FLOAT NOT NULL)";

      FSQLCommands[43] = "create index [IX$1] on [$1] \n(\n[Uid] ASC\n)";

      FSQLCommands[44] = "create index [DX$1] on [$1] \n(\n[SizeRange] ASC\n)";

      FSQLCommands[45] = "insert into [$1] VALUES($SIZERANGE,$MINX,$MINY,$MAXX,$MAXY)";

      // recreateIndex runs entry 47 and then entry 46 for a deleted field's column.
      FSQLCommands[46] = "create index [$_] on [$_] \n(\n[$_] ASC\n)";

      FSQLCommands[47] = "drop index [$_].[$_]";

      // Entry 48 is run by macroTableDrop on MSSQL only, after the restructure transaction has
      // been committed.
      FSQLCommands[48] = "UPDATE STATISTICS [$_] WITH FULLSCAN";

      // Entries 61, 62 and 63 are the index and column helpers used by macroTableCreate and
      // defineFieldColumn: 61 builds a clustered index only when sysindexes has none of that name,
      // 62 adds a column whose type and sizes come from its arguments, and 63 drops a column
      // behind an IF EXISTS select on it.
      FSQLCommands[61] = "IF NOT EXISTS(SELECT name from master..sysindexes WHERE (name='$_'))begin\nprint'IndexNotFound'\ncreate clustered index \n[$_] ON \n[$_] \n(\n[$_] ASC\n)\nend";

      FSQLCommands[62] = "ALTER TABLE [$3] ADD [$4] $0($1, $2, $5) NULL";

      FSQLCommands[63] = "IF EXISTS(SELECT [$4] FROM  [$3]) ALTER TABLE [$3] DROP COLUMN [$4]";

      // Entry 65 reseeds the identity of $1 to 0, and entry 64 reseeds two objects to the value in
      // $2; macroTableCreate formats 64 with the per-type number chosen in its switch.
      FSQLCommands[65] = "DBCC CHECKIDENT ([$1], RESEED, 0)";

      FSQLCommands[64] = "DBCC CHECKIDENT ([$1], reseed, $2)\nDBCC checkident ($3, reseed, $2)";

      FSQLCommands[66] = "UPDATE [$1] SET [$2]='$3', [$4]='$5', [$6]='$7', [$8]='$9' WHERE ([$1].[$8] = '$2')";

      FSQLCommands[49] = "INSERT INTO [$_] ([$_]) VALUES ([$_]){ returning $})";

      FSQLCommands[50] = "UPDATE [$_] SET [$_]='$_' = '$VALUE'%WHERE%{ WHERE ([$_] = '$UID')}";

      FSQLCommands[51] = "%COMMITRET%";

      FSQLCommands[52] = "%ROLLBACKRET%";

      FSQLCommands[53] = "INSERT INTO [$1] ($2) VALUES ($3%{ returning $4})";

      FSQLCommands[55] = "BEGIN\nDECLARE @i_GEOUID AS INTEGER;\nINSERT INTO [$1] ($2) VALUES ($3)  SET @i_GEOUID = SCOPE_IDENTITY();SELECT @i_GEOUID; \nEND";

      FSQLCommands[57] = "UPDATE [$4] SET [$4].[$5] = '$VALUE' WHERE ([$4].[$7] = $6)";

      FSQLCommands[59] = "UPDATE [$1] SET [$2] = '$VALUE' WHERE ([$3] = '$VALUE')";

      FSQLCommands[56] = "INSERT INTO [$4] ($5) VALUES ($6)";

      FSQLCommands[58] = "UPDATE [$4] SET [$5] = '$VALUE' WHERE([$7]= $6)";

      FSQLCommands[60] = "SELECT * from [$1] WHERE ([$2] = '$3')";

      FSQLCommands[54] = "INSERT INTO [$1] ($2) VALUES ($3)";

      // Entry 67 is the MSSQL import write in macroShapeUpdate: it updates an existing row
      // carrying the key value, or otherwise inserts one with IDENTITY_INSERT switched on around
      // the insert.
      FSQLCommands[67] = "IF EXISTS (SELECT * FROM [$1] WHERE [$1].$3 = $2) \nUPDATE [$1] SET $3 = $2 - 0 WHERE [$1].[$3] = $2\nELSE\nBEGIN\nSET IDENTITY_INSERT [$2] ON\nINSERT INTO [$2] ($3) VALUES ($1)\n\nSET IDENTITY_INSERT [$2] OFF\nEND";

      // Entry 68 reads the identity produced by the preceding insert; macroShapeUpdate and
      // macroUidReserve read it under the field name in entry 94 and take it as the new UID.
      FSQLCommands[68] = " SELECT @@IDENTITY";

      // Entry 69 is the general insert template with four arguments: table, column list, value
      // list and an optional returning clause, which every caller in this class passes as an empty
      // string.
      FSQLCommands[69] = "SELECT $1%{, $2}%{, $3}%WHERE%";

      FSQLCommands[70] = "SELECT $1 FROM $2%WHERE%";

      // Entries 71 to 79 are the column statements macroTableAlter issues: 71 drops, 72 and 74 set
      // a fixed-width CHAR, 73 an NVARCHAR(MAX), and 75 to 79 set TINYINT, BIT, INT, BIGINT and
      // REAL columns.
      FSQLCommands[71] = "ALTER TABLE [$1] DROP COLUMN $2";

      FSQLCommands[72] = "ALTER TABLE [$1] ALTER COLUMN [$2] CHAR ( $3 ) NULL";

      FSQLCommands[73] = "ALTER TABLE [$1] ALTER COLUMN [$2] NVARCHAR ( MAX ) NULL";

      FSQLCommands[74] = "ALTER TABLE [$1] ALTER COLUMN [$2] CHAR ( $3 ) NULL";

      FSQLCommands[75] = "ALTER TABLE [$1] ALTER COLUMN [$2] TINYINT NULL";

      FSQLCommands[76] = "ALTER TABLE [$1] ALTER COLUMN [$2] BIT NULL";

      FSQLCommands[77] = "ALTER TABLE [$1] ALTER COLUMN [$2] INT NULL";

      FSQLCommands[78] = "ALTER TABLE [$1] ALTER COLUMN [$2] BIGINT NULL";

      FSQLCommands[79] = "ALTER TABLE [$1] ALTER COLUMN [$2] REAL NULL";

      // Entry 80 is the equality filter built by prepareFilterUid.
      FSQLCommands[80] = "[$1] = $2";

      // Entry 81 is the filter GetShape uses for its last lookup, formatted with the key column,
      // the uid, the key column again and the uid plus 500.
      FSQLCommands[81] = "((([$1]>=$2) AND ([$3]<=$4)) AND [$1]=$5)";

      FSQLCommands[82] = "(IFZERO([$1]) AND [$1]=$2)";

      // Entry 83 is parsed as an integer by macroTableAlter, ImportLayer and MergeLayer, which
      // fall back to 16 when parsing fails; entry 84 is parsed only by macroTableAlter, which
      // falls back to 1999 when it is empty or not a number.
      FSQLCommands[83] = "MAPINFO_STRING_SIZE";

      FSQLCommands[84] = "MAPINFO_MEMO_SIZE";

      // Entries 85 to 88 name the extent columns that setUp reads and macroShapeUpdate writes as
      // XMin, XMax, YMin and YMax; entry 90 names the shape-type column, and 94, 95 and 96 name
      // the key, geometry and size columns.
      FSQLCommands[85] = "[$_].$_";

      FSQLCommands[86] = "[$_].$_";

      FSQLCommands[87] = "[$_].$_";

      FSQLCommands[88] = "[$_].$_";

      FSQLCommands[89] = "[$_].$_";

      FSQLCommands[90] = "[$_].$_";

      // Entry 93 is the field name under which macroUidLast and setUp read the result of entry 27.
      FSQLCommands[93] = "CAST ( SCOPE_IDENTITY() AS INT )";

      FSQLCommands[94] = "[$_].$_";

      FSQLCommands[95] = "[$_].$_";

      FSQLCommands[96] = "[$_].$_";

      // Entry 98 is the prefix that getCmdGEOUID(1) and getCmdGEOMETRY(1) place before an opening
      // parenthesis.
      FSQLCommands[97] = "$MAXVAL$1";

      FSQLCommands[98] = "$0_$1";

      FSQLCommands[91] = "SELECT COL_NAME(i.id, index_col (d.TABLE_NAME, i.indid, 1)) AS COLUMN_NAME,\ni.name AS INDEX_NAME\nFROM sysindexes i, sysobjects d\nWHERE i.id = d.id AND i.indid >'0' AND (i.indid<'255') AND (i.status & 8388608=0) AND OBJECTPROPERTY(i.id, 'IsUserTable') > 0";

      // setUp reads the field named by entry 92 from its probe row as the geometry table name,
      // falling back to Table when the read fails.
      FSQLCommands[92] = "SELECT [$_].GEOMETRYTABLE FROM [$_]";

      FSQLCommands[99] = "";

      FSQLCommands[100] = "create index [$_] ON [$_] \n(\n[$_] ASC\n)%{ TABLESPACE \"$1\"})";

      // Entry 101 is the Jet table definition that macroTableCreate runs after entry 19.
      FSQLCommands[101] = "create table [$1] (\n[GEOUID] INTEGER IDENTITY (1,1) NOT NULL,\n[SHAPEGEO] IMAGE NULL\n)";

      FSQLCommands[102] = "select * from USER_Catalog where Table_Name like '$1'";

      FSQLCommands[104] = "select * from ALL_TAB_COLUMNS where TABLE_NAME like '$1' and COLUMN_NAME like '$2'";

      FSQLCommands[103] = "SELECT DATA_TYPE, DATA_LENGTH, DATA_PRECISION FROM ALL_TAB_COLUMNS WHERE TABLE_NAME like '$1' and COLUMN_NAME like '$2'";

      FSQLCommands[105] = "create table [$_] (\ngeouid INTEGER NOT NULL,\nshapegeo BLOB NULL\n%{, TABLESPACE \"$1\"})";

      FSQLCommands[106] = "drop table $1";

      FSQLCommands[107] = "DELETE FROM [$_] WHERE ([$_] = $VALUE)";

      FSQLCommands[108] = "SELECT $2 FROM user_tables WHERE table_name=\\'$1\\'";

      FSQLCommands[110] = "INSERT INTO [$_] ([$_]) VALUES ($_){ returning $})";

      FSQLCommands[111] = "UPDATE [$_] SET [$_]=$_ = $VALUE%WHERE%{ WHERE ([$_] = $UID)}";

      // Entries 112 and 113 are loaded by macroQueryStructure as a sorted list of names; any layer
      // field found in that list is marked file-format, hidden and read-only.
      FSQLCommands[112] = "UPDATE [$1] SET [$2]=$incval%WHERE%{ WHERE ([$3] = $VALUE)}";

      FSQLCommands[113] = "INSERT INTO [$_] ($_) VALUES ($_)";

      // finalizeCommandList runs after every entry is stored; setUp calls prepareCommandList again
      // after changing FSQLDialectList, so the table can be rebuilt more than once for one layer.
      finalizeCommandList();
    }


    /// <summary>
    /// Prepare command basing on actual DBMS.
    /// </summary>
    /// <param name="_sqlCmd">
    /// sql dialect based command
    /// </param>
    /// <returns>
    /// command   prepared
    /// </returns>
    protected string
      prepareCommand(
        string _sqlCmd
      )
    {
      // Raw template text is expanded against FSQLDialectList, so the result depends on the
      // dialect entries and on the GEOM and GEOMWINDOW values that setUp writes through
      // updateDialectList; it has to follow macroConnect, which fills that list.
      string result = __Global.TemplateProducer(_sqlCmd,
                                                FSQLDialectList,
                                                null,
                                                false);
      return result;
    }


    /// <summary>
    /// Get cmd to query GEOUID.
    /// </summary>
    /// <param name="_id">
    /// id command
    /// </param>
    /// <returns>
    /// command text
    /// </returns>
    protected string  getCmdGEOUID(int _id)
    {
      // Mode 0 gives the bare key column name, mode 1 gives the prefix from entry 98 followed by
      // an opening parenthesis and the name, and any other mode returns null. With
      // nameGeometryColumn equal to GEOUID, mode 0 yields GEOUID, which cursorFirst compares
      // against JoinPrimary and macroQueryStructure uses to mark the UID field.
      string result ;
      if(_id == 0)
       result = nameGeometryColumn;
      else if(_id == 1 )
       result = getCmd(98) + "(" + nameGeometryColumn;
      else
       result = null;

        return result;
    }

    /// <summary>
    /// Get cmd to read shapefile type.
    /// </summary>
    /// <returns>
    /// command text
    /// </returns>
    protected string  getCmdSHAPETYPE()
    {
      // Entry 90 is the same column that setUp reads as the stored shape-type code.
      return getCmd(90);
    }

    /// <summary>
    /// Get cmd to read XMIN.
    /// </summary>
    /// <returns>
    /// command text
    /// </returns>
    protected string  getCmdXMIN()
    {
      // Entry 85 is also the column into which macroShapeUpdate writes each shape's XMin on MSSQL.
      return getCmd(85);
    }

    /// <summary>
    /// Get cmd to read YMIN.
    /// </summary>
    /// <returns>
    /// command text
    /// </returns>
    protected string  getCmdYMIN()
    {
      // Entry 87 pairs with YMin in both setUp's extent read and macroShapeUpdate's extent write.
      return getCmd(87);
    }

    /// <summary>
    /// Get cmd to query GEOM or GEOMWINDOW.
    /// </summary>
    /// <param name="_id">
    /// id command
    /// </param>
    /// <returns>
    /// command text
    /// </returns>
    protected string  getCmdGEOMETRY(int _id)
    {
      // Same scheme as getCmdGEOUID but built around the geometry column name in entry 95: mode 0
      // returns it, mode 1 prefixes entry 98 and an opening parenthesis, other modes return null.
      string result ;
      if(_id == 0)
       result = getCmd(95);
      else if(_id == 1 )
       result = getCmd(98) + "(" + getCmd(95);
      else
       result = null;

      return result;
    }

    /// <summary>
    /// Prepare append command basing on actual DBMS.
    /// </summary>
    /// <param name="_table">
    /// Table name to modify
    /// </param>
    /// <returns>
    /// command text
    /// </returns>
    protected    string  prepareAppendCommand(
      string _table
    )
    {
      // The column list and value list start from dialect-specific fragments, entries 55 and 56 on
      // MSSQL or 57 and 58 otherwise, before any field is appended, so both lists are never empty
      // when the loop runs.
      string addFields = "";
      string addValues = "";
      string addReturning = "";

      if ( oGisDb.IsMsSql )
      {
        addFields = getCmd(55);
        addValues = getCmd(56);
      }
      else
      {
        addFields = getCmd(57);
        addValues = getCmd(58);
      }

      // Only fields whose Flags has bit value 1 set are added, the same filter macroShapeUpdate
      // applies when writing values. Each included field adds its export name to the column list
      // and a '$_' marker followed by the name to the value list, comma-separated; with two
      // flagged fields A and B the column list ends in ", A, B".
      for (int ii = 0; ii < Fields.Count; ii++)
      {
        DRAROVEL_FieldInfo fld = FieldInfo(ii);
        if (((int)fld.Flags & 1) == 0)
          continue;

        if (!__Global.IsStringEmpty( addFields ))
          addFields += ", ";
        addFields += fld.ExportName;
        if (!__Global.IsStringEmpty( addValues ))
          addValues += ", ";
        addValues += "'$_'" + fld.ExportName;
      }

      // The parts fill entry 69 as table, columns, values and an empty returning clause.
      string result = LorlaRel.RTL.__Global.Format(
                                      getCmd(69),
                                      new object[]
                                                    {
                                                      _table,
                                                      addFields,
                                                      addValues,
                                                      addReturning
                                                    }
                                     )  ;

      return result  ;
    }


    /// <summary>
    /// Prepare update command basing on actual DBMS.
    /// </summary>
    /// <param name="_table">
    /// Table name to modify
    /// </param>
    /// <param name="_column">
    /// Column name to modify
    /// </param>
    /// <returns>
    /// command text
    /// </returns>
    protected string   prepareUpdateCommand(
      string _table ,
      string _column
    )
    {
      // The assignment list starts from entry 53 on MSSQL or entry 54 otherwise; each field with
      // Flags bit value 1 appends its export name, an assignment marker and the name again,
      // comma-separated, and the finished list goes into entry 59 with the column passed twice for
      // the key comparison.
      string addFields = "";

      if ( oGisDb.IsMsSql )
        addFields = getCmd(53);
      else
        addFields = getCmd(54);

      for (int ii = 0; ii < Fields.Count; ii++)
      {
        DRAROVEL_FieldInfo fld = FieldInfo(ii);
        if (((int)fld.Flags & 1) == 0)
          continue;
        if (!__Global.IsStringEmpty(addFields))
          addFields += ", ";

        addFields += fld.ExportName + "='$_' = '$VALUE'" + fld.ExportName;
      }

      string result = LorlaRel.RTL.__Global.Format(
                                      getCmd(59),
                                      new object[]
                                                  {
                                                    _table ,
                                                    addFields,
                                                    _column,
                                                    _column
                                                  }
                                     )  ;

      return result ;
    }


    /// <summary>
    /// Prepare select command basing on actual DBMS.
    /// </summary>
    /// <param name="_table">
    /// Table name to select from
    /// </param>
    /// <param name="_filter">
    /// where clause formatted
    /// </param>
    /// <returns>
    /// command text
    /// </returns>
    protected string  prepareSelectCommand(
      string _table ,
      string _filter
    )
    {
      // A non-empty filter selects entry 33, which places it after WHERE; an empty or null filter
      // selects entry 32, which carries only the %WHERE% marker. For table T and filter GEOUID > 0
      // the result starts SELECT [T].GEOUID FROM [T] WHERE ([T].GEOUID > 0).
      string result ;
      if (!__Global.IsStringEmpty(_filter))
        result = LorlaRel.RTL.__Global.Format(
                                 getCmd(33),
                                 new object[]
                                             {
                                               _table,
                                               _filter
                                             }
                                );
      else
        result = LorlaRel.RTL.__Global.Format(
                                 getCmd(32),
                                 new object[]
                                             {
                                               _table
                                             }
                                );

      return result;
    }

    /// <summary>
    /// Prepare filter for a given uid.
    /// </summary>
    /// <param name="_uid">
    /// uid of shape
    /// </param>
    /// <returns>
    /// filter text
    /// </returns>
    protected string prepareFilterUid(
      int _uid
    )
    {
      // The key column and uid fill entry 80, so with key column GEOUID and uid 42 the filter
      // reads [GEOUID] = 42.
      string result = LorlaRel.RTL.__Global.Format(
                                 getCmd(80),
                                 new object[]
                                             {
                                               nameGeometryColumn,
                                               _uid
                                             }
                                );
      return result;
    }


    /// <summary>
    /// Prepare all kind of commands to test connection in current dialect.
    /// </summary>
    protected override void macroConnect()
    {
      #region connect
      // initializeConnect(false) runs before any parameter is read; the geometry table, forced
      // column, dialect and database settings below all come from FSQLParameters after it.
      initializeConnect(false);

      // check nameGeometryTable now
      nameGeometryTable = Table;

      // check forcedGeometryColumn
      forcedGeometryColumn = LorlaRel.RTL.__Global.Trim(
        FSQLParameters.get_Values(__Global.GIS_CONFIG_KEY_SQLFORCEDGEOMETRY)
      );

      // The dialect name is stored upper-cased on oGisDb, and only the MSSQL and Jet dialects get
      // past the check below; any other value throws with the dialect text as the detail.
      oGisDb.CurrentSQLDialect = LorlaRel.RTL.__Global.UpperCase(
        FSQLParameters.get_Values(__Global.GIS_INI_DIALECT)
      );

      if (!oGisDb.IsMsSql && !oGisDb.IsMsJet)
        throw new EGIS_Exception(
          __Global._rsrc(ref __Global.GIS_RS_ERR_UNSUPPORTEDDIALECT),
          FSQLParameters.get_Values(__Global.GIS_INI_DIALECT),
          0
        );

      // check import conditions
      if (oGisDb.IsMsJet)
      {
        // For Jet, isNewVersion is true when the configured RDB dialect equals GIS_NEW_VERSION,
        // both compared in upper case; for MSSQL it is forced to true further down.
        isNewVersion = LorlaRel.RTL.__Global.UpperCase(__Global.GIS_NEW_VERSION) ==
                       LorlaRel.RTL.__Global.UpperCase(FSQLParameters.get_Values(
                        __Global.GIS_INI_RDB_DIALECT
                       ));

        // The database parameter is split on ';'; the unquoted form is tried first, and the raw
        // form only when that pass yields no tokens or an empty first token.
        DRAROVEL_Tokenizer tkn = new DRAROVEL_Tokenizer();
        try
        {
          tkn.ExecuteEx(unquoteString(FSQLParameters.get_Values(
                           __Global.GIS_INI_DATABASE)),
                        ';',
                        ' ');

          if (tkn.Result.Count == 0 || __Global.IsStringEmpty(tkn.Result[0]))
            tkn.ExecuteEx(FSQLParameters.get_Values(__Global.GIS_INI_DATABASE),
                          ';',
                          ' ');

          // If both passes leave no usable first token the connection fails with a bad Database
          // parameter.
          if (tkn.Result.Count == 0 || __Global.IsStringEmpty(tkn.Result[0]))
            throw new EGIS_Exception(
              __Global._rsrc(ref __Global.GIS_RS_ERR_BADPARAM),
              "Database",
              0
            );
          // The token at index Param1 is taken as a file path and made absolute against the
          // directory of the layer Path, so a relative database name resolves next to the layer
          // definition.
          dataSource = tkn.Result[__Global.Param1()] ;

          if (!__Global.IsStringEmpty(dataSource))
            dataSource = __Global.GetPathAbsolute(__Global.GetFileDir(Path),
                                                  dataSource);

          // When that token is empty, token 1 is used as it stands, without path resolution.
          if (__Global.IsStringEmpty(dataSource))
            dataSource = tkn.Result[1];

          // As a last resort the Param2 token is used as a registry key name: its DBQ value is
          // read under HKEY_LOCAL_MACHINE, and then the current dataSource, possibly already
          // replaced by that read, is looked up the same way under HKEY_CURRENT_USER. An empty
          // Param2 token leaves dataSource empty.
          if (__Global.IsStringEmpty(dataSource))
          {
            dataSource = tkn.Result[__Global.Param2()];
            if (!__Global.IsStringEmpty(dataSource))
            {
              LorlaRel.RTL.TRegistry reg = new LorlaRel.RTL.TRegistry();
              try
              {
                reg.RootKey = LorlaRel.RTL.__Global.HKEY_LOCAL_MACHINE;
                if (reg.OpenKey(LorlaRel.RTL.__Global.Format(
                                  __Global.GIS_REGISTRY_ACCESS, new object[] { dataSource }), false))
                {
                  dataSource = reg.ReadString(__Global.GIS_REGISTRY_DBQ);
                  reg.CloseKey();
                }
                reg.RootKey = LorlaRel.RTL.__Global.HKEY_CURRENT_USER;
                if (reg.OpenKey(LorlaRel.RTL.__Global.Format(
                                  __Global.GIS_REGISTRY_ACCESS, new object[] { dataSource }), false
                               ))
                {
                  dataSource = reg.ReadString(__Global.GIS_REGISTRY_DBQ);
                  reg.CloseKey();
                }
              }
              finally
              {
                // FreeObject takes an object by ref, so the registry object goes through a
                // temporary and the returned value is cast back; every release in this class
                // follows the same pattern.
                object tmpReg = reg;
                __Global.FreeObject(ref tmpReg);
                reg = (LorlaRel.RTL.TRegistry)tmpReg;
              }
            }
            else
              dataSource = "";
          }

          // A data source still empty after all fallbacks is reported as a bad DataSource
          // parameter.
          if (__Global.IsStringEmpty(dataSource))
            throw new EGIS_Exception(
              __Global._rsrc(ref __Global.GIS_RS_ERR_BADPARAM),
              "DataSource",
              0
            );
        }
        finally
        {
          object tmpTkn = tkn;
          __Global.FreeObject(ref tmpTkn);
          tkn = (DRAROVEL_Tokenizer)tmpTkn;
        }
      }

      // create FSQLDialectList
      if (oGisDb.IsMsSql)
      {
        // MSSQL always runs with isNewVersion true; Jet keeps the value derived from its
        // parameter.
        isNewVersion = true;
        FSQLDialectList.Text = __Global.GetSQLDialect(
                        __Global.GIS_SQL_DIALECT_MSSQL
                       );
      }
      else // IsMsJet
      {
        FSQLDialectList.Text = __Global.GetSQLDialect(
                        __Global.GIS_SQL_DIALECT_JET
                       );
      }

      // Two dialect lines follow the base dialect text: isNewVersion selects
      // SPATIALSUPPORT=MAKETRIGGER with + for concatenation, otherwise SPATIALSUPPORT=- with &.
      // setUp and GetAvailableLayers build the same lines after flipping isNewVersion, so the
      // three blocks must stay in step.
      if (isNewVersion)
      {
        FSQLDialectList.Text += __Global.GIS_INI_CRLF +
            "SPATIALSUPPORT=MAKETRIGGER" + __Global.GIS_INI_CRLF +
            "CONCATENATE=+";
      }
      else
      {
        FSQLDialectList.Text += __Global.GIS_INI_CRLF +
            "SPATIALSUPPORT=-" + __Global.GIS_INI_CRLF +
            "CONCATENATE=&";
      }

      // The command table is built here only while it is empty; later changes to the dialect list
      // need an explicit prepareCommandList call, as setUp makes.
      if (FSQLCommands.Count == 0)
        prepareCommandList();

      // oGisDb receives the parameters and the finished dialect list before the connect call
      // below.
      oGisDb.sqlInitialize(FSQLParameters, FSQLDialectList);

      // Default key and geometry column names come from entries 94 and 95; setUp replaces them
      // with the names it finds in the database.
      nameGeometryColumn = getCmd(94);
      nameGeometryBlob   = getCmd(95);
      // save cwd and goto databse location if possible
      try
      {
        // The working directory is switched to the layer Path for the connect call and restored in
        // finally, whether or not the connect succeeds.
        string cp = __Global.ChangeDir(Path);
        try
        {
          oGisDb.sqlConnect(FSQLParameters);
        }
        finally
        {
          __Global.RestoreDir(cp);
        }
      }
      catch (Exception ex)
      {
        // Any connect failure is rethrown as a layer SQL error whose message names the table when
        // Path is empty and otherwise the text GetSafeSQLPath returns for Path, with the original
        // message appended.
        if (__Global.IsStringEmpty(Path))
          throw new EGIS_Exception(
            __Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSQLERROR),
            LorlaRel.RTL.__Global.Format(__Global.GIS_RS_ERR_MACROTABLE1,
                            new object[]
                            {
                              Table,
                              ex.Message
                            }
                           ),
            0
          );
        else
          throw new EGIS_Exception(
            __Global._rsrc(ref __Global.GIS_RS_ERR_LAYERSQLERROR),
            LorlaRel.RTL.__Global.Format(__Global.GIS_RS_ERR_MACROTABLE2,
                            new object[]
                            {
                              __Global.GetSafeSQLPath(Path),
                              ex.Message
                            }
                           ),
            0
          );
      }
      #endregion connect
    }

    /// <summary>
    /// Any cleanup procedure after macroDisconnect.
    /// </summary>
    protected override void macroDisconnect()
    {
      // Only cursor 0's query and tables 0 and 1 are closed here before disconnecting; higher
      // cursors are released through cursorClose.
      oGisDb.sqlQueryClose(0);
      oGisDb.sqlTableClose(0);
      oGisDb.sqlTableClose(1);
      oGisDb.sqlDisconnect();
    }


    /// <summary>
    /// Any initializion code prepare before Transaction.
    /// </summary>
    protected override void macroUpdateStart()
    {
      // Resetting lastUid to -1 makes the first import write in macroShapeUpdate ask macroUidNew
      // for a UID; later writes in the same batch just increment it.
      lastUid = -1 ;
      oGisDb.sqlTransactGlobalUpdateStart();
    }

    /// <summary>
    /// Handle all requirements after Rows Updating.
    /// </summary>
    protected override void macroUpdateEnd()
    {
      // Tables 0 and 1 are closed before the global update transaction is committed.
      oGisDb.sqlTableClose(0);
      oGisDb.sqlTableClose(1);
      oGisDb.sqlTransactGlobalUpdateCommit();
    }

    /// <summary>
    /// Create master table if required.
    /// </summary>
    protected virtual void macroMasterCreate()
    {
      // Read-only layers skip all master-table work.
      if (IsReadOnly) return;

      // Statements are grouped in try blocks that discard failures, so a failure skips only the
      // rest of its own group; the restructure transaction is committed in finally whatever
      // happens inside.
      oGisDb.sqlTransactRestructStart();
      try
      {
        try
        {
          oGisDb.sqlExec(getCmd(0));
        }
        catch (Exception e)
        {
          // nothing, may be just already created
          e = null;
        }

        try
        {
          oGisDb.sqlExec(getCmd(1));
        }
        catch (Exception e)
        {
          // nothing, unknown format
          e = null;
        }

        try
        {
          oGisDb.sqlExec(getCmd(2));
        }
        catch (Exception e)
        {
          // nothing, unknown format
          e = null;
        }

        try
        {
          oGisDb.sqlExec(getCmd(3));
        }
        catch (Exception e)
        {
          // nothing, unknown format
          e = null;
        }

        try
        {
          oGisDb.sqlExec(getCmd(4));
          oGisDb.sqlExec(getCmd(5));
        }
        catch (Exception e)
        {
          // nothing, unknown format
          e = null;
        }

        // msqltab and msqlcols hold the target table and column list for the entry 69 inserts that
        // follow, and each group sets them again before use.
        string msqltab;
        string msqlcols;

        try
        {
          // This group runs entry 6 and then inserts fixed rows into MSysIMEXColumns; the last
          // rows differ by dialect, and a failing statement skips the remaining inserts of the
          // group.
          oGisDb.sqlExec(getCmd(6));
          msqltab = "MSysIMEXColumns";
          msqlcols = "TableID, ColumnHidden, ColumnWidth, ColumnOrderPosition";
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                         new object[]
                                                {
                                                  msqltab,
                                                  msqlcols,
                                                  "0, 0, 0, 0",
                                                  ""
                                                }
                                        ));
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                         new object[]
                                                {
                                                  msqltab,
                                                  msqlcols,
                                                  "1, 0, 0, 1",
                                                  ""
                                                }
                                        ));
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                         new object[]
                                                {
                                                  msqltab,
                                                  msqlcols,
                                                  "2, 0, 0, 2",
                                                  ""
                                                }
                                        ));
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                         new object[]
                                                {
                                                  msqltab,
                                                  msqlcols,
                                                  "4, 0, 0, 3",
                                                  ""
                                                }
                                        ));
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                         new object[]
                                                {
                                                  msqltab,
                                                  msqlcols,
                                                  "3, 0, 0, 4",
                                                  ""
                                                }
                                        ));
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                         new object[]
                                                {
                                                  msqltab,
                                                  msqlcols,
                                                  "5, 0, 0, 5",
                                                  ""
                                                }
                                        ));
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                         new object[]
                                                {
                                                  msqltab,
                                                  msqlcols,
                                                  "6, 0, 0, 6",
                                                  ""
                                                }
                                        ));
          // MSSQL adds three further rows and Jet two, all fixed literals.
          if (oGisDb.IsMsSql)
          {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "8, 0, 0, 8",
                                                    ""
                                                  }
                                          ));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "9, 0, 0, 9",
                                                    ""
                                                  }
                                          ));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "10, 0, 0, 10",
                                                    ""
                                                  }
                                          ));
          }
          else if (oGisDb.IsMsJet)
          {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "41, 0, 0, 11",
                                                    ""
                                                  }
                                          ));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "2, 0, 0, 12",
                                                    ""
                                                  }
                                          ));
          }
        }
        catch (Exception e)
        {
          // nothing, unknown format
          e = null;
        }

        // Entries 9 and 10 each sit in their own group, so one existing table does not stop the
        // other from being created.
        try
        {
          oGisDb.sqlExec(getCmd(9));
        }
        catch (Exception e)
        {
          // nothing, unknown format
          e = null;
        }

        try
        {
          oGisDb.sqlExec(getCmd(10));
        }
        catch (Exception e)
        {
          // nothing, unknown format
          e = null;
        }

        // The remaining groups are dialect-specific: MSSQL runs entry 7 with three MSysNameMap
        // rows, then entry 8, then index statements 12 and 13; Jet runs entry 11 followed by the
        // MSysIMEXSpecs rows.
        if (oGisDb.IsMsSql)
        {
          try
          {
            oGisDb.sqlExec(getCmd(7));
            msqltab = "MSysNameMap" ;
            msqlcols = "Name1, Name2, NameCategory" ;
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                                   new object[]
                                                          {
                                                            msqltab,
                                                            msqlcols,
                                                            "'Table1Alias', 'AliasName1', 1",
                                                            ""
                                                          }
                                                  ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                            new object[]
                                                   {
                                                     msqltab,
                                                     msqlcols,
                                                     "'Table2Alias', 'AliasName2', 1",
                                                     ""
                                                   }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                            new object[]
                                                   {
                                                     msqltab,
                                                     msqlcols,
                                                     "'Table3Alias', 'AliasName3', 1",
                                                     ""
                                                   }
                                           ));
          }
          catch (Exception e)
          {
            // nothing, unknown format
            e = null;
          }

          try
          {
            oGisDb.sqlExec(getCmd(8));
          }
          catch (Exception e)
          {
            // nothing, unknown format or just created
            e = null;    
          }

          try
          {
            // Both indexes are in one group, so a failure on the first also skips creating the
            // second.
            oGisDb.sqlExec(getCmd(12));
            oGisDb.sqlExec(getCmd(13));
          }
          catch (Exception e)
          {
            // nothing, just already created
            e = null;
          }
        }
        else if (oGisDb.IsMsJet)
        {
          try
          {
            oGisDb.sqlExec(getCmd(11));
            msqltab = "MSysIMEXSpecs" ;
            msqlcols = "SpecID, Day1, SpecName, FileType, Version, "+
                       "LookAheadRows, AutoTrunc, Delim, SupportConcat, "+
                       "String, NullValue, UseASCII, MaxText, CharSet, "+
                       "BinaryConv, BinaryTag, OneByteDateNew, TwoByteDateNew, "+
                       "OneByteDateOld, TwoByteDateOld, TimeConv, DateFormat, "+
                       "FixedCol, MaxScanLines, LFConv, Decrypt, HHMMSSTime, "+
                       "ConnectCharSet, FixedPictureConv";

            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                                   new object[]
                                                          {
                                                            msqltab,
                                                            msqlcols,
                                                            "-1, '', 'GISIMEX', 'DELIMITED', 2.0, 25, 0, ';', -1, "+
                                                                   "'00', '', -1, -1, 0, 0, '', -1, -1, -1, -1, "+
                                                                   "1, 0, 0, 0, 0, 0, 0, '', 0",
                                                            ""
                                                          }
                                                  ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "0, '', '', 'FIXED', 2.0, 25, 0, ';', 0, '00', '', 0, "+
                                                           "0, 0, 0, '', -1, 2, 2, 1, 2, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'', 0",
                                                    ""
                                                  }
                                           )) ;
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "1, '', '', 'DIF', 1.0, 25, 0, ';', 0, '00', '', 0, "+
                                                           "0, 0, 0, '', 0, 2, 2, 1, 2, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'dif', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "2, '', '', 'WKS', 1.0, 25, 0, ';', 0, '50', '', 0, "+
                                                           "0, 0, 0, '', 0, -1, -1, 1, 2, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'wk1', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "3, '', '', 'WK1', 1.0, 25, 0, ';', 0, '50', '', 0, "+
                                                           "0, 0, 0, '', 0, -1, -1, 1, 2, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'wk1', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "4, '', '', 'WK3', 1.0, 25, 0, ';', 0, '50', '', 0, "+
                                                           "0, 0, 0, '', 0, -1, -1, 1, 2, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'wk3', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "5, '', '', 'WK4', 1.0, 25, 0, ';', 0, '50', '', 0, "+
                                                           "0, 0, 0, '', 0, -1, -1, 1, 2, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'wk4', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "6, '', '', 'WK4FAR', 1.0, 25, 0, ';', 0, '50', '', 0, "+
                                                           "0, 0, 0, '', 0, -1, -1, 1, 2, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'wk4', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "7, '', '', 'DB3', 1.0, 25, 0, ';', 0, '00', '', 0, "+
                                                           "0, -1, 0, '', -1, 2, 2, 1, 2, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "8, '', '', 'DB4', 1.0, 25, 0, ';', 0, '00', '', 0, "+
                                                           "0, 0, 0, '', 0, 5, 5, 1, 4, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'db4fn', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "9, '', '', 'DB5', 1.0, 25, 0, ';', 0, '00', '', 0, "+
                                                           "0, 0, 0, '', 0, 5, 5, 1, 4, 1, 0, 0, 0, 0, 0, 0, "+
                                                           "'db5fn', 0",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
            oGisDb.sqlExec( LorlaRel.RTL.__Global.Format(getCmd(69),
                                           new object[]
                                                  {
                                                    msqltab,
                                                    msqlcols,
                                                    "",
                                                    ""
                                                  }
                                           ));
          }
          catch (Exception e)
          {
            // nothing, unknown format
            e = null;
          }
        }
      }
      finally
      {
        oGisDb.sqlTransactRestructCommit();
      }
    }

    /// <summary>
    /// Prepare Spatial table record.
    /// </summary>
    /// <param name="_extent">
    /// layer extent
    /// </param>
    /// <param name="_type">
    /// layer type
    /// </param>
    /// <param name="_name">
    /// layer name
    /// </param>
    /// <param name="_dim">
    /// shape dimension
    /// </param>
    protected override void macroMasterUpdate(
      DRAROVEL_Extent _extent,
      DRAROVEL_ShapeType _type,
      String _name,
      DRAROVEL_DimensionType _dim
    )
    {
     //nothing to do
    }

    /// <summary>
    /// Prepare all kind of commands to drop and create new spatial table,
    /// drop and create geometry table.
    /// </summary>
    protected virtual void  macroTableCreate (
      DRAROVEL_Extent _extent,
      DRAROVEL_ShapeType _type
    )
    {
      // All work is skipped on a read-only layer, including the emptiness check and identity
      // reseed at the end.
      if (!(IsReadOnly))
      {
        int tshorttmemo ;
        int tshortt ;
        string tName ;
        string tUid ;
        string tSize ;

        // tName, tUid and tSize are the column names from entries 94, 95 and 96; tUid holds entry
        // 95, the geometry column, not the key, and tName and tUid also become the layer's key and
        // geometry names.
        tName = getCmd(94);
        tUid = getCmd(95);
        tSize = getCmd(96);
        string tFileType = "DBASE IV";

        nameGeometryColumn = tName;
        nameGeometryBlob = tUid;
        nameGeometryTable = Table;

        // The switch picks the per-type number passed to entries 61, 64 and 66 and to the DAO
        // Definedsize property; tshortt is 32 in every case, and unknown types share the polygon
        // value 2. For an arc layer tshorttmemo is 1.
        switch(_type)
        {
          case DRAROVEL_ShapeType.gisShapeTypePoint:
              tshorttmemo = 10 ;
              tshortt = 32 ;
              break ;
          case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
              tshorttmemo = 3 ;
              tshortt = 32 ;
              break ;
          case DRAROVEL_ShapeType.gisShapeTypeArc:
              tshorttmemo = 1 ;
              tshortt = 32 ;
              break ;
          case DRAROVEL_ShapeType.gisShapeTypePolygon:
              tshorttmemo = 2 ;
              tshortt = 32 ;
              break ;
          default:
              tshorttmemo = 2;
              tshortt = 32 ;
              break;
        }

        // The restructure transaction wraps both dialect branches and is committed in finally even
        // when a statement throws.
        oGisDb.sqlTransactRestructStart();
        try
        {
          if (oGisDb.IsMsSql)
          {
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(14), new object[] { Table, Table }));

            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(15), new object[] { Table, Table }));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(17), new object[] { Table, Table }));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(16), new object[] { Table, Table }));
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(18), new object[] { Table, Table }));

            // The inner try lets the column setup fail as a group; on failure only
            // macroMasterUpdate is called, which does nothing in this class, and creation
            // continues to the emptiness check.
            try
            {
              // Each column is first removed with entry 63 and then added again with entry 62, the
              // key column first and the geometry column after it.
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(63),
                                             new object[] { Table, tName }
                                            ));

              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(62), new object[]
                                                   {
                                                     1, "NUMERIC", 4, 1, 0,
                                                     Table, tName
                                                   }
                                              ));

              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(66),
                                             new object[]
                                                   {
                                                     Table, tName,
                                                     "OBJECT", "Table", "1",
                                                     '1'
                                                   }
                                             ));

              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(63),
                                             new object[] { Table, tUid})
                                              );

              // Entry 61 builds the clustered index only when no index of that name exists; entry
              // 64 then reseeds using the per-type number.
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(61), new object[]
                                                   {
                                                     1, tshorttmemo, tFileType,
                                                     Table, tUid
                                                   }
                                              ));

              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(64),
                                             new object[]
                                                    { Table, tshorttmemo, tUid}
                                            ));

              // Entry 66 records the two type numbers as text, with the file-type string prefixed
              // by BINARY.
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(66), new object[]
                                                   {
                                                     Table, tUid,
                                                     LorlaRel.RTL.__Global.IntToStr(tshortt),
                                                     LorlaRel.RTL.__Global.IntToStr(tshorttmemo),
                                                     "BINARY" + tFileType, "2"
                                                   }
                                             ));
            }
            catch(Exception ex)
            {
              // nothing, may be missing as well as present
              ex = null;
              macroMasterUpdate(_extent, _type, "", DefaultDimension);
            }
          }
          else if (oGisDb.IsMsJet)
          {
            try
            {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(19), new object[]
                                                   {
                                                     Table, Table
                                                   }
                                             )) ;
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(101), new object[]
                                                   {
                                                     Table, Table
                                                   }
                                             ));

              // generate table TableDef here via dao dll call
             try
             {
              // On Jet the data source is also opened through DAO to append OLE and size
              // properties to the geometry field and a description to the size field; any failure
              // in this block is discarded and the SQL steps continue.
              var dbEngine = new DAO.DBEngineClass();
              DAO.Workspace wsp = dbEngine.CreateWorkspace("",
                    "admin", "", DAO.WorkspaceTypeEnum.dbUseJet);
              DAO.Database db   = wsp.OpenDatabase(dataSource, DAO.DriverPromptEnum.dbDriverComplete, false,
                    "Extended Properties=\"Excel 8.0;HDR=Yes;\"");
              DAO.Field df = db.TableDefs[Table].Fields[tUid];
              df.Properties.Append(df.CreateProperty("OLEType",
                              DAO.DataTypeEnum.dbText, tFileType, false));
              df.Properties.Append(df.CreateProperty("OLETypeAllowed",
                              DAO.DataTypeEnum.dbInteger, tshortt, false));
              df.Properties.Append(df.CreateProperty("Type",
                              DAO.DataTypeEnum.dbText, tSize, false));
              df.Properties.Append(df.CreateProperty("Definedsize",
                              DAO.DataTypeEnum.dbInteger, tshorttmemo, false));
              df = db.TableDefs[Table].Fields[tSize] ;
              df.Properties.Append(df.CreateProperty("Description",
                              DAO.DataTypeEnum.dbText,
                              "@{LorlaRel.NDK;LorlaRel.NDK.GIS_System;GIS_RS_DB_HINT8}",
                              false));
              db.Close();
              wsp.Close();
              dbEngine = null;
             }
             catch(Exception e)
             {
               e = null;
             }

              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(63),
                                             new object[]
                                                   {
                                                     Table, tName
                                                   }
                                            ));
              // Jet passes MEMO and -1 where MSSQL passed NUMERIC and 1 for the key column, and it
              // additionally rebuilds the size column with entry 62.
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(62),
                                             new object[]
                                                   {
                                                     -1, "MEMO", 4, -1, 0,
                                                     Table, tName
                                                   }
                                            ));

              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(63),
                                             new object[]
                                                   {
                                                     Table, tUid
                                                   }
                                            ));
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(61),
                                             new object[]
                                                   {
                                                     -1, tshorttmemo, tFileType,
                                                     Table, tUid
                                                   }
                                              ));
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(64),
                                             new object[]
                                                   {
                                                     Table, tshorttmemo, tUid
                                                   }
                                             ));

              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(63),
                                             new object[]
                                                   {
                                                     Table, tSize
                                                   }
                                             ));
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(62),
                                             new object[]
                                                   {
                                                     0, "", 10, 0, 0,
                                                     Table, tSize
                                                   }
                                             ));
            }
            catch(Exception ex)
            {
              // nothing, may be missing as well as present
              ex = null;
              macroMasterUpdate(_extent, _type, "", DefaultDimension);
            }
          }
        }
        finally
        {
          oGisDb.sqlTransactRestructCommit();
        }

        // After the commit, entry 39 is opened on cursor 0; only an empty result closes the query
        // and reseeds the identity with entry 65, a non-empty result leaves the query open, and
        // any error just closes it.
        oGisDb.sqlQueryOpen(
                            LorlaRel.RTL.__Global.Format(getCmd(39), new object[]{ Table }),
                            0
                           );
        try
        {
          if (oGisDb.sqlQueryEof(0))
          {
            oGisDb.sqlQueryClose(0);
            oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(65), new object[] { Table }));
          }
        }
        catch (Exception ex)
        {
          //nothing, just try to close
          ex = null ;
          oGisDb.sqlQueryClose(0);
        }
      }
    }

    /// <summary>
    /// Alter spatial table if required.
    /// </summary>
    protected override void  macroTableAlter(DRAROVEL_LayerVector _layer)
    {
      // Read-only layers return at once; otherwise cursor 0's query and table 0 are closed before
      // any column is altered.
      if (IsReadOnly) return;
      oGisDb.sqlQueryClose(0);
      oGisDb.sqlTableClose(0);

      int sizetext ;
      int ii;
      DRAROVEL_FieldInfo fld;
      string fldname;
      int fldsize;

      // default sizetext
      try
      {
        // sizetext bounds export names and the retry renames below; it comes from entry 83, or 16
        // when that entry is not an integer.
        sizetext = LorlaRel.RTL.__Global.StrToInt(getCmd(83));
      }
      catch (Exception ex)
      {
        // nothing, set default value
        ex = null;
        sizetext = 16;
      }

      int maxstemmo;
      try
      {
        // maxstemmo is the widest string stored as a fixed CHAR, wider strings get the unlimited
        // type of entry 73; it comes from entry 84, or 1999 when that entry is empty or not an
        // integer.
        if (!__Global.IsStringEmpty(getCmd(84)))
          maxstemmo = LorlaRel.RTL.__Global.StrToInt(getCmd(84));
        else
          maxstemmo = 1999;
      }
      catch (Exception ex)
      {
        // nothing, set default value
        ex = null;
        maxstemmo = 1999;
      }

      // Export names are prepared on the layer being written, and the second argument tells
      // whether that is a different layer from this one.
      _layer.PrepareExportFieldNames(sizetext, (_layer != this));

      string tabname;
      // Columns go to the geometry table found in setUp, or to Table when none was recorded.
      if (__Global.IsStringEmpty(nameGeometryTable))
        tabname = Table;
      else
        tabname = nameGeometryTable;

      oGisDb.sqlTransactRestructStart();
      try
      {
        // Each field takes one of four branches: temporary fields are ignored, deleted fields are
        // dropped, new fields (or every field when altering from another layer) are created, and
        // existing fields may have their width changed.
        for (ii = 0; ii < _layer.Fields.Count; ii++)
        {
          fld = _layer.FieldInfo(ii);
          // default string length

          fldname = fld.ExportName;
          // fldsize is the export name length plus 2, capped at sizetext; a retry keeps fldsize -
          // 2 characters, which is the whole original name unless the cap applied. With sizetext
          // 16, a 20-character name gives fldsize 16 and retries keep 14 characters.
          fldsize = LorlaRel.RTL.__Global.Min(( (fldname != null) ? fldname.Length : 0) + 2,
                                 sizetext);

          if (fld.Temporary)
          {}     // do nothing
          else if (fld.Deleted)
          {
            // Dropping the column is attempted with errors ignored, but recreateIndex runs outside
            // that try, so an error there leaves the loop and goes straight to the commit in
            // finally.
            try
            {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(71),
                                             new object[] {tabname, fldname}
                                            ));
            }
            catch (Exception ex)
            {
              // nothing, just try do delete
              ex = null;
            }

            recreateIndex(fldname) ;
          }
          else if (!fld.Saved || _layer != this)
          // new field
          {
            int i ;
            // Up to 256 attempts, i from 0 to 255, are made to create the column; each failure
            // renames it and tries again, and the failure at i equal to 255 is rethrown.
            for (i = 0; i <= 255; i++)
            {
              try
              {
                switch(fld.FieldType)
                {
                  case DRAROVEL_FieldType.gisFieldTypeString:

                    // Strings up to maxstemmo wide become CHAR of NewWidth through entry 72; with
                    // the default 1999, a width of 2000 takes entry 73 instead.
                    if (fld.NewWidth <= maxstemmo)
                      oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(72),
                                               new object[]
                                               {
                                                 tabname,
                                                 fldname,
                                                 fld.NewWidth
                                               }
                                              ));
                    else
                      oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(73),
                                               new object[]
                                               {
                                                 tabname,
                                                 fldname
                                               }
                                              ));

                    // defineFieldColumn then runs entries 63 and 62 for the same column with
                    // type-specific arguments.
                    defineFieldColumn(fldname,
                      fld.FieldType);
                    break;

                  case DRAROVEL_FieldType.gisFieldTypeDate:
                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(75),
                                             new object[]
                                             {
                                               tabname,
                                               fldname
                                             }
                                            ));
                    defineFieldColumn(fldname,
                      fld.FieldType);
                    break;

                  case DRAROVEL_FieldType.gisFieldTypeBoolean:
                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(76),
                                             new object[]
                                             {
                                               tabname,
                                               fldname
                                             }
                                            ));
                    defineFieldColumn(fldname,
                      fld.FieldType);
                    break;

                  // Numbers with no new decimals become BIGINT when Width exceeds 6 and INT
                  // otherwise, and are registered as Number; numbers with decimals become REAL and
                  // are registered as Float. Width 10 with NewDecimal 0 picks entry 78, Width 5
                  // picks entry 77.
                  case DRAROVEL_FieldType.gisFieldTypeNumber:
                    if (fld.NewDecimal == 0)
                    {
                      if (fld.Width > 6)
                      {
                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(78),
                                                 new object[]
                                                 {
                                                   tabname,
                                                   fldname
                                                 }
                                                ));
                      }
                      else
                      {
                        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(77),
                                                 new object[]
                                                 {
                                                   tabname,
                                                   fldname
                                                 }
                                                ));
                      }
                      defineFieldColumn(fldname,
                            DRAROVEL_FieldType.gisFieldTypeNumber);
                    }
                    else
                    {
                      oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(79),
                                               new object[]
                                               {
                                                 tabname,
                                                 fldname
                                               }
                                              ));
                      defineFieldColumn(fldname,
                              DRAROVEL_FieldType.gisFieldTypeFloat);
                    }
                    break;

                  case DRAROVEL_FieldType.gisFieldTypeFloat:
                    oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(79),
                                             new object[]
                                             {
                                               tabname,
                                               fldname
                                             }
                                            ));
                    defineFieldColumn(fldname,
                            fld.FieldType);
                    break;

                  // An unsupported field type throws inside the try, so it is caught like any
                  // other failure and also goes through the rename-and-retry path until i reaches
                  // 255.
                  default:
                    throw new EGIS_Exception(
                      __Global._rsrc(ref __Global.GIS_RS_ERR_WRONGFIELD),
                      "",
                      0
                    );
                }
                // Success leaves the for loop at once, keeping the current fldname.
                break; // exit loop
              }
              catch (Exception ex)
              {
                // nothing, maybe field is too long - correct the size
                ex = null;

                // The retry name keeps the first fldsize - 2 characters of the current name and
                // appends an underscore and the attempt number. Since fldsize comes from the
                // original name, the kept prefix stays the same: ABCDEFGHIJ with sizetext 16 gives
                // fldsize 12, so the retries are ABCDEFGHIJ_0, then ABCDEFGHIJ_1.
                fldname = LorlaRel.RTL.__Global.Format("{0}_{1}",
                           new object[]
                           {
                             LorlaRel.RTL.__Global.Copy(fldname, __Global.StringFirst(),
                                           fldsize - 2),
                             i
                           });

                if (i == 255)
                  throw ;
              }
            }  // for

            // Once created, the field is marked saved and its names and sizes are set to the
            // values that succeeded, so later writes use the possibly renamed column.
            fld.Saved = true;
            fld.ExportName = fldname;
            fld.Name = fld.ExportName;
            fld.Width = fld.NewWidth;
            fld.Decimal = fld.NewDecimal;
          }
          else //old one
          {
            // For existing fields a pending rename is discarded: NewName and ExportName are reset
            // to the current Name and no SQL is issued.
            if (fld.NewName != fld.Name)
            {
              // here will do rename
              fld.NewName = fld.Name;
              fld.ExportName = fld.Name;
            }

            // Only string fields whose Width is not 1999 and whose NewWidth differs are altered
            // with entry 74; if the database rejects the change NewWidth is set back to Width so
            // the field keeps the width of the real column.
            if (fld.FieldType == DRAROVEL_FieldType.gisFieldTypeString &&
                fld.Width != 1999 && fld.NewWidth != fld.Width)
            {
              // here will do alter
              try
              {
                oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(74),
                                                 new object[]
                                                 {
                                                   tabname,
                                                   fldname,
                                                   fld.NewWidth
                                                 }
                                              ));
              }
              catch(Exception ex)
              {
                // nothing, to avoid exception when alter table cannot handle
                ex = null;
                fld.NewWidth = fld.Width;
              }
            }
          }
        }
      }
      finally
      {
        oGisDb.sqlTransactRestructCommit();
      }
    }

    /// <summary>
    /// Prepare all kind of commands to drop spatial table, geometry
    /// </summary>
    protected virtual void macroTableDrop()
    {
      // Read-only layers skip dropping.
      if (IsReadOnly) return;
      oGisDb.sqlTransactRestructStart();
      try
      {
        // Each statement is attempted separately with errors ignored, inside one restructure
        // transaction committed in finally: entry 21 drops Table, then entries 41 to 44 are run on
        // the same name.
        try
        {
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(21), new object[] { Table }));
        }
        catch (Exception ex)
        {
          // nothing, may be missing as well as present
          ex = null;
        }

        try
        {
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(41), new object[] { Table }));
        }
        catch (Exception ex)
        {
          // nothing, may be missing as well as present
          ex = null;
        }

        try
        {
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(42), new object[] { Table }));
        }
        catch (Exception ex)
        {
          // nothing, may be missing as well as present
          ex = null;
        }

        try
        {
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(43), new object[] { Table }));
        }
        catch (Exception ex)
        {
          // nothing, may be missing as well as present
          ex = null;
        }

        try
        {
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(44), new object[] { Table }));
        }
        catch (Exception ex)
        {
          // nothing, may be missing as well as present
          ex = null;
        }
      }
      finally
      {
        oGisDb.sqlTransactRestructCommit();
      }

      // now try clear spatial index data
      if (oGisDb.IsMsSql)
      {
        // Entry 48 runs on MSSQL outside the transaction, after the commit, with errors ignored.
        try
        {
          oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(48), new object[] { Table }));
        }
        catch (Exception ex)
        {
          // nothing, just try
          ex = null;
        }
      }
    }

    /// <summary>
    /// Transact Set field.
    /// </summary>
    /// <param name="_id">
    /// cursor number
    /// </param>
    /// <param name="_name">
    /// field name to transact
    /// </param>
    /// <param name="_val">
    /// value to be set
    /// </param>
    protected virtual void macroTableSetField(
      int _id,
      string _name,
      object _val
    )
    {
      // Read-only layers write nothing.
      if (IsReadOnly) return;
      int ii = FindField(_name);
      try
      {
        // A name that maps to a layer field not flagged FileFormat is written under its export
        // name with the field's NewWidth; any other name, such as the key or extent column names
        // or a FileFormat field, is written as given with width 1.
        if (ii >= 0 && !FieldInfo(ii).FileFormat)
          oGisDb.sqlTableSetField(_id,
                                  FieldInfo(ii).ExportName,
                                  _val,
                                  FieldInfo(ii).NewWidth);
        else
          oGisDb.sqlTableSetField(_id,
                                  _name,
                                  _val,
                                  1);
      }
      catch (Exception ex)
      {
        // The bare throw keeps the original exception and stack, so macroShapeUpdate's retry loop
        // sees the failure.
        throw;
      }
    }

    /// <summary>
    /// Query Structure of layer from table.
    /// </summary>
    protected  virtual void macroQueryStructure()
    {
      {
        // query information about exsting field for spatial table
        int ii ;
        // jj only receives the index from otab.Find; its value is not read afterwards.
        int jj = 0;
        // Fields are rebuilt from scratch from the columns the database reports.
        Fields.Clear() ;
        // The structure query on cursor 0 selects keys from the geometry table with a positive-key
        // condition, for example GEOUID > 0; sqlQueryStructure then reports each column through
        // the macroAddField callback.
        oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(33),
                                            new object[]
                                                  {
                                                    nameGeometryTable,
                                                    LorlaRel.RTL.__Global.Format("{0} > 0", new object[] { getCmdGEOUID(0) })
                                                  }),
                          0);
        oGisDb.sqlQueryStructure(nameGeometryTable, nameGeometryColumn,
           new DRAROVEL_OnLayerAddField(macroAddField));
        // Names from entry 112 on MSSQL or entry 113 on Jet form a lookup list, which is set to
        // sorted before Find is used on it.
        DRAROVEL_StringList otab = new DRAROVEL_StringList();
        try
        {
          if (oGisDb.IsMsSql)
            otab.Text = getCmd(112) ;
          if (oGisDb.IsMsJet)
            otab.Text = getCmd(113);
          otab.Sorted = true;
          for (ii = 0; ii < Fields.Count; ii++)
          {
            var fld = FieldInfo(ii) ;
            // A field whose NewName is in the list is marked file-format, hidden and read-only,
            // and the one equal to the key column name is flagged as the UID field, which
            // macroShapeUpdate then fills from the key column.
            if (otab.Find(fld.NewName, ref jj))
            {
              fld.FileFormat = true ;
              fld.Hidden = true ;
              fld.ReadOnly = true ;
              if(fld.NewName == getCmdGEOUID(0))
                fld.IsUID = true ;
            }
          }
        }
        finally
        {
          object tmpTab = otab;
          __Global.FreeObject(ref tmpTab);
          otab = (DRAROVEL_StringList)tmpTab;
        }

        // The structure query is closed before the virtual text fields are added.
        oGisDb.sqlQueryClose(0);
        // Text layers get virtual $_TEXT and $_TEXTANGLE fields, added unsaved and only when not
        // already present; their values come from readShape, not from columns.
        if (hasText)
        {
          if (FindField("$_TEXT") < 0)
            AddFieldInternal(
              "$_TEXT",
              DRAROVEL_FieldType.gisFieldTypeString,
              1, 0, false,0
            );

          if(FindField("$_TEXTANGLE") < 0)
            AddFieldInternal(
              "$_TEXTANGLE",
              DRAROVEL_FieldType.gisFieldTypeNumber,
              18, 6, false,0
            );
        }
        // Field rules are read after the field list is complete.
        ReadFieldRules() ;
      }
    }

    /// <summary>
    /// Delete one shape record.
    /// </summary>
    /// <param name="_uid">
    /// uid of shape to be deleted
    /// </param>
    protected virtual void macroShapeDelete(
      int _uid
    )
    {
      if (IsReadOnly) return;

      try
      {
        // Entry 40 deletes the row whose key column equals _uid; any failure is discarded, so the
        // caller is not told when no delete happened.
        oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(40), new object[]
                                                  {
                                                    Table,
                                                    nameGeometryColumn,
                                                    _uid
                                                  }
                                      ));
      }
      catch (Exception ex)
      {
        // nothing, may be query drop table is not executed
        ex = null;
      }
    }

    /// <summary>
    /// Extends LayerVector macroAddField.
    /// </summary>
    /// <param name="_uidname">
    ///   name of UID column
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_type">
    ///   field type
    /// </param>
    /// <param name="_width">
    ///   field width
    /// </param>
    /// <param name="_decimal">
    ///   field decimals
    /// </param>
    protected void macroAddField(
      string _uidname,
      string _name,
      DRAROVEL_FieldType _type,
      int _width,
      int _decimal
    )
    {
      // Columns reported by the database are added as saved, non-binary fields.
      macroAddField(_uidname, _name, _type, _width, _decimal, true,0);
    }

    /// <summary>
    /// Extends LayerVector macroAddField.
    /// </summary>
    /// <param name="_uidname">
    ///   name of UID column
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_type">
    ///   field type
    /// </param>
    /// <param name="_width">
    ///   field width
    /// </param>
    /// <param name="_decimal">
    ///   field decimals
    /// </param>
    /// <param name="_saved">
    ///   if true, then field is already defined
    /// </param>
    protected void  macroAddField(
      string _uidname,
      string _name,
      DRAROVEL_FieldType _type,
      int _width,
      int _decimal,
      bool _saved
    )
    {
      // Defaults the binary flag to 0.
      macroAddField(_uidname, _name, _type, _width, _decimal, _saved,0);
    }

    /// <summary>
    /// Extends LayerVector macroAddField.
    /// </summary>
    /// <param name="_uidname">
    ///   name of UID column
    /// </param>
    /// <param name="_name">
    ///   field name
    /// </param>
    /// <param name="_type">
    ///   field type
    /// </param>
    /// <param name="_width">
    ///   field width
    /// </param>
    /// <param name="_decimal">
    ///   field decimals
    /// </param>
    /// <param name="_saved">
    ///   if true, then field is already defined
    /// </param>
    /// <param name="_binary">
    ///   nonzero if binary filed should be created
    /// </param>
    protected void  macroAddField(
      string _uidname,
      string _name,
      DRAROVEL_FieldType _type,
      int _width,
      int _decimal,
      bool _saved,
      int _binary
    )
    {
      // _uidname is not passed on; only the field description reaches AddFieldInternal.
      AddFieldInternal(
        _name,
        _type,
        _width,
        _decimal,
        _saved,
        _binary
      );
    }

    /// <summary>
    /// Set all modified fields in an object.
    /// </summary>
    /// <param name="_shp">
    /// shape to be set
    /// </param>
    /// <param name="_import">
    /// if true then ignore modif flag
    /// </param>
    protected override void macroShapeUpdate(
      DRAROVEL_Shape _shp,
      bool _import
    )
    {
      // TRUE is compared against the converted value when writing boolean fields.
      const Boolean TRUE   = true ;
      if (IsReadOnly) return;

      int ii ;
      DRAROVEL_FieldInfo fld;
      object val;
      int lastid;
      string valstr;
      int lastexcept;
      bool lastfail;
      Random ran = new Random();

      // lastfail becomes true once the database itself has supplied the UID through @@IDENTITY;
      // after that a failure ends the retry loop instead of retrying with a new UID.
      lastfail = false;
      // All attempts share one update transaction, committed in finally whether the write
      // succeeded, was abandoned or threw.
      oGisDb.sqlTransactUpdateStart();
      try
      {
        // Up to 9 attempts are made; a successful post sets lastexcept to 0, which ends the loop.
        for ( lastexcept = 9; lastexcept > 0; )
        {
          try
          {
            bool matchfields = false ;
            bool skipgeometry = false ;
            // Imported shapes get new UIDs: the first after macroUpdateStart comes from
            // macroUidNew, later ones are lastUid + 1. If macroUidLast finds 41, the first import
            // uses 42 and the next 43.
            if (_import)
            {
              lastid = lastUid;
              if (lastid < 0)
                lastid = macroUidNew(ref lastfail);
              else
                lastid++;

              // lastUid advances only while the UID has not been supplied by the database.
              if (!lastfail)
                lastUid = lastid;

              if ( oGisDb.IsMsSql )
              {
                // in this simplyfy solution modify changed UID is requested
                try
                {
                  // Entry 67 is formatted with the table three times and the computed UID; if it
                  // fails, a bare row is inserted through entry 69 and the identity read back
                  // through entry 68 becomes the UID, with lastfail set.
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(67),
                                            new object[]
                                            {
                                              Table, Table,
                                              lastid, Table
                                            }
                                        ));
                }
                catch(Exception e)
                {
                  // nothing, may be trigger is not created
                  e = null;
                  oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                            new object[]
                                            {
                                              Table, getCmd(95),
                                              "0", ""
                                            }
                                        ));
                  oGisDb.sqlQueryOpen(getCmd(68), 0);
                  if(!oGisDb.sqlQueryEof(0))
                  {
                    lastid = __Global.VarToInt32(oGisDb.sqlQueryGetField(
                                  getCmd(94), 0
                                 ));
                    oGisDb.sqlQueryClose(0);
                    lastfail = true;
                  }
                }
                // In both MSSQL cases the row with the chosen UID is then opened for writing on
                // table 0.
                sqlTableOpenWrite(0, Table, nameGeometryColumn, lastid);
              }
              else
              {
                // On Jet the row is appended only on the first attempt, when lastexcept is still
                // 9; retries skip the append and only set the new key value.
                if (lastexcept == 9)
                  sqlTableAppend(0, Table);
                macroTableSetField(0, nameGeometryColumn, lastid);
              }
            }
            else
            {
              // Edits keep the shape's own UID; fields may be skipped when canSkipField is set,
              // and the geometry is skipped when it neither changed nor belongs to a new shape.
              matchfields  = canSkipField ;
              skipgeometry = !_shp.GeometryChanged && !_shp.IsNewShape ;

              // below is faster than "_shp.LayerPos"
              lastid = _shp.Uid;

              sqlTableOpenWrite(0, Table, nameGeometryColumn, lastid);
            }

            // Geometry is written before the attribute fields, through the subclass's
            // sqlTableSetGeometry.
            if(!skipgeometry)
              sqlTableSetGeometry(0, nameGeometryBlob, _shp);

            for (ii = 0; ii < Fields.Count; ii++)
            {
              fld = FieldInfo(ii);
              // Fields without Flags bit value 1 are never written.
              if (((int)fld.Flags & 1) == 0) continue;
              // When skipping is allowed, a field whose name matches the one at the same position
              // in the shape's layer is checked by index with IsFieldModifiedEx, otherwise by name
              // with IsFieldModified; unmodified fields are not written.
              if(matchfields)
              {
                if(_shp.Layer.FieldInfo(ii).NewName == fld.NewName)
                {
                  if(!_shp.IsFieldModifiedEx(ii)) continue;
                }
                else
                {
                  if(!_shp.IsFieldModified(fld.NewName)) continue;
                }
              }

              // The UID field takes its value from the shape's key column rather than from its own
              // name.
              if (fld.IsUID)
                val = _shp.GetFieldEx(nameGeometryColumn);
              else
                val = _shp.GetFieldEx(fld.NewName);

              switch (fld.FieldType)
              {
                case DRAROVEL_FieldType.gisFieldTypeString:
                  // Null strings are passed on unchanged; other values are converted to string
                  // first.
                  if (LorlaRel.RTL.__Global.VarIsNull(val))
                  {
                    macroTableSetField(0, fld.NewName, val);
                  }
                  else
                  {
                    valstr = __Global.VarToString(val);
                    macroTableSetField(0, fld.NewName, valstr);
                  }
                  break;

                case DRAROVEL_FieldType.gisFieldTypeDate:
                  macroTableSetField(0, fld.NewName, val);
                  break;

                case DRAROVEL_FieldType.gisFieldTypeBoolean:
                  // Booleans are written as the characters '1' or '0'.
                  if(__Global.VarToBoolean(val) == TRUE)
                    macroTableSetField(0, fld.NewName, '1');
                  else
                    macroTableSetField(0, fld.NewName, '0');
                  break;

                case DRAROVEL_FieldType.gisFieldTypeNumber:
                  macroTableSetField(0, fld.NewName, val);
                  break;

                case DRAROVEL_FieldType.gisFieldTypeFloat:
                  macroTableSetField(0, fld.NewName, val);
                  break;

                // An unsupported field type throws into the retry handler below, which retries up
                // to the attempt limit unless lastfail is set.
                default:
                  throw new EGIS_Exception(
                    __Global._rsrc(ref __Global.GIS_RS_ERR_WRONGFIELD),
                    "",
                    0
                  );
              }
            }

            // On MSSQL every written row also gets the shape's extent in the columns named by
            // entries 85 to 88.
            if (oGisDb.IsMsSql)
            {
              macroTableSetField(0, getCmd(85), _shp.Extent.XMin);
              macroTableSetField(0, getCmd(86), _shp.Extent.XMax);
              macroTableSetField(0, getCmd(87), _shp.Extent.YMin);
              macroTableSetField(0, getCmd(88), _shp.Extent.YMax);
            }

            // Posting table 0 completes the row; only a successful post ends the loop.
            oGisDb.sqlTablePost(0);
            lastexcept = 0;
           }
           catch (Exception e)
           {
             e = null ;
             // Without a database-supplied UID, a failure costs one attempt, sleeps for a random
             // value below 100 and refreshes lastUid from GetLastUid, so the next import attempt
             // uses the highest known UID plus one: if GetLastUid returns 45, the retry writes 46.
             // The ninth failure is rethrown. With lastfail set, a failure ends the loop without
             // rethrowing.
             if ( !lastfail )
             {
               lastexcept--;
               if (lastexcept <= 0)
                 throw ;

               {
                 ran = new Random();
                 LorlaRel.RTL.__Global.Sleep(ran.Next(100));
               }
               lastUid = GetLastUid();
             }
             else
               break;
           }
         }
      }
      finally
      {
        oGisDb.sqlTransactUpdateCommit();
      }
    }

    /// <summary>
    /// Last value of uid field.
    /// </summary>
    /// <returns>
    /// last UID
    /// </returns>
    protected virtual int macroUidLast()
    {
      // Returns the largest stored key from entry 27 on cursor 0, or 0 when the result is empty,
      // null or unreadable, or when the query cannot be opened; an empty table and an unreachable
      // one therefore both give 0.
      try
      {
        oGisDb.sqlQueryOpen(
                            LorlaRel.RTL.__Global.Format(getCmd(27),
                                            new object[]
                                            {
                                              nameGeometryTable
                                            }
                                           ),
                            0
                           );
        try
        {
          if (oGisDb.sqlQueryEof(0))
            return 0;

          try
          {
            object val = oGisDb.sqlQueryGetField(getCmd(93), 0);
            if (LorlaRel.RTL.__Global.VarIsNull(val))
              return 0;
            else
              return __Global.VarToInt32(val);
          }
          catch (Exception ex)
          {
            // else uid does not exist
            ex = null;
            return 0;
          }
        }
        finally
        {
          // The query is closed in finally on every return path, which also ends any other query
          // that was open on cursor 0.
          oGisDb.sqlQueryClose(0);
        }
      }
      catch (Exception ex)
      {
        // assume that no tables were open
        ex = null ;
        return 0;
      }
    }

    /// <summary>
    /// Reserve a new Uid.
    /// </summary>
    /// <returns>
    /// new UID
    /// </returns>
    protected virtual int macroUidReserve()
    {
      int lastexcept ;
      int lastid;
      bool lastfail;
      Random ran = new Random();
      // result stays -1 for read-only layers, which return before any database work.
      int result = -1;

      if (IsReadOnly) return result ;

      lastfail = false;
      // The reservation runs inside its own macroUpdateStart and macroUpdateEnd pair, which also
      // resets lastUid to -1.
      macroUpdateStart();
      try
      {
        lastid = -1;
        for ( lastexcept = 9; lastexcept > 0; )
        {
          try
          {
            // The first attempt asks macroUidNew; each retry adds one to the previous candidate,
            // so a failure at 42 is retried as 43.
            if (lastid < 0)
              lastid = macroUidNew(ref lastfail);
            else
              lastid++;

            // in this simplyfy solution modify changed UID is requested
            if (oGisDb.IsMsSql)
            {
              // On MSSQL a bare row is inserted, and when the identity query of entry 68 returns a
              // row its value replaces the candidate and lastfail is set.
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(69),
                                        new object[]
                                        {
                                          Table, getCmd(95), "0", ""
                                        }
                                    ));

              oGisDb.sqlQueryOpen(getCmd(68), 0);
              if (!oGisDb.sqlQueryEof(0))
              {
                lastid = __Global.VarToInt32(oGisDb.sqlQueryGetField(
                              getCmd(94), 0
                             ));
                oGisDb.sqlQueryClose(0);
                lastfail = true;
              }
            }
            else
            {
              // On Jet a row is appended on the first attempt only, stamped with the candidate key
              // and posted.
              if (lastexcept == 9)
                sqlTableAppend(0, Table);
              macroTableSetField(0, nameGeometryColumn, lastid);
              oGisDb.sqlTablePost(0);
            }

            lastexcept = 0;
          }
          catch (Exception e)
          {
            e=null ;
            if (!lastfail)
            {
              lastexcept--;
              if (lastexcept <= 0)
                throw ;
              {
                ran = new Random();
                LorlaRel.RTL.__Global.Sleep(ran.Next(100));
              }
              // Failures cost an attempt, sleep for a random value below 100 and refresh lastUid;
              // the candidate itself is not taken from lastUid here.
              lastUid = GetLastUid();
            }
            else
              break;
          }
        }

        // The last candidate becomes the result, including when the loop ended early because
        // lastfail was set.
        result = lastid ;
      }
      finally
      {
        macroUpdateEnd();
      }
      return result ;
    }

    /// <summary>
    ///   New UID reservation.
    /// </summary>
    /// <param name="_guaranted">
    ///   if true, then UID is guaranteed
    /// </param>
    /// <returns>
    ///   UID number
    /// </returns>
    protected virtual int macroUidNew(ref bool _guaranted)
    {
      // UIDs from this rule are never guaranteed: the stored maximum plus one, so an empty table
      // gives 1, and callers retry on failure.
      _guaranted = false;
      return macroUidLast() + 1;
    }

    /// <summary>
    /// Add item to FSQLDialectList if not exists or modify existing one.
    /// </summary>
    /// <param name="_name">
    ///   name of a key
    /// </param>
    /// <param name="_value">
    ///   value to be set
    /// </param>
    protected void updateDialectList(
      string _name,
      string _value
    )
    {
      // An existing NAME=value line is replaced, or removed when the value equals the name; an
      // absent one is added unless the value equals the name. updateDialectList("GEOM", "GEOUID")
      // writes GEOM=GEOUID, while updateDialectList("GEOM", "GEOM") deletes any GEOM line.
      int idx = FSQLDialectList.IndexOfName(_name) ;
      if(idx != -1)
      {
        if (_name != _value)
          FSQLDialectList[idx] = _name + "=" + _value;
        else
          FSQLDialectList.Delete(idx);
      }
      else
      {
       if (_name != _value )
         FSQLDialectList.Add(_name + "=" + _value);
     }
    }

    /// <summary>
    /// Prepare SpatialQuery for a given GEOUID.
    /// </summary>
    /// <param name="_uid">
    /// uid of shape to be fetched
    /// </param>
    /// <param name="_cursor">
    /// cursor number
    /// </param>
    /// <returns>
    /// repeated - true;
    /// prepared - false
    /// </returns>
    protected virtual bool macroFetchRecord(
      int _uid,
      int _cursor
    )
    {
      bool result;

      result = true;
      // The cursor is reused when it already sits on a row whose GEOUID equals _uid; then false is
      // returned and no query is run.
      if (!oGisDb.sqlQueryEof(_cursor) &&
          __Global.VarToInt32(sqlQueryGetGEOUID(_cursor)) == _uid)
        result = false;

      if (!result) return result ;

      // open spatial query with new uid
      oGisDb.sqlQueryClose(_cursor);
      // Otherwise the cursor is reopened with entry 34 for that single uid, replacing whatever
      // query it held, so a call during an iteration moves that cursor.
      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(34),
                                          new object[]
                                          {
                                            nameGeometryTable,
                                            nameGeometryColumn,
                                            _uid
                                          }
                                         ),
                          _cursor);
      return result ;
    }

    /// <inheritdoc/>
    protected internal override object getFieldInternal(
      int _uid,
      string _field,
      int _cursor
    )
    {
      object result ;

      // The return value is not needed; either way the cursor ends up on the row for _uid when
      // such a row exists.
      macroFetchRecord(_uid, _cursor) ;

      if (!oGisDb.sqlQueryEof(_cursor))
      {
        // Virtual text fields have no column, so they read as Unassigned here; their values are
        // set on the shape in readShape.
        if(hasText && (_field == "$_TEXT" || _field == "$_TEXTANGLE"))
          result = LorlaRel.RTL.__Global.Unassigned();
        else
          try
          {
            // A read error also yields Unassigned rather than an exception.
            result = oGisDb.sqlQueryGetField(_field, _cursor);
          }
          catch(Exception e)
          {
            e = null;
            result = LorlaRel.RTL.__Global.Unassigned();
          }
      }
      else
        result = LorlaRel.RTL.__Global.Unassigned();
      return result ;
    }

    /// <inheritdoc/>
    protected internal override void setUp()
    {
      #region setUp

      DRAROVEL_Extent ext;

      ext = new DRAROVEL_Extent();
      // FUseRTree is cleared before base.setUp runs.
      FUseRTree = false;

      base.setUp();

      // macroConnect fills FSQLDialectList and the command table that the probe below relies on.
      macroConnect();
      try
      {
        // The probe opens entry 24, or entry 25 with the forced geometry column, on cursor 0.
        if (__Global.IsStringEmpty(forcedGeometryColumn))
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(24),
                                            new object[]{Table}), 0);
        else
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(25),
                                              new object[]
                                              {
                                                Table,
                                                forcedGeometryColumn
                                               }), 0);
      }
      catch (Exception e)
      {
        // not ok, may be other dialect is used
        e = null;
        // When the probe fails, isNewVersion is flipped, the dialect list is rebuilt from the
        // MSSQL dialect text with the matching SPATIALSUPPORT and CONCATENATE lines, the command
        // table is regenerated and the probe is repeated; a second failure propagates.
        isNewVersion = !isNewVersion;

        FSQLDialectList.Text = __Global.GetSQLDialect(
                        __Global.GIS_SQL_DIALECT_MSSQL
                       );

        if (isNewVersion)
        {
          FSQLDialectList.Text += __Global.GIS_INI_CRLF +
             "SPATIALSUPPORT=MAKETRIGGER" + __Global.GIS_INI_CRLF +
             "CONCATENATE=+";
        }
        else
        {
          FSQLDialectList.Text += __Global.GIS_INI_CRLF +
             "SPATIALSUPPORT=-" + __Global.GIS_INI_CRLF +
             "CONCATENATE=&";
        }

        prepareCommandList();

        if (__Global.IsStringEmpty(forcedGeometryColumn))
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(24),
                                            new object[]{Table}), 0);
        else
          oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(25),
                                              new object[]
                                              {
                                                Table,
                                                forcedGeometryColumn
                                               }), 0);
      }

      // A probe that returns no row makes setUp fail with LAYERNOEXIST.
      if (oGisDb.sqlQueryEof(0))
      {
        oGisDb.sqlQueryClose(0);
        throw new EGIS_Exception(
          __Global._rsrc(ref __Global.GIS_RS_ERR_LAYERNOEXIST),
          Table,
          0
        );
      }

      // The shape-type code is read from the column named by entry 90; null or empty becomes 0,
      // which reaches the default branch.
      object shpType = 0;
      try
      {
        shpType = oGisDb.sqlQueryGetField(getCmd(90), 0) ;
        if (LorlaRel.RTL.__Global.VarIsNull(shpType) ||
            LorlaRel.RTL.__Global.VarIsEmpty(shpType))
          shpType = 0;

        // Type code 5 is the only one that marks the layer as carrying text.
        hasText = __Global.VarToInt32(shpType) == 5;

        // Codes 5, 10 and 33 give point layers, 3 a mixed layer with an unknown default type, 1
        // arcs and 2 polygons; every accepted branch sets Z as the default dimension with Z and ZM
        // supported.
        switch (__Global.VarToInt32(shpType) )
        {
          case 5 : // Point
          case 10 : // PointM
          case 33 : // PointZ
            DefaultShapeType  = DRAROVEL_ShapeType.gisShapeTypePoint;
            FSupportedShapes = __Global.ConvertShapeSet (
                                new Set<DRAROVEL_ShapeType>(
                                      DRAROVEL_ShapeType.gisShapeTypePoint
                                      ));

            DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ;
            FSupportedDimensions  = __Global.ConvertDimensionSet (
                                new Set<DRAROVEL_DimensionType>(
                                      DRAROVEL_DimensionType.gisDimensionTypeZ,
                                      DRAROVEL_DimensionType.gisDimensionTypeZM
                                      ));
            break;

          case 3:  // PointArcs
            DefaultShapeType  = DRAROVEL_ShapeType.gisShapeTypeUnknown;
            FSupportedShapes = __Global.ConvertShapeSet (
                                new Set<DRAROVEL_ShapeType>(
                                      DRAROVEL_ShapeType.gisShapeTypePoint,
                                      DRAROVEL_ShapeType.gisShapeTypeMultiPoint,       // obsolete
                                      DRAROVEL_ShapeType.gisShapeTypeArc,
                                      DRAROVEL_ShapeType.gisShapeTypePolygon
                                      ));
            DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ;
            FSupportedDimensions  = __Global.ConvertDimensionSet (
                                new Set<DRAROVEL_DimensionType>(
                                      DRAROVEL_DimensionType.gisDimensionTypeZ,
                                      DRAROVEL_DimensionType.gisDimensionTypeZM
                                      ));
            break;

          case 1:  // PolyLine
            DefaultShapeType   = DRAROVEL_ShapeType.gisShapeTypeArc;
            FSupportedShapes = __Global.ConvertShapeSet (
                                  new Set<DRAROVEL_ShapeType>(
                                      DRAROVEL_ShapeType.gisShapeTypeArc
                                      ));
            DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ;
            FSupportedDimensions  = __Global.ConvertDimensionSet (
                                new Set<DRAROVEL_DimensionType>(
                                      DRAROVEL_DimensionType.gisDimensionTypeZ,
                                      DRAROVEL_DimensionType.gisDimensionTypeZM
                                ));
            break;

          case 2:  // Polygon
            DefaultShapeType  = DRAROVEL_ShapeType.gisShapeTypePolygon;
            FSupportedShapes = __Global.ConvertShapeSet (
                                  new Set<DRAROVEL_ShapeType>(
                                      DRAROVEL_ShapeType.gisShapeTypePolygon
                                      )
                                  );

            DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ;
            FSupportedDimensions  = __Global.ConvertDimensionSet (
                                new Set<DRAROVEL_DimensionType>(
                                      DRAROVEL_DimensionType.gisDimensionTypeZ,
                                      DRAROVEL_DimensionType.gisDimensionTypeZM
                                      ));
                break;

          default: // including Null Shape
            DefaultShapeType   = DRAROVEL_ShapeType.gisShapeTypeUnknown;
            FSupportedShapes = __Global.ConvertShapeSet
                                 (new Set<DRAROVEL_ShapeType>());
            DefaultDimension   = DRAROVEL_DimensionType.gisDimensionTypeZ;
            FSupportedDimensions = __Global.ConvertDimensionSet (
                                       new Set<DRAROVEL_DimensionType>(
                                             DRAROVEL_DimensionType.gisDimensionTypeZ,
                                             DRAROVEL_DimensionType.gisDimensionTypeZM
                                       ));
            // The default branch throws, and the catch below turns this and any other error in the
            // block into UNSUPPORTEDFEATURE with the code, after clearing the supported shapes.
            throw new EGIS_Exception (
              __Global._rsrc(ref __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE),
              "",
              __Global.VarToInt32 (shpType));
        }
      }
      catch (Exception ex)
      {
        // now reset Supported Shapes and Supported Dimensions
        // since this file is unsupported
        ex = null;
        FSupportedShapes = __Global.ConvertShapeSet(new Set<DRAROVEL_ShapeType>()) ;
        FSupportedDimensions = __Global.ConvertDimensionSet(
          new Set<DRAROVEL_DimensionType>(DRAROVEL_DimensionType.gisDimensionTypeZ,
                                      DRAROVEL_DimensionType.gisDimensionTypeZM)
        );

        throw new EGIS_Exception (
          __Global._rsrc(ref __Global.GIS_RS_ERR_UNSUPPORTEDFEATURE),
          "",
          __Global.VarToInt32 (shpType));
      }

     try
     {
      // The geometry table name is read from the probe row; if that fails the layer's own Table is
      // used.
      nameGeometryTable = __Global.VarToString(oGisDb.sqlQueryGetField(getCmd(92), 0));
     }
     catch(Exception e)
     {
       e=null;
       nameGeometryTable = Table ;
     }

     oGisDb.sqlQueryClose(0);

     // Jet and MSSQL use different key column macros, expanded by prepareCommand, with -1 and 1 as
     // their extra argument; the row found tells which key column name to use.
     if (oGisDb.IsMsJet)
     {
       oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(prepareCommand(
              "SELECT $GEOUID$1 FROM [$2] INTO ALIAS $GEOUIDvirtual"
             ), new object[]
                          {
                            Table,
                            -1
                          }
                         ), 0);
     }
     else
     {
       oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(prepareCommand(
              "SELECT $UIDINROW$GEOUID $1 FROM [$2] INTO ALIAS $GEOUIDvirtual"
              ), new object[]
                          {
                            Table,
                            1
                          }
                         ), 0);
     }

     // An empty result falls back to the expanded $GEOUID$1 macro; otherwise the key column name
     // is read from the row.
     try
     {
       // now check geometry column
       if (oGisDb.sqlQueryEof(0))
         // assume no column found
         nameGeometryColumn = prepareCommand("$GEOUID$1");
       else
         // else there are geometry columns
         nameGeometryColumn 
                      = __Global.VarToString(oGisDb.sqlQueryGetField(
                    prepareCommand("$GEOUID$GEOM"),0
                  ));
     }
     finally
     {
       oGisDb.sqlQueryClose(0);
     }

     // A second query finds the geometry column; with a forced column, the condition excludes rows
     // naming that column.
     if(__Global.IsStringEmpty(forcedGeometryColumn))
     {
       oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(prepareCommand(
         "SELECT $1 FROM [$2]"
         ), new object[]{Table}), 0
       );
      }
      else
      {
       oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(prepareCommand(
         "SELECT $GEOUID$GEOM FROM [$1] INTO ALIAS $GEOUIDvirtual WHERE "+
         "$GEOUID$GEOM <> '$2'"
       ),  new object[]{Table, forcedGeometryColumn}), 0
      );
     }

      try
      {
        // With no row the geometry column name comes from the $GEOUID$SHAPEGEO macro and the
        // coordinate system name is cleared; otherwise both are read from the row.
        if (oGisDb.sqlQueryEof(0))
        {
          // assume no column found
          nameGeometryBlob = prepareCommand("$GEOUID$SHAPEGEO");
          nameCoordSysGUID = "";
        }
        else
        {
          // else there are geometry columns
          nameGeometryBlob = __Global.VarToString(oGisDb.sqlQueryGetField(
                               prepareCommand("$GEOUID$SHAPEGEO"), 0
                             ));
          nameCoordSysGUID = __Global.VarToString(oGisDb.sqlQueryGetField(
                               prepareCommand("$GEOUID$COORDSYSGUID"), 0
                             ));
        }
      }
      finally
      {
        oGisDb.sqlQueryClose(0);
      }

      // The discovered names are written into the dialect list as GEOM and GEOMWINDOW and the
      // command table is rebuilt after them; when a name equals its key, updateDialectList removes
      // the entry.
      updateDialectList("GEOM", nameGeometryColumn);
      updateDialectList("GEOMWINDOW", nameGeometryBlob);

      prepareCommandList();

      // lastUid is seeded from the largest stored key; an empty result sets 0, and a read error
      // leaves the value it had.
      oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(27),
                                          new object[]{nameGeometryTable}), 0);
      try
      {
        if (oGisDb.sqlQueryEof(0))
          lastUid = 0;
        else
          try
          {
            lastUid = __Global.VarToInt32(oGisDb.sqlQueryGetField(getCmd(93), 0));
          }
          catch (Exception e)
          {
            // just do nothing
            e = null;
          }
      }
      finally
      {
        oGisDb.sqlQueryClose(0);
      }

      // Only non-Jet layers read their extent from the database; an all-zero extent is not
      // applied, and a read error sets the no-world extent.
      if(!oGisDb.IsMsJet)
      {
        oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(31),
                                          new object[]{nameGeometryTable}), 0);
        try
        {
          ext.XMin = __Global.VarToDouble(oGisDb.sqlQueryGetField(getCmd(85), 0));
          ext.XMax = __Global.VarToDouble(oGisDb.sqlQueryGetField(getCmd(86), 0));
          ext.YMin = __Global.VarToDouble(oGisDb.sqlQueryGetField(getCmd(87), 0));
          ext.YMax = __Global.VarToDouble(oGisDb.sqlQueryGetField(getCmd(88), 0));
          if (!__Global.GisIsSameExtent(ext,__Global.GisExtent(0,0,0,0)))
            Extent = ext;
        }
        catch(Exception e)
        {
          e = null ;
          Extent = __Global.GisNoWorld();
        }
        oGisDb.sqlQueryClose(0);
      }

      // The field list is loaded last, after the geometry table and column names are settled.
      macroQueryStructure();
      // fixGEOUID is reset to -1 on every setUp.
      fixGEOUID = -1 ;

      if (oGisDb.IsMsSql)
        FFileInfo = "mssql lt lib";
      else if (oGisDb.IsMsJet)
        FFileInfo = "mssqljet lt libole lib";
      #endregion setUp
    }

    /// <inheritdoc/>
    protected internal override int cursorOpen()
    {
      int result;

      result = -1;
      // The base class assigns the cursor number; cursorSql grows to that number plus one when
      // needed, so cursor 3 on a two-entry array grows it to four.
      result = base.cursorOpen();
      if (result >= (cursorSql != null ? cursorSql.Length : 0))
        LorlaRel.RTL.__Global.SetLength(ref cursorSql, result + 1);

      cursorSql[result].curInUse = true;
      // Each cursor gets its own scratch point, multipoint, arc and polygon, released again in
      // cursorClose.
      cursorSql[result].currPoint = new DRAROVEL_ShapePoint((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, -1, (DRAROVEL_LayerVector)null);
      cursorSql[result].currMultipoint = new DRAROVEL_ShapeMultiPoint((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, -1, (DRAROVEL_LayerVector)null);
      cursorSql[result].currArc = new DRAROVEL_ShapeArc((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, -1, (DRAROVEL_LayerVector)null);

      cursorSql[result].currPolygon = new DRAROVEL_ShapePolygon((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, -1, (DRAROVEL_LayerVector)null);
      cursorSql[result].disableJoinPrimary = false;

      // Only cursors above 0 are registered with oGisDb; cursor 0 is the one the macro methods use
      // directly.
      if(result > 0) oGisDb.cursorOpen(result);

      return result;
    }

    /// <inheritdoc/>
    protected internal override void cursorClose(int _cursor)
    {
      // The slot is marked free and its scratch shapes are released through FreeObject, each field
      // storing back whatever it returns.
      cursorSql[_cursor].curInUse = false;
      object tmp;
      tmp = cursorSql[_cursor].currPoint;
      __Global.FreeObject(ref tmp);
      cursorSql[_cursor].currPoint = (DRAROVEL_ShapePoint)tmp;
      tmp = cursorSql[_cursor].currMultipoint;
      __Global.FreeObject(ref tmp);
      cursorSql[_cursor].currMultipoint = (DRAROVEL_ShapeMultiPoint)tmp;
      tmp = cursorSql[_cursor].currArc;
      __Global.FreeObject(ref tmp);
      cursorSql[_cursor].currArc = (DRAROVEL_ShapeArc)tmp;
      tmp = cursorSql[_cursor].currPolygon;
      __Global.FreeObject(ref tmp);
      cursorSql[_cursor].currPolygon = (DRAROVEL_ShapePolygon)tmp;

      // Trailing free slots are trimmed from the end down to the last slot still in use. With
      // cursors 0, 1 and 2 open, closing 1 keeps the length at 3; closing 2 afterwards trims it to
      // 1.
      for (int i = ((cursorSql != null) ? cursorSql.Length : 0) - 1; i >= 0; i--)
      {
        if (!cursorSql[i].curInUse) LorlaRel.RTL.__Global.SetLength(ref cursorSql, i);
        else break;
      }

      // oGisDb is told about the close only for cursors above 0, matching cursorOpen, and only
      // while oGisDb still exists.
      if (_cursor > 0 && oGisDb != null)
        oGisDb.cursorClose(_cursor);

      base.cursorClose(_cursor);
    }

    /// <inheritdoc/>
    protected internal override void cursorFirst(
      int _cursor,
      bool _viewerCS,
      DRAROVEL_Extent _extent,
      String _query,
      DRAROVEL_Shape _shape,
      String _de9i,
      bool _skipDeleted)
    {
      // Code pages are copied to this layer and to oGisDb before any query is opened on the
      // cursor.
      iCodePage = CodePage;
      iOutCodePage = OutCodePage;
      iJoinCodePage = JoinCodePage;
      oGisDb.iCodePage = iCodePage;
      oGisDb.iOutCodePage = iOutCodePage;

      // Clearing currShape first means a failure below leaves no stale shape on the cursor.
      cursorSql[_cursor].currShape = null;

      try
      {
        // The base call records extent, query and flags in cursorState, which the rest of this
        // method and cursorNext read.
        base.cursorFirstInternal(_cursor, _viewerCS, _extent,
              _query, _shape, _de9i, _skipDeleted);

        // Candidates are prepared before the query so cursorNext can take shapes from them when no
        // database shape is read.
        prepareCandidates(_cursor);

        // The user query is expanded with the dialect macros, and the $GEOUIDGEOM token is
        // replaced by the wrapped key column from getCmdGEOUID(1).
        string xquery = __Global.ExpandSQLMacros(cursorState[_cursor].curQuery, FSQLDialectList);
        xquery = __Global.ReplaceSQLToken(
                   xquery,
                   "$GEOUIDGEOM",
                   getCmdGEOUID(1)
                 );

        // fullSearch is set from TestSQLTokens on the expanded query with "=<>"; when it is true
        // the query text is not sent to the database, entry 37 or 35 is used, and cursorNext tests
        // each shape with isInScope instead.
        cursorSql[_cursor].fullSearch = __Global.TestSQLTokens(
                             xquery,
                             "=<>"
                           );

        // A null JoinPrimary is turned into an empty string before the comparisons below.
        if (JoinPrimary == null)
          JoinPrimary = "";

        string tester ;
        // The selected column is the wrapped key column unless a JoinPrimary is set that names
        // neither $_GEOUID nor either form of the key column and the cursor has not disabled it;
        // GetShape disables it to force a key lookup.
        if ( (cursorSql[_cursor].disableJoinPrimary ||
              __Global.IsStringEmpty(JoinPrimary)) ||
          LorlaRel.RTL.__Global.CompareText(JoinPrimary, "$_GEOUID") == 0 ||
          LorlaRel.RTL.__Global.CompareText(JoinPrimary, getCmdGEOUID(0)) == 0 ||
          LorlaRel.RTL.__Global.CompareText(JoinPrimary, getCmdGEOUID(1)) == 0
        )
          tester = getCmdGEOUID(1);
        else
          tester = JoinPrimary;

        // Whole-world cursors and every Jet cursor use the extent-free queries 37 or 38; the
        // others use 35 or 36 with a bounding box.
        if (__Global.GisIsWholeWorld(cursorState[_cursor].curRawExtent) || oGisDb.IsMsJet)
        {
          if (__Global.IsStringEmpty(xquery) || cursorSql[_cursor].fullSearch)
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(37), new Object[] { nameGeometryTable, tester }), _cursor);
          else
            oGisDb.sqlQueryOpen(LorlaRel.RTL.__Global.Format(getCmd(38), new Object[] { nameGeometryTable, tester, xquery }), _cursor);
        }
        else
        {
          // The cursor extent is clipped to plus or minus 1e37 before formatting, so an extent
          // from 0,0 to 10,10 is unchanged while an unbounded one is written as finite numbers.
          DRAROVEL_Extent localExt = __Global.GisCommonExtent(
                               cursorState[_cursor].curExtent,
                               __Global.GisExtent(-1e+37, -1e+37, 1e+37, 1e+37)
                             );

          // The four bounds are formatted with DotFloatToStr in the order XMin, XMax, YMin, YMax.
          if (__Global.IsStringEmpty(xquery) || cursorSql[_cursor].fullSearch)
            oGisDb.sqlQueryOpen(
                  LorlaRel.RTL.__Global.Format(getCmd(35), new object[]
                      {
                           nameGeometryTable,
                           __Global.DotFloatToStr(localExt.XMin),
                           __Global.DotFloatToStr(localExt.XMax),
                           __Global.DotFloatToStr(localExt.YMin),
                           __Global.DotFloatToStr(localExt.YMax),
                           tester
                      }), _cursor);
          else
            oGisDb.sqlQueryOpen(
                  LorlaRel.RTL.__Global.Format(getCmd(36), new object[]
                        {
                           nameGeometryTable,
                           xquery,
                           __Global.DotFloatToStr(localExt.XMin),
                           __Global.DotFloatToStr(localExt.XMax),
                           __Global.DotFloatToStr(localExt.YMin),
                           __Global.DotFloatToStr(localExt.YMax),
                           tester
                        }),
                  _cursor);
        }
        // isFirst makes the first cursorNext call read the current row without calling MoveNext.
        cursorSql[_cursor].isEof = false;
        cursorSql[_cursor].isFirst = true;
        cursorNext(_cursor);
      }
      catch (Exception e)
      {
        // no shape in this extent, set Eof and return null
        e = null;
        // Any failure while preparing or opening leaves the cursor at end of data instead of
        // throwing.
        cursorSql[_cursor].isEof = true;
      }
    }

    /// <inheritdoc/>
    protected internal override void cursorNext(
      int _cursor
    )
    {
      try
      {
        // fetching may be time consuming process for larger queries
        int shake = 0 ;

        // The loop runs until a shape is accepted or the cursor reaches end of data.
        while (!(cursorEof(_cursor)))
        {
          shake ++ ;
          // Every 1000 passes HourglassShake is checked; when it returns true the loop stops with
          // no current shape and isEof unchanged.
          if ((shake % 1000) == 0 && HourglassShake())
          {
            cursorSql[_cursor].currShape = null ;
            break ;
          }
          {
            cursorSql[_cursor].currShape = null;
            // Except on the first pass after cursorFirst, the query is advanced before the row is
            // read.
            if (!oGisDb.sqlQueryEof(_cursor) && !cursorSql[_cursor].isFirst)
              oGisDb.sqlQueryMoveNext(_cursor);
            cursorSql[_cursor].isFirst = false;

            if (!oGisDb.sqlQueryEof(_cursor))
              readShape(_cursor);

            // check if candidates are available
            if (cursorSql[_cursor].currShape == null)
            {
              // When no row shape is available a candidate is taken instead; with neither and the
              // query exhausted the cursor reaches its end, while a null read with rows remaining
              // just goes on to the next row.
              cursorSql[_cursor].currShape = nextCandidate(_cursor);
              if (cursorSql[_cursor].currShape == null)
              {
                if (oGisDb.sqlQueryEof(_cursor))
                {
                  // no more candidates
                  cursorSql[_cursor].isEof = true;
                  break;
                }
                else continue;
              }
            }

            // remove fetched shape from candidate list
            removeCandidate(_cursor, cursorSql[_cursor].currShape);
            // Deleted shapes are skipped when the cursor was opened with skip-deleted set.
            if (cursorState[_cursor].curSkipDeleted &&
                cursorSql[_cursor].currShape.IsDeleted ) continue;

            // isInScope is applied only to editable shapes, full-search cursors, cursors with a
            // relation shape, or shapes with a SmartSize while the viewer paints; other rows are
            // accepted on the SQL filter alone.
            if ((cursorSql[_cursor].currShape.IsEditable ||
                 cursorSql[_cursor].fullSearch ||
                 cursorState[_cursor].curRelShape != null ||
                 (Viewer != null && Viewer.InPaint && cursorSql[_cursor].currShape.SmartSize != 0)
                ) &&
                !isInScope(cursorSql[_cursor].currShape, _cursor)
            )
              continue;

            // Jet cursors with no query always get the scope test, since cursorFirst gives Jet
            // queries no extent condition.
            if (oGisDb.IsMsJet &&
                __Global.IsStringEmpty(cursorState[_cursor].curQuery) &&
                !isInScope(cursorSql[_cursor].currShape, _cursor)
            )
              continue;

            // accept record
            break;
          }
        }
      }
      catch (Exception e)
      {
        // Any error while fetching ends the iteration by setting isEof rather than throwing.
        e = null;
        cursorSql[_cursor].isEof = true;
      }
    }

    /// <inheritdoc/>
    protected internal override bool cursorEof(
      int _cursor
    )
    {
      return cursorSql[_cursor].isEof;
    }

    /// <inheritdoc/>
    protected internal override DRAROVEL_Shape cursorShape(
      int _cursor
    )
    {
      // A cursor without its own current shape falls back to the base class shape.
      var result = cursorSql[_cursor].currShape != null ?
             cursorSql[_cursor].currShape :
             base.cursorShape(_cursor);
     return result;
    }

    /// <inheritdoc/>
    protected override void doDestroy()
    {
      #region doDestroy
      base.doDestroy();
      #endregion doDestroy
    }
  #endregion protected methods

  #region Public

    /// <summary>
    /// Create SQL SqlServer layer.
    /// </summary>
    public DRAROVEL_LayerSqlGmAbstract() : base()
    {
      // Every layer of this family adds the exportable and importable subtypes to those set by the
      // base constructor.
      FSubType = __Global.ConvertSubTypeSet(
                   __Global.ConvertSubTypeSet(FSubType) +
                   new Set<DRAROVEL_LayerSubType>(DRAROVEL_LayerSubType.Exportable,
                                              DRAROVEL_LayerSubType.Importable)
                 );
    }

    /// <inheritdoc/>
    public override
    void Build(
      String _path,
      DRAROVEL_Extent _extent,
      DRAROVEL_ShapeType _type,
      DRAROVEL_DimensionType _dim
    )
    {
      #region Build
      // base.Build runs first; read-only layers stop after it.
      base.Build(_path, _extent, _type, _dim);
      if (IsReadOnly) return;

      if (!__Global.IsStringEmpty(_path))
      {
        // With a path, a fresh instance of the same runtime type does the work, so this layer's
        // own connection is not used; the type needs a public parameterless constructor, and the
        // helper receives this layer's coordinate system, password handler and SQL execute hook.
        DRAROVEL_LayerSqlGmAbstract lr = System.Activator.CreateInstance(this.GetType()) as DRAROVEL_LayerSqlGmAbstract;
        try
        {
          lr.Path = _path;
          lr.CS = CS;
          lr.FOnPassword = FOnPassword;
          lr.oGisDb.OnSQLExecute = oGisDb.OnSQLExecute;
          lr.macroConnect();
          try
          {
            try
            {
              // Master creation failures are ignored, an existing table is then dropped with
              // errors ignored, and only macroTableCreate can fail the build; the helper is
              // disconnected and freed in finally blocks.
              lr.macroMasterCreate();
            }
            catch (Exception e)
            {
              e = null;
              // need this to adding master table
            }
            try
            {
              lr.macroTableDrop();
            }
            catch (Exception e)
            {
              // nothing, may be layer is not exists
              e = null;
            }
            lr.macroTableCreate(_extent, _type);
          }
          finally
          {
            lr.macroDisconnect();
          }
        }
        finally
        {
          Object tmp = lr;
          __Global.FreeObject(ref tmp);
          lr = (DRAROVEL_LayerSqlGmAbstract)tmp;
        }
      }
      else
      {
        // Without a path the layer builds through its own connection and skips the drop step.
        macroConnect();
        try
        {
          try
          {
            macroMasterCreate();
          }
          catch (Exception e)
          {
            // nothing, may be layer is not exists
            e = null;
          }
          macroTableCreate(_extent, _type);
        }
        finally
        {
          macroDisconnect();
        }
      }
      #endregion Build
    }

    /// <inheritdoc/>
    /// <remarks>
    /// <para>
    ///   Use System parameters to make import. <br />
    ///   Layer will be removed (dropped) before import.
    /// </para>
    /// </remarks>
    public override
    void ImportLayer(
      DRAROVEL_LayerVector _layer,
      DRAROVEL_Extent _extent ,
      DRAROVEL_ShapeType _type,
      string _scope,
      bool _truncated
    )
    {
      // Nothing happens for read-only layers or a null source.
      if (IsReadOnly) return;
      if (_layer == null) return;

      int sizetext;
      DRAROVEL_Shape shp, retshp;
      DRAROVEL_ShapeType ishapetype;
      bool isFirst;
      UInt32 shake = 0;

      int uid;
      bool skip = false ;
      // FSQLParameters is reloaded from Path, so the connection settings are those held in the
      // path text.
      FSQLParameters.Text = Path;
      Extent = _layer.Extent;
      ishapetype = _type;
      isFirst = true;

      // The source's last UID serves only as the total for progress reporting.
      uid = _layer.GetLastUid();

      if (_layer.Viewer != null)
        _layer.Viewer.BusyPrepare(_layer,
              LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE),
                           new Object[] { Name }));
      
      if (AssignedEventBusy())
        FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, skip));
      try
      {
        // Any existing table is dropped through a short connect, drop, disconnect cycle, with
        // errors ignored, before Build recreates it.
        try
        {
          macroConnect();
          macroTableDrop();
          macroDisconnect();
        }
        catch (Exception e)
        {
          // nothing, may be table was not created
          e = null;
        }

        // Build receives a zero extent; the real extent is accumulated from the imported shapes.
        Build(
          Path,
          __Global.GisExtent(0, 0, 0, 0),
          _type,
          _layer.DefaultDimension
        );
        macroConnect();

        // The field list is replaced by the source structure, export names are prepared, and
        // macroTableAlter creates the columns before any row is written.
        Fields.Clear();
        ImportStructure(_layer);

        try
        {
          sizetext = LorlaRel.RTL.__Global.StrToInt(getCmd(83));
        }
        catch (Exception ex)
        {
          // nothing, set default value
          ex = null;
          sizetext = 16;
        }

        PrepareExportFieldNames(sizetext);

        macroTableAlter(this);
        ExportStructureToFLD();

        // Update and batch modes wrap the whole shape loop and are ended in the inner finally.
        macroUpdateStart();
        macroBeginBatchMode();
        try
        {
          DRAROVEL_LayerVectorEnumerator shpEnum = _layer.Loop(_extent, _scope).GetEnumerator();
          try
          {
            while (shpEnum.MoveNext())
            {
              shp = shpEnum.GetCurrent();
              // PrepareExportShape may return the source shape itself or a new object; only a new
              // object is freed afterwards.
              retshp  = shp.PrepareExportShape(CS, _extent, _truncated, true);
              try
              {
                // A shape is written when present, not deleted and of the requested type; with
                // _type Unknown every type passes, although ishapetype is still taken from the
                // first written shape for the master update.
                if (retshp != null &&
                      !retshp.IsDeleted &&
                        ((retshp.ShapeType == ishapetype) ||
                          (_type == DRAROVEL_ShapeType.gisShapeTypeUnknown)
                        )
                )
                {
                  // The first written shape sets the extent, and later ones enlarge it with
                  // GisMaxExtent.
                  if (isFirst)
                  {
                    Extent = retshp.Extent;
                    ishapetype = retshp.ShapeType;
                    isFirst = false;
                  }
                  else
                    Extent = __Global.GisMaxExtent(Extent, retshp.Extent);

                  macroShapeUpdate(retshp, true);
                }
              }
              finally
              {
                if (!object.ReferenceEquals(shp, retshp))
                {
                  object tmpShape = retshp;
                  __Global.FreeObject(ref tmpShape);
                  retshp = (DRAROVEL_Shape)tmpShape;
                }
              }

              // Progress is reported when shake % 100 is 1, on the 2nd, 102nd, 202nd shape and so
              // on, because shake is incremented after the check; shapes filtered out still count.
              // Either the viewer or the busy event can stop the loop.
              if ((shake % 100) == 1)
              {
                if (_layer.Viewer != null)
                {
                  _layer.Viewer.BusyShake(_layer, shp.Uid, uid, ref skip);
                  if (skip) break;
                }

                if (AssignedEventBusy())
                {
                  DRAROVEL_BusyEventArgs eventArgs = new DRAROVEL_BusyEventArgs(
                                        shp.Uid,
                                        uid,
                                        skip
                                       );
                  try
                  {
                    FireEventBusy(_layer, eventArgs);
                  }
                  finally
                  {
                    // The Abort flag is read back in finally, before the event arguments are
                    // freed.
                    skip = eventArgs.Abort ;
                    Object tmpBusy = eventArgs;
                    __Global.FreeObject(ref tmpBusy);
                    eventArgs = (DRAROVEL_BusyEventArgs)tmpBusy;
                  }

                  if (skip) break;
                }
              }
              shake ++ ;
            }
          }
          finally
          {
            object tmpEnum = shpEnum;
            __Global.FreeObject(ref tmpEnum);
            shpEnum = (DRAROVEL_LayerVectorEnumerator)tmpEnum;
          }
        }
        finally
        {
          // The master update, end of update, end of batch mode and clearing of the modified flag
          // run even if the loop fails; MSSQL then runs entry 52 with errors ignored.
          macroMasterUpdate(Extent, ishapetype, "", DefaultDimension);
          macroUpdateEnd();
          macroEndBatchMode();
          FIsModified = false;
          if (oGisDb.IsMsSql)
          {
            try
            {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(52),
                                             new object[] { Table }
                                            ));
            }
            catch (Exception e)
            {
              e = null;
            }
          }
        }
      }
      finally
      {
        // Finally the layer is disconnected, its items and fields cleared and reopened on the
        // imported table; errors here are discarded, so a failed reopen is not reported.
        try
        {
          macroDisconnect();
          Items.Clear();
          Fields.Clear();
          FIsModified = false;
          FIsOpened = false;
          Open();
        }
        catch(Exception e)
        {
          e = null;
        }
        if (_layer.Viewer != null)
          _layer.Viewer.BusyRelease(_layer);

        if (AssignedEventBusy())
          FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, skip));
      }
    }

    /// <inheritdoc/>
    /// <remarks>
    /// <para>
    ///   Used for appending a shape. Skipped existing fields will have
    ///   values assigned as NULL.
    /// </para>
    /// </remarks>
    public override
    void  MergeLayer (
      DRAROVEL_LayerVector _layer ,
      DRAROVEL_Extent _extent     ,
      DRAROVEL_ShapeType _type        ,
      string _scope       ,
      bool _truncated     ,
      bool _restrict
    )
    {
      // Unlike ImportLayer, the existing table and its rows are kept and shapes are appended.
      if (IsReadOnly) return;
      if (_layer == null) return;

      int sizetext;
      DRAROVEL_Shape shp ;
      DRAROVEL_Shape retshp;
      DRAROVEL_ShapeType ishapetype;
      bool isFirst;
      UInt32 shake;
      bool skip = false ;

      int uid;
      FSQLParameters.Text = Path;
      macroConnect();
      uid = _layer.GetLastUid();

      // dummy assignment - don't remove
      Extent = this.Extent ;

      // if the entire world, no extent has been set so we need to use the
      // first shape's extent instead of _extent.
      if (__Global.GisIsWholeWorld(this.Extent))
        isFirst = true;
      else
        isFirst = false;

      shake = 0;
      ishapetype = _type;
      if (_layer.Viewer != null)
        _layer.Viewer.BusyPrepare(_layer,
              LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE),
                           new Object[] { Name }));
      
      if (AssignedEventBusy())
        FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, skip));
      try
      {
        try
        {
          sizetext = LorlaRel.RTL.__Global.StrToInt(getCmd(83));
        }
        catch (Exception ex)
        {
          // nothing, set default value
          ex = null;
          sizetext = 16;
        }

        // Both layers get export names prepared with the same size limit before their structures
        // are merged.
        PrepareExportFieldNames(sizetext);
        _layer.PrepareExportFieldNames(sizetext, (_layer != this));

        // MergeStructure reconciles the source fields into this layer, with _restrict passed
        // through.
        MergeStructure(_layer, _restrict, true);

        macroUpdateStart();
        try
        {
          DRAROVEL_LayerVectorEnumerator shpEnum = _layer.Loop(_extent, _scope).GetEnumerator();
          try
          {
            while (shpEnum.MoveNext())
            {
              shp = shpEnum.GetCurrent();
              retshp = shp.PrepareExportShape(CS, _extent, _truncated, true);
              try
              {
                // Here the type filter compares against ishapetype, which stays equal to _type in
                // this method, so with a concrete type only shapes of that type are merged and
                // with Unknown every type is.
                if (retshp != null &&
                    !retshp.IsDeleted &&
                      ((retshp.ShapeType == ishapetype) ||
                        (ishapetype == DRAROVEL_ShapeType.gisShapeTypeUnknown)
                      )
                    )
                {
                  // When the stored extent was the whole world, the first merged shape replaces
                  // it; otherwise every shape enlarges the existing extent.
                  if (isFirst)
                  {
                    Extent = retshp.Extent;
                    isFirst = false;
                  }
                  else
                    Extent = __Global.GisMaxExtent(Extent, retshp.Extent);
                  macroShapeUpdate(retshp, true) ;
                }
              }
              finally
              {
                if (!Object.ReferenceEquals(shp, retshp))
                {
                  Object tmpShape = retshp;
                  __Global.FreeObject(ref tmpShape);
                  retshp = (DRAROVEL_Shape)tmpShape;
                }
              }

              // Progress follows the same shake % 100 == 1 rule as ImportLayer.
              if ((shake % 100) == 1)
              {
                if (_layer.Viewer != null)
                {
                  _layer.Viewer.BusyShake(_layer, shp.Uid, uid, ref skip);
                  if (skip) break;
                }

                if (AssignedEventBusy())
                {
                  DRAROVEL_BusyEventArgs eventArgs = new DRAROVEL_BusyEventArgs(
                                          shp.Uid,
                                          uid,
                                          skip
                                         );
                  try
                  {
                    FireEventBusy(_layer, eventArgs);
                  }
                  finally
                  {
                    skip = eventArgs.Abort;
                    Object tmpBusy = eventArgs;
                    __Global.FreeObject(ref tmpBusy);
                    eventArgs = (DRAROVEL_BusyEventArgs)tmpBusy;
                  }

                  if (skip) break;
                }
              }
              shake ++ ;
            }
          }
          finally
          {
            object tmpEnum = shpEnum;
            __Global.FreeObject(ref tmpEnum);
            shpEnum = (DRAROVEL_LayerVectorEnumerator)tmpEnum;
          }
        }
        finally
        {
          // The master update receives Table as the name, where ImportLayer passes an empty name.
          macroMasterUpdate(Extent, ishapetype, Table, DefaultDimension);
          macroUpdateEnd();

          if (oGisDb.IsMsSql)
          {
            try
            {
              oGisDb.sqlExec(LorlaRel.RTL.__Global.Format(getCmd(52),
                                             new Object[] { Table }
                                            ));
            }
            catch (Exception e)
            {
              // nothing, may be query is already closed
              e = null ;
            }
          }
          FIsModified = false;
        }
      }
      finally
      {
        if (_layer.Viewer != null)
          _layer.Viewer.BusyRelease(_layer);

        if (AssignedEventBusy())
          FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, skip));
      }
    }

    /// <summary>
    /// Load DBMS table structure.
    /// </summary>
    public void ReStructure()
    {
      // Reloads the field list through macroQueryStructure, which needs a connected oGisDb; this
      // method opens no connection itself.
      macroQueryStructure();
    }

    /// <inheritdoc/>
    public override
    DRAROVEL_Strings GetAvailableLayers()
    {
      DRAROVEL_Strings result;
      string alayer;
      int atype;
      DRAROVEL_ShapeType shapetype;

      DRAROVEL_Strings retstrlist ;
      retstrlist = new DRAROVEL_StringList();

      try
      {
        // The layer connects here and disconnects in the inner finally.
        macroConnect();
        try
        {
          try
          {
            // If entry 23 fails, isNewVersion is flipped and the dialect list and command table
            // are rebuilt from the MSSQL dialect before one retry, the same recovery setUp uses.
            oGisDb.sqlQueryOpen(getCmd(23), 0);
          }
          catch (Exception e)
          {
            e = null;
            isNewVersion = !isNewVersion;

            FSQLDialectList.Text = __Global.GetSQLDialect(
                          __Global.GIS_SQL_DIALECT_MSSQL
                         );

            if (isNewVersion)
            {
              FSQLDialectList.Text += __Global.GIS_INI_CRLF +
                  "SPATIALSUPPORT=MAKETRIGGER" + __Global.GIS_INI_CRLF +
                  "CONCATENATE=+";
            }
            else
            {
              FSQLDialectList.Text += __Global.GIS_INI_CRLF +
                  "SPATIALSUPPORT=-" + __Global.GIS_INI_CRLF +
                  "CONCATENATE=&";
            }

            prepareCommandList();

            oGisDb.sqlQueryOpen(getCmd(23), 0);
          }

          while (!oGisDb.sqlQueryEof(0))
          {

            // Column 0 is the layer name and column 1 its stored type code.
            alayer = __Global.VarToString(oGisDb.sqlQueryGetFieldById(0, 0));
            atype = __Global.VarToInt32(oGisDb.sqlQueryGetFieldById(1, 0));

            // The stored code is first mapped to a shape type, unknown codes counting as points,
            // and the shape type is then mapped to the list code: point 1, multipoint 2, arc 3,
            // polygon 4. Code 10 gives 1, code 3 gives 2, and an unknown code 7 also gives 1.
            switch (atype)
            {
              case 5:
              case 10:
                shapetype = DRAROVEL_ShapeType.gisShapeTypePoint;
                break;
              case 3:
                shapetype = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
                break; // obsolete
              case 1:
                shapetype = DRAROVEL_ShapeType.gisShapeTypeArc;
                break;
              case 2:
                shapetype = DRAROVEL_ShapeType.gisShapeTypePolygon;
                break;
              default:
                shapetype = DRAROVEL_ShapeType.gisShapeTypePoint;
                break;
            }

            switch(shapetype)
            {
              case DRAROVEL_ShapeType.gisShapeTypePoint        :
                atype = 1;
                break;
              case DRAROVEL_ShapeType.gisShapeTypeMultiPoint   :
                atype = 2;
                break;
              case DRAROVEL_ShapeType.gisShapeTypeArc          :
                atype = 3;
                break;
              case DRAROVEL_ShapeType.gisShapeTypePolygon      :
                atype = 4;
                break;
              case DRAROVEL_ShapeType.gisShapeTypeComplex      :
                atype = 5;
                break;
              default:
                atype = 0;
                break;
            }

            // The list code is stored as the item's object next to the layer name.
            retstrlist.AddObject(alayer, atype);
            oGisDb.sqlQueryMoveNext(0);

          }
        }
        catch (Exception e)
        {
          // Errors while reading rows end the list early but keep what was collected; a failed
          // connect leaves the list empty.
          e = null;
        }
        finally
        {
          oGisDb.sqlQueryClose(0);
          macroDisconnect();
        }
      }
      catch (Exception e)
      {
        // nothing, returns empty list
        e = null;
      }

      result = retstrlist;
      return result;
    }

    /// <inheritdoc/>
    public override
    DRAROVEL_Shape GetShape(
      Int32 _uid,
      Int32 _cursor
    )
    {
      DRAROVEL_Shape result ;

      // Lookup order: base class, current cursor shape, the rest of the current iteration, and
      // finally a fresh key query.
      result = base.GetShape(_uid, _cursor);
      if (result != null)
        return result;

      if (cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid)
      {
        result = cursorShape(_cursor);
        return result;
      }

      // Scanning forward consumes the cursor's iteration; after a miss the cursor is reopened
      // below.
      while (!(cursorEof(_cursor)))
      {
        cursorNext(_cursor);
        if (cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid)
        {
          result = cursorShape(_cursor);
          return result;
        }
      }

      // Last chance - temporary open cursor for a single magic UID
      cursorSql[_cursor].disableJoinPrimary = true ;
      try
      {
        // disableJoinPrimary makes cursorFirst filter on the key column and is reset in finally;
        // the whole-world extent keeps the query free of bounds, and entry 81 gets the uid and the
        // uid plus 500.
        cursorFirst(
              _cursor ,
              false   ,
              __Global.GisWholeWorld()  ,
              LorlaRel.RTL.__Global.Format(getCmd(81), new Object[] { getCmdGEOUID(0), _uid,
                         getCmdGEOUID(0), (_uid + 500) })     ,
              null    ,
              ""      ,
              true
             );
      }
      finally
      {
        cursorSql[_cursor].disableJoinPrimary = false ;
      }

      if (cursorShape(_cursor) != null && cursorShape(_cursor).Uid == _uid)
      {
        result = cursorShape(_cursor);
        return result;
      }

      // null is returned when none of the steps finds the shape.
      return result ;
    }

    /// <inheritdoc/>
    public override
    int GetLastUid()
    {
      int result;

      int uid;
      // The larger of the stored maximum key and the base class value is returned; when both are 0
      // the result is 0.
      uid = this.macroUidLast();

      result = base.GetLastUid();
      if (uid > result) result = uid;
      return result;
    }

    /// <inheritdoc/>
    public override int GetNewUid()
    {
      int result ;
      // Each call goes through macroUidReserve, which writes a row for the new UID and returns -1
      // on a read-only layer.
      result = macroUidReserve();
      return result;
    }

    /// <inheritdoc/>
    public override
    void SaveData()
    {
      // Read-only layers save nothing.
      if (IsReadOnly) return;

      iCodePage = CodePage;
      iOutCodePage = OutCodePage;
      iJoinCodePage = JoinCodePage;
      // base.SaveData runs before any SQL work.
      base.SaveData();

      int ii;
      DRAROVEL_Shape shp;
      Boolean first;
      UInt32 shk = 0;
      // sh is the item count used as the progress total.
      int sh  = Items.Count;
      Boolean br = false;

      if (Viewer != null)
        Viewer.BusyPrepare(this,
              LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_SAVE),
                                           new Object[] { Name }));
      try
      {
        macroConnect();

        // Columns are brought in line with the field list before rows are written.
        macroTableAlter(this);
        // exporting structure can destroy low level cursor
        first = true;
        ExportStructureToFLD();

        macroUpdateStart();
        try
        {
          // Only modified items are processed: deleted ones are removed by UID, the rest are
          // written through the edit path of macroShapeUpdate.
          for (ii = 0; ii < Items.Count; ii++)
          {
            // Items are expected to hold DRAROVEL_Shape objects, since the next line reads a
            // property of the cast result without a null check.
            shp = Items[ii] as DRAROVEL_Shape;

            if (!shp.IsModified) continue;

            if (shp.IsDeleted)
            {
              macroShapeDelete(shp.Uid);
              continue;
            }

            if (first)
            {
              // The first written shape replaces an extent that is no-world or whole-world, and
              // every written shape then enlarges it.
              if (__Global.GisIsNoWorld(Extent) ||
                  __Global.GisIsWholeWorld(Extent))
                Extent = shp.Extent;
              first = false;
            }
            Extent = __Global.GisMaxExtent(Extent, shp.Extent);

            macroShapeUpdate(shp, false) ;
            shk ++ ;
            // Progress is reported after the 1st, 101st, 201st written shape, counting only shapes
            // actually written; the viewer may stop the loop.
            if ((shk % 100) == 1)
              if (Viewer != null)
              {
                Viewer.BusyShake(this, ii + 1, sh, ref br);
                if (br) break;
              }
          }
        }
        finally
        {
          // The master update runs only if at least one shape was written.
          if (!first)
            macroMasterUpdate(Extent, DefaultShapeType,
                Table, DefaultDimension);
          // Items are dropped, the update is ended, the structure reloaded and cursor 0's shape
          // cleared, so the next read of cursor 0 comes from the database.
          Items.Clear();
          macroUpdateEnd();
          macroQueryStructure();
          FIsModified = false;
          cursorSql[0].currShape = null;
        }
      }
      finally
      {
        if (Viewer != null)
          Viewer.BusyRelease(this);
      }
    }

    /// <inheritdoc/>
    public override
    void Dormant()
    {
      #region Dormant
      // The base class goes dormant first, then cursor 0's query and tables 0 and 1 are closed; no
      // disconnect is issued here.
      base.Dormant();
      oGisDb.sqlQueryClose(0);
      oGisDb.sqlTableClose(0);
      oGisDb.sqlTableClose(1);
      #endregion Dormant
    }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return DRAROVEL_LayerSqlGmAbstract.MetaClass.fInstance;
    }
    #endregion Public

    #region XMLDoc

    /// <summary>
    ///   Meta Class
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    new public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
    {
      /// <summary>
      /// One shared instance is created with the type and returned by Instance.
      /// </summary>
      internal new readonly static DRAROVEL_LayerSqlGmAbstract.MetaClass fInstance = new DRAROVEL_LayerSqlGmAbstract.MetaClass();

      /// <summary>
      /// Get <c>.NET</c> MetaClass instance.
      /// </summary>
      /// <value>
      /// Class instance.
      /// </value>
      public static new DRAROVEL_LayerSqlGmAbstract.MetaClass Instance
      {
         get { return fInstance; }
      }

      /// <inheritdoc/>
      public override System.Type ActualType
      {get {return typeof(DRAROVEL_LayerSqlGmAbstract);}}

      /// <inheritdoc/>
      public override Object @new()
      {
         // Instances cannot be created through the meta class, because the layer type is abstract.
         throw new Exception("Cannot invoke constructor - Cannot create instance from protected class");
      }
    }

    #endregion XMLDoc

    private string unquoteString( string _str )
    {
      int first, last, strLast ;
      bool quoted ;
      // A leading double quote is dropped, and the trailing one only when the string started with
      // a quote: "a.mdb" becomes a.mdb, a.mdb" stays unchanged, and "a.mdb loses only its first
      // character. The string must not be empty, since its first character is read
      // unconditionally.
      if( _str[ __Global.StringFirst() ] == '"' ) { first = __Global.StringFirst() + 1 ; quoted = true ; }
      else { first = __Global.StringFirst() ; quoted = false ; }
      strLast = __Global.StringLast( _str ) ;
      if( ( quoted ) && ( _str[ strLast ] == '"' ) ) { last = strLast - 1 ; } else { last = strLast ; }
      return LorlaRel.RTL.__Global.Copy( _str, first, last - first + 1 );
    }


    private void recreateIndex( string _field )
    {
      // Drops and then recreates the index for the field on Table; neither call is guarded, so an
      // error goes to the caller.
      oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 47 ), new object[] { Table, _field } ) );
      oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 46 ), new object[] { Table, _field } ) );
    }

    private void defineFieldColumn( string _field, DRAROVEL_FieldType _type )
    {
      // Entry 63 runs first for the column, then entry 62 with dialect- and type-specific
      // arguments: MSSQL passes 1 where Jet passes -1, and the number type word is BIT on MSSQL
      // and INTEGER on Jet. Types outside the five handled ones get only the entry 63 step.
      oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 63 ), new object[] { Table, _field } ) );
      if( oGisDb.IsMsSql )
      {
        switch( _type )
        {
          case DRAROVEL_FieldType.gisFieldTypeString : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "", 10, 1, 0, Table, _field } ) ) ; break ;
          case DRAROVEL_FieldType.gisFieldTypeDate : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "", 8, 1, 0, Table, _field } ) ) ; break ;
          case DRAROVEL_FieldType.gisFieldTypeBoolean : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "", 1, 1, 0, Table, _field } ) ) ; break ;
          case DRAROVEL_FieldType.gisFieldTypeNumber : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "BIT", 4, 1, 0, Table, _field } ) ) ; break ;
          case DRAROVEL_FieldType.gisFieldTypeFloat : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "REAL", 7, 1, 6, Table, _field } ) ) ; break ;
        }
      }
      else if( oGisDb.IsMsJet )
      {
        switch( _type )
        {
          case DRAROVEL_FieldType.gisFieldTypeString : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "", 10, -1, 0, Table, _field } ) ) ; break ;
          case DRAROVEL_FieldType.gisFieldTypeDate : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "", 8, -1, 0, Table, _field } ) ) ; break ;
          case DRAROVEL_FieldType.gisFieldTypeBoolean : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "", 1, -1, 0, Table, _field } ) ) ; break ;
          case DRAROVEL_FieldType.gisFieldTypeNumber : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "INTEGER", 4, -1, 0, Table, _field } ) ) ; break ;
          case DRAROVEL_FieldType.gisFieldTypeFloat : oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 62 ), new object[] { 0, "FLOAT", 7, -1, 6, Table, _field } ) ) ; break ;
        }
      }
    }
  }
}
