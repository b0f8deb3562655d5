/*
 * Stores a vector layer in an SQL database through the connection object oGisDb. Each layer uses a
 * shared master table plus a geometry table, a features table and, where enabled, an index table
 * and a log table, with names built from Table. SQL templates sit in a numbered list filled by
 * prepareCommandList and read with getCmd; they are formatted with table names, extents and uids,
 * then run through oGisDb. Reading goes through numbered cursors: cursorFirst chooses and opens
 * one of several queries, cursorNext walks the rows and the edited candidates, and readShape
 * builds each shape into that cursor's slot in cursorSql. Writing goes through macroShapeUpdate
 * between macroUpdateStart and macroUpdateEnd, with new uids set one above the stored maximum and
 * retried on failure. Build, ImportLayer, MergeLayer and SaveData chain these steps: connect,
 * create or alter tables, write shapes, update the master record, then rebuild the index and
 * reread the field structure.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{

	/// <summary>
	/// Class allows to abstract from a sql layer. It is an equivalent of interface
	/// for the class <see cref="LorlaRel.NDK.DRAROVEL_LayerSqlAbstract"/> - Abstraction of SQL layer
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public abstract class DRAROVEL_LayerSqlAbstract : DRAROVEL_LayerVectorSqlAbstract
	{
		#region T_cursorSql_LayerSql

		/// <summary>
		/// Structure for database cursor state.
		/// </summary>
		public struct T_cursorSql_LayerSql
		{
			/// <summary>
			/// Is cursor in use (assigned) or free.
			/// </summary>
			public bool curInUse;
				/// <summary>
				/// True if This is first record in query.
				/// </summary>
				public bool isFirst;
				/// <summary>
				/// True if no more records in query (end of file).
				/// </summary>
				public bool isEof;
				/// <summary>
				/// True if the currShape has unmatched by secondary filter.
				/// </summary>
				public bool fullSearch;
				/// <summary>
				/// Current shape for fast acces..
				/// </summary>
				public DRAROVEL_Shape currShape;
				/// <summary>
				/// Current Point shape for fast acces.
				/// </summary>
				public DRAROVEL_ShapePoint currPoint;
				/// <summary>
				/// Current Arc shape for fast acces.
				/// </summary>
				public DRAROVEL_ShapeArc currArc;
				/// <summary>
				/// Current Polygon shape for fast acces.
				/// </summary>
				public DRAROVEL_ShapePolygon currPolygon;
				/// <summary>
				/// Current MultiPoint shape for fast acces.
				/// </summary>
				public DRAROVEL_ShapeMultiPoint currMultipoint;
				/// <summary>
				/// Current MultiPatch shape for fast acces.
				/// </summary>
				public DRAROVEL_ShapeMultiPatch currMultiPatch;
				/// <summary>
				/// Value was parsed for last JoinPrimary property value.
				/// </summary>
				public bool disableJoinPrimary;
		}
		#endregion

		#region Fields
		/// <summary>
		/// Cursors state.
		/// </summary>
		protected DRAROVEL_LayerSqlAbstract.T_cursorSql_LayerSql[] cursorSql;
		/// <summary>
		/// Last uid used while importing.
		/// </summary>
		protected int lastUid;
		/// <summary>
		/// Last uid given by GetNewUid.
		/// </summary>
		protected int lastNewUid;
		/// <summary>
		/// Catalog name.
		/// </summary>
		protected string strCatalog;
		/// <summary>
		/// Schema name.
		/// </summary>
		protected string strSchema;
		/// <summary>
		/// Table name.
		/// </summary>
		protected string strName;
		/// <summary>
		/// Cached list of columns names.
		/// </summary>
		protected string columnsNames;
		/// <summary>
		/// GEOUID fix value.
		/// </summary>
		protected int fixGEOUID;
		/// <summary>
		/// True if RTree index table exists.
		/// </summary>
		protected bool hasRtree;
		/// <summary>
		/// True if unmodified fields can be skipped while saving.
		/// </summary>
		protected bool canSkipField;
		/// <summary>
		/// Layer shape type.
		/// </summary>
		protected DRAROVEL_ShapeType layerstp;
		/// <summary>
		/// True if logging is enabled.
		/// </summary>
		protected bool hasLogging;
		/// <summary>
		/// True if style table is used.
		/// </summary>
		protected bool hasStyle;
		/// <summary>
		/// True for mobile profile.
		/// </summary>
		protected bool mobileVersion;
		#endregion

		#region Constructor
		/// <summary>
		/// Creates an instance of DRAROVEL_LayerSqlAbstract class.
		/// </summary>
		public DRAROVEL_LayerSqlAbstract() {
			// Adds one more member to the inherited subtype set. The set is converted to its set
			// form, united with a one-element set, and converted back into FSubType.
			FSubType = __Global.ConvertSubTypeSet(__Global.ConvertSubTypeSet(FSubType) + new LorlaRel.RTL.Set<DRAROVEL_LayerSubType>(new byte[] { 6 })); 
			// -1 means not yet read. In read-only multi-user mode GetLastUid loads it from the
			// database on first use, and GetNewUid then only increments it locally.
			lastNewUid = -1;
			// While this stays false, macroShapeUpdate never skips unchanged fields, because
			// skipFields is this flag combined by AND with the other conditions.
			canSkipField = false;
		}
		#endregion
		#region GETTERS

		/// <summary>
		/// Name of master table.
		/// </summary>
		public string TableMaster											// {getter}
		{
			get {
				// Each of these getters rebuilds its name on every read. A change to Table, or a
				// rebuilt command list (as macroConnect does for PostgreSQL), therefore shows up
				// at once.
				return getTableMaster();
			}
		}

		/// <summary>
		/// Name of geometry table.
		/// </summary>
		public string TableGeometry											// {getter}
		{
			get {
                return getTableGeometry();
			}
		}

		/// <summary>
		/// Name of features table.
		/// </summary>
		public string TableFeatures											// {getter}
		{
			get {
                return getTableFeatures();
			}
		}

		/// <summary>
		/// Name of index table.
		/// </summary>
		public string TableIndex											// {getter}
		{
			get {
				return getTableIndex();
			}
		}

		/// <summary>
		/// Name of log table.
		/// </summary>
		public string TableLog												// {getter}
		{
			get {
				return getTableLog();
			}
		}
		#endregion //GETTERS

		#region Abstract methods
		/// <summary>
		/// Append a new record to the table.
		/// </summary>
		/// <param name="_id">table identifier</param>
		/// <param name="_table">table name</param>
		protected abstract void sqlTableAppend( int _id, string _table );

		/// <summary>
		/// Open a table record for writing.
		/// </summary>
		/// <param name="_id">table identifier</param>
		/// <param name="_table">table name</param>
		/// <param name="_uidCol">uid column name</param>
		/// <param name="_uidVal">uid value</param>
		protected abstract void sqlTableOpenWrite( int _id, string _table, string _uidCol, int _uidVal );

		/// <summary>
		/// Write shape geometry to the table.
		/// </summary>
		/// <param name="_id">table identifier</param>
		/// <param name="_name">geometry column name</param>
		/// <param name="_shp">shape</param>
		protected abstract void sqlTableSetGeometry( int _id, string _name, DRAROVEL_Shape _shp );

		/// <summary>
		/// Read geometry of the current query record.
		/// </summary>
		/// <param name="_uid">shape uid</param>
		/// <param name="_shapetype">shape type</param>
		/// <param name="_cursor">cursor identifier</param>
		/// <param name="_dim">dimension</param>
		protected abstract void sqlQueryGetGeometry( int _uid, DRAROVEL_ShapeType _shapetype, int _cursor, DRAROVEL_DimensionType _dim );

		/// <summary>
		/// Read GEOUID of the current query record.
		/// </summary>
		/// <param name="_cursor">cursor identifier</param>
		/// <returns>GEOUID value</returns>
		protected abstract object sqlQueryGetGEOUID( int _cursor );

		/// <summary>
		/// Post table changes.
		/// </summary>
		/// <param name="_id">table identifier</param>
		protected abstract void sqlTablePost( int _id );

		/// <summary>
		/// Name of GEOUID column in the query.
		/// </summary>
		/// <param name="_cursor">cursor identifier</param>
		/// <returns>column name</returns>
		protected abstract string sqlQueryNameGEOUID( int _cursor );
		#endregion

		#region Protected methods
		/// <summary>
		/// Get table Master name.
		/// </summary>
		/// <returns>
		/// Name.
		/// </returns>
		protected string getTableMaster() {
			// The master table name is the slot 54 text alone, with no layer prefix, so every
			// layer on the same connection points at the same master table.
			return getCmd( 54 );
		}

		/// <summary>
		/// Get table Geometry name.
		/// </summary>
		/// <returns>
		/// Name.
		/// </returns>
		protected string getTableGeometry() {
			// The layer's Table, a one-letter marker and the slot 68 text. A Table of roads gives
			// roadsG followed by that text. TableGeometry is compared by value in the SQL builders
			// to choose their geometry branch.
			return Table + @"G" + getCmd( 68 );
		}

		/// <summary>
		/// Get table Features name.
		/// </summary>
		/// <returns>
		/// Name.
		/// </returns>
		protected string getTableFeatures() {
			// Same pattern with marker F and slot 69. Slot 69 is also the qualifier that
			// getCmdGEOUID(1) puts before the uid column in joined queries.
			return Table + @"F" + getCmd( 69 );
		}

		/// <summary>
		/// Get table RTree name.
		/// </summary>
		/// <returns>
		/// Name.
		/// </returns>
		protected string getTableIndex() {
			return Table + @"I" + getCmd( 70 );
		}
		/// <summary>
		/// Get table Log name.
		/// </summary>
		/// <returns>
		/// Name.
		/// </returns>
		protected string getTableLog() {
			// Log table name with marker L and slot 71. It is only touched when hasLogging is set.
			return Table + @"L" + getCmd( 71 );
		}
		/// <summary>
		/// Get final name of view feature.
		/// </summary>
		/// <returns>
		/// Name.
		/// </returns>
		protected override string getViewFeatures()
		{
			// A non-empty FViewFeatures replaces the features table as the read source.
			// macroShapeUpdate writes attribute values only while the two names are equal.
			return ( !__Global.IsStringEmpty( FViewFeatures  ) ? FViewFeatures  : TableFeatures );
		}

		/// <summary>
		/// Fill current shape with data from base.
		/// </summary>
		/// <param name="_cursor">
		/// cursor contexgt
		/// </param>
		protected void readShape( int _cursor  )
		{
			int                 uid ;
			int                 stp ;
			DRAROVEL_ShapeType      tp  = default( DRAROVEL_ShapeType );
			DRAROVEL_DimensionType  dim = default( DRAROVEL_DimensionType );

			// The cursor must already sit on a row. The subclass reads the uid so each dialect can
			// name its own uid column. The shape type code is split by checkShapeType into type
			// and dimension.
			uid = __Global.VarToInt32( sqlQueryGetGEOUID( _cursor ) );
			stp = __Global.VarToInt32( oGisDb.sqlQueryGetSHAPETYPE( getCmdSHAPETYPE(), _cursor ) );

			checkShapeType( stp, ref tp, ref dim );

			// Only points are rebuilt from the XMIN and YMIN columns, and only when the layer's
			// DefaultDimension is 2D. macroShapeUpdate writes no geometry for 2D points, so their
			// coordinates live only in those extent columns.
			if ( tp == DRAROVEL_ShapeType.gisShapeTypePoint  &&
				 DefaultDimension == DRAROVEL_DimensionType.gisDimensionType2D
			   ) {
				DRAROVEL_Point coord = new DRAROVEL_Point();
				coord.X          = __Global.VarToDouble( oGisDb.sqlQueryGetXMIN( getCmdXMIN(), _cursor ) );
				coord.Y          = __Global.VarToDouble( oGisDb.sqlQueryGetYMIN( getCmdYMIN(), _cursor ) );
				// The cursor's previous point object is released before a new one replaces it, so
				// each cursor holds at most one point built here.
				object obj       = cursorSql[ _cursor ].currPoint;
				__Global.FreeObject( ref obj );
				cursorSql[ _cursor ].currPoint           = new DRAROVEL_ShapePoint(
																  null,
																  null,
																  false,
																  uid,
																  this,
																  dim
														   );
				// The point is locked while Reset, AddPart and AddPoint build its single part with
				// one vertex, and unlocked once that vertex is in place.
				cursorSql[ _cursor ].currPoint.Lock( DRAROVEL_Lock.gisLockInternal );
				cursorSql[ _cursor ].currPoint.Reset();
				cursorSql[ _cursor ].currPoint.AddPart  ();
				cursorSql[ _cursor ].currPoint.AddPoint ( coord );
				cursorSql[ _cursor ].currPoint.Unlock();

				cursorSql[ _cursor ].currShape   = cursorSql[ _cursor ].currPoint;
			}
			else {
				// Every other type, and points when the layer is not 2D, is read by the subclass,
				// which is expected to fill currShape for this cursor.
				sqlQueryGetGeometry( uid, tp, _cursor, dim );
			}

			// The shape just read goes through getEdited, and cursor readers see whatever
			// getEdited returns instead of the raw row.
			cursorSql[ _cursor ].currShape   = getEdited( cursorSql[ _cursor ].currShape );
		}

		/// <summary>
		/// Prepare commands lists.
		/// </summary>
		protected override void prepareCommandList()
		{
			// The list is sized first and sealed by finalizeCommandList at the end. Every number
			// passed to getCmd in this class indexes a slot filled here, so changing one slot's
			// text changes every caller that uses that number.
			initializeCommandList( 95 );

			// Some slots repeat the same text under different indexes. Callers select by index, so
			// duplicates must stay in place rather than be merged.
			FSQLCommands[0] = "swQ";
			FSQLCommands[1] = "swTABLE";
			FSQLCommands[2] = "swB";
			FSQLCommands[3] = "swSHA E256); PRAGMA foreign_keys=ON;";
			FSQLCommands[4] = "swSHA E81";
			FSQLCommands[5] = "swEXCEPT";
			FSQLCommands[6] = "swSHA E132";
			FSQLCommands[7] = "swSHA E134";
			FSQLCommands[8] = "swSHA E136";
			FSQLCommands[9] = "swSHA E138";
			FSQLCommands[10] = "swSHA E140";
			FSQLCommands[11] = "swSHA E142";
			FSQLCommands[12] = "swSHA E144";
			FSQLCommands[13] = "swSHA E139";
			FSQLCommands[14] = "swSHA E52";
			FSQLCommands[15] = "swSHA E148";
			FSQLCommands[16] = "swSHA E60";
			FSQLCommands[17] = "swSHA E52";
			FSQLCommands[18] = "swSHA E56";
			FSQLCommands[19] = "swSHA E150";
			FSQLCommands[20] = "swSHA E58";
			FSQLCommands[21] = "swSHA E64";
			FSQLCommands[22] = "swSHA E66";
			FSQLCommands[23] = "swSHA E68";
			FSQLCommands[24] = "swSHA E70";
			FSQLCommands[25] = "swSHA E72";
			FSQLCommands[26] = "swSHA E76";
			FSQLCommands[27] = "swSHA E192";
			FSQLCommands[28] = "swSHA E120";
			FSQLCommands[29] = "swSHA E194";
			FSQLCommands[31] = "swSHA E74";
			FSQLCommands[32] = "swSHA E196";
			FSQLCommands[33] = "swSHA E202";
			FSQLCommands[34] = "swOF E208";
			FSQLCommands[35] = "swSHA E74";
			FSQLCommands[36] = "swSHA E204";
			FSQLCommands[37] = "swSHA E206";
			FSQLCommands[38] = "swSHA E210";
			FSQLCommands[39] = "swSHA E212";
			FSQLCommands[30] = "swSHA E232";
			FSQLCommands[40] = "swSHA E214";
			FSQLCommands[41] = "swSHA E218";
			FSQLCommands[42] = "swSHA E74";
			FSQLCommands[43] = "swSHA E216";
			FSQLCommands[44] = "swSHA E220";
			FSQLCommands[45] = "swSHA E74";
			FSQLCommands[46] = "swSHA E222";
			FSQLCommands[47] = "swSHA E224";
			FSQLCommands[48] = "swSHA E90";
			FSQLCommands[49] = "swSHA E216";
			FSQLCommands[50] = "swOF E130";
			FSQLCommands[51] = "swOF E14";
			FSQLCommands[52] = "swQ";
			FSQLCommands[53] = "swSHA E246";
			FSQLCommands[54] = "swSHA E22";
			FSQLCommands[55] = "swSHA E28";
			FSQLCommands[56] = "swSHA E98";
			FSQLCommands[57] = "swSHA E234";
			FSQLCommands[58] = "swSHA E100";
			FSQLCommands[59] = "swSHA E236";
			FSQLCommands[60] = "swSHA E108";
			FSQLCommands[61] = "swQ";
			FSQLCommands[62] = "swSHA E28";
			FSQLCommands[63] = "swSHA E56";
			FSQLCommands[64] = "swSHA E66";
			FSQLCommands[65] = "swSHA E110";
			FSQLCommands[66] = "swQ";
			FSQLCommands[67] = "swSHA E246";
			FSQLCommands[68] = "swSHA E162";
			FSQLCommands[69] = "swSHA E46";
			FSQLCommands[70] = "swSHA E52";
			FSQLCommands[71] = "swSHA E248";
			FSQLCommands[72] = "swSHA E94";
			FSQLCommands[73] = "swSHA E96";
			FSQLCommands[74] = "swQ";
			FSQLCommands[75] = "swSHA E164";
			FSQLCommands[76] = "swSHA E168";
			FSQLCommands[77] = "swSHA E198";
			FSQLCommands[78] = "swSHA E200";
			FSQLCommands[79] = "swSHA E276";
			FSQLCommands[80] = "swSHA E126";
			FSQLCommands[81] = "swSHA E128";
			FSQLCommands[82] = "swSHA E102";
			FSQLCommands[83] = "swSHA E29";
			FSQLCommands[84] = "swSHA E249";
			FSQLCommands[85] = "swSHA E250";
			FSQLCommands[86] = "swSHA E93";
			FSQLCommands[87] = "swSHA E137";
			FSQLCommands[88] = "swSHA E139";
			FSQLCommands[89] = "swSHA E149";
			FSQLCommands[90] = "swSHA E15";
			FSQLCommands[91] = "swSHA E151";
			FSQLCommands[92] = "swSHA E199";
			FSQLCommands[93] = "swSHA E171";
			FSQLCommands[94] = "swSHA E149";
			FSQLCommands[95] = "swSHA E151";

			// Must run after all slots are set. On PostgreSQL, macroConnect calls this method
			// again after it updates the dialect list.
			finalizeCommandList();
		}

		/// <summary>
		/// Get Cmd for GEOUID field.
		/// </summary>
		/// <param name="_id">
		/// table identifier
		/// </param>
		/// <returns>
		/// Cmd
		/// </returns>
		protected string getCmdGEOUID(
		   int _id
		)
		{
			// Id 0 gives the bare uid column name from slot 62. It is used on the geometry and
			// features tables, in filters and as a parameter name.
			if ( _id == 0 ) {
				return getCmd( 62 );
			}
			else if ( _id == 1 ) {
				// Id 1 qualifies the name with the slot 69 text and a dot, as cursorFirst and
				// GetShape need in joined queries. Any other id returns null.
				return getCmd( 69 ) + @"." + getCmd( 62 );
			}
		    return null;
		}

		/// <summary>
		/// Get Cmd for SHAPETYPE field.
		/// </summary>
		/// <returns>
		/// Cmd
		/// </returns>
		protected string getCmdSHAPETYPE(
		)
		{
		   // The XMIN, YMIN, SHAPETYPE and GEOMETRY helpers map to slots 56, 58, 60 and 63.
		   // macroShapeUpdate writes XMin, XMax, YMin, YMax and the type code to slots 56 to 60,
		   // so these numbers must stay in step.
		   return getCmd( 60 );
		}

		/// <summary>
		/// Get Cmd for XMIN field.
		/// </summary>
		/// <returns>
		/// Cmd
		/// </returns>
		protected string getCmdXMIN(
		)
		{
		   return getCmd( 56 );
		}

		/// <summary>
		/// Get Cmd for YMIN field.
		/// </summary>
		/// <returns>
		/// Cmd
		/// </returns>
		protected string getCmdYMIN(
		)
		{
		   return getCmd( 58 );
		}

		/// <summary>
		/// Get Cmd for GEOMETRY field.
		/// </summary>
		/// <returns>
		/// Cmd
		/// </returns>
		protected string getCmdGEOMETRY(
		)
		{
		   // Slot 63 is the geometry column: sqlTableSetGeometry writes it, and macroAppendParams
		   // binds it as a blob parameter of width -1.
		   return getCmd( 63 );
		}

		/// <summary>
		/// Get cast Cmd for GEOMETRY field.
		/// </summary>
		/// <returns>
		/// Cmd
		/// </returns>
		protected string getCmdGEOMETRY_CAST(
		)
		{
		   // PostgreSQL gets the cast text from slot 65; every other database gets the one from
		   // slot 66.
		   return ( oGisDb.IsPostgreSql )
				  ? getCmd( 65 )
				  : getCmd( 66 )
				  ;
		}

		/// <summary>
		/// Return ShapeType as integer identyfier.
		/// </summary>
		/// <param name="_type">
		/// shape type to be identified
		/// </param>
		/// <param name="_dim">
		/// shape dimensions to be identified
		/// </param>
		/// <returns>
		/// Integer as a result of identification
		/// </returns>
		protected int setShapeType(
		   DRAROVEL_ShapeType      _type ,
		   DRAROVEL_DimensionType  _dim
		)
		{
		   // Packs type and dimension into one integer: the type code sits in the units and the
		   // dimension adds a multiple of 1000. checkShapeType reverses this with division and
		   // remainder.
		   int     sht;

		   // Any type not listed, including unknown, encodes as 0, which checkShapeType maps back
		   // to unknown.
		   switch( _type )
		   {
			  case DRAROVEL_ShapeType.gisShapeTypeComplex    :  sht = 6 ;
														 break;
			  case DRAROVEL_ShapeType.gisShapeTypeMultiPatch :  sht = 7 ;
														 break;
			  case DRAROVEL_ShapeType.gisShapeTypePoint      :  sht = 2 ;
														 break;
			  case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :  sht = 3 ;
														 break;
			  case DRAROVEL_ShapeType.gisShapeTypeArc        :  sht = 4 ;
														 break;
			  case DRAROVEL_ShapeType.gisShapeTypePolygon    :  sht = 5 ;
														 break;
			  default                                    :  sht = 0 ;
														 break;
		   }

		   // 2D, and any dimension not listed, adds nothing. A polygon with Z gives 5 + 1000 =
		   // 1005; an arc in ZM gives 4 + 3000 = 3004.
		   switch( _dim )
		   {
			  case DRAROVEL_DimensionType.gisDimensionTypeZ  : sht += 1000; break ;
			  case DRAROVEL_DimensionType.gisDimensionTypeM  : sht += 2000; break ;
			  case DRAROVEL_DimensionType.gisDimensionTypeZM : sht += 3000; break ;
		   }

		   return sht;
		}

		/// <summary>
		/// Return ShapeType and dimensions from integer identification.
		/// </summary>
		/// <param name="_val">
		/// identification value
		/// </param>
		/// <param name="_type">
		/// shape type identified
		/// </param>
		/// <param name="_dim">
		/// shape dimension identified
		/// </param>
		protected void checkShapeType(
		   int                    _val ,
		   ref DRAROVEL_ShapeType     _type,
		   ref DRAROVEL_DimensionType _dim
		)
		{
		   // 1005 / 1000 is 1, giving Z, and 1005 % 1000 is 5, giving polygon. Codes of 4000 and
		   // above fall to 2D. The 0 written by macroUidReserve decodes as unknown 2D.
		   switch( _val / 1000 )
		   {
			  case 1  : _dim = DRAROVEL_DimensionType.gisDimensionTypeZ  ; break ;
			  case 2  : _dim = DRAROVEL_DimensionType.gisDimensionTypeM  ; break ;
			  case 3  : _dim = DRAROVEL_DimensionType.gisDimensionTypeZM ; break ;
			 default  : _dim = DRAROVEL_DimensionType.gisDimensionType2D ; break ;
		   }

		   // Unmatched remainders give gisShapeTypeUnknown, so both out parameters are always
		   // assigned.
		   switch( _val % 1000 )
		   {
			  case 2  : _type = DRAROVEL_ShapeType.gisShapeTypePoint       ; break ;
			  case 3  : _type = DRAROVEL_ShapeType.gisShapeTypeMultiPoint  ; break ;
			  case 4  : _type = DRAROVEL_ShapeType.gisShapeTypeArc         ; break ;
			  case 5  : _type = DRAROVEL_ShapeType.gisShapeTypePolygon     ; break ;
			  case 6  : _type = DRAROVEL_ShapeType.gisShapeTypeComplex     ; break ;
			  case 7  : _type = DRAROVEL_ShapeType.gisShapeTypeMultiPatch  ; break ;

			  default : _type = DRAROVEL_ShapeType.gisShapeTypeUnknown     ; break ;
		   }
		}

		/// <summary>
		/// Prepare string with name for Creation SQl.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <param name="_params">
		/// parameters list
		/// </param>
		protected void prepareParamsCommand(
		   string                  _table,
		   DRAROVEL_Strings _params
		)
		{
		   // The list is cleared first, so a caller may reuse it. For the geometry table the list
		   // becomes the slot 67 text. For any other table it gets a uidcolumn=? entry followed by
		   // ExportName=? for each native field.
		   _params.Clear();
		   if ( _table == TableGeometry ) {
			  _params.Text = this.getCmd( 67 );
		   }
		   else
		   {
			  _params.Add( getCmd( 62 ) + "=?" );

			  for( int i = 0 ; i < Fields.Count ; ++i ) {
				 // Only fields flagged native get a placeholder. Every builder that lists feature
				 // columns uses the same test, so their column orders agree.
				 if( ( (int)FieldInfo( i ).Flags & (int)DRAROVEL_FieldFlags.gisFlagNative ) == 0 ) {
					continue;
				 }
				 _params.Add( FieldInfo( i ).ExportName + "=?" );
			  }
		   }
		}

		/// <summary>
		/// Prepare string for SQL-INSERT command.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <param name="_filter">
		/// SQL filter string
		/// </param>
		/// <returns>
		/// Created SQL-INSERT-command string
		/// </returns>
		protected string prepareAppendCmd(
		   string _table,
		   string _filter
		)
		{
		   int                  i, cnt ;
		   string               sql, secondparams ;
		   DRAROVEL_Tokenizer tkn;

		   // An empty table name returns an empty command at once.
		   if( __Global.IsStringEmpty( _table ) ) {
			  return "";
		   }

		   // entire columns names not used anymore
		   columnsNames         = "";

		   // The cached column list was cleared just above, so prepareColumnsNames queries the
		   // database again and the command matches the current columns. With a filter, slot 19
		   // also receives the filter; without one, slot 17 is used.
		   if ( !String.IsNullOrEmpty( _filter ) ) {
			  sql = LorlaRel.RTL.__Global.Format(
					  getCmd( 19 ), prepareColumnsNames ( _table ), _table, _filter
					);
		   }
		   else {
			  sql = LorlaRel.RTL.__Global.Format(
					  getCmd( 17 ), prepareColumnsNames ( _table ), _table
					);
		   }

		   tkn = null;
		   try{
			  // The column list is split on commas only to count its columns. The tokenizer is
			  // freed in the finally part.
			  tkn = new DRAROVEL_Tokenizer();
		   } finally {
			  tkn.Execute(
				  prepareColumnsNames ( _table ),
				  new char[] { ',' }
			  );
			cnt = tkn.Result.Count;
			object obj = tkn;
			__Global.FreeObject( ref obj );
		   }

		   secondparams = "";

		   // One positional parameter per column. Three columns give
		   // safeParam("1"),safeParam("2"),safeParam("3"), with a comma between entries and none
		   // after the last.
		   for( i = 0 ; i < cnt ; i++) {
			  secondparams += oGisDb.safeParam( LorlaRel.RTL.__Global.IntToStr( i + 1 ) );
			  if( i < cnt - 1 ) {
				 secondparams += ",";
			  }
		   }

		   // The result is the select text, a space, and the slot 37 template filled with the
		   // table, the column list and the parameter list.
		   sql                  += @" " +
		   LorlaRel.RTL.__Global.Format( getCmd( 37 ), _table,
					 prepareColumnsNames ( _table ), secondparams
				   );

		   return sql;
		}

		/// <summary>
		/// Prepare string for SQL-UPDATE command.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <param name="_filter">
		/// SQL filter string
		/// </param>
		/// <returns>
		/// Created SQL-UPDATE-command string
		/// </returns>
		protected string prepareUpdateCmd(
		   string _table,
		   string _filter
		)
		{
		   int                  cnt, i ;
		   string               secondparams, sql ;
		   DRAROVEL_Tokenizer tkn;

		   if( __Global.IsStringEmpty( _table ) ) {
			  return "";
		   }

		   // entire columns names not used anymore
		   columnsNames         = "";

		   // Same start as prepareAppendCmd: the cleared cache forces a fresh column list, then
		   // slot 19 is used with a filter and slot 17 without.
		   if ( !String.IsNullOrEmpty( _filter ) ) {
			  sql = LorlaRel.RTL.__Global.Format(
					  getCmd( 19 ), prepareColumnsNames ( _table ), _table, _filter
					);
		   }
		   else {
			  sql = LorlaRel.RTL.__Global.Format(
					  getCmd( 17 ), prepareColumnsNames ( _table ), _table
					);
		   }

		   tkn = null;
		   try{
			  tkn = new DRAROVEL_Tokenizer();
			  tkn.Execute(
				  prepareColumnsNames ( _table ),
				  new char[] { ',' }
			  );
			  cnt = tkn.Result.Count;
			  secondparams = "";

			  // Pairs each column with its positional parameter. Columns A and B give
			  // safeName(A)=safeParam("1"),safeName(B)=safeParam("2"). The comma is added only
			  // once the list is non-empty.
			  for( i = 0 ; i < cnt ; i++ ) {
				 if( !__Global.IsStringEmpty( secondparams ) ) {
					secondparams += ",";
				 }
				 secondparams += safeName( tkn.Result[ i ] ) + "=" + safeParam( LorlaRel.RTL.__Global.IntToStr( i + 1 ) );
			  }
		   } finally {
			   object obj = tkn;
			   __Global.FreeObject( ref obj );
		   }

		   // Slot 32 receives the table, the pair list and the filter, and is appended after a
		   // space.
		   sql                  += @" " +
		   LorlaRel.RTL.__Global.Format( getCmd( 32 ), _table, secondparams, _filter );

		   return sql;
		}

		/// <summary>
		/// Prepare string for SQL-INSERT command.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <returns>
		/// Created SQL-INSERT-command string
		/// </returns>
		protected string prepareAppendCommand(
		   string _table
		)
		{
		   int                  i             ;
		   System.Text.StringBuilder names, values;
		   string               geom          ;

		   names                = new System.Text.StringBuilder();
		   values               = new System.Text.StringBuilder();

		   try{
			   // The geometry table takes fixed lists from slots 35 and 36. On Oracle the slot 39
			   // text is passed as the fourth format argument; elsewhere an empty string is
			   // passed.
			   if( _table == TableGeometry ) {
				  values.Append( getCmd( 35 ) );
				  names .Append( getCmd( 36 ) );

				  if ( oGisDb.IsOracle ) {
					 geom       = getCmd( 39 );
				  }
				  else {
					 geom       = "";
				  }
			   }
			   else {
				  // The features table starts from slots 33 and 34 and appends each native field's
				  // export name to both lists, so the two lists stay in the same order.
				  values.Append( getCmd( 33 ) );
				  names .Append( getCmd( 34 ) );

				  for( i = 0 ; i < Fields.Count ; ++i ) {
					 if( ( (int)FieldInfo( i ).Flags & (int)DRAROVEL_FieldFlags.gisFlagNative ) == 0 ) {
						continue;
					 }
					 values.Append(',');
					 values.Append(FieldInfo( i ).ExportName );
					 names .Append( @"," );
					 names .Append( FieldInfo( i ).ExportName );
				  }

				  // For the features table the fourth format argument is null rather than empty.
				  geom = null;
			   }
			   // Slot 38 receives the table, both lists and the extra part. The builders are
			   // cleared in finally whatever the outcome.
			   return LorlaRel.RTL.__Global.Format(
						 getCmd( 38 ), _table, values.ToString(), names.ToString(), geom
					  );
		   } finally {
			   names.Clear();
			   values.Clear();
		   }
		}

		/// <summary>
		/// Prepare string for SQL-INSERT command.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <returns>
		/// Created SQL-INSERT-command string
		/// </returns>
		protected string prepareAppendParams(
		   string _table
		)
		{
		   int                  i             ;
		   System.Text.StringBuilder names, values;
		   string               geom          ;

		   names                = new System.Text.StringBuilder();
		   values               = new System.Text.StringBuilder();

		   try{
			   if( _table == TableGeometry ) {
				  values.Append( getCmd( 35 ) );
				  // Parameter markers for uid, the four extent columns and the type code, in slot
				  // order 62, 56, 57, 58, 59, 60. macroAppendParams creates parameters with these
				  // same names on table 0, so both must keep this set.
				  names .Append( safeParam( getCmd( 62 ) ) );
				  names .Append( ',' );
				  names .Append( safeParam( getCmd( 56 ) ) );
				  names .Append( ',' );
				  names .Append( safeParam( getCmd( 57 ) ) );
				  names .Append( ',' );
				  names .Append( safeParam( getCmd( 58 ) ) );
				  names .Append( ',' );
				  names .Append( safeParam( getCmd( 59 ) ) );
				  names .Append( ',' );
				  names .Append( safeParam( getCmd( 60 ) ) );
				  names .Append( ',' );


				  // On Oracle the slot 64 text stands in the place of the geometry parameter, and
				  // the extra part becomes geometrycolumn=parameter. Other databases bind the
				  // geometry parameter directly and pass an empty extra part.
				  if ( oGisDb.IsOracle ) {
					 names     .Append( getCmd( 64 ) );
					 geom       = LorlaRel.RTL.__Global.Format( 
									  @"{0}={1}", getCmd( 63 ), safeParam( getCmd( 63 ) )
								);
				  }
				  else {
					 names     .Append( safeParam( getCmd( 63 ) ) );
					 geom       = "";
				  }
			   }
			   else {
				  // For the features table, column names pass through safeName and parameter names
				  // through safeParam, giving one pair per native field after the uid.
				  values.Append( getCmd( 33 ) );
				  names .Append( safeParam( getCmd( 62 ) ) );

				  for( i = 0 ; i < Fields.Count ; ++i ) {
					 if( ( (int)FieldInfo( i ).Flags & (int)DRAROVEL_FieldFlags.gisFlagNative ) == 0 ) {
						continue;
					 }
					 values.Append(',');
					 values.Append( safeName(FieldInfo( i ).ExportName ) );
					 names .Append( ',' );
					 names .Append( safeParam( FieldInfo( i ).ExportName ) );
				  }

				  geom = "";
			   }
			   return LorlaRel.RTL.__Global.Format(
						 getCmd( 38 ), _table, values.ToString(), names.ToString(), geom
					  );
		   } finally {
			   names.Clear();
			   values.Clear();
		   }
		}

		/// <summary>
		/// Prepare parameters string for SQL-INSERT command.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		protected void macroAppendParams(
		   string _table
		)
		{
		   int                  i, len        ;
		   string               name          ;
		   DRAROVEL_DataType        fieldType     ;

		   // Creates typed parameters on table 0 for geometry or table 1 for features, named by
		   // safeParam from the same slots as prepareAppendParams. Integers get width 8, floats 20
		   // and the geometry blob -1.
		   if( _table == TableGeometry ) {
			  oGisDb.sqlTableCreateParam(
					 0, safeParam( getCmd( 62 ) ), DRAROVEL_DataType.gisDataTypeInteger, DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8
			  );
			  oGisDb.sqlTableCreateParam(
					 0, safeParam( getCmd( 56 ) ), DRAROVEL_DataType.gisDataTypeFloat  , DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20
			  );
			  oGisDb.sqlTableCreateParam(
					 0, safeParam( getCmd( 57 ) ), DRAROVEL_DataType.gisDataTypeFloat  , DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20
			  );
			  oGisDb.sqlTableCreateParam(
					 0, safeParam( getCmd( 58 ) ), DRAROVEL_DataType.gisDataTypeFloat  , DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20
			  );
			  oGisDb.sqlTableCreateParam(
					 0, safeParam( getCmd( 59 ) ), DRAROVEL_DataType.gisDataTypeFloat  , DRAROVEL_SubDataType.gisSubDataTypeUnknown, 20
			  );
			  oGisDb.sqlTableCreateParam(
					 0, safeParam( getCmd( 60 ) ), DRAROVEL_DataType.gisDataTypeInteger, DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8
			  );
			  oGisDb.sqlTableCreateParam(
					 0, safeParam( getCmd( 63 ) ), DRAROVEL_DataType.gisDataTypeBlob   , DRAROVEL_SubDataType.gisSubDataTypeUnknown, -1
			  );
		   }
		   else
		   {
			  oGisDb.sqlTableCreateParam(
					  1, safeParam( getCmd( 62 ) ),
					  DRAROVEL_DataType.gisDataTypeInteger,
					  DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8
			  );

			  for( i = 0 ; i < Fields.Count ; ++i ) {
				 if( ( (int)FieldInfo( i ).Flags & (int)DRAROVEL_FieldFlags.gisFlagNative  ) == 0  ) {
					continue;
				 }
				 name                 = safeParam( FieldInfo( i ).ExportName );
				 // The field's current Width is passed as the parameter size, not NewWidth.
				 len                  = FieldInfo( i ).Width;

				 // Strings and unlisted types bind as strings, and dates as date-time. A number
				 // with 0 decimals and width 9 binds as integer, with width 10 as large integer,
				 // and any number with decimals as float.
				 switch( FieldInfo( i ).FieldType ) {
					case DRAROVEL_FieldType.gisFieldTypeString:
					   fieldType      = DRAROVEL_DataType.gisDataTypeString;
					   break;
					case DRAROVEL_FieldType.gisFieldTypeNumber:
					   if( FieldInfo( i ).NewDecimal == 0 ) {
						  if( FieldInfo( i ).Width <= 9 ) {
							 fieldType = DRAROVEL_DataType.gisDataTypeInteger;
						  }
						  else {
							 fieldType = DRAROVEL_DataType.gisDataTypeLargeInt;
						  }
					   }
					   else {
						  fieldType   = DRAROVEL_DataType.gisDataTypeFloat;
					   }
					   break;
					case DRAROVEL_FieldType.gisFieldTypeFloat:
					   fieldType      = DRAROVEL_DataType.gisDataTypeFloat;
					   break;
					case DRAROVEL_FieldType.gisFieldTypeBoolean:
					   fieldType      = DRAROVEL_DataType.gisDataTypeBoolean;
					   break;
					case DRAROVEL_FieldType.gisFieldTypeDate:
					   fieldType      = DRAROVEL_DataType.gisDataTypeDateTime;
					   break;
					default:
					   fieldType      = DRAROVEL_DataType.gisDataTypeString;
					   break;
				 }
				 oGisDb.sqlTableCreateParam(
					 1, name , fieldType, DRAROVEL_SubDataType.gisSubDataTypeUnknown, len
				 );
			  }
		   }
		}

		/// <summary>
		/// Prepare string for SQL-INSERT command using internal parameters list.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <param name="_params">
		/// parameters lists
		/// </param>
		/// <returns>
		/// Created SQL-INSERT-command string
		/// </returns>
		protected string prepareAppendCommandEx(
		   string _table,
		   DRAROVEL_Strings _params
		)
		{
		   int                  i             ;
		   System.Text.StringBuilder names, values;

		   names                = new System.Text.StringBuilder();
		   values               = new System.Text.StringBuilder();

		   try {
			   // Names and values are taken from the list's name=value pairs in order. Names pass
			   // through safeName; values go in exactly as stored. Pairs A=1 and B=2 give A,B and
			   // 1,2 for slot 37.
			   for( i = 0; i < _params.Count; i++ ) {
				  names .Append( safeName( _params.get_Names ( i ) ) );
				  if( i < _params.Count - 1 ) {
					 names .Append( ',' );
				  }
				  values.Append( _params.get_Values( _params.get_Names( i ) ) );
				  if( i < _params.Count - 1 ) {
					 values.Append( ',' );
				  }
			   }
			   return LorlaRel.RTL.__Global.Format(
				 getCmd( 37 ), _table, names.ToString(), values.ToString()
			  );
		   } finally {
			   names.Clear();
			   values.Clear();
		   }
		}
		/// <summary>
		/// Prepare string for SQL-UPDATE command.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <param name="_column">
		/// geometry column name
		/// </param>
		/// <returns>
		/// Created SQL-UPDATE-command string
		/// </returns>
		protected string prepareUpdateCommand(
		   string _table,
		   string _column
		)
		{
		   int                  i             ;
		   System.Text.StringBuilder exprs;
		   string               geom          ;

		   exprs                = new System.Text.StringBuilder();

		   try{
			   // For the geometry table the assignment list is the slot 29 text, with the Oracle
			   // extra from slot 39.
			   if( _table == TableGeometry ) {
				  exprs.Append( getCmd( 29 ) );

				  if ( oGisDb.IsOracle ) {
					 geom       = getCmd( 39 );
				  }
				  else {
					 geom       = "";
				  }
			   }
			   else {

				  // For the features table, one ExportName=ExportName entry is added per native
				  // field, separated by commas.
				  for( i = 0 ; i < Fields.Count ; ++i ) {
					 if( ( (int)FieldInfo( i ).Flags & (int)DRAROVEL_FieldFlags.gisFlagNative ) == 0 ) {
						continue;
					 }
					 if( exprs.Length > 0 ) {
						 exprs .Append( ',' );
					 }
					 exprs .Append( FieldInfo( i ).ExportName );
					 exprs .Append('=');
					 exprs .Append( FieldInfo( i ).ExportName );
				  }

				  geom                 = "";
			   }

			   // Slot 31 receives the table, the assignments, the column name twice and the extra
			   // part.
			   return LorlaRel.RTL.__Global.Format(
					  getCmd( 31 ), _table, exprs.ToString(), _column, _column, geom
				   );
		   } finally {
			   exprs.Clear();
		   }
		}

		/// <summary>
		/// Prepare string for SQL-UPDATE command.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <param name="_column">
		/// geometry column name
		/// </param>
		/// <returns>
		/// Created SQL-UPDATE-command string
		/// </returns>
		protected string prepareUpdateParams(
		   string _table,
		   string _column
		)
		{
		   int                  i             ;
		   System.Text.StringBuilder exprs;
		   string               geom          ;

		   exprs                = new System.Text.StringBuilder();

		   try{
			   if( _table == TableGeometry ) {
				  // Builds column=parameter assignments for the four extent columns, the type code
				  // and the geometry column, in that order. On Oracle the slot 64 text again
				  // replaces the geometry parameter.
				  exprs.Append( getCmd( 56 ) + "=" );
				  exprs .Append( safeParam( getCmd( 56 ) ) );
				  exprs .Append( ',' );
				  exprs.Append( getCmd( 57 ) + "=" );
				  exprs .Append( safeParam( getCmd( 57 ) ) );
				  exprs .Append( ',' );
				  exprs.Append( getCmd( 58 ) + "=" );
				  exprs .Append( safeParam( getCmd( 58 ) ) );
				  exprs .Append( ',' );
				  exprs.Append( getCmd( 59 ) + "=" );
				  exprs .Append( safeParam( getCmd( 59 ) ) );
				  exprs .Append( ',' );
				  exprs.Append( getCmd( 60 ) + "=" );
				  exprs .Append( safeParam( getCmd( 60 ) ) );
				  exprs .Append( ',' );
				  exprs.Append( getCmd( 63 ) + "=" );
				  if ( oGisDb.IsOracle ) {
					 exprs     .Append( getCmd( 64 ) );
					 geom       = LorlaRel.RTL.__Global.Format( 
									  @"{0}={1}", getCmd( 63 ), safeParam( getCmd( 63 ) )
								);
				  }
				  else {
					 exprs     .Append( safeParam( getCmd( 63 ) ) );
					 geom       = "";
				  }
			   }
			   else {

				  for( i = 0 ; i < Fields.Count ; ++i ) {
					 if( ( (int)FieldInfo( i ).Flags & (int)DRAROVEL_FieldFlags.gisFlagNative ) == 0 ) {
						continue;
					 }
					 if( exprs.Length > 0 ) {
						 exprs .Append( ',' );
					 }
					 exprs .Append( safeName( FieldInfo( i ).ExportName ) );
					 exprs .Append('=');
					 exprs .Append( safeParam( FieldInfo( i ).ExportName ) );
				  }

				  geom                 = "";
			   }

			   // Slot 30 receives the table, the assignments, the key column, its parameter marker
			   // and the extra part.
			   return LorlaRel.RTL.__Global.Format(
						getCmd( 30 ), _table, exprs.ToString(), _column, safeParam( _column ), geom
				   );
		   } finally {
			   exprs.Clear();
		   }
		}

		/// <summary>
		/// Prepare string for SQL-UPDATE command using internal parameters list.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <param name="_params">
		/// parameters lists
		/// </param>
		/// <returns>
		/// Created SQL-UPDATE-command string
		/// </returns>
		protected string prepareUpdateCommandEx(
		   string _table,
		   DRAROVEL_Strings _params
		)
		{
		   int                  i             ;
		   string               exprs         ;
		   DRAROVEL_FieldInfo       fld           ;

		   exprs                = "";
		   for( i = 0; i < _params.Count; i++ ) {
			  // Names that match a field with FileFormat set, such as the uid field marked by
			  // macroAddField, are left out. Names that match no field are kept.
			  fld               = FieldInfo( FindField( _params.get_Names( i ) ) );
			  if( ( fld != null )&&( fld.FileFormat ) ) {
				 continue;
			  }
			  if( !__Global.IsStringEmpty( exprs ) ) {
				 exprs += @",";
			  }
			  exprs             += safeName( _params.get_Names ( i ) ) + "=" + _params.get_Values( _params.get_Names( i ) );
		   }

		   // The key is the bare uid column, and its value is whatever the list stores under that
		   // name.
		   return 
		   LorlaRel.RTL.__Global.Format(
			  getCmd( 30 ), _table, exprs, getCmdGEOUID( 0 ), _params.get_Values( getCmdGEOUID( 0 ) )
		   );
		}

		/// <summary>
		/// Prepare string for SQL-SELECT command.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <param name="_filter">
		/// SQL filter string
		/// </param>
		/// <returns>
		/// Created SQL-SELECT-command string
		/// </returns>
		protected string prepareSelectCommand(
			  string _table, string _filter
		)
		{
			string selectCommand = "";

		    // A null or empty filter selects slot 16 with the table only; otherwise slot 18
		    // receives the table and the filter.
		    if ( !String.IsNullOrEmpty( _filter ) ) {
				selectCommand += LorlaRel.RTL.__Global.Format(getCmd(18), _table, _filter);
		    }
		    else
		    {
				selectCommand += LorlaRel.RTL.__Global.Format(getCmd(16), _table);
		    }
		    return selectCommand;
		}

		/// <summary>
		/// Prepare string for SQL-filtering by Uid.
		/// </summary>
		/// <param name="_uid">
		/// Unique Shape Identifier
		/// </param>
		/// <returns>
		/// Created string for SQL-filtering by Uid
		/// </returns>
		protected string prepareFilterUid(
		   int _uid
		)
		{
		   // Slot 49 is formatted with the bare uid column and the number, for example 42.
		   return LorlaRel.RTL.__Global.Format( getCmd( 49 ), getCmdGEOUID( 0 ), _uid );
		}

		/// <summary>
		/// Prepare string with columns names.
		/// </summary>
		/// <param name="_table">
		/// table name
		/// </param>
		/// <returns>
		/// Created columns names.
		/// </returns>
		protected string prepareColumnsNames(
		   string _table
		)
		{
		   // The list is cached in columnsNames and rebuilt only when that field is empty. While a
		   // list is cached, the table argument has no effect.
		   if( __Global.IsStringEmpty( columnsNames ) ) {
			  // Slot 72 is formatted with strSchema and the lower-cased table name and run on
			  // cursor 0. Any query open on cursor 0 is replaced here and closed in finally.
			  oGisDb.sqlQueryOpen(
				 LorlaRel.RTL.__Global.Format(
					getCmd( 72 ),
					strSchema,
					LorlaRel.RTL.__Global.LowerCase( _table )
				 ), 0
			  );

			  try {
				 columnsNames = "";

				 // Each row adds one safeName-quoted name from the slot 73 field. A comma is added
				 // only when another row follows.
				 while( !oGisDb.sqlQueryEof( 0 ) ) {
					columnsNames += safeName(
									   __Global.VarToString( oGisDb.sqlQueryGetField( getCmd( 73 ), 0 ) )
									);
					oGisDb.sqlQueryMoveNext( 0 );

					if( !oGisDb.sqlQueryEof( 0 ) && !__Global.IsStringEmpty( columnsNames ) ) {
					   columnsNames += ",";
					 }
				 }
			  }
			  catch( Exception ) {
				 // On any query error, or when no rows came back, the list falls back to the uid
				 // column alone, so callers always get at least one column.
				 columnsNames = safeName( getCmd( 62 ) );
			  }
			  finally {
				 if( __Global.IsStringEmpty( columnsNames ) ) {
					columnsNames = safeName( getCmd( 62 ) );
				 }

				 oGisDb.sqlQueryClose( 0 );
			  }
		   }
			return columnsNames;
		}

		/// <summary>
		/// Add field to Fields DRAROVEL_Strings, macro method for structure querry.
		/// </summary>
		/// <param name="_uidname">
		/// UID field name
		/// </param>
		/// <param name="_name">
		/// field name
		/// </param>
		/// <param name="_type">
		/// field type
		/// </param>
		/// <param name="_width">
		/// width of the field
		/// </param>
		/// <param name="_decimal">
		/// for floating point, decimal part
		/// </param>
		protected void macroAddField(
		   string        _uidname ,
		   string        _name    ,
		   DRAROVEL_FieldType _type   ,
		   int _width      ,
		   int          _decimal
		)
		{
		   // The shorter overloads forward with saved set to true and binary size 0.
		   macroAddField( _uidname, _name, _type, _width,
		                  _decimal, true, 0 );
		}

		/// <summary>
		/// Add field to Fields DRAROVEL_Strings, macro method for structure querry.
		/// </summary>
		/// <param name="_uidname">
		/// UID field name
		/// </param>
		/// <param name="_name">
		/// field name
		/// </param>
		/// <param name="_type">
		/// field type
		/// </param>
		/// <param name="_width">
		/// width of the field
		/// </param>
		/// <param name="_decimal">
		/// for floating point, decimal part
		/// </param>
		/// <param name="_saved">
		/// if<c> true</c> then field was saved in layer;
		/// if<c> false</c> field was saved outside layer
		/// </param>
		protected void macroAddField(
		   string        _uidname ,
		   string        _name    ,
		   DRAROVEL_FieldType _type   ,
		   int _width      ,
		   int          _decimal  ,
		   bool         _saved
		)
		{
		   macroAddField( _uidname, _name, _type, _width,
		                  _decimal, _saved, 0 );
		}

		/// <summary>
		/// Add field to Fields DRAROVEL_Strings, macro method for structure querry.
		/// </summary>
		/// <param name="_uidname">
		/// UID field name
		/// </param>
		/// <param name="_name">
		/// field name
		/// </param>
		/// <param name="_type">
		/// field type
		/// </param>
		/// <param name="_width">
		/// width of the field
		/// </param>
		/// <param name="_decimal">
		/// for floating point, decimal part
		/// </param>
		/// <param name="_saved">
		/// if<c> true</c> then field was saved in layer;
		/// if<c> false</c> field was saved outside layer
		/// </param>
		/// <param name="_binary">
		/// size of the field in bytes
		/// </param>
		protected void macroAddField(
		   string        _uidname ,
		   string        _name    ,
		   DRAROVEL_FieldType _type   ,
		   int _width      ,
		   int          _decimal  ,
		   bool         _saved    ,
		   int          _binary
		)
		{
		   // AddFieldInternal is expected to append; the following code treats the last field as
		   // the one just added.
		   AddFieldInternal(
			  _name, _type, _width, _decimal, _saved, _binary
		   );

		   // When the name equals the uid column name by CompareText, the new field is marked
		   // file-format, read-only, hidden and uid. Marked this way, macroTableSetField writes it
		   // by raw name and prepareUpdateCommandEx leaves it out.
		   if( LorlaRel.RTL.__Global.CompareText( _name, _uidname ) == 0 ) {
			  if( Fields.Count > 0 ) {
				 DRAROVEL_FieldInfo field = FieldInfo( Fields.Count - 1 );
				 field.FileFormat     = true                       ;
				 field.ReadOnly       = true                       ;
				 field.Hidden         = true                       ;
				 field.IsUID          = true                       ;
			  }
		   }
		}

		/// <summary>
		/// Macro method to perform SQL connect.
		/// </summary>
		protected override void macroConnect()
		{
		   string cwd;

		   // Connection settings are prepared before the flags are read from FSQLParameters.
		   initializeConnect( true );

		   // Logging comes from HAS_LOGGING only on SQLite and is off on other databases; it turns
		   // on when the upper-cased value is ON. Style support turns on for any non-empty
		   // HAS_STYLE. PROFILE equal to MOBILE in any case sets mobileVersion, which disables
		   // index table handling.
		   if ( oGisDb.IsSqlite ) {
				 hasLogging = LorlaRel.RTL.__Global.UpperCase( 
							  FSQLParameters.get_Values( "HAS_LOGGING" )
						  ) == "ON";
		   }
		   else {
				 hasLogging = false;
		   }
			  
		   hasStyle = !__Global.IsStringEmpty(
					  FSQLParameters.get_Values( "HAS_STYLE" )
				  );

		   mobileVersion = LorlaRel.RTL.__Global.UpperCase(
							   FSQLParameters.get_Values( "PROFILE" )
						   ) == "MOBILE";

		   try {
			  // The working directory is switched for the connect: to the project name for an
			  // embedded SQL path when a project file is loaded, otherwise to Path. It is restored
			  // in finally even if the connect fails.
			  if ( __Global.IsEmbeddedSQLPath( Path ) &&
				   ( Viewer                   != null   ) &&
				   ( Viewer.ProjectFile       != null   )
			     ) {
				  cwd = __Global.ChangeDir( Viewer.ProjectName );
			  } else {
				  cwd = __Global.ChangeDir( Path                     );
			  }

			  try{
			   	oGisDb.sqlConnect( FSQLParameters );
			  } finally {
				__Global.RestoreDir( cwd );
			  }

			 // For PostgreSQL the layer name is parsed first, which can change Table. Three
			 // dialect entries are then set and the command list is rebuilt.
			 if ( oGisDb.IsPostgreSql ) {
				parseConfigLayerName();

				updateDialectList( "SELECTINF" , "SA" );
				updateDialectList( "SELECTMASTER" , "SB" );
				updateDialectList( "SELECTMASTERLOG" , "SC" );

				prepareCommandList();
			 }
		   }
		   catch( Exception exce ) {
			   // Any failure is rethrown as a layer SQL error. The message names the table when
			   // Path is empty, otherwise the path from GetSafeSQLPath, followed by the original
			   // message.
			   if ( __Global.IsStringEmpty(Path)) {
				   throw new EGIS_Exception(__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR), LorlaRel.RTL.__Global.Format( "<{0}> : {1}", Table, exce.Message), 0);
			   } else {
						throw new EGIS_Exception(__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR), LorlaRel.RTL.__Global.Format("<{0}> : {1}", __Global.GetSafeSQLPath(Path), exce.Message), 0);
					}
		   }
		}

		/// <summary>
		/// Macro method to perform SQL disconnect.
		/// </summary>
		protected override void macroDisconnect()
		{
		   // Closes query cursor 0 and both table handles (0 for geometry, 1 for features) before
		   // disconnecting. Other cursors are closed only through cursorClose.
		   oGisDb.sqlQueryClose( 0 );
		   oGisDb.sqlTableClose( 0 );
		   oGisDb.sqlTableClose( 1 );
		   oGisDb.sqlDisconnect();
		}

		/// <summary>
		/// Macro method to start updating.
		/// </summary>
		protected override void macroUpdateStart()
		{
		   // Resetting lastUid makes the first imported shape in macroShapeUpdate ask macroUidNew
		   // for a fresh uid instead of incrementing a value left from an earlier run.
		   lastUid                   = -1;
		   oGisDb.sqlTransactGlobalUpdateStart();
		}

		/// <summary>
		/// Macro method to end updating.
		/// </summary>
		protected override void macroUpdateEnd()
		{
		   // Both table handles are closed before the global commit, matching the start in
		   // macroUpdateStart.
		   oGisDb.sqlTableClose( 0 );
		   oGisDb.sqlTableClose( 1 );
		   oGisDb.sqlTransactGlobalUpdateCommit();
		}

		/// <summary>
		/// Build RTree index support.
		/// </summary>
		protected override void macroBuildRtree(
		)
		{
		   // A read-only layer returns at once. Otherwise the work runs in a restructure
		   // transaction that is committed in finally.
		   if ( IsReadOnly ) {
			   return;
		   }

		   oGisDb.sqlTransactRestructStart();

			try {
			   // Runs only for SQLite without the mobile profile, and only when the slot 75 probe
			   // on the index table returns a row. setUp uses the same probe to set hasRtree.
			   if ( oGisDb.IsSqlite && !mobileVersion ) {
				  oGisDb.sqlQueryOpen(
					   LorlaRel.RTL.__Global.Format( getCmd( 75 ), TableIndex ),
					   0
				  );
				  if ( !oGisDb.sqlQueryEof( 0 ) ) {
					 oGisDb.sqlQueryClose( 0 );
					 try {
						// A failure in the slot 79 statement does not stop the rebuild. The four
						// statements from slots 80 to 83 share one handler, so a failure in one
						// silently skips the ones after it.
						oGisDb.sqlExec(
						   LorlaRel.RTL.__Global.Format( getCmd( 79 ), TableIndex, TableGeometry )
						);
					 } catch( Exception ) { }

					 try {
						oGisDb.sqlExec(
						   LorlaRel.RTL.__Global.Format( getCmd( 80 ), TableGeometry, TableGeometry, TableIndex )
						);
						oGisDb.sqlExec(
						   LorlaRel.RTL.__Global.Format( getCmd( 81 ), TableGeometry, TableGeometry, TableIndex )
						);
						oGisDb.sqlExec(
						   LorlaRel.RTL.__Global.Format( getCmd( 82 ), TableGeometry, TableGeometry, TableIndex )
						);
						oGisDb.sqlExec(
						   LorlaRel.RTL.__Global.Format( getCmd( 83 ), TableGeometry, TableGeometry, TableIndex )
						);
					 } catch( Exception ) {}
				  } else {
					 oGisDb.sqlQueryClose( 0 );
				  }
			   }
		   } finally {
			oGisDb.sqlTransactRestructCommit();
		   }
		}

		/// <summary>
		/// Macro method to create layer master tables.
		/// </summary>
		protected virtual void macroMasterCreate(
		)
		{
		   if ( IsReadOnly ) {
			 return;
		   }

		   oGisDb.sqlTransactRestructStart();

		   try {
				// Slots 0 and 4 run in order. An error reaches the caller after the commit in
				// finally; Build wraps this call and ignores such errors.
				oGisDb.sqlExec( getCmd( 0 ) );
				oGisDb.sqlExec( getCmd( 4 ) );
			} finally {
				oGisDb.sqlTransactRestructCommit();
			}
		}

		/// <summary>
		/// Macro method to create layer master log tables.
		/// </summary>
		protected virtual void macroMasterLogCreate(
		)
		{
		   if ( IsReadOnly ) {
			 return;
		   }

		   // Does nothing without logging. Errors from slots 86 and 87 are swallowed, and slot 87
		   // is skipped if slot 86 fails.
		   if ( hasLogging )
		   {
			   oGisDb.sqlTransactRestructStart();
			   try {
				  try {
					 oGisDb.sqlExec( getCmd( 86 ) );
					 oGisDb.sqlExec( getCmd( 87 ) );
				  } catch( Exception ) { }
			   } finally {
				   oGisDb.sqlTransactRestructCommit();
			   }
		   }
		}

		/// <summary>
		/// Macro method to create layer master style tables.
		/// </summary>
		protected virtual void macroMasterStyleCreate(
		)
		{
		   // Style table creation depends only on hasStyle and, unlike the other creators, does
		   // not test IsReadOnly.
		   if ( hasStyle ) {
			   CreateStyleTable();
		   }
		}

		/// <summary>
		/// Macro method to enable logging for layer.
		/// </summary>
		protected virtual void macroEnableLogging(
		)
		{
		   if( hasLogging )
		   {
			   try {
				   // Slot 90 is formatted with the character '1' and the table;
				   // macroDisableLogging passes '0'. Errors are swallowed.
				   oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 90 ), '1', Table ) );
			   } catch( Exception ) {}
		   }
		}

		/// <summary>
		/// Macro method to disable logging for layer.
		/// </summary>
		protected virtual void macroDisableLogging(
		)
		{
		   if ( hasLogging ) {
			   try {
				  oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 90 ), '0', Table ) );
			   } catch( Exception ) {}
		   }
		}

		/// <summary>
		/// Macro method to update master table.
		/// </summary>
		/// <param name="_extent">
		/// new extent
		/// </param>
		/// <param name="_type">
		/// new shape type
		/// </param>
		/// <param name="_name">
		/// table/layer name
		/// </param>
		/// <param name="_dim">
		/// dimension type
		/// </param>
		protected override void macroMasterUpdate(
		   DRAROVEL_Extent _extent,
		   DRAROVEL_ShapeType _type,
		   string _name,
		   DRAROVEL_DimensionType _dim)
		{
		   int   stp   ;

			if ( IsReadOnly ) {
				return;
			}

			// Cursor 0 and both table handles are closed first. The type and dimension are then
			// packed with setShapeType, so a polygon with Z is stored as 1005.
			oGisDb.sqlQueryClose( 0 );
			oGisDb.sqlTableClose( 0 );
			oGisDb.sqlTableClose( 1 );

			stp                  = setShapeType( _type, _dim );

			try {
				// The first attempt uses slot 12 with the coordinate system WKT. If it fails, slot
				// 13 runs without the WKT, and a failure there reaches the caller. Both use Table,
				// not _name.
				oGisDb.sqlExec(
					LorlaRel.RTL.__Global.Format(
						getCmd( 12 ),
						__Global.DotFloatToStr( _extent.XMin ),
						__Global.DotFloatToStr( _extent.XMax ),
						__Global.DotFloatToStr( _extent.YMin ),
						__Global.DotFloatToStr( _extent.YMax ),
						stp, CS.FullWKT, Table
					)
				);
			} catch( Exception ) {
				oGisDb.sqlExec(
					LorlaRel.RTL.__Global.Format(
						getCmd( 13 ),
						__Global.DotFloatToStr( _extent.XMin ),
						__Global.DotFloatToStr( _extent.XMax ),
						__Global.DotFloatToStr( _extent.YMin ),
						__Global.DotFloatToStr( _extent.YMax ),
						stp, Table
					) );
			}
		}

		/// <summary>
		/// Update master style tables.
		/// </summary>
		/// <param name="_layer">
		/// DRAROVEL_Layer to be processed
		/// </param>
		protected void macroMasterStyleUpdate(
		   DRAROVEL_LayerVector _layer
		)
		{
		   if ( hasStyle ) {
				// Writes the layer's style under the name held in the cDefaultStyle parameter,
				// only when hasStyle is set.
				WriteStyleEx(
					FSQLParameters.get_Values( LorlaRel.NDK.DRAROVEL_LayerSql.cDefaultStyle  ),
					_layer
				);
		   }
		}

		/// <summary>
		/// Create table.
		/// </summary>
		/// <param name="_extent">
		/// extent for the table
		/// </param>
		/// <param name="_type">
		/// vector type Point, Arc, Area, MultiPoint
		/// </param>
		/// <param name="_dim">
		/// vector dimension DRAROVEL_Dimension2D, DRAROVEL_Dimension3D, DRAROVEL_DimensionM, DRAROVEL_DimensionZM
		/// </param>
		protected virtual void macroTableCreate(
		   DRAROVEL_Extent        _extent ,
		   DRAROVEL_ShapeType     _type   ,
		   DRAROVEL_DimensionType _dim
		)
		{
		   int      stp;

		   if ( IsReadOnly ) {
			   return;
		   }

		   // Everything runs in one restructure transaction committed in finally. The geometry
		   // table is created from slot 1, then slot 5 runs with errors ignored, then slots 6 to 9
		   // run with errors propagating; each gets the geometry table name twice.
		   oGisDb.sqlTransactRestructStart();
		   try {
			  oGisDb.sqlExec(
				 LorlaRel.RTL.__Global.Format( getCmd( 1 ), TableGeometry )
			  );

			  try {
				 oGisDb.sqlExec(
					LorlaRel.RTL.__Global.Format( getCmd( 5 ), TableGeometry, TableGeometry )
				 );
			  } catch( Exception ) {}

			  oGisDb.sqlExec(
				 LorlaRel.RTL.__Global.Format( getCmd( 6 ), TableGeometry, TableGeometry )
			  );
			  oGisDb.sqlExec(
				 LorlaRel.RTL.__Global.Format( getCmd( 7 ), TableGeometry, TableGeometry )
			  );
			  oGisDb.sqlExec(
				 LorlaRel.RTL.__Global.Format( getCmd( 8 ), TableGeometry, TableGeometry )
			  );
			  oGisDb.sqlExec(
				 LorlaRel.RTL.__Global.Format( getCmd( 9 ), TableGeometry, TableGeometry )
			  );

			  // The features table follows from slot 2, then slot 5 again with errors ignored.
			  oGisDb.sqlExec(
				 LorlaRel.RTL.__Global.Format( getCmd( 2 ), TableFeatures )
			  );

			  try {
				 oGisDb.sqlExec(
					LorlaRel.RTL.__Global.Format( getCmd( 5 ), TableFeatures, TableFeatures )
				 );
			  } catch( Exception ) {}

			  // The index table is created from slot 78 only on SQLite without the mobile profile;
			  // a failure is ignored.
			  try {
				 if ( oGisDb.IsSqlite && !mobileVersion ) {
					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 78 ), TableIndex )
					);
				 }
			  } catch( Exception ) {}

			  // The master record has three fallbacks: slot 10 with the WKT, then slot 11 without
			  // it, then macroMasterUpdate, which is given DefaultDimension rather than _dim.
			  stp                  = setShapeType( _type, _dim );
			  try {
				 oGisDb.sqlExec(
					LorlaRel.RTL.__Global.Format(
					   getCmd( 10 ),
					   Table,
					   __Global.DotFloatToStr( _extent.XMin ),
					   __Global.DotFloatToStr( _extent.XMax ),
					   __Global.DotFloatToStr( _extent.YMin ),
					   __Global.DotFloatToStr( _extent.YMax ),
					   stp,
					   CS.FullWKT
					)
				 );
			  } catch( Exception ) {
				 try {
					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format(
						  getCmd( 11 ),
						  Table,
						  __Global.DotFloatToStr( _extent.XMin ),
						  __Global.DotFloatToStr( _extent.XMax ),
						  __Global.DotFloatToStr( _extent.YMin ),
						  __Global.DotFloatToStr( _extent.YMax ),
						  stp
					   )
					);
				 } catch( Exception ) {
					macroMasterUpdate( _extent, _type, Table, DefaultDimension );
				 }
			  }

			  // With logging on, three groups are tried, each swallowing its own errors: the log
			  // table (slots 84 and 85), the master log entry (slot 89 with '1'), and four
			  // statements linking the geometry and features tables to the log (slots 91 to 94).
			  if ( hasLogging ) {
				 try {
					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 84 ), TableLog )
					);

					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 85 ), TableLog, TableLog )
					);
				 } catch( Exception ) {}

				 try {
					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 89 ), Table, '1' )
					);
				 } catch( Exception ) {}

				 try {
					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 91 ), TableGeometry, TableGeometry, Table, TableLog, TableLog )
					);

					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 92 ), TableFeatures, TableFeatures, Table, TableLog, TableLog )
					);

					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 93 ), TableFeatures, TableFeatures, Table, TableLog )
					);

					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 94 ), TableFeatures, TableFeatures, Table, TableLog )
					);
				 } catch( Exception ) { }
			 }
		 } finally {
			 oGisDb.sqlTransactRestructCommit();
		 }
		}

		/// <summary>
		/// Alter table.
		/// </summary>
		/// <param name="_layer">
		/// DRAROVEL_Layer to be altered
		/// </param>
		protected override void macroTableAlter(
		   DRAROVEL_LayerVector _layer
		)
		{
		   int                  i             ;
		   DRAROVEL_FieldInfo       fld           ;
		   int                  j             ;
		   string               name          ;
		   int                  len           ;

		   if ( IsReadOnly ) {
			   return;
		   }

		   // Cursor 0 and the geometry table handle are closed before any column change.
		   oGisDb.sqlQueryClose( 0 );
		   oGisDb.sqlTableClose( 0 );

		   int maxFieldNameLength;
		   try {
			   // Slot 52 gives the maximum field name length, or 16 if it does not parse. Slot 53
			   // gives the widest plain string column, or 1998 if it is empty or unparsable.
			   maxFieldNameLength = LorlaRel.RTL.__Global.StrToInt( getCmd( 52 ) );
		   } catch (Exception ) {
			   maxFieldNameLength = 16;
		   }

		   int 	maxCharFieldSize;
		   try {
			   if ( !__Global.IsStringEmpty( getCmd( 53 ) ) ) {
				   maxCharFieldSize = LorlaRel.RTL.__Global.StrToInt( getCmd( 53 ) );
			   } else {
				   maxCharFieldSize = 1998;
			   }
		   } catch (Exception ) {
			   maxCharFieldSize = 1998;
		   }

		   // Export names are prepared before the loop; the second argument is true when the field
		   // list comes from another layer.
		   _layer.PrepareExportFieldNames( maxFieldNameLength, (!ReferenceEquals( this, _layer )), false );
		   oGisDb.sqlTransactRestructStart();
			try {
			   for( i = 0; i < _layer.Fields.Count; i++ ) {
				  fld               = _layer.FieldInfo( i );
				  name              = fld.ExportName;
				  // len is the name length plus 2, capped at the maximum. It is fixed once per
				  // field, so every retry rebuilds from the same prefix.
				  len               = LorlaRel.RTL.__Global.Min(
											( name != null ? name.Length : 0 ) + 2,
										    maxFieldNameLength
										  );

				  // Temporary fields are never written. Deleted fields are dropped with slot 40,
				  // errors ignored, and then skipped.
				  if ( fld.Temporary ) {
					  continue;
				  }

				  if ( fld.Deleted ) {
					  try {
						 oGisDb.sqlExec(
							LorlaRel.RTL.__Global.Format( getCmd( 40 ), TableFeatures, name )
						 );
					  } catch( Exception ) {}
					  continue;
				  }

				  // New fields, and every field when altering from another layer, are added as
				  // columns. Saved fields of this same layer go to the else branch instead.
				  if ( ( !fld.Saved ) || ( !ReferenceEquals( _layer, this ) ) ) {
					 // Up to 256 attempts, with j from 0 to 255. Each failure renames the field
					 // and tries again, and a failure at j equal to 255 is rethrown.
					 for( j = 0 ; j <= 255 ; j++ ) {
						try {
						   switch( fld.FieldType ) {
							  case DRAROVEL_FieldType.gisFieldTypeString :
								 // Strings up to maxCharFieldSize use slot 41 with the width,
								 // wider ones slot 42 without it. Numbers with no decimals use
								 // slot 46 when Width is at most 9 and slot 47 otherwise. Numbers
								 // with decimals and floats use slot 48. Other types throw, which
								 // also leads to a rename.
								 if( fld.NewWidth <= maxCharFieldSize ) {
									oGisDb.sqlExec(
									   LorlaRel.RTL.__Global.Format(
										  getCmd( 41 ), TableFeatures, safeName( name ), fld.NewWidth
									   )
									);
								 }
								 else {
									oGisDb.sqlExec(
									   LorlaRel.RTL.__Global.Format(
										  getCmd( 42 ), TableFeatures, safeName( name )
									   )
									);
								 }
								 break;

							  case DRAROVEL_FieldType.gisFieldTypeDate :
								 oGisDb.sqlExec(
									LorlaRel.RTL.__Global.Format(
									   getCmd( 44 ), TableFeatures, safeName( name )
									)
								 );

								 break;

							  case DRAROVEL_FieldType.gisFieldTypeBoolean :
								 oGisDb.sqlExec(
									LorlaRel.RTL.__Global.Format(
									   getCmd( 45 ), TableFeatures, safeName( name )
									)
								 );
								 break;

							  case DRAROVEL_FieldType.gisFieldTypeNumber  :
								 if( fld.NewDecimal == 0 ) {
									if( fld.Width <= 9 ) {
									   oGisDb.sqlExec(
										  LorlaRel.RTL.__Global.Format(
											 getCmd( 46 ), TableFeatures, safeName( name )
										  )
									   );
									}
									else {
									   oGisDb.sqlExec(
										  LorlaRel.RTL.__Global.Format(
											 getCmd( 47 ), TableFeatures, safeName( name )
										  )
									   );
									}
								 }
								 else {
									oGisDb.sqlExec(
									   LorlaRel.RTL.__Global.Format(
										  getCmd( 48 ), TableFeatures, safeName( name )
									   )
									);
								 }
								 break;

							  case DRAROVEL_FieldType.gisFieldTypeFloat    :
								 oGisDb.sqlExec(
									LorlaRel.RTL.__Global.Format(
									   getCmd( 48 ), TableFeatures, safeName( name )
									)
								 );
								 break;

							  default:
								 throw new EGIS_Exception(
									__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_WRONGFIELD), "", 0 );
						   }
						   break;
						}
						catch( Exception ) {
						   // A name ROAD of length 4 with maximum 16 gives len 6, so failures
						   // produce ROAD_0, then ROAD_1 built from the same four characters. A
						   // 20-character name keeps its first 14 characters before the suffix.
						   name = LorlaRel.RTL.__Global.Format(
									   @"{0}_{1}", LorlaRel.RTL.__Global.Copy ( name, __Global.StringFirst(), len - 2 ), j
									   );
						   if( j == 255 ) {
							  throw;
						   }
						}
					 }
					 // After a successful add, the field records its final name, new width and new
					 // decimals and is marked saved.
					 fld.Saved      = true;
					 fld.ExportName = name;
					 fld.Name       = fld.ExportName;
					 fld.Width      = fld.NewWidth;
					 fld.Decimal    = fld.NewDecimal;
				  }
				  else {
					 // A pending rename on a saved field is dropped: NewName and ExportName go
					 // back to Name. A string whose width is not 1999 and differs from NewWidth is
					 // resized with slot 43; if that fails, NewWidth reverts to Width.
					 if( fld.NewName != fld.Name ) {
						fld.NewName   = fld.Name;
						fld.ExportName= fld.Name;
					 }

					 if( ( fld.FieldType == DRAROVEL_FieldType.gisFieldTypeString ) &&
						 ( fld.Width     != 1999                              ) &&
						 ( !( fld.NewWidth == fld.Width )                     )
					 ) {
						try {
						   oGisDb.sqlExec(
							  LorlaRel.RTL.__Global.Format(
								 getCmd( 43 ), TableFeatures, safeName( name ), fld.NewWidth
							  )
						   );
						}
						catch( Exception ) {
						   fld.NewWidth = fld.Width;
						}
					 }
				  }
			   } //for
			} finally {
				oGisDb.sqlTransactRestructCommit();
			}
		}

		/// <summary>
		/// Drop both tables.
		/// </summary>
		protected virtual void macroTableDrop(
		)
		{
		   if ( IsReadOnly ) {
			   return;
		   }

		   // Each drop has its own handler, so a missing table does not stop the rest. In order:
		   // geometry, features, index (SQLite without the mobile profile), master entry (slot
		   // 28), then with logging the log entry (slot 88) and the log table.
		   oGisDb.sqlTransactRestructStart();
		   try {
			  try {
				 oGisDb.sqlExec(
					LorlaRel.RTL.__Global.Format( getCmd( 3 ), TableGeometry )
				 );
			  } catch( Exception ) {}

			  try {
				 oGisDb.sqlExec(
					LorlaRel.RTL.__Global.Format( getCmd( 3 ), TableFeatures )
				 );
			  } catch( Exception ) {}

			  try {
				 if ( oGisDb.IsSqlite && !mobileVersion ) {
					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 3 ), TableIndex )
					);
				 }
			  } catch( Exception ) {}

			  try {
				 oGisDb.sqlExec( LorlaRel.RTL.__Global.Format( getCmd( 28 ), Table ) );
			  } catch( Exception ) {}

			  if ( hasLogging ) {
				 try {
					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 88 ), Table )
					);
				 } catch( Exception ) { }

				 try {
					oGisDb.sqlExec(
					   LorlaRel.RTL.__Global.Format( getCmd( 3 ), TableLog )
					);
				 } catch( Exception ) { }
			  }
		   } finally {
		     oGisDb.sqlTransactRestructCommit();
		   }
		}

		/// <summary>
		/// Macro method to change field value.
		/// </summary>
		/// <param name="_id">
		/// table identifier
		/// </param>
		/// <param name="_name">
		/// field name
		/// </param>
		/// <param name="_val">
		/// new value
		/// </param>
		protected virtual void macroTableSetField(
		   int _id   ,
		   string _name,
		   object _val
		)
		{
		   int                  i      ;
		   // A read-only layer returns without writing anything.
		   if ( IsReadOnly ) {
			 return;
		   }

		   try {
			  // A known field without FileFormat is written under its export name with NewWidth.
			  // Names not found as fields, and FileFormat fields such as the uid, are written
			  // under the given name with width 1.
			  i                     = FindField( _name );
			  if( ( i >= 0 )&&( !FieldInfo( i ).FileFormat ) ) {
				  oGisDb.sqlTableSetField( _id, FieldInfo( i ).ExportName, _val, FieldInfo( i ).NewWidth );
			  }
			  else {
				  oGisDb.sqlTableSetField( _id, _name, _val, 1 );
			  }
			}
			catch( Exception ) {
			  throw ;
			}
		}

		/// <summary>
		/// Macro method to build structures.
		/// </summary>
		protected virtual void macroQueryStructure(
		)
		{
			// Fields are rebuilt from scratch. The slot 18 select on ViewFeatures with the filter
			// uid=-1 is opened on cursor 0, and sqlQueryStructure reports each column to
			// macroAddField together with the uid column name.
			Fields.Clear();

			oGisDb.sqlQueryOpen(

			   LorlaRel.RTL.__Global.Format(
				  getCmd( 18 ),
				  ViewFeatures,
				  LorlaRel.RTL.__Global.Format( @"{0}=-1", getCmd( 62 ) )
			   ),
			   0
			);

			oGisDb.sqlQueryStructure(
			  ViewFeatures,
			  getCmd( 62 ),
			  new DRAROVEL_OnLayerAddField( this.macroAddField )
			);

			oGisDb.sqlQueryClose( 0 );

			// Field rules are read only after the columns are known.
			ReadFieldRules();
		}

		/// <summary>
		/// Macro method to delete shape by uid.
		/// </summary>
		/// <param name="_uid">
		/// unique shape identifier
		/// </param>
		protected virtual void macroShapeDelete(
		   int _uid
		)
		{
		   if ( IsReadOnly ) {
			 return;
		   }

		   // The slot 27 template removes rows with this uid from the geometry and features
		   // tables. Each attempt ignores its own error, so a missing row in one table does not
		   // block the other.
		   try {
			  oGisDb.sqlExec(
				 LorlaRel.RTL.__Global.Format(
					getCmd( 27 ), TableGeometry, _uid
				 )
			  );
			}
		   catch( Exception ) {
			}

		   try {
				oGisDb.sqlExec(
					LorlaRel.RTL.__Global.Format(
					   getCmd( 27 ), TableFeatures, _uid
					)
				);
			}
		   catch( Exception ) {
			}
		}

		/// <summary>
		/// Macro method to update a sinlge shape.
		/// </summary>
		/// <param name="_shp">
		/// shape to be updated
		/// </param>
		/// <param name="_import">
		/// if true then shape will be added regardless is it
		/// already exists
		/// </param>
		protected override void macroShapeUpdate(
		   DRAROVEL_Shape _shp,
		   bool     _import
		 )
		{
		   DRAROVEL_FieldInfo       fi            ;
		   object               val           ;
		   int                  i             ;
		   string               s             ;
		   int                  uid           ;
		   bool                 hasFailed     ;
		   System.Random  random        ;
		   bool                 skipFields    ;

			if ( IsReadOnly ) {
				 return;
			}

			// uid starts at -1, and i counts attempts down from 99; a successful write sets i to 0
			// to leave the loop. The geometry writes run in their own update transaction,
			// committed in finally.
			uid = -1;
			i = 99;
			hasFailed = false;
			oGisDb.sqlTransactUpdateStart();
			try
			{
				while( i > 0 ) {
					try {
						bool defaultMode;
					  defaultMode = false;
					  // Import mode always appends. The uid is lastUid plus one, or macroUidNew's
					  // result when lastUid is negative, as it is after macroUpdateStart. With a
					  // stored maximum of 41, the first shape gets 42 and the next ones 43 and 44
					  // without further queries.
					  if( _import ) {
							uid = lastUid;
							if( uid < 0 ) {
								uid = macroUidNew( ref hasFailed );
							}
							else {
								uid++;
							}
							// lastUid advances only when macroUidNew did not report its uid as
							// guaranteed.
							if( !hasFailed ) {
								lastUid = uid;
							 }
							// The row is appended only on the first attempt; retries keep that
							// appended row and set a new uid on it.
							if( i == 99 ) {
								sqlTableAppend( 0, TableGeometry );
							}
							macroTableSetField( 0, getCmd( 62 ), uid );
					  }
					  else {
						 // In non-import mode, a new shape in read-only multi-user mode is
						 // appended. Any other new or geometry-changed shape opens its existing
						 // row by uid. A shape with unchanged geometry skips the geometry table
						 // (defaultMode).
						 uid = _shp.Uid;
						 if ( (MultiUserMode == DRAROVEL_MultiUser.gisMultiUserReadOnly  ) &&
							   _shp.IsNewShape
						    ) {
							  sqlTableAppend( 0, TableGeometry );
						   }
						   else if ( _shp.GeometryChanged || _shp.IsNewShape )
						   {
							  sqlTableOpenWrite( 0, TableGeometry, getCmdGEOUID( 0 ), uid );
						   }
						   else {
							  defaultMode   = true;
						   }

						   if( !defaultMode ) {
							  macroTableSetField( 0, getCmd( 62 ), uid );
						  }
					  }

					  if( !defaultMode ) {
						 // Extent and packed type go to slots 56 to 60, the columns that setUp and
						 // readShape read back.
						 macroTableSetField( 0, getCmd( 56 ), _shp.Extent.XMin  );
						 macroTableSetField( 0, getCmd( 57 ), _shp.Extent.XMax  );
						 macroTableSetField( 0, getCmd( 58 ), _shp.Extent.YMin  );
						 macroTableSetField( 0, getCmd( 59 ), _shp.Extent.YMax  );
						 macroTableSetField( 0, getCmd( 60 ), setShapeType( _shp.ShapeType, _shp.Dimension ) );
						 // 2D points get no geometry value; readShape rebuilds them from XMin and
						 // YMin.
						 if( !( ( _shp is DRAROVEL_ShapePoint ) && ( _shp.Dimension == DRAROVEL_DimensionType.gisDimensionType2D ) ) ) {
							  sqlTableSetGeometry( 0, getCmdGEOMETRY(), _shp );
						  }
						 sqlTablePost( 0 );
					  }
					  i = 0;
					}
					catch( Exception ) {
					  // If the uid was reported guaranteed, a failure ends the loop without
					  // rethrowing. Otherwise, after 99 failures the error propagates. Between
					  // tries a random value from 0 to 99 is passed to Sleep, and lastUid is
					  // reloaded from GetLastUid, so the next import uid is one above the current
					  // maximum.
					  if( hasFailed ) {
						 break;
					  }
					  else {
						 i--;
						 if( i <= 0 ) {
							 throw;
						 }
						 random                 = new System.Random();
						 LorlaRel.RTL.__Global.Sleep( random.Next( 100 ) );
						 lastUid                = GetLastUid();
					  }
					}
				}
			}
			finally
			{
			  oGisDb.sqlTransactUpdateCommit();
			}

			// Attribute values are written only when reads use the features table itself rather
			// than a separate view.
			if( ViewFeatures == TableFeatures ) {
				// An existing shape without field changes returns here. With changes, its features
				// row is opened by uid. New and imported shapes get a newly appended row.
				if ( !_import && !_shp.IsNewShape ) {
					 if ( _shp.FieldChanged ) {
						  // Skipping unchanged fields needs canSkipField and a database other than
						  // PostgreSQL; appended rows also need the shape to be new.
						  skipFields    = canSkipField && !oGisDb.IsPostgreSql;
						  sqlTableOpenWrite( 1, TableFeatures, getCmdGEOUID( 0 ), uid );
					  }
					  else {
						  return;
					  }
				} else {
					  skipFields    = canSkipField && !oGisDb.IsPostgreSql && _shp.IsNewShape;
					  sqlTableAppend( 1, TableFeatures                                );
				}

				macroTableSetField( 1, getCmd( 62 ), uid );

				for( i = 0; i < Fields.Count; i++ ) {
					fi = FieldInfo( i );
					if( ( (int)fi.Flags & (int)DRAROVEL_FieldFlags.gisFlagNative ) == 0 ) {
						continue;
					}
					// When the shape's own layer has the same NewName at index i, modification is
					// tested by index; otherwise it is tested by name.
					if ( skipFields &&
						 ( ( _shp.Layer.FieldInfo( i ).NewName == fi.NewName )
						   ? !_shp.IsFieldModifiedEx( i       ) 
						   : !_shp.IsFieldModified  ( fi.NewName )
						 )
					   ) {
					  continue;
					}

					val = _shp.GetFieldEx( fi.NewName );
					// Non-null strings are converted with VarToString and null passes through. The
					// other supported types are passed unchanged, and any other field type throws.
					switch( fi.FieldType ) {
						case DRAROVEL_FieldType.gisFieldTypeString :
							if ( LorlaRel.RTL.__Global.VarIsNull( val ) ) {
								macroTableSetField( 1, fi.NewName, val );
							} else {
								s             = LorlaRel.RTL.__Global.VarToString( val );
								macroTableSetField( 1, fi.NewName, s );
							}
							break;

						case DRAROVEL_FieldType.gisFieldTypeDate :
							macroTableSetField( 1, fi.NewName, val );
							break;

						case DRAROVEL_FieldType.gisFieldTypeBoolean :
							macroTableSetField( 1, fi.NewName, val );
							break;

						case DRAROVEL_FieldType.gisFieldTypeNumber  :
							macroTableSetField( 1, fi.NewName, val );
							break;

						case DRAROVEL_FieldType.gisFieldTypeFloat   :
							macroTableSetField( 1, fi.NewName, val );
							break;

						default :
							throw new EGIS_Exception(
									__Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_WRONGFIELD), "", 0 );
					}
				} //field
				// The features row is posted once, after every field has been set.
				sqlTablePost( 1 );
			}
		}

		/// <summary>
		/// Macro method to find out the last uid.
		/// </summary>
		/// <returns>
		/// uid
		/// </returns>
		protected virtual int macroUidLast(
		)
		{
		   // Slot 25 on the geometry table is read through the slot 26 field on cursor 0. A null
		   // value, as from an empty table, or any read error gives 0, so macroUidNew then
		   // proposes 1.
		   oGisDb.sqlQueryOpen(
			  LorlaRel.RTL.__Global.Format( getCmd( 25 ), TableGeometry ), 0
		   );
		   try {
			  try {
				 object val = oGisDb.sqlQueryGetField( getCmd( 26 ), 0 );
				 if ( LorlaRel.RTL.__Global.VarIsNull( val ) ) {
					return 0;
				 } else {
					return __Global.VarToInt32( val );
				 } 
				}
			  catch( Exception ) {
				return 0;
			  }
		   } finally {
				oGisDb.sqlQueryClose( 0 );
		   }
		}

		/// <summary>
		/// Macro method to reserve a new unique shape identifier by
		/// appending an empty geometry record.
		/// </summary>
		/// <returns>
		/// reserved uid or -1
		/// </returns>
		protected virtual int macroUidReserve(
		)
		{
		   int            i          ;
		   int            uid        ;
		   bool           guaranted  ;
		   System.Random  random     ;
		   int            result = -1;

		   // A read-only layer gets -1. Otherwise a placeholder row is appended between
		   // macroUpdateStart and macroUpdateEnd to claim a uid.
		   if ( IsReadOnly ) {
			 return result;
		   }

		   guaranted = false;
		   macroUpdateStart();
		   try {
			  uid = -1;
			  i   = 99;
			  while( i > 0 ) {
				 try {
					// The first attempt takes macroUidNew's value; later attempts add one to the
					// previous uid. With a maximum of 41, 42 is tried first, and 43 if that write
					// fails.
					if( uid < 0 ) {
					   uid = macroUidNew( ref guaranted );
					}
					else {
					   uid++;
					}
					if( i == 99 ) {
					   sqlTableAppend( 0, TableGeometry );
					}
					macroTableSetField( 0, getCmd( 62 ), uid );
					// The placeholder carries the no-world extent and type code 0, which
					// checkShapeType reads as unknown 2D.
					macroTableSetField( 0, getCmd( 56 ), __Global.GisNoWorld().XMin );
					macroTableSetField( 0, getCmd( 57 ), __Global.GisNoWorld().XMax );
					macroTableSetField( 0, getCmd( 58 ), __Global.GisNoWorld().YMin );
					macroTableSetField( 0, getCmd( 59 ), __Global.GisNoWorld().YMax );
					macroTableSetField( 0, getCmd( 60 ), 0 );
					sqlTablePost( 0 );
					i = 0;
				 }
				 catch( Exception ) {
					// If the uid was reported guaranteed, a failure ends the loop. Otherwise up to
					// 99 attempts run with random pauses before the error propagates. The result
					// is the last uid tried.
					if( guaranted ) {
					   break;
					}
					i--;
					if( i <= 0 ) {
					   throw;
					}
					random  = new System.Random();
					LorlaRel.RTL.__Global.Sleep( random.Next( 100 ) );
					lastUid = GetLastUid();
				 }
			  }
			  result = uid;
		   }
		   finally {
			  macroUpdateEnd();
		   }

		   return result;
		}

		/// <summary>
		/// Macro method to obtain unique shape identifier.
		/// </summary>
		/// <param name="_guaranted">
		/// return if created uid is guaranted
		/// </param>
		/// <returns>
		/// unique shape identifier
		/// </returns>
		protected virtual int macroUidNew(
		   ref bool      _guaranted
		)
		{
		   // The base version always reports the uid as not guaranteed and proposes one above the
		   // stored maximum; the callers' retry loops try higher values when a write fails.
		   _guaranted            = false;
		   int result = macroUidLast() + 1;
		   return result;
		}

		/// <summary>
		/// Macro method to fetch record by uid.
		/// </summary>
		/// <param name="_uid">
		/// unique shape identifier
		/// </param>
		/// <param name="_cursor">
		/// cursor identifier
		/// </param>
		/// <returns>
		/// <c>true</c> if record already positioned
		/// <c>false</c> if new record was fetched
		/// </returns>
		protected virtual bool macroFetchRecord(
		   int _uid,
		   int _cursor
		 )
		 {
		   bool result;

			// Returns false, leaving the cursor where it is, when the cursor is not at its end and
			// the current row has this uid. Otherwise it closes the cursor's query, reopens it
			// with slot 20 for this uid on ViewFeatures and the geometry table, and returns true.
			result = true;
			if ( !oGisDb.sqlQueryEof( _cursor )                      &&
				 ( __Global.VarToInt32(
					 sqlQueryGetGEOUID( _cursor )
					) == _uid )
			   ) {
			  result            = false;
			}

			if ( result ) {
				oGisDb.sqlQueryClose( _cursor );
			  oGisDb.sqlQueryOpen(

				 LorlaRel.RTL.__Global.Format( getCmd( 20 ),
											 ViewFeatures,
											 TableGeometry,
											_uid
										 ),
				 _cursor

			  );
			}
		   return result;
		}

		/// <summary>
		/// Max. field name length.
		/// </summary>
		/// <returns>
		/// Max field length.
		/// </returns>
		protected override int macroMaxNameLength(
		)
		{
		   // Same source and fallback as the name limit in macroTableAlter: slot 52, or 16 if it
		   // does not parse.
		   try {
			  return LorlaRel.RTL.__Global.StrToInt( getCmd( 52 ) );
		   }
		   catch( Exception ) {
			  return 16;
		   }
		}

		/// <summary>
		/// Update dialect list.
		/// </summary>
		/// <param name="_name">
		/// name
		/// </param>
		/// <param name="_value">
		/// value
		/// </param>
		protected void updateDialectList(
		   string _name,
		   string _value
		 )
		 {
		   int     i;

		   // Keeps FSQLDialectList in name=value form. Calling with SELECTINF and SA adds or
		   // replaces SELECTINF=SA. A value equal to the name removes an existing entry and adds
		   // nothing when the name is absent.
		   i        = FSQLDialectList.IndexOfName( _name );
		   if( i == -1 ) {
			  if( _name != _value ) {
				 FSQLDialectList.Add( _name + "=" + _value );
			  }
		   }
		   else {
			  if( _name != _value ) {
				 FSQLDialectList[ i ] = _name + "=" + _value;
			  }
			  else {
				 FSQLDialectList.Delete( i );
			  }
		   }
		}

		/// <summary>
		/// Set postgresql: 'schema.table' or even 'cat.schema.table' name
		/// </summary>
		protected void parseConfigLayerName(
		)
		{
            DRAROVEL_Tokenizer tokenizer;
            tokenizer = new DRAROVEL_Tokenizer();
	        try {
           		// FCurrTable is split by ExecuteEx with ';' and ' '. An empty result, or an empty
           		// first token, throws a bad-parameter error.
           		tokenizer.ExecuteEx( FCurrTable, ';', ' ' );

	            if ( ( tokenizer.Result.Count == 0 ) ||
			        __Global.IsStringEmpty( tokenizer.Result[ 0 ] )
			        ) {
			        throw new EGIS_Exception(
				        __Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_BADPARAM), @"PostgreSQL layer 'name', please verify project file.", 0
			        );
           		  }
	
	            // One token sets the name only; two set name then schema; three set name, schema,
	            // then catalog. Four or more tokens match no case and leave all three fields
	            // unchanged.
	            switch( tokenizer.Result.Count )
           		{
		            case 1:     strName     = tokenizer.Result[ 0 ]; strSchema = "";
						        strCatalog  = "";
						        break;
		            case 2:     strName     = tokenizer.Result[ 0 ]; strSchema = tokenizer.Result[ 1 ];
						        strCatalog  = "";
						        break;
		            case 3:	    strName     = tokenizer.Result[ 0 ]; strSchema = tokenizer.Result[ 1 ];
						        strCatalog  = tokenizer.Result[ 2 ];
						        break;
           		}		
	
	            // An empty schema becomes public.
	            if ( __Global.IsStringEmpty( strSchema ) ) {
			        strSchema   = "public";
		        }

	            // A missing catalog is read from the first column of the slot 74 query on cursor 0
	            // and upper-cased; the query is closed in finally.
	            if ( __Global.IsStringEmpty( strCatalog ) ||
			         __Global.IsStringEmpty( strSchema )
		           ) {
           			oGisDb.sqlQueryOpen( getCmd( 74 ), 0 );
		            try {
			            if ( __Global.IsStringEmpty( strCatalog ) ) {
           					strCatalog = LorlaRel.RTL.__Global.UpperCase(
							                __Global.VarToString(
									            oGisDb.sqlQueryGetFieldById( 0, 0 )
								            )
						            );
			            }
			            if ( __Global.IsStringEmpty( strSchema ) ) {
           					strSchema = LorlaRel.RTL.__Global.UpperCase(
							                __Global.VarToString(
									            oGisDb.sqlQueryGetFieldById( 1, 0 )
								            )
						            );
			            }
		            }	
		            finally {
			            oGisDb.sqlQueryClose( 0 );
		            }
	            }
            } finally {
	            // Runs even after an exception: Table takes the parsed name when it is non-empty,
	            // and the tokenizer is freed.
	            if ( !__Global.IsStringEmpty( strName ) ) {
		            Table = strName;
	            }
                object obj = tokenizer;
                __Global.FreeObject( ref obj );
            }
		}

		/// <summary>
		/// Build smartsize part of the query.
		/// </summary>
		/// <param name="_prefix">
		/// text placed before the clause
		/// </param>
		/// <param name="_clause">
		/// smartsize clause
		/// </param>
		/// <param name="_suffix">
		/// text placed after the clause
		/// </param>
		/// <returns>
		/// empty string if clause is empty, otherwise prefix, clause and suffix
		/// </returns>
		private string smartSizeClause(
		   string _prefix,
		   string _clause,
		   string _suffix
		)
		{
		   // An empty clause returns an empty string, so the template slot stays empty. A prefix
		   // of " AND" with a clause c and no suffix gives " AND" followed by c.
		   if ( __Global.IsStringEmpty( _clause ) ) {
			  return "";
		   }
		   return _prefix + _clause + _suffix;
		}
		#endregion //Protected methods

	#region InternalMethods
		/// <summary>
		/// Read field value of a shape.
		/// </summary>
		/// <param name="_uid">shape uid</param>
		/// <param name="_field">field name</param>
		/// <param name="_cursor">cursor identifier</param>
		/// <returns>field value</returns>
		protected internal override object getFieldInternal(
		   int    _uid  ,
		   string _field,
		   int    _cursor
		)
		{
		   object obj;
		   
		   // Positions the cursor on the uid through macroFetchRecord. The bare uid column name is
		   // translated to the query's own name via sqlQueryNameGEOUID. At end of data, or on a
		   // read error, it returns Unassigned instead of throwing.
		   macroFetchRecord( _uid, _cursor );

		   if ( !oGisDb.sqlQueryEof( _cursor ) ) {
				try {
					if ( _field == getCmdGEOUID( 0 ) ) {
						obj       = oGisDb.sqlQueryGetField( sqlQueryNameGEOUID( _cursor ), _cursor );
					} else {
						obj       = oGisDb.sqlQueryGetField( _field, _cursor );
					}
				}
				catch( Exception ) {
					obj            = LorlaRel.RTL.__Global.Unassigned();
				}
		   }
		   else {
				obj              = LorlaRel.RTL.__Global.Unassigned();
		   }
		   return obj;
		}

		/// <summary>
		/// Set Up layer with default values.
		/// </summary>
		protected internal override void setUp(
		)
		{
			DRAROVEL_Extent    ext   = new DRAROVEL_Extent();
			int            stp   ;
			object         wkt   ;
			DRAROVEL_DimensionType dim = default( DRAROVEL_DimensionType );

			// FUseRTree is cleared before base setup. The layer then connects and takes its
			// multi-user mode from the connection.
			FUseRTree             = false;

			base.setUp();

			macroConnect();

			MultiUserMode         = oGisDb.MultiUserMode;

			// The slot 14 master query runs on cursor 0. With no row, setUp stops here: type,
			// extent, coordinate system, the index flag and the field structure are not read.
			oGisDb.sqlQueryOpen( 
			   LorlaRel.RTL.__Global.Format( getCmd( 14 ), Table ), 0
		   );
			if ( oGisDb.sqlQueryEof( 0 ) ) {
			  return;
			}

		   try {
			  // The stored code is unpacked into layerstp and the default dimension. If reading
			  // fails, the type becomes unknown and DefaultDimension is left as it was.
			  stp                 = __Global.VarToInt32(
											  oGisDb.sqlQueryGetField( getCmd( 60 ), 0 )
			  );
			  checkShapeType( stp, ref layerstp , ref dim );
			  DefaultShapeType    = layerstp;
			  DefaultDimension    = dim;
			}
			catch( Exception ) {
			  DefaultShapeType    = DRAROVEL_ShapeType.gisShapeTypeUnknown;
			}
		   try {
			  // The extent is read from slots 56 to 59, the same columns macroShapeUpdate fills.
			  // Any read error sets the no-world extent instead.
			  ext.XMin            = __Global.VarToDouble(
											  oGisDb.sqlQueryGetField( getCmd( 56 ), 0 )
			  );
			  ext.XMax            = __Global.VarToDouble(
											  oGisDb.sqlQueryGetField( getCmd( 57 ), 0 )
			  );
			  ext.YMin            = __Global.VarToDouble(
											  oGisDb.sqlQueryGetField( getCmd( 58 ), 0 )
			  );
			  ext.YMax            = __Global.VarToDouble(
											  oGisDb.sqlQueryGetField( getCmd( 59 ), 0 )
			  );

			  Extent              = ext;
			}
			catch( Exception ) {
			  Extent              = __Global.GisNoWorld();
			}
			// The slot 61 value becomes the coordinate system only when it is neither null nor
			// empty.
			wkt                   = oGisDb.sqlQueryGetField( getCmd( 61 ), 0 );
			if ( !LorlaRel.RTL.__Global.VarIsNull( wkt ) &&
				 !LorlaRel.RTL.__Global.VarIsEmpty( wkt )
			   ) {
				SetCSByWKT(
					__Global.VarToString( wkt )
				);
			}
			oGisDb.sqlQueryClose( 0 );
			// hasRtree is set only for SQLite without the mobile profile when the slot 75 probe
			// returns a row; cursorFirst uses it to choose the index-based queries.
			hasRtree              = false;
			if ( oGisDb.IsSqlite && !mobileVersion ) {
			  oGisDb.sqlQueryOpen(
				 LorlaRel.RTL.__Global.Format( getCmd( 75 ), TableIndex ),
				 0
			  );

			  if ( !oGisDb.sqlQueryEof( 0 ) ) {
				 hasRtree          = true;
			  }
			  oGisDb.sqlQueryClose( 0 );
			}

			 // Runs after cursor 0 is closed, because macroQueryStructure opens its own query on
			 // cursor 0.
			 macroQueryStructure();

			fixGEOUID = -1;

			FFileInfo             = "Native SQL"; 
			// Relies on the dimension enum order: any value from Z to ZM adds the /3D mark.
			if ( ( DefaultDimension >= DRAROVEL_DimensionType.gisDimensionTypeZ ) &&
				 ( DefaultDimension <= DRAROVEL_DimensionType.gisDimensionTypeZM )
			   ) {
			   FFileInfo += "/3D";
			}
		}
		#endregion //InternalMethods

	#region Cursors
		/// <summary>
		/// Open a new cursor.
		/// </summary>
		/// <returns>cursor identifier</returns>
		protected internal override int cursorOpen(
		)
		{
		   int   id             ;

		   // The base class allocates the id. cursorSql grows to id + 1 when it is too short, so
		   // an array of length 1 grows to 3 for id 2. The slot then gets fresh per-type shape
		   // objects with uid -1 and the join primary re-enabled.
		   id           = base.cursorOpen();
		   if ( id >= ( cursorSql != null ? cursorSql.Length : 0 ) ) {
				 LorlaRel.RTL.__Global.SetLength( ref cursorSql , id + 1 );
		   }
		   cursorSql[ id ].curInUse         = true;
		   cursorSql[ id ].currPoint          = new DRAROVEL_ShapePoint(
				null , null, false, -1, null
			);
		   cursorSql[ id ].currMultipoint     = new DRAROVEL_ShapeMultiPoint(
				null , null, false, -1, null
			);
		   cursorSql[ id ].currArc            = new DRAROVEL_ShapeArc(
				null , null, false, -1, null
			);

		   cursorSql[ id ].currPolygon          = new DRAROVEL_ShapePolygon(
				null , null, false, -1, null
			);
		   cursorSql[ id ].currMultiPatch       = new DRAROVEL_ShapeMultiPatch(
				null , null, false, -1, null
		   );
		   cursorSql[ id ].disableJoinPrimary   = false;

		   // Only ids above 0 are opened on oGisDb. The internal queries in this class use cursor
		   // 0 directly.
		   if( id > 0 ) {
			  oGisDb.cursorOpen( id );
		   }

		   return id;
		}

		/// <summary>
		/// Close a cursor.
		/// </summary>
		/// <param name="_cursor">cursor identifier</param>
		protected internal override void cursorClose(
		   int _cursor
		)
		{
		   int     cid   ;
		   object  obj   ;

		   // Each shape object is freed, and the reference that FreeObject leaves in obj is stored
		   // back into the slot.
		   cursorSql[ _cursor ].curInUse   = false;
		   obj = cursorSql[ _cursor ].currPoint;
		   __Global.FreeObject( ref obj );
		   cursorSql[ _cursor ].currPoint = (DRAROVEL_ShapePoint)obj;
		   obj = cursorSql[ _cursor ].currMultipoint;
		   __Global.FreeObject( ref obj );
		   cursorSql[ _cursor ].currMultipoint = (DRAROVEL_ShapeMultiPoint)obj;
		   obj = cursorSql[ _cursor ].currArc;
		   __Global.FreeObject( ref obj );
		   cursorSql[ _cursor ].currArc = (DRAROVEL_ShapeArc)obj;
		   obj = cursorSql[ _cursor ].currPolygon;
		   __Global.FreeObject( ref obj );
		   cursorSql[ _cursor ].currPolygon = (DRAROVEL_ShapePolygon)obj;
		   obj = cursorSql[ _cursor ].currMultiPatch;
		   __Global.FreeObject( ref obj );
		   cursorSql[ _cursor ].currMultiPatch = (DRAROVEL_ShapeMultiPatch)obj;

		   // Trailing unused slots are trimmed. With length 3, closing slot 2 while slot 1 is in
		   // use shrinks the array to 2 and stops. Closing slot 1 while slot 2 is in use leaves
		   // the length unchanged.
		   for ( cid = ( cursorSql != null ? cursorSql.Length : 0 ) - 1; cid >= 0 ; cid-- ) {
			 if ( cursorSql[ cid ].curInUse ) {
				break;
			 }
			 LorlaRel.RTL.__Global.SetLength( ref cursorSql , cid );
		   }

		   // The database-side cursor is closed only for ids above 0 and only while oGisDb exists;
		   // the base class is told last.
		   if ( ( _cursor > 0 ) && ( oGisDb != null ) ) {
				  oGisDb.cursorClose( _cursor );
		   }

		   base.cursorClose( _cursor );
		}

		/// <summary>
		/// Position cursor on the first matching shape.
		/// </summary>
		/// <param name="_cursor">cursor identifier</param>
		/// <param name="_viewerCS">if true, extent is in viewer coordinate system</param>
		/// <param name="_extent">extent of the search</param>
		/// <param name="_query">query</param>
		/// <param name="_shape">relation shape</param>
		/// <param name="_de9i">relation matrix</param>
		/// <param name="_skipDeleted">if true, deleted shapes are skipped</param>
		protected internal override void cursorFirst(
		   int         _cursor   ,
		   bool      _viewerCS ,
		   DRAROVEL_Extent _extent   ,
		   string       _query    ,
		   DRAROVEL_Shape  _shape    ,
		   string       _de9i     ,
		   bool      _skipDeleted
		 )
		 {
		   string sql            ;
		   DRAROVEL_Extent ext          ;
		   bool   smallExtent    ;
		   string joinColumn     ;
		   string smartsize      ;
		   int    pixels         ;
		   double factor         ;

		  // Code pages are copied to the layer and the connection before any query runs.
		  iCodePage                        = CodePage;
		  iOutCodePage                     = OutCodePage;
		  iJoinCodePage                    = JoinCodePage;
		  oGisDb.iCodePage                 = iCodePage;
		  oGisDb.iOutCodePage              = iOutCodePage;
		  // currShape is cleared so a failed open leaves no shape from an earlier query.
		  cursorSql[ _cursor ].currShape   = null;

		  try {
			  // The base class stores the query, extents, relation shape and skip flag in
			  // cursorState. Candidates are prepared, SQL macros are expanded with the dialect
			  // list, and {GUID} is replaced by the qualified uid column.
			  base.cursorFirstInternal(
				 _cursor,
				 _viewerCS,
				 _extent,
				 _query,
				 _shape,
				 _de9i,
				 _skipDeleted
			  );

			  prepareCandidates( _cursor );
			  sql     = __Global.ExpandSQLMacros(
						   cursorState[ _cursor ].curQuery, FSQLDialectList
						);
			  sql     = __Global.ReplaceSQLToken(
						  sql, "{GUID}", getCmdGEOUID( 1 )
						);

			  // fullSearch is set when the expanded SQL still contains SQL_MACRO tokens. The SQL
			  // is then not sent to the database, and cursorNext tests each shape with isInScope
			  // instead.
			  cursorSql[ _cursor ].fullSearch =
				  __Global.TestSQLTokens( sql, DRAROVEL_Utils.SQL_MACRO );

			  if ( JoinPrimary == null ) {
				   JoinPrimary    = "";
			  }

			  // While painting with an empty JoinPrimary, no join column is added. A disabled,
			  // empty or JOINPRM join primary, or one equal to either uid name, adds the qualified
			  // uid column. Any other value is added as given.
			  if( ( Viewer != null                 ) &&
				  ( Viewer.InPaint                 ) &&
				  ( __Global.IsStringEmpty(
						JoinPrimary
				   )                              )
				  ) {
				  joinColumn     = "";
			  }
			  else if(
				   ( cursorSql[ _cursor ].disableJoinPrimary == true ) ||
				   ( __Global.IsStringEmpty( JoinPrimary           ) ) ||
				   ( LorlaRel.RTL.__Global.CompareText(
			                         JoinPrimary, @"JOINPRM" ) == 0 ) ||
				   ( LorlaRel.RTL.__Global.CompareText(
									 JoinPrimary, getCmdGEOUID( 0 ) ) == 0 ) ||
				   ( LorlaRel.RTL.__Global.CompareText(
									 JoinPrimary, getCmdGEOUID( 1 ) ) == 0 )
				 )
			  {
				  joinColumn     = @"," + getCmdGEOUID( 1 );
			  }
			  else {
				 joinColumn  = @"," + JoinPrimary;
			  }

			  if( ( Viewer != null ) && ( Viewer.InPaint ) )
			  {
				 // The smaller of the line and area smart sizes, in pixels, is divided by
				 // findSmartSizeFactor times the zoom; with 6 pixels and a divisor of 3 the factor
				 // is 2.
				 pixels = LorlaRel.RTL.__Global.Min(
							 Viewer.TwipsToPixels( Params.Line.SmartSize ),
							 Viewer.TwipsToPixels( Params.Area.SmartSize )
						  );
				 factor = pixels / ( findSmartSizeFactor * Viewer.Zoom );

				 // The clause is built only when the factor is positive and the layer type is
				 // neither point nor unknown. It uses the XMax/XMin and YMax/YMin column pairs,
				 // and the factor is passed as a format argument.
				 if( ( factor > 0 ) &&
					 ( layerstp != DRAROVEL_ShapeType.gisShapeTypePoint   ) &&
					 ( layerstp != DRAROVEL_ShapeType.gisShapeTypeUnknown )
				   )
				 {
					 smartsize = LorlaRel.RTL.__Global.Format(
					   @",[{0}-{1}]*%v%,[{3}-{4}]*%v%",
					   getCmd( 57 ),
					   getCmd( 56 ),
					   __Global.DotFloatToStr( factor ),
					   getCmd( 59 ),
					   getCmd( 58 ),
					   __Global.DotFloatToStr( factor )
					 );
				 }
				 else {
					smartsize         = "";
				 }
			  }
			  else {
				 smartsize            = "";
			  }

			  // A whole-world or no-world raw extent counts as not small. Otherwise the extent is
			  // small when its area is under a quarter of the layer's: a 100 by 100 layer and a 40
			  // by 40 query give 1600 < 2500, so it is small.
			  if( __Global.GisIsWholeWorld( cursorState[ _cursor ].curRawExtent ) ||
				  __Global.GisIsNoWorld   ( cursorState[ _cursor ].curRawExtent )
				)
			  {
				  smallExtent = false;
			  }
			  else {
				  smallExtent = __Global.GisExtentArea( cursorState[ _cursor ].curExtent ) <
								( __Global.GisExtentArea( Extent ) / 4 );
			  }

			   // Whole-world or large extents open slot 23 without SQL (empty SQL or fullSearch)
			   // or slot 24 with SQL; slot 23 also adds the JOINPRM suffix when a smart-size
			   // clause is present.
			   if( __Global.GisIsWholeWorld( cursorState[ _cursor ].curRawExtent ) ||
				   !smallExtent
				 )
			   {
					if( __Global.IsStringEmpty( sql ) || cursorSql[ _cursor ].fullSearch ) {
					   oGisDb.sqlQueryOpen(
						  LorlaRel.RTL.__Global.Format(
							 getCmd( 23 ) + joinColumn,
							 ViewFeatures, TableGeometry,
							smartSizeClause( @"", smartsize, @", JOINPRM" )
						  ),
						  _cursor
					   );				   
					}
					else {
					   oGisDb.sqlQueryOpen(
						  LorlaRel.RTL.__Global.Format(
							 getCmd( 24 ) + joinColumn,
							 ViewFeatures, TableGeometry,
							 sql,
							smartSizeClause( @" AND", smartsize, "" )
						  ),
						  _cursor
					   );
					}
			   } else {
					// Small extents are clipped to ±1e37. With the index table, slots 76 or 77
					// also get TableIndex; without it, slots 21 or 22 are used. Coordinates go
					// through DotFloatToStr.
					ext            = __Global.GisCommonExtent(
					   cursorState[ _cursor ].curExtent,
					   __Global.GisExtent( -1e37, -1e37, 1e37, 1e37 )
					);

					if ( hasRtree ) {
					   if ( __Global.IsStringEmpty( sql ) || cursorSql[ _cursor ].fullSearch ) {

						  oGisDb.sqlQueryOpen(

							 LorlaRel.RTL.__Global.Format(
								getCmd( 76 ) + joinColumn,
								ViewFeatures,
								TableGeometry,
								TableIndex,
								__Global.DotFloatToStr( ext.XMin ),
								__Global.DotFloatToStr( ext.XMax ),
								__Global.DotFloatToStr( ext.YMin ),
								__Global.DotFloatToStr( ext.YMax ),
								smartSizeClause( @"", smartsize, "" )
							 ),
							 _cursor
						  );
					   }
					   else {
						  oGisDb.sqlQueryOpen(
							 LorlaRel.RTL.__Global.Format(
								getCmd( 77 ) + joinColumn,
								ViewFeatures,
								TableGeometry,
								sql,
								TableIndex,
								__Global.DotFloatToStr( ext.XMin ),
								__Global.DotFloatToStr( ext.XMax ),
								__Global.DotFloatToStr( ext.YMin ),
								__Global.DotFloatToStr( ext.YMax ),
							   smartSizeClause( @" AND", smartsize, "" )
							 ),
							 _cursor
						  );
					   }
					}
					else {
					   if ( __Global.IsStringEmpty( sql ) || cursorSql[ _cursor ].fullSearch ) {
						  oGisDb.sqlQueryOpen(
							 LorlaRel.RTL.__Global.Format(
								getCmd( 21 ) + joinColumn,
								ViewFeatures,
								TableGeometry,
								__Global.DotFloatToStr( ext.XMin ),
								__Global.DotFloatToStr( ext.XMax ),
								__Global.DotFloatToStr( ext.YMin ),
								__Global.DotFloatToStr( ext.YMax ),
								smartSizeClause( @"", smartsize, "" )
							 ),
							 _cursor
						  );
					   }
					   else {
						  oGisDb.sqlQueryOpen(
							 LorlaRel.RTL.__Global.Format(
								getCmd( 22 ) + joinColumn,
								ViewFeatures,
								TableGeometry,
								sql,
								__Global.DotFloatToStr( ext.XMin ),
								__Global.DotFloatToStr( ext.XMax ),
								__Global.DotFloatToStr( ext.YMin ),
								__Global.DotFloatToStr( ext.YMax ),
								smartSizeClause( @" AND", smartsize, "" )
							 ),
							 _cursor
						  );
					   }
					}
				}

			   // isFirst makes cursorNext read the row the query is already on instead of moving
			   // past it. Any exception during setup marks the cursor as ended.
			   cursorSql[ _cursor ].isEof   = false;
			   cursorSql[ _cursor ].isFirst = true;
			   cursorNext( _cursor );
		  }
		  catch( Exception ) {
			   cursorSql[ _cursor ].isEof   = true;
		  }
	   }

		/// <summary>
		/// Move cursor to the next matching shape.
		/// </summary>
		/// <param name="_cursor">cursor identifier</param>
		protected internal override void cursorNext(
		   int _cursor
		)
		{
		   int                 meter = 0           ;
			try {
				while( !cursorEof( _cursor ) ) {
					meter++;
					// Every 1000 rows HourglassShake is called. If it returns true, the loop stops
					// with no current shape and isEof unchanged.
					if( meter % 1000 == 0 ) {
					   if( HourglassShake() ){
						   cursorSql[ _cursor ].currShape = null;
							break;
					   }
					}

					cursorSql[ _cursor ].currShape        = null;

					// The first call reads the row the query already sits on; later calls move
					// forward first.
					if( !oGisDb.sqlQueryEof( _cursor ) && !cursorSql[ _cursor ].isFirst ) {
					   oGisDb.sqlQueryMoveNext( _cursor );
					}

					cursorSql[ _cursor ].isFirst          = false;

					if( !oGisDb.sqlQueryEof( _cursor ) ) {
					   readShape( _cursor );
					}

					// When no row gave a shape, the next candidate from nextCandidate is taken.
					// When both are exhausted, isEof is set. A null candidate while rows remain
					// only continues the loop.
					if( cursorSql[ _cursor ].currShape == null ) {
					   cursorSql[ _cursor ].currShape     = nextCandidate( _cursor );

					   if( cursorSql[ _cursor ].currShape == null ) {
						  if( oGisDb.sqlQueryEof( _cursor ) ) {
							 cursorSql[ _cursor ].isEof   = true;

							 return;
						  }
						  else {
							 continue;
						  }
					   }
					}

					// The chosen shape is removed from the candidates whether it came from the
					// query or from the candidate list.
					removeCandidate( _cursor, cursorSql[ _cursor ].currShape );

					// Deleted shapes are passed over only when the cursor was opened with
					// skip-deleted.
					if( cursorState[ _cursor ].curSkipDeleted &&
						cursorSql[ _cursor ].currShape.IsDeleted ) {
					   continue;
					}

					// isInScope is tested only for editable shapes, full searches, relation
					// queries, or smart-size shapes during painting. Other rows are returned as
					// read.
					if( ( cursorSql[ _cursor ].currShape.IsEditable   ||
						  cursorSql[ _cursor ].fullSearch             ||
						  ( cursorState[ _cursor ].curRelShape != null ) ||
						  ( ( Viewer != null ) &&
							( Viewer.InPaint ) &&
							( cursorSql[ _cursor ].currShape.SmartSize != 0 ) ) ) &&
						  ( !isInScope( cursorSql[ _cursor ].currShape, _cursor ) ) )
					{
					   continue;
					}

					return;
				} //while
			}
			catch( Exception ) {
			    // Any exception while reading ends the cursor instead of reaching the caller.
			    cursorSql[ _cursor ].isEof            = true;
			}
	   }

		/// <summary>
		/// Check end of cursor.
		/// </summary>
		/// <param name="_cursor">cursor identifier</param>
		/// <returns>true if no more shapes</returns>
		protected internal override bool cursorEof(
		   int _cursor
		 )
		 {
		   bool result           ;

		   // The flag is set by cursorFirst and cursorNext, not by the database query itself.
		   result                = cursorSql[ _cursor ].isEof;

		   return result;
		}

		/// <summary>
		/// Current cursor shape.
		/// </summary>
		/// <param name="_cursor">cursor identifier</param>
		/// <returns>current shape</returns>
		protected internal override DRAROVEL_Shape cursorShape(
		   int _cursor
		 )
		 {
		   DRAROVEL_Shape result     ;

		   // Falls back to the base class when this cursor holds no shape of its own.
		   if( cursorSql[ _cursor ].currShape != null ) {
			  result             = cursorSql[ _cursor ].currShape;
		   }
		   else {
			  result             = base.cursorShape( _cursor );
		   }

		   return result;
		}
		#endregion //Cursors

		#region Public methods

		/// <summary>
		/// Build a new layer storage.
		/// </summary>
		/// <param name="_path">path of the layer</param>
		/// <param name="_extent">layer extent</param>
		/// <param name="_type">shape type</param>
		/// <param name="_dim">dimension</param>
		public override void Build(
		   string             _path  ,
		   DRAROVEL_Extent        _extent,
		   DRAROVEL_ShapeType     _type  ,
		   DRAROVEL_DimensionType _dim
		)
		{
		   DRAROVEL_LayerSqlAbstract layer ;
		   object                obj   ;

		   // The base Build runs first, then read-only layers stop.
		   base.Build( _path, _extent, _type, _dim );

		   if ( IsReadOnly ) {
			  return;
		   }

		   // With a path, a temporary layer of the same runtime type receives the parameters,
		   // path, coordinate system, password handler and SQL handler. It creates the master, log
		   // and style tables and drops the old tables, all with errors ignored, then creates the
		   // table with errors propagating. It disconnects and is freed in finally.
		   if ( !__Global.IsStringEmpty( _path ) ) {
			  layer = System.Activator.CreateInstance( GetType() ) as DRAROVEL_LayerSqlAbstract;
			  try {
				 layer.FSQLParameters.Assign( FSQLParameters );
				 layer.Path                = _path;
				 layer.CS                  = CS;
				 layer.FOnPassword         = FOnPassword;
				 layer.oGisDb.OnSQLExecute = oGisDb.OnSQLExecute;

				 layer.macroConnect();
				 try {
					try {
					   layer.macroMasterCreate();
					} catch( Exception ) { }
					try {
					   layer.macroMasterLogCreate();
					} catch( Exception ) { }
					try {
					   layer.macroMasterStyleCreate();
					} catch( Exception ) { }
					try {
					   layer.macroTableDrop();
					} catch( Exception ) { }
					layer.macroTableCreate( _extent, _type, _dim );
				 } finally {
					layer.macroDisconnect();
				 }
			  } finally {
				 obj = layer;
				 __Global.FreeObject( ref obj );
			  }
		   }
		   else {
			  // Without a path the same steps run on this layer, except that no existing tables
			  // are dropped.
			  macroConnect();
			  try {
				 try {
					macroMasterCreate();
				 } catch( Exception ) { }
				 try {
					macroMasterLogCreate();
				 } catch( Exception ) { }
				 try {
					macroMasterStyleCreate();
				 } catch( Exception ) { }
				 macroTableCreate( _extent, _type, _dim );
			  } finally {
				 macroDisconnect();
			  }
		   }
		}

		/// <summary>
		/// Import shapes from other layer, replacing the current content.
		/// </summary>
		/// <param name="_layer">source layer</param>
		/// <param name="_extent">extent of imported shapes</param>
		/// <param name="_type">shape type of imported shapes</param>
		/// <param name="_scope">query of imported shapes</param>
		/// <param name="_truncated">if true, shapes are truncated to extent</param>
		public override void ImportLayer(
		   DRAROVEL_LayerVector _layer    ,
		   DRAROVEL_Extent      _extent   ,
		   DRAROVEL_ShapeType   _type     ,
		   string           _scope    ,
		   bool             _truncated
		)
		{
		   int                  maxNameLength ;
		   DRAROVEL_Shape           shp           ;
		   DRAROVEL_Shape           shpTmp        ;
		   DRAROVEL_ShapeType       stype         ;
		   DRAROVEL_DimensionType   dim           ;
		   bool                 first         ;
		   uint                 count         ;
		   int                  end           ;
		   bool                 abort         ;
		   DRAROVEL_BusyEventArgs   args          ;
		   string               oldView       ;
		   object               obj           ;

		   if ( IsReadOnly ) {
			  return;
		   }
		   if ( _layer == null ) {
			  return;
		   }

		   // end is the source's last uid, used for progress. Extent starts as the source extent,
		   // and first marks the first accepted shape.
		   count   = 0;
		   end     = _layer.GetLastUid();
		   abort   = false;
		   Extent  = _layer.Extent;
		   stype   = _type;
		   first   = true;

		   if ( _layer.Viewer != null ) {
			  _layer.Viewer.BusyPrepare(
				 _layer,
				 LorlaRel.RTL.__Global.Format( __Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BUSY_SAVE ), Name )
			  );
		   }

		   oldView = FViewFeatures;
		   if ( AssignedEventBusy() ) {
			  FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, abort ) );
		   }

		   try {
			  // Existing tables are dropped through a separate connect and disconnect, errors
			  // ignored. ViewFeatures is cleared so the build and the writes target the features
			  // table.
			  try {
				 macroConnect();
				 macroTableDrop();
				 macroDisconnect();
			  } catch( Exception ) { }

			  ViewFeatures = "";
			  // The build uses a zero extent and the source's dimension. The layer then
			  // reconnects, imports the source structure, prepares export names, adds columns
			  // through macroTableAlter on itself and writes the structure with
			  // ExportStructureToFLD. Logging stays off during the load.
			  Build( Path, __Global.GisExtent( 0, 0, 0, 0 ), _type, _layer.DefaultDimension );
			  dim                 = _layer.DefaultDimension;
			  SupportedDimensions = _layer.SupportedDimensions;

			  macroConnect();
			  ViewFeatures = "";
			  Fields.Clear();
			  ImportStructure( _layer );

			  try {
				 maxNameLength = LorlaRel.RTL.__Global.StrToInt( getCmd( 52 ) );
			  } catch( Exception ) {
				 maxNameLength = 16;
			  }

			  PrepareExportFieldNames( maxNameLength, false, false );
			  macroTableAlter( this );
			  ExportStructureToFLD();
			  macroDisableLogging();

			  macroUpdateStart();
			  macroBeginBatchMode();
			  try {
				 // Each source shape in the extent and scope is converted into this coordinate
				 // system. A converted copy is freed afterwards when it is not the original.
				 DRAROVEL_LayerVectorEnumerator enumerator = _layer.Loop( _extent, _scope ).GetEnumerator();
				 try {
					while ( enumerator.MoveNext() ) {
					   shp    = enumerator.GetCurrent();
					   shpTmp = shp.PrepareExportShape( CS, _extent, _truncated, true );

					   if ( shpTmp != null ) {
						  try {
							 // A shape is kept when it is not deleted and its type matches, or any
							 // type when _type is unknown. The first kept shape sets Extent and
							 // the dimension, and later ones widen Extent.
							 if ( !shpTmp.IsDeleted &&
								  ( ( shpTmp.ShapeType == stype ) ||
									( stype == DRAROVEL_ShapeType.gisShapeTypeUnknown ) )
								) {
								if ( first ) {
								   Extent = shpTmp.Extent;
								   first  = false;
								   dim    = shpTmp.Dimension;
								}
								else {
								   Extent = __Global.GisMaxExtent( Extent, shpTmp.Extent );
								}
								macroShapeUpdate( shpTmp, true );
							 }
						  } finally {
							 if ( shp != shpTmp ) {
								obj = shpTmp;
								__Global.FreeObject( ref obj );
							 }
						  }
					   }

					   // count is tested before it is incremented, so progress is reported for the
					   // 2nd, 102nd and so on shape. An abort from the viewer or the busy event
					   // ends the loop.
					   if ( count % 100 == 1 ) {
						  if ( _layer.Viewer != null ) {
							 _layer.Viewer.BusyShake( _layer, shp.Uid, end, ref abort );
							 if ( abort ) {
								break;
							 }
						  }
						  if ( AssignedEventBusy() ) {
							 args = new DRAROVEL_BusyEventArgs( shp.Uid, end, abort );
							 try {
								FireEventBusy( _layer, args );
							 } finally {
								abort = args.Abort;
								obj   = args;
								__Global.FreeObject( ref obj );
							 }
							 if ( abort ) {
								break;
							 }
						  }
					   }
					   count++;
					}
				 } finally {
					obj = enumerator;
					__Global.FreeObject( ref obj );
				 }
			  } finally {
				 // Runs even after an error or abort: the master record gets the collected extent,
				 // type and dimension, then style, update end, batch end, logging re-enable and
				 // the index rebuild follow.
				 macroMasterUpdate( Extent, stype, Table, dim );
				 macroMasterStyleUpdate( _layer );
				 macroUpdateEnd();
				 macroEndBatchMode();
				 macroEnableLogging();
				 macroBuildRtree();
				 FIsModified = false;
			  }
		   } finally {
			  // Disconnects, clears items and fields, restores the old view and reopens the layer,
			  // ignoring errors. The busy state is released and a final event with -1, -1 is
			  // fired.
			  try {
				 macroDisconnect();
				 Items.Clear();
				 Fields.Clear();
				 FIsModified  = false;
				 FIsOpened    = false;
				 ViewFeatures = oldView;
				 Open();
			  } catch( Exception ) { }

			  if ( _layer.Viewer != null ) {
				 _layer.Viewer.BusyRelease( _layer );
			  }

			  if ( AssignedEventBusy() ) {
				 FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, abort ) );
			  }
		   }
		}

		/// <summary>
		/// Merge shapes from other layer into the current content.
		/// </summary>
		/// <param name="_layer">source layer</param>
		/// <param name="_extent">extent of merged shapes</param>
		/// <param name="_type">shape type of merged shapes</param>
		/// <param name="_scope">query of merged shapes</param>
		/// <param name="_truncated">if true, shapes are truncated to extent</param>
		/// <param name="_restrict">if true, structure is restricted to existing fields</param>
		public override void MergeLayer(
		   DRAROVEL_LayerVector _layer    ,
		   DRAROVEL_Extent      _extent   ,
		   DRAROVEL_ShapeType   _type     ,
		   string           _scope    ,
		   bool             _truncated,
		   bool             _restrict
		)
		{
		   int                  maxNameLength ;
		   DRAROVEL_Shape           shp           ;
		   DRAROVEL_Shape           shpTmp        ;
		   DRAROVEL_ShapeType       stype         ;
		   bool                 first         ;
		   uint                 count         ;
		   int                  end           ;
		   bool                 abort         ;
		   DRAROVEL_BusyEventArgs   args          ;
		   string               oldView       ;
		   object               obj           ;

		   if ( IsReadOnly ) {
			  return;
		   }
		   if ( _layer == null ) {
			  return;
		   }

		   abort   = false;
		   oldView = FViewFeatures;

		   // Connects first and drops nothing. first is true only for a whole-world extent, so the
		   // first merged shape replaces such an extent and is otherwise added to the current one.
		   macroConnect();

		   end    = _layer.GetLastUid();
		   Extent = Extent;
		   first  = __Global.GisIsWholeWorld( Extent );
		   count  = 0;
		   stype  = _type;

		   if ( _layer.Viewer != null ) {
			  _layer.Viewer.BusyPrepare(
				 _layer,
				 LorlaRel.RTL.__Global.Format( __Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BUSY_SAVE ), Name )
			  );
		   }

		   if ( AssignedEventBusy() ) {
			  FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, abort ) );
		   }

		   try {
			  try {
				 maxNameLength = LorlaRel.RTL.__Global.StrToInt( getCmd( 52 ) );
			  } catch( Exception ) {
				 maxNameLength = 16;
			  }

			  // ViewFeatures is cleared and export names are prepared on both layers. The
			  // structures are merged with _restrict, names are prepared again, and new columns
			  // are added.
			  ViewFeatures = "";
			  PrepareExportFieldNames( maxNameLength, false, false );
			  _layer.PrepareExportFieldNames( maxNameLength, !ReferenceEquals( this, _layer ), false );
			  MergeStructure( _layer, _restrict, true );
			  PrepareExportFieldNames( maxNameLength, false, false );
			  macroTableAlter( this );

			  macroUpdateStart();
			  try {
				 DRAROVEL_LayerVectorEnumerator enumerator = _layer.Loop( _extent, _scope ).GetEnumerator();
				 try {
					while ( enumerator.MoveNext() ) {
					   shp    = enumerator.GetCurrent();
					   shpTmp = shp.PrepareExportShape( CS, _extent, _truncated, true );

					   if ( shpTmp != null ) {
						  try {
							 if ( !shpTmp.IsDeleted &&
								  ( ( shpTmp.ShapeType == stype ) ||
									( stype == DRAROVEL_ShapeType.gisShapeTypeUnknown ) )
								) {
								if ( first ) {
								   Extent = shpTmp.Extent;
								   first  = false;
								}
								else {
								   Extent = __Global.GisMaxExtent( Extent, shpTmp.Extent );
								}
								// Shapes are written in import mode, so existing rows stay and new
								// rows get uids above the stored maximum.
								macroShapeUpdate( shpTmp, true );
							 }
						  } finally {
							 if ( shp != shpTmp ) {
								obj = shpTmp;
								__Global.FreeObject( ref obj );
							 }
						  }
					   }

					   count++;
					   if ( count % 100 == 1 ) {
						  if ( _layer.Viewer != null ) {
							 _layer.Viewer.BusyShake( _layer, shp.Uid, end, ref abort );
							 if ( abort ) {
								break;
							 }
						  }
						  if ( AssignedEventBusy() ) {
							 args = new DRAROVEL_BusyEventArgs( shp.Uid, end, abort );
							 try {
								FireEventBusy( _layer, args );
							 } finally {
								abort = args.Abort;
								obj   = args;
								__Global.FreeObject( ref obj );
							 }
							 if ( abort ) {
								break;
							 }
						  }
					   }
					   count++;
					}
				 } finally {
					obj = enumerator;
					__Global.FreeObject( ref obj );
				 }
			  } finally {
				 // The master record uses DefaultDimension. ViewFeatures is restored in finally;
				 // this method neither disconnects nor reopens.
				 macroMasterUpdate( Extent, stype, Table, DefaultDimension );
				 macroUpdateEnd();
				 FIsModified = false;
			  }
		   } finally {
			  ViewFeatures = oldView;

			  if ( _layer.Viewer != null ) {
				 _layer.Viewer.BusyRelease( _layer );
			  }

			  if ( AssignedEventBusy() ) {
				 FireEventBusy( _layer, new DRAROVEL_BusyEventArgs( -1, -1, abort ) );
			  }
		   }
		}

		/// <summary>
		/// Rebuild the fields structure.
		/// </summary>
		public void ReStructure()
		{
		   macroQueryStructure();
		}

		/// <summary>
		/// List of layers available in the database.
		/// </summary>
		/// <returns>
		/// layer names with shape type codes as objects
		/// </returns>
		public override DRAROVEL_Strings GetAvailableLayers()
		{
		   string                    name   ;
		   int                       stp    ;
		   DRAROVEL_Strings result ;

		   // Connects and reads name and type from each slot 15 row. The type is compared as a
		   // shape type enum and renumbered: point 1, multipoint 2, arc 3, polygon 4, complex 5,
		   // otherwise 0. A read error keeps the rows gathered so far, and the connection is
		   // always closed.
		   result = new DRAROVEL_StringList();
		   try {
			  macroConnect();
			  try {
				 try {
					oGisDb.sqlQueryOpen( getCmd( 15 ), 0 );
					while ( !oGisDb.sqlQueryEof( 0 ) ) {
					   name = __Global.VarToString( oGisDb.sqlQueryGetFieldById( 0, 0 ) );
					   stp  = __Global.VarToInt32 ( oGisDb.sqlQueryGetFieldById( 1, 0 ) );

					   switch ( (DRAROVEL_ShapeType)stp ) {
						  case DRAROVEL_ShapeType.gisShapeTypePoint      : stp = 1; break;
						  case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : stp = 2; break;
						  case DRAROVEL_ShapeType.gisShapeTypeArc        : stp = 3; break;
						  case DRAROVEL_ShapeType.gisShapeTypePolygon    : stp = 4; break;
						  case DRAROVEL_ShapeType.gisShapeTypeComplex    : stp = 5; break;
						  default                                    : stp = 0; break;
					   }

					   result.AddObject( name, stp );
					   oGisDb.sqlQueryMoveNext( 0 );
					}
				 } catch( Exception ) { }
			  } finally {
				 oGisDb.sqlQueryClose( 0 );
				 macroDisconnect();
			  }
		   } catch( Exception ) { }

		   return result;
		}

		/// <summary>
		/// Get shape by uid.
		/// </summary>
		/// <param name="_uid">shape uid</param>
		/// <param name="_cursor">cursor identifier</param>
		/// <returns>shape or null</returns>
		public override DRAROVEL_Shape GetShape(
		   int _uid,
		   int _cursor
		)
		{
		   DRAROVEL_Shape result;

		   // The base class is tried first, then the current shape, then a forward scan of the
		   // open cursor.
		   result = base.GetShape( _uid, _cursor );
		   if ( result != null ) {
			  return result;
		   }

		   if ( ( cursorShape( _cursor ) != null ) && ( cursorShape( _cursor ).Uid == _uid ) ) {
			  return cursorShape( _cursor );
		   }

		   while ( !cursorEof( _cursor ) ) {
			  cursorNext( _cursor );
			  if ( ( cursorShape( _cursor ) != null ) && ( cursorShape( _cursor ).Uid == _uid ) ) {
				 return cursorShape( _cursor );
			  }
		   }

		   // The re-query runs with the join primary disabled so the join column is the qualified
		   // uid, and the flag is reset in finally. Slot 50 gets the uid and the uid plus 500, so
		   // uid 42 gives 42 and 542. If none matches, null is returned.
		   cursorSql[ _cursor ].disableJoinPrimary = true;
		   try {
			  cursorFirst(
				 _cursor, false, __Global.GisWholeWorld(),
				 LorlaRel.RTL.__Global.Format(
					getCmd( 50 ), getCmdGEOUID( 1 ), _uid, getCmdGEOUID( 1 ), _uid + 500
				 ),
				 null, "", true
			  );
		   } finally {
			  cursorSql[ _cursor ].disableJoinPrimary = false;
		   }

		   if ( ( cursorShape( _cursor ) != null ) && ( cursorShape( _cursor ).Uid == _uid ) ) {
			  return cursorShape( _cursor );
		   }

		   return result;
		}

		/// <summary>
		/// Last uid used in the layer.
		/// </summary>
		/// <returns>uid</returns>
		public override int GetLastUid()
		{
		   int last   ;
		   int result ;

		   // In read-only multi-user mode the database maximum is read once and cached in
		   // lastNewUid. Otherwise the result is the larger of the database maximum and the base
		   // class value.
		   if ( MultiUserMode == DRAROVEL_MultiUser.gisMultiUserReadOnly ) {
			  if ( lastNewUid == -1 ) {
				 lastNewUid = macroUidLast();
			  }
			  result = lastNewUid;
		   }
		   else {
			  last   = macroUidLast();
			  result = base.GetLastUid();
			  if ( last > result ) {
				 result = last;
			  }
		   }

		   return result;
		}

		/// <summary>
		/// Obtain a new unique uid.
		/// </summary>
		/// <returns>uid</returns>
		public override int GetNewUid()
		{
		   int result;

		   // In read-only multi-user mode only the local counter increments, so nothing is stored.
		   // Otherwise a placeholder row is written by macroUidReserve, which returns -1 on
		   // read-only layers.
		   if ( MultiUserMode == DRAROVEL_MultiUser.gisMultiUserReadOnly ) {
			  lastNewUid++;
			  result = lastNewUid;
		   }
		   else {
			  result = macroUidReserve();
		   }

		   return result;
		}

		/// <summary>
		/// Save all modified shapes to the database.
		/// </summary>
		public override void SaveData()
		{
		   int         i      ;
		   DRAROVEL_Shape  shp    ;
		   bool        first  ;
		   uint        count  ;
		   int         end    ;
		   bool        abort  ;
		   bool        done   ;

		   if ( IsReadOnly ) {
			  return;
		   }

		   iCodePage     = CodePage;
		   iOutCodePage  = OutCodePage;
		   iJoinCodePage = JoinCodePage;

		   // Code pages are set and the base class saves first; end is the item count, used for
		   // progress.
		   base.SaveData();

		   count = 0;
		   end   = Items.Count;
		   abort = false;

		   if ( Viewer != null ) {
			  Viewer.BusyPrepare(
				 this,
				 LorlaRel.RTL.__Global.Format( __Global._rsrc( ref LorlaRel.NDK.__Global.GIS_RS_BUSY_SAVE ), Name )
			  );
		   }

		   try {
			  // Only databases other than SQLite connect here.
			  if ( !oGisDb.IsSqlite ) {
				 macroConnect();
			  }

			  // Columns are altered and the structure is exported before any shape is written.
			  macroTableAlter( this );
			  first = true;
			  ExportStructureToFLD();

			  done = false;
			  macroUpdateStart();
			  try {
				 // Only modified items are handled. Deleted ones are removed by uid; the rest
				 // widen Extent and are written in non-import mode.
				 for ( i = 0; i < Items.Count; i++ ) {
					shp = Items[ i ] as DRAROVEL_Shape;
					if ( !shp.IsModified ) {
					   continue;
					}

					if ( shp.IsDeleted ) {
					   macroShapeDelete( shp.Uid );
					   continue;
					}

					// The first written shape replaces a no-world or whole-world extent before the
					// union is taken.
					if ( first ) {
					   if ( __Global.GisIsNoWorld( Extent ) || __Global.GisIsWholeWorld( Extent ) ) {
						  Extent = shp.Extent;
					   }
					   first = false;
					}
					Extent = __Global.GisMaxExtent( Extent, shp.Extent );
					macroShapeUpdate( shp, false );

					count++;
					// Progress is reported on every hundredth written shape, starting with the
					// first, and an abort from the viewer breaks the loop.
					if ( ( count % 100 == 1 ) && ( Viewer != null ) ) {
					   Viewer.BusyShake( this, i + 1, end, ref abort );
					   if ( abort ) {
						  break;
					   }
					}
				 }
				 // done becomes true when the loop ends without an exception, including an abort
				 // break.
				 done = true;
			  } finally {
				 // The master record is updated only when done and at least one shape was written.
				 // Items are cleared only when done.
				 if ( done ) {
					if ( !first ) {
					   macroMasterUpdate( Extent, DefaultShapeType, Table, DefaultDimension );
					}
					Items.Clear();
					macroMasterStyleUpdate( this );
				 }
				 // Always runs: update end, index rebuild, structure reread and reset of the shape
				 // on cursor 0.
				 macroUpdateEnd();
				 macroBuildRtree();
				 macroQueryStructure();
				 FIsModified = false;
				 cursorSql[ 0 ].currShape = null;
			  }
		   } finally {
			  if ( Viewer != null ) {
				 Viewer.BusyRelease( this );
			  }
		   }
		}

		/// <summary>
		/// Make layer dormant and close opened tables.
		/// </summary>
		public override void Dormant()
		{
		   // After the base class, query cursor 0 and both table handles are closed; the
		   // connection itself is left open.
		   base.Dormant();
		   oGisDb.sqlQueryClose( 0 );
		   oGisDb.sqlTableClose( 0 );
		   oGisDb.sqlTableClose( 1 );
		}

		/// <summary>
		/// Enable logging of changes.
		/// </summary>
		public virtual void EnableLogging()
		{
		   macroEnableLogging();
		}

		/// <summary>
		/// Disable logging of changes.
		/// </summary>
		public virtual void DisableLogging()
		{
		   macroDisableLogging();
		}

		/// <summary>
		/// List of logged changes.
		/// </summary>
		/// <returns>
		/// log lines
		/// </returns>
		public virtual DRAROVEL_Strings GetLogs()
		{
		   string                    line   ;
		   DRAROVEL_Strings result ;

		   result = new DRAROVEL_StringList();
		   try {
			  macroConnect();
			  try {
				 // The first line is always empty. Each slot 95 row adds one line built from its
				 // first six columns. Errors are swallowed, and the connection is always closed.
				 result.Add( "" );
				 try {
					oGisDb.sqlQueryOpen( LorlaRel.RTL.__Global.Format( getCmd( 95 ), TableLog ), 0 );
					while ( !oGisDb.sqlQueryEof( 0 ) ) {
					   line = __Global.VarToString( oGisDb.sqlQueryGetFieldById( 0, 0 ) ) + "" +
							  __Global.VarToString( oGisDb.sqlQueryGetFieldById( 1, 0 ) ) + "" +
							  __Global.VarToString( oGisDb.sqlQueryGetFieldById( 2, 0 ) ) + "" +
							  __Global.VarToString( oGisDb.sqlQueryGetFieldById( 3, 0 ) ) + "" +
							  __Global.VarToString( oGisDb.sqlQueryGetFieldById( 4, 0 ) ) + "" +
							  __Global.VarToString( oGisDb.sqlQueryGetFieldById( 5, 0 ) );
					   result.Add( line );
					   oGisDb.sqlQueryMoveNext( 0 );
					}
				 } catch( Exception ) { }
			  } finally {
				 oGisDb.sqlQueryClose( 0 );
				 macroDisconnect();
			  }
		   } catch( Exception ) { }

		   return result;
		}

		/// <summary>
		/// Class info.
		/// </summary>
		/// <returns>
		/// meta class instance
		/// </returns>
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
		   // Returns the shared meta instance, the same object as MetaClass.Instance.
		   return DRAROVEL_LayerSqlAbstract.MetaClass.fInstance;
		}
		#endregion //Public methods

		#region Disposable

		/// <summary>
		/// Perform object disposal.
		/// </summary>
		/// <remarks>
		/// Free object instance and all allocated resources.
		/// </remarks>
		protected override void doDestroy()
		{
		   // Only the base disposal runs; cursor shape objects are freed in cursorClose.
		   base.doDestroy();
		}
		#endregion //Disposable

	#region Meta

	/// <summary>
	/// Class info.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass {
		/// <summary>
		/// Singleton instance.
		/// </summary>
		internal readonly static DRAROVEL_LayerSqlAbstract.MetaClass fInstance = new DRAROVEL_LayerSqlAbstract.MetaClass();

		/// <summary>
		/// Create an instance.
		/// </summary>
		public MetaClass ()
		: base()
		{
		}
		
		/// <summary>
		/// Standard class instance value.
		/// </summary>
		public static new DRAROVEL_LayerSqlAbstract.MetaClass Instance {
			// One shared instance, made when the type is first used.
			get { return fInstance; }
		}

		/// <summary>
		/// Real type of DRAROVEL_LayerSqlAbstract class (performance).
		/// </summary>
		public override Type ActualType {
			// The class is abstract, so it reports itself here and is never created through this
			// meta class.
			get { return typeof( LorlaRel.NDK.DRAROVEL_LayerSqlAbstract ); }
		}

		/// <summary>
		/// Create a new instance of DRAROVEL_LayerSqlAbstract class with their default values.
		/// </summary>
		/// <returns>
		/// New instance.
		/// </returns>
		public override Object @new(
		) {
		   // Always throws an unsupported-operation error, because no instance of the abstract
		   // class can be made.
		   throw new Exception( __Global._rsrc(ref LorlaRel.NDK.__Global.GIS_RS_ERR_UNSUPPORTEDOPERATION) );
		}

	}

	#endregion
	}
}
