// Runtime library of the port: the Delphi "set of" type. A set holds ordinal values (members of
// an enumeration, characters, small integers); it is kept as the bit mask that Delphi itself
// uses for a set constant, so the byte tables that the ported code writes
// (new Set<E>(new byte[] { 2 }) ...) mean what they meant in Delphi: member n is bit n % 8 of
// byte n / 8 ({ 2 } = { 1 }, { 0, 1 } = { 8 }, { 6 } = { 1, 2 }).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace LorlaRel.RTL
{
  /// <summary>
  ///   Function handed a value of type T and giving a value of type TResult (used to convert a
  ///   set member to its ordinal and back).
  /// </summary>
  public delegate TResult SetFunc<in T, out TResult>( T _value );

  /// <summary>
  ///   Delphi set of an ordinal type T (enumeration, char, byte, integer). The value is a bit
  ///   mask: member n is bit n % 8 of byte n / 8. Operators give new sets: + union, - difference,
  ///   * intersection, == and != equality, &lt;= subset, &gt;= superset. A null set stands for the
  ///   empty set everywhere (default(Set&lt;T&gt;) is the empty set).
  /// </summary>
  [Serializable]
  public sealed class Set<T> : IEnumerable<T> where T : struct
  {
    /// <summary>
    ///   Converters between a member and its ordinal, built once for each T (an enumeration
    ///   gives the number of its member, a char its code).
    /// </summary>
    private static readonly SetFunc<T, int> toOrdinal;
    private static readonly SetFunc<int, T> toMember;

    /// <summary>
    ///   Bit mask of the members; may end with zero bytes, so two equal sets may have masks of
    ///   different lengths. Never null.
    /// </summary>
    private byte[] fValue;

    static Set()
    {
      ParameterExpression v = Expression.Parameter( typeof( T ), "_value" );
      ParameterExpression i = Expression.Parameter( typeof( int ), "_value" );
      toOrdinal = Expression.Lambda<SetFunc<T, int>>( Expression.Convert( v, typeof( int ) ), v ).Compile();
      toMember  = Expression.Lambda<SetFunc<int, T>>( Expression.Convert( i, typeof( T ) ), i ).Compile();
    }

    #region constructors

    /// <summary>
    ///   Empty set.
    /// </summary>
    public Set()
    {
      fValue = new byte[0];
    }

    /// <summary>
    ///   Set given as the bit mask of a Delphi set constant (member n is bit n % 8 of byte n / 8).
    ///   The bytes are copied; null gives the empty set.
    /// </summary>
    /// <param name="_mask">
    ///   bit mask
    /// </param>
    public Set( byte[] _mask )
    {
      fValue = _mask == null ? new byte[0] : (byte[])_mask.Clone();
    }

    /// <summary>
    ///   Set of the members listed.
    /// </summary>
    /// <param name="_members">
    ///   members; null or none gives the empty set
    /// </param>
    public Set( params T[] _members )
    {
      fValue = new byte[0];
      if ( _members != null )
        foreach ( T m in _members )
          setBit( toOrdinal( m ), true );
    }

    #endregion

    #region private

    private static byte[] mask( Set<T> _set )
    {
      return ReferenceEquals( _set, null ) ? new byte[0] : _set.fValue;
    }

    private bool getBit( int _ordinal )
    {
      return _ordinal >= 0 && ( _ordinal >> 3 ) < fValue.Length &&
             ( fValue[_ordinal >> 3] & ( 1 << ( _ordinal & 7 ) ) ) != 0;
    }

    private void setBit( int _ordinal, bool _on )
    {
      // A negative ordinal can never be a member; it is ignored as Delphi ignores values
      // outside the range of the set's base type.
      if ( _ordinal < 0 ) return;
      int idx = _ordinal >> 3;
      if ( idx >= fValue.Length )
      {
        if ( !_on ) return;
        byte[] b = new byte[idx + 1];
        Array.Copy( fValue, b, fValue.Length );
        fValue = b;
      }
      if ( _on )
        fValue[idx] = (byte)( fValue[idx] | ( 1 << ( _ordinal & 7 ) ) );
      else
        fValue[idx] = (byte)( fValue[idx] & ~( 1 << ( _ordinal & 7 ) ) );
    }

    private static Set<T> combine( Set<T> _a, Set<T> _b, Func<byte, byte, byte> _op )
    {
      byte[] a = mask( _a );
      byte[] b = mask( _b );
      byte[] r = new byte[Math.Max( a.Length, b.Length )];
      for ( int i = 0; i < r.Length; i++ )
        r[i] = _op( i < a.Length ? a[i] : (byte)0, i < b.Length ? b[i] : (byte)0 );
      Set<T> res = new Set<T>();
      res.fValue = r;
      return res;
    }

    #endregion

    #region members

    /// <summary>
    ///   True if _value is a member of this set.
    /// </summary>
    public bool Contains( T _value )
    {
      return getBit( toOrdinal( _value ) );
    }

    /// <summary>
    ///   Adds _value to this set (Delphi Include); gives this set, so that
    ///   new Set&lt;T&gt;().Include(x) can stand in an expression.
    /// </summary>
    public Set<T> Include( T _value )
    {
      setBit( toOrdinal( _value ), true );
      return this;
    }

    /// <summary>
    ///   New set holding the members of this set and _value; this set is left as it is.
    /// </summary>
    public Set<T> ek( T _value )
    {
      Set<T> res = new Set<T>( fValue );
      res.setBit( toOrdinal( _value ), true );
      return res;
    }

    /// <summary>
    ///   Adds _value to this set (lets a set be written with a collection initializer,
    ///   new Set&lt;T&gt; { a, b }).
    /// </summary>
    public void Add( T _value )
    {
      setBit( toOrdinal( _value ), true );
    }

    /// <summary>
    ///   Delphi "in" written on the set: true if _value is a member of this set.
    /// </summary>
    public bool __In( T _value )
    {
      return Contains( _value );
    }

    /// <summary>
    ///   Delphi "in": true if _value is a member of _set (never of a null set).
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static bool op_In( T _value, Set<T> _set )
    {
      return !ReferenceEquals( _set, null ) && _set.Contains( _value );
    }

    /// <summary>
    ///   Members in ascending order of their ordinals.
    /// </summary>
    public IEnumerator<T> GetEnumerator()
    {
      byte[] b = fValue;
      for ( int i = 0; i < b.Length * 8; i++ )
        if ( ( b[i >> 3] & ( 1 << ( i & 7 ) ) ) != 0 )
          yield return toMember( i );
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion

    #region operators

    public static Set<T> operator +( Set<T> _a, Set<T> _b )
    {
      return combine( _a, _b, ( x, y ) => (byte)( x | y ) );
    }

    public static Set<T> operator -( Set<T> _a, Set<T> _b )
    {
      return combine( _a, _b, ( x, y ) => (byte)( x & ~y ) );
    }

    public static Set<T> operator *( Set<T> _a, Set<T> _b )
    {
      return combine( _a, _b, ( x, y ) => (byte)( x & y ) );
    }

    public static bool operator ==( Set<T> _a, Set<T> _b )
    {
      // The shorter mask counts as padded with zero bytes.
      byte[] a = mask( _a );
      byte[] b = mask( _b );
      for ( int i = 0; i < Math.Max( a.Length, b.Length ); i++ )
        if ( ( i < a.Length ? a[i] : 0 ) != ( i < b.Length ? b[i] : 0 ) )
          return false;
      return true;
    }

    public static bool operator !=( Set<T> _a, Set<T> _b )
    {
      return !( _a == _b );
    }

    /// <summary>
    ///   True if every member of _a is a member of _b.
    /// </summary>
    public static bool operator <=( Set<T> _a, Set<T> _b )
    {
      byte[] a = mask( _a );
      byte[] b = mask( _b );
      for ( int i = 0; i < a.Length; i++ )
        if ( ( a[i] & ~( i < b.Length ? b[i] : 0 ) ) != 0 )
          return false;
      return true;
    }

    /// <summary>
    ///   True if every member of _b is a member of _a.
    /// </summary>
    public static bool operator >=( Set<T> _a, Set<T> _b )
    {
      return _b <= _a;
    }

    public override bool Equals( object _obj )
    {
      return ( _obj is Set<T> ) && this == (Set<T>)_obj;
    }

    public override int GetHashCode()
    {
      // Trailing zero bytes are left out, so equal sets give equal codes.
      int n = fValue.Length;
      while ( n > 0 && fValue[n - 1] == 0 ) n--;
      int h = 17;
      for ( int i = 0; i < n; i++ )
        h = h * 31 + fValue[i];
      return h;
    }

    #endregion
  }
}
