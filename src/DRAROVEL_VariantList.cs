using System;
using LorlaRel.RTL;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	///   <para>
	/// Specialized list of struct Variant.
	/// </para>
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_VariantList : DRAROVEL_ObjectList
	{
		/// <summary>
		/// Getter method.
		/// </summary>
		/// <param name="_index">index</param>
		/// <returns>
		/// element at index position
		/// </returns>
		protected Object getItem(int _index)
		{
			Object result;
			// Every entry must be a T_Variant, which Add and Insert guarantee; anything stored by
			// other means fails the cast.
			result = ((T_Variant)base[_index]).FValue;
			return result;
		}

		/// <summary>
		/// Setter method.
		/// </summary>
		/// <param name="_index">index</param>
		/// <param name="_val">value to be set</param>
		protected void setItem(int _index, Object _val)
		{
			((T_Variant)base[_index]).FValue = _val;
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		protected override void Dispose()
		{
			// Clear runs first so the entries are released before the base list is disposed.
			Clear();
			base.Dispose();
		}

		/// <summary>
		/// Adds a new element to the end of the list. Increases Count property by 1.
		/// </summary>
		/// <param name="_val">new element or null</param>
		/// <returns>
		/// position of inserted element
		/// </returns>
		public int Add(Object _val)
		{
			int result;
			// Each value is wrapped in its own T_Variant, so null can be stored and counts as an
			// entry.
			result = base.Add(new T_Variant(_val));
			return result;
		}

		/// <summary>
		///   <para>
		/// Adds a new element at position. Increases Count property by 1.
		/// </para>
		/// </summary>
		/// <param name="_index">position</param>
		/// <param name="_val">new element or null</param>
		/// <exception cref="Exception">
		/// when index out of range
		/// </exception>
		public void Insert(int _index, Object _val)
		{
			base.Insert(_index, new T_Variant(_val));
		}

		/// <summary>
		///   <para>
		/// Sort the list (use __Global.compare_fun for comparison).
		/// </para>
		/// </summary>
		public void Sort()
		{
			// Relies on __Global.compare_fun accepting T_Variant entries, since those are what the
			// base list holds.
			Sort(new TListSortCompare(__Global.compare_fun));
		}

		/// <summary>
		/// Property indexer.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		public Object this[int _index]
		{
			get
			{
				Object result;
				result = getItem(_index);
				return result;
			}
			set
			{
				setItem(_index, value);
			}
		}

		/// <summary>
		/// Constructor. Creates an instance of this class.
		/// </summary>
		public DRAROVEL_VariantList()
		{
		}

		/// <summary>
		///   <para>
		/// Constructor. Creates an instance of this class.
		/// </para>
		/// </summary>
		/// <param name="_ownsobjects">True if the list owns its items (means that it will take care of
		/// destroying the items).</param>
		public DRAROVEL_VariantList(bool _ownsobjects) : base(_ownsobjects)
		{
		}
	}
}
