/*
 * Reads an Osm file into a SQLite database built beside it, then turns that database into point,
 * line and polygon layers. LoadOSMFile runs seven steps in order: reconnect, create tables, parse
 * the file through a SAX handler that receives this provider, close tables, add indexes, fill the
 * nodes table and store a geometry for each way. The buildPoints, buildLines and buildPolygons
 * methods read rows back and write shapes through a direct write helper, adding tags with
 * fillElementProperties. All steps share Db and its numbered query slots, with slot 0 for outer
 * loops and slot 1 for nested lookups, so a method that uses slot 1 must not run while slot 1 is
 * already open. Progress goes to the viewer through busyShake, which stores lastPos and maxPos so
 * that busyShakeEx can repeat them.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using LorlaRel.RTL;

    /// <summary>
    ///   Provider for data extending from Osm.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_OsmProvider : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///    At which point we left.
        /// </summary>
        protected internal int lastPos;

        /// <summary>
        ///    End of processing.
        /// </summary>
        protected internal int maxPos;

        /// <summary>
        ///    Internal object for db usage.
        /// </summary>
        protected internal DRAROVEL_DbSqlite Db;

        /// <summary>
        ///    Path to the db.
        /// </summary>
        protected internal string DbPath;

        /// <summary>
        ///    Path to the file.
        /// </summary>
        protected internal string FilePath;

        /// <summary>
        ///    used in new Id proccedure.
        /// </summary>
        protected internal long ObjectId;

        /// <summary>
        ///    used in new Id procedure.
        /// </summary>
        protected internal long PosId;

        /// <summary>
        ///    used in new Id procedure.
        /// </summary>
        protected internal long FirstId;

        /// <summary>
        ///    used in new Id procedure.
        /// </summary>
        protected internal long LastId;

        /// <summary>
        ///    Element type.
        /// </summary>
        protected internal int ObjectType;

        /// <summary>
        ///    Relation type.
        /// </summary>
        protected internal string RelType;

        /// <summary>
        ///    Viewer object.
        /// </summary>
        protected internal DRAROVEL_Viewer vwr;

        /// <summary>
        ///   Destructor.
        /// </summary>
        protected override void doDestroy()
        {
            // FreeObject takes a ref object, so Db is moved into a local, freed, and cast back; Db
            // then holds whatever FreeObject leaves in the local instead of the old reference.
            object obj = Db;
            __Global.FreeObject( ref obj );
            Db     = obj as DRAROVEL_DbSqlite;

            // Db is released before the base teardown runs.
            base.doDestroy();
        }

        /// <summary>
        ///   Initialize a provider for Osm file.
        /// </summary>
        /// <param name="_path">
        ///   path to database
        /// </param>
        /// <param name="_viewer">
        ///   viewer object
        /// </param>
        public T_OsmProvider( string _path, object _viewer )
        {
            // A direct cast: a non-null argument that is not a DRAROVEL_Viewer throws
            // InvalidCastException, while null is accepted, and every later viewer call checks vwr
            // for null first.
            vwr = (DRAROVEL_Viewer)_viewer;
            // The database path is built from the source path's directory and file name with ".db"
            // appended, so the database always sits next to the Osm file it came from.
            DbPath = __Global.GetFilePath(_path) + __Global.GetFileName(_path) + ".db";
            FilePath = _path;

            // The constructor only creates and initialises the database object; no connection is
            // made until OpenDatabase or LoadOSMFile calls connectToDatabase.
            Db = new DRAROVEL_DbSqlite();
            Db.InitializeProvider();
            // The output code page is set once here, before any connection is opened.
            Db.iOutCodePage = 65001;
        }

        /// <summary>
        ///   Opens a database if exists.
        /// </summary>
        /// <returns>
        ///   true if success.
        /// </returns>
        public bool OpenDatabase()
        {
            bool result;

            result = false;
            // A missing database file gives false without connecting; this method never creates
            // the file, and only LoadOSMFile builds a new database.
            if(!__Global.SafeFileExists(DbPath))
                return result;

            // If connecting throws, the exception reaches the caller, and true is returned only
            // when the connection succeeds.
            connectToDatabase();

            result = true;
            return result;
        }

        /// <summary>
        ///   Close the db.
        /// </summary>
        /// <returns>
        ///   true if success.
        /// </returns>
        public bool CloseDatabase()
        {
            // Disconnects whatever the current state is and always reports true; LoadOSMFile
            // relies on this to drop any earlier connection before reconnecting.
            Db.sqlDisconnect();

            bool result;

            result = true;
            return result;
        }

        /// <summary>
        ///   Check if the db is valid.
        /// </summary>
        /// <returns>
        ///   true if success.
        /// </returns>
        public bool IsDatabaseValid()
        {
            bool result;

            result = true;
            return result;
        }

        /// <summary>
        ///   Load Osm to the database.
        /// </summary>
        /// <returns>
        ///   true if success.
        /// </returns>
        public bool LoadOSMFile()
        {
            // The busy display shows the formatted load message with FilePath, and the finally
            // block releases it even when a step throws.
            if (vwr != null )
                vwr.BusyPrepare(null, LorlaRel.RTL.__Global.Format(__Global._rsrc(ref __Global.GIS_RS_BUSY_DATA_LOAD), new object[]{(this.FilePath)}));

            // The order matters: tables must exist before parsing fills them, the indexes are
            // created only after the bulk inserts, and way geometries are built last because they
            // read the refreshed waysrefs data. Each busyShake call records step n of 7 in lastPos
            // and maxPos, so busyShakeEx calls inside the next step repeat that step. An exception
            // from any step reaches the caller, and true means every step finished.
            try
            {
                CloseDatabase();
                connectToDatabase();
                busyShake(1, 7);

                createTables();
                busyShake(2, 7);

                parseOsmFile();
                busyShake(3, 7);

                closeTables();
                busyShake(4, 7);

                createIndexes();
                busyShake(5, 7);

                fillNodesTable();
                busyShake(6, 7);

                buildWayGeometries();
                busyShake(7, 7);

                return true;
            }
            finally
            {
                if (vwr != null)
                    vwr.BusyRelease(null);
            }
        }

        /// <summary>
        ///   Parse the Osm file into the database.
        /// </summary>
        private void parseOsmFile()
        {
            // The whole parse runs in one global transaction; the commit below is reached only if
            // parsing did not throw, and this method does not roll back on failure.
            Db.sqlTransactGlobalUpdateStart();

            // The SAX handler is built with this provider, so the parser callbacks work against
            // this instance's Db and fields.
            var xml = new DRAROVEL_XML(new T_OsmSaxSqlHdl(this));
            try
            {
                try
                {
                    // If the source file is missing, nothing is parsed and no error is raised, so
                    // an empty transaction is committed.
                    if (__Global.SafeFileExists(FilePath))
                        xml.SAX.ParseURL(FilePath);
                }
                catch (Exception e)
                {
                    if (!__Global.IsStringEmpty(xml.ErrorMessage))
                        throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_TXTFILESTRUCT) + "" + xml.ErrorMessage, FilePath, xml.ErrorLine);

                    throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT) + "" + e.Message, FilePath, 0);
                }
            }
            finally
            {
                // The parser object is freed on both the success path and the failure path.
                object obj = xml;
                __Global.FreeObject(ref obj);
                xml = obj as DRAROVEL_XML;
            }

            Db.sqlTransactGlobalUpdateCommit();
        }

        /// <summary>
        ///   Connect to the database.
        /// </summary>
        private void connectToDatabase()
        {
            var config = new DRAROVEL_StringList();
            try
            {
                // The first entry of the connection list is DbPath. Further entries and the SQL
                // dialect text are appended to the list's Text.
                config.set_Values("", DbPath);
                config.set_Values("", "");
                config.set_Values("", "");
                config.set_Values("", "");
                config.Text = config.Text + "" + __Global.GetSQLDialect("");

                // The same string list is passed as both arguments of sqlInitialize and then to
                // sqlConnect, and it is freed in the finally block whether or not the connection
                // succeeds.
                Db.sqlInitialize(config, config);
                Db.sqlConnect((DRAROVEL_Strings)config);
            }
            finally
            {
                object obj = config;
                __Global.FreeObject(ref obj);
                config = obj as DRAROVEL_StringList;
            }
        }

        /// <summary>
        ///   Create tables.
        /// </summary>
        private void createTables()
        {
            //nodes
            Db.sqlExec("CREATE TABLE nodes(ID NUMERIC PRIMARY KEY, TAGS MEMO(MAX), CONTEXT MEMO(MAX))");

            //ways
            Db.sqlExec("CREATE TABLE ways(ID NUMERIC PRIMARY KEY, TAGS MEMO(MAX), XMIN DOUBLE, XMAX DOUBLE, YMIN DOUBLE, YMAX DOUBLE," +
                       "GEOMETRY BLOB(2147483647))");

            // Each waysrefs row links a way to one node through NODE_ID, with POS as its position;
            // fillNodesTable later rewrites ID from POS and the matching ways.ID.
            Db.sqlExec("CREATE TABLE waysrefs(ID NUMERIC PRIMARY KEY, NODE_ID NUMERIC, POS NUMERIC)");

            //relations
            Db.sqlExec("CREATE TABLE relations(ID NUMERIC PRIMARY KEY, TAGS MEMO(MAX), XMIN DOUBLE, XMAX DOUBLE, YMIN DOUBLE, YMAX DOUBLE, " +
                       "GEOMETRY BLOB(2147483647))");

            // buildRelations reads these rows by ID, keeps TYPE 'way' members, joins REF to
            // ways.ID and orders the members by ROLE.
            Db.sqlExec("CREATE TABLE relationsrefs(ID NUMERIC PRIMARY KEY, TYPE TEXT(MAX), ROLE TEXT(MAX), REF NUMERIC)");

            Db.sqlExec("");
        }

        /// <summary>
        ///   Create indexes.
        /// </summary>
        private void createIndexes()
        {
            // Each statement is followed by busyShakeEx, which refreshes the display at step 4 of
            // 7 set just before createIndexes, so the viewer stays live during long index builds.
            Db.sqlExec("CREATE INDEX ways_idx ON ways(ID)");
            busyShakeEx();

            Db.sqlExec("CREATE INDEX waysrefs_idx ON waysrefs(ID)");
            busyShakeEx();

            // The index covers waysrefs.NODE_ID, the column that the UPDATE in fillNodesTable
            // matches against ways.ID.
            Db.sqlExec("CREATE INDEX waysrefs_idx1 ON waysrefs(NODE_ID)");
            busyShakeEx();

            Db.sqlExec("CREATE INDEX relations_idx ON relations(ID)");
            busyShakeEx();

            Db.sqlExec("CREATE INDEX relrefs_idx ON relationsrefs(ID)");
            busyShakeEx();

            Db.sqlExec("");
            busyShakeEx();
        }

        /// <summary>
        ///   Closing all tables.
        /// </summary>
        private void closeTables()
        {
            // Table slots 0 through 5 are closed after parsing and before indexing; these are the
            // same numbered handles that buildWayGeometry later opens for writing with
            // sqlTableOpenWrite.
            Db.sqlTableClose(0);
            Db.sqlTableClose(1);
            Db.sqlTableClose(2);
            Db.sqlTableClose(3);
            Db.sqlTableClose(4);
            Db.sqlTableClose(5);
        }

        /// <summary>
        ///   Saving a nodes to the db.
        /// </summary>
        private void fillNodesTable()
        {
            // The nodes table is emptied first so that reloading does not insert an ID that is
            // already present, which would break the primary key.
            Db.sqlExec("DELETE FROM nodes");
            busyShakeEx();  

            // Each node's ID is its DELTA_ID, or 0 if that is null, plus its ID, or NODE_ID if ID
            // is null. For example, DELTA_ID null with ID 5 gives 5, and DELTA_ID 100 with ID null
            // and NODE_ID 7 gives 107.
            Db.sqlExec("INSERT INTO nodes(ID, TAGS, CONTEXT)" +
                       "SELECT IFNULL(DELTA_ID, 0) + IFNULL(ID, NODE_ID), TAGS, CONTEXT FROM claster_?xmlmemo");
            busyShakeEx(); 

            busyShakeEx(); 

            // Each waysrefs row gets ID = (POS - 1) + the ways.ID that equals its NODE_ID. For
            // example, POS 3 with a matching ways.ID of 1000 gives 1002. When no way matches, the
            // subquery returns NULL, and so does the sum.
            Db.sqlExec("UPDATE waysrefs SET ID = (waysrefs.POS - 1) + (SELECT IFNULL(ways.ID, waysrefs.NODE_ID) FROM ways WHERE waysrefs.NODE_ID = ways.ID)");
            busyShakeEx(); 
        }

        /// <summary>
        ///   Building geometries of all ways.
        /// </summary>
        private void buildWayGeometries()
        {
            // Every per-way write happens inside one global transaction, which is committed after
            // the loop. Query slot 0 drives this loop while buildWayGeometry uses query slot 1 and
            // table slot 0, so the slots never overlap.
            Db.sqlTransactGlobalUpdateStart();
            Db.sqlQueryOpen("", 0);
            Db.cursorOpen(1);
            // Table slot 0 is closed before the loop because each buildWayGeometry call reopens it
            // for writing.
            Db.sqlTableClose(0);

            while (!Db.sqlQueryEof(0))
            {
                // Field 0 is the way id and field 1 the kind, where 0 means a line and anything
                // else a polygon. The id is read as Int32 and then widened, so ids must fit in the
                // int range.
                long id = __Global.VarToInt32(Db.sqlQueryGetFieldById(0, 0));
                int kind = __Global.VarToInt32(Db.sqlQueryGetFieldById(1, 0));

                buildWayGeometry(id, kind);
                // Each way refreshes the busy display at step 6 of 7 without moving the progress
                // forward.
                busyShakeEx();

                Db.sqlQueryMoveNext(0);
            }

            Db.sqlQueryClose(0);
            Db.cursorClose(1);
            Db.sqlTableClose(0);
            busyShakeEx();

            Db.sqlTransactGlobalUpdateCommit();
            Db.sqlExec("");
        }

        /// <summary>
        ///   Building and storing a geometry of a single way.
        /// </summary>
        /// <param name="_id">
        ///   way id
        /// </param>
        /// <param name="_kind">
        ///   0 for line, otherwise polygon
        /// </param>
        private void buildWayGeometry( long _id, int _kind )
        {
            object geom = null;

            Db.sqlTableOpenWrite(0, "");
            // The way id is cast to int before it goes into the query text, the same int range
            // rule as the caller.
            Db.sqlQueryOpen("" + LorlaRel.RTL.__Global.IntToStr((int)_id) + "" + "", 1);

            double x, y;
            DRAROVEL_Shape shp;
            // Kind 0 produces an arc; any other value produces a polygon.
            if (_kind == 0)
                shp = new DRAROVEL_ShapeArc();
            else
                shp = new DRAROVEL_ShapePolygon();

            try
            {
                shp.Lock(DRAROVEL_Lock.gisLockInternal);
                // All points go into a single part, in the order the query returns them, with
                // field 0 as x and field 1 as y.
                shp.AddPart();

                while (!Db.sqlQueryEof(1))
                {
                    x = __Global.VarToDouble(Db.sqlQueryGetFieldById(0, 1));
                    y = __Global.VarToDouble(Db.sqlQueryGetFieldById(1, 1));
                    shp.AddPoint(__Global.GisPoint(x, y));

                    Db.sqlQueryMoveNext(1);
                }
                Db.sqlQueryClose(1);

                shp.Unlock();
                // The finished shape is exported to a variant before the shape is freed, so the
                // geometry written below does not depend on the shape object.
                shp.ExportToVAR(ref geom);

                // The row receives the way id, the shape's X and Y extent bounds, and then the
                // exported geometry.
                Db.sqlTableSetField(0, "", _id, -1);
                Db.sqlTableSetField(0, "", shp.Extent.XMin, -1);
                Db.sqlTableSetField(0, "", shp.Extent.XMax, -1);
                Db.sqlTableSetField(0, "", shp.Extent.YMin, -1);
                Db.sqlTableSetField(0, "", shp.Extent.YMax, -1);
                Db.sqlTableSetGeometry(0, "", geom, (DRAROVEL_MemoryStream)null);
            }
            finally
            {
                object obj = shp;
                __Global.FreeObject(ref obj);
                shp = obj as DRAROVEL_Shape;
            }

            // The row is posted only after the finally block, so if building or writing throws,
            // the row is never posted.
            Db.sqlTablePost(0);
        }

        /// <summary>
        ///   Creating a point geometries.
        /// </summary>
        /// <param name="_layer">
        ///   vector layer
        /// </param>
        internal protected void buildPoints( DRAROVEL_LayerVector _layer )
        {

            // The helper writes shapes straight into the layer; it is closed and freed in the
            // outer finally, and the layer config is saved only when everything succeeds.
            var dwh  = new DRAROVEL_LayerVectorDirectWriteHelper( _layer );
            object obj;
            try {
                DRAROVEL_Shape shp;
                long id;
                long pos;
                long count;

                // The point style is applied to the layer before the helper builds its point
                // storage, which uses the layer's path and extent.
                T_OsmStyler.SetPointLayer(_layer);

                dwh.Build(_layer.Path, _layer.Extent, DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionType2D );

                // The progress total comes from the nodes table, while the rows themselves come
                // from view_nodes.
                count = getElementsCount("SELECT COUNT(*) FROM nodes");
                // Cursor 1 stays open for the whole loop, because each row's tag lookup in
                // fillElementProperties runs on query slot 1 while slot 0 walks the nodes.
                Db.cursorOpen(1);
                Db.sqlQueryOpen("SELECT ID, LON, LAT, TAGS, CONTEXT FROM view_nodes", 0);
                try
                {
                    pos = 0;
                    while (!Db.sqlQueryEof(0))
                    {
                        shp = new DRAROVEL_ShapePoint() as DRAROVEL_Shape;
                        try
                        {
                            shp.Layer = _layer;
                            shp.Reset();
                            shp.Lock(DRAROVEL_Lock.gisLockInternal);
                            shp.AddPart();
                            // The point's x comes from LON in field 1 and its y from LAT in field
                            // 2.
                            shp.AddPoint(__Global.GisPoint(__Global.VarToDouble(Db.sqlQueryGetFieldById(1, 0)), __Global.VarToDouble(Db.sqlQueryGetFieldById(2, 0))));
                            shp.Unlock();

                            // Node ids are read as Int64 here, while ways and relations are read
                            // through Int32.
                            id = __Global.VarToInt64(Db.sqlQueryGetFieldById(0, 0));

                            fillElementProperties(shp, id);

                            dwh.AddShape(shp);

                            // Moving to the next row happens inside the try block, so a failure on
                            // a row frees its shape and leaves the loop with the exception.
                            Db.sqlQueryMoveNext(0);
                        }
                        finally
                        {
                            obj = shp;
                            __Global.FreeObject(ref obj);
                            shp = obj as DRAROVEL_Shape;
                        }

                        pos = pos + 1;
                        // Progress is reported every 1000 rows. For example, pos 2000 with count
                        // 5500 reports 2000 of 5500, and this also overwrites lastPos and maxPos.
                        if ((pos % 1000) == 0)
                            busyShake((int)(pos), (int)(count));
                    }
                }
                finally
                {
                    // The query and cursor are closed even when a row fails.
                    Db.sqlQueryClose(0);
                    Db.cursorClose(1);
                }
            } 
            finally
            {
                dwh.Close();
                obj = dwh;
                __Global.FreeObject(ref obj);
                dwh = obj as DRAROVEL_LayerVectorDirectWriteHelper;
            }

            SetFileConfigParams(_layer);
        }



        /// <summary>
        ///   Creating a line geometries.
        /// </summary>
        /// <param name="_layer">
        ///   vector layer
        /// </param>
        internal protected void buildLines( DRAROVEL_LayerVector _layer )
        {

            var dwh  = new DRAROVEL_LayerVectorDirectWriteHelper( _layer );
            object obj;
            try {
                DRAROVEL_Shape shp;
                long id;
                object geom;
                long pos;
                long count;

                T_OsmStyler.SetLineLayer(_layer);

                dwh.Build(_layer.Path , _layer.Extent , DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionType2D );

                // The progress total counts every way, whether or not it has a geometry.
                count = getElementsCount("SELECT COUNT(*) FROM ways");
                Db.cursorOpen(1);
                Db.sqlQueryOpen("SELECT ID, TAGS FROM ways", 0);
                try
                {
                    pos = 0;
                    while (!Db.sqlQueryEof(0))
                    {
                        shp = new DRAROVEL_ShapeArc() as DRAROVEL_Shape;
                        try
                        {
                            shp.Layer = _layer;
                            shp.Reset();
                            shp.Lock(DRAROVEL_Lock.gisLockInternal);
                            shp.AddPart();

                            // The stored geometry is imported into the arc after an empty part has
                            // been added.
                            geom = Db.sqlQueryGetGeomVAR("GEOMETRY", "", 0, false);
                            shp.ImportFromVAR(ref geom);

                            shp.Unlock();

                            id = __Global.VarToInt32(Db.sqlQueryGetFieldById(0, 0));

                            fillElementProperties(shp, id);

                            dwh.AddShape(shp);

                            Db.sqlQueryMoveNext(0);
                        }
                        finally
                        {
                            obj = shp;
                            __Global.FreeObject(ref obj);
                            shp = obj as DRAROVEL_Shape;
                        }

                        pos = pos + 1;
                        if ((pos % 1000) == 0)
                            busyShake((int)(pos), (int)(count));
                    }
                }
                finally
                {
                    Db.sqlQueryClose(0);
                    Db.cursorClose(1);
                }

                // Relations are appended only after query slot 0 and cursor 1 are closed, because
                // buildRelations opens both again for itself.
                buildRelations(dwh, false);
            } 
            finally
            {
                dwh.Close();
                obj = dwh;
                __Global.FreeObject(ref obj);
                dwh = obj as DRAROVEL_LayerVectorDirectWriteHelper;
            }

            SetFileConfigParams(_layer);
        }


        /// <summary>
        ///   Creating a polygon geometries.
        /// </summary>
        /// <param name="_layer">
        ///   vector layer
        /// </param>
        internal protected void buildPolygons( DRAROVEL_LayerVector _layer )
        {

            var dwh  = new DRAROVEL_LayerVectorDirectWriteHelper( _layer );
            object obj;
            try {
                DRAROVEL_Shape shp;
                long id;
                object geom;
                long pos;
                long count;

                T_OsmStyler.SetPolygonLayer(_layer);

                dwh.Build(_layer.Path , _layer.Extent , DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionType2D );

                // Unlike buildLines, only ways with a stored geometry are counted and read here.
                count = getElementsCount("SELECT COUNT(*) FROM ways where geometry IS NOT NULL");
                Db.cursorOpen(1);
                Db.sqlQueryOpen("SELECT ID, TAGS FROM ways where geometry IS NOT NULL", 0);
                try
                {
                    pos = 0;
                    while (!Db.sqlQueryEof(0))
                    {
                        shp = new DRAROVEL_ShapePolygon() as DRAROVEL_Shape;
                        try
                        {
                            shp.Layer = _layer;
                            shp.Reset();
                            shp.Lock(DRAROVEL_Lock.gisLockInternal);

                            // The polygon is filled directly from the stored geometry, with no
                            // separate empty part added first.
                            geom = Db.sqlQueryGetGeomVAR("GEOMETRY", "", 0, false); 
                            shp.ImportFromVAR(ref geom);
                                
                            shp.Unlock();

                            id = __Global.VarToInt32(Db.sqlQueryGetFieldById(0, 0));

                            fillElementProperties(shp, id);

                            dwh.AddShape(shp);

                            Db.sqlQueryMoveNext(0);
                        }
                        finally
                        {
                            obj = shp;
                            __Global.FreeObject(ref obj);
                            shp = obj as DRAROVEL_Shape;
                        }

                        pos = pos + 1;
                        if ((pos % 1000) == 0)
                            busyShake((int)(pos), (int)(count));
                    }
                }
                finally
                {
                    Db.sqlQueryClose(0);
                    Db.cursorClose(1);
                }

                // Multipolygon relations are added to the same helper after the ways, before the
                // helper is closed.
                buildRelations(dwh, true);
            } 
            finally
            {
                dwh.Close();
                obj = dwh;
                __Global.FreeObject(ref obj);
                dwh = obj as DRAROVEL_LayerVectorDirectWriteHelper;
            }

            SetFileConfigParams(_layer);
        }

        /// <summary>
        ///   Creating a line or polygon relation creometries.
        /// </summary>
        /// <param name="_dwh">
        ///   direct write helper
        /// </param>
        /// <param name="_poly">
        ///   polygon or line
        /// </param>
        internal protected void buildRelations( DRAROVEL_LayerVectorDirectWriteHelper _dwh, bool _poly )
        {

            Db.cursorOpen(1);
            // Query slot 0 lists relation ids whose TAGS text matches the LIKE pattern:
            // multipolygon for polygons and route for lines.
            if(_poly)
                Db.sqlQueryOpen("SELECT ID FROM relations WHERE TAGS LIKE '%type=multipolygon%'", 0);
            else
                Db.sqlQueryOpen(
                                "SELECT ID FROM relations WHERE TAGS LIKE '%type=route%'" +
                                " OR TAGS LIKE '%type=route%'"
                                , 0);
            
            while (!Db.sqlQueryEof(0))
            {
                // Relation ids are read as Int32 and then widened.
                long relationId = __Global.VarToInt32(Db.sqlQueryGetFieldById(0, 0));
                DRAROVEL_Shape shpRel;
                if (_poly)
                    shpRel = new DRAROVEL_ShapePolygon();
                else
                    shpRel = new DRAROVEL_ShapeArc();

                object obj;
                try
                {
                    shpRel.Layer = _dwh.Layer;
                    shpRel.Lock(DRAROVEL_Lock.gisLockInternal);
                    shpRel.Reset();

                    // Query slot 1 loads the relation's member ways in ROLE order, left-joined to
                    // their stored way geometry.
                    Db.sqlQueryOpen("SELECT a.TYPE, a.REF, b.geometry FROM relationsrefs as a " +
                                   "left outer join ways as b on a.REF = b.ID where " + 
                                   LorlaRel.RTL.__Global.IntToStr((int)relationId) + " = a.ID and a.TYPE == 'way' ORDER BY a.ROLE", 1);

                    var lst = new DRAROVEL_ObjectList();
                    try
                    {
                        while (!Db.sqlQueryEof(1))
                        {
                            // Each member's geometry goes into an arc whose Uid is the member's
                            // REF, and only members whose import gives a non-empty shape are kept.
                            object geom = Db.sqlQueryGetGeomVAR("", "", 1, false);
                            long refObj = __Global.VarToInt32(Db.sqlQueryGetField("REF", 1));

                            DRAROVEL_Shape shp = new DRAROVEL_ShapeArc((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, (int)refObj, (DRAROVEL_LayerVector)null, DRAROVEL_DimensionType.gisDimensionType2D);
                            shp.ImportFromVAR(ref geom);

                            if (!shp.IsEmpty)
                                lst.Add(shp);

                            Db.sqlQueryMoveNext(1);
                        }
                        // Slot 1 is closed before any fillElementProperties call, because that
                        // method reuses slot 1.
                        Db.sqlQueryClose(1);

                        int i, k;
                        DRAROVEL_Shape s;

                        k = lst.Count - 1;
                        for ( i = 0 ; i <= k ; i++ )
                        {
                            s = lst[i] as DRAROVEL_Shape;
                            // Each member is locked while its parts are read, and every part
                            // becomes its own part of the relation shape, copied point by point.
                            s.Lock(DRAROVEL_Lock.gisLockProjection);
                            if ( !s.IsEmpty )
                            {
                                int j, t;

                                t = s.GetNumParts() - 1;
                                for ( j = 0 ; j <= t ; j++ )
                                {
                                    shpRel.AddPart();
                                    int p, l;
                                    l = s.GetPartSize(j) - 1;
                                    for ( p = 0 ; p <= l ; p++ )
                                        shpRel.AddPointUnconditional3D(s.GetPoint3D(j, p));

                                }
                              
                                // The tags of every member way are merged into the relation shape.
                                // For example, members 7 and 9 of relation 42 set ID to 7 and then
                                // 9, and the call below sets it to 42, while TAGS keeps adding
                                // entries it does not already hold.
                                fillElementProperties(shpRel, s.Uid);

                            }
                            s.Unlock();
                        }
                    }
                    finally
                    {
                        obj = lst;
                        __Global.FreeObject(ref obj);
                        lst = obj as DRAROVEL_ObjectList;
                    }

                    shpRel.Unlock();

                    fillElementProperties(shpRel, relationId);
                    // A relation whose members added no points is not written.
                    if (!shpRel.IsEmpty)
                        _dwh.AddShape(shpRel);
                } 
                finally
                {
                    obj = shpRel;
                    __Global.FreeObject(ref obj);
                    shpRel = obj as DRAROVEL_Shape;
                }

                Db.sqlQueryMoveNext(0);
            }

            Db.sqlQueryClose(0);
            Db.cursorClose(1);
        }

        /// <summary>
        ///   Calls for Busy functions.
        /// </summary>
        /// <param name="_pos">
        ///   possition 
        /// </param>
        /// <param name="_end">
        ///   end of processing
        /// </param>
        internal protected void busyShake(int _pos, int _end)
        {
            bool abort = false;

            // The position and end are stored so that busyShakeEx can resend them later without
            // arguments.
            lastPos = _pos;
            maxPos = _end;

            if (vwr != null )
                vwr.BusyShake(null, _pos, _end, ref abort);

        }

        /// <summary>
        ///   Calls for Busy functions.
        /// </summary>
        internal protected void busyShakeEx()
        {
            bool abort = false;

            // The last stored pair is resent, which keeps the display responsive without moving
            // progress forward. After a build loop the pair holds row counts rather than step
            // numbers.
            if (vwr != null )
                vwr.BusyShake(null, lastPos, maxPos, ref abort);

        }

        /// <summary>
        ///   Get elements count.
        /// </summary>
        /// <param name="_sql">
        ///   sql query
        /// </param>
        internal protected long getElementsCount(string _sql)
        {
            long result;

            // The count is read from the first field of the first row on slot 0, so callers run
            // this method before opening their own slot 0 query. The value is read as Int32.
            Db.sqlQueryOpen(_sql, 0);
            try
            {
                result = __Global.VarToInt32(Db.sqlQueryGetFieldById(0, 0));
            }
            finally
            {
                Db.sqlQueryClose(0);
            }
            return result;
        }

        /// <summary>
        ///   Get all element properties and store it in shape.
        /// </summary>
        /// <param name="_shp">
        ///   Shape
        /// </param>
        /// <param name="_id">
        ///   Element id
        /// </param>
        private void fillElementProperties( DRAROVEL_Shape _shp , long _id )
        {
            // ID is set first, and the key and value rows for the element are read on query slot
            // 1, with the id formatted in invariant culture. Callers must not have slot 1 open.
            _shp.SetField("ID", _id);
            Db.sqlQueryOpen("SELECT TAG_KEY, TAG_VALUE FROM vtab_?Mxlmemo WHERE INDEX_VAL = " +
                            _id.ToString(System.Globalization.CultureInfo.InvariantCulture), 1);
            try
            {
                string key;
                string data;
                // TAGS starts from what the shape already holds, so repeated calls on one shape,
                // as in buildRelations, add to the text.
                var allTags = __Global.VarToString(_shp.GetField("TAGS"));

                while (!Db.sqlQueryEof(1))
                {
                    key = LorlaRel.RTL.__Global.Trim(__Global.VarToString(Db.sqlQueryGetFieldById(0, 1)));
                    data = LorlaRel.RTL.__Global.Trim(__Global.VarToString(Db.sqlQueryGetFieldById(1, 1)));
                    // Values that are empty after trimming are skipped entirely.
                    if (!__Global.IsStringEmpty(data))
                    {
                    
                        var idx = _shp.Layer.FindField(key);
                        if (idx == -1)
                        {
                            
                            // A key with no matching layer field is appended to TAGS as "key:
                            // data; ". For example, starting from empty TAGS, the key highway with
                            // the value residential gives "highway: residential; ". A position
                            // below StringFirst means the text was not found, so the same pair is
                            // never added twice.
                            var s = key + ": " + data + "; ";

                            if (LorlaRel.RTL.__Global.Pos(s, allTags) < __Global.StringFirst())
                            {
                                allTags = allTags + s;
                                _shp.SetField("TAGS", allTags);
                            }

                            // The layer's last field gets a new width of 250.
                            _shp.Layer.FieldInfo(_shp.Layer.Fields.Count - 1).NewWidth = 250;
                        }
                        else
                        {
                            // A key that matches a layer field is written to that field, and the
                            // field's new width is set back to its current width.
                            _shp.SetField(key, data);
                            if (_shp.Layer.FieldInfo(idx).NewWidth != _shp.Layer.FieldInfo(idx).Width)
                                _shp.Layer.FieldInfo(idx).NewWidth = _shp.Layer.FieldInfo(idx).Width;
                        }
                    }
                    Db.sqlQueryMoveNext(1);
                }
            }
            finally
            {
                Db.sqlQueryClose(1);
            }
        }

        /// <summary>
        ///   Save the params in ini file.
        /// </summary>
        /// <param name="_layer">
        ///   vector layer
        /// </param>
        private void SetFileConfigParams(DRAROVEL_LayerVector _layer)
        {
            // With a config file, the layer's parameters are written into it and the file is
            // saved; without one, the layer writes its own config.
            if (_layer.ConfigFile != null)
            {
                _layer.ParamsList.SaveToIni(_layer.ConfigFile);

                _layer.ConfigFile.Save();
            }
            else
                _layer.WriteConfig();
        }
    }

}
