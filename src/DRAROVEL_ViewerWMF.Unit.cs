/*
 * Renders a map viewer into an in-memory metafile of a fixed pixel size. The constructor builds
 * the metafile first and hands it to the base viewer, then sets paint defaults, and SetSize later
 * reinitialises it at a new size. Draw raises change events by comparing zoom and visible extent
 * with the state saved at the end of the previous Draw. It then clears the metafile with a solid
 * colour or a repeated tile bitmap, lets the base viewer paint into it, and saves that state. Zoom
 * and scroll helpers change the zoom or shift the viewport by a share of the metafile size, then
 * re-derive the centre point.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
#region DRAROVEL_ViewerWMFState
/// <summary>
/// State record structure.
/// </summary>
internal struct T_LastDraw
{
    /// <summary>
    /// Zoom.
    /// </summary>
	internal double  Zoom;
    /// <summary>
    /// Extent.
    /// </summary>
	internal DRAROVEL_Extent VisibleExtent;
};
#endregion T_LastDraw

#region DRAROVEL_ViewerWMF

    /// <summary>
    /// Viewer for WMF file format.
    /// </summary>
    internal 
        partial class DRAROVEL_ViewerWMF
    : LorlaRel.NDK.DRAROVEL_Viewer
    {
        // Centers the map on the middle of the metafile.
        private void centerViewport(
        )

        {
            {
                {
                    System.Drawing.Point temp;
                    {
                        temp = new System.Drawing.Point();
                    }
                    {
                        // The middle is taken in metafile pixels with integer division, so a
                        // 320x240 metafile gives (160, 120) and an odd width of 321 also gives
                        // 160.
                        temp.X = this.Metafile.Width / 2;
                        temp.Y = this.Metafile.Height / 2;
                    }
                    {
                        // ScreenToMap turns that pixel into map coordinates, so CenterPtg follows
                        // whatever viewport shift happened just before this call.
                        this.CenterPtg = this.ScreenToMap(temp);
                    }
                }
            }
        }

    
        // Sets default viewer properties.
        private void initViewer(
        )

        {
            {
                {
                    // Only the outer border style is set here; the paint flags below choose
                    // cached, whole-surface painting over incremental painting.
                    this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                    {
                        this.CachedPaint = true;
                    }
                    {
                        this.IncrementalPaint = false;
                    }
                    {
                        this.FullPaint = true;
                    }
                    {
                        this.BackColor = System.Drawing.Color.White;
                    }
                    {
                        // With no tile picture, Clear fills the metafile with BackColor instead of
                        // tiling a bitmap.
                        FTilePicture = null;
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override void doDestroy(
           )
        {
            // FreeObject takes its argument by ref as an object, so the field is copied into a
            // local and whatever FreeObject leaves there is cast back into FMetafile. This happens
            // before the base viewer is destroyed.
            object metafile = FMetafile;
            __Global.FreeObject( ref metafile );
            FMetafile = ( DRAROVEL_Metafile )metafile;
            base.doDestroy();
        }

    
        /// <summary>
        /// Default constructor. Framebuffer will be initialized by 320x240 size.
        /// </summary>
        public 
            DRAROVEL_ViewerWMF(
            )
        : this( 320, 240 )
         {
            
            {
                {
                    // A zoom of 0 as the last drawn state means the first Draw sees a different
                    // zoom whenever the current zoom is non-zero, so OnZoomChange fires on that
                    // first paint.
                    FLastDraw.Zoom = 0;
                }
                {
                    FLastDraw.VisibleExtent = __Global.GisNoWorld( );
                }
            }
        }
        /// <summary>
        /// Constructor. Framebuffer will be initialized by the given size.
        /// </summary>
        /// <param name="_width">
        /// framebuffer width
        /// </param>
        /// <param name="_height">
        /// framebuffer height
        /// </param>
        public DRAROVEL_ViewerWMF(
              int _width
            , int _height
        )
        : base( newMetafile( _width, _height ) )
        {
            // The base viewer was built on the metafile, so Device is already the metafile.
            FMetafile = FDeviceMetafile;
            // FGraphics starts empty, so SetSize creates its own graphics from the control until
            // something assigns this field.
            FGraphics = null;
            this.initViewer();
        }

        // A metafile of the framebuffer size, recorded against a scratch bitmap's graphics.
        private static DRAROVEL_Metafile newMetafile(
              int _width
            , int _height
        )
        {
            // The metafile must exist before the base constructor runs, which is why it is built
            // in a static helper called from the constructor initialiser.
            DRAROVEL_Metafile metafile = new DRAROVEL_Metafile();
            // A 1x1 bitmap supplies a graphics context for Init without needing a window handle.
            // Both the bitmap and its graphics are disposed once Init returns.
            using ( System.Drawing.Bitmap bmp = new System.Drawing.Bitmap( 1, 1 ) )
            using ( System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage( bmp ) )
                metafile.Init( graphics, _width, _height );
            return metafile;
        }

        /// <summary>
        /// Changes framebuffer size.
        /// </summary>
        /// <param name="_width">
        /// width value
        /// </param>
        /// <param name="_height">
        /// height value
        /// </param>
        public void SetSize(
              int _width
            , int _height
        )
        {
            {
                // Asking for the current size is a no-op, so the metafile is not rebuilt and its
                // content is kept.
                if( ( this.Metafile.Width == _width ) && ( this.Metafile.Height == _height ) )
                {
                    return ;
                }
            }

            {
                System.Drawing.Graphics graphics;
                // The graphics used for Init is the stored FGraphics when set, otherwise a new one
                // from this control. Whichever is chosen is disposed in the finally block.
                if( FGraphics != null )
                {
                    graphics = FGraphics;
                }
                else
                {
                    graphics = this.CreateGraphics( );
                }
                try
                {
                    {
                        this.Metafile.Init( graphics, _width, _height );
                    }
                }
                finally
                {
                    ((IDisposable)(graphics)).Dispose();
                }
            }
        }

        /// <inheritdoc/>
        public
          override
              void FullExtent(
        )
        {
            {
                // The base call fits the map to the view first, so VisibleExtent read afterwards
                // is the full-map extent that FExtent keeps.
                base.FullExtent(
                );
            }
            {
                FExtent = this.VisibleExtent;
            }
        }

        /// <summary>
        /// Makes map 1.8 times larger.
        /// </summary>
        public void ZoomIn(
        )
        {
            
            {
                // Each call multiplies the zoom by 1.8, so a zoom of 2 becomes 3.6. ZoomOut
                // divides by the same factor, so a ZoomIn followed by a ZoomOut restores the value
                // apart from floating-point rounding.
                this.Zoom = this.Zoom *
                    1.800000000000000;
            }
        }

        /// <summary>
        /// Makes map 1.8 times smaller.
        /// </summary>
        public void ZoomOut(
        )
        {
            
            {
                this.Zoom = this.Zoom /
                    1.800000000000000;
            }
        }

        /// <inheritdoc/>
        public
          void Clear(
        )
        {
            {
                // Label placement is reset on every clear, so labels from the previous frame do
                // not block new ones.
                this.LabelsReg.Reset();
            }

            {
                if( FTilePicture == null )
                {
                    System.Drawing.SolidBrush brush;
                    {
                        brush = new System.Drawing.SolidBrush( this.BackColor );
                    }
                    try
                    {
                        {
                            {
                                // The solid fill covers the whole metafile from (0, 0) to its
                                // width and height, regardless of any clip.
                                this.Metafile.Canvas.FillRectangle( brush,
                                    __Global.MakeRect( 0, 0, this.Metafile.Width
                                    , this.Metafile.Height ) )
                                ;
                            }
                        }
                    }
                    finally
                    {
                        ((IDisposable)(brush)).Dispose();
                    }
                }
                else
                {
                    int left;
                    int top;
                    {
                        // left is the truncated scaled viewport X minus its floor multiple of the
                        // tile width, which is the remainder by the tile width. For example, 250
                        // with a 100-pixel tile gives 50, so the tiles move with the map when it
                        // pans.
                        left = ((int)(LorlaRel.RTL.__Global.Trunc( this.Viewport.X * this.Zoom ) - LorlaRel.RTL.__Global.Trunc( this.Viewport.X * this.Zoom ) / FTilePicture.Width * FTilePicture.Width ))
                                ;
                    }
                    {
                        // top is the same remainder taken vertically against the tile height.
                        top = ((int)(LorlaRel.RTL.__Global.Trunc( this.Viewport.Y * this.Zoom ) - LorlaRel.RTL.__Global.Trunc( this.Viewport.Y * this.Zoom ) / FTilePicture.Height * FTilePicture.Height ))
                                ;
                    }

                    System.Drawing.Graphics graphics;
                    {
                        graphics = this.Metafile.Canvas;
                    }

                    System.Drawing.Rectangle rect;
                    {
                        // Tiling is limited to the canvas clip bounds, with each edge rounded to
                        // whole pixels.
                        rect = __Global.MakeRect(
                            ( int )LorlaRel.RTL.__Global.Round( graphics.ClipBounds.Left )
                            , ( int )LorlaRel.RTL.__Global.Round( graphics.ClipBounds.Top )
                            , ( int )LorlaRel.RTL.__Global.Round( graphics.ClipBounds.Width )
                            , ( int )LorlaRel.RTL.__Global.Round( graphics.ClipBounds.Height )
                        );
                    }
                    try
                    {
                        int x;
                        {
                            // The first column starts at the clip's left edge snapped down to a
                            // tile multiple, then shifted back by left. For example, Left 130,
                            // tile 100 and left 50 give 100 - 50 = 50.
                            x = rect.Left / FTilePicture.Width *
                                FTilePicture.Width - left;
                        }

                        while( true )
                        {
                            // Columns stop once a tile would start at or past the clip's right
                            // edge.
                            if( x >= rect.Right )
                            {
                                break;
                            }

                            int y;
                            {
                                // Each column restarts its rows at the clip's top edge, snapped
                                // down to a tile multiple and shifted by top.
                                y = rect.Top / FTilePicture.Height *
                                    FTilePicture.Height - top;
                            }

                            while( true )
                            {
                                // Rows stop only when y passes the clip bottom, so a tile starting
                                // exactly on the bottom edge is still drawn.
                                if( y > rect.Bottom )
                                {
                                    break;
                                }

                                {
                                    {
                                        // Each tile is drawn at its own size from its top-left
                                        // corner, and neighbouring tiles abut because x and y step
                                        // by the tile size.
                                        graphics.DrawImage( FTilePicture, x, y );
                                    }
                                }
                                {
                                    y += FTilePicture.Height;
                                }
                            }
                            {
                                x += FTilePicture.Width;
                            }
                        }
                    }
                    finally
                    {
                    }
                }
            }
        }

        /// <inheritdoc/>
        public
             override
                void Draw(
        )
        {
            {
                // The zoom event fires only when the zoom differs from the one saved at the end of
                // the last Draw.
                if( FOnZoomChange != null )
                {
                    if( FLastDraw.Zoom != this.Zoom )
                    {
                        FOnZoomChange( this, new System.EventArgs() );
                    }
                }
            }
            {
                if( FOnVisibleExtentChange != null )
                {
                    // An extent change is reported only when the zoom is unchanged, so a zoom step
                    // raises OnZoomChange alone even though the extent also moves.
                    if( !__Global.GisIsSameExtent( FLastDraw.VisibleExtent, this.VisibleExtent
                        ) )
                    {
                        if( FLastDraw.Zoom == this.Zoom )
                        {
                            FOnVisibleExtentChange( this, new System.EventArgs()
                                 );
                        }
                    }
                }
            }

            {
                // The canvas is created lazily, so the first Draw after construction or a resize
                // has a surface to paint on.
                if( this.Metafile.Canvas == null )
                {
                    {
                        this.Metafile.CreateCanvas(
                        );
                    }
                }
            }

            System.Drawing.Rectangle dRect;
            {
                // dRect always spans the whole metafile and is reused as the paint area for both
                // paint events.
                dRect = new System.Drawing.Rectangle( 0, 0, this.Metafile.Width
                      , this.Metafile.Height );
            }

            {
                if( FOnBeforePaint != null )
                {
                    {
                        // Before-paint handlers draw into the metafile canvas before it is
                        // cleared.
                        FOnBeforePaint( this, new System.Windows.Forms.PaintEventArgs
                             ( this.Metafile.Canvas, dRect ) )
                        ;
                    }
                }
            }

            bool newCanvas;
            {
                // The viewer's canvas is pointed at the metafile canvas for this paint. The
                // returned flag must go back to ReleaseCanvas so the canvas is released in the way
                // it was assigned.
                newCanvas = this.Canvas.AssignCanvas( this.Metafile.Canvas
                     , dRect );
            }
            try
            {
                {
                    // Clearing comes first so the base viewer paints over the background or tiles,
                    // not over the previous frame.
                    this.Clear(
                    );
                }

                {
                    {
                        base.Draw(
                        );
                    }
                }
            }
            finally
            {
                {
                    {
                        // Releasing the canvas and posting the metafile sit in finally, so they
                        // still run if Clear or the base Draw throws.
                        this.Canvas.ReleaseCanvas( newCanvas );
                    }
                }
                {
                    {
                        this.Metafile.PostCanvas(
                        );
                    }
                }
            }

            {
                // The saved zoom and extent are updated only after a finished paint, and they are
                // the baseline for the change events on the next Draw.
                FLastDraw.Zoom = this.Zoom;
            }
            {
                FLastDraw.VisibleExtent = this.VisibleExtent;
            }
            {
                if( FOnAfterPaint != null )
                {
                    {
                        // After-paint handlers receive the finished metafile canvas and the same
                        // full-size rectangle.
                        FOnAfterPaint( this, new System.Windows.Forms.PaintEventArgs
                             ( this.Metafile.Canvas, dRect ) )
                        ;
                    }
                }
            }
        }

        /// <inheritdoc/>
        public
             new
                void DrawBorder(
        )
        {
        }

        
        /// <summary>
        /// Moves center of the viewport 90% height of current visible area upwards.
        /// </summary>
        public void ScrollPgUp(
        )
        {
            {
                int dx = 0;
                // The step is 90% of the metafile height, negated to move up. With a height of 240
                // this gives -216, and integer division truncates any fraction toward zero.
                int dy = -this.Metafile.Height * ( 90 ) / 100;
                // MoveViewport takes the offsets by ref. centerViewport then recomputes CenterPtg
                // from the metafile middle, so the centre point matches the moved viewport.
                MoveViewport( ref dx, ref dy );
            }
            {
                this.centerViewport();
            }
        }

        /// <summary>
        /// Moves center of the viewport 90% height of current visible area downward.
        /// </summary>
        public void ScrollPgDn(
        )
        {
            {
                int dx = 0;
                // With a height of 240 the step is 216 pixels downwards.
                int dy = this.Metafile.Height * ( 90 ) / 100;
                MoveViewport( ref dx, ref dy );
            }
            {
                this.centerViewport();
            }
        }

        /// <summary>
        /// Moves center of the viewport 90% width of current visible area to the right.
        /// </summary>
        public void ScrollPgRight(
        )
        {
            {
                // With a width of 320 the step is 288 pixels to the right.
                int dx = this.Metafile.Width * ( 90 ) / 100;
                int dy = 0;
                MoveViewport( ref dx, ref dy );
            }
            {
                this.centerViewport();
            }
        }

        /// <summary>
        /// Moves center of the viewport 90% width of current visible area to the left.
        /// </summary>
        public void ScrollPgLeft(
        )
        {
            {
                // Negating before the multiplication gives -320 * 90 / 100 = -288 for a 320-pixel
                // width.
                int dx = -this.Metafile.Width * ( 90 ) / 100;
                int dy = 0;
                MoveViewport( ref dx, ref dy );
            }
            {
                this.centerViewport();
            }
        }

        /// <summary>
        /// Moves center of the viewport 20% height of current visible area upwards.
        /// </summary>
        public void ScrollUp(
        )
        {
            {
                int dx = 0;
                // The small step is 20% of the height, so a height of 240 moves up by 48 pixels.
                int dy = -this.Metafile.Height * ( 20 ) / 100;
                MoveViewport( ref dx, ref dy );
            }
            {
                this.centerViewport();
            }
        }

        /// <summary>
        /// Moves center of the viewport 20% height of current visible area downwards.
        /// </summary>
        public void ScrollDn(
        )
        {
            {
                int dx = 0;
                // With a height of 240 the step is 48 pixels downwards.
                int dy = this.Metafile.Height * ( 20 ) / 100;
                MoveViewport( ref dx, ref dy );
            }
            {
                this.centerViewport();
            }
        }

        /// <summary>
        /// Moves center of the viewport 20% width of current visible area to the right.
        /// </summary>
        public void ScrollRight(
        )
        {
            {
                // With a width of 320 the step is 64 pixels to the right.
                int dx = this.Metafile.Width * ( 20 ) / 100;
                int dy = 0;
                MoveViewport( ref dx, ref dy );
            }
            {
                this.centerViewport();
            }
        }

        /// <summary>
        /// Moves center of the viewport 20% width of current visible area to the left.
        /// </summary>
        public void ScrollLeft(
        )
        {
            {
                // With a width of 320 the step is -64, which moves left.
                int dx = -this.Metafile.Width * ( 20 ) / 100;
                int dy = 0;
                MoveViewport( ref dx, ref dy );
            }
            {
                this.centerViewport();
            }
        }

        /// <summary>
        /// New Metafile instance to be used by the Viewer.
        /// </summary>
        public 
            LorlaRel.NDK.DRAROVEL_Metafile Metafile
        {
            get
            {
                return FMetafile;
            }
            set
            {
                // Setting this replaces only the viewer's own reference; the base viewer's device
                // metafile is not changed here.
                FMetafile = value;
            }
        }
 

        /// <summary>
        /// Tile raster stored in Viewer
        /// </summary>
        public 
            System.Drawing.Bitmap TilePicture
        {
            get
            {
                return FTilePicture;
            }
            set
            {
                // The bitmap is stored as given, and Clear draws it from then on in place of the
                // BackColor fill. Setting it to null brings back the solid fill.
                FTilePicture = value;
            }
        }
 
    /// <summary>
    /// State of the Viewer.
    /// </summary>
	private T_LastDraw FLastDraw ;
    /// <summary>
    /// Stored a map wide extent.
    /// </summary>
	private LorlaRel.NDK.DRAROVEL_Extent FExtent;
    /// <summary>
    /// Metafile instance.
    /// </summary>
	private LorlaRel.NDK.DRAROVEL_Metafile  FMetafile ;
    /// <summary>
    /// Graphics used to initialize the metafile.
    /// </summary>
	private System.Drawing.Graphics FGraphics ;
    /// <summary>
    /// Tile picture.
    /// </summary>
	private System.Drawing.Bitmap FTilePicture ;
    };
#endregion DRAROVEL_ViewerWMF

}
