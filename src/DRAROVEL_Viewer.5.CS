using System;

namespace LorlaRel.NDK;

/// <summary>
/// A Viewer is a special non-visual control constructed
/// specifically for the needs of the LorlaRel Developer Kit Components.
/// The Viewer is used for displaying the layers contained in the Items collection of
/// a DRAROVEL_Viewer component - when the screen needs repainting, the Items collection of a
/// DRAROVEL_Viewer is painted in its entirety.
///
/// The properties of a DRAROVEL_Viewer determine the part of the GIS information displayed, and the way
/// the layers are portrayed on the screen. Methods in this class handles various aspects of
/// a GIS-Viewer at runtime.
///
/// The DRAROVEL_Viewer is the most basic viewer used by the LorlaRel Developer Kit - all other
/// Viewers are based on it. It is possible to use a DRAROVEL_Viewer to develop new specialized
/// Viewers in the descendant classes.
///
/// </summary>
public partial class DRAROVEL_Viewer : DRAROVEL_BaseControl {

    #region TYPES

    /// <summary>
    /// State of the viewer lock.
    /// </summary>
    public struct T_Locked {
        public int          Level    ;
        public bool         Modified ;
        public DRAROVEL_Extent  Extent   ;
        public bool         Mode     ;
    }

    /// <summary>
    /// Parameters of the last paint.
    /// </summary>
    public struct T_lastPaint {
        public double       Zoom          ;
        public DRAROVEL_Extent  VisibleExtent ;
    }

    /// <summary>
    /// State of the hourglass cursor.
    /// </summary>
    public struct T_hourglassState {
        public IntPtr                        Handle      ;
        public int                           Lock        ;
        public uint                          Tick        ;
        public System.Windows.Forms.Cursor   Cursor      ;
        public bool                          Changed     ;
        public uint                          EscTick     ;
        public bool                          Interrupted ;
    }

    /// <summary>
    /// Stored viewer properties.
    /// </summary>
    public struct T_oldProperties {
        public bool                  Modified         ;
        public System.Drawing.Color  Color            ;
        public bool                  IncrementalPaint ;
        public int                   CodePage         ;
        public int                   OutCodePage      ;
    }

    #endregion //TYPES

    #region HELPERS

    private void __prepareGhostCanvas(       System.Drawing.Rectangle    aRect         ,
                                             ref int                     aGhostWidth   ,
                                             double                      aScale        ,
                                             ref int                     aGhostHeight
                                    ) {
        if ( vlf.Counter( 3172 ) ) {

                int oldW = aRect.Right - aRect.Left  ;
                int oldH = aRect.Bottom- aRect.Top   ;
                if ( aGhostWidth > oldW )
                    aGhostWidth = (int)LorlaRel.RTL.__Global.Round( aGhostWidth * aScale ) ;
                if ( aGhostHeight > oldH )
                    aGhostHeight = (int)LorlaRel.RTL.__Global.Round( aGhostHeight * aScale ) ;

                // check if new dimensions are with rounding error rounded to int
                int i2 = (int)LorlaRel.RTL.__Global.Trunc( oldW / (double)aGhostWidth ) ;
                int dif = LorlaRel.RTL.__Global.Abs( oldW - i2 * aGhostWidth ) ;
                if ( dif > 0 && dif < 300 )
                    aGhostWidth = (int)LorlaRel.RTL.__Global.Max( 300L, LorlaRel.RTL.__Global.Round( oldW / (double)( i2 + 1 ) + 1 ) ) ;
                i2 = (int)LorlaRel.RTL.__Global.Trunc( oldH / (double)aGhostHeight ) ;
                dif = LorlaRel.RTL.__Global.Abs( oldH - i2 * aGhostHeight ) ;
                if ( dif > 0 && dif < 300 )
                    aGhostHeight = (int)LorlaRel.RTL.__Global.Max( 300L, LorlaRel.RTL.__Global.Round( oldH / (double)( i2 + 1 ) + 1 ) ) ;

                FDeviceGhost.SetGhostFormat( aGhostWidth, aGhostHeight ) ;
        }
    }

    private void __copyFromGhostCanvas( int                         aOldWidth     ,
                                        int                         aOldHeight    ,
                                        double                      aScale        ,
                                        System.Drawing.Rectangle    aRect
                                       ) {
        if ( vlf.Counter( 3176 ) ) {

        int l, t, r, b ;

        if ( aScale != 1 ) {
                    l = (int)LorlaRel.RTL.__Global.Round( aOldWidth * aScale ) ;
                    t = (int)LorlaRel.RTL.__Global.Round( aOldHeight * aScale ) ;
                    r = (int)LorlaRel.RTL.__Global.Round( FDeviceGhost.BitmapWidth * aScale ) ;
                    if ( r < aRect.Width )  r++ ;
                    b = (int)LorlaRel.RTL.__Global.Round( FDeviceGhost.BitmapHeight * aScale ) ;
                    if ( b < aRect.Height)  b++ ;
        }
        else {
                    l = aOldWidth ;
                    t = aOldHeight ;
                    r = FDeviceGhost.BitmapWidth ;
                    b = FDeviceGhost.BitmapHeight ;
        }

        FDeviceDCCanvas.StretchDraw(
            new System.Drawing.Rectangle( l, t, r, b ),
            FDeviceGhost.StartBitmapEdition() as System.Drawing.Bitmap,
            0, 0, 0
        ) ;
        }
    }

    private void __prepareBackgroundCanvas(     ref DRAROVEL_PaintEventArgs     aPaintEvent
                                          ) {
        if ( vlf.Counter( 3180 ) ) {

        if ( BackgroundImage == null ) {
            Canvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid ;
            Canvas.Brush.Color = BackColor ;
            Canvas.FillBackground( getClipRect() ) ;
        }

        if ( CachedPaint ) {
            if ( DeviceOld == DRAROVEL_Device.gisDeviceWindow )
                FDrawMode  = DRAROVEL_DrawMode.gisDrawBottom ;
            else
                FDrawMode  = DRAROVEL_DrawMode.gisDrawAll ;
        }
        else {
            FDrawMode  = DRAROVEL_DrawMode.gisDrawAll ;
        }

        if ( FOnPaint is not null ) {
            using (  aPaintEvent = new DRAROVEL_PaintEventArgs( Canvas ) ) {
                FOnPaint(this, aPaintEvent ) ;
            }
        }
        else
            Draw() ;

        }
    }

    /// <summary>
    /// Sets all other items in Items as dormants if needed.
    /// </summary>
    /// <param name="aItem">
    /// layer which should be modified if needed
    /// </param>
    private void __dormant(
                           DRAROVEL_LayerAbstract aItem
                          ){
        if ( vlf.Counter( 3184 ) ) {

        int i ;
        DRAROVEL_LayerAbstract lyr ;
        for ( i = 0 ; i <= Items.Count - 1 ; i++ ) {
            lyr = Items[i] as DRAROVEL_LayerAbstract ;

            if ( lyr.DormantMode == DRAROVEL_LayerDormantMode.gisLayerDormantOff )
                return ;

            if ( lyr == aItem ) {
                if ( lyr.DormantMode == DRAROVEL_LayerDormantMode.gisLayerDormantAgressive ) {
                    lyr.Dormant() ;
                }
            }
            else if ( __Global.IsSameType( lyr, aItem ) ){
                lyr.Dormant() ;
            }
        }
        }
    }
    #endregion

    /// <summary>
    /// Determines if the layer with aLayer should be drawn or not.
    /// A layer which is not drawn is set as dormant if its dormant mode allows it.
    /// </summary>
    /// <param name="aLayer">
    ///  a layer
    /// </param>
    /// <returns>
    /// true if Layer is active and rendererd, false otherwise.
    /// </returns>
    private bool __isLayerRendered(
                                     DRAROVEL_LayerAbstract aLayer
                                  ) {
        bool result = false ;
        if ( !vlf.Counter( 3188 ) ) {
        if ( aLayer is DRAROVEL_LayerPixel )
            result = ( aLayer.Active &&
                     !__Global.GisIsNoWorld( aLayer.ProjectedExtent ) &&
                    ( __Global.GisIsCommonExtent( aLayer.ProjectedExtent, getVisibleExtentEx() ) )
                   ) ;
        else
            result = ( aLayer.Active &&
                     !__Global.GisIsNoWorld( aLayer.ProjectedExtent )
                   ) &&
                    ( __Global.GisIsCommonExtent( aLayer.ProjectedExtent, VisibleExtent ) ) &&
                    !( ( bPaintTexture ) &&
                       ( aLayer.View3D.Mode == DRAROVEL_3DLayerType.gis3DLayerTypeShapes )
                     ) ;

        }

        if ( !result && aLayer.DormantMode >= DRAROVEL_LayerDormantMode.gisLayerDormantStandard )
            aLayer.Dormant() ;

return result;
    }

    /// <summary>
    /// Prints a text centered in a rectangle.
    /// </summary>
    /// <param name="aRect">
    /// rectangle in which painting will be done
    /// </param>
    /// <param name="aStr">
    /// string to be printed
    /// </param>
    private void __printCenteredText(
                                        System.Drawing.Rectangle aRect,
                                        string                   aStr
                                    ) {
        int x = aRect.Left + ( aRect.Right - aRect.Left - Canvas.TextWidth ( aStr ) ) / 2 ;
        int y = aRect.Top  + ( aRect.Bottom - aRect.Top - Canvas.TextHeight( aStr ) ) / 2 ;
        Canvas.TextOut( x, y, aStr ) ;
    }

    private void __altPaint( System.Drawing.Rectangle aRect ){
        if ( !vlf.Counter( 3192 ) ) {

        if ( Canvas.Canvas is null ) {
            var OnWin32 = (Canvas as DRAROVEL_GDIPlus).AssignNativeCanvas() ;
            try {
                Canvas.IntersectClip( aRect ) ;
                var cRect = Canvas.ClipRect ;
                PaintFull(
                    new System.Windows.Forms.PaintEventArgs( Canvas.Canvas, cRect )
                ) ;
                Canvas.ResetClip() ;
            }
            finally {
                (Canvas as DRAROVEL_GDIPlus).ReleaseNativeCanvas( OnWin32 ) ;
            }
        } else {
            Canvas.IntersectClip( aRect ) ;
            var cRect = Canvas.ClipRect ;
            PaintFull(
                new System.Windows.Forms.PaintEventArgs( Canvas.Canvas, cRect )
            ) ;
            Canvas.ResetClip() ;
        }
        }
    }

    /// <summary>
    /// Compare two values
    /// </summary>
    /// <param name="a">
    /// value 1
    /// </param>
    /// <param name="b">
    /// value 2
    /// </param>
    /// <returns>true of values are the same</returns>
    private bool __compareValues(

                                  string a,
                                  string b
                                ) {
        bool result = LorlaRel.RTL.__Global.CompareText(b, a) == 0 ;
        
return result;
    }

     /// <summary>
    /// Compare two values
    /// </summary>
    /// <param name="a">
    /// value 1
    /// </param>
    /// <param name="b">
    /// value 2
    /// </param>
    /// <returns>true of values are the same</returns>
    private bool __compareValues2(

                                  string a,
                                  string b
                                ) {
        bool result = LorlaRel.RTL.__Global.CompareText(b, a) == 0 ;
        
return result;
    }

    /// <summary>
    /// Compare two values
    /// </summary>
    /// <param name="a">
    /// value 1
    /// </param>
    /// <param name="b">
    /// value 2
    /// </param>
    /// <returns>true of values are the same</returns>
    private bool __compareValues3(

                                  string a,
                                  string b
                                ) {
        bool result = LorlaRel.RTL.__Global.CompareText(b, a) == 0 ;
        
return result;
    }

    /// <summary>
    /// Compare two values
    /// </summary>
    /// <param name="a">
    /// value 1
    /// </param>
    /// <param name="b">
    /// value 2
    /// </param>
    /// <returns>true of values are the same</returns>
    private bool __compareValues4(

                                  string a,
                                  string b
                                ) {
        bool result = LorlaRel.RTL.__Global.CompareText(b, a) == 0 ;
        
return result;
    }



    /// <summary>
    /// Size extent to fit the aWidth and aHeigh from upper left corner.
    /// </summary>
    /// <param name="aExtent">
    /// new extent
    /// </param>
    /// <param name="aWidth">
    /// aimg width
    /// </param>
    /// <param name="aHeight">
    /// aimg height
    /// </param>
    /// <returns>
    /// extent sized to fit the aWidth and aHeigh from upper left corner.
    /// </returns>
    private DRAROVEL_Extent GisNormalizeVisibleRect3D(
                                     DRAROVEL_Extent aExtent,
                                     int        aWidth,
                                     int        aHeight
                                  ) {
        DRAROVEL_Extent result = new DRAROVEL_Extent();
        if ( !vlf.Counter( 3196 ) ) {

        DRAROVEL_Point    middle         = new DRAROVEL_Point() ;
        DRAROVEL_Point    middleDist     = new DRAROVEL_Point() ;

        double w = LorlaRel.RTL.__Global.Abs( aExtent.XMax - aExtent.XMin ) ;
            double h = LorlaRel.RTL.__Global.Abs( aExtent.YMax - aExtent.YMin ) ;
            double newScaleW = 0 ;
            double newScaleH = 0 ;
            if ( w != 0 )
                    newScaleW = aWidth / w;
            if ( h != 0 )
                    newScaleH = aHeight / h;

            double newScale ;
            if (h == 0)
                newScale = newScaleW ;
            else
                if (w == 0)
                    newScale = newScaleH ;
                else
                    if ( newScaleW < newScaleH )
                        newScale = newScaleW ;
                    else
                        newScale = newScaleH;

            if ( newScale <= 0 )
                return result ;
            result.XMin = 0 ;
            result.YMin = 0 ;
            result.XMax = aWidth / newScale ;
            result.YMax = aHeight / newScale ;

            middle.X = aWidth / 2.0 / newScale ;
            middle.Y = aHeight / 2.0 / newScale ;

            middleDist = __Global.GisCenterPoint( aExtent ) ;
            middleDist.X -= middle.X ;
            middleDist.Y -= middle.Y ;

            result.XMin += middleDist.X ;
            result.XMax += middleDist.X ;
            result.YMin += middleDist.Y ;
            result.YMax += middleDist.Y ;

        }

return result;
    }


    /// <summary>
    /// Size extent to fit the aWidth and aHeigh from upper left corner with 1 pixel gap.
    /// </summary>
    /// <param name="aExtent">
    /// new extent
    /// </param>
    /// <param name="aWidth">
    /// aimg width
    /// </param>
    /// <param name="aHeight">
    /// aimg height
    /// </param>
    /// <returns>
    /// extent sized to fit the aWidth and aHeigh from upper left corner with 1 pixel gap.
    /// </returns>
    private DRAROVEL_Extent GisNormalizeVisibleRect(
                                     DRAROVEL_Extent aExtent,
                                     int        aWidth,
                                     int        aHeight
                                  ) {
        DRAROVEL_Extent result = new DRAROVEL_Extent();
        if ( !vlf.Counter( 3200 ) ) {

        DRAROVEL_Point    middle         = new DRAROVEL_Point() ;
        DRAROVEL_Point    middleDist     = new DRAROVEL_Point() ;

        double w = LorlaRel.RTL.__Global.Abs( aExtent.XMax - aExtent.XMin ) ;
            double h = LorlaRel.RTL.__Global.Abs( aExtent.YMax - aExtent.YMin ) ;
            double newScaleW = 0 ;
            double newScaleH = 0 ;
            if ( w != 0 )
                    newScaleW = ( aWidth - 2 )/ w;
            if ( h != 0 )
                    newScaleH = ( aHeight - 2 ) / h;

            double newScale ;
            if ( h == 0 )
                newScale = newScaleW ;
            else
                if ( w == 0 )
                    newScale = newScaleH ;
                else
                    if ( newScaleW < newScaleH )
                        newScale = newScaleW ;
                    else
                        newScale = newScaleH;

            if ( newScale <= 0 )
                return result ;
            result.XMin = 0 ;
            result.YMin = 0 ;
            result.XMax = aWidth / newScale ;
            result.YMax = aHeight / newScale ;

            middle.X = aWidth / 2.0 / newScale ;
            middle.Y = aHeight / 2.0 / newScale ;

            middleDist = __Global.GisCenterPoint( aExtent ) ;
            middleDist.X -= middle.X ;
            middleDist.Y -= middle.Y ;

            result.XMin += middleDist.X ;
            result.XMax += middleDist.X ;
            result.YMin += middleDist.Y ;
            result.YMax += middleDist.Y ;
        }

return result;
    }

    /// <summary>
    /// Transform box coordinate values to Map units.
    /// </summary>
    /// <param name="oldBoxPoint">
    ///  a point in box coordinates to be transformed
    /// </param>
    /// <param name="oldMapVisibleExtent">
    ///  current visible extent in map units
    /// </param>
    /// <param name="v0tov1">
    /// transformation ratio
    /// </param>
    /// <returns>
    /// returns point transformed to map units
    /// </returns>
    private DRAROVEL_Point GisBoxToMap(
                                           DRAROVEL_Point oldBoxPoint,
                                           DRAROVEL_Extent oldMapVisibleExtent,
                                           double v0tov1
                                        ) {
        DRAROVEL_Point result ;

        result.X = oldMapVisibleExtent.XMin + oldBoxPoint.X / v0tov1 ;
        result.Y = oldMapVisibleExtent.YMin + oldBoxPoint.Y / v0tov1 ;

return result;
    }

    /// <summary>
    /// Transform box coordinate values to Map units.
    /// </summary>
    /// <param name="boxPoint">
    /// a point in box coordinates to be transformed
    /// </param>
    /// <param name="mapVisibleExtent">
    /// current visible extent in map units
    /// </param>
    /// <param name="v0tov1">
    /// transformation ratio
    /// </param>
    /// <returns>
    /// returns point transformed to map units
    /// </returns>
    private DRAROVEL_Point GisBoxToMap2(
                                          DRAROVEL_Point boxPoint,
                                          DRAROVEL_Extent mapVisibleExtent,
                                          double v0tov1
                                        ) {
        DRAROVEL_Point result ;

        result.X = mapVisibleExtent.XMin + boxPoint.X / v0tov1 ;
        result.Y = mapVisibleExtent.YMin + boxPoint.Y / v0tov1 ;

return result;
    }

    /// <summary>
    /// Return extent from top corner to .
    /// </summary>
    /// <param name="oldBoxWidth">
    /// box width
    /// </param>
    /// <param name="oldBoxHeight">
    ///  box width
    /// </param>
    /// <param name="v0tov1">
    /// zooming factor
    /// </param>
    /// <returns>
    /// returns extent from top corner to
    /// </returns>
    private DRAROVEL_Extent GisExtentFromBoxCorner(
                                     Int32 oldBoxWidth,
                                     Int32 oldBoxHeight,
                                     double v0tov1
                                  ) {
        DRAROVEL_Extent Result ;

        Result.XMin = 0 ;
            Result.YMin = 0 ;
            Result.XMax = oldBoxWidth / v0tov1 ;
            Result.YMax = oldBoxHeight / v0tov1 ;


return Result;
    }

    /// <summary>
    /// Return extent from top corner to .
    /// </summary>
    /// <param name="aWidth">
    /// box width
    /// </param>
    /// <param name="aHeight">
    /// box height
    /// </param>
    /// <param name="aZoomRatio">
    /// zooming factor
    /// </param>
    /// <returns>
    /// returns extent from top corner to
    /// </returns>
    private DRAROVEL_Extent GisExtentFromBoxCorner2(
                                     Int32  aWidth,
                                     Int32  aHeight,
                                     double aZoomRatio
                                  ) {
        DRAROVEL_Extent Result ;

        Result.XMin = 0 ;
            Result.YMin = 0 ;
            Result.XMax = aWidth / aZoomRatio ;
            Result.YMax = aHeight / aZoomRatio ;


return Result;
    }
}
