namespace LorlaRel.NDK
{
    using System;
    using System.IO;
    using System.Net;

    /// <summary>
    ///   Result of __Global.HttpFetch.
    /// </summary>
    public struct DRAROVEL_HttpResponse
    {
        /// <summary>
        ///   HTTP status code of the answer (200 = OK, 404, 503 ...), or a code of the fetch
        ///   itself when no answer came: 1 = request failed (bad URL, host not found, refused),
        ///   2 = timed out, 3 = transfer not completed (connection broken or aborted through the
        ///   busy event).
        /// </summary>
        public int Status;

        /// <summary>
        ///   Body of the answer (also of an error answer), positioned at its start; the stream
        ///   given to HttpFetch when there was one, else a new MemoryStream owned by the caller;
        ///   null when no answer came.
        /// </summary>
        public Stream Stream;

        /// <summary>
        ///   Content-Type header of the answer ("" when none).
        /// </summary>
        public string ContentType;
    }

    public static partial class __Global
    {
        /// <summary>Status of HttpFetch: the request failed before any answer.</summary>
        internal const int GIS_HTTP_FETCH_FAILED = 1;
        /// <summary>Status of HttpFetch: the request timed out.</summary>
        internal const int GIS_HTTP_FETCH_TIMEOUT = 2;
        /// <summary>Status of HttpFetch: the transfer was not completed.</summary>
        internal const int GIS_HTTP_FETCH_NOTCOMPLETED = 3;

        /// <summary>
        ///   Fetches _url with an HTTP(S) GET.
        /// </summary>
        /// <param name="_url">address</param>
        /// <param name="_stream">stream that receives the body; null for a new MemoryStream</param>
        /// <param name="_busy">progress event (bytes read of the content length); a handler
        ///   that sets Abort stops the transfer</param>
        /// <param name="_redirect">follow redirections</param>
        /// <param name="_timeout">timeout in milliseconds; 0 or less for the default</param>
        /// <param name="_agent">User-Agent header; "" for none</param>
        /// <param name="_user">user name of a basic/digest authentication; "" for none</param>
        /// <param name="_pass">password of the authentication</param>
        /// <returns>status, body and content type</returns>
        public static DRAROVEL_HttpResponse HttpFetch( string _url, Stream _stream,
                                                       DRAROVEL_BusyEvent _busy, bool _redirect,
                                                       int _timeout, string _agent,
                                                       string _user, string _pass )
        {
            DRAROVEL_HttpResponse res = new DRAROVEL_HttpResponse();
            res.ContentType = "";
            HttpWebResponse answer = null;
            try
            {
                HttpWebRequest req;
                try
                {
                    req = (HttpWebRequest)WebRequest.Create( _url );
                }
                catch ( Exception )
                {
                    res.Status = GIS_HTTP_FETCH_FAILED;
                    return res;
                }
                req.Method = "GET";
                req.AllowAutoRedirect = _redirect;
                if ( _timeout > 0 )
                {
                    req.Timeout = _timeout;
                    req.ReadWriteTimeout = _timeout;
                }
                if ( !string.IsNullOrEmpty( _agent ) )
                    req.UserAgent = _agent;
                if ( !string.IsNullOrEmpty( _user ) )
                    req.Credentials = new NetworkCredential( _user, _pass ?? "" );

                try
                {
                    answer = (HttpWebResponse)req.GetResponse();
                }
                catch ( WebException e )
                {
                    answer = e.Response as HttpWebResponse;
                    if ( answer == null )
                    {
                        res.Status = e.Status == WebExceptionStatus.Timeout
                                     ? GIS_HTTP_FETCH_TIMEOUT
                                     : GIS_HTTP_FETCH_FAILED;
                        return res;
                    }
                }

                res.Status      = (int)answer.StatusCode;
                res.ContentType = answer.ContentType ?? "";
                res.Stream      = _stream ?? new MemoryStream();
                long start = res.Stream.CanSeek ? res.Stream.Position : 0;
                long total = answer.ContentLength;
                try
                {
                    using ( Stream body = answer.GetResponseStream() )
                    {
                        byte[] buf = new byte[65536];
                        long done = 0;
                        int n;
                        while ( ( n = body.Read( buf, 0, buf.Length ) ) > 0 )
                        {
                            res.Stream.Write( buf, 0, n );
                            done += n;
                            if ( _busy != null )
                            {
                                using ( DRAROVEL_BusyEventArgs e = new DRAROVEL_BusyEventArgs(
                                          (int)Math.Min( done, int.MaxValue ),
                                          total > 0 ? (int)Math.Min( total, int.MaxValue ) : -1 ) )
                                {
                                    _busy( null, e );
                                    if ( e.Abort )
                                    {
                                        res.Status = GIS_HTTP_FETCH_NOTCOMPLETED;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch ( WebException e )
                {
                    res.Status = e.Status == WebExceptionStatus.Timeout
                                 ? GIS_HTTP_FETCH_TIMEOUT
                                 : GIS_HTTP_FETCH_NOTCOMPLETED;
                }
                catch ( IOException )
                {
                    res.Status = GIS_HTTP_FETCH_NOTCOMPLETED;
                }
                if ( res.Stream.CanSeek )
                    res.Stream.Position = start;
                return res;
            }
            finally
            {
                if ( answer != null )
                    answer.Close();
            }
        }
    }
}
