namespace LorlaRel.RTL
{
    /// <summary>
    ///   Library texts of the protected build by number: hidden texts, each given back as the
    ///   placeholder of the obfuscator runtime (eRBOVaylL), never as plain text.
    /// </summary>
    public static class Lib
    {
        /// <summary>Hidden text number <paramref name="_id"/> (placeholder).</summary>
        public static string TextData( int _id )
        {
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id ) ;
        }
    }
}
