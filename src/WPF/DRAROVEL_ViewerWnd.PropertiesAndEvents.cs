using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using System.Windows.Forms.Integration;

namespace LorlaRel.NDK.WPF
{
    #region DRAROVEL_ViewerWnd

    /// <summary>
    /// DRAROVEL_ViewerWnd control class
    /// </summary>
    public partial class DRAROVEL_ViewerWnd
      : Panel, IGIS_ViewerWnd
    {
        #region Properties internal

        /// <summary>
        /// Current extent shown.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Extent Extent
        {
            // Each property in this file holds no state of its own. Get and set only forward to
            // Do* members in another part of this partial class, so every read calls through
            // again, and any check, clamping or change notification belongs to those members.
            get
            {
                return DoGetExtent();
            }
        }

        /// <summary>
        /// Maximum extent which can contain all Layers.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Extent BigExtent
        {
            get
            {
                // This property has no setter, so it can only be read here; its value is whatever
                // DoGetBigExtent reports at the moment of the read.
                return DoGetBigExtent();
            }
        }

        /// <summary>
        /// Restricted extent for Extent; a subset of Extent.
        /// In UCS coordinates.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Extent RestrictedExtent
        {
            get
            {
                return DoGetRestrictedExtent();
            }
            set
            {
                // The assigned extent is passed on unchanged. Nothing here compares it with Extent
                // or BigExtent before DoSetRestrictedExtent receives it.
                DoSetRestrictedExtent(value);
            }
        }

        /// <summary>
        /// Angle of control rotation in degrees.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(0)]
        public double RotationAngle
        {
            // DefaultValue only tells the designer and XML or property-grid serialization when a
            // value equals the default, so it is neither written out nor offered for reset. It
            // does not assign the value, so the value at start-up is whatever DoGetRotationAngle
            // returns before any set.
            get
            {
                return DoGetRotationAngle();
            }
            set
            {
                DoSetRotationAngle(value);
            }
        }

        /// <summary>
        /// Origin point of control rotation.
        /// In UCS coordinates.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Point RotationPoint
        {
            get
            {
                return DoGetRotationPoint();
            }
            set
            {
                DoSetRotationPoint(value);
            }
        }

        /// <summary>
        /// Currently visible extent. In UCS coordinates.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Extent VisibleExtent
        {
            get
            {
                return DoGetVisibleExtent();
            }
            set
            {
                DoSetVisibleExtent(value);
            }
        }

        /// <summary>
        /// Currently visible extent of used tiled data (if any).
        /// For e.g. for Google Static maps (only for UCS == GIS_SRID_EPSG_3857) this
        /// value will contain enlarged extent of all tiles needed to fully display
        /// Visible Extent. In UCS coordinates.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Extent TileExtent
        {
            get
            {
                return DoGetTileExtent();
            }
        }

        /// <summary>
        /// Current coordinate system.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_CSCoordinateSystem CS
        {
            get
            {
                return DoGetCS();
            }
            set
            {
                DoSetCS(value);
            }
        }

        /// <summary>
        /// Return viewer's position in world coordinates.
        /// In UCS coordinates.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Point Viewport
        {
            get
            {
                return DoGetViewport();
            }
            set
            {
                DoSetViewport(value);
            }
        }

        /// <summary>
        /// ViewportOffset.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Point ViewportOffset
        {
            // System.Drawing.Point is a struct, so the getter returns a copy. Writing
            // "ViewportOffset.X = 5" will not compile; read the value, change it, then assign the
            // whole Point back so DoSetViewportOffset sees it.
            get
            {
                return DoGetViewportOffset();
            }
            set
            {
                DoSetViewportOffset(value);
            }
        }

        /// <summary>
        /// A current center of display view.
        /// In UCS coordinates.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Point Center
        {
            get
            {
                return DoGetCenter();
            }
            set
            {
                DoSetCenter(value);
            }
        }

        /// <summary>
        /// A current center of display view.
        /// In Pixel coordinates.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_Point CenterPtg
        {
            // CenterPtg uses the same DRAROVEL_Point type as Center, but it holds pixel coordinates
            // rather than UCS. The compiler cannot catch a UCS point assigned here, or a pixel
            // point assigned to Center.
            get
            {
                return DoGetCenterPtg();
            }
            set
            {
                DoSetCenterPtg(value);
            }
        }

        /// <summary>
        /// Zoom factor. Works only if Carthographic settings are enabled.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(1.0031415926535898)]
        public double Zoom
        {
            // The odd DefaultValue constant is only what the designer compares against to decide
            // whether Zoom is persisted. Any other stored value is written out, and reading Zoom
            // still goes through DoGetZoom.
            get
            {
                return DoGetZoom();
            }
            set
            {
                DoSetZoom(value);
            }
        }

        /// <summary>
        /// Zoom level for Carthographic mode when zoom values can stop
        /// between levels.
        /// </summary>
        [Browsable(false)]
        public double ZoomEx
        {
            get
            {
                return DoGetZoomEx();
            }
            set
            {
                DoSetZoomEx(value);
            }
        }

        /// <summary>
        /// A current scale as floating point number.
        /// For Zoom=1, a Scale=1.0 (i.e. 1:1).
        /// </summary>
        [Browsable(false)]
        public double ScaleAsFloat
        {
            // Per the summary, 1.0 stands for 1:1. Read as a ratio, a map at 1:10000 would show
            // 0.0001 here.
            get
            {
                return DoGetScaleAsFloat();
            }
            set
            {
                DoSetScaleAsFloat(value);
            }
        }

        /// <summary>
        /// Temporary scale for internal (recursive loops) use.
        /// </summary>
        [Browsable(false)]
        public double TemporaryScaleInternal
        {
            get
            {
                return DoGetTemporaryScaleInternal();
            }
            set
            {
                DoSetTemporaryScaleInternal(value);
            }
        }

        /// <summary>
        /// A current scale as a text label for Control.
        /// Scale as String.
        /// </summary>
        [Browsable(false)]
        public string ScaleAsText
        {
            get
            {
                return DoGetScaleAsText();
            }
            set
            {
                DoSetScaleAsText(value);
            }
        }

        /// <summary>
        /// Same as ClientRectangle.Width;
        /// </summary>
        [Browsable(false)]
        public int ClientWidth
        {
            get
            {
                return DoGetClientWidth();
            }
        }

        /// <summary>
        /// Same as ClientRectangle.Height;
        /// </summary>
        [Browsable(false)]
        public int ClientHeight
        {
            get
            {
                return DoGetClientHeight();
            }
        }

        /// <summary>
        /// Rectangle clipping.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Rectangle ClipRect
        {
            // Rectangle is a struct and this property has no setter. Changing fields of the
            // returned value only changes the caller's copy.
            get
            {
                return DoGetClipRect();
            }
        }

        /// <summary>
        /// Get current GDI Charset.
        /// </summary>
        [Browsable(false)]
        public byte GdiCharset
        {
            get
            {
                return DoGetGdiCharset();
            }
        }

        /// <summary>
        /// Shift in pixels of printout start position.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Point PrintShiftPt
        {
            get
            {
                return DoGetPrintShiftPt();
            }
        }

        /// <summary>
        /// Layers manager.
        /// </summary>
        [Browsable(false)]
        public DRAROVEL_HierarchyManager Hierarchy
        {
            get
            {
                return DoGetHierarchy();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Copyright information.
        /// </summary>
        public string Copyright
        {
            get
            {
                return DoGetCopyright();
            }
            set
            {
                DoSetCopyright(value);
            }
        }

        /// <summary>
        /// Determines if paint can be be interrupted by pressing ESC key.
        /// </summary>
        [DefaultValue(true)]
        public bool InterruptByEsc
        {
            get
            {
                return DoGetInterruptByEsc();
            }
            set
            {
                DoSetInterruptByEsc(value);
            }
        }

        /// <summary>
        /// How much extra space to add to extent when calculating
        /// restricted extent.
        /// MapUnits (meters, feets, dd - depends on coordinate system)
        /// Works only when RestrictedExtent is disabled.
        /// </summary>
        [DefaultValue(-10)]
        public int BigExtentMargin
        {
            get
            {
                return DoGetBigExtentMargin();
            }
            set
            {
                DoSetBigExtentMargin(value);
            }
        }

        /// <summary>
        /// If true then map panning is restricted.
        /// If false and BigExtentMargin=-10 then RestrictedExtent is
        /// automatically set to BigExtent.
        /// </summary>
        [DefaultValue(true)]
        public bool RestrictedDrag
        {
            get
            {
                return DoGetRestrictedDrag();
            }
            set
            {
                DoSetRestrictedDrag(value);
            }
        }

        /// <summary>
        /// If true, viewer will cache image while panning.
        /// If false, viewer will redraw all layers.
        /// </summary>
        [DefaultValue(true)]
        public bool CachedPaint
        {
            get
            {
                return DoGetCachedPaint();
            }
            set
            {
                DoSetCachedPaint(value);
            }
        }

        /// <summary>
        /// If true, viewer uses pre .Net 2.0 way of caching images.
        /// </summary>
        [DefaultValue(false)]
        public bool OldCachedPaint
        {
            get
            {
                return DoGetOldCachedPaint();
            }
            set
            {
                DoSetOldCachedPaint(value);
            }
        }

        /// <summary>
        /// If true incremental shape drawing is enabled.
        /// </summary>
        [DefaultValue(true)]
        public bool IncrementalPaint
        {
            get
            {
                return DoGetIncrementalPaint();
            }
            set
            {
                DoSetIncrementalPaint(value);
            }
        }

        /// <summary>
        /// If true full incremental shapes drawing is enabled. That way
        /// the viewer always ensure redrawing and verifying shapes that
        /// were earlier only partially drawn (i.e. with incremntal drawing).
        /// Please note, tht this also result in decreased performance as the
        /// shape's are subject to redraw during scrolling and zooming.
        /// It not dependents on ieral partial drawing (see IncrementalPaint)
        /// is enable or disabled.
        /// </summary>
        public bool FullPaint
        {
            get
            {
                return DoGetFullPaint();
            }
            set
            {
                DoSetFullPaint(value);
            }
        }

        /// <summary>
        /// Editor instance. When set it allow mouse events to use the editor.
        /// </summary>
        public DRAROVEL_Editor Editor
        {
            get
            {
                return DoGetEditor();
            }
            set
            {
                DoSetEditor(value);
            }
        }

        /// <summary>
        /// Determines the background color of control.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Color BackColor
        {
            // WPF Panel paints with its Background brush. This BackColor is a separate
            // System.Drawing.Color member, and setting it here does not touch Panel.Background.
            get
            {
                return DoGetBackColor();
            }
            set
            {
                DoSetBackColor(value);
            }
        }

        /// <summary>
        /// Select's pen width when Select highlighting is on.
        /// </summary>
        [DefaultValue(100)]
        public int SelectionWidth
        {
            get
            {
                return DoGetSelectionWidth();
            }
            set
            {
                DoSetSelectionWidth(value);
            }
        }

        /// <summary>
        /// If true then Select highlighting will be used only to paint
        /// shape outline.
        /// </summary>
        [DefaultValue(false)]
        public bool SelectionOutlineOnly
        {
            get
            {
                return DoGetSelectionOutlineOnly();
            }
            set
            {
                DoSetSelectionOutlineOnly(value);
            }
        }

        /// <summary>
        /// Patter bitmap used to draw a selection highlighter.
        /// </summary>
        public System.Drawing.Bitmap SelectionPattern
        {
            get
            {
                return DoGetSelectionPattern();
            }
            // The Bitmap reference is handed to DoSetSelectionPattern as is. This wrapper makes no
            // copy, so the caller and the viewer refer to the same object.
            set
            {
                DoSetSelectionPattern(value);
            }
        }

        /// <summary>
        /// Color used to draw a selection highlighter.
        /// R-Write must be set in bitmap DRAROVEL_ViewerBmp.SelectionPattern to
        /// see this setting results.
        /// TransparentColor must be defined.
        /// </summary>
        public System.Drawing.Color SelectionColor
        {
            get
            {
                return DoGetSelectionColor();
            }
            set
            {
                DoSetSelectionColor(value);
            }
        }

        /// <summary>
        /// Value between 0..100 defines transparency value for selection
        /// (based on SelectionPattern=0 setting).
        /// </summary>
        [DefaultValue(100)]
        public int SelectionTransparency
        {
            get
            {
                return DoGetSelectionTransparency();
            }
            // No range check is made in this setter. Any value outside 0..100 reaches
            // DoSetSelectionTransparency unchanged.
            set
            {
                DoSetSelectionTransparency(value);
            }
        }

        /// <summary>
        /// Code page used for strings internal conversion.
        /// </summary>
        [DefaultValue(0)]
        public int CodePage
        {
            get
            {
                return DoGetCodePage();
            }
            set
            {
                DoSetCodePage(value);
            }
        }

        /// <summary>
        /// Code page used for strings internal conversion.
        /// </summary>
        [DefaultValue(0)]
        public int OutCodePage
        {
            get
            {
                return DoGetOutCodePage();
            }
            set
            {
                DoSetOutCodePage(value);
            }
        }

        /// <summary>
        /// Defines how viewer will work in multi-user environment.
        /// </summary>
        public DRAROVEL_MultiUser MultiUserMode
        {
            get
            {
                return DoGetMultiUserMode();
            }
            set
            {
                DoSetMultiUserMode(value);
            }
        }

        /// <summary>
        /// Determines whether to use a simple layers or R-Tree when adding
        /// new layers.
        /// </summary>
        [DefaultValue(false)]
        public bool UseRTree
        {
            get
            {
                return DoGetUseRTree();
            }
            set
            {
                DoSetUseRTree(value);
            }
        }

        /// <summary>
        /// Maps printer dots per inch
        /// to ViewerBmp.ClientWidth in pixels, i.e.: one inch on printer will
        /// have ViewerBmp.ClientWidth pixels. The Height will be calculated
        /// depending on aspect ratio. In using this property it may be used to
        /// check Height of PrinterTileSize //
        /// </summary>
        public int PrinterTileSize
        {
            get
            {
                return DoGetPrinterTileSize();
            }
            set
            {
                DoSetPrinterTileSize(value);
            }
        }

        /// <summary>
        /// If True draft mode is used to paint on DRAROVEL_Printer.
        /// </summary>
        [DefaultValue(false)]
        public bool PrinterModeDraft
        {
            get
            {
                return DoGetPrinterModeDraft();
            }
            set
            {
                DoSetPrinterModeDraft(value);
            }
        }

        /// <summary>
        /// If true viewer cannot switch printing mode from GDI to GDI++ even
        /// if control is compiled for GDI++; this allow to print antialiased
        /// text on DRAROVEL_Bitmap surface.
        /// </summary>
        public bool PrinterModeForceBitmap
        {
            get
            {
                return DoGetPrinterModeForceBitmap();
            }
            set
            {
                DoSetPrinterModeForceBitmap(value);
            }
        }

        /// <summary>
        /// PrintTitle used in Miniature.
        /// </summary>
        public string PrintTitle
        {
            get
            {
                return DoGetPrintTitle();
            }
            set
            {
                DoSetPrintTitle(value);
            }
        }

        /// <summary>
        /// PrintSubtitle used in embedded Miniature.
        /// </summary>
        public string PrintSubtitle
        {
            get
            {
                return DoGetPrintSubtitle();
            }
            set
            {
                DoSetPrintSubtitle(value);
            }
        }

        /// <summary>
        /// PrintFooter used in embedded Miniature.
        /// </summary>
        public string PrintFooter
        {
            get
            {
                return DoGetPrintFooter();
            }
            set
            {
                DoSetPrintFooter(value);
            }
        }

        /// <summary>
        /// PrintTitle Font used to draw Miniature PrinterTitle.
        /// </summary>
        public System.Drawing.Font PrintTitleFont
        {
            get
            {
                return DoGetPrintTitleFont();
            }
            // The Font reference is passed on as is, with no copy here. The same holds for the
            // subtitle and footer font setters below.
            set
            {
                DoSetPrintTitleFont(value);
            }
        }

        /// <summary>
        /// PrintTitle FontColor used to draw Miniature PrinterTitle.
        /// </summary>
        public System.Drawing.Color PrintTitleFontColor
        {
            get
            {
                return DoGetPrintTitleFontColor();
            }
            set
            {
                DoSetPrintTitleFontColor(value);
            }
        }

        /// <summary>
        /// Font used to draw Miniature PrinterSubtitle.
        /// </summary>
        public System.Drawing.Font PrintSubtitleFont
        {
            get
            {
                return DoGetPrintSubtitleFont();
            }
            set
            {
                DoSetPrintSubtitleFont(value);
            }
        }

        /// <summary>
        /// Subtitle FontColor used to draw Miniature PrinterSubtitle.
        /// </summary>
        public System.Drawing.Color PrintSubtitleFontColor
        {
            get
            {
                return DoGetPrintSubtitleFontColor();
            }
            set
            {
                DoSetPrintSubtitleFontColor(value);
            }
        }

        /// <summary>
        /// Font used to draw Miniature PrinterFooter.
        /// </summary>
        public System.Drawing.Font PrintFooterFont
        {
            get
            {
                return DoGetPrintFooterFont();
            }
            set
            {
                DoSetPrintFooterFont(value);
            }
        }

        /// <summary>
        /// Footer FontColor used to draw Miniature PrinterFooter.
        /// </summary>
        public System.Drawing.Color PrintFooterFontColor
        {
            get
            {
                return DoGetPrintFooterFontColor();
            }
            set
            {
                DoSetPrintFooterFontColor(value);
            }
        }

        /// <summary>
        /// Same as ClientRectangle.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.Rectangle ClientRectangle
        {
            // WPF Panel has no ClientRectangle of its own; this member is declared here and
            // returns a System.Drawing.Rectangle copy.
            get
            {
                return DoGetClientRectangle();
            }
        }

        /// <summary>
        /// Determines behavior of the mouse buttonns.
        /// </summary>
        [DefaultValue(DRAROVEL_ViewerMode.gisSelect)]
        public DRAROVEL_ViewerMode Mode
        {
            get
            {
                return DoGetMode();
            }
            set
            {
                DoSetMode(value);
            }
        }

        /// <summary>
        /// Determines which mouse button will allow for mouse action.
        /// </summary>
        [DefaultValue(System.Windows.Forms.MouseButtons.Left)]
        public System.Windows.Input.MouseButton ModeMouseButton
        {
            // The type is the WPF System.Windows.Input.MouseButton enum, not a flags type, so only
            // one button can be chosen at a time.
            get
            {
                return DoGetModeMouseButton();
            }
            set
            {
                DoSetModeMouseButton(value);
            }
        }

        /// <summary>
        /// Cursor used during drag mode.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Input.Cursor CursorForDrag
        {
            // Browsable(false) keeps the cursor properties out of the property grid, so they are
            // set from code. Each mode has its own cursor property, and setting one leaves the
            // others as they were.
            get
            {
                return DoGetCursorForDrag();
            }
            set
            {
                DoSetCursorForDrag(value);
            }
        }

        /// <summary>
        /// Cursor used during select mode.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Input.Cursor CursorForSelect
        {
            get
            {
                return DoGetCursorForSelect();
            }
            set
            {
                DoSetCursorForSelect(value);
            }
        }

        /// <summary>
        /// Cursor used during zoom mode.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Input.Cursor CursorForZoom
        {
            get
            {
                return DoGetCursorForZoom();
            }
            set
            {
                DoSetCursorForZoom(value);
            }
        }

        /// <summary>
        /// Cursor used during zoom EX mode.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Input.Cursor CursorForZoomEx
        {
            get
            {
                return DoGetCursorForZoomEx();
            }
            set
            {
                DoSetCursorForZoomEx(value);
            }
        }

        /// <summary>
        /// Cursor used during edit mode.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Input.Cursor CursorForEdit
        {
            get
            {
                return DoGetCursorForEdit();
            }
            set
            {
                DoSetCursorForEdit(value);
            }
        }

        /// <summary>
        /// Cursor used during user defined mode.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Input.Cursor CursorForUserDefined
        {
            get
            {
                return DoGetCursorForUserDefined();
            }
            set
            {
                DoSetCursorForUserDefined(value);
            }
        }

        /// <summary>
        /// Minimal recognized zoom shape size.
        /// </summary>
        [DefaultValue(-5)]
        public int MinZoomSize
        {
            get
            {
                return DoGetMinZoomSize();
            }
            set
            {
                DoSetMinZoomSize(value);
            }
        }

        /// <summary>
        /// If true then control will be automatically centered on a current
        /// mouse position during mouse left click.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoCenter
        {
            get
            {
                return DoGetAutoCenter();
            }
            set
            {
                DoSetAutoCenter(value);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Occurs when event ExtentChange raise
        /// </summary>
        public event RoutedEventHandler ExtentChange
        {
            // ExtentChange has no storage of its own. Add and remove only forward to
            // DoExtentChange, so handlers live wherever DoExtentChange keeps them and run when
            // that member is raised.
            add  { DoExtentChange += value; }
            remove { DoExtentChange -= value; }
        }

        /// <summary>
        /// Occurs when event ZoomChange raise
        /// </summary>
        public event RoutedEventHandler ZoomChange
        {
            // ZoomChange and VisibleExtentChange forward to separate Do* members from
            // ExtentChange, so a handler on one of these events is not called for the others.
            add  { DoZoomChange += value; }
            remove { DoZoomChange -= value; }
        }

        /// <summary>
        /// Occurs when event VisibleExtentChange raise
        /// </summary>
        public event RoutedEventHandler VisibleExtentChange
        {
            add  { DoVisibleExtentChange += value; }
            remove { DoVisibleExtentChange -= value; }
        }

        /// <summary>
        /// Occurs when exception in Paint procedure
        /// </summary>
        public event DRAROVEL_PaintExceptionRoutedEventHandler PaintException
        {
            // PaintException handlers are held by DoPaintException. They receive the paint failure
            // through DRAROVEL_PaintExceptionRoutedEventHandler rather than through the plain paint
            // events.
            add  { DoPaintException += value; }

            remove { DoPaintException -= value; }
        }
        /// <summary>
        /// Occurs when event BeforePaint raise
        /// </summary>
        public event PaintRoutedEventHandler BeforePaint
        {
            // BeforePaint, Paint and AfterPaint each forward to their own Do* member. Subscribing
            // to one does not subscribe to the others.
            add  { DoBeforePaint += value; }
            remove { DoBeforePaint -= value; }
        }

        /// <summary>
        /// Occurs when event AfterPaint raise
        /// </summary>
        public event PaintRoutedEventHandler AfterPaint
        {
            add  { DoAfterPaint += value; }
            remove { DoAfterPaint -= value; }
        }

        /// <summary>
        /// Occurs when event Paint raise
        /// </summary>
        public event PaintRoutedEventHandler Paint
        {
            add  { DoPaint += value; }
            remove { DoPaint -= value; }
        }

        /// <summary>
        /// Occurs when event BeforePrint raise
        /// </summary>
        public event DRAROVEL_PrintRoutedEventHandler BeforePrint
        {
            // BeforePrint, AfterPrint and PrintPage forward to separate members, and PrintPage
            // uses its own handler type, DRAROVEL_PrintPageRoutedEventHandler.
            add  { DoBeforePrint += value; }
            remove { DoBeforePrint -= value; }
        }

        /// <summary>
        /// Occurs when event AfterPrint raise
        /// </summary>
        public event DRAROVEL_PrintRoutedEventHandler AfterPrint
        {
            add  { DoAfterPrint += value; }
            remove { DoAfterPrint -= value; }
        }
        /// <summary>
        /// Occurs when event PrintPage raise
        /// </summary>
        public event DRAROVEL_PrintPageRoutedEventHandler PrintPage
        {
            add  { DoPrintPage += value; }
            remove { DoPrintPage -= value; }
        }


        /// <summary>
        /// Occurs when event Busy raise
        /// </summary>
        public event DRAROVEL_BusyRoutedEventHandler Busy
        {
            // Busy handlers are held by DoBusy; removing a handler here only reaches DoBusy.
            add  { DoBusy += value; }
            remove { DoBusy -= value; }
        }

        /// <summary>
        /// Occurs when event LayerAdd raise
        /// </summary>
        public event DRAROVEL_LayerRoutedEventHandler LayerAdd
        {
            // LayerAdd handlers are held by DoLayerAdd; this event only forwards add and remove to
            // it.
            add  { DoLayerAdd += value; }
            remove { DoLayerAdd -= value; }
        }

        #endregion
    }
    #endregion
}
