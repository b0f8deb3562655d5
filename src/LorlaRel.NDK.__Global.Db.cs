using System;
using System.ComponentModel;
using System.Data.Common;
using System.Reflection;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Helpers of the database drivers: variant conversions of the values they bind, native
    ///   buffers into variant arrays, the date range, the text of the last system error and the
    ///   creation of an empty MS Jet database.
    /// </summary>
    public static partial class __Global
    {
        /// <summary>Earliest date a date value may hold (Delphi MinDateTime, 0001-01-01).</summary>
        public static readonly DateTime MinDateTime = DateTime.MinValue.Date;

        /// <summary>Latest date a date value may hold (Delphi MaxDateTime, 9999-12-31 23:59:59.999).</summary>
        public static readonly DateTime MaxDateTime = new DateTime( 9999, 12, 31, 23, 59, 59, 999 );

        /// <summary>
        ///   Copies _size bytes from the native buffer _ptr into the variant byte array _va, from
        ///   its first element on (at most as many as the array holds; nothing from a null
        ///   buffer).
        /// </summary>
        public static void VarFromPtr( object _va, IntPtr _ptr, int _size )
        {
            byte[] buf = _va as byte[];
            if ( buf == null )
                throw new InvalidCastException( "Variant is not a byte array" );
            int n = Math.Min( _size, buf.Length );
            if ( ( _ptr == IntPtr.Zero ) || ( n <= 0 ) )
                return;
            Marshal.Copy( _ptr, buf, 0, n );
        }

        /// <summary>Text of the last error of the system (Delphi SysErrorMessage(GetLastError)).</summary>
        public static string SystemErrorMessage()
        {
            return new Win32Exception( Marshal.GetLastWin32Error() ).Message;
        }

        /// <summary>Variant as a single-precision number (see VarToDouble).</summary>
        public static float VarToSingle( object _v )
        {
            return (float)LorlaRel.RTL.__Global.VarToDouble( _v );
        }

        /// <summary>
        ///   Variant as a 16-bit integer (see VarToInt64), cut to its low 16 bits as a Delphi
        ///   ordinal conversion does.
        /// </summary>
        public static short VarToInt16( object _v )
        {
            return unchecked( (short)LorlaRel.RTL.__Global.VarToInt64( _v ) );
        }

        /// <summary>
        ///   Variant as a byte (see VarToInt64), cut to its low 8 bits as a Delphi ordinal
        ///   conversion does (True, -1, gives 255).
        /// </summary>
        public static byte VarToByte( object _v )
        {
            return unchecked( (byte)LorlaRel.RTL.__Global.VarToInt64( _v ) );
        }

        /// <summary>
        ///   Creates the new, empty Microsoft Jet (Access) database file _path through ADOX and
        ///   the Jet OLE DB provider (ACE in a 64-bit process) and gives its path. It needs the
        ///   engine: elsewhere than on Windows with the engine installed it raises ADOX's error.
        /// </summary>
        public static string CreateMSJET( string _path )
        {
            DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
            cs["Provider"] = Environment.Is64BitProcess ? "Microsoft.ACE.OLEDB.12.0" : "Microsoft.Jet.OLEDB.4.0";
            cs["Data Source"] = _path;

            ADOX.Catalog cat = new ADOX.CatalogClass();
            object conn = cat.Create( cs.ConnectionString );
            // The catalog keeps the new database open through the connection it gives; it is
            // closed so the file is free for the layer that opens it next.
            if ( conn != null )
                conn.GetType().InvokeMember( "Close", BindingFlags.InvokeMethod, null, conn, null );
            return _path;
        }
    }
}
