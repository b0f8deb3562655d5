/*
 * Saves the viewer's project and layers, keeps the combined map extent and the scroll position
 * (FViewport) consistent, and converts points and rectangles between map and screen coordinates.
 * During a save the shared counter iUponSave is raised, and MustSave reports nothing pending while
 * it is above zero. SaveProjectAsEx briefly makes the target ini project the active FProjectFile
 * and restores the previous one afterwards. The conversions go from map to screen as (map −
 * FExtent.XMin or FExtent.YMax − FViewport) × FZoom + FViewportOffset + printShift, with Y
 * measured downward from FExtent.YMax, and the ScreenTo methods apply the reverse. RecalcExtent,
 * Reposition, FullExtent and the MoveViewport methods change FExtent, FViewport and Zoom, and the
 * Invalidate methods turn map changes into repaint requests and notifyLocked calls.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;

    using LorlaRel.RTL;

    public partial class DRAROVEL_Viewer : DRAROVEL_BaseControl
    {
        #region Methods
        #region public methods

        /// <inheritdoc/>
        public void SaveProjectAsEx(
            DRAROVEL_IniProject _ini_file,
            string          _path
        )
        {
            // Passes true for _relativepath, which the overload below assigns to
            // ProjectFile.UseRelativePath.
            SaveProjectAsEx(_ini_file, _path, true);
        }
        #endregion // public

        /// <inheritdoc/>
        public void SaveProjectAsEx(
            DRAROVEL_IniProject _ini_file,
            string          _path,
            bool            _relativepath
        )
        {
            // The counter is incremented here and decremented in the outermost finally, so it
            // returns to its old value even when a step throws. Because it is a counter and not a
            // flag, nested saves can overlap without clearing it early.
            iUponSave += 1;

            try {
                DRAROVEL_IniProject old_file    = null;
                int             i           = 0;
                DRAROVEL_LayerAbstract layer;
                // new_file is the same object as _ini_file. If _ini_file is null, SetStrings below
                // throws, and both finally blocks still run.
                DRAROVEL_IniProject new_file    = _ini_file as DRAROVEL_IniProject;
                DRAROVEL_StringList ini = new DRAROVEL_StringList();
                try {
                    // Copies the current project's ini contents into the target, so entries that
                    // are not rewritten below are carried over. When ProjectFile is not a
                    // DRAROVEL_IniProject (including null), the target gets an empty list.
                    if ( ProjectFile is DRAROVEL_IniProject ) ProjectFile.IniObj.GetStrings( ini );
                    new_file.IniObj.SetStrings( ini );
                }
                finally {
                    // FreeObject takes a ref object, so the list is placed in an object local
                    // first. The temporary list is released even if the copy throws.
                    object obj = ini;
                    __Global.FreeObject( ref obj );
                }

                // The target replaces FProjectFile only while the steps below run, so everything
                // in this block that reads ProjectFile sees the new file. The finally puts the
                // previous file back, even after a failure.
                old_file        = this.FProjectFile;
                FProjectFile    = new_file;
                try {
                    ProjectFile.UseRelativePath = _relativepath;
                    // The project is built from this viewer before any WriteConfig call in this
                    // block.
                    ProjectFile.BuildProject( this );

                    WriteConfig();

                    // Writes each layer's settings. A layer's own ini file is saved only when it
                    // is a DRAROVEL_Ini, is flagged MustSave, and the layer has UseConfig on.
                    for ( i = 0; i <= Items.Count - 1; i++ ) {
                        layer = Items[i] as DRAROVEL_LayerAbstract;
                        layer.WriteConfig();
                        if ( layer.ConfigFile is DRAROVEL_Ini &&
                             layer.ConfigFile.MustSave &&
                             layer.UseConfig
                           ) {
                            // If saving the layer's file throws, the exception is swallowed.
                            // WriteConfig is run again with UseConfig set to false, UseConfig is
                            // set back to true, and ClearSave is called on that config, so the
                            // loop goes on with the next layer.
                            try {
                                layer.ConfigFile.Save();

                            }
                            catch ( System.Exception ) {
                                layer.UseConfig = false;
                                layer.WriteConfig();
                                layer.UseConfig = true;
                                layer.ConfigFile.ClearSave();
                            }
                        }
                    }
                    // Layers listed in Hierarchy.Layers also get WriteConfig, but their config
                    // files are not saved in this loop.
                    for (i = 0; i <= Hierarchy.Layers.Count - 1; i++) {
                        layer = Hierarchy.Layers[i] as DRAROVEL_LayerAbstract;
                        layer.WriteConfig();
                    }
                }
                finally {
                    FProjectFile = old_file;
                }
            }
            finally {
                iUponSave -= 1;
            }
        }

        /// <inheritdoc/>
        public void SaveData()
        {
            // Any active edit is ended before the layers save their data, and the counter keeps
            // MustSave false meanwhile.
            iUponSave += 1;
            try {
                if ( Editor is DRAROVEL_Editor ) Editor.EndEdit();
                for ( int i = 0; i <= Items.Count - 1; i++ ) {
                    ( Items[ i ] as DRAROVEL_LayerAbstract ).SaveData();
                }

                // This is reached only if every layer saved without throwing. An exception skips
                // it and leaves the viewer marked as modified.
                FIsModified = false;
            }
            finally {
                iUponSave -= 1;
            }
        }

        /// <inheritdoc/>
        public  void SaveAll()
        {
            iUponSave += 1;
            try {
                // Same order as SaveData, except that layers get SaveAll and the project itself is
                // saved before the flag is cleared.
                if ( Editor is DRAROVEL_Editor ) Editor.EndEdit();

                for ( int i = 0; i <= Items.Count - 1; i++ ) {
                    ( Items[ i ] as DRAROVEL_LayerAbstract ).SaveAll();
                }

                SaveProject();
                FIsModified = false;
            }
            finally {
                iUponSave -= 1;
            }
        }

        /// <inheritdoc/>
        public  bool MustSave()
        {
            // A save in progress makes the answer false, whatever changes are pending.
            if ( iUponSave > 0 ) return false;

            bool result = FIsModified;

            // The project file's own dirty state counts only when a project name is set.
            if ( ( FProjectFile is DRAROVEL_IniProject ) && ( !__Global.IsStringEmpty( FProjectName ) ) ) {
                result = result || FProjectFile.MustSave;
            }

            // Only persistent layers are asked. The loop stops at the first one that reports
            // MustSave.
            for ( int i = 0; i <= Items.Count - 1; i++ ) {
                if ( ( ( Items[i] as DRAROVEL_LayerAbstract ).IsPersistent ) &&
                     ( Items[i] as DRAROVEL_LayerAbstract ).MustSave()
                   ) {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <inheritdoc/>
        public void MarkModified()
        {
            // Only sets the flag. SaveData and SaveAll clear it after they succeed.
            FIsModified = true;
        }

        /// <inheritdoc/>
        public  void RecalcExtent()
        {
            int         i      = 0;
            DRAROVEL_Extent rct;

            DRAROVEL_Point ptg1;
            DRAROVEL_Point ptg2;

            // ptg2 is the map point under the top-left pixel before the extent changes, or (0,0)
            // when there was no world extent. The last step of this method anchors the view back
            // to it.
            if ( DRAROVEL_Utils.GisIsNoWorld( Extent ) )
                ptg2 = DRAROVEL_Utils.GisPoint( 0, 0 );
            else
                ptg2 = ScreenToMap( new Point( 0, 0 ) );

            // rct keeps the old extent for the comparison below. FExtent is reset to the no-world
            // value so the union starts empty.
            rct         = FExtent;
            FExtent     = DRAROVEL_Utils.GisNoWorld();

            // Each layer first recomputes its projected extent. Layers that report no world are
            // left out of the union.
            for ( i = 0; i <= Items.Count - 1; i++ ) {
                ( Items[ i ] as DRAROVEL_LayerAbstract ).RecalcProjectedExtent();
                if ( DRAROVEL_Utils.GisIsNoWorld( ( Items[ i ] as DRAROVEL_LayerAbstract ).ProjectedExtent ) ) {
                    continue;
                }

                FExtent     = DRAROVEL_Utils.GisMaxExtent( Extent, ( Items[ i ] as DRAROVEL_LayerAbstract ).ProjectedExtent );
            }

            // The union is then clipped to FRestrictedExtent.
            this.FExtent     = DRAROVEL_Utils.GisCommonExtent( this.FRestrictedExtent, this.FExtent );

            // An extent with XMin or YMin below −1e30, or XMin or YMax above 1e30, is replaced by
            // the no-world extent.
            if ( this.FExtent.XMin < -1e+30 ||
                 this.FExtent.YMin < -1e+30 ||
                 this.FExtent.XMin >  1e+30 ||
                 this.FExtent.YMax >  1e+30
               )
                this.FExtent = DRAROVEL_Utils.GisNoWorld();

            // When the extent changed, the viewport is shifted by the change in XMin and in YMax,
            // or set to (XMin, −YMax) if there was no old extent. FOnExtentChange is then raised.
            // The anchoring step below runs after this and adjusts the viewport again.
            if ( !DRAROVEL_Utils.GisIsSameExtent( FExtent, rct ) ) {
                if ( !DRAROVEL_Utils.GisIsNoWorld( rct ) ) {
                    FViewport.X  = FViewport.X + ( Extent.XMin - rct.XMin );
                    FViewport.Y  = FViewport.Y + ( rct.YMax - Extent.YMax );
                }
                else {
                    FViewport.X = Extent.XMin;
                    FViewport.Y = -Extent.YMax;
                }
                if ( FOnExtentChange != null )
                    FOnExtentChange( this, new EventArgs() );
            }

            // Makes ScreenToMap(0,0) return ptg2 again. For example, if ptg2.X is 500 and ptg1.X
            // is now 480, FViewport.X grows by 20, and the top-left pixel maps to X 500. Y uses
            // the opposite sign because screen Y runs downward from YMax.
            if ( !DRAROVEL_Utils.GisIsNoWorld( Extent ) ) {
                ptg1    = ScreenToMap( new Point( 0, 0 ) );
                FViewport.X  = FViewport.X + ( ptg2.X - ptg1.X ) ;
                FViewport.Y  = FViewport.Y + ( ptg1.Y - ptg2.Y ) ;
            }
        }

        /// <inheritdoc/>
        public virtual void Reposition()
        {
            DRAROVEL_Point rp ;
            DRAROVEL_Point ptg1 = new DRAROVEL_Point();

            // Nothing is done without a positive zoom and a real extent.
            if ( Zoom <= 0 ) return;
            if ( DRAROVEL_Utils.GisIsNoWorld( Extent ) ) return;

            // rp is the map point at the middle of the client area. ptg1 is the shift that brings
            // CenterPtg there, with Y negated because a larger FViewport.Y lowers the map Y shown.
            // Example: CenterPtg (10,20) and rp (7,25) give a shift of (3,5).
            rp          = ScreenToMapEx( DRAROVEL_Utils.GisPoint(
                                            1.0 * ClientWidth  / 2,
                                            1.0 * ClientHeight / 2
                                        ));
            ptg1.X      = CenterPtg.X - rp.X;
            ptg1.Y      = - (CenterPtg.Y - rp.Y);

            if ( ptg1.X != 0 || ptg1.Y != 0 ) {
                rp = Viewport ;
                // MoveViewportEx may clamp the shift and writes back the amount actually applied.
                // Update runs only if a non-zero move remains.
                MoveViewportEx( ref ptg1.X, ref ptg1.Y );
                if ( ptg1.X != 0 || ptg1.Y != 0 ) {
                    Update();
                }
            }
        }

        /// <inheritdoc/>
        public new void Invalidate()
        {
            // do not invalidate if there is a paint in process
            if ( InPaint ) {
                return;
            }

            // Metafile and bitmap devices are not repainted through the window.
            switch ( Device ) {
                case DRAROVEL_Device.gisDeviceMetafile :
                case DRAROVEL_Device.gisDeviceBitmap   :
                    return;
            }

            if ( IsHandleCreated ) {
                 // The second argument is true only when neither FullPaint nor InIncrementalPaint
                 // is set.
                 Canvas.InvalidateRect( Handle, !FullPaint && !InIncrementalPaint ) ;
            }

            // While the viewer is not empty, listeners get the no-world extent with full = false.
            if ( !IsEmpty ) {
                notifyLocked( DRAROVEL_Utils.GisNoWorld(), false );
            }
        }

        /// <inheritdoc/>
        public void InvalidateExtent(
            DRAROVEL_Extent _rct
        )
        {
            // Defaults _full to true.
            InvalidateExtent( _rct, true ) ;
        }

        /// <inheritdoc/>
        public  void InvalidateExtent(
            DRAROVEL_Extent _rct,
            bool        _full
        )
        {
            Rectangle   rc = new Rectangle();

            // Unlike Invalidate, this also returns early for the DC device. On these devices
            // nothing, including notifyLocked, runs.
            switch ( Device ) {
                case DRAROVEL_Device.gisDeviceMetafile :
                case DRAROVEL_Device.gisDeviceBitmap   :
                case DRAROVEL_Device.gisDeviceDC       :
                    return;
            }

            // A full request always calls setDirectPaint. Under FullPaint the whole control is
            // invalidated, listeners are notified, and the method returns.
            if ( _full ) {
                setDirectPaint() ;
                if ( FullPaint ) {
                    Invalidate( ) ;
                    notifyLocked(  _rct, _full ) ;
                    return;
                }
            }

            // The map rectangle is converted to pixels and grown by 2 pixels on each side. The
            // window call below grows it by another 50, so a rectangle at (100,100)-(200,150) is
            // invalidated as (48,48)-(252,202).
            if ( !IsEmpty ) {
                rc = MapToScreenRect( _rct ) ;
                rc = DRAROVEL_Utils.MakeRect(
                    rc.Left  - 2,
                    rc.Top   - 2,
                    rc.Right + 2,
                    rc.Bottom + 2
                    ) ;
            }

            if ( Device == DRAROVEL_Device.gisDeviceWindow && IsHandleCreated ) {
                // When the viewer is empty, rc is still the default rectangle, so the whole client
                // area is invalidated instead.
                if ( IsEmpty || FullPaint ) {
                     Canvas.InvalidateRect( Handle, true ) ;
                }
                else {
                   // add 50 pixels just to be sure that
                   // nothing will be missed
                   Canvas.InvalidateRect( Handle, RTL.__Global.Rect(
                                                       rc.Left  - 50,
                                                       rc.Top   - 50,
                                                       rc.Right + 50,
                                                       rc.Bottom + 50
                                                     ), true
                                      ) ;
                }
            }

            // Listeners are notified with the map extent, not the pixel rectangle.
            notifyLocked(  _rct, _full ) ;
        }

        /// <inheritdoc/>
        public  double FullExtentZoom()
        {
            double w ;
            double h ;
            double _result ;

            DRAROVEL_Extent rct = this.Extent;

            // With no world extent the zoom is 1.
            if ( DRAROVEL_Utils.GisIsNoWorld( rct ) ) return 1;

            // Width and height are at least 1e-15, so a single-point extent cannot cause a
            // division by zero.
            w = Math.Max( Math.Abs( rct.XMax - rct.XMin ), 1e-15);
            h = Math.Max( Math.Abs( rct.YMax - rct.YMin ), 1e-15);

            int dx = this.ClientWidth ;
            int dy = this.ClientHeight ;

            // A positive BigExtentMargin enlarges the map size by that percentage, and a negative
            // one shrinks the pixel area instead. Example: an 800×600 client, a 400×100 extent and
            // a margin of 10 give w=440 and h=110, so zoomX≈1.818 and zoomY≈5.45. A margin of −10
            // instead gives dx=720, so zoomX is 720/400=1.8.
            if( BigExtentMargin > 0 ){
                w = w + Math.Abs( BigExtentMargin) / 100.0 * w    ;
                h = h + Math.Abs( BigExtentMargin) / 100.0 * h    ;
            }
            else {
                if (BigExtentMargin < 0) {
                    dx = (int)RTL.__Global.Round(dx - 1.0 * Math.Abs(BigExtentMargin) / 100 * dx);
                    dy = (int)RTL.__Global.Round(dy - 1.0 * Math.Abs(BigExtentMargin) / 100 * dy);
                }
            }

            // The smaller of the two ratios is chosen so the whole extent fits on both axes.
            // Without layers, or with an empty client area, the zoom is 1.
            if ( Items.Count > 0 && dx > 0 && dy > 0 &&
                 w > 0 && h > 0
               ) {
                double zoomX = dx / w ;
                double zoomY = dy / h ;

                if ( zoomX < zoomY )  _result = zoomX ;
                else          _result = zoomY ;
            }
            else {
                _result = 1 ;
            }

            return _result ;
        }

        /// <inheritdoc/>
        public virtual void FullExtent()
        {
            if ( this.Items.Count == 0 )
              return;

            // The viewport is reset and FCenter is set to the extent's center before Zoom is
            // assigned.
            FViewport.X       = 0 ;
            FViewport.Y       = 0 ;
            FCenter           = DRAROVEL_Utils.GisCenterPoint( this.Extent );

            this.Zoom         = FullExtentZoom();
        }

        /// <inheritdoc/>
        public  DRAROVEL_ShapeAbstract Locate(
            DRAROVEL_Point _ptg,
            double     _prec
        )
        {
            return Locate( _ptg, _prec, true ) ;
        }

        /// <inheritdoc/>
        public  DRAROVEL_ShapeAbstract Locate(
            DRAROVEL_Point _ptg,
            double     _prec,
            bool       _visible
        )
        {
            int     i      = 0   ;
            double  del    = 0;
            int     part   = 0;
            DRAROVEL_ShapeAbstract shp, shp_found = null;
            double i_shp_min;
            DRAROVEL_Point sgeo = new DRAROVEL_Point();

            // The start value is close to the largest double, so the first shape found with a
            // finite distance is taken.
            i_shp_min = 1.7e+308;

            shp = null;
            // Active layers are searched from the last item to the first. The shape with the
            // smallest del wins, and because the test is strict, on a tie the one found first, at
            // the higher index, is kept. If nothing is found the result is null.
            for ( i = Items.Count - 1; i >= 0; i-- ) {
                if ( ( Items[ i ] as DRAROVEL_LayerAbstract ).Active ) {
                    try {

                        if ( Items[ i ] is LorlaRel.NDK.DRAROVEL_LayerVector ) {
                            try {
                                shp = ( Items[ i ] as LorlaRel.NDK.DRAROVEL_LayerVector ).LocateEx(
                                       _ptg, _prec, -1, ref del, ref part, ref sgeo, _visible
                                    ) ;
                            }
                            catch ( System.Exception ) {
                               // The maximum distance makes the test below fail, so a shp left
                               // over from an earlier layer is not counted again.
                               del = 1.7e+308;
                            }
                        }
                        else if ( Items[ i ] is LorlaRel.NDK.DRAROVEL_LayerProject ) {
                            shp = ( Items[ i ] as LorlaRel.NDK.DRAROVEL_LayerProject ).LocateEx(
                                   _ptg, _prec, -1, ref del, ref part, ref sgeo, _visible
                                ) ;
                        }
                        else if ( Items[ i ] is LorlaRel.NDK.DRAROVEL_CompoundLayerVector ) {
                            shp = ( Items[ i ] as LorlaRel.NDK.DRAROVEL_CompoundLayerVector ).LocateEx(
                                   _ptg, _prec, -1, ref del, ref part, ref sgeo, _visible
                                ) ;
                        }
                        else {
                            // Layers of other kinds cannot be searched and give no candidate.
                            // Exceptions from project or compound layers are swallowed by the
                            // outer catch.
                            shp = null ;
                        }

                        if ( shp is DRAROVEL_ShapeAbstract && del < i_shp_min ) {
                             shp_found  = shp;
                             i_shp_min  = del;
                        }
                    }
                    catch ( System.Exception ) {
                    }
                }
            }

            return shp_found ;
        }

        /// <inheritdoc/>
        public  Point MapToScreen(
            DRAROVEL_Point _ptg
        )
        {
            Point _result = new Point();
            // An empty viewer or a non-positive zoom always gives (0,0). The other conversion
            // methods use the same guard.
            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = DRAROVEL_Utils.MakePoint( 0, 0 ) ;
                return _result ;
            }

            // Adding 0.5 and then truncating rounds to the nearest whole number for positive
            // values. Example: XMin 1000, FViewport.X 10, zoom 2 and X 1050.3 give 80.6+0.5, which
            // truncates to 81, before the offsets are added. Y is measured downward from
            // FExtent.YMax.
            _result.X = ( int )( RTL.__Global.Trunc ( ( _ptg.X - FExtent.XMin - FViewport.X ) * FZoom
                                   + 0.5
                       )+ FViewportOffset.X + printShift.X );

            _result.Y = ( int )( RTL.__Global.Trunc ( ( FExtent.YMax - _ptg.Y - FViewport.Y ) * FZoom
                                   + 0.5
                       ) + FViewportOffset.Y + printShift.Y );

            return  _result ;
        }

        /// <inheritdoc/>
        public  System.Windows.Point MapToScreenF(
            DRAROVEL_Point _ptg
        )
        {
            System.Windows.Point _result ;
            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = new System.Windows.Point( 0.0, 0.0 );
                return _result ;
            }

            // The same formula as MapToScreen, without rounding, returned as a WPF point.
            _result = new System.Windows.Point(
                            ( _ptg.X - FExtent.XMin - FViewport.X ) * FZoom
                            + FViewportOffset.X + printShift.X,

                            ( FExtent.YMax - _ptg.Y - FViewport.Y ) * FZoom  
                            + FViewportOffset.Y + printShift.Y
                      );
            return  _result ;
        }

        /// <inheritdoc/>
        public Point MapToScreen3D(
            DRAROVEL_Point3D _ptg
        )
        {
            // The point is reduced to 2D first, so Z and M have no effect on the result.
            return MapToScreen( DRAROVEL_Utils.GisPoint2DFrom3D( _ptg ) );
        }

        /// <inheritdoc/>
        public System.Windows.Point MapToScreenF3D(
            DRAROVEL_Point3D _ptg
        )
        {
            return MapToScreenF( DRAROVEL_Utils.GisPoint2DFrom3D( _ptg ) );
        }

        /// <inheritdoc/>
        public  DRAROVEL_Point ScreenToMap(
            Point _pt
        )
        {
            DRAROVEL_Point _result = new DRAROVEL_Point();
            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = DRAROVEL_Utils.GisPoint( 0.0, 0.0 ) ;
                return _result ;
            }

            // Reverses MapToScreen, except for its rounding. Pixel 81 with zero offsets, zoom 2,
            // FViewport.X 10 and XMin 1000 gives 1050.5.
            _result.X = FExtent.XMin +
                         (
                         ( _pt.X - FViewportOffset.X - printShift.X ) / ( FZoom ) + FViewport.X
                         );

            _result.Y = FExtent.YMax -
                         (
                         ( _pt.Y - FViewportOffset.Y - printShift.Y ) / ( FZoom ) + FViewport.Y
                         );

            return _result ;
        }

        /// <inheritdoc/>
        public  DRAROVEL_Point3D ScreenToMap3D(
            Point _pt
        )
        {
            DRAROVEL_Point3D _result = new DRAROVEL_Point3D();
            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = DRAROVEL_Utils.GisPoint3D( 0.0, 0.0, 0.0, 0.0 ) ;
                return _result ;
            }

            _result.X = FExtent.XMin +
                         (
                         ( _pt.X - FViewportOffset.X - printShift.X ) / ( FZoom ) + FViewport.X
                         );

            _result.Y = FExtent.YMax -
                         (
                         ( _pt.Y - FViewportOffset.Y - printShift.Y ) / ( FZoom ) + FViewport.Y
                         );
            // Screen points carry no height or measure, so Z and M are zero.
            _result.Z = 0;
            _result.M = 0;
            return _result ;
        }

        /// <inheritdoc/>
        public  DRAROVEL_Point MapToScreenEx(
            DRAROVEL_Point _pt
        )
        {
            DRAROVEL_Point _result = new DRAROVEL_Point();
            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = DRAROVEL_Utils.GisPoint( 0.0, 0.0 ) ;
                return _result ;
            }

            // Returns pixel coordinates as doubles, without rounding, in a map-point type.
            _result.X = ( _pt.X - FExtent.XMin -
                          FViewport.X ) * ( FZoom ) + FViewportOffset.X + printShift.X ;
            _result.Y = ( FExtent.YMax - _pt.Y - FViewport.Y ) * ( FZoom )  + FViewportOffset.Y
                         + printShift.Y ;

            return _result ;
        }

        /// <inheritdoc/>
        public  DRAROVEL_Point ScreenToMapEx(
            DRAROVEL_Point _pt
        )
        {
            DRAROVEL_Point _result = new DRAROVEL_Point();
            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = DRAROVEL_Utils.GisPoint( 0.0, 0.0 ) ;
                return _result ;
            }

            _result.X = FExtent.XMin + ( ( _pt.X - FViewportOffset.X - printShift.X ) / ( FZoom )
                         + FViewport.X );

            _result.Y = FExtent.YMax - ( ( _pt.Y - FViewportOffset.Y - printShift.Y ) / ( FZoom )
                         + FViewport.Y );
            return _result ;
        }

        /// <inheritdoc/>
        public  Rectangle MapToScreenRect(
            DRAROVEL_Extent _rct
        )
        {
            Rectangle _result ;

            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = DRAROVEL_Utils.MakeRect( 0, 0, 0, 0 ) ;
                return _result ;
            }

            // Because of the Y flip, the top edge comes from YMax and the bottom edge from YMin.
            // Here the values are rounded with Round, not by truncating.
            _result = DRAROVEL_Utils.MakeRect( ( int )( RTL.__Global.Round( ( _rct.XMin - FExtent.XMin - FViewport.X ) * FZoom ) +
                                             FViewportOffset.X + printShift.X ),
                                 ( int )( RTL.__Global.Round( ( FExtent.YMax - _rct.YMax - FViewport.Y ) * FZoom ) +
                                             FViewportOffset.Y + printShift.Y ),
                                 ( int )( RTL.__Global.Round( (_rct.XMax - FExtent.XMin - FViewport.X ) * FZoom ) +
                                             FViewportOffset.X + printShift.X ),
                                 ( int )( RTL.__Global.Round( (FExtent.YMax - _rct.YMin - FViewport.Y ) * FZoom ) +
                                             FViewportOffset.Y + printShift.Y )
                                ) ;

            return _result ;
        }

        /// <inheritdoc/>
        public System.Windows.Rect MapToScreenRectF(
            DRAROVEL_Extent _rct
        )
        {
            System.Windows.Rect _result ;

            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = new System.Windows.Rect( 0.0, 0.0, 0.0, 0.0 ) ;
                return _result ;
            }

            // Width and height are the extent's size times the zoom. Offsets apply only to the
            // position.
            _result = new System.Windows.Rect( ( _rct.XMin - FExtent.XMin - FViewport.X ) * FZoom +
                                             FViewportOffset.X + printShift.X,
                                             ( FExtent.YMax - _rct.YMax - FViewport.Y ) * FZoom +
                                             FViewportOffset.Y + printShift.Y,
                                             ( _rct.XMax - _rct.XMin ) * FZoom,
                                             ( _rct.YMax - _rct.YMin ) * FZoom
                                             ) ;

            return _result ;
        }

        /// <inheritdoc/>
        public  DRAROVEL_Extent ScreenToMapRect(
            Rectangle _rct
        )
        {
            DRAROVEL_Extent _result = new DRAROVEL_Extent();

            if ( IsEmpty || ( FZoom <= 0.0 ) ) {
                _result = DRAROVEL_Utils.GisExtent( 0.0, 0.0, 0.0, 0.0 ) ;
                return _result ;
            }

            _result.XMin = FExtent.XMin + ( ( _rct.Left - FViewportOffset.X - printShift.X ) / ( FZoom )
                            + FViewport.X );
            _result.XMax = FExtent.XMin + ( ( _rct.Right - FViewportOffset.X - printShift.X ) / ( FZoom )
                            + FViewport.X );

            // Bottom pixels map to YMin and top pixels to YMax, matching MapToScreenRect.
            _result.YMin = FExtent.YMax - ( ( _rct.Bottom - FViewportOffset.Y - printShift.Y ) / ( FZoom )
                            + FViewport.Y );
            _result.YMax = FExtent.YMax - ( ( _rct.Top - FViewportOffset.Y - printShift.Y ) / ( FZoom )
                            + FViewport.Y );

            return _result ;
        }

        /// <inheritdoc/>
        public  int PixelsToTwips(
            int _size
        )
        {
            // Uses 1440 twips per inch. At 96 pixels per inch, 10 pixels give 150 twips.
            int _result = ( int )RTL.__Global.Round( 1.0 * _size * 1440 / Canvas.Font.PixelsPerInch ) ;
            return _result ;
        }

        /// <inheritdoc/>
        public  int TwipsToPixels(
            int _size
        )
        {
            double t;
            int    _result;

            // Negative sizes above −1000000000 are taken as pixels by their absolute value, so −5
            // gives 5. Lower values use the amount beyond −1000000000 times 100 times Zoom, so
            // −1000000003 gives 300×Zoom. Either way the result is at least 1.
            if ( _size < 0 ) {
                 if ( _size > -1000000000 ) {
                    _result =  - _size ;
                 }
                 else
                    _result = ( int )RTL.__Global.Round( -( _size + 1000000000 ) * 100 * this.Zoom ) ;

                 if ( _result == 0 )  _result = 1;
            }
            else if ( _size > 0 && _size < 1000000000 ) {
                t = 1.0 * _size * Canvas.Font.PixelsPerInch;
                if ( t > 1440 ) {
                    _result = ( int )RTL.__Global.Round( t / 1440 ) ;
                }
                else _result = 1;
            }
            else if ( _size >= 1000000000) {
                // The part above 1000000000 is scaled by getScale() before it is converted, and
                // there is no minimum of 1. Zero falls to the last branch and gives 0.
                t = 1.0 * ( _size - 1000000000 ) * getScale() * Canvas.Font.PixelsPerInch;
                _result = ( int )RTL.__Global.Round( t / 1440 ) ;
            }
            else {
                _result = 0 ;
            }

            return _result ;
        }

        /// <inheritdoc/>
        public virtual void MoveViewport(
            ref int _dx,
            ref int _dy
        )
        {
            DRAROVEL_Point far = new DRAROVEL_Point   (0,0) ;
            DRAROVEL_Point fbr = new DRAROVEL_Point   (0,0) ;
            double w, h, fw,fh;
            // fw and fh are the map width and height that fit in the client area at the current
            // zoom.
            fw = ClientWidth/Zoom;
            fh = ClientHeight/Zoom;
            w      = Math.Abs( this.Extent.XMax - this.Extent.XMin );
            h      = Math.Abs( this.Extent.YMax - this.Extent.YMin );

            DRAROVEL_Extent ext = this.BigExtent ;

            double ew, eh;
            ew = Math.Abs( ext.XMax - ext.XMin );
            eh = Math.Abs( ext.YMax - ext.YMin );
            // With RestrictedDrag, the shift is clamped so the visible window stays inside
            // BigExtent. Offsets are measured from Extent.XMin and Extent.YMin, and the clamped
            // values are rounded back to whole pixels. On an axis where BigExtent is smaller than
            // the window, the viewport is forced to center Extent instead. For example, fw 200 and
            // w 100 give FViewport.X = −50. The ref arguments return the shift actually applied.
            if ( RestrictedDrag ) {
                if ( ew > fw) {
                    far.X = ext.XMin - Extent.XMin;
                    fbr.X = ext.XMax - Extent.XMin - fw;
                    if ( ( FViewport.X + _dx/Zoom) < far.X )  _dx = ( int )RTL.__Global.Round( (far.X - FViewport.X) * Zoom );
                    else
                    if ( ( FViewport.X + _dx / Zoom) > fbr.X ) _dx = ( int )RTL.__Global.Round( (fbr.X - FViewport.X) * Zoom );
                }
                else {
                    far.X =  - ( fw - w ) /2 ;
                    _dx =  ( int )RTL.__Global.Round( (far.X - FViewport.X) * Zoom );
                }

                if ( eh > fh ) {
                    far.Y = ext.YMin - Extent.YMin ;
                    fbr.Y = ext.YMax - Extent.YMin - fh;
                    if ( ( FViewport.Y + _dy/Zoom) < far.Y ) _dy = ( int )RTL.__Global.Round( (far.Y - FViewport.Y ) * Zoom );
                    else
                    if ( ( FViewport.Y + _dy / Zoom) > fbr.Y ) _dy = ( int )RTL.__Global.Round( (fbr.Y - FViewport.Y ) * Zoom );
                }
                else {
                    far.Y =  - ( fh - h ) /2 ;
                    _dy =  ( int )RTL.__Global.Round( (far.Y - FViewport.Y) * Zoom );
                }
            }

            // Pixel deltas are converted to map units by dividing by Zoom. A cached window paint
            // is switched to direct painting even when the delta is zero.
            FViewport.X = FViewport.X + _dx/Zoom;
            FViewport.Y = FViewport.Y + _dy/Zoom;
            if ( Device == DRAROVEL_Device.gisDeviceWindow && this.CachedPaint )
                setDirectPaint();
        }

        /// <inheritdoc/>
        public  void MoveViewportEx(
            ref double _dx,
            ref double _dy
        )
        {
            DRAROVEL_Point far = new DRAROVEL_Point();
            DRAROVEL_Point fbr = new DRAROVEL_Point();
            double w, h, fw, fh;

            fw = ClientWidth / Zoom;
            fh = ClientHeight / Zoom;
            w = Math.Abs(this.Extent.XMax - this.Extent.XMin);
            h = Math.Abs(this.Extent.YMax - this.Extent.YMin);

            DRAROVEL_Extent ext = this.BigExtent;

            double ew, eh;
            ew = Math.Abs(ext.XMax - ext.XMin);
            eh = Math.Abs(ext.YMax - ext.YMin);
            // The same clamping as MoveViewport, but the deltas are already in map units and are
            // not rounded.
            if (RestrictedDrag) {
                if (ew > fw) {
                    far.X = ext.XMin - Extent.XMin;
                    fbr.X = ext.XMax - Extent.XMin - fw;
                    if ((FViewport.X + _dx) < far.X) _dx = far.X - FViewport.X;
                    else
                        if ((FViewport.X + _dx) > fbr.X) _dx = fbr.X - FViewport.X;
                }
                else {
                    far.X = -(fw - w) / 2;
                    _dx = far.X - FViewport.X;
                }

                if (eh > fh) {
                    far.Y = ext.YMin - Extent.YMin;
                    fbr.Y = ext.YMax - Extent.YMin - fh;
                    if ((FViewport.Y + _dy) < far.Y) _dy = far.Y - FViewport.Y;
                    else
                        if ((FViewport.Y + _dy) > fbr.Y) _dy = fbr.Y - FViewport.Y;
                }
                else {
                    far.Y = -(fh - h) / 2;
                    _dy = far.Y - FViewport.Y;
                }
            }

            FViewport.X = FViewport.X + _dx;
            FViewport.Y = FViewport.Y + _dy;
            // Here direct painting is switched on only when the viewport really moved.
            if ((_dx != 0) || (_dy != 0)) {
                if (this.Device == DRAROVEL_Device.gisDeviceWindow && this.CachedPaint)
                    setDirectPaint();
            }
        }

        /// <inheritdoc/>
        public  void SetViewport(
            ref double _x,
            ref double _y
        )
        {
            // setDirectPaint is called only when the position actually changes.
            if ( ( FViewport.X != _x ) || ( FViewport.Y != _y ) ) {
                FViewport.X = _x;
                FViewport.Y = _y;
                setDirectPaint();
            }
        }

        /// <inheritdoc/>
        public  void CenterViewport(
            DRAROVEL_Point _ptg
        )
        {
            // CenterPtg is stored first, because Reposition reads it to move that point to the
            // middle of the client area.
            CenterPtg = _ptg ;
            Reposition() ;
        }

        /// <inheritdoc/>
        public  void SetCSByWKT(
            string _wkt
        )
        {
            // A WKT that is blank after trimming clears CS instead of being parsed.
            string wkt =  RTL.__Global.Trim( _wkt );
            if( __Global.IsStringEmpty( wkt ) ){
                CS = null;
            } else {
                CS = DRAROVEL_CSFactory.ByWKT( wkt );
            }
        }

        /// <inheritdoc/>
        public  void SetCSByEPSG(
            int _epsg
        )
        {
            // Zero and negative codes clear CS.
            if ( _epsg <= 0 )
                CS = null ;
            else   
                CS =  DRAROVEL_CSFactory.ByEPSG( _epsg );
        }

        /// <inheritdoc/>
        public  void SetCSByWKTFile(
            string _path
        )
        {
            DRAROVEL_StringList list = new DRAROVEL_StringList();
            try
            {
                // A missing file clears CS. Otherwise the file's full text goes through
                // SetCSByWKT, so a blank file also clears it. The list is freed in the finally
                // block whether loading succeeds or throws.
                if ( !__Global.SafeFileExists( _path ) )
                {
                    CS = null ;
                }
                else
                {
                    list.LoadFromFile( _path );
                    SetCSByWKT( list.Text );
                }
            }
            finally
            {
                object obj = list;
                __Global.FreeObject( ref obj ) ;
            }
        }

        /// <inheritdoc/>
        public  DRAROVEL_Point RotatedPoint(
            DRAROVEL_Point _ptg
        )
        {
            DRAROVEL_Point _result = rotatePtg( _ptg );
            return _result ;
        }

        /// <inheritdoc/>
        public  DRAROVEL_Point UnrotatedPoint(
            DRAROVEL_Point _ptg
        )
        {
            DRAROVEL_Point _result = unrotatePtg( _ptg );
            return _result ;
        }

        /// <inheritdoc/>
        public  DRAROVEL_Point3D RotatedPoint3D(
            DRAROVEL_Point3D _ptg
        )
        {
            DRAROVEL_Point3D _result = rotatePtg3D( _ptg );
            return _result ;
        }

        /// <inheritdoc/>
        public  DRAROVEL_Point3D UnrotatedPoint3D(
            DRAROVEL_Point3D _ptg
        )
        {
            DRAROVEL_Point3D _result = unrotatePtg3D( _ptg );
            return _result ;
        }

        #endregion // Methods
    }
}
