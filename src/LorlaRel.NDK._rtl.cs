namespace LorlaRel.NDK
{
    using System.Runtime.InteropServices;

    /// <summary>
    ///   Short accessors to the runtime of the kernel. The texts asked for by number are hidden
    ///   texts of the protected build: each comes back as the placeholder of the obfuscator
    ///   runtime (eRBOVaylL), never as plain text.
    /// </summary>
    public static class _rtl
    {
        /// <summary>Hidden text number <paramref name="_id"/> (placeholder).</summary>
        public static string Utils( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id ) ;
        }

        /// <summary>A plain literal passed through the runtime: given back as it is.</summary>
        public static string String( string _text )
        {
            return _text ;
        }

        /// <summary>
        ///   Tables of hidden texts: the element number alone makes the placeholder.
        /// </summary>
        public static class Resources
        {
            /// <summary>Table 3 of the hidden texts.</summary>
            public static readonly ResourceTable Resource_3 = new ResourceTable() ;

            /// <summary>A table of hidden texts read by element number.</summary>
            public sealed class ResourceTable
            {
                /// <summary>Hidden text number <paramref name="_id"/> (placeholder).</summary>
                public string this[ int _id ]
                {
                    get { return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id ) ; }
                }
            }
        }

        /// <summary>
        ///   Localized messages by key. No message table is present, so a
        ///   message stands as its own key (a missing resource in its plainest form).
        /// </summary>
        public static class Messages
        {
            /// <summary>Message of key <paramref name="_key"/>: the key itself.</summary>
            public static string GetString( string _key )
            {
                return _key ;
            }
        }

        /// <summary>Operating-system services.</summary>
        public static class Windows
        {
            /// <summary>Errors of the system calls.</summary>
            public static class Error_Api
            {
                /// <summary>
                ///   Error code of the last failed system (P/Invoke) call of this thread, as text
                ///   (the callers pass it as the reference text of an EGIS_Exception).
                /// </summary>
                public static string GetLastError()
                {
                    return Marshal.GetLastWin32Error().ToString( System.Globalization.CultureInfo.InvariantCulture ) ;
                }
            }
        }
    }

    /// <summary>
    ///   Hidden texts of the resource table by number: each comes back as the placeholder of the
    ///   obfuscator runtime (eRBOVaylL), never as plain text.
    /// </summary>
    public static class _rtl_Resource
    {
        /// <summary>Hidden text number <paramref name="_id"/> (placeholder).</summary>
        public static string GetResource( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id ) ;
        }
    }
}
