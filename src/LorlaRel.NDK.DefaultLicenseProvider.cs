using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK {

  /// <summary>
  ///   Licence provider of DRAROVEL_BaseControl (and so of the viewer). This build holds no
  ///   licence and no key: the provider grants none, to any type, in any context.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DefaultLicenseProvider : System.ComponentModel.LicenseProvider
  {
    /// <summary>
    ///   Gives no licence. With _allowExceptions the refusal is a LicenseException, otherwise
    ///   the answer is null (which LicenseManager.Validate turns into a LicenseException).
    /// </summary>
    /// <param name="_context">licence context (design or run time); not consulted</param>
    /// <param name="_type">type asking for a licence</param>
    /// <param name="_instance">object asking for a licence</param>
    /// <param name="_allowExceptions">true if the refusal may be thrown</param>
    /// <returns>null: no licence</returns>
    public override License GetLicense( LicenseContext _context, Type _type, object _instance, bool _allowExceptions )
    {
      if ( _allowExceptions )
        throw new LicenseException( _type, _instance, "No licence: the licence provider refused." ) ;
      return null ;
    }
  }
}
