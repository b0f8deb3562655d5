using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Compression;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

using LorlaRel.RTL;
using LorlaRel.NDK;


#pragma warning disable 659, 661, 1591, 1572, 1573

namespace LorlaRel.NDK.WinForms
{
#if !PUREWPF

#if !PURESILVERLIGHT

#if !LorlaRel_NDK_PRO
    /// <summary>
    /// Control designed for special 3D GIS visualizations.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public partial class DRAROVEL_Viewer3D : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        /// Destroy a DRAROVEL_Viewer3D instance known as a Destructor
        /// </summary>
        protected override void doDestroy   (
                                            )
        {
            D3DView.OnUpdate -= new EventHandler( _OnUpdateHandler );
            object obj = GIS_D3DVIEW as object;
            LorlaRel.NDK.__Global.FreeObject(ref obj);
            GIS_D3DVIEW = (DRAROVEL_Viewer3DInternal)obj;

            base.doDestroy();
        }
    #region fields


        private EventHandler       del_OnUpdate ;
        private DRAROVEL_Viewer3DInternal  GIS_D3DVIEW = null;

        private DRAROVEL_Viewer3DMode     M_mode             = DRAROVEL_Viewer3DMode.CameraPosition;
        private bool                M_advNavigation    = false;
        private Cursor              M_cursorPos        = null;
        private Cursor              M_cursorXYZ        = null;
        private Cursor              M_cursorXY         = null;
        private Cursor              M_cursorRot        = null;
        private Cursor              M_cursorSun        = null;
        private Cursor              M_cursorZoom       = null;
        private Cursor              M_cursorSelect     = null;
        private int                 M_LockUpdates      = 0;
        private DRAROVEL_Viewer         M_Viewer           = null;
        private IntPtr              M_lockedHandle     = IntPtr.Zero;
        private bool                M_lockReload       = false;
        private bool                M_updateCaptured   = false;
        private DRAROVEL_Point3D        updateCamPos       ;
        private DRAROVEL_Point          M_rotationDelta    ;
        private DRAROVEL_Point3D        updateCamRot       ;
        private Point               M_oldMousePos      ;
    #endregion

    #region private methods

        private void _setMode(
                               DRAROVEL_Viewer3DMode _value
                             )
        {
            if( !M_lockReload )
                return;

            M_mode = _value;
            GIS_D3DVIEW.SetNavigationMode( _value );

            if( M_lockedHandle != M_Viewer.Handle )
                return;

            switch( M_mode )
            {
                case DRAROVEL_Viewer3DMode.CameraPosition:
                    if( CursorForCameraPosition == LorlaRel.RTL.__Global.crDefault() )
                        M_Viewer.Cursor = new Cursor( new MemoryStream( LorlaRel.NDK.Properties.Resources.CAMPOS ) );
                    else
                        M_Viewer.Cursor = CursorForCameraPosition;
                    break;
                case DRAROVEL_Viewer3DMode.CameraXYZ:
                    if( CursorForCameraXYZ == LorlaRel.RTL.__Global.crDefault() )
                        M_Viewer.Cursor = new Cursor( new MemoryStream( LorlaRel.NDK.Properties.Resources.CAMXYZ ) );
                    else
                        M_Viewer.Cursor = CursorForCameraXYZ;
                    break;
                case DRAROVEL_Viewer3DMode.CameraXY:
                    if( CursorForCameraXY == LorlaRel.RTL.__Global.crDefault() )
                        M_Viewer.Cursor = new Cursor( new MemoryStream( LorlaRel.NDK.Properties.Resources.CAMXY ) );
                    else
                        M_Viewer.Cursor = CursorForCameraXY;
                    break;
                case DRAROVEL_Viewer3DMode.CameraRotation:
                    if( CursorForCameraRotation == LorlaRel.RTL.__Global.crDefault() )
                        M_Viewer.Cursor = new Cursor( new MemoryStream( LorlaRel.NDK.Properties.Resources.CAMROT ) );
                    else
                        M_Viewer.Cursor = CursorForCameraRotation;
                    break;
                case DRAROVEL_Viewer3DMode.SunPosition:
                    if( CursorForSunPosition == LorlaRel.RTL.__Global.crDefault() )
                        M_Viewer.Cursor = new Cursor( new MemoryStream( LorlaRel.NDK.Properties.Resources.SUNPOS ) );
                    else
                        M_Viewer.Cursor = CursorForSunPosition;
                    break;
                case DRAROVEL_Viewer3DMode.CameraZoomXYZ:
                    if( CursorForZoom == LorlaRel.RTL.__Global.crDefault() )
                        M_Viewer.Cursor = new Cursor( new MemoryStream( LorlaRel.NDK.Properties.Resources.CAMZOOM ) );
                    else
                        M_Viewer.Cursor = CursorForZoom;
                    break;
                case DRAROVEL_Viewer3DMode.Select:
                    if( CursorForSelect == LorlaRel.RTL.__Global.crDefault() )
                        M_Viewer.Cursor = new Cursor( new MemoryStream( LorlaRel.NDK.Properties.Resources.HANDPNT ) );
                    else
                        M_Viewer.Cursor = CursorForSelect;
                    break;
            }
        }

        private double _getScaleZ()
        {
            return GIS_D3DVIEW.GetScaleZ();
        }

        private void _setScaleZ( double _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetScaleZ() == _value )
                return;

            GIS_D3DVIEW.SetScaleZ( _value );
            Draw();
        }

        private double _getScaleM()
        {
            return GIS_D3DVIEW.GetScaleM();
        }

        private void _setScaleM( double _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetScaleM() == _value )
                return;

            GIS_D3DVIEW.SetScaleM( _value );
            Draw();
        }

        private double _getScale3d()
        {
            return GIS_D3DVIEW.GetScale3D();
        }

        private void _setScale3d( double _value )
        {
            GIS_D3DVIEW.SetScale3D( _value );
        }

        private String _getScale3dAsText()
        {
            return GIS_D3DVIEW.GetScale3DAsText();
        }

        private void _setScale3dAsText( String _value )
        {
            GIS_D3DVIEW.SetScale3DAsText( _value );
        }

        private bool _getWireframe()
        {
            return GIS_D3DVIEW.GetWireframe();
        }

        private void _setWireframe( bool _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetWireframe() == _value )
                return;

            GIS_D3DVIEW.SetWireframe( _value );
            Draw();
        }

        private bool _getLights()
        {
            return GIS_D3DVIEW.GetLights();
        }

        private void _setLights( bool _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetLights() == _value )
                return;

            GIS_D3DVIEW.SetLights( _value );
            Draw();
        }

        private bool _getLabels()
        {
            return GIS_D3DVIEW.GetLabels();
        }

        private void _setLabels( bool _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetLabels() == _value )
                return;

            GIS_D3DVIEW.SetLabels( _value );
            Draw();
        }

        private bool _getVectorEdges()
        {
            return GIS_D3DVIEW.GetVectorEdges();
        }

        private void _setVectorEdges( bool _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetVectorEdges() == _value )
                return;

            GIS_D3DVIEW.SetVectorEdges( _value );
            Draw();
        }

        private Int32 _getEdgesColor()
        {
            return GIS_D3DVIEW.GetEdgesColor();
        }

        private void _setEdgesColor( Int32 _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetEdgesColor() == _value )
                return;

            GIS_D3DVIEW.SetEdgesColor( _value );
            Draw();
        }

        private bool _getOriginPointer()
        {
            return GIS_D3DVIEW.GetOriginPointer();
        }

        private void _setOriginPointer( bool _value )
        {
            if( !M_lockReload )
                return;

            GIS_D3DVIEW.SetOriginPointer( _value );
            Draw();
        }

        private DRAROVEL_Point3D _getOriginPoint()
        {
            return GIS_D3DVIEW.GetOriginPoint();
        }

        private DRAROVEL_Viewer3DReferenceMode _getReferencePointMode()
        {
            return GIS_D3DVIEW.GetReferencePointMode();
        }

        private void _setReferencePointMode( DRAROVEL_Viewer3DReferenceMode _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetReferencePointMode() == _value )
                return;

            GIS_D3DVIEW.SetReferencePointMode( _value );
            Draw();
        }

        private double _getReferencePointOffset()
        {
            return GIS_D3DVIEW.GetReferencePointOffset();
        }

        private void _setReferencePointOffset( double _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetReferencePointOffset() == _value )
                return;

            GIS_D3DVIEW.SetReferencePointOffset( _value );
            Draw();
        }

        private DRAROVEL_Point3D _getCameraPosition()
        {
            return GIS_D3DVIEW.GetCameraPosition();
        }

        private void _setCameraPosition( DRAROVEL_Point3D _value )
        {
            if( !M_lockReload )
                return;
            if( LorlaRel.NDK.__Global.GisIsSamePoint3D( GIS_D3DVIEW.GetCameraPosition(), _value ) )
                return;

            GIS_D3DVIEW.SetCameraPosition( _value );
            Draw();
        }

        private DRAROVEL_Point3D _getCameraPositionEx()
        {
            return GIS_D3DVIEW.GetCameraPositionEx();
        }

        private void _setCameraPositionEx( DRAROVEL_Point3D _value )
        {
            if( !M_lockReload )
                return;
            if( LorlaRel.NDK.__Global.GisIsSamePoint3D( GIS_D3DVIEW.GetCameraPositionEx(), _value ) )
                return;

            GIS_D3DVIEW.SetCameraPositionEx( _value );
            Draw();
        }

        private DRAROVEL_Point3D _getCameraRotation()
        {
            return GIS_D3DVIEW.GetCameraRotation();
        }

        private void _setCameraRotation( DRAROVEL_Point3D _value )
        {
            if( !M_lockReload )
                return;

            GIS_D3DVIEW.SetCameraRotation( _value );
            Draw();
        }

        private DRAROVEL_Point _getSunPosition()
        {
            return GIS_D3DVIEW.GetSunPosition();
        }

        private void _setSunPosition( DRAROVEL_Point _value )
        {
            if( !M_lockReload )
                return;

            GIS_D3DVIEW.SetSunPosition( _value );
            Draw();
        }

        private int _getShadowsLevel()
        {
            return GIS_D3DVIEW.GetShadowsLevel();
        }

        private void _setShadowsLevel( int _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetShadowsLevel() == _value )
                return;

            GIS_D3DVIEW.SetShadowsLevel( _value );
            Draw();
        }

        private bool _getFastMode()
        {
            return GIS_D3DVIEW.GetFastMode();
        }

        private void _setFastMode( bool _value )
        {
            GIS_D3DVIEW.SetFastMode( _value );
        }

        private bool _getLightVector()
        {
            return GIS_D3DVIEW.GetLightVector();
        }

        private void _setLightVector( bool _value )
        {
            GIS_D3DVIEW.SetLightVector( _value );
        }

        private DRAROVEL_Viewer3DDemWall _getDemWallType()
        {
            return GIS_D3DVIEW.GetDemWallType();
        }

        private void _setDemWallType( DRAROVEL_Viewer3DDemWall _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetDemWallType() == _value )
                return;

            GIS_D3DVIEW.SetDemWallType( _value );
            Draw();
        }

        private System.Drawing.Color _getUniverseColor()
        {
            return GIS_D3DVIEW.GetUniverseColor();
        }

        private void _setUniverseColor( System.Drawing.Color _value )
        {
            if( GIS_D3DVIEW.GetUniverseColor() == _value )
                return;

            GIS_D3DVIEW.SetUniverseColor( _value );
            Draw();
        }

        private bool _getTexture()
        {
            return GIS_D3DVIEW.GetTexture();
        }

        private void _setTexture( bool _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetTexture() == _value )
                return;

            GIS_D3DVIEW.SetTexture( _value );
            Draw();
        }

        private double _getIsolineGap()
        {
            return GIS_D3DVIEW.GetIsolineGap();
        }

        private void _setIsolineGap( double _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetIsolineGap() == _value )
                return;

            GIS_D3DVIEW.SetIsolineGap( _value );
            Draw();
        }

        private Int32 _getIsolineColor()
        {
            return GIS_D3DVIEW.GetIsolineColor();
        }

        private void _setIsolineColor( Int32 _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetIsolineColor() == _value )
                return;

            GIS_D3DVIEW.SetIsolineColor( _value );
            Draw();
        }

        private void _setSolidWallColor( Int32 _value )
        {
            if( !M_lockReload )
                return;

            GIS_D3DVIEW.SetSolidWallColor( _value );
            Draw();
        }

        private DRAROVEL_Viewer3DFlood _getFlood()
        {
            return GIS_D3DVIEW.GetFlood();
        }

        private void _setFlood( DRAROVEL_Viewer3DFlood _value )
        {
            if( !M_lockReload )
                return;

            DRAROVEL_Viewer3DFlood flood = GIS_D3DVIEW.GetFlood();
            if( ( flood.Active       == _value.Active       ) &&
                ( flood.Level        == _value.Level        ) &&
                ( flood.Color        == _value.Color        ) &&
                ( flood.Transparency == _value.Transparency )
              )
                return;

            GIS_D3DVIEW.SetFlood( _value );
            Draw();
        }

        private DRAROVEL_Viewer3DBasePlane _getBasePlane()
        {
            return GIS_D3DVIEW.GetBasePlane();
        }

        private void _setBasePlane( DRAROVEL_Viewer3DBasePlane _value )
        {
            if( !M_lockReload )
                return;

            DRAROVEL_Viewer3DBasePlane plane = GIS_D3DVIEW.GetBasePlane();
            if( ( plane.Active          == _value.Active          ) &&
                ( plane.Level           == _value.Level           ) &&
                ( plane.BackgroundColor == _value.BackgroundColor ) &&
                ( plane.GridColor       == _value.GridColor       )
              )
                return;

            GIS_D3DVIEW.SetBasePlane( _value );
            Draw();
        }

        private DRAROVEL_Extent3D _getVisibleExtent3d()
        {
            return GIS_D3DVIEW.GetVisibleExtent3D();
        }

        private double _getZoom()
        {
            DRAROVEL_Point pxsz = GIS_D3DVIEW.GetPixelSize();
            return 1.0 / pxsz.X;
        }

        private DRAROVEL_Viewer3DViewRestriction _GetRestriction()
        {
            return GIS_D3DVIEW.GetRestriction();
        }

        private void _SetRestriction( DRAROVEL_Viewer3DViewRestriction _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetRestriction() == _value )
                return;

            GIS_D3DVIEW.SetRestriction( _value );
            Draw();
        }

        private bool _GetDemTransparency()
        {
            return GIS_D3DVIEW.GetDemTransparency();
        }

        private void _SetDemTransparency( bool _value )
        {
            if( GIS_D3DVIEW.GetDemTransparency() == _value )
                return;

            GIS_D3DVIEW.SetDemTransparency( _value );
            Draw();
        }

        private DRAROVEL_Viewer3DTransparencyPriority _GetTranspPrior()
        {
            return GIS_D3DVIEW.GetTranspPrior();
        }

        private void _SetTranspPrior( DRAROVEL_Viewer3DTransparencyPriority _value )
        {
            if( !M_lockReload )
                return;
            if( GIS_D3DVIEW.GetTranspPrior() == _value )
                return;

            GIS_D3DVIEW.SetTranspPrior( _value );
            Draw();
        }

        private String _getErrorMsg()
        {
            return GIS_D3DVIEW.GetErrorMsg();
        }

        private DRAROVEL_Point _getPixelSize()
        {
            return GIS_D3DVIEW.GetPixelSize();
        }

        private double _getDemDetailExtentFactor()
        {
            return GIS_D3DVIEW.DemDetailExtentFactor;
        }

        private void _setDemDetailExtentFactor( double _value )
        {
            GIS_D3DVIEW.DemDetailExtentFactor = _value;
        }

        private double _getDemDraftExtentFactor()
        {
            return GIS_D3DVIEW.DemDraftExtentFactor;
        }

        private void _setDemDraftExtentFactor( double _value )
        {
            GIS_D3DVIEW.DemDraftExtentFactor = _value;
        }

        private double _getVectorExtentFactor()
        {
            return GIS_D3DVIEW.VectorExtentFactor;
        }

        private void _setVectorExtentFactor( double _value )
        {
            GIS_D3DVIEW.VectorExtentFactor = _value;
        }

        private bool _getVectorSimplification()
        {
            return GIS_D3DVIEW.VectorSimplification;
        }

        private void _setVectorSimplification( bool _value )
        {
            GIS_D3DVIEW.VectorSimplification = _value;
        }

        private int _getVectorSmartSize()
        {
            return GIS_D3DVIEW.VectorSmartSize;
        }

        private void _setVectorSmartSize( int _value )
        {
            GIS_D3DVIEW.VectorSmartSize = _value;
        }

        private int _getDemGridSize()
        {
            return GIS_D3DVIEW.DemGridSize;
        }

        private DRAROVEL_Viewer3DDemCacheSize _getDemCachedSize()
        {
            return GIS_D3DVIEW.DemCachedSize;
        }

        private void _setDemCachedSize( DRAROVEL_Viewer3DDemCacheSize _value )
        {
            GIS_D3DVIEW.DemCachedSize = _value;
        }

        private double _getIgnoreAbove()
        {
            return GIS_D3DVIEW.GetIgnoreAbove();
        }

        private void _setIgnoreAbove( double _value )
        {
            GIS_D3DVIEW.SetIgnoreAbove( _value );
        }

        private double _getIgnoreBelow()
        {
            return GIS_D3DVIEW.GetIgnoreBelow();
        }

        private void _setIgnoreBelow( double _value )
        {
            GIS_D3DVIEW.SetIgnoreBelow( _value );
        }

        private double _getCutAbove()
        {
            return GIS_D3DVIEW.GetCutAbove();
        }

        private void _setCutAbove( double _value )
        {
            GIS_D3DVIEW.SetCutAbove( _value );
        }

        private double _getCutBelow()
        {
            return GIS_D3DVIEW.GetCutBelow();
        }

        private void _setCutBelow( double _value )
        {
            GIS_D3DVIEW.SetCutBelow( _value );
        }

        private bool _getIgnoreEllipsoidHeight()
        {
            return GIS_D3DVIEW.GetIgnoreEllipsoidHeight();
        }

        private void _setIgnoreEllipsoidHeight( bool _value )
        {
            GIS_D3DVIEW.SetIgnoreEllipsoidHeight( _value );
        }

        private void _setAdvNavigation( bool _value )
        {
            GIS_D3DVIEW.SetNavigationType( _value );
            M_advNavigation = _value;
        }

        private void _exception(
                                 String    _message ,
                                 Exception _ex
                               )
        {
            if( M_Viewer.FOnPaintException == null )
                return;

            if( _ex is EGIS_PaintException )
            {
                M_Viewer.FOnPaintException( this,
                    new DRAROVEL_PaintExceptionArgs( _ex as EGIS_PaintException ) );
            }
            else
            {
                EGIS_PaintException ex = new EGIS_PaintException( _message, _ex );
                try
                {
                    M_Viewer.FOnPaintException( this, new DRAROVEL_PaintExceptionArgs( ex ) );
                }
                finally
                {
                    object obj = ex;
                    LorlaRel.NDK.__Global.FreeObject( ref obj );
                    ex = (EGIS_PaintException)obj;
                }
            }
        }

        private void _OnUpdateHandler(
                                       object    _sender ,
                                       EventArgs _e
                                     )
        {
            M_Viewer.NotifySubscribers( 5, null );
            if( del_OnUpdate != null )
                del_OnUpdate( this, EventArgs.Empty );
        }

        private void _OnPaintExceptionHandler(
                                               object                  _sender ,
                                               DRAROVEL_PaintExceptionArgs _e
                                             )
        {
            _exception( String.Empty, _e.Exception );
        }

    #endregion

    #region properties
        /// <summary>
        /// Return a Viewer3DInternal instance.
        /// </summary>
        public DRAROVEL_Viewer3DInternal D3DView
        {
            get { return GIS_D3DVIEW; }
        }


        /// <summary>
        /// Position of a camera mode.
        /// </summary>
        public DRAROVEL_Viewer3DMode Mode
        {
            get { return M_mode; }
            set { _setMode( value ); }
        }

        /// <summary>
        /// Cursor used for camera Position mode.
        /// </summary>
        public Cursor CursorForCameraPosition
        {
            get{ return M_cursorPos; }
            set{ M_cursorPos = value; }
        }

        /// <summary>
        /// Cursor used for camera XYZ mode.
        /// </summary>
        public Cursor CursorForCameraXYZ
        {
            get{ return M_cursorXYZ; }
            set{ M_cursorXYZ = value; }
        }

        /// <summary>
        /// Cursor used for camera XY mode.
        /// </summary>
        public Cursor CursorForCameraXY
        {
            get{ return M_cursorXY; }
            set{ M_cursorXY = value; }
        }

        /// <summary>
        /// Cursor used for camera Rotation mode.
        /// </summary>
        public Cursor CursorForCameraRotation
        {
            get{ return M_cursorRot; }
            set{ M_cursorRot = value; }
        }

        /// <summary>
        /// Cursor used for sun Position mode.
        /// </summary>
        public System.Windows.Forms.Cursor CursorForSunPosition
        {
            get{ return M_cursorSun; }
            set{ M_cursorSun = value; }
        }

        /// <summary>
        /// Cursor used for zoom mode.
        /// </summary>
        public Cursor CursorForZoom
        {
            get{ return M_cursorZoom; }
            set{ M_cursorZoom = value; }
        }

        /// <summary>
        /// Cursor used for select mode.
        /// </summary>
        public Cursor CursorForSelect
        {
            get{ return M_cursorSelect; }
            set { M_cursorSelect = value; }
        }

        /// <summary>
        /// Z units to pixels ratio.
        /// </summary>
        public double ScaleZ
        {
            get{ return _getScaleZ(); }
            set{ _setScaleZ( value ); }
        }

        /// <summary>
        /// M units to pixels ratio.
        /// </summary>
        public double ScaleM
        {
            get{ return _getScaleM(); }
            set{ _setScaleM( value ); }
        }

        /// <summary>
        /// XY scale factor.
        /// </summary>
        public double Scale
        {
            get{ return _getScale3d(); }
            set{ _setScale3d( value ); }
        }

        /// <summary>
        /// XY scale factor as an user friendly text.
        /// </summary>
        public String ScaleAsText
        {
            get { return _getScale3dAsText(); }
            set { _setScale3dAsText(value); }
        }

        /// <summary>
        /// Is wireframe drawn.
        /// </summary>
        public bool ShowWireframe
        {
            get{ return _getWireframe(); }
            set{ _setWireframe( value ); }
        }

        /// <summary>
        /// Is lights drawn.
        /// </summary>
        public bool ShowLights
        {
            get{ return _getLights(); }
            set{ _setLights( value ); }
        }

        /// <summary>
        /// Is labels drawn.
        /// </summary>
        public bool ShowLabels
        {
            get{ return _getLabels(); }
            set{ _setLabels( value ); }
        }

        /// <summary>
        /// Are vector edges visible.
        /// </summary>
        public bool ShowVectorEdges
        {
            get{ return _getVectorEdges(); }
            set{ _setVectorEdges( value ); }
        }

        /// <summary>
        /// Color of the vector edges.
        /// </summary>
        public Int32 EdgesColor
        {
            get{ return _getEdgesColor(); }
            set{ _setEdgesColor( value ); }
        }

        /// <summary>
        /// Is reference point visible.
        /// </summary>
        public bool ShowReferencePoint
        {
            get{ return _getOriginPointer(); }
            set{ _setOriginPointer( value ); }
        }

        /// <summary>
        /// Reference point.
        /// </summary>
        public DRAROVEL_Point3D ReferencePoint
        {
            get{ return _getOriginPoint(); }
        }

        /// <summary>
        /// Reference point mode.
        /// </summary>
        public DRAROVEL_Viewer3DReferenceMode ReferencePointMode
        {
            get{ return _getReferencePointMode(); }
            set{ _setReferencePointMode( value ); }
        }

        /// <summary>
        /// Reference point offset in %.
        /// </summary>
        public double ReferencePointOffset
        {
            get{ return _getReferencePointOffset(); }
            set{ _setReferencePointOffset( value ); }
        }

        /// <summary>
        /// Camera position.
        /// </summary>
        public DRAROVEL_Point3D CameraPosition
        {
            get{ return _getCameraPosition(); }
            set{ _setCameraPosition( value ); }
        }

        /// <summary>
        /// Camera position with Z of a reference point.
        /// </summary>
        public DRAROVEL_Point3D CameraPositionEx
        {
            get{ return _getCameraPositionEx(); }
            set{ _setCameraPositionEx( value ); }
        }

        /// <summary>
        /// Camera rotation.
        /// </summary>
        public DRAROVEL_Point3D CameraRotation
        {
            get { return _getCameraRotation(); }
            set { _setCameraRotation(value); }
        }

        /// <summary>
        /// Place of shadow on the screen or virtual sun position in a "clock-mode"
        /// </summary>
        public DRAROVEL_Point SunPosition
        {
            get { return _getSunPosition(); }
            set { _setSunPosition(value); }
        }

        /// <summary>
        /// Level of cached shadows.
        /// Zero means cache is off.
        /// </summary>
        public int ShadowsLevel
        {
            get { return _getShadowsLevel(); }
            set { _setShadowsLevel(value); }
        }

        /// <summary>
        /// On update event for internal use only.
        /// </summary>
        public event EventHandler OnUpdate
        {
            add
            {
                del_OnUpdate = Delegate.Combine( del_OnUpdate, value ) as EventHandler;
            }
            remove
            {
                del_OnUpdate = Delegate.Remove( del_OnUpdate, value ) as EventHandler;
            }
        }

        /// <summary>
        /// How DEM walls should be shown.
        /// </summary>
        public DRAROVEL_Viewer3DDemWall DemWalls
        {
            get{ return _getDemWallType(); }
            set{ _setDemWallType( value ); }
        }

        /// <summary>
        /// Color of view universe.
        /// </summary>
        public System.Drawing.Color UniverseColor
        {
            get{ return _getUniverseColor(); }
            set{ _setUniverseColor( value ); }
        }

        /// <summary>
        /// If true, texture of DEM layer will be drawn.
        /// </summary>
        public bool ShowDemTexture
        {
            get{ return _getTexture(); }
            set{ _setTexture( value ); }
        }

        /// <summary>
        /// Height interval for drawing isolines from DEMs.
        /// </summary>
        public double DemIsolineGap
        {
            get{ return _getIsolineGap(); }
            set{ _setIsolineGap( value ); }
        }

        /// <summary>
        /// Color of isolines.
        /// </summary>
        public Int32 DemIsolineColor
        {
            get{ return _getIsolineColor(); }
            set { _setIsolineColor(value); }
        }

        /// <summary>
        /// Color of DEM walls.
        /// </summary>
        public Int32 WallsColor
        {
            set { _setSolidWallColor(value); }
        }

        /// <summary>
        /// 3D flood parameters.
        /// </summary>
        public DRAROVEL_Viewer3DFlood Flood
        {
            get { return _getFlood(); }
            set { _setFlood(value); }
        }

        /// <summary>
        /// 3D base plane parameters.
        /// </summary>
        public DRAROVEL_Viewer3DBasePlane BasePlane
        {
            get { return _getBasePlane(); }
            set { _setBasePlane(value); }
        }

        /// <summary>
        /// Visible Extent in 3D coordinates.
        /// </summary>
        public DRAROVEL_Extent3D VisibleExtent3D
        {
            get { return _getVisibleExtent3d(); }
        }

        /// <summary>
        /// Current zoom factor
        /// </summary>
        public double Zoom
        {
            get { return _getZoom(); }
        }

        /// <summary>
        /// Allow transparency on demlayer when other 3d layers is on top
        /// </summary>
        public bool AllowDemTransparency
        {
            get { return _GetDemTransparency(); }
            set { _SetDemTransparency(value); }
        }

        /// <summary>
        /// Transparency priority
        /// </summary>
        public DRAROVEL_Viewer3DTransparencyPriority TransparencyPriority
        {
            get { return _GetTranspPrior(); }
            set { _SetTranspPrior(value); }
        }

        /// <summary>
        /// Restriction based on height
        /// </summary>
        public DRAROVEL_Viewer3DViewRestriction ViewRestriction
        {
            get { return _GetRestriction(); }
            set { _SetRestriction(value); }
        }

        /// <summary>
        /// Read last error from RTTI 3D.
        /// <seealso cref="DRAROVEL_Viewer3DException"/> for exceptions thrown.
        /// </summary>
        public String ErrorMessage
        {
            get { return _getErrorMsg(); }
        }

        /// <summary>
        /// Pixel dimensions [as X,Y,Z] in meters. 
        /// </summary>
        public DRAROVEL_Point PixelSize
        {
            get { return _getPixelSize(); }
        }

        /// <summary>
        /// How much extent may be visible while NavType=NormalNav and DemVisible=True and DEMLayer.DetailExtent != dlUnlimit
        /// </summary>
        public double DemDetailExtentFactor
        {
            get { return _getDemDetailExtentFactor(); }
            set { _setDemDetailExtentFactor(value); }
        }

        /// <summary>
        /// How much extent may be visible while NavType=NormalNav and DemVisible=True and DEMLayer.DraftExtent != dlUnlimit
        /// </summary>
        public double DemDraftExtentFactor
        {
            get { return _getDemDraftExtentFactor(); }
            set { _setDemDraftExtentFactor(value); }
        }

        /// <summary>
        /// How much extent may be visible while NavType=NormalNav and VectorVisible=True and VectorExtent != vlUnlimit
        /// </summary>
        public double VectorExtentFactor
        {
            get { return _getVectorExtentFactor(); }
            set { _setVectorExtentFactor(value); }
        }
        
        /// <summary>
        /// Should simplification of the vector layer be allowed.
        /// </summary>
        public bool VectorSimplification
        {
            get { return _getVectorSimplification(); }
            set { _setVectorSimplification(value); }
        }

        /// <summary>
        /// Size of the vector layer's shape that will be recognized as small (output in pixels).
        /// Valid if layer is projected. Default is 5 pixels.
        /// </summary>
        public int VectorSmartSize
        {
            get { return _getVectorSmartSize(); }
            set { _setVectorSmartSize(value); }
        }

        /// <summary>
        /// Current size of a DEM grid.
        /// </summary>
        public int DemGridSize
        {
            get { return _getDemGridSize(); }
        }

        /// <summary>
        /// How much DEM may be cached.
        /// </summary>
        public DRAROVEL_Viewer3DDemCacheSize DemCachedSize
        {
            get { return _getDemCachedSize(); }
            set { _setDemCachedSize(value); }
        }

        /// <summary>
        /// Above which heigth values shouldn't be shown
        /// </summary>
        public double IgnoreAbove
        {
            get { return _getIgnoreAbove(); }
            set { _setIgnoreAbove(value); }
        }

        /// <summary>
        /// Below which heigth values shouldn't be shown
        /// </summary>
        public double IgnoreBelow
        {
            get { return _getIgnoreBelow(); }
            set { _setIgnoreBelow(value); }
        }

        /// <summary>
        /// Above which heigth values shouldn't be taken
        /// </summary>
        public double CutAbove
        {
            get { return _getCutAbove(); }
            set { _setCutAbove(value); }
        }

        /// <summary>
        /// Below which heigth values shouldn't be taken 
        /// </summary>
        public double CutBelow
        {
            get { return _getCutBelow(); }
            set { _setCutBelow(value); }
        }

        /// <summary>
        /// Are 3D extensions visible ?
        /// </summary>
        public bool FastMode
        {
            get { return _getFastMode(); }
            set { _setFastMode(value); }
        }

        /// <summary>
        /// Are light vector visible ?
        /// </summary>
        public bool LightVector
        {
            get { return _getLightVector(); }
            set { _setLightVector(value); }
        }

        /// <summary>
        /// Should be EllipsoidHeight of the DEM ignored ?
        /// </summary>
        public bool IgnoreEllipsoidHeight
        {
            get { return _getIgnoreEllipsoidHeight(); }
            set { _setIgnoreEllipsoidHeight(value); }
        }

        /// <summary>
        /// Is Advanced Navigation model visible ?
        /// </summary>
        public bool AdvNavigation
        {
            get { return M_advNavigation; }
            set { _setAdvNavigation(value); }
        }

    #endregion

    #region Public
        /// <summary>
        /// Get the current status of a Viewer - whether ready for generating .bmp snapshot.
        /// </summary>
        /// <returns>
        /// True if change allowed.
        /// </returns>
        public bool BeforeHandleChange(
                                        IntPtr _hwnd
                                      )
        {
            return D3DView.BeforeHandleChange(_hwnd);
        }


        /// <summary>
        /// Finish the Viewer snapshot generation & recovers backuped context.
        /// </summary>
        public void AfterHandleChange(
                                       IntPtr _hwnd
                                     )
        {
            D3DView.AfterHandleChange(_hwnd);
        }


        /// <summary>
        /// Redraw a whole layer using full extent.
        /// <para>
        /// If Query then redraw uses Query.
        /// </para>
        /// </summary>
        public void Draw()
        {
            try
            {
                if (!M_lockReload)
                    return;
                D3DView.Draw();
            }
            catch (Exception ex)
            {
                _exception(String.Empty, ex);
            }
        }


        /// <summary>
        /// Draw a whole viewer.
        /// </summary>
        public void Paint()
        {
            try
            {
                if (!M_lockReload)
                    return;
                D3DView.Paint();
            }
            catch (Exception ex)
            {
                _exception(String.Empty, ex);
            }
        }


        /// <summary>
        /// Update a Viewer.
        /// </summary>
        public void Update()
        {
            try
            {
                if (!M_lockReload)
                    return;
                D3DView.Update(M_LockUpdates == 0);
            }
            catch (Exception ex)
            {
                _exception(String.Empty, ex);
            }

        }


        /// <summary>
        /// Repaint a whole viewer.
        /// </summary>
        public void Repaint()
        {
            try
            {
                if (!M_lockReload)
                    return;
                D3DView.Update(false);
            }
            catch (Exception ex)
            {
                _exception(String.Empty, ex);
            }
        }

        /// <summary>
        /// Lock updating. If >1 lock has 'stamp' character
        /// </summary>
        public void  LockUpdates()
        {
            this.M_LockUpdates++;
            D3DView.LockTimer(M_LockUpdates != 0);
        }

        /// <summary>
        /// Unlock dopdate. If ==0 updates performed
        /// </summary>
        public void  UnlockUpdates()
        {
            M_LockUpdates--;
            if( M_LockUpdates < 0 )
                M_LockUpdates = 0;
            D3DView.LockTimer( M_LockUpdates != 0 );
            if( M_LockUpdates == 0 )
            Repaint();
        }

        /// <summary>
        /// Lock updating. If >1 lock has 'stamp' character.
        /// </summary>
        public void Lock()
        {
            D3DView.Lock();
        }

        /// <summary>
        /// Unlock dopdate. If ==0 updates performed.
        /// </summary>
        public void Unlock()
        {
            D3DView.Unlock();
        }

        /// <summary>
        /// Convert screen position to Map position.
        /// </summary>
        /// <param name="_value">
        /// screen coordinates
        /// </param>
        /// <returns>
        /// map 2D position
        /// </returns>
        public DRAROVEL_Point ScreenToMap(
                                       Point _value
                                     )
        {
            DRAROVEL_Point result = new DRAROVEL_Point() ;
            if( !M_lockReload )
                return result;

            result = D3DView.ScreenToMap(_value);
            return result;
        }


        /// <summary>
        /// Convert screen position to world position.
        /// </summary>
        /// <param name="_value">
        /// screen coordinates
        /// </param>
        /// <returns>
        /// world 3D position
        /// </returns>
        public DRAROVEL_Point3D ScreenToMap3D(
                                           Point _value
                                         )
        {
            DRAROVEL_Point3D result = new DRAROVEL_Point3D() ;
            if( !M_lockReload )
                return result;

            result = D3DView.ScreenToMap3D(_value);
            return result;
        }


        /// <summary>
        /// Draw a whole viewer snapshot into a bitmap (if assigned).
        /// </summary>
        /// <param name="_rect">
        /// target area; if TEMPTY then a whole Viewer
        /// </param>
        /// <param name="_bmp">
        /// target bitmap; if null; then result will
        /// return as a new bitmap
        /// </param>
        public void PrintBmp(
                              Rectangle _rect   ,
                              ref Bitmap _bmp
                            )
        {
            if( !M_lockReload )
                return;
            D3DView.PrintBmp(_rect, ref _bmp);
        }


        /// <summary>
        /// Rotate in the 3D view.
        /// </summary>
        /// <param name="_delta">
        /// rotation delta in radians - X,Y,Z
        /// </param>
        public void Rotate(
                            DRAROVEL_Point3D _delta
                          )
        {
            if( !M_lockReload )
                return;

            D3DView.Rotate3D(_delta);
            Draw();
        }


        /// <summary>
        /// Move in the 3D view.
        /// </summary>
        /// <param name="_delta">
        /// move delta in 3D units - X,Y,Z
        /// </param>
        public void Move(
                          DRAROVEL_Point3D _delta
                        )
        {
            if( !M_lockReload )
                return;

            D3DView.Move3D(_delta);
            Draw();
        }


        /// <summary>
        /// Drag in the 3D view.
        /// </summary>
        /// <param name="_delta">
        /// drag delta in unit space - X,Y,Z
        /// </param>
        public void Drag(
                          DRAROVEL_Point3D _delta
                        )
        {
            if( !M_lockReload )
                return;

            D3DView.Drag3D(_delta);
            Draw();
        }


        /// <summary>
        /// Drag in the 3D view (used by advanced navigation).
        /// </summary>
        /// <param name="_delta">
        /// drag delta in unit space - X,Y,Z
        /// </param>
        public void DragEx(
                            DRAROVEL_Point3D _delta
                          )
        {
            if( !M_lockReload )
                return;

            D3DView.Drag3DEx(_delta);
            Draw();
        }


        /// <summary>
        /// Zoom by %
        /// </summary>
        /// <param name="_value">
        /// value; >1.
        /// </param>
        public void ZoomBy(
                            double _value
                          )
        {
            if( !M_lockReload )
                return;

            DRAROVEL_Point3D  storeCameraPosition = CameraPosition;
            storeCameraPosition.Z /= _value;
            CameraPosition = storeCameraPosition;

            D3DView.SetRadius(_value);
        }


        /// <summary>
        /// Process mouse down event.
        /// </summary>
        /// <param name="_msg">
        /// mouse message
        /// </param>
        public void DoMouseDown(
                                 TWMMouse _msg
                               )
        {
        if ( !M_lockReload )
           return;

        M_updateCaptured   = true;
        D3DView.StoreMousePos( new Point( _msg.XPos, _msg.YPos ) );

        if ( ( Mode == DRAROVEL_Viewer3DMode.CameraPosition ) && AdvNavigation )
        {
           D3DView.NewRotationPoint ( true );
           D3DView.ChangeRotationPoint( new Point( _msg.XPos, _msg.YPos ) );
        }

        updateCamRot = CameraRotation;
        updateCamPos = CameraPosition;
        M_rotationDelta = SunPosition;
        M_oldMousePos = new Point( _msg.XPos, _msg.YPos );

        LockUpdates();
        }


        /// <summary>
        /// Process mouse up event.
        /// </summary>
        /// <param name="_msg">
        /// mouse message
        /// </param>
        public void DoMouseUp(
                               TWMMouse _msg
                             )
        {
            M_updateCaptured = false;

            if ( ( Mode == DRAROVEL_Viewer3DMode.CameraPosition ) && AdvNavigation )
                D3DView.NewRotationPoint( false );

            UnlockUpdates();
        }


        /// <summary>
        /// Process mouse move event.
        /// </summary>
        /// <param name="_msg">
        /// mouse message
        /// </param>
        public void DoMouseMove(
                                 TWMMouseMove _msg
                               )
        {
        double xdif ;
        double ydif ;
        double zdif ;
        DRAROVEL_Point3D campos ;
        DRAROVEL_Point3D cmprot ;
        DRAROVEL_Point   sunpos ;
        DRAROVEL_Point   pxsz   ;
        DRAROVEL_Point3D  delta     = LorlaRel.NDK.__Global.GisPoint3D( 0, 0, 0, 0 ) ;

        if ( M_lockReload )
        {
           if ( !M_updateCaptured )
              return;

           xdif = ( _msg.XPos - M_oldMousePos.X )/ 400.0 * Math.PI;
           ydif = ( _msg.YPos - M_oldMousePos.Y )/ 200.0 * Math.PI/2;

           switch ( Mode )
           {
              case DRAROVEL_Viewer3DMode.CameraPosition:
                             campos = updateCamPos;
                             campos.X = campos.X + ydif;
                             campos.Y = campos.Y + xdif;
                             CameraPosition = campos;
                            break;
              case DRAROVEL_Viewer3DMode.CameraXY:
                             xdif = -( M_oldMousePos.X - _msg.XPos );
                             pxsz = D3DView.GetPixelSize();
                             delta.X = xdif * pxsz.X;
                             ydif = -( M_oldMousePos.Y - _msg.YPos );
                             pxsz = D3DView.GetPixelSize();
                             delta.Y = ydif * pxsz.Y;
                             M_oldMousePos = new Point ( _msg.XPos, _msg.YPos );

                             Drag(delta);
                           break;
              case DRAROVEL_Viewer3DMode.CameraXYZ:
                             xdif = -( M_oldMousePos.X - _msg.XPos );
                             pxsz = D3DView.GetPixelSize();
                             delta.X = xdif * pxsz.X;
                             ydif = -( M_oldMousePos.Y - _msg.YPos );
                             pxsz = D3DView.GetPixelSize();
                             delta.Y = ydif * pxsz.Y;
                             M_oldMousePos = new Point ( _msg.XPos, _msg.YPos );

                             DragEx(delta);
                           break;
              case DRAROVEL_Viewer3DMode.CameraRotation:
                             xdif = ( _msg.XPos - M_oldMousePos.X )/ 400.0 * Math.PI;
                             zdif = ( _msg.YPos - M_oldMousePos.Y )/ 200.0 * Math.PI/2;

                             cmprot = updateCamRot;
                             cmprot.Z = cmprot.Z + xdif;
                             cmprot.X = cmprot.X + zdif;

                             CameraRotation = cmprot;
                           break;
              case DRAROVEL_Viewer3DMode.SunPosition:
                             ydif = ( _msg.XPos - M_oldMousePos.X )/ 400.0 * Math.PI;
                             xdif = ( _msg.YPos - M_oldMousePos.Y )/ 200.0 * Math.PI/2 ;

                             sunpos = M_rotationDelta;
                             sunpos.X = sunpos.X - xdif;
                             sunpos.Y = sunpos.Y + ydif;

                             SunPosition = sunpos;
                           break;
              case DRAROVEL_Viewer3DMode.CameraZoomXYZ:
                             xdif = ( _msg.YPos - M_oldMousePos.Y )/ 100.0;

                             campos = updateCamPos;
                             if ( xdif > 0 )
                                campos.Z = campos.Z / ( 1+ Math.Abs( xdif ) );
                             else
                                campos.Z = campos.Z * ( 1+ Math.Abs( xdif ) );

                             CameraPosition = campos ;
                           break;
              default:
                           break;
           }
        }
        }


        /// <summary>
        /// Reset the current navigation position. Can be used to set
        /// default director resolution.
        /// </summary>
        public void ResetView()
        {
            D3DView.ResetView();
        }


        /// <summary>
        /// Get the value from DEM at the reference pointer.
        /// </summary>
        /// <returns>
        /// value from DEM or null
        /// </returns>
        public double GetDemLevelAtReferencePointer()
        {
            return D3DView.GetPointOnDEM();
        }


        /// <summary>
        /// Get number of frames per second.
        /// </summary>
        /// <returns>
        /// frames per second (FPS)
        /// </returns>
        public int GetFps()
        {
            return D3DView.GetFps();
        }

        /// <summary>
        /// Find a shape and layer based on a screen position.
        /// To used with 2D shapes only.
        /// </summary>
        /// <param name="_pt">
        /// screen position
        /// </param>
        /// <param name="_prec">
        /// precision in pixels
        /// </param>
        /// <param name="_layer">
        /// found layer
        /// </param>
        /// <param name="_ptg">
        /// point position
        /// </param>
        /// <param name="_shp">
        /// found shape
        /// </param>
        /// <param name="_part">
        /// found part
        /// </param>
        /// <returns>
        /// True if found
        /// </returns>
        public bool Locate(
                            Point                _pt     ,
                            int                  _prec   ,
                            ref DRAROVEL_LayerAbstract _layer  ,
                            ref DRAROVEL_Point3D      _ptg    ,
                            ref DRAROVEL_Shape        _shp    ,
                            ref int              _part
                          )
        {
            bool result = D3DView.Locate(
                            _pt   ,
                           _prec  ,
                           ref _layer ,
                           ref _ptg   ,
                           ref _shp   ,
                           ref _part
                         );
            return result;
        }


        /// <summary>
        /// Mark selected shape. Useful to combine with Locate external
        /// function.
        /// </summary>
        /// <param name="_layer">
        /// vector layer
        /// </param>
        /// <param name="_shpid">
        /// unique id of the shape, if DRAROVEL_UtilsNDK.UID_NULL then
        /// all shapes will be marked (and all other DIsmarked)
        /// </param>
        /// <param name="_part">
        /// part id, otherwise full shape is marked
        /// </param>
        /// <param name="_color">
        /// color to use
        /// </param>
        public void MarkShape(
                               DRAROVEL_LayerAbstract _layer    ,
                               int              _shpid     ,
                               int              _part      ,
                               System.Drawing.Color     _color
                             )
        {
            D3DView.MarkShape(_layer, _shpid, _part, _color);
        }


        /// <summary>
        /// Unmark selected shape. Useful to combine with Locate external
        /// function.
        /// </summary>
        /// <param name="_layer">
        /// layer
        /// </param>
        /// <param name="_shpid">
        /// unique id of the shape, if DRAROVEL_UtilsNDK.UID_NULL then all shapes will be marked (and all other DIsmarked)
        /// </param>
        public void UnMarkShape(
                                 DRAROVEL_LayerAbstract _layer  ,
                                 int              _shpid
                               )
        {
            D3DView.UnMarkShape(_layer, _shpid);
        }

        /// <summary>
        /// Store last mouse position.
        /// </summary>
        /// <param name="_value">
        /// position to be stored
        /// </param>
        public void StoreMousePos(
                                   Point _value
                                 )
        {
            D3DView.StoreMousePos(_value);
        }
    #endregion
    }
#endif

#endif

#endif

}

#pragma warning restore 659, 661, 1591, 1572, 1573
