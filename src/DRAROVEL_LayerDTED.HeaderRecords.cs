namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    /// DTED User Header Label record (UHL, 80 bytes at the start of the file). Numbers are kept
    /// as ASCII text, as in the file.
    /// </summary>
    public struct T_UserHeaderLabel
    {
        /// <summary>Record sentinel "UHL".</summary>
        public byte[] rsUHL ;
        /// <summary>Longitude of the origin, DDDMMSSH.</summary>
        public byte[] longitudeWS ;
        /// <summary>Latitude of the origin, DDDMMSSH.</summary>
        public byte[] latitudeWS ;
        /// <summary>Longitude interval in tenths of seconds.</summary>
        public byte[] lonInterval ;
        /// <summary>Latitude interval in tenths of seconds.</summary>
        public byte[] latInterval ;
        /// <summary>Number of longitude lines (columns).</summary>
        public byte[] noLonLines ;
        /// <summary>Number of latitude points in a line (rows).</summary>
        public byte[] noLatPoints ;

        /// <summary>
        /// Read the record from the current position of _stream.
        /// </summary>
        public void Read( DRAROVEL_BaseStream _stream )
        {
            byte[] rec = new byte[ 80 ] ;
            _stream.Read( rec, 0, rec.Length ) ;
            rsUHL       = part( rec, 0, 3 ) ;
            longitudeWS = part( rec, 4, 8 ) ;
            latitudeWS  = part( rec, 12, 8 ) ;
            lonInterval = part( rec, 20, 4 ) ;
            latInterval = part( rec, 24, 4 ) ;
            noLonLines  = part( rec, 47, 4 ) ;
            noLatPoints = part( rec, 51, 4 ) ;
        }

        internal static byte[] part( byte[] _rec, int _start, int _len )
        {
            byte[] res = new byte[ _len ] ;
            Array.Copy( _rec, _start, res, 0, _len ) ;
            return res ;
        }
    }

    /// <summary>
    /// DTED Data Set Identification record (DSI, 648 bytes after the UHL record).
    /// </summary>
    public struct T_DataSetIdentification
    {
        /// <summary>Record sentinel "DSI".</summary>
        public byte[] rsDSI ;
        /// <summary>Horizontal datum code (e.g. "WGS84").</summary>
        public byte[] horizDatumCode ;

        /// <summary>
        /// Read the record from the current position of _stream.
        /// </summary>
        public void Read( DRAROVEL_BaseStream _stream )
        {
            byte[] rec = new byte[ 648 ] ;
            _stream.Read( rec, 0, rec.Length ) ;
            rsDSI          = T_UserHeaderLabel.part( rec, 0, 3 ) ;
            horizDatumCode = T_UserHeaderLabel.part( rec, 144, 5 ) ;
        }
    }

    public partial class DRAROVEL_LayerDTED : DRAROVEL_LayerPixel
    {
        /// <summary>Sentinel of the User Header Label record.</summary>
        private const string rs_UHL = "UHL" ;
        /// <summary>Sentinel of the Data Set Identification record.</summary>
        private const string rs_DSI = "DSI" ;
        /// <summary>Horizontal datum code mapped to EPSG 4326.</summary>
        private const string dt_NAD27 = "WGS84" ;
        /// <summary>Horizontal datum code mapped to EPSG 4322.</summary>
        private const string dt_NAD83 = "WGS72" ;
        /// <summary>File information: columns x rows.</summary>
        private const string rs_Format = "DTED %dx%d" ;
    }
}
