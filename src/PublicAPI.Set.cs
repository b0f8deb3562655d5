using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Drawing.Imaging;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace LorlaRel.NDK
{
  public static partial class PublicAPI
  {

  #region Set

  /// <summary>
  /// Implements set of numbers and enumerations. 
  /// Maximum enumeration value must be less than 1048576
  /// and Integer .Net type must be used as a base type.
  /// </summary>
  /// <typeparam name="T">
  /// Specifies the enumeration type and must be an enumeration type or 
  /// int (Integer on Basic).
  /// </typeparam>
  [Serializable]
  public sealed partial class Set<T> : IEnumerable, IEnumerable<T>
    where T : struct
  {
    /// <summary>
    /// Both converters are chosen once per closed type T in the static constructor, so every
    /// instance and operator shares them.
    /// </summary>
    private static LorlaRel.RTL.SetFunc<T,int> fConvertFrom ;
    private static LorlaRel.RTL.SetFunc<int,T> fConvertTo   ;

    /// <summary>
    /// Member n is bit n % 8 of byte n / 8; for example 11 is bit 3 of byte 1. Bytes beyond the
    /// last set bit may be zero, so two sets with the same members can have different lengths.
    /// </summary>
    private byte[] fValue;

    /// <summary>
    /// Initializes the conversion functions for the base type.
    /// </summary>
    static Set()
    {
      Type valType = typeof(T);

      // For a struct, Activator.CreateInstance<T>() yields the default value, so this boxing test
      // is true only when T is an enumeration.
      if (Activator.CreateInstance<T>() is Enum)
      {
        fConvertTo   = ConvertEnum;
        fConvertFrom = ConvertEnum;
      }
      else
      {
        string baseType = valType.FullName;
        if (string.Equals(baseType, "System.Int32"))
        {
          fConvertTo   = ToInt32;
          fConvertFrom = ToInt32;
        } else
        if (string.Equals(baseType, "System.Int64"))
        {
          fConvertTo   = ToInt64;
          fConvertFrom = ToInt64;
        } else
        if (string.Equals(baseType, "System.Int16"))
        {
          fConvertTo   = ToInt16;
          fConvertFrom = ToInt16;
        } else
        if (string.Equals(baseType, "System.Byte"))
        {
          fConvertTo   = ToByte;
          fConvertFrom = ToByte;
        } else
        {
          fConvertTo   = ConvertDefault;
          fConvertFrom = ConvertDefault;
        }
      }
    }

    /// <summary>
    /// Creates an instance of Set using range.
    /// </summary>
    /// <param name="aStart">Starting value to be cleared.</param>
    /// <param name="aEnd">Ending value to be cleared.</param>
    public PublicAPI.Set<T> ClearRange(T aStart, T aEnd)
    {
      return ClearRange(fConvertFrom(aStart), fConvertFrom(aEnd));
    }

    /// <summary>
    /// Creates an instance of Set using range.
    /// </summary>
    /// <param name="aStart">Starting ordinal value to be cleared.</param>
    /// <param name="aEnd">Ending ordinal value to be cleared.</param>
    public PublicAPI.Set<T> ClearRange(int aStart, int aEnd)
    {
      PublicAPI.Set<T> res;
      int aStart1;

      // An empty range returns this same instance, not a copy. A non-empty range always returns a
      // new set and leaves this one unchanged.
      if (aStart > aEnd)
        return this;

      if (object.ReferenceEquals(this, null))
        res = new PublicAPI.Set<T>(aEnd + 1);
      else
      {
        // The storage grows only when aEnd lies beyond the last byte; the old bytes are copied
        // into the front of the larger array.
        if ((aEnd / 8) >= (fValue != null ? fValue.Length : 0))
        {
          res = new PublicAPI.Set<T>(aEnd + 1);
          Array.Copy(fValue, res.fValue, fValue.Length);
        }
        else
          res = new PublicAPI.Set<T>(fValue);
      }
      aStart1 = aStart;
      for (int i = aStart1; i <= aEnd; i++)
        res.Set_(i, false);

      return res;
    }

    /// <summary>
    /// Creates an instance of Set using range.
    /// </summary>
    /// <param name="aStart">Starting value to be set.</param>
    /// <param name="aEnd">Ending value to be set.</param>
    public PublicAPI.Set<T> SetRange(T aStart, T aEnd)
    {
      return SetRange(fConvertFrom(aStart), fConvertFrom(aEnd));
    }

    /// <summary>
    /// Creates an instance of Set using range.
    /// </summary>
    /// <param name="aStart">Starting ordinal value to be set.</param>
    /// <param name="aEnd">Ending ordinal value to be set.</param>
    public PublicAPI.Set<T> SetRange(int aStart, int aEnd)
    {
      PublicAPI.Set<T> res;
      int aStart1;

      if (aStart > aEnd)
        return this;

      if (object.ReferenceEquals(this, null))
        res = new PublicAPI.Set<T>(aEnd + 1);
      else
      {
        // Same growth rule as ClearRange: a new set is allocated when aEnd / 8 reaches the current
        // byte count, otherwise the bytes are copied as they are.
        if ((aEnd / 8) >= (fValue != null ? fValue.Length : 0))
        {
          res = new PublicAPI.Set<T>(aEnd + 1);
          Array.Copy(fValue, res.fValue, fValue.Length);
        }
        else
          res = new PublicAPI.Set<T>(fValue);
      }
      aStart1 = aStart;
      for (int i = aStart1; i <= aEnd; i++)
        res.Set_(i, true);

      return res;
    }

    /// <summary>
    /// Creates an instance of Set by clearing the specified item.
    /// </summary>
    /// <param name="i">The number or enumeration value to be cleared.</param>
    public PublicAPI.Set<T> Clear(T i)
    {
      return Clear(fConvertFrom(i));
    }

    /// <summary>
    /// Creates an instance of Set by clearing the specified item 
    /// using ordinal value.
    /// </summary>
    /// <param name="i">The number or enumeration ordinal value to be cleared.</param>
    public PublicAPI.Set<T> Clear(int i)
    {
      PublicAPI.Set<T> res;

      if (object.ReferenceEquals(this, null))
        res = new PublicAPI.Set<T>(i + 1);
      else
      {
        if ((i / 8) >= (fValue != null ? fValue.Length : 0))
        {
          res = new PublicAPI.Set<T>(i + 1);
          Array.Copy(fValue, res.fValue, fValue.Length);
        }
        else
          res = new PublicAPI.Set<T>(fValue);
      }

      res.Set_(i, false);
      return res;
    }

    /// <summary>
    /// Creates an instance of Set by setting the specified item.
    /// </summary>
    /// <param name="i">The number or enumeration value to be set.</param>
    public PublicAPI.Set<T> ek(T i)
    {
      return ek(fConvertFrom(i));
    }

    /// <summary>
    /// Creates an instance of Set by setting the specified item 
    /// using ordinal value.
    /// </summary>
    /// <param name="i">The number or enumeration ordinal value to be set.</param>
    public PublicAPI.Set<T> ek(int i)
    {
      PublicAPI.Set<T> res;

      if (object.ReferenceEquals(this, null))
        res = new PublicAPI.Set<T>(i + 1);
      else
      {
        // The result is always a new set. Growing to i + 1 values ensures that Set_ below does not
        // silently drop i.
        if ((i / 8) >= (fValue != null ? fValue.Length : 0))
        {
          res = new PublicAPI.Set<T>(i + 1);
          Array.Copy(fValue, res.fValue, fValue.Length);
        }
        else
          res = new PublicAPI.Set<T>(fValue);
      }

      res.Set_(i, true);
      return res;
    }

    /// <summary>
    /// Check if a specific value exists in the set.
    /// </summary>
    /// <param name="i">Number or enumeration value to be tested.</param>
    /// <returns>
    /// True if found.
    /// </returns>
    public bool Get(T i)
    {
      return Get(fConvertFrom(i));
    }

    /// <summary>
    ///  Check if a specific value exists in the set using ordinal value.
    /// </summary>
    /// <param name="i">Number or enumeration ordinal value to be tested.</param>
    /// <returns>
    /// True if found.
    /// </returns>
    public bool Get(int i)
    {
      // A negative value or one beyond the stored bytes counts as absent, so querying past the end
      // never throws.
      return i >= 0 && (i / 8) < (fValue != null ? fValue.Length : 0) && (fValue[i / 8] & (1 << (i % 8))) != 0;
    }

    /// <summary>
    /// Return byte[] definition of the underlying set.
    /// </summary>
    /// <returns>
    /// Byte array.
    /// </returns>
    public byte[] ToArray()
    {
      if (object.ReferenceEquals(this, null))
        return new byte[0];

      // A copy is returned, so editing the result does not change the set.
      byte[] b = new byte[fValue.Length];
      Array.Copy(fValue, b, b.Length);

      return b;
    }

    /// <summary>
    /// Returns an GetEnumerator for the current Set.
    /// </summary>
    /// <returns>
    /// An Enumerator to move through the Set.
    /// </returns>
    public IEnumerator<T> GetEnumerator()
    {
      return new SetEnumerator(this);
    }

    #region private

    public const int MaxSize = 1048576;

    /// <summary>
    /// Constructor given the value of the set explicitly.
    /// </summary> 
    /// <param name="aData">Bytes defining the set.</param>
    public Set(byte[] aData)
    {
      // The bytes are copied, so later changes to the caller's array do not reach this set. A null
      // array gives an empty set.
      fValue = new byte[aData != null ? aData.Length : 0];
      if (fValue.Length != 0)
        Array.Copy(aData, fValue, aData.Length);
    }

    /// <summary>
    /// Constructs an instance of Set given the maximum
    /// </summary>
    /// <param name="aSize">Maximum number or enumeration value.</param>
    public Set(int aSize)
    {
      // The limit is checked before rounding, so up to 1048576 values (0..1048575) fit in 131072
      // bytes.
      if (aSize > MaxSize)
        throw new IndexOutOfRangeException(NDKConsts.KEY_SET_OUT_RANGE + MaxSize);

      // Rounds the bit count up to whole bytes: a size of 9 (values 0..8) needs (9 + 7) / 8 = 2
      // bytes.
      aSize = (aSize + 7) / 8;
      fValue = new byte[aSize];
    }

    /// <summary>
    /// Constructs an instance of Set. 
    /// </summary>
    public Set() : this(null)
    {}

    public static implicit operator T[](Set<T> aData)
    {
      if ( object.ReferenceEquals( aData, null ) )
        return new T[0];
      
      // The enumerator yields members in ascending order, so the array is sorted. A null set gives
      // an empty array.
      List<T> foo = new List<T>();
      
      foreach (T cur in aData)
        foo.Add(cur);

      return foo.ToArray();
    }

    public static implicit operator Set<T>(T[] aData)
    {
      // The first pass finds the largest value so the storage is allocated once; the second pass
      // sets the bits. A null or empty array leaves dMax at -1 and gives a zero-byte set. Negative
      // members are skipped by Set_.
      int dMax = -1;

      for (int i = 0; i <= (aData != null ? aData.Length : 0) - 1; i++)
        dMax = Math.Max(dMax, fConvertFrom(aData[i]));
      PublicAPI.Set<T> res = new PublicAPI.Set<T>(dMax + 1);

      for (int i = 0; i <= (aData != null ? aData.Length : 0) - 1; i++)
        res.Set_(fConvertFrom(aData[i]));

      return res;
    }

    public static bool operator ==(Set<T> a, Set<T> b)
    {
      if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null))
        return true;

      // A null set equals any set with no bits set.
      if (object.ReferenceEquals(a, null))
      {
        for (int i = 0; i <= b.fValue.Length - 1; i++)
        {
          if (b.fValue[i] != 0)
            return false;
        }
        return true;
      }
      else
      if (object.ReferenceEquals(b, null))
      {
        for (int i = 0; i <= a.fValue.Length - 1; i++)
        {
          if (a.fValue[i] != 0)
            return false;
        }
        return true;
      }
      else
      {
        // The shorter array is treated as padded with zero bytes, so {1} stored in 1 byte equals
        // {1} stored in 4 bytes.
        for (int i = 0; i <= Math.Max(a.fValue != null ? a.fValue.Length : 0, b.fValue != null ? b.fValue.Length : 0) - 1; i++)
        {
          if ((i < a.fValue.Length ? a.fValue[i] : (byte)0) != (i < b.fValue.Length ? b.fValue[i] : (byte)0))
            return false;
        }
        return true;
      }
    }

    public static bool operator !=(Set<T> a, Set<T> b)
    {
      return !(a == b);
    }

    public static bool operator >=(Set<T> a, Set<T> b)
    {
      if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null))
        return true;

      if (object.ReferenceEquals(a, null))
        a = new Set<T>();
      if (object.ReferenceEquals(b, null))
        b = new Set<T>();

      {
        for (int i = 0; i <= b.fValue.Length - 1; i++)
          if (((i < b.fValue.Length ? b.fValue[i] : (byte)0) & (i < a.fValue.Length ? a.fValue[i] : (byte)0)) != (i < b.fValue.Length ? b.fValue[i] : (byte)0)) return false;
      }
      return true;
    }

    public static bool operator <=(Set<T> a, Set<T> b)
    {
      return b >= a;
    }

    public static Set<T> operator +(Set<T> a, Set<T> b)
    {
      // Two null operands give null. A single null operand is treated as the empty set.
      if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null))
        return null;

      if (object.ReferenceEquals(a, null))
        a = new Set<T>();
      if (object.ReferenceEquals(b, null))
        b = new Set<T>();

      // The result has as many bytes as the longer operand; the bits of b are then ORed over a
      // copy of a.
      Set<T> res = new Set<T>(new byte[Math.Max(a.fValue.Length, b.fValue.Length)]);

      {
        for (int i = 0; i <= a.fValue.Length - 1; i++)
          res.fValue[i] = a.fValue[i];
      }

      for (int i = 0; i <= b.fValue.Length - 1; i++)
        res.fValue[i] = (byte)(res.fValue[i] | b.fValue[i]);

      return res;
    }

    public static Set<T> operator -(Set<T> a, Set<T> b)
    {
      if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null))
        return null;

      if (object.ReferenceEquals(a, null))
        a = new Set<T>();
      if (object.ReferenceEquals(b, null))
        b = new Set<T>();

      Set<T> res = new Set<T>(new byte[Math.Max(a.fValue.Length, b.fValue.Length)]);

      {
        for (int i = 0; i <= a.fValue.Length - 1; i++)
          res.fValue[i] = a.fValue[i];
      }

      // Only bytes that b covers are changed; bits of a beyond b's length always remain in the
      // result.
      for (int i = 0; i <= b.fValue.Length - 1; i++)
        res.fValue[i] = (byte)(res.fValue[i] & ~b.fValue[i]);

      return res;
    }

    public static Set<T> operator *(Set<T> a, Set<T> b)
    {
      if (object.ReferenceEquals(a, null) && object.ReferenceEquals(b, null))
        return null;

      if (object.ReferenceEquals(a, null))
        a = new Set<T>();
      if (object.ReferenceEquals(b, null))
        b = new Set<T>();

      Set<T> res = new Set<T>(new byte[Math.Max(a.fValue.Length, b.fValue.Length)]);

      {
        for (int i = 0; i <= a.fValue.Length - 1; i++)
          res.fValue[i] = a.fValue[i];
      }

      for (int i = 0; i <= res.fValue.Length - 1; i++)
        res.fValue[i] = (byte)(res.fValue[i] & (i < b.fValue.Length ? b.fValue[i] : (byte)0));

      return res;
    }

    public static Set<T> FromData(params T[] aData)
    {
      // This uses the implicit T[] conversion, so sizing and skipping of negative values follow
      // its rules.
      Set<T> res = (Set<T>)aData;

      return res;
    }

    private static int ConvertEnum(T val)
    {
      return Convert.ToInt32(val);
    }

    private static int ConvertDefault(T val)
    {
      return Convert.ToInt32(val);
    }

    private static int ToInt32(T val)
    {
      return Convert.ToInt32(val);
    }

    private static int ToInt64(T val)
    {
      // Convert.ToInt32 throws OverflowException for any value outside the Int32 range, so Int64
      // members must fit in an int.
      return Convert.ToInt32(val);
    }

    private static int ToInt16(T val)
    {
      return Convert.ToInt32(val);
    }

    private static int ToByte(T val)
    {
      return Convert.ToInt32(val);
    }

    private void Set_(int a, int b, bool c)
    {
      int a1;
      int b1;
      a1 = a;
      b1 = b;
      for (int i = a1; i <= b1; i++)
      {
        if ((i < 0) || (i / 8) > (fValue != null ? fValue.Length : 0))
          continue;

        if (c)
          fValue[i / 8] = (byte)(fValue[i / 8] | (1 << (i % 8)));
        else
          fValue[i / 8] = (byte)(fValue[i / 8] & ~(1 << (i % 8)));
      }
    }

    /// <summary>
    /// Out-of-range values are ignored silently, so callers must size the storage before setting a
    /// bit.
    /// </summary>
    private void Set_(int a, bool b = true)
    {
      if ((a < 0) || (a / 8) >= (fValue != null ? fValue.Length : 0))
        return;

      if (b)
        fValue[a / 8] = (byte)(fValue[a / 8] | (1 << (a % 8)));
      else
        fValue[a / 8] = (byte)(fValue[a / 8] & ~(1 << (a % 8)));
    }

    System.Collections.IEnumerator
      System.Collections.IEnumerable.GetEnumerator()
    {
      IEnumerator enm = GetEnumerator();
      return enm;
    }

    private sealed class SetEnumerator : System.Collections.IEnumerator, IEnumerator<T>
    {
      private int fIndex;

      private Set<T> fOwner;
      public void Dispose()
      {
      }

      public bool MoveNext()
      {
        // fIndex starts at -1 and is incremented before each test, so the first value checked is
        // 0. The loop stops after bit Length * 8 - 1.
        while (fIndex < (fOwner != null ? fOwner.fValue.Length : 0) * 8)
        {
          fIndex++;
          if (fOwner.Get(fIndex))
            return true;
        }
        return false;
      }

      public void Reset()
      {
        fIndex = -1;
      }

      public SetEnumerator(Set<T> aValue)
      {
        fOwner = aValue;
        Reset();
      }

      object System.Collections.IEnumerator.Current
      {
        get
        {
          return Current;
        }
      }
      public T Current
      {
        get
        {
          // The bit position is mapped back to T through the same converter that the static
          // constructor chose.
          return fConvertTo(fIndex);
        }
      }
    }

    #endregion private
    #region public partial

    /// <summary>
    /// Check if a specific value exists in the set.
    /// </summary>
    /// <param name="aValue">Number or enumeration value to be tested.</param>
    /// <param name="aData">Set to be checked.</param>
    /// <returns>
    /// True if found.
    /// </returns>
    [System.Runtime.CompilerServices.SpecialName]
    public static bool op_In(T aValue, Set<T> aData)
    {
      // aData must not be null; Get is an instance call and throws NullReferenceException on a
      // null set.
      return aData.Get(fConvertFrom(aValue));
    }
    #endregion
  }
  #endregion
  }
}
