// Stand-in for the ADOX COM library (Microsoft ADO Extensions for DDL and Security, interop
// assembly "ADOX"), which cannot be had here. The kernel uses ADOX for one job: creating a new,
// empty Microsoft Jet (Access) database (__Global.CreateMSJET). No ADO.NET provider can create a
// Jet database, so Catalog.Create hands the call on to ADOX itself, late-bound through COM
// ("ADOX.Catalog"), where it is registered (Windows). Where it is not, creating a CatalogClass
// fails as the interop assembly fails without a registered ADOX: COMException REGDB_E_CLASSNOTREG.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ADOX
{
    /// <summary>Catalog of a data source: its tables, views, procedures, users (ADOX _Catalog).</summary>
    public interface _Catalog
    {
        /// <summary>
        ///   Creates the new data source that ConnectString names (for Jet: the database file
        ///   of its Data Source) and gives the ADO connection opened on it.
        /// </summary>
        object Create( string ConnectString );
    }

    /// <summary>Catalog object (ADOX Catalog).</summary>
    public interface Catalog : _Catalog
    {
    }

    /// <summary>Creatable Catalog (ADOX CatalogClass).</summary>
    public class CatalogClass : Catalog
    {
        private const int REGDB_E_CLASSNOTREG = unchecked( (int)0x80040154 );

        private readonly object com;

        /// <summary>Creates the registered ADOX catalog; COMException REGDB_E_CLASSNOTREG without one.</summary>
        public CatalogClass()
        {
            Type t;
            try
            {
                t = Type.GetTypeFromProgID( "ADOX.Catalog", false );
            }
            catch ( Exception )
            {
                t = null;
            }
            if ( t == null )
                throw new COMException( "Retrieving the COM class factory for component ADOX.Catalog failed: class not registered.",
                                        REGDB_E_CLASSNOTREG );
            com = Activator.CreateInstance( t );
        }

        /// <inheritdoc/>
        public object Create( string ConnectString )
        {
            try
            {
                return com.GetType().InvokeMember( "Create", BindingFlags.InvokeMethod, null, com,
                                                   new object[] { ConnectString } );
            }
            catch ( TargetInvocationException e )
            {
                if ( e.InnerException != null )
                    throw e.InnerException;
                throw;
            }
        }
    }
}
