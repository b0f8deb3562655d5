// Stand-in for the DAO COM library (Microsoft Data Access Objects, interop assembly "dao"), which
// cannot be had here. The kernel uses DAO for one job only: setting the Jet-specific properties of
// the fields of a table in an Access/Excel file (OLEType, Description, ...), which no ADO.NET
// provider can reach. So this stand-in hands the calls on to the DAO engine itself, late-bound
// through COM ("DAO.DBEngine.120", else "DAO.DBEngine.36"), where one is registered (Windows with
// Office or the Access Database Engine). Where none is, creating a DBEngineClass fails as the
// interop assembly fails without a registered engine: COMException REGDB_E_CLASSNOTREG.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DAO
{
    /// <summary>Kind of workspace (DAO WorkspaceTypeEnum).</summary>
    public enum WorkspaceTypeEnum
    {
        dbUseODBC = 1,
        dbUseJet  = 2
    }

    /// <summary>Prompting of the ODBC driver manager (DAO DriverPromptEnum).</summary>
    public enum DriverPromptEnum
    {
        dbDriverComplete         = 0,
        dbDriverNoPrompt         = 1,
        dbDriverPrompt           = 2,
        dbDriverCompleteRequired = 3
    }

    /// <summary>Data type of a field or property (DAO DataTypeEnum).</summary>
    public enum DataTypeEnum
    {
        dbBoolean        = 1,
        dbByte           = 2,
        dbInteger        = 3,
        dbLong           = 4,
        dbCurrency       = 5,
        dbSingle         = 6,
        dbDouble         = 7,
        dbDate           = 8,
        dbBinary         = 9,
        dbText           = 10,
        dbLongBinary     = 11,
        dbMemo           = 12,
        dbGUID           = 15,
        dbBigInt         = 16,
        dbVarBinary      = 17,
        dbChar           = 18,
        dbNumeric        = 19,
        dbDecimal        = 20,
        dbFloat          = 21,
        dbTime           = 22,
        dbTimeStamp      = 23,
        dbAttachment     = 101,
        dbComplexByte    = 102,
        dbComplexInteger = 103,
        dbComplexLong    = 104,
        dbComplexSingle  = 105,
        dbComplexDouble  = 106,
        dbComplexGUID    = 107,
        dbComplexDecimal = 108,
        dbComplexText    = 109
    }

    /// <summary>A DAO object of the engine, reached by late binding.</summary>
    public abstract class ComObject
    {
        internal readonly object Com;

        internal ComObject( object _com )
        {
            Com = _com;
        }

        internal object Call( string _name, params object[] _args )
        {
            return invoke( BindingFlags.InvokeMethod, _name, _args );
        }

        internal object Get( string _name, params object[] _args )
        {
            return invoke( BindingFlags.GetProperty, _name, _args );
        }

        private object invoke( BindingFlags _kind, string _name, object[] _args )
        {
            try
            {
                return Com.GetType().InvokeMember( _name, _kind, null, Com, _args );
            }
            catch ( TargetInvocationException e )
            {
                if ( e.InnerException != null )
                    throw e.InnerException;
                throw;
            }
        }
    }

    /// <summary>The DAO engine (DAO DBEngineClass).</summary>
    public class DBEngineClass : ComObject
    {
        private const int REGDB_E_CLASSNOTREG = unchecked( (int)0x80040154 );

        /// <summary>Starts the registered DAO engine; COMException REGDB_E_CLASSNOTREG without one.</summary>
        public DBEngineClass()
            : base( create() )
        {
        }

        private static object create()
        {
            foreach ( string progId in new[] { "DAO.DBEngine.120", "DAO.DBEngine.36" } )
            {
                Type t;
                try
                {
                    t = Type.GetTypeFromProgID( progId, false );
                }
                catch ( Exception )
                {
                    t = null;
                }
                if ( t != null )
                    return Activator.CreateInstance( t );
            }
            throw new COMException( "Retrieving the COM class factory for component DAO.DBEngine failed: class not registered.",
                                    REGDB_E_CLASSNOTREG );
        }

        /// <summary>New workspace of the engine for the user UserName.</summary>
        public Workspace CreateWorkspace( string Name, string UserName, string Password, object UseType )
        {
            object type = UseType is Enum ? (object)Convert.ToInt32( UseType ) : UseType;
            return new Workspace( Call( "CreateWorkspace", Name, UserName, Password, type ) );
        }
    }

    /// <summary>Session of the engine (DAO Workspace).</summary>
    public class Workspace : ComObject
    {
        internal Workspace( object _com ) : base( _com )
        {
        }

        /// <summary>Opens the database Name (a file, or the source of an ODBC/ISAM Connect string).</summary>
        public Database OpenDatabase( string Name, object Options, object ReadOnly, object Connect )
        {
            object options = Options is Enum ? (object)Convert.ToInt32( Options ) : Options;
            return new Database( Call( "OpenDatabase", Name, options, ReadOnly, Connect ) );
        }

        /// <summary>Closes the workspace.</summary>
        public void Close()
        {
            Call( "Close" );
        }
    }

    /// <summary>Open database (DAO Database).</summary>
    public class Database : ComObject
    {
        internal Database( object _com ) : base( _com )
        {
        }

        /// <summary>Definitions of the tables of the database.</summary>
        public TableDefs TableDefs
        {
            get { return new TableDefs( Get( "TableDefs" ) ); }
        }

        /// <summary>Closes the database.</summary>
        public void Close()
        {
            Call( "Close" );
        }
    }

    /// <summary>Table definitions of a database (DAO TableDefs).</summary>
    public class TableDefs : ComObject
    {
        internal TableDefs( object _com ) : base( _com )
        {
        }

        /// <summary>Table definition by name or position.</summary>
        public TableDef this[ object Item ]
        {
            get { return new TableDef( Get( "Item", Item ) ); }
        }
    }

    /// <summary>Definition of a table (DAO TableDef).</summary>
    public class TableDef : ComObject
    {
        internal TableDef( object _com ) : base( _com )
        {
        }

        /// <summary>Fields of the table.</summary>
        public Fields Fields
        {
            get { return new Fields( Get( "Fields" ) ); }
        }
    }

    /// <summary>Fields of a table definition (DAO Fields).</summary>
    public class Fields : ComObject
    {
        internal Fields( object _com ) : base( _com )
        {
        }

        /// <summary>Field by name or position.</summary>
        public Field this[ object Item ]
        {
            get { return new Field( Get( "Item", Item ) ); }
        }
    }

    /// <summary>Field of a table definition (DAO Field).</summary>
    public class Field : ComObject
    {
        internal Field( object _com ) : base( _com )
        {
        }

        /// <summary>Properties of the field.</summary>
        public Properties Properties
        {
            get { return new Properties( Get( "Properties" ) ); }
        }

        /// <summary>New user-defined property Name of type Type with the value Value (not yet appended).</summary>
        public Property CreateProperty( object Name, object Type, object Value, object DDL )
        {
            object type = Type is Enum ? (object)Convert.ToInt32( Type ) : Type;
            return new Property( Call( "CreateProperty", Name, type, Value, DDL ) );
        }
    }

    /// <summary>Properties of a DAO object (DAO Properties).</summary>
    public class Properties : ComObject
    {
        internal Properties( object _com ) : base( _com )
        {
        }

        /// <summary>Appends a property made by CreateProperty, which stores it in the database.</summary>
        public void Append( object Object )
        {
            ComObject p = Object as ComObject;
            Call( "Append", p != null ? p.Com : Object );
        }
    }

    /// <summary>Property of a DAO object (DAO Property).</summary>
    public class Property : ComObject
    {
        internal Property( object _com ) : base( _com )
        {
        }
    }
}
