using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	#region DRAROVEL_LayerFGDB

	/// <summary>
	///   <para>
	///     File Geodatabase Layer class.
	///   </para>
	///   <para>
	///     DRAROVEL_LayerFGDB is publically available only in LorlaRel Developer Kernel,
	///     LorlaRel MapViewer and LorlaRel Editor 
	///   </para>
	/// </summary>
	/// <remarks>
	///   <para>
	///     DRAROVEL_LayerFGDB is publically available only in LorlaRel Developer Kernel,
	///     LorlaRel MapViewer and LorlaRel Editor.
	///   </para>
	///   <para>
	///     UID in the recognized layer will be set as the object id field. 
	///   </para>
	///   <para>
	///     Due to nature of the format, layer cannot be edited or created. 
	///   </para>
	///   <para>
	///     Data type that will be converted:
	///   </para>
	///   <list type="bullet">
	///     <item>
	///       <description>
	///         Int16 to Integer
	///       </description>
	///     </item>
	///     <item>
	///       <description>
	///         Int32 to Integer
	///       </description>
	///     </item>
	///     <item>
	///       <description>
	///         Float32 to Float
	///       </description>
	///     </item>
	///     <item>
	///       <description>
	///         Float64 to Float
	///       </description>
	///     </item>
	///     <item>
	///       <description>
	///         String to string
	///       </description>
	///     </item>
	///     <item>
	///       <description>
	///         Date to Date
	///       </description>
	///     </item>
	///   </list>
	///   <para>
	///     Loading process of the data supports a very large datasets for rendering. 
	///     However, it is encouraged to enable spatial index for a large layers before use 
	///     of <see cref="M:LorlaRel.NDK.DRAROVEL_LayerVector.RecalcExtent">DRAROVEL_LayerVector.RecalcExtent</see>
	///     and <see cref="M:LorlaRel.NDK.DRAROVEL_LayerVector.CalculateStats">DRAROVEL_LayerVector.CalculateStats</see>.
	///   </para>
	/// </remarks>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_LayerFGDB : DRAROVEL_LayerVector
	{
		/// <summary>
		///   Used to track cursors data with parallel rendering.
		/// </summary>
		public struct T_cursorFGDB
		{
			/// <summary>
			/// Is this cursor in use?
			/// </summary>
			public bool  curInUse ;
			/// <summary>
			/// Current shape
			/// </summary>
			public DRAROVEL_Shape currShape ;
			/// <summary>
			/// Point used as a temp container for cursor operation
			/// </summary>
			public DRAROVEL_ShapePoint currPoint;
			/// <summary>
			/// Arc used as a temp container for cursor operation
			/// </summary>
			public  DRAROVEL_ShapeArc currArc ;
			/// <summary>
			/// Polygon used as a temp container for cursor operation
			/// </summary>
			public  DRAROVEL_ShapePolygon currPolygon ;
			/// <summary>
			///  Multipoint used as a temp container for cursor operation
			/// </summary>
			public  DRAROVEL_ShapeMultiPoint currMultipoint ;
			/// <summary>
			/// Multipatch used as a temp container for cursor operation
			/// </summary>
			public DRAROVEL_ShapeMultiPatch currMultiPatch ;
			/// <summary>
			/// Is this first cursor operation?
			/// </summary>
			public bool curFirst ;
		}
		private int lastUid ;
		private string uidField;
		private string itemInfo;
		private T_cursorFGDB[] cursorFGDB ;
		/// <summary>
		///   File Geodatabase file handler.
		/// </summary>
		protected object FFileFGDB ;
	    /// <summary>
		///   Find proper shape type and transform to Arc, Polygon, MultiPoint, Point, MultiPatch.
	    /// </summary>
	    /// <param name="_cursor">
		///   cursor index 
	    /// </param>
	    /// <param name="_buffer">
		///   nint to buffor array 
	    /// </param>
	    /// <param name="_length">
		///   length of buffor array 
	    /// </param>
	    /// <param name="_uid">
		///   current Uid in table 
	    /// </param>
		private void prepareShape(
			int _cursor, // cursor
			nint _buffer, // nint to buffor array
			int _length, // length of buffor array
			int _uid // current Uid
		)
		{
			object obj ;

			// Clear the cursor's shape first, so that a parse failure or an unsupported geometry
			// type leaves null rather than the previous row's shape.
			cursorFGDB[_cursor].currShape = null ;
			DRAROVEL_Bytes bytes = new DRAROVEL_Bytes( _buffer, 0, _length ) ;
			try
			{
				// A parse exception is swallowed, and the row is treated as having no geometry.
				// cursorNext then falls back to the base class's shapes.
				try
				{
					// temporary create to get ShapeType
					cursorFGDB[_cursor].currShape = __Global.GisCreateShapeFromShapeEx( bytes ) ;
				}
				catch (Exception )
				{
					cursorFGDB[_cursor].currShape = null ;
				}
			}
			finally
			{
				// The byte wrapper is freed whether or not parsing succeeded. The parsed shape
				// must not depend on it afterwards.
				obj = bytes ;
				__Global.FreeObject( ref obj ) ;
				bytes = obj as DRAROVEL_Bytes ;
			}

			if ( cursorFGDB[_cursor].currShape == null )
				return ;

			switch( cursorFGDB[_cursor].currShape.ShapeType )
			{
				// to avoid shape creation
				case DRAROVEL_ShapeType.gisShapeTypePoint: {
					cursorFGDB[_cursor].currPoint.Recreate( cursorFGDB[_cursor].currShape, null, false, _uid, this ) ;
					obj = cursorFGDB[_cursor].currShape ;
					__Global.FreeObject( ref obj ) ;
					cursorFGDB[_cursor].currShape = obj as DRAROVEL_Shape ;
					cursorFGDB[_cursor].currShape = cursorFGDB[_cursor].currPoint ;
					break;
				}
				case DRAROVEL_ShapeType.gisShapeTypeMultiPoint: {
					cursorFGDB[_cursor].currMultipoint.Recreate( cursorFGDB[_cursor].currShape, null, false, _uid, this ) ;
					obj = cursorFGDB[_cursor].currShape ;
					__Global.FreeObject( ref obj ) ;
					cursorFGDB[_cursor].currShape = obj as DRAROVEL_Shape ;
					cursorFGDB[_cursor].currShape = cursorFGDB[_cursor].currMultipoint ;
					break;
				}
				case DRAROVEL_ShapeType.gisShapeTypeArc: {
					cursorFGDB[_cursor].currArc.Recreate( cursorFGDB[_cursor].currShape, null, false, _uid, this ) ;
					obj = cursorFGDB[_cursor].currShape ;
					__Global.FreeObject( ref obj ) ;
					cursorFGDB[_cursor].currShape = obj as DRAROVEL_Shape ;
					cursorFGDB[_cursor].currShape = cursorFGDB[_cursor].currArc ;
					break;
				}
				case DRAROVEL_ShapeType.gisShapeTypePolygon: {
					cursorFGDB[_cursor].currPolygon.Recreate( cursorFGDB[_cursor].currShape, null, false, _uid, this ) ;
					obj = cursorFGDB[_cursor].currShape ;
					__Global.FreeObject( ref obj ) ;
					cursorFGDB[_cursor].currShape = obj as DRAROVEL_Shape ;
					cursorFGDB[_cursor].currShape = cursorFGDB[_cursor].currPolygon ;
					break;
				}
				case DRAROVEL_ShapeType.gisShapeTypeMultiPatch: {
					cursorFGDB[_cursor].currMultiPatch.Recreate( cursorFGDB[_cursor].currShape, null, false, _uid, this ) ;
					obj = cursorFGDB[_cursor].currShape ;
					__Global.FreeObject( ref obj ) ;
					cursorFGDB[_cursor].currShape = obj as DRAROVEL_Shape ;
					cursorFGDB[_cursor].currShape = cursorFGDB[_cursor].currMultiPatch ;
					break;
				}
				// Any other geometry type yields no shape for this row.
				default: {
					cursorFGDB[_cursor].currShape = null ;
					break;
				}
			}
			// This runs last so that an edited version of the same uid, if getEdited holds one,
			// replaces the shape read from file.
			cursorFGDB[_cursor].currShape = getEdited( cursorFGDB[_cursor].currShape ) ;
		}

		/// <summary>
		///   Parse and read information from .gdb_iteminfo XML file.
		/// </summary>
		/// <param name="_xml">
		///   file path with xml file
		/// </param>
		private void parseItemInfo(
			string _xml // file path with xml file
		)
		{
			IXMLDocument doc;
			IXMLNode root;
			IXMLNode node;
			IXMLNode fieldNode = null ;
			IXMLNode propNode = null ;
			int idx;
			int decimals = 0 ;
			int width = 0 ;
			string fieldName = null ;
			string fieldType = null;
			doc = new IXMLDocument( null ) ;
			if ( doc == null )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), FGDBStrings.XML_ERROR, 0 ) ;
			doc.Active = true ;
			doc.Version = FGDBStrings.XML_VERSION ;
			doc.Encoding = FGDBStrings.XML_ENCODING;
			doc.LoadFromXML( _xml ) ;
			root = doc.DocumentElement ;

			// Only top-level nodes with known names are used. All others are ignored.
			for ( idx = 0 ; idx < root.ChildNodes.Count; idx++ )
			{
				node = root.ChildNodes[idx] ;
				//some parts could be skipped intentionally
				if (node.NodeName == FGDBStrings.NODE_UID_FIELD )
					uidField = __Global.VarToString(node.NodeValue) ;
				else
				if (node.NodeName == FGDBStrings.NODE_ITEM_INFO )
					itemInfo = __Global.VarToString(node.NodeValue) ;
				else
				if (node.NodeName == FGDBStrings.NODE_DEFINITION_WRAP )
					{
						// The wrapped form holds its definition in the first child node, which is
						// parsed like an unwrapped definition.
						node = node.ChildNodes[0] ;
						parseFields( node, ref fieldNode, ref decimals, ref width, ref propNode, ref fieldName, ref fieldType ) ;
					}
					else
						if (node.NodeName == FGDBStrings.NODE_DEFINITION )
							parseFields( node, ref fieldNode, ref decimals, ref width, ref propNode, ref fieldName, ref fieldType ) ;
			}
		}

		/// <summary>
		///   Find a proper row in FGDB base.
		/// </summary>
		/// <param name="_uid">
		///   uid
		/// </param>
		/// <param name="_cursor">
		///   cursor
		/// </param>
		private void locateRow( int _uid, int _cursor )
		{
			DRAROVEL_Extent ext ;

			int oid ;

			// The file cursor is re-queried only when it is not already on the requested uid.
			// Reading several fields of one row therefore costs one lookup. Note that the query
			// replaces whatever iteration that cursor was doing.
			oid = ( FFileFGDB as DRAROVEL_FileFGDB ).GetOID( _cursor ) ;
			if ( oid != _uid )
			{
				ext = __Global.GisWholeWorld() ;
				( FFileFGDB as DRAROVEL_FileFGDB ).CursorFirst( _cursor, ext.XMin, ext.XMax, ext.YMin, ext.YMax, LorlaRel.RTL.__Global.Format( FGDBStrings.QUERY_UID, new object[] { uidField, _uid } ) ) ;
			}
		}

		/// <summary>
		///   Does nothing for this type of layer.
		/// </summary>
		/// <param name="_value">
		///   ignored for this type of layer
		/// </param>
		protected internal override void setUseRTree( bool _value )
		{
		}

		/// <summary>
		///   Get field value at the given scope.
		/// </summary>
		/// <param name="_uid">
		///   shape uid
		/// </param>
		/// <param name="_field">
		///   field name
		/// </param>
		/// <param name="_cursor">
		///   cursor for <see cref="M:LorlaRel.NDK.DRAROVEL_LayerVector.FindField">DRAROVEL_LayerVector.FindField</see>
		///   must be opened
		/// </param>
		/// <returns>
		///   field value
		/// </returns>
		protected internal override object getFieldInternal( int _uid, string _field, int _cursor )
		{
			object result ;

			result = null;
			locateRow( _uid, _cursor ) ;

			// Numeric fields with a nonzero decimal count are read as double, and integer fields
			// as integer. Boolean fields are returned as their string form. A date that reads as
			// an empty string becomes Unassigned rather than a parse error.
			int fidx  = FindFieldInternal (_field);
			DRAROVEL_FieldInfo  fieldinfo   = FieldInfo (fidx);

			switch(fieldinfo.FieldType)
			{
				case DRAROVEL_FieldType.gisFieldTypeNumber:
					if (fieldinfo.Decimal != 0)
						result = (FFileFGDB as DRAROVEL_FileFGDB ).GetDouble( _cursor, _field );
					else
						result = (FFileFGDB as DRAROVEL_FileFGDB ).GetInteger( _cursor, _field );
					break;

				case DRAROVEL_FieldType.gisFieldTypeFloat:
					result = (FFileFGDB as DRAROVEL_FileFGDB ).GetDouble( _cursor, _field );
					break;

				case DRAROVEL_FieldType.gisFieldTypeString:
					result = (FFileFGDB as DRAROVEL_FileFGDB ).GetString( _cursor, _field );
					break;

				case DRAROVEL_FieldType.gisFieldTypeBoolean:
					result = (FFileFGDB as DRAROVEL_FileFGDB ).GetString( _cursor, _field );
					break;

				case DRAROVEL_FieldType.gisFieldTypeDate:
					string s = (FFileFGDB as DRAROVEL_FileFGDB ).GetDateTime( _cursor, _field );
					if (__Global.IsStringEmpty( s ) ) 	result = LorlaRel.RTL.__Global.Unassigned ();
					else 						result = LorlaRel.RTL.__Global.StrToDateTime( s );
					break;

				default:
					break;
			}
			return result ;
		}

		/// <summary>
		///   Get field value at the given scope with the binded cursor from <see cref="DRAROVEL_LayerAbstract"/>.BeingBinded()
		/// </summary>
		/// <param name="_shape">
		///   binded shape
		/// </param>
		/// <param name="_field">
		///   field index
		/// </param>
		/// <param name="_cursor">
		///   cursor for <see cref="M:LorlaRel.NDK.DRAROVEL_LayerVector.FindField">DRAROVEL_LayerVector.FindField</see>
		///   must be opened
		/// </param>
		/// <returns>
		///   field value
		/// </returns>
		protected internal override object getBindedFieldInternal( object _shape, int _field, int _cursor )
		{
			object result ;

			DRAROVEL_Shape fs ;
			result = null;
			// A non-shape argument yields Unassigned instead of null.
			fs = _shape as DRAROVEL_Shape ;
			if (fs == null)
				return LorlaRel.RTL.__Global.Unassigned();
			locateRow( fs.Uid, _cursor ) ;
			DRAROVEL_FieldInfo  fieldinfo   = FieldInfo (_field);
			switch(fieldinfo.FieldType)
			{
				case DRAROVEL_FieldType.gisFieldTypeNumber:
					if (fieldinfo.Decimal != 0)
						result = (FFileFGDB as DRAROVEL_FileFGDB ).GetDouble( _cursor, fieldinfo.Name);
					else
						result = (FFileFGDB as DRAROVEL_FileFGDB ).GetInteger( _cursor, fieldinfo.Name);
					break;

				case DRAROVEL_FieldType.gisFieldTypeFloat:
					result = (FFileFGDB as DRAROVEL_FileFGDB ).GetDouble( _cursor, fieldinfo.Name);
					break;

				case DRAROVEL_FieldType.gisFieldTypeString:
					result = (FFileFGDB as DRAROVEL_FileFGDB ).GetString( _cursor, fieldinfo.Name);
					break;

				case DRAROVEL_FieldType.gisFieldTypeBoolean:
					result = (FFileFGDB as DRAROVEL_FileFGDB ).GetString( _cursor, fieldinfo.Name);
					break;

				case DRAROVEL_FieldType.gisFieldTypeDate:
					string s = (FFileFGDB as DRAROVEL_FileFGDB ).GetDateTime( _cursor, fieldinfo.Name);
					if (__Global.IsStringEmpty( s ) ) 	result = LorlaRel.RTL.__Global.Unassigned ();
					else 						result = LorlaRel.RTL.__Global.StrToDateTime( s );
					break;

				default:
					break;
			}

			return result ;
		}

		/// <summary>
		///   Open opening layer without reading any data.
		/// </summary>
		protected internal override void setUp()
		{
			base.setUp() ;

			// The lastUid cache is invalidated so that GetLastUid rescans after the layer is
			// opened again.
			lastUid = -1 ;
			if ( FFileFGDB == null )
				FFileFGDB = new DRAROVEL_FileFGDB() ;

			( FFileFGDB as DRAROVEL_FileFGDB ).Open( Path ) ;

			( FFileFGDB as DRAROVEL_FileFGDB ).GetLayer() ;
			( FFileFGDB as DRAROVEL_FileFGDB ).CursorOpen( 0 ) ;
			// The item info is parsed before the extent is assigned. It defines the fields, the
			// uid field, the shape type, the dimension and the coordinate system.
			parseItemInfo( (FFileFGDB as DRAROVEL_FileFGDB).LayerInfo ) ;
			Extent = ( FFileFGDB as DRAROVEL_FileFGDB ).LayerExtent ;
			FFileInfo = FGDBStrings.FILE_INFO;
		}

		/// <summary>
		///   Register new cursor.
		/// </summary>
		/// <returns>
		///   internal id number
		/// </returns>
		protected internal override int cursorOpen()
		{
			int curid ;

			curid = base.cursorOpen() ;
			// The per-cursor array only grows, to exactly curid+1 entries, so that any id handed
			// out by the base class can be indexed.
			if ( curid >= (cursorFGDB!=null?cursorFGDB.Length:0) )
				LorlaRel.RTL.__Global.SetLength( ref cursorFGDB, curid+1 ) ;

			cursorFGDB[curid].curInUse = true ;
			// Each cursor gets its own reusable shape of every supported type. prepareShape fills
			// these instead of allocating a new shape per row.
			cursorFGDB[curid].currPoint = new DRAROVEL_ShapePoint( null, null, false, -1, null ) ;
			cursorFGDB[curid].currMultipoint = new DRAROVEL_ShapeMultiPoint( null, null, false, -1, null ) ;
			cursorFGDB[curid].currArc = new DRAROVEL_ShapeArc( null, null, false, -1, null ) ;
			cursorFGDB[curid].currPolygon = new DRAROVEL_ShapePolygon( null, null, false, -1, null ) ;
			cursorFGDB[curid].currMultiPatch = new DRAROVEL_ShapeMultiPatch( null, null, false, -1, null ) ;
			if ( FFileFGDB != null )
				( FFileFGDB as DRAROVEL_FileFGDB ).CursorOpen( curid ) ;

			return curid ;
		}

		/// <summary>
		///   Close cursor.
		/// </summary>
		/// <param name="_cursor">
		///   internal id number
		/// </param>
		protected internal override void cursorClose( int _cursor )
		{
			object obj ;

			cursorFGDB[_cursor].curInUse = false ;
			obj = cursorFGDB[_cursor].currPoint ;
			__Global.FreeObject( ref obj ) ;
			cursorFGDB[_cursor].currPoint = obj as DRAROVEL_ShapePoint ;
			obj = cursorFGDB[_cursor].currMultipoint ;
			__Global.FreeObject( ref obj ) ;
			cursorFGDB[_cursor].currMultipoint = obj as DRAROVEL_ShapeMultiPoint ;
			obj = cursorFGDB[_cursor].currArc ;
			__Global.FreeObject( ref obj ) ;
			cursorFGDB[_cursor].currArc = obj as DRAROVEL_ShapeArc ;
			obj = cursorFGDB[_cursor].currPolygon ;
			__Global.FreeObject( ref obj ) ;
			cursorFGDB[_cursor].currPolygon = obj as DRAROVEL_ShapePolygon ;
			obj = cursorFGDB[_cursor].currMultiPatch ;
			__Global.FreeObject( ref obj ) ;
			cursorFGDB[_cursor].currMultiPatch = obj as DRAROVEL_ShapeMultiPatch ;

			// Trailing unused entries are trimmed so the array ends at the highest cursor still in
			// use. Entries in use below the top are kept.
			for( int i = (cursorFGDB!=null?cursorFGDB.Length:0) - 1 ; i >= 0; i-- )
			{
				if ( !(cursorFGDB[i]).curInUse )
					LorlaRel.RTL.__Global.SetLength( ref cursorFGDB, i ) ;
				else
					break;
			}

			if ( FFileFGDB != null )
				( FFileFGDB as DRAROVEL_FileFGDB ).CursorClose( _cursor ) ;

			base.cursorClose( _cursor ) ;
		}

		/// <summary>
		///   Set query for the first shape for cursor.
		/// </summary>
		/// <param name="_cursor">
		///   internal id number
		/// </param>
		/// <param name="_viewerCS">
		///   if true then internal structures are not transformed
		///   to the client's needs
		/// </param>
		/// <param name="_extent">
		///   scope extent; if whole layer extent is needed then rather that GetWholeExtent then use
		///   lrgs = include DRAROVEL_Utils.GisWholeWorld();
		/// </param>
		/// <param name="_query">
		///   valid SQL expression
		/// </param>
		/// <param name="_shape">
		///   if not null, then only the shapes that touches a given shape is returned; in this case
		///   _viewerCS is ignored and client CS is applied
		/// </param>
		/// <param name="_de9i">
		///   text similar to DE-9IM as described at
		///   <see href="http://en.wikipedia.org/wiki/DE-9IM">http://en.wikipedia.org/wiki/DE-9IM</see>
		///   Only first 6 characters are used. Use ? (questionmark) to ignore given relation, and '*'
		///   (asterisk) to ignore character for just a given relation mask
		/// </param>
		/// <param name="_skipDeleted">
		///   if True skip is delete flag is set
		/// </param>
		protected internal override void cursorFirst( int _cursor, 
													  bool _viewerCS, 
													  DRAROVEL_Extent _extent, 
													  string _query, 
													  DRAROVEL_Shape _shape, 
													  string _de9i, 
													  bool _skipDeleted )
		{
		    cursorFGDB[_cursor].currShape = null ;
			base.cursorFirstInternal( _cursor, _viewerCS, _extent, _query, _shape, _de9i, _skipDeleted ) ;

		    // The extent is clamped to plus or minus 1e37 before being passed to the file cursor.
		    // A whole-world extent such as GisWholeWorld therefore reaches it as finite bounds.
		    DRAROVEL_Extent ext = __Global.GisCommonExtent( cursorState[_cursor].curExtent,
		                                                __Global.GisExtent( -1e+37,
		                                                                    -1e+37,
		                                                                    1e+37,
		                                                                    1e+37 ) ) ;
		    ( FFileFGDB as DRAROVEL_FileFGDB ).CursorFirst( _cursor,
		                                              ext.XMin,
		                                              ext.XMax,
		                                              ext.YMin,
		                                              ext.YMax, _query ) ;

		    // This flag tells cursorNext to read the row CursorFirst already found, instead of
		    // advancing past it.
		    cursorFGDB[_cursor].curFirst = true ;
		    cursorNext( _cursor ) ;
		}

		/// <summary>
		///   Get next shape that meets conditions defined in cursorFirst.
		/// </summary>
		/// <param name="_cursor">
		///   internal id number
		/// </param>
		protected internal override void cursorNext( int _cursor)
		{
		    int ii = 0;
		    IntPtr ip;

		    do
		    {
		      	// If HourglassShake returns true, the walk ends with no current shape.
		      	if (HourglassShake())
		      	{
		       		cursorFGDB[_cursor].currShape = null;
		       		break;
		      	}
		      	else
		      	{
		       		// CursorFirst has already positioned the file cursor on the first row. The
		       		// first call must therefore not advance it, or the first row would be skipped.
		       		if (cursorFGDB[_cursor].curFirst)
		        		cursorFGDB[_cursor].curFirst = false;
		       		else
		         		( FFileFGDB as DRAROVEL_FileFGDB ).CursorNext( _cursor ) ;

					cursorFGDB[_cursor].currShape = null;
		       		// At the end of file, currShape stays null and cursorEof reports true.
		       		if ( ( FFileFGDB as DRAROVEL_FileFGDB ).CursorEof( _cursor ) )
		         		return;

		       		ip = ( FFileFGDB as DRAROVEL_FileFGDB ).CursorShape( _cursor,
		                                                ref ii ) ;

		       		// prepareShape leaves currShape pointing at one of this cursor's reusable
		       		// shape objects, so a shape returned by cursorShape is overwritten by the next
		       		// row this cursor reads. Callers must copy it if they need it after the cursor
		       		// moves on.
		       		prepareShape( _cursor, 
		       					  ip, 
		       					  ii, 
		       					  ( FFileFGDB as DRAROVEL_FileFGDB ).GetOID( _cursor ) ) ;

		       		// When the file row gives no shape, the base class's own cursor is consulted
		       		// and one of its shapes is taken. If that cursor is also exhausted, the walk
		       		// ends.
		       		if ( cursorFGDB[_cursor].currShape == null )
		        	{
		         		if ( !base.cursorEofInternal( _cursor ) )
		           		{
		            		cursorFGDB[_cursor].currShape = base.cursorShapeInternal( _cursor ) ;
		            		base.cursorNextInternal( _cursor ) ;
		           		}

			     		if ( cursorFGDB[_cursor].currShape == null )
							return;
		        	}

		       		// Deleted shapes are skipped only when the query asked for that. Otherwise
		       		// they are returned like any other.
		       		if (cursorState[_cursor].curSkipDeleted && cursorFGDB[_cursor].currShape.IsDeleted)
		        		continue;

		       		// The file cursor filters only by the rectangle and the query. The shape
		       		// filter and the DE-9IM relation are applied here in isScope.
		       		if (!isInScope(cursorFGDB[_cursor].currShape, _cursor))
		         		continue;

		       		return;
		      	}
		    } while (true);
		}

		/// <summary>
		///   Test if EOF encountered in read pattern.
		/// </summary>
		/// <param name="_cursor">
		///   internal id number
		/// </param>
		/// <returns>
		///   True if EOF
		/// </returns>
		protected internal override bool cursorEof( int _cursor )
		{
		    bool result ;
		    result = ( FFileFGDB as DRAROVEL_FileFGDB ).CursorEof( _cursor ) ;
		    return result ;
		}

		/// <summary>
		///   Get the currently parsed shape.
		/// </summary>
		/// <param name="_cursor">
		///   internal id number
		/// </param>
		/// <returns>
		///   valid DRAROVEL_Shape object
		/// </returns>
		protected internal override DRAROVEL_Shape cursorShape( int _cursor )
		{
		    DRAROVEL_Shape result ;

			if ( cursorFGDB[_cursor].currShape != null )
				result = cursorFGDB[_cursor].currShape;
			else
				result = base.cursorShape(_cursor);

		    return result ;
		}

		/// <summary>
		///   Use doDestroy instead of Dispose directly.
		/// </summary>
		protected override void doDestroy()
		{
			object obj ;

			// The cached shapes are freed first. The cursorClose calls below then close the file
			// cursors and the base cursors, before the file itself is closed.
			for( int i = 0; i <= (cursorFGDB!=null?cursorFGDB.Length:0) - 1; i++ )
			{
				obj = cursorFGDB[i].currPoint ;
				__Global.FreeObject( ref obj ) ;
				cursorFGDB[i].currPoint = obj as DRAROVEL_ShapePoint ;
				obj = cursorFGDB[i].currMultipoint ;
				__Global.FreeObject( ref obj ) ;
				cursorFGDB[i].currMultipoint = obj as DRAROVEL_ShapeMultiPoint ;
				obj = cursorFGDB[i].currArc ;
				__Global.FreeObject( ref obj ) ;
				cursorFGDB[i].currArc = obj as DRAROVEL_ShapeArc ;
				obj = cursorFGDB[i].currPolygon ;
				__Global.FreeObject( ref obj ) ;
				cursorFGDB[i].currPolygon = obj as DRAROVEL_ShapePolygon ;
				obj = cursorFGDB[i].currMultiPatch ;
				__Global.FreeObject( ref obj ) ;
				cursorFGDB[i].currMultiPatch = obj as DRAROVEL_ShapeMultiPatch ;
			}
			for( int i = (cursorFGDB!=null?cursorFGDB.Length:0) - 1; i >= 0; i-- )
				if ( ( i < (cursorFGDB!=null?cursorFGDB.Length:0) ) && cursorFGDB[i].curInUse )
					cursorClose( i ) ;

			base.doDestroy() ;

			if ( FFileFGDB != null )
				( FFileFGDB as DRAROVEL_FileFGDB ).Close() ;

			obj = FFileFGDB ;
			__Global.FreeObject( ref obj ) ;
			FFileFGDB = obj ;
		}

		/// <summary>
		///   Constructor.
		/// </summary>
		public DRAROVEL_LayerFGDB(
			)
			: base()
		{
			// The layer is flagged as importable in addition to whatever subtypes the base set.
			FSubType = __Global.ConvertSubTypeSet( __Global.ConvertSubTypeSet(FSubType) + new Set<DRAROVEL_LayerSubType>( DRAROVEL_LayerSubType.Importable ) );
		}

		/// <summary>
		///   Check if given file is recognizable by the appropriate layer.
		/// </summary>
		/// <param name="_path">
		///   layer path
		/// </param>
		/// <param name="_newPath">
		///   layer path to be opened
		/// </param>
		/// <returns>
		///   True if class recognized file
		/// </returns>
		public override bool PreRecognize       (
													String _path ,
													ref string _newPath
				   								)
		{
			String ss = null;

			__Global.GetSQLParamFromPath( _path, FGDBStrings.PARAM_STORAGE, ref ss ) ;

			// Only paths whose storage parameter equals the FGDB storage value, compared without
			// regard to case, are recognized.
			return LorlaRel.RTL.__Global.CompareText( ss, FGDBStrings.STORAGE_FGDB ) == 0;
		}


		/// <summary>
		///   Return a shape with the given Uid.
		/// </summary>
		/// <param name="_uid">
		///   unique shape identifier
		/// </param>
		/// <param name="_cursor">
		///   if -1 then internal structure modification is done; <br />
		///   if 0..n then internal structure is untouched and use provide array for calculation
		/// </param>
		/// <returns>
		///   shape or null if shape not found
		/// </returns>
		public override DRAROVEL_Shape GetShape(
			int _uid,
			int _cursor
		)
		{
			DRAROVEL_Extent ext ;

			IntPtr ip;
			int ii;
			DRAROVEL_Shape result;

			ii = 0;
			result = null;
			// Uids of zero or below never match a row.
			if (_uid <= 0 ) 	return result;
			// Shapes held by the base layer, such as edited ones, take precedence over the file.
			result = base.GetShape( _uid, _cursor ) ;
			if (result != null) return result;
			// Cursor -1 uses the shared cursor 0 for the file lookup.
			if ( _cursor < 0 ) _cursor = 0 ;

			// If this cursor already holds the requested shape, it is returned without a new
			// query.
			if ( ( cursorFGDB[_cursor].currShape != null )&&( _uid == cursorFGDB[_cursor].currShape.Uid ) )
			{
				result = cursorFGDB[_cursor].currShape;
				return result ;
			}
			// The cached shape is cleared before the query. A failed lookup therefore does not
			// leave the previous shape looking current.
			cursorFGDB[_cursor].currShape = null ;

			ext = __Global.GisWholeWorld() ;
			( FFileFGDB as DRAROVEL_FileFGDB ).CursorFirst( _cursor, ext.XMin, ext.XMax, ext.YMin, ext.YMax, LorlaRel.RTL.__Global.Format( FGDBStrings.QUERY_SHAPE_UID, new object[] { uidField, _uid } ) ) ;

			if ( ( FFileFGDB as DRAROVEL_FileFGDB ).CursorEof(_cursor) ) 					return result ;

			ip = ( FFileFGDB as DRAROVEL_FileFGDB ).CursorShape( _cursor, ref ii ) ;

			prepareShape( _cursor, ip, ii, ( FFileFGDB as DRAROVEL_FileFGDB ).GetOID(_cursor) ) ;

			// The uid is checked again because the query may return a row whose geometry cannot be
			// parsed.
			if ( ( cursorFGDB[_cursor].currShape != null )&&( _uid == cursorFGDB[_cursor].currShape.Uid ) )
			{
				result = cursorFGDB[_cursor].currShape;
				return result ;
			}

			return result ;
		}

		// Get Uid of the last shape in the current open layer.
		public override int GetLastUid(
			   )
		{
			DRAROVEL_Shape currShp ;

			// The scan below uses the shared cursor 0, and Scope is restored afterwards so the
			// caller's scope is not changed.
			string ss = Scope ;
			try
			{
				// The result is cached after the first full scan. lastUid is reset to -1 only in
				// setUp.
				if ( lastUid < 0 )
				{
					currShp = null ;
					cursorFirst( 0, false,__Global.GisWholeWorld(), "", null, "", true ) ;
					while ( !cursorEof( 0 ) )
					{
						currShp = cursorShape( 0 ) ;
						cursorNext( 0 ) ;
					}
					// This is the uid of the last shape in scan order. For a layer with no shapes
					// it is 0.
					if ( currShp != null )
						lastUid = currShp.Uid ;
					else
						lastUid = 0 ;
				}

				return
					lastUid ;
			}
			finally
			{
				Scope = ss ;
			}
		}

		/// <summary>
		///   Get available layer names and number of rows.
		/// </summary>
		/// <returns>
		///   List of Formated strings representing the layer names and number of records.
		/// </returns>
		public  DRAROVEL_Strings GetAvailableLayers (
			   )
		{
			if ( FFileFGDB == null )
				FFileFGDB = new DRAROVEL_FileFGDB() ;

			return ( FFileFGDB as DRAROVEL_FileFGDB ).GetAvailableLayers( Path ) ;
		}

		// Get metaclass.
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			return ( DRAROVEL_LayerAbstract.MetaClass )DRAROVEL_LayerFGDB.MetaClass.Instance ;
		}

		// MetaClass.
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public class MetaClass : DRAROVEL_LayerVector.MetaClass
		{
			///<summary>
			/// Metaclass singleton.
			///</summary>
			internal static readonly DRAROVEL_LayerFGDB.MetaClass fInstance = new DRAROVEL_LayerFGDB.MetaClass() ;
			/// <summary>
			/// One and only instance of MetaClass
			/// </summary>
			public static new DRAROVEL_LayerFGDB.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			///<summary>
			/// Actual Type of the Layer
			///</summary>  
			public override System.Type ActualType {
				get {  return typeof(DRAROVEL_LayerFGDB); }
			}

			// New Layer.
			public override object @new()
			{
				return new DRAROVEL_LayerFGDB() ;
			}
		}

		/// <summary>
		///   Add field.
		/// </summary>
		/// <param name="_type">
		///   field type name
		/// </param>
		/// <param name="_name">
		///   field name
		/// </param>
		/// <param name="_decimal">
		///   dicimal count
		/// </param>
		/// <param name="_width">
		///   width of field
		/// </param>
		private void addField( string _type, string _name, int _decimal, int _width )
		{
			// Field types not listed here are not added as fields.
			if ( ( _type == FGDBStrings.TYPE_INTEGER) || ( _type == FGDBStrings.TYPE_SMALLINTEGER ) )
				AddFieldInternal( _name, DRAROVEL_FieldType.gisFieldTypeNumber, _decimal, _width ) ;
			else if ( ( _type == FGDBStrings.TYPE_DOUBLE ) || ( _type == FGDBStrings.TYPE_SINGLE ) )
					AddFieldInternal( _name, DRAROVEL_FieldType.gisFieldTypeFloat, _decimal, _width ) ;
					else if ( ( _type == FGDBStrings.TYPE_STRING_A )|| ( _type == FGDBStrings.TYPE_STRING_B ) || ( _type == FGDBStrings.TYPE_STRING_C )|| ( _type == FGDBStrings.TYPE_STRING_D ) )
							AddFieldInternal( _name, DRAROVEL_FieldType.gisFieldTypeString, _decimal, _width ) ;
							else if ( _type == FGDBStrings.TYPE_DATE )
									AddFieldInternal( _name, DRAROVEL_FieldType.gisFieldTypeDate, _decimal, _width ) ;
									else if ( _type == FGDBStrings.TYPE_OID) {
										AddFieldInternal( _name, DRAROVEL_FieldType.gisFieldTypeNumber, _decimal, _width );
										// The uid field named in the item info wins. The OID field
										// is used only when no uid field was given.
										if (__Global.IsStringEmpty(uidField ) ) uidField = _name;
										// The OID field was just added, so it is the last entry in
										// Fields. It is marked as the uid and as read-only, hidden
										// and file-defined.
										DRAROVEL_FieldInfo ddef = FieldInfo( this.Fields.Count-1);
										ddef.FileFormat = true;
										ddef.ReadOnly = true;
										ddef.Hidden = true;
										ddef.IsUID = true;
									}
		}

		/// <summary>
		///   Parse and read geometry definition from XML.
		/// </summary>
		/// <param name="_array">
		///   LorlaRel.RTL.IXMLNodeList with all geometry properties
		/// </param>
		private void parseGeometryDef(
			IXMLNodeList _array
		)
		{
			int i;
			string  shapetype = null;
			bool hasz = false;
			bool haszm = false;
			string wkt = "";

			for( i = 0; i <= _array.Count - 1; i++ )
			{
				if  (_array[i].NodeName == FGDBStrings.NODE_SHAPE_TYPE )
					shapetype = __Global.VarToString( _array[i].NodeValue ) ;
				else if  (_array[i].NodeName == FGDBStrings.NODE_SPATIAL_REFERENCE )
						wkt = __Global.VarToString( _array[i].ChildNodes[FGDBStrings.NODE_WKT].NodeValue );
						else if  (_array[i].NodeName == FGDBStrings.NODE_HAS_M )
								haszm = __Global.VarToBoolean( _array[i].NodeValue );
								else if  (_array[i].NodeName == FGDBStrings.NODE_HAS_Z )
										hasz = __Global.VarToBoolean( _array[i].NodeValue );
			}
			// The coordinate system is set from the WKT found, or from an empty string when there
			// is no spatial reference node.
			SetCSByWKT(wkt);

			// Z and M flags map to dimensions as follows: neither gives 2D, both give ZM, Z only
			// gives Z, and M only gives M. A missing flag counts as false.
			if ((!hasz ) && (!haszm ))
				DefaultDimension = DRAROVEL_DimensionType.gisDimensionType2D;
			else
				if ((hasz )&&(haszm))
				DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZM;
				else
					if ((hasz)&&(!haszm))
					DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeZ;
					else if ((!hasz)&&(haszm))
						DefaultDimension = DRAROVEL_DimensionType.gisDimensionTypeM;

			// Polyline and line both map to arc. An unrecognized or missing shape type gives
			// Unknown.
			if ( shapetype == FGDBStrings.GEOMETRY_POINT )
				DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
			else if (shapetype == FGDBStrings.GEOMETRY_MULTIPOINT )
				DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
				else if  (shapetype == FGDBStrings.GEOMETRY_POLYLINE )
					DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
					else if  (shapetype == FGDBStrings.GEOMETRY_LINE )
						DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
						else if  (shapetype == FGDBStrings.GEOMETRY_POLYGON )
							DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
							else if  (shapetype == FGDBStrings.GEOMETRY_MULTIPATCH )
								DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPatch;
								else
									DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown;
		}

		/// <summary>
		///   The last iteration for parsing xml file .gdb_iteminfo acquired from ArcGIS.
		/// </summary>
		/// <param name="_parent">
		///   node holding the field definitions
		/// </param>
		/// <param name="_child">
		///   currently processed child node
		/// </param>
		/// <param name="_decimal">
		///   decimal count of the field
		/// </param>
		/// <param name="_width">
		///   width of the field
		/// </param>
		/// <param name="_property">
		///   automatic return paramter - the last property node
		/// </param>
		/// <param name="_name">
		///   field name
		/// </param>
		/// <param name="_type">
		///   field type name
		/// </param>
		private void parseFields(
			IXMLNode _parent,
			ref IXMLNode _child,
			ref int _decimal,
			ref int _width,
			ref IXMLNode _property,
			ref string _name,
			ref string _type
		)
		{
			int h;

			for( h = 0; h <= _parent.ChildNodes.Count - 1; h++ )
			{
				_child = _parent.ChildNodes[h];

				if (_child.NodeName == FGDBStrings.NODE_FIELD )
				{
					// Decimals and width are reset for each field. Name and type are not reset, so
					// a field without its own name or type node reuses the values from the
					// previous field.
					_decimal = 0;
					_width = 0;
					for( int x = 0; x <= _child.ChildNodes.Count - 1; x++ )
					{
						_property = _child.ChildNodes[x];

						if (_property.NodeName == FGDBStrings.NODE_FIELD_NAME )
							_name = __Global.VarToString(_property.NodeValue) ;
						else if (_property.NodeName == FGDBStrings.NODE_FIELD_TYPE )
							_type = __Global.VarToString(_property.NodeValue);
						else if (_property.NodeName == FGDBStrings.NODE_FIELD_DECIMAL )
							_decimal = __Global.VarToInt32(_property.NodeValue) ;
						else if (_property.NodeName == FGDBStrings.NODE_FIELD_WIDTH )
							_width = __Global.VarToInt32(_property.NodeValue);
						else if (_property.NodeName == FGDBStrings.NODE_GEOMETRY_DEF )
							parseGeometryDef( _property.ChildNodes );
					}
					addField( _type, _name, _decimal, _width ) ;
				}
			}
		}
	}
	#endregion DRAROVEL_LayerFGDB
}
