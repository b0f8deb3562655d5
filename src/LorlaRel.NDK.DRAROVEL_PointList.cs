namespace LorlaRel.NDK
{
    using System;

    /// <summary>
    ///   List of 2d points (DRAROVEL_Point). 
    /// </summary>
    /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_PointList/*'/>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_PointList : DRAROVEL_ObjectList
    {
        #region private

        /// <summary>
        ///   Get point value.
        /// </summary>
        /// <param name="_index">
        ///   index (zero-based);
        /// </param>
        /// <returns>
        ///  Point.
        /// </returns>
        protected DRAROVEL_Point getItem(int _index)
        {
            // The as cast yields null when the stored item is not a T_Point, so reading FValue
            // then throws NullReferenceException; an index outside 0..Count-1 throws from the
            // underlying List indexer.
            return (base[_index] as T_Point).FValue;
        }

        /// <summary>
        ///   Set point value.
        /// </summary>
        /// <param name="_index">
        ///   index (zero-based);
        /// </param>
        /// <param name="_val">
        ///   point to set;
        /// </param>
        protected void setItem(int _index, DRAROVEL_Point _val)
        {
            // Only X and Y are copied from the given point; the T_Point wrapper at this index
            // stays the same object.
            T_Point __val = base[_index] as T_Point;
            __val.FValue.X = _val.X;
            __val.FValue.Y = _val.Y;
        }
        #endregion//private functions

        /// <inheritdoc/>
        protected override void Dispose()
        {
            // Clear runs first so that owned items are disposed before the base Dispose; the base
            // then finds the list already empty.
            Clear();
            base.Dispose();
        }

        /// <summary>
        ///   Adding a new point at the end of the list.
        /// </summary>
        /// <param name="_val">
        ///   a parameter;
        /// </param>
        /// <returns>
        ///   An index of point being added.
        /// </returns>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_PointList/Add/*'/>
        public int Add(DRAROVEL_Point _val)
        {
            int newIndex;
            // A new T_Point wrapper is added through the object overload of Add, so the returned
            // index is the old Count, e.g. 4 for a list that held 4 points.
            newIndex = this.Add(new T_Point(_val));
            return newIndex;
        }

        /// <summary>
        ///   Inserting a new point at the given position of the list.
        /// </summary>
        /// <param name="_index">
        ///   index at which to insert point;
        /// </param>
        /// <param name="_val">
        ///   a parameter;
        /// </param>
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_PointList/Insert/*'/>
        public void Insert(int _index, DRAROVEL_Point _val)
        {
            this.Insert(_index, new T_Point(_val));
        }

        /// <summary>
        ///   Specialized item data indexer.
        /// </summary>
        /// <param name="_index">
        ///   index of requested list item.
        /// </param>
        /// <value>
        ///   point.
        /// </value>
        /// <exception cref="System.ArgumentException">
        ///   index is invalid.
        /// </exception> 
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_PointList/Item/*'/>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new DRAROVEL_Point this[int _index]
        {
            // This indexer hides the object indexer; code that sees the list as DRAROVEL_List gets the
            // T_Point wrappers, not DRAROVEL_Point values.
            get { return getItem(_index); } 
            set { setItem(_index, value); }
        }
        
        #region Constructors

        /// <inheritdoc/>
        public DRAROVEL_PointList() : base() { }

        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_ObjectList(bool)"/>
        public DRAROVEL_PointList( bool _ownsobjects ) : base(_ownsobjects) { }
        #endregion//Constructors
    }
}
