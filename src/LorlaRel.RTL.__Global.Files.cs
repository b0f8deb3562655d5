// Runtime library of the port: files, directories and paths (Delphi SysUtils).
using System;
using System.IO;

namespace LorlaRel.RTL
{
  public static partial class __Global
  {
    /// <summary>True when the file _path exists (a directory is not a file).</summary>
    public static bool FileExists( string _path )
    {
      return !string.IsNullOrEmpty( _path ) && File.Exists( _path );
    }

    /// <summary>True when the directory _path exists.</summary>
    public static bool DirectoryExists( string _path )
    {
      return !string.IsNullOrEmpty( _path ) && Directory.Exists( _path );
    }

    /// <summary>
    ///   Deletes the file _path; false when it does not exist or cannot be deleted.
    /// </summary>
    public static bool DeleteFile( string _path )
    {
      if ( !FileExists( _path ) ) return false;
      try { File.Delete( _path ); return true; }
      catch ( IOException ) { return false; }
      catch ( UnauthorizedAccessException ) { return false; }
    }

    /// <summary>
    ///   Renames (moves) the file or directory _old to _new; false when _old is missing, _new
    ///   exists already or the move fails.
    /// </summary>
    public static bool RenameFile( string _old, string _new )
    {
      if ( string.IsNullOrEmpty( _old ) || string.IsNullOrEmpty( _new ) ) return false;
      try
      {
        if ( File.Exists( _new ) || Directory.Exists( _new ) ) return false;
        if ( File.Exists( _old ) ) { File.Move( _old, _new ); return true; }
        if ( Directory.Exists( _old ) ) { Directory.Move( _old, _new ); return true; }
        return false;
      }
      catch ( IOException ) { return false; }
      catch ( UnauthorizedAccessException ) { return false; }
    }

    /// <summary>
    ///   Copies the file _src to _dst (Windows CopyFile); with _failIfExists an existing _dst
    ///   makes it fail. False when the copy fails.
    /// </summary>
    public static bool CopyFile( string _src, string _dst, bool _failIfExists )
    {
      if ( !FileExists( _src ) || string.IsNullOrEmpty( _dst ) ) return false;
      try { File.Copy( _src, _dst, !_failIfExists ); return true; }
      catch ( IOException ) { return false; }
      catch ( UnauthorizedAccessException ) { return false; }
    }

    /// <summary>
    ///   Makes _dir the current directory; raises IOException when it cannot.
    /// </summary>
    public static void ChDir( string _dir )
    {
      try { Directory.SetCurrentDirectory( _dir ); }
      catch ( Exception e ) when ( !( e is IOException ) )
      {
        throw new IOException( "Cannot change the current directory to '" + _dir + "'", e );
      }
    }

    /// <summary>
    ///   Current directory (Delphi GetDir; the drive number _drive is ignored, 0 being the
    ///   current drive).
    /// </summary>
    public static void GetDir( int _drive, ref string _dir )
    {
      _dir = Directory.GetCurrentDirectory();
    }

    /// <summary>
    ///   Characters that end a directory part in _path: '\' and '/' everywhere, and the drive
    ///   colon on Windows.
    /// </summary>
    private static int lastDelimiter( string _path )
    {
      string delims = Path.DirectorySeparatorChar == '\\' ? "\\/:" : "\\/";
      return _path.LastIndexOfAny( delims.ToCharArray() );
    }

    /// <summary>
    ///   Name and extension of the file of _path (the part after the last delimiter).
    /// </summary>
    public static string ExtractFileName( string _path )
    {
      if ( string.IsNullOrEmpty( _path ) ) return "";
      return _path.Substring( lastDelimiter( _path ) + 1 );
    }

    /// <summary>
    ///   Directory part of _path without its final delimiter, except for a root ("C:\", "/").
    /// </summary>
    public static string ExtractFileDir( string _path )
    {
      if ( string.IsNullOrEmpty( _path ) ) return "";
      int i = lastDelimiter( _path );
      if ( i < 0 ) return "";
      // As Delphi: the final separator is dropped unless the character before it is itself a
      // delimiter (a root such as "C:\" or "/").
      if ( i > 0 && ( _path[i] == '\\' || _path[i] == '/' ) && lastDelimiter( _path.Substring( 0, i ) ) != i - 1 )
        return _path.Substring( 0, i );
      return _path.Substring( 0, i + 1 );
    }

    /// <summary>
    ///   Absolute form of _path: a URL or an absolute path is kept (normalised), a relative path
    ///   is taken relative to _dir (to the current directory when _dir is empty). On a system
    ///   that separates with '/', '\' separators of a relative path are read as '/'.
    /// </summary>
    public static string GetPathAbsolute( string _dir, string _path )
    {
      if ( string.IsNullOrEmpty( _path ) ) return _path ?? "";
      if ( _path.Contains( "://" ) ) return _path;
      string p = _path;
      if ( Path.DirectorySeparatorChar == '/' && !( p.Length >= 2 && p[1] == ':' ) ) p = p.Replace( '\\', '/' );
      try
      {
        if ( Path.IsPathRooted( p ) ) return Path.GetFullPath( p );
        string d = string.IsNullOrEmpty( _dir ) ? Directory.GetCurrentDirectory() : _dir;
        if ( Path.DirectorySeparatorChar == '/' ) d = d.Replace( '\\', '/' );
        return Path.GetFullPath( Path.Combine( d, p ) );
      }
      catch ( ArgumentException ) { return _path; }
      catch ( NotSupportedException ) { return _path; }
    }
  }

  /// <summary>
  ///   SysUtils unit routines called with their unit name.
  /// </summary>
  public static class SysUtils
  {
    /// <summary>Deletes the file _path (see __Global.DeleteFile).</summary>
    public static bool DeleteFile( string _path )
    {
      return __Global.DeleteFile( _path );
    }

    /// <summary>Renames the file _old to _new (see __Global.RenameFile).</summary>
    public static bool RenameFile( string _old, string _new )
    {
      return __Global.RenameFile( _old, _new );
    }
  }

  /// <summary>
  ///   System unit routines called with their unit name.
  /// </summary>
  public static class SystemUnit
  {
    /// <summary>Resizes a string (see __Global.SetLength).</summary>
    public static void SetLength( ref string _s, int _len ) { __Global.SetLength( ref _s, _len ); }

    /// <summary>Resizes a dynamic array (see __Global.SetLength).</summary>
    public static void SetLength<T>( ref T[] _a, int _len ) { __Global.SetLength( ref _a, _len ); }

    /// <summary>Resizes an array of arrays (see __Global.SetLength).</summary>
    public static void SetLength<T>( ref T[][] _a, int _len1, int _len2 ) { __Global.SetLength( ref _a, _len1, _len2 ); }

    /// <summary>Resizes a two-dimensional array (see __Global.SetLength).</summary>
    public static void SetLength<T>( ref T[,] _a, int _len1, int _len2 ) { __Global.SetLength( ref _a, _len1, _len2 ); }

    /// <summary>Rounds to the nearest integer, halves to even (see __Global.Round).</summary>
    public static long Round( double _v ) { return __Global.Round( _v ); }

    /// <summary>Number of elements of _a.</summary>
    public static int Length<T>( T[] _a ) { return __Global.Length( _a ); }

    /// <summary>Number of characters of _s.</summary>
    public static int Length( string _s ) { return __Global.Length( _s ); }

    /// <summary>Removes characters of a string (see __Global.Delete).</summary>
    public static void Delete( ref string _s, int _index, int _count ) { __Global.Delete( ref _s, _index, _count ); }
  }
}
