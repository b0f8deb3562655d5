/*
 * Implements an abstract vector layer kept in a Microsoft SQL Server table with a spatial geometry
 * or geography column, turning layer operations into SQL built from a numbered command table.
 * setUp connects, splits the table parameter, reads metadata from a master table or the system
 * catalog, picks the coordinate system and reads the column structure. Cursors then open a spatial
 * or attribute query per cursor slot, and cursorNext merges database rows with in-memory candidate
 * shapes. Writes go through macroShapeUpdate, which prepares a parameterised INSERT or UPDATE per
 * shape inside a transaction, retries after a random pause and draws new UIDs from the table
 * maximum. Build, ImportLayer, MergeLayer and SaveData drive table creation, column changes, bulk
 * saving, master-table updates and spatial index creation in that order, while subclasses supply
 * geometry reading, geometry writing and UID access through the abstract sql* methods.
 */
namespace LorlaRel.NDK
{
    using System ;
    using System.IO ;

    using static LorlaRel.NDK.__Global ;
    using static LorlaRel.RTL.__Global ;

    using LorlaRel.RTL ;

    /// <summary>
    ///   DRAROVEL_LayerSqlMsSpatialAbstract class. 
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public abstract class DRAROVEL_LayerSqlMsSpatialAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        /// <summary>
        /// Per-cursor state indexed by cursor number. It records whether the slot is in use,
        /// whether the next cursorNext is the first step of a query (so it must not advance the
        /// row), whether the query is exhausted, whether ordering by JoinPrimary is suppressed for
        /// that cursor and whether every row needs a client-side scope check. It also holds the
        /// current shape and one reusable shape object per geometry kind, which cursorOpen
        /// allocates and cursorClose frees.
        /// </summary>
        public struct T_cursorSqlMsSpatialAbstract
        {
            /// <summary>
            ///   Field that indicates if the cursor is in use.
            /// </summary>
            internal   bool   curInUse  ;

            /// <summary>
            ///   Field that indicates if the cursor is pointed to first record.
            /// </summary>
            internal   bool   isFirst   ;

            /// <summary>
            ///   Field that indicates if the cursor hit end of file.
            /// </summary>
            internal   bool   isEof     ;

            /// <summary>
            ///   Field that indicates if the join primary should be disabled.
            /// </summary>
            internal   bool   disableJoinPrimary     ;

            /// <summary>
            ///   Field the indicates if the full search engine is required
            /// </summary>
            internal bool fullSearch     ;

            /// <summary>
            ///   Field that stores shape object.
            /// </summary>
            internal   DRAROVEL_Shape    currShape  ;

            /// <summary>
            ///   Field that stores point object.
            /// </summary>
            internal   DRAROVEL_ShapePoint          currPoint  ;

            /// <summary>
            ///   Field that stores arc object.
            /// </summary>
            internal   DRAROVEL_ShapeArc            currArc  ;

            /// <summary>
            ///   Field that stores polygon object.
            /// </summary>
            internal   DRAROVEL_ShapePolygon        currPolygon  ;

            /// <summary>
            ///   Field that stores multipoint object.
            /// </summary>
            internal   DRAROVEL_ShapeMultiPoint     currMultipoint  ;

            /// <summary>
            ///   Field that stores complex object.
            /// </summary>
            internal   DRAROVEL_ShapeComplex        currComplex  ;
            

        }

    #region Protected 

        /// <summary>
        ///   Protected, so it cannot be called from outside.
        /// </summary>
        protected internal T_cursorSqlMsSpatialAbstract[] cursorSql   ;

        /// <summary>
        ///   Geometry Column name in SQL database.
        /// </summary>
        protected internal string                        FGeometryColumn ;

        /// <summary>
        ///   Index column name in SQL database.
        /// </summary>
        protected internal string                        FIndexColumn    ;

        /// <summary>
        ///   Type name in SQL database.
        /// </summary>
        protected internal string                        nameGeometryType ;

        /// <summary>
        ///   SQL query for UID column name.
        /// </summary>
        protected internal int                           fixGEOUID       ;

        /// <summary>
        ///   SQL column number with UID column.
        /// </summary>
        protected internal int                           idxGEOUID       ;

        /// <summary>
        ///   Field stores last UID.
        /// </summary>
        protected internal int                           lastUid         ;

        /// <summary>
        ///   Internal geometry type.
        /// </summary>
        protected internal int                           FGeometryType   ;

        /// <summary>
        /// Catalog part of the table parameter: the third ';'-separated token set by
        /// macroParseConfig, left empty when fewer than three tokens are given.
        /// </summary>
        protected internal string strCatalog ;

        /// <summary>
        /// Schema part of the table parameter, the second ';'-separated token. When it is not empty
        /// getTable joins it with strName; otherwise getTable falls back to FCurrTable.
        /// </summary>
        protected internal string strSchema ;

        /// <summary>
        /// Bare table name, the first ';'-separated token of Table. Catalog lookups against
        /// sys.tables and spatial index names are built from it rather than from the full Table
        /// value.
        /// </summary>
        protected internal string strName ;

        /// <summary>
        /// Spatial reference id kept as text and pasted directly into spatial SQL. macroParseConfig
        /// sets it from the Srid parameter with "-1" as default, and the master table or the
        /// geography_columns lookup may overwrite it later.
        /// </summary>
        protected internal string FSrid ;

        /// <summary>
        ///  Set Spatial Index existence flag.
        /// </summary>
        protected internal bool FHasSpatialIndex  ;

        /// <summary>
        ///  Set Spatial Index name override.
        /// </summary>
        protected internal string FSpatialIndexName ;

        /// <summary>
        /// Force spatial index even if the table cannot be queried
        /// </summary>
        protected internal bool FForceSpatialIndex ;

        /// <summary>
        /// DE9 is done on the server side
        /// </summary>
        protected internal bool FIsDe9iOnServerSide  ;

        /// <summary>
        /// Upper-cased value of the fieldCast parameter, set in macroParseConfig.
        /// </summary>
        protected internal string FGeometryFieldCast ;

        /// <summary>
        /// Get geometry
        /// </summary>
        /// <param name="_uid">
        /// UID requested</param>
        /// <param name="_shapetype">
        /// Shapetype</param>
        /// <param name="_cursor">
        /// number of cursor to be used</param>
        protected internal abstract void sqlQueryGetGeometry (
           int _uid , DRAROVEL_ShapeType _shapetype , int _cursor
       );

        /// <summary>
        /// Provides initial SQL query for reading GEOUID.
        /// eg. select GEOUID from table
        /// </summary>
        /// <returns>Query</returns>
        protected internal abstract string  sqlQueryNameGEOUID (int _cursor );

        /// <summary>
        /// Return UID in out data type.
        /// </summary>
        /// <param name="_cursor">cursor number</param>
        /// <returns>uid</returns>
        protected internal abstract object  sqlQueryGetGEOUID(int _cursor) ;


        /// <summary>
        /// Set geometry in the table.
        /// </summary>
        /// <param name="_id">dataset index</param>
        /// <param name="_name">parameter name</param>
        /// <param name="_shp">shape</param>
        protected internal abstract void sqlTableSetGeometry(int _id, string _name, DRAROVEL_Shape _shp);

        /// <summary>
        /// Builds the qualified table name. With strSchema "dbo" and strName "roads" the result is
        /// "dbo.roads"; with no schema the current table name FCurrTable is returned unchanged.
        /// </summary>
        override protected string getTable() {
            string result ;
            if ( !IsStringEmpty(strSchema) )
                result = Format( "{0}.{1}", strSchema, strName ) ;
            else
                result = FCurrTable;
            return result;
        }

        /// <summary>
        /// Read-only access to getTable, so callers get the schema-qualified name whenever a schema
        /// was given in the table parameter.
        /// </summary>
        public string TableGeometry {
            get{
                string result = getTable() ;
                return result ;
            }
        }

        /// <summary>
        /// Picks the table that holds the attributes: ViewFeatures when it is set, otherwise the
        /// layer's own Table, which then holds geometry and attributes together.
        /// </summary>
        protected internal string getTableFeatures(){
            string result ;
            if ( IsStringEmpty( ViewFeatures ) )
                result = Table;
            else
                result = ViewFeatures ;
            return result;
        }

        /// <summary>
        /// Read-only wrapper around getTableFeatures.
        /// </summary>
        public string TableFeatures {
            get{
                string result = getTableFeatures() ;
                return result ;
            }
        }

        /// <inheritdoc/>
        override protected void prepareCommandList(){
            // Sizes the command table for entries 1 to 61. Every template below is later fetched
            // by number through getCmd and filled with Format, so renumbering an entry means
            // changing each caller that uses that number.
            initializeCommandList(61) ;
            FSQLCommands [ 1] = "SELECT [%s] AS 'UID'" ;
            FSQLCommands [ 2] = "SELECT [%s] FROM [%s].[%s] t INNER JOIN [%[1]s].[%s] g ON [%s]=[%[1]s]" ;
            FSQLCommands [ 3] = "SELECT t.name FROM sys.columns c, sys.tables t, sys.types y WHERE t.name=\'%s\' AND c.object_id=t.object_id AND y.system_type_id=c.system_type_id AND y.name<>\'int\' AND y.name<>\'uniqueidentifier\' AND y.name<>\'smallint\' AND y.name<>\'tinyint\' AND y.name<>\'datetime\' AND y.name<>\'decimal\' AND y.name<>\'varchar\' AND y.name<>\'nvarchar\' AND y.name<>\'real\' AND y.name<>\'float\' AND y.name<>\'bit\'" ;
            FSQLCommands [ 4] = "SELECT t.name AS TABLE_NAME, c.name AS COLUMN_NAME, y.name AS DATA_TYPE FROM sys.columns c, sys.tables t, sys.types y WHERE c.object_id=t.object_id AND y.system_type_id=c.system_type_id AND y.name<>\'int\' AND y.name<>\'uniqueidentifier\' AND y.name<>\'smallint\' AND y.name<>\'tinyint\' AND y.name<>\'datetime\' AND y.name<>\'decimal\' AND y.name<>\'varchar\' AND y.name<>\'nvarchar\' AND y.name<>\'real\' AND y.name<>\'float\' AND y.name<>\'bit\' ORDER BY t.name" ;
            FSQLCommands [ 5] = "SELECT t.name AS \'NAME\' FROM sys.tables t, sys.columns c, sys.types y WHERE t.object_id=c.object_id AND c.system_type_id=y.system_type_id AND y.name=\'%s\' GROUP BY t.name" ;
            FSQLCommands [ 6] = "SELECT MAX([%s]) UID FROM [%s]" ;
            // Name of the result column that macroUidLast reads after running the MAX query in
            // entry 6.
            FSQLCommands [ 7] = "UID" ;
            // Entries 8 and 9 look up a spatial index (index type 4) on a table, the first by
            // table name only and the second also by index name; setUp and macroCreateSpatialIndex
            // use entry 8.
            FSQLCommands [ 8] = "SELECT TOP 1 i.name index_name, t.name tble_name, i.type_desc index_type_desc, i.bounding_box_xmin FROM sys.indexes i, sys.tables t WHERE t.object_id=i.object_id AND t.name=\'%s\'  AND i.type=4 " ;
            FSQLCommands [ 9] = "SELECT TOP 1 i.name index_name, t.name tble_name, i.type_desc index_type_desc, i.bounding_box_xmin FROM sys.indexes i, sys.tables t WHERE t.object_id=i.object_id AND t.name=\'%s\' AND i.name=\'%s\' AND i.type=4" ;
            // Entries 10 to 13 are column names of the spatial index query. setUp reads 10 and 12
            // into XMin and XMax and 11 and 13 into YMin and YMax, so the numbering is not in
            // plain x-then-y order.
            FSQLCommands [ 10] = "bounding_box_xmin" ;
            FSQLCommands [ 12] = "bounding_box_xmax" ;
            FSQLCommands [ 11] = "bounding_box_ymin" ;
            FSQLCommands [ 13] = "bounding_box_ymax" ;
            // The 1=2 condition returns no rows, so the query only exposes the column structure
            // that macroQueryStructure reads.
            FSQLCommands [ 14] = "SELECT * FROM [%s] WHERE 1=2" ;
            FSQLCommands [ 15] = "SELECT * FROM [%s] cby LEFT JOIN [%s] cth ON [%s]=[cth][%[1]s] WHERE 1=2" ;
            // Reopens a cursor on the single row with a given UID; used by macroFetchRecord.
            FSQLCommands [ 16] = "SELECT * FROM [%s] WHERE [%s]=%d" ;
            // Entries 17 to 24 are the spatially filtered cursor queries. Odd numbers read Table
            // alone, even numbers join ViewFeatures, and 21 to 24 add an attribute expression;
            // each takes the query extent as a closed five-point polygon ring.
            FSQLCommands [ 17] = "SELECT %s * FROM [%s] WITH ( INDEX ( [%[1]s] ) ) WHERE [%s].Filter( geography::STGeomFromText ( \'%s\', %s) )=1  AND [%[3]s].STIntersects(geography::STPolyFromText(\'POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))\', %[8]s ))=1  ORDER BY [%[3]s].STArea() %s" ;
            FSQLCommands [ 18] = "SELECT %s * FROM [%s] cby left join [%[1]s] cth on [%s].[%s]=[%[2]s].[%s]  WITH ( INDEX ( [%[1]s] ) ) WHERE [%[1]s].[%[3]s].Filter( geography::STGeomFromText ( \'%s\', %s) )=1  AND [%[1]s].[%[3]s].STIntersects(geography::STPolyFromText(\'POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))\', %[9]s ))=1 ORDER BY [%[1]s].[%[3]s].STArea() %s" ;
            FSQLCommands [ 19] = "SELECT %s * FROM [%s] WHERE [%s].STIntersects(%s::STPolyFromText(\'POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))\', %s ))=1 ORDER BY [%[2]s].STArea() %s" ;
            FSQLCommands [ 20] = "SELECT %s * FROM [%s] cby left join [%[1]s] cth on [%s].[%s]=[%[2]s].[%s] WHERE [%[1]s].STIntersects(%s::STPolyFromText(\'POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))\', %s ))=1 ORDER BY [%[1]s].[%[3]s].STArea() %s" ;
            FSQLCommands [ 21] = "SELECT %s * FROM [%s] WITH ( INDEX ( [%[1]s] ) ) WHERE [%s].Filter( geography::STGeomFromText ( \'%s\', %s) )=1  AND [%[1]s].[%[3]s].STIntersects(geography::STPolyFromText(\'POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))\', %[9]s)).STIntersects(%s)=1 ORDER BY [%[1]s].[%[3]s].STArea() %s" ;
            FSQLCommands [ 22] = "SELECT %s * FROM [%s] cby left join [%[1]s] cth on [%s].[%s]=[%[1]s].[%s] WITH ( INDEX ( [%[1]s] ) ) WHERE [%[1]s].[%[3]s].Filter( geography::STGeomFromText ( \'%s\', %s) )=1  AND [%[1]s].[%[3]s].STIntersects(geography::STPolyFromText(\'POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))\', %[9]s)).STIntersects(%s)=1 ORDER BY [%[1]s].[%[3]s].STArea() %s" ;
            FSQLCommands [ 23] = "SELECT %s * FROM [%s] WHERE [%s].Filter( geography::STGeomFromText ( \'%s\', %s) )=1  AND [%s].STIntersects(geography::STPolyFromText(\'POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))\', %s)).STIntersects(%s)=1 ORDER BY [%[1]s].[%[2]s].STArea() %s" ;
            FSQLCommands [ 24] = "SELECT %s * FROM [%s] cby left join [%[1]s] cth on [%s].[%s]=[%[2]s].[%s] WHERE [%[1]s].[%[3]s].Filter( geography::STGeomFromText ( \'%s\', %s) )=1  AND [%[1]s].[%[3]s].STIntersects(geography::STPolyFromText(\'POLYGON((%s %s, %s %s, %s %s, %s %s, %s %s))\', %s)).STIntersects(%s)=1 ORDER BY [%[1]s].[%[3]s].STArea() %s" ;
            // Entries 25 to 32 are the cursor queries without an extent filter, used when the
            // whole world is requested, the layer lacks a spatial index or the view covers a large
            // part of the layer; 29 to 32 add the attribute expression.
            FSQLCommands [ 25] = "SELECT %s [%s].* FROM [%s] WHERE [%s].Filter( geography::STGeomFromText ( \'%s\', %s ) )=1 %s" ;
            FSQLCommands [ 26] = "SELECT %s [%s].* FROM [%s] cby left join [%[1]s] cth on [%s].[%s]=[%[2]s].[%s]  WHERE [%s].Filter( geography::STGeomFromText ( \'%s\', %s ) )=1 %s" ;
            FSQLCommands [ 27] = "SELECT * FROM [%s] %s" ;
            FSQLCommands [ 28] = "SELECT * FROM [%s] cby left join [%[1]s] cth on [%s].[%s]=[%[2]s].[%s] %s" ;
            FSQLCommands [ 29] = "SELECT %s [%s].* FROM [%s] WHERE [%s]=1 AND [%s].Filter( geography::STGeomFromText ( \'%s\', %s ) )=1 %s" ;
            FSQLCommands [ 30] = "SELECT %s [%s].* FROM [%s] cby left join [%[1]s] cth on [%s].[%s]=[%[2]s].[%s] WHERE [%[2]s].[%[3]s]=1 AND [%[1]s].[%[4]s].Filter( geography::STGeomFromText ( \'%s\', %s ) )=1 %s" ;
            FSQLCommands [ 31] = "SELECT * FROM [%s] WHERE [%s]=1 %s" ;
            FSQLCommands [ 32] = "SELECT * FROM [%s] cby left join [%[1]s] cth on [%s].[%s]=[%[1]s].[%s] WHERE [%[1]s].[%[2]s]=1 %s" ;
            // Entries 33 to 35 are the delete, update and insert statements; 34 and 35 receive the
            // column and parameter lists built by macroPrepareUpdateCmd and macroPrepareAppendCmd.
            FSQLCommands [ 33] = "DELETE FROM [%s] WHERE [%s]=%d" ;
            FSQLCommands [ 34] = "UPDATE [%s] SET %s WHERE [%s]=%d AND 1=1" ;
            FSQLCommands [ 35] = "INSERT INTO [%s] (%s) VALUES(%s)" ;
            // Entries 36 to 43 are the column changes used by macroTableAlter: a drop, then one
            // ALTER COLUMN per field type.
            FSQLCommands [ 36] = "ALTER TABLE [%s] DROP COLUMN [%s]" ;
            FSQLCommands [ 37] = "ALTER TABLE [%s] ALTER COLUMN [%s] NVARCHAR (%d) NULL" ;
            FSQLCommands [ 38] = "" ;
            FSQLCommands [ 39] = "ALTER TABLE [%s] ALTER COLUMN [%s] DATETIME NULL" ;
            FSQLCommands [ 40] = "ALTER TABLE [%s] ALTER COLUMN [%s] BIT NULL" ;
            FSQLCommands [ 41] = "ALTER TABLE [%s] ALTER COLUMN [%s] INT NULL" ;
            FSQLCommands [ 42] = "ALTER TABLE [%s] ALTER COLUMN [%s] NUMERIC(20,0) NULL" ;
            FSQLCommands [ 43] = "ALTER TABLE [%s] ALTER COLUMN [%s] FLOAT NULL" ;
            FSQLCommands [ 44] = "[%s]=%d" ;
            // UID window filter used by GetShape, with an inclusive lower bound and an exclusive
            // upper bound.
            FSQLCommands [ 45] = "cth.[%s] >= %d AND cth.[%[1]s] < %d" ;
            // Maximum export field-name width, read through StrToInt by macroTableAlter,
            // macroUidReserve, ImportLayer and MergeLayer; each of them falls back to 16 if the
            // text does not parse.
            FSQLCommands [ 46] = "127" ;
            FSQLCommands [ 47] = "" ;
            FSQLCommands [ 48] = "" ;
            FSQLCommands [ 49] = "FORCESEEK" ;
            FSQLCommands [ 50] = "select NULL as TABLE_QUALIFIER, NULL as TABLE_OWNER, '%s' as TABLE_NAME, column_name AS COLUMN_NAME, 12 AS DATA_TYPE, 'NVARCHAR' AS TYPE_NAME, 256 AS PRECISION, 1 AS LENGTH, 0 AS SCALE, 10 AS RADIX, 1 AS NULLABLE, '' AS REMARKS from information_schema.columns where table_name='%s'" ;
            FSQLCommands [ 51] = "select distinct OBJECT_NAME(obj.id) as TABLE_NAME, OBJECT_NAME(idxc.id) AS COLUMN_NAME from sysindexes as idx inner join sysindexkeys as idxc on idx.id=idxc.id and idx.indid=idxc.indid inner join sysobjects as obj on obj.id=idx.id where (idx.status & 64)=0 and OBJECT_NAME(obj.id)='%s'" ;
            // Field name read from the query in entry 61 by the last fallback of macroUidReserve.
            FSQLCommands [ 55] = "MAX_UID" ;
            // Table alias that getCmdGEOUID puts in front of the index column for ids 1 and 2.
            FSQLCommands [ 56] = "t" ;
            FSQLCommands [ 52] = "select NULL as TABLE_QUALIFIER, NULL as TABLE_OWNER, x.name as TABLE_NAME, y.name AS COLUMN_NAME, 140 AS DATA_TYPE, 'VARBINARY' AS TYPE_NAME, 1000 AS PRECISION, 10 AS LENGTH, -1 AS SCALE, 10 AS RADIX, 1 AS NULLABLE, '' AS REMARKS from sys.tables x, sys.columns y, sys.types z where x.object_id=y.object_id AND y.system_type_id=z.system_type_id AND z.name<>'int' AND z.name<>'uniqueidentifier' AND z.name<>'smallint' AND z.name<>'tinyint' AND z.name<>'datetime' AND z.name<>'decimal' AND z.name<>'varchar' AND z.name<>'nvarchar' AND z.name<>'real' AND z.name<>'float' AND z.name<>'bit' AND x.name='%s'" ;
            FSQLCommands [ 53] = "GEOGRAPHY" ;
            // SRID lookup through geography_columns; macroGetMetadata runs the same query inline
            // with {n} placeholders instead of using this entry.
            FSQLCommands [ 54] = "select c.srid from sys.columns a inner join sys.tables b on a.object_id=b.object_id cross apply ( select [geography_columns].srid from [geography_columns] where ([geography_columns].[f_table_name]=b.name) AND ([geography_columns].[f_geography_column]=a.name) ) as c where (b.name=\'%s\') AND (a.name=\'%s\')" ;
            // Entries 57 to 59 create spatial indexes named IX_ followed by two arguments.
            // macroCreateSpatialIndex chooses 58, with a bounding box taken from the layer extent,
            // for geography columns and 59 otherwise.
            FSQLCommands [ 57] = "CREATE SPATIAL INDEX IX_%s_%s ON [%s] (%s)" ;
            FSQLCommands [ 58] = "CREATE SPATIAL INDEX IX_%s_%s ON [%s] ( [%s] ) USING GEOGRAPHY_GRID WITH(BOUNDING_BOX = ( %s, %s, %s, %s ) )" ;
            FSQLCommands [ 59] = "CREATE SPATIAL INDEX IX_%s_%s ON [%s] ( [%s] ) USING GEOGRAPHY_GRID" ;
            // Inserts a row carrying only the UID when none exists yet; this is the second
            // fallback of macroUidReserve.
            FSQLCommands [ 60] = "IF NOT EXISTS (SELECT * FROM [%s] WHERE [%s]=%d) INSERT INTO [%s] ( [%[1]s] ) VALUES ( %[3]d )" ;
            // Reads rows with empty geometry under an exclusive table lock, in ascending order.
            // The third fallback of macroUidReserve reads the first of them after inserting a row
            // with NULL geometry.
            FSQLCommands [ 61] = "SELECT [%s] FROM [%s] with (tablockx, holdlock) WHERE [%s].STIsEmpty()=1 ORDER BY [%[1]s] ASC" ;
            // Closes the list started by initializeCommandList(61), after all entries have been
            // assigned.
            finalizeCommandList() ;
        }

        /// <inheritdoc/>
        override protected void prepareParametersExList() {
            // Base parameters are added first, so the names below follow the inherited ones in
            // SQLParametersEx.
            base.prepareParametersExList();
            SQLParametersEx.Add("GeometryColumn" );
            SQLParametersEx.Add("SpatialIndex" );
            SQLParametersEx.Add("ForceSpatialIndex" );
            SQLParametersEx.Add("Dummy1" );
            SQLParametersEx.Add("MaxVarcharLength" );
            SQLParametersEx.Add("fieldCast" );
        }

        /// <summary>
        /// Read attribute data.
        /// </summary>
        /// <param name="_cursor">cursor number</param>
        protected internal void readShape(
           int _cursor
        ) {
            // The UID of the current row comes from the subclass through sqlQueryGetGEOUID and is
            // converted to Int32 before the geometry read.
            int uid = LorlaRel.NDK.__Global.VarToInt32( sqlQueryGetGEOUID(_cursor) );
            // The shape type is passed as unknown, which leaves the choice of shape kind to
            // sqlQueryGetGeometry.
            DRAROVEL_ShapeType _shapetype = DRAROVEL_ShapeType.gisShapeTypeUnknown;

            // Implementations report the shape through cursorSql[_cursor].currShape, which
            // cursorNext clears before calling readShape and tests for null afterwards.
            sqlQueryGetGeometry(uid, _shapetype, _cursor);
            // The freshly read shape is passed through getEdited, and whatever it returns becomes
            // the cursor's current shape.
            cursorSql[_cursor].currShape = getEdited(cursorSql[_cursor].currShape);
        }

        /// <inheritdoc/>
        protected internal string getCmdGEOUID(int _id)  {
            // Id 0 gives the bare index column and id 1 prefixes it with the alias from entry 56
            // ("t.GEOUID" for the default column). Id 2 uses the bare name only when no
            // ViewFeatures join is active, and any other id returns null.
            String result = null;
            if (_id == 0)
                result = FIndexColumn ;
            else if (_id == 1)
                result = getCmd( 56) + "." + FIndexColumn ;
            else if (_id == 2)
                if (IsStringEmpty(ViewFeatures))
                    result = FIndexColumn ;
                else
                    result = getCmd( 56) + "." + FIndexColumn ;
            return result;
        }

        /// <summary>
        /// Make a command to create an append SQL statement.
        /// </summary>
        /// <param name="_table">
        /// table to update
        /// </param>
        /// <returns>
        /// command to perform
        /// </returns>
        protected internal string macroPrepareAppendCmd( string _table )
        {
            int i ;
            // Two parallel builders: names collects column names via safeName and values the
            // matching parameter names via safeParam, in the same order so the INSERT column and
            // value lists line up one to one.
            System.Text.StringBuilder names  = new System.Text.StringBuilder() ;
            System.Text.StringBuilder values = new System.Text.StringBuilder() ;

            try
            {
                // get name and value fields structure
                names.Append( safeName ( FIndexColumn   ) );
                // The index column always comes first in both lists, whether or not it is among
                // the exportable fields.
                values.Append( safeParam( FIndexColumn ) );

                // Example: with exportable fields NAME and AREA and a non-exportable field between
                // them, the lists become index column, NAME, AREA and finally the geometry column.
                // A comma is written before each added item, which works because the index column
                // is already present.
                for (i = 0; i < Fields.Count; i++)
                {
                    // Fields without the exportable flag get no column in the INSERT.
                    // macroTableAppend skips the same fields when creating parameters, which keeps
                    // parameters and placeholders matched.
                    if (((int)FieldInfo(i ).Flags & (int)DRAROVEL_FieldFlags.gisFieldFlagsExportable)==0)
                        continue ;

                    names.Append( ',' ) ;
                    names.Append( safeName( FieldInfo(i ).ExportName ));

                    values.Append( ',' ) ;
                    values.Append( safeParam(FieldInfo(i ).ExportName  )) ;

                }

                // do not forget own geometry field
                names.Append( ',' ) ;
                // The geometry column closes both lists; macroTableAppend creates its parameter
                // last as well.
                names.Append( safeName( FGeometryColumn ));

                values.Append( ',' ) ;
                values.Append( safeParam( FGeometryColumn  ) );

                // Entry 35 is INSERT INTO [table] (names) VALUES(values).
                return Format(
                     getCmd( 35), _table, names.ToString(), values.ToString()
                ) ;

            }
            finally
            {
                // The builders are released in finally, so they are freed even when Format throws.
                LorlaRel.NDK.__Global.FreeObject( ref names ) ;
                LorlaRel.NDK.__Global.FreeObject( ref values ) ;
            }
        }

        /// <summary>
        /// Make a command to create an update SQL statement.
        /// </summary>
        /// <param name="_table">
        /// table to update
        /// </param>
        /// <param name="_shp">
        /// shape to save
        /// </param>
        /// <param name="_skipFields">
        /// if true, skip saving fields that not been modified
        /// </param>
        /// <param name="_skipGeom">
        /// if true, skip updating geometry
        /// </param>
        /// <returns>
        /// command to perform
        /// </returns>
        protected internal string macroPrepareUpdateCmd(
            DRAROVEL_Shape _shp, bool _skipFields, bool _skipGeom, string _table, string _uidCol
        ) {
            int i ;
            System.Text.StringBuilder fields = new System.Text.StringBuilder() ;

            try
            {
                // When _skipFields is false, only fields that are exportable and that the shape
                // reports as modified are written.
                if ( !_skipFields )
                {
                    for (i = 0; i < Fields.Count; i++)
                    {
                        if (((int)FieldInfo(i ).Flags & (int)DRAROVEL_FieldFlags.gisFieldFlagsExportable)==0)
                            continue ;
                        if ( !_shp.IsFieldModifiedEx(i ) )
                            continue ;

                        // A comma is added only between items, because unlike the INSERT the SET
                        // list has no fixed first element.
                        if (fields.Length > 0)
                            fields.Append( ',' ) ;

                        // Each item pairs the column name with its parameter name as
                        // column=parameter.
                        fields.Append( safeName(FieldInfo(i ).ExportName ) ) ;
                        fields.Append( '=' ) ;
                        fields.Append(safeParam(FieldInfo(i ).ExportName )) ;
                    }
                }

                // do not forget own geometry field
                if (!_skipGeom)
                {
                    // Geometry is appended only when requested. With both skip flags set the SET
                    // list would be empty; macroShapeUpdate returns before building the command in
                    // that case.
                    if (fields.Length > 0)
                        fields.Append( ',' ) ;
                    fields.Append( safeName( FGeometryColumn  ) );
                    fields.Append( '=' ) ;
                    fields.Append( safeParam( FGeometryColumn) ) ;
                }

                // Entry 34 restricts the UPDATE to the shape's UID in column _uidCol.
                return Format(
                    getCmd( 34), _table, fields.ToString(), _uidCol, _shp.Uid
                ) ;

            }
            finally
            {
                LorlaRel.NDK.__Global.FreeObject( ref fields ) ;
            }
        }

        protected internal string prepareFilterUid(int _uid) {
            // Builds a UID equality filter from entry 44; for example uid 17 with the default
            // column compares GEOUID with 17.
            string result = Format(getCmd(44), FIndexColumn, _uid) ;
            return result ;
        }

        /// <summary>
        /// Prepare all parameters based on SQLParameters
        /// </summary>
        override protected void macroConnect(){
            // initializeConnect runs before macroParseConfig, which then fills the column names
            // and table parts from FSQLParameters.
            initializeConnect(true);

            macroParseConfig();
            try {
                // ChangeDir returns the previous directory, which RestoreDir puts back in finally
                // even when sqlConnect throws.
                String p = ChangeDir(Path);
                try {
                    oGisDb.sqlConnect(FSQLParameters);
                }
                finally {
                    RestoreDir(p);
                }
            }
            catch (Exception e) {
                // Any connect failure is rethrown as a layer SQL error. The message names the
                // table when no Path is set and otherwise the path as returned by GetSafeSQLPath.
                if (IsStringEmpty(Path))
                    throw new EGIS_Exception(
                        LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR ),
                        Format("{0} : {1}", Table, e.Message), 0
                    );
                else
                    throw new EGIS_Exception(
                        LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR ),
                        Format("{0} : {1}", GetSafeSQLPath(Path), e.Message), 0
                    );
            }
        }

        /// <summary>
        /// Close local connection data
        /// </summary>
        override protected void macroDisconnect() {
            // Only closes the database connection; layer state such as fields and column names is
            // kept.
            oGisDb.sqlDisconnect() ;
        }

        override protected void macroUpdateStart() {
            // Resetting lastUid to -1 makes the first imported shape of a batch take its UID from
            // macroUidNew instead of counting on from an earlier batch.
            lastUid = -1 ;
            oGisDb.sqlTransactGlobalUpdateStart() ;
        }

        override protected void macroUpdateEnd() {
            // Table slots 0 and 1 are closed before the global transaction opened by
            // macroUpdateStart is committed.
            oGisDb.sqlTableClose( 0 ) ;
            oGisDb.sqlTableClose( 1 ) ;
            oGisDb.sqlTransactGlobalUpdateCommit() ;
        }

        /// <summary>
        /// Create master table with primary structure
        /// </summary>
        protected internal virtual void macroMasterCreate() {
            // Read-only layers never touch the schema.
            if (IsReadOnly) return;

            // Restructuring runs in its own transaction, committed in finally even if creating the
            // master table throws.
            oGisDb.sqlTransactRestructStart();
            try {
                // The master table is created only when UseMasterTable is set.
                if (UseMasterTable)
                    CreateMasterTable();
            }
            finally {
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>
        /// Update master table with vector layer info.
        /// </summary>
        /// <param name="_extent">
        /// new layer extent
        /// </param>
        /// <param name="_type">
        /// new shape type
        /// </param>
        override protected void macroMasterUpdate(
           DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, string _name, DRAROVEL_DimensionType _dim)
        {
            if (IsReadOnly) return;

            oGisDb.sqlTransactRestructStart();
            try {
                // Records the table name, shape type, dimension, EPSG code of CS and the extent in
                // the master table; the _name argument is not passed on.
                if (UseMasterTable)
                    UpdateMasterTable(Table, _type, _dim, CS.EPSG, _extent);
            }
            finally {
                oGisDb.sqlTransactRestructCommit();
            }
        }

        /// <summary>
        /// (Re)Create main table.
        /// </summary>
        /// <param name="_extent">
        /// extent for primary index create
        /// </param>
        protected internal virtual void macroTableCreate(DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim){
            if (IsReadOnly) 
                return;

            oGisDb.sqlTransactRestructStart() ;
            try {
                // Formats entry 1 with the table name, index column, geometry column and type
                // name, and executes it.
                oGisDb.sqlExec( Format( getCmd(  1), 
                    strName, FIndexColumn, FGeometryColumn, nameGeometryType
                )) ;
                try {
                    // Entry 57 creates a spatial index. Any failure is swallowed, so table
                    // creation goes on even when the index cannot be made.
                    oGisDb.sqlExec( Format( getCmd( 57), 
                        strName, strName, FIndexColumn 
                    )) ;
                }
                catch( Exception ) {
                    // do nothing
                }
                // The new table is registered in the master table with its geometry and index
                // columns, shape type, dimension, EPSG code and extent.
                AddToMasterTable(Table, FGeometryColumn, FIndexColumn, 
                    "", _type, _dim, CS.EPSG, _extent
                ) ;
            }
            finally {
                oGisDb.sqlTransactRestructCommit() ;
            }
        }

        /// <summary>
        /// Update primary linear table and physical structures.
        /// </summary>
        /// <param name="_layer">
        /// vector layer with new structure
        /// </param>
        override protected void macroTableAlter(DRAROVEL_LayerVector _layer){
            if (IsReadOnly) 
                return;

            // Query and table slot 0 are closed first, so no open reader or writer holds the table
            // while its columns change.
            oGisDb.sqlQueryClose( 0 ) ;
            oGisDb.sqlTableClose( 0 ) ;

            int i, j ;
            DRAROVEL_FieldInfo fi ;
            String s ;
            int width;
            int maxWidth;
            try{
                // Name width limit from entry 46, or 16 if that text does not parse.
                maxWidth = StrToInt(getCmd( 46));
            }
            catch( Exception) {
                maxWidth = 16;
            }
            // Export names are prepared before the loop; the second argument is true when the
            // structure comes from another layer.
            _layer.PrepareExportFieldNames( maxWidth, this !=_layer ) ;

            oGisDb.sqlTransactRestructStart() ;
            try {
                for (i = 0; i < _layer.Fields.Count; i++){
                    fi = _layer.FieldInfo( i ) ;
                    s = fi.ExportName ;
                    // Width used for renamed columns: name length plus 2, capped at maxWidth. For
                    // example a 10-character name gives 12, so a retry name keeps 10 characters
                    // and appends an underscore and the counter.
                    width = Min((s != null ? s.Length : 0) + 2, maxWidth);
                    // Temporary fields are never written to the table.
                    if (fi.Temporary)
                        continue ;

                    // Deleted fields drop their column. A failed drop is ignored and the field is
                    // skipped either way.
                    if (fi.Deleted){
                        try {
                            oGisDb.sqlExec(Format( getCmd( 36), 
                                Table, safeName( s)
                            )) ;
                        }
                        catch( Exception) {
                            //do nothing
                        }
                        continue ;
                    }

                    // Fields already stored in this layer's table are not created again; only a
                    // pending rename is undone and a string width change attempted.
                    if (fi.Saved && _layer == this){
                        // Renames are not carried out in the database: NewName and ExportName are
                        // set back to the current Name.
                        if (fi.NewName != fi.Name) {
                            fi.NewName = fi.Name ;
                            fi.ExportName = fi.Name ;
                        }
                        // String width changes skip width 1999. When the change fails, NewWidth is
                        // reset so the field keeps its stored width.
                        if ((fi.FieldType == DRAROVEL_FieldType.String) && (fi.Width != 1999) &&
                            (fi.NewWidth != fi.Width)) {
                            try {
                                oGisDb.sqlExec( Format( getCmd( 38),
                                    Table, safeName( s), fi.NewWidth
                                ) ) ;
                            }
                            catch( Exception) {
                                fi.NewWidth = fi.Width ;
                            }
                        }
                        continue ;
                    }

                    // Up to 256 attempts per column, with j running from 0 to 255. Each failure
                    // changes the name before the next try, and the failure at j = 255 is
                    // rethrown.
                    for (j = 0; j <= 255; j++){ //try rename with 0-255 suffix
                        try {
                            // The SQL type follows the field type. Strings use NewWidth and dates,
                            // booleans and floats map to fixed types. Numbers become INT when they
                            // have no decimals and a width of at most 9, NUMERIC(20,0) when wider,
                            // and FLOAT when NewDecimal is not zero.
                            switch( fi.FieldType ){
                                case DRAROVEL_FieldType.String :
                                    oGisDb.sqlExec( Format(  getCmd( 37), 
                                        Table, safeName( s), fi.NewWidth
                                    ) ) ;
                                    break ;
                                case DRAROVEL_FieldType.Date :
                                    oGisDb.sqlExec(  Format( getCmd(  39) ,
                                        Table, safeName( s) 
                                    ) ) ;
                                    break ;
                                case DRAROVEL_FieldType.Boolean :
                                    oGisDb.sqlExec(  Format( getCmd(  40) ,
                                        Table, safeName( s)
                                    ) ) ;
                                    break ;
                                case DRAROVEL_FieldType.Number :
                                    if ( fi.NewDecimal == 0 )
                                        if ( fi.Width <= 9 )
                                            oGisDb.sqlExec(  Format( getCmd(  41),
                                                Table, safeName( s)
                                            ) ) ;
                                        else
                                            oGisDb.sqlExec(  Format( getCmd(  42),
                                                Table, safeName( s)
                                            )) ;
                                    else
                                        oGisDb.sqlExec(  Format( getCmd(  43),
                                            Table, safeName( s)
                                        )) ;
                                    break ;
                                case DRAROVEL_FieldType.Float :
                                    oGisDb.sqlExec(  Format( getCmd(  43),
                                        Table, safeName( s)
                                    )) ;
                                    break ;
                                // Any other field type raises a wrong-field error. The catch below
                                // treats it like any other failure and retries under a new name.
                                default :
                                    throw new EGIS_Exception(
                                        LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_WRONGFIELD ), "", 0
                                    );
                            }
                            // Leaves the retry loop after the first statement that succeeds.
                            break ;
                        }
                        catch( Exception) {
                            // Example: for name POPULATION with width 12 the name becomes
                            // POPULATION_0, then POPULATION_1 and so on, because the first 10
                            // characters are kept each time.
                            s = Format( "{0}_{1}", Copy( s, LorlaRel.NDK.__Global.StringFirst(), width - 2), j ) ;
                            if (j == 255)
                                throw ;//finally
                        }
                    }
                    // After success the field is marked saved, and its names take the column name
                    // actually used, which may carry a numeric suffix.
                    fi.Saved = true;
                    fi.ExportName = s;
                    fi.Name = fi.ExportName;

                    // New width and decimals become the stored values only after the column change
                    // has succeeded.
                    fi.Width   = fi.NewWidth ;
                    fi.Decimal = fi.NewDecimal ;
                }
            }
            finally {
               // Committed in finally, so changes made for earlier fields are committed even when
               // a later field fails.
               oGisDb.sqlTransactRestructCommit() ;
            }
        }

        /// <summary>
        /// Drop table and all associated data
        /// </summary>
        protected internal virtual void macroTableDrop(){
            if (IsReadOnly) 
                return;

            oGisDb.sqlTransactRestructStart() ;
            try {
                try {
                    // Errors from the drop statement are swallowed, so dropping a table that does
                    // not exist does not fail.
                    oGisDb.sqlExec( Format( getCmd(  2)  , Table)) ;
                }
                catch( Exception) {
                    //do nothing
                }

            }
            finally {
                oGisDb.sqlTransactRestructCommit() ;
            }
        }

        /// <summary>
        /// Prepare table for append process.
        /// </summary>
        /// <param name="_id">
        /// dataset index
        /// </param>
        /// <param name="_table">
        /// dataset name
        /// </param>
        protected internal void macroTableAppend(int _id, string _table )
        {
            // Returns at once when slot _id is already prepared, keeping the existing INSERT
            // command and its parameters.
            if (oGisDb.sqlTablePrepared( _id ))
                return ;

            // Parameters are created in the same order as the INSERT lists: index column, then
            // exportable fields, then geometry.
            oGisDb.sqlTableAppend( _id, macroPrepareAppendCmd( _table ) ) ;

            // The index column parameter is an integer of size 8.
            oGisDb.sqlTableCreateParam(_id, safeParam( FIndexColumn ),
                                       DRAROVEL_DataType.gisDataTypeInteger,
                                       DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8
                                      ) ;

            int i ;
            String name ;
            int width ;

            DRAROVEL_DataType typ ;

            DRAROVEL_SubDataType stype;

            for (i = 0; i < Fields.Count; i++){
                if (((int)FieldInfo(i).Flags & (int)DRAROVEL_FieldFlags.gisFieldFlagsExportable) == 0)
                        continue;

                name = safeParam( FieldInfo(i).ExportName );
                width = FieldInfo(i).Width;

                // Same type mapping as macroTableAlter: Number fields with no decimals become
                // integer up to width 9 and large integer above it, Number fields with decimals
                // become float, and unknown types fall back to string.
                switch( FieldInfo(i).FieldType ){
                    case DRAROVEL_FieldType.String :
                        typ = DRAROVEL_DataType.gisDataTypeString ;
                        break;
                    case DRAROVEL_FieldType.Number :
                        if ( FieldInfo(i).NewDecimal == 0 )
                            if ( FieldInfo(i).Width <= 9 )
                                typ = DRAROVEL_DataType.gisDataTypeInteger ;
                            else
                                typ = DRAROVEL_DataType.gisDataTypeLargeInt ;
                        else
                            typ = DRAROVEL_DataType.gisDataTypeFloat ;
                        break;
                    case DRAROVEL_FieldType.Float :
                        typ = DRAROVEL_DataType.gisDataTypeFloat ;
                        break;
                    case DRAROVEL_FieldType.Boolean :
                        typ = DRAROVEL_DataType.gisDataTypeBoolean ;
                        break;
                    case DRAROVEL_FieldType.Date :
                        typ = DRAROVEL_DataType.gisDataTypeDateTime ;
                        break;
                    default :
                        typ = DRAROVEL_DataType.gisDataTypeString;
                        break;
                }
                oGisDb.sqlTableCreateParam(_id, name, typ, DRAROVEL_SubDataType.gisSubDataTypeUnknown, width );

            }
            
             // The geometry parameter's subtype follows the column type: exactly "geometry" gives
             // the SQL geometry subtype and any other value gives geography.
             if (nameGeometryType == "geometry")
                      stype = DRAROVEL_SubDataType.gisSubDataTypeSqlGeometry;
            else
                      stype = DRAROVEL_SubDataType.gisSubDataTypeSqlGeography;
            oGisDb.sqlTableCreateParam(_id, safeParam( FGeometryColumn), 
                                       DRAROVEL_DataType.gisDataTypeObject,
                                       stype, 0
                                      ) ;

        }

        /// <summary>
        /// This method make a table for update process. Only attributes are
        /// fetched.
        /// </summary>
        /// <param name="_id">
        /// dataset index
        /// </param>
        /// <param name="_shp">
        /// shape to be updated
        /// </param>
        /// <param name="_skipFields">
        /// if true, skip saving fields that not been modified
        /// </param>
        /// <param name="_skipGeom">
        /// if true, skip updating geometry
        /// </param>
        /// <param name="_table">
        /// dataset name
        /// </param>
        protected internal void macroTableUpdate(int _id, DRAROVEL_Shape _shp, bool _skipFields, bool _skipGeom, string _table, string _uidCol){
            // Opens slot _id for writing with the UPDATE command. The parameters created below
            // must match the fields that macroPrepareUpdateCmd put into the SET list, so both
            // apply the same exportable and modified tests.
            oGisDb.sqlTableOpenWrite(
               _id, macroPrepareUpdateCmd( _shp, _skipFields, _skipGeom, _table, _uidCol )
            ) ;

            int i ;
            String name ;
            int width ;
            DRAROVEL_DataType typ ;
            DRAROVEL_SubDataType stype;

            if (!_skipFields)
                for (i = 0; i < Fields.Count; i++){
                    if (((int)FieldInfo(i).Flags & (int)DRAROVEL_FieldFlags.gisFieldFlagsExportable) == 0)
                          continue;

                    if ( !_shp.IsFieldModifiedEx(i) )
                        continue ;

                    name = safeParam( FieldInfo(i).ExportName );
                    width = FieldInfo(i).Width;
                    switch( FieldInfo(i).FieldType ){
                        case DRAROVEL_FieldType.String :
                            typ = DRAROVEL_DataType.gisDataTypeString;
                            break;
                        case DRAROVEL_FieldType.Number :
                            if ( FieldInfo(i).NewDecimal == 0 )
                                if ( FieldInfo(i).Width <= 9 )
                                    typ = DRAROVEL_DataType.gisDataTypeInteger;
                                else
                                    typ = DRAROVEL_DataType.gisDataTypeLargeInt;
                            else
                                typ = DRAROVEL_DataType.gisDataTypeFloat;
                            break;
                        case DRAROVEL_FieldType.Float :
                            typ = DRAROVEL_DataType.gisDataTypeFloat;
                            break;
                        case DRAROVEL_FieldType.Boolean :
                            typ = DRAROVEL_DataType.gisDataTypeBoolean;
                            break;
                        case DRAROVEL_FieldType.Date :
                            typ = DRAROVEL_DataType.gisDataTypeDateTime;
                            break;
                        default :
                            typ = DRAROVEL_DataType.gisDataTypeString ;
                            break;
                    }
                    oGisDb.sqlTableCreateParam(_id, name, typ, DRAROVEL_SubDataType.gisSubDataTypeUnknown, width );
                }

             // A geometry parameter is created only when the SET list contains the geometry
             // column.
             if (!_skipGeom){
                      if (nameGeometryType == "geometry")
                                stype = DRAROVEL_SubDataType.gisSubDataTypeSqlGeometry;
                      else
                                stype = DRAROVEL_SubDataType.gisSubDataTypeSqlGeography;
                oGisDb.sqlTableCreateParam(_id, safeParam( FGeometryColumn), 
                    DRAROVEL_DataType.gisDataTypeObject, stype, 0
                ) ;
             }

        }

        /// <summary>
        /// Update an attribute in the table for a specified shape.
        /// </summary>
        /// <param name="_id">
        /// dataset index
        /// </param>
        /// <param name="_name">
        /// parameter name
        /// </param>
        /// <param name="_val">
        /// attribute value
        /// </param>
        protected internal virtual void macroTableSetField(int _id, string _name, object _val){
            // Nothing is written on a read-only layer.
            if (IsReadOnly) 
                return;

            // Known fields stored in the table are written under their export name and new width.
            // Unknown names and fields marked FileFormat, such as the UID column flagged by
            // macroAddField, go straight to the parameter by the given name with width 1.
            int fld = FindField(_name);
            try {
                if ((fld >= 0) && !FieldInfo(fld).FileFormat)
                    oGisDb.sqlTableSetField(
                        _id, FieldInfo(fld).ExportName, _val, FieldInfo(fld).NewWidth
                    );
                else
                    oGisDb.sqlTableSetField(_id, _name, _val, 1);
            }
            catch (Exception) {
                // Exceptions are rethrown unchanged.
                throw ;
            }
        }

        protected internal void macroAddField(
            string _uidname,  string _name, DRAROVEL_FieldType _type,
            int _width, int _decimal, bool _saved = true, int _binary = 0
        ) {
            // Callback passed to sqlQueryStructure and called per column found. A field is added
            // only if no field of that name exists yet.
            if (FindField(_name) < 0)
                AddFieldInternal(_name, _type, _width, _decimal, _saved, _binary);

            // When the column name equals the UID column name, ignoring case, the last entry in
            // Fields is flagged as file-format, read-only, hidden and UID.
            if ((CompareText(_name, _uidname) == 0) && (Fields.Count > 0)) {
                DRAROVEL_FieldInfo fi = FieldInfo( Fields.Count - 1);
                fi.FileFormat = true;
                fi.ReadOnly = true;
                fi.Hidden = true;
                fi.IsUID = true;
            }
        }

        /// <summary>
        /// Get DB structure.
        /// </summary>
        protected internal virtual void macroQueryStructure(){
            // Fields are rebuilt from scratch on each call, so field definitions that exist only
            // in memory are dropped.
            this.Fields.Clear() ;

            // Without ViewFeatures, the empty-result query in entry 14 reads Table alone. With it,
            // entry 15 joins ViewFeatures on the index column so that the attribute table's
            // columns are reported too.
            if ( IsStringEmpty( ViewFeatures ) )
                oGisDb.sqlQueryOpen(   Format(  getCmd(  14) ,
                   Table, Format( " WHERE [%s]=%d", getCmdGEOUID( 0))
                ), 0 ) ;
            else
               oGisDb.sqlQueryOpen(   Format( getCmd(  15) ,
                    Table, ViewFeatures, getCmdGEOUID( 0), getCmdGEOUID( 0),
                    getCmdGEOUID( 0)
                ), 0 ) ;

            // The driver reports each column through macroAddField, which marks the column named
            // FIndexColumn as the UID.
            oGisDb.sqlQueryStructure(ViewFeatures, FIndexColumn, macroAddField);
            oGisDb.sqlQueryClose( 0 ) ;
            // Field rules are read again after the structure is complete.
            ReadFieldRules() ;
        }

        /// <summary>
        /// Delete a record from the table.
        /// </summary>
        /// <param name="_uid">
        /// uid of record to be delete
        /// </param>
        protected internal virtual void macroShapeDelete(int _uid){
            if (IsReadOnly) 
                return;

            // Deletes by UID in the index column, inside whatever transaction the caller opened.
            oGisDb.sqlExec(Format( getCmd( 33), Table, FIndexColumn, _uid)) ;
        }

        /// <summary>
        /// Save a shape in the table.
        /// </summary>
        /// <param name="_shp">
        /// shape to be saved
        /// </param>
        /// <param name="_import">
        /// true if importing to empty temporary file
        /// </param>
        override protected void macroShapeUpdate(DRAROVEL_Shape _shp, bool _import ){
            if (IsReadOnly) 
                return;

            bool      skipFields ;
            bool      skipGeom ;

            bool restart;

            object val;
            string vals;

            int t;
            int l;
            int uid;

            restart = false ;
            // Each shape write has its own update transaction. It is committed in finally,
            // including on the early return when nothing changed.
            oGisDb.sqlTransactUpdateStart() ;
            try {
                // Importing always writes geometry and uses the INSERT prepared by
                // macroTableAppend.
                if (_import) {
                    skipGeom = false;
                    macroTableAppend(0, Table);
                }
                else {
                    // Geometry is skipped only when it is unchanged and the shape is not new.
                    skipGeom = !_shp.GeometryChanged && !_shp.IsNewShape;
                    // Field changes are also skipped when a separate ViewFeatures table other than
                    // Table is active, because the loop below writes attributes only when
                    // ViewFeatures is empty.
                    if (_shp.FieldChanged)
                        skipFields = !IsStringEmpty(ViewFeatures) && (ViewFeatures != Table) ;
                    else
                        skipFields = true ;

                    // Nothing to write: return, with the transaction still committed by finally.
                    if (skipGeom && skipFields)
                        return;

                    macroTableUpdate(0, _shp, skipFields, skipGeom, Table, FIndexColumn);
                }

                // Up to 9 attempts without restart: t drops by one per failure, and the ninth
                // failure is rethrown.
                for (t = 9; t > 0; ) {
                    try
                    {
                        if ( _import ) 
                        {
                            // Import UIDs: the first comes from macroUidNew (table MAX plus one)
                            // and later ones count on from lastUid. For example, with a MAX of 41
                            // the shapes get 42, 43, 44.
                            uid = lastUid ;
                            if (uid < 0){
                                uid = macroUidNew(ref restart) ;
                            }
                            else{
                                uid++ ;
                            }
                            // lastUid is stored only while restart is false; macroUidNew sets
                            // restart through its ref parameter.
                            if ( !restart )
                                lastUid = uid ;
                            // The UID is written by column name; because the UID field is
                            // FileFormat, macroTableSetField passes it straight to the parameter.
                            macroTableSetField(0, FIndexColumn, uid);
                        }

                        // Attributes are written only when no ViewFeatures table is set.
                        if ( IsStringEmpty( ViewFeatures ) )
                        {
                            DRAROVEL_FieldInfo fi;

                            for (l = 0; l < Fields.Count; l++){
                                fi = FieldInfo( l);
                                if (((int)fi.Flags & (int)DRAROVEL_FieldFlags.gisFieldFlagsExportable) == 0)
                                    continue;

                                // On update only modified fields are written, the same ones for
                                // which macroTableUpdate created parameters; on import every
                                // exportable field is written.
                                if (!_import && (!_shp.IsFieldModifiedEx(l)))
                                    continue ;

                                // Values are read by NewName and passed to macroTableSetField
                                // under NewName as well.
                                val = _shp.GetFieldEx(fi.NewName);

                                switch (fi.FieldType){
                                    case DRAROVEL_FieldType.String :
                                        // Null string values are passed as they are; all others
                                        // are converted to text first.
                                        if (VarIsNull( val) )  {
                                            macroTableSetField(0, fi.NewName, val);
                                        }
                                        else{
                                            vals = LorlaRel.NDK.__Global.VarToString( val ) ;
                                            macroTableSetField(0, fi.NewName, vals);
                                        }
                                        break;
                                    case DRAROVEL_FieldType.Date :
                                        macroTableSetField(0, fi.NewName, val);
                                        break;
                                    
                                    case DRAROVEL_FieldType.Boolean :
                                        macroTableSetField(0, fi.NewName, val);
                                        break;
                                    case DRAROVEL_FieldType.Number :
                                        macroTableSetField(0, fi.NewName, val);
                                        break;
                                    case DRAROVEL_FieldType.Float :
                                        macroTableSetField(0, fi.NewName, val);
                                        break;
                                    // Unsupported field types throw, and the catch below counts
                                    // this as a failed attempt.
                                    default :
                                        throw new EGIS_Exception(
                                            LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_WRONGFIELD ), "", 0
                                        );
                                }
                            }
                        }
                        // Writing the geometry value is left to the subclass through
                        // sqlTableSetGeometry.
                        if ( !skipGeom )
                            sqlTableSetGeometry(0, FGeometryColumn, _shp) ;
                        // Posting executes the prepared INSERT or UPDATE for slot 0; success ends
                        // the retry loop.
                        oGisDb.sqlTablePost( 0 ) ;
                        break ;
                    }
                    catch( Exception ) {
                        // Without restart, the attempt is retried after a random pause of 0 to 99
                        // ms and lastUid is refreshed from GetLastUid, so on import the next
                        // attempt uses a UID one above that value. With restart set, the failure
                        // is rethrown at once as an SQL query error carrying the driver's last
                        // error message.
                        if ( ! restart )
                        {
                            t-- ;
                            if ( t <= 0 )
                                throw ; //finally
                            Random rr = new Random() ;
                            Sleep( rr.Next( 100 ) ) ;
                            lastUid = GetLastUid();
                        }
                        else
                            throw new EGIS_Exception(
                                LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_SQLQUERY ), oGisDb.GetLastErrorMessage(), 0
                            )  ;
                    }
                }

            }
            finally {
                // The commit runs on every path, including early return and rethrown failures.
                oGisDb.sqlTransactUpdateCommit() ;
            }
        }

        /// <summary>
        /// Figure out what is the last UID
        /// </summary>
        protected internal virtual int macroUidLast(){
            // Reads MAX of the index column from entry 6 into field "UID". An empty table gives
            // NULL and so 0, which leads macroUidNew to return 1.
            oGisDb.sqlQueryOpen( Format( getCmd(  6) ,
                FIndexColumn, Table
            ), 0 ) ;
            try {
                try {
                    object val = oGisDb.sqlQueryGetField(
                        getCmd(  7) , 0
                    );
                    if ( VarIsNull( val ) )
                        return 0 ;
                    else
                        return LorlaRel.NDK.__Global.VarToInt32( val );
                }
                catch( Exception ) {
                    // Any error while reading the field also yields 0.
                    return 0 ;
                }

            }
            finally {
                // Closing query slot 0 here ends any query open in that slot, including the one
                // cursor 0 reads from.
                oGisDb.sqlQueryClose( 0 ) ;
            }
        }

        /// <summary>
        /// Prepare next UID. Internal version.
        /// </summary>
        protected internal virtual int macroUidReserve(){
            // The result stays -1 for read-only layers.
            int result = -1 ;
            // The while loop runs at most once; every path that does not throw ends in break.
            while ( true ) {
                int uid ;
                bool restart = false ;
                if ( IsReadOnly )
                    break ;

                // Runs between macroUpdateStart and macroUpdateEnd, so slots 0 and 1 are closed
                // and the global transaction committed even on failure.
                macroUpdateStart() ;
                try{
                    uid = -1;
                    {
                        int tolerance;

                        try
                        {
                            tolerance = StrToInt(getCmd( 46));
                        }
                        catch(Exception)
                        {
                            tolerance = 16;
                        }

                        // Export names are prepared with the width from entry 46 before the append
                        // command is built, because the INSERT lists use ExportName.
                        PrepareExportFieldNames(tolerance);

                        // tolerance is reused as the retry counter, giving 9 attempts as in
                        // macroShapeUpdate.
                        for (tolerance = 9; tolerance > 0; ) {
                            try
                            {
                                // calculate uid
                                if (uid < 0)
                                    uid = macroUidNew(ref restart);
                                else
                                    uid++;

                                // first try to do it manualy
                                try
                                {
                                    // The INSERT is prepared only on the first attempt; later
                                    // attempts reuse slot 0 with the next UID.
                                    if (tolerance == 9)
                                        macroTableAppend(0, this.Table);
                                    // First way: insert a row holding only the new UID through the
                                    // prepared INSERT.
                                    macroTableSetField(0, FIndexColumn , uid);
                                    oGisDb.sqlTablePost(0);
                                }
                                catch{   // manual setting failed
                                    // second try to use sql insert
                                    try {
                                        // Second way: the conditional insert from entry 60.
                                        // Setting restart afterwards makes a later failure end the
                                        // loop instead of retrying.
                                        oGisDb.sqlExec(Format( getCmd(  60),
                                            Table, Table, FIndexColumn, uid, Table
                                        )) ;
                                        restart = true ;
                                    }
                                    catch{
                                        // third try to use sql insert
                                        oGisDb.sqlExec(Format( getCmd(  35),
                                            Table, FGeometryColumn, "NULL"
                                        )) ;
                                        // Third way: insert a row with NULL geometry, then take
                                        // the UID from the first row with empty geometry returned
                                        // by entry 61, read from the field named in entry 55. If
                                        // that query returns no rows, the computed uid is kept.
                                        oGisDb.sqlQueryOpen(
                                           getCmd(  61) , 0
                                        );
                                        if (!oGisDb.sqlQueryEof( 0 ) ){
                                            uid = LorlaRel.NDK.__Global.VarToInt32(oGisDb.sqlQueryGetField(
                                                getCmd(  55) , 0
                                            )) ;
                                            restart = true  ;
                                        }
                                        oGisDb.sqlQueryClose( 0 ) ;
                                    }
                                }

                                break ;
                            }
                            catch(Exception)
                            {
                                // Without restart, waits 0 to 99 ms, refreshes lastUid and tries
                                // again with uid increased by one; with restart the loop stops and
                                // the current uid is returned.
                                if ( ! restart ) {
                                    tolerance-- ;
                                    if ( tolerance <= 0 )
                                        throw ; //finally
                                    Random rr = new Random() ;
                                    Sleep( rr.Next( 100 ) ) ;
                                    lastUid = GetLastUid();
                                }
                                else
                                    break;
                            }
                        }
                        // The UID is returned even when it came from a fallback path.
                        result = uid ;
                    }
                }
                finally{
                    macroUpdateEnd() ;
                }

                break;
            }
            return result ;
        }

        /// <summary>
        /// Prepare next UID.
        /// </summary>
        protected internal virtual int macroUidNew(ref bool _guaranted)
        {
            // Always clears the flag and returns the table maximum plus one.
            _guaranted = false;
            int result = macroUidLast() + 1 ;
            return result ;
        }

        /// <summary>
        /// Move to record with specified uid
        /// </summary>
        /// <param name="_uid">
        /// species record to be found
        /// </param>
        /// <param name="_cursor">
        /// cursor number</param>
        /// <returns>True if the record had to be fetched again</returns>
        protected internal virtual bool macroFetchRecord(int _uid, int _cursor){
            // No refetch when the query in slot _cursor is not at its end and its current row
            // already has _uid; the result false tells the caller the row was already there.
            bool result = true;
            if (!oGisDb.sqlQueryEof(_cursor) && (LorlaRel.NDK.__Global.VarToInt32(sqlQueryGetGEOUID(_cursor)) == _uid))
                result = false;
            if (!result)
                return result;

            // Otherwise the cursor's query is replaced by the single-row query from entry 16,
            // which drops the cursor's previous result set and position.
            oGisDb.sqlQueryClose( _cursor ) ;
            oGisDb.sqlQueryOpen( Format( getCmd(  16) ,
                 Table, FIndexColumn, _uid
             ),
            _cursor ) ;

            return result ;
        }

        /// <summary>
        /// Create Spatial Index if not already exists.
        /// </summary>
        protected internal void macroCreateSpatialIndex() {
            try {
                // Entry 8 looks for an existing spatial index on the table; a new index is created
                // only when none is found.
                oGisDb.sqlQueryOpen(Format(getCmd(8), Table), 0);
                if ( oGisDb.sqlQueryEof( 0 ) ) {
                    // Geography columns get entry 58, with a bounding box from the layer extent in
                    // XMin, YMin, XMax, YMax order and dot decimal separators; other types use
                    // entry 59. All errors, including a failed CREATE, are ignored.
                    if (nameGeometryType == "geography")
                        oGisDb.sqlExec(Format(getCmd(58),
                            strName, Table, FGeometryColumn,
                            DotFloatToStr(Extent.XMin),
                            DotFloatToStr(Extent.YMin),
                            DotFloatToStr(Extent.XMax),
                            DotFloatToStr(Extent.YMax))
                        );
                    else
                        oGisDb.sqlExec(Format(getCmd(59),
                            strName, Table, FGeometryColumn)
                        );
                }
            }
            catch (Exception) {
                // do nothing
            }
        }
        
        /// <summary>
        /// Methods parses config command.
        /// </summary>
        protected internal void macroParseConfig(){
            // Skipped once the layer is open, so parameters are parsed only before the layer is
            // open.
            if (IsOpened) return;
            // Default column names are GEOUID for the index and GEOMETRY for the geometry when the
            // parameters are missing.
            FIndexColumn   = ParamString( FSQLParameters.get_Values("IndexColumn"),
                                          "GEOUID"
                                         );

            FGeometryColumn = ParamString( FSQLParameters.get_Values("GeometryColumn"),
                                          "GEOMETRY"
                                         );
            // The type name is lower-cased, so the later comparisons with "geometry" and
            // "geography" do not depend on how it was written.
            nameGeometryType = LowerCase(ParamString( FSQLParameters.get_Values("TypeGeometry"),
                                         ""
                                        ));
            FSrid = ParamString( FSQLParameters.get_Values("Srid"),
                                  "-1") ;
            FForceSpatialIndex = ParamBoolean(FSQLParameters.get_Values("ForceSpatialIndex"),
                                              false
                                             );
            // Server-side DE-9IM testing is on only when the DE9IM parameter equals ServerSide,
            // ignoring case.
            FIsDe9iOnServerSide = (UpperCase( FSQLParameters.get_Values("DE9IM")) == UpperCase("ServerSide"));
            String s = ParamString( FSQLParameters.get_Values("MaxVarcharLength"), "");
            // A missing MaxVarcharLength is written back into the parameters as 128.
            if (IsStringEmpty(s))
                FSQLParameters.set_Values("MaxVarcharLength", "128");

            FGeometryFieldCast = UpperCase( FSQLParameters.get_Values("fieldCast"));

            DRAROVEL_Tokenizer tok = new DRAROVEL_Tokenizer();

            try
            {
                // Table is split on ';' with ' ' passed as the second argument, and the tokens are
                // read as name, schema and catalog in that order.
                tok.ExecuteEx(Table, ';', ' ');
                // An empty table parameter or an empty first token raises a bad-parameter error.
                if (tok.Result.Count == 0 || IsStringEmpty(tok.Result[0]))
                    throw new EGIS_Exception(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM ), "table" , 0);

                // Examples: "roads" sets the name only, and "roads;dbo" gives name roads and
                // schema dbo. With four or more tokens none of the three fields is assigned here.
                switch (tok.Result.Count )
                {
                    case 1:
                        strName    = tok.Result[0];
                        strSchema  = "";
                        strCatalog = "";
                        break ;
                    case 2:
                        strName    = tok.Result[0];
                        strSchema  = tok.Result[1];
                        strCatalog = "";
                        break ;
                    case 3:
                        strName    = tok.Result[0];
                        strSchema  = tok.Result[1];
                        strCatalog = tok.Result[2];
                        break ;
                }
            }
            finally
            {
                // The tokenizer is freed even when the bad-parameter error is thrown.
                LorlaRel.NDK.__Global.FreeObject( ref tok );
            }
        }

        /// <summary>
        /// Grab metadata for the table
        /// </summary>
        protected internal void macroGetMetadata(){
            object val;
            bool found = false ;

            // Entry 3 queries the catalog for strName. For each row, the value of the field named
            // by entry 52 is compared with FGeometryColumn, and a match also supplies TYPE_NAME.
            oGisDb.sqlQueryOpen( Format( getCmd(  3), strName ), 0) ;
            
            while (!oGisDb.sqlQueryEof ( 0 )){
                val = oGisDb.sqlQueryGetField( getCmd( 52) , 0);
                if (LorlaRel.NDK.__Global.VarToString(val) == FGeometryColumn){
                    FGeometryColumn =  LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField( getCmd( 52) , 0));
                    nameGeometryType = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField( "TYPE_NAME", 0 ));
                    found = true ;
                    break ;
                }
                oGisDb.sqlQueryMoveNext ( 0 ) ;
            }
            oGisDb.sqlQueryClose( 0 ) ;
            // If no row matched, the query is reopened and the first row's column and TYPE_NAME
            // are taken instead; if there is no row at all the layer is reported missing.
            if ( !found ) {
                oGisDb.sqlQueryOpen( Format( getCmd(  3), strName ), 0) ;
                if ( !oGisDb.sqlQueryEof ( 0 ) ) {
                    FGeometryColumn	=  LorlaRel.NDK.__Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 52) , 0));
                    nameGeometryType =  LorlaRel.NDK.__Global.VarToString( oGisDb.sqlQueryGetField( "TYPE_NAME", 0 ));
                    found = true ;
                }
            }
            if ( found ) {
                // validate index field
                if (CompareText( FIndexColumn, "GEOUID") == 0) {
                    oGisDb.sqlQueryOpen( Format( getCmd(  4),
                        strName, strName
                    ), 0);
                    if ( !oGisDb.sqlQueryEof ( 0 ) ){
                        FIndexColumn    = LorlaRel.NDK.__Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 50) , 0 ) )   ;
                    }
                    oGisDb.sqlQueryClose( 0 ) ;
                }

                // take this from other table, this field is tricky
                oGisDb.sqlQueryOpen(Format(
                    "select c.srid from sys.columns a inner join sys.tables b on a.object_id=b.object_id cross apply ( select [geography_columns].srid from [geography_columns] where ([geography_columns].[f_table_name]=b.name) AND ([geography_columns].[f_geography_column]=a.name) ) as c where (b.name=\'{1}\') AND (a.name=\'{2}\')",
                    FGeometryColumn, Table, FGeometryColumn
                ), 0) ;

                // The SRID comes from the geography_columns lookup; FSrid keeps its earlier value
                // when the result is null or empty.
                val = oGisDb.sqlQueryGetField( "srid", 0);
                if (!VarIsNull( val ) && !VarIsEmpty( val ))
                    FSrid = LorlaRel.NDK.__Global.VarToString( val);
                oGisDb.sqlQueryClose( 0 ) ;
            }
            else {
                oGisDb.sqlQueryClose( 0 ) ;
                // Query slot 0 is closed before the layer-missing error is thrown.
                throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERNOEXIST ),
                    Table, 0
                );
            }
            // FGeometryType is 0 for "geometry" and 1 for any other type name.
            if (nameGeometryType == "geometry")
                  FGeometryType=0 ;
            else
                  FGeometryType=1 ;
        }

        /// <summary>
        /// Read structure from master table or from underlying database
        /// </summary>
        protected internal void macroCheckMasterTable()
        {
            DRAROVEL_ShapeType type = new DRAROVEL_ShapeType();

            int tolerance = 0;
            int srid = 0;

            String g ;

            DRAROVEL_Extent extent = new DRAROVEL_Extent();

            // ReadMasterTable fills the geometry column, index column, shape type, tolerance, SRID
            // and extent by reference; when it returns false the catalog is read through
            // macroGetMetadata instead.
            if ( ReadMasterTable( this.Table, getCmd ( 51 ), ref FGeometryColumn, ref FIndexColumn, ref type, 
                ref tolerance, ref srid, ref extent
                ) )
            {
                // Master-table values win: the SRID becomes the FSrid text, and the default shape
                // type and extent are taken over.
                FSrid = IntToStr( srid ) ;
                this.DefaultShapeType = type ;

                this.Extent = extent ;

               // The type name is still read from the catalog: rows of entry 3 are scanned for the
               // geometry column. If it is not found, nameGeometryType keeps its previous value.
               oGisDb.sqlQueryOpen( Format( getCmd( 3), strName), 0) ;
               while (!oGisDb.sqlQueryEof ( 0 )){
                     g = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField( getCmd( 52) , 0));
                     if (g == FGeometryColumn){
                         nameGeometryType = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField( "TYPE_NAME", 0));
                         break;
                     }
                     oGisDb.sqlQueryMoveNext ( 0 ) ;
               }
               oGisDb.sqlQueryClose( 0 ) ;
            }
            else
                macroGetMetadata() ;
        }

        protected internal override object getFieldInternal(int _uid, string _field, int _cursor) {
            // Positions the cursor on _uid through macroFetchRecord, then reads the named field;
            // end of data or any read error returns Unassigned rather than throwing.
            macroFetchRecord(_uid, _cursor);

            if (!oGisDb.sqlQueryEof(_cursor)) {
                try {
                    return oGisDb.sqlQueryGetField(_field, _cursor);
                }
                catch {
                    return LorlaRel.NDK.__Global.Unassigned();
                }
            }
            else
                return LorlaRel.NDK.__Global.Unassigned();
        }

        override protected internal void setUp(){
            // Defaults are set before base.setUp: no R-tree, a spatial index assumed present and
            // forcing switched off.
            FUseRTree = false ;
                        
            FHasSpatialIndex = true;
            FForceSpatialIndex = false ;
                
            base.setUp();
            // Supported dimensions are XY, XYZ and XYZM.
            FSupportedDimensions = ConvertDimensionSet(
                new Set<DRAROVEL_DimensionType>( new DRAROVEL_DimensionType[ 3 ] {
                    DRAROVEL_DimensionType.XY, DRAROVEL_DimensionType.XYZ , DRAROVEL_DimensionType.XYZM
                } )
            );

            // Connecting also parses the configuration, which the metadata steps below depend on.
            macroConnect();

            if ( UseMasterTable )
                macroCheckMasterTable() ;
            else {
                macroGetMetadata() ;
                // The extent starts as no-world and is filled only from a spatial index bounding
                // box on geometry columns.
                DRAROVEL_Extent tmp_extent = GisNoWorld() ;

                if (nameGeometryType == "geometry") {
                    try {
                        oGisDb.sqlQueryOpen(Format(getCmd(8), Table), 0);
                        // No spatial index found: FHasSpatialIndex takes the ForceSpatialIndex
                        // setting and the query is closed.
                        if (oGisDb.sqlQueryEof(0)) {
                            FHasSpatialIndex = FForceSpatialIndex;
                            oGisDb.sqlQueryClose(0);
                        }
                        // With an index row, each bounding box column (entries 10 to 13) that is
                        // not null replaces the matching extent side, and the index name is kept
                        // in FSpatialIndexName for the index hint in cursorFirst.
                        if (!oGisDb.sqlQueryEof(0)) {
                            try {
                                object s = oGisDb.sqlQueryGetField(getCmd(10), 0);
                                if (!VarIsNull(s) && !VarIsEmpty(s))
                                    tmp_extent.XMin = LorlaRel.NDK.__Global.VarToDouble(s);
                                s = oGisDb.sqlQueryGetField(getCmd(12), 0);
                                if (!VarIsNull(s) && !VarIsEmpty(s))
                                    tmp_extent.XMax = LorlaRel.NDK.__Global.VarToDouble(s);
                                s = oGisDb.sqlQueryGetField(getCmd(11), 0);
                                if (!VarIsNull(s) && !VarIsEmpty(s))
                                    tmp_extent.YMin = LorlaRel.NDK.__Global.VarToDouble(s);
                                s = oGisDb.sqlQueryGetField(getCmd(13), 0);
                                if (!VarIsNull(s) && !VarIsEmpty(s))
                                    tmp_extent.YMax = LorlaRel.NDK.__Global.VarToDouble(s);
                                s = oGisDb.sqlQueryGetField("name", 0);
                                if (!VarIsNull(s) && !VarIsEmpty(s))
                                    FSpatialIndexName = LorlaRel.NDK.__Global.VarToString(s);
                            }
                            finally {
                                oGisDb.sqlQueryClose(0);
                            }
                        }
                        // The extent is assigned even when some sides stayed no-world; any error
                        // while reading the index sets it to no-world.
                        this.Extent = tmp_extent;
                    }
                    catch (Exception) {
                        this.Extent = GisNoWorld();
                    }
                }
            }

            try{
                // Geography columns always use EPSG 4326. Otherwise FSrid is parsed, and any parse
                // or lookup error leaves the coordinate system unchanged.
                if (nameGeometryType == "geography")
                    SetCSByEPSG(4326);
                else
                if (!IsStringEmpty(FSrid) ){
                    try{
                        SetCSByEPSG(StrToInt( FSrid));
                    }
                    catch( Exception ){
                        //do nothing
                    }
                }
            }
            finally {
                // Query slot 0 is closed in finally, whichever branch ran.
                oGisDb.sqlQueryClose( 0 ) ;
            }

            // The structure is read last, after connection and metadata, and fixGEOUID and
            // idxGEOUID are reset to -1.
            macroQueryStructure() ;
            fixGEOUID = -1 ;
            idxGEOUID = -1 ;

            // File info text comes from the SQL Server resource string.
            FFileInfo = LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_FILEINFO_SQLMS );
        }

        protected internal override int cursorOpen() {
            // The base class picks the cursor number. The array grows to that number plus one; for
            // example cursor 3 on a 2-entry array gives length 4.
            int result = base.cursorOpen();

            if (result >= (cursorSql != null ? cursorSql.Length : 0))
                SetLength(ref cursorSql, result + 1);
            cursorSql[result].curInUse = true;
            // Fresh shape objects with no owner and UID -1, one per geometry kind; cursorClose
            // frees them.
            cursorSql[result].currPoint = new DRAROVEL_ShapePoint(null, null, false, -1, null);
            cursorSql[result].currMultipoint = new DRAROVEL_ShapeMultiPoint(null, null, false, -1, null);
            cursorSql[result].currArc = new DRAROVEL_ShapeArc(null, null, false, -1, null);
            cursorSql[result].currPolygon = new DRAROVEL_ShapePolygon(null, null, false, -1, null);
            cursorSql[result].currComplex = new DRAROVEL_ShapeComplex(null, null, false, -1, null);
            cursorSql[result].disableJoinPrimary = false;

            // Only cursors above 0 are opened on oGisDb; cursor 0 is not.
            if ( result > 0 )
               oGisDb.cursorOpen( result ) ;
            return result ;
        }

        protected internal override void cursorClose(int _cursor) {
            // Marks the slot free before its shape objects are released.
            cursorSql[_cursor].curInUse = false;

            int i ;
            LorlaRel.NDK.__Global.FreeObject( ref cursorSql[_cursor].currPoint );
            LorlaRel.NDK.__Global.FreeObject( ref cursorSql[_cursor].currMultipoint );
            LorlaRel.NDK.__Global.FreeObject( ref cursorSql[_cursor].currArc );
            LorlaRel.NDK.__Global.FreeObject( ref cursorSql[_cursor].currPolygon );
            LorlaRel.NDK.__Global.FreeObject( ref cursorSql[_cursor].currComplex );

            // Trims trailing free slots. With cursors 0 to 3 where 2 and 3 are free the array
            // shrinks to length 2; a free slot below a busy one stays.
            for (i = (cursorSql != null ? cursorSql.Length : 0) - 1; i >= 0; i--){
                if (!cursorSql[i].curInUse)
                    SetLength( ref cursorSql, i);
                else
                    break ;
            }

            // Cursor 0 is never closed on oGisDb, matching cursorOpen; the null check skips the
            // call when oGisDb is null.
            if (( _cursor > 0 ) && (oGisDb!= null))
               oGisDb.cursorClose( _cursor ) ;
            // The base close runs last, after the SQL-side state is cleared.
            base.cursorClose( _cursor ) ;
        }

        protected internal override void cursorFirst(
            int _cursor, bool _viewerCS, DRAROVEL_Extent _extent,
            string _query, DRAROVEL_Shape _shape, string _de9i, bool _skipDeleted
        )
        {
            // Code pages are copied to the layer and to the connection before the query is built,
            // so text conversion uses the current settings.
            iCodePage = CodePage;
            iOutCodePage = OutCodePage;
            iJoinCodePage = JoinCodePage;

            oGisDb.iCodePage = this.iCodePage;
            oGisDb.iOutCodePage = this.iOutCodePage;

            // The previous shape is dropped before the new query runs.
            cursorSql[_cursor].currShape=null;

            try {
                // With server-side DE-9IM and a spatial index, the base cursor gets no relation
                // shape or pattern; the relation test is left to the SQL built below.
                if ( FIsDe9iOnServerSide && FHasSpatialIndex )
                    base.cursorFirstInternal(
                        _cursor, _viewerCS, _extent, _query, null, "", _skipDeleted
                    ) ;
                else
                    base.cursorFirstInternal(
                        _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted
                    ) ;

                // prepareCandidates runs before the query; cursorNext takes from these candidates
                // when no database row yields a shape.
                prepareCandidates(_cursor);

                // The cursor's query text is expanded with the dialect macros, and the GEOUID
                // token is replaced by the alias-prefixed column from getCmdGEOUID(1).
                String expr = ExpandSQLMacros( cursorState[_cursor].curQuery, FSQLDialectList );
                expr = ReplaceSQLToken(expr, "GEOUID", getCmdGEOUID(1));

                // When fullSearch is set, the expression is not put into SQL and each row is
                // checked later in cursorNext through isInScope.
                cursorSql[_cursor].fullSearch = TestSQLTokens(expr, "ID,CATEGORY");

                if (JoinPrimary == null)
                    JoinPrimary = "";

                String jsql;
                // ORDER BY choice: none while the viewer paints and no JoinPrimary is set. It
                // orders by the prefixed index column when join ordering is disabled for this
                // cursor, no JoinPrimary is given or JoinPrimary names the index column, and by
                // JoinPrimary otherwise.
                if ((Viewer != null) && Viewer.InPaint && IsStringEmpty(JoinPrimary))
                    jsql = "";
                else if ((cursorSql[_cursor].disableJoinPrimary || IsStringEmpty(JoinPrimary)) ||
                        (CompareText(JoinPrimary, "GEOUID") == 0) ||
                        (CompareText(JoinPrimary, getCmdGEOUID(0)) == 0) ||
                        (CompareText(JoinPrimary, getCmdGEOUID(1)) == 0))
                    jsql = Format(" ORDER BY {0}", getCmdGEOUID(1)) ;
                else
                    jsql = Format(" ORDER BY {0}", JoinPrimary) ;

                string fsql;
                // The relation filter fsql is built only when server-side DE-9IM, a spatial index,
                // a shape and a pattern are all present.
                if (FIsDe9iOnServerSide && FHasSpatialIndex && (_shape != null) && !IsStringEmpty(_de9i)) {
                    // The shape is sent as hex WKB cast to varbinary and turned into the column's
                    // type with FSrid.
                    string shapeGeom = Format(
                        "{0}::STGeomFromWKB(cast(0x{1} as varbinary), {2})",
                        nameGeometryType,
                        GisExportWKB2Hex(_shape),
                        FSrid
                    );
                    string de9iPattern = _de9i;
                    // The pattern is padded with '*' to 9 characters, so "T" becomes "T********";
                    // a pattern of 9 or more characters is left as it is.
                    int padCount = 9 - (_de9i != null ? _de9i.Length : 0);
                    for (int i = 1; i <= padCount; i++)
                        de9iPattern += "*";
                    // STRelate is applied with the stored column cast to geometry.
                    fsql = Format(
                        "(select {1}.STRelate(cast([{0}] as geometry), \'{2}\'))",
                        FGeometryColumn,
                        shapeGeom,
                        de9iPattern
                    );
                }
                else
                    fsql = "";

                bool viewForcept;
                // viewForcept is true only for a bounded extent smaller than a quarter of the
                // layer's. For a 100x100 layer (10000) a 40x40 view (1600) uses the spatial
                // queries, while a 60x60 view (3600) does not.
                if (GisIsWholeWorld(cursorState[_cursor].curRawExtent) || 
                    GisIsNoWorld(cursorState[_cursor].curRawExtent))
                    viewForcept = false ;
                else
                    viewForcept = GisExtentArea(cursorState[_cursor].curExtent) < GisExtentArea(Extent) / 4;

                // Unfiltered branch: whole world, no spatial index or a large view. Entries 25 and
                // 26 add the relation filter and 27 and 28 add nothing, while 29 to 32 also add
                // the attribute expression; even entries join ViewFeatures on the index column.
                if (GisIsWholeWorld(cursorState[_cursor].curRawExtent) || !FHasSpatialIndex || !viewForcept) {
                    if (IsStringEmpty(expr) || cursorSql[_cursor].fullSearch) {
                        if (IsStringEmpty(ViewFeatures))
                            if (!IsStringEmpty(fsql))
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(25), Table, fsql, jsql),
                                    _cursor
                                );
                            else
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(27), Table, jsql),
                                    _cursor
                                );
                        else
                            if (!IsStringEmpty(fsql))
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(26), Table, ViewFeatures, fsql, getCmdGEOUID(0), getCmdGEOUID(0), jsql),
                                    _cursor
                                );
                            else
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(28), Table, ViewFeatures, getCmdGEOUID(0), getCmdGEOUID(0), jsql),
                                    _cursor
                                );
                    }
                    else
                        if (IsStringEmpty(ViewFeatures))
                            if (!IsStringEmpty(fsql))
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(29), Table, expr, fsql, jsql),
                                    _cursor
                                );
                            else
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(31), Table, expr, jsql),
                                    _cursor
                                );
                        else
                            if (!IsStringEmpty(fsql))
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(30), Table, ViewFeatures, expr, fsql, getCmdGEOUID(0), getCmdGEOUID(0), jsql),
                                    _cursor
                                );
                            else
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(32), Table, ViewFeatures, expr, getCmdGEOUID(0), getCmdGEOUID(0), jsql),
                                    _cursor
                                );
                }
                else {
                    // The cursor extent is clipped to ±1e37 before being written into the polygon
                    // text.
                    DRAROVEL_Extent altCursorState_curExtent = GisCommonExtent(cursorState[_cursor].curExtent,
                                                            GisExtent(-1e37, -1e37, 1e37, 1e37)) ;
                    String indexHint;
                   // An index hint is used only when the index is forced and its name is known
                   // from setUp.
                   if (FForceSpatialIndex && !IsStringEmpty(FSpatialIndexName))
                        indexHint = Format("WITH ( {0} )", FSpatialIndexName) ;
                   else
                        indexHint = "";
                    // Spatial branch: the polygon ring runs XMin YMin, XMax YMin, XMax YMax, XMin
                    // YMax and back to XMin YMin, followed by FSrid and the ORDER BY text.
                    if (IsStringEmpty(expr) || cursorSql[_cursor].fullSearch) {
                        if (IsStringEmpty(ViewFeatures))
                            if (!IsStringEmpty(fsql))
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(17), Table, indexHint, fsql, FGeometryColumn, nameGeometryType,
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      FSrid, jsql
                                    ), _cursor
                                );
                            else
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(19), Table, indexHint, FGeometryColumn, nameGeometryType,
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      FSrid, jsql
                                    ),
                                    _cursor
                                );
                        else
                            if (!IsStringEmpty(fsql))
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(18), Table, ViewFeatures, indexHint, fsql, FGeometryColumn, nameGeometryType,
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      FSrid, getCmdGEOUID(0), getCmdGEOUID(0), jsql
                                    ),
                                    _cursor
                                );
                            else
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(20), Table, ViewFeatures, indexHint, FGeometryColumn, nameGeometryType,
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      FSrid, getCmdGEOUID(0), getCmdGEOUID(0), jsql
                                    ),
                                    _cursor
                                );
                    }
                    else
                        if (IsStringEmpty(ViewFeatures))
                            if (!IsStringEmpty(fsql))
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(21), Table, indexHint, expr, fsql, FGeometryColumn, nameGeometryType,
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      FSrid, jsql
                                    ), _cursor
                                );
                            else
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(23), Table, indexHint, expr, FGeometryColumn, nameGeometryType,
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      FSrid, jsql
                                    ), _cursor
                                );
                        else
                            if (!IsStringEmpty(fsql))
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(22), Table, ViewFeatures, indexHint, expr, fsql, FGeometryColumn, nameGeometryType,
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      FSrid, getCmdGEOUID(0), getCmdGEOUID(0), jsql
                                    ), _cursor
                                );
                            else
                                oGisDb.sqlQueryOpen(
                                    Format(getCmd(24), Table, ViewFeatures, indexHint, expr, FGeometryColumn, nameGeometryType,
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      DotFloatToStr( altCursorState_curExtent.XMax),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMax),
                                      DotFloatToStr( altCursorState_curExtent.XMin),
                                      DotFloatToStr( altCursorState_curExtent.YMin),
                                      FSrid, getCmdGEOUID(0), getCmdGEOUID(0), jsql
                                    ), _cursor
                                );
                }
                // After opening, the cursor is reset, and cursorNext reads the first row without
                // advancing.
                cursorSql[_cursor].isEof = false;
                cursorSql[_cursor].isFirst = true;
                cursorNext(_cursor);
            }
            catch (Exception) {
                // Any error while building or opening the query leaves the cursor at end of data
                // instead of throwing.
                cursorSql[_cursor].isEof=true;
            }
        }

        override protected internal void cursorNext(int _cursor = 0) {
            try
            {
                int i = 0 ;
                while(true)
                {
                    // Stops at once on a cursor that is already at its end.
                    if (cursorEof(_cursor))
                        break ;

                    // Every 1000 rows HourglassShake is asked; when it returns true, scanning
                    // stops with no current shape.
                    ++i;
                    if ((i % 1000) == 0)
                        if (HourglassShake()) {
                            cursorSql[_cursor].currShape = null;
                            break;
                        }

                    cursorSql[_cursor].currShape = null;

                    // The first call after cursorFirst skips MoveNext, so the first row is not
                    // lost.
                    if (!(oGisDb.sqlQueryEof(_cursor)) && !cursorSql[_cursor].isFirst)
                        oGisDb.sqlQueryMoveNext(_cursor);

                    cursorSql[_cursor].isFirst = false;

                    // readShape runs only while rows remain.
                    if (!oGisDb.sqlQueryEof(_cursor))
                        readShape(_cursor);

                    // No database shape: take the next in-memory candidate. If none is left and
                    // the query is at its end, the cursor ends; otherwise the next row is tried.
                    if (cursorSql[_cursor].currShape == null) {
                        cursorSql[_cursor].currShape = nextCandidate(_cursor);
                        if (cursorSql[_cursor].currShape == null) {
                            if (oGisDb.sqlQueryEof(_cursor)) {
                                cursorSql[_cursor].isEof = true;
                                break;
                            }
                            continue;
                        }
                    }

                    // The shape is removed from the candidates so it is not returned a second time
                    // from memory.
                    removeCandidate(_cursor, cursorSql[_cursor].currShape);

                  
                    // Deleted shapes are skipped when the cursor was opened to skip them.
                    if (cursorState[_cursor].curSkipDeleted && cursorSql[_cursor].currShape.IsDeleted)
                        continue;

                    // A client-side scope check runs only when needed: editable shapes,
                    // full-search queries, a relation shape not handled on the server, shapes with
                    // SmartSize while painting, or no spatial index while join ordering is on.
                    // Shapes failing isInScope are skipped.
                    if ((cursorSql[_cursor].currShape.IsEditable || cursorSql[_cursor].fullSearch ||
                         (!(FIsDe9iOnServerSide && FHasSpatialIndex) && (cursorState[_cursor].curRelShape != null)) ||
                         ((Viewer != null) && Viewer.InPaint && (cursorSql[_cursor].currShape.SmartSize != 0)) ||
                         (!FHasSpatialIndex && !cursorSql[_cursor].disableJoinPrimary)) &&
                        !isInScope(cursorSql[_cursor].currShape, _cursor))
                        continue;
                    
                    // An accepted shape stays in currShape for cursorShape.
                    break;
                }
            }
            catch( Exception ) {
                // Any exception ends the cursor.
                cursorSql[_cursor].isEof=true;
            }
        }

        protected internal override bool cursorEof(int _cursor = 0) {
            // End of data is tracked only in cursorSql, set by cursorFirst and cursorNext.
            bool result = cursorSql [ _cursor].isEof ;
            
            return result;
        }

        protected internal override DRAROVEL_Shape cursorShape(int _cursor = 0) {
            DRAROVEL_Shape result  ;

            // Falls back to the base class when no SQL shape is current.
            if (cursorSql[_cursor].currShape != null)
                result = cursorSql[_cursor].currShape;
            else
                result = base.cursorShape(_cursor);
            return result;
        }

        override protected void doDestroy() {
            // Only the base teardown runs; the connection and cursor shapes are not released here.
            base.doDestroy();
            // do not dispose anything
        }

        /// <summary>
        ///   Create an instance.
        /// </summary>
        public DRAROVEL_LayerSqlMsSpatialAbstract() {
            // Exportable and Importable are added to the inherited subtypes.
            FSubType = ConvertSubTypeSet(
                ConvertSubTypeSet( FSubType ) +
                new Set<DRAROVEL_LayerSubType>( new DRAROVEL_LayerSubType[ 2 ] {
                    DRAROVEL_LayerSubType.Exportable, DRAROVEL_LayerSubType.Importable
                } )
            );
        }

        /// <summary>
        /// See <see cref="DRAROVEL_LayerAbstract.Build"/>.
        /// </summary>
        public override void Build(
                     string _path, DRAROVEL_Extent _extent,
                     DRAROVEL_ShapeType _type, DRAROVEL_DimensionType _dim
                    )
        {
            // The base Build runs first; read-only layers stop after it.
            base.Build(_path, _extent, _type, _dim);

            if (IsReadOnly)
                return;

            if (!String.IsNullOrEmpty(_path))
            {
                // With a path, a fresh instance of the same concrete type does the work and this
                // layer's connection stays untouched. It gets copies of the parameters, the
                // SQL-execute handler, the coordinate system and the password handler.
                DRAROVEL_LayerSqlMsSpatialAbstract tmp = Activator.CreateInstance(this.GetType()) as DRAROVEL_LayerSqlMsSpatialAbstract;
                tmp.FSQLParameters.Assign(this.FSQLParameters);
                try
                {
                    tmp.Path = _path;
                    tmp.oGisDb.OnSQLExecute = this.oGisDb.OnSQLExecute;
                    tmp.CS = this.CS;
                    tmp.FOnPassword = FOnPassword;
                    tmp.macroConnect();
                    try
                    {
                        try
                        {
                            // Master table creation and dropping the old table may fail without
                            // stopping the build; only macroTableCreate errors propagate.
                            tmp.macroMasterCreate();
                        }
                        catch
                        {
                        }
                        try
                        {
                            tmp.macroTableDrop();
                        }
                        catch
                        {
                        }
                        tmp.macroTableCreate(_extent, _type, _dim);
                    }
                    finally
                    {
                        // Disconnect and release always happen, in that order.
                        tmp.macroDisconnect();
                    }
                }
                finally
                {
                    LorlaRel.NDK.__Global.FreeObject( ref tmp );
                }
            }
            else
            {
                // Without a path this layer builds the table itself, without dropping an existing
                // table first.
                macroConnect();
                try
                {
                    try
                    {
                        macroMasterCreate();
                    }
                    catch
                    {
                    }
                    macroTableCreate(_extent, _type, _dim);
                }
                finally
                {
                    macroDisconnect();
                }
            }
        }

        /// <summary>
        /// See <see cref="DRAROVEL_LayerVector.ImportLayer"/>.
        /// </summary>
        public override void ImportLayer(
           DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent,
           DRAROVEL_ShapeType _type, String _scope, Boolean _truncated
        )
        {
            // Nothing happens for a read-only layer or a null source.
            if ( IsReadOnly || ( _layer == null ) )
                return ;

            int tolerance;
            DRAROVEL_Shape shp ;
            DRAROVEL_ShapeType uType  ;
            bool first  ;
            uint cnt = 0  ;
            // The source's last UID serves as the total in progress reports.
            int gMax = _layer.GetLastUid()  ;
            bool cellRebuildExtent = false ;

            Extent  = _layer.Extent ;

            uType   = _type ;
            first   = true ;

            // ViewFeatures is saved and put back in the outer finally, because the import clears
            // it.
            String vf = this.FViewFeatures;

            if ( _layer.Viewer != null )
                _layer.Viewer.BusyPrepare( _layer,
                    Format( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BUSY_SAVE ), Name )
                );

            // fire event
            if ( AssignedEventBusy() )
                FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, cellRebuildExtent ) );

            try {
                // drop existing
                try
                {
                    // Dropping the target runs on its own connection, and failures are ignored.
                    macroConnect() ;
                    macroTableDrop() ;
                    macroDisconnect() ;
                }
                catch ( Exception)
                {
                    // do nothing if cannot drop - create procedure will do this anyway
                }

                this.ViewFeatures = "";

                // Build with a zero extent creates the table again; the real extent is gathered
                // from imported shapes.
                Build( this.Path, GisExtent(0,0,0,0), _type, _layer. DefaultDimension) ;

                SupportedDimensions = _layer.SupportedDimensions;

                DefaultDimension = _layer.DefaultDimension;

                macroConnect();

                this.ViewFeatures = "";

                Fields.Clear() ;

                // prepare attribute format
                ImportStructure( _layer ) ;

                try
                {
                    tolerance = StrToInt(getCmd( 46));
                }
                catch(Exception)
                {
                    tolerance = 16 ;
                }

                // Field names are limited to the entry 46 width before macroTableAlter creates
                // columns for the structure taken from the source.
                PrepareExportFieldNames(tolerance);

                macroTableAlter( this) ;

                // The structure is exported after the columns exist, with their final names.
                ExportStructureToFLD() ;

                // save all shapes
                macroUpdateStart( ) ;
                // Batch mode wraps the whole shape loop and ends in finally together with
                // macroUpdateEnd.
                macroBeginBatchMode();
                try
                {
                    foreach (DRAROVEL_Shape sh in _layer.Loop(_extent, _scope))
                    {
                        // PrepareExportShape can return the source shape itself, a separate object
                        // or null; only a separate object is freed afterwards.
                        shp = sh.PrepareExportShape( CS, _extent, _truncated, true );
                        if ( shp != null )
                        try
                        {
                            // Deleted shapes and shapes of another type are skipped, unless the
                            // type is unknown, which accepts all.
                            if ( !shp.IsDeleted && ( shp.ShapeType == uType || uType ==  DRAROVEL_ShapeType.gisShapeTypeUnknown))
                            {
                                // The first accepted shape sets the extent and later ones widen
                                // it.
                                if ( first )
                                {
                                    Extent = shp.Extent ;
                                    first = false ;
                                }
                                else
                                    Extent = GisMaxExtent( Extent, shp.Extent ) ;
                                // Each shape is written in import mode, so it gets a new UID and
                                // all exportable fields.
                                macroShapeUpdate( shp, true );
                            }
                        }
                        finally
                        {
                        	if (sh != shp)
                        		LorlaRel.NDK.__Global.FreeObject( ref shp );
                        }

                        // Progress is reported when cnt % 100 == 1, which is the 2nd, 102nd, 202nd
                        // shape and so on; a viewer can request a stop through cellRebuildExtent.
                        if ( ( cnt % 100 ) == 1 )
                        {
                            if ( _layer.Viewer != null )
                            {
                               _layer.Viewer.BusyShake( _layer, sh.Uid, gMax, ref cellRebuildExtent ) ;
                               if (cellRebuildExtent)
                                   break ;
                            }

                            // fire event
                            if ( AssignedEventBusy() )
                                FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( sh.Uid, gMax, cellRebuildExtent ) );

                        }
                        cnt++ ;
                    }
                }
                finally {
                    // After the loop: commit, end batch mode, record extent and type in the master
                    // table, then create the spatial index if it is missing.
                    macroUpdateEnd();
                    macroEndBatchMode() ;
                    macroMasterUpdate(Extent, uType, "", DefaultDimension);
                    macroCreateSpatialIndex() ;
                    FIsModified = false ;
                }
            }
            finally {
                // The layer is reopened with cleared items and fields and its old ViewFeatures;
                // errors here are ignored.
                try {
                    macroDisconnect() ;
                    Items.Clear() ;
                    Fields.Clear() ;
                    FIsModified = false ;
                    FIsOpened = false;
                    ViewFeatures = vf;
                    Open();
                }
                catch ( Exception)
                {
                    // do nothing
                }

                // Busy state is released on every path.
                if ( _layer.Viewer != null )
                    _layer.Viewer.BusyRelease( _layer );

                // fire event
                if ( AssignedEventBusy() )
                    FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, cellRebuildExtent ) );
            }
        }

        /// <inheritdoc/>
        public override void MergeLayer(
           DRAROVEL_LayerVector _layer, DRAROVEL_Extent _extent,
           DRAROVEL_ShapeType _type, String _scope, bool _truncated, bool _restrict
        )
        {
            // Nothing happens for a read-only layer or a null source.
            if ( IsReadOnly )
                return ;

            if ( _layer == null )
                return ;

            int tolerance;
            DRAROVEL_Shape shp ;
            bool first ;
            DRAROVEL_ShapeType uType;
            uint cnt ;
            int gMax ;
            bool cellRebuildExtent = false;

            String vf = this.FViewFeatures;
            // Merge keeps the existing table and connects directly, without drop or Build.
            macroConnect();

            gMax = _layer.GetLastUid();
            Extent = Extent;

            // When the current extent is the whole world, the first merged shape replaces it;
            // otherwise shapes widen the existing extent.
            if ( GisIsWholeWorld( Extent ) )
                first = true ;
            else
                first = false ;
            cnt = 0 ;

            uType = _type ;

            if ( _layer.Viewer != null )
                _layer.Viewer.BusyPrepare( _layer,
                    Format( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BUSY_SAVE ), Name )
                );

            // fire event
            if ( AssignedEventBusy() )
                FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, cellRebuildExtent ) );

            try {
                try
                {
                    tolerance = StrToInt(getCmd( 46));
                }
                catch(Exception)
                {
                    tolerance = 16 ;
                }

                // ViewFeatures is cleared during the merge so attributes are written to Table; the
                // old value is put back in finally.
                ViewFeatures = "";

                PrepareExportFieldNames(tolerance);
                // Both layers' export names are prepared with the same width before MergeStructure
                // joins the field lists.
                _layer.PrepareExportFieldNames(tolerance, this != _layer);

                MergeStructure( _layer, _restrict, true ) ;

                macroUpdateStart( ) ;
                try {
                    foreach (DRAROVEL_Shape sh in _layer.Loop(_extent, _scope)) {
                        shp = sh.PrepareExportShape( CS, _extent, _truncated, true ) ;
                        if ( shp != null )
                        try
                        {
                            // Same filter, extent handling and import-mode writes as ImportLayer.
                            if ( !shp.IsDeleted && ( shp.ShapeType == uType || uType ==  DRAROVEL_ShapeType.gisShapeTypeUnknown))
                            {
                                if ( first )
                                {
                                    Extent = shp.Extent ;
                                    first = false ;
                                }
                                else
                                    Extent = GisMaxExtent( Extent, shp.Extent ) ;
                                macroShapeUpdate( shp,true );
                            }
                        }
                        finally
                        {
                        	if (sh != shp)
                        		LorlaRel.NDK.__Global.FreeObject( ref shp );
                        }

                        // Progress and stop requests work as in ImportLayer.
                        if ( ( cnt % 100 ) == 1 )
                        {
                            if ( _layer.Viewer != null )
                            {
                               _layer.Viewer.BusyShake( _layer, sh.Uid, gMax, ref cellRebuildExtent) ;
                               if (cellRebuildExtent)
                                   break ;
                            }

                            // fire event
                            if ( AssignedEventBusy() )
                                FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( sh.Uid, gMax, cellRebuildExtent ) );
                        }
                        cnt++ ;
                    }
                }
                finally {
                    // The master table is updated before macroUpdateEnd commits, and no spatial
                    // index is created here, unlike ImportLayer.
                    macroMasterUpdate(Extent, uType, Table, DefaultDimension);
                    macroUpdateEnd() ;
                    FIsModified = false ;
                }
            }
            finally {
                ViewFeatures = vf;

                if ( _layer.Viewer != null )
                    _layer.Viewer.BusyRelease( _layer );

                // fire event
                if ( AssignedEventBusy() )
                    FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, cellRebuildExtent ) );
            }
        }

        /// <summary>
        /// Rebuild structure cache.
        /// </summary>
        public void ReStructure() {
            // Rereads the columns from the database, replacing the current field list.
            macroQueryStructure() ;
        }

        /// <summary>
        /// See <see cref="DRAROVEL_LayerAbstract.GetAvailableLayers"/>.
        /// </summary>
        override public DRAROVEL_Strings GetAvailableLayers() {
            String s ;
            DRAROVEL_Strings result = new DRAROVEL_StringList() ;
            try {
                // Connects, lists values from entry 5 through the field named in entry 53, then
                // disconnects. Any error yields the names collected so far, possibly none.
                macroConnect() ;
                try {
                    oGisDb.sqlQueryOpen( getCmd( 5), 0) ;
                    while (!oGisDb.sqlQueryEof ( 0 ))
                    {
                        s = LorlaRel.NDK.__Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 53) , 0) ) ;

                        result.AddObject( s, 0 ) ;
                        oGisDb.sqlQueryMoveNext ( 0 ) ;
                    }
                }
                catch( Exception) {
                    // do nothing
                }
                finally{
                    oGisDb.sqlQueryClose( 0 ) ;
                    macroDisconnect() ;
                }
            }
            catch( Exception ) {
                // do nothing
            }

            return result;
        }

        /// <inheritdoc/>
        override public DRAROVEL_Shape GetShape(int _uid, int _cursor) {
            // Lookup order: the base class, then the cursor's current shape, then stepping the
            // cursor forward to its end.
            DRAROVEL_Shape result = base.GetShape(_uid, _cursor);
            if (result != null)
                return result;
            if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid)) {
                result = cursorShape(_cursor);
                return result;
            }
            while (!cursorEof(_cursor)) {
                cursorNext(_cursor);
                if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid)) {
                    result = cursorShape(_cursor);
                    return result;
                }
            }

            // Last resort: a fresh query for the UID window from entry 45 without join ordering;
            // uid 1200 reads UIDs 1200 to 1699. The flag is reset in finally.
            cursorSql[_cursor].disableJoinPrimary = true ;
            try {
                cursorFirst(_cursor, false, GisWholeWorld(),
                    Format(getCmd(45), getCmdGEOUID(2), _uid, getCmdGEOUID(2), _uid + 500), null, "", true
                ) ;
            }
            finally {
                cursorSql[_cursor].disableJoinPrimary = false ;
            }

            // Only the first shape of the window is checked; with ordering by UID that is _uid
            // when it exists, otherwise null is returned.
            if ((cursorShape(_cursor) != null) && (cursorShape(_cursor).Uid == _uid)) {
                result = cursorShape(_cursor);
                return result;
            }
            return result;
        }

        /// <inheritdoc/>
        override public int GetLastUid() {
            // Takes the larger of the table's MAX from macroUidLast and the base class value.
            int i = macroUidLast();
            int j = base.GetLastUid();
            if (i > j)
                j = i;
            return j;
        }

        /// <inheritdoc/>
        override public int GetNewUid() {
            // Each call reserves a UID through macroUidReserve, which writes a row; a read-only
            // layer gets -1.
            int result = macroUidReserve();

            return result;
        }

        /// <inheritdoc/>
        override public void SaveData() {
            // Read-only layers are never saved.
            if (IsReadOnly) return;

            iCodePage = CodePage;
            iOutCodePage = OutCodePage;
            iJoinCodePage = JoinCodePage;

            // base.SaveData runs before the table work.
            base.SaveData();

            int t;
            DRAROVEL_Shape shp;
            bool first;
            uint cnt = 0;
            // The progress total is the number of in-memory items, modified or not.
            int gMax = this.Items.Count;
            bool cellRebuildExtent = false;

            if (this.Viewer != null)
                this.Viewer.BusyPrepare(this, Format(LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BUSY_SAVE ), this.Name));

            try {
                macroConnect();
                // Column changes are applied before any shape is written, so the UPDATE and INSERT
                // parameters find their columns.
                macroTableAlter(this);

                first = true;
                ExportStructureToFLD();

                bool reload = false;

                macroUpdateStart();
                try {
                    for (t = 0; t < this.Items.Count; t++) {
                        shp = this.Items[t] as DRAROVEL_Shape;
                        // Only modified items are written; deleted ones are removed by UID.
                        if (!shp.IsModified) continue;

                        if (shp.IsDeleted) {
                            macroShapeDelete(shp.Uid);
                        }
                        else {
                            if (first) {
                                // The first updated shape replaces a no-world or whole-world layer
                                // extent, and each updated shape then widens it.
                                if (GisIsNoWorld(this.Extent) || GisIsWholeWorld(this.Extent))
                                    this.Extent = shp.Extent;
                                first = false;
                            }
                            this.Extent = GisMaxExtent(this.Extent, shp.Extent);

                            macroShapeUpdate(shp, false);

                            cnt++;

                            // Progress is reported every 100 updated shapes, on the 1st, 101st and
                            // so on. A stop request leaves the loop early, but the save still
                            // counts as completed for reload.
                            if (((cnt % 100) == 1) && (this.Viewer != null)) {
                                this.Viewer.BusyShake(this, t + 1, gMax, ref cellRebuildExtent);
                                if (cellRebuildExtent)
                                    break;
                            }
                        }
                    }

                    // reload stays false when the loop throws, so the items stay in memory.
                    reload = true ;
                }
                finally {
                    macroUpdateEnd();

                    if (reload) {
                        // The master table is updated only when at least one shape was updated,
                        // not for deletions alone.
                        if (!first)
                            macroMasterUpdate(this.Extent, this.DefaultShapeType, this.Table, this.DefaultDimension);

                        this.Items.Clear();
                    }

                    // Index creation, the structure reread and the modified flag reset run even
                    // after a failed loop.
                    macroCreateSpatialIndex();

                    macroQueryStructure();

                    FIsModified = false;

                    // Cursor 0's current shape is cleared, since the items it may refer to were
                    // just removed.
                    cursorSql[0].currShape = null;
                }

            }
            finally {
                if (this.Viewer != null)
                    this.Viewer.BusyRelease(this);
            }
        }

        /// <inheritdoc/>
        override public void Dormant(){
            // Besides the base work, query slot 0 and table slots 0 and 1 are closed; the
            // connection stays open.
            base.Dormant();
            oGisDb.sqlQueryClose( 0 ) ;
            oGisDb.sqlTableClose( 0 ) ;
            oGisDb.sqlTableClose( 1 ) ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass() {
            return DRAROVEL_LayerSqlMsSpatialAbstract.MetaClass.fInstance ;
        }

   #endregion Public


        #region MetaClass

        [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
        {
            /// <summary>
            /// Single shared instance returned by Instance and by GetMetaClass.
            /// </summary>
            internal static readonly DRAROVEL_LayerSqlMsSpatialAbstract.MetaClass fInstance = new DRAROVEL_LayerSqlMsSpatialAbstract.MetaClass() ;

            public static DRAROVEL_LayerSqlMsSpatialAbstract.MetaClass Instance
            { get { return fInstance; } }

            public override System.Type ActualType
             { get { return typeof(LorlaRel.NDK.DRAROVEL_LayerSqlMsSpatialAbstract); } }

            override public object @new () { throw new Exception("Attempt to create abstract class") ; }
        }
        #endregion
    }
}
//------------------------------ End of file ----------------------------------
