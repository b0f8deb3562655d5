using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Members of the global routines that the 3D viewer calls: interface release, textures
    ///   made of bitmaps and images, and the Delphi Sqr.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>
        ///   Reference text of the exceptions raised when a 3D buffer or mesh cannot be built.
        /// </summary>
        public const string E3D_FAIL = "E3D_FAIL";

        /// <summary>
        ///   Releases an interface reference and clears it (see LorlaRel.RTL.__Global.ReleaseInterface).
        /// </summary>
        public static void ReleaseInterface( ref object _obj )
        {
            LorlaRel.RTL.__Global.ReleaseInterface( ref _obj );
        }

        /// <summary>Square of a value (Delphi Sqr).</summary>
        public static int    Sqr( int _v )    { return LorlaRel.RTL.__Global.Sqr( _v ); }
        /// <summary>Square of a value (Delphi Sqr).</summary>
        public static long   Sqr( long _v )   { return LorlaRel.RTL.__Global.Sqr( _v ); }
        /// <summary>Square of a value (Delphi Sqr).</summary>
        public static float  Sqr( float _v )  { return LorlaRel.RTL.__Global.Sqr( _v ); }
        /// <summary>Square of a value (Delphi Sqr).</summary>
        public static double Sqr( double _v ) { return LorlaRel.RTL.__Global.Sqr( _v ); }

        /// <summary>
        ///   Creates a texture of an image file held in a stream.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_strm">image file</param>
        /// <param name="_transparent">
        ///   if true, the texture keeps an alpha channel and the pixels of _color become
        ///   transparent
        /// </param>
        /// <param name="_color">transparent colour</param>
        /// <returns>texture; null if it cannot be created</returns>
        private static SharpDX.Direct3D9.Texture textureFromStream(
            SharpDX.Direct3D9.Device _dev,
            Stream _strm,
            bool _transparent,
            Color _color
        )
        {
            SharpDX.Direct3D9.Texture res;

            if ( _dev == null ) return null;
            _strm.Position = 0;
            if ( LorlaRel.D3D.__Global.D3DXCreateTextureFromFileInMemoryEx(
                   _dev, _strm, (int)_strm.Length,
                   LorlaRel.D3D.__Global.D3DX_DEFAULT(), LorlaRel.D3D.__Global.D3DX_DEFAULT(), 1,
                   SharpDX.Direct3D9.Usage.None,
                   _transparent ? SharpDX.Direct3D9.Format.A8R8G8B8 : SharpDX.Direct3D9.Format.X8R8G8B8,
                   SharpDX.Direct3D9.Pool.Managed,
                   SharpDX.Direct3D9.Filter.Linear, SharpDX.Direct3D9.Filter.Linear,
                   _transparent ? _color.ToArgb() : 0,
                   out res
                 ) != LorlaRel.D3D.__Global.D3D_OK )
              return null;
            return res;
        }

        /// <summary>
        ///   Creates a texture of a bitmap.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_bmp">bitmap</param>
        /// <param name="_transparent">
        ///   if true, the alpha of the bitmap is kept and the pixels of _color become transparent
        /// </param>
        /// <param name="_color">transparent colour</param>
        /// <returns>texture; null if there is no bitmap or it cannot be created</returns>
        public static SharpDX.Direct3D9.Texture create_texture(
            SharpDX.Direct3D9.Device _dev,
            Bitmap _bmp,
            bool _transparent,
            Color _color
        )
        {
            if ( _bmp == null ) return null;
            using ( MemoryStream ms = new MemoryStream() )
            {
                // PNG keeps the alpha channel of the bitmap.
                _bmp.Save( ms, ImageFormat.Png );
                return textureFromStream( _dev, ms, _transparent, _color );
            }
        }

        /// <summary>
        ///   Creates a texture of an image file (JPEG, PNG...) held in a buffer.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_buf">image file bytes</param>
        /// <param name="_size">number of bytes in _buf</param>
        /// <param name="_transparent">
        ///   if true, the alpha of the image is kept and the pixels of _color become transparent
        /// </param>
        /// <param name="_color">transparent colour</param>
        /// <returns>texture; null if there is no image or it cannot be created</returns>
        public static SharpDX.Direct3D9.Texture create_texture1(
            SharpDX.Direct3D9.Device _dev,
            byte[] _buf,
            int _size,
            bool _transparent,
            Color _color
        )
        {
            if ( ( _buf == null ) || ( _size <= 0 ) ) return null;
            using ( MemoryStream ms = new MemoryStream( _buf, 0, Math.Min( _size, _buf.Length ), false ) )
            {
                return textureFromStream( _dev, ms, _transparent, _color );
            }
        }
    }
}
