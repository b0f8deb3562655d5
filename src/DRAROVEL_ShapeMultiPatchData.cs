namespace LorlaRel.NDK
{
  using System;
  using System.Runtime.InteropServices;

  /// <summary>
  ///   Vector of three single-precision values (a normal of a multipatch vertex).
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct DRAROVEL_SingleVector
  {
    /// <summary>X component.</summary>
    public float X ;
    /// <summary>Y component.</summary>
    public float Y ;
    /// <summary>Z component.</summary>
    public float Z ;
  }

  /// <summary>
  ///   Descriptor of a multipatch part, as packed in a part descriptor value: the part type
  ///   (bits 0..3), the priority (bits 4..9), the flags (bits 10..15) and the index of the
  ///   material of the part (bits 16..31).
  /// </summary>
  [StructLayout( LayoutKind.Sequential )]
  public struct DRAROVEL_PartDescriptor
  {
    /// <summary>Part type code (see DRAROVEL_PartType).</summary>
    public int PartType ;
    /// <summary>Drawing priority of the part.</summary>
    public int Priority ;
    /// <summary>Flags of the part.</summary>
    public int Flags ;
    /// <summary>Index of the material of the part in DRAROVEL_Materials.</summary>
    public int Material ;
  }

  /// <summary>
  ///   Material of multipatch parts: colours, transparency and an optional texture image.
  ///   Each Has flag tells whether the matching value is defined.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public struct DRAROVEL_Material
  {
    /// <summary>Compression of the texture image in Buffer.</summary>
    public DRAROVEL_CompressionType CompressionType ;
    /// <summary>True if Color is defined.</summary>
    public bool HasColor ;
    /// <summary>Colour of the faces.</summary>
    public System.Drawing.Color Color ;
    /// <summary>True if EdgeColor is defined.</summary>
    public bool HasEdgeColor ;
    /// <summary>Colour of the edges.</summary>
    public System.Drawing.Color EdgeColor ;
    /// <summary>True if EdgeWidth is defined.</summary>
    public bool HasEdgeWidth ;
    /// <summary>Width of the edges.</summary>
    public byte EdgeWidth ;
    /// <summary>True if Transparency is defined.</summary>
    public bool HasTransparency ;
    /// <summary>Transparency as a percentage (0..100).</summary>
    public byte Transparency ;
    /// <summary>True if Shininess is defined.</summary>
    public bool HasShininess ;
    /// <summary>Shininess of the faces.</summary>
    public byte Shininess ;
    /// <summary>True if the material holds a texture image (Bpp, Width, Height, Size, Buffer).</summary>
    public bool HasTextureMap ;
    /// <summary>Bytes per pixel of the texture image.</summary>
    public byte Bpp ;
    /// <summary>Width of the texture image in pixels.</summary>
    public ushort Width ;
    /// <summary>Height of the texture image in pixels.</summary>
    public ushort Height ;
    /// <summary>Size of the texture image in bytes.</summary>
    public int Size ;
    /// <summary>Texture image bytes.</summary>
    public byte[] Buffer ;
    /// <summary>True if the back faces must be culled.</summary>
    public bool HasCullBackFaces ;
    /// <summary>Index of the material whose texture is shared.</summary>
    public int SharedTextureIndex ;
    /// <summary>True if SharedTextureIndex is defined.</summary>
    public bool HasSharedTexture ;
  }

  /// <summary>
  ///   Normals of the vertices of a multipatch shape.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DRAROVEL_Normals : DRAROVEL_Object
  {
    private DRAROVEL_SingleVector[] FNormals ;

    /// <summary>
    ///   Create an empty list.
    /// </summary>
    public DRAROVEL_Normals()
    {
      FNormals = new DRAROVEL_SingleVector[ 0 ] ;
    }

    /// <summary>
    ///   Set the number of normals; existing normals up to the new count are kept.
    /// </summary>
    /// <param name="_count">new number of normals</param>
    public void Resize( int _count )
    {
      Array.Resize( ref FNormals, Math.Max( 0, _count ) ) ;
    }

    /// <summary>
    ///   Copy all normals from another list.
    /// </summary>
    /// <param name="_source">source list</param>
    public void Assign( DRAROVEL_Normals _source )
    {
      if ( _source == null )
        FNormals = new DRAROVEL_SingleVector[ 0 ] ;
      else
        FNormals = (DRAROVEL_SingleVector[]) _source.FNormals.Clone() ;
    }

    /// <summary>
    ///   Number of normals.
    /// </summary>
    public int NumNormals
    {
      get { return FNormals.Length ; }
    }

    /// <summary>
    ///   Normal at the given index.
    /// </summary>
    public DRAROVEL_SingleVector this[ int _index ]
    {
      get { return FNormals[ _index ] ; }
      set { FNormals[ _index ] = value ; }
    }
  }

  /// <summary>
  ///   Texture coordinates of a multipatch shape. The coordinates of all parts stand in one
  ///   array of tuples of TextureDimension values; each part starts at its offset (a tuple
  ///   index) and runs to the offset of the next part.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DRAROVEL_Textures : DRAROVEL_Object
  {
    private int[]   FOffsets ;
    private float[] FCoords ;
    private int     FNumCoords ;
    private int     FDimension ;

    /// <summary>
    ///   Create an empty list.
    /// </summary>
    public DRAROVEL_Textures()
    {
      FOffsets   = new int[ 0 ] ;
      FCoords    = new float[ 0 ] ;
      FNumCoords = 0 ;
      FDimension = 0 ;
    }

    /// <summary>
    ///   Prepare room for texture coordinates; existing values that still fit are kept.
    /// </summary>
    /// <param name="_parts">number of parts</param>
    /// <param name="_coords">number of coordinate tuples of all parts</param>
    /// <param name="_dimension">number of values in a tuple</param>
    public void Resize( int _parts, int _coords, int _dimension )
    {
      FNumCoords = Math.Max( 0, _coords ) ;
      FDimension = Math.Max( 0, _dimension ) ;
      Array.Resize( ref FOffsets, Math.Max( 0, _parts ) ) ;
      Array.Resize( ref FCoords , FNumCoords * FDimension ) ;
    }

    /// <summary>
    ///   Copy all texture coordinates from another list.
    /// </summary>
    /// <param name="_source">source list</param>
    public void Assign( DRAROVEL_Textures _source )
    {
      if ( _source == null ) {
        Resize( 0, 0, 0 ) ;
        return ;
      }
      FOffsets   = (int[])   _source.FOffsets.Clone() ;
      FCoords    = (float[]) _source.FCoords.Clone() ;
      FNumCoords = _source.FNumCoords ;
      FDimension = _source.FDimension ;
    }

    /// <summary>
    ///   Set the first coordinate tuple of a part.
    /// </summary>
    /// <param name="_part">part number</param>
    /// <param name="_offset">index of the first tuple of the part</param>
    public void SetPartOffset( int _part, int _offset )
    {
      FOffsets[ _part ] = _offset ;
    }

    /// <summary>
    ///   Set a value in the array of all coordinates.
    /// </summary>
    /// <param name="_index">index of the value (tuple index * TextureDimension + value)</param>
    /// <param name="_value">value</param>
    public void SetTextureCoord( int _index, float _value )
    {
      FCoords[ _index ] = _value ;
    }

    /// <summary>
    ///   Get a coordinate value of a part.
    /// </summary>
    /// <param name="_part">part number</param>
    /// <param name="_index">
    ///   index of the value within the part (tuple number * TextureDimension + value)
    /// </param>
    /// <returns>coordinate value</returns>
    public float GetTextureCoord( int _part, int _index )
    {
      return FCoords[ FOffsets[ _part ] * FDimension + _index ] ;
    }

    /// <summary>
    ///   Number of coordinate tuples of a part; 0 for a part out of range.
    /// </summary>
    /// <param name="_part">part number</param>
    /// <returns>number of tuples</returns>
    public int GetPartSize( int _part )
    {
      int last ;

      if ( ( _part < 0 ) || ( _part >= FOffsets.Length ) )
        return 0 ;
      if ( _part < FOffsets.Length - 1 )
        last = FOffsets[ _part + 1 ] ;
      else
        last = FNumCoords ;
      return Math.Max( 0, last - FOffsets[ _part ] ) ;
    }

    /// <summary>
    ///   Number of values in a coordinate tuple.
    /// </summary>
    public int TextureDimension
    {
      get { return FDimension ; }
    }
  }

  /// <summary>
  ///   Materials of a multipatch shape.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DRAROVEL_Materials : DRAROVEL_Object
  {
    private DRAROVEL_Material[]      FMaterials ;
    private DRAROVEL_CompressionType FCompressionType ;

    /// <summary>
    ///   Create an empty list.
    /// </summary>
    public DRAROVEL_Materials()
    {
      FMaterials       = new DRAROVEL_Material[ 0 ] ;
      FCompressionType = DRAROVEL_CompressionType.gisCompressionTypeNone ;
    }

    /// <summary>
    ///   Set the number of materials; existing materials up to the new count are kept.
    /// </summary>
    /// <param name="_count">new number of materials</param>
    public void Resize( int _count )
    {
      Array.Resize( ref FMaterials, Math.Max( 0, _count ) ) ;
    }

    /// <summary>
    ///   Copy all materials (with their own copies of the texture images) from another list.
    /// </summary>
    /// <param name="_source">source list</param>
    public void Assign( DRAROVEL_Materials _source )
    {
      if ( _source == null ) {
        FMaterials       = new DRAROVEL_Material[ 0 ] ;
        FCompressionType = DRAROVEL_CompressionType.gisCompressionTypeNone ;
        return ;
      }
      FMaterials = (DRAROVEL_Material[]) _source.FMaterials.Clone() ;
      for ( int i = 0 ; i < FMaterials.Length ; i++ ) {
        if ( FMaterials[ i ].Buffer != null )
          FMaterials[ i ].Buffer = (byte[]) FMaterials[ i ].Buffer.Clone() ;
      }
      FCompressionType = _source.FCompressionType ;
    }

    /// <summary>
    ///   Number of materials.
    /// </summary>
    public int NumMaterials
    {
      get { return FMaterials.Length ; }
    }

    /// <summary>
    ///   Compression of the texture images of the materials.
    /// </summary>
    public DRAROVEL_CompressionType CompressionType
    {
      get { return FCompressionType ; }
      set { FCompressionType = value ; }
    }

    /// <summary>
    ///   Material at the given index.
    /// </summary>
    public DRAROVEL_Material this[ int _index ]
    {
      get { return FMaterials[ _index ] ; }
      set { FMaterials[ _index ] = value ; }
    }
  }

  /// <summary>
  ///   Part descriptors of a multipatch shape, one for each part.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
  public class DRAROVEL_PartDescriptors : DRAROVEL_Object
  {
    private DRAROVEL_PartDescriptor[] FDescriptors ;

    /// <summary>
    ///   Create an empty list.
    /// </summary>
    public DRAROVEL_PartDescriptors()
    {
      FDescriptors = new DRAROVEL_PartDescriptor[ 0 ] ;
    }

    /// <summary>
    ///   Set the number of descriptors; existing descriptors up to the new count are kept.
    /// </summary>
    /// <param name="_count">new number of descriptors</param>
    public void Resize( int _count )
    {
      Array.Resize( ref FDescriptors, Math.Max( 0, _count ) ) ;
    }

    /// <summary>
    ///   Copy all descriptors from another list.
    /// </summary>
    /// <param name="_source">source list</param>
    public void Assign( DRAROVEL_PartDescriptors _source )
    {
      if ( _source == null )
        FDescriptors = new DRAROVEL_PartDescriptor[ 0 ] ;
      else
        FDescriptors = (DRAROVEL_PartDescriptor[]) _source.FDescriptors.Clone() ;
    }

    /// <summary>
    ///   Number of descriptors.
    /// </summary>
    public int NumPartDescriptors
    {
      get { return FDescriptors.Length ; }
    }

    /// <summary>
    ///   Descriptor of the given part.
    /// </summary>
    public DRAROVEL_PartDescriptor this[ int _index ]
    {
      get { return FDescriptors[ _index ] ; }
      set { FDescriptors[ _index ] = value ; }
    }
  }
}
