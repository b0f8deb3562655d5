// Runtime library of the port: Delphi's TRegistry over Microsoft.Win32.Registry (the Windows
// registry; Mono keeps an emulated registry of its own elsewhere, so the same calls work there).
using System;
using Microsoft.Win32;

namespace LorlaRel.RTL
{
  /// <summary>
  ///   Access to the registry (Delphi TRegistry): choose RootKey, open a key with OpenKey, read
  ///   its values, CloseKey.
  /// </summary>
  public class TRegistry : IDisposable
  {
    private uint FRootKey;
    private RegistryKey FCurrentKey;
    private string FCurrentPath;
    private bool FOwnsKey;

    /// <summary>
    ///   Registry object on HKEY_CURRENT_USER with no key open.
    /// </summary>
    public TRegistry()
    {
      FRootKey = __Global.HKEY_CURRENT_USER;
      FCurrentPath = "";
    }

    #region private

    private RegistryKey rootKey()
    {
      switch ( FRootKey )
      {
        case 0x80000000u: return Registry.ClassesRoot;
        case 0x80000001u: return Registry.CurrentUser;
        case 0x80000002u: return Registry.LocalMachine;
        case 0x80000003u: return Registry.Users;
        case 0x80000005u: return Registry.CurrentConfig;
        default: throw new ArgumentException( "Unknown registry root key" );
      }
    }

    #endregion

    /// <summary>
    ///   Predefined key (HKEY_CURRENT_USER, HKEY_LOCAL_MACHINE ...) the paths start from; setting
    ///   it closes the open key.
    /// </summary>
    public uint RootKey
    {
      get { return FRootKey; }
      set
      {
        if ( value != FRootKey )
        {
          CloseKey();
          FRootKey = value;
        }
      }
    }

    /// <summary>
    ///   Opens key _key: a path starting with '\' is taken from RootKey, another one from the
    ///   open key (or RootKey if none). With _canCreate a missing key is created. The key is
    ///   opened for writing where that is allowed, else for reading. Gives false if the key
    ///   cannot be opened.
    /// </summary>
    public bool OpenKey( string _key, bool _canCreate )
    {
      string rel = _key ?? "";
      bool absolute = rel.StartsWith( "\\" );
      rel = rel.Trim( '\\' );
      string path = absolute || FCurrentKey == null || FCurrentPath.Length == 0
                    ? rel
                    : ( rel.Length == 0 ? FCurrentPath : FCurrentPath + "\\" + rel );
      RegistryKey key = null;
      try
      {
        RegistryKey root = rootKey();
        if ( path.Length == 0 )
          key = root;
        else
        {
          try
          {
            key = _canCreate ? root.CreateSubKey( path ) : root.OpenSubKey( path, true );
          }
          catch ( Exception e ) when ( e is System.Security.SecurityException || e is UnauthorizedAccessException )
          {
            key = root.OpenSubKey( path, false );
          }
        }
      }
      catch ( Exception )
      {
        key = null;
      }
      if ( key == null ) return false;
      CloseKey();
      FCurrentKey = key;
      FCurrentPath = path;
      // A predefined root key is shared and must never be closed.
      FOwnsKey = path.Length != 0;
      return true;
    }

    /// <summary>
    ///   Closes the open key.
    /// </summary>
    public void CloseKey()
    {
      if ( FCurrentKey != null )
      {
        if ( FOwnsKey ) FCurrentKey.Close();
        FCurrentKey = null;
      }
      FCurrentPath = "";
    }

    /// <summary>
    ///   String value _name of the open key; "" if there is no such value. Fails if no key is
    ///   open or the value is not a string.
    /// </summary>
    public string ReadString( string _name )
    {
      if ( FCurrentKey == null )
        throw new InvalidOperationException( "No registry key is open" );
      object v = FCurrentKey.GetValue( _name );
      if ( v == null ) return "";
      if ( v is string ) return (string)v;
      throw new InvalidCastException( string.Format( "Invalid data type for '{0}'", _name ) );
    }

    /// <summary>
    ///   Closes the open key.
    /// </summary>
    public void Dispose()
    {
      CloseKey();
    }
  }
}
