namespace LorlaRel.NDK
{
    /// <summary>
    ///   Kind of the value of a variant, as __Global.GetVariantType tells it. A kind that a .NET
    ///   value can have has the variant type code of LorlaRel.RTL.VarType (and of
    ///   LorlaRel.RTL.TVariantType), so a code converts to it by a cast. The gis-prefixed names
    ///   and the short names are aliases of one value. A .NET string is String (WideString);
    ///   AnsiString and UnicodeString are the Delphi string kinds that callers test beside it,
    ///   which no .NET value has.
    /// </summary>
    public enum DRAROVEL_VariantType
    {
        /// <summary>Null (DBNull).</summary>
        Null = 1,

        /// <summary>Logical value.</summary>
        Boolean = 2,

        /// <summary>32-bit integer.</summary>
        Int = 8,

        /// <summary>Unsigned 32-bit integer.</summary>
        UInt = 9,

        /// <summary>64-bit integer.</summary>
        Int64 = 10,

        /// <summary>Unsigned 64-bit integer.</summary>
        UInt64 = 11,

        /// <summary>Single-precision number.</summary>
        gisVariantTypeFloat = 12,

        /// <summary>Double-precision number.</summary>
        Float = 13,

        /// <summary>Text (a .NET string).</summary>
        String = 16,

        /// <summary>Date and time.</summary>
        DateTime = 17,

        /// <summary>Delphi single-byte (ANSI) string.</summary>
        AnsiString = 23,

        /// <summary>Delphi UnicodeString held apart from String.</summary>
        UnicodeString = 24,

        WideString = String,
        gisVariantTypeBool = Boolean,
        gisVariantTypeInt = Int,
        gisVariantTypeUint = UInt,
        gisVariantTypeInt64 = Int64,
        gisVariantTypeUint64 = UInt64,
        gisVariantTypeDouble = Float,
        gisVariantTypeString = String,
        gisVariantTypeDate = DateTime,
        gisVariantTypeAnsiString = AnsiString,
        gisVarFloat = Float,
        gisVarWideString = String,
        gisVarAnsiString = AnsiString
    }
}
