namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Kind of the content of a web answer or of a format named by a server (WMS, web tiles).
    ///   Every kind has two names: the short one the WMS layer uses and the gisContentType* one of
    ///   the tile loader.
    /// </summary>
    public enum DRAROVEL_ContentType
    {
        /// <summary>Not a known kind.</summary>
        Unknown = 0,
        /// <summary>GIF image.</summary>
        Gif = 1,
        /// <summary>JPEG image.</summary>
        Jpeg = 2,
        /// <summary>PNG image.</summary>
        Png = 3,
        /// <summary>TIFF image.</summary>
        Tiff = 4,

        /// <summary>Same as Unknown.</summary>
        gisContentTypeUnknown = Unknown,
        /// <summary>Same as Gif.</summary>
        gisContentTypeGif = Gif,
        /// <summary>Same as Jpeg.</summary>
        gisContentTypeJpg = Jpeg,
        /// <summary>Same as Png.</summary>
        gisContentTypePng = Png,
        /// <summary>Same as Tiff.</summary>
        gisContentTypeTiff = Tiff
    }

    /// <summary>
    ///   Helpers of the web layers (WMS, WFS, web tiles): URL parts and parameters, parameter
    ///   lists of a layer path, content types.
    /// </summary>
    public static partial class __Global
    {
        #region URL parts

        /// <summary>
        ///   Query part of _url: the text after its first '?' ("" when it has none).
        /// </summary>
        public static string URLGetQuery( string _url )
        {
            if ( IsStringEmpty( _url ) )
                return "";
            int i = _url.IndexOf( '?' );
            if ( i < 0 )
                return "";
            return _url.Substring( i + 1 );
        }

        /// <summary>
        ///   _url without its query: the text up to its first '?', the '?' included, so that
        ///   parameters can be appended to it directly; _url itself when it has no '?'.
        /// </summary>
        public static string URLGetPath( string _url )
        {
            if ( IsStringEmpty( _url ) )
                return "";
            int i = _url.IndexOf( '?' );
            if ( i < 0 )
                return _url;
            return _url.Substring( 0, i + 1 );
        }

        /// <summary>
        ///   Parameters of the query of _url, one "name=value" item each, as written in the URL
        ///   (not decoded), in their order; empty items are skipped. The list belongs to the
        ///   caller.
        /// </summary>
        public static DRAROVEL_StringList URLGetParameters( string _url )
        {
            DRAROVEL_StringList res = new DRAROVEL_StringList();
            string query = URLGetQuery( _url );
            if ( IsStringEmpty( query ) )
                return res;
            // a fragment ends the query
            int h = query.IndexOf( '#' );
            if ( h >= 0 )
                query = query.Substring( 0, h );
            foreach ( string item in query.Split( '&' ) )
            {
                if ( item.Length == 0 )
                    continue;
                res.Add( item );
            }
            return res;
        }

        // Name of a "name=value" item of a query (the whole item when it has no '=').
        private static string urlItemName( string _item )
        {
            int eq = _item.IndexOf( '=' );
            return eq < 0 ? _item : _item.Substring( 0, eq );
        }

        // Decodes a value of a query: '+' is a space, %xx an escaped byte (UTF-8).
        private static string urlDecode( string _value )
        {
            string s = _value.Replace( '+', ' ' );
            try
            {
                return Uri.UnescapeDataString( s );
            }
            catch ( Exception )
            {
                return s;
            }
        }

        /// <summary>
        ///   Value of the first query parameter of _url named _name (names compared without
        ///   regard to case), decoded; "" when the URL has no such parameter.
        /// </summary>
        public static string URLGetParameterValue( string _url, string _name )
        {
            DRAROVEL_StringList lst = URLGetParameters( _url );
            try
            {
                for ( int i = 0; i < lst.Count; i++ )
                {
                    string item = lst[i];
                    if ( string.Compare( urlItemName( item ), _name, StringComparison.OrdinalIgnoreCase ) != 0 )
                        continue;
                    int eq = item.IndexOf( '=' );
                    return eq < 0 ? "" : urlDecode( item.Substring( eq + 1 ) );
                }
                return "";
            }
            finally
            {
                object obj = lst;
                FreeObject( ref obj );
            }
        }

        /// <summary>
        ///   _url without any query parameter named _name (names compared without regard to
        ///   case); the other parameters stay as written and in their order. A URL without such
        ///   a parameter is returned as it is.
        /// </summary>
        public static string URLDeleteParameter( string _url, string _name )
        {
            string query = URLGetQuery( _url );
            if ( IsStringEmpty( query ) )
                return _url;

            string fragment = "";
            int h = query.IndexOf( '#' );
            if ( h >= 0 )
            {
                fragment = query.Substring( h );
                query = query.Substring( 0, h );
            }

            string[] items = query.Split( '&' );
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool found = false;
            foreach ( string item in items )
            {
                if ( string.Compare( urlItemName( item ), _name, StringComparison.OrdinalIgnoreCase ) == 0 )
                {
                    found = true;
                    continue;
                }
                if ( item.Length == 0 )
                    continue;
                if ( sb.Length > 0 )
                    sb.Append( '&' );
                sb.Append( item );
            }
            if ( !found )
                return _url;
            return URLGetPath( _url ) + sb.ToString() + fragment;
        }

        #endregion

        #region layer path parameters

        /// <summary>
        ///   Reads the "NAME=value" parameters of a layer path into _list (cleared first): the
        ///   query parameters (decoded) of a server path (URL), else the lines of a parameter file
        ///   or of an embedded parameter text (see ReadSQLParamsFromPath).
        /// </summary>
        public static void ReadParamsFromPath( string _path, DRAROVEL_Strings _list )
        {
            if ( !IsServerPath( _path ) )
            {
                ReadSQLParamsFromPath( _path, _list );
                return;
            }

            _list.Clear();
            DRAROVEL_StringList lst = URLGetParameters( _path );
            try
            {
                for ( int i = 0; i < lst.Count; i++ )
                {
                    string item = lst[i];
                    int eq = item.IndexOf( '=' );
                    if ( eq <= 0 )
                        continue;
                    _list.Add( urlDecode( item.Substring( 0, eq ) ) + "=" + urlDecode( item.Substring( eq + 1 ) ) );
                }
            }
            finally
            {
                object obj = lst;
                FreeObject( ref obj );
            }
        }

        /// <summary>
        ///   Value of the parameter _key of a layer path (see ReadParamsFromPath); "" when the
        ///   path has no such parameter.
        /// </summary>
        public static string GetParamFromPath( string _path, string _key )
        {
            DRAROVEL_StringList lst = new DRAROVEL_StringList();
            try
            {
                ReadParamsFromPath( _path, lst );
                return lst.get_Values( _key );
            }
            finally
            {
                object obj = lst;
                FreeObject( ref obj );
            }
        }

        /// <summary>
        ///   Text parameter _name of a "NAME=value" list; _default when the list has no such
        ///   parameter.
        /// </summary>
        public static string LstReadString( DRAROVEL_Strings _lst, string _name, string _default )
        {
            if ( ( _lst == null ) || ( _lst.IndexOfName( _name ) < 0 ) )
                return _default;
            return _lst.get_Values( _name );
        }

        /// <summary>
        ///   Integer parameter _name of a "NAME=value" list; _default when the list has no such
        ///   parameter or its value is not an integer.
        /// </summary>
        public static int LstReadInteger( DRAROVEL_Strings _lst, string _name, int _default )
        {
            string s = LstReadString( _lst, _name, "" ).Trim();
            int res;
            if ( int.TryParse( s, System.Globalization.NumberStyles.Integer,
                               System.Globalization.CultureInfo.InvariantCulture, out res ) )
                return res;
            return _default;
        }

        /// <summary>
        ///   Floating point parameter _name of a "NAME=value" list, with a dot as the decimal
        ///   separator; _default when the list has no such parameter or its value is not a
        ///   number.
        /// </summary>
        public static double LstReadFloat( DRAROVEL_Strings _lst, string _name, double _default )
        {
            string s = LstReadString( _lst, _name, "" ).Trim();
            double res;
            if ( double.TryParse( s, System.Globalization.NumberStyles.Float,
                                  System.Globalization.CultureInfo.InvariantCulture, out res ) )
                return res;
            return _default;
        }

        #endregion

        #region names and kinds

        /// <summary>
        ///   User-Agent header the web layers send by default: a browser-compatible token
        ///   followed by _application, which names the client (a layer kind or an
        ///   application).
        /// </summary>
        public static string GetDefaultUserAgent( string _application )
        {
            if ( IsStringEmpty( _application ) )
                return "Mozilla/5.0 (compatible)";
            return "Mozilla/5.0 (compatible; " + _application + ")";
        }

        /// <summary>
        ///   Class name of _obj (Delphi ClassName); "" for null.
        /// </summary>
        public static string GetClassName( object _obj )
        {
            if ( _obj == null )
                return "";
            return _obj.GetType().Name;
        }

        /// <summary>
        ///   Kind of the content named by _type.
        /// </summary>
        /// <param name="_type">
        ///   a MIME type
        /// </param>
        /// <param name="_header">
        ///   true: _type is the Content-Type header of an answer: its parameters (after ';') are
        ///   dropped and only the image MIME types themselves count; false: _type is a format
        ///   named by a server (a capabilities list), which counts when it names the kind
        ///   anywhere ("image/png; mode=8bit", "image/png8", "jpeg" ...)
        /// </param>
        public static DRAROVEL_ContentType DecodeContentType( string _type, bool _header )
        {
            if ( IsStringEmpty( _type ) )
                return DRAROVEL_ContentType.Unknown;
            string s = _type.Trim().ToLowerInvariant();

            if ( _header )
            {
                int i = s.IndexOf( ';' );
                if ( i >= 0 )
                    s = s.Substring( 0, i ).Trim();
                switch ( s )
                {
                    case "image/gif":
                        return DRAROVEL_ContentType.Gif;
                    case "image/jpeg":
                    case "image/jpg":
                    case "image/pjpeg":
                        return DRAROVEL_ContentType.Jpeg;
                    case "image/png":
                    case "image/x-png":
                        return DRAROVEL_ContentType.Png;
                    case "image/tiff":
                    case "image/tif":
                    case "image/geotiff":
                        return DRAROVEL_ContentType.Tiff;
                    default:
                        return DRAROVEL_ContentType.Unknown;
                }
            }

            if ( s.Contains( "png" ) )
                return DRAROVEL_ContentType.Png;
            if ( s.Contains( "jpeg" ) || s.Contains( "jpg" ) )
                return DRAROVEL_ContentType.Jpeg;
            if ( s.Contains( "gif" ) )
                return DRAROVEL_ContentType.Gif;
            if ( s.Contains( "tif" ) )
                return DRAROVEL_ContentType.Tiff;
            return DRAROVEL_ContentType.Unknown;
        }

        #endregion
    }
}
