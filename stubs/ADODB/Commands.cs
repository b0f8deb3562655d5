// Part of the stand-in for the ADODB COM library: commands with parameters (ADO Command,
// Parameters, Parameter). As a Recordset does, a Command hands its work on to the ADO.NET
// provider of its connection: Execute runs a DbCommand of the connection (in its open
// transaction) with the appended parameters, bound by name (the name as the text writes it,
// e.g. ":NAME" or "@NAME"), or by position for parameters without a name ('?' markers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ADODB
{
    /// <summary>How the text of a command is read (ADO CommandTypeEnum).</summary>
    public enum CommandTypeEnum
    {
        adCmdUnspecified = -1,
        adCmdText        = 1,
        adCmdTable       = 2,
        adCmdStoredProc  = 4,
        adCmdUnknown     = 8,
        adCmdTableDirect = 512
    }

    /// <summary>Direction of a parameter (ADO ParameterDirectionEnum).</summary>
    public enum ParameterDirectionEnum
    {
        adParamUnknown      = 0,
        adParamInput        = 1,
        adParamOutput       = 2,
        adParamInputOutput  = 3,
        adParamReturnValue  = 4
    }

    /// <summary>Options of Execute (ADO ExecuteOptionEnum).</summary>
    public enum ExecuteOptionEnum
    {
        adOptionUnspecified = -1,
        adExecuteNoRecords  = 128
    }

    /// <summary>Parameter of a command (ADO _Parameter).</summary>
    public interface _Parameter
    {
        /// <summary>Name of the parameter ("" for a positional one).</summary>
        string Name { get; set; }

        /// <summary>Data type.</summary>
        DataTypeEnum Type { get; set; }

        /// <summary>Direction (only input parameters are sent).</summary>
        ParameterDirectionEnum Direction { get; set; }

        /// <summary>Maximum size of a text or binary value.</summary>
        int Size { get; set; }

        /// <summary>Value (DBNull.Value for NULL).</summary>
        object Value { get; set; }

        /// <summary>Appends Val (bytes, or a text) to the value.</summary>
        void AppendChunk( object Val );
    }

    /// <summary>Parameter object (ADO Parameter).</summary>
    public interface Parameter : _Parameter
    {
    }

    /// <summary>Creatable Parameter (ADO ParameterClass).</summary>
    public class ParameterClass : Parameter
    {
        private string name = "";
        private object value = DBNull.Value;

        /// <inheritdoc/>
        public string Name
        {
            get { return name; }
            set { name = value ?? ""; }
        }

        /// <inheritdoc/>
        public DataTypeEnum Type { get; set; }

        /// <inheritdoc/>
        public ParameterDirectionEnum Direction { get; set; } = ParameterDirectionEnum.adParamInput;

        /// <inheritdoc/>
        public int Size { get; set; }

        /// <inheritdoc/>
        public object Value
        {
            get { return value; }
            set { this.value = value ?? DBNull.Value; }
        }

        /// <inheritdoc/>
        public void AppendChunk( object Val )
        {
            if ( ( Val == null ) || ( Val is DBNull ) )
                return;
            byte[] add = Val as byte[];
            if ( add != null )
            {
                byte[] old = value as byte[] ?? new byte[0];
                byte[] res = new byte[old.Length + add.Length];
                Buffer.BlockCopy( old, 0, res, 0, old.Length );
                Buffer.BlockCopy( add, 0, res, old.Length, add.Length );
                value = res;
                return;
            }
            string s = Val as string;
            if ( s != null )
            {
                value = ( value as string ?? "" ) + s;
                return;
            }
            throw Errors.Raise( 3001, "Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another." );
        }

        /// <summary>The DbType that stands for an ADO data type.</summary>
        internal static DbType DbTypeOf( DataTypeEnum _type )
        {
            switch ( _type )
            {
                case DataTypeEnum.adBoolean:          return DbType.Boolean;
                case DataTypeEnum.adTinyInt:          return DbType.SByte;
                case DataTypeEnum.adUnsignedTinyInt:  return DbType.Byte;
                case DataTypeEnum.adSmallInt:         return DbType.Int16;
                case DataTypeEnum.adUnsignedSmallInt: return DbType.UInt16;
                case DataTypeEnum.adInteger:          return DbType.Int32;
                case DataTypeEnum.adUnsignedInt:      return DbType.UInt32;
                case DataTypeEnum.adBigInt:           return DbType.Int64;
                case DataTypeEnum.adUnsignedBigInt:   return DbType.UInt64;
                case DataTypeEnum.adSingle:           return DbType.Single;
                case DataTypeEnum.adDouble:           return DbType.Double;
                case DataTypeEnum.adCurrency:         return DbType.Currency;
                case DataTypeEnum.adDecimal:
                case DataTypeEnum.adNumeric:
                case DataTypeEnum.adVarNumeric:       return DbType.Decimal;
                case DataTypeEnum.adDate:
                case DataTypeEnum.adDBDate:
                case DataTypeEnum.adDBTimeStamp:
                case DataTypeEnum.adFileTime:         return DbType.DateTime;
                case DataTypeEnum.adDBTime:           return DbType.Time;
                case DataTypeEnum.adGUID:             return DbType.Guid;
                case DataTypeEnum.adBinary:
                case DataTypeEnum.adVarBinary:
                case DataTypeEnum.adLongVarBinary:    return DbType.Binary;
                case DataTypeEnum.adChar:
                case DataTypeEnum.adVarChar:
                case DataTypeEnum.adLongVarChar:      return DbType.AnsiString;
                default:                              return DbType.String;
            }
        }
    }

    /// <summary>Parameters of a command (ADO Parameters).</summary>
    public interface Parameters : IEnumerable
    {
        /// <summary>Number of parameters.</summary>
        int Count { get; }

        /// <summary>Parameter by name (string) or by position (number, 0-based).</summary>
        _Parameter this[ object Index ] { get; }

        /// <summary>Adds a parameter (made by CreateParameter) at the end.</summary>
        void Append( object Object );

        /// <summary>Removes the parameter of that name or position.</summary>
        void Delete( object Index );
    }

    internal sealed class ParametersImpl : Parameters
    {
        private readonly List<_Parameter> items = new List<_Parameter>();

        public int Count
        {
            get { return items.Count; }
        }

        private int indexOf( object _index )
        {
            string name = _index as string;
            if ( name != null )
                return items.FindIndex( p => string.Equals( p.Name, name, StringComparison.OrdinalIgnoreCase ) );
            if ( ( _index is IConvertible ) && !( _index is bool ) )
            {
                int i;
                try
                {
                    i = Convert.ToInt32( _index, System.Globalization.CultureInfo.InvariantCulture );
                }
                catch ( Exception )
                {
                    return -1;
                }
                return ( i >= 0 ) && ( i < items.Count ) ? i : -1;
            }
            return -1;
        }

        public _Parameter this[ object Index ]
        {
            get
            {
                int i = indexOf( Index );
                if ( i < 0 )
                    throw Errors.Raise( 3265, "Item cannot be found in the collection corresponding to the requested name or ordinal." );
                return items[i];
            }
        }

        public void Append( object Object )
        {
            _Parameter p = Object as _Parameter;
            if ( p == null )
                throw Errors.Raise( 3001, "Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another." );
            items.Add( p );
        }

        public void Delete( object Index )
        {
            int i = indexOf( Index );
            if ( i < 0 )
                throw Errors.Raise( 3265, "Item cannot be found in the collection corresponding to the requested name or ordinal." );
            items.RemoveAt( i );
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>Command (ADO _Command).</summary>
    public interface _Command
    {
        /// <summary>Connection the command runs on.</summary>
        Connection ActiveConnection { get; set; }

        /// <summary>Text of the command.</summary>
        string CommandText { get; set; }

        /// <summary>How CommandText is read (adCmdText, adCmdTable ...).</summary>
        CommandTypeEnum CommandType { get; set; }

        /// <summary>Seconds to wait for the command (0 = no limit).</summary>
        int CommandTimeout { get; set; }

        /// <summary>Parameters sent with the command.</summary>
        Parameters Parameters { get; }

        /// <summary>A new parameter (to be added with Parameters.Append).</summary>
        _Parameter CreateParameter( string Name = "", DataTypeEnum Type = DataTypeEnum.adEmpty,
                                    ParameterDirectionEnum Direction = ParameterDirectionEnum.adParamInput,
                                    int Size = 0, object Value = null );

        /// <summary>
        ///   Runs the command with its parameters; its rows come back as a Recordset (a closed
        ///   one when it returns none, and with adExecuteNoRecords). Parameters (values given
        ///   here instead of the Parameters collection) is not used: pass Type.Missing.
        /// </summary>
        Recordset Execute( out object RecordsAffected, ref object Parameters, int Options = -1 );
    }

    /// <summary>Command object (ADO Command).</summary>
    public interface Command : _Command
    {
    }

    /// <summary>Creatable Command (ADO CommandClass).</summary>
    public class CommandClass : Command
    {
        private readonly ParametersImpl parameters = new ParametersImpl();

        /// <inheritdoc/>
        public Connection ActiveConnection { get; set; }

        /// <inheritdoc/>
        public string CommandText { get; set; } = "";

        /// <inheritdoc/>
        public CommandTypeEnum CommandType { get; set; } = CommandTypeEnum.adCmdUnknown;

        /// <inheritdoc/>
        public int CommandTimeout { get; set; } = 30;

        /// <inheritdoc/>
        public Parameters Parameters
        {
            get { return parameters; }
        }

        /// <inheritdoc/>
        public _Parameter CreateParameter( string Name = "", DataTypeEnum Type = DataTypeEnum.adEmpty,
                                           ParameterDirectionEnum Direction = ParameterDirectionEnum.adParamInput,
                                           int Size = 0, object Value = null )
        {
            ParameterClass p = new ParameterClass();
            p.Name      = Name;
            p.Type      = Type;
            p.Direction = Direction;
            p.Size      = Size;
            p.Value     = Value;
            return p;
        }

        /// <inheritdoc/>
        public Recordset Execute( out object RecordsAffected, ref object Parameters, int Options = -1 )
        {
            ConnectionClass conn = ActiveConnection as ConnectionClass;
            if ( conn == null )
                throw Errors.Raise( 3709, "The connection cannot be used to perform this operation. It is either closed or invalid in this context." );
            if ( string.IsNullOrEmpty( CommandText ) )
                throw Errors.Raise( 3708, "Parameter object is improperly defined. Inconsistent or incomplete information was provided." );

            int opts = ( Options == -1 ) ? 0 : Options;
            if ( ( CommandType == CommandTypeEnum.adCmdTable ) || ( CommandType == CommandTypeEnum.adCmdTableDirect ) )
                opts |= (int)CommandType;
            using ( DbCommand cmd = conn.CreateCommand( CommandText, opts == 0 ? -1 : opts ) )
            {
                if ( CommandType == CommandTypeEnum.adCmdStoredProc )
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandTimeout = CommandTimeout;
                foreach ( _Parameter p in parameters )
                {
                    if ( ( p.Direction != ParameterDirectionEnum.adParamInput ) &&
                         ( p.Direction != ParameterDirectionEnum.adParamInputOutput ) )
                        continue;
                    DbParameter dp = cmd.CreateParameter();
                    if ( !string.IsNullOrEmpty( p.Name ) )
                        dp.ParameterName = p.Name;
                    if ( p.Type != DataTypeEnum.adEmpty )
                        dp.DbType = ParameterClass.DbTypeOf( p.Type );
                    if ( p.Size > 0 )
                        dp.Size = p.Size;
                    dp.Value = p.Value ?? DBNull.Value;
                    cmd.Parameters.Add( dp );
                }
                return RecordsetClass.Run( cmd, Options, out RecordsAffected );
            }
        }
    }
}
