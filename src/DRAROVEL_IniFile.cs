/*
 * Holds an INI file in memory and writes it back on request. Text lines are parsed into a
 * case-insensitive map from section name to a case-insensitive key/value map, and a separate list
 * keeps the section names in the order they were first met. The constructor fills both through
 * load and SetStrings. Reads and writes then touch only these maps, and UpdateFile writes them out
 * through GetStrings. ReadString caches the last section it found in lsec/ldic, so every path that
 * frees or replaces section maps resets that cache.
 */
namespace LorlaRel.NDK {
	using System;
	using System.IO;
	using System.Text;
	using System.Collections.Generic;
	using LorlaRel.RTL;

	#pragma warning disable 1591

	#region DRAROVEL_IniFile

	/// <summary>
	/// Implementation of <see cref="LorlaRel.RTL.TCustomIniFile"/>.
	/// </summary>
	public class DRAROVEL_IniFile : TCustomIniFile {
	
		/// <summary>
		/// sections and lines must stay in step: builder adds to both, EraseSection removes from
		/// both, and GetStrings looks up every name from lines in sections.
		/// </summary>
		TDictionary<string, TDictionary<string, string>>   sections ;
		string file_name;
		DRAROVEL_Strings lines;
		/// <summary>
		/// Cache for ReadString. ldic is the live map of section lsec, and it is null after any
		/// reset.
		/// </summary>
		string lsec;
		TDictionary<string, string> ldic;
		/// <summary>
		/// Creates the map for a new section and registers it in both containers. If an Add throws,
		/// the fresh map is freed and the exception is passed on.
		/// </summary>
		TDictionary<string, string>	builder( string _sname ) {
			string section = _sname;
			TDictionary<string, string> def ;
			def = new TDictionary<string, string>( StringComparer.OrdinalIgnoreCase );
			try
			{
				sections.Add( section, def );
				lines.Add( section );
			}
			catch
			{
				object obj = def;
				__Global.FreeObject( ref obj );
				def = ( TDictionary<string, string> )obj;
				throw;
			}
			return def;
		}

		void load() { 
			// With no file name or no such file, the instance simply starts empty.
			if( !string.IsNullOrEmpty( file_name ) && __Global.SafeFileExists( file_name ) ) {
				DRAROVEL_StringList slist = new DRAROVEL_StringList();
				try
				{
					slist.LoadFromFile( file_name );
					SetStrings( slist );
				} finally {
					object obj = slist;
					__Global.FreeObject( ref obj );
					slist = ( DRAROVEL_StringList )obj;
				}
			} else {
				Clear();
			}
		}

		/// <inheritdoc/>
		protected override void doDestroy( ) { 
			// Clear frees each section map before the outer containers themselves are freed.
			if( sections != null ) {
				Clear();
			}

			object obj = sections;
			__Global.FreeObject( ref obj );
			sections = ( TDictionary<string, TDictionary<string, string>> )obj;

			obj = lines;
			__Global.FreeObject( ref obj );
			lines = ( DRAROVEL_Strings )obj;

			base.doDestroy();
		}

		/// <summary>
		/// Create instance based on a file.
		/// </summary>
		/// <param name="_fileName">
		/// file name
		/// </param>
		public DRAROVEL_IniFile( string _fileName
		) : base( _fileName )
		{
			file_name = _fileName;
			sections  = new TDictionary<string, TDictionary<string, string>>( StringComparer.OrdinalIgnoreCase );
			lines     = new DRAROVEL_StringList();

			load();
		}

		/// <summary>
		/// Clear lines.
		/// </summary>
		public void Clear(
		)
		{
			// Frees every section map, then empties both containers and drops the cache so
			// ReadString cannot hand back a freed map.
			if( sections != null ) {
				foreach ( var obj in sections )
					__Global.FreeObjectNotNil( obj.Value );
			}
			sections.Clear();
			lines.Clear();
			lsec = "";
			ldic = null;
		 }

		/// <inheritdoc/>
		public override void UpdateFile() {
			DRAROVEL_StringList curr = new DRAROVEL_StringList();
			try
			{
				GetStrings( curr );
		
				// GetStrings starts with "[name]" whenever a section exists, so a saved file with
				// sections begins with an empty line.
				if( ( curr.Count > 0 ) && !string.IsNullOrEmpty( curr[ 0 ] ) ) {
					curr.Insert( 0, "" );
				}
				curr.SaveToFile( file_name, Encoding.UTF8 );
			} finally {
				object obj = curr;
				__Global.FreeObject( ref obj );
				curr = ( DRAROVEL_StringList )obj;
			}
		}

		/// <inheritdoc/>
		public override void DeleteKey(
			string _section,
			string _ident
		 )
		{
			TDictionary<string, string> def;
			// A missing section or key is silently ignored.
			if( sections.TryGetValue( _section, out def ) ) {
				def.Remove( _ident );
			}
		}

		/// <inheritdoc/>
		public override void EraseSection(
			string _section
		)
		{
			TDictionary<string, string> def ;
			if( sections.TryGetValue( _section, out def ) ) //section exists
			{ 
				int i ;
				object obj = def;
				__Global.FreeObject( ref obj );
				def = ( TDictionary<string, string> )obj;
				sections.Remove( _section );
				// ldic may point at the map just freed, so the cache is dropped.
				lsec = "";
				ldic = null;
				i = lines.IndexOf( _section );
				if ( i >= 0 ) lines.Delete( i );
			}
		}

		/// <inheritdoc />
		public override void ReadSection(
			string _section,
			DRAROVEL_Strings _strings
		)
		{
			TDictionary<string, string> def ;
			_strings.BeginUpdate() ;
			try {
				_strings.Clear();
				// Yields "key=value" lines in dictionary order, while ReadSectionValues yields
				// "key: value".
				if( sections.TryGetValue( _section, out def ) && def != null ) {
					foreach ( var entry in def ) {
						_strings.Add( String.Format( "{0}={1}", entry.Key, entry.Value ) );
					}
				}
			} finally {
				_strings.EndUpdate() ;
			}
		}

		public bool TestSection(
			string _section
		 )
		{
			return sections.ContainsKey( _section ) ;
		}

		/// <inheritdoc/>
		public override void ReadSections(
			DRAROVEL_Strings _strings
		)
		{
			// Appends section names without clearing _strings first, unlike ReadSection.
			_strings.AddStrings( lines );
		}

		/// <inheritdoc />
		public override void ReadSectionValues(
			string _section,
			DRAROVEL_Strings _strings
		)
		{
			TDictionary<string, string> def;
			_strings.BeginUpdate() ;
			try {
				_strings.Clear();
				if( sections.TryGetValue( _section, out def ) && def != null ) {
					foreach ( var entry in def ) {
						_strings.Add( String.Format( "{0}: {1}", entry.Key, entry.Value ) );
					}
				}
			} finally {
				_strings.EndUpdate() ;
			}
		}

		/// <inheritdoc/>
		public override string ReadString(
			string _section,
			string _ident,
			string _default
		)
		{
			TDictionary<string, string> def;
			string str ;
			// The != check compares exact text, so "Main" then "MAIN" takes the lookup path again
			// and re-caches. A missing section leaves the previous cache untouched.
			if( lsec != _section || ldic == null ) {
				if( sections.TryGetValue( _section, out def ) ) { 
					ldic = def;
					lsec = _section;
	
					if( def.TryGetValue( _ident, out str ) ) {
						return str;
					}
				}
			} else {
				if( ldic.TryGetValue( _ident, out str ) ) {
					return str;
				}
			}

			return _default;
		}

		/// <inheritdoc/>
		public override void WriteString(
			string _section,
			string _ident,
			string _value
		)
		{ 
			TDictionary<string, string> def;
			// Sections are created on demand. Because the existing map is changed in place, a
			// cached ldic sees the new value.
			if( !sections.TryGetValue( _section, out def ) ) { 
				def = builder( _section ) ;
			}
			if( !def.ContainsKey( _ident ) ) {
				def.Add( _ident, _value );
			} else {
				def[_ident] = _value;
			}
		}

		/// <summary>
		/// Set current INI File.
		/// </summary>
		/// <param name="_list">
		/// strings
		/// </param>
		public void SetStrings(
			DRAROVEL_Strings _list
		) {
			lsec = "";
			ldic = null;
			TDictionary<string, string> dic = null;

			Clear();
			for ( int i = 0; i < _list.Count; i++ ) {
				// Lines are trimmed, and empty or ';' lines are skipped. Key lines before the
				// first header are dropped because dic is still null.
				string line = LorlaRel.RTL.__Global.Trim( _list[i] );
				if( !string.IsNullOrEmpty( line ) && ( line[__Global.StringFirst()] != ';' ) ) {
					if( ( line[__Global.StringFirst()] == '[' ) && ( line[__Global.StringLast( line )] == ']' ) ) {
						// Strips the brackets and trims, so "[ Main ]" becomes section "Main".
						LorlaRel.RTL.__Global.Delete( ref line, __Global.StringFirst(), 1 );
						LorlaRel.RTL.__Global.SetLength( ref line, line.Length - 1 );
						dic = builder( LorlaRel.RTL.__Global.Trim( line ) ) ;
					} else {
						if( dic != null ) {
							// Splits at the first '=', and lines without one are dropped. For
							// example, "name = Bob" gives key "name" and value "Bob", and the
							// value runs to the end of the line.
							int intf = LorlaRel.RTL.__Global.Pos( "=", line );
							if( intf >= __Global.StringFirst() ) {
								dic.Add( LorlaRel.RTL.__Global.TrimRight( LorlaRel.RTL.__Global.Copy( line, __Global.StringFirst(), intf - __Global.StringFirst() ) ), LorlaRel.RTL.__Global.TrimLeft( LorlaRel.RTL.__Global.Copy( line, intf + 1, 32767 ) ) );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Get current INI File.
		/// </summary>
		/// <param name="_list">
		/// strings
		/// </param>
		public void GetStrings(
			DRAROVEL_Strings _list
		) {
			_list.BeginUpdate() ;
			DRAROVEL_StringList tsl = new DRAROVEL_StringList() ;
			try {
				for ( int i = 0; i < lines.Count; i++ ) {
					// Each section is written as its header, its key lines, then an empty line.
					// tsl is reused and cleared for every section.
					TDictionary<string, string> def = sections[lines[i]];
					_list.Add( "[" + lines[i] + "]" );
					if( ( def != null ) && ( def != null ) ) {
						foreach ( var entry in def ) {
							tsl.Add( String.Format( "{0}={1}", entry.Key, entry.Value ) );
						}
					}
					// Sorting the "key=value" text orders the output by key rather than by
					// insertion order.
					tsl.Sort();
					_list.AddStrings( tsl );
					_list.Add( "" );
					tsl.Clear();
				} 
			} finally {
				object obj = tsl;
				__Global.FreeObject( ref obj );
				tsl = ( DRAROVEL_StringList )obj;
				_list.EndUpdate() ;
			}
		}

		/// <summary>
		/// Get fastest access to the last section.
		/// </summary>
		public TDictionary<string, string> LastSec {
			// Returns the live cached map, so changes made through it go straight into the file
			// data. It is null until ReadString has found a section since the last reset.
			get {
				return ldic;
			}
		}
	}
	#endregion
}
