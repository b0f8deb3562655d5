/*
 * Caches opened VPF files by path, builds a coverage's feature classes and feature types from its
 * tables, and streams matching rows as features to a DRAROVEL_FileVPF. The VPFCoverage constructor
 * reads the feature class table first and the feature type table second, because each type row is
 * matched to a class by the part of its name before a delimiter. VPFCoverage.ReadAll passes each
 * selected type to VPFFeatureType.ReadAll, which drives a VPFFeatureReader through HasNext and
 * GetCurrent and builds one shape per row. The reader walks the first file of the feature class,
 * filters its rows by feature code, and merges in rows joined from the class's other files before
 * geometry is created.
 */
using System ;
using System.ComponentModel ;
using System.Runtime.CompilerServices ;
using System.Runtime.InteropServices ;
using System.Security ;
using System.Windows.Forms ;
using System.Windows.Forms.Integration ;

using LorlaRel.RTL ;
using LorlaRel.NDK ;

namespace LorlaRel.NDK {
    /**
     * VPF file store.
     */
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class VPFFileStore : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        /// Maps paths to the VPFFile objects loaded for them. The store created these files in
        /// GetFile and frees every one of them in doDestroy.
        /// </summary>
        private DRAROVEL_StringList fileList;

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override void doDestroy()
        {
            object obj ;
            int i ;
            VPFFile vpfFile ;

            // Each cached file is freed before the list, because the loop reads the files through
            // the list.
            for( i = 0; i <= fileList.Count - 1; i++ )
            {
                vpfFile = fileList.get_Objects( i ) as VPFFile ;
                // FreeObject takes a ref object, and C# accepts a ref argument only of the exact
                // declared type. The value therefore goes through obj and is cast back so the
                // result reaches the typed variable.
                obj = vpfFile ;
                __Global.FreeObject( ref obj ) ;
                vpfFile = ( VPFFile ) obj ;
            }

            obj = fileList ;
            __Global.FreeObject( ref obj ) ;
            fileList = ( DRAROVEL_StringList ) obj ;

            base.doDestroy();
        }

        /**
         * Create an instance.
         */
        public VPFFileStore(
        )
        {
            // The list is sorted so that GetFile can look up paths with Find.
            fileList = new DRAROVEL_StringList() ;
            fileList.Sorted = true ;
        }

        /**
        * Get the file with a specified name.
        * If the file has not been loaded yet, it will attempt to load it
        * from the disk. The file must exist in a given directory.
        *
        * <param name="_path">absolute file name</param>
        * <returns>
        * VPFFile loaded from the disk
        * </returns>
        */
        public VPFFile GetFile(
           string _path
        )
        {
            int idx = 0 ;
            VPFFile result = null ;

            // A path already in the list returns its cached file. Since Find runs before
            // AddObject, a path is never added twice.
            if ( fileList.Find( _path, ref idx ) )
            {
                result = fileList.get_Objects( idx ) as VPFFile ;
            }
            else
            {
                // A missing file is not cached and the method returns null, so a later call for
                // the same path checks the disk again.
                if ( LorlaRel.RTL.__Global.FileExists( _path ) )
                {
                    result = new VPFFile( _path ) ;
                    fileList.AddObject( _path, result ) ;
                }
            }

            return result ;
        }

    }

    /**
     * VPF Coverage.
     */
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class VPFCoverage : DRAROVEL_Object
    {
        private string       description ;
        /// <summary>
        /// Classes read from the coverage's feature class table; owned by the coverage and freed in
        /// doDestroy.
        /// </summary>
        private DRAROVEL_ObjectList featureClasses ;
        /// <summary>
        /// Types built in assignFeatureTypes; each one refers to an entry of featureClasses.
        /// </summary>
        private DRAROVEL_ObjectList featureTypes ;
        private VPFLibrary   libInstance ;
        /// <summary>
        /// Coverage directory: the library path passed through GetPathDirSep, followed by the path
        /// field of the coverage row.
        /// </summary>
        private string       covPath ;
        /// <summary>
        /// Id number from the coverage row; it is used only in GetInfo.
        /// </summary>
        private int          parentId;

        /// <summary>
        /// Adds one VPFFeatureClass per row of the feature class table, named by the trimmed name
        /// field. If the table is absent, the list stays empty, and assignFeatureTypes then also
        /// creates no types.
        /// </summary>
        private void assignFeatureClasses( )
        {
            string      cPath ;
            VPFFile     tPathFile;
            DRAROVEL_ObjectList rows ;
            int i ;
            SimpleFeature row;
            string      name ;
            VPFFeatureClass featureClass ;

            cPath = __Global.GetPathDirSep( covPath ) + __Global.FEATURE_CLASSES_FILE;

            if ( !__Global.SafeFileExists( cPath ) )
                return ;

            // The outer finally frees the file even if reading throws. The inner finally frees the
            // row list once the classes are built, since the classes keep only the name and the
            // path.
            tPathFile       = new VPFFile( cPath ) ;
            try
            {
                rows = tPathFile.ReadAllRows() ;

                try
                {
                    for ( i = 0; i <= rows.Count - 1; i++)
                    {
                        row = rows[ i ] as SimpleFeature;

                        name = LorlaRel.RTL.__Global.Trim( row.GetValue( __Global.FCLASS_NAME_FIELD ).AsString );

                        featureClass = new VPFFeatureClass( this, name, covPath );
                        featureClasses.Add( featureClass );
                    }
                }
                finally
                {
                    object tmpObj = rows ;
                    __Global.FreeObject( ref tmpObj ) ;
                    rows = ( DRAROVEL_ObjectList ) tmpObj ;
                }
            }
            finally
            {
                object tmpObj = tPathFile ;
                __Global.FreeObject( ref tmpObj ) ;
                tPathFile = ( VPFFile ) tmpObj ;
            }

        }

        /// <summary>
        /// Depends on featureClasses being filled already, because every type must attach to an
        /// existing class.
        /// </summary>
        private void assignFeatureTypes()
        {
            string  fPath;
            VPFFile tPathFile;
            DRAROVEL_ObjectList rows;
            int i, j;
            SimpleFeature row;
            string faccCode,type ;
            bool toIgnore;
            VPFFeatureClass featureClass ;
            VPFFeatureType featureType ;

            fPath = __Global.GetPathDirSep( covPath ) + __Global.FEATURE_TYPES_FILE;

            // With no feature type table, each class gets one type without a feature code, so its
            // reader later accepts every row of the class.
            if ( !LorlaRel.RTL.__Global.FileExists( fPath ) )
            {
                for ( j = 0; j <= featureClasses.Count - 1; j++)
                {
                    featureClass = featureClasses[j] as VPFFeatureClass;
                    featureType = new VPFFeatureType( featureClass );
                    featureTypes.Add( featureType );
                }
                return;
            }

            tPathFile = new VPFFile( fPath ) ;
            try
            {
                rows = tPathFile.ReadAllRows();

                try
                {
                    for ( i = 0; i <= rows.Count - 1; i++)
                    {
                        row = rows[ i ] as SimpleFeature;

                        faccCode = LorlaRel.RTL.__Global.Trim( row.GetValue( __Global.FTYPE_FACC_CODE_FIELD ).AsString ) ;

                        toIgnore = true;
                        // Only the first two entries of ALLOWED_FCODE_ATTRIBUTES are checked,
                        // against the lowercased attribute column. Rows about any other attribute
                        // are skipped, so each row kept here describes one feature code value.
                        for( j = 0; j <= 1; j++)
                            if ( LorlaRel.RTL.__Global.LowerCase( faccCode ) == __Global.ALLOWED_FCODE_ATTRIBUTES[ j ] )
                                toIgnore = false;

                        if ( toIgnore == true )
                            continue ;

                        type = LorlaRel.RTL.__Global.Trim( row.GetValue( __Global.FTYPE_FTYPE_FIELD ).AsString ) ;

                        // Takes the part of the type field before FEATURE_CLASS_DELIMITER. The
                        // length is Pos minus StringFirst, so if five characters come before the
                        // delimiter, the name is those five characters, whatever the base of the
                        // indexes.
                        string name = LorlaRel.RTL.__Global.Copy( type, __Global.StringFirst(), LorlaRel.RTL.__Global.Pos( __Global.FEATURE_CLASS_DELIMITER,
                                                                                      type ) - __Global.StringFirst() );

                        // j is reused here. The first class whose TypeName equals the name gets a
                        // type built from this row, and a row that matches no class is dropped.
                        for ( j = 0; j <= featureClasses.Count - 1; j++)
                        {
                            featureClass = featureClasses[j] as VPFFeatureClass;

                            if ( name == featureClass.TypeName )
                            {
                                featureType = new VPFFeatureType( featureClass, row ) ;
                                featureTypes.Add( featureType );
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    object tmpObj = rows ;
                    __Global.FreeObject( ref tmpObj );
                    rows = ( DRAROVEL_ObjectList ) tmpObj ;
                }
            }
            finally
            {
                object tmpObj = tPathFile ;
                __Global.FreeObject( ref tmpObj ) ;
                tPathFile = ( VPFFile ) tmpObj ;
            }

        }

        protected string getName() 
        {
            // The coverage name is the last segment of covPath.
            return LorlaRel.RTL.__Global.ExtractFileName( covPath ) ;
        }

        protected int getFeatureClassCount()
        {
            return featureClasses.Count ;
        }

        protected VPFFeatureClass getFeatureClass(int _idx)
        {
            VPFFeatureClass result ;

            // An index out of range returns null instead of throwing; getFeatureType behaves the
            // same way.
            if ( ( _idx >= 0 ) && ( _idx < featureClasses.Count ) )
            {
                result = featureClasses[_idx] as VPFFeatureClass;
            }
            else
            {
                result = null ;
            }

            return result ;
        }

        protected int getFeatureTypeCount()
        {
            return featureTypes.Count ;
        }

        protected VPFFeatureType getFeatureType(int _idx)
        {
            VPFFeatureType result ;

            if ( ( _idx >= 0 ) && ( _idx < featureTypes.Count ) )
            {
                result = featureTypes[_idx] as VPFFeatureType ;

            }
            else
            {
                result = null ;
            }

            return result ;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override void doDestroy()
        {
            object obj ;

            // Both lists are freed with the same ref object round trip. libInstance is left alone
            // because the coverage does not own its library.
            obj = featureClasses ;
            __Global.FreeObject( ref obj ) ;
            featureClasses = ( DRAROVEL_ObjectList ) obj ;

            obj = featureTypes ;
            __Global.FreeObject( ref obj ) ;
            featureTypes = ( DRAROVEL_ObjectList ) obj ;

            base.doDestroy();
        }

        /**
         * Create an instance.
         *
         * <param name="_library">parent library object</param>
         * <param name="_feature">feature from a table
         * containing the name of the coverage and path </param>
         * <param name="_path">path of the library</param>
         */
        public VPFCoverage(
            VPFLibrary   _library,
            SimpleFeature _feature,
            string       _path
        )
        {
            // The lists must exist before the two assign calls below, which add to them.
            featureClasses   = new DRAROVEL_ObjectList() ;
            featureTypes     = new DRAROVEL_ObjectList() ;

            parentId    = _feature.GetValue( __Global.COV_ID_NUM_FIELD ).AsInteger ;
            libInstance = _library ;
            description = _feature.GetValue( __Global.COV_DESC_FIELD ).AsString ;
            // _feature is read only here, for the id, the description and the path; the coverage
            // keeps no reference to it.
            covPath     = __Global.GetPathDirSep( _path ) + _feature.GetValue ( __Global.COV_PATH_FIELD ).AsString ;

            // The order matters: called the other way round, assignFeatureTypes would find no
            // classes and featureTypes would stay empty.
            assignFeatureClasses();
            assignFeatureTypes();
        }

        /**
         * Read data of a coverage.
         *
         * <param name="_parent">parent object</param>
         * <param name="_abort">true if need to abort reading</param>
         */
        public void ReadAll(
           DRAROVEL_FileVPF _parent ,
           ref bool         _abort
        )
        {
            int i ;

            __Global.Log( __Global.LOG_VAL7 + Name );

            for ( i = 0; i <= FeatureTypeCount - 1; i++)
            {
                // An empty Feature on the parent reads every type. Otherwise only types whose
                // TableName equals Feature are read, and the rest are skipped.
                if(  __Global.IsStringEmpty(  _parent.Feature ) )
                    get_FeatureType( i ).ReadAll( _parent, ref _abort ) ;
                else {
                    if ( get_FeatureType( i ).TableName != _parent.Feature )
                        continue ;
                    get_FeatureType( i ).ReadAll( _parent, ref _abort );
                }

                // _abort is checked after each type that was read. Skipped types reach continue
                // before this check.
                if ( _abort )
                    break;
            }
        }

        /**
         * Get general info about the Coverage.
         *
         * <returns>
         * string containing general Coverage information
         * </returns>
         */
        public string GetInfo()
        {
            string result = "";
            int i ;

            {
                // The header comes from COV_INFO with name, description, id and type count. Each
                // type's GetInfo already ends in CRLF and another CRLF is added, so the type lines
                // are separated by blank lines.
                result = LorlaRel.RTL.__Global.Format( __Global.COV_INFO, new object[] { Name, Description, parentId,
                    featureTypes.Count } );

                for ( i = 0; i <= featureTypes.Count - 1; i++)
                    result = result + ( featureTypes[ i ] as VPFFeatureType ).GetInfo() + "\r\n" ;
            }

            return result;

        }

        /**
         * Name of the coverage.
         */
        public string Name {
            get{
                return getName();
            }
        }

        /**
         * Description of the coverage.
         */
        public string Description {
            get{
                return description;
            }
        }

        /**
         * A count of levels.
         */
        public int FeatureClassCount {
            get{
                return getFeatureClassCount();
            }
        }

        /**
         * Level object.
         */
        [IndexerName("FeatureClass")]
        public VPFFeatureClass this[int _idx] {
            get {
                return getFeatureClass(_idx);
            }
        }

        /**
         * Amount of feature types.
         */
        public int FeatureTypeCount {
            get{
                return getFeatureTypeCount();
            }
        }

        /**
        * Get the feature type definition.
        * <param name="_idx">Index of the feature type.
        * <paramref name="_idx"/> must not be negative.
        * </param>
        */
        public VPFFeatureType get_FeatureType(
            int _idx
        )
        {
            return getFeatureType(_idx);
        }

        /**
         * Library object.
         */
        public VPFLibrary VLibrary {
            get{
                return libInstance;
            }
        }

    }

    /**
     * VPF feature type.
     */
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class VPFFeatureType
    {
        /// <summary>
        /// Feature code the reader filters on. Empty means every row of the class is accepted.
        /// </summary>
        private string fACCCode;
        /// <summary>
        /// The class type name in upper case, followed by "_" and the code when the type is built
        /// from a row.
        /// </summary>
        private string type;
        /// <summary>
        /// Compared by VPFCoverage.ReadAll against the feature the parent asks for.
        /// </summary>
        private string tableName;
        private string description;
        private VPFFeatureClass parentClass;
        /// <summary>
        /// Both constructors copy this from the class.
        /// </summary>
        private DRAROVEL_ShapeType shapeType;

        /**
         * Create an instance.
         * <param name="_featureClass">Feature class that the type belongs to </param>
         */
        public VPFFeatureType(
            VPFFeatureClass _featureClass
        )
        {
            // Used when the coverage has no feature type table. The table name and description
            // come from the class, and the empty code turns off the row filter.
            parentClass = _featureClass;
            fACCCode    = "" ;
            type        = LorlaRel.RTL.__Global.UpperCase( _featureClass.TypeName );
            tableName   = _featureClass.TableName ;
            description = _featureClass.TypeName ;
            shapeType   = _featureClass.ShapeType ;
        }

        /**
         * Create an instance from a row of the value description table.
         * <param name="_featureClass">Feature class that the type belongs to </param>
         * <param name="_row">row with the table, the feature code (value) and its description</param>
         */
        public VPFFeatureType(
            VPFFeatureClass _featureClass,
            SimpleFeature   _row
        )
        {
            // One type for each feature code of the class: its name carries the code.
            parentClass = _featureClass;
            fACCCode    = LorlaRel.RTL.__Global.Trim( _row.GetValue( "value" ).AsString ) ;
            // For example, class type name "road" and code value "X1" give TypeName "ROAD_X1".
            type        = LorlaRel.RTL.__Global.UpperCase( _featureClass.TypeName ) + "_" + fACCCode ;
            // Holds the whole type field, delimiter included, unlike the shortened name that
            // assignFeatureTypes matched against the class.
            tableName   = LorlaRel.RTL.__Global.Trim( _row.GetValue( __Global.FTYPE_FTYPE_FIELD ).AsString ) ;
            description = LorlaRel.RTL.__Global.Trim( _row.GetValue( "description" ).AsString ) ;
            shapeType   = _featureClass.ShapeType ;
        }

        /**
         * Read all data of the feature type.
         * <param name="_parent">Parent object</param>
         * <param name="_abort">True if need to abort</param>
         **/
        public void ReadAll(
           DRAROVEL_FileVPF _parent ,
           ref bool         _abort
        )
        {
            VPFFeatureReader fReader;
            SimpleFeature row;
            int i = 0;

            // BusyPos advances by one per type before its rows are read, and the busy event is
            // raised with the parent's BusyCount.
            _parent.BusyPos = _parent.BusyPos + 1;
            _parent.FOnBusy( _parent, new DRAROVEL_BusyEventArgs( _parent.BusyPos, _parent.BusyCount, _abort ) );

            fReader = new VPFFeatureReader( this ) ;
            try
            {
                // Each HasNext moves the reader to the next matching row. GetCurrent marks that
                // row as consumed.
                for( ; ; )
                {
                    if ( !fReader.HasNext() )
                        break ;

                    row = fReader.GetCurrent() ;

                    i++;
                    // The layer is set only on the first row, so a type with no matching rows
                    // creates no layer. Its name is the coverage name, COV_CLA_SEPARATOR, then
                    // TypeName.
                    if ( i == 1)
                        _parent.FOnSetLayer( string.Concat( FeatureClass.Coverage.Name,
                                                     __Global.COV_CLA_SEPARATOR   ,
                                                     TypeName ),
                                             string.Concat( FeatureClass.Coverage.Description,
                                                     " : " ,
                                                     Description ),
                                             shapeType ) ;

                    // GetCurrent returns the reader's single reused feature, so the shape must be
                    // built before the next HasNext refills it.
                    row.BuildShape( _parent );
                }
            }
            finally
            {
                // The reader is freed even if building a shape throws.
                object tmpObj = fReader ;
                __Global.FreeObject( ref tmpObj ) ;
                fReader = ( VPFFeatureReader ) tmpObj ;
            }

        }

        /**
         * Get general information about the feature type.
         * <returns>
         * Info string
         * </returns>
         */
        public string GetInfo()
        {
            return TableName + ": Feature type: " + TypeName + "\r\n";
        }

        /**
         * Feature code used as a filter criterion when reading features.
         */
        public string FaccCode {
            get{
                return fACCCode;
            }
        }

        /**
         * Type.
         */
        public string TypeName {
            get{
                return type;
            }
        }

        /**
         * Table name.
         */
        public string TableName {
            get{
                return tableName;
            }
        }

        /**
         * Description.
         */
        public string Description {
            get{
                return description;
            }
        }

        /**
         * Parent feature class object.
         */
        public VPFFeatureClass FeatureClass {
            get{
                return parentClass;
            }
        }

    }

    /**
     * VPF feature reader.
     * All existing rows in a given FC will be read.
     */
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class VPFFeatureReader : DRAROVEL_Object
    {
        /// <summary>
        /// True when the last ReadNext left a matching row in feature; HasNext returns it.
        /// </summary>
        private bool     hasRows ;
        /// <summary>
        /// True at start and after GetCurrent, telling HasNext to advance to a new row.
        /// </summary>
        private bool     newFeature ;
        /// <summary>
        /// The one feature object filled for every row and handed out by GetCurrent; freed in
        /// doDestroy.
        /// </summary>
        private SimpleFeature   feature;
        /// <summary>
        /// Raw row from the primary file, freed at the end of every ReadNext.
        /// </summary>
        private SimpleFeature   tmpRow;
        private VPFFeatureType  parentType;

        /// <summary>
        /// Clears feature, copies in the primary row, then copies each joined row in JoinList
        /// order. The class's geometry factory then builds geometry from the merged values.
        /// </summary>
        private void addConnectedFeatures
                                ( VPFFile _file, SimpleFeature _row )
        {
            {
                DRAROVEL_ObjectList rows = GetConnected( _file, _row );
                try
                {
                    feature.ClearValues();
                    feature.CopyValues( _row );

                    int i ;
                    for ( i = 0; i <= rows.Count - 1; i++)
                        feature.CopyValues( rows[ i ] as SimpleFeature );
                    parentType.FeatureClass.GeometryFactory.CreateGeometry( parentType, feature ) ;
                }
                finally
                {
                    // The joined row list is freed once its values have gone into feature.
                    object tmpObj = rows ;
                    __Global.FreeObject( ref tmpObj ) ;
                    rows = ( DRAROVEL_ObjectList ) tmpObj ;
                }
            }

        }

        /// <summary>
        /// Follows each join pair of the feature class. A pair is skipped when a column is null,
        /// when no file of the class holds one of its columns, or when the row has no value for
        /// column1. For example, a value of 42 leads to t2.GetRowFromId(column2.Name, 42), and only
        /// found rows are added.
        /// </summary>
        private DRAROVEL_ObjectList GetConnected( VPFFile _file,  SimpleFeature _row)
        {
            ColumnPair pair;
            VPFFile t1, t2 ;
            int i;
            FieldValue fv;
            DRAROVEL_ObjectList list ;

            {
                list = new DRAROVEL_ObjectList();

                for ( i = 0; i <= parentType.FeatureClass.JoinList.Count - 1; i++)
                {
                    pair = parentType.FeatureClass.JoinList[ i ] as ColumnPair;

                    if ( ( pair.column1 == null ) || ( pair.column2 == null ) )
                        continue ;

                    t1 = GetFileWithColumn( pair.column1 );
                    t2 = GetFileWithColumn( pair.column2 );

                    if ( ( t1 == null ) || ( t2 == null ) || ( pair.column1 == null ) ||
                         ( pair.column2 == null ) )
                    {
                        continue ;
                    }

                    fv = _row.GetValue( pair.column1.Name ) ;

                    if ( fv == null )
                    {
                        continue;
                    }

                    int id = fv.AsInteger ;

                    // Joins whose target is the primary file being read are not followed.
                    if ( t2 != _file )
                    {
                        SimpleFeature row = t2.GetRowFromId( pair.column2.Name, id ) ;
                        if ( row != null )
                            list.Add( row );
                    }
                }
            }
            return list ;
        }

        /// <summary>
        /// Returns the first file in FileList that has a column of this name, or null. When two
        /// files share a column name, the earlier one wins.
        /// </summary>
        private VPFFile GetFileWithColumn( VPFColumn _column)
        {
            int i ;
            VPFFile file, result ;

            result = null;

            for ( i = 0; i <= parentType.FeatureClass.FileList.Count - 1; i++)
            {
                file = parentType.FeatureClass.FileList[ i ] as VPFFile;

                if ( ( file != null ) && ( file.GetColumn( _column.Name ) != null ) )
                {
                    result = file;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        protected override void doDestroy()
        {
            // The reader owns feature, so a caller must not keep the object from GetCurrent after
            // the reader is freed.
            feature.ClearValues();
            object tmpObj = feature ;
            __Global.FreeObject( ref tmpObj ) ;
            feature = ( SimpleFeature ) tmpObj ;

            base.doDestroy();
        }

        /**
         * Create an instance.
         * <param name="_type">Parent type</param>
         */
        public VPFFeatureReader(
            VPFFeatureType _type
        )
        {
            parentType = _type;
            // Both flags start true so the first HasNext call reads.
            hasRows    = true;
            newFeature = true;

            feature = new SimpleFeature();
            tmpRow = null;
        }

        /**
         * Do we have a next feature.
         *
         * <returns>
         * True if the feature was read
         * </returns>
         */
        public bool HasNext(

        )
        {
            // ReadNext returns true only for a row the filter rejected. This loop therefore skips
            // those rows and stops on a match (hasRows true) or at the end of the file (hasRows
            // false). Clearing newFeature makes repeated HasNext calls without GetCurrent return
            // the same answer without reading.
            if ( newFeature )
            {
                while ( ReadNext() )
                    {}
                newFeature = false ;
            }
            return hasRows ;
        }

        /**
         * Read next feature.
         *
         * <returns>
         * True if feature was read
         * </returns>
        */
        public bool ReadNext(
        )
        {
            VPFFile parent;
            int i;
            FieldValue fv;
            bool result = true;

            // FileList[0] is the primary table whose rows drive the iteration; the other files are
            // reached only through joins.
            parent = ( parentType.FeatureClass.FileList[ 0 ] as VPFFile );

            // Cleared before reading, so when the file is exhausted HasNext reports false.
            hasRows = false;
            tmpRow = null;

            if ( parent.HasNext() )
            {
                tmpRow = parent.ReadFeature() ;
            }

            try
            {
                if ( tmpRow == null )
                {
                    hasRows = false;
                result = false;
                }
                else {

                    i = 0 ;
                    fv = null ;
                    // fv becomes the value of the first entry of the whole
                    // ALLOWED_FCODE_ATTRIBUTES array that the row has, or stays null.
                    while ( ( fv == null ) && ( i < __Global.ALLOWED_FCODE_ATTRIBUTES.Length ) )
                    {
                        fv = tmpRow.GetValue( __Global.ALLOWED_FCODE_ATTRIBUTES[ i ] );
                        i++;
                    }

                    // A type without a code accepts every row. Otherwise the trimmed value must
                    // equal FaccCode exactly: " X1 " matches "X1", and a row with no code
                    // attribute is rejected.
                    if ( __Global.IsStringEmpty( parentType.FaccCode ) ||
                         ( ( fv != null ) && ( parentType.FaccCode == LorlaRel.RTL.__Global.Trim( fv.AsString ) ) ) )
                    {
                        addConnectedFeatures( parent, tmpRow );
                        hasRows = true;
                        // Returning false on a match is what stops the skip loop in HasNext.
                        result = false;
                    }
                }
            }
            finally
            {
                // tmpRow is freed on every path, so only feature carries the row past this call.
                object tmpObj = tmpRow ;
                __Global.FreeObject( ref tmpObj ) ;
                tmpRow = ( SimpleFeature ) tmpObj ;
            }

            return result;
        }

        /**
         * Reset the reader.
         */
        public void Reset()
        {
            VPFFile parent;

            // Rewinds only the primary file; hasRows and newFeature keep their values.
            parent = ( parentType.FeatureClass.FileList[ 0 ] as VPFFile );
            parent.Reset();
        }

        /**
         * Get current feature.
         * <returns>
         * @see LorlaRel.NDK.SimpleFeature
         * </returns>
         */
        public SimpleFeature GetCurrent()
        {
            // Marks the current row consumed so that the next HasNext advances. The same object is
            // returned every time.
            newFeature = true;
            return feature;
        }

    }

}
