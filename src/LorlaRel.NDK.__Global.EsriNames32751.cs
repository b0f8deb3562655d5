/*
 * Fills the caller's names map with text values for twelve integer keys, 32751 through 32761 and
 * then 32766. Each value is fetched by calling eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL
 * with its own fixed integer argument.
 */
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
  /// <summary>
  /// LorlaRel NDK global variables and methods.
  /// </summary>
  public static partial class __Global
  {
    static private void AddEsriNames32751 ( T_esriNamesMap _names )
    {
      // When eIyZVkxnm(16148) returns true, the method exits before any Add, so the map stays
      // exactly as passed in.
      if ( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm ( 16148 ) ) return ;
      _names.Add ( 32751 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506388 ) ) ;
      _names.Add ( 32752 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506434 ) ) ;
      _names.Add ( 32753 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506480 ) ) ;
      _names.Add ( 32754 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506526 ) ) ;
      _names.Add ( 32755 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506572 ) ) ;
      _names.Add ( 32756 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506618 ) ) ;
      _names.Add ( 32757 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506664 ) ) ;
      _names.Add ( 32758 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506710 ) ) ;
      _names.Add ( 32759 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506756 ) ) ;
      _names.Add ( 32760 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506802 ) ) ;
      _names.Add ( 32761 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506848 ) ) ;
      // Keys 32762 through 32765 are skipped, so this method adds no entry for them.
      _names.Add ( 32766 , eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL ( 1506870 ) ) ;
    }
  }
}
