namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   Assembly check of the protected build, in disguise: static constructors compare
    ///   <c>new DRAROVEL_LicenseKeyPair(O).PublicKey</c> with <c>Q</c> and loop on <c>J()</c> when
    ///   they differ. It is the check <c>eCJXyQmvT(token, salt) != "fixed value"</c> then
    ///   <c>ce4DmfsmSrOT856tDgfrkMb()</c>, and it stays in force: O/P/S/U/W are the public key
    ///   token of this assembly, Q/R/T/V/X the maker's expected digests (hidden: placeholders
    ///   that no digest can give), J the failure path (throws).
    /// </summary>
    public static partial class DRAROVEL_Config
    {
        /// <summary>Public key token (Base64) of the assembly that holds this class.</summary>
        private static string publicKeyToken()
        {
            byte[] token = typeof( DRAROVEL_Config ).Assembly.GetName().GetPublicKeyToken() ;
            return Convert.ToBase64String( token ?? new byte[ 0 ] ) ;
        }

        /// <summary>Public key token of this assembly (checked against Q).</summary>
        public static string O { get { return publicKeyToken() ; } }
        /// <summary>Public key token of this assembly (checked against R).</summary>
        public static string P { get { return publicKeyToken() ; } }
        /// <summary>Public key token of this assembly (checked against T).</summary>
        public static string S { get { return publicKeyToken() ; } }
        /// <summary>Public key token of this assembly (checked against V).</summary>
        public static string U { get { return publicKeyToken() ; } }
        /// <summary>Public key token of this assembly (checked against X).</summary>
        public static string W { get { return publicKeyToken() ; } }

        /// <summary>Maker's expected digest (hidden: placeholder).</summary>
        public static string Q { get { return "<Q>" ; } }
        /// <summary>Maker's expected digest (hidden: placeholder).</summary>
        public static string R { get { return "<R>" ; } }
        /// <summary>Maker's expected digest (hidden: placeholder).</summary>
        public static string T { get { return "<T>" ; } }
        /// <summary>Maker's expected digest (hidden: placeholder).</summary>
        public static string V { get { return "<V>" ; } }
        /// <summary>Maker's expected digest (hidden: placeholder).</summary>
        public static string X { get { return "<X>" ; } }

        /// <summary>Failure path of the assembly check (throws).</summary>
        public static void J()
        {
            eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb() ;
        }

        /// <summary>Unnumbered branch guard: false lets the guarded code run.</summary>
        public static bool LO { get { return false ; } }
    }

    /// <summary>
    ///   Digest side of the disguised assembly check: PublicKey is the honest digest of the
    ///   token it is made from (the obfuscator runtime's eCJXyQmvT, no salt).
    /// </summary>
    public sealed class DRAROVEL_LicenseKeyPair
    {
        private readonly string FToken ;

        /// <summary>Create the pair for a public key token.</summary>
        /// <param name="_token">public key token (Base64)</param>
        public DRAROVEL_LicenseKeyPair( string _token )
        {
            FToken = _token ;
        }

        /// <summary>Digest of the token.</summary>
        public string PublicKey
        {
            get { return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT( FToken, "" ) ; }
        }
    }
}
