namespace LorlaRel.NDK
{
    /// <summary>
    ///   Item of DRAROVEL_PointList: a 2D point held by an object, so that the list can store it
    ///   and change it in place.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class T_Point
    {
        /// <summary>
        ///   Point value.
        /// </summary>
        public DRAROVEL_Point FValue;

        /// <summary>
        ///   Create an item holding a point.
        /// </summary>
        /// <param name="_val">point value</param>
        public T_Point(DRAROVEL_Point _val)
        {
            FValue = _val;
        }
    }

    /// <summary>
    ///   Item of DRAROVEL_Point3DList: a 3D point held by an object, so that the list can store
    ///   it and change it in place.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class T_Point3D
    {
        /// <summary>
        ///   Point value.
        /// </summary>
        public DRAROVEL_Point3D FValue;

        /// <summary>
        ///   Create an item holding a point.
        /// </summary>
        /// <param name="_val">point value</param>
        public T_Point3D(DRAROVEL_Point3D _val)
        {
            FValue = _val;
        }
    }
}
