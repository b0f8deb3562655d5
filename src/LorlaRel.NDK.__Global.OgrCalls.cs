/*
 * Wraps the functions of the OGR vector library as typed managed calls, using addresses bound
 * elsewhere. Each wrapper hands its bound address and the export name to ogrCall. ogrCall turns
 * the address into a delegate of one of the private signature types, caches it per address under a
 * lock, and returns it so the wrapper can invoke it with handles, numbers and strings. An address
 * still at IntPtr.Zero makes the call throw before any native code runs. Option lists for new data
 * sources and layers are built in unmanaged memory by ogrStringList before the call and released
 * by ogrFreeList after it.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Extent of an OGR layer (OGREnvelope of ogr_core.h), in the order the library writes it.
    /// </summary>
    [StructLayout( LayoutKind.Sequential )]
    internal struct OGREnvelope
    {
        /// <summary>
        /// The layout is sequential, so the field order must stay MinX, MaxX, MinY, MaxY: the
        /// library fills the four doubles by position, and swapping two declarations would swap the
        /// values read back.
        /// </summary>
        public double MinX;
        public double MaxX;
        public double MinY;
        public double MaxY;
    }

    // Calls of the OGR (GDAL vector) library: each routine calls the function whose address
    // __Global.LoadDLL bound into the _*Proc field of the same name
    // (src/LorlaRel.NDK.__Global.Ogr.cs), with the C signature of the OGR API (GDAL 2 and later:
    // feature ids are 64-bit). A function the library does not export raises an EGIS_Exception.
    public static partial class __Global
    {
        #region binding

        /// <summary>
        /// Guards ogrDelegates, because the wrappers can be reached from several threads and a
        /// Dictionary must not be written from two threads at once.
        /// </summary>
        private static readonly object ogrLock = new object();
        /// <summary>
        /// Delegates already made, keyed by function address, so each export is wrapped once and
        /// not on every call; holding them here also keeps each delegate reachable for as long as
        /// the class lives.
        /// </summary>
        private static readonly Dictionary<IntPtr, Delegate> ogrDelegates = new Dictionary<IntPtr, Delegate>();

        /// <summary>
        ///   Delegate of type T for the function at _proc (made once per address).
        /// </summary>
        private static T ogrCall<T>( IntPtr _proc, string _name ) where T : class
        {
            // An unbound export fails here, with the export name carried in the exception, instead
            // of being called through a null pointer. That covers both a library that is not
            // loaded and one that lacks the function.
            if ( _proc == IntPtr.Zero )
                throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_FILEMAPPING ), _name, 0 );
            lock ( ogrLock )
            {
                Delegate d;
                // A cached delegate of another signature type does not fit T, so it is replaced by
                // a new one of type T; the address then stays cached with whichever type asked
                // last.
                if ( !ogrDelegates.TryGetValue( _proc, out d ) || !( d is T ) )
                {
                    d = Marshal.GetDelegateForFunctionPointer( _proc, typeof( T ) );
                    ogrDelegates[_proc] = d;
                }
                // After the check above, d is always a T, so the as-cast yields it and never null.
                return d as T;
            }
        }

        /// <summary>
        ///   NULL-terminated list of zero-terminated strings made from _list (IntPtr.Zero for
        ///   null); free it with ogrFreeList.
        /// </summary>
        private static IntPtr ogrStringList( string[] _list )
        {
            if ( _list == null )
                return IntPtr.Zero;
            // Allocates one pointer slot per string plus one for the closing NULL. For two strings
            // in a 64-bit process that is 24 bytes: the strings sit at offsets 0 and 8 and the
            // terminator at 16. An empty array still gets the single NULL slot, so it gives an
            // empty list, while a null array gives IntPtr.Zero.
            IntPtr res = Marshal.AllocHGlobal( ( _list.Length + 1 ) * IntPtr.Size );
            for ( int i = 0; i < _list.Length; i++ )
                Marshal.WriteIntPtr( res, i * IntPtr.Size, Marshal.StringToHGlobalAnsi( _list[i] ) );
            Marshal.WriteIntPtr( res, _list.Length * IntPtr.Size, IntPtr.Zero );
            return res;
        }

        private static void ogrFreeList( IntPtr _list )
        {
            if ( _list == IntPtr.Zero )
                return;
            // The list carries no count, so the loop runs until it reaches the NULL slot written
            // by ogrStringList. The strings are freed first and the pointer array last, because
            // the array holds their addresses.
            for ( int i = 0; ; i++ )
            {
                IntPtr s = Marshal.ReadIntPtr( _list, i * IntPtr.Size );
                if ( s == IntPtr.Zero )
                    break;
                Marshal.FreeHGlobal( s );
            }
            Marshal.FreeHGlobal( _list );
        }

        #endregion

        #region signatures

        /// <summary>
        /// Most type names encode the C signature. The first part after T_ogr_ or T_osr_ is the
        /// return type, and the letters after the next underscore are the parameters in order. The
        /// letters are v void, i int, l long, d double, p pointer, s string, r pointer by reference
        /// and b byte array. So T_ogr_p_sir returns a pointer and takes (string, int, ref IntPtr).
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_ogr_v();
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_ogr_v_p( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_ogr_v_pis( IntPtr _a, int _b, string _c );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_ogr_v_pii( IntPtr _a, int _b, int _c );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_ogr_v_pid( IntPtr _a, int _b, double _c );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_ogr_v_pdddd( IntPtr _a, double _b, double _c, double _d, double _e );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_ogr_v_psiiii( IntPtr _a, string _b, int _c, int _d, int _e, int _f );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate void T_ogr_dateTime( IntPtr _feature, int _field, int _year, int _month, int _day, int _hour, int _minute, int _second, int _tzFlag );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_ogr_i_p( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_ogr_i_ps( IntPtr _a, string _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_ogr_i_pi( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_ogr_i_pp( IntPtr _a, IntPtr _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_ogr_i_ppi( IntPtr _a, IntPtr _b, int _c );
        /// <summary>
        /// The byte array is passed as a pointer to its elements, so the library writes the WKB
        /// straight into it; it needs at least _ogr_G_WkbSize bytes.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_ogr_i_pib( IntPtr _a, int _b, byte[] _c );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_ogr_i_prp( IntPtr _a, ref IntPtr _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate int T_ogr_i_pprpi( IntPtr _a, IntPtr _b, ref IntPtr _c, int _d );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate long T_ogr_l_p( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate double T_ogr_d_pi( IntPtr _a, int _b );
        /// <summary>
        /// Functions that return library-owned text, such as names, field values and error
        /// messages, are declared with IntPtr returns. A string return type would make the
        /// marshaler free memory the library still holds, so callers read the text from the pointer
        /// instead.
        /// </summary>
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_p( IntPtr _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_s( string _a );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_si( string _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_pi( IntPtr _a, int _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_pl( IntPtr _a, long _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_ps( IntPtr _a, string _b );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_psp( IntPtr _a, string _b, IntPtr _c );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_sir( string _a, int _b, ref IntPtr _c );
        [UnmanagedFunctionPointer( CallingConvention.Cdecl )] private delegate IntPtr T_ogr_p_pspip( IntPtr _a, string _b, IntPtr _c, int _d, IntPtr _e );
        // The spatial reference constructors and the error text use the GDAL standard call.
        [UnmanagedFunctionPointer( CallingConvention.StdCall )] private delegate IntPtr T_osr_p();
        [UnmanagedFunctionPointer( CallingConvention.StdCall )] private delegate IntPtr T_osr_p_s( string _a );
        [UnmanagedFunctionPointer( CallingConvention.StdCall )] private delegate void T_osr_v_p( IntPtr _a );

        #endregion

        #region drivers and data sources

        /// <summary>
        /// Registers the library's format drivers, which OGROpen and OGRGetDriverByName search when
        /// opening data or looking up a driver.
        /// </summary>
        internal static void _ogr_RegisterAll()
        { ogrCall<T_ogr_v>( _ogr_RegisterAllProc, "OGRRegisterAll" )(); }

        internal static void _ogr_CleanupAll()
        { ogrCall<T_ogr_v>( _ogr_CleanupAllProc, "OGRCleanupAll" )(); }

        /// <summary>Opens the data source _name; _driver receives the driver that opened it.</summary>
        internal static IntPtr _ogr_Open( string _name, int _update, ref IntPtr _driver )
        { return ogrCall<T_ogr_p_sir>( _ogr_OpenProc, "OGROpen" )( _name, _update, ref _driver ); }

        internal static IntPtr _ogr_GetDriverByName( string _name )
        { return ogrCall<T_ogr_p_s>( _ogr_GetDriverByNameProc, "OGRGetDriverByName" )( _name ); }

        internal static IntPtr _ogr_Dr_GetName( IntPtr _driver )
        { return ogrCall<T_ogr_p_p>( _ogr_Dr_GetNameProc, "OGR_Dr_GetName" )( _driver ); }

        internal static int _ogr_Dr_TestCapability( IntPtr _driver, string _capability )
        { return ogrCall<T_ogr_i_ps>( _ogr_Dr_TestCapabilityProc, "OGR_Dr_TestCapability" )( _driver, _capability ); }

        /// <summary>
        /// _options goes through ogrStringList, so null gives a NULL list pointer. The finally
        /// frees the list whether the call returns or throws, including when ogrCall throws for an
        /// unbound export. The list therefore exists only while this call runs.
        /// </summary>
        internal static IntPtr _ogr_Dr_CreateDataSource( IntPtr _driver, string _name, string[] _options )
        {
            IntPtr opt = ogrStringList( _options );
            try
            {
                return ogrCall<T_ogr_p_psp>( _ogr_Dr_CreateDataSourceProc, "OGR_Dr_CreateDataSource" )( _driver, _name, opt );
            }
            finally
            {
                ogrFreeList( opt );
            }
        }

        internal static int _ogr_ReleaseDataSource( IntPtr _ds )
        { return ogrCall<T_ogr_i_p>( _ogr_ReleaseDatasourceProc, "OGRReleaseDataSource" )( _ds ); }

        internal static void _ogr_DS_Destroy( IntPtr _ds )
        { ogrCall<T_ogr_v_p>( _ogr_DS_DestroyProc, "OGR_DS_Destroy" )( _ds ); }

        internal static int _ogr_DS_GetLayerCount( IntPtr _ds )
        { return ogrCall<T_ogr_i_p>( _ogr_DS_GetLayerCountProc, "OGR_DS_GetLayerCount" )( _ds ); }

        internal static IntPtr _ogr_DS_GetLayer( IntPtr _ds, int _index )
        { return ogrCall<T_ogr_p_pi>( _ogr_DS_GetLayerProc, "OGR_DS_GetLayer" )( _ds, _index ); }

        internal static IntPtr _ogr_DS_GetLayerByName( IntPtr _ds, string _name )
        { return ogrCall<T_ogr_p_ps>( _ogr_DS_GetLayerByNameProc, "OGR_DS_GetLayerByName" )( _ds, _name ); }

        /// <summary>
        /// Builds and frees the option list as _ogr_Dr_CreateDataSource does. _srs is a spatial
        /// reference handle, such as one from _osr_NewSpatialReference, and _geomType is the
        /// library's geometry type code.
        /// </summary>
        internal static IntPtr _ogr_DS_CreateLayer( IntPtr _ds, string _name, IntPtr _srs, int _geomType, string[] _options )
        {
            IntPtr opt = ogrStringList( _options );
            try
            {
                return ogrCall<T_ogr_p_pspip>( _ogr_DS_CreateLayerProc, "OGR_DS_CreateLayer" )( _ds, _name, _srs, _geomType, opt );
            }
            finally
            {
                ogrFreeList( opt );
            }
        }

        #endregion

        #region layers

        /// <summary>Writes the layer extent (an OGREnvelope) to _envelope; 0 on success.</summary>
        internal static int _ogr_L_GetExtent( IntPtr _layer, IntPtr _envelope, int _force )
        { return ogrCall<T_ogr_i_ppi>( _ogr_L_GetExtentProc, "OGR_L_GetExtent" )( _layer, _envelope, _force ); }

        /// <summary>
        /// The int id is widened to the 64-bit id that T_ogr_p_pl passes, so only ids within int
        /// range can be asked for here.
        /// </summary>
        internal static IntPtr _ogr_L_GetFeature( IntPtr _layer, int _fid )
        { return ogrCall<T_ogr_p_pl>( _ogr_L_GetFeatureProc, "OGR_L_GetFeature" )( _layer, _fid ); }

        internal static int _ogr_L_GetGeomType( IntPtr _layer )
        { return ogrCall<T_ogr_i_p>( _ogr_L_GetGeomTypeProc, "OGR_L_GetGeomType" )( _layer ); }

        internal static IntPtr _ogr_L_GetLayerDefn( IntPtr _layer )
        { return ogrCall<T_ogr_p_p>( _ogr_L_GetLayerDefnProc, "OGR_L_GetLayerDefn" )( _layer ); }

        internal static IntPtr _ogr_L_GetName( IntPtr _layer )
        { return ogrCall<T_ogr_p_p>( _ogr_L_GetNameProc, "OGR_L_GetName" )( _layer ); }

        /// <summary>
        /// Returns the features in turn after _ogr_L_ResetReading, limited by any spatial filter
        /// from _ogr_L_SetSpatialFilterRect, and returns a zero pointer at the end. Each feature
        /// returned belongs to the caller and is released with _ogr_F_Destroy.
        /// </summary>
        internal static IntPtr _ogr_L_GetNextFeature( IntPtr _layer )
        { return ogrCall<T_ogr_p_p>( _ogr_L_GetNextFeatureProc, "OGR_L_GetNextFeature" )( _layer ); }

        internal static IntPtr _ogr_L_GetSpatialRef( IntPtr _layer )
        { return ogrCall<T_ogr_p_p>( _ogr_L_GetSpatialRefProc, "OGR_L_GetSpatialRef" )( _layer ); }

        internal static void _ogr_L_ResetReading( IntPtr _layer )
        { ogrCall<T_ogr_v_p>( _ogr_L_ResetReadingProc, "OGR_L_ResetReading" )( _layer ); }

        /// <summary>
        /// The rectangle is passed as minX, minY, maxX, maxY, which differs from the field order of
        /// OGREnvelope (MinX, MaxX, MinY, MaxY); copying an envelope's fields in declaration order
        /// would give a wrong rectangle.
        /// </summary>
        internal static void _ogr_L_SetSpatialFilterRect( IntPtr _layer, double _minX, double _minY, double _maxX, double _maxY )
        { ogrCall<T_ogr_v_pdddd>( _ogr_L_SetSpatialFilterRectProc, "OGR_L_SetSpatialFilterRect" )( _layer, _minX, _minY, _maxX, _maxY ); }

        internal static int _ogr_L_CreateField( IntPtr _layer, IntPtr _field, int _approxOK )
        { return ogrCall<T_ogr_i_ppi>( _ogr_L_CreateFieldProc, "OGR_L_CreateField" )( _layer, _field, _approxOK ); }

        internal static int _ogr_L_CreateFeature( IntPtr _layer, IntPtr _feature )
        { return ogrCall<T_ogr_i_pp>( _ogr_L_CreateFeatureProc, "OGR_L_CreateFeature" )( _layer, _feature ); }

        #endregion

        #region field definitions

        internal static int _ogr_FD_GetFieldCount( IntPtr _defn )
        { return ogrCall<T_ogr_i_p>( _ogr_FD_GetFieldCountProc, "OGR_FD_GetFieldCount" )( _defn ); }

        internal static IntPtr _ogr_FD_GetFieldDefn( IntPtr _defn, int _index )
        { return ogrCall<T_ogr_p_pi>( _ogr_FD_GetFieldDefnProc, "OGR_FD_GetFieldDefn" )( _defn, _index ); }

        internal static IntPtr _ogr_Fld_GetNameRef( IntPtr _field )
        { return ogrCall<T_ogr_p_p>( _ogr_Fld_GetNameRefProc, "OGR_Fld_GetNameRef" )( _field ); }

        internal static int _ogr_Fld_GetPrecision( IntPtr _field )
        { return ogrCall<T_ogr_i_p>( _ogr_Fld_GetPrecisionProc, "OGR_Fld_GetPrecision" )( _field ); }

        internal static int _ogr_Fld_GetType( IntPtr _field )
        { return ogrCall<T_ogr_i_p>( _ogr_Fld_GetTypeProc, "OGR_Fld_GetType" )( _field ); }

        internal static int _ogr_Fld_GetWidth( IntPtr _field )
        { return ogrCall<T_ogr_i_p>( _ogr_Fld_GetWidthProc, "OGR_Fld_GetWidth" )( _field ); }

        /// <summary>
        /// Creates a field definition that _ogr_Fld_Set can adjust and that _ogr_L_CreateField adds
        /// to a layer; _type is the library's field type code.
        /// </summary>
        internal static IntPtr _ogr_Fld_Create( string _name, int _type )
        { return ogrCall<T_ogr_p_si>( _ogr_Fld_CreateProc, "OGR_Fld_Create" )( _name, _type ); }

        internal static void _ogr_Fld_Set( IntPtr _field, string _name, int _type, int _width, int _precision, int _justify )
        { ogrCall<T_ogr_v_psiiii>( _ogr_Fld_SetProc, "OGR_Fld_Set" )( _field, _name, _type, _width, _precision, _justify ); }

        #endregion

        #region features

        /// <summary>
        /// _defn is a layer definition from _ogr_L_GetLayerDefn; the field indices used by the
        /// setters below refer to its fields.
        /// </summary>
        internal static IntPtr _ogr_F_Create( IntPtr _defn )
        { return ogrCall<T_ogr_p_p>( _ogr_F_CreateProc, "OGR_F_Create" )( _defn ); }

        internal static void _ogr_F_Destroy( IntPtr _feature )
        { ogrCall<T_ogr_v_p>( _ogr_F_DestroyProc, "OGR_F_Destroy" )( _feature ); }

        /// <summary>Feature id (the 64-bit id of the library taken as an int).</summary>
        internal static int _ogr_F_GetFID( IntPtr _feature )
        { return (int)ogrCall<T_ogr_l_p>( _ogr_F_GetFIDProc, "OGR_F_GetFID" )( _feature ); }

        internal static IntPtr _ogr_F_GetGeometryRef( IntPtr _feature )
        { return ogrCall<T_ogr_p_p>( _ogr_F_GetGeometryRefProc, "OGR_F_GetGeometryRef" )( _feature ); }

        /// <summary>
        /// Returns -1 when the feature has no field of that name, so check the result before using
        /// it as an index.
        /// </summary>
        internal static int _ogr_F_GetFieldIndex( IntPtr _feature, string _name )
        { return ogrCall<T_ogr_i_ps>( _ogr_F_GetFieldIndexProc, "OGR_F_GetFieldIndex" )( _feature, _name ); }

        /// <summary>
        /// Returns a pointer to text owned by the feature, which stays valid only while the feature
        /// lives; copy it before calling _ogr_F_Destroy.
        /// </summary>
        internal static IntPtr _ogr_F_GetFieldAsString( IntPtr _feature, int _index )
        { return ogrCall<T_ogr_p_pi>( _ogr_F_GetFieldAsStringProc, "OGR_F_GetFieldAsString" )( _feature, _index ); }

        internal static int _ogr_F_GetFieldAsInteger( IntPtr _feature, int _index )
        { return ogrCall<T_ogr_i_pi>( _ogr_F_GetFieldAsIntegerProc, "OGR_F_GetFieldAsInteger" )( _feature, _index ); }

        internal static double _ogr_F_GetFieldAsDouble( IntPtr _feature, int _index )
        { return ogrCall<T_ogr_d_pi>( _ogr_F_GetFieldAsDoubleProc, "OGR_F_GetFieldAsDouble" )( _feature, _index ); }

        internal static void _ogr_F_SetFieldString( IntPtr _feature, int _index, string _value )
        { ogrCall<T_ogr_v_pis>( _ogr_F_SetFieldStringProc, "OGR_F_SetFieldString" )( _feature, _index, _value ); }

        internal static void _ogr_F_SetFieldInteger( IntPtr _feature, int _index, int _value )
        { ogrCall<T_ogr_v_pii>( _ogr_F_SetFieldIntegerProc, "OGR_F_SetFieldInteger" )( _feature, _index, _value ); }

        internal static void _ogr_F_SetFieldDouble( IntPtr _feature, int _index, double _value )
        { ogrCall<T_ogr_v_pid>( _ogr_F_SetFieldDoubleProc, "OGR_F_SetFieldDouble" )( _feature, _index, _value ); }

        internal static void _ogr_F_SetFieldDateTime( IntPtr _feature, int _index, int _year, int _month, int _day, int _hour, int _minute, int _second, int _tzFlag )
        { ogrCall<T_ogr_dateTime>( _ogr_F_SetFieldDateTimeProc, "OGR_F_SetFieldDateTime" )( _feature, _index, _year, _month, _day, _hour, _minute, _second, _tzFlag ); }

        internal static int _ogr_F_SetGeometry( IntPtr _feature, IntPtr _geometry )
        { return ogrCall<T_ogr_i_pp>( _ogr_F_SetGeometryProc, "OGR_F_SetGeometry" )( _feature, _geometry ); }

        #endregion

        #region geometries and spatial references

        /// <summary>
        /// Gives the byte count of the geometry's WKB, which is the buffer size _ogr_G_ExportToWkb
        /// needs.
        /// </summary>
        internal static int _ogr_G_WkbSize( IntPtr _geometry )
        { return ogrCall<T_ogr_i_p>( _ogr_G_WkbSizeProc, "OGR_G_WkbSize" )( _geometry ); }

        /// <summary>Writes the WKB of the geometry (byte order _order: 1 little endian) to _buffer.</summary>
        internal static int _ogr_G_ExportToWkb( IntPtr _geometry, int _order, byte[] _buffer )
        { return ogrCall<T_ogr_i_pib>( _ogr_G_ExportToWkbProc, "OGR_G_ExportToWkb" )( _geometry, _order, _buffer ); }

        /// <summary>Geometry from the WKB at _wkb (_bytes -1: size not known); 0 on success.</summary>
        internal static int _ogr_G_CreateFromWkb( IntPtr _wkb, IntPtr _srs, ref IntPtr _geometry, int _bytes )
        { return ogrCall<T_ogr_i_pprpi>( _ogr_G_CreateFromWkbProc, "OGR_G_CreateFromWkb" )( _wkb, _srs, ref _geometry, _bytes ); }

        /// <summary>
        /// Creates a spatial reference that belongs to the caller and is released with
        /// _osr_DestroySpatialReference; _wkt may be null to get an empty reference.
        /// </summary>
        internal static IntPtr _osr_NewSpatialReference( string _wkt )
        { return ogrCall<T_osr_p_s>( _osr_NewSpatialReferenceProc, "OSRNewSpatialReference" )( _wkt ); }

        internal static void _osr_DestroySpatialReference( IntPtr _srs )
        { ogrCall<T_osr_v_p>( _osr_DestroySpatialReferenceProc, "OSRDestroySpatialReference" )( _srs ); }

        /// <summary>_wkt receives a text allocated by the library.</summary>
        internal static int _osr_ExportToWkt( IntPtr _srs, ref IntPtr _wkt )
        { return ogrCall<T_ogr_i_prp>( _osr_ExportToWktProc, "OSRExportToWkt" )( _srs, ref _wkt ); }

        /// <summary>
        /// The message sits in a buffer the library owns and overwrites on the next error, so
        /// callers copy it from the returned pointer before making further library calls.
        /// </summary>
        internal static IntPtr _cpl_GetLastErrorMsg()
        { return ogrCall<T_osr_p>( _cpl_GetLastErrorMsgProc, "CPLGetLastErrorMsg" )(); }

        #endregion
    }
}
