namespace LorlaRel.RTL
{
    /// <summary>
    ///   Signature check of the assembly that the static constructors of the params classes run:
    ///   the digest of the public key token must equal the maker's value, else the failure path of
    ///   the protection runs (it never returns). It stays in force: an unsigned build fails it.
    /// </summary>
    public static class GisSignVerify
    {
        public static void Verify( string _expected, byte[] _token )
        {
            string digest = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(
                              System.Convert.ToBase64String( _token ?? new byte[0] ), "" ) ;
            if ( digest != _expected )
                while ( true ) eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb() ;
        }
    }
}
