/*
 * Declares internal License subclasses: an abstract base that holds a Type field, and two concrete
 * licenses whose LicenseKey returns a constant string and whose Dispose does nothing.
 */
using System;
using System.Windows ;
using System.ComponentModel;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK {
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  internal abstract class TDALicenseProvider : System.ComponentModel.License
  {
    protected TDALicenseProvider() : base() { }
	protected	Type FType				;
  }

  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  internal class TDALicense : TDALicenseProvider
  {
    public override string LicenseKey {
      get {
        return "" ;
      }
    }

    public override void Dispose(){
    }

  }

  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  internal class TDALicenseControl : TDALicenseProvider
  {

    /// <summary>
    /// Stores the given type in the inherited FType field; TDALicense has no constructor that sets
    /// it, so its FType stays null.
    /// </summary>
    public TDALicenseControl(Type AType ) : base() {
      FType = AType ;
    }

    public override string LicenseKey {
      get {
        return "" ;
      }
    }

    public override void Dispose(){
    }

  }
}
