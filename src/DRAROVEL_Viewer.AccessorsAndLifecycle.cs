/*
 * Implements the viewer's property accessors, the paint-state helpers, the rotation math and the
 * construction and teardown of a map viewer control. The accessors clamp or normalise incoming
 * values and then usually call RecalcExtent or Reposition so the derived view state follows. Many
 * results depend on the current Device and on DeviceOld, which lets off-screen rendering (printer,
 * big image, ghost layers) measure against its own surface instead of the window. A Lock counter
 * lets callers batch changes: notifyLocked accumulates the dirty extent and unlockAndNotRedraw
 * discards it. doCreate sets every default that the accessors later rely on, and doDestroy
 * detaches events and frees resources in a fixed order.
 */
using System;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
#pragma warning disable 1591
    public partial class DRAROVEL_Viewer : DRAROVEL_BaseControl
    {
        #region Private properties

        /// <summary>
        /// Returns the pixel rectangle the current device draws into. For the printer, _state true
        /// shifts the rectangle by printShift; for example, a shift of (100,50) and a size of
        /// (800,600) give 100,50 to 900,650, and false gives 0,0 to 800,600. Any device not handled
        /// below falls through to an empty rectangle.
        /// </summary>
        protected internal virtual Rectangle getClipRect(bool _state)
        {
            switch (Device)
            {
                case DRAROVEL_Device.gisDeviceWindow:
                    Rectangle fClipRect = new Rectangle();
                    bool done = false;
                    // When no Graphics is bound to the canvas, one is bound temporarily just to
                    // read ClipRect and is unbound in the finally block, so the canvas is left as
                    // it was found.
                    if (Canvas.Canvas == null)
                    {
                        Canvas.AssignCanvas(CreateGraphics(), ClientRectangle);
                        done = true;
                    }
                    try
                    {
                        fClipRect = Canvas.ClipRect;
                    }
                    finally
                    {
                        if (done)
                            Canvas.AssignCanvas(
                                    null, ClientRectangle
                                );
                    }
                    return fClipRect;
                case DRAROVEL_Device.gisDevicePrinter:
                    if(_state)
                        return __Global.MakeRect(0 + printShift.X, 0 + printShift.Y, printSize.X + printShift.X, printSize.Y + printShift.Y);
                    else
                        return __Global.MakeRect(0, 0, printSize.X, printSize.Y);
                case DRAROVEL_Device.gisDeviceBitmap:
                    return __Global.MakeRect(0, 0, FDeviceBitmap.BitmapWidth, FDeviceBitmap.BitmapHeight);
                case DRAROVEL_Device.gisDeviceGhost:
                    // Ghost rendering reuses the ghost device's clip when the previous device was
                    // the printer or the big image, because the window canvas does not describe
                    // that surface.
                    if (DeviceOld == DRAROVEL_Device.gisDevicePrinter)
                        return FDeviceGhost.ClipRect;
                    else if (DeviceOld == DRAROVEL_Device.gisDeviceBigImage)
                        return FDeviceGhost.ClipRect;
                    else
                        return Canvas.ClipRect;
                case DRAROVEL_Device.gisDeviceTransparent:
                    return Canvas.ClipRect;
                case DRAROVEL_Device.gisDeviceGhostLabel:
                    return Canvas.ClipRect;
                case DRAROVEL_Device.gisDeviceGhostChart:
                    // Same rule as the ghost case, plus the window case where the non-transparent
                    // target is the ghost device.
                    if (DeviceOld == DRAROVEL_Device.gisDevicePrinter)
                        return FDeviceGhost.ClipRect;
                    else if (DeviceOld == DRAROVEL_Device.gisDeviceBigImage)
                        return FDeviceGhost.ClipRect;
                    else if (DeviceOld == DRAROVEL_Device.gisDeviceWindow && FDeviceNonTransparent == DRAROVEL_Device.gisDeviceGhost)
                        return FDeviceGhost.ClipRect;
                    else
                        return Canvas.ClipRect;
                case DRAROVEL_Device.gisDeviceBigImage:
                    return __Global.MakeRect(0, 0,FDeviceBigImage.Width, FDeviceBigImage.Height);
                case DRAROVEL_Device.gisDevicePreview:
                    return __Global.MakeRect(0, 0, FDeviceMetafile.Width, FDeviceMetafile.Height);
            }
            return new Rectangle();
        }

        /// <summary>
        /// Keeps the rule that incremental painting implies full painting; setFullPaint below keeps
        /// the reverse direction.
        /// </summary>
        protected internal virtual void setIncrementalPaint(bool _value)
        {
            if (_value == true)
                FullPaint = true; // incremental paint implies FullPaint
            FIncrementalPaint = _value;
        }

        protected internal virtual void setFullPaint(bool _value)
        {
            // Turning full paint off must also turn incremental paint off, or the implication
            // above would be broken.
            if (false == _value)
                IncrementalPaint = false;
            FFullPaint = _value;
        }

        protected internal virtual void setBackColor(System.Drawing.Color _value)
        {
            // During teardown the underlying control may be going away, so color changes are
            // ignored.
            if (uponDestroy)
                return;

            // Only the window, ghost, transparent and big-image devices push the color to the base
            // control; for other devices only FColor is stored.
            switch (Device)
            {
                case DRAROVEL_Device.gisDeviceWindow:
                    base.BackColor = (System.Drawing.Color)_value;
                    break;
                case DRAROVEL_Device.gisDeviceGhost:
                case DRAROVEL_Device.gisDeviceTransparent:
                    base.BackColor = (System.Drawing.Color)_value;
                    break;
                case DRAROVEL_Device.gisDeviceBigImage:
                    base.BackColor = (System.Drawing.Color)_value;
                    break;
            }

            // Update is called only on a real change, so assigning the same color again does not
            // trigger a repaint.
            if (_value != FColor)
            {
                FColor = (System.Drawing.Color)_value;
                Update();
            }
        }

        protected internal virtual bool getRestrictedDrag()
        {
            // Restricted dragging is reported as off whenever the current or previous device is
            // the printer, even if FRestrictedDrag is set.
            return (FRestrictedDrag && (Device != DRAROVEL_Device.gisDevicePrinter && DeviceOld != DRAROVEL_Device.gisDevicePrinter));
        }

        protected internal virtual DRAROVEL_Extent getBigExtent()
        {
            return getBigExtentEx(this.FZoom);
        }

        protected internal virtual void setBigExtentMargin(int _value)
        {
            // Clamps the margin percentage to the range -50..50; for example, 70 becomes 50 and
            // -80 becomes -50.
            if (_value < -50)
                FBigExtentMargin = -50;
            else if (_value > 50)
                FBigExtentMargin = 50;
            else
                FBigExtentMargin = _value;
        }

        /// <inheritdoc/> 
        protected internal virtual void setRestrictedExtent(
            DRAROVEL_Extent _value
        )
        {
            // Pads each side by 1/Zoom map units, which is one pixel at the current zoom; at Zoom
            // 4 each side grows by 0.25.
            FRestrictedExtent.XMin = _value.XMin - 1.0 / this.Zoom;
            FRestrictedExtent.XMax = _value.XMax + 1.0 / this.Zoom;
            FRestrictedExtent.YMin = _value.YMin - 1.0 / this.Zoom;
            FRestrictedExtent.YMax = _value.YMax + 1.0 / this.Zoom;
            RecalcExtent();
        }

        protected internal virtual void setRotationAngle(double _value)
        {
            // Caches the sine and cosine once per angle change. The rotate pair uses the negated
            // angle and the unrotate pair uses the positive angle, so rotatePtg and unrotatePtg
            // are inverses of each other.
            FRotationAngle     = _value;
            rotateSin   = LorlaRel.RTL.__Global.Sin(-FRotationAngle);
            rotateCos   = LorlaRel.RTL.__Global.Cos(-FRotationAngle);
            unrotateSin = LorlaRel.RTL.__Global.Sin(FRotationAngle);
            unrotateCos = LorlaRel.RTL.__Global.Cos(FRotationAngle);
            RecalcExtent();
        }
        
        protected internal virtual void setRotationPoint(DRAROVEL_Point _value)
        {
            // The new pivot is stored in unrotated coordinates. The rotated view center is
            // measured before and after the change, and the viewport is moved by the difference,
            // so the displayed center does not jump when the pivot moves.
            DRAROVEL_Point OldRotatedPoint   = unrotatePtg(_value);
            DRAROVEL_Point OldRotatedCenter  = rotatePtg(CenterPtg);
            FRotationPoint      = OldRotatedPoint;
            DRAROVEL_Point NewRotatedCenter  = rotatePtg(CenterPtg);
            
            double shiftY = (NewRotatedCenter.X - OldRotatedCenter.X) + Viewport.X;
            double shiftX = (OldRotatedCenter.Y - NewRotatedCenter.Y) + Viewport.Y;

            SetViewport(ref shiftY, ref shiftX);
            // Reassigns the current angle so its setter runs again and the extent is recalculated
            // around the new pivot.
            RotationAngle = RotationAngle;
        }

        /// <inheritdoc/>
        /// <remarks>
        /// This function returns an extent actually visible on screen while Device
        /// is not set to gisDeviceWindow.
        /// </remarks>
        protected internal virtual DRAROVEL_Extent getVisibleExtentEx()
        {
            DRAROVEL_Extent res;
            // A viewer with no world extent reports a zero extent instead of converting screen
            // pixels.
            if (__Global.GisIsNoWorld(Extent))
                res = __Global.GisExtent(0, 0, 0, 0);
            else if (
                (Device == DRAROVEL_Device.gisDevicePrinter) ||
                (Device == DRAROVEL_Device.gisDeviceTransparent) ||
                (Device == DRAROVEL_Device.gisDeviceGhostLabel) ||
                ((DeviceOld == DRAROVEL_Device.gisDevicePrinter) ||
                (DeviceOld == DRAROVEL_Device.gisDeviceBigImage)))
                res = this.ScreenToMapRect(getClipRect(true));
            else
                res = this.ScreenToMapRect(__Global.MakeRect(0, 0, ClientWidth, ClientHeight));
            return res;
        }

        /// <inheritdoc/>
        protected internal virtual DRAROVEL_Extent getVisibleExtent()
        {
            // While a paint is in progress, the fixed extent of that paint pass is returned, so
            // layers drawn in the same pass see the same extent.
            if (InPaint)
                return fullDrawExtent;
            else
                return getVisibleExtentEx();
        }

        /// <inheritdoc/>
        protected internal virtual void setVisibleExtent(DRAROVEL_Extent _value)
        {
            Double xc, yc, z, w, h;
            DRAROVEL_Extent newScale;

            // Empty viewers and empty extents are ignored, so neither the center nor the zoom
            // changes.
            if (IsEmpty) return;
            if (__Global.GisIsEmptyExtent(_value)) return;

            newScale = _value;

            CenterPtg = __Global.GisCenterPoint(newScale);

            w = LorlaRel.RTL.__Global.Abs(newScale.XMax - newScale.XMin);
            h = LorlaRel.RTL.__Global.Abs(newScale.YMax - newScale.YMin);

            // The zoom is the smaller of the two pixels-per-unit ratios, so the whole extent fits.
            // For example, a client of 800x600 and an extent of 400x200 give xc=2 and yc=3, so the
            // zoom is 2. A zero width or height falls back to the other axis.
            xc = 0.0;
            yc = 0.0;
            if (w!=0)
                xc = ClientWidth / w;
            if (h != 0)
                yc = ClientHeight / h;
            if (h == 0)
                z = xc;
            else if (w == 0)
                z = yc;
            else if (xc < yc)
                z = xc;
            else
                z = yc;

            // A zero result, which happens when both sides are zero, keeps the old zoom; only the
            // center moves.
            if (z > 0)
                FZoom = z;

            Reposition();
        }

        /// <inheritdoc/> 
        protected internal virtual DRAROVEL_Extent getTileExtent()
        {
            DRAROVEL_Extent res;
            // Same device selection as getVisibleExtentEx, but the clip is taken without
            // printShift, so the extent is relative to the tile origin.
            if ( __Global.GisIsNoWorld(Extent) )
                res = __Global.GisExtent(0, 0, 0, 0);
            else if ( (Device == DRAROVEL_Device.gisDevicePrinter) ||
                 (Device == DRAROVEL_Device.gisDeviceTransparent) ||
                 (Device == DRAROVEL_Device.gisDeviceGhostLabel) ||
                 ((DeviceOld == DRAROVEL_Device.gisDevicePrinter) ||
                  (DeviceOld == DRAROVEL_Device.gisDeviceBigImage)))
                res = this.ScreenToMapRect( getClipRect(false) );
            else
                res = this.ScreenToMapRect( __Global.MakeRect(0, 0, this.ClientWidth, this.ClientHeight) );
            return res;
        }

        protected internal virtual void setCS(
           DRAROVEL_CSCoordinateSystem _value
        )
        {
            DRAROVEL_CSCoordinateSystem savedCS;
            DRAROVEL_Extent             tmpExt;

            // Returns early when the system would not change: null while already unknown, or the
            // same EPSG code.
            if ((null==_value) && (CS is DRAROVEL_CSUnknownCoordinateSystem)) return;
            if ((_value!=null) && (CS.EPSG == _value.EPSG)) return;

            // The old system and the visible extent are captured before FCS changes, because
            // VisibleExtent is read through the current system.
            savedCS  = CS;
            tmpExt = VisibleExtent;

            if (_value != null)
                FCS = _value;
            else
                FCS = __Global.CSUnknownCoordinateSystem();
            // just in cases
            RecalcExtent();

            // The view is reprojected only when both systems have a positive EPSG code and there
            // was a real visible extent; otherwise the viewer resets to its full extent.
            if ( ( savedCS.EPSG > 0 ) &&
                 ( CS.EPSG > 0 ) &&
                 ( !__Global.GisIsSameExtent( tmpExt, __Global.GisExtent( 0, 0, 0, 0 ) ) ) ) {
                VisibleExtent = CS.ExtentFromCS(
                    savedCS, tmpExt
                );
                // On a reprojection error the view is reset to the full extent first, so the
                // viewer stays usable after the exception is thrown.
                if ( CS.Error > 0 ) {
                    FullExtent();
                    throw new EGIS_Exception(
                        __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_INCOMPATIBLE_CS ), "", 0
                    );
                }
            }
            else
                FullExtent();
            // The project counts as modified only when the EPSG code actually changed.
            if ( savedCS.EPSG != CS.EPSG )
                FIsModified = true;
        }

        protected internal virtual void setSelectionPattern(
                System.Drawing.Bitmap _value
            )
        {
            // When a pattern is already set and the new one is judged transparent, the existing
            // pattern is kept and the new one is ignored.
            if (FSelectionPattern != null)
            {
                if ( _value != null && isSelectionPatternTransparent( _value ) )
                   return;
                freeObject(ref FSelectionPattern);
            }

            // Stores a new Bitmap built from the argument, so the caller keeps ownership of the
            // bitmap it passed in.
            if ( _value != null )
                FSelectionPattern = new System.Drawing.Bitmap(_value);
            else
                FSelectionPattern = null;
        }

        protected internal virtual void setSelectionTransparency(
                int _value
           )
        {
            // Clamps to 0..100; for example, -5 becomes 0 and 150 becomes 100.
            FSelectionTransparency = (LorlaRel.RTL.__Global.Min(LorlaRel.RTL.__Global.Max(0, _value), 100));
        }

        protected internal virtual void setEditor(DRAROVEL_Editor _value)
        {
            // Copies the given editor's settings into the existing FEditor instead of replacing
            // it, so the viewer keeps its own editor and its snap-point subscription.
            FEditor.Assign(_value);
        }

        protected internal virtual void setPrinterTileSize(int _value)
        {
            // Clamps the tile size to 128..8192 pixels; for example, 100 becomes 128.
            if (_value < 128)
                FPrinterTileSize = 128;
            else if (_value > 8192)
                FPrinterTileSize = 8192;
            else
                FPrinterTileSize = _value;
        }

        protected internal virtual void setPrintTitleFont(System.Drawing.Font _value)
        {
            // The viewer builds its own Font from the argument's properties, so the caller's font
            // can be disposed independently. A null argument is not checked and fails when its
            // properties are read.
            if (FPrintTitleFont!= null)
                freeObject(ref FPrintTitleFont);
            FPrintTitleFont = new System.Drawing.Font(
                   _value.FontFamily, _value.Size, _value.Style,
                   _value.Unit, _value.GdiCharSet, _value.GdiVerticalFont
                  );
        }

        protected internal virtual void setPrintSubtitleFont(System.Drawing.Font _value)
        {
            // Same ownership rule as the title font: the old font is freed and a new one is built
            // from the argument.
            if (FPrintSubtitleFont != null)
                freeObject(ref FPrintSubtitleFont);
            FPrintSubtitleFont = new System.Drawing.Font(
                   _value.FontFamily, _value.Size, _value.Style,
                   _value.Unit, _value.GdiCharSet, _value.GdiVerticalFont
                  );
        }

        protected internal virtual void setPrintFooterFont(System.Drawing.Font _value)
        {
            // Same ownership rule as the title font: the old font is freed and a new one is built
            // from the argument.
            if (FPrintFooterFont != null)
                freeObject(ref FPrintFooterFont);
            FPrintFooterFont = new System.Drawing.Font(
                   _value.FontFamily, _value.Size, _value.Style,
                   _value.Unit, _value.GdiCharSet, _value.GdiVerticalFont
                  );
        }

        /// <inheritdoc/>
        protected internal virtual void addEditorSnapPoint(DRAROVEL_EditorSnapPointEvent _value)
        {
            // Only one snap-point handler is kept. The previous one is detached from the editor
            // before the new one is stored and attached.
            if (FOnEditorSnapPoint != null && FEditor != null)
                FEditor.SnapPoint -= FOnEditorSnapPoint;

            FOnEditorSnapPoint = (DRAROVEL_EditorSnapPointEvent)_value;

            if (FEditor != null)
                FEditor.SnapPoint += FOnEditorSnapPoint;
        }

        protected internal virtual void removeEditorSnapPoint(DRAROVEL_EditorSnapPointEvent _value)
        {
            // Detaches whichever handler is currently stored, then forgets it.
            if (FEditor != null)
                FEditor.SnapPoint -= FOnEditorSnapPoint;

            FOnEditorSnapPoint = null;
        }
        #endregion

        #region Internal methods
        internal void notifyLocked(DRAROVEL_Extent _ext, bool _direct)
        {
            // Changes are recorded only while the viewer is locked; otherwise the call does
            // nothing.
            if (!IsLocked)
                return;

            // The first notification after locking sets the dirty extent. Later ones grow it to
            // cover both areas, and Mode stays true once any call was direct; for example, calls
            // with false then true leave Mode true.
            if (!FLocked.Modified)
            {
                FLocked.Extent = _ext;
                FLocked.Mode = _direct;
            }
            else
            {
                FLocked.Extent = __Global.GisMaxExtent(FLocked.Extent, _ext);
                FLocked.Mode = (FLocked.Mode == false) ? _direct : true;
            }
            FLocked.Modified = true;
        }

        internal void unlockAndNotRedraw()
        {
            // Decrements the lock level without going below zero. When it reaches zero, the
            // accumulated change is discarded instead of being redrawn.
            FLocked.Level = LorlaRel.RTL.__Global.Max(FLocked.Level - 1, 0);
            if (FLocked.Level == 0)
                FLocked.Modified = false;
        }

        /// <summary>
        /// Snapshots the state that rendering to another device overwrites. The ghost bitmap is
        /// copied, because later drawing changes the ghost's own bitmap, and GetBitmap is always
        /// paired with ReleaseBitmap in the finally block.
        /// </summary>
        internal object storePaintState()
        {
            T_paintState state = new T_paintState();
            state.Device = Device;
            state.DCCanvas = FDeviceDCCanvas;
            state.Extent = VisibleExtent;
            state.Dpi = Canvas.Font.PixelsPerInch;
            state.Shift = printShift;
            state.Center = CenterPtg;

            Bitmap bmp = FDeviceGhost.GetBitmap();
            try
            {
                if ( bmp != null )
                    state.Cache = new Bitmap(bmp);
                else
                    state.Cache = null;
            }
            finally
            {
                FDeviceGhost.ReleaseBitmap( bmp );
            }
            return state;
        }

        internal void restorePaintState(ref object _state)
        {
            // Locking around the restore, and closing it with unlockAndNotRedraw, lets the
            // restored properties be set without triggering a redraw.
            Lock();
            try
            {
                if (_state != null)
                {
                    T_paintState state = _state as T_paintState;
                    // Device and canvas are restored before the DPI and the extent, so the extent
                    // is applied to the restored device.
                    Device = state.Device;
                    FDeviceDCCanvas = state.DCCanvas;
                    Canvas.Font.PixelsPerInch = state.Dpi;
                    VisibleExtent = state.Extent;
                    printShift = state.Shift;
                    CenterPtg = state.Center;
                    
                    // Label placement from the other rendering is reset, so it cannot block labels
                    // on the restored view.
                    LabelsReg.Reset();

                    Bitmap bmp = FDeviceGhost.GetBitmap( );
                    // The cached ghost image is copied back into the ghost bitmap and then freed;
                    // without a cache, the ghost bitmap is cleared instead.
                    if (bmp != null)
                        if (state.Cache != null)
                        {
                            bmp.Assign(state.Cache);
                            object cache = state.Cache;
                            __Global.FreeObject(ref cache);
                            state.Cache = (Bitmap)cache;
                        }
                        else
                            bmp.Assign(null);
                    FDeviceGhost.ReleaseBitmap( bmp );
                    // The state object is consumed here, so each object from storePaintState can
                    // be restored only once.
                    __Global.FreeObject(ref _state);
                }
            }
            finally
            {
                unlockAndNotRedraw();
            }
        }

        internal string getUniqueLayerName(string _name)
        {
            int count;
            string sout;
            string s;

            count = 0;
            s = _name;
            // Appends or replaces a numeric suffix until Get finds no layer of that name. After
            // the first pass, the characters added by the previous suffix are cut off, so suffixes
            // do not pile up.
            while (Get(s) != null)
            {
                if (count > 0)
                    sout = s.Substring(0, LorlaRel.RTL.__Global.Length(s) - LorlaRel.RTL.__Global.Length(LorlaRel.RTL.__Global.Format("_{0:d}", count)));
                else
                    sout = s;
                s = LorlaRel.RTL.__Global.Format("{0:_s}_{1:_d}", sout, count + 1);
                ++count;
            }
            return s;
        }

        internal void setDirectPaint()
        {
            // Marks the whole map as directly modified, using the no-world extent, and forgets the
            // old ghost extent, so the next paint cannot reuse the cache.
            notifyLocked(__Global.GisNoWorld(), true);
            oldGhostExtent = __Global.GisNoWorld();
         }

        internal void rotatePtg3D_ref(ref DRAROVEL_Point3D _ptg)
        {
            // With a zero angle the point is left unchanged, which also skips the trigonometry.
            if (RotationAngle == 0)
                return;

            DRAROVEL_Point3D pt = _ptg;
            // Rotates around FRotationPoint using the cached negative-angle sine and cosine. The
            // original point is held in pt so that the new X does not feed into the Y formula; Z
            // and M are untouched.
            _ptg.X = (pt.X - FRotationPoint.X) * rotateCos - (pt.Y - FRotationPoint.Y) * rotateSin + FRotationPoint.X;
            _ptg.Y = (pt.X - FRotationPoint.X) * rotateSin + (pt.Y - FRotationPoint.Y) * rotateCos + FRotationPoint.Y;
       }

        internal void unrotatePtg3D_ref(ref DRAROVEL_Point3D _ptg)
        {
            if (RotationAngle == 0)
                return;

            DRAROVEL_Point3D pt = _ptg;
            // Same formula as rotatePtg3D_ref, but with the positive-angle pair, so this undoes
            // that rotation.
            _ptg.X = (pt.X - FRotationPoint.X) * unrotateCos - (pt.Y - FRotationPoint.Y) * unrotateSin + FRotationPoint.X;
            _ptg.Y = (pt.X - FRotationPoint.X) * unrotateSin + (pt.Y - FRotationPoint.Y) * unrotateCos + FRotationPoint.Y;
        }

        internal DRAROVEL_Point rotatePtg(DRAROVEL_Point _ptg)
        {
            // Lifts the 2D point into 3D with zero Z and M, so the 3D rotation routine can be
            // shared.
            DRAROVEL_Point3D ptg3d = new DRAROVEL_Point3D();
            ptg3d.X = _ptg.X;
            ptg3d.Y = _ptg.Y;
            ptg3d.Z = 0;
            ptg3d.M = 0;

            rotatePtg3D_ref(ref ptg3d);
            DRAROVEL_Point res = new DRAROVEL_Point();
            res.X = ptg3d.X;
            res.Y = ptg3d.Y;
            return res;
        }

        internal DRAROVEL_Point3D rotatePtg3D(DRAROVEL_Point3D _ptg)
        {
            // Works on a copy, so the caller's point is not modified.
            DRAROVEL_Point3D ptg3d = _ptg;
            rotatePtg3D_ref(ref ptg3d);
            return ptg3d;
        }

        internal DRAROVEL_Point unrotatePtg(DRAROVEL_Point _ptg)
        {
            // Same 3D detour as rotatePtg, so the unrotation formula is shared.
            DRAROVEL_Point3D ptg3d = new DRAROVEL_Point3D();
            ptg3d.X = _ptg.X;
            ptg3d.Y = _ptg.Y;
            ptg3d.Z = 0;
            ptg3d.M = 0;

            unrotatePtg3D_ref(ref ptg3d);

            DRAROVEL_Point res = new DRAROVEL_Point();
            res.X = ptg3d.X;
            res.Y = ptg3d.Y;
            return res;
        }
        internal DRAROVEL_Point3D unrotatePtg3D(DRAROVEL_Point3D _ptg)
        {
            // Works on a copy, so the caller's point is not modified.
            DRAROVEL_Point3D ptg3d = _ptg;
            unrotatePtg3D_ref(ref ptg3d);
            return  ptg3d;
        }
        
       internal DRAROVEL_Extent getBigExtentEx(
            double _zoom
            )
        {
            // A negative margin grows the extent by a share of the client size in pixels,
            // converted to map units through _zoom. For example, with -10, zoom 2 and a width of
            // 800, t is 0.025, so each side moves 20 units, which is 40 pixels.
            DRAROVEL_Extent res = Extent;
            double t;

            if (BigExtentMargin < 0)
            {
                t = LorlaRel.RTL.__Global.Abs((BigExtentMargin) * 1.0) / 100 / 2 / _zoom;
                res.XMin -= ClientWidth * t;
                res.XMax += ClientWidth * t;
                res.YMin -= ClientHeight * t;
                res.YMax += ClientHeight * t;
            }
            else if (BigExtentMargin > 0)
            {
                // A positive margin grows the extent by a share of its own span. The max side is
                // computed from the span already widened on the min side, so with 10 the range
                // 0..100 becomes -5..105.25.
                t = LorlaRel.RTL.__Global.Abs((BigExtentMargin) * 1.0) / 100 / 2;
                res.XMin -= (res.XMax - res.XMin) * t;
                res.XMax += (res.XMax - res.XMin) * t;
                res.YMin -= (res.YMax - res.YMin) * t;
                res.YMax += (res.YMax - res.YMin) * t;
            }
            return res;
        }

        virtual internal int getBusyState()
        {
            // The object stored with the newest busy text is read as the current busy state; with
            // no busy text the state is 0.
            if (FBusyText.Count > 0)
                return (int)(FBusyText.get_Objects(FBusyText.Count - 1));
            else
                return 0;
        }

        protected internal void stretchDrawOnCanvas(System.Drawing.Rectangle _rect)
        {
            try
            {
                // Binds the canvas to a temporary window Graphics. The value returned here is
                // passed to ReleaseCanvas, so the previous binding is restored even if drawing
                // throws.
                bool result = Canvas.AssignCanvasEx( CreateGraphics(), ClientRectangle ) ;

                try
                {
                    // Scales the ghost device's bitmap into _rect, with BackColor used as the
                    // fill.
                    Canvas.StretchDrawOnCanvas(
                    _rect, FDeviceGhost.InternalBitmap, BackColor
                    );
                }
                finally
                {
                    Canvas.ReleaseCanvas(result);
                }
            }
            finally
            {}
        }

        protected internal void notifyPaintExceptionEvent(String _layerName,Exception _exception)
        {
            // Exceptions that are not already paint exceptions are wrapped together with the layer
            // name, so handlers always receive the same argument type.
            if (FOnPaintException != null)
                if(_exception is EGIS_PaintException)
                    FOnPaintException.Invoke( this, new DRAROVEL_PaintExceptionArgs(_exception as EGIS_PaintException) );
                else
                    FOnPaintException.Invoke( this, new DRAROVEL_PaintExceptionArgs(new EGIS_PaintException(_layerName, _exception)) );
            // Process pending messages, e.g. when the exception info is shown in a MessageBox.
            Application.DoEvents();
        }
        #endregion

        /// <summary>
        /// Sets every default the accessors depend on. The lists, editor, fonts and selection
        /// pattern are created here and are freed again in doDestroy.
        /// </summary>
        protected void doCreate()
        {
            FCopyright = "2015 LorlaRel. All Rights Reserved. Contact: http://lorlarel.com/AboutUs.aspx/ContactUs";
            // Starts on the window device with no previous device, so the DeviceOld checks in the
            // extent and clip code take the window paths.
            Device = DRAROVEL_Device.gisDeviceWindow;
            FDeviceOld = DRAROVEL_Device.gisDeviceUnknown;
            lstSubscribers = new DRAROVEL_List();
            FInPaint = 0;
            FBusyText = new DRAROVEL_StringList();
            FHierarchy = new DRAROVEL_HierarchyManager();
            FHierarchy.Viewer = this;
            FMultiUserMode = DRAROVEL_MultiUser.gisDefault;
            FCachedPaint = true;
            FOldCachedPaint = false;
            FIncrementalPaint = true;
            FInterruptByEsc = true;
            FRestrictedDrag = true;
            // Starts unlocked and unmodified, which notifyLocked and unlockAndNotRedraw rely on.
            FLocked.Level = 0;
            FLocked.Modified = false;
            FInIncrementalPaint = false;
            FDrawMode = DRAROVEL_DrawMode.gisDrawAll;
            FItems = new DRAROVEL_ObjectList(false);
            LabelsReg = new DRAROVEL_LabelsArea(this);
            FDeviceBigImage = null;
            // The editor is created once and kept for the viewer's lifetime; setEditor only copies
            // settings into it.
            FEditor = new DRAROVEL_Editor(this);
            FEditor.SnapPoint += FOnEditorSnapPoint;
            // The extent starts as no world and the restricted extent as the whole world, so the
            // extent getters report zero until data defines an extent.
            FExtent = __Global.GisNoWorld();
            FRestrictedExtent = __Global.GisWholeWorld();
            FCS = __Global.CSUnknownCoordinateSystem();
            FZoom = 1.0031415926535898;
            FUseRTree = false;
            FPrinterTileSize = 2700;
            FPrinterModeDraft = false;
            FPrinterModeForceBitmap = false;
            FColor = System.Drawing.Color.White;
            oldColor = int.MaxValue;
            RotationAngle = 0;
            CodePage = 0;
            OutCodePage = 0;
            printShift.X = 0;
            printShift.Y = 0;
            // The print fonts are owned by the viewer and are replaced only through the setters
            // above, which free the old instance.
            FPrintTitleFont = new System.Drawing.Font("Microsoft Sans Serif", 18, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, FCharset);
            FPrintTitleFontColor = System.Drawing.SystemColors.WindowText;
            FPrintSubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 14, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, FCharset);
            FPrintSubtitleFontColor = System.Drawing.SystemColors.WindowText;
            FPrintFooterFont = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, FCharset);
            FPrintFooterFontColor = System.Drawing.SystemColors.WindowText;
            // Matches the -50..50 range enforced by setBigExtentMargin.
            FBigExtentMargin = -10;
            iUponSave = 0;
            FIsModified = false;
            uponDestroy = false;
            hourglassState.Lock = 0;
            FSelectionWidth = 100;
            FSelectionOutlineOnly = false;
            FSelectionTransparency = 100;
            FSelectionColor = System.Drawing.Color.White;
            // The default selection pattern is a copy of the resource bitmap, made transparent so
            // the fill shows what lies under it.
            FSelectionPattern = new System.Drawing.Bitmap(Properties.Resources.SELECTEDFILL);
            FSelectionPattern.MakeTransparent();
            lastPaint.Zoom = 0;
            lastPaint.VisibleExtent = __Global.GisNoWorld();
            // The graphics backend is chosen last, after the fields it may use are initialised.
            setGdiType(DRAROVEL_GdiType.gisGDIPLUS);
        }

        protected virtual void doDestroy()
        {
            int i;

            // Subscribers are notified before the list is freed, so they can release their
            // references to the viewer.
            if (lstSubscribers != null)
            {
                NotifySubscribers(0, null);
                freeObject(ref lstSubscribers);
            }

            // Event handlers are cleared before Close, so closing the project raises no callbacks
            // into owners that are being torn down.
            FOnExtentChange            = null;
            FOnZoomChange              = null;
            FOnVisibleExtentChange     = null;
            FOnPaintException          = null;
            
            FOnBeforePaint             = null;
            FOnAfterPaint              = null;
            FOnPaint                   = null;

            FOnBeforePrint             = null;
            FOnAfterPrint              = null;
            FOnPrintPage               = null;

            FOnBusy                    = null;
            FOnLayerAdd                = null;
            FOnLayerDelete             = null;
            FOnEditorSnapPoint         = null;
            FOnPassword                = null;

            FOnProjectOpen             = null;
            FOnProjectClose            = null;

            // Close runs while the devices and lists still exist, and they are freed only
            // afterwards.
            Close();

            freeObject(ref FBusyText);
            freeObject(ref FHierarchy);
            freeObject(ref FDeviceMetafileGDI);
            freeObject(ref FDeviceBitmap);
            freeObject(ref FCanvas);
            freeObject(ref FSelectionPattern);
           
            freeObject(ref FDeviceGhost);
            freeObject(ref FDeviceGhostLabel);
            freeObject(ref FDeviceGhostChart);
            freeObject(ref FDeviceTransparent);

            // The snap-point handler is detached before the editor is freed.
            FEditor.SnapPoint -= FOnEditorSnapPoint;
            freeObject(ref FEditor);

            if (FItems != null)
            {
                // Each item is freed individually before the list itself is freed.
                for(i = 0; i < FItems.Count; i++)
                {
                    __Global.FreeObjectNotNil(FItems[i]);
                }
            }
            freeObject(ref FItems);

            freeObject(ref LabelsReg);
           
            freeObject(ref FProjectFile);

            freeObject(ref FPrintTitleFont);
            freeObject(ref FPrintSubtitleFont);
            freeObject(ref FPrintFooterFont);
        }
        /// <summary>
        /// The base method is not called, so the control does not erase its background before the
        /// viewer draws.
        /// </summary>
        protected override void OnPaintBackground( PaintEventArgs _e)
        {
            // prevent underlying repaint
        }

        /// <summary>
        /// Because the base method is not called, the control's Paint event is not raised from
        /// here.
        /// </summary>
        protected override void OnPaint( PaintEventArgs _e)
        {
            // prevent underlying repaint
        }
        /// <summary>
        /// Class creator.
        /// </summary>
        public DRAROVEL_Viewer() : base()
        {
            // All defaults come from doCreate; this constructor adds nothing else.
            doCreate();
        }
        /// <summary>
        /// Class creator with the Device parameter assigning internally.
        /// </summary>
        /// <param name="_bitmap">
        /// bitmap attached to the control's buffer and used in the future
        /// drawings (as long as the control will not be assigned new Device)
        /// </param>
        public DRAROVEL_Viewer(System.Drawing.Bitmap _bitmap)
        : base()
        {
            doCreate();
            // doCreate starts on the window device, so the device is switched to bitmap before the
            // bitmap is attached.
            Device = DRAROVEL_Device.gisDeviceBitmap;
            setDeviceBitmap(_bitmap);
        }

        /// <summary>
        /// Class creator with the Device parameter assigning internally.
        /// </summary>
        /// <param name="_metafile">
        /// metafile attached to the control's buffer and used in the future
        /// drawings (as long as the control will not be assigned new Device)
        /// Device is assigned automatically (i.e. is not required to be set explicitly).
        /// </param>
        public DRAROVEL_Viewer(DRAROVEL_Metafile _metafile)
        : base()
        {
            doCreate();
            Device = DRAROVEL_Device.gisDeviceMetafile;
            FDeviceMetafile = _metafile;

            // A temporary Graphics from the control is needed to create the metafile's GDI
            // wrapper, and it is freed in the finally block.
            Graphics gdds = this.CreateGraphics();
            try
            {
                FDeviceMetafileGDI = __Global.DRAROVEL_GDICreateOnMetafileProc(
                   FGdiType,
                   gdds, _metafile);
            }
            finally
            {
                freeObject(ref gdds);
            }
        }
    }
#pragma warning restore 1591
}
