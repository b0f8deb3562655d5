namespace LorlaRel.NDK
{
    using System;
    using System.Globalization;
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Release of the TIGER/Line data set (the record layouts differ between releases).
    /// </summary>
    internal enum TigerReleaseVersion
    {
        /// <summary>TIGER/Line 1998.</summary>
        TIGER1998,
        /// <summary>TIGER/Line 2006.</summary>
        TIGER2006,
        /// <summary>TIGER/Line 2007.</summary>
        TIGER2007,
        /// <summary>TIGER/Line 2008.</summary>
        TIGER2008,
        /// <summary>TIGER/Line 2009.</summary>
        TIGER2009,
        /// <summary>TIGER/Line 2012.</summary>
        TIGER2012,
        /// <summary>TIGER/Line 2013.</summary>
        TIGER2013,
        /// <summary>TIGER/Line 2014.</summary>
        TIGER2014,
        /// <summary>TIGER/Line 2015.</summary>
        TIGER2015,
        /// <summary>TIGER/Line 2016.</summary>
        TIGER2016,
        /// <summary>TIGER/Line 2017.</summary>
        TIGER2017
    }

    /// <summary>
    ///   Short names of the releases used by the basic chain record (RT1).
    /// </summary>
    internal static class T_release
    {
        /// <summary>TIGER/Line 1998.</summary>
        public const TigerReleaseVersion R98 = TigerReleaseVersion.TIGER1998;
        /// <summary>TIGER/Line 2015.</summary>
        public const TigerReleaseVersion R15 = TigerReleaseVersion.TIGER2015;
        /// <summary>TIGER/Line 2006.</summary>
        public const TigerReleaseVersion R06 = TigerReleaseVersion.TIGER2006;
        /// <summary>TIGER/Line 2007.</summary>
        public const TigerReleaseVersion R07 = TigerReleaseVersion.TIGER2007;
        /// <summary>TIGER/Line 2008.</summary>
        public const TigerReleaseVersion R08 = TigerReleaseVersion.TIGER2008;
        /// <summary>TIGER/Line 2009.</summary>
        public const TigerReleaseVersion R09 = TigerReleaseVersion.TIGER2009;
    }

    /// <summary>
    ///   One fixed-width record (line) of a TIGER/Line record type file. readLine takes the next
    ///   line; the read* helpers then take its fields one after another, each using up exactly
    ///   its width; setShape writes the values into a shape.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    internal abstract class T_record : DRAROVEL_Object
    {
        /// <summary>Release of the file, which selects the layout (given by the reader).</summary>
        internal TigerReleaseVersion FReleaseVersion;

        private string FLine = "";
        private int FPos;

        /// <summary>
        ///   Takes the next line of _file and puts the field position at its start.
        /// </summary>
        protected virtual void readLine( DRAROVEL_Stream _file )
        {
            FLine = _file.ReadLine() ?? "";
            FPos = 0;
        }

        /// <summary>
        ///   Writes the values of the record into _shp (geometry and fields).
        /// </summary>
        protected virtual void setShape( DRAROVEL_Shape _shp )
        {
        }

        /// <summary>
        ///   Next _width characters of the line (fewer at its end).
        /// </summary>
        private string take( int _width )
        {
            if ( FPos >= FLine.Length ) {
                FPos += _width;
                return "";
            }
            int n = Math.Min( _width, FLine.Length - FPos );
            string s = FLine.Substring( FPos, n );
            FPos += _width;
            return s;
        }

        /// <summary>Next character (a blank past the end of the line).</summary>
        protected char readChar()
        {
            string s = take( 1 );
            return s.Length > 0 ? s[ 0 ] : ' ';
        }

        /// <summary>Next field of _width characters without its padding blanks.</summary>
        protected string readString( int _width )
        {
            return take( _width ).Trim();
        }

        /// <summary>Next integer field of _width characters (0 when blank).</summary>
        protected int readInteger( int _width )
        {
            int v;
            if ( int.TryParse( take( _width ).Trim(), NumberStyles.AllowLeadingSign,
                               CultureInfo.InvariantCulture, out v ) )
                return v;
            return 0;
        }

        /// <summary>Next one-character flag: true unless blank or '0'.</summary>
        protected bool readBoolean()
        {
            char c = readChar();
            return ( c != ' ' ) && ( c != '0' );
        }

        /// <summary>
        ///   Next longitude: 10 characters, a signed number of millionths of a degree
        ///   (e.g. "-077123456" is -77.123456).
        /// </summary>
        protected double readLongitude()
        {
            return readCoordinate( 10 );
        }

        /// <summary>
        ///   Next latitude: 9 characters, a signed number of millionths of a degree
        ///   (e.g. "+38123456" is 38.123456).
        /// </summary>
        protected double readLatitude()
        {
            return readCoordinate( 9 );
        }

        private double readCoordinate( int _width )
        {
            long v;
            if ( long.TryParse( take( _width ).Trim(), NumberStyles.AllowLeadingSign,
                                CultureInfo.InvariantCulture, out v ) )
                return v / 1000000.0;
            return 0;
        }
    }
}
