using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using LorlaRel.RTL;

using System.Drawing.Text;

using System.Drawing.Drawing2D;

using System.Drawing.Imaging;

using LorlaRel.NDK ;

using System.Data;

namespace LorlaRel.NDK
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_Ini : DRAROVEL_ObjectDisposable
	{
		#region Private

		internal DRAROVEL_IniFile FIniObj ;
		internal string FSection ;
		internal bool FMustSave ;
		internal bool FUseRelativePath ;
		internal int FSysCodePage ;
		internal bool FWriteFull ;
		internal int FGisCodePage ;

		private string 	FPath ;
		private string 	FSavePoint ;
		private int 	FSectionCount ;
		private int 	FSubSectionCount ;
		private int 	FSectionIndex ;
		private int 	FLayerNo ;
		private int 	FSubLayerNo ;

		private Encoding FSysEncoding ;
		private Encoding FGisEncoding ;

		private void setSysCodePage (
			System.Int32 _value
		) {
			// A code page that the platform does not support raises an exception, which is
			// swallowed. The previous code page and encoding are kept.
			if ( _value != SysCodePage )
				try {
					System.Text.Encoding
						encoding = System.Text.Encoding.GetEncoding( _value )
					;
					FSysCodePage = _value ;
					if( FSysEncoding != null )
					{
						Object obj = FSysEncoding ;
						__Global.FreeObject( ref obj );
						FSysEncoding = (Encoding)obj ;
					}
					FSysEncoding = encoding ;
				} catch( System.Exception )
				{
				}
		}

		private void setGisCodePage (
			System.Int32 _value
		) {
			if ( _value != GisCodePage )
				try {
					System.Text.Encoding
						encoding = System.Text.Encoding.GetEncoding( _value )
					;
					FGisCodePage = _value ;
					if( FGisEncoding != null )
					{
						Object obj = FGisEncoding ;
						__Global.FreeObject( ref obj );
						FGisEncoding = (Encoding)obj ;
					}
					FGisEncoding = encoding ;
				} catch( System.Exception )
				{
				}
		}

		#endregion

		#region Virtual

		/// <summary>
		/// Get number associated with object.
		/// </summary>
		/// <param name="_layer">
		/// layer object
		/// </param>
		/// <returns>
		/// number associated with _layer; 0 if _layer is null,
		/// Int32.MaxValue if layer with that name was not found
		/// </returns>
		internal int getLayerNo(
			Object _layer
		)
		{
			int i;
			System.String name = null;
			int result = 0;
			if( _layer == null )	return result ;
			result = System.Int32.MaxValue;
			// The as cast yields null for a non-layer object, so passing anything other than a
			// DRAROVEL_LayerAbstract throws here.
			if( _layer != null ) name = (_layer as DRAROVEL_LayerAbstract).Name ;
			// Layer sections are numbered from 1 and scanned in order until the first number with
			// neither a name nor a path. A gap in the numbering therefore hides all later layers.
			// A name that is not found gives Int32.MaxValue.
			for( i = 1; i <= 999999; ++i ) {
				System.String
					layerName = FIniObj.ReadString( "Layer_"
						+ LorlaRel.RTL.__Global.IntToStr(i), "name"
						, ""
						)
				;
				// When a section has no name key, the file name of its path, without the
				// extension, serves as the layer name. For example, path "data\roads.shp" matches
				// a layer named "roads".
				if( __Global.IsStringEmpty( layerName ) ) layerName = __Global.GetFileNameNoExt(
					FIniObj.ReadString( "Layer_"
						+ LorlaRel.RTL.__Global.IntToStr(i), "path"
						, ""
						)
					)
				;
				if( __Global.IsStringEmpty( layerName ) ) break ;
				if( layerName == name) {
					result = i ;
					break ;
				}
			}
			return result ;
		}

		/// <summary>
		/// Get number associated with group.
		/// </summary>
		/// <param name="_layer">
		/// group object
		/// </param>
		/// <returns>
		/// number associated with group; 0 if _layer is null,
		/// Int32.MaxValue if group with that name was not found
		/// </returns>
		internal int getGroupNo(
			Object _layer
		)
		{
			int i;
			System.String name = null;
			int result = 0;
			if( _layer == null )	return result ;
			result = System.Int32.MaxValue;
			if( _layer != null ) name = (_layer as DRAROVEL_LayerAbstract).Name ;
			// This is the same scan as getLayerNo, over Group_N sections. It stops at the first
			// number with no name or path.
			for( i = 1; i <= 999999; ++i ) {
				System.String
					layerName = FIniObj.ReadString( "Group_"
						+ LorlaRel.RTL.__Global.IntToStr(i), "name"
						, ""
						)
				;
				if( __Global.IsStringEmpty( layerName ) ) layerName = __Global.GetFileNameNoExt(
					FIniObj.ReadString( "Group_"
						+ LorlaRel.RTL.__Global.IntToStr(i), "path"
						, ""
						)
					)
				;
				if( __Global.IsStringEmpty( layerName ) ) break ;
				if( layerName == name) {
					result = i ;
					break ;
				}
			}
			return result ;
		}

		/// <summary>
		/// Get number associated with sublayer.
		/// </summary>
		/// <param name="_layer">
		/// sublayer object
		/// </param>
		/// <returns>
		/// number associated with sublayer; 0 if sublayer with that name
		/// was not found
		/// </returns>
		internal int getSubLayerNo(
			Object _layer
		)
		{
			int i;
			System.String name = null;
			int result = 0;
			if( _layer == null )	return result ;
			if( _layer != null ) name = (_layer as DRAROVEL_LayerAbstract).Name ;
			// Sub-layers are indexed from 0, so a match on the first sub-layer also returns 0, the
			// same value as not found. The name, and the path that AddSubLayer writes as its
			// fallback, are read from the same SubLayer_ section.
			for( i = 0; i <= 999999; ++i ) {
				System.String
					layerName = FIniObj.ReadString( getSubSectionName( FLayerNo
						, i, 0), "name"
						, ""
						)
				;
				if( __Global.IsStringEmpty( layerName ) ) layerName = __Global.GetFileNameNoExt(
					FIniObj.ReadString( getSubSectionName( FLayerNo
						, i, 0), "path"
						, ""
						)
					)
				;
				if( __Global.IsStringEmpty( layerName ) ) break ;
				if( layerName == name) {
					result = i ;
					break ;
				}
			}
			return result ;
		}

		internal virtual string getSectionName (
			int	_layer_no,
			int	_section
		)
		{
			System.String result ;
			// Numbers above 999999 give an empty section name. Int32.MaxValue from a failed lookup
			// therefore selects no section, and all reads return defaults while writes are
			// skipped.
			if( _layer_no > 999999) result = "" ;
			else {
				result = "Layer_"
				;
				// Layer number 0 gives the bare "Layer_" section; section index 0 adds no suffix.
				// For example, (3,0) gives "Layer_3" and (3,2) gives "Layer_3_2".
				if( _layer_no > 0)
					result += LorlaRel.RTL.__Global.IntToStr(_layer_no)
				;
				if( _section > 0 )
					result = result + "_"
						+ LorlaRel.RTL.__Global.IntToStr(_section) 
				;
			}
			return result ;
		}

		internal virtual string getGroupSectionName(
			int	_group_no,
			int	_section
		)
		{
			System.String result ;
			// This uses the same rules as getSectionName with a "Group_" prefix. Int32.MaxValue
			// gives an empty name.
			if( _group_no > 999999) result = "" ;
			else {
				result = "Group_"
				;
				if( _group_no > 0)
					result += LorlaRel.RTL.__Global.IntToStr(_group_no)
				;

				if( _section > 0 )
					result = result + "_"
						+ LorlaRel.RTL.__Global.IntToStr(_section) 
				;
			}
			return result ;
		}

		internal virtual string getSubSectionName(
			int	_layer_no,
			int	_sLayer_no,
			int	_section
		)
		{
			System.String result ;
			if( _layer_no > 999999) result = "" ;
			else {
				result = "SubLayer_"
				;
				// For example, (3,1,0) gives "SubLayer_3_1", and (3,1,2) gives
				// "SubLayer_3_1_Part_2". Layer 0 gives "SubLayer_Zero_1".
				if( _layer_no > 0 )
					result = result + LorlaRel.RTL.__Global.IntToStr(_layer_no) + "_"
						+ LorlaRel.RTL.__Global.IntToStr(_sLayer_no) 
				;
				else result = result + "Zero_"
					+ LorlaRel.RTL.__Global.IntToStr(_sLayer_no) 
				;
				if( _section > 0 )
					result = result + "_Part_"
						+ LorlaRel.RTL.__Global.IntToStr(_section) 
				;
			}
			return result ;
		}

		internal string getRelativePath(
			string _path
		)
		{
			string result ;
			// The path is made relative to the folder of the ini file, so the project can be moved
			// together with its data.
			if( FUseRelativePath )
				result = __Global.GetPathRelative( __Global.GetFilePath(
					FPath)
					, _path )
			;
			else
				result = _path ;
			return result ;
		}

		internal void buildParamList(
			bool _uselayer
		)
		{
			FSectionCount = 0 ;
			if( FIniObj == null ) return ;

			// Without a layer there is always exactly one section, even if the file does not
			// contain it.
			if( !_uselayer )
				FSectionCount++
			;
			else {
				// Consecutive sections for the current layer are counted, stopping at the first
				// missing index. Index 0 is the base section and 1..n are its continuations.
				for( int i = 0; i <= 999999; ++i ) {
					string iszSection =  getSectionName( FLayerNo
						, i )
					;
					if( FIniObj.TestSection( iszSection ) ) FSectionCount++
					;
					else break ;

					// For a project that is not tied to a layer, only the single base section is
					// considered.
					if( this is DRAROVEL_IniProject ) if( FLayerNo == 0 )  break ;
				}
			}
		}

		internal void buildGroupParamList(
			bool _uselayer
		)
		{
			FSectionCount = 0 ;
			if( FIniObj == null ) return ;

			if( !_uselayer )
				FSectionCount++
			;
			else {
				DRAROVEL_StringList	sl = new
					DRAROVEL_StringList( )
				;
				try {
					for( int i = 0; i <= 999999; ++i ) {
						string iszSection =  getGroupSectionName( FLayerNo
							, i )
						;
						if( FIniObj.TestSection( iszSection ) ) FSectionCount++
						;
						else break ;

						if( this is DRAROVEL_IniProject ) if( FLayerNo == 0 )  break ;
					}
				}
				finally {
					Object obj = sl ;
					__Global.FreeObject( ref obj );
					sl = (DRAROVEL_StringList)obj ;
				}
			}
		}

		internal void buildSubParamList(
			bool _uselayer
		)
		{
			FSubSectionCount = 0 ;
			if( FIniObj == null ) return ;

			if( !_uselayer )
				FSubSectionCount++
			;
			else {
				DRAROVEL_StringList	sl = new
					DRAROVEL_StringList( )
				;
				try {
					for( int i = 0; i <= 999999; ++i ) {
						string iszSection =  getSubSectionName( FLayerNo
							, FSubLayerNo, i 
							)
						;
						// Sub-sections are detected by having keys rather than by TestSection, so
						// an empty SubLayer section ends the count.
						FIniObj.ReadSection( iszSection, sl ) ;
						if( sl.Count > 0 ) FSubSectionCount++
						;
						else break ;

						if( this is DRAROVEL_IniProject ) if( FLayerNo == 0 )  break ;
					}
				}
				finally {
					Object obj = sl ;
					__Global.FreeObject( ref obj );
					sl = (DRAROVEL_StringList)obj ;
				}
			}
		}
 
		internal string readParam(
			string _name
		)
		{
			System.String result ;
			// An empty Section gives an empty string. Every typed reader then falls back to its
			// default.
			if( !__Global.IsStringEmpty( Section ) )
				result = FIniObj.ReadString( Section, _name, ""
				)
			;
			else result = ""
			;
			return result ;
		}

		internal void writeParam(
			string _name,
			string _value,
			string _default
		)
		{
			// With no working section, nothing is written and MustSave stays untouched.
			if( !__Global.IsStringEmpty( Section ) ) {
				// With WriteFull set, every key is written even when it matches its default.
				// Otherwise, a value equal to its default removes the key, so the file holds only
				// changed parameters.
				if( FWriteFull )
					FIniObj.WriteString( Section, _name, __Global.ConstructParamString( _value ) )
				;
				else
				if( _value != _default )
					FIniObj.WriteString( Section,_name,__Global.ConstructParamString( _value )
						)
				;
				else
					FIniObj.DeleteKey( Section, _name )
				;
				// The object is marked dirty even when the key was only deleted or rewritten
				// unchanged. Save then always rewrites the file and refreshes the backup.
				FMustSave = true ;
			}
		}

		#endregion

		#region IGIS_ObjectDisposable

		protected override void doDestroy()
		{
			Object obj = FIniObj ;
			__Global.FreeObject( ref obj );
			FIniObj = (DRAROVEL_IniFile)obj ;
			base.doDestroy();
		} 

		#endregion
		#region constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_layer">
		/// layer object
		/// </param>
		/// <param name="_path">
		/// ini file
		/// </param>
		public DRAROVEL_Ini ( object _layer, string _path )
		{
			FUseRelativePath = true ;
			FWriteFull = false;
			FIniObj = new DRAROVEL_IniFile(__Global.GetPathAbsolute("", _path) );
			FPath = "";
			FPath = __Global.GetPathAbsolute("", _path);
			FSectionCount = 0;
			FSection = "";
			// Both pages start equal, so no translation takes place until one of them is changed.
			// The constructor therefore needs the encodings to exist before any string is read.
			SysCodePage = __Global.GisSystemCodePage( );
 			GisCodePage = __Global.GisSystemCodePage( );

 			// The layer must be set last, because the section lookup reads the file opened above.
 			SetLayer( _layer );
		}

		#endregion

		#region public

		/// <summary>
		/// Reload ini.
		/// </summary>
		public void Reread()
		{
			if( FIniObj == null ) return ;

			// Reading the file name before freeing lets the same file be reopened and discard
			// unsaved changes in memory. MustSave is left as it is.
			string fileName = FIniObj.FileName;
			Object obj = FIniObj ;
			__Global.FreeObject( ref obj );
			FIniObj = (DRAROVEL_IniFile)obj ;
			FIniObj = new DRAROVEL_IniFile( fileName ) ;
		}

		/// <summary>
		/// Save if something changed.
		/// </summary>
		public void Save()
		{
			// Nothing is written unless a writer or a clear set FMustSave since the last save or
			// ClearSave.
			if( !FMustSave ) return ;
			string backupName = FIniObj.FileName;

			if( __Global.IsStringEmpty( backupName ) ) return ;

			// The old backup is deleted first, so a stale copy is never left behind. A fresh copy
			// of the current file is made only if that file exists.
			LorlaRel.RTL.__Global.DeleteFile( __Global.GetBackupName(backupName) );
			if( __Global.SafeFileExists(backupName) )
				LorlaRel.RTL.__Global.CopyFile(
					backupName,
					__Global.GetBackupName(backupName),
					true
				);

			// The new contents are flushed only after the backup copy is in place. If the flush
			// fails, the previous file survives as the backup and MustSave stays true.
			FIniObj.UpdateFile();
			FMustSave = false ;
		}

		/// <summary>
		/// Mark last savepoint. From this time if Unlock is called file will
		/// be not saved.
		/// </summary>
		public void Lock()
		{
			// A savepoint is taken only from an unmodified state. If changes are already pending,
			// the savepoint is cleared and Unlock will leave MustSave as it is.
			if( !MustSave ) {
				DRAROVEL_StringList sl = new DRAROVEL_StringList() ;
				try {
					IniObj.GetStrings( sl );
					FSavePoint = sl.Text ;
				}
				finally{
					Object obj = sl ;
					__Global.FreeObject( ref obj );
					sl = (DRAROVEL_StringList)obj ;
				}
			}
			else
				FSavePoint = "" ;
		}

		/// <summary>
		/// Go back to savepoint set by Lock. Save will be not saved
		/// if it will find last savepoint.
		/// </summary>
		public void Unlock()
		{
			if( !__Global.IsStringEmpty( FSavePoint ) ) {
				DRAROVEL_StringList sl = new DRAROVEL_StringList() ;
				try {
					IniObj.GetStrings( sl );
					// MustSave is cleared only when the whole file text matches the snapshot taken
					// by Lock exactly. Edits that were made and then undone therefore do not force
					// a save.
					if( FSavePoint == sl.Text
					  ) FMustSave = false
					;
				}
				finally{
					Object obj = sl ;
					__Global.FreeObject( ref obj );
					sl = (DRAROVEL_StringList)obj ;
				}
			}
			// The savepoint is consumed even when it did not match, so each Lock pairs with one
			// Unlock.
			FSavePoint = "" ;
		}

		/// <summary>
		/// Scan sections and update section number for given layer.
		/// </summary>
		/// <param name="_layer">
		/// layer object
		/// </param>
		public void SetLayer(
			object _layer
		)
		{
			// A project object always works on layer number 0, which is the project's own "Layer_"
			// section, whatever layer is passed in.
			if( __Global.IsSameType( this, typeof( DRAROVEL_IniProject ) ) ) {
				FLayerNo = getLayerNo( null )
				;
				buildParamList( true );
			}
			else {
				FLayerNo = getLayerNo( _layer )
				;
				// A null layer gives layer number 0 and a count of 0, so SetSection(0) below
				// returns false.
				buildParamList( _layer != null );
			}
			// The working section is reset to the base section after every rescan.
			SetSection( 0 );
		}

		/// <summary>
		/// Scan sections and update section number for given subLayer number.
		/// </summary>
		/// <param name="_layer">
		/// sublayer object
		/// </param>
		public void SetSubLayer(
			object _layer
		)
		{
			if( __Global.IsSameType( this, typeof( DRAROVEL_IniProject ) ) ) {
				FSubLayerNo = getSubLayerNo( _layer )
				;
				buildSubParamList( _layer != null ) ;
			}
			else {
				FSubLayerNo = getSubLayerNo( _layer )
				;
				buildSubParamList( _layer != null ) ;
			}
			SetSubSection( 0 );
		}

		/// <summary>
		/// Add new section.
		/// </summary>
		/// <param name="_layer">
		/// layer object
		/// </param>
		/// <param name="_layerNo">
		/// layer number
		/// </param>
		/// <param name="_subLayer">
		/// subLayer number</param>
		public void AddSubLayer(
			object _layer,
			int _layerNo,
			int _subLayer
		)
		{
			string section = getSubSectionName( _layerNo, _subLayer, 0 );
			// The sub-layer's name is stored under the "path" key. getSubLayerNo falls back to
			// "path" only when "name" is missing. This write does not set MustSave.
			string value   = __Global.ConstructParamString( (_layer as DRAROVEL_LayerAbstract).Name );
			IniObj.WriteString( section, "path", value )
			;
		}

		/// <summary>
		/// Scan sections and update section number for given group.
		/// </summary>
		/// <param name="_layer">
		/// group object
		/// </param>
		public void SetGroup(
			object _layer
		)
		{
			if( __Global.IsSameType( this, typeof( DRAROVEL_IniProject ) ) ) {
				FLayerNo = getGroupNo( null );
				buildGroupParamList( true );
			}
			else {
				FLayerNo = getGroupNo( _layer );
				buildGroupParamList( _layer != null );
			}
			SetGroupSection( 0 );
		}

		/// <summary>
		/// Selecting working section.
		/// </summary>
		/// <param name="_index">
		/// index
		/// </param>
		/// <returns>
		/// False if section was not found
		/// </returns>
		public bool SetSection(
			int _index
		)
		{
			bool result = false ;
			FSectionIndex = _index ;
			FSection = getSectionName( FLayerNo
				, FSectionIndex
			);

			// The section name is updated even when the index is beyond the counted sections.
			// Writes after a false result therefore create a new section.
			if( FSectionIndex < FSectionCount
			) result = true ;
			return result ;
		}

		/// <summary>
		/// Selecting working subsection.
		/// </summary>
		/// <param name="_index">
		/// index
		/// </param>
		/// <returns>
		/// False if section was not found
		/// </returns>
		public bool SetSubSection(
			int _index
		)
		{
			bool result = false ;
			FSectionIndex = _index ;
			FSection = getSubSectionName( FLayerNo
				, FSubLayerNo
				, FSectionIndex
			) ;

			if( FSectionIndex < FSubSectionCount
			) result = true ;
			return result ;
		}

		/// <summary>
		/// Selecting working group section.
		/// </summary>
		/// <param name="_index">
		/// index
		/// </param>
		/// <returns>
		/// False if section was not found
		/// </returns>
		public bool SetGroupSection(
			int _index
		)
		{
			bool result = false ;
			FSectionIndex = _index ;
			FSection = getGroupSectionName( FLayerNo
				, FSectionIndex
			);

			if( FSectionIndex < FSectionCount
			) result = true ;
			return result ;
		}

		/// <summary>
		/// Empty sections.
		/// </summary>
		public void ClearSections()
		{
			DRAROVEL_StringList sl = new DRAROVEL_StringList() ;
			try {
				// Erasing starts at index 1, so the base section is kept and only continuations up
				// to the first empty one are removed.
				for( int i = 1; i <= 999999; ++i ) {
					string iszSection =  getSectionName( FLayerNo
						, i )
					;

					FIniObj.ReadSection( iszSection , sl ) ;
					if( sl.Count == 0) break ;

					FIniObj.EraseSection( iszSection );
					FMustSave = true ;
				}
			}
			finally{
				Object obj = sl ;
				__Global.FreeObject( ref obj );
				sl = (DRAROVEL_StringList)obj ;
			}
		}

		/// <summary>
		/// Empty subsections.
		/// </summary>
		public  void ClearSubSections()
		{
			DRAROVEL_StringList sl = new DRAROVEL_StringList() ;
			try {
				for( int i = 1; i <= 999999; ++i ) {
					string iszSection =  getSubSectionName( FLayerNo
						, FSubLayerNo, i 
						)
					;

					FIniObj.ReadSection( iszSection, sl ) ;
					if( sl.Count == 0) break ;

					FIniObj.EraseSection( iszSection );
					FMustSave = true ;
				}
			}
			finally{
				Object obj = sl ;
				__Global.FreeObject( ref obj );
				sl = (DRAROVEL_StringList)obj ;
			}
		}

		/// <summary>
		/// Empty group sections.
		/// </summary>
		public  void ClearGroups()
		{
			DRAROVEL_StringList sl = new DRAROVEL_StringList() ;
			try {
				for( int i = 1; i <= 999999; ++i ) {
					string iszSection =  getGroupSectionName( FLayerNo
						, i )
					;

					FIniObj.ReadSection( iszSection , sl ) ;
					if( sl.Count == 0) break ;

					FIniObj.EraseSection( iszSection );
					FMustSave = true ;
				}
			}
			finally{
				Object obj = sl ;
				__Global.FreeObject( ref obj );
				sl = (DRAROVEL_StringList)obj ;
			}
		}

		/// <summary>
		/// Get absolute path.
		/// </summary>
		/// <param name="_path">
		/// relative path
		/// </param>
		/// <returns>
		/// absolute path
		/// </returns>
		public  string GetAbsolutePath(
			string _path
		)
		{
			string result ;
			int pPos ;
			string absolutePath ;

			try {
				// The null-path marker is returned as is rather than being resolved against the
				// project folder.
				if( _path == __Global.NULL_FILEPATH ) {
					absolutePath = _path ;
					result = absolutePath;
					return result;
				}
				absolutePath = __Global.GetPathAbsolute( __Global.GetFilePath(FPath)
					, _path );

				result = absolutePath ;
				// Anything from the first '?' onward is ignored when checking existence. For
				// example, "img.png?x" checks "img.png", while the full resolved string is still
				// returned.
				pPos = LorlaRel.RTL.__Global.Pos( new string('?', 1), absolutePath );
				if( pPos >= __Global.StringFirst() ) result = LorlaRel.RTL.__Global.Copy(absolutePath , 
					__Global.StringFirst(), pPos - __Global.StringFirst()
					)
				;
				else result = absolutePath;
				// If the resolved target exists neither as a file nor as a folder, the original
				// text is returned unchanged. Non-file values therefore pass through.
				if( !(__Global.SafeFileExists(result)) && !LorlaRel.RTL.__Global.DirectoryExists(result))
					absolutePath = _path ;
			}
			catch( System.Exception )
			{
				absolutePath = _path ;
			}
			return absolutePath ;
		}

		/// <summary>
		/// Read a DRAROVEL_LabelAlignment type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_LabelAlignment
		/// </returns>
		public DRAROVEL_LabelAlignment ReadAlignment(
			string _name,
			DRAROVEL_LabelAlignment _default
		)
		{
			 DRAROVEL_LabelAlignment
				result = __Global.ParamAlignment( readParam( _name ),
				_default)
			;
			return result ;
		}

		/// <summary>
		/// Write a DRAROVEL_LabelAlignment type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteAlignment(
			string _name,
			DRAROVEL_LabelAlignment _value,
			DRAROVEL_LabelAlignment _default
		)
		{
			writeParam(_name, __Global.ConstructParamAlignment( _value ),
				__Global.ConstructParamAlignment( _default )) ;
		}

		/// <summary>
		/// Read a DRAROVEL_Bitmap type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_Bitmap
		/// </returns>
		public DRAROVEL_Bitmap ReadBitmap(
			string _name,
			DRAROVEL_Bitmap _default
		)
		{
			return __Global.ParamBitmap( GetAbsolutePath( readParam( _name ) ),
				 _default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_Bitmap type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteBitmap(
			string _name,
			DRAROVEL_Bitmap _value,
			DRAROVEL_Bitmap _default
		)
		{
			// A null bitmap is written as an empty string. If the default is also empty or null,
			// the key is removed.
			if( _value != null && _value is DRAROVEL_Bitmap ) {
				if( _default != null && _default is DRAROVEL_Bitmap ) {
					writeParam(_name, __Global.ConstructParamString( getRelativePath(_value.Path) )
						,__Global.ConstructParamString( getRelativePath(_default.Path) ) );
				}
				else {
					writeParam(_name, __Global.ConstructParamString( getRelativePath( _value.Path ) )
						, __Global.ConstructParamString("")
						) ;
				}
			}
			else {
				if( _default != null && _default is DRAROVEL_Bitmap ) {
					writeParam(_name, __Global.ConstructParamString( "" ), __Global.ConstructParamString(getRelativePath( _default.Path ) )
						 ) ;
				}
				else {
					writeParam(_name, __Global.ConstructParamString( "" ), __Global.ConstructParamString( "" )
						) ;
				}
			}
		}

		/// <summary>
		/// Read a Boolean type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// Boolean
		/// </returns>
		public bool ReadBoolean(
			string _name,
			bool _default
		)
		{
			return __Global.ParamBoolean( readParam( _name ),
				_default)
			;
		}

		/// <summary>
		/// Write a Boolean type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteBoolean(
			string _name,
			bool _value,
			bool _default
		)
		{
			writeParam(_name, __Global.ConstructParamBoolean( _value ),
				__Global.ConstructParamBoolean( _default )) ;
		}

		/// <summary>
		/// Read a Color type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// Color
		/// </returns>
		public Color ReadColor(
			string _name,
			Color _default
		)
		{
			return __Global.ParamColor( readParam( _name ),
				_default)
			;
		}

		/// <summary>
		/// Write a Color type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteColor(
			string _name,
			Color _value,
			Color _default
		)
		{
			writeParam( _name,
				__Global.ConstructParamColor( __Global.ConvertColor( _value ) ),
				__Global.ConstructParamColor( __Global.ConvertColor( _default ) ) );
		}

		/// <summary>
		/// Read a DRAROVEL_LayerDormantMode type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_LayerDormantMode
		/// </returns>
		public DRAROVEL_LayerDormantMode ReadDormant(
			string _name,
			DRAROVEL_LayerDormantMode _default
		)
		{
			return __Global.ParamDormant( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_LayerDormantMode type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteDormant(
			string _name,
			DRAROVEL_LayerDormantMode _value,
			DRAROVEL_LayerDormantMode _default
		)
		{
			writeParam(_name, __Global.ConstructParamDormant( _value ),
				__Global.ConstructParamDormant( _default )) ;
		}

		/// <summary>
		/// Read a FontStyle type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// FontStyle
		/// </returns>
		public FontStyle ReadFontStyle(
			string _name,
			FontStyle _default
		)
		{
			return __Global.ParamFontStyle( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a FontStyle type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public  void WriteFontStyle(
			string _name,
			FontStyle _value,
			FontStyle _default
		)
		{
			writeParam( _name,
				__Global.ConstructParamFontStyle( _value ),
				__Global.ConstructParamFontStyle( _default ) );
		}

		/// <summary>
		/// Read a byte type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// byte
		/// </returns>
		public byte ReadFontCharset (
			string _name,
			byte _default
		)
		{
			return __Global.ParamFontCharset( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a byte type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteFontCharset(
			string _name,
			byte _value,
			byte _default
		)
		{
			writeParam( _name,
				__Global.ConstructParamFontCharset( _value ),
				__Global.ConstructParamFontCharset( _default )
			) ;
		}

		/// <summary>
		/// Read a Integer type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// integer
		/// </returns>
		public int ReadInteger(
			string _name,
			int _default
		)
		{
			return __Global.ParamInteger( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a Integer type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteInteger(
			string _name,
			int _value,
			int _default
		)
		{
			writeParam( _name,
				__Global.ConstructParamInteger( _value ),
				__Global.ConstructParamInteger( _default )
			) ;
		}

		/// <summary>
		/// Read a DRAROVEL_MarkerStyle type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_MarkerStyle
		/// </returns>
		public DRAROVEL_MarkerStyle ReadMarker(
			string _name,
			DRAROVEL_MarkerStyle _default
		)
		{
			return __Global.ParamMarker( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_MarkerStyle type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteMarker(
			string _name,
			DRAROVEL_MarkerStyle _value,
			DRAROVEL_MarkerStyle _default
		)
		{
			writeParam(_name, __Global.ConstructParamMarker( _value ),
				__Global.ConstructParamMarker( _default )) ;
		}

		/// <summary>
		/// Read a DRAROVEL_BrushStyle type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_BrushStyle
		/// </returns>
		public DRAROVEL_BrushStyle ReadPattern(
			string _name,
			DRAROVEL_BrushStyle _default
		)
		{
			return __Global.ParamPattern( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_BrushStyle type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WritePattern(
			string _name,
			DRAROVEL_BrushStyle _value,
			DRAROVEL_BrushStyle _default
		)
		{
			writeParam(_name, __Global.ConstructParamPattern( _value ),
				__Global.ConstructParamPattern( _default )) ;
		}

		/// <summary>
		/// Read a Symbol type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// Symbol
		/// </returns>
		public DRAROVEL_SymbolAbstract ReadSymbol(
			string _name,
			DRAROVEL_SymbolAbstract _default
		)
		{
			string symbolName = readParam( _name ) ;
			// Only values that have a file extension are resolved as paths. Built-in symbol names
			// are passed through unchanged.
			if( !__Global.IsStringEmpty( __Global.GetFileExt(symbolName) ) )
				symbolName = GetAbsolutePath( symbolName ) ;
			return __Global.ParamSymbol( symbolName,
				_default);
		}

		/// <summary>
		/// Write a Symbol type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteSymbol(
			string _name,
			DRAROVEL_SymbolAbstract _value,
			DRAROVEL_SymbolAbstract _default
		)
		{
			if( _value != null ) {
				// Only file-based symbols are stored relative to the project. Other symbols are
				// stored by bare name.
				if( _value.IsFileBased ) {
					if( _default != null) {
						writeParam(_name, __Global.ConstructParamString( getRelativePath(
							_value.Name) ), __Global.ConstructParamString( getRelativePath( _default.Name)));
					}
					else {
						writeParam(_name, __Global.ConstructParamString( getRelativePath(
							_value.Name) ), __Global.ConstructParamString("")) ;
					}
				}
				else {
					if( _default != null) {
						writeParam(_name, __Global.ConstructParamString( _value.Name ) , __Global.ConstructParamString(
							_default.Name)) ;
					}
					else {
						writeParam(_name, __Global.ConstructParamString( _value.Name ), __Global.ConstructParamString("")
							) ;
					}
				}
			}
			else {
				if( _default != null ) {
					writeParam(_name, __Global.ConstructParamString( ""
						) , __Global.ConstructParamString( _default.Name) )
					;
				}
				else {
					writeParam(_name, __Global.ConstructParamString( ""
						) , __Global.ConstructParamString( ""
						) );
				}
			}
		}

		/// <summary>
		/// Read a DRAROVEL_PenStyle type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_PenStyle
		/// </returns>
		public DRAROVEL_PenStyle ReadPen(
			string _name,
			DRAROVEL_PenStyle _default
		)
		{
			return __Global.ParamPen( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_PenStyle type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WritePen(
			string _name,
			DRAROVEL_PenStyle _value,
			DRAROVEL_PenStyle _default
		)
		{
			writeParam(_name, __Global.ConstructParamPen( _value ),
				__Global.ConstructParamPen( _default )) ;
		}

		/// <summary>
		/// Read a DRAROVEL_ChartStyle type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_ChartStyle
		/// </returns>
		public DRAROVEL_ChartStyle ReadChart(
			string _name,
			DRAROVEL_ChartStyle _default
		)
		{
			return __Global.ParamChart( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_ChartStyle type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteChart(
			string _name,
			DRAROVEL_ChartStyle _value,
			DRAROVEL_ChartStyle _default
		)
		{
			writeParam( _name, __Global.ConstructParamChart( _value ),
				__Global.ConstructParamChart( _default ));
		}

		/// <summary>
		/// Read a DRAROVEL_LabelPositions type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_LabelPositions
		/// </returns>
		public DRAROVEL_LabelPositions ReadPosition(
			string _name,
			DRAROVEL_LabelPositions _default
		)
		{
			return __Global.ParamPosition( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_LabelPositions type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WritePosition(
			string _name,
			DRAROVEL_LabelPositions _value,
			DRAROVEL_LabelPositions _default
		)
		{
			writeParam(_name,
				__Global.ConstructParamPosition( _value ),
				 __Global.ConstructParamPosition( _default ));
		}

		/// <summary>
		/// Read a float type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// float
		/// </returns>
		public double ReadFloat(
			string _name,
			double _default
		)
		{
			return __Global.ParamFloat( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a float type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteFloat(
			string _name,
			double _value,
			double _default
		)
		{
			writeParam( _name,
				__Global.ConstructParamFloat( _value ),
				__Global.ConstructParamFloat( _default )
			);
		}

		/// <summary>
		/// Read a string type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// string
		/// </returns>
		public string ReadString(
			string _name,
			string _default
		)
		{
			string value = readParam( _name );

			// char translation
			if( !__Global.IsStringEmpty( value ) && value != __Global.PARAM_SEPARATOR ) {
				// When SysCodePage equals GisCodePage both encodings are the same, so the byte
				// round trip would return the same text and is skipped.
				if( SysCodePage != GisCodePage ) {
					byte[] bt = FSysEncoding.GetBytes(value);
					value = FGisEncoding.GetString( bt, 0, bt != null ? bt.Length : 0
						) ;
				}
			}

			return __Global.ParamString( value,
				_default) ;
		}

		/// <summary>
		/// Write a string type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public  void WriteString(
			string _name,
			string _value,
			string _default
		)
		{
			string value = _value;

			// char translation
			if( !__Global.IsStringEmpty( value ) ) {
				if( SysCodePage != GisCodePage ) {
					// This is the reverse of ReadString: the text is encoded with the GIS code
					// page and decoded with the system code page before writing. Changing only one
					// side breaks the round trip for characters outside ASCII.
					byte[] bt = FGisEncoding.GetBytes(value);
					value = FSysEncoding.GetString( bt, 0, bt != null ? bt.Length : 0
						) ;
				}
			}
			// _default is compared with the untranslated caller value, while the stored value is
			// the translated one. The key is deleted only when the caller's text equals the
			// default exactly.
			writeParam( _name, value, _default );
		}

		/// <summary>
		/// Read string param into string list.
		/// </summary>
		/// <param name="_name">
		/// name
		/// </param>
		/// <param name="_list">
		/// list where the strings will be added
		/// </param>
		public void ReadZone(
			string _name,
			DRAROVEL_StringList _list
		)
		{
			int i;
			string v = readParam( LorlaRel.RTL.__Global.Format( "{0}_{1}",
				new Object[]{ _name, 1 } )
				) 
			;
			// A missing first entry leaves _list untouched rather than clearing it.
			if( v == "" ) return;

			_list.Clear() ;
			// Entries are read as _name_1, _name_2 and so on until the first empty value, so a gap
			// ends the list.
			for( i = 1; i <= 999999; ++i ) {
				v = readParam( LorlaRel.RTL.__Global.Format( "{0}_{1}",
					new Object[]{ _name, i } )
					) 
				;
				if( v == "" ) break ;
				_list.Add( v ) ;
			}
		}

		/// <summary>
		/// Write string param with strings.
		/// </summary>
		/// <param name="_name">
		/// name
		/// </param>
		/// <param name="_list">
		/// list with strings
		/// </param>
		/// <param name="_default">
		/// default list with strings
		/// </param>
		public void WriteZone(
			string _name,
			DRAROVEL_StringList _list,
			DRAROVEL_StringList _default
		)
		{
			int i, l;
			string key;

			DRAROVEL_StringList sl = new DRAROVEL_StringList()
			;
			try {
				// delete old keys
				FIniObj.ReadSection( Section, sl ) ;
				for( i = 0; i <= sl.Count - 1; ++i ) {
					key = LorlaRel.RTL.__Global.UpperCase(sl.get_Names(i));
					// Keys are deleted by case-insensitive prefix _name_1 … _name_9. Because of
					// the prefix, _name_1 also removes _name_10 and upward. Each deletion sets
					// MustSave, so clearing a zone with an empty list is saved too.
					for( l = 1; l <= 9; ++l )
						if( LorlaRel.RTL.__Global.Pos(LorlaRel.RTL.__Global.UpperCase(
							LorlaRel.RTL.__Global.Format( "{0}_{1}", new Object[]{ _name, l }
							)), key ) == __Global.StringFirst() 
						) {
							FIniObj.DeleteKey(
								Section, key ) ;
							FMustSave = true ;
						}
				}
			}
			finally{
				Object obj = sl ;
				__Global.FreeObject( ref obj );
				sl = (DRAROVEL_StringList)obj ;
			}

			// write new strings
			for( i = 1; i <= _list.Count; ++i ) {
				// Writing stops at the first empty string, matching ReadZone, which stops at the
				// first gap.
				if( __Global.IsStringEmpty( _list[i-1] ) ) break ;
				writeParam( LorlaRel.RTL.__Global.Format( "{0}_{1}", new Object[]{ _name, i } )
					, __Global.ConstructParamString( _list[i-1] )
					,__Global.ConstructParamString(""));
			}
		}

		/// <summary>
		/// Read a DRAROVEL_3DGroundType type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_3DGroundType
		/// </returns>
		public DRAROVEL_3DGroundType ReadGround(
			string _name,
			DRAROVEL_3DGroundType _default
		)
		{
			return __Global.ParamGround( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_3DGroundType type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteGround(
			string _name,
			DRAROVEL_3DGroundType _value,
			DRAROVEL_3DGroundType _default
		)
		{
			writeParam(_name, __Global.ConstructParamGround( _value ),
				__Global.ConstructParamGround( _default )) ;
		}

		/// <summary>
		/// Read a DRAROVEL_3DBasementType type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_3DBasementType
		/// </returns>
		public DRAROVEL_3DBasementType ReadBasement(
			string _name,
			DRAROVEL_3DBasementType _default
		)
		{
			return __Global.ParamBasement( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_3DBasementType type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void WriteBasement(
			string _name,
			DRAROVEL_3DBasementType _value,
			DRAROVEL_3DBasementType _default
		)
		{
			writeParam(_name, __Global.ConstructParamBasement( _value ),
				__Global.ConstructParamBasement( _default )) ;
		}

		/// <summary>
		/// Read a DRAROVEL_3DLayerType type param from a section with given name. Return default value if not found.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be returned if section and/or value does not exists.
		/// </param>
		/// <returns>
		/// DRAROVEL_3DLayerType
		/// </returns>
		public DRAROVEL_3DLayerType Read3DLayerType(
			string _name,
			DRAROVEL_3DLayerType _default
		)
		{
			return __Global.Param3DLayerType( readParam( _name ),
				_default) ;
		}

		/// <summary>
		/// Write a DRAROVEL_3DLayerType type param to a section with given name. Default value is used to
		/// eventually remove a section in case the _value param is equal to _default.
		/// </summary>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_value">
		/// value to be written out
		/// </param>
		/// <param name="_default">
		/// default value
		/// </param>
		public void Write3DLayerType(
			string _name,
			DRAROVEL_3DLayerType _value,
			DRAROVEL_3DLayerType _default
		)
		{
			writeParam(_name, __Global.ConstructParam3DLayerType( _value ),
				__Global.ConstructParam3DLayerType( _default ) ) ;
		}

		/// <summary>
		/// Read a DRAROVEL_ParamsField type param from a section with given name.
		/// </summary>
		/// <param name="_obj">
		/// DRAROVEL_ParamsField object to be filled
		/// </param>
		/// <param name="_name">
		/// key name
		/// </param>
		/// <param name="_default">
		/// default value to be used if section and/or value does not exists.
		/// </param>
		public void ReadField(
			object _obj,
			string _name,
			object _default
		)
		{
			(_obj as DRAROVEL_ParamsField).ReadFromIni( this, _name,
				_default as DRAROVEL_ParamsField);
		}

		/// <summary>
		/// Set flags back to no modifications.
		/// </summary>
		public void ClearSave()
		{
			FMustSave = false ;
		}
		#endregion

		#region public properties

		/// <summary>
		/// True if there are unsaved modifications.
		/// </summary>
		public bool MustSave
		{
			get
			{
				return FMustSave;
			}
		}

		/// <summary>
		/// Set working section.
		/// </summary>
		public string Section
		{
			get
			{
				return FSection;
			}

			set
			{
				FSection = value;
			}
		}

		/// <summary>
		/// Low level ini object.
		/// </summary>
		public DRAROVEL_IniFile IniObj
		{
			get
			{
				return FIniObj;
			}
		}

		/// <summary>
		/// If false, absoulte path will be set. By default is true.
		/// </summary>
		public bool UseRelativePath
		{
			get
			{
				return FUseRelativePath;
			}
			set
			{
				FUseRelativePath = value;
			}
		}

		/// <summary>
		/// If false, ini will contain information only about changed parameters.
		/// Default is false.
		/// </summary>
		public bool WriteFull
		{
			get
			{
				return FWriteFull;
			}
			set
			{
				FWriteFull = value;
			}
		}

		/// <summary>
		/// Used system codepage.
		/// </summary>
		public int SysCodePage
		{
			get
			{
				return FSysCodePage;
			}
			set
			{
				setSysCodePage(value);
			}
		}

		/// <summary>
		/// Used GIS codepage.
		/// </summary>
		public int GisCodePage
		{
			get
			{
				return FGisCodePage;
			}
			set
			{
				setGisCodePage(value);
			}
		}
		#endregion
	}
}
