using System;
using LorlaRel.RTL;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	///   <para>
	/// This is a replacement for the TStringList class.
	/// </para>
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_StringList : DRAROVEL_Strings
	{
		/// <summary>
		/// When true, the entries are kept in case-insensitive order and Find uses a binary search.
		/// </summary>
		bool FSorted;
		LorlaRel.RTL.TDuplicates FDuplicates;

		void setSorted(bool _value)
		{
			if(_value)
			{
				// The list is sorted before the flag is raised; clearing the flag leaves the
				// existing order in place.
				Sort();
			}
			FSorted = _value;
		}

		bool findDuplicate(String _item, ref int _pos)
		{
			bool result = this.Find(_item, ref _pos);
			// With dupAccept, a duplicate is never reported, so it gets inserted next to its
			// equal. Other modes report a match found by Find, and dupError throws instead.
			if (FDuplicates == LorlaRel.RTL.TDuplicates.dupAccept)
			{
				result = false;
			}
			else
			{
				if (FDuplicates == LorlaRel.RTL.TDuplicates.dupError)
				{
					if (result)
					{
						throw new Exception(LorlaRel.RTL.Hash.__gr(2202));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Constructor. Creates an instance of the DRAROVEL_StringList object.
		/// </summary>
		public DRAROVEL_StringList()
		{
			FDuplicates = LorlaRel.RTL.TDuplicates.dupAccept;
		}

		/// <summary>
		///   <para>
		/// Sort list.
		/// </para>
		/// </summary>
		public void Sort()
		{
			this.Sort(new TListSortCompare(this.cmpItems));
		}

		public override int Add(String _item)
		{
			int i = 0;
			int result = -1;
			if (FSorted)
			{
				if (findDuplicate(_item, ref i))
				{
					// A rejected duplicate returns -1 and leaves the list unchanged.
					return result;
				}
				// Find returns -1 only when no search ran, which means an empty list, so position
				// 0 is used.
				if (i == -1)
				{
					Insert(0, _item);
					i = 0;
				}
				else
				{
					Insert(i, _item);
				}
				result = i;
			}
			else
			{
				result = base.Add(_item);
			}
			return result;
		}

		public override int AddObject(String _item, Object _object)
		{
			int i = 0;
			int result = default(int);
			if (FSorted)
			{
				if (findDuplicate(_item, ref i))
				{
					// A duplicate that is ignored still replaces the object stored with the
					// existing entry, and 0 is returned rather than that entry's index.
					this.set_Objects(i, _object);
					return result;
				}
				if (i == -1)
				{
					Insert(0, _item, _object);
					i = 0;
				}
				else
				{
					Insert(i, _item, _object);
				}
				result = i;
			}
			else
			{
				result = base.AddObject(_item, _object);
			}
			return result;
		}

		public override void AddStrings(DRAROVEL_Strings _list)
		{
			int i;
			int j = 0;
			if (FSorted)
			{
				FSorted = false;
				try
				{
					for(i = 0; i <= _list.Count - 1; i++)
					{
						if (!findDuplicate(_list[i], ref j))
						{
							// Entries are appended unsorted and one Sort restores order afterwards;
							// Find stays a linear scan until then. j is not used, because entries
							// are appended rather than inserted.
							base.AddObject(_list[i], _list.get_Objects(i));
						}
					}
				}
				finally
				{
					Sort();
					FSorted = true;
				}
			}
			else
			{
				base.AddStrings(_list);
			}
		}

		/// <summary>
		/// Return the index of string for given string.
		/// </summary>
		/// <param name="_item">the string to be checked in list</param>
		/// <param name="_pos">current position in list</param>
		/// <returns>
		/// True if the string was found (in _pos you will find
		/// either the index of the same string or index where
		/// the item should be inserted).
		/// </returns>
		public bool Find(String _item, ref int _pos)
		{
			bool result;
			int l;
			int r;
			result = false;
			// On an unsorted list, _pos is the match index or -1. On a sorted list with no match,
			// it is the insertion point: in [a, c, e], searching for "d" ends with l = 2.
			_pos = -1;
			if (!FSorted)
			{
				for(_pos = 0; _pos <= Count - 1; _pos++)
				{
					if (cmpStrings(this[_pos], _item) == 0)
					{
						result = true;
						return result;
					}
				}
				_pos = -1;
				return result;
			}
			l = 0;
			r = this.Count - 1;
			while(l <= r)
			{
				// A midpoint taken between two valid indices; (r + l) cannot overflow for counts
				// that fit a List.
				_pos = (r + l) / 2;
				if (cmpStrings(this[_pos], _item) < 0)
				{
					l = _pos + 1;
				}
				else
				{
					if (cmpStrings(this[_pos], _item) > 0)
					{
						r = _pos - 1;
					}
					else
					{
						result = true;
						break;
					}
				}
			}
			if (l > r)
			{
				_pos = l;
			}
			return result;
		}

		/// <summary>
		///   <para>
		/// True if the list is sorted.
		/// </para>
		/// </summary>
		/// <value> Setting True sorts the list</value>
		public bool Sorted
		{
			get
			{
				return FSorted;
			}
			set
			{
				setSorted(value);
			}
		}

		/// <summary>
		///   <para>
		/// Strings duplication mode for sorted list.  
		/// </para>
		/// </summary>
		/// <value> Relevant only in sorted lists (Sorted = true)</value>
		public LorlaRel.RTL.TDuplicates Duplicates
		{
			get
			{
				return FDuplicates;
			}
			set
			{
				FDuplicates = value;
			}
		}
	}
}
