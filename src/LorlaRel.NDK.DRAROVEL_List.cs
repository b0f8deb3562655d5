namespace LorlaRel.NDK
{
    using System;
    using System.Collections.Generic;
    using LorlaRel.RTL;

    /// <summary>
    ///   General purpose list object (list of generic object).
    /// </summary>
    /// <seealso cref="LorlaRel.NDK.DRAROVEL_ObjectList"/>
    /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/*'/>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_List : System.Collections.IEnumerable
    {
        /// <summary>
        ///   Enumerable items,
        /// </summary>
        protected List<object> FList;
        private int CAPACITY_Getcapacity()
            { return FList.Capacity; }
        private void CAPACITY_Setcapacity(int _value)
            { FList.Capacity = _value; }
        private int COUNT_Getcount()
            { return FList.Count; }
        private object ITEMS_Getitems(int _index)
        {
            return FList[_index];
        }
        private void ITEMS_Setitems(int _index, object _newValue)
        {
            FList[_index] = _newValue;
        }

        #region Constructors

        /// <inheritdoc/>
        public DRAROVEL_List()
        {
            FList = new List<object>();
        }
        #endregion//Constructors

        /// <inheritdoc/>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Changing the list while this enumerator is in use makes the next MoveNext throw
            // InvalidOperationException.
            return FList.GetEnumerator();
        }

        /// <summary>
        ///   Clear an object.
        /// </summary>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Clear/*'/>
        public virtual void Clear()
        {
            FList.Clear();
        }

        /// <summary>
        ///   Assign another GIS list to current object.
        /// </summary>
        /// <param name="_list">
        ///   list to be assigned.
        /// </param>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Assign/*'/>
        public void Assign(DRAROVEL_List _list)
        {
            // Assigning a list to itself ends with an empty list, because this Clear empties _list
            // before the copy loop reads it.
            FList.Clear();
            // Only references are copied, so both lists share the same items; a null _list throws
            // NullReferenceException.
            for (int i = 0; i <= _list.Count - 1; i++)
                FList.Add(_list[i]);
        }

        /// <summary>
        ///   Add a new item to the list end.
        /// </summary>
        /// <param name="_item">
        ///   item to be added to the list;
        /// </param>
        /// <returns>
        ///   index of new item.
        /// </returns>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Add/*'/>
        public int Add(object _item)
        {
            FList.Add(_item);
            // The new item is always last, so its index is Count - 1, e.g. 3 after adding to a
            // list of 3.
            return Count - 1;
        }

        /// <summary>
        ///   Insert a new item.
        /// </summary>
        /// <param name="_index">
        ///   index of new item;
        /// </param>
        /// <param name="_item">
        ///   item to be added to the list;
        /// </param>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Insert/*'/>
        public void Insert(int _index, object _item)
        {
            // _index may range from 0 to Count; Count appends, and any other value throws
            // ArgumentOutOfRangeException.
            FList.Insert(_index, _item);
        }

        /// <summary>
        ///   Get index of an item.
        /// </summary>
        /// <param name="_item">
        ///   item to be found;
        /// </param>
        /// <returns>
        ///   index of the item.
        /// </returns>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/IndexOf/*'/>
        public int IndexOf(object _item)
        {
            // Returns -1 when no item is found; matching uses Equals, and only the first match is
            // reported.
            return FList.IndexOf(_item);
        }

        /// <summary>
        ///   Exchange items positions in the list.
        /// </summary>
        /// <param name="_index1">
        ///   index of the first item to be exchanged;
        /// </param>
        /// <param name="_index2">
        ///   index of the secound item to be exchanged.
        /// </param>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Exchange/*'/>
        public void Exchange(int _index1, int _index2)
        {
            // Equal indexes leave the list unchanged; either index out of range throws before any
            // element is written.
            object tempExchange = FList[_index1];
            FList[_index1] = FList[_index2];
            FList[_index2] = tempExchange;
        }

        /// <summary>
        ///   Sort using own comparision.
        /// </summary>
        /// <param name="_compare">
        ///   comparision function.
        /// </param>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Sort/*'/>
        public void Sort(TListSortCompare _compare)
        {
            // Lists of 0 or 1 items are never sorted, so the comparer is never called for them.
            if (Count > 1)
            {
                // With no comparison, the default comparer is used, and it throws
                // InvalidOperationException if items do not implement IComparable.
                if (_compare != null)
                    FList.Sort((IComparer<object>)new T_listSortCompareWrapper(_compare));
                else
                    FList.Sort();
            }
        }

        /// <summary>
        ///   Delete item at position.
        /// </summary>
        /// <param name="_index">
        ///   index of the item to be deleted.
        /// </param>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Delete/*'/>
        public void Delete(int _index)
        {
            // The removed item is never disposed here, even by an owning DRAROVEL_ObjectList, because
            // only Clear disposes.
            FList.RemoveAt(_index);
        }

        /// <summary>
        ///   Remove specified item.
        /// </summary>
        /// <param name="_item">
        ///   item to be removed from the list.
        /// </param>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Remove/*'/>
        public void Remove(object _item)
        {
            // Only the first equal item is removed; a missing item is ignored, and the removed
            // item is not disposed.
            FList.Remove(_item);
        }

        /// <summary>
        ///   Return last object of the list or null if list is empty.
        /// </summary>
        /// <returns>
        ///   last item.
        /// </returns>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Last/*'/>
        public object Last()
        {
            // A null result can mean either an empty list or a null last item.
            if (Count > 0)
                return FList[FList.Count - 1];
            else
                return null;
        }

        #region Properties
        /// <summary>
        ///   Number of items that the list can accomodate.
        /// </summary>
        /// <value>
        ///   number of allocated items.
        /// </value>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Capacity/*'/>
        public int Capacity
        {
            get { return this.CAPACITY_Getcapacity(); } 
            // Setting a capacity below Count throws ArgumentOutOfRangeException.
            set { this.CAPACITY_Setcapacity(value); }
        }

        /// <summary>
        ///   Number of items on the list.
        /// </summary>
        /// <value>
        ///   number of items.
        /// </value>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Count/*'/>
        public int Count
        {
            get { return this.COUNT_Getcount(); }
        }

        /// <summary>
        ///   Specialized item data indexer. 
        /// </summary>
        /// <param name="_index">
        ///   index of requested list item.
        /// </param>
        /// <value>
        ///   object at index.
        /// </value>
        /// <exception cref="System.ArgumentException">
        ///   index is invalid.
        /// </exception> 
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Item/*'/>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public object this[int _index]
        {
            get { return this.ITEMS_Getitems(_index); } 
            set { this.ITEMS_Setitems(_index, value); }
        }
        #endregion//Properties

    }

    /// <summary>
    ///   General purpose object-list. List behaves like a list of references
    ///   to separate objects. 
    /// </summary>
    /// <seealso cref="LorlaRel.NDK.DRAROVEL_List"/>
    /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_ObjectList/*'/>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_ObjectList : DRAROVEL_List, IDisposable
    {
        /// <summary>
        ///   Ownership over objects passed to this list.
        /// </summary>
        private bool FOwner;
        /// <inheritdoc/>
        protected virtual void Dispose()
        {
            // A list that does not own its items leaves them in place on Dispose.
            if (FOwner)
                Clear();
        }
        /// <summary>
        /// The explicit interface method forwards to the virtual Dispose so that overrides in point
        /// lists run for using blocks too.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        #region Constructors

        /// <inheritdoc/>
        public DRAROVEL_ObjectList() : base()
        {
            FOwner = false;
        }

        /// <summary>
        ///   Create list object with object ownership specification.
        /// </summary>
        /// <param name="_ownsobjects">
        ///   if true, then objects will be automatically
        ///   destroyed when they will be deleted from the list;
        /// </param>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_ObjectList/Create/*'/>
        public DRAROVEL_ObjectList( bool _ownsobjects ) : base()
        {
            FOwner = _ownsobjects;
        }
        #endregion//Constructors

        /// <summary>
        ///   Clear an object.
        /// </summary>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_List/Clear/*'/>
        public override void Clear()
        {
            if ((FOwner) && (FList != null))
            {     
                // Items that are not IDisposable are skipped; an item held twice is disposed
                // twice.
                foreach (object o in FList)
                {
                    System.IDisposable dispobj = o as System.IDisposable;
                    if (dispobj!=null)
                        dispobj.Dispose();
                }
            }
            // The list is emptied whether or not it owns its items.
            FList.Clear();
        }

        #region Properties

        /// <summary>
        ///   Flag if items should be automatically freed on clear.
        /// </summary>
        /// <value>
        ///   true if items should be automatically freed on clear.
        /// </value>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_ObjectList/OwnsObjects/*'/>
        public bool OwnsObjects 
        {
            get { return FOwner ; }
            // The flag is read only when Clear or Dispose runs, so a change applies to items
            // already in the list.
            set { FOwner = value ; }
        }
        #endregion//Properties
   }
}
