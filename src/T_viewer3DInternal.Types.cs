namespace LorlaRel.NDK
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Vertex of a coloured primitive. The layout follows the flexible vertex format
    /// Position | Normal | Diffuse: position, normal, ARGB colour, 28 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct T_colorVertex
    {
        /// <summary>Position.</summary>
        public SharpDX.Vector3 P;
        /// <summary>Normal.</summary>
        public SharpDX.Vector3 N;
        /// <summary>Colour as 0xAARRGGBB.</summary>
        public uint Color;
    }

    /// <summary>
    /// Vertex of a textured primitive. The layout follows the flexible vertex format
    /// Position | Normal | Diffuse | Texture1: position, normal, ARGB colour and one texture
    /// coordinate pair, 36 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct T_textureVertex
    {
        /// <summary>Position.</summary>
        public SharpDX.Vector3 P;
        /// <summary>Normal.</summary>
        public SharpDX.Vector3 N;
        /// <summary>Colour as 0xAARRGGBB.</summary>
        public uint Color;
        /// <summary>Texture coordinate U.</summary>
        public float Tu;
        /// <summary>Texture coordinate V.</summary>
        public float Tv;
    }

    /// <summary>
    /// Buffer of coloured triangles waiting to become a mesh tile: three vertices per triangle in
    /// TriLst.
    /// </summary>
    internal struct T_triangleListBuffer
    {
        /// <summary>Vertices, three per triangle.</summary>
        public T_colorVertex[] TriLst;
        /// <summary>Number of vertices in use.</summary>
        public int NumPoints;
        /// <summary>Number of triangles in use.</summary>
        public int NumObjects;
    }

    /// <summary>
    /// Buffer of textured triangles drawn in one piece (walls, TIN surfaces): three vertices per
    /// triangle.
    /// </summary>
    internal struct T_triangleListBuffer1
    {
        /// <summary>Vertices, three per triangle.</summary>
        public T_textureVertex[] TriLst;
        /// <summary>Number of vertices in use.</summary>
        public int NumPoints;
        /// <summary>Number of triangles in use.</summary>
        public int NumObjects;
    }

    /// <summary>
    /// Buffer of textured triangles waiting to become a mesh tile: three vertices per triangle in
    /// TriLst, and the subset (texture) of each triangle in Subset.
    /// </summary>
    internal struct T_triangleListBuffer2
    {
        /// <summary>Vertices, three per triangle.</summary>
        public T_textureVertex[] TriLst;
        /// <summary>Number of vertices in use.</summary>
        public int NumPoints;
        /// <summary>Number of triangles in use.</summary>
        public int NumObjects;
        /// <summary>Subset of each triangle.</summary>
        public int[] Subset;
    }

    /// <summary>
    /// Buffer of points, one vertex each.
    /// </summary>
    internal struct T_pointBuffer
    {
        /// <summary>Vertices.</summary>
        public T_colorVertex[] PntLst;
        /// <summary>Number of points in use.</summary>
        public int NumObjects;
    }

    /// <summary>
    /// Buffer of line segments, two vertices each.
    /// </summary>
    internal struct T_pointListBuffer
    {
        /// <summary>Vertices, two per segment.</summary>
        public T_colorVertex[] PntLst;
        /// <summary>Number of vertices in use.</summary>
        public int NumPoints;
        /// <summary>Number of segments in use.</summary>
        public int NumObjects;
    }

    /// <summary>
    /// A tile of lines or points kept in memory: its vertices and their count.
    /// </summary>
    internal struct T_vectTileInfo
    {
        /// <summary>Vertices.</summary>
        public T_colorVertex[] Buffer;
        /// <summary>Number of vertices in use.</summary>
        public int Count;
    }

    /// <summary>
    /// One subset of a textured mesh tile: its number, texture and transparency.
    /// </summary>
    internal struct T_texTileInfo
    {
        /// <summary>Subset number.</summary>
        public int Subset;
        /// <summary>Texture of the subset.</summary>
        public SharpDX.Direct3D9.Texture Tex;
        /// <summary>Transparency as an alpha value 0..255.</summary>
        public uint Transp;
    }

    /// <summary>
    /// A shape in a buffer: uid and part of the shape, and the offset of its first vertex.
    /// </summary>
    internal struct T_shpSelInfo
    {
        /// <summary>Shape uid.</summary>
        public int Uid;
        /// <summary>Offset of the first vertex of the shape in the buffer.</summary>
        public int Offset;
        /// <summary>Part of the shape.</summary>
        public int Part;
    }

    /// <summary>
    /// The shapes of one buffer (tile) of a layer, for selection: the layer, the kind and number
    /// of the buffer, and the shapes in the order of their vertices.
    /// </summary>
    internal struct T_bufSelInfo
    {
        /// <summary>Layer of the shapes (a grid layer for DEM buffers).</summary>
        public DRAROVEL_LayerAbstract Layer;
        /// <summary>Kind of buffer (the tile lists 1..12).</summary>
        public int BufferType;
        /// <summary>Index of the tile in its list.</summary>
        public int BufferIndex;
        /// <summary>Shapes of the buffer.</summary>
        public T_shpSelInfo[] ShpInfo;
    }

    /// <summary>
    /// A vector tile: the layer it belongs to, its kind and index, and whether it is drawn.
    /// </summary>
    internal struct T_vectorTilesInfo
    {
        /// <summary>Layer of the tile.</summary>
        public DRAROVEL_LayerVector Layer;
        /// <summary>Kind of tile.</summary>
        public int TileType;
        /// <summary>Index of the tile in its list.</summary>
        public int TileIndex;
        /// <summary>True if the tile is drawn.</summary>
        public bool ToDraw;
    }

    /// <summary>
    /// A vector layer shown in 3D with its unit factors.
    /// </summary>
    internal struct T_vectorLayerInfo
    {
        /// <summary>Layer.</summary>
        public DRAROVEL_LayerVector Lv;
        /// <summary>Ratio of the viewer Z unit to the layer unit.</summary>
        public double Zu;
        /// <summary>Ratio of the layer projected unit to the viewer projected unit.</summary>
        public double Fx;
    }

    /// <summary>
    /// A grid layer shown as DEM with its unit factor and its grid shadow setting.
    /// </summary>
    internal struct T_demLayerInfo
    {
        /// <summary>Layer.</summary>
        public DRAROVEL_LayerPixel Lx;
        /// <summary>Ratio of the viewer Z unit to the layer unit.</summary>
        public double Zu;
        /// <summary>Grid shadow setting of the layer, kept while the viewer uses the layer.</summary>
        public bool Shd;
    }

    /// <summary>
    /// A label shown in 3D: where (centroid, label height and base height), its bitmap size and
    /// its texture.
    /// </summary>
    internal struct T_labelInfo
    {
        /// <summary>Label anchor in map units.</summary>
        public DRAROVEL_Point Centroid;
        /// <summary>Height of the label.</summary>
        public double LabelZ;
        /// <summary>Height of the base of the label.</summary>
        public double LabelB;
        /// <summary>Size of the label bitmap in pixels.</summary>
        public System.Drawing.Point LabelSize;
        /// <summary>Texture made of the label bitmap.</summary>
        public SharpDX.Direct3D9.Texture LabelTexture;
    }

    /// <summary>
    /// Transparency (alpha 0..255) of each tile of every tile list.
    /// </summary>
    internal struct T_meshTranspInfo
    {
        /// <summary>TIN tiles, coloured.</summary>
        public uint[] TCT;
        /// <summary>TIN tiles, textured.</summary>
        public uint[] TTT;
        /// <summary>Multipatch tiles, coloured.</summary>
        public uint[] MPC;
        /// <summary>Multipatch tiles, textured.</summary>
        public uint[] MPT;
        /// <summary>Vector tiles, coloured roofs.</summary>
        public uint[] PCTR;
        /// <summary>Vector tiles, coloured walls.</summary>
        public uint[] PCTW;
        /// <summary>Vector tiles, textured roofs.</summary>
        public uint[] PTTR;
        /// <summary>Vector tiles, textured walls.</summary>
        public uint[] PTTW;
        /// <summary>Line tiles.</summary>
        public uint[] LT;
        /// <summary>Point tiles.</summary>
        public uint[] PT;
    }

    /// <summary>
    /// A material of a multipatch that carries a texture: its index, the checksum of its image
    /// and the texture made of it.
    /// </summary>
    internal struct T_mtrlInfo
    {
        /// <summary>Material index.</summary>
        public int MtrlId;
        /// <summary>Checksum of the texture image.</summary>
        public int CheckSum;
        /// <summary>Texture.</summary>
        public SharpDX.Direct3D9.Texture Texture;
    }

    /// <summary>
    /// One pixel of a 24-bit bitmap.
    /// </summary>
    internal struct TRGB_Pixel
    {
        /// <summary>Blue.</summary>
        public byte B;
        /// <summary>Green.</summary>
        public byte G;
        /// <summary>Red.</summary>
        public byte R;
    }

    /// <summary>
    /// The mesh tile lists of the viewer, numbered as the buffer types of T_bufSelInfo.
    /// </summary>
    internal static class T_typeOfMesh
    {
        /// <summary>Vector tiles, coloured walls.</summary>
        public const sbyte VECTCW = 1;
        /// <summary>Vector tiles, coloured roofs.</summary>
        public const sbyte VECTCR = 2;
        /// <summary>Vector tiles, textured walls.</summary>
        public const sbyte VECTTW = 3;
        /// <summary>Vector tiles, textured roofs.</summary>
        public const sbyte VECTTR = 4;
        /// <summary>DEM tiles.</summary>
        public const sbyte DEM = 5;
        /// <summary>DEM wall tiles.</summary>
        public const sbyte WALL = 6;
        /// <summary>TIN tiles, coloured.</summary>
        public const sbyte TINC = 7;
        /// <summary>TIN tiles, textured.</summary>
        public const sbyte TINT = 8;
        /// <summary>Multipatch tiles, coloured.</summary>
        public const sbyte MPATCHC = 9;
        /// <summary>Multipatch tiles, textured.</summary>
        public const sbyte MPATCHT = 10;
        /// <summary>Line tiles.</summary>
        public const sbyte LINE = 11;
        /// <summary>Point tiles.</summary>
        public const sbyte POINT = 12;
    }
}
