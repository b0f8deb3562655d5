namespace LorlaRel.NDK
{
    using System;

    // Entry points of the OGR (GDAL vector) library that __Global.LoadDLL binds, and the
    // binder it uses.
    public static partial class __Global
    {
        /// <summary>
        /// True once LoadDLL has loaded the OGR library (DLLHandle) and bound its entry points.
        /// </summary>
        internal static bool DLLLoaded;

        /// <summary>
        /// Binds _proc to the exported function _name of the library loaded in DLLHandle:
        /// IntPtr.Zero when the library does not export it. Goes through the RTL loader, so it
        /// works with a Windows DLL and with a shared object alike.
        /// </summary>
        internal static void bindOgrProc( ref IntPtr _proc, string _name )
        {
            _proc = LorlaRel.RTL.__Global.GetProcAddress( DLLHandle, _name );
        }

        // Addresses of the exported functions named beside them (IntPtr.Zero until LoadDLL
        // binds them); the callers reach them through delegates of their C signatures.
        internal static IntPtr _ogr_RegisterAllProc;   // OGRRegisterAll
        internal static IntPtr _ogr_CleanupAllProc;   // OGRCleanupAll
        internal static IntPtr _ogr_OpenProc;   // OGROpen
        internal static IntPtr _ogr_DS_DestroyProc;   // OGR_DS_Destroy
        internal static IntPtr _ogr_Dr_GetNameProc;   // OGR_Dr_GetName
        internal static IntPtr _ogr_DS_GetLayerProc;   // OGR_DS_GetLayer
        internal static IntPtr _ogr_DS_GetLayerByNameProc;   // OGR_DS_GetLayerByName
        internal static IntPtr _ogr_DS_GetLayerCountProc;   // OGR_DS_GetLayerCount
        internal static IntPtr _ogr_FD_GetFieldCountProc;   // OGR_FD_GetFieldCount
        internal static IntPtr _ogr_FD_GetFieldDefnProc;   // OGR_FD_GetFieldDefn
        internal static IntPtr _ogr_F_DestroyProc;   // OGR_F_Destroy
        internal static IntPtr _ogr_F_GetFieldAsStringProc;   // OGR_F_GetFieldAsString
        internal static IntPtr _ogr_F_GetFieldAsIntegerProc;   // OGR_F_GetFieldAsInteger
        internal static IntPtr _ogr_F_GetFieldAsDoubleProc;   // OGR_F_GetFieldAsDouble
        internal static IntPtr _ogr_F_GetFieldIndexProc;   // OGR_F_GetFieldIndex
        internal static IntPtr _ogr_F_GetFIDProc;   // OGR_F_GetFID
        internal static IntPtr _ogr_F_GetGeometryRefProc;   // OGR_F_GetGeometryRef
        internal static IntPtr _ogr_Fld_GetNameRefProc;   // OGR_Fld_GetNameRef
        internal static IntPtr _ogr_Fld_GetPrecisionProc;   // OGR_Fld_GetPrecision
        internal static IntPtr _ogr_Fld_GetTypeProc;   // OGR_Fld_GetType
        internal static IntPtr _ogr_Fld_GetWidthProc;   // OGR_Fld_GetWidth
        internal static IntPtr _ogr_G_ExportToWkbProc;   // OGR_G_ExportToWkb
        internal static IntPtr _ogr_G_WkbSizeProc;   // OGR_G_WkbSize
        internal static IntPtr _ogr_L_GetExtentProc;   // OGR_L_GetExtent
        internal static IntPtr _ogr_L_GetFeatureProc;   // OGR_L_GetFeature
        internal static IntPtr _ogr_L_GetGeomTypeProc;   // OGR_L_GetGeomType
        internal static IntPtr _ogr_L_GetLayerDefnProc;   // OGR_L_GetLayerDefn
        internal static IntPtr _ogr_L_GetNameProc;   // OGR_L_GetName
        internal static IntPtr _ogr_L_GetNextFeatureProc;   // OGR_L_GetNextFeature
        internal static IntPtr _ogr_L_GetSpatialRefProc;   // OGR_L_GetSpatialRef
        internal static IntPtr _ogr_L_ResetReadingProc;   // OGR_L_ResetReading
        internal static IntPtr _ogr_L_SetSpatialFilterRectProc;   // OGR_L_SetSpatialFilterRect
        internal static IntPtr _osr_ExportToWktProc;   // OSRExportToWkt
        internal static IntPtr _ogr_Dr_OpenProc;   // OGR_Dr_Open
        internal static IntPtr _ogr_Dr_TestCapabilityProc;   // OGR_Dr_TestCapability
        internal static IntPtr _ogr_Dr_CreateDataSourceProc;   // OGR_Dr_CreateDataSource
        internal static IntPtr _ogr_ReleaseDatasourceProc;   // OGRReleaseDataSource
        internal static IntPtr _ogr_GetDriverCountProc;   // OGRGetDriverCount
        internal static IntPtr _ogr_GetDriverProc;   // OGRGetDriver
        internal static IntPtr _ogr_GetDriverByNameProc;   // OGRGetDriverByName
        internal static IntPtr _ogr_DS_CreateLayerProc;   // OGR_DS_CreateLayer
        internal static IntPtr _ogr_F_CreateProc;   // OGR_F_Create
        internal static IntPtr _ogr_F_SetGeometryProc;   // OGR_F_SetGeometry
        internal static IntPtr _ogr_L_CreateFeatureProc;   // OGR_L_CreateFeature
        internal static IntPtr _ogr_Fld_CreateProc;   // OGR_Fld_Create
        internal static IntPtr _ogr_Fld_SetProc;   // OGR_Fld_Set
        internal static IntPtr _ogr_L_CreateFieldProc;   // OGR_L_CreateField
        internal static IntPtr _ogr_G_CreateFromWkbProc;   // OGR_G_CreateFromWkb
        internal static IntPtr _ogr_F_SetFieldIntegerProc;   // OGR_F_SetFieldInteger
        internal static IntPtr _ogr_F_SetFieldDoubleProc;   // OGR_F_SetFieldDouble
        internal static IntPtr _ogr_F_SetFieldStringProc;   // OGR_F_SetFieldString
        internal static IntPtr _ogr_F_SetFieldDateTimeProc;   // OGR_F_SetFieldDateTime
        internal static IntPtr _osr_NewSpatialReferenceProc;   // OSRNewSpatialReference
        internal static IntPtr _osr_DestroySpatialReferenceProc;   // OSRDestroySpatialReference
        internal static IntPtr _cpl_GetLastErrorMsgProc;   // CPLGetLastErrorMsg
    }
}
