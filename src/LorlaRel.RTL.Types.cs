// Runtime library of the port: the small types of the RTL units (replace flags, variant type
// codes and relations, sets of the Helpers unit, Windows messages) and the unit classes that
// callers name (Types, Hash, __Declarations, __Base).
using System;
using System.Collections;
using System.Collections.Generic;

namespace LorlaRel.RTL
{
  /// <summary>
  ///   Options of StringReplace (Delphi TReplaceFlags): rfReplaceAll replaces every occurrence,
  ///   rfIgnoreCase matches without regard to case. Rf_Global is another name of rfReplaceAll;
  ///   All stands for both flags, as a member or as the bit mask 3 of a set.
  /// </summary>
  public enum TReplaceFlag
  {
    rfReplaceAll = 0,
    rfIgnoreCase = 1,
    Rf_Global    = rfReplaceAll,
    All          = 3
  }

  /// <summary>
  ///   Relation of two variants (Delphi TVariantRelationship).
  /// </summary>
  public enum TVariantRelationship
  {
    vrEqual,
    vrLess,
    vrGreater,
    vrNotEqual
  }

  /// <summary>
  ///   Type codes of variants, as __Global.VarType gives them and VarAsType and VarArrayCreate
  ///   take them. Array is a flag added to the code of the elements.
  /// </summary>
  public static class VarType
  {
    public const int Empty    = 0;
    public const int Null     = 1;
    public const int Boolean  = 2;
    public const int Char     = 3;
    public const int SByte    = 4;
    public const int Byte     = 5;
    public const int Int16    = 6;
    public const int UInt16   = 7;
    public const int Int32    = 8;
    public const int UInt32   = 9;
    public const int Int64    = 10;
    public const int UInt64   = 11;
    public const int Single   = 12;
    public const int Double   = 13;
    public const int Decimal  = 14;
    public const int Object   = 15;
    public const int String   = 16;
    public const int DateTime = 17;
    public const int Array    = 0x2000;
  }

  /// <summary>
  ///   The variant type codes of VarType as an enumeration.
  /// </summary>
  public enum DRAROVEL_VarType
  {
    vtEmpty    = VarType.Empty,
    vtNull     = VarType.Null,
    vtBoolean  = VarType.Boolean,
    vtChar     = VarType.Char,
    vtSByte    = VarType.SByte,
    vtByte     = VarType.Byte,
    vtInt16    = VarType.Int16,
    vtUInt16   = VarType.UInt16,
    vtInt32    = VarType.Int32,
    vtUInt32   = VarType.UInt32,
    vtInt64    = VarType.Int64,
    vtUInt64   = VarType.UInt64,
    vtSingle   = VarType.Single,
    vtDouble   = VarType.Double,
    vtDecimal  = VarType.Decimal,
    vtObject   = VarType.Object,
    vtString   = VarType.String,
    vtDateTime = VarType.DateTime,
    DateTime   = VarType.DateTime,
    gisVarTypeDateTime = VarType.DateTime
  }

  /// <summary>
  ///   Kind of a variant's value. The members that are variant type codes have the values of
  ///   VarType; the kinds that only tell apart sources of a value (wide and ANSI characters,
  ///   dates and times alone, C strings) follow them.
  /// </summary>
  public enum TVariantType
  {
    vtEmpty     = VarType.Empty,
    vtNull      = VarType.Null,
    vtBoolean   = VarType.Boolean,
    vtChar      = VarType.Char,
    vtSByte     = VarType.SByte,
    vtByte      = VarType.Byte,
    vtInt16     = VarType.Int16,
    vtUInt16    = VarType.UInt16,
    vtInt32     = VarType.Int32,
    vtUInt32    = VarType.UInt32,
    vtInt64     = VarType.Int64,
    vtUInt64    = VarType.UInt64,
    vtSingle    = VarType.Single,
    vtDouble    = VarType.Double,
    vtDecimal   = VarType.Decimal,
    vtObject    = VarType.Object,
    vtString    = VarType.String,
    vtDateTime  = VarType.DateTime,
    vtWideChar  = 18,
    vtAnsiChar  = 19,
    vtDate      = 20,
    vtTime      = 21,
    vtPAnsiChar = 22
  }

  /// <summary>
  ///   Windows message as PeekMessage gives it (Delphi TMsg).
  /// </summary>
  public struct TMsg
  {
    public IntPtr hwnd;
    public uint   message;
    public IntPtr wParam;
    public IntPtr lParam;
    public uint   time;
    public System.Drawing.Point pt;
  }

  /// <summary>
  ///   Types unit routines called with their unit name.
  /// </summary>
  public static class Types
  {
    /// <summary>Point (_x, _y).</summary>
    public static System.Drawing.Point Point( int _x, int _y )
    {
      return new System.Drawing.Point( _x, _y );
    }
  }

  /// <summary>
  ///   Helpers unit.
  /// </summary>
  public static class Helpers
  {
    /// <summary>
    ///   Set of ordinal values (characters or enumeration members) kept as the bit mask of a
    ///   Delphi set constant: member n is bit n % 8 of byte n / 8.
    /// </summary>
    public sealed class Set<T> : IEnumerable<T> where T : struct
    {
      private readonly byte[] fValue;

      public Set( byte[] _mask )
      {
        fValue = _mask == null ? new byte[0] : (byte[])_mask.Clone();
      }

      private static int ordinal( T _item )
      {
        return Convert.ToInt32( _item );
      }

      private static T member( int _ordinal )
      {
        if ( typeof( T ).IsEnum ) return (T)Enum.ToObject( typeof( T ), _ordinal );
        return (T)Convert.ChangeType( _ordinal, typeof( T ) );
      }

      /// <summary>True when _item is a member.</summary>
      public bool Contains( T _item )
      {
        int i = ordinal( _item );
        return i >= 0 && ( i >> 3 ) < fValue.Length && ( fValue[i >> 3] & ( 1 << ( i & 7 ) ) ) != 0;
      }

      public IEnumerator<T> GetEnumerator()
      {
        for ( int i = 0; i < fValue.Length * 8; i++ )
          if ( ( fValue[i >> 3] & ( 1 << ( i & 7 ) ) ) != 0 ) yield return member( i );
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return GetEnumerator();
      }
    }
  }

  /// <summary>
  ///   Hidden texts of the hash unit: a placeholder made from the number, nothing decoded.
  /// </summary>
  public static class Hash
  {
    public static string __gr( int _id )
    {
      return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
    }
  }

  /// <summary>
  ///   Branch guards of the declarations unit: guard number _id of the obfuscator runtime (the
  ///   comments beside the callers say which answer lets them run).
  /// </summary>
  public static class __Declarations
  {
    public static bool ldr56pzzz3aowvffhd( int _id )
    {
      return eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( _id );
    }
  }

  /// <summary>
  ///   The obfuscator runtime as the base unit names it: hidden texts come back as the
  ///   placeholder of their number.
  /// </summary>
  public static class __Base
  {
    public static class eRcOvOehnaOwWvffFI
    {
      public static class eFWJQUKe0nZ4I7fibS
      {
        public static string eRBOVaylL( int _id )
        {
          return global::eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( _id );
        }
      }
    }
  }
}
