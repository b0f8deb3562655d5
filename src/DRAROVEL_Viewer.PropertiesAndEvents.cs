using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    public partial class DRAROVEL_Viewer : DRAROVEL_BaseControl
    {
        #region DRAROVEL_BaseControl protected and virtual methods implementation

            /// <summary>
            /// Viewer extent after rotation.
            /// </summary>
            /// <param name="_ext">
            /// GIS viewer extent
            /// </param>
            /// <returns>
            /// Viewer extent after rotation
            /// </returns>
            public DRAROVEL_Extent RotatedExtent( DRAROVEL_Extent _ext )
            {
                // Bounding box of the four rotated corners. For a rotation that is not a multiple
                // of 90 degrees, it is larger than the input. For example, the square 0..2 rotated
                // 45 degrees about (1,1) gives about -0.414..2.414 on both axes.
                DRAROVEL_Point l1, l2, l3, l4;
                DRAROVEL_Extent res = new DRAROVEL_Extent();

                // All four corners are needed, because under rotation any of them can become the
                // new minimum or maximum on either axis.
                l1 = rotatePtg( __Global.GisPoint( _ext.XMin, _ext.YMin ) );
                l2 = rotatePtg( __Global.GisPoint( _ext.XMin, _ext.YMax ) );
                l3 = rotatePtg( __Global.GisPoint( _ext.XMax, _ext.YMax ) );
                l4 = rotatePtg( __Global.GisPoint( _ext.XMax, _ext.YMin ) );

                res.XMin = LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Min( l1.X, l2.X ), l3.X ), l4.X );
                res.YMin = LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Min( l1.Y, l2.Y ), l3.Y ), l4.Y );
                res.XMax = LorlaRel.RTL.__Global.Max( LorlaRel.RTL.__Global.Max( LorlaRel.RTL.__Global.Max( l1.X, l2.X ), l3.X ), l4.X );
                res.YMax = LorlaRel.RTL.__Global.Max( LorlaRel.RTL.__Global.Max( LorlaRel.RTL.__Global.Max( l1.Y, l2.Y ), l3.Y ), l4.Y );

                return res;
            }

            /// <summary>
            /// Viewer extent before rotation.
            /// </summary>
            /// <param name="_ext">
            /// GIS viewer extent
            /// </param>
            /// <returns>
            /// Viewer extent before rotation
            /// </returns>
            public DRAROVEL_Extent UnrotatedExtent( DRAROVEL_Extent _ext )
            {
                // Bounding box of the four unrotated corners. This is not an exact inverse of
                // RotatedExtent: for a non-right angle, unrotating a rotated extent gives a box
                // larger than the original.
                DRAROVEL_Point l1, l2, l3, l4;
                DRAROVEL_Extent res = new DRAROVEL_Extent();

                l1 = unrotatePtg( __Global.GisPoint( _ext.XMin, _ext.YMin ) );
                l2 = unrotatePtg( __Global.GisPoint( _ext.XMin, _ext.YMax ) );
                l3 = unrotatePtg( __Global.GisPoint( _ext.XMax, _ext.YMax ) );
                l4 = unrotatePtg( __Global.GisPoint( _ext.XMax, _ext.YMin ) );

                res.XMin = LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Min( l1.X, l2.X ), l3.X ), l4.X );
                res.YMin = LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Min( LorlaRel.RTL.__Global.Min( l1.Y, l2.Y ), l3.Y ), l4.Y );
                res.XMax = LorlaRel.RTL.__Global.Max( LorlaRel.RTL.__Global.Max( LorlaRel.RTL.__Global.Max( l1.X, l2.X ), l3.X ), l4.X );
                res.YMax = LorlaRel.RTL.__Global.Max( LorlaRel.RTL.__Global.Max( LorlaRel.RTL.__Global.Max( l1.Y, l2.Y ), l3.Y ), l4.Y );

                return res;
            }

            /// <summary>
            /// Fires Busy event.
            /// </summary>
            /// <param name="_sender">
            /// Event sender.
            /// </param>
            /// <param name="_e">
            /// Additional action parameters.
            /// </param>
            public void FireEventBusy(object _sender, DRAROVEL_BusyEventArgs _e)
            {
                // Handlers run on the caller's thread and with the caller's arguments. Nothing is
                // raised when no handler is attached.
                if (FOnBusy != null)
                    FOnBusy(_sender, _e);
            }

            /// <summary>
            /// If BusyEvent event is not null.
            /// </summary>
            public bool AssignedEventBusy()
            {
                // Lets callers skip building DRAROVEL_BusyEventArgs when nobody listens.
                return FOnBusy != null;
            }
        #endregion

        /*------------------------------------------------------------------------------ 
         * Properties
         *----------------------------------------------------------------------------*/
        #region Properties

            /// <summary>
            /// Return the string valid for Copyright info parameter from active
            /// layer, or an empty string if none active layer or Copyright
            /// paramter is not valid.
            /// </summary>
            [Browsable(false)]
            public string FileCopyrights
            {
                get
                {
                    return getFileCopyrights();
                }
            }

            /// <summary>
            /// True if in Paint.
            /// </summary>
            [Browsable(false)]
            public bool InPaint
            {
                get
                {
                    return getInPaint();
                }
            }

            /// <summary>
            /// True if in screen context.
            /// </summary>
            [Browsable(false)]
            public bool InScreenContext
            {
                get
                {
                    return getInScreenContext();
                }
            }

            /// <summary>
            /// True if viewer or any of it's active layers is Busy.
            /// </summary>
            [Browsable(false)]
            public bool IsBusy
            {
                get
                {
                    return getIsBusy();
                }
            }

            /// <summary>
            /// Last Busy message assigned.
            /// </summary>
            [Browsable(false)]
            public string BusyText
            {
                get
                {
                    return getBusyText();
                }
            }

            /// <summary>
            /// Accumulated nested BeginBusy/EndBusy pairs.
            /// </summary>
            [Browsable(false)]
            public int BusyLevel
            {
                get
                {
                    return getBusyLevel();
                }
            }

            /// <summary>
            /// No layers added.
            /// </summary>
            [Browsable(false)]
            public bool IsEmpty
            {
                get
                {
                    return getIsEmpty();
                }
            }

            /// <summary>
            /// Collection of layers (its actually DRAROVEL_ObjectList of DRAROVEL_Layer).
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_ObjectList Items
            {
                get
                {
                    // Gives the live list rather than a copy, so changes made through it bypass
                    // the LayerAdd and LayerDelete events raised by the viewer's own methods.
                    return FItems;
                }
            }

            /// <summary>
            /// True if viewer is locked.
            /// </summary>
            [Browsable(false)]
            public bool IsLocked
            {
                get
                {
                    return getIsLocked();
                }
            }

            /// <summary>
            /// True if incremental paint is activated.
            /// </summary>
            [Browsable(false)]
            [DefaultValue(false)]
            public bool InIncrementalPaint
            {
                get
                {
                    return FInIncrementalPaint;
                }
            }

            /// <summary>
            /// True if direct paint is activated.
            /// </summary>
            [Browsable(false)]
            public bool InDirectPaint
            {
                get
                {
                    return FInDirectPaint;
                }
            }

            /// <summary>
            /// Number of labels still disable caching.
            /// </summary>
            [Browsable(false)]
            public int ChartLabelCache
            {
                get
                {
                    return FChartLabelCache;
                }
            }
            /// <summary>
            /// Return kind of drawing object in the viewer
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_DrawMode DrawMode
            {
                get
                {
                    return FDrawMode;
                }
            }

        #region GIS
            /// <summary>
            /// Device Context of GIS control. If control is repainting it contains
            /// GIS control painting device context.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_GDI Canvas
            {
                get {
                    return getCanvas();
                }
            }

            /// <summary>
            /// Targeted paint device.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Device Device
            {
                get
                {
                    return FDevice;
                }
                set
                {
                    // Assigned as given. DeviceOld is not updated by this setter.
                    FDevice = value;
                }
            }

            /// <summary>
            /// Previous Targeted paint device.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Device DeviceOld
            {
                get
                {
                    return FDeviceOld;
                }
            }

            /// <summary>
            /// Host repaint buffer.
            /// </summary>
            [Browsable(false)]
            public Bitmap DeviceGhost
            {
                get
                {
                    return getDeviceGhostBitmap();
                }
            }

            /// <summary>
            /// Name of a loaded project file.
            /// </summary>
            [Browsable(false)]
            public string ProjectName
            {
                get
                {
                    return FProjectName;
                }
            }
            /// <summary>
            /// Object instance of a loaded project file.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_IniProject ProjectFile
            {
                get
                {
                    return FProjectFile;
                }
            }

            /// <summary>
            /// Maximal extent of all layers in Cs in which viewer is set.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Extent Extent
            {
                get
                {
                    return FExtent;
                }
            }

            /// <summary>
            /// Maximal extent of all layers with margin applied. Margin is not applied
            /// to unlimited layers.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Extent BigExtent
            {
                get
                {
                    return getBigExtent();
                }
            }

            /// <summary>
            /// Restricted extent.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Extent RestrictedExtent
            {
                get
                {
                    return FRestrictedExtent;
                }
                set
                {
                    setRestrictedExtent(value);
                }
            }

            /// <summary>
            /// <para>
            /// Viewer's rotation angle in degrees.The rotation is counterclockwise. 
            /// </para>
            /// 
            /// If value is set, the Center of the viewer is held intact and no
            /// OnVisibleExtentChange event is fired.
            /// </summary>
            [Browsable(false)]
            [DefaultValue(0)]
            public double RotationAngle
            {
                get
                {
                    return FRotationAngle;
                }
                set
                {
                    // Setting the angle keeps Center and does not fire VisibleExtentChange.
                    // Listeners have to react to the rotation themselves.
                    setRotationAngle(value);
                }
            }

            /// <summary>
            /// <para>
            /// Viewer's rotation point.OnVisibleExtentChange event is not fired.
            /// </para>
            /// <para>
            /// <note type="note">
            /// The viewer never compensates for changes (new center or rotation)
            /// so it your responsibility to modify the visible extent (or zoom)
            /// after setting it.
            /// </note>
            /// </para>
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Point RotationPoint
            {
                get
                {
                    return FRotationPoint;
                }
                set
                {
                    // Neither the center nor the visible extent is compensated after this, so the
                    // caller must reset VisibleExtent or Zoom.
                    setRotationPoint(value);
                }
            }


            /// <summary>
            /// <para>
            /// Get Rectangle with the actual visible extent.
            /// </para>
            /// 
            /// <para>
            /// Set: Sets viewer's new visible extent, then redraws the map. It is not
            /// guarantee that the new visible extent will be the same as supplied.
            /// If compensation (changing Zoom or Center) on aspect ratio difference
            /// of new visible extent and existing viewer shape is done. Even when
            /// viewer is locked this property will be set. Will fire
            /// OnVisibleExtentChange event.</para> 
            ///    
            /// <para>  
            /// <note type="note">
            /// The calculation of visible extent is so precise that it can not be
            /// stored as attribute in a project file. The project file just stores the
            /// Center and the Zoom values.
            /// </note>       
            /// </para> 
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Extent VisibleExtent
            {
                get
                {
                    return getVisibleExtent();
                }
                set
                {
                    // The stored extent may differ from the value supplied, because of
                    // aspect-ratio compensation. The setter applies even while the viewer is
                    // locked.
                    setVisibleExtent(value);
                }
            }

            /// <summary>
            /// Tile calculated extent.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Extent TileExtent
            {
                get
                {
                    return getTileExtent();
                }
            }

            /// <summary>
            /// <para>
            /// Representation of CS in which control is setup is sensitive to
            /// Artificial and Flat changes.</para> 
            /// 
            /// <para>
            /// Setting it will transform Center to it's new position, if it's
            /// already set. 
            /// </para>
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_CSCoordinateSystem CS
            {
                get
                {
                    return FCS;
                }
                set
                {
                    setCS(value);
                }
            }

            /// <summary>
            /// Viewport.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Point Viewport
            {
                get
                {
                    return FViewport;
                }
                set {
                    // Assigned as given, with no recalculation or repaint.
                    FViewport = value;
                }
            }

            /// <summary>
            /// Viewport offset.
            /// </summary>
            [Browsable(false)]
            public Point ViewportOffset
            {
                get {
                    return FViewportOffset;
                }
                set {
                    FViewportOffset = value;
                }
            }

            /// <summary>
            /// Center point of Viewer; in CS system.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Point Center
            {
                get
                {
                    return FCenter;
                }
                set
                {
                    setCenter(value);
                }
            }

            /// <summary>
            /// Center point of Viewer, assigned directly.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_Point CenterPtg
            {
                get {
                    return FCenter;
                }
                set {
                    // Writes FCenter directly and bypasses setCenter, so whatever work setCenter
                    // does on assignment does not happen here.
                    FCenter = value;
                }
            }

            /// <summary>
            /// <para>
            /// Zoom factor of Viewer, where 1 means one to one (1:1), value greater than
            /// 1 scales picture up, value less than 1 scales it down.
            /// </para>
            /// <para>
            /// Resizing a form will attempt restoring the zoom, center and activity of layers.
            /// </para>
            /// </summary>
            [Browsable(false)]
            [DefaultValue(1.0031415926535898)]
            public double Zoom
            {
                get
                {
                    return FZoom;
                }
                set
                {
                    setZoom(value);
                }
            }

            /// <summary>
            /// Calculated zoom. No Viewport transformation will be performed. Can be
            /// used to avoid overhead.
            /// </summary>
            [Browsable(false)]
            public double ZoomEx
            {
                get
                {
                    return getZoomEx();
                }
                set
                {
                    setZoomEx(value);
                }
            }

            /// <summary>
            /// Viewer's scale expressed as the denominator in scale 1:n, where n is
            /// calculated from actual Zoom value and current DPI.
            /// </summary>
            [Browsable(false)]
            public double ScaleAsFloat
            {
                get
                {
                    return getScale();
                }
                set
                {
                    setScale(value);
                }
            }

            /// <summary>
            /// Temporary Scale used internally to workaround symbolic scale.
            /// </summary>
            [Browsable(false)]
            public double TemporaryScaleInternal
            {
                get
                {
                    return FTemporaryScaleInternal;
                }
                set
                {
                    FTemporaryScaleInternal = value;
                }
            }

            /// <summary>
            /// Viewer's scale expressed as the denominator in scale 1:n, where n is
            /// calculated from actual Zoom value and current DPI.
            /// </summary>
            [Browsable(false)]
            public string ScaleAsText
            {
                get
                {
                    return getScaleAsText();
                }
                set
                {
                    setScaleAsText( value );
                }
            }

            /// <summary>
            /// Client rectangle (form) of GIS control.
            /// </summary>
            [Browsable(false)]
            public Rectangle ClientRectangle
            {
                get
                {
                    return getClientRectangle();
                }
            }

            /// <summary>
            /// Client width of GIS control.
            /// </summary>
            [Browsable(false)]
            public int ClientWidth
            {
                get
                {
                    return getClientWidth();
                }
            }

            /// <summary>
            /// Client height of GIS control.
            /// </summary>
            [Browsable(false)]
            public int ClientHeight
            {
                get
                {
                    return getClientHeight();
                }
            }

            /// <summary>
            /// Actual paint rectangle.
            /// </summary>
            [Browsable(false)]
            public Rectangle ClipRect
            {
                get
                {
                    return getClipRect();
                }
            }

            /// <summary>
            /// Font character set.
            /// </summary>
            [Browsable(false)]
            public byte GdiCharSet
            {
                get
                {
                    return FCharset;
                }
            }

            /// <summary>
            /// Shift of the print normal toward physical printer.
            /// </summary>
            [Browsable(false)]
            public Point PrintShiftPt
            {
                get
                {
                    return printShift;
                }
            }

            /// <summary>
            /// Hierarchy manager instance.
            /// </summary>
            [Browsable(false)]
            public DRAROVEL_HierarchyManager Hierarchy
            {
                get
                {
                    return FHierarchy;
                }
            }
        #endregion

        #region Methods
            /// <summary>
            /// Copyright message.
            /// </summary>
            public string Copyright
            {
                get
                {
                    return FCopyright;
                }
                set
                {
                    ignoreValue( value );
                }
            }

            /// <summary>
            /// If true, pressing Esc interrupts a busy operation.
            /// </summary>
            [DefaultValue(true)]
            public bool InterruptByEsc
            {
                get
                {
                    return FInterruptByEsc;
                }
                set
                {
                    FInterruptByEsc = value;
                }
            }

            /// <summary>
            /// Extent margin given as BigExtent property. Negative value
            /// will increase BigExtent by the value (as percent of the relative
            /// width of the most extent).
            /// </summary>
            [DefaultValue(-10)]
            public int BigExtentMargin
            {
                get
                {
                    return FBigExtentMargin;
                }
                set
                {
                    setBigExtentMargin(value);
                }
            }

            /// <summary>
            /// Restriction of dragging beyond borders of BigExtent.
            /// </summary>
            [DefaultValue(true)]
            public bool RestrictedDrag
            {
                get
                {
                    return getRestrictedDrag();
                }
                set
                {
                    // Writes the field directly, while the getter reads through getRestrictedDrag,
                    // so the value read back can differ from the one written.
                    FRestrictedDrag = value;
                }
            }

            /// <summary>
            /// Allow cache during Paint procedure.
            /// </summary>
            [DefaultValue(true)]
            public bool CachedPaint
            {
                get
                {
                    return FCachedPaint;
                }
                set
                {
                    FCachedPaint = value;
                }
            }

            /// <summary>
            /// Allow old caching behavior.
            /// </summary>
            [DefaultValue(false)]
            public bool OldCachedPaint
            {
                get
                {
                    return FOldCachedPaint;
                }
                set
                {
                    FOldCachedPaint = value;
                }
            }

            /// <summary>
            /// If true, entering direct paint mode allow for changes of viewport without
            /// repainting. Faster.
            /// </summary>
            [DefaultValue(true)]
            public bool IncrementalPaint
            {
                get
                {
                    return FIncrementalPaint;
                }
                set
                {
                    setIncrementalPaint(value);
                }
            }

            /// <summary>
            /// Forces full repaint every time incremetal paint started.
            /// </summary>
            public bool FullPaint
            {
                get
                {
                    return FFullPaint;
                }
                set
                {
                    setFullPaint(value);
                }
            }

            /// <summary>
            /// Actual assigned shape editor.
            /// </summary>
            public DRAROVEL_Editor Editor
            {
                get
                {
                    return FEditor;
                }
                set
                {
                    setEditor(value);
                }
            }

            /// <summary>
            /// Background color of the viewer.
            /// </summary>
            public Color BackColor
            {
                get
                {
                    return FColor;
                }
                set
                {
                    setBackColor(value);
                }
            }

            /// <summary>
            /// Width of Selection pen.
            /// </summary>
            [DefaultValue(100)]
            public int SelectionWidth
            {
                get
                {
                    return FSelectionWidth;
                }
                set
                {
                    FSelectionWidth = value;
                }
            }

            /// <summary>
            /// Selection drawn as outline only.
            /// </summary>
            [DefaultValue(false)]
            public bool SelectionOutlineOnly
            {
                get
                {
                    return FSelectionOutlineOnly;
                }
                set
                {
                    FSelectionOutlineOnly = value;
                }
            }

            /// <summary>
            /// Selection pattern.
            /// </summary>
            public Bitmap SelectionPattern
            {
                get
                {
                    return FSelectionPattern;
                }
                set
                {
                    setSelectionPattern( value );
                }
            }

            /// <summary>
            /// Selection color.
            /// </summary>
            public Color SelectionColor
            {
                get
                {
                    return FSelectionColor;
                }
                set
                {
                    FSelectionColor = value;
                }
            }

            /// <summary>
            /// Transparency of selection bitmap.
            /// </summary>
            [DefaultValue(100)]
            public int SelectionTransparency
            {
                get
                {
                    return FSelectionTransparency;
                }
                set
                {
                    setSelectionTransparency(value);
                }
            }

            /// <summary>
            /// Input code page used for readers; 0 means default.
            /// </summary>
            [DefaultValue(0)]
            public int CodePage
            {
                get
                {
                    return FCodePage;
                }
                set
                {
                    FCodePage = value;
                }
            }

            /// <summary>
            /// Output code page; 0 means default.
            /// </summary>
            [DefaultValue(0)]
            public int OutCodePage
            {
                get
                {
                    return FOutCodePage;
                }
                set
                {
                    setOutCodePage( value );
                }
            }

            /// <summary>
            /// Multiuser modes.
            /// </summary>
            public DRAROVEL_MultiUser MultiUserMode
            {
                get
                {
                    return FMultiUserMode;
                }
                set
                {
                    FMultiUserMode = value;
                }
            }

            /// <summary>
            /// Use RTree index for spatial queries.
            /// </summary>
            [DefaultValue(false)]
            public bool UseRTree
            {
                get
                {
                    return FUseRTree;
                }
                set
                {
                    FUseRTree = value;
                }
            }

            /// <summary>
            /// Tile size.
            /// </summary>
            public int PrinterTileSize
            {
                get
                {
                    return FPrinterTileSize;
                }
                set
                {
                    setPrinterTileSize( value );
                }
            }

            /// <summary>
            /// Draft print mode - off by default.
            /// </summary>
            [DefaultValue(false)]
            public bool PrinterModeDraft
            {
                get
                {
                    return FPrinterModeDraft;
                }
                set
                {
                    FPrinterModeDraft = value;
                }
            }

            /// <summary>
            /// Bitmap printing forced.
            /// </summary>
            public bool PrinterModeForceBitmap
            {
                get
                {
                    return FPrinterModeForceBitmap;
                }
                set
                {
                    FPrinterModeForceBitmap = value;
                }
            }

            /// <summary>
            /// Title of the printed page.
            /// </summary>
            public string PrintTitle
            {
                get
                {
                    return FPrintTitle;
                }
                set
                {
                    FPrintTitle = value;
                }
            }

            /// <summary>
            /// Subtitle of the printed page.
            /// </summary>
            public string PrintSubtitle
            {
                get
                {
                    return FPrintSubtitle;
                }
                set
                {
                    FPrintSubtitle = value;
                }
            }

            /// <summary>
            /// Footer of the printed page.
            /// </summary>
            public string PrintFooter
            {
                get
                {
                    return FPrintFooter;
                }
                set
                {
                    FPrintFooter = value;
                }
            }

            /// <summary>
            /// Font of the printed page title.
            /// </summary>
            public Font PrintTitleFont
            {
                get
                {
                    return FPrintTitleFont;
                }
                set
                {
                    setPrintTitleFont( value );
                }
            }

            /// <summary>
            /// Color of the printed page title.
            /// </summary>
            public Color PrintTitleFontColor
            {
                get
                {
                    return FPrintTitleFontColor;
                }
                set
                {
                    FPrintTitleFontColor = value;
                }
            }

            /// <summary>
            /// Font of the printed page subtitle.
            /// </summary>
            public Font PrintSubtitleFont
            {
                get
                {
                    return FPrintSubtitleFont;
                }
                set
                {
                    setPrintSubtitleFont( value );
                }
            }

            /// <summary>
            /// Color of the printed page subtitle.
            /// </summary>
            public Color PrintSubtitleFontColor
            {
                get
                {
                    return FPrintSubtitleFontColor;
                }
                set
                {
                    FPrintSubtitleFontColor = value;
                }
            }

            /// <summary>
            /// Font of the printed page footer.
            /// </summary>
            public Font PrintFooterFont
            {
                get
                {
                    return FPrintFooterFont;
                }
                set
                {
                    setPrintFooterFont( value );
                }
            }
            /// <summary>
            /// Color of the printed page footer.
            /// </summary>
            public Color PrintFooterFontColor
            {
                get
                {
                    return FPrintFooterFontColor;
                }
                set
                {
                    FPrintFooterFontColor = value;
                }
            }
        #endregion

        #region Events
            /// <summary>
            /// ExtendChange event handler.
            /// It will be fired every time when extent is changed.
            /// </summary>
            public event EventHandler ExtentChange
            {
                add
                {
                    // Delegate.Combine with a null value leaves the list unchanged. Adding the
                    // same handler twice makes it run twice.
                    FOnExtentChange = Delegate.Combine( FOnExtentChange, value ) as EventHandler;
                }
                remove
                {
                    // Delegate.Remove drops the last occurrence of the handler and gives null once
                    // the list is empty. Removing a handler that is not attached has no effect.
                    FOnExtentChange = Delegate.Remove( FOnExtentChange, value ) as EventHandler;
                }
            }

            /// <summary>
            /// ZoomChange event handler.
            /// It will be fired every time when zoom is changed.
            /// </summary>
            public event EventHandler ZoomChange
            {
                add
                {
                    FOnZoomChange = Delegate.Combine( FOnZoomChange, value ) as EventHandler;
                }
                remove
                {
                    FOnZoomChange = Delegate.Remove( FOnZoomChange, value ) as EventHandler;
                }
            }

            /// <summary>
            /// <para>
            /// VisibleExtendChange event handler.
            /// It will be fired every time when VisibleExtent is changed.
            /// </para>
            /// 
            /// <para>
            /// <note type="note">
            /// This event is not fired if Center or RotationAngle is changed.
            /// </note>
            /// </para>
            /// </summary>
            public event EventHandler VisibleExtentChange
            {
                add
                {
                    FOnVisibleExtentChange = Delegate.Combine( FOnVisibleExtentChange, value ) as EventHandler;
                }
                remove
                {
                    FOnVisibleExtentChange = Delegate.Remove( FOnVisibleExtentChange, value ) as EventHandler;
                }
            }

            /// <summary>
            /// Event called when paint failed.
            /// </summary>
            public event DRAROVEL_PaintExceptionEvent PaintException
            {
                add
                {
                    FOnPaintException = Delegate.Combine( FOnPaintException, value ) as DRAROVEL_PaintExceptionEvent;
                }
                remove
                {
                    FOnPaintException = Delegate.Remove( FOnPaintException, value ) as DRAROVEL_PaintExceptionEvent;
                }
            }

            /// <summary>
            /// BeforePaint event handler.
            /// </summary>
            public event PaintEventHandler BeforePaint
            {
                add
                {
                    FOnBeforePaint = Delegate.Combine( FOnBeforePaint, value ) as PaintEventHandler;
                }
                remove
                {
                    FOnBeforePaint = Delegate.Remove( FOnBeforePaint, value ) as PaintEventHandler;
                }
            }

            /// <summary>
            /// AfterPaint event handler.
            /// </summary>
            public event PaintEventHandler AfterPaint
            {
                add
                {
                    FOnAfterPaint = Delegate.Combine( FOnAfterPaint, value ) as PaintEventHandler;
                }
                remove
                {
                    FOnAfterPaint = Delegate.Remove( FOnAfterPaint, value ) as PaintEventHandler;
                }
            }

            /// <summary>
            /// Paint event handler.
            /// </summary>
            public event DRAROVEL_PaintEvent Paint
            {
                add
                {
                    FOnPaint = Delegate.Combine( FOnPaint, value ) as DRAROVEL_PaintEvent;
                }
                remove
                {
                    FOnPaint = Delegate.Remove( FOnPaint, value ) as DRAROVEL_PaintEvent;
                }
            }

            /// <summary>
            /// BeforePrint event handler.
            /// </summary>
            public event DRAROVEL_PrintEvent BeforePrint
            {
                add
                {
                    FOnBeforePrint = Delegate.Combine( FOnBeforePrint, value ) as DRAROVEL_PrintEvent;
                }
                remove
                {
                    FOnBeforePrint = Delegate.Remove( FOnBeforePrint, value ) as DRAROVEL_PrintEvent;
                }
            }

            /// <summary>
            /// AfterPrint event handler.
            /// </summary>
            public event DRAROVEL_PrintEvent AfterPrint
            {
                add
                {
                    FOnAfterPrint = Delegate.Combine( FOnAfterPrint, value ) as DRAROVEL_PrintEvent;
                }
                remove
                {
                    FOnAfterPrint = Delegate.Remove( FOnAfterPrint, value ) as DRAROVEL_PrintEvent;
                }
            }

            /// <summary>
            /// PrintPage event handler.
            /// </summary>
            public event DRAROVEL_PrintPageEvent PrintPage
            {
                add
                {
                    FOnPrintPage = Delegate.Combine( FOnPrintPage, value ) as DRAROVEL_PrintPageEvent;
                }
                remove
                {
                    FOnPrintPage = Delegate.Remove( FOnPrintPage, value ) as DRAROVEL_PrintPageEvent;
                }
            }

            /// <summary>
            /// Busy event handler.
            /// </summary>
            public event DRAROVEL_BusyEvent Busy
            {
                add
                {
                    FOnBusy = Delegate.Combine( FOnBusy, value ) as DRAROVEL_BusyEvent;
                }
                remove
                {
                    FOnBusy = Delegate.Remove( FOnBusy, value ) as DRAROVEL_BusyEvent;
                }
            }

            /// <summary>
            /// LayerAdd event handler.
            /// </summary>
            public event DRAROVEL_LayerEvent LayerAdd
            {
                add
                {
                    FOnLayerAdd = Delegate.Combine( FOnLayerAdd, value ) as DRAROVEL_LayerEvent;
                }
                remove
                {
                    FOnLayerAdd = Delegate.Remove( FOnLayerAdd, value ) as DRAROVEL_LayerEvent;
                }
            }

            /// <summary>
            /// LayerDelete event handler.
            /// </summary>
            public event DRAROVEL_LayerEvent LayerDelete
            {
                add
                {
                    FOnLayerDelete = Delegate.Combine( FOnLayerDelete, value ) as DRAROVEL_LayerEvent;
                }
                remove
                {
                    FOnLayerDelete = Delegate.Remove( FOnLayerDelete, value ) as DRAROVEL_LayerEvent;
                }
            }

            /// <summary>
            ///  EditorSnapPoint event handler.
            /// </summary>
            public event DRAROVEL_EditorSnapPointEvent EditorSnapPoint
            {
                add
                {
                    // Subscription is forwarded rather than stored in a field here, so the add and
                    // remove behavior depends on addEditorSnapPoint and removeEditorSnapPoint.
                    addEditorSnapPoint(value);
                }
                remove
                {
                    removeEditorSnapPoint(value);
                }
            }

            /// <summary>
            /// Password event handler.
            /// </summary>
            public event DRAROVEL_TemplateProducerEvent Password
            {
                add
                {
                    FOnPassword = Delegate.Combine( FOnPassword, value ) as DRAROVEL_TemplateProducerEvent;
                }
                remove
                {
                    FOnPassword = Delegate.Remove( FOnPassword, value ) as DRAROVEL_TemplateProducerEvent;
                }
            }

            /// <summary>
            /// ProjectOpen event handler.
            /// </summary>
            public event EventHandler ProjectOpen
            {
                add
                {
                    FOnProjectOpen = Delegate.Combine( FOnProjectOpen, value ) as EventHandler;
                }
                remove
                {
                    FOnProjectOpen = Delegate.Remove( FOnProjectOpen, value ) as EventHandler;
                }
            }

            /// <summary>
            /// ProjectClose event handler.
            /// </summary>
            public event EventHandler ProjectClose
            {
                add
                {
                    FOnProjectClose = Delegate.Combine( FOnProjectClose, value ) as EventHandler;
                }
                remove
                {
                    FOnProjectClose = Delegate.Remove( FOnProjectClose, value ) as EventHandler;
                }
            }

            /// <summary>
            /// AfterUpdate event handler.
            /// </summary>
            public event EventHandler AfterUpdate
            {
                add
                {
                    FOnAfterUpdate = Delegate.Combine( FOnAfterUpdate, value ) as EventHandler;
                }
                remove
                {
                    FOnAfterUpdate = Delegate.Remove( FOnAfterUpdate, value ) as EventHandler;
                }
            }
        #endregion

        #endregion

        /*------------------------------------------------------------------------------ 
         * protected methods
         *----------------------------------------------------------------------------*/
        #region protected methods

            private bool makeRawNumbers( int _pixels,
                                         ref DRAROVEL_Point _ptl,
                                         ref DRAROVEL_Point _ptr,
                                         ref double _rdist
                                       )
            {
                DRAROVEL_Point pt ;

                // The probe points lie _pixels to the left and right of the client centre, on its
                // horizontal midline, so together they span 2 * _pixels screen pixels.
                pt = ScreenToMapEx( __Global.GisPoint( (double)ClientWidth / 2 - _pixels,
                                                       (double)ClientHeight / 2
                                                     )
                                  );
                // Unrotating each map point takes out the viewer rotation, so the two points
                // measure the unrotated horizontal span whatever RotationAngle is.
                pt = UnrotatedPoint( pt );
                _ptl = pt;

                pt = ScreenToMapEx( __Global.GisPoint( (double)ClientWidth / 2 + _pixels,
                                                       (double)ClientHeight / 2
                                                     )
                                  );
                pt = UnrotatedPoint( pt );
                _ptr = pt;

                // in meters
                _rdist = 1.0 * PixelsToTwips( _pixels * 2 ) / 1440
                         * 2.54
                         / 100
                        ;

                // A coordinate above 1e+30 in either point makes the probe unusable, and the
                // caller gets false. _ptl, _ptr and _rdist are still written in that case.
                if( ( _ptl.X > 1e+30 ) ||
                    ( _ptl.Y > 1e+30 ) ||
                    ( _ptr.X > 1e+30 ) ||
                    ( _ptr.Y > 1e+30 )
                  )
                    return false ;
                else
                    return true ;
            }

            /// <summary>
            /// Converts both points to WGS through CS and returns their distance on _csEl. It
            /// returns 0 if either conversion reports an error.
            /// </summary>
            private double normalizedDist( DRAROVEL_Point _ptl, DRAROVEL_Point _ptr, DRAROVEL_CSEllipsoid _csEl)
            {
                DRAROVEL_Point l_p, r_p ;
                double result = 0 ;

                l_p = CS.ToWGS( _ptl );
                // CS.Error is checked after each ToWGS call, so a failure on the left point stops
                // before the right point is converted.
                if( CS.Error != 0 ) return result ;

                r_p = CS.ToWGS( _ptr );
                if( CS.Error != 0 ) return result ;

                result = _csEl.Distance( l_p, r_p );

                return result ;
            }

            /// <summary>
            /// Pixel width of the surface behind _device. Devices without a size of their own take
            /// it from another device: the ghost, ghost label and ghost chart use DeviceOld, and
            /// the transparent device uses FDeviceNonTransparent. An unlisted device gives 0.
            /// </summary>
            private int getRawWidth( DRAROVEL_Device _device )
            {
                int result;

                switch( _device )
                {
                    case DRAROVEL_Device.gisDeviceWindow         :
                        {
                            result = ClientRectangle.Width;
                            break;
                        }
                    case DRAROVEL_Device.gisDevicePrinter       :
                        {
                            result = printSize.X;
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceBitmap         :
                        {
                            result = FDeviceBitmap.BitmapWidth;
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceGhost       :
                        {
                            // The ghost, ghost label and ghost chart recurse on DeviceOld, so the
                            // width comes from the device that was targeted before.
                            result = getRawWidth( DeviceOld );
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceGhostLabel   :
                        {
                            result = getRawWidth( DeviceOld );
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceGhostChart   :
                        {
                            result = getRawWidth( DeviceOld );
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceTransparent  :
                        {
                            // The transparent device is sized by FDeviceNonTransparent, not by DeviceOld.
                            result = getRawWidth( FDeviceNonTransparent );
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceBigImage       :
                        {
                            result = FDeviceBigImage.Width;
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceMetafile       :
                        {
                            result = FDeviceMetafile.Width;
                            break;
                        }
                    default :
                        {
                            result = 0;
                            break;
                        }
                }

                return result;
            }

            /// <summary>
            /// Height counterpart of getRawWidth, with the same device mapping. An unlisted device
            /// gives 0.
            /// </summary>
            private int getRawHeight( DRAROVEL_Device _device )
            {
                int result;

                switch( _device )
                {
                    case DRAROVEL_Device.gisDeviceWindow         :
                        {
                            result = ClientRectangle.Height;
                            break;
                        }
                    case DRAROVEL_Device.gisDevicePrinter        :
                        {
                            result = printSize.Y;
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceBitmap         :
                        {
                            result = FDeviceBitmap.BitmapHeight;
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceGhost       :
                        {
                            result = getRawHeight( DeviceOld );
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceGhostLabel   :
                        {
                            result = getRawHeight( DeviceOld );
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceGhostChart   :
                        {
                            result = getRawHeight( DeviceOld );
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceTransparent  :
                        {
                            result = getRawHeight( FDeviceNonTransparent );
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceBigImage       :
                        {
                            result = FDeviceBigImage.Height;
                            break;
                        }
                    case DRAROVEL_Device.gisDeviceMetafile       :
                        {
                            result = FDeviceMetafile.Height;
                            break;
                        }
                    default                         :
                        {
                            result = 0;
                            break;
                        }
                }

                return result;
            }

            /// <summary>
            /// Returns true only when MakeTransparent on a copy leaves the serialized image bytes
            /// unchanged. Any exception while copying, converting or comparing gives false.
            /// </summary>
            private bool isSelectionPatternTransparent( Bitmap aPattern )
            {
                Bitmap         bmp ;
                ImageConverter imgConv ;
                byte[]         bSourceData  = null ;
                byte[]         bAntialiased = null ;
                int            iCnt ;

                try
                {
                    // The work is done on a copy, so MakeTransparent never alters the bitmap
                    // passed in.
                    bmp = new Bitmap( aPattern ) ;
                    try
                    {
                        bmp.MakeTransparent();

                        imgConv = new ImageConverter();
                        // The one-element arrays exist only so that GetType() yields byte[] as the
                        // target type for ImageConverter.
                        LorlaRel.RTL.__Global.SetLength( ref bSourceData, 1 ) ;
                        LorlaRel.RTL.__Global.SetLength( ref bAntialiased, 1 ) ;

                        // The source bytes are taken from FSelectionPattern, while the transparent
                        // copy is built from aPattern.
                        bSourceData  =  imgConv.ConvertTo(FSelectionPattern, bSourceData.GetType()) as byte[];
                        bAntialiased =  imgConv.ConvertTo(bmp, bAntialiased.GetType()) as byte[];

                        // A difference in length already means the encoded images differ, and this
                        // check keeps the loop from indexing past the shorter array.
                        if( bSourceData.Length != bAntialiased.Length )
                            return false;

                        for( iCnt = 0; iCnt < bSourceData.Length ; iCnt++ )
                        {
                            if( bSourceData[iCnt] != bAntialiased[iCnt] )
                                return false;
                        }
                    }
                    finally
                    {
                        // The copy is disposed on every path, including the early false returns
                        // inside the try.
                        bmp.Dispose();
                    }
                }
                catch ( Exception )
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Drains keyboard messages queued for the hourglass window and reports whether Esc was
            /// among them. It always gives false when InterruptByEsc is off or the window has no
            /// handle.
            /// </summary>
            private bool hourglassStateEscPressed()
            {
                TMsg msg;
                bool result = false;

                if( !InterruptByEsc ) return result ;
                if( hourglassState.Handle == IntPtr.Zero ) return result;

                // The filter 0x0100..0x0109 is the Win32 keyboard message range, and flag 1
                // removes each message from the queue as it is peeked.
                while (LorlaRel.RTL.Windows.PeekMessage(out msg, hourglassState.Handle, 0x0100, 0x0109, 1) )
                {
					// wParam 27 is the Esc virtual key. The loop stops at the first Esc, so later
					// keyboard messages stay queued.
					if( msg.wParam == (IntPtr)27)
					{
						result = true;
						break;
					}
					else
					{
						// Any other removed keystroke is sent back to its window, so keys typed
						// during busy work are not lost.
						LorlaRel.RTL.Windows.SendMessage(msg.hwnd, msg.message, msg.wParam, msg.lParam);
					}
                }

                return result;
            }

            /// <summary>
            /// Acts only while a paint is in progress. It redraws the clip rectangle from the ghost
            /// buffer when cached paint (new behavior) is on, the previous device is neither
            /// Printer nor BigImage, and the current device is the ghost.
            /// </summary>
            private void handlePaintArrived()
            {
                if( FInPaint > 0 )
                {
                    if( ( CachedPaint && !OldCachedPaint ) &&
                        ( DeviceOld != DRAROVEL_Device.gisDevicePrinter  ) &&
                        ( DeviceOld != DRAROVEL_Device.gisDeviceBigImage )
                      )
                    {
                        if( Device == DRAROVEL_Device.gisDeviceGhost )
                        {
                            // Device is switched to DeviceOld only for the DrawCache call and is
                            // restored afterwards, so Canvas draws on the device that owns the
                            // ghost buffer. An exception in DrawCache would leave Device
                            // unrestored.
                            DRAROVEL_Device orig = Device;
                            Rectangle lrect = ClipRect;
                            Device = DeviceOld ;
                            // Source and destination rectangles are both the clip rectangle, so
                            // the cached image is copied 1:1 with no scaling or offset.
                            Canvas.DrawCache( LorlaRel.RTL.__Global.Rect( lrect.Left, lrect.Top, lrect.Right, lrect.Bottom), FDeviceGhost, LorlaRel.RTL.__Global.Rect( lrect.Left, lrect.Top, lrect.Right, lrect.Bottom), false, __Global.ConvertColor( BackColor ) ) ;
                            Device = orig;
                        }
                    }
                }
            }

        #endregion //protected methods
    }
}
