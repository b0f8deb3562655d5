namespace LorlaRel.NDK
{
    public static partial class __Global
    {
        /// <summary>
        ///   Hidden text kept at an offset of the protected resources ("resource:offset"): decodes
        ///   nothing, gives the placeholder of the offset's number.
        /// </summary>
        internal static string lJKEgeyo4Gb4en( string _key )
        {
            int pos = _key.LastIndexOf( ':' ) ;
            return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(
                     int.Parse( _key.Substring( pos + 1 ), System.Globalization.CultureInfo.InvariantCulture ) ) ;
        }
    }
}
