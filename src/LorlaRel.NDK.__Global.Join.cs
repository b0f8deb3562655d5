using System;
using System.Data;
using System.Globalization;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Fields of the tables joined to a vector layer (a .NET data reader or DataTable, or an
    ///   ADO recordset): their names as the layer shows them, the types that can be joined, and
    ///   their values with the text converted between the code pages of the join and the layer.
    ///   Also the default value of a field type and the variant helpers of the field values.
    /// </summary>
    public static partial class __Global
    {
        #region constants

        /// <summary>
        ///   Locale (LCID) in which the names of the virtual fields (GIS_UID, GIS_AREA, ...) are
        ///   compared with a requested name: the invariant locale, so that the comparison does
        ///   not depend on the user's language.
        /// </summary>
        public const int GIS_FIELD_LOCALE_ID = 0x007F;

        /// <summary>
        ///   Prefix that marks the name of a field of the joined table, so that it cannot be
        ///   taken for a field of the layer.
        /// </summary>
        public const string GIS_JOIN_FIELD_PREFIX = "JOIN.";

        #endregion

        #region join field names

        /// <summary>Name under which the layer shows the joined field _name.</summary>
        public static string ToJoinFieldName( string _name )
        {
            return GIS_JOIN_FIELD_PREFIX + _name;
        }

        /// <summary>
        ///   Name of the joined field in its own table: _name without the join prefix (a name
        ///   without the prefix is returned as it is).
        /// </summary>
        public static string FromJoinFieldName( string _name )
        {
            if ( !IsStringEmpty( _name ) &&
                 _name.StartsWith( GIS_JOIN_FIELD_PREFIX, StringComparison.OrdinalIgnoreCase ) )
                return _name.Substring( GIS_JOIN_FIELD_PREFIX.Length );
            return _name;
        }

        /// <summary>
        ///   True if a column of type _type can be joined: texts, numbers, logical values, dates
        ///   and identifiers; not binary data or other objects.
        /// </summary>
        public static bool JoinFieldInfo( Type _type )
        {
            if ( _type == null )
                return false;
            switch ( Type.GetTypeCode( _type ) )
            {
                case TypeCode.String:
                case TypeCode.Char:
                case TypeCode.Boolean:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                case TypeCode.DateTime:
                    return true;
                default:
                    return _type == typeof( Guid );
            }
        }

        /// <summary>
        ///   True if the ADO field _field can be joined (see JoinFieldInfo(Type)).
        /// </summary>
        public static bool JoinFieldInfo( ADODB.Field _field )
        {
            if ( _field == null )
                return false;
            switch ( _field.Type )
            {
                case ADODB.DataTypeEnum.adSmallInt:
                case ADODB.DataTypeEnum.adInteger:
                case ADODB.DataTypeEnum.adSingle:
                case ADODB.DataTypeEnum.adDouble:
                case ADODB.DataTypeEnum.adCurrency:
                case ADODB.DataTypeEnum.adDate:
                case ADODB.DataTypeEnum.adBSTR:
                case ADODB.DataTypeEnum.adBoolean:
                case ADODB.DataTypeEnum.adDecimal:
                case ADODB.DataTypeEnum.adTinyInt:
                case ADODB.DataTypeEnum.adUnsignedTinyInt:
                case ADODB.DataTypeEnum.adUnsignedSmallInt:
                case ADODB.DataTypeEnum.adUnsignedInt:
                case ADODB.DataTypeEnum.adBigInt:
                case ADODB.DataTypeEnum.adUnsignedBigInt:
                case ADODB.DataTypeEnum.adFileTime:
                case ADODB.DataTypeEnum.adGUID:
                case ADODB.DataTypeEnum.adChar:
                case ADODB.DataTypeEnum.adWChar:
                case ADODB.DataTypeEnum.adNumeric:
                case ADODB.DataTypeEnum.adDBDate:
                case ADODB.DataTypeEnum.adDBTime:
                case ADODB.DataTypeEnum.adDBTimeStamp:
                case ADODB.DataTypeEnum.adVarNumeric:
                case ADODB.DataTypeEnum.adVarChar:
                case ADODB.DataTypeEnum.adLongVarChar:
                case ADODB.DataTypeEnum.adVarWChar:
                case ADODB.DataTypeEnum.adLongVarWChar:
                    return true;
                default:
                    return false;
            }
        }

        #endregion

        #region SQL names

        /// <summary>
        ///   _name made a valid SQL (and XML) name: every character that is not a letter, a digit
        ///   or '_' becomes '_', and a name that would begin with a digit (or an empty one) gets
        ///   a leading '_'.
        /// </summary>
        public static string CanonicalSQLName( string _name )
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder( _name ?? "" );
            for ( int i = 0; i < sb.Length; i++ )
                if ( !char.IsLetterOrDigit( sb[i] ) && ( sb[i] != '_' ) )
                    sb[i] = '_';
            if ( ( sb.Length == 0 ) || char.IsDigit( sb[0] ) )
                sb.Insert( 0, '_' );
            return sb.ToString();
        }

        #endregion

        #region join field values

        /// <summary>
        ///   Text of a joined field converted between code pages: the provider decoded the bytes
        ///   of the text with code page _outcp while they are in code page _cp, so the text is
        ///   encoded back with _outcp and decoded with _cp (the same round trip as DRAROVEL_Ini
        ///   makes between its system and GIS code pages). Equal or unset (0 or less) code pages
        ///   and values that are not texts are returned as they are.
        /// </summary>
        private static object convertFieldCP( object _value, int _cp, int _outcp )
        {
            string s = _value as string;
            if ( ( s == null ) || ( s.Length == 0 ) || ( _cp <= 0 ) || ( _outcp <= 0 ) || ( _cp == _outcp ) )
                return _value;
            try
            {
                byte[] bytes = System.Text.Encoding.GetEncoding( _outcp ).GetBytes( s );
                return System.Text.Encoding.GetEncoding( _cp ).GetString( bytes );
            }
            catch ( ArgumentException )
            {
                return _value;
            }
            catch ( NotSupportedException )
            {
                return _value;
            }
        }

        /// <summary>
        ///   Value of the column described by the schema row _schemaRow (a row of
        ///   GetSchemaTable, with its ColumnOrdinal) in the current record of the data reader
        ///   _reader, its text converted from code page _cp (see convertFieldCP).
        /// </summary>
        public static object ConvertNETFieldCP( IDataReader _reader, DataRow _schemaRow, int _cp, int _outcp )
        {
            int ordinal = Convert.ToInt32( _schemaRow["ColumnOrdinal"], CultureInfo.InvariantCulture );
            return convertFieldCP( _reader.GetValue( ordinal ), _cp, _outcp );
        }

        /// <summary>
        ///   Value of the column _col in the row _row of a DataTable, its text converted from
        ///   code page _cp (see convertFieldCP).
        /// </summary>
        public static object ConvertNETFieldCP( DataRow _row, DataColumn _col, int _cp, int _outcp )
        {
            return convertFieldCP( _row[_col], _cp, _outcp );
        }

        /// <summary>
        ///   Value of the ADO field _field (an ADODB.Field) in the current record, its text
        ///   converted from code page _cp (see convertFieldCP). NULL stays DBNull.Value.
        /// </summary>
        public static object ConvertADOFieldCP( object _field, int _cp, int _outcp )
        {
            return convertFieldCP( ( (ADODB.Field)_field ).Value, _cp, _outcp );
        }

        #endregion

        #region field values

        /// <summary>
        ///   Value that a field of type _type has when it holds nothing: an empty text, zero,
        ///   false, or the zero date (30 December 1899, as a Delphi TDateTime of 0).
        /// </summary>
        public static object GisDefaultField( DRAROVEL_FieldType _type )
        {
            switch ( _type )
            {
                case DRAROVEL_FieldType.gisFieldTypeString:
                    return "";
                case DRAROVEL_FieldType.gisFieldTypeNumber:
                case DRAROVEL_FieldType.gisFieldTypeInteger:
                    return 0;
                case DRAROVEL_FieldType.gisFieldTypeFloat:
                    return 0.0;
                case DRAROVEL_FieldType.gisFieldTypeBoolean:
                    return false;
                case DRAROVEL_FieldType.gisFieldTypeDate:
                    return DateTime.FromOADate( 0 );
                default:
                    return Unassigned();
            }
        }

        /// <summary>
        ///   Variant as text for a label or a message: null and NULL give an empty text, other
        ///   values their text (see VarToString).
        /// </summary>
        public static string GetVariantAsString( object _v )
        {
            if ( ( _v == null ) || ( _v is DBNull ) )
                return "";
            return VarToString( _v );
        }

        #endregion
    }
}
