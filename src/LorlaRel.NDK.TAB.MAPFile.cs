namespace LorlaRel.NDK {
using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Writer of a MapInfo .MAP file (the geometry of a TAB table) and of its .ID index: a header
/// block, object blocks holding the object records, chains of coordinate blocks, the spatial
/// index (an R-tree of index blocks over the object blocks) and the drawing tool blocks.
/// Coordinates are stored as integers: SetCoordsysBounds fixes the conversion before the first
/// object. The files are written under their temporary names (__Global.GetTemporaryName); the
/// export (DRAROVEL_FileTAB) moves them over pszFname and the ID path when every file is done.
/// </summary>
[global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
internal class T_MAPFile : DRAROVEL_BufferedFileStream {
  private const int BLOCK_SIZE = 512;

  /// <summary>
  /// Path of the .MAP file.
  /// </summary>
  internal string pszFname;

  /// <summary>
  /// Table the file belongs to.
  /// </summary>
  internal T_TABFile poOwner;

  internal T_TABAccess eAccessMode;

  /// <summary>
  /// Header block.
  /// </summary>
  internal T_BlockHeader poHeader;

  /// <summary>
  /// .ID file: the offset of the object record of every object id.
  /// </summary>
  internal T_IDFile poIdIndex;

  /// <summary>
  /// Object block being filled.
  /// </summary>
  internal T_BlockObject poCurObjBlock;

  /// <summary>
  /// Coordinate block being filled (null until an object with coordinates is written in the
  /// current object block).
  /// </summary>
  internal T_BlockCoord poCurCoordBlock;

  internal T_BinBlockManager oBlockManager;

  /// <summary>
  /// Lowest TAB version able to hold the objects written (300, or 450 for the V450 regions
  /// and polylines and the multipoints).
  /// </summary>
  internal int nMinTABVersion;

  /// <summary>
  /// True when a coordinate fell outside the integer range and was clipped to it.
  /// </summary>
  internal bool bIntBoundsOverflow;

  private int nCurObjPtr;
  private int nCurObjType;
  private int nCurObjId;

  private readonly List<DRAROVEL_TABPenDef>    papsPen    = new List<DRAROVEL_TABPenDef>();
  private readonly List<DRAROVEL_TABBrushDef>  papsBrush  = new List<DRAROVEL_TABBrushDef>();
  private readonly List<DRAROVEL_TABFontDef>   papsFont   = new List<DRAROVEL_TABFontDef>();
  private readonly List<DRAROVEL_TABSymbolDef> papsSymbol = new List<DRAROVEL_TABSymbolDef>();

  // MBR and offset of every committed object block: the lowest level of the spatial index
  private readonly List<T_BoundingRect> objBlockRects = new List<T_BoundingRect>();
  private readonly List<int>            objBlockPtrs  = new List<int>();

  private static string openName( string _name, DRAROVEL_StreamMode _mode ) {
    // The .MAP file is read by DRAROVEL_FileTAB_MAP; this class only writes new files.
    if ( _mode != DRAROVEL_StreamMode.gisStreamCreate )
      throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _name, 0 );
    return __Global.GetTemporaryName( _name );
  }

  /// <summary>
  /// Create a new .MAP file and its .ID file (the path of the .MAP with the extension .id).
  /// </summary>
  /// <param name="_name">
  /// path of the .MAP file
  /// </param>
  /// <param name="_owner">
  /// table the file belongs to
  /// </param>
  /// <param name="_mode">
  /// must be gisStreamCreate
  /// </param>
  /// <param name="_onread">
  /// read event
  /// </param>
  /// <param name="_onwrite">
  /// write event
  /// </param>
  public T_MAPFile( string _name, T_TABFile _owner, DRAROVEL_StreamMode _mode,
                    DRAROVEL_ReadWriteEvent _onread, DRAROVEL_ReadWriteEvent _onwrite )
    : base( openName( _name, _mode ), _mode, _onread, _onwrite ) {
    pszFname       = _name;
    poOwner        = _owner;
    eAccessMode    = T_TABAccess.taWrite;
    nMinTABVersion = 300;
    nCurObjPtr     = -1;
    nCurObjType    = -1;
    nCurObjId      = -1;

    oBlockManager  = new T_BinBlockManager( BLOCK_SIZE );

    poHeader       = new T_BlockHeader( eAccessMode, true );
    poHeader.InitNewBlock( this, BLOCK_SIZE, oBlockManager.AllocNewBlock() );

    poCurObjBlock  = new T_BlockObject( eAccessMode, true );
    poCurObjBlock.InitNewBlock( this, BLOCK_SIZE, oBlockManager.AllocNewBlock() );

    poCurCoordBlock = null;

    poIdIndex      = new T_IDFile( __Global.GetPathNoExt( _name ) + ".id", eAccessMode );
  }

  /// <inheritdoc/>
  protected override void doDestroy() {
    object obj = poIdIndex;
    __Global.FreeObject( ref obj );
    poIdIndex = null;

    obj = poCurCoordBlock;
    __Global.FreeObject( ref obj );
    poCurCoordBlock = null;

    obj = poCurObjBlock;
    __Global.FreeObject( ref obj );
    poCurObjBlock = null;

    obj = poHeader;
    __Global.FreeObject( ref obj );
    poHeader = null;

    base.doDestroy();
  }

  /// <summary>
  /// Set the range of the coordinates: it is mapped on the integers -1e9 .. 1e9. Must be
  /// called before the first object is written.
  /// </summary>
  /// <param name="_ext">
  /// coordinate range
  /// </param>
  public void SetCoordsysBounds( ref DRAROVEL_Extent _ext ) {
    double xmin = _ext.XMin, ymin = _ext.YMin, xmax = _ext.XMax, ymax = _ext.YMax;

    if ( xmax == xmin ) {
      xmin -= 1.0;
      xmax += 1.0;
    }
    if ( ymax == ymin ) {
      ymin -= 1.0;
      ymax += 1.0;
    }

    poHeader.XScale = 2e9 / ( xmax - xmin );
    poHeader.YScale = 2e9 / ( ymax - ymin );
    poHeader.XDispl = -1.0 * poHeader.XScale * ( xmax + xmin ) / 2;
    poHeader.YDispl = -1.0 * poHeader.YScale * ( ymax + ymin ) / 2;

    poHeader.nXMin = -1000000000;
    poHeader.nYMin = -1000000000;
    poHeader.nXMax = 1000000000;
    poHeader.nYMax = 1000000000;
  }

  /// <summary>
  /// Convert a coordinate into the integers of the file; values outside -1e9 .. 1e9 are
  /// clipped.
  /// </summary>
  /// <param name="_pt">
  /// coordinate
  /// </param>
  /// <param name="_bIgnoreOverflow">
  /// if true a clipped value is not noted in bIntBoundsOverflow
  /// </param>
  public Point Coordsys2Int( DRAROVEL_Point _pt, bool _bIgnoreOverflow ) {
    double x, y;
    int q = poHeader.nCoordOriginQuadrant;

    if ( ( q == 2 ) || ( q == 3 ) || ( q == 0 ) )
      x = -1.0 * _pt.X * poHeader.XScale - poHeader.XDispl;
    else
      x = _pt.X * poHeader.XScale + poHeader.XDispl;

    if ( ( q == 3 ) || ( q == 4 ) || ( q == 0 ) )
      y = -1.0 * _pt.Y * poHeader.YScale - poHeader.YDispl;
    else
      y = _pt.Y * poHeader.YScale + poHeader.YDispl;

    bool overflow = false;
    if ( x < -1e9 ) { x = -1e9; overflow = true; }
    if ( x >  1e9 ) { x =  1e9; overflow = true; }
    if ( y < -1e9 ) { y = -1e9; overflow = true; }
    if ( y >  1e9 ) { y =  1e9; overflow = true; }

    if ( overflow && !_bIgnoreOverflow )
      bIntBoundsOverflow = true;

    return new Point( (int)Math.Round( x, MidpointRounding.AwayFromZero ),
                      (int)Math.Round( y, MidpointRounding.AwayFromZero ) );
  }

  /// <summary>
  /// Convert a distance (a width and a height) into the integers of the file.
  /// </summary>
  /// <param name="_dist">
  /// distance along x and along y
  /// </param>
  public Point Coordsys2IntDist( DRAROVEL_Point _dist ) {
    return new Point( (int)( _dist.X * poHeader.XScale ),
                      (int)( _dist.Y * poHeader.YScale ) );
  }

  /// <summary>
  /// Reserve the place of a new object: count it in the header, start a new object block
  /// when the current one is full, note its offset in the .ID file and make sure a coordinate
  /// block is ready when the object type has coordinates there. The feature then writes its
  /// coordinates and fills the object, and CommitNewObj writes the object record.
  /// </summary>
  /// <param name="_obj">
  /// object with its type, id and MBR set
  /// </param>
  public void PrepareNewObj( T_Object _obj ) {
    nCurObjPtr  = -1;
    nCurObjType = -1;
    nCurObjId   = -1;

    if ( _obj.nType == 0 ) {
      // no geometry: nothing is stored, the .ID entry stays 0
      nCurObjType = 0;
      nCurObjPtr  = 0;
      nCurObjId   = _obj.nId;
      poIdIndex.SetObjPtr( nCurObjId, 0 );
      return;
    }

    switch ( _obj.nType ) {
      case 1  : case 2  :
      case 40 : case 41 :
      case 43 : case 44 :
      case 52 : case 53 :
        poHeader.numPointObjects++;
        break;
      case 4  : case 5  :
      case 7  : case 8  :
      case 10 : case 11 :
      case 37 : case 38 :
      case 49 : case 50 :
        poHeader.numLineObjects++;
        break;
      case 13 : case 14 :
      case 19 : case 20 :
      case 22 : case 23 :
      case 25 : case 26 :
      case 46 : case 47 :
        poHeader.numRegionObjects++;
        break;
      case 16 : case 17 :
        poHeader.numTextObjects++;
        break;
    }

    if ( ( nMinTABVersion < 450 ) &&
         ( ( _obj.nType == 46 ) || ( _obj.nType == 47 ) ||
           ( _obj.nType == 49 ) || ( _obj.nType == 50 ) ||
           ( _obj.nType == 52 ) || ( _obj.nType == 53 ) ) )
      nMinTABVersion = 450;

    // an object record never spans two object blocks
    if ( poCurObjBlock.GetNumUnusedBytes() < T_BlockHeader.GetMapObjectSize( _obj.nType ) ) {
      commitObjAndCoordBlocks();
      poCurObjBlock.InitNewBlock( this, BLOCK_SIZE, oBlockManager.AllocNewBlock() );
    }

    nCurObjType = _obj.nType;
    nCurObjId   = _obj.nId;
    nCurObjPtr  = poCurObjBlock.PrepareNewObject( _obj );

    poIdIndex.SetObjPtr( nCurObjId, nCurObjPtr );

    if ( T_BlockHeader.MapObjectUsesCoordBlock( nCurObjType ) ) {
      if ( poCurCoordBlock == null ) {
        poCurCoordBlock = new T_BlockCoord( eAccessMode, true );
        poCurCoordBlock.InitNewBlock( this, BLOCK_SIZE, oBlockManager.AllocNewBlock() );
        poCurCoordBlock.SetMAPBlockManagerRef( oBlockManager );
        poCurObjBlock.AddCoordBlockRef( poCurCoordBlock.nFileOffset );
      }

      // the data of an object starts where at least a 32 bit value fits
      if ( poCurCoordBlock.GetNumUnusedBytes() < 4 ) {
        int nNewBlockOffset = oBlockManager.AllocNewBlock();
        poCurCoordBlock.SetNextCoordBlock( nNewBlockOffset );
        poCurCoordBlock.CommitToFile();
        poCurCoordBlock.InitNewBlock( this, BLOCK_SIZE, nNewBlockOffset );
        poCurCoordBlock.numBlocksInChain++;
      }
    }
  }

  /// <summary>
  /// Write the object record prepared by PrepareNewObj.
  /// </summary>
  /// <param name="_obj">
  /// object filled by the feature
  /// </param>
  public void CommitNewObj( T_Object _obj ) {
    if ( _obj.nType == 0 )
      return;

    if ( ( nCurObjPtr <= 0 ) || ( nCurObjType != _obj.nType ) || ( nCurObjId != _obj.nId ) )
      throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), pszFname, _obj.nId );

    T_MAPObjectWithCoord wc = _obj as T_MAPObjectWithCoord;
    if ( ( wc != null ) && ( poCurCoordBlock != null ) ) {
      poCurObjBlock.AddCoordBlockRef( poCurCoordBlock.nFileOffset );
      poHeader.nMaxCoordBufSize = (int)Math.Max( (uint)poHeader.nMaxCoordBufSize,
                                                 wc.nCoordDataSize & 0x7fffffffu );
    }

    poCurObjBlock.CommitNewObject( _obj );
  }

  /// <summary>
  /// Index of a pen in the drawing tools (an equal pen is shared); 0 for no pen (pattern 0).
  /// </summary>
  public int WritePenDef( DRAROVEL_TABPenDef _def ) {
    if ( _def.nLinePattern < 1 )
      return 0;

    for ( int i = 0; i < papsPen.Count; i++ ) {
      DRAROVEL_TABPenDef d = papsPen[i];
      if ( ( d.nPixelWidth == _def.nPixelWidth ) && ( d.nLinePattern == _def.nLinePattern ) &&
           ( d.nPointWidth == _def.nPointWidth ) && ( d.rgbColor == _def.rgbColor ) ) {
        d.nRefCount++;
        papsPen[i] = d;
        return i + 1;
      }
    }

    _def.nRefCount = 1;
    papsPen.Add( _def );
    return papsPen.Count;
  }

  /// <summary>
  /// Index of a brush in the drawing tools (an equal brush is shared); 0 for no brush
  /// (pattern 0).
  /// </summary>
  public int WriteBrushDef( DRAROVEL_TABBrushDef _def ) {
    if ( _def.nFillPattern < 1 )
      return 0;

    for ( int i = 0; i < papsBrush.Count; i++ ) {
      DRAROVEL_TABBrushDef d = papsBrush[i];
      if ( ( d.nFillPattern == _def.nFillPattern ) && ( d.bTransparentFill == _def.bTransparentFill ) &&
           ( d.rgbFGColor == _def.rgbFGColor ) && ( d.rgbBGColor == _def.rgbBGColor ) ) {
        d.nRefCount++;
        papsBrush[i] = d;
        return i + 1;
      }
    }

    _def.nRefCount = 1;
    papsBrush.Add( _def );
    return papsBrush.Count;
  }

  /// <summary>
  /// Index of a font in the drawing tools (fonts are equal when their names are equal
  /// regardless of case).
  /// </summary>
  public int WriteFontDef( DRAROVEL_TABFontDef _def ) {
    string name = _def.szFontName ?? "";

    for ( int i = 0; i < papsFont.Count; i++ ) {
      DRAROVEL_TABFontDef d = papsFont[i];
      if ( LorlaRel.RTL.__Global.CompareText( d.szFontName ?? "", name ) == 0 ) {
        d.nRefCount++;
        papsFont[i] = d;
        return i + 1;
      }
    }

    _def.szFontName = name;
    _def.nRefCount = 1;
    papsFont.Add( _def );
    return papsFont.Count;
  }

  /// <summary>
  /// Index of a symbol in the drawing tools (an equal symbol is shared).
  /// </summary>
  public int WriteSymbolDef( DRAROVEL_TABSymbolDef _def ) {
    for ( int i = 0; i < papsSymbol.Count; i++ ) {
      DRAROVEL_TABSymbolDef d = papsSymbol[i];
      if ( ( d.nSymbolNo == _def.nSymbolNo ) && ( d.nPointSize == _def.nPointSize ) &&
           ( d.nUnknownValue == _def.nUnknownValue ) && ( d.rgbColor == _def.rgbColor ) ) {
        d.nRefCount++;
        papsSymbol[i] = d;
        return i + 1;
      }
    }

    _def.nRefCount = 1;
    papsSymbol.Add( _def );
    return papsSymbol.Count;
  }

  /// <summary>
  /// Finish the file: the last object and coordinate blocks, the spatial index, the drawing
  /// tools and the header are written, and the .MAP and .ID files are closed.
  /// </summary>
  public new void Close() {
    if ( poHeader == null )
      return;

    commitObjAndCoordBlocks();
    commitSpatialIndex();
    commitDrawingTools();

    poHeader.CommitToFile();

    if ( poIdIndex != null ) {
      poIdIndex.Close();
      object obj = poIdIndex;
      __Global.FreeObject( ref obj );
      poIdIndex = null;
    }

    object blk = poHeader;
    __Global.FreeObject( ref blk );
    poHeader = null;
    blk = poCurObjBlock;
    __Global.FreeObject( ref blk );
    poCurObjBlock = null;

    FlushBuffer();
    base.Close();
  }

  private static void colorBytes( T_BlockRaw _block, int _color ) {
    // a colour is stored red, green, blue: the low byte of the TColor first
    _block.WriteByte( (byte)(   _color         & 0xFF ) );
    _block.WriteByte( (byte)( ( _color >>  8 ) & 0xFF ) );
    _block.WriteByte( (byte)( ( _color >> 16 ) & 0xFF ) );
  }

  private void commitObjAndCoordBlocks() {
    if ( poCurCoordBlock != null ) {
      poCurCoordBlock.CommitToFile();
      object obj = poCurCoordBlock;
      __Global.FreeObject( ref obj );
      poCurCoordBlock = null;
    }

    if ( poCurObjBlock.numObjects > 0 ) {
      objBlockRects.Add( poCurObjBlock.GetMBR() );
      objBlockPtrs.Add( poCurObjBlock.nFileOffset );
    }
    poCurObjBlock.CommitToFile();
  }

  private void commitSpatialIndex() {
    List<T_BoundingRect> rects = objBlockRects;
    List<int>            ptrs  = objBlockPtrs;
    int depth = 0;

    if ( ptrs.Count == 0 )
      return;

    // packed R-tree built bottom-up: every index block holds up to 25 entries of the level
    // below; the single block of the top level is the root
    while ( true ) {
      List<T_BoundingRect> upRects = new List<T_BoundingRect>();
      List<int>            upPtrs  = new List<int>();

      depth++;
      for ( int i = 0; i < ptrs.Count; i += T_BlockIndex.MaxEntries ) {
        T_BlockIndex blk = new T_BlockIndex( eAccessMode, true );
        int addr = oBlockManager.AllocNewBlock();
        blk.InitNewBlock( this, BLOCK_SIZE, addr );

        T_BoundingRect mbr = rects[i];
        for ( int j = i; ( j < ptrs.Count ) && ( j < i + T_BlockIndex.MaxEntries ); j++ ) {
          blk.AddEntry( rects[j], ptrs[j] );
          mbr.XMin = Math.Min( mbr.XMin, rects[j].XMin );
          mbr.YMin = Math.Min( mbr.YMin, rects[j].YMin );
          mbr.XMax = Math.Max( mbr.XMax, rects[j].XMax );
          mbr.YMax = Math.Max( mbr.YMax, rects[j].YMax );
        }
        blk.CommitToFile();
        blk.Free();

        upRects.Add( mbr );
        upPtrs.Add( addr );
      }

      if ( upPtrs.Count == 1 ) {
        poHeader.nFirstIndexBlock = upPtrs[0];
        poHeader.nMaxSpIndexDepth = (byte)depth;
        // the bounds of the header are those of the data
        poHeader.nXMin = upRects[0].XMin;
        poHeader.nYMin = upRects[0].YMin;
        poHeader.nXMax = upRects[0].XMax;
        poHeader.nYMax = upRects[0].YMax;
        return;
      }

      rects = upRects;
      ptrs  = upPtrs;
    }
  }

  private void commitDrawingTools() {
    if ( papsPen.Count + papsBrush.Count + papsFont.Count + papsSymbol.Count == 0 )
      return;

    T_BlockTool blk = new T_BlockTool( eAccessMode, true );
    try {
      blk.InitNewBlock( this, BLOCK_SIZE, oBlockManager.AllocNewBlock() );
      blk.SetMAPBlockManagerRef( oBlockManager );
      poHeader.nFirstToolBlock = blk.nFileOffset;

      // Fonts go first: their 32-byte name is read in one piece, so it must not run over the
      // end of a block (13 fonts fit in the first block).
      foreach ( DRAROVEL_TABFontDef d in papsFont ) {
        byte[] name = new byte[32];
        byte[] txt  = __Global.ConvertAnsiString( d.szFontName );
        Array.Copy( txt, name, Math.Min( txt.Length, 31 ) );
        blk.WriteByte( 3 );
        blk.WriteInt32( d.nRefCount );
        blk.WriteBytes( 32, name );
      }

      foreach ( DRAROVEL_TABSymbolDef d in papsSymbol ) {
        blk.WriteByte( 4 );
        blk.WriteInt32( d.nRefCount );
        blk.WriteInt16( unchecked( (short)d.nSymbolNo ) );
        blk.WriteInt16( unchecked( (short)d.nPointSize ) );
        blk.WriteByte( d.nUnknownValue );
        colorBytes( blk, d.rgbColor );
      }

      foreach ( DRAROVEL_TABPenDef d in papsPen ) {
        byte pixelWidth = 1;
        byte pointWidth = 0;
        if ( d.nPointWidth > 0 ) {
          // a width in points above 255 keeps its high part in the pixel width (8 + n)
          pointWidth = (byte)( d.nPointWidth & 0xFF );
          if ( d.nPointWidth > 255 )
            pixelWidth = (byte)( 8 + d.nPointWidth / 0x100 );
        }
        else
          pixelWidth = (byte)Math.Min( Math.Max( (int)d.nPixelWidth, 1 ), 7 );

        blk.WriteByte( 1 );
        blk.WriteInt32( d.nRefCount );
        blk.WriteByte( pixelWidth );
        blk.WriteByte( d.nLinePattern );
        blk.WriteByte( pointWidth );
        colorBytes( blk, d.rgbColor );
      }

      foreach ( DRAROVEL_TABBrushDef d in papsBrush ) {
        blk.WriteByte( 2 );
        blk.WriteInt32( d.nRefCount );
        blk.WriteByte( d.nFillPattern );
        blk.WriteByte( d.bTransparentFill );
        colorBytes( blk, d.rgbFGColor );
        colorBytes( blk, d.rgbBGColor );
      }

      blk.CommitToFile();

      poHeader.numMapToolBlocks = (short)blk.numBlocksInChain;
      poHeader.numPenDefs    = (byte)Math.Min( papsPen.Count,    255 );
      poHeader.numBrushDefs  = (byte)Math.Min( papsBrush.Count,  255 );
      poHeader.numFontDefs   = (byte)Math.Min( papsFont.Count,   255 );
      poHeader.numSymbolDefs = (byte)Math.Min( papsSymbol.Count, 255 );
    }
    finally {
      blk.Free();
    }
  }
}
}
