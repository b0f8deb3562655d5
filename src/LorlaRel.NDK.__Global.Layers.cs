/*
 * Registers the built-in layer drivers from a fixed table and builds the file-filter line for one
 * kind of file. SelfRegisterLayers walks the table, looks up each class by name in the assembly of
 * DRAROVEL_LayerAbstract, and passes the classes it finds to RegisterLayer. A lock and a flag make
 * that walk run once per process. FillSupported looks a driver up in lstRegisteredLayers to name a
 * filter, then hands the line to AddFileFilter.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Global routines: registration of the built-in layer drivers.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        /// Built-in drivers are registered once; set before the first registration, because
        /// RegisterLayer itself calls SelfRegisterLayers.
        /// </summary>
        private static bool selfRegistered;

        /// <summary>
        /// Guards selfRegistered. A second thread that enters SelfRegisterLayers waits until the
        /// first has finished the whole table, then finds the flag set and returns. The lock is
        /// re-entrant on the same thread, so a nested call from RegisterLayer gets past it and is
        /// stopped only by the flag.
        /// </summary>
        private static readonly object selfRegisterLock = new object();

        /// <summary>
        /// One built-in driver: the layer class (by its name, so that a class left out of the
        /// build is simply not registered), its extensions and what it can do.
        /// </summary>
        private struct T_builtInDriver
        {
            /// <summary>
            /// Simple name of the layer class, looked up as "LorlaRel.NDK." + ClassName.
            /// </summary>
            public string ClassName;
            /// <summary>
            /// Extensions separated by ';' (e.g. ".jpg;.jpeg"); "" for drivers chosen by something
            /// other than a file extension, such as the database, network, OGR and GDAL entries.
            /// </summary>
            public string Extensions;
            public DRAROVEL_RegisteredLayerType LayerType;
            public DRAROVEL_RegisteredFormatType FormatType;
            /// <summary>
            /// Flags combined with '|'; SelfRegisterLayers turns them into a set with
            /// OperationsToSet before registering.
            /// </summary>
            public DRAROVEL_RegisteredOperationType Operations;

            public T_builtInDriver(string _class, string _ext, DRAROVEL_RegisteredLayerType _layerType,
                                   DRAROVEL_RegisteredFormatType _formatType,
                                   DRAROVEL_RegisteredOperationType _operations)
            {
                ClassName  = _class;
                Extensions = _ext;
                LayerType  = _layerType;
                FormatType = _formatType;
                Operations = _operations;
            }
        }

        /// <summary>
        /// Table of the built-in drivers.
        /// </summary>
        private static T_builtInDriver[] builtInDrivers()
        {
            // Short aliases keep the table rows on one line each.
            const DRAROVEL_RegisteredLayerType vec  = DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypeVector;
            const DRAROVEL_RegisteredLayerType pix  = DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypePixel;
            const DRAROVEL_RegisteredLayerType grd  = DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypeGrid;
            const DRAROVEL_RegisteredLayerType prj  = DRAROVEL_RegisteredLayerType.gisRegisteredLayerTypeProject;
            const DRAROVEL_RegisteredFormatType loc = DRAROVEL_RegisteredFormatType.gisRegisteredFormatTypeLocal;
            const DRAROVEL_RegisteredFormatType db  = DRAROVEL_RegisteredFormatType.gisRegisteredFormatTypeDatabase;
            const DRAROVEL_RegisteredFormatType net = DRAROVEL_RegisteredFormatType.gisRegisteredFormatTypeNetwork;
            const DRAROVEL_RegisteredOperationType r   = DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeRead;
            // Read, write and create; "all" adds merge and is given only to vector database
            // drivers.
            const DRAROVEL_RegisteredOperationType rwc = DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeRead |
                                                         DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeWrite |
                                                         DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeCreate;
            const DRAROVEL_RegisteredOperationType all = rwc |
                                                         DRAROVEL_RegisteredOperationType.gisRegisteredOperationTypeMerge;

            // A new array is built on each call. Registration follows the order of this table.
            // DRAROVEL_Utils.GIS_EXTENSION_DDF appears twice, for a vector driver (SDTS_TVP) and a
            // grid driver (SDTS_RPE).
            return new T_builtInDriver[] {
                // project
                new T_builtInDriver( "DRAROVEL_LayerProject", DRAROVEL_Utils.GIS_EXTENSION_PRJ, prj, loc, r ),
                // vector files
                new T_builtInDriver( "DRAROVEL_LayerTAB", DRAROVEL_Utils.GIS_EXTENSION_TAB, vec, loc, rwc ),
                new T_builtInDriver( "DRAROVEL_LayerCSV", DRAROVEL_Utils.GIS_EXTENSION_CSV, vec, loc, rwc ),
                new T_builtInDriver( "DRAROVEL_LayerGPX", DRAROVEL_Utils.GIS_EXTENSION_GPX, vec, loc, rwc ),
                new T_builtInDriver( "DRAROVEL_LayerDXF", DRAROVEL_Utils.GIS_EXTENSION_DXF, vec, loc, rwc ),
                new T_builtInDriver( "DRAROVEL_LayerGML", DRAROVEL_Utils.GIS_EXTENSION_GML, vec, loc, rwc ),
                new T_builtInDriver( "DRAROVEL_LayerDLG", DRAROVEL_Utils.GIS_EXTENSION_DLG, vec, loc, rwc ),
                new T_builtInDriver( "DRAROVEL_LayerDGN", DRAROVEL_Utils.GIS_EXTENSION_DGN, vec, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerE00", DRAROVEL_Utils.GIS_EXTENSION_E00, vec, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerGDF", DRAROVEL_Utils.GIS_EXTENSION_GDF, vec, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerSDTS_TVP", DRAROVEL_Utils.GIS_EXTENSION_DDF, vec, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerFGDB", DRAROVEL_Utils.GIS_EXTENSION_GDB, vec, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerLandXML", ".xml", vec, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerOGR", "", vec, loc, rwc ),
                // pixel and grid files
                new T_builtInDriver( "DRAROVEL_LayerTIFF", DRAROVEL_Utils.GIS_EXTENSION_TIF + ";" + DRAROVEL_Utils.GIS_EXTENSION_TIFF, pix, loc, rwc ),
                new T_builtInDriver( "DRAROVEL_LayerBIL", DRAROVEL_Utils.GIS_EXTENSION_BIL, pix, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerCADRG", DRAROVEL_Utils.GIS_EXTENSION_TOC, pix, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerECW", DRAROVEL_Utils.GIS_EXTENSION_ECW + ";" + DRAROVEL_Utils.GIS_EXTENSION_JP2, pix, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerMrSID", ".j2k", pix, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerJPG", ".jpg;.jpeg", pix, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerPNG", ".png", pix, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerGIF", ".gif", pix, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerGDAL", "", pix, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerADF", DRAROVEL_Utils.GIS_EXTENSION_ADF, grd, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerDEM", DRAROVEL_Utils.GIS_EXTENSION_DEM, grd, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerDTED", DRAROVEL_Utils.GIS_EXTENSION_DT0 + ";" + DRAROVEL_Utils.GIS_EXTENSION_DT1 + ";" + DRAROVEL_Utils.GIS_EXTENSION_DT2, grd, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerGRD", DRAROVEL_Utils.GIS_EXTENSION_GRD, grd, loc, r ),
                new T_builtInDriver( "DRAROVEL_LayerSDTS_RPE", DRAROVEL_Utils.GIS_EXTENSION_DDF, grd, loc, r ),
                // network services
                new T_builtInDriver( "DRAROVEL_LayerWMS", "", pix, net, r ),
                new T_builtInDriver( "DRAROVEL_LayerWebTiles", "", pix, net, r ),
                // databases
                new T_builtInDriver( "DRAROVEL_LayerSqlLibpq", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlPgisLibpq", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlPgisAdo", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlPgisAdoNet", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlOci", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlOgisOci", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlGmMsSpatialAdoNet", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlMsSpatialAdo", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlIfxAdo", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlSdeAdo", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlSdeOci", "", vec, db, all ),
                new T_builtInDriver( "DRAROVEL_LayerSqlSdoPcOci", "", vec, db, r ),
                new T_builtInDriver( "DRAROVEL_LayerSqlSdoTinOci", "", vec, db, r ),
                new T_builtInDriver( "DRAROVEL_LayerPixelStoreLibpq2", "", pix, db, r ),
                new T_builtInDriver( "DRAROVEL_LayerGeorasterOci", "", pix, db, r ),
                new T_builtInDriver( "DRAROVEL_LayerSDERasterAdo", "", pix, db, r ),
                new T_builtInDriver( "DRAROVEL_LayerSDERasterAdoNet", "", pix, db, r ),
                new T_builtInDriver( "DRAROVEL_LayerSDERasterOci", "", pix, db, r )
            };
        }

        /// <summary>
        /// Register the built-in layer drivers, once. Each driver is registered by the type of
        /// its layer class (so the class is initialised only when a layer is created); the
        /// driver name and description are the class name. Classes which are not part of this
        /// build are skipped.
        /// </summary>
        public static void SelfRegisterLayers()
        {
            // Both the test of the flag and the whole registration loop are under the lock, so no
            // thread sees the flag set while drivers are still being added.
            lock (selfRegisterLock)
            {
                if (selfRegistered)
                    return;
                // The flag is set before any RegisterLayer call. If it were set after the loop,
                // the first RegisterLayer would call SelfRegisterLayers, pass the re-entrant lock
                // and start the table again, recursing without end.
                selfRegistered = true;

                // Only this assembly is searched, so a driver class compiled into another assembly
                // is not found here.
                System.Reflection.Assembly asm = typeof(DRAROVEL_LayerAbstract).Assembly;
                foreach (T_builtInDriver drv in builtInDrivers())
                {
                    // Passing false makes GetType return null instead of throwing when the class
                    // is not in the build; the next line then skips it.
                    Type t = asm.GetType("LorlaRel.NDK." + drv.ClassName, false);
                    // Abstract classes and types that do not derive from DRAROVEL_LayerAbstract
                    // are skipped as well, so only classes that can be instantiated as layers are
                    // registered.
                    if ((t == null) || t.IsAbstract || !typeof(DRAROVEL_LayerAbstract).IsAssignableFrom(t))
                        continue;

                    // The class name serves as both driver name and description. The type itself
                    // is registered, not an instance.
                    RegisterLayer(t.Name, t.Name, t, drv.Extensions, drv.LayerType, drv.FormatType,
                                  OperationsToSet(drv.Operations), 100, false);
                }
            }
        }

        /// <summary>
        /// Add the filter line of one kind of file (e.g. project files) to the lists built by
        /// GisSupportedFiles; the description is the one of the registered driver of the first
        /// extension, or the extension itself when no driver is registered for it.
        /// </summary>
        /// <param name="_mode">file type group</param>
        /// <param name="_ext">patterns separated by ';' (e.g. "*.shp;*.shpz")</param>
        /// <param name="_common">extension to be listed among the common formats; empty for none</param>
        private static void FillSupported(DRAROVEL_FileType _mode, string _ext, string _common,
                                          DRAROVEL_StringList lst_files, DRAROVEL_StringList lst_names,
                                          DRAROVEL_StringList lst_project, DRAROVEL_StringList lst_vector,
                                          DRAROVEL_StringList lst_pixel, DRAROVEL_StringList lst_grid,
                                          DRAROVEL_StringList lst_all, DRAROVEL_StringList lst_common)
        {
            // Only the first pattern names the filter. For "*.shp;*.shpz" the first pattern is
            // "*.shp", which becomes ".shp" after the leading '*' is removed. An empty _ext gives
            // "".
            string first = _ext.Split(';')[0].Trim();
            if (first.StartsWith("*"))
                first = first.Substring(1);

            // Fallback name when no driver matches: ".shp" gives "SHP".
            string name = first.TrimStart('.').ToUpperInvariant();
            // lstRegisteredLayers may be null, for instance before any driver is registered; the
            // fallback name then stays.
            if (lstRegisteredLayers != null)
            {
                for (int i = 0; i < lstRegisteredLayers.Count; i++)
                {
                    // Entries that are not DRAROVEL_RegistredLayer are passed over.
                    DRAROVEL_RegistredLayer rl = lstRegisteredLayers[i] as DRAROVEL_RegistredLayer;
                    if ((rl != null) && rl.FitsExtension(first))
                    {
                        // The first registered driver that fits the extension wins, and the loop
                        // stops there. Its DriverInfo replaces the fallback name.
                        name = rl.DriverInfo;
                        break;
                    }
                }
            }

            // The full pattern list _ext, not just the first extension, goes into the filter.
            // AddFileFilter decides which of the lists receive the line.
            AddFileFilter(_mode, name, _ext, _common, lst_files, lst_names, lst_project, lst_vector,
                          lst_pixel, lst_grid, lst_all, lst_common);
        }
    }
}
