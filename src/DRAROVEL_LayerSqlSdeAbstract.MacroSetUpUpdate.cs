/*
 * Reads and writes a layer's registration metadata in the SQL database behind oGisDb, and brackets
 * batch updates in one global transaction. macroInitSetUp connects and reads several metadata
 * queries in turn, each opened in query slot 0. From them it fills the coordinate offsets and
 * scales, the coordinate system, the shape and dimension sets, the storage kind, the index grid
 * sizes and the extents, and it detects a second SRID row. macroMasterUpdate writes those same
 * fields back through a chain of commands whose failures are mostly ignored. macroUpdateStart and
 * macroUpdateEnd must be called as a pair around updates: the first opens the transaction and the
 * second closes tables 0 to 2 and commits.
 */
using System;
using System.Data.Common;
using System.Security;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace LorlaRel.NDK
{
    using static LorlaRel.NDK.__Global;

    #region DRAROVEL_LayerSqlSdeAbstract
    public abstract partial class DRAROVEL_LayerSqlSdeAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        #region SDK

        #region macroInitSetUp
            /// <summary>
            /// Loads the layer definition from the database and fails only when the connection
            /// cannot be made or the layer row is missing. Every other missing or malformed field
            /// falls back to a default. Each query reuses slot 0, so every step reads the row the
            /// step before it opened.
            /// </summary>
            protected internal virtual void macroInitSetUp(
                )
            {
                DRAROVEL_LayerSqlSdeAbstract self = this;

                // Extent parts are gathered here and assigned to Extent in one step, so a failure
                // partway through leaves the default world extent set below, not a partial box.
                DRAROVEL_Extent lExtent = default(DRAROVEL_Extent);

                object v;

                // connect

                try
                {
                    // Any connection failure is rewrapped below as a layer SQL error that carries
                    // the table name and the underlying message.
                    macroConnect();
                }
                catch (Exception ex)
                {
                    throw new EGIS_Exception(
                        _rsrc(ref GIS_RS_ERR_LAYERSQLERROR),
                        Format(
                            _rsrc(ref GIS_RS_ERR_CONNECTION),
                            new object[] { Table, ex.Message }
                            ),
                        0
                        );
                }

                // The catalog only takes part in the name when one is set. A non-empty catalog is
                // first wrapped by command 197 before it is passed with schema and name into
                // command 25.
                if (IsStringEmpty(strCatalog) == true)
                    oGisDb.sqlQueryOpen(Format(self.getCmd(25),
                            new object[] { strCatalog, strSchema, strName }
                        ), 0);
                else
                    oGisDb.sqlQueryOpen(Format(self.getCmd(25),
                            new object[] { Format(self.getCmd(197), new object[] { strCatalog }), strSchema, strName }
                        ), 0);

                // No row means the layer is not registered, so the query is closed before throwing
                // to leave slot 0 free.
                if (oGisDb.sqlQueryEof(0) == true)
                {
                    oGisDb.sqlQueryClose(0);

                    throw new EGIS_Exception(
                          _rsrc(ref GIS_RS_ERR_LAYERNOEXIST),
                          Table,
                          0
                      );
                }

                // Offsets and scales come from the first row of command 25 and are written back
                // unchanged by macroMasterUpdate through commands 102 and 103.
                falseX = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(229), 0));
                falseY = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(230), 0));
                falseZ = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(231), 0));
                falseM = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(232), 0));

                scaleXY = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(233), 0));
                scaleZ = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(234), 0));
                scaleM = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(235), 0));

                // The WKT column is applied only when it holds a value. Otherwise the coordinate
                // system already on the layer stays as it was.
                v = oGisDb.sqlQueryGetField(self.getCmd(239), 0);
                if ((!VarIsNull(v) )&&(!VarIsEmpty(v)))
                    SetCSByWKT(VarToString(v));
 
                // Opens the second metadata query in the same slot 0. Here a non-empty catalog is
                // wrapped by command 195 instead of 197.
                if (IsStringEmpty(strCatalog) == true)
                    oGisDb.sqlQueryOpen(Format(self.getCmd(26),
                        new object[] { strCatalog, strSchema, strName }
                        ), 0);
                else
                     oGisDb.sqlQueryOpen(Format(self.getCmd(26),
                        new object[] { Format(self.getCmd(195), new object[] { strCatalog }), strSchema, strName }
                        ), 0);

                // The finally below closes slot 0 whichever of the nested reads fail. Each inner
                // try has its own fallback, so one bad field does not stop the others from
                // loading.
                try
                {
                    try
                    {
                        // The integer flag field drives shape type, dimensions and storage kind
                        // through bit tests. The same value is later rebuilt by prepareEflags in
                        // macroMasterUpdate.
                        eflags = VarToInt32(oGisDb.sqlQueryGetField(self.getCmd(225), 0));

                        // Bit 2 together with bit 262144 gives multipoint. For example eflags
                        // 262146 (2 + 262144) lands here, while eflags 2 alone falls to plain
                        // point. Each branch sets exactly one supported shape and makes it the
                        // default.
                        if ((eflags & 2) == 2 &&
                            (eflags & 262144) == 262144)
                        {
                            self.SupportedShapes = ConvertShapeSet(new Set<DRAROVEL_ShapeType>(
                                DRAROVEL_ShapeType.gisShapeTypeMultiPoint
                                ));
                            self.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
                        }
                        else if ((eflags & 2) == 2)
                        {
                            // Bit 2 without the multipoint bit. The bit tests run in this order,
                            // so a value with both 2 and 4 set still resolves to point.
                            self.SupportedShapes = ConvertShapeSet(new Set<DRAROVEL_ShapeType>(
                                DRAROVEL_ShapeType.gisShapeTypePoint)
                                );
                            self.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
                        }
                        else if ((eflags & 4) == 4)
                        {
                            self.SupportedShapes = ConvertShapeSet(new Set<DRAROVEL_ShapeType>(
                                DRAROVEL_ShapeType.gisShapeTypeArc
                                ));
                            self.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
                        }
                        else if ((eflags & 16) == 16)
                        {
                            self.SupportedShapes = ConvertShapeSet(new Set<DRAROVEL_ShapeType>(
                                DRAROVEL_ShapeType.gisShapeTypePolygon
                                ));
                            self.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
                        }
                        else
                        {
                            self.SupportedShapes = ConvertShapeSet(new Set<DRAROVEL_ShapeType>(
                                DRAROVEL_ShapeType.gisShapeTypePoint)
                                );
                            self.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
                        }

                        // Z and M are read independently of the shape bits. For example eflags
                        // 589824 (65536 + 524288) sets both and selects the ZM branch below.
                        hasElevation = (eflags & 65536) == 65536;
                        hasMeasure = (eflags & 524288) == 524288;

                        // Every branch includes 2D in the supported set. The default is the
                        // richest dimension the flags allow.
                        if (hasElevation && hasMeasure)
                        {
                            self.SupportedDimensions = ConvertDimensionSet(new Set<DRAROVEL_DimensionType>(
                                DRAROVEL_DimensionType.gisDimensionType2D, DRAROVEL_DimensionType.gisDimensionTypeZ,
                                DRAROVEL_DimensionType.gisDimensionTypeZM
                                ));
                            self.DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZM;
                        }
                        else if (hasElevation)
                        {
                            self.SupportedDimensions = ConvertDimensionSet(new Set<DRAROVEL_DimensionType>(
                                DRAROVEL_DimensionType.gisDimensionType2D, DRAROVEL_DimensionType.gisDimensionTypeZ
                                ));
                            self.DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ;
                        }
                        else if (hasMeasure)
                        {
                            self.SupportedDimensions = ConvertDimensionSet(new Set<DRAROVEL_DimensionType>(
                                DRAROVEL_DimensionType.gisDimensionType2D, DRAROVEL_DimensionType.gisDimensionTypeM
                                ));
                            self.DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeM;
                        }
                        else
                        {
                            self.SupportedDimensions = ConvertDimensionSet(new Set<DRAROVEL_DimensionType>(
                                DRAROVEL_DimensionType.gisDimensionType2D
                                ));
                            self.DefaultDimension = DRAROVEL_DimensionType.gisDimensionType2D;
                        }

                        // FDimension counts ordinates per vertex: 2 for 2D, 3 when either Z or M
                        // is present, 4 for ZM.
                        switch ( self.DefaultDimension )
                        {
                            case DRAROVEL_DimensionType.gisDimensionType2D: FDimension = 2; break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZ: FDimension = 3; break;
                            case DRAROVEL_DimensionType.gisDimensionTypeM: FDimension = 3; break;
                            case DRAROVEL_DimensionType.gisDimensionTypeZM: FDimension = 4; break;
                        }

                        // Storage kind is taken from the first matching bit in this order:
                        // 16777216, 33554432, 268435456, 67108864, then 134217728. storageType
                        // keeps the bit value and storageName the uppercased tail constant.
                        if ((eflags & 16777216) == 16777216)
                        {
                            storageType = 16777216;
                            storageName = UpperCase(GIS_TAIL_DBC);
                        }
                        else if ((eflags & 33554432) == 33554432)
                        {
                            storageType = 33554432;
                            storageName = UpperCase(GIS_TAIL_DBOR);
                        }
                        else if ((eflags & 268435456) == 268435456)
                        {
                            storageType = 268435456;
                            storageName = UpperCase(GIS_TAIL_DBIF);
                        }
                        else if ((eflags & 67108864) == 67108864)
                        {
                            storageType = 67108864;
                            storageName = UpperCase(GIS_TAIL_DBPG);
                        }
                        else if ((eflags & 134217728) == 134217728)
                        {
                            // For this bit on MS SQL, the storage name depends on a text
                            // configuration column. On other servers it is always the DBSG tail.
                            if (oGisDb.IsMsSql)
                            {
                                storageType = 134217728;
                                // The value is lowercased so the comparisons below are
                                // case-insensitive. If it matches none of them, storageName keeps
                                // whatever value it had before this call.
                                layerConfig = LowerCase(VarToString(oGisDb.sqlQueryGetField(self.getCmd(187), 0)));

                                // A plain "geometry" value is normalized to the native form, so
                                // the next test also matches and both forms end up as DBSG.
                                if (layerConfig == "geometry")
                                {
                                    storageName = UpperCase(GIS_TAIL_DBSG);
                                    layerConfig = LowerCase("native=\"mssqlspatial\"");
                                }

                                if (layerConfig == "native=\"mssqlspatial\"")
                                {
                                    storageName = UpperCase(GIS_TAIL_DBSG);
                                }

                                // "geography" maps to the separate DBSH tail.
                                if (layerConfig == "geography")
                                {
                                    storageName = UpperCase(GIS_TAIL_DBSH);
                                }
                            }
                            else
                            {
                                storageType = 134217728;
                                storageName = UpperCase(GIS_TAIL_DBSG);

                            }

                        }
                        else
                        {
                            // Slot 0 is closed before throwing. The throw is raised inside the
                            // try, so it is caught by the handler just below rather than leaving
                            // the method.
                            oGisDb.sqlQueryClose(0);

                            throw new EGIS_Exception(
                                   _rsrc(ref GIS_RS_ERR_UNTESTED),
                                   "",
                                   0
                               );

                        }
                    }
                    catch (Exception)
                    {
                        // Any failure while reading the flags, including unknown storage bits,
                        // falls back to a point default with DBC storage. The supported shape and
                        // dimension sets are left as they were.
                        self.DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
                        storageType = 16777216;
                        storageName = UpperCase(GIS_TAIL_DBC);
                    }

                    try
                    {

                        // Three index grid sizes, written back as the second to fourth arguments
                        // of command 100.
                        idxGridSize1 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(226), 0));
                        idxGridSize2 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(227), 0));
                        idxGridSize3 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(228), 0));
                    }
                    catch (Exception)
                    {
                        // Fallback when any grid field cannot be read: a single-level grid of
                        // 1000.
                        idxGridSize1 = 1000;
                        idxGridSize2 = 0;
                        idxGridSize3 = 0;
                    }

                    try
                    {
                        lExtent.XMin = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(178), 0));
                        lExtent.XMax = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(179), 0));
                        lExtent.YMin = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(180), 0));
                        lExtent.YMax = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(181), 0));
                        self.Extent = lExtent;
                    }
                    catch (Exception)
                    {
                        // With no readable bounds the layer is given the whole-world extent.
                        self.Extent = GisWholeWorld();
                    }

                    try
                    {
                        // Z and M ranges default to 0..0 when unreadable. macroMasterUpdate writes
                        // them back only for dimensions that include Z or M.
                        ZMin = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(182), 0));
                        ZMax = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(183), 0));
                    }
                    catch (Exception)
                    {
                        ZMin = 0;
                        ZMax = 0;
                    }

                    try
                    {
                        MMin = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(184), 0));
                        MMax = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(185), 0));
                    }
                    catch (Exception)
                    {
                        MMin = 0;
                        MMax = 0;
                    }
                }
                finally
                {
                    // Releases slot 0 before the optional second SRID query reuses it.
                    oGisDb.sqlQueryClose(0);

                }

                // opened file but it's second SRID layer
                try
                {
                    // Command 30 looks for an additional SRID row for the same layer. Its result
                    // only toggles isSecondarySrid and the second set of offsets.
                    if (IsStringEmpty(strCatalog) == true)
                        oGisDb.sqlQueryOpen(Format(self.getCmd(30),
                                new object[] { strCatalog, strSchema, strName}
                            ), 0);
                    else
                        oGisDb.sqlQueryOpen(Format(self.getCmd(30),
                                new object[] { Format(self.getCmd(195), new object[] { strCatalog }), strSchema, strName}
                            ), 0);

                    try
                    {
                        // The inner finally closes slot 0 even when a field read fails. The outer
                        // catch then marks the layer as having no secondary SRID.
                        if (!oGisDb.sqlQueryEof(0))
                        {
                            // The secondary offsets and scales use the same field names as the
                            // primary row but land in the separate *2 fields.
                            isSecondarySrid = true;

                            falseX2 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(229), 0));
                            falseY2 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(230), 0));
                            falseZ2 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(231), 0));
                            falseM2 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(232), 0));

                            scaleXY2 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(233), 0));
                            scaleZ2 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(234), 0));
                            scaleM2 = VarToDouble(oGisDb.sqlQueryGetField(self.getCmd(235), 0));

                            // A non-empty WKT here replaces the coordinate system set from the
                            // first row, so the secondary row's system wins when both exist.
                            v = oGisDb.sqlQueryGetField(self.getCmd(239), 0);
                            if ((!VarIsNull(v)) && (!VarIsEmpty(v)))
                                SetCSByWKT(VarToString(v));
                       }
                        else
                        {
                            isSecondarySrid = false;
                        }
                    }
                    finally
                    {
                        oGisDb.sqlQueryClose(0);
                    }
                }
                catch (Exception)
                {
                    // Any failure, including the open itself, is treated as "no secondary SRID".
                    isSecondarySrid = false;
                }
                
                // For DBIF and DBPG storage, a csId that is zero or negative after loading is
                // replaced by authSrId.
                if ( ( storageName == UpperCase( GIS_TAIL_DBIF )) ||
                     ( storageName == UpperCase( GIS_TAIL_DBPG )))
                    if ( csId <= 0 ) 
                        csId = authSrId;
            }
#endregion
#region macroMasterCreate
            /// <summary>
            /// Returns at once for read-only layers and does nothing further in either case.
            /// </summary>
            protected internal virtual void macroMasterCreate()
            {
                DRAROVEL_LayerSqlSdeAbstract self = this;

                if (self.IsReadOnly) return;
            }
#endregion

#region macroMasterUpdate
        /// <summary>
        /// Writes the layer's definition back to the metadata tables after a shape of _type has
        /// been stored. _name is not read here. Most steps swallow their exceptions, so a missing
        /// metadata table does not abort the update.
        /// </summary>
        protected override void macroMasterUpdate(
         DRAROVEL_Extent _extent,      
         DRAROVEL_ShapeType _type,      
         String _name,      
         DRAROVEL_DimensionType _dim  
        )
        {
            DRAROVEL_LayerSqlSdeAbstract self = this;

            if ( true )
            {
                // Read-only layers leave both the metadata and the shape sets untouched.
                if (self.IsReadOnly)
                    return;

                // _type is added to the existing supported set rather than replacing it, and
                // becomes the new default.
                self.SupportedShapes = ConvertShapeSet(ConvertShapeSet(self.SupportedShapes) + new Set<DRAROVEL_ShapeType>(_type));
                self.DefaultShapeType = _type;

                // Query slot 0 and table slots 0 to 2 are closed first, so the statements below
                // run with no cursor of this layer left open.
                oGisDb.sqlQueryClose(0);
                oGisDb.sqlTableClose(0);
                oGisDb.sqlTableClose(1);
                oGisDb.sqlTableClose(2);

                // prepare values for EFLAGS

                int eShapeType;

                // Maps the shape type to the numeric code passed to command 99: point 1,
                // multipoint 7, arc 9, polygon 10 plus 1 (11). Any other type gives 0.
                switch ((int)_type)
                {
                    case (int)DRAROVEL_ShapeType.gisShapeTypePoint: eShapeType = 1; break;
                    case (int)DRAROVEL_ShapeType.gisShapeTypeMultiPoint: eShapeType = 7; break;
                    case (int)DRAROVEL_ShapeType.gisShapeTypeArc: eShapeType = 9; break;
                    case (int)DRAROVEL_ShapeType.gisShapeTypePolygon: eShapeType = 11; break;
                    default: eShapeType = 0; break;
                }

                int eShapeDim;

                // Only two values are produced: 2 for unknown or 2D, and 3 for every dimension
                // that carries Z, M or both.
                if (self.DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeUnknown || self.DefaultDimension == DRAROVEL_DimensionType.gisDimensionType2D)
                {
                    eShapeDim = 2;
                }
                else
                {
                    eShapeDim = 3;
                }



                // The stored flag value is rebuilt from the new type and the current default
                // dimension, replacing the one read in macroInitSetUp.
                eflags = self.prepareEflags(_type, self.DefaultDimension);


                // create some things before inserting a new layer 

                    try
                    {
                        // Command 99 receives the shape code, the dimension code and the raw
                        // catalog, schema and name.
                        oGisDb.sqlExec(Format(self.getCmd(99)
                            , new object[] { eShapeType, eShapeDim, strCatalog, strSchema, strName}
                            ));
                    }
                    catch (Exception)
                    {
                        // it is no error, it is only first time as gis_geometry is not in list
                    }

                // The literal text null is sent for ranges the dimension does not carry. For
                // example a Z-only layer sends its Z range but null for both M bounds.
                String HomogenizeZMin = "null";
                String HomogenizeZMax = "null";
                String HomogenizeMMin = "null";
                String HomogenizeMMax = "null";

                // ZMin and ZMax are the values loaded by macroInitSetUp or set since, not taken
                // from _extent.
                if ((self.DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZM) || (self.DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZ))
                {
                    HomogenizeZMin = DotFloatToStr(ZMin);
                    HomogenizeZMax = DotFloatToStr(ZMax);
                }

                if ((self.DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeZM) || (self.DefaultDimension == DRAROVEL_DimensionType.gisDimensionTypeM))
                {
                    HomogenizeMMin = DotFloatToStr(MMin);
                    HomogenizeMMax = DotFloatToStr(MMax);
                }



 
                // Both branches send the same fifteen arguments to command 100. They differ only
                // in the catalog argument, which is wrapped by command 195 when non-empty.
                if (IsStringEmpty(strCatalog) == true)
                {
                    try
                    {
                        oGisDb.sqlExec(Format(self.getCmd(100),
                                new object[]
                                { 
                                    eflags, DotFloatToStr(idxGridSize1),DotFloatToStr(idxGridSize2),DotFloatToStr(idxGridSize3),
                                    DotFloatToStr(_extent.XMin),DotFloatToStr(_extent.YMin),
                                    DotFloatToStr(_extent.XMax),DotFloatToStr(_extent.YMax),
                                    HomogenizeZMin,
                                    HomogenizeZMax,
                                    HomogenizeMMin,
                                    HomogenizeMMax,
                                    strCatalog,
                                    strSchema, strName
                                }
                            ));
                    }
                    catch (Exception)
                    {
                        // it is no error, it is only first time as gis_layers is not in list
                    }
                }
                else
                {
                    try
                    {
                        // Same statement with the catalog wrapped by command 195.
                        oGisDb.sqlExec(Format(self.getCmd(100),
                                new object[]
                                { 
                                    eflags, DotFloatToStr(idxGridSize1),DotFloatToStr(idxGridSize2),DotFloatToStr(idxGridSize3),
                                    DotFloatToStr(_extent.XMin),DotFloatToStr(_extent.YMin),
                                    DotFloatToStr(_extent.XMax),DotFloatToStr(_extent.YMax),
                                    HomogenizeZMin,
                                    HomogenizeZMax,
                                    HomogenizeMMin,
                                    HomogenizeMMax,
                                    Format(self.getCmd(195), new object[] { strCatalog }),
                                    strSchema, strName
                                }
                            ));
                    }
                    catch (Exception)
                    {
                        // it is no error, it is only first time as gis_layers is not in list
                    }
                }
 
                // handling the ESRI case
                if ( storageName == UpperCase( GIS_TAIL_DBES ))
                    {
                        try
                        {
                            // This block runs only for DBES storage. Command 103 receives the
                            // offsets and scales with authSrId, while command 102 below receives
                            // srId.
                            oGisDb.sqlExec(Format(self.getCmd(103),
                                new object[]
                                { 
                                    DotFloatToStr(falseX), DotFloatToStr(falseY), DotFloatToStr(scaleXY),
                                    DotFloatToStr(falseZ), DotFloatToStr(scaleZ),
                                    DotFloatToStr(falseM), DotFloatToStr(scaleM),
                                    authSrId
                                }
                            ));
                        }
                        catch (Exception)
                        {
                            // it is no error, it is only first time as gis_layers is not in list
                        }

                        try 
                        {
                            // The object name is built from the schema and layerId. For example
                            // schema "dbo" with layerId 5 gives "dbo.S5_I".
                            oGisDb.sqlExec(Format(self.getCmd(20),
                                new object[]
                                { 
                                    strSchema + "." + "S" +IntToStr(layerId) + "_I"
                                }
                            ));
                        }
                        catch (Exception )
                        {
                            // it is no error, gis_dbs table does not exist
                        }
                        
                        // end ESRI with table features
                        try
                        {
                            // Same pattern with a "G" prefix and "_X" suffix ("dbo.G5_X" for the
                            // example above), plus the features table, the three grid sizes and
                            // authSrId.
                            oGisDb.sqlExec(Format(self.getCmd(249),
                                new object[]
                                { 
                                    strSchema + "." + "G" + IntToStr(layerId) + "_X",
                                    self.TableFeatures,
                                    idxGridSize1, idxGridSize2, idxGridSize3,
                                    authSrId
                                }
                            ));
                        }
                        catch (Exception)
                        {
                            // it is no error, gis_dbs table does not exist
                        } 
                    }

                    try
                    {
                        // Sits outside the DBES braces, so it runs for every storage kind. It
                        // writes the offsets and scales with srId.
                        oGisDb.sqlExec(Format(self.getCmd(102),
                            new object[]
                            { 
                                 DotFloatToStr(falseX), DotFloatToStr(falseY), DotFloatToStr(scaleXY),
                                DotFloatToStr(falseZ), DotFloatToStr(scaleZ),
                                DotFloatToStr(falseM), DotFloatToStr(scaleM),
                                srId
                            }
                        ));
                    }
                    catch (Exception)
                    {
                        // it is no error, probably oracle sdo_index_meta is not in list
                    }

                // For DBPG and DBIF storage, command 38 checks for an existing row for the schema
                // and name, and the layer is registered only when none is found.
                if ((storageName == UpperCase(GIS_TAIL_DBPG)) || (storageName == UpperCase(GIS_TAIL_DBIF)))
                {
                    try
                    {
                        oGisDb.sqlQueryOpen(Format(self.getCmd(38),
                           new object[] { strSchema, strName }
                           ), 0);

                        // The query is closed before sqlExec runs, so the insert never executes
                        // while slot 0 is still open.
                        if (oGisDb.sqlQueryEof(0))
                        {
                            oGisDb.sqlQueryClose(0);

                            // The DBPG variant also passes the layer's current extent. The DBIF
                            // variant passes only layerId, the features table and the geometry
                            // column name.
                            if (storageName == UpperCase(GIS_TAIL_DBPG))
                                oGisDb.sqlExec(Format(self.getCmd(252),
                                    new object[] { layerId, self.TableFeatures, nameColumnGeometry,
                                    DotFloatToStr(self.Extent.XMin), DotFloatToStr(self.Extent.YMin),
                                    DotFloatToStr(self.Extent.XMax), DotFloatToStr(self.Extent.YMax) }
                                    ));
                            else
                                oGisDb.sqlExec(Format(self.getCmd(253),
                                     new object[] { layerId, self.TableFeatures, nameColumnGeometry }
                                    ));
                        }

                    }
                    catch (Exception)
                    {
                        // it is no error, it as it is recreation process (gis_layers table is filled already)
                    }
                }

                // Runs the server-specific command once for each of the geometry, features and
                // index tables. A failure on one table skips the remaining ones.
                if ( oGisDb.IsMsSql)
                    try
                    {
                        oGisDb.sqlExec(Format(self.getCmd(137),
                            new object[] { self.TableGeometry }
                        ));
                        oGisDb.sqlExec(Format(self.getCmd(137),
                            new object[] { self.TableFeatures }
                        ));
                        oGisDb.sqlExec(Format(self.getCmd(137),
                            new object[] { self.TableIndex }
                        ));
                    }
                    catch (Exception)
                    {
                    }
                else if (oGisDb.IsOracle)
                    try {
                        // Oracle uses command 138 for the same three tables, again abandoning the
                        // rest after the first failure.
                        oGisDb.sqlExec( Format(self.getCmd(138),
                            new object[] { self.TableGeometry }
                        ) );
                        oGisDb.sqlExec( Format(self.getCmd(138),
                            new object[] { self.TableFeatures }
                        ) );
                        oGisDb.sqlExec( Format(self.getCmd(138),
                            new object[] { self.TableIndex }
                        ) );
                    } 
                    catch (Exception ) {
                    }
            }
        }

        #endregion

        #region macroUpdateStart
        /// <summary>
        /// Must be called before a batch of updates so that later statements run inside the global
        /// transaction that macroUpdateEnd commits.
        /// </summary>
        protected override void macroUpdateStart(
            )
        {
            // Resets the last unique id to -1 so the new batch does not reuse a value from an
            // earlier one.
            this.lastUid = -1;

            // Opens the global transaction that macroUpdateEnd commits.
            oGisDb.sqlTransactGlobalUpdateStart();
        }
        #endregion

        #region macroUpdateEnd
        /// <summary>
        /// Closes the batch that macroUpdateStart opened.
        /// </summary>
        protected override void macroUpdateEnd(
            )
        {

            // Table slots 0 to 2 are closed before committing, so no cursor on them stays open
            // across the commit.
            oGisDb.sqlTableClose(0);
            oGisDb.sqlTableClose(1);
            oGisDb.sqlTableClose(2);
            oGisDb.sqlTransactGlobalUpdateCommit();        
        }
        #endregion
        #endregion
    }
    #endregion
}
