using System;

using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
#if !PUREWPF

#if !PURESILVERLIGHT

#if !LorlaRel_NDK_PRO
    public partial class DRAROVEL_Viewer3D
    {
        /// <summary>
        /// Create the 3D view of a viewer.
        /// </summary>
        /// <param name="_hwnd">
        /// window handle the 3D scene is drawn in (the viewer's own window)
        /// </param>
        /// <param name="_viewer">
        /// viewer whose layers are shown
        /// </param>
        /// <param name="_extent">
        /// part of the map shown in 3D
        /// </param>
        /// <param name="_draw">
        /// if true the scene is drawn at once (false while the viewer is locked)
        /// </param>
        public DRAROVEL_Viewer3D(
                                  IntPtr          _hwnd   ,
                                  DRAROVEL_Viewer _viewer ,
                                  DRAROVEL_Extent _extent ,
                                  bool            _draw
                                )
        {
            M_Viewer       = _viewer ;
            M_lockedHandle = _hwnd ;

            GIS_D3DVIEW = new DRAROVEL_Viewer3DInternal() ;
            GIS_D3DVIEW.OnUpdate += new EventHandler( _OnUpdateHandler ) ;
            GIS_D3DVIEW.OnPaintException +=
                new DRAROVEL_PaintExceptionEvent( _OnPaintExceptionHandler ) ;

            // The device is made first: the initial values read the window size from its handle.
            // InitD3D throws on a device that cannot be made.
            if ( !GIS_D3DVIEW.InitD3D( _hwnd ) )
                throw new EGIS_Exception( LorlaRel.NDK.__Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_ERR_3D_FAIL ),
                                          GIS_D3DVIEW.GetErrorMsg(), 0 ) ;
            GIS_D3DVIEW.SetInitValues( _extent, _extent, _viewer ) ;

            // From now on the properties reach the scene.
            M_lockReload = true ;
            _setMode( M_mode ) ;

            if ( _draw )
                Draw() ;
        }
    }
#endif

#endif

#endif
}
