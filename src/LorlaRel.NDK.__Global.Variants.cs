namespace LorlaRel.NDK
{
    using System;

    public static partial class __Global
    {
        /// <summary>
        ///   Variant equality (Delphi "=" on variants): numbers as numbers, dates as dates,
        ///   strings case-sensitively; two unassigned or two Null values are equal.
        /// </summary>
        public static bool VarEqual( object _a, object _b )
        {
            return LorlaRel.RTL.__Global.VarCompareRel( _a, _b ) == LorlaRel.RTL.TVariantRelationship.vrEqual;
        }

        /// <summary>
        ///   True if the variant holds text (a string or a character).
        /// </summary>
        public static bool IsVariantString( object _v )
        {
            return ( _v is string ) || ( _v is char );
        }
    }
}
