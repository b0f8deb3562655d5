using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms
{
    /// <summary>
    ///   What the legend lists.
    /// </summary>
    public enum DRAROVEL_ControlLegendMode
    {
        /// <summary>The layers of the viewer, topmost first.</summary>
        gisControlLegendModeLayers = 0,

        /// <summary>
        ///   The groups of the viewer's hierarchy with their layers; layers that belong to no
        ///   group follow the groups.
        /// </summary>
        gisControlLegendModeGroups = 1
    }

    /// <summary>
    ///   What the user may do in the legend.
    /// </summary>
    [Flags]
    public enum DRAROVEL_ControlLegendOptions
    {
        /// <summary>No action.</summary>
        gisControlLegendNone = 0,

        /// <summary>Move the selected layer up and down the layer list.</summary>
        gisControlLegendAllowMove = 1,

        /// <summary>Switch layers on and off with their check boxes.</summary>
        gisControlLegendAllowActive = 2,

        /// <summary>Expand and collapse layers.</summary>
        gisControlLegendAllowExpand = 4,

        /// <summary>List the sub-layers of a layer under it.</summary>
        gisControlLegendShowSubLayers = 8,

        /// <summary>All the above.</summary>
        gisControlLegendAll = 15
    }

    /// <summary>
    ///   Legend of a DRAROVEL_Viewer: one entry for each layer (or hierarchy group) with its
    ///   check box, its caption and a sample of each of its styles. The entries are
    ///   T_LegendLayer objects; the samples are painted by a small sample viewer
    ///   (DRAROVEL_ViewerWMF, see T_LegendItem).
    /// </summary>
    [ToolboxBitmap( typeof( DRAROVEL_Viewer ), "Glyphs.DRAROVEL_ControlLegend.icon.bmp" )]
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public class DRAROVEL_ControlLegend : UserControl, IGIS_Subscribe
    {
        #region images

        // Indexes in oImages; 0 to 3 are the ones T_LegendLayer draws.
        private const int IMG_CHECKED    = 0;
        private const int IMG_UNCHECKED  = 1;
        private const int IMG_COLLAPSED  = 2;
        private const int IMG_EXPANDED   = 3;
        private const int IMG_SCROLLUP   = 4;
        private const int IMG_SCROLLDOWN = 5;
        private const int IMG_MOVEUP     = 6;
        private const int IMG_MOVEDOWN   = 7;

        // Size of one legend sample, in pixels at 96 dpi.
        private const int SAMPLE_WIDTH  = 24;
        private const int SAMPLE_HEIGHT = 16;

        // Pixels scrolled by one wheel notch or one click on a scroll arrow.
        private const int SCROLL_STEP = 20;

        #endregion

        #region state shared with T_LegendLayer, T_LegendItem and T_HierarchyMapper

        internal DRAROVEL_Viewer pGISViewer;
        internal DRAROVEL_LayerAbstract pGISLayer;
        internal T_HierarchyMapper oHierarchyMgr;
        internal DRAROVEL_List oList;
        internal bool FOnlyParseGroups;

        internal T_LegendLayer selectedItem;
        internal T_LegendLayer selectedLastItem;
        internal T_LegendLayer lastItem;
        internal bool isSelected;
        internal bool selectedIsSubLayer;
        internal bool continueRec;
        internal int selectedX;
        internal int selectedY;

        internal DRAROVEL_LayerEvent pOnLayerActiveChange;
        internal DRAROVEL_LayerEvent pOnLayerParamsChange;
        internal DRAROVEL_LayerEvent pOnLayerSelect;
        internal EventHandler pOnOrderChange;

        /// <summary>Device the entries are drawn with (the control, a printer or a bitmap).</summary>
        internal DRAROVEL_GDI oCanvas;
        internal Font oFontTitle;
        internal Color oFontTitleColor;
        internal Font oFontSubtitle;
        internal Color oFontSubtitleColor;
        internal ImageList oImages;
        internal int iImageWidth;
        internal int iImageHeight;

        /// <summary>True while printing: no check boxes, selection or background.</summary>
        internal bool bDeviceDC;

        /// <summary>Off-screen picture of the control.</summary>
        internal Bitmap oBitmap;

        /// <summary>Map scale the entries are tested against (MinScale / MaxScale).</summary>
        internal double dScale;

        /// <summary>Viewer that paints the style samples.</summary>
        internal DRAROVEL_ViewerWMF oViewerWMF;

        #endregion

        #region private

        private DRAROVEL_ControlLegendOptions FOptions;
        private DRAROVEL_ControlLegendMode FMode;
        private DRAROVEL_ControlLegendDialogOptions FDialogOptions;
        private DRAROVEL_LayerAbstract FGroup;
        private int FSpacing;
        private bool FReverseOrder;
        private Color FColorSelected;
        private Color FColorSelectedFrame;
        private int iTopOffset;
        private int iContentHeight;
        private object[] oLastItems;
        private bool bUpdating;
        private bool bDisposed;
        private bool FFreeThread;

        #endregion

        #region construction

        /// <summary>
        ///   Creates a legend with every option on and no viewer attached.
        /// </summary>
        public DRAROVEL_ControlLegend()
        {
            SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint |
                      ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
                      ControlStyles.Selectable, true );

            oList = new DRAROVEL_List();
            oCanvas = new DRAROVEL_GDIPlus();

            FOptions = DRAROVEL_ControlLegendOptions.gisControlLegendAll;
            FMode = DRAROVEL_ControlLegendMode.gisControlLegendModeLayers;
            FDialogOptions = new DRAROVEL_ControlLegendDialogOptions();
            FSpacing = 4;
            FReverseOrder = false;
            FColorSelected = Color.FromArgb( 0xCC, 0xE8, 0xFF );
            FColorSelectedFrame = Color.FromArgb( 0x66, 0xA7, 0xE8 );

            BackColor = SystemColors.Window;
            oFontTitle = new Font( Font, FontStyle.Bold );
            oFontTitleColor = SystemColors.WindowText;
            oFontSubtitle = new Font( Font, FontStyle.Regular );
            oFontSubtitleColor = SystemColors.WindowText;

            createImages();
            Size = new Size( 200, 300 );
        }

        /// <summary>
        ///   The check box, expander, scroll and move glyphs, drawn in code (16 x 16, on a
        ///   transparent background).
        /// </summary>
        private void createImages()
        {
            oImages = new ImageList();
            oImages.ColorDepth = ColorDepth.Depth32Bit;
            oImages.ImageSize = new Size( 16, 16 );
            iImageWidth = oImages.ImageSize.Width;
            iImageHeight = oImages.ImageSize.Height;

            for ( int i = IMG_CHECKED; i <= IMG_MOVEDOWN; i++ )
            {
                Bitmap bmp = new Bitmap( 16, 16 );
                using ( Graphics g = Graphics.FromImage( bmp ) )
                {
                    g.Clear( Color.Transparent );
                    Rectangle box = new Rectangle( 2, 2, 11, 11 );
                    switch ( i )
                    {
                        case IMG_CHECKED:
                        case IMG_UNCHECKED:
                            g.FillRectangle( Brushes.White, box );
                            g.DrawRectangle( Pens.Gray, box );
                            if ( i == IMG_CHECKED )
                                using ( Pen p = new Pen( Color.Black, 2 ) )
                                    g.DrawLines( p, new Point[] { new Point( 4, 7 ), new Point( 6, 10 ), new Point( 11, 4 ) } );
                            break;
                        case IMG_COLLAPSED:
                        case IMG_EXPANDED:
                            box = new Rectangle( 3, 3, 9, 9 );
                            g.FillRectangle( Brushes.White, box );
                            g.DrawRectangle( Pens.Gray, box );
                            g.DrawLine( Pens.Black, 5, 7, 10, 7 );
                            if ( i == IMG_COLLAPSED )
                                g.DrawLine( Pens.Black, 7, 5, 7, 10 );
                            break;
                        case IMG_SCROLLUP:
                            g.FillPolygon( Brushes.DimGray, new Point[] { new Point( 3, 11 ), new Point( 13, 11 ), new Point( 8, 5 ) } );
                            break;
                        case IMG_SCROLLDOWN:
                            g.FillPolygon( Brushes.DimGray, new Point[] { new Point( 3, 5 ), new Point( 13, 5 ), new Point( 8, 11 ) } );
                            break;
                        case IMG_MOVEUP:
                            g.FillPolygon( Brushes.SteelBlue, new Point[] { new Point( 8, 2 ), new Point( 14, 8 ), new Point( 10, 8 ),
                                                                            new Point( 10, 14 ), new Point( 6, 14 ), new Point( 6, 8 ), new Point( 2, 8 ) } );
                            break;
                        case IMG_MOVEDOWN:
                            g.FillPolygon( Brushes.SteelBlue, new Point[] { new Point( 8, 14 ), new Point( 14, 8 ), new Point( 10, 8 ),
                                                                            new Point( 10, 2 ), new Point( 6, 2 ), new Point( 6, 8 ), new Point( 2, 8 ) } );
                            break;
                    }
                }
                oImages.Images.Add( bmp );
            }
        }

        /// <inheritdoc/>
        protected override void Dispose( bool _disposing )
        {
            if ( !bDisposed )
            {
                bDisposed = true;
                if ( pGISViewer != null )
                    pGISViewer.UnSubscribe( this );
                pGISViewer = null;
                clearList();

                object o = oViewerWMF; __Global.FreeObject( ref o ); oViewerWMF = null;
                o = oBitmap; __Global.FreeObject( ref o ); oBitmap = null;
                o = oCanvas; __Global.FreeObject( ref o ); oCanvas = null;
                if ( _disposing && ( oImages != null ) )
                    oImages.Dispose();
            }
            base.Dispose( _disposing );
        }

        #endregion

        #region entries

        private void clearList()
        {
            for ( int i = 0; i < oList.Count; i++ )
            {
                object o = oList[i];
                __Global.FreeObject( ref o );
            }
            oList.Clear();
            selectedItem = null;
            selectedLastItem = null;
            lastItem = null;
        }

        /// <summary>
        ///   True if _layer gets an entry (it exists and is not hidden from the legend).
        /// </summary>
        internal bool canAddLayer( DRAROVEL_LayerAbstract _layer )
        {
            return ( _layer != null ) && !_layer.HideFromLegend;
        }

        /// <summary>
        ///   True if sub-layers are listed under their layers.
        /// </summary>
        internal bool canShowSubLayers()
        {
            return isOption( DRAROVEL_ControlLegendOptions.gisControlLegendShowSubLayers );
        }

        /// <summary>
        ///   True if _option is on.
        /// </summary>
        internal bool isOption( DRAROVEL_ControlLegendOptions _option )
        {
            return ( FOptions & _option ) != 0;
        }

        /// <summary>
        ///   Caption of the entry of _layer: its Caption, or its Name when it has none.
        /// </summary>
        internal string getLayerCaption( DRAROVEL_LayerAbstract _layer )
        {
            if ( _layer == null )
                return "";
            if ( __Global.IsStringEmpty( _layer.Caption ) )
                return _layer.Name;
            return _layer.Caption;
        }

        /// <summary>
        ///   Legend spacing in device pixels.
        /// </summary>
        internal int getSpacingPX()
        {
            return devicePixels( FSpacing );
        }

        /// <summary>
        ///   Width of a style sample in device pixels.
        /// </summary>
        internal int getWidthPX()
        {
            return devicePixels( SAMPLE_WIDTH );
        }

        /// <summary>
        ///   Height of a style sample in device pixels.
        /// </summary>
        internal int getHeightPX()
        {
            return devicePixels( SAMPLE_HEIGHT );
        }

        /// <summary>
        ///   _pixels at 96 dpi expressed in pixels of the device drawn on (a printer has more).
        /// </summary>
        private int devicePixels( int _pixels )
        {
            int ppi = 96;
            if ( ( oCanvas != null ) && ( oCanvas.Font.PixelsPerInch > 0 ) )
                ppi = oCanvas.Font.PixelsPerInch;
            return (int)Math.Round( _pixels * ppi / 96.0 );
        }

        /// <summary>
        ///   Sample viewer of _width x _height pixels with its four sample layers: 0 a point,
        ///   1 a line, 2 a triangle and 3 a rectangle (T_LegendItem shapes lines 1 to 3 for each
        ///   sample). Created once, then only resized.
        /// </summary>
        internal void createViewerWMF( int _width, int _height )
        {
            if ( oViewerWMF != null )
            {
                oViewerWMF.SetSize( _width, _height );
                return;
            }

            oViewerWMF = new DRAROVEL_ViewerWMF( _width, _height );
            DRAROVEL_ShapeType[] types = new DRAROVEL_ShapeType[] {
                DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_ShapeType.gisShapeTypeArc,
                DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_ShapeType.gisShapeTypePolygon };
            for ( int i = 0; i < types.Length; i++ )
            {
                DRAROVEL_LayerVector lv = new DRAROVEL_LayerVector();
                lv.Name = "sample" + i.ToString();
                DRAROVEL_Shape shp = lv.CreateShape( types[i] );
                shp.AddPart();
                shp.AddPoint( __Global.GisPoint( 0, 0 ) );
                oViewerWMF.Add( lv );
            }
        }

        /// <summary>
        ///   Rebuilds every entry from the viewer (layers or hierarchy groups, see Mode), keeps
        ///   the selection and repaints.
        /// </summary>
        internal void updateLayers()
        {
            if ( bUpdating )
                return;
            bUpdating = true;
            try
            {
                clearList();
                oLastItems = null;
                if ( pGISViewer == null )
                    return;

                if ( !bDeviceDC )
                    dScale = pGISViewer.IsEmpty ? 0 : pGISViewer.ScaleAsFloat;

                List<DRAROVEL_LayerAbstract> layers = new List<DRAROVEL_LayerAbstract>();
                for ( int i = 0; i < pGISViewer.Items.Count; i++ )
                {
                    DRAROVEL_LayerAbstract la = pGISViewer.Items[i] as DRAROVEL_LayerAbstract;
                    if ( la != null )
                        layers.Add( la );
                }
                oLastItems = layers.ToArray();
                // Items holds the bottom layer first; the legend lists the topmost first unless
                // ReverseOrder is set.
                if ( !FReverseOrder )
                    layers.Reverse();

                HashSet<object> grouped = new HashSet<object>();
                if ( ( FMode == DRAROVEL_ControlLegendMode.gisControlLegendModeGroups ) &&
                     ( pGISViewer.Hierarchy != null ) && ( pGISViewer.Hierarchy.GroupsCount > 0 ) )
                {
                    if ( oHierarchyMgr == null )
                        oHierarchyMgr = new T_HierarchyMapper( this );
                    FOnlyParseGroups = false;
                    oHierarchyMgr.CheckHierarchy();
                    oHierarchyMgr.FillHierarchy();
                    for ( int i = 0; i < pGISViewer.Hierarchy.GroupsCount; i++ )
                        collectGroupLayers( pGISViewer.Hierarchy.get_Group( i ), grouped );
                }

                foreach ( DRAROVEL_LayerAbstract la in layers )
                    if ( !grouped.Contains( la ) && canAddLayer( la ) )
                        oList.Add( new T_LegendLayer( this, null, la ) );

                // The selection follows the layer, whose entry was just rebuilt.
                selectedItem = findItem( oList, pGISLayer );
                selectedLastItem = selectedItem;
            }
            finally
            {
                bUpdating = false;
                updateContentHeight();
                Invalidate();
            }
        }

        private static void collectGroupLayers( DRAROVEL_HierarchyGroup _group, HashSet<object> _set )
        {
            if ( _group == null )
                return;
            for ( int i = 0; i < _group.LayersCount; i++ )
                _set.Add( _group.get_Layer( i ) );
            for ( int i = 0; i < _group.GroupsCount; i++ )
                collectGroupLayers( _group.get_Group( i ), _set );
        }

        /// <summary>
        ///   Entry of _layer in _list or in the sub-entries of its entries (null if none).
        /// </summary>
        private static T_LegendLayer findItem( DRAROVEL_List _list, DRAROVEL_LayerAbstract _layer )
        {
            if ( ( _list == null ) || ( _layer == null ) )
                return null;
            for ( int i = 0; i < _list.Count; i++ )
            {
                T_LegendLayer itm = _list[i] as T_LegendLayer;
                if ( itm == null )
                    continue;
                if ( itm.pLayer == _layer )
                    return itm;
                T_LegendLayer sub = findItem( itm.subList, _layer );
                if ( sub != null )
                    return sub;
            }
            return null;
        }

        /// <summary>
        ///   Height an entry takes: the whole entry when expanded, the caption only otherwise.
        /// </summary>
        private static int entryHeight( T_LegendLayer _itm )
        {
            if ( ( _itm.Layer != null ) && !_itm.Layer.Collapsed )
                return _itm.HeightMax;
            return _itm.HeightMin;
        }

        private void updateContentHeight()
        {
            int h = 0;
            for ( int i = 0; i < oList.Count; i++ )
            {
                T_LegendLayer itm = oList[i] as T_LegendLayer;
                itm.iHeightMax = itm.updateMaxHeight();
                h += entryHeight( itm );
            }
            iContentHeight = h;
            iTopOffset = Math.Max( 0, Math.Min( iTopOffset, maxTopOffset() ) );
        }

        private int maxTopOffset()
        {
            return Math.Max( 0, iContentHeight - ClientSize.Height );
        }

        /// <summary>
        ///   Redraws the viewer after a layer was switched on or off, and the legend.
        /// </summary>
        internal void gisUpdate()
        {
            if ( pGISViewer != null )
                pGISViewer.Update();
            updateContentHeight();
            Invalidate();
        }

        /// <summary>
        ///   Draws every entry in _rect, the first one _y pixels below its top.
        /// </summary>
        private int drawEntries( Rectangle _rect, int _y, bool _transparent )
        {
            int y = _y;
            for ( int i = 0; i < oList.Count; i++ )
            {
                T_LegendLayer itm = oList[i] as T_LegendLayer;
                // A printed legend leaves out the layers that are switched off.
                if ( bDeviceDC && ( ( itm.Layer == null ) || !itm.Layer.Active ) )
                    continue;
                itm.Draw( _rect, y, _transparent );
                y += entryHeight( itm );
            }
            return y;
        }

        #endregion

        #region painting

        /// <inheritdoc/>
        protected override void OnPaint( PaintEventArgs _e )
        {
            if ( bDisposed )
                return;

            Rectangle rect = ClientRectangle;
            if ( ( rect.Width <= 0 ) || ( rect.Height <= 0 ) )
                return;

            if ( ( oBitmap == null ) || ( oBitmap.Width != rect.Width ) || ( oBitmap.Height != rect.Height ) )
            {
                object o = oBitmap; __Global.FreeObject( ref o );
                oBitmap = new Bitmap( rect.Width, rect.Height );
            }

            if ( !FFreeThread )
                __Global.threadDrawLegend().LockThread();
            try
            {
            using ( Graphics g = Graphics.FromImage( oBitmap ) )
            {
                bool assigned = oCanvas.AssignCanvas( g, rect );
                try
                {
                    oCanvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid;
                    oCanvas.Brush.Color = BackColor;
                    oCanvas.FillRect( rect );

                    drawEntries( rect, -iTopOffset, false );

                    // Scroll arrows at the right edge while there is more to see, and the move
                    // arrows beside them while a layer is selected and may be moved.
                    int x = rect.Right - iImageWidth;
                    int yb = rect.Bottom - iImageHeight;
                    if ( iTopOffset > 0 )
                        oCanvas.Draw( x, 0, oImages, IMG_SCROLLUP );
                    if ( iTopOffset < maxTopOffset() )
                        oCanvas.Draw( x, yb, oImages, IMG_SCROLLDOWN );
                    if ( ( pGISLayer != null ) && isOption( DRAROVEL_ControlLegendOptions.gisControlLegendAllowMove ) )
                    {
                        oCanvas.Draw( x - iImageWidth, 0, oImages, IMG_MOVEUP );
                        oCanvas.Draw( x - iImageWidth, yb, oImages, IMG_MOVEDOWN );
                    }
                }
                finally
                {
                    oCanvas.ReleaseCanvas( assigned );
                }
            }
            }
            finally
            {
                if ( !FFreeThread )
                    __Global.threadDrawLegend().UnlockThread();
            }

            _e.Graphics.DrawImageUnscaled( oBitmap, 0, 0 );
        }

        /// <inheritdoc/>
        protected override void OnResize( EventArgs _e )
        {
            base.OnResize( _e );
            iTopOffset = Math.Max( 0, Math.Min( iTopOffset, maxTopOffset() ) );
            Invalidate();
        }

        #endregion

        #region mouse

        private void scrollBy( int _delta )
        {
            int v = Math.Max( 0, Math.Min( iTopOffset + _delta, maxTopOffset() ) );
            if ( v == iTopOffset )
                return;
            iTopOffset = v;
            Invalidate();
        }

        /// <summary>
        ///   Moves the selected layer one place towards the top of the map (_up) or the bottom.
        /// </summary>
        private void moveSelected( bool _up )
        {
            if ( ( pGISLayer == null ) || ( pGISViewer == null ) )
                return;
            // Only layers of the viewer's own list are moved, not sub-layers.
            if ( pGISViewer.Items.IndexOf( pGISLayer ) < 0 )
                return;

            bool towardsTop = _up != FReverseOrder;
            pGISLayer.Move( towardsTop ? 1 : -1 );
            if ( pOnOrderChange != null )
                pOnOrderChange( this, EventArgs.Empty );
            pGISViewer.Invalidate();
            updateLayers();
        }

        /// <inheritdoc/>
        protected override void OnMouseDown( MouseEventArgs _e )
        {
            base.OnMouseDown( _e );
            if ( bDisposed || ( _e.Button != MouseButtons.Left ) )
                return;
            Focus();

            Rectangle rect = ClientRectangle;
            int x = rect.Right - iImageWidth;
            int yb = rect.Bottom - iImageHeight;
            bool top = _e.Y < iImageHeight;
            bool bottom = _e.Y >= yb;

            if ( ( top || bottom ) && ( _e.X >= x ) )
            {
                if ( top && ( iTopOffset > 0 ) )
                {
                    scrollBy( -SCROLL_STEP );
                    return;
                }
                if ( bottom && ( iTopOffset < maxTopOffset() ) )
                {
                    scrollBy( SCROLL_STEP );
                    return;
                }
            }
            if ( ( top || bottom ) && ( _e.X >= x - iImageWidth ) && ( _e.X < x ) &&
                 ( pGISLayer != null ) && isOption( DRAROVEL_ControlLegendOptions.gisControlLegendAllowMove ) )
            {
                moveSelected( top );
                return;
            }

            DRAROVEL_LayerAbstract oldLayer = pGISLayer;
            hitTest( _e.Location, true );
            updateContentHeight();
            Invalidate();

            if ( ( pGISLayer != oldLayer ) && ( pOnLayerSelect != null ) )
                pOnLayerSelect( this, new DRAROVEL_LayerEventArgs( pGISLayer ) );
        }

        /// <summary>
        ///   Hit-tests _pt against the entries; with _doAction the hit entry expands, switches or
        ///   gets selected.
        /// </summary>
        private bool hitTest( Point _pt, bool _doAction )
        {
            bool expand = false, check = false, select = false, general = false;
            continueRec = true;
            lastItem = null;
            int y = -iTopOffset;
            for ( int i = 0; i < oList.Count; i++ )
            {
                T_LegendLayer itm = oList[i] as T_LegendLayer;
                if ( itm.Test( 0, y, _pt, _doAction, ref expand, ref check, ref select, ref general ) )
                    return true;
                if ( general && ( lastItem == null ) )
                    lastItem = itm;
                if ( !continueRec )
                    return false;
                // An action may have rebuilt the list.
                if ( ( i >= oList.Count ) || ( oList[i] != itm ) )
                    return false;
                y += entryHeight( itm );
            }
            return false;
        }

        /// <inheritdoc/>
        protected override void OnMouseWheel( MouseEventArgs _e )
        {
            base.OnMouseWheel( _e );
            scrollBy( -Math.Sign( _e.Delta ) * 3 * SCROLL_STEP );
        }

        #endregion

        #region public

        /// <summary>
        ///   Raises LayerParamsChange.
        /// </summary>
        public void FireEventLayerParamsChange( object _sender, DRAROVEL_LayerEventArgs _e )
        {
            if ( pOnLayerParamsChange != null )
                pOnLayerParamsChange( _sender, _e );
        }

        /// <summary>
        ///   Draws the legend into _rect of a printer canvas (see PrintDC).
        /// </summary>
        public void PrintRect( DRAROVEL_GDI _printer, Rectangle _rect, double _scale )
        {
            if ( _printer == null )
                return;

            PrintDC( _printer, _rect, _scale );
        }

        /// <summary>
        ///   Draws the legend into _rect of the device _dc: the layers that are switched on,
        ///   without check boxes or selection, their styles tested against the map scale _scale
        ///   (0 or less: the scale of the viewer).
        /// </summary>
        public void PrintDC( DRAROVEL_GDI _dc, Rectangle _rect, double _scale )
        {
            printTo( _dc, _rect, _scale );
        }

        /// <summary>
        ///   PrintDC that gives the vertical position below the last entry drawn.
        /// </summary>
        private int printTo( DRAROVEL_GDI _dc, Rectangle _rect, double _scale )
        {
            if ( _dc == null )
                return _rect.Top;

            if ( !FFreeThread )
                __Global.threadDrawLegend().LockThread();
            DRAROVEL_GDI oldCanvas = oCanvas;
            bool oldDC = bDeviceDC;
            oCanvas = _dc;
            bDeviceDC = true;
            if ( _scale > 0 )
                dScale = _scale;
            else
                dScale = ( ( pGISViewer == null ) || pGISViewer.IsEmpty ) ? 0 : pGISViewer.ScaleAsFloat;
            try
            {
                updateLayers();
                return _rect.Top + drawEntries( _rect, 0, true );
            }
            finally
            {
                oCanvas = oldCanvas;
                bDeviceDC = oldDC;
                if ( !FFreeThread )
                    __Global.threadDrawLegend().UnlockThread();
                updateLayers();
            }
        }

        /// <summary>
        ///   Draws the legend into _bmp with its top left corner at (_x, _y); a null _bmp is
        ///   replaced by a new bitmap of the size of the control filled with BackColor. _top
        ///   gets the vertical position below the last entry.
        /// </summary>
        public void PrintBmp( ref Bitmap _bmp, int _x, int _y, ref int _top, double _scale )
        {
            if ( _bmp == null )
            {
                _bmp = new Bitmap( Math.Max( 1, Width ), Math.Max( 1, Height ) );
                using ( Graphics g = Graphics.FromImage( _bmp ) )
                using ( Brush bkg = new SolidBrush( BackColor ) )
                    g.FillRectangle( bkg, 0, 0, _bmp.Width, _bmp.Height );
            }

            using ( Graphics g = Graphics.FromImage( _bmp ) )
            {
                Rectangle rect = __Global.MakeRect( _x, _y, _bmp.Width, _bmp.Height );
                DRAROVEL_GDI gdi = __Global.DRAROVEL_GDICreateProc( DRAROVEL_GdiType.gisGDIPLUS, g, rect );
                try
                {
                    _top = printTo( gdi, rect, _scale );
                }
                finally
                {
                    object o = gdi;
                    __Global.FreeObject( ref o );
                }
            }
        }

        /// <summary>
        ///   Draws the legend into the metafile _wmf; a null _wmf is replaced by a new metafile
        ///   of the size of the control.
        /// </summary>
        public void PrintWmf( ref System.Drawing.Imaging.Metafile _wmf, double _scale )
        {
            System.Drawing.Imaging.Metafile mf = _wmf;
            if ( mf == null )
            {
                using ( Graphics g = CreateGraphics() )
                {
                    IntPtr hdc = g.GetHdc();
                    try
                    {
                        mf = new System.Drawing.Imaging.Metafile( hdc, ClientRectangle,
                                   System.Drawing.Imaging.MetafileFrameUnit.Pixel,
                                   System.Drawing.Imaging.EmfType.EmfOnly );
                    }
                    finally
                    {
                        g.ReleaseHdc( hdc );
                    }
                }
            }

            using ( Graphics g = Graphics.FromImage( mf ) )
            {
                DRAROVEL_GDI gdi = __Global.DRAROVEL_GDICreateProc( DRAROVEL_GdiType.gisGDIPLUS, g, ClientRectangle );
                try
                {
                    printTo( gdi, ClientRectangle, _scale );
                }
                finally
                {
                    object o = gdi;
                    __Global.FreeObject( ref o );
                }
            }
            _wmf = mf;
        }

        /// <summary>
        ///   Puts the legend on the clipboard as a metafile (PrintWmf at the viewer's scale).
        /// </summary>
        public void PrintClipboard()
        {
            System.Drawing.Imaging.Metafile md = null;
            try
            {
                PrintWmf( ref md, -1 );
                if ( md != null )
                    Clipboard.SetDataObject( md, true );
            }
            finally
            {
                object o = md;
                __Global.FreeObject( ref o );
            }
        }

        /// <summary>
        ///   Name, state and selection of listed entry _idx (0: the first one shown); false when
        ///   there is no such entry.
        /// </summary>
        public bool GetLayerInfo( int _idx, ref string _name, ref bool _active, ref bool _collapsed, ref bool _selected )
        {
            if ( ( _idx < 0 ) || ( _idx >= oList.Count ) )
                return false;

            T_LegendLayer itm = oList[_idx] as T_LegendLayer;
            DRAROVEL_LayerAbstract la = itm.Layer;
            _name = itm.sName;
            _active = ( la != null ) && la.Active;
            _collapsed = ( la != null ) && la.Collapsed;
            _selected = ( la != null ) && ( la == pGISLayer );
            return true;
        }

        /// <summary>
        ///   Layer of the group named _name of the viewer's hierarchy (null if none).
        /// </summary>
        public DRAROVEL_LayerAbstract GetGroup( string _name )
        {
            if ( pGISViewer == null )
                return null;
            if ( oHierarchyMgr == null )
                oHierarchyMgr = new T_HierarchyMapper( this );
            return oHierarchyMgr.getGroupLayer( _name );
        }

        /// <summary>
        ///   Removes the selected layer from the viewer, or the selected group from the viewer's
        ///   hierarchy, and lists the rest.
        /// </summary>
        public void DeleteCurrentGroupLayer()
        {
            if ( ( pGISViewer == null ) || ( pGISLayer == null ) )
                return;

            DRAROVEL_LayerAbstract la = pGISLayer;
            pGISLayer = null;
            selectedItem = null;
            selectedLastItem = null;

            if ( pGISViewer.Items.IndexOf( la ) >= 0 )
                pGISViewer.Delete( la.Name );
            else if ( ( pGISViewer.Hierarchy != null ) && ( pGISViewer.Hierarchy[ la.Name ] != null ) )
            {
                pGISViewer.Hierarchy.DeleteGroup( la.Name );
                pGISViewer.Hierarchy.Layers.Remove( la );
            }
            else
                return;

            pGISViewer.Invalidate();
            updateLayers();
        }

        /// <summary>
        ///   Viewer notifications: a disconnected viewer is dropped; after a repaint the entries
        ///   are rebuilt when the layer list or the scale changed.
        /// </summary>
        public void SubscribedEvent( object _sender, int _event, object _context )
        {
            switch ( (DRAROVEL_SubscribedEvent)_event )
            {
                case DRAROVEL_SubscribedEvent.GIS_EVENT_DISCONNECT:
                    pGISViewer = null;
                    pGISLayer = null;
                    clearList();
                    Invalidate();
                    break;
                case DRAROVEL_SubscribedEvent.GIS_EVENT_INVALIDATE:
                case DRAROVEL_SubscribedEvent.GIS_EVENT_FULLEXTENT_READY:
                    if ( layersChanged() )
                        updateLayers();
                    else
                        Invalidate();
                    break;
            }
        }

        private bool layersChanged()
        {
            if ( pGISViewer == null )
                return false;
            if ( !bDeviceDC && ( dScale != ( pGISViewer.IsEmpty ? 0 : pGISViewer.ScaleAsFloat ) ) )
                return true;
            if ( ( oLastItems == null ) || ( oLastItems.Length != pGISViewer.Items.Count ) )
                return true;
            for ( int i = 0; i < oLastItems.Length; i++ )
                if ( oLastItems[i] != pGISViewer.Items[i] )
                    return true;
            return false;
        }

        #endregion

        #region properties

        /// <summary>
        ///   Viewer whose layers are listed.
        /// </summary>
        [Browsable( false )]
        public DRAROVEL_Viewer GIS_Viewer
        {
            get { return pGISViewer; }
            set
            {
                if ( pGISViewer == value )
                    return;
                if ( pGISViewer != null )
                    pGISViewer.UnSubscribe( this );
                pGISViewer = value;
                pGISLayer = null;
                oHierarchyMgr = null;
                if ( pGISViewer != null )
                    pGISViewer.Subscribe( this );
                updateLayers();
            }
        }

        /// <summary>
        ///   Selected layer (null: none).
        /// </summary>
        [Browsable( false )]
        public DRAROVEL_LayerAbstract GIS_Layer
        {
            get { return pGISLayer; }
            set
            {
                if ( pGISLayer == value )
                    return;
                pGISLayer = value;
                selectedItem = findItem( oList, value );
                selectedLastItem = selectedItem;
                Invalidate();
            }
        }

        /// <summary>
        ///   Selected group layer of the hierarchy (null: none).
        /// </summary>
        [Browsable( false )]
        public DRAROVEL_LayerAbstract GIS_Group
        {
            get { return FGroup; }
            set { FGroup = value; }
        }

        /// <summary>
        ///   If false (the default), legends paint and print one at a time through a shared
        ///   lock; if true, this legend draws without it.
        /// </summary>
        [Browsable( false )]
        public bool FreeThread
        {
            get { return FFreeThread; }
            set { FFreeThread = value; }
        }

        /// <summary>
        ///   What the user may do.
        /// </summary>
        public DRAROVEL_ControlLegendOptions Options
        {
            get { return FOptions; }
            set
            {
                if ( FOptions == value )
                    return;
                FOptions = value;
                updateLayers();
            }
        }

        /// <summary>
        ///   Layers or hierarchy groups.
        /// </summary>
        public DRAROVEL_ControlLegendMode Mode
        {
            get { return FMode; }
            set
            {
                if ( FMode == value )
                    return;
                FMode = value;
                updateLayers();
            }
        }

        /// <summary>
        ///   Options of the properties dialog.
        /// </summary>
        public DRAROVEL_ControlLegendDialogOptions DialogOptions
        {
            get { return FDialogOptions; }
            set { FDialogOptions = value; }
        }

        /// <summary>
        ///   Font of the layer captions.
        /// </summary>
        public Font FontTitle
        {
            get { return oFontTitle; }
            set
            {
                oFontTitle = value;
                updateLayers();
            }
        }

        /// <summary>
        ///   Colour of the layer captions.
        /// </summary>
        public Color FontTitleColor
        {
            get { return oFontTitleColor; }
            set
            {
                oFontTitleColor = value;
                Invalidate();
            }
        }

        /// <summary>
        ///   Font of the style captions.
        /// </summary>
        public Font FontSubtitle
        {
            get { return oFontSubtitle; }
            set
            {
                oFontSubtitle = value;
                updateLayers();
            }
        }

        /// <summary>
        ///   Colour of the style captions.
        /// </summary>
        public Color FontSubtitleColor
        {
            get { return oFontSubtitleColor; }
            set
            {
                oFontSubtitleColor = value;
                Invalidate();
            }
        }

        /// <summary>
        ///   Space between a sample and its caption, in pixels at 96 dpi.
        /// </summary>
        public int Spacing
        {
            get { return FSpacing; }
            set
            {
                FSpacing = Math.Max( 0, value );
                updateLayers();
            }
        }

        /// <summary>
        ///   If true, the bottom layer is listed first.
        /// </summary>
        public bool ReverseOrder
        {
            get { return FReverseOrder; }
            set
            {
                if ( FReverseOrder == value )
                    return;
                FReverseOrder = value;
                updateLayers();
            }
        }

        /// <summary>
        ///   Background of the selected entry.
        /// </summary>
        public Color ColorSelected
        {
            get { return FColorSelected; }
            set
            {
                FColorSelected = value;
                Invalidate();
            }
        }

        /// <summary>
        ///   Frame of the selected entry.
        /// </summary>
        public Color ColorSelectedFrame
        {
            get { return FColorSelectedFrame; }
            set
            {
                FColorSelectedFrame = value;
                Invalidate();
            }
        }

        #endregion

        #region events

        /// <summary>
        ///   A layer was switched on or off.
        /// </summary>
        public event DRAROVEL_LayerEvent LayerActiveChange
        {
            add { pOnLayerActiveChange += value; }
            remove { pOnLayerActiveChange -= value; }
        }

        /// <summary>
        ///   The properties of a layer were changed (see FireEventLayerParamsChange).
        /// </summary>
        public event DRAROVEL_LayerEvent LayerParamsChange
        {
            add { pOnLayerParamsChange += value; }
            remove { pOnLayerParamsChange -= value; }
        }

        /// <summary>
        ///   Another layer was selected.
        /// </summary>
        public event DRAROVEL_LayerEvent LayerSelect
        {
            add { pOnLayerSelect += value; }
            remove { pOnLayerSelect -= value; }
        }

        /// <summary>
        ///   A layer was moved in the layer list.
        /// </summary>
        public event EventHandler OrderChange
        {
            add { pOnOrderChange += value; }
            remove { pOnOrderChange -= value; }
        }

        #endregion
    }
}
