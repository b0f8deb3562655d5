// Runtime library of the port: the INI files of Delphi's IniFiles unit. TCustomIniFile is the
// abstract base (a file name and the section/key operations); TMemIniFile keeps the whole file in
// memory, reading it when created and writing it back on UpdateFile; TIniFile reads and writes
// the file on each call.
using System;
using System.Collections.Generic;
using LorlaRel.NDK;

namespace LorlaRel.RTL
{
  #region TCustomIniFile

  /// <summary>
  ///   Abstract INI file (Delphi TCustomIniFile): sections of "key=value" entries.
  /// </summary>
  public abstract class TCustomIniFile : DRAROVEL_ObjectDisposable
  {
    private readonly string FFileName;

    /// <summary>
    ///   Create an object for the file _fileName.
    /// </summary>
    /// <param name="_fileName">
    ///   path of the INI file
    /// </param>
    protected TCustomIniFile( string _fileName ) : base()
    {
      FFileName = _fileName ?? "";
    }

    /// <summary>
    ///   Path of the INI file.
    /// </summary>
    public string FileName
    {
      get { return FFileName; }
    }

    /// <summary>
    ///   Value of key _ident in section _section, or _default if there is none.
    /// </summary>
    public abstract string ReadString( string _section, string _ident, string _default );

    /// <summary>
    ///   Sets key _ident of section _section to _value (the section is created when missing).
    /// </summary>
    public abstract void WriteString( string _section, string _ident, string _value );

    /// <summary>
    ///   Puts the key names of section _section into _strings.
    /// </summary>
    public abstract void ReadSection( string _section, DRAROVEL_Strings _strings );

    /// <summary>
    ///   Puts the section names into _strings.
    /// </summary>
    public abstract void ReadSections( DRAROVEL_Strings _strings );

    /// <summary>
    ///   Puts the entries of section _section into _strings.
    /// </summary>
    public abstract void ReadSectionValues( string _section, DRAROVEL_Strings _strings );

    /// <summary>
    ///   Removes section _section with all its keys.
    /// </summary>
    public abstract void EraseSection( string _section );

    /// <summary>
    ///   Removes key _ident from section _section.
    /// </summary>
    public abstract void DeleteKey( string _section, string _ident );

    /// <summary>
    ///   Writes the content to the file.
    /// </summary>
    public abstract void UpdateFile();
  }

  #endregion

  #region TMemIniFile

  /// <summary>
  ///   INI file kept in memory (Delphi TMemIniFile). The file (if it exists) is read when the
  ///   object is created; changes stay in memory until UpdateFile writes them back. Section and
  ///   key names compare without regard to letter case; sections keep the order in which they
  ///   were read or added, and entries the order of their lines.
  /// </summary>
  public class TMemIniFile : TCustomIniFile
  {
    /// <summary>
    ///   One section: its name and its lines ("key=value", or a line without "=" kept as read).
    /// </summary>
    private sealed class T_section
    {
      internal string Name;
      internal List<string> Lines = new List<string>();
    }

    private readonly List<T_section> FSections = new List<T_section>();

    /// <summary>
    ///   Create the object and read the file _fileName; a missing file or an empty name gives an
    ///   empty object.
    /// </summary>
    /// <param name="_fileName">
    ///   path of the INI file
    /// </param>
    public TMemIniFile( string _fileName ) : base( _fileName )
    {
      loadValues();
    }

    #region private

    private void loadValues()
    {
      if ( !string.IsNullOrEmpty( FileName ) && System.IO.File.Exists( FileName ) )
      {
        DRAROVEL_StringList list = new DRAROVEL_StringList();
        try
        {
          list.LoadFromFile( FileName );
          SetStrings( list );
        }
        finally
        {
          object obj = list;
          __Global.FreeObject( ref obj );
        }
      }
      else
        Clear();
    }

    private T_section findSection( string _section )
    {
      foreach ( T_section s in FSections )
        if ( string.Equals( s.Name, _section, StringComparison.OrdinalIgnoreCase ) )
          return s;
      return null;
    }

    private T_section addSection( string _section )
    {
      T_section s = new T_section();
      s.Name = _section;
      FSections.Add( s );
      return s;
    }

    /// <summary>
    ///   Name part of an entry line (before the first "="), or "" for a line without "=".
    /// </summary>
    private static string nameOf( string _line )
    {
      int p = _line.IndexOf( '=' );
      return p < 0 ? "" : _line.Substring( 0, p );
    }

    private static int indexOfName( T_section _section, string _ident )
    {
      for ( int i = 0; i < _section.Lines.Count; i++ )
      {
        int p = _section.Lines[i].IndexOf( '=' );
        if ( p == _ident.Length &&
             string.Compare( _section.Lines[i], 0, _ident, 0, p, StringComparison.OrdinalIgnoreCase ) == 0 )
          return i;
      }
      return -1;
    }

    #endregion

    #region public

    /// <summary>
    ///   Removes every section.
    /// </summary>
    public void Clear()
    {
      FSections.Clear();
    }

    /// <summary>
    ///   Replaces the content by the INI text in _list. Lines are trimmed; empty lines and lines
    ///   starting with ';' are skipped; "[name]" starts a section (a name met again continues
    ///   that section); "key = value" becomes "key=value"; lines before the first section are
    ///   dropped.
    /// </summary>
    /// <param name="_list">
    ///   lines of INI text
    /// </param>
    public void SetStrings( DRAROVEL_Strings _list )
    {
      T_section section = null;
      Clear();
      for ( int i = 0; i < _list.Count; i++ )
      {
        string s = ( _list[i] ?? "" ).Trim();
        if ( s.Length == 0 || s[0] == ';' ) continue;
        if ( s[0] == '[' && s[s.Length - 1] == ']' )
        {
          string name = s.Substring( 1, s.Length - 2 ).Trim();
          section = findSection( name ) ?? addSection( name );
        }
        else if ( section != null )
        {
          int p = s.IndexOf( '=' );
          if ( p >= 0 )
            section.Lines.Add( s.Substring( 0, p ).Trim() + "=" + s.Substring( p + 1 ).Trim() );
          else
            section.Lines.Add( s );
        }
      }
    }

    /// <summary>
    ///   Appends the content to _list as INI text: for each section "[name]", its lines, then an
    ///   empty line.
    /// </summary>
    /// <param name="_list">
    ///   list to append to
    /// </param>
    public void GetStrings( DRAROVEL_Strings _list )
    {
      _list.BeginUpdate();
      try
      {
        foreach ( T_section s in FSections )
        {
          _list.Add( "[" + s.Name + "]" );
          foreach ( string l in s.Lines )
            _list.Add( l );
          _list.Add( "" );
        }
      }
      finally
      {
        _list.EndUpdate();
      }
    }

    /// <inheritdoc/>
    public override string ReadString( string _section, string _ident, string _default )
    {
      T_section s = findSection( _section );
      if ( s != null )
      {
        int i = indexOfName( s, _ident );
        if ( i >= 0 )
          return s.Lines[i].Substring( _ident.Length + 1 );
      }
      return _default;
    }

    /// <inheritdoc/>
    public override void WriteString( string _section, string _ident, string _value )
    {
      T_section s = findSection( _section ) ?? addSection( _section );
      string line = _ident + "=" + _value;
      int i = indexOfName( s, _ident );
      if ( i >= 0 )
        s.Lines[i] = line;
      else
        s.Lines.Add( line );
    }

    /// <summary>
    ///   Replaces the content of _strings by the key names of section _section ("" for a line
    ///   without "=").
    /// </summary>
    public override void ReadSection( string _section, DRAROVEL_Strings _strings )
    {
      _strings.BeginUpdate();
      try
      {
        _strings.Clear();
        T_section s = findSection( _section );
        if ( s != null )
          foreach ( string l in s.Lines )
            _strings.Add( nameOf( l ) );
      }
      finally
      {
        _strings.EndUpdate();
      }
    }

    /// <summary>
    ///   Replaces the content of _strings by the section names.
    /// </summary>
    public override void ReadSections( DRAROVEL_Strings _strings )
    {
      _strings.BeginUpdate();
      try
      {
        _strings.Clear();
        foreach ( T_section s in FSections )
          _strings.Add( s.Name );
      }
      finally
      {
        _strings.EndUpdate();
      }
    }

    /// <summary>
    ///   Replaces the content of _strings by the lines ("key=value") of section _section.
    /// </summary>
    public override void ReadSectionValues( string _section, DRAROVEL_Strings _strings )
    {
      _strings.BeginUpdate();
      try
      {
        _strings.Clear();
        T_section s = findSection( _section );
        if ( s != null )
          foreach ( string l in s.Lines )
            _strings.Add( l );
      }
      finally
      {
        _strings.EndUpdate();
      }
    }

    /// <inheritdoc/>
    public override void EraseSection( string _section )
    {
      T_section s = findSection( _section );
      if ( s != null )
        FSections.Remove( s );
    }

    /// <inheritdoc/>
    public override void DeleteKey( string _section, string _ident )
    {
      T_section s = findSection( _section );
      if ( s != null )
      {
        int i = indexOfName( s, _ident );
        if ( i >= 0 )
          s.Lines.RemoveAt( i );
      }
    }

    /// <summary>
    ///   Writes the content to FileName (system code page, as Delphi does).
    /// </summary>
    public override void UpdateFile()
    {
      DRAROVEL_StringList list = new DRAROVEL_StringList();
      try
      {
        GetStrings( list );
        list.SaveToFile( FileName );
      }
      finally
      {
        object obj = list;
        __Global.FreeObject( ref obj );
      }
    }

    #endregion
  }

  #endregion

  #region TIniFile

  /// <summary>
  ///   INI file read and written on each call (Delphi TIniFile): every read sees the file as it
  ///   is at that moment, every change is written to the file at once.
  /// </summary>
  public class TIniFile : TCustomIniFile
  {
    /// <summary>
    ///   Create an object for the file _fileName (nothing is read yet).
    /// </summary>
    /// <param name="_fileName">
    ///   path of the INI file
    /// </param>
    public TIniFile( string _fileName ) : base( _fileName )
    {
    }

    /// <summary>
    ///   Runs _action on the current content of the file; with _write the content is written
    ///   back afterwards.
    /// </summary>
    private void access( Action<TMemIniFile> _action, bool _write )
    {
      using ( TMemIniFile mem = new TMemIniFile( FileName ) )
      {
        _action( mem );
        if ( _write )
          mem.UpdateFile();
      }
    }

    /// <inheritdoc/>
    public override string ReadString( string _section, string _ident, string _default )
    {
      string result = _default;
      access( m => result = m.ReadString( _section, _ident, _default ), false );
      return result;
    }

    /// <inheritdoc/>
    public override void WriteString( string _section, string _ident, string _value )
    {
      access( m => m.WriteString( _section, _ident, _value ), true );
    }

    /// <inheritdoc/>
    public override void ReadSection( string _section, DRAROVEL_Strings _strings )
    {
      access( m => m.ReadSection( _section, _strings ), false );
    }

    /// <inheritdoc/>
    public override void ReadSections( DRAROVEL_Strings _strings )
    {
      access( m => m.ReadSections( _strings ), false );
    }

    /// <inheritdoc/>
    public override void ReadSectionValues( string _section, DRAROVEL_Strings _strings )
    {
      access( m => m.ReadSectionValues( _section, _strings ), false );
    }

    /// <inheritdoc/>
    public override void EraseSection( string _section )
    {
      access( m => m.EraseSection( _section ), true );
    }

    /// <inheritdoc/>
    public override void DeleteKey( string _section, string _ident )
    {
      access( m => m.DeleteKey( _section, _ident ), true );
    }

    /// <summary>
    ///   Every change is on disk already, so there is nothing left to write.
    /// </summary>
    public override void UpdateFile()
    {
    }
  }

  #endregion
}
