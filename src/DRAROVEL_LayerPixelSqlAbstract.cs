using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Common base of the pixel layers read from a database (Oracle GeoRaster, ArcSDE
    ///   raster): the database object the layer works through (oGisDB), the SQL parameters of
    ///   the layer (read from its path: a parameter file or the parameter text itself), the
    ///   settings of the SQL dialect and the list of SQL commands that a descendant builds.
    /// </summary>
    [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
    public abstract class DRAROVEL_LayerPixelSqlAbstract : DRAROVEL_LayerPixel
    {
        #region Fields

        /// <summary>
        ///   Database object the layer works through (created by the concrete layer).
        /// </summary>
        protected internal DRAROVEL_DbAbstract oGisDB;

        /// <summary>
        ///   SQL parameters of the layer ("NAME=value").
        /// </summary>
        protected internal DRAROVEL_StringList FSQLParameters;

        /// <summary>
        ///   Settings of the SQL dialect ("NAME=value", see __Global.GetSQLDialect).
        /// </summary>
        protected internal DRAROVEL_StringList FSQLDialectList;

        /// <summary>
        ///   SQL commands, by number (built by prepareCommandList).
        /// </summary>
        protected internal DRAROVEL_StringList FSQLCommands;

        /// <summary>
        ///   Table name, as given by the SQL parameters or set through Table.
        /// </summary>
        protected internal string FCurrTable;

        #endregion

        #region Constructor and destructor

        /// <summary>
        ///   Create the layer.
        /// </summary>
        public DRAROVEL_LayerPixelSqlAbstract() : base()
        {
            FSQLParameters  = new DRAROVEL_StringList();
            FSQLDialectList = new DRAROVEL_StringList();
            FSQLCommands    = new DRAROVEL_StringList();
            FCurrTable      = "";
        }

        /// <inheritdoc/>
        protected override void doDestroy()
        {
            object obj;

            obj = FSQLParameters;  __Global.FreeObject( ref obj ); FSQLParameters  = null;
            obj = FSQLDialectList; __Global.FreeObject( ref obj ); FSQLDialectList = null;
            obj = FSQLCommands;    __Global.FreeObject( ref obj ); FSQLCommands    = null;

            base.doDestroy();
        }

        #endregion

        #region Properties

        /// <summary>
        ///   Table of the layer.
        /// </summary>
        public string Table
        {
            get { return FCurrTable; }
            set { FCurrTable = value ?? ""; }
        }

        #endregion

        #region Commands

        /// <summary>
        ///   Build the SQL commands (FSQLCommands) for the current dialect. A layer that reads
        ///   through its own store has no commands: the list is left empty.
        /// </summary>
        protected virtual void prepareCommandList()
        {
            FSQLCommands.Clear();
        }

        /// <summary>
        ///   Start building the commands: the list gets the commands 0.._last, all empty.
        /// </summary>
        protected internal void initializeCommandList( int _last )
        {
            FSQLCommands.Clear();
            for ( int i = 0; i <= _last; i++ )
                FSQLCommands.Add( "" );
        }

        /// <summary>
        ///   End building the commands: each command is produced from its template with the SQL
        ///   parameters and the dialect settings as variables (see __Global.TemplateProducer).
        /// </summary>
        protected internal void finalizeCommandList()
        {
            DRAROVEL_StringList vars = new DRAROVEL_StringList();
            try
            {
                vars.AddStrings( FSQLParameters );
                vars.AddStrings( FSQLDialectList );
                for ( int i = 0; i < FSQLCommands.Count; i++ )
                    FSQLCommands[ i ] = __Global.TemplateProducer( FSQLCommands[ i ], vars, null, false );
            }
            finally
            {
                object obj = vars;
                __Global.FreeObject( ref obj );
            }
        }

        /// <summary>
        ///   SQL command number _id.
        /// </summary>
        protected internal string getCmd( int _id )
        {
            return FSQLCommands[ _id ];
        }

        /// <summary>
        ///   Names of the raster layers the database holds.
        /// </summary>
        public abstract DRAROVEL_Strings GetAvailableLayers();

        #endregion

        #region Connection

        /// <summary>
        ///   Password (or other template token) _token of the layer, asked through OnPassword
        ///   once and then kept in the password list.
        /// </summary>
        protected internal string passwordCallBack( string _token )
        {
            string lname = !__Global.IsStringEmpty( Name ) ? Name : Table;
            string res = __Global.GisPasswordList().Get( lname, _token );
            if ( __Global.IsStringEmpty( res ) )
            {
                if ( FOnPassword != null )
                    res = FOnPassword( this, new DRAROVEL_TemplateProducerEventArgs( _token ) );
                else
                    res = _token;
                __Global.GisPasswordList().Add( lname, _token, res );
            }
            return res;
        }

        /// <summary>
        ///   First step of a connection: the database provider is initialized, the SQL
        ///   parameters of the path are added to those not set yet, their templates (passwords)
        ///   are produced and the table is taken from the Layer parameter; for _dialect the
        ///   dialect settings are taken from the Dialect parameter and the commands are rebuilt.
        ///   The database object is initialized with the parameters and the dialect settings.
        /// </summary>
        /// <param name="_dialect">take the dialect from the parameters and build the commands</param>
        protected internal void initializeConnect( bool _dialect )
        {
            if ( !oGisDB.IsProviderInitialized )
                oGisDB.InitializeProvider();

            DRAROVEL_StringList tmp = new DRAROVEL_StringList();
            try
            {
                __Global.ReadSQLParamsFromPath( Path, tmp );
                for ( int i = 0; i < tmp.Count; i++ )
                {
                    string name = tmp.get_Names( i );
                    if ( __Global.IsStringEmpty( FSQLParameters.get_Values( name ) ) )
                        FSQLParameters.set_Values( name, tmp.get_ValueFromIndex( i ) );
                }
            }
            finally
            {
                object obj = tmp;
                __Global.FreeObject( ref obj );
            }

            FSQLParameters.Text = __Global.TemplateProducer(
                                    FSQLParameters.Text, null,
                                    new TTemplateProducerCallBack( passwordCallBack ), false
                                  );

            string table = FSQLParameters.get_Values( __Global.GIS_INI_LAYERSQL_LAYER );
            if ( !__Global.IsStringEmpty( table ) )
                FCurrTable = table;

            if ( _dialect )
            {
                FSQLDialectList.Text = __Global.GetSQLDialect(
                                         LorlaRel.RTL.__Global.UpperCase(
                                           FSQLParameters.get_Values( __Global.GIS_INI_DIALECT )
                                         )
                                       );
                oGisDB.sqlInitialize( FSQLParameters, FSQLDialectList );
                prepareCommandList();
            }
            else
                oGisDB.sqlInitialize( FSQLParameters, FSQLDialectList );
        }

        #endregion

        #region MetaClass

        /// <summary>
        ///   Metaclass of the database pixel layers.
        /// </summary>
        [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
        public new class MetaClass : DRAROVEL_LayerPixel.MetaClass
        {
            /// <summary>
            ///   Constructor.
            /// </summary>
            public MetaClass() : base()
            {
            }

            internal static new readonly MetaClass fInstance = new MetaClass();

            /// <summary>
            ///   Instance of the class.
            /// </summary>
            public static new MetaClass Instance
            {
                get { return fInstance; }
            }

            /// <inheritdoc/>
            public override Type ActualType
            {
                get { return typeof( DRAROVEL_LayerPixelSqlAbstract ); }
            }

            /// <summary>
            ///   The class is abstract: no layer of it can be made.
            /// </summary>
            public override object @new()
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_NEWNOTALO ), "", 0 );
            }
        }

        #endregion
    }
}
