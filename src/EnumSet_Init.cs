namespace LorlaRel.NDK
{
	using System;

	/// <summary>
	/// Builds the set value of an enumeration from its members (Delphi set constructor
	/// [a, b, ...]) for calls that take the members of a set, such as StringReplace flags.
	/// </summary>
	internal static class EnumSet_Init
	{
		/// <summary>
		/// Set of the given members; a member given twice is kept once.
		/// </summary>
		public static T[] Create<T>( params T[] _members ) where T : struct
		{
			if ( _members == null )
				return new T[0];
			return System.Linq.Enumerable.ToArray( System.Linq.Enumerable.Distinct( _members ) );
		}
	}
}
