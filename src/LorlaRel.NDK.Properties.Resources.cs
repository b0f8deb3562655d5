namespace LorlaRel.NDK.Properties
{
    using System;
    using System.Drawing;
    using System.IO;

    /// <summary>
    ///   Images and cursors of the kernel. They are built in code: each cursor is a monochrome
    ///   32 x 32 Windows cursor (.cur file bytes, for <c>new Cursor( new MemoryStream( ... ) )</c>)
    ///   drawn from a 16 x 16 mask below, doubled. Every read gives a new object. Other pieces of
    ///   this partial class add the images of the controls.
    /// </summary>
    public static partial class Resources
    {
        // Mask characters: 'X' black, 'o' white, '.' transparent.

        private static readonly string[] maskHandGrab = {
            "................",
            "................",
            "................",
            "....XX.XX.XX....",
            "...XooXooXooXX..",
            "...XooooooooXoX.",
            "..XXoooooooooooX",
            ".XooXooooooooooX",
            ".XooooooooooooX.",
            "..XoooooooooooX.",
            "..XooooooooooX..",
            "...XoooooooooX..",
            "....XooooooooX..",
            ".....XoooooooX..",
            ".....XXXXXXXXX..",
            "................"
        };

        private static readonly string[] maskHandPoint = {
            ".....XX.........",
            "....XooX........",
            "....XooX........",
            "....XooX........",
            "....XooXXX......",
            "....XooXooXXX...",
            "....XooXooXooXX.",
            ".XX.XooooooooXoX",
            "XooXXooooooooooX",
            "XoooXooooooooooX",
            ".XooooooooooooX.",
            "..XoooooooooooX.",
            "...XooooooooooX.",
            "....XoooooooooX.",
            ".....XooooooooX.",
            ".....XXXXXXXXXX."
        };

        private static readonly string[] maskZoom = {
            "....XXXXX.......",
            "..XXoooooXX.....",
            ".XoooooooooX....",
            ".XoooooooooX....",
            "XoooooooooooX...",
            "XoooooooooooX...",
            "XoooooooooooX...",
            "XoooooooooooX...",
            "XoooooooooooX...",
            ".XoooooooooX....",
            ".XoooooooooX....",
            "..XXoooooXXXX...",
            "....XXXXX.XooX..",
            "...........XooX.",
            "............XooX",
            ".............XX."
        };

        private static readonly string[] maskEdit = {
            ".......X........",
            ".......X........",
            ".......X........",
            ".......X........",
            ".......X........",
            ".......X........",
            "................",
            "XXXXXX...XXXXXX.",
            "................",
            ".......X........",
            ".......X........",
            ".......X........",
            ".......X........",
            ".......X........",
            ".......X........",
            "................"
        };

        private static readonly string[] maskCamera = {
            "................",
            "................",
            "......XXXX......",
            ".XXXXXooooXXXXX.",
            "XooooooooooooooX",
            "XoooooXXXXoooooX",
            "XooooXooooXooooX",
            "XoooXooooooXoooX",
            "XoooXooooooXoooX",
            "XoooXooooooXoooX",
            "XooooXooooXooooX",
            "XoooooXXXXoooooX",
            "XooooooooooooooX",
            ".XXXXXXXXXXXXXX.",
            "................",
            "................"
        };

        private static readonly string[] maskMoveXY = {
            ".......XX.......",
            "......XooX......",
            ".....XooooX.....",
            "......XooX......",
            "..X...XooX...X..",
            ".XoX..XooX..XoX.",
            "XooXXXXooXXXXooX",
            "XooooooooooooooX",
            "XooooooooooooooX",
            "XooXXXXooXXXXooX",
            ".XoX..XooX..XoX.",
            "..X...XooX...X..",
            "......XooX......",
            ".....XooooX.....",
            "......XooX......",
            ".......XX......."
        };

        private static readonly string[] maskMoveXYZ = {
            ".......XX.......",
            "......XooX......",
            ".....XooooX.....",
            "......XooX......",
            "..X...XooX...X..",
            ".XoX..XooX..XoX.",
            "XooXXXXooXXXXooX",
            "XoooooXXXXoooooX",
            "XoooooXXXXoooooX",
            "XooXXXXooXXXXooX",
            ".XoX..XooX..XoX.",
            "..X...XooX...X..",
            "......XooX......",
            ".....XooooX.....",
            "......XooX......",
            ".......XX......."
        };

        private static readonly string[] maskRotate = {
            "......XXXX......",
            "....XXooooXX....",
            "...XooXXXXooX.X.",
            "..XoX....XXooXoX",
            "..XoX......XoooX",
            ".XoX......XooooX",
            ".XoX.....XXXXXX.",
            ".XoX............",
            ".XoX............",
            ".XoX.......XX...",
            "..XoX.....XoX...",
            "..XoX....XoX....",
            "...XooXXXooX....",
            "....XXoooXX.....",
            "......XXX.......",
            "................"
        };

        private static readonly string[] maskSun = {
            ".......X........",
            "...X...X...X....",
            "....X.....X.....",
            ".......X........",
            ".....XXXXX......",
            "....XoooooX.....",
            "...XoooooooX....",
            "XX.XoooooooX.XX.",
            "...XoooooooX....",
            "....XoooooX.....",
            ".....XXXXX......",
            ".......X........",
            "....X.....X.....",
            "...X...X...X....",
            ".......X........",
            "................"
        };

        private static readonly string[] maskCameraZoom = {
            "....XXXXX.......",
            "..XXoooooXX.....",
            ".XooooXoooooX...",
            ".XooooXoooooX...",
            "XoooooXooooooX..",
            "XoXXXXXXXXXooX..",
            "XoooooXooooooX..",
            "XooooooXoooooX..",
            "XooooooooooooX..",
            ".XoooooooooX....",
            ".XoooooooooX....",
            "..XXoooooXXXX...",
            "....XXXXX.XooX..",
            "...........XooX.",
            "............XooX",
            ".............XX."
        };

        /// <summary>Closed hand: dragging the map.</summary>
        public static byte[] HANDGRAB { get { return cursor( maskHandGrab, 16, 16 ); } }

        /// <summary>Pointing hand: selecting.</summary>
        public static byte[] HANDPNT { get { return cursor( maskHandPoint, 11, 1 ); } }

        /// <summary>Magnifier: zooming.</summary>
        public static byte[] HANDZOOM { get { return cursor( maskZoom, 12, 12 ); } }

        /// <summary>Cross hair: editing.</summary>
        public static byte[] HANDEDIT { get { return cursor( maskEdit, 15, 15 ); } }

        /// <summary>Camera: moving the 3D camera position.</summary>
        public static byte[] CAMPOS { get { return cursor( maskCamera, 16, 16 ); } }

        /// <summary>Arrows in three directions: moving the 3D camera along x, y and z.</summary>
        public static byte[] CAMXYZ { get { return cursor( maskMoveXYZ, 16, 16 ); } }

        /// <summary>Arrows in four directions: moving the 3D camera in the xy plane.</summary>
        public static byte[] CAMXY { get { return cursor( maskMoveXY, 16, 16 ); } }

        /// <summary>Circular arrow: rotating the 3D camera.</summary>
        public static byte[] CAMROT { get { return cursor( maskRotate, 16, 16 ); } }

        /// <summary>Sun: moving the 3D light.</summary>
        public static byte[] SUNPOS { get { return cursor( maskSun, 15, 15 ); } }

        /// <summary>Magnifier with a cross: zooming the 3D camera.</summary>
        public static byte[] CAMZOOM { get { return cursor( maskCameraZoom, 12, 12 ); } }

        /// <summary>
        ///   Pattern of selected shapes: red diagonal hatch on white; the viewer makes the
        ///   white (the colour of a corner pixel) transparent.
        /// </summary>
        public static Bitmap SELECTEDFILL
        {
            get
            {
                Bitmap bmp = new Bitmap( 8, 8, System.Drawing.Imaging.PixelFormat.Format32bppArgb );
                // the corners are background, whichever corner MakeTransparent reads
                for ( int y = 0; y < 8; y++ )
                    for ( int x = 0; x < 8; x++ )
                        bmp.SetPixel( x, y, ( ( x + y ) % 4 == 2 ) ? Color.Red : Color.White );
                return bmp;
            }
        }

        /// <summary>
        ///   Bytes of a .cur file with one monochrome 32 x 32 image: the 16 x 16 mask doubled in
        ///   both directions, with the hot spot given in the 32 x 32 image.
        /// </summary>
        private static byte[] cursor( string[] _mask, int _hotX, int _hotY )
        {
            const int size = 32;
            const int rowBytes = size / 8;
            byte[] xor = new byte[ rowBytes * size ];
            byte[] and = new byte[ rowBytes * size ];

            for ( int y = 0; y < size; y++ )
            {
                string row = _mask[ y / 2 ];
                // bitmaps are stored bottom-up
                int line = ( size - 1 - y ) * rowBytes;
                for ( int x = 0; x < size; x++ )
                {
                    char c = x / 2 < row.Length ? row[ x / 2 ] : '.';
                    byte bit = (byte)( 0x80 >> ( x % 8 ) );
                    if ( c == '.' )
                        and[ line + x / 8 ] |= bit;       // transparent: AND 1, XOR 0
                    else if ( c == 'o' )
                        xor[ line + x / 8 ] |= bit;       // white: AND 0, XOR 1
                    // black: AND 0, XOR 0
                }
            }

            using ( MemoryStream ms = new MemoryStream() )
            using ( BinaryWriter w = new BinaryWriter( ms ) )
            {
                int imageSize = 40 + 8 + xor.Length + and.Length;
                // ICONDIR: reserved, type 2 (cursor), one image
                w.Write( (short)0 );
                w.Write( (short)2 );
                w.Write( (short)1 );
                // ICONDIRENTRY: size, colour count, reserved, hot spot, bytes, offset
                w.Write( (byte)size );
                w.Write( (byte)size );
                w.Write( (byte)2 );
                w.Write( (byte)0 );
                w.Write( (short)_hotX );
                w.Write( (short)_hotY );
                w.Write( imageSize );
                w.Write( 6 + 16 );
                // BITMAPINFOHEADER: the height counts the XOR and the AND bitmaps
                w.Write( 40 );
                w.Write( size );
                w.Write( size * 2 );
                w.Write( (short)1 );
                w.Write( (short)1 );
                w.Write( 0 );
                w.Write( xor.Length + and.Length );
                w.Write( 0 );
                w.Write( 0 );
                w.Write( 2 );
                w.Write( 0 );
                // colour table: black, white
                w.Write( 0x00000000 );
                w.Write( 0x00FFFFFF );
                w.Write( xor );
                w.Write( and );
                w.Flush();
                return ms.ToArray();
            }
        }
    }
}
