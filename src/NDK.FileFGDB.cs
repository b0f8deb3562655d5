/*
 * Wraps a native FGDB library behind one object that holds a database handle (FInstance) and at
 * most one current layer handle (FLayerH). The library is loaded on demand by INIT, and a
 * process-wide instance counter in __Global decides when doDestroy frees it. Open or New fill the
 * FConfig string list and obtain FInstance, either from the shared connection pool or from
 * FGDB_initialize. GetLayer then resolves the layer named in FConfig into FLayerH, its info text
 * and its extent, and the cursor and row methods pass FLayerH to the library, doing nothing or
 * returning zero, empty or a null pointer when no layer handle is held. Native status codes go
 * through fgdbCheck, which turns any non-zero code into an EGIS_Exception, while
 * GetAvailableLayers walks every layer's XML info to list layer names with an integer shape code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Each instance owns its FConfig list and borrows a pooled connection between Open and Close;
    /// the native library itself is shared by all instances through __Global.FLib and
    /// __Global.FInstanceCount.
    /// </summary>
    [StructLayout(LayoutKind.Auto,
                  CharSet = CharSet.Auto)
    ]
    public class DRAROVEL_FileFGDB : DRAROVEL_ObjectDisposable
    {
        #region Fields
 
        /// <summary>
        /// Set only after LoadDLL succeeds, so INIT loads the library at most once per instance;
        /// nothing in this class resets it.
        /// </summary>
        internal bool               FInit = false ;
        /// <summary>
        /// Native database handle given to every database-level FGDB_ call; Open copies it from the
        /// pooled connection and New sets it from FGDB_initialize. If Open's pool returns null it
        /// keeps whatever value it had before.
        /// </summary>
        internal System.IntPtr      FInstance ;
        /// <summary>
        /// Current native layer handle; every cursor and row method checks it with fgdbAssigned
        /// before calling the library. GetLayer sets it, Close sets it to zero, and
        /// GetAvailableLayers overwrites it for each layer it enumerates, leaving the last one in
        /// place.
        /// </summary>
        internal System.IntPtr      FLayerH ;
        /// <summary>
        /// Text returned by FGDB_layer_info for the layer in FLayerH; GetAvailableLayers loads it
        /// as an XML document to read each layer's name and shape type.
        /// </summary>
        internal string             FLayerInfo ;
        /// <summary>
        /// Bounding box of the current layer as filled by GetLayer; a NaN XMin is replaced by
        /// __Global.GisNoWorld so callers never see a NaN minimum X.
        /// </summary>
        internal DRAROVEL_Extent        FLayerExtent;
        /// <summary>
        /// Key-value settings that drive Open, New, Build and GetLayer, created in the constructor
        /// and released in doDestroy; the keys are looked-up strings and several methods read keys
        /// that others write.
        /// </summary>
        internal DRAROVEL_StringList    FConfig ;
        /// <summary>
        /// Pooled connection object returned by SharedConnections().OpenAny; it stays null until
        /// Open and is handed back and cleared by Close.
        /// </summary>
        internal object             FGDBConnection ;
        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Releases FConfig and, once the shared count reaches zero, the library; it does not call
        /// Close, so a connection taken by Open is only returned to the pool through Close.
        /// </summary>
        protected override void doDestroy()
        {
            // The instance count is shared by every DRAROVEL_FileFGDB, so the native library is
            // released only when the last live instance is destroyed. This decrement pairs with
            // the increment in the constructor; destroying an instance twice would release the
            // library while others still use it.
            __Global.FInstanceCount -- ;
            // FreeObject takes a ref object, so the field is copied into a local, freed, and the
            // field then receives whatever FreeObject leaves in that local; the same pattern
            // repeats for __Global.FLib and for the StringBuilder in Build.
            object config = FConfig ;
            __Global.FreeObject( ref config ) ;
            FConfig = config as DRAROVEL_StringList ;
            // Using <= 0 rather than == 0 still frees the library if the counter has gone below
            // zero.
            if( __Global.FInstanceCount <= 0 ) {
                object lib = __Global.FLib ;
                __Global.FreeObject( ref lib ) ;
                __Global.FLib = lib ;
            }

            base.doDestroy() ;
        }
        #endregion
#region Private Functions
        /// <summary>
        /// Returns true at once when the library is already loaded; otherwise calls LoadDLL with a
        /// looked-up library name. A failed load returns false and leaves FInit false, so a later
        /// call tries again.
        /// </summary>
        private bool INIT() {
            bool result ;

            result = false;
            if( FInit ) {
                result = true;
                return result //INIT
                                        ;
            }


            if ( !DRAROVEL_FGDBLib.LoadDLL( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                      .eRBOVaylL( 606470 ) ) ) {
                return false;
            }

            result = true ;
            // FInit is set only on this success path, so INIT returns early on later calls only
            // after a real load.
            FInit = true ;

            return result;
        } //INIT
#endregion

/// <summary>
/// Zero means success and returns without any effect. Any other code asks the library for its last
/// message through FGDB_errmsg(FInstance) and throws an EGIS_Exception that joins the
/// GIS_RS_ERR_FILEREAD resource text, a looked-up string, and the message formatted into another
/// looked-up pattern. GetLayer passes -1 to force the throw when a layer is not found, and the
/// message is then whatever the library last reported.
/// </summary>
private void fgdbCheck( int _code )
{
    if ( _code != 0 )
    {
        {
            string msg ;
            msg = __Global.asFGDBString
                                 ( DRAROVEL_FGDBLib.FGDB_errmsg( FInstance ) ) ;
            throw new EGIS_Exception( __Global._rsrc
                                      ( ref __Global.GIS_RS_ERR_FILEREAD ) +
                                      eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                      .eRBOVaylL( 606502 ) +
                                      LorlaRel.RTL.__Global.Format
                                      ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                      .eRBOVaylL( 606510 ),
                                        new object[]{   msg
                                                    } ), ""
                                        , 0
                                        //EGIS_Exception
                                    ) ;
        }

    }
}
#region Private Functions
        /// <summary>
        /// Wraps __Global.AssignedPtr so every cursor and row method uses the same test for a
        /// usable layer handle; Close makes it fail by storing a zero pointer.
        /// </summary>
        private bool fgdbAssigned( System.IntPtr _ptr )
        {
    bool result ;
    result = __Global.AssignedPtr( _ptr ) ;
    return result;
}
#endregion

#region Constructors & Destructors

        /// <summary>
        /// Pairs with doDestroy: the shared instance count goes up here and down there, and FConfig
        /// is created so Open and New can write to it at once.
        /// </summary>
        public DRAROVEL_FileFGDB()
        {
    ejPcHDdlodh07NoeFn.eRcFPtYr3upGjy7X7U.SLV0fFIsptsZtjvFft17() ;
    __Global.FInstanceCount ++ ;
    FConfig = new DRAROVEL_StringList();
    FGDBConnection = null ;
}
#endregion
#region Exported Functions

        /// <summary>
        /// When eIyZVkxnm(14204) is false the library is loaded and the path is stored in FConfig:
        /// a path whose extension equals a looked-up string is read as a parameter file, then
        /// stored under one key; any other path is stored under two keys. When it is true, INIT is
        /// skipped and the path goes under one key only. The connection is then taken from the
        /// shared pool using the value under another key. The method returns false only when INIT
        /// fails and true on every other path, even when the pool returns null.
        /// </summary>
        public  bool Open(
                        string _path       // Full pathname.
                       )
        {
            bool result ;
    if ( ! eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
           .eIyZVkxnm( 14204 ) )
    {
    result = INIT() ;
    if ( ! result )
        return result ;
            if ( __Global
                 .GetFileExt
                 ( _path )
                 == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                    .eRBOVaylL( 606518 ) )
            {
                // ReadSQLParamsFromPath fills FConfig with the settings found through _path before
                // the path key is written, so the explicit path value set next takes precedence
                // over a same-named entry from the file.
                __Global.ReadSQLParamsFromPath
                    ( _path, (DRAROVEL_Strings)FConfig ) ;

                FConfig.set_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                    .eRBOVaylL( 606534 ),
                                    _path ) ;
            }
            else
            {
                FConfig.set_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                    .eRBOVaylL( 606550 ),
                                    _path ) ;
                FConfig.set_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                    .eRBOVaylL( 606562 ),
                                    _path ) ;
            }
    }
    else
    {
    FConfig.set_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                        .eRBOVaylL( 606562 ),
                        _path ) ;
    }

            // The pool receives the whole FConfig list plus the TFGDBConnection metaclass
            // instance, with the other three arguments empty; the third argument is read from
            // FConfig under a key that Open does not write itself, so it must come from the
            // parameter file or an earlier setting.
            FGDBConnection =
                __Global.SharedConnections().OpenAny( ""
                                              , ""
                                              , FConfig.get_Values
                                                     ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                                       .eRBOVaylL( 606578 ) )
                                              , ""
                                              , FConfig
                                              , TFGDBConnection.MetaClass.Instance
                                        ) ;
            // A null result leaves FInstance untouched, so database-level calls keep using
            // whatever handle the instance held before.
            if( FGDBConnection != null )
            {
                FInstance = ( FGDBConnection as TFGDBConnection ).DB ;
            }

    return true ;
}
        /// <summary>
        /// Loads the library, reads settings through _path, records the path, and creates a fresh
        /// native handle. The target folder is built by GetPathAbsolute from the folder of _path
        /// and a FConfig value. FGDB_new runs only when that folder does not yet exist; if it
        /// exists, New returns true without calling FGDB_new. A native failure throws through
        /// fgdbCheck; only a failed INIT returns false.
        /// </summary>
        public  bool New(
                      string  _path // Full pathname.
                     )
        {
    bool result ;

    result = INIT() ;
    if ( ! result )
        return result ;
    __Global.ReadSQLParamsFromPath
         ( _path, (DRAROVEL_Strings)FConfig ) ;
    FConfig.set_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                        .eRBOVaylL( 606590 ),
                        _path ) ;
    // FInstance is replaced here before anything is created, so on the existing-folder path it
    // still holds this newly initialized handle.
    FInstance = DRAROVEL_FGDBLib.FGDB_initialize() ;

    string path ;
    path = __Global
           .GetPathAbsolute
                ( __Global
                  .GetFileDir
                  ( _path )
                , FConfig.get_Values
                          ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                            .eRBOVaylL( 606606 ) )
                ) ;

    // SafeDirectoryExists decides between creating and skipping; for example, if the resolved
    // folder already exists on disk, New returns true and FGDB_new is never called.
    if( !__Global.SafeDirectoryExists( path ) )
    {
        string olddir ;
        // The working directory is switched to the folder holding _path while the native create
        // runs. The finally block restores it even when fgdbCheck throws, so a failed create does
        // not leave the process in the wrong directory.
        olddir = __Global.ChangeDir( __Global.GetFileDir( _path ) ) ;
        try
        {
            // toFGDBAPI converts the path into the form the native call takes; a non-zero status
            // throws from fgdbCheck after the finally block has restored the working directory.
            fgdbCheck
                ( DRAROVEL_FGDBLib.FGDB_new( FInstance, __Global.toFGDBAPI( path ) ) ) ;
        }
        finally
        {
            __Global.RestoreDir( olddir ) ;
        }
    }

    return true ;
}
        /// <summary>
        /// Returns the pooled connection and clears both the connection and the layer handle, so
        /// every cursor and row method does nothing or returns its zero value until GetLayer runs
        /// again. FInstance keeps its old value.
        /// </summary>
        public void    Close()
        {
    __Global.SharedConnections()
             .CloseAny( FGDBConnection as TFGDBConnection ) ;
    FGDBConnection = null ;
    FLayerH = new IntPtr(0) ;
}
        /// <summary>
        /// Returns at once when eIyZVkxnm(14208) is false. Otherwise it reads the layer name from
        /// FConfig, tries to delete any layer of that name while ignoring every exception, then
        /// concatenates a definition from looked-up strings in three sections, each closed by
        /// appendCommonFields, and passes it with the layer name to CreateLayer. The StringBuilder
        /// is freed in the finally block even if a step throws.
        /// </summary>
        public  void Build(
                              string              _path,       // fullpath
                              DRAROVEL_Extent         _extent,     // default extent (XYZ)
                              DRAROVEL_ShapeType      _type,       // shape type
                              DRAROVEL_DimensionType  _dim,        // shape dimention type
                              DRAROVEL_CSCoordinateSystem _cs      // coordinate system
                          )
        {
    if ( ! eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
           .eIyZVkxnm( 14208 ) )
        return ;
string layerName ;

layerName = FConfig.get_Values( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                          .eRBOVaylL( 606618 ) ) ;
            try
            {
// Any exception from DeleteLayer is swallowed so that a missing layer cannot stop the build; its
// boolean result is also discarded.
DeleteLayer( layerName ) ;
            }
            catch ( Exception ) // intentionally ignored
            {
            }

        StringBuilder s = new StringBuilder();
        try
        {
            // The definition is plain concatenation, so the order of these appends is the order of
            // the text; moving or dropping one shifts everything after it.
            s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                      .eRBOVaylL( 606632 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 606712 ) ) ;
                      // The layer name is inserted through Format into two consecutive pieces;
                      // these are the only places the definition depends on caller data.
                      s.Append( LorlaRel.RTL.__Global.Format
                                ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 607116 ),
                                  new object[]{ layerName
                                  } ) ) ;
                      s.Append( LorlaRel.RTL.__Global.Format
                                ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 607178 ),
                                  new object[]{ layerName
                                  } ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607212 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607300 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607394 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607454 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607518 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607568 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607614 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607692 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607758 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607850 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607918 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 607990 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608064 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608140 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608214 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608290 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608364 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608438 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608512 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608588 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608664 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608692 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608768 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608844 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 608928 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 609004 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 609080 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 609156 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 609232 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 609306 ) ) ;
                      s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 609402 ) ) ;
        // These three Format calls pass an empty argument array, so each pattern is used without
        // any value substituted.
        s.Append( LorlaRel.RTL.__Global.Format
                  ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                    .eRBOVaylL( 609482 ),
                    new object[]{
                    } ) ) ;
        s.Append( LorlaRel.RTL.__Global.Format
                  ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                    .eRBOVaylL( 609548 ),
                    new object[]{
                    } ) ) ;
        s.Append( LorlaRel.RTL.__Global.Format
                  ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                    .eRBOVaylL( 609584 ),
                    new object[]{
                    } ) ) ;
        // appendCommonFields appends the same fixed block each time it is called, so all three
        // sections of the definition end with identical text.
        appendCommonFields( s ) ;
s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
          .eRBOVaylL( 609620 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 609686 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 609750 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 609814 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 609886 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 609956 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610026 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610096 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610132 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610164 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610238 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610334 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610410 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610482 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610554 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610638 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610722 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610832 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610922 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 610998 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611092 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611186 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611256 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611338 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611406 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611492 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611578 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611676 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611774 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611820 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611874 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611916 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 611952 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612028 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612094 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612166 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612248 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612330 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612436 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612522 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612590 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612690 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612780 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612848 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612928 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 612992 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613074 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613188 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613284 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613418 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613490 ) ) ;
        appendCommonFields( s ) ;
s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
          .eRBOVaylL( 613562 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613646 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613730 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613814 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613874 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 613962 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614050 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614094 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614144 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614182 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614256 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614294 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614330 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614444 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614474 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614576 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614722 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614754 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614826 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 614908 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615000 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615088 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615182 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615266 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615310 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615354 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615440 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615480 ) ) ;
                        s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615582 ) ) ;
        appendCommonFields( s ) ;
s.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
          .eRBOVaylL( 615638 ) ) ;
        // CreateLayer receives the finished text; its boolean result is not checked here.
        CreateLayer(s.ToString (), layerName);
        }
        finally
        {
            // The builder is freed through the same ref-object pattern as in doDestroy, whether or
            // not CreateLayer or an append threw.
            object obj = s ;
            __Global.FreeObject( ref obj ) ;
            s = obj as StringBuilder ;
        }
}
        /// <summary>
        /// When eIyZVkxnm(14212) is false it looks up the layer named in FConfig; if found, it
        /// stores the layer's info text and extent, otherwise fgdbCheck(-1) throws with the
        /// library's last message. Afterwards the extent's NaN check runs on both paths. The method
        /// returns true or throws, never false.
        /// </summary>
        public  bool GetLayer()
        {
    bool result ;
    if ( ! eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
           .eIyZVkxnm( 14212 ) )
    {
            FLayerH = DRAROVEL_FGDBLib
                      .FGDB_getlayerbyname( FInstance, __Global
                                                       .toFGDBAPI( FConfig.get_Values
                                                                   ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                                                     .eRBOVaylL( 615680 ) ) ) ) ;

            if ( fgdbAssigned( FLayerH ) )
            {
                FLayerInfo = __Global.asFGDBString
                             ( DRAROVEL_FGDBLib
                               .FGDB_layer_info( FLayerH ) ) ;
                // The extent is reset to GisNoWorld before the native call so any bound the
                // library does not write keeps that value instead of a previous layer's.
                FLayerExtent = __Global.GisNoWorld() ;
                // Passing ref to the fields of the FLayerExtent field lets the library write the
                // four bounds directly into it, in x-pair then y-pair order.
                DRAROVEL_FGDBLib.FGDB_layer_extent( FLayerH
                                              , ref FLayerExtent.XMin
                                              , ref FLayerExtent.XMax
                                              , ref FLayerExtent.YMin
                                              , ref FLayerExtent.YMax ) ;
            }
            else
            {
                fgdbCheck( -1 ) ;
            }
    }

    // Example: if the library reports NaN for XMin, the whole extent is replaced by GisNoWorld,
    // discarding any finite values it gave for the other three bounds.
    if ( __Global.IsNan( FLayerExtent.XMin ) )
        FLayerExtent = __Global.GisNoWorld() ;

    result = true ;
    return result ;
}
        /// <summary>
        /// Returns false for any input; Build passes its assembled definition here and ignores the
        /// result.
        /// </summary>
        public bool CreateLayer( string _defn,
                            string _path     // layer path
                          )
        {
            //not supported
            return false ;
        }
        /// <summary>
        /// Returns false for any input without touching the layer; Build calls it inside a try and
        /// ignores both the result and any exception.
        /// </summary>
        public bool DeleteLayer( string _path
                             )
        {
            //not supported
            return false ;
        }
        /// <summary>
        /// The same _cursor number is passed by every cursor and row method, so it is what ties an
        /// open, a positioning call and the row getters to one native cursor. Nothing is done
        /// without a layer handle.
        /// </summary>
        public  void CursorOpen( int _cursor )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        DRAROVEL_FGDBLib.FGDB_cursor_open( FLayerH
                                    , _cursor
                                    ) ;
    }
}
        public  void CursorClose( int _cursor )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        DRAROVEL_FGDBLib.FGDB_cursor_close( FLayerH
                                      , _cursor
                                    ) ;
    }
}
        /// <summary>
        /// Only a native result of exactly 1 counts as end of data; any other value, or a missing
        /// layer handle, gives false.
        /// </summary>
        public  bool CursorEof( int _cursor )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        return  DRAROVEL_FGDBLib.FGDB_cursor_eof( FLayerH
                                            , _cursor
                                            ) == 1 ;
    }
    return false ;
}
        /// <summary>
        /// Positions the cursor on the first row matching a bounding box and a query string. The
        /// box goes to the library as xmin, xmax, ymin, ymax, the same order used by
        /// FGDB_layer_extent, so swapping arguments changes the filter.
        /// </summary>
        public  void CursorFirst( int    _cursor,
                                         double _xmin,  // top left X
                                         double _xmax,  // bottom right X
                                         double _ymin,  // top left Y
                                         double _ymax,  // bottom right Y
                                         string _query  // query
                                        )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        DRAROVEL_FGDBLib.FGDB_cursor_first( FLayerH
                                      , _cursor
                                      , _xmin, _xmax, _ymin, _ymax,
                                        __Global.toFGDBAPI( _query )
                                    ) ;
    }
}
        /// <summary>
        /// Moves the cursor to its next row; without a layer handle nothing is called.
        /// </summary>
        public  void CursorNext( int _cursor )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        DRAROVEL_FGDBLib.FGDB_cursor_next( FLayerH
                                     , _cursor
                                   ) ;
    }
}
        /// <summary>
        /// Returns the native pointer to the current row's shape and writes its byte size into
        /// _size. Without a layer handle it returns a zero pointer and leaves _size as the caller
        /// passed it.
        /// </summary>
        public  System.IntPtr CursorShape( int _cursor, ref int _size )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        return DRAROVEL_FGDBLib.FGDB_cursor_shape( FLayerH
                                            , _cursor
                                            , ref _size
                                            ) ;
    }
    return new IntPtr(0) ;
}
        /// <summary>
        /// Returns the object ID of the cursor's current row, or 0 when no layer handle is held.
        /// </summary>
        public int GetOID( int _cursor )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        return DRAROVEL_FGDBLib.FGDB_row_getoid( FLayerH
                                           , _cursor
                                           ) ;
    }
    return 0 ;
}
                         
        /// <summary>
        /// Each row getter converts the field name with toFGDBAPI and reads it from the cursor's
        /// current row; without a layer handle this one returns 0.
        /// </summary>
        public int GetInteger( int _cursor,
                                      string _field
                              )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        return DRAROVEL_FGDBLib.FGDB_row_getinteger( FLayerH
                                               , _cursor
                                               , __Global.toFGDBAPI( _field )
                                               )  ;
    }
    return 0 ;
}
        /// <summary>
        /// Returns 0 when no layer handle is held.
        /// </summary>
        public  double GetDouble( int    _cursor,
                                 string _field
                               )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        return DRAROVEL_FGDBLib.FGDB_row_getdouble( FLayerH
                                              , _cursor
                                              , __Global.toFGDBAPI( _field )
                                        ) ;
    }
    return 0 ;
}
        /// <summary>
        /// The native string is converted by asFGDBString; without a layer handle the result is an
        /// empty string.
        /// </summary>
        public string GetString( int    _cursor,
                                 string _field
                               )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        return __Global
               .asFGDBString( DRAROVEL_FGDBLib
                              .FGDB_row_getstring( FLayerH
                                                 , _cursor
                                                 , __Global.toFGDBAPI( _field )
                                                 ) ) ;
    }
    return "" ;
}
        /// <summary>
        /// The date and time come back as the library's string form, converted by asFGDBString, not
        /// as a DateTime; without a layer handle it returns an empty string.
        /// </summary>
        public string GetDateTime( int    _cursor,
                                    string _field
                            )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        return __Global
               .asFGDBString( DRAROVEL_FGDBLib
                              .FGDB_row_getdatetime( FLayerH
                                                   , _cursor
                                                   , __Global.toFGDBAPI( _field )
                                                   ) ) ;
    }
    return "" ;
}
        /// <summary>
        /// Returns 0f when no layer handle is held.
        /// </summary>
        public  float GetFloat( int    _cursor,
                                 string _field
                        )
        {
    if ( fgdbAssigned( FLayerH ) )
    {
        return DRAROVEL_FGDBLib.FGDB_row_getfloat( FLayerH
                                             , _cursor
                                             , __Global.toFGDBAPI( _field )
                                        ) ;
    }
    return 0f ;
}
        /// <summary>
        /// Loads the library, opens _path through Open without later calling Close, enumerates
        /// every layer and reads each layer's XML info. A layer is added to the result only when
        /// its flag element equals a looked-up string, with the integer from findShapeType stored
        /// as the list object. All work sits in one try whose catch swallows every exception, so a
        /// failure returns whatever was collected before it. FLayerH and FLayerInfo end up
        /// describing the last layer visited.
        /// </summary>
        public DRAROVEL_Strings GetAvailableLayers( string _path)
        {
            int I, R ;
            IXMLDocument layerxdoc ;
            IXMLNode node, vnode;
            string name = null;
            bool use;
            int layers1 = 0;
            DRAROVEL_StringList result = new DRAROVEL_StringList();

            try
            {
                if (!INIT())
                    return result;

                // Open's result is not checked; if it fails to set FInstance, the native
                // enumeration calls below use whatever handle the instance already had.
                Open(_path);

                layerxdoc = new IXMLDocument(null);
                if( layerxdoc == null )
                {
                    throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), 
                                eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                        .eRBOVaylL( 615694 ), 0);
                }
                // The document is activated and given a version and encoding before any XML is
                // loaded into it; each layer reuses this same document object.
                layerxdoc.Active = true;
                layerxdoc.Version = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                    .eRBOVaylL( 615722 );
                layerxdoc.Encoding = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                     .eRBOVaylL( 615732 );

                // FGDB_getalllayers is called before the count and index calls so they work on the
                // enumerated set.
                DRAROVEL_FGDBLib.FGDB_getalllayers(FInstance);
                // The count is re-read on every pass; for example, a count of 3 visits indexes 0,
                // 1 and 2, and a count of 0 skips the loop.
                for (I = 0; I <= DRAROVEL_FGDBLib.FGDB_getlayerscount(FInstance) - 1; I++)
                {
                    FLayerH = DRAROVEL_FGDBLib.FGDB_getlayer(FInstance, I);
                    if (fgdbAssigned(FLayerH))
                    {
                        FLayerInfo = __Global.asFGDBString
                                     (DRAROVEL_FGDBLib.FGDB_layer_info(FLayerH));

                        // LoadFromXML replaces the previous layer's content, so only the current
                        // layer's elements are scanned below.
                        layerxdoc.LoadFromXML(FLayerInfo);

                        node = layerxdoc.DocumentElement;
                        use = false;
                        // Children of the root are matched by name; each branch ends with
                        // continue, so a child is handled by at most one branch.
                        for (R = 0; R <= node.ChildNodes.Count - 1; R++)
                        {
                            if (node.ChildNodes[R].NodeName == 
                                eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 615746 ))
                            {
                                // Text values go through VarToString before being used as the
                                // layer name or compared.
                                name = __Global.VarToString(node.ChildNodes[R].Text);
                                continue;
                            }
                            if (node.ChildNodes[R].NodeName == 
                                eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 615772 ))
                            {
                                use = __Global.VarToString(node.ChildNodes[R].Text) == 
                                    eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                            .eRBOVaylL( 615798 );
                                continue;
                            }
                            if (node.ChildNodes[R].NodeName == 
                                eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 615838 ))
                            {
                                // The first grandchild is passed on; if this element has no
                                // children, indexing it throws and the outer catch ends the whole
                                // enumeration with the layers gathered so far.
                                vnode = node.ChildNodes[R].ChildNodes[0];
                                findShapeType( vnode, ref layers1);
                                continue;
                            }
                            if (node.ChildNodes[R].NodeName == 
                                eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 615854 ))
                            {
                                findShapeType( node.ChildNodes[R], ref layers1);
                                continue;
                            }
                        }

                        // The integer shape code is stored as the boxed object paired with the
                        // name.
                        if (use)
                            result.AddObject(name, layers1);
                    }
                }
            }
            catch (Exception) // intentionally ignored
            {
            }

            return result;
                        
        }
        #endregion
        #region Properties
        /// <summary>
        /// Handle set by GetLayer or by GetAvailableLayers; zero after Close.
        /// </summary>
        public  IntPtr LayerH
        {
            get
            {
                return FLayerH ;
            }
        }
        /// <summary>
        /// Info text of the layer last read by GetLayer or GetAvailableLayers.
        /// </summary>
        public string LayerInfo
        {
            get
            {
                return FLayerInfo ;
            }
        }
        /// <summary>
        /// Extent read by GetLayer, never holding a NaN XMin after GetLayer finishes.
        /// </summary>
        public DRAROVEL_Extent LayerExtent
        {
            get
            {
                return FLayerExtent ;
            }
        }
        #endregion

/// <summary>
/// Appends a fixed block of looked-up strings to the definition, three of them through Format with
/// an empty argument array. When eIyZVkxnm(14216) is true it appends nothing, so every section of
/// Build then closes without this block.
/// </summary>
private void appendCommonFields( StringBuilder _sb )
{
    if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
         .eIyZVkxnm( 14216 ) )
        return ;
    _sb.Append( LorlaRel.RTL.__Global.Format(
                                eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 615878 ),
        new object[]{

        } )
        )
        ;
    _sb.Append( LorlaRel.RTL.__Global.Format(
                                eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 615948 ),
        new object[]{

        } )
        )
        ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 615982 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616048 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616114 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616206 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616274 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616340 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616408 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616476 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616594 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616674 ) ) ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616752 ) ) ;
        _sb.Append( LorlaRel.RTL.__Global.Format(
                                    eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                    .eRBOVaylL( 616840 ),
        new object[]{

        } )
        )
        ;
                        _sb.Append( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                  .eRBOVaylL( 616878 ) ) ;
}

/// <summary>
/// Finds the first node named by a looked-up string, reads its NodeValue and maps it to an integer
/// code: six looked-up values give 1, 2, 3, 3, 4 and 6, and any other value gives 0. Two different
/// values both yield 3. It always overwrites _type unless eIyZVkxnm(14220) is true, in which case
/// _type is left unchanged.
/// </summary>
private void parseShapeType( LorlaRel.RTL.IXMLNodeList _nodes, ref int _type ) {
    if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
         .eIyZVkxnm( 14220 ) )
        return ;
                int R;
                string geomType = null;

                // The break stops at the first matching node, so a later node with the same name
                // is ignored.
                for (R = 0; R <= _nodes.Count - 1; R++)
                {
                    if (_nodes[R].NodeName == 
                        eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                        .eRBOVaylL( 616934 ))
                    {
                        geomType = __Global.VarToString(_nodes[R].NodeValue);
                        break;
                    }
                }

                if (geomType == 
                    eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                    .eRBOVaylL( 616962 ))
                    _type = 1;
                else if (geomType == 
                         eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                         .eRBOVaylL( 617000 ))
                    _type = 2;
                else if (geomType == 
                         eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                         .eRBOVaylL( 617048 ))
                    _type = 3;
                else if (geomType == 
                         eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                         .eRBOVaylL( 617084 ))
                    _type = 3;
                else if (geomType == 
                         eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                         .eRBOVaylL( 617128 ))
                    _type = 4;
                else if (geomType == 
                         eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                         .eRBOVaylL( 617170 ))
                    _type = 6;
                else
                    _type = 0;
}

/// <summary>
/// Scans two levels: children of _parent with one looked-up name, then their children with a second
/// looked-up name, whose own child list goes to parseShapeType. Each match overwrites _type, so the
/// last match wins, and with no match _type keeps the value it came in with. It returns at once,
/// changing nothing, when eIyZVkxnm(14224) is true.
/// </summary>
private void findShapeType( LorlaRel.RTL.IXMLNode _parent, ref int _type )
{
    if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
         .eIyZVkxnm( 14224 ) )
        return ;
                int I, R;
                LorlaRel.RTL.IXMLNode node, xsdNode;

                for (I = 0; I <= _parent.ChildNodes.Count - 1; I++)
                {
                    node = _parent.ChildNodes[I];

                    if (node.NodeName == 
                        eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                        .eRBOVaylL( 617218 ))
                    {
                        for (R = 0; R <= node.ChildNodes.Count - 1; R++)
                        {
                            xsdNode = node.ChildNodes[R];

                            if (xsdNode.NodeName == 
                                eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS
                                .eRBOVaylL( 617232 ))
                            {
                                parseShapeType( xsdNode.ChildNodes, ref _type);
                            }
                        }
                    }
                }
}
    }
} //END namespace
