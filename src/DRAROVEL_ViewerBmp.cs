namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;

    /// <summary>
    ///   Viewer that paints into its own bitmap instead of a window (for example to make
    ///   previews and pictures of a map).
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class DRAROVEL_ViewerBmp : DRAROVEL_Viewer
    {
        private Bitmap FBitmap;

        /// <summary>
        ///   Create a viewer painting into a new bitmap of the given size.
        /// </summary>
        /// <param name="_width">bitmap width in pixels</param>
        /// <param name="_height">bitmap height in pixels</param>
        public DRAROVEL_ViewerBmp( int _width, int _height )
            : this( new Bitmap( _width, _height, System.Drawing.Imaging.PixelFormat.Format32bppArgb ) )
        {
        }

        private DRAROVEL_ViewerBmp( Bitmap _bitmap ) : base( _bitmap )
        {
            FBitmap = _bitmap;
        }

        /// <summary>
        ///   Bitmap the viewer paints into.
        /// </summary>
        public Bitmap Bitmap
        {
            get { return FBitmap; }
        }

        /// <inheritdoc/>
        protected override void Dispose( bool _disposing )
        {
            base.Dispose( _disposing );
            if ( _disposing && ( FBitmap != null ) )
            {
                FBitmap.Dispose();
                FBitmap = null;
            }
        }
    }
}
