using System ;

namespace LorlaRel.NDK
{
    /// <summary>
    /// CADRG/CIB decoder: creation (from an A.TOC file or from frames given by an event) and the
    /// byte order of 16-bit fields.
    /// </summary>
    public partial class DRAROVEL_FileCADRGDecoder : DRAROVEL_ObjectDisposable
    {
        /// <summary>Number of frames kept decoded in memory.</summary>
        private const int FRAMES_CACHED = 11 ;

        /// <summary>
        /// Common set-up: empty frame cache, map series and the colour used for transparent
        /// pixels (magenta, which no chart colour is left equal to).
        /// </summary>
        private DRAROVEL_FileCADRGDecoder()
        {
            Frames    = new DRAROVEL_FileCADRG_Frame[ FRAMES_CACHED ] ;
            FramesAge = new DateTime[ FRAMES_CACHED ] ;
            for ( int i = 0 ; i < FRAMES_CACHED ; i++ ) {
                Frames[ i ]    = new DRAROVEL_FileCADRG_Frame() ;
                FramesAge[ i ] = DateTime.MinValue ;
            }
            Frame             = 0 ;
            MapSeriesCadrg    = new DRAROVEL_FileCADRG_MapSeries() ;
            fTransparentRed   = 255 ;
            fTransparentGreen = 0 ;
            fTransparentBlue  = 255 ;
        }

        /// <summary>
        /// Open the table of contents (A.TOC) _path; the frame files are found relative to its
        /// folder.
        /// </summary>
        public DRAROVEL_FileCADRGDecoder( string _path ) : this()
        {
            fADRGPath = System.IO.Path.GetDirectoryName( System.IO.Path.GetFullPath( _path ) ) ;
            __Global.PathCADRG = _path ;
            DecodeADRG() ;
        }

        /// <summary>
        /// Take the frames one by one from _onReadFrame (no table of contents).
        /// </summary>
        public DRAROVEL_FileCADRGDecoder( DRAROVEL_FileCADRG_ReadFrameEvent _onReadFrame ) : this()
        {
            fADRGPath    = "" ;
            fOnReadFrame = _onReadFrame ;
            DoReload() ;
        }

        /// <summary>
        /// Swap the bytes of a 16-bit field of a file of the other byte order.
        /// </summary>
        private void ChangeEndianness( ref ushort value )
        {
            if ( fChangeEndianness )
                value = (ushort)( ( value >> 8 ) | ( value << 8 ) ) ;
        }
    }

    public static partial class __Global
    {
        /// <summary>
        /// Table of contents (A.TOC) being decoded by DRAROVEL_FileCADRGDecoder.
        /// </summary>
        public static string PathCADRG ;
    }
}
