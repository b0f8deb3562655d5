namespace LorlaRel.NDK
{
    using System;
    /// <summary>
    ///   List of 3d points (DRAROVEL_Point3D). 
    /// </summary>
    /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_Point3DList/*'/>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public class DRAROVEL_Point3DList : DRAROVEL_ObjectList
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
        protected DRAROVEL_Point3D getItem(int _index)
        {
            // The as cast yields null when the stored item is not a T_Point3D, so reading FValue
            // then throws NullReferenceException; an out-of-range index throws from the underlying
            // List indexer.
            return (base[_index] as T_Point3D).FValue;
        }

        /// <summary>
        ///   Set point value.
        /// </summary>
        /// <param name="_index">
        ///   index (zero-based);
        /// </param>
        /// <param name="_val">
        ///   point to be set;
        /// </param>
        protected void setItem(int _index, DRAROVEL_Point3D _val)
        {
            // All four members X, Y, Z and M are copied; the T_Point3D wrapper at this index stays
            // the same object.
            T_Point3D val = base[_index] as T_Point3D;
            val.FValue.X = _val.X;
            val.FValue.Y = _val.Y;
            val.FValue.Z = _val.Z;
            val.FValue.M = _val.M;
        }
        #endregion//private functions

        /// <inheritdoc/>
        protected override void Dispose()
        {
            // Clear runs before the base Dispose so that owned items are disposed while they are
            // still in the list.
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
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_Point3DList/Add/*'/>
        public int Add(DRAROVEL_Point3D _val)
        {
            int newIndex;
            // A new T_Point3D wrapper is added through the object overload, so the returned index
            // is the old Count.
            newIndex = this.Add(new T_Point3D(_val));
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
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_Point3DList/Insert/*'/>
        public void Insert(int _index, DRAROVEL_Point3D _val)
        {
            this.Insert(_index, new T_Point3D(_val));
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
        /// <include file='nctrnWindows.xml' path='NetControls/DRAROVEL_Point3DList/Item/*'/>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public new DRAROVEL_Point3D this[int _index]
        {
            // This hides the object indexer; through a DRAROVEL_List reference the T_Point3D wrappers
            // are returned instead.
            get { return getItem(_index); } 
            set { setItem(_index, value); }
        }

        #region Constructors

        /// <inheritdoc/>
        public DRAROVEL_Point3DList() : base() { }

        /// <inheritdoc cref="LorlaRel.NDK.DRAROVEL_ObjectList(bool)"/>
        public DRAROVEL_Point3DList( bool _ownsobjects ) : base(_ownsobjects) { }

        #endregion//Constructors
    }

}
