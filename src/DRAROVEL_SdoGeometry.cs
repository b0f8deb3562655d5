using System;

namespace LorlaRel.NDK
{
    /// <summary>
    ///   Oracle Spatial geometry object (MDSYS.SDO_GEOMETRY) as read from and written to an OCI
    ///   statement: SDO_GTYPE, SDO_SRID, SDO_POINT and the SDO_ELEM_INFO triplets (1-based
    ///   start offset into the ordinates, element type, interpretation) over SDO_ORDINATES.
    ///   ElemInfoLen and CoordsLen are the used lengths of the arrays, which may be longer.
    /// </summary>
    public class DRAROVEL_SdoGeometry : DRAROVEL_ObjectDisposable
    {
        /// <summary>
        ///   SDO_GTYPE: dimension * 1000 + measure dimension * 100 + geometry type, e.g. 2001
        ///   a 2D point, 3003 a 3D polygon, 2004 a collection.
        /// </summary>
        public int GType;

        /// <summary>SDO_SRID; zero or negative when the geometry has none.</summary>
        public int Srid;

        /// <summary>True when SDO_POINT holds the point (and the element arrays are null).</summary>
        public bool HasPoint;

        /// <summary>SDO_POINT: X, Y and Z of a point geometry (M is not stored).</summary>
        public DRAROVEL_Point3D Point;

        /// <summary>SDO_ELEM_INFO triplets.</summary>
        public int[] ElemInfo;

        /// <summary>Number of used entries of ElemInfo.</summary>
        public int ElemInfoLen;

        /// <summary>SDO_ORDINATES.</summary>
        public double[] Coords;

        /// <summary>Number of used entries of Coords.</summary>
        public int CoordsLen;

        /// <summary>
        ///   An empty geometry: no type, no SRID, no point and no elements.
        /// </summary>
        public DRAROVEL_SdoGeometry()
        {
            GType = 0;
            Srid = -1;
            HasPoint = false;
            Point = new DRAROVEL_Point3D();
            ElemInfo = new int[ 0 ];
            ElemInfoLen = 0;
            Coords = new double[ 0 ];
            CoordsLen = 0;
        }
    }

    /// <summary>
    ///   Names of the Oracle object type SDO_GEOMETRY, in the form "SCHEMA.TYPE" that the OCI
    ///   describe calls give, and of the geometry column of the layers.
    /// </summary>
    internal static class T_SDO_GEOMETRY
    {
        /// <summary>Qualified name of the geometry object type.</summary>
        public const string OBJECT_TYPE = "MDSYS.SDO_GEOMETRY";

        /// <summary>
        ///   Name of the geometry column of the layer tables (the GEOMETRY column the SQL
        ///   layers create); it is never reported as a required field.
        /// </summary>
        public const string OBJECT_FIELD = "GEOMETRY";
    }

    /// <summary>
    ///   Oracle collection type of the SDO_ELEM_INFO attribute.
    /// </summary>
    internal static class T_SDO_ELEM_INFO_ARRAY
    {
        /// <summary>Qualified name of the VARRAY type.</summary>
        public const string ARRAY_TYPE = "MDSYS.SDO_ELEM_INFO_ARRAY";
    }

    /// <summary>
    ///   Oracle collection type of the SDO_ORDINATES attribute.
    /// </summary>
    internal static class T_SDO_ORDINATE_ARRAY
    {
        /// <summary>Qualified name of the VARRAY type.</summary>
        public const string ARRAY_TYPE = "MDSYS.SDO_ORDINATE_ARRAY";
    }
}
