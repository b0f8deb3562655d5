using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SqlTypes;

using LorlaRel.RTL;
using LorlaRel.NDK;
using static LorlaRel.RTL.__Global;
using static LorlaRel.NDK.__Global;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Abstract class for SQLAnywhere layers.
    /// </summary>
    public abstract class DRAROVEL_LayerSqlAnywhereAbstract : DRAROVEL_LayerVectorSqlAbstract
    {
        /// <summary>
        /// Predeclarations.
        /// </summary>
        public struct T_cursorSql_LayerSqlAnywhere
        {
            /// <summary>
            /// True while this cursor slot is open. cursorClose clears it and then trims unused
            /// slots off the end of cursorSql, so a free slot below one that is still open stays
            /// allocated.
            /// </summary>
            internal bool                     curInUse;
            /// <summary>
            /// Set by cursorFirst so that the first cursorNext reads the row the query opened on
            /// instead of moving past it; cursorNext clears it after one pass.
            /// </summary>
            internal bool                     isFirst;
            /// <summary>
            /// Value returned by cursorEof. It is set when both the query rows and the in-memory
            /// candidates are used up, or when any exception escapes cursorFirst or cursorNext.
            /// </summary>
            internal bool                     isEof;
            /// <summary>
            /// Set only while GetShape runs its fallback query, and reset to false in cursorOpen.
            /// </summary>
            internal bool                     disableJoinPrimary;
            internal bool                     disableJoin;
            /// <summary>
            /// Set in cursorFirst when the expanded query contains the Wrn_FA token. The attribute
            /// query is then left out of the SQL, and cursorNext checks each shape with isInScope
            /// instead.
            /// </summary>
            internal bool                     fullSearch;
            /// <summary>
            /// Shape the cursor stands on. Null means it has none, and cursorShape then defers to
            /// the base class.
            /// </summary>
            internal DRAROVEL_Shape               currShape;
            /// <summary>
            /// The four typed shapes are created for each cursor in cursorOpen and released in
            /// cursorClose.
            /// </summary>
            internal DRAROVEL_ShapePoint          currPoint;
            internal DRAROVEL_ShapeArc            currArc;
            internal DRAROVEL_ShapePolygon        currPolygon;
            internal DRAROVEL_ShapeMultiPoint     currMultipoint;
        }

        /// <summary>
        /// MetaFactory for DRAROVEL_LayerSqlAnywhere.
        /// </summary>
        public new class MetaClass : DRAROVEL_LayerVectorSqlAbstract.MetaClass
        {
            /// <summary>
            /// Internal use only.
            /// </summary>
            internal static new readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            /// Create a shape instance of specific type.
            ///
            /// </summary>
            /// <returns>
            /// New shape instance.
            /// </returns>
            public override object @new()
            {
                // The abstract layer cannot be made through its factory, so this throws on every
                // call.
                throw new Exception(GisSqlAnywhereWrn.Wrn_CannotStart) ;
            }

            /// <summary>
            /// Instance of this class.
            ///
            /// </summary>
            /// <returns>
            /// Efficient instance of this class.
            /// </returns>
            public static new DRAROVEL_LayerSqlAnywhereAbstract.MetaClass Instance
            {
                get
                {
                    // Returns the single static instance created when the class is loaded.
                    return fInstance ;
                }
            } // Instance
             
            /// <summary>
            /// Type of the class instance.
            ///
            /// </summary>
            /// <returns>
            /// Type of the class instance.
            /// </returns>
            public override System.Type ActualType
            {
                get {
                    return typeof( DRAROVEL_LayerSqlAnywhereAbstract );
                }
            } // ActualType

        } // MetaClass

        /// <summary>
        /// Per-cursor state indexed by cursor number. cursorOpen grows the array to fit the number
        /// the base class hands out, and cursorClose trims free slots off its end.
        /// </summary>
        protected internal DRAROVEL_LayerSqlAnywhereAbstract.T_cursorSql_LayerSqlAnywhere [] cursorSql;
        
        /// <summary>
        /// Upper-cased storage parameter. macroConnect rejects any value other than Wrn_Manager.
        /// </summary>
        protected internal string storageName;
        /// <summary>
        /// Cached SELECT column list. prepareColumnsNames and prepareColumnsNamesEx rebuild it only
        /// while it is empty, which is why setUp clears it before recomputing.
        /// </summary>
        protected internal string columnsNames;
        /// <summary>
        /// Uid column name, read in macroConnect or set to command 62 when no row is found.
        /// macroAddField turns the field with this name into a hidden, read-only uid field.
        /// </summary>
        protected internal string nameColumnFeaUid;
        protected internal string nameColumnGeometry;
        protected internal string nameTableFeatures;
        protected internal string nameTableGeometry;
        /// <summary>
        /// -1 means no spatial reference. macroConnect takes it from the parameters and then from
        /// metadata, and macroTableCreate may register a new one.
        /// </summary>
        protected internal int srId;
        /// <summary>
        /// When true, cursorFirst keeps the filter shape and pattern away from the base filtering
        /// and sends them to the server as a predicate.
        /// </summary>
        protected internal bool isDe9iOnServerSide;
        /// <summary>
        /// Last uid given out during an import. -1 means it is not loaded yet; macroUpdateStart
        /// resets it, so the next import reads it again from the table.
        /// </summary>
        protected internal int lastUid;
        protected internal int fixGEOUID;

        protected internal string strCatalog;
        protected internal string strSchema;
        protected internal string strName;

        /// <summary>
        /// Gets the row's uid and the default shape type. Implementations must leave the fetched
        /// shape in cursorSql[_cursor].currShape, because readShape reads that field right after
        /// the call.
        /// </summary>
        protected abstract void sqlQueryGetGeometry(int _uid, DRAROVEL_ShapeType _shapetype, int _cursor);
        protected abstract string sqlQueryNameGEOUID(int _cursor);
        /// <summary>
        /// Returns the uid value of the cursor's current row. readShape and macroFetchRecord
        /// convert it with VarToInt32.
        /// </summary>
        protected abstract object sqlQueryGetGEOUID(int _cursor);
        /// <summary>
        /// Starts a new row on table slot _id. The write loops call it only on their first attempt,
        /// so retries reuse the same pending row.
        /// </summary>
        protected abstract void sqlTableAppend(int _id, string _table);
        /// <summary>
        /// Puts table slot _id on the row whose _uidCol equals _uidVal so it can be rewritten.
        /// macroShapeUpdate uses it when not importing.
        /// </summary>
        protected abstract void sqlTableOpenWrite(int _id, string _table, string _uidCol,
            int _uidVal);
        /// <summary>
        /// Writes the shape into column _name of the pending row. sqlTablePost later commits the
        /// row.
        /// </summary>
        protected abstract void sqlTableSetGeometry(int _id, string _name, DRAROVEL_Shape _shp);

        /// <summary>
        /// Encode table name for master table query according to IP_LayerSqlAnywhere parameters.
        /// </summary>
        /// <returns>
        /// Encoded master table name.
        /// </returns>
        protected string getTableMaster()
        {
            // The master table name is command 52 as it stands, unlike the geometry and feature
            // names, which are built from fields.
            return this.getCmd(52) ;
        }

        /// <summary>
        /// Encode table name for geometry query according to IP_LayerSqlAnywhere parameters.
        /// </summary>
        /// <returns>
        /// Encoded geometry table name.
        /// </returns>
        protected string getTableGeometry()
        {
            string s;
            // A non-empty schema is joined to the table name through Wrn_EncodeFormat; with no
            // schema the bare name is used.
            if ( !IsStringEmpty( strSchema ) )
                s = Format( GisSqlAnywhereWrn.Wrn_EncodeFormat,
                                    new object[] { strSchema, nameTableGeometry } ) ;
            else
                s = nameTableGeometry ;
            
            return s;
        }

        /// <summary>
        /// Encode table name for feature query according to IP_LayerSqlAnywhere parameters.
        /// </summary>
        /// <returns>
        /// Encoded feature table name.
        /// </returns>
        protected string getTableFeatures()
        {
            string s;
            // Same encoding as getTableGeometry, applied to nameTableFeatures.
            // parseConfigLayerName sets both names from the same parsed value.
            if ( !IsStringEmpty( strSchema ) )
                s = Format( GisSqlAnywhereWrn.Wrn_EncodeFormat,
                                    new object[] { strSchema, nameTableFeatures } ) ;
            else
                s = nameTableFeatures ;

            return s;
        }

        /// <summary>
        /// Read shape from geometry table and set uid and modified properties.
        /// </summary>
        /// <param name="_cursor">
        /// Number of cursor which want to read shape
        /// </param>
        protected void readShape( int _cursor )
        {
            // Uid of the row the cursor is on. sqlQueryGetGeometry then loads that row's geometry
            // into currShape.
            int uid = LorlaRel.NDK.__Global.VarToInt32( sqlQueryGetGEOUID( _cursor ) ) ;
            sqlQueryGetGeometry( uid, DefaultShapeType, _cursor) ;
            // getEdited may swap the loaded shape for what it returns. A null result makes
            // cursorNext skip this row and try the next one.
            cursorSql[_cursor].currShape = getEdited(cursorSql[_cursor].currShape) ;
        }

        protected string getCmdGEOUID( int _id )
        {
            // Returns command 62, the same text used as the uid column name in macroShapeUpdate,
            // macroShapeDelete and the uid filters.
            return this.getCmd(62) ;
        }

        protected string getCmdSHAPETYPE()
        {
            // Shape-type column name from command 55, passed through safeName.
            return safeName(this.getCmd(55)) ;
        }

        protected string getCmdGEOMETRY()
        {
            // Returns the geometry column name as stored, without safeName.
            return nameColumnGeometry  ;
        }

        protected string getCmdGEOMETRY_CAST()
        {
            return safeName(this.getCmd(64)) ;
        }

        /// <summary>
        /// Prepare commands list.
        /// </summary>
        protected override void prepareCommandList()
        {
            // Every getCmd(n) call in this class reads slot n of this list, so each index set here
            // is what those calls refer to. The slots are filled in index order and then
            // finalized.
            initializeCommandList( 77 ) ;
            FSQLCommands[  0] =
                GisSqlAnywhereWrn.Wrn_CMD00;
            FSQLCommands[  1] =
                GisSqlAnywhereWrn.Wrn_CMD01;
            FSQLCommands[  2] =
                GisSqlAnywhereWrn.Wrn_CMD02;
            FSQLCommands[  3] =
                GisSqlAnywhereWrn.Wrn_CMD03;
            FSQLCommands[  4] =
                GisSqlAnywhereWrn.Wrn_CMD04;
            FSQLCommands[  5] =
                GisSqlAnywhereWrn.Wrn_CMD05;
            FSQLCommands[  6] =
                GisSqlAnywhereWrn.Wrn_CMD06;
            FSQLCommands[  7] =
                GisSqlAnywhereWrn.Wrn_CMD07;
            FSQLCommands[  8] =
                GisSqlAnywhereWrn.Wrn_CMD08;
            FSQLCommands[  9] =
                GisSqlAnywhereWrn.Wrn_CMD09;
            FSQLCommands[ 10] =
                GisSqlAnywhereWrn.Wrn_CMD10;
            FSQLCommands[ 11] =
                GisSqlAnywhereWrn.Wrn_CMD11;
            FSQLCommands[ 12] =
                GisSqlAnywhereWrn.Wrn_CMD12;
            FSQLCommands[ 13] =
                GisSqlAnywhereWrn.Wrn_CMD13;
            FSQLCommands[ 14] =
                GisSqlAnywhereWrn.Wrn_CMD14;
            FSQLCommands[ 15] =
                GisSqlAnywhereWrn.Wrn_CMD15;
            FSQLCommands[ 16] =
                GisSqlAnywhereWrn.Wrn_CMD16;
            FSQLCommands[ 17] =
                GisSqlAnywhereWrn.Wrn_CMD17;
            FSQLCommands[ 18] =
                GisSqlAnywhereWrn.Wrn_CMD18;
            FSQLCommands[ 19] =
                GisSqlAnywhereWrn.Wrn_CMD19;
            FSQLCommands[ 20] =
                GisSqlAnywhereWrn.Wrn_CMD20;
            FSQLCommands[ 21] =
                GisSqlAnywhereWrn.Wrn_CMD21;
            FSQLCommands[ 22] =
                GisSqlAnywhereWrn.Wrn_CMD22;
            FSQLCommands[ 23] =
                GisSqlAnywhereWrn.Wrn_CMD23;
            FSQLCommands[ 24] =
                GisSqlAnywhereWrn.Wrn_CMD24;
            FSQLCommands[ 25] =
                GisSqlAnywhereWrn.Wrn_CMD25;
            FSQLCommands[ 26] =
                GisSqlAnywhereWrn.Wrn_CMD26;
            FSQLCommands[ 27] =
                GisSqlAnywhereWrn.Wrn_CMD27;
            FSQLCommands[ 28] =
                GisSqlAnywhereWrn.Wrn_CMD28;
            FSQLCommands[ 29] =
                GisSqlAnywhereWrn.Wrn_CMD29;
            FSQLCommands[ 30] =
                GisSqlAnywhereWrn.Wrn_CMD30;
            FSQLCommands[ 31] =
                GisSqlAnywhereWrn.Wrn_CMD31;
            FSQLCommands[ 32] =
                GisSqlAnywhereWrn.Wrn_CMD32;
            FSQLCommands[ 33] =
                GisSqlAnywhereWrn.Wrn_CMD33;
            FSQLCommands[ 34] =
                GisSqlAnywhereWrn.Wrn_CMD34;
            FSQLCommands[ 35] =
                GisSqlAnywhereWrn.Wrn_CMD35;
            FSQLCommands[ 36] =
                GisSqlAnywhereWrn.Wrn_CMD36;
            FSQLCommands[ 37] =
                GisSqlAnywhereWrn.Wrn_CMD37;
            FSQLCommands[ 38] =
                GisSqlAnywhereWrn.Wrn_CMD38;
            FSQLCommands[ 39] =
                GisSqlAnywhereWrn.Wrn_CMD39;
            FSQLCommands[ 40] =
                GisSqlAnywhereWrn.Wrn_CMD40;
            FSQLCommands[ 41] =
                GisSqlAnywhereWrn.Wrn_CMD41;
            FSQLCommands[ 42] =
                GisSqlAnywhereWrn.Wrn_CMD42;
            FSQLCommands[ 43] =
                GisSqlAnywhereWrn.Wrn_CMD43;
            FSQLCommands[ 44] =
                GisSqlAnywhereWrn.Wrn_CMD44;
            FSQLCommands[ 45] =
                GisSqlAnywhereWrn.Wrn_CMD45;
            FSQLCommands[ 46] =
                GisSqlAnywhereWrn.Wrn_CMD46;
            FSQLCommands[ 47] =
                GisSqlAnywhereWrn.Wrn_CMD47;
            FSQLCommands[ 48] =
                GisSqlAnywhereWrn.Wrn_CMD48;
            FSQLCommands[ 49] =
                GisSqlAnywhereWrn.Wrn_CMD49;
            FSQLCommands[ 50] =
                GisSqlAnywhereWrn.Wrn_CMD50;
            FSQLCommands[ 51] =
                GisSqlAnywhereWrn.Wrn_CMD51;
            FSQLCommands[ 52] =
                GisSqlAnywhereWrn.Wrn_CMD52;
            FSQLCommands[ 53] =
                GisSqlAnywhereWrn.Wrn_CMD53;
            FSQLCommands[ 54] =
                GisSqlAnywhereWrn.Wrn_CMD54;
            FSQLCommands[ 55] =
                GisSqlAnywhereWrn.Wrn_CMD55;
            FSQLCommands[ 56] =
                GisSqlAnywhereWrn.Wrn_CMD56;
            FSQLCommands[ 57] =
                GisSqlAnywhereWrn.Wrn_CMD57;
            FSQLCommands[ 58] =
                GisSqlAnywhereWrn.Wrn_CMD58;
            FSQLCommands[ 59] =
                GisSqlAnywhereWrn.Wrn_CMD59;
            FSQLCommands[ 60] =
                GisSqlAnywhereWrn.Wrn_CMD60;
            FSQLCommands[ 61] =
                GisSqlAnywhereWrn.Wrn_CMD61;
            FSQLCommands[ 62] =
                GisSqlAnywhereWrn.Wrn_CMD62;
            FSQLCommands[ 63] =
                GisSqlAnywhereWrn.Wrn_CMD63;
            FSQLCommands[ 64] =
                GisSqlAnywhereWrn.Wrn_CMD64;
            FSQLCommands[ 65] =
                GisSqlAnywhereWrn.Wrn_CMD65;
            FSQLCommands[ 66] =
                GisSqlAnywhereWrn.Wrn_CMD66;
            FSQLCommands[ 67] =
                GisSqlAnywhereWrn.Wrn_CMD67;
            FSQLCommands[ 68] =
                GisSqlAnywhereWrn.Wrn_CMD68;
            FSQLCommands[ 69] =
                GisSqlAnywhereWrn.Wrn_CMD69;
            FSQLCommands[ 70] =
                GisSqlAnywhereWrn.Wrn_CMD70;
            FSQLCommands[ 71] =
                GisSqlAnywhereWrn.Wrn_CMD71;
            FSQLCommands[ 72] =
                GisSqlAnywhereWrn.Wrn_CMD72;
            FSQLCommands[ 73] =
                GisSqlAnywhereWrn.Wrn_CMD73;
            FSQLCommands[ 74] =
                GisSqlAnywhereWrn.Wrn_CMD74;
            FSQLCommands[ 75] =
                GisSqlAnywhereWrn.Wrn_CMD75;
            FSQLCommands[ 76] =
                GisSqlAnywhereWrn.Wrn_CMD76;
            FSQLCommands[ 77] =
                GisSqlAnywhereWrn.Wrn_CMD77;
            // macroConnect calls this method a second time after the dialect entries are updated,
            // so the list is rebuilt at that point.
            finalizeCommandList() ;
        }

        /// <summary>
        /// Prepare command with parameters.
        /// </summary>
        protected void prepareParamsCommand(
            string   _table, ///< current table,
                             ///< ued for new uid query
            DRAROVEL_Strings _params ///< list with params
        )
        {
            // The list is emptied and seeded with command 65 before one entry per stored field is
            // added.
            _params.Clear() ;
            _params.Text = getCmd(65) ;

            for ( int i = 0 ; i <= Fields.Count - 1 ; ++i )
            {
                // Deleted, file-format and temporary fields are left out. macroAddField marks the
                // uid field as file-format, so it is excluded here too. prepareAppendCommand and
                // macroShapeUpdate apply the same three filters.
                if ( FieldInfo(i).Deleted == true )
                    continue ;
                if ( FieldInfo(i).FileFormat == true )
                    continue ;
                if ( FieldInfo(i).Temporary == true )
                    continue ;

                // Each entry is the field's export name followed by Wrn_00.
                _params.Add( FieldInfo(i).ExportName + GisSqlAnywhereWrn.Wrn_00) ;
            }
        }

        /// <summary>
        /// Prepare append command for all stored fields.
        /// </summary>
        protected string prepareAppendCommand( string _table )
        {
            // Names and values start from commands 37 and 38. A separator is added only once a
            // list already has text, so an empty start produces no leading separator.
            string names  = getCmd(37) ;
            string values = getCmd(38) ;

            for ( int i = 0 ; i <= Fields.Count - 1 ; ++i )
            {
                if ( FieldInfo(i).Deleted )
                    continue ;
                if ( FieldInfo(i).FileFormat )
                    continue ;
                if ( FieldInfo(i).Temporary )
                    continue ;

                if ( !IsStringEmpty( names ) )
                    names = names + GisSqlAnywhereWrn.Wrn_AppendComa ;
                names = names + FieldInfo(i).ExportName ;

                if ( !IsStringEmpty( values ) )
                    values = values + GisSqlAnywhereWrn.Wrn_AppendComa1 ;
                // Each value is Wrn_AppendParam followed by the same export name, so the two lists
                // stay in step. Fields A and B give names A, B and the parameter forms of A and B,
                // in that order.
                values = values + GisSqlAnywhereWrn.Wrn_AppendParam + FieldInfo(i).ExportName ;
            }

            // Command 39 takes the table, the name list and the value list, in that order.
            return Format( getCmd(39), new object[]{ _table, names, values } ) ;
        }

        /// <summary>
        /// Prepare append command from a list of parameters.
        /// </summary>
        protected string prepareAppendCommandEx( string _table, DRAROVEL_Strings _params )
        {
            // Each name=value pair of _params becomes one column and one value, in list order.
            string names  = "" ;
            string values = "" ;

            for ( int i = 0 ; i <= _params.Count - 1 ; ++i )
            {
                if ( !IsStringEmpty( names ) )
                    names = names + GisSqlAnywhereWrn.Wrn_AppendExComa ;
                names = names + _params.get_Names( i ) ;

                if ( !IsStringEmpty( values ) )
                    values = values + GisSqlAnywhereWrn.Wrn_AppendExComa1 ;
                // Values go in as the list holds them; no parameter marker is added, unlike
                // prepareAppendCommand.
                values = values + _params.get_Values( _params.get_Names( i ) ) ;
            }

            return Format( getCmd(39), new object[]{ _table, names, values } ) ;
        }

        /// <summary>
        /// Prepare update command for all stored fields.
        /// </summary>
        protected string prepareUpdateCommand( string _table, string _column )
        {
            string values = "" ;

            // For the geometry table the whole SET list is command 34. For any other table it is
            // built from the fields.
            if ( _table == TableGeometry )
                values = getCmd(34) ;
            else
            {
                // Deleted and file-format fields are skipped here; temporary fields are not
                // checked in this loop.
                for ( int i = 0 ; i <= Fields.Count - 1 ; ++i )
                {
                    if ( FieldInfo(i).Deleted )
                        continue ;
                    if ( FieldInfo(i).FileFormat )
                        continue ;

                    if ( !IsStringEmpty( values ) )
                        values = values + GisSqlAnywhereWrn.Wrn_UpdateComa ;
                    values = values + FieldInfo(i).ExportName + GisSqlAnywhereWrn.Wrn_UpdateParam +
                             FieldInfo(i).ExportName ;
                }
            }

            // Command 36 gets the key column twice, after the table and the SET list.
            return Format( getCmd(36), new object[]{ _table, values, _column, _column } ) ;
        }

        /// <summary>
        /// Prepare update command from a list of parameters.
        /// </summary>
        protected string prepareUpdateCommandEx( string _table, DRAROVEL_Strings _params )
        {
            string values = "" ;
            DRAROVEL_FieldInfo fld ;
            bool fileFormat ;

            for ( int i = 0 ; i <= _params.Count - 1 ; ++i )
            {
                // A name FindField cannot match gives a null field info here. Such entries are
                // kept, because only file-format fields are dropped.
                fld = FieldInfo( FindField( _params.get_Names( i ) ) ) ;
                if ( fld != null )
                    fileFormat = fld.FileFormat ;
                else
                    fileFormat = false ;

                if ( fileFormat )
                    continue ;

                if ( !IsStringEmpty( values ) )
                    values = values + GisSqlAnywhereWrn.Wrn_UpdateExComa ;
                values = values + _params.get_Names( i ) + GisSqlAnywhereWrn.Wrn_UpdateExEqual +
                         _params.get_Values( _params.get_Names( i ) ) ;
            }

            // The WHERE part takes the uid column name and that column's value from _params, so
            // _params must hold a uid entry.
            return Format( getCmd(35), new object[]{ _table, values, getCmdGEOUID(0),
                                                     _params.get_Values( getCmdGEOUID(0) ) } ) ;
        }

        protected string prepareFilterUid( int _uid )
        {
            // Command 48 is formatted with the uid column name and the given uid.
            return Format( getCmd(48), new object[]
                                        {
                                            getCmdGEOUID(0), _uid
                                        } ) ;
        }

        protected string prepareColumnsNames()
        {
            int i;
            int n = 0 ;
            DRAROVEL_StringList lst ;
            DRAROVEL_FieldInfo fld ;

            // The list is built only while the cache is empty; later calls return the cached text
            // unchanged.
            if ( IsStringEmpty( columnsNames ) )
            {
                // With no fields the list stays empty and nothing else is built.
                if ( Fields.Count == 0 )
                {
                    columnsNames = "" ;
                    return columnsNames ;
                }

                if ( Fields.Count > 0 )
                    columnsNames = GisSqlAnywhereWrn.Wrn_Columns00 ;

                lst = new DRAROVEL_StringList();
                try
                {
                    // The lookup list is seeded with the uid column name, so the uid field is not
                    // added as an ordinary column. Sorting the list lets Find search it.
                    lst.Text   = nameColumnFeaUid ;
                    lst.Sorted = true ;
                    for ( i = 0 ; i <= Fields.Count - 1 ; ++i )
                    {
                        fld = FieldInfo(i);
                        if ( !lst.Find( fld.NewName, ref n )  )
                        {
                            columnsNames = columnsNames + safeName (fld.NewName) ;

                            // A Wrn_02 separator is added after each name unless the text already
                            // ends with Wrn_Coma.
                            if ( !IsStringEmpty( columnsNames ) &&
                                 ( Copy( columnsNames, LorlaRel.NDK.__Global.StringLast( columnsNames ), 1 ) != GisSqlAnywhereWrn.Wrn_Coma ) )
                                 columnsNames = columnsNames + GisSqlAnywhereWrn.Wrn_02 ;
                        }
                    }

                    // Ends the list with Wrn_29 unless its last character is already Wrn_31.
                    if ( Copy( columnsNames, LorlaRel.NDK.__Global.StringLast( columnsNames ), 1 ) != GisSqlAnywhereWrn.Wrn_31 )
                        columnsNames = columnsNames + GisSqlAnywhereWrn.Wrn_29 ;
                }
                finally
                {
                    // Runs even when building failed. An empty result falls back to the uid column
                    // name, or to command 62 when that name is empty too.
                    if ( IsStringEmpty( columnsNames ) )
                    {
                        if ( IsStringEmpty( nameColumnFeaUid ) )
                            columnsNames = getCmd(62) ;
                        else
                            columnsNames = nameColumnFeaUid ;
                    }
                    object obj = lst ;
                    LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
                }


            }

            return columnsNames ;
        }

        protected string prepareColumnsNamesEx()
        {
            string recFileName ;

            if ( IsStringEmpty( columnsNames ) )
            {
                // Lists the table's columns through command 5. Each row's column name comes from
                // the field named by command 56.
                oGisDb.sqlQueryOpen( Format( getCmd(5),
                                                    new object[]{ strName }), 0
                                                    ) ;
                try
                {
                    columnsNames = "" ;

                    try
                    {
                        while (true)
                        {
                            if( oGisDb.sqlQueryEof( 0 ) )
                                break ;

                            recFileName = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField( getCmd(56), 0) ) ;

                            // The column named by command 63 is left out, compared
                            // case-insensitively.
                            if ( UpperCase( recFileName )
                                    != UpperCase( getCmd(63) ) )
                                columnsNames = columnsNames + safeName(recFileName) ;

                            oGisDb.sqlQueryMoveNext( 0 ) ;
                            // A separator is added only while more rows follow and the list
                            // already has text. A skipped last row can still leave a trailing
                            // Wrn_Coma, which the finally block strips.
                            if (  !oGisDb.sqlQueryEof( 0 )  &&
                                  !IsStringEmpty( columnsNames)  )
                                columnsNames = columnsNames + GisSqlAnywhereWrn.Wrn_Coma ;
                        }
                    }
                    catch (Exception exp)
                    {
                        // Any failure while walking the rows sets the list to command 62.
                        columnsNames = getCmd(62) ;
                    }
                }
                finally
                {
                    if(IsStringEmpty( columnsNames ))
                    {
                        if(IsStringEmpty(nameColumnFeaUid))
                            columnsNames = getCmd(62) ;
                        else
                            columnsNames = nameColumnFeaUid ;
                    }
                    else
                    {
                        // A non-empty list is prefixed with command 62 and Wrn_Comma1, so the uid
                        // expression always comes first.
                        columnsNames = getCmd(62) + GisSqlAnywhereWrn.Wrn_Comma1 + columnsNames ;

                        if ( Copy( columnsNames, LorlaRel.NDK.__Global.StringLast(columnsNames), 1 )
                                == GisSqlAnywhereWrn.Wrn_Coma )
                            SystemUnit.Delete( ref columnsNames, LorlaRel.NDK.__Global.StringLast(columnsNames), 1 ) ;
                    }
                    // Query slot 0 is shared with the other metadata queries, so it is closed here
                    // on every path.
                    oGisDb.sqlQueryClose( 0 ) ;
                }
            }

            return columnsNames ;
        }

        /// <summary>
        /// Prepare SQL query which return table of uids.
        /// </summary>
        /// <param name="_table">
        /// table
        /// </param>
        /// <param name="_filter">
        /// optional filter query
        /// </param>
        protected string prepareSelectCommand(
            string _table,
            string _filter
        )
        {
            // A non-empty filter selects command 21 with the table and the filter; otherwise
            // command 20 is used with the table alone.
            if( !IsStringEmpty( _filter ) )
            {
                return Format( getCmd(21),
                    new object[]{ _table, _filter } );
            }
            else
            {
                return Format( getCmd(20),
                    new object[]{ _table } ) ;
            }
        }

        /// <summary>
        /// Prepare command with parameters.
        /// </summary>
        protected string prepareAppendParams( string _table )
        {
            StringBuilder paramNames ;
            StringBuilder paramValues ;

            paramNames  = new StringBuilder() ;
            paramValues = new StringBuilder() ;

            try
            {
                // Column order is uid, then each field with the BinaryStream flag, then geometry.
                // macroAppendParams creates its parameters in the same order, so the two methods
                // must change together.
                paramNames.Append( safeName( nameColumnFeaUid ) ) ;
                paramValues.Append( safeParam( nameColumnFeaUid ) ) ;

                for ( int i = 0 ; i < Fields.Count ; ++i )
                {
                    // Fields without the BinaryStream flag are left out of both lists.
                    if ( ( FieldInfo(i).Flags & DRAROVEL_FieldFlags.BinaryStream ) == 0 )
                        continue ;

                    paramNames.Append(   ',' ) ;
                    paramNames.Append(
                                safeName( FieldInfo(i).ExportName ) ) ;
                    paramValues.Append(  ',' ) ;
                    paramValues.Append(
                                safeParam( FieldInfo(i).ExportName ) ) ;
                }

                paramNames.Append(   ',' ) ;
                paramNames.Append( safeName( nameColumnGeometry ) ) ;
                paramValues.Append(  ',' ) ;
                paramValues.Append( safeParam( nameColumnGeometry ) ) ;

                // Command 39 is the same insert template that prepareAppendCommand fills.
                return Format( getCmd(39),
                    new object[]{ _table , paramNames.ToString(), paramValues.ToString() } );
            }
            finally
            {
                object obj = paramValues ;
                LorlaRel.NDK.__Global.FreeObject( ref obj );
                obj = paramNames ;
                LorlaRel.NDK.__Global.FreeObject( ref obj );
            }
        }

        protected string prepareUpdateParams(
            string _table,
            string _column
        )
        {
            StringBuilder paramValues ;

            paramValues = new StringBuilder() ;

            try
            {
                // The geometry assignment always comes first and is always followed by a comma.
                paramValues.Append( nameColumnGeometry + GisSqlAnywhereWrn.Wrn_Equal ) ;
                paramValues.Append( safeParam( nameColumnGeometry ) ) ;
                paramValues.Append( ',' ) ;
                for ( int i = 0 ; i < Fields.Count ; ++i )
                {
                    // Only fields carrying the gisFieldFlagsExportable flag are assigned.
                    if ( ( FieldInfo(i).Flags & DRAROVEL_FieldFlags.gisFieldFlagsExportable ) == 0 )
                        continue ;

                    paramValues.Append( FieldInfo(i).ExportName );
                    paramValues.Append( '=' ) ;
                    paramValues.Append( safeParam( FieldInfo(i).ExportName ) ) ;
                    // A comma follows each assigned field except the one at the last index. If the
                    // last field is skipped, or no field qualifies, the text ends in a comma,
                    // which the check below removes. Fields A (exportable) and B (not) give
                    // geometry=p, A=pA, and the final comma is cut.
                    if ( i < Fields.Count - 1 )
                        paramValues.Append(   ',' ) ;
                }
                if ( paramValues[paramValues.Length - 1] == ',' )
                    paramValues.Length = paramValues.Length - 1 ;

                // Command 35 gets the table, the SET list, the key column and that column's
                // parameter form.
                return Format( getCmd(35),
                    new object[]{ _table , paramValues.ToString(), _column, safeParam( _column ) } );
            }
            finally
            {
                object obj = paramValues ;
                LorlaRel.NDK.__Global.FreeObject( ref obj );
            }
        }

        /// <summary>
        /// Connect to StorageManager.
        /// </summary>
        protected override void macroConnect()
        {
            string path    ;
            string storePath ;
            string shapeTypeName = null ;

            // Connection parameters are read first. The storage name is upper-cased so the check
            // below ignores case.
            initializeConnect (false) ;
            storageName  = UpperCase( FSQLParameters.get_Values( GisSqlAnywhereWrn.Wrn_Storage ) ) ;
            FCurrTable    = FSQLParameters.get_Values( GisSqlAnywhereWrn.Wrn_Table ) ;

            // A non-empty SRID parameter is parsed with -1 as the fallback. A metadata row read
            // later replaces this value.
            if ( FSQLParameters.get_Values( GisSqlAnywhereWrn.Wrn_SRID ) != "" )
                srId = ParamInteger( FSQLParameters.get_Values( GisSqlAnywhereWrn.Wrn_SRID ), -1 );
            else
                srId  = -1 ;

            // Any value other than Wrn_False, compared with both sides upper-cased, turns on
            // server-side DE-9IM filtering.
            isDe9iOnServerSide = UpperCase( FSQLParameters.get_Values(GisSqlAnywhereWrn.Wrn_Panoramic )) !=
                                    UpperCase( GisSqlAnywhereWrn.Wrn_False ) ;

            oGisDb.CurrentSQLDialect = UpperCase(FSQLParameters.get_Values( GisSqlAnywhereWrn.Wrn_SQLDialect)) ;

            // The connection is accepted only when oGisDb.IsSybase holds, and then only with the
            // Wrn_Manager storage. Either failure raises GIS_RS_ERR_UNSUPPORTEDDIALECT.
            if ( !oGisDb.IsSybase )
                throw new EGIS_Exception( GIS_RS_ERR_UNSUPPORTEDDIALECT,
                    FSQLDialectList.get_Values( GisSqlAnywhereWrn.Wrn_Device ) , 0 );

            if ( (oGisDb.IsSybase )  &&
                 ( storageName != UpperCase( GisSqlAnywhereWrn.Wrn_Manager ) ) )
            throw new EGIS_Exception( GIS_RS_ERR_UNSUPPORTEDDIALECT,
                oGisDb.CurrentSQLDialect + GisSqlAnywhereWrn.Wrn_Sqlmgr + storageName , 0 );

            // When the layer path names an existing directory, the current directory is saved and
            // changed to that path for the connection. The finally block changes it back.
            if ( !IsStringEmpty( Path) )
                path = GetFilePath( LorlaRel.NDK.__Global.GetPathAbsolute( "", Path ) ) ;
            else
                path = "" ;
            storePath = "" ;

            if ( !IsStringEmpty( path ) &&
                 DirectoryExists( path ) )
            {
                GetDir( 0, ref storePath ) ;
                ChDir(  path )             ;
            }

            try
            {
                oGisDb.sqlConnect(FSQLParameters) ;

                // The command list must exist before parseConfigLayerName and the metadata queries
                // call getCmd.
                if ( FSQLCommands.Count == 0 )
                    prepareCommandList() ;

                parseConfigLayerName() ;

                try
                {
                    // With an empty catalog, command 7 gets the catalog as it is; otherwise the
                    // catalog is first wrapped by command 54.
                    if(IsStringEmpty(strCatalog))
                        oGisDb.sqlQueryOpen(Format(this.getCmd(7),
                                new object[] { strCatalog, strSchema, strName }), 0);
                    else
                        oGisDb.sqlQueryOpen(Format(this.getCmd(7),
                                new object[] { Format(this.getCmd(54), new object[] {strCatalog}), strSchema, strName }), 0);
                    if(!oGisDb.sqlQueryEof(0))
                    {
                        // The geometry table and the feature table are both read from the column
                        // named by command 59.
                        nameColumnGeometry  = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(56), 0));
                        nameTableGeometry   = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(59), 0));
                        nameTableFeatures   = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(59), 0));
                        // A null or empty SRID in the metadata sets srId to -1, overriding the
                        // connection parameter.
                        object tmpSrid = oGisDb.sqlQueryGetField(getCmd(74), 0);
                        if(!VarIsNull(tmpSrid) && !VarIsEmpty(tmpSrid))
                            srId = LorlaRel.NDK.__Global.VarToInt32(tmpSrid);
                        else
                            srId = -1;
                        shapeTypeName = UpperCase(LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(60), 0)));
                    }
                    else
                    {
                        // With no metadata row, the geometry column defaults to command 63 and
                        // both tables to the parsed name.
                        nameColumnGeometry = this.getCmd(63);
                        nameTableGeometry  = strName;
                        nameTableFeatures  = strName;
                    }

                }
                finally
                {
                    oGisDb.sqlQueryClose( 0 ) ;
                }

                try
                {
                    // Command 8 asks for the geometry type directly. A row here replaces the type
                    // read from the metadata.
                    oGisDb.sqlQueryOpen(Format( this.getCmd(8),
                                            new object[]{nameColumnGeometry, nameTableGeometry}), 0
                                            ) ;
                    if(!oGisDb.sqlQueryEof(0))
                        shapeTypeName = UpperCase(LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(55), 0))) ;

                    // Each known type name maps to one supported shape type, which also becomes
                    // the default; names 69 and 70 both map to arc, and 71 and 72 both map to
                    // polygon. Any other name, including none, allows all four types with an
                    // unknown default.
                    if ( shapeTypeName == getCmd(67) )
                    {
                        FSupportedShapes = ConvertShapeSet( new Set<DRAROVEL_ShapeType>{ DRAROVEL_ShapeType.gisShapeTypePoint} );
                        DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePoint ;
                    }
                    else if ( shapeTypeName == getCmd(68) )
                    {
                        FSupportedShapes = ConvertShapeSet( new Set<DRAROVEL_ShapeType>{ DRAROVEL_ShapeType.gisShapeTypeMultiPoint} );
                        DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint ;
                    }

                    else if ( ( shapeTypeName == getCmd(69) ) ||
                            shapeTypeName == getCmd(70) )
                    {
                        FSupportedShapes = ConvertShapeSet( new Set<DRAROVEL_ShapeType>{
                                                                DRAROVEL_ShapeType.gisShapeTypeArc} );
                        DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeArc ;
                    }

                    else if ( ( shapeTypeName == getCmd(71) )  ||
                            shapeTypeName == getCmd(72) )
                    {
                        FSupportedShapes = ConvertShapeSet( new Set<DRAROVEL_ShapeType>{
                                                                DRAROVEL_ShapeType.gisShapeTypePolygon } );
                        DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon ;
                    }

                    else
                    {
                        FSupportedShapes = ConvertShapeSet( new Set<DRAROVEL_ShapeType>{
                                               DRAROVEL_ShapeType.gisShapeTypePolygon      ,
                                               DRAROVEL_ShapeType.gisShapeTypeArc          ,
                                               DRAROVEL_ShapeType.gisShapeTypeMultiPoint   ,
                                               DRAROVEL_ShapeType.gisShapeTypePoint        } );
                        DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown ;
                    }
                    oGisDb.sqlQueryClose( 0 ) ;
                }
                catch (Exception exp)
                {
                    // A failure anywhere in the type query also allows all four types with an
                    // unknown default.
                    FSupportedShapes = ConvertShapeSet( new Set<DRAROVEL_ShapeType>{
                                                            DRAROVEL_ShapeType.gisShapeTypePolygon ,
                                                            DRAROVEL_ShapeType.gisShapeTypeArc     ,
                                                            DRAROVEL_ShapeType.gisShapeTypeMultiPoint  ,
                                                            DRAROVEL_ShapeType.gisShapeTypePoint} ) ;
                    DefaultShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown ;
                    oGisDb.sqlQueryClose( 0 ) ;
                }

                try
                {
                    // Command 6 looks up the uid column. With no row, the name defaults to command
                    // 62.
                    oGisDb.sqlQueryOpen(Format( this.getCmd(6),
                                            new object[]{strName}), 0
                                            ) ;
                    if(!oGisDb.sqlQueryEof(0))
                        nameColumnFeaUid    = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(56), 0)) ;
                    else
                        nameColumnFeaUid    = getCmd(62);

                    // updateDialectList removes an entry whose value equals its key, so a column
                    // named like its dialect key leaves no entry.
                    this.updateDialectList(GisSqlAnywhereWrn.Wrn_DialectGeo, nameColumnGeometry);
                    this.updateDialectList(GisSqlAnywhereWrn.Wrn_DialectUid, nameColumnFeaUid);
                }
                finally
                {
                    // The command list is rebuilt after the dialect entries change, and query slot
                    // 0 is closed even when the lookup fails.
                    prepareCommandList() ;
                    oGisDb.sqlQueryClose( 0 ) ;
                }


                // All four dimension types are declared supported whatever the table holds.
                FSupportedDimensions = ConvertDimensionSet(new Set<DRAROVEL_DimensionType> {
                                        DRAROVEL_DimensionType.gisDimensionType2D,
                                        DRAROVEL_DimensionType.gisDimensionType2DM,
                                        DRAROVEL_DimensionType.gisDimensionType3D,
                                        DRAROVEL_DimensionType.gisDimensionType3DM
                });


            }
            catch ( Exception exp )
            {
                // Every failure is rethrown as GIS_RS_ERR_LAYERSQLERROR. The message carries the
                // table name when there is no path, and the path from GetSafeSQLPath otherwise.
                if ( IsStringEmpty( Path ) )
                {
                    throw new EGIS_Exception
                        (
                        LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR,
                        Format( GisSqlAnywhereWrn.Wrn_00, new object[]{ FCurrTable, exp.Message }),
                        0
                        );
                }
                else
                {
                    throw new EGIS_Exception
                        (
                        LorlaRel.NDK.__Global.GIS_RS_ERR_LAYERSQLERROR,
                        Format( GisSqlAnywhereWrn.Wrn_Api,
                                new object[]{ GetSafeSQLPath(Path), exp.Message }),
                        0
                        ) ;
                }
            }
            finally
            {
                // Restores the directory saved before connecting, on success and failure alike.
                if (!IsStringEmpty(storePath) )
                {
                    ChDir(storePath);
                }
            }

        }

        /// <summary>
        /// Disconnect from StorageManager.
        /// </summary>
        protected override void macroDisconnect()
        {
            // Closes the connection opened by macroConnect. Build pairs the two calls in
            // try/finally.
            oGisDb.sqlDisconnect() ;
        }

        /// <summary>
        /// Helper method called at the beginning of the update procedures
        /// to notify geometry driver that an update process has begun.
        /// </summary>
        protected override void macroUpdateStart()
        {
            // Makes the next import load the last uid from the table again.
            lastUid = -1 ;
        }

        /// <summary>
        /// Helper method called at the ending of the update process to notify
        /// the geometry driver that an update process has ended.
        /// </summary>
        protected override void macroUpdateEnd()
        {
            // Closes both table slots used for writing.
            oGisDb.sqlTableClose(0) ;
            oGisDb.sqlTableClose(1) ;
        }

        /// <summary>
        /// Helper method created or update master table.
        /// </summary>
        protected virtual void macroMasterCreate()
        {
            // Apart from the read-only guard it does nothing here. Build calls it and ignores any
            // exception it raises.
            if ( IsReadOnly )
                return;
        }

        protected override void macroMasterUpdate(DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type,
                                                  string _name  , DRAROVEL_DimensionType _dim)
        {
            if ( IsReadOnly )
                return;

            // The given type is added to the supported set and made the default.
            SupportedShapes =   ConvertShapeSet(
                                    ConvertShapeSet( SupportedShapes ) + new Set<DRAROVEL_ShapeType>(_type)
                                );
            DefaultShapeType = _type ;
            // Closes query slot 0 and both table slots, so it is called after the write loops have
            // finished.
            oGisDb.sqlQueryClose( 0 ) ;
            oGisDb.sqlTableClose(0) ;
            oGisDb.sqlTableClose(1) ;
        }

        protected virtual void macroTableCreate(DRAROVEL_Extent _extent, DRAROVEL_ShapeType _type)
        {
            DRAROVEL_CSCoordinateSystem cs ;
            string srText = null ;
            if ( IsReadOnly )
                return;

            // All schema changes run between sqlTransactRestructStart and the commit in the
            // finally block, which runs even when an exception escapes.
            oGisDb.sqlTransactRestructStart() ;
            try
            {
                int srVal ;
                int i,k;
                Random rnd;
                // srId -1 means no reference was given. An id is read from the first row of
                // command 12; if there is no row, command 1 is executed to make one.
                if (srId == -1)
                {
                    try
                    {
                        oGisDb.sqlQueryOpen( getCmd(12), 0 ) ;
                        if (!oGisDb.sqlQueryEof( 0 ) )
                            srId = LorlaRel.NDK.__Global.VarToInt32(oGisDb.sqlQueryGetField(getCmd(74), 0)) ;
                        else
                        {
                            try
                            {
                                // Candidate ids start at 1000000000 and go up by one per attempt,
                                // with a random pause after each failure. After nine failed
                                // attempts the error reaches the outer catch, which leaves srId at
                                // -1.
                                srVal = 999999999;
                                // i counts the attempts left. Success sets it to 0 to end the
                                // loop; the catch decrements it and rethrows when it reaches 0.
                                for (i = 9; i > 0; )
                                {
                                    try
                                    {
                                        srVal++;
                                        oGisDb.sqlExec(Format(getCmd(1),
                                            new object[] {srVal, srVal}) );
                                        srId = srVal;
                                        i = 0;
                                    }
                                    catch (Exception exp)
                                    {
                                        i--;
                                        if (i <= 0)
                                            throw;
                                        rnd = new Random();
                                        Sleep(rnd.Next(100));
                                        srId = -1;
                                    }
                                }
                             }
                             catch (Exception exp)
                             {
                                srId = -1;
                             }
                        }
                    }
                    finally
                    {
                        oGisDb.sqlQueryClose( 0 ) ;
                    }
                }
                else if ((srId > 0) && (srId < 1000000))
                {
                    try
                    {
                        try
                        {
                            k = 999;
                            for (i = 9; i > 0; )
                            {
                                try
                                {
                                     k++;
                                     // With k 1000 and srId 2180, srText is 10002180 and srVal is
                                     // the integer 10002180.
                                     srText = Format("{0}{1}", new object[] { k, srId });
                                     srVal = (int)VarToUInt32(srText);
                                     oGisDb.sqlQueryOpen( Format(getCmd(11),
                                                                new object[] {srVal}), 0 ) ;
                                     // No row for srVal means the id is not yet in use. The EPSG
                                     // code is looked up among projected systems, then geographic
                                     // ones, and command 2 or 3 is executed with that system's
                                     // details.
                                     if (oGisDb.sqlQueryEof( 0 ) )
                                     {
                                         oGisDb.sqlQueryClose( 0 ) ;
                                         cs = CSProjectedCoordinateSystemList().ByEPSG( srId ) ;
                                         if ( cs == null )
                                                cs = CSGeographicCoordinateSystemList().ByEPSG( srId ) ;
                                            // A code found in neither list ends the search with
                                            // srId -1.
                                            if ( cs == null )
                                            {
                                               srId = -1;
                                               break ;
                                            }

                                        if (cs is DRAROVEL_CSProjectedCoordinateSystem)
                                        {
                                            DRAROVEL_CSProjectedCoordinateSystem csp = cs as DRAROVEL_CSProjectedCoordinateSystem ;
                                            oGisDb.sqlExec( Format(getCmd(2),
                                                                new object[] {
                                                                    csp.Description, srVal, GisSqlAnywhereWrn.Wrn_InLong,srVal,
                                                                    csp.FullWKT}) ) ;
                                        }
                                        else
                                        {
                                            DRAROVEL_CSGeographicCoordinateSystem csg = cs as DRAROVEL_CSGeographicCoordinateSystem ;
                                            oGisDb.sqlExec( Format(getCmd(3),
                                                                new object[] {
                                                                    csg.Description, srVal, GisSqlAnywhereWrn.Wrn_InLat,
                                                                    srVal, csg.Datum.Ellipsoid.SemiMajor,
                                                                    csg.Datum.Ellipsoid.InverseFlattering,csg.Units.Description,
                                                                    csg.FullWKT}) ) ;
                                        }
                                        srId = srVal ;
                                     }
                                     else
                                     {
                                        // An existing row with this id is used as it is.
                                        srId = srVal;
                                        break;
                                     }
                                     i = 0;
                                }
                                catch (Exception exp)
                                {
                                    // A failed attempt moves to the next prefix, so the retry uses
                                    // the next candidate id, for example 10012180.
                                    i--;
                                    if (i <= 0)
                                        throw;
                                    rnd = new Random();
                                    Sleep(rnd.Next(100));
                                    srId = -1;
                                }
                            }
                            // srId is kept only when it equals the id built from srText. The exit
                            // for an unknown code leaves -1 here.
                            if (srId != LorlaRel.NDK.__Global.VarToInt32( srText ))
                                srId = -1;
                        }
                        catch (Exception exp)
                        {
                            srId = -1;
                        }
                    }
                    finally
                    {
                        oGisDb.sqlQueryClose( 0 ) ;
                    }
                }

                // The new table always uses the geometry column name from command 63.
                nameColumnGeometry = getCmd(63);

                if (srId > -1)
                {
                    // A known srId is rendered through command 75 into the create statement;
                    // otherwise that part is empty.
                    srText = Format(getCmd(75), new object[] { srId });
                }
                else
                {
                    srText = "";
                }

                try
                {
                    // Errors from the create command are swallowed, so an existing table does not
                    // stop Build.
                    oGisDb.sqlExec(Format(this.getCmd(0), new object[] { TableGeometry, srText }));
                }
                catch (Exception exp)
                {
                    //just ignored
                }

            }
            finally
            {
                oGisDb.sqlTransactRestructCommit() ;
            }
        }

        /// <summary>
        /// Helper method to prepare a table for import/export operations.
        /// </summary>
        protected override void macroTableAlter(DRAROVEL_LayerVector _layer)
        {
            if ( IsReadOnly )
                return ;

            // Open reads and writes are closed before the table structure changes.
            oGisDb.sqlQueryClose (0) ;
            oGisDb.sqlTableClose ( 0 );

            int maxwidth ;
            DRAROVEL_FieldInfo exportInfo ;
            string expf  ;
            int i, j, x  ;

            try
            {
                // The maximum column name length comes from command 51; a value that is not an
                // integer gives 16.
                maxwidth = StrToInt( getCmd(51) ) ;
            }
            catch (Exception exp)
            {
                maxwidth = 16 ;
            }

            // Export names are prepared for the given layer. The second argument is true when that
            // layer is not this one.
            _layer.PrepareExportFieldNames( maxwidth, !  ( this == _layer ) );
            string tableName = nameTableFeatures ;

            oGisDb.sqlTransactRestructStart() ;
            try
            {
                for ( i = 0 ; i <= _layer.Fields.Count - 1 ; ++i )
                {
                    exportInfo    = _layer.FieldInfo( i ) ;
                    expf          = exportInfo.ExportName ;
                    // x limits the length of the shortened name used when adding a column is
                    // retried.
                    x             = Min( LorlaRel.NDK.__Global.StringLast( expf ) + 2, maxwidth ) ;

                    if ( exportInfo.Temporary )
                        continue ;

                    // A deleted field's column is dropped with command 40, and any error is
                    // ignored.
                    if( exportInfo.Deleted )
                    {
                        try
                        {
                            oGisDb.sqlExec(Format( getCmd(40),
                                        new object[] { tableName, expf}) );
                        } catch {}
                    }
                    else if ( ( !exportInfo.Saved ) || (_layer != this) )
                    {
                        // New fields, and every field of a foreign layer, get a column added. When
                        // the add fails, the name is shortened, numbered with the attempt count
                        // and tried again, up to 256 times. The last failure is rethrown.
                        for ( j = 0 ; j <= 255 ; ++j )
                        {
                            try
                            {
                                switch ( exportInfo.FieldType )
                                {
                                    case DRAROVEL_FieldType.String :
                                         oGisDb.sqlExec(Format( getCmd(41),
                                            new object[] { tableName, expf, exportInfo.NewWidth}) ) ;
                                         break ;
                                    case DRAROVEL_FieldType.Date :
                                         oGisDb.sqlExec(Format( getCmd(43),
                                            new object[] { tableName, expf}) ) ;
                                         break ;
                                    case DRAROVEL_FieldType.Boolean :
                                         oGisDb.sqlExec(Format( getCmd(44),
                                             new object[] { tableName, expf}) ) ;
                                         break ;
                                    case DRAROVEL_FieldType.Number :
                                         // Whole numbers up to width 9 use command 45 and wider
                                         // ones command 46. Numbers with decimals, and floats, use
                                         // command 47.
                                         if ( exportInfo.NewDecimal == 0 )
                                         {
                                             if ( exportInfo.Width <= 9 )
                                                 oGisDb.sqlExec(Format( getCmd(45),
                                                     new object[] { tableName, expf}) ) ;
                                             else
                                                 oGisDb.sqlExec(Format( getCmd(46),
                                                     new object[] { tableName, expf}) ) ;
                                         }
                                         else
                                             oGisDb.sqlExec(Format( getCmd(47),
                                                 new object[] { tableName, expf}) ) ;
                                         break ;
                                    case DRAROVEL_FieldType.Float :
                                         oGisDb.sqlExec(Format( getCmd(47),
                                             new object[] { tableName, expf}) ) ;
                                         break ;
                                    default:
                                         // The catch below handles this exception like any other
                                         // failed add.
                                         throw new EGIS_Exception( GIS_RS_ERR_WRONGFIELD, "", 0 );
                                }
                                break ;
                            }
                            catch ( Exception exp )
                            {
                                expf = Format(GisSqlAnywhereWrn.Wrn_ExportName,
                                                                new object[] { 
                                                                    Copy( expf, 1, x-2), j }) ;
                                if ( j ==255 )
                                    throw ;
                            }
                        }
                        // Once the column exists, the field takes its final export name as its
                        // name and commits its new width and decimals.
                        exportInfo.Saved      = true ;
                        exportInfo.ExportName = expf ;
                        exportInfo.Name       = exportInfo.ExportName  ;
                        exportInfo.Width      = exportInfo.NewWidth;
                        exportInfo.Decimal    = exportInfo.NewDecimal ;
                    }
                    else
                    {
                        // For a field already saved, a pending rename is dropped by setting
                        // NewName back to Name. No rename is sent to the database.
                        if ( exportInfo.NewName != exportInfo.Name )
                        {
                            exportInfo.NewName    = exportInfo.Name;
                            exportInfo.ExportName = exportInfo.Name ;
                        }
                        // A changed string width is applied with command 42. If that fails, the
                        // new width is set back to the stored width.
                        if ( ( exportInfo.FieldType == DRAROVEL_FieldType.String ) &&
                              ( exportInfo.NewWidth != exportInfo.Width ) )
                        {
                            try
                            {
                                oGisDb.sqlExec(Format( getCmd(42),
                                                    new object[] { tableName, expf, exportInfo.NewWidth}) ) ;
                            }
                            catch (Exception exp)
                            {
                                exportInfo.NewWidth = exportInfo.Width ;
                            }
                        }
                   }
               }
           }
           finally
           {
                // The restructure is committed in every case.
                oGisDb.sqlTransactRestructCommit();
           }

        }

        /// <summary>
        /// Helper method to drop a table.
        /// </summary>
        protected virtual void macroTableDrop()
        {
            if ( IsReadOnly )
                return ;

            oGisDb.sqlTransactRestructStart() ;
            try
            {
                // Reads the geometry table name from the metadata. A failed read clears the name,
                // so no drop is tried. With no metadata row the name keeps its earlier value, so
                // the drop still runs.
                try
                {
                    if(IsStringEmpty(strCatalog))
                        oGisDb.sqlQueryOpen(Format( this.getCmd(7),
                                    new object[] { strCatalog, strSchema, strName}), 0);
                    else
                        oGisDb.sqlQueryOpen(Format( this.getCmd(7),
                                        new object[] { Format(this.getCmd(54), new object[] {strCatalog}), strSchema, strName}), 0);
                    if(!oGisDb.sqlQueryEof(0))
                    {
                        nameTableGeometry   = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(59), 0)) ;
                        nameTableFeatures   = LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(59), 0)) ;
                    }
                    oGisDb.sqlQueryClose(0) ;
                }
                catch (Exception exp)
                {
                    nameTableGeometry = "";
                }
                try
                {
                    // Drops the table through command 4. Errors are ignored, so a missing table
                    // causes no failure.
                    if (!IsStringEmpty(nameTableGeometry))
                        oGisDb.sqlExec( Format( getCmd(4),
                                        new object[]{ TableGeometry }) ) ;
                }
                catch (Exception exp) {
                    // just ignore
                }
            }
            finally
            {
                oGisDb.sqlTransactRestructCommit() ;
            }
        }

        /// <summary>
        /// Append parameters.
        /// </summary>
        protected void macroAppendParams(
            int          _id,
            string       _table
        )
        {
            // Parameters are created in the order uid, BinaryStream fields, geometry — the order
            // prepareAppendParams writes into the insert text.
            oGisDb.sqlTableCreateParam( _id, safeParam( nameColumnFeaUid ),
                                        DRAROVEL_DataType.gisDataTypeInteger, DRAROVEL_SubDataType.gisSubDataTypeUnknown, 8);
            for ( int i = 0 ; i < Fields.Count ; ++i )
            {
                if ( ( FieldInfo(i).Flags & DRAROVEL_FieldFlags.BinaryStream )
                    == 0 )
                    continue;

                string name = safeParam( FieldInfo(i).ExportName ) ;
                int width = FieldInfo(i).Width ;
                DRAROVEL_DataType type ;
                // Types map as in macroTableAlter: whole numbers up to width 9 become integers,
                // wider ones large ints, and numbers with decimals and floats become floats.
                // Unknown types fall back to string.
                switch ( FieldInfo(i).FieldType )
                {
                    case DRAROVEL_FieldType.String:
                        type = DRAROVEL_DataType.gisDataTypeString;
                        break;
                    case DRAROVEL_FieldType.Number:
                        if (FieldInfo(i).NewDecimal == 0)
                        {
                            if (FieldInfo(i).Width <= 9)
                                type = DRAROVEL_DataType.gisDataTypeInteger;
                            else
                                type = DRAROVEL_DataType.gisDataTypeLargeInt;
                        }
                        else
                            type = DRAROVEL_DataType.gisDataTypeFloat;
                        break;
                    case DRAROVEL_FieldType.Float:
                        type = DRAROVEL_DataType.gisDataTypeFloat;
                        break;
                    case DRAROVEL_FieldType.Boolean:
                        type = DRAROVEL_DataType.gisDataTypeBoolean;
                        break;
                    case DRAROVEL_FieldType.Date:
                        type = DRAROVEL_DataType.gisDataTypeDateTime;
                        break;
                    default:
                        type = DRAROVEL_DataType.gisDataTypeString;
                        break;
                }

                oGisDb.sqlTableCreateParam( _id, name, type , DRAROVEL_SubDataType.gisSubDataTypeUnknown, width ) ;
            }
            // Geometry is a blob parameter with width -1.
            oGisDb.sqlTableCreateParam( _id, safeParam(nameColumnGeometry),
                DRAROVEL_DataType.gisDataTypeBlob , DRAROVEL_SubDataType.gisSubDataTypeUnknown, -1);

        }

        protected virtual void macroTableSetField(int _id,
                                                  string _name,
                                                  object _val)
        {
            int i ;
            if ( IsReadOnly )
                return;
            i = FindField( _name ) ;
            try
            {
                // Known stored fields are written under their export name and width. Unknown
                // names, such as the uid column, are written as given with width 1.
                if ( ( i >= 0 ) && !FieldInfo(i).FileFormat )
                    oGisDb.sqlTableSetField( _id, FieldInfo(i).ExportName, _val,
                                             FieldInfo(i).NewWidth ) ;
                else
                    oGisDb.sqlTableSetField( _id, _name, _val, 1 ) ;
            }
            catch (Exception exp)
            {
                throw ;
            }
        }

        protected virtual void macroShapeDelete(int _uid)
        {
            if (IsReadOnly)
                return;

            try
            {
                // Deletes the row of the geometry table whose command-62 column equals _uid,
                // through command 33.
                oGisDb.sqlExec(Format(getCmd(33),
                    new object[] { TableGeometry, getCmd(62), _uid }));
            }
            catch
            {
                throw ;
            }

        }

        protected override void macroShapeUpdate( DRAROVEL_Shape _shp, bool _import )
        {
            int i,k;
            int id_field;
            DRAROVEL_FieldInfo fieldInfo ;
            object val;
            string s;
            Random rnd;

            if ( IsReadOnly )
                return;
            // Each shape is written in its own update transaction, committed in the finally block
            // even when the write fails.
            oGisDb.sqlTransactUpdateStart() ;
            try
            {
                // k counts the attempts left, starting at nine. Success sets it to 0; a failure
                // decrements it and rethrows when it reaches 0.
                for (k = 9 ; k > 0 ; )
                {
                    try
                    {
                        if (_import)
                        {
                            // Imports give shapes new uids. lastUid is loaded once from the table
                            // and then raised by one per shape, so a table whose highest uid is 40
                            // gives the first imported shape 41.
                            if (lastUid < 0 )
                                lastUid = macroUidLast() ;
                        
                            lastUid ++;
                            id_field = lastUid ;
                            // The row is started only on the first attempt; a retry reuses it with
                            // the next uid.
                            if (k == 9)
                                sqlTableAppend( 0, TableGeometry );
                            macroTableSetField( 0, getCmd(62), id_field ) ;
                        }
                        else
                        {
                            // Updates keep the shape's own uid and open that row for rewriting.
                            id_field = _shp.Uid ;
                            sqlTableOpenWrite( 0, TableGeometry, getCmd(62), id_field ) ;
                        }

                        sqlTableSetGeometry( 0, getCmdGEOMETRY(), _shp ) ;

                        if (Fields.Count > 0)
                        {
                            for ( i = 0 ; i <= Fields.Count - 1 ; ++i )
                            {
                                fieldInfo = FieldInfo(i);

                                if  ( fieldInfo.Deleted )
                                    continue ;
                                if  ( fieldInfo.FileFormat )
                                    continue ;
                                if  ( fieldInfo.Temporary )
                                    continue ;
                                // When updating, only fields the shape reports as modified are
                                // written; an import writes every stored field.
                                if ( !_import && !_shp.IsFieldModified(fieldInfo.NewName) )
                                    continue ;

                                val = _shp.GetFieldEx( fieldInfo.NewName ) ;

                                switch (FieldInfo(i).FieldType)
                                {
                                    case DRAROVEL_FieldType.String:
                                    // Non-null string values are converted with VarToString; nulls
                                    // are passed through as they are.
                                    if (VarIsNull(val))
                                        macroTableSetField( 0, fieldInfo.NewName, val ) ;
                                    else
                                    {
                                        s = LorlaRel.NDK.__Global.VarToString(val);
                                        macroTableSetField( 0, fieldInfo.NewName, s ) ;
                                    }
                                    break;
                                    case DRAROVEL_FieldType.Date:
                                        macroTableSetField( 0, fieldInfo.NewName, val ) ;
                                        break;
                                    case DRAROVEL_FieldType.Boolean:
                                        macroTableSetField( 0, fieldInfo.NewName, val ) ;
                                        break;
                                    case DRAROVEL_FieldType.Number:
                                        macroTableSetField( 0, fieldInfo.NewName, val ) ;
                                        break;
                                    case DRAROVEL_FieldType.Float:
                                        macroTableSetField( 0, fieldInfo.NewName, val ) ;
                                        break;
                                    default:
                                        // An unknown field type raises an exception that the catch
                                        // below handles like a failed write.
                                        throw new EGIS_Exception( GIS_RS_ERR_WRONGFIELD, "", 0 );
                                }
                            }
                        }

                        // Posting the row ends the retry loop.
                        oGisDb.sqlTablePost( 0 ) ;
                        k = 0 ;
                    }
                    catch (Exception exp)
                    {
                        k-- ;
                        if ( k <= 0 )
                            throw ;

                        // wait randomly to give a chence for competitive program to get an id.
                        rnd = new Random();
                        Sleep(rnd.Next(100));
                        // After a random pause, lastUid is refreshed from GetLastUid, which takes
                        // the larger of the table's highest uid and the base value. The next
                        // attempt continues above that.
                        lastUid = GetLastUid();

                    }
                }
            }
            finally
            {
                oGisDb.sqlTransactUpdateCommit() ;
            }
        }

        protected virtual int macroUidLast()
        {
            // Command 13 reads the highest uid of the geometry table into the field named by
            // command 14. A null result or any read error gives 0; only a failure to open the
            // query propagates.
            oGisDb.sqlQueryOpen( Format( getCmd(13),
                                            new object[]{ TableGeometry }), 0 );
            try
            {
                try
                {
                    object obj = oGisDb.sqlQueryGetField( getCmd(14), 0 ) ;
                    if ( VarIsNull( obj ) )
                        return 0;
                    else
                        return LorlaRel.NDK.__Global.VarToInt32( obj );
                }
                catch
                {
                    return 0;
                }
            }
            finally
            {
                oGisDb.sqlQueryClose( 0 ) ;
            }
        }


        protected virtual int macroUidNew()
        {
            // The new uid is one above the table's highest, so 41 when the highest is 40. Nothing
            // is held until macroUidReserve posts a row.
            int result = macroUidLast() + 1 ;
            return result;
        }

        protected virtual int macroUidReserve()
        {
            int result;
            // A read-only layer returns -1 without touching the table.
            if ( IsReadOnly )
                return -1;

            result = -1;

            bool operError = false;
            int i,k;
            Random rnd;
            // macroUpdateStart resets lastUid, and the finally block closes both table slots
            // through macroUpdateEnd.
            macroUpdateStart() ;
            try
            {
                k = -1;
                for ( i = 9 ; i > 0 ; )
                {
                    try
                    {
                        // The first attempt starts at macroUidNew; each retry tries the next
                        // number.
                        if (k < 0)
                            k = macroUidNew() ;
                        else
                            k++;
                        // The row is appended once, and only its uid changes between retries.
                        // Posting it takes the uid in the table for the caller.
                        if (i == 9)
                            sqlTableAppend( 0, TableGeometry ) ;
                        macroTableSetField( 0, getCmd(62), k ) ;

                        oGisDb.sqlTablePost( 0 ) ;
                        i = 0 ;
                    }
                    catch (Exception exp)
                    {
                        if (!operError)
                        {
                            i-- ;
                            if ( i <= 0 )
                                throw ;

                            // wait randomly to give a chence for competitive program to get an id.
                            rnd = new Random();
                            Sleep(rnd.Next(100));
                            lastUid = GetLastUid();

                        }
                        else
                            break ;
                    }
                }
                // Returns the posted uid. After nine failures the exception propagates instead.
                result = k ;
            }
            finally
            {
                macroUpdateEnd() ;
            }
            return result ;

        }

        /// <summary>
        /// Update a record in the layer's table for a given dialect element.
        /// </summary>
        protected void updateDialectList(string _name, string _value)
        {
            // An existing entry is replaced with name=value, or deleted when the value equals the
            // name. A missing entry is added only when the two differ. For name X and value X, an
            // existing X entry is removed.
            int index = FSQLDialectList.IndexOfName(_name);
            if (index != -1)
            {
                if (_name != _value)
                    FSQLDialectList[index] = _name + "=" + _value;
                else
                    FSQLDialectList.Delete(index);
            }
            else if (_name != _value)
                FSQLDialectList.Add(_name + "=" + _value);
        }

        /// <summary>
        /// Decode the layer's table name into name, schema and catalog.
        /// </summary>
        protected void parseConfigLayerName()
        {
            DRAROVEL_Tokenizer tok;

            tok = new DRAROVEL_Tokenizer();
            try
            {
                // The table text is split on ';' into up to three parts: name, schema and catalog.
                // Each part is lower-cased.
                tok.ExecuteEx(Table, ';', ' ');
                // An empty result or an empty first part raises GIS_RS_ERR_BADPARAM.
                if ((tok.Result.Count == 0) || (IsStringEmpty(tok.Result[0])))
                    throw new EGIS_Exception(GIS_RS_ERR_BADPARAM, GisSqlAnywhereWrn.Wrn_Name, 0);
                // Four or more parts match no case and leave the three names as they were.
                switch (tok.Result.Count)
                {
                    case 1:
                        strName = LowerCase(tok.Result[0]);
                        strSchema = "";
                        strCatalog = "";
                        break;
                    case 2:
                        strName = LowerCase(tok.Result[0]);
                        strSchema = LowerCase(tok.Result[1]);
                        strCatalog = "";
                        break;
                    case 3:
                        strName = LowerCase(tok.Result[0]);
                        strSchema = LowerCase(tok.Result[1]);
                        strCatalog = LowerCase(tok.Result[2]);
                        break;
                }

                // When the catalog or schema is missing, command 10 is run, but only an empty
                // schema is filled, upper-cased, from the field named by command 58; the catalog
                // stays empty. For roads;public the query opens but nothing is read.
                if (IsStringEmpty(strCatalog) || (IsStringEmpty(strSchema)))
                {
                    oGisDb.sqlQueryOpen(this.getCmd(10), 0);
                    try
                    {
                        if (IsStringEmpty(strSchema))
                            strSchema = UpperCase(LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetField(this.getCmd(58), 0)));
                    }
                    finally
                    {
                        oGisDb.sqlQueryClose(0);
                    }
                }

                // Both table names start as the parsed name; macroConnect may replace them from
                // the metadata.
                nameTableGeometry = strName;
                nameTableFeatures = strName;
            }
            finally
            {
                object obj = tok;
                LorlaRel.NDK.__Global.FreeObject(ref obj);
            }
        }

        /// <summary>
        /// Add new field.
        /// </summary>
        protected void macroAddField(
            string        _uidname   ,
            string        _name      ,
            DRAROVEL_FieldType _type,
            int           _width     ,
            int           _decimal   ,
            bool          _saved     = true,
            int           _binary     = 0
        )
        {
            // Columns named like command 62 or command 63 are not added as fields.
            if ( (CompareText( _name, getCmdGEOUID( 0 ) ) == 0) ||
                 (CompareText( _name, getCmd( 63 ) ) == 0 ) )
                 return ;

            AddFieldInternal( _name, _type, _width, _decimal, _saved, _binary ) ;
            // The column matching _uidname becomes a hidden, read-only uid field. It is also
            // marked as file-format, which makes every write path skip it.
            if ( CompareText( _name, _uidname ) == 0 )
            {
                if ( Fields.Count > 0 )
                {
                    DRAROVEL_FieldInfo fi =    FieldInfo( Fields.Count - 1 );
                    fi.FileFormat = true ;
                    fi.ReadOnly   = true ;
                    fi.Hidden     = true ;
                    fi.IsUID      = true ;
                }
            }
        }

        /// <summary>
        /// Fetch record for given key.
        /// </summary>
        protected virtual bool macroFetchRecord(
            int _uid,
            int _cursor
        )
        {
            bool isChanged = false;

            // The uid is read only when the cursor has a row, because the || stops at an EOF. With
            // no row, or a different uid, the cursor is reopened on command 22 for that uid.
            if ( oGisDb.sqlQueryEof( _cursor ) ||
                LorlaRel.NDK.__Global.VarToInt32(sqlQueryGetGEOUID(_cursor)) != _uid )
            {
                isChanged = true;
            }

            if ( isChanged )
            {
                oGisDb.sqlQueryClose( _cursor ) ;
                oGisDb.sqlQueryOpen( Format( getCmd(22),
                                        new object[] {
                                            TableGeometry, getCmdGEOUID(0), _uid
                                        }), _cursor
                                        ) ;

            }
               // Returns true when the query was reopened.
               return isChanged ;
        }

        /// <summary>
        /// Get field value for given uid.
        /// </summary>
        protected internal override object getFieldInternal(
            int    _uid,
            string _field,
            int    _cursor
        )
        {
            object result;

            // A missing row or a failed read returns Unassigned instead of throwing.
            macroFetchRecord(_uid, _cursor);
            if (!oGisDb.sqlQueryEof(_cursor))
            {
                try
                {
                    result = oGisDb.sqlQueryGetField(_field, _cursor);
                }
                catch
                {
                    result = LorlaRel.NDK.__Global.Unassigned();
                }
            }
            else
                result = LorlaRel.NDK.__Global.Unassigned();
            return result;
        }

        protected internal override void setUp()
        {
            DRAROVEL_Extent ext = new DRAROVEL_Extent();

            // R-tree use is turned off before the base setup runs.
            FUseRTree        = false ;

            base.setUp() ;
            // Connects and reads the layer metadata before the table checks below.
            macroConnect() ;

            if(IsStringEmpty(strCatalog))
                oGisDb.sqlQueryOpen(Format( this.getCmd(7),
                            new object[] { strCatalog, strSchema, strName}), 0);
            else
                oGisDb.sqlQueryOpen(Format( this.getCmd(7),
                                new object[] { Format(this.getCmd(54), new object[] { strCatalog }), strSchema, strName}), 0);
            // No metadata row means the layer does not exist. GIS_RS_ERR_LAYERNOEXIST is raised
            // with the configured table text.
            if(oGisDb.sqlQueryEof(0))
            {
                oGisDb.sqlQueryClose(0);
                throw new EGIS_Exception( GIS_RS_ERR_LAYERNOEXIST, Table, 0 ) ;
            }
            else
            {
                // A non-null, non-empty value from the command-61 field is applied as the
                // coordinate system through its WKT.
                object inf = oGisDb.sqlQueryGetField(this.getCmd(61), 0);
                if (!(VarIsNull(inf) || VarIsEmpty(inf)))
                    SetCSByWKT(LorlaRel.NDK.__Global.VarToString( inf )) ;

            }
            oGisDb.sqlQueryClose( 0 ) ;

            try
            {
                try
                {
                    // The extent comes from command 15 over the geometry table. Fields 16 and 18
                    // give the X minimum and maximum, 17 and 19 the Y minimum and maximum, and
                    // each null side opens to plus or minus 1e99.
                    oGisDb.sqlQueryOpen( Format( getCmd(15),
                                                    new object[] { TableGeometry } ), 0 ) ;

                    object inf = oGisDb.sqlQueryGetField(getCmd(16), 0) ;
                    if ( VarIsNull(inf) || VarIsEmpty(inf) )
                        ext.XMin = -1e99;
                    else
                        ext.XMin = LorlaRel.NDK.__Global.VarToDouble(inf) ;

                    inf = oGisDb.sqlQueryGetField(getCmd(18), 0) ;
                    if ( VarIsNull(inf) || VarIsEmpty(inf) )
                        ext.XMax = 1e99 ;
                    else
                        ext.XMax = LorlaRel.NDK.__Global.VarToDouble(inf) ;

                    inf = oGisDb.sqlQueryGetField(getCmd(17), 0) ;
                    if ( VarIsNull(inf) || VarIsEmpty(inf) )
                        ext.YMin = -1e99 ;
                    else
                        ext.YMin = LorlaRel.NDK.__Global.VarToDouble(inf) ;

                    inf = oGisDb.sqlQueryGetField(getCmd(19), 0) ;
                    if ( VarIsNull(inf) || VarIsEmpty(inf) )
                        ext.YMax = 1e99 ;
                    else
                        ext.YMax = LorlaRel.NDK.__Global.VarToDouble(inf) ;

                }
                finally
                {
                    oGisDb.sqlQueryClose( 0 ) ;
                }
                this.Extent = ext ;
            }
            catch (Exception exp)
            {
                // Any failure while reading the extent gives the whole world.
                Extent = GisWholeWorld() ;
            }

            try
            {
                // Command 21 with the Wrn_Att00 filter on the uid column opens a query whose
                // structure becomes fields through macroAddField. Any failure leaves the fields as
                // they are.
                oGisDb.sqlQueryOpen( Format( getCmd(21),
                            new object[] { TableFeatures, Format( GisSqlAnywhereWrn.Wrn_Att00, new object[] {nameColumnFeaUid})})
                            , 0 );
                            oGisDb.sqlQueryStructure( nameColumnFeaUid, nameColumnGeometry,
                                new DRAROVEL_OnLayerAddField(macroAddField) );
                oGisDb.sqlQueryClose( 0 ) ;
            }
            catch ( Exception exp )
            {
                oGisDb.sqlQueryClose( 0 ) ;
            }

            // The cache is cleared so that prepareColumnsNames rebuilds it from the new fields.
            columnsNames = "" ;
            columnsNames = prepareColumnsNames();
            fixGEOUID = -1;
            FFileInfo = GisSqlAnywhereWrn.Wrn_MetaData ;
                        
        }

        /// <summary>
        /// Open new cursor.
        /// </summary>
        /// <returns>
        /// Cursor number or -1 on error.
        /// </returns>
        protected internal override int cursorOpen()
        {
            int i ;

            // The base class picks the cursor number, and cursorSql grows to fit it; cursor 2
            // makes the length 3.
            i = base.cursorOpen() ;
            if ( ( cursorSql == null ) || ( i >= cursorSql.Length ) )
                SetLength( ref cursorSql, i + 1) ;

            cursorSql[i].curInUse            = true;
            cursorSql[i].currPoint           = new DRAROVEL_ShapePoint() ;
            cursorSql[i].currMultipoint      = new DRAROVEL_ShapeMultiPoint() ;
            cursorSql[i].currArc             = new DRAROVEL_ShapeArc() ;
            cursorSql[i].currPolygon         = new DRAROVEL_ShapePolygon() ;
            cursorSql[i].disableJoinPrimary  = false;
            cursorSql[i].disableJoin         = false;

            // Cursor 0 uses no separate database cursor; higher cursors open their own.
            if ( i > 0 )
                oGisDb.cursorOpen( i );

            return i ;
        }

        /// <summary>
        /// Close the cursor.
        /// </summary>
        /// <param name="_cursor">
        /// The number of cursor which should be closed.
        /// </param>
        protected internal override void cursorClose( int _cursor )
        {
            int i;
            object obj;
            // The slot is marked free before its shapes are released.
            cursorSql[_cursor].curInUse = false ;

            obj = cursorSql[_cursor].currPoint ;
            LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
            cursorSql[_cursor].currPoint = (DRAROVEL_ShapePoint)obj ;
            obj = cursorSql[_cursor].currMultipoint ;
            LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
            cursorSql[_cursor].currMultipoint = (DRAROVEL_ShapeMultiPoint)obj ;
            obj = cursorSql[_cursor].currArc ;
            LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
            cursorSql[_cursor].currArc = (DRAROVEL_ShapeArc)obj ;
            obj = cursorSql[_cursor].currPolygon ;
            LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
            cursorSql[_cursor].currPolygon = (DRAROVEL_ShapePolygon)obj ;

            // Free slots are trimmed from the end. With cursors 0, 1 and 2 open, closing 1 leaves
            // the length at 3; closing 2 afterwards trims both slots, leaving length 1.
            for ( i = cursorSql.Length - 1 ; i >= 0 ; i-- )
            {
                if ( !cursorSql[i].curInUse )
                    SetLength( ref cursorSql, i) ;
                else
                    break ;
            }

            // Only cursors above 0 have a database cursor to close, and only while oGisDb exists.
            if ( (_cursor > 0) && (oGisDb != null) )
                oGisDb.cursorClose( _cursor ) ;

            base.cursorClose( _cursor );

        }

        /// <summary>
        /// Prepare cursor candidates.
        /// </summary>
        /// <param name="_cursor">
        /// The number of cursor to be prepared.
        /// </param>
        /// <param name="_viewerCS">
        /// If true then use Viewer CS to avoid reprojection.
        /// </param>
        /// <param name="_extent">
        /// Extent to search any candidates.
        /// </param>
        /// <param name="_query">
        /// Any query to be included; it must use pascal-style language;
        /// like "NAME='University'"
        /// </param>
        /// <param name="_shape">
        /// Shape to be used for candidate extent coverage. If not null, a
        /// candidate extent (from a cursor) intersection will be used
        /// instead of the intersection with the extent.
        /// </param>
        /// <param name="_de9i">
        /// De9i to be use when _shape is not null. Length 9, no dimension inersection
        /// '*'; seperator '|' is not allowed.<para/>
        /// e.g. TOUCH -&gt; 'F**T*****'; CONTAIN -&gt; 'T*****FF*'; OVERLAP -&gt; 'T*T******';
        /// </param>
        /// <param name="_skipDeleted">
        /// If true, do not include deleted shapes. False - include deleted shapes.
        /// </param>
        protected internal override void cursorFirst(
            int _cursor ,
            bool _viewerCS,
            DRAROVEL_Extent _extent,
            string _query,
            DRAROVEL_Shape _shape,
            string _de9i,
            bool _skipDeleted
            )
        {
            DRAROVEL_Extent ext ;
            string tmp, tmp1, de9iPattern;
            bool fl   ;
            string de9iExpanded;

            // Code pages are copied to the layer and to the database object before any query text
            // is built.
            iCodePage     = CodePage       ;
            iOutCodePage  = OutCodePage    ;
            iJoinCodePage = JoinCodePage   ;

            oGisDb.iCodePage = iCodePage ;
            oGisDb.iOutCodePage = iOutCodePage ;

            // Clears the shape left over from the previous walk on this cursor.
            cursorSql[_cursor].currShape  = null ;

            // calls downside
            try
            {
                // With server-side DE-9IM the base class gets no shape or pattern, so it builds
                // candidates from the extent and the query only.
                if (isDe9iOnServerSide)
                    base.cursorFirstInternal(_cursor, _viewerCS, _extent,
                        _query, null, "", _skipDeleted);
                else
                    base.cursorFirstInternal(_cursor, _viewerCS, _extent,
                        _query, _shape, _de9i, _skipDeleted);

                // final - after preparing candidates
                prepareCandidates(_cursor) ;

                // The cursor's attribute query is expanded with the dialect macros, and its
                // Wrn_FB1 token is replaced by the uid reference.
                tmp         = ExpandSQLMacros( cursorState[_cursor].curQuery, FSQLDialectList ) ;
                tmp         = ReplaceSQLToken( tmp, GisSqlAnywhereWrn.Wrn_FB1, this.getCmdGEOUID(1) );

                cursorSql[_cursor].fullSearch = TestSQLTokens( tmp, GisSqlAnywhereWrn.Wrn_FA );
                if ( JoinPrimary == null )
                    JoinPrimary = "" ;
                if ( ( cursorSql[_cursor].disableJoinPrimary ||
                       IsStringEmpty( JoinPrimary ) )        ||
                     ( CompareText( JoinPrimary, GisSqlAnywhereWrn.Wrn_FBJoin ) == 0 ) ||
                     ( CompareText( JoinPrimary, getCmdGEOUID( 0 ) ) == 0 ) ||
                     ( CompareText( JoinPrimary, getCmdGEOUID( 1 ) ) == 0 ) )
                    tmp1 = GisSqlAnywhereWrn.Wrn_FB2 + this.getCmdGEOUID(1);
                else
                    tmp1 = GisSqlAnywhereWrn.Wrn_FB3 + JoinPrimary ;

                // The extent window is used only when the cursor extent is neither the whole world
                // nor empty and covers less than a quarter of the layer's area. In a 100 by 100
                // layer, a 40 by 40 window (1600 < 2500) is filtered, but a 60 by 60 window (3600)
                // is not.
                if ( !GisIsWholeWorld( cursorState[_cursor].curRawExtent ) &&
                        !GisIsNoWorld( cursorState[_cursor].curRawExtent ) )
                    fl = GisExtentArea( cursorState[_cursor].curExtent ) <
                            GisExtentArea( Extent ) / 4
                        ;
                else
                    fl = false;

                // A server predicate is built only when the flag is on and both a shape and a
                // pattern are given. The shape goes in as WKB hex together with srId.
                if (isDe9iOnServerSide && (_shape != null) && (_de9i != null) && (_de9i.Length > 0))
                {
                    tmp1 = Format(GisSqlAnywhereWrn.Wrn_FB4, new object[] { GisExportWKB2Hex(_shape), srId });

                    de9iPattern = _de9i;
                    // The pattern is padded with Wrn_FB5 tokens, more of them the shorter the
                    // pattern.
                    for (int i = LorlaRel.NDK.__Global.StringFirst(), k = 9 - LorlaRel.NDK.__Global.StringLast(_de9i); i <= k; ++i)
                        de9iPattern += GisSqlAnywhereWrn.Wrn_FB5;

                    de9iExpanded = Format( GisSqlAnywhereWrn.Wrn_FB6, new object[] { tmp1, nameColumnGeometry, de9iPattern } );
                }
                else
                {
                    tmp1 = "";  de9iPattern = ""; de9iExpanded = "";
                }

                // Without the window, commands 27 to 30 are used, chosen by whether a DE-9IM
                // predicate and an attribute query are present.
                if ( GisIsWholeWorld( cursorState[_cursor].curRawExtent ) ||
                        ( !fl ) )
                {
                    columnsNames = prepareColumnsNames();
                    // An empty query, or one marked fullSearch, is not sent to the server;
                    // fullSearch shapes are checked later by isInScope.
                    if( IsStringEmpty( tmp ) || cursorSql[_cursor].fullSearch )
                    {
                        if ( !IsStringEmpty( de9iExpanded ) )
                            oGisDb.sqlQueryOpen
                                (
                                Format( getCmd(27), new object[] {   columnsNames ,
                                                                     TableGeometry,
                                                                     de9iExpanded   }),
                                                                     _cursor
                                ) ;
                        else
                            oGisDb.sqlQueryOpen
                                (
                                Format( getCmd(28), new object[] {   columnsNames ,
                                                                     TableGeometry  }),
                                                                     _cursor
                                ) ;


                    }
                    else
                    {
                        if ( !IsStringEmpty( de9iExpanded ) )
                            oGisDb.sqlQueryOpen
                                (
                                Format( getCmd(29), new object[] {   columnsNames   ,
                                                                     TableGeometry  ,
                                                                     de9iExpanded   ,
                                                                     tmp            }),
                                                                     _cursor
                                ) ;
                        else
                            oGisDb.sqlQueryOpen
                                (
                                Format( getCmd(30), new object[] {   columnsNames   ,
                                                                     TableGeometry  ,
                                                                     tmp            }),
                                                                     _cursor
                                ) ;

                    }
                }
                else
                {
                    // The window is clamped to plus or minus 1e37 before its corners are printed
                    // with DotFloatToStr, each corner followed by srId.
                    ext = GisCommonExtent(
                            cursorState[_cursor].curExtent, GisExtent(-1e37, -1e37, 1e37, 1e37) );

                    // Commands 23 to 26 add the window, chosen the same way as in the branch
                    // above.
                    if( IsStringEmpty( tmp ) || cursorSql[_cursor].fullSearch )
                    {
                        if ( !IsStringEmpty( de9iExpanded ) )
                            oGisDb.sqlQueryOpen
                                (
                                Format( getCmd(23),
                                    new object[] {   columnsNames ,
                                                    TableGeometry,
                                                DotFloatToStr( ext.XMin ), DotFloatToStr( ext.YMin ), srId,
                                                DotFloatToStr( ext.XMax ), DotFloatToStr( ext.YMax ), srId,
                                                de9iExpanded}) , _cursor);
                        else
                            oGisDb.sqlQueryOpen
                                (
                                Format( getCmd(24),
                                    new object[] {   columnsNames ,
                                                    TableGeometry,
                                                DotFloatToStr( ext.XMin ), DotFloatToStr( ext.YMin ), srId,
                                                DotFloatToStr( ext.XMax ), DotFloatToStr( ext.YMax ), srId}), _cursor
                                );

                    }
                    else
                    {
                        if ( !IsStringEmpty( de9iExpanded ) )
                            oGisDb.sqlQueryOpen
                                (
                                Format( getCmd(25),
                                    new object[] {   columnsNames ,
                                                    TableGeometry,
                                                DotFloatToStr( ext.XMin ), DotFloatToStr( ext.YMin ), srId,
                                                DotFloatToStr( ext.XMax ), DotFloatToStr( ext.YMax ), srId,
                                                de9iExpanded, tmp }) , _cursor
                                ) ;
                        else
                            oGisDb.sqlQueryOpen
                                (
                                    Format( getCmd(26),
                                    new object[] {   columnsNames ,
                                                    TableGeometry,
                                                DotFloatToStr( ext.XMin ), DotFloatToStr( ext.YMin ), srId,
                                                DotFloatToStr( ext.XMax ), DotFloatToStr( ext.YMax ), srId,
                                                 tmp}), _cursor
                                ) ;

                    }

                }

                // The first cursorNext reads the row the query opened on, because isFirst stops
                // the move.
                cursorSql[_cursor].isEof  = false;
                cursorSql[_cursor].isFirst = true;

                cursorNext( _cursor ) ;
            }
            catch (Exception exp)
            {
                // Any error ends the walk: the cursor reports EOF and no exception leaves this
                // method.
                cursorSql[_cursor].isEof  = true;
                // just ignore
            }

        }

        /// <summary>
        /// Fetch next shape from given cursor.
        /// </summary>
        /// <param name="_cursor">
        /// The number of cursor for which should fetch the next shape.
        /// </param>
        protected internal override void cursorNext( int _cursor = 0 )
        {
            try
            {
                // counter lets the walk poll HourglassShake every thousand passes. When that
                // returns true, the loop stops with no current shape and without setting EOF.
                int counter = 0 ;
                while (true)
                {
                    if ( !cursorEof( _cursor ) )
                    {
                        counter++ ;
                        if ( ( counter % 1000 == 0 ) && HourglassShake() )
                            cursorSql[_cursor].currShape = null;
                        else
                        {
                            cursorSql[_cursor].currShape = null ;

                            // The query moves to its next row, except on the first pass after
                            // cursorFirst.
                            if ( ( !oGisDb.sqlQueryEof( _cursor ) ) &&
                                    !cursorSql[_cursor].isFirst )
                                oGisDb.sqlQueryMoveNext( _cursor ) ;
                            cursorSql[_cursor].isFirst = false;

                            // A database row whose shape comes back null is skipped, and the next
                            // row is tried.
                            if ( !oGisDb.sqlQueryEof( _cursor ) )
                            {
                                readShape( _cursor );
                                if(cursorSql[_cursor].currShape == null)
                                    continue ;
                            }

                            // Once the rows are used up, the remaining candidates from the base
                            // class are returned. When none is left, the cursor reaches EOF.
                            if(cursorSql[_cursor].currShape == null)
                            {

                                cursorSql[_cursor].currShape = nextCandidate(_cursor);
                                if(cursorSql[_cursor].currShape == null)
                                {
                                    cursorSql[_cursor].isEof = true;
                                    return ;
                                }
                            }

                            // The returned shape is removed from the candidates so it cannot be
                            // returned a second time.
                            removeCandidate( _cursor, cursorSql[_cursor].currShape );

                            // Deleted shapes are skipped only when the cursor was opened with
                            // _skipDeleted.
                            if( cursorState[_cursor].curSkipDeleted &&
                                    cursorSql[_cursor].currShape.IsDeleted )
                                    continue ;

                            // isInScope is checked only for editable shapes, fullSearch cursors,
                            // cursors with a shape or relation filter, and shapes with a non-zero
                            // SmartSize while the viewer paints. Other shapes are accepted as the
                            // query returned them.
                            if ( ( cursorSql[_cursor].currShape.IsEditable      ||
                                   cursorSql[_cursor].fullSearch                ||
                                   ( cursorState[_cursor].curShape != null )    ||
                                   ( cursorState[_cursor].curRelShape != null ) ||
                                   ( ( Viewer != null ) && Viewer.InPaint &&
                                     cursorSql[_cursor].currShape.SmartSize != 0 ) ) &&
                                 !isInScope( cursorSql[_cursor].currShape, _cursor )
                                )
                                continue ;
                            return ;
                        }
                    }
                    break;
                }
            }
            catch (Exception exp)
            {
                // Errors end the walk silently, with EOF set.
                cursorSql[_cursor].isEof = true;
                // just ignore
            }

        }

        /// <summary>
        /// Check if cursor reach and end-of-file.
        /// </summary>
        /// <param name="_cursor">
        /// The number of cursor to be checked.
        /// </param>
        /// <returns>
        /// True if reach and end-of-file.
        /// </returns>
        protected internal override bool cursorEof( int _cursor = 0 )
        {
            return cursorSql[_cursor].isEof;
        }

        /// <summary>
        /// Get actual shape for given cursor.
        /// </summary>
        /// <param name="_cursor">
        /// The number of cursor to be check.
        /// </param>
        /// <returns>
        /// Current shape.
        /// </returns>
        protected internal override DRAROVEL_Shape cursorShape( int _cursor = 0 )
        {
            // A cursor with no shape of its own defers to the base class.
            if ( cursorSql[_cursor].currShape != null )
                return cursorSql[_cursor].currShape;
            else
                return base.cursorShape( _cursor ) ;
        }

        protected override void doDestroy()
        {
            base.doDestroy();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DRAROVEL_LayerSqlAnywhereAbstract() : base()
        {
            // Adds the persistent and exportable subtypes to those the base constructor set.
            FSubType = ConvertSubTypeSet( ConvertSubTypeSet( FSubType ) +
                           new Set<DRAROVEL_LayerSubType>{ DRAROVEL_LayerSubType.gisLayerSubTypePersistent,
                                                       DRAROVEL_LayerSubType.gisLayerSubTypeExportable } ) ;
        }

        /// <summary>
        /// Build a new layer. If path equals null then only build in-memory
        /// structure.
        /// </summary>
        /// <param name="_path">
        /// Path of layer
        /// </param>
        /// <param name="_extent">
        /// Layer extent
        /// </param>
        /// <param name="_type">
        /// Layer default shape type
        /// </param>
        /// <param name="_dim">
        /// Default shape dimension
        /// </param>
        public override void Build(
            String           _path   ,
            DRAROVEL_Extent      _extent ,
            DRAROVEL_ShapeType   _type   ,
            DRAROVEL_DimensionType _dim
        )
        {
            DRAROVEL_LayerSqlAnywhereAbstract l;

            // The base build runs first, and a read-only layer stops right after it.
            base.Build( _path, _extent, _type, _dim ) ;

            if ( IsReadOnly )
                return ;

            if ( !IsStringEmpty( _path ) )
            {
                // With a path, a new instance of the same runtime type builds the table over its
                // own connection. The parameters, path, CS, password handler and SQL execute hook
                // are copied to it.
                l = Activator.CreateInstance( this.GetType() ) as DRAROVEL_LayerSqlAnywhereAbstract;
                l.FSQLParameters.Assign(FSQLParameters);
                try
                {
                    l.Path    = _path                ;
                    l.CS      = this.CS              ;

                    // copy important state
                    l.FOnPassword = FOnPassword ;
                    l.oGisDb.OnSQLExecute = oGisDb.OnSQLExecute ;


                    // The requested dimension and shape type are added to the helper's sets and
                    // made its defaults.
                    l.SupportedDimensions =
                        ConvertDimensionSet( ConvertDimensionSet( l.SupportedDimensions ) + new Set<DRAROVEL_DimensionType>(_dim) );
                    l.DefaultDimension = _dim    ;

                    l.SupportedShapes =
                        ConvertShapeSet( ConvertShapeSet( l.SupportedShapes ) + new Set<DRAROVEL_ShapeType>(_type) );
                    l.DefaultShapeType= _type    ;

                    l.macroConnect() ;
                    try
                    {
                        try
                        {
                            // Creating the master and dropping an existing table may fail
                            // silently. Only errors from table creation propagate, after the
                            // helper disconnects.
                            l.macroMasterCreate() ;
                        }
                        catch (Exception exp)
                        {
                            // just ignored
                        }
                        try
                        {
                            l.macroTableDrop() ;
                        }
                        catch (Exception exp)
                        {
                            // just ignored
                        }
                        l.macroTableCreate( _extent, _type ) ;
                    }
                    finally
                    {
                        l.macroDisconnect() ;
                    }
                }
                finally
                {
                    // The helper is freed whatever happened.
                    object obj = l ;
                    LorlaRel.NDK.__Global.FreeObject( ref obj ) ;
                }
            }
            else
            {
                // Without a path the table is built on this layer itself, and no existing table is
                // dropped.
                macroConnect() ;
                try
                {
                    try
                    {
                        macroMasterCreate() ;
                    }
                    catch (Exception exp)
                    {
                        // just ignored
                    }

                    macroTableCreate( _extent, _type );
                }
                finally
                {
                    macroDisconnect() ;
                }
            }
        }

        /// <summary>
        /// Import shapes from layer into this file. It only imports 2D compatible shapes.
        /// </summary>
        /// <param name="_layer">
        /// Layer to be imported
        /// </param>
        /// <param name="_extent">
        /// Extent of the shapes to be import.
        /// </param>
        /// <param name="_type">
        /// Shapes with the type (or undefined for any type) will be import.
        /// </param>
        /// <param name="_scope">
        /// Only shapes in the name layout will be imported.
        /// </param>
        /// <param name="_truncated">
        /// If true then geometry will be truncated to the _extent, else only shapes fully included will be saved.
        /// </param>
        public override void ImportLayer(
            DRAROVEL_LayerVector _layer,
            DRAROVEL_Extent _extent,
            DRAROVEL_ShapeType _type,
            String      _scope,
            Boolean     _truncated
        )
        {
            int    maxwidth ;
            DRAROVEL_Shape shpl , shpt ;
            DRAROVEL_ShapeType shapeType ;
            Boolean      firstPass  ;
            uint         cnt        = 0;
            bool         shake      = false;

            if ( IsReadOnly )
                return ;

            if ( _layer == null )
                return ;

            // The source's last uid is used only as the progress total.
            int lastUid = _layer.GetLastUid() ;

            // Starts with the source extent. The first imported shape replaces it, and later
            // shapes widen it.
            this.Extent = _layer.Extent ;

            shapeType = _type ;
            firstPass = true  ;
            // An unknown type imports only shapes of the source's default type.
            if ( shapeType == DRAROVEL_ShapeType.gisShapeTypeUnknown )
                shapeType = _layer.DefaultShapeType ;

            if ( _layer.Viewer != null )
                _layer.Viewer.BusyPrepare( _layer, Format( GIS_RS_BUSY_SAVE, new object[]{ this.Name } ) ) ;

            if (AssignedEventBusy())
                FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, shake) ) ;

            // ViewFeatures is cleared during the import and restored before the layer reopens.
            String viewF = FViewFeatures ;
            try
            {
                try
                {
                    // Any existing table is dropped first; a failure here is ignored.
                    macroConnect() ;
                    macroTableDrop();
                    macroDisconnect() ;
                }
                catch ( Exception exp )
                {
                    // just ignored
                }

                ViewFeatures = "";
                // The table is rebuilt through Build with an empty extent. The fields are then
                // replaced by the source structure and turned into columns.
                Build( this.Path, GisExtent(0,0,0,0), shapeType, _layer.DefaultDimension ) ;

                macroConnect() ;

                ViewFeatures = "";

                Fields.Clear();
                ImportStructure(_layer) ;

                // internal MASTER validation
                try
                {
                    maxwidth = StrToInt( getCmd(51) ) ;
                }
                catch (Exception exp)
                {
                    maxwidth = 16 ;
                }
                PrepareExportFieldNames( maxwidth ) ;
                macroTableAlter(this);

                ExportStructureToFLD();

                // lastUid is reset, so macroShapeUpdate loads it from the rebuilt table and
                // numbers the imported shapes from there.
                macroUpdateStart();
                macroBeginBatchMode();
                try
                {
                    foreach( DRAROVEL_Shape shp in _layer.Loop( _extent, _scope ) )
                    {
                        shpl = shp ;
                        // PrepareExportShape may return a new shape or the source shape itself;
                        // only a new one is freed afterwards.
                        shpt = shpl.PrepareExportShape(CS, _extent, _truncated, true );
                        if (shpt != null)
                        {
                            try
                            {
                                // Deleted shapes and shapes of other types are skipped; an unknown
                                // type accepts every shape.
                                if (!shpt.IsDeleted &&
                                    ((shpt.ShapeType == shapeType) ||
                                                (shapeType == DRAROVEL_ShapeType.gisShapeTypeUnknown)))
                                {
                                    if (firstPass)
                                    {
                                        this.Extent = shpt.Extent ;
                                        firstPass = false;
                                    }
                                    else
                                        this.Extent = GisMaxExtent(this.Extent, shpt.Extent) ;

                                    macroShapeUpdate(shpt, true );
                                }
                            }
                            finally
                            {
                                if ( shpl != shpt )
                                {
                                    object obj = shpt ;
                                    LorlaRel.NDK.__Global.FreeObject( ref obj );
                                }
                            }

                        }

                        // Progress is reported when cnt is 1, 101, 201 and so on, that is every
                        // hundredth shape starting with the second. A shake from the viewer stops
                        // the import.
                        if ( cnt % 100 == 1 )
                        {
                            if ( _layer.Viewer != null )
                            {
                                _layer.Viewer.BusyShake( _layer, shpl.Uid, lastUid, ref shake );
                                if (shake)
                                    break;
                            }

                            if (AssignedEventBusy())
                                FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(shpl.Uid, lastUid, shake) ) ;
                        }

                        cnt++;
                    }
                }
                finally
                {
                    // Records the extent and type and closes writing even when the loop fails.
                    macroMasterUpdate(Extent, shapeType, "", DRAROVEL_DimensionType.gisDimensionType2D) ;
                    macroUpdateEnd() ;
                    macroEndBatchMode() ;

                    FIsModified = false;
                }

            }
            finally
            {
                // The layer is reopened with its saved ViewFeatures after the import. Errors here
                // are ignored.
                try
                {
                    macroDisconnect() ;
                    Items.Clear();
                    Fields.Clear();

                    FIsModified = false ;
                    FIsOpened   = false ;
                    this.ViewFeatures = viewF ;
                    Open();

                }
                catch ( Exception exp )
                {
                    // just ignored
                }

                if ( _layer.Viewer != null )
                   _layer.Viewer.BusyRelease( _layer ) ;

                if (AssignedEventBusy())
                    FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, shake) ) ;
            }
        }

        /// <summary>
        /// Merge fields sctructure from the specified layer into this layer.
        /// Merge only 2D compatible shapes.
        /// </summary>
        /// <param name="_layer">
        /// Layer to be merged
        /// </param>
        /// <param name="_extent">
        /// Extent of the shapes to be merge.
        /// </param>
        /// <param name="_type">
        /// Shapes with the type (or undefined for any type) will be merge.
        /// </param>
        /// <param name="_scope">
        /// Only shapes in the name layout will be merged.
        /// </param>
        /// <param name="_truncated">
        /// If true then geometry will be truncated to the _extent,
        /// else only shapes fully included will be saved.
        /// </param>
        /// <param name="_restrict">
        /// If true only fields defined in current layer will be merged.
        /// </param>
        public override void MergeLayer(
        DRAROVEL_LayerVector _layer,
        DRAROVEL_Extent _extent,
        DRAROVEL_ShapeType _type,
        String    _scope,
        Boolean   _truncated,
        Boolean   _restrict
        )
        {
            int    maxwidth ;
            DRAROVEL_Shape shpl , shpt ;
            DRAROVEL_ShapeType shapeType ;
            Boolean      firstPass  ;
            uint         cnt        = 0;
            bool         shake = false;

            if ( IsReadOnly )
                return ;

            if ( _layer == null )
                return ;

            // Unlike ImportLayer, the table is kept; the layer connects and appends to it.
            macroConnect() ;
            int new_uid = _layer.GetLastUid() ;

            Extent = this.Extent ;

            // A whole-world extent is replaced by the first merged shape; otherwise merged shapes
            // widen the current extent.
            if ( GisIsWholeWorld( this.Extent ) )
                firstPass = true;
            else
                firstPass = false;

            cnt       = 0;
            // An unknown type is not replaced here, so every shape type is merged.
            shapeType = _type ;
            if ( _layer.Viewer != null )
               _layer.Viewer.BusyPrepare( _layer, Format( GIS_RS_BUSY_SAVE, new object[]{ this.Name } ) );

            if (AssignedEventBusy())
                FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, shake) ) ;

            try
            {
                // internal MASTER validation
                try
                {
                    maxwidth = StrToInt( getCmd(51) ) ;
                }
                catch (Exception exp)
                {
                    maxwidth = 16 ;
                }
                PrepareExportFieldNames( maxwidth ) ;
                // Export names are prepared for both layers before MergeStructure merges the field
                // structure.
                _layer.PrepareExportFieldNames( maxwidth, !  ( this == _layer ) );

                MergeStructure(_layer, _restrict, true );

                macroUpdateStart() ;
                try
                {
                    foreach( DRAROVEL_Shape shp in _layer.Loop( _extent, _scope ) )
                    {
                        shpl = shp ;
                        shpt = shpl.PrepareExportShape(CS, _extent, _truncated, true );
                        if (shpt != null)
                        {
                            try
                            {
                                if ((shpt != null) && !shpt.IsDeleted &&
                                     ((shpt.ShapeType == shapeType) ||
                                                (shapeType == DRAROVEL_ShapeType.gisShapeTypeUnknown)))
                                {
                                    if (firstPass)
                                    {
                                        this.Extent = shpt.Extent ;
                                        firstPass = false;
                                    }
                                    else
                                        this.Extent = GisMaxExtent(this.Extent, shpt.Extent) ;

                                    // Shapes are appended with new uids, as in an import.
                                    macroShapeUpdate(shpt, true );
                                }
                            }
                            finally
                            {
                                if ( shpl != shpt )
                                {
                                    object obj = shpt ;
                                    LorlaRel.NDK.__Global.FreeObject( ref obj );
                                }
                            }
                        }

                        if ( cnt % 100 == 1 )
                        {
                            if ( _layer.Viewer != null)
                            {
                                _layer.Viewer.BusyShake( _layer, shpl.Uid, new_uid, ref shake );
                                if ( shake )
                                    break ;
                            }

                            if (AssignedEventBusy())
                                FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(shpl.Uid, new_uid, shake) ) ;
                        }

                        cnt++;

                    }

                }
                finally
                {
                    // The master update gets the configured table text here, where ImportLayer
                    // passes an empty name.
                    macroMasterUpdate(Extent, shapeType, Table, DRAROVEL_DimensionType.gisDimensionType2D) ;
                    macroUpdateEnd() ;
                    FIsModified = false ;
                }
            }
            finally
            {
                if ( _layer.Viewer != null )
                   _layer.Viewer.BusyRelease( _layer ) ;

                if (AssignedEventBusy())
                    FireEventBusy(_layer, new DRAROVEL_BusyEventArgs(-1, -1, shake) ) ;
            }

        }

        /// <summary>
        /// Return layers avaialble under the current CONFIG-TABLE
        /// </summary>
        /// <returns>
        /// List of formated string seperated by tab containing the following values:
        /// [0]-&gt;virtual path;[1]-&gt;layer name;[2]-&gt;layer type:[3]-&gt; layer subtype
        /// </returns>
        public override DRAROVEL_Strings GetAvailableLayers()
        {
            string   tn, caption, lt ;
            DRAROVEL_ShapeType lts ;
            int    lti ;
            DRAROVEL_Strings result = new DRAROVEL_StringList() ;

            try
            {
                macroConnect() ;
                try
                {
                    try
                    {
                    // Command 9 lists the layers. The first three columns are read by position as
                    // table name, caption and type name.
                    oGisDb.sqlQueryOpen(getCmd(9), 0);
                    while ( true )
                    {
                        if ( oGisDb.sqlQueryEof( 0 ) )
                            break ;

                        tn      =  LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetFieldById(0, 0));
                        caption =  LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetFieldById(1, 0));
                        lt      =  LorlaRel.NDK.__Global.VarToString(oGisDb.sqlQueryGetFieldById(2, 0));

                        // Type names map as in macroConnect, with command 73 adding the complex
                        // type.
                        if ( lt == getCmd(67) )
                            lts = DRAROVEL_ShapeType.gisShapeTypePoint;
                        else if ( lt == getCmd(68) )
                            lts = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
                        else if ( ( lt == getCmd(69) ) ||
                                  ( lt == getCmd(70) ) )
                            lts = DRAROVEL_ShapeType.gisShapeTypeArc;
                        else if ( ( lt == getCmd(71) ) ||
                                  ( lt == getCmd(72) ) )
                            lts = DRAROVEL_ShapeType.gisShapeTypePolygon;
                        else if ( lt == getCmd(73) )
                            lts = DRAROVEL_ShapeType.gisShapeTypeComplex;
                        else
                            lts = DRAROVEL_ShapeType.gisShapeTypeUnknown ;

                        // Type codes run from 1 to 5 for point, multipoint, arc, polygon and
                        // complex; anything else gets 0.
                        switch ( lts )
                        {
                            case DRAROVEL_ShapeType.gisShapeTypePoint:
                                lti = 1;
                                break;
                            case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
                                lti = 2;
                                break;
                            case DRAROVEL_ShapeType.gisShapeTypeArc:
                                lti = 3;
                                break;
                            case DRAROVEL_ShapeType.gisShapeTypePolygon:
                                lti = 4;
                                break;
                            case DRAROVEL_ShapeType.gisShapeTypeComplex:
                                lti = 5;
                                break;
                            default:
                                lti = 0;
                                break;
                        }

                        // Each row adds its caption, with the type code as the attached object.
                        result.AddObject(caption, lti );

                        oGisDb.sqlQueryMoveNext( 0 ) ;
                    }
                    }
                    catch (Exception exp)
                    {
                        // just ignored
                    }
                }
                finally
                {
                    oGisDb.sqlQueryClose( 0 ) ;
                    macroDisconnect() ;

                }
            }
            catch ( Exception exp )
            {
                // just ignored
            }
            // Errors are swallowed, so the list may be empty or may hold only the rows read before
            // a failure.
            return result ;
        }

        /// <summary>
        /// Get shape with a given uid.
        /// </summary>
        /// <param name="_uid">
        /// Shape uid
        /// </param>
        /// <param name="_cursor">
        /// Number of cursor to use
        /// </param>
        /// <returns>
        /// Shape object.
        /// </returns>
        public override DRAROVEL_Shape GetShape(
            int _uid, int _cursor
        )
        {
            // Lookup order is the base class, the cursor's current shape, the rest of the cursor's
            // walk, and last a fresh query.
            DRAROVEL_Shape result = base.GetShape(_uid, _cursor);
            if (result != null)
                return result;

            if ( ( cursorShape( _cursor ) != null    ) &&
                 ( cursorShape( _cursor ).Uid == _uid )    )
                 {
                    result = cursorShape( _cursor ) ;
                    return result ;
                 }

            while ( true )
            {
                if (cursorEof(_cursor))
                    break ;

                cursorNext( _cursor ) ;

                if ( ( cursorShape( _cursor ) != null    ) &&
                     ( cursorShape( _cursor ).Uid == _uid )    )
                     {
                        result = cursorShape( _cursor ) ;
                        return result ;
                     }
            }
            // The fallback query runs with disableJoinPrimary set; the finally block resets it
            // even if the query throws.
            cursorSql[_cursor].disableJoinPrimary = true;

            try
            {
                // Command 49 is formatted with the uid reference, _uid, the reference again and
                // _uid+100, so 57 and 157 for uid 57. It runs over the whole world and skips
                // deleted shapes.
                cursorFirst( _cursor, false,  GisWholeWorld(),
                    Format( getCmd(49),
                    new object[] { getCmdGEOUID(1), _uid, getCmdGEOUID(1), _uid + 100 }),
                                null, "", true );
            }
            finally
            {
                cursorSql[_cursor].disableJoinPrimary = false;
            }

            if ( ( cursorShape( _cursor ) != null ) &&
                 ( cursorShape( _cursor ).Uid == _uid ))
                 {
                    result = cursorShape( _cursor ) ;
                    return result ;
                 }

            // Null when no step found the uid.
            return result ;
        }

        /// <summary>
        /// Return last free uid for a new shape. Should be used only
        /// for INSERT operation and switched to get new shape mode
        /// ( new empty shape to be populated and submited ).
        /// </summary>
        /// <returns>
        /// Last free uid for a new shape.
        /// </returns>
        public override int  GetLastUid()
        {
           // Takes the larger of the table's highest uid and the base value: 120 and 95 give 120.
           int MaxUid = macroUidLast();
           int inherited = base.GetLastUid();
           if (MaxUid > inherited)
               inherited = MaxUid;
           return inherited;
        }

        /// <summary>
        /// Get new shape uid. Once called shape needs to be
        /// submited otherwise would be lost.
        /// </summary>
        /// <returns>
        /// Next available new shape uid.
        /// </returns>
        public override int GetNewUid()
        {
            // macroUidReserve posts a row with the new uid, so the uid is taken in the table at
            // once.
            return macroUidReserve();
        }

       /// <summary>
        /// Save all data into the file or layer.
        /// </summary>
        public override void SaveData()
        {
            Int32 i ;
            DRAROVEL_Shape shp ;
            bool structChanged;
            Boolean err       ;
            uint cnt = 0;
            bool shake = false;

            if (IsReadOnly)
                return ;

            iCodePage     = CodePage     ;
            iOutCodePage  = OutCodePage  ;
            iJoinCodePage = JoinCodePage ;

            // The base save runs before the table is written.
            base.SaveData();

            // The item count is taken here as the progress total.
            var num = Items.Count;

            if( this.Viewer != null )
                this.Viewer.BusyPrepare( this, Format( GIS_RS_BUSY_SAVE, new object[]{ this.Name } ) );
            try
            {
                macroConnect() ;
                // Columns are brought in line with the fields before any shape is written.
                macroTableAlter(this);
                structChanged = true;
                
                ExportStructureToFLD();
                
                err = false ;
                macroUpdateStart() ;
                try
                {
                    for ( i = 0 ; i <= Items.Count - 1; i++ )
                    {
                        shp = Items[i] as DRAROVEL_Shape ;

                        // Only modified items are written. Deleted ones are removed by uid; the
                        // rest are rewritten through macroShapeUpdate.
                        if ( !shp.IsModified )
                            continue ;
                        
                        if (shp.IsDeleted)
                            macroShapeDelete( shp.Uid ) ;
                        else
                        {
                            // structChanged means no shape has been written yet. The first shape
                            // written replaces an empty or whole-world extent before the extent is
                            // widened.
                            if (structChanged)
                            {
                                if ( GisIsNoWorld( this.Extent ) ||
                                     GisIsWholeWorld( this.Extent ) )
                                {
                                    this.Extent = shp.Extent ;
                                }
                                structChanged = false;
                            }

                            this.Extent = GisMaxExtent(this.Extent, shp.Extent);

                            macroShapeUpdate( shp, false );

                            cnt++;
                            // Progress is reported every hundredth written shape, starting with
                            // the first, and a shake stops the save.
                            if ( ( cnt % 100 == 1 ) && (Viewer != null))
                            {
                                Viewer.BusyShake( this, i + 1, num, ref shake );
                                if (shake)
                                    break;
                            }
                        }
                    }
                    // err becomes true only when the loop ends without an exception, including a
                    // stop by shake.
                    err = true ;
                }
                finally
                {
                    // After a finished loop the master record is updated only if a shape was
                    // written, and the items are cleared. The tables are closed and cursor 0's
                    // shape is dropped in either case.
                    if ( err )
                    {
                        if( !structChanged )
                            macroMasterUpdate(Extent, this.DefaultShapeType, Table,
                                DRAROVEL_DimensionType.gisDimensionType2D) ;
                        Items.Clear() ;
                    }
                    macroUpdateEnd() ;
                    FIsModified = false ;
                    cursorSql[0].currShape = null;
                }
            }
            finally
            {
                if( Viewer != null )
                    Viewer.BusyRelease( this ) ;
            }
        }
                

        /// <summary>
        /// Release all connections to the underlaying store. It is not
        /// a CLOSE functionality as it do I/O flush and reopen override. All shapes and
        /// record previously returned are no longer valid.
        ///
        /// </summary>
        public override void Dormant()
        {
            // Closes query slot 0 and both table slots after the base release.
            base.Dormant();

            oGisDb.sqlQueryClose(0) ;
            oGisDb.sqlTableClose(0) ;
            oGisDb.sqlTableClose(1) ;
        }

        /// <summary>
        /// Encode table name for master table query according to IP_LayerSqlAnywhere parameters.
        /// </summary>
        public String TableMaster
        {
            get
            {
                return getTableMaster();
            }
        }

        /// <summary>
        /// Encoded geometry table name.
        /// </summary>
        public String TableConfig
        {
            get
            {
                // Returns the configured table text as given, without encoding.
                return FCurrTable;
            }
        }

        /// <summary>
        /// Encoded geometry table name.
        /// </summary>
        public String TableGeometry
        {
            get
            {
                return getTableGeometry();
            }
        }

        /// <summary>
        /// Encoded feature table name.
        /// </summary>
        public String TableFeatures
        {
            get
            {
                return getTableFeatures() ;
            }
        }

        public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
        {
            // Returns the shared MetaClass instance.
            return DRAROVEL_LayerSqlAnywhereAbstract.MetaClass.fInstance ;
        }
    }
}
