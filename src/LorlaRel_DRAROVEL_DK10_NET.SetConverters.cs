using System;

namespace LorlaRel.NDK
{
  public static partial class PublicAPI
  {
    public sealed partial class Set<T>
    {
      // Converters from an ordinal back to a member (fConvertTo): the counterparts of the
      // member-to-ordinal converters of the same names.

      private static T ConvertEnum(int val)
      {
        return (T)Enum.ToObject(typeof(T), val);
      }

      private static T ConvertDefault(int val)
      {
        return (T)Convert.ChangeType(val, typeof(T));
      }

      private static T ToInt32(int val)
      {
        return (T)Convert.ChangeType(val, typeof(T));
      }

      private static T ToInt64(int val)
      {
        return (T)Convert.ChangeType((long)val, typeof(T));
      }

      private static T ToInt16(int val)
      {
        return (T)Convert.ChangeType(val, typeof(T));
      }

      private static T ToByte(int val)
      {
        return (T)Convert.ChangeType(val, typeof(T));
      }
    }
  }

  /// <summary>
  ///   Message texts of the public API classes.
  /// </summary>
  internal static class NDKConsts
  {
    /// <summary>Message of a set created larger than its maximum size (the size follows it).</summary>
    internal const string KEY_SET_OUT_RANGE = "Set size out of range; the maximum is ";
  }
}
