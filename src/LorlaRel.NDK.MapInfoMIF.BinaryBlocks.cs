namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;

    using LorlaRel.RTL;

    /// <summary>
    ///   Hands out the 512-byte blocks of a .MAP file being written: the first call gives the
    ///   block at offset 0, every further call the block after the last one.
    /// </summary>
    internal class T_BinBlockManager
    {
        private int nBlockSize;
        private int nLastAllocatedBlock;

        /// <summary>
        ///   Create a manager of blocks of _nBlockSize bytes; no block is allocated yet.
        /// </summary>
        public T_BinBlockManager( int _nBlockSize )
        {
            nBlockSize = _nBlockSize;
            nLastAllocatedBlock = -1;
        }

        /// <summary>
        ///   Size of the blocks.
        /// </summary>
        public int BlockSize
        {
            get { return nBlockSize; }
        }

        /// <summary>
        ///   Allocate a new block at the end of the file.
        /// </summary>
        /// <returns>
        ///   file offset of the new block
        /// </returns>
        public int AllocNewBlock()
        {
            if ( nLastAllocatedBlock == -1 )
                nLastAllocatedBlock = 0;
            else
                nLastAllocatedBlock += nBlockSize;

            return nLastAllocatedBlock;
        }
    }

    internal partial class T_BlockCoord
    {
        /// <summary>
        ///    Create a coordinate block; InitNewBlock or ReadFromFile gives it its place.
        /// </summary>
        public T_BlockCoord( T_TABAccess _eAccessMode, bool _bHardBlockSize )
            : base( _eAccessMode, _bHardBlockSize )
        {
            nNextCoordBlock = 0;
            numBlocksInChain = 1;
        }
    }

    /// <summary>
    ///   Header block of a .MAP file (the block at offset 0): the object length table, the
    ///   integer bounds, the pointers to the spatial index and to the drawing tools, the object
    ///   counts, the integer/coordinate conversion (scale and displacement) and the projection.
    /// </summary>
    internal class T_BlockHeader : T_BlockRaw
    {
        /// <summary>
        ///   Size of an object record of each MapInfo object type; the bit 0x80 marks the types
        ///   whose coordinates stand in coordinate blocks.
        /// </summary>
        internal static readonly byte[] ObjLenArray = {
            0x00,0x0a,0x0e,0x15,0x0e,0x16,0x1b,0xa2,
            0xa6,0xab,0x1a,0x2a,0x2f,0xa5,0xa9,0xb5,
            0xa7,0xb5,0xd9,0x0f,0x17,0x23,0x13,0x1f,
            0x2b,0x0f,0x17,0x23,0x4f,0x57,0x63,0x9c,
            0xa4,0xa9,0xa0,0xa8,0xad,0xa4,0xa8,0xad,
            0x16,0x1a,0x39,0x0d,0x11,0x37,0xa5,0xa9,
            0xb5,0xa4,0xa8,0xad,0xb2,0xb6,0xdc,0xbd,
            0xbd,0xf4,0x2b,0x2f,0x55,0xc8,0xcc,0xd8,
            0xc7,0xcb,0xd7,0xd3,0xd7,0xe3,0x1a,0x1e,
            0x2a
        };

        /// <summary>
        ///   Value at offset 0x100 of every .MAP header.
        /// </summary>
        internal const int MagicCookie = 42424242;

        internal int    nMAPVersionNumber;
        internal double dCoordsys2DistUnits;
        internal int    nXMin, nYMin, nXMax, nYMax;
        internal int    nFirstIndexBlock;
        internal int    nFirstGarbageBlock;
        internal int    nFirstToolBlock;
        internal int    numPointObjects;
        internal int    numLineObjects;
        internal int    numRegionObjects;
        internal int    numTextObjects;
        internal int    nMaxCoordBufSize;
        internal byte   nDistUnitsCode;
        internal byte   nMaxSpIndexDepth;
        internal byte   nCoordPrecision;
        internal byte   nCoordOriginQuadrant;
        internal byte   nReflectXAxisCoord;
        internal byte   numPenDefs;
        internal byte   numBrushDefs;
        internal byte   numSymbolDefs;
        internal byte   numFontDefs;
        internal short  numMapToolBlocks;
        internal double XScale, YScale, XDispl, YDispl;

        /// <summary>
        ///   Projection of the file.
        /// </summary>
        internal T_ProjInfo sProj;

        /// <summary>
        ///   Create a header block.
        /// </summary>
        public T_BlockHeader( T_TABAccess _eAccessMode, bool _bHardBlockSize )
            : base( _eAccessMode, _bHardBlockSize )
        {
            sProj = new T_ProjInfo();
        }

        /// <summary>
        ///   Size of an object record of type _type (0 for an unknown type).
        /// </summary>
        public static int GetMapObjectSize( int _type )
        {
            if ( ( _type < 0 ) || ( _type >= ObjLenArray.Length ) )
                return 0;
            return ObjLenArray[_type] & 0x7f;
        }

        /// <summary>
        ///   True when the coordinates of objects of type _type stand in coordinate blocks.
        /// </summary>
        public static bool MapObjectUsesCoordBlock( int _type )
        {
            if ( ( _type < 0 ) || ( _type >= ObjLenArray.Length ) )
                return false;
            return ( ObjLenArray[_type] & 0x80 ) != 0;
        }

        /// <inheritdoc/>
        public override int InitNewBlock( DRAROVEL_BufferedFileStream _fpSrc, int _nBlockSize, int _nFileOffset )
        {
            base.InitNewBlock( _fpSrc, _nBlockSize, _nFileOffset );

            nMAPVersionNumber    = 500;
            dCoordsys2DistUnits  = 1.0;
            nXMin                = -1000000000;
            nYMin                = -1000000000;
            nXMax                = 1000000000;
            nYMax                = 1000000000;
            nFirstIndexBlock     = 0;
            nFirstGarbageBlock   = 0;
            nFirstToolBlock      = 0;
            numPointObjects      = 0;
            numLineObjects       = 0;
            numRegionObjects     = 0;
            numTextObjects       = 0;
            nMaxCoordBufSize     = 0;
            nDistUnitsCode       = 7;      // meters
            nMaxSpIndexDepth     = 0;
            nCoordPrecision      = 3;
            nCoordOriginQuadrant = 1;      // north-east quadrant: x and y grow with the integers
            nReflectXAxisCoord   = 0;
            numPenDefs           = 0;
            numBrushDefs         = 0;
            numSymbolDefs        = 0;
            numFontDefs          = 0;
            numMapToolBlocks     = 0;
            // Coordinate range before SetCoordsysBounds: -1000000 .. 1000000 with 3 decimals.
            XScale               = 1000.0;
            YScale               = 1000.0;
            XDispl               = 0.0;
            YDispl               = 0.0;
            sProj                = new T_ProjInfo();

            return 0;
        }

        /// <inheritdoc/>
        public override void CommitToFile()
        {
            if ( pabyBuf == null )
                return;

            GotoByteInBlock( 0x000 );
            WriteBytes( ObjLenArray.Length, ObjLenArray );

            GotoByteInBlock( 0x100 );
            WriteInt32( MagicCookie );
            WriteInt16( (short)nMAPVersionNumber );
            WriteInt16( (short)nBlockSize );
            WriteDouble( dCoordsys2DistUnits );
            WriteInt32( nXMin );
            WriteInt32( nYMin );
            WriteInt32( nXMax );
            WriteInt32( nYMax );
            WriteZeros( 16 );
            WriteInt32( nFirstIndexBlock );        // 0x130
            WriteInt32( nFirstGarbageBlock );
            WriteInt32( nFirstToolBlock );
            WriteInt32( numPointObjects );
            WriteInt32( numLineObjects );
            WriteInt32( numRegionObjects );
            WriteInt32( numTextObjects );
            WriteInt32( nMaxCoordBufSize );
            WriteZeros( 14 );
            WriteByte( nDistUnitsCode );           // 0x15e
            WriteByte( nMaxSpIndexDepth );
            WriteByte( nCoordPrecision );
            WriteByte( nCoordOriginQuadrant );
            WriteByte( nReflectXAxisCoord );
            WriteByte( (byte)( ObjLenArray.Length - 1 ) );
            WriteByte( numPenDefs );
            WriteByte( numBrushDefs );
            WriteByte( numSymbolDefs );
            WriteByte( numFontDefs );
            WriteInt16( numMapToolBlocks );        // 0x168
            WriteInt16( unchecked( (short)sProj.nDatumId ) );
            WriteZeros( 1 );
            WriteByte( sProj.nProjId );            // 0x16d
            WriteByte( sProj.nEllipsoidId );
            WriteByte( sProj.nUnitsId );
            WriteDouble( XScale );                 // 0x170
            WriteDouble( YScale );
            WriteDouble( XDispl );
            WriteDouble( YDispl );
            for ( int i = 0; i < 6; i++ )          // 0x190
                WriteDouble( sProj.adProjParams[i] );
            WriteDouble( sProj.dDatumShiftX );     // 0x1c0
            WriteDouble( sProj.dDatumShiftY );
            WriteDouble( sProj.dDatumShiftZ );
            for ( int i = 0; i < 5; i++ )          // 0x1d8 .. 0x200
                WriteDouble( sProj.adDatumParams[i] );

            base.CommitToFile();
        }

        /// <inheritdoc/>
        public override int GetBlockClass()
        {
            return 0;
        }
    }

    /// <summary>
    ///   Projection stored in the .MAP header, in MapInfo's numbering.
    /// </summary>
    internal class T_ProjInfo
    {
        internal byte     nProjId;
        internal byte     nEllipsoidId;
        internal byte     nUnitsId;
        internal ushort   nDatumId;
        /// <summary>
        ///   Projection parameters in the MapInfo order of nProjId.
        /// </summary>
        internal double[] adProjParams = new double[6];
        internal double   dDatumShiftX;
        internal double   dDatumShiftY;
        internal double   dDatumShiftZ;
        /// <summary>
        ///   Rotations x, y, z, scale of the datum shift, and the prime meridian (degrees).
        /// </summary>
        internal double[] adDatumParams = new double[5];
    }

    /// <summary>
    ///   Object block of a .MAP file: a 20-byte header (type 2, bytes used, the centre that
    ///   the compressed objects of the block are relative to, the first and the last coordinate
    ///   block of the objects) followed by the object records.
    /// </summary>
    internal class T_BlockObject : T_BlockRaw
    {
        internal const int HeaderSize = 20;

        protected internal int  nCenterX, nCenterY;
        protected internal int  nFirstCoordBlock;
        protected internal int  nLastCoordBlock;
        protected internal int  nMinX, nMinY, nMaxX, nMaxY;
        protected internal bool bLockCenter;
        protected internal int  numObjects;
        private int nCurObjectOffset;

        /// <summary>
        ///   Create an object block.
        /// </summary>
        public T_BlockObject( T_TABAccess _eAccessMode, bool _bHardBlockSize )
            : base( _eAccessMode, _bHardBlockSize )
        {
        }

        /// <inheritdoc/>
        public override int InitNewBlock( DRAROVEL_BufferedFileStream _fpSrc, int _nBlockSize, int _nFileOffset )
        {
            base.InitNewBlock( _fpSrc, _nBlockSize, _nFileOffset );

            nMinX = 1000000000;
            nMinY = 1000000000;
            nMaxX = -1000000000;
            nMaxY = -1000000000;
            nCenterX = 0;
            nCenterY = 0;
            nFirstCoordBlock = 0;
            nLastCoordBlock = 0;
            bLockCenter = false;
            numObjects = 0;

            GotoByteInBlock( 0 );
            WriteInt16( (short)2 );
            WriteInt16( (short)0 );
            WriteZeros( 16 );

            return 0;
        }

        /// <inheritdoc/>
        public override void CommitToFile()
        {
            if ( pabyBuf == null )
                return;

            GotoByteInBlock( 0 );
            WriteInt16( (short)2 );
            WriteInt16( (short)( nSizeUsed - HeaderSize ) );
            WriteInt32( nCenterX );
            WriteInt32( nCenterY );
            WriteInt32( nFirstCoordBlock );
            WriteInt32( nLastCoordBlock );

            base.CommitToFile();
        }

        /// <summary>
        ///   Write a point: two 32 bit integers, or for a compressed object two 16 bit offsets
        ///   from the centre of the block.
        /// </summary>
        public void WriteIntCoord( Point _pt, bool _compressed )
        {
            if ( _compressed )
            {
                WriteInt16( unchecked( (short)( _pt.X - nCenterX ) ) );
                WriteInt16( unchecked( (short)( _pt.Y - nCenterY ) ) );
            }
            else
            {
                WriteInt32( _pt.X );
                WriteInt32( _pt.Y );
            }
        }

        /// <summary>
        ///   Write an MBR as its lower-left and upper-right points (see WriteIntCoord).
        /// </summary>
        public void WriteIntMBRCoord( T_BoundingRect _rect, bool _compressed )
        {
            WriteIntCoord( LorlaRel.RTL.__Global.Point( Math.Min( _rect.XMin, _rect.XMax ),
                                                        Math.Min( _rect.YMin, _rect.YMax ) ),
                           _compressed );
            WriteIntCoord( LorlaRel.RTL.__Global.Point( Math.Max( _rect.XMin, _rect.XMax ),
                                                        Math.Max( _rect.YMin, _rect.YMax ) ),
                           _compressed );
        }

        /// <summary>
        ///   Grow the MBR of the block by a point; until a compressed object locked it, the
        ///   centre follows the middle of the MBR.
        /// </summary>
        public void UpdateMBR( int _x, int _y )
        {
            if ( _x < nMinX ) nMinX = _x;
            if ( _x > nMaxX ) nMaxX = _x;
            if ( _y < nMinY ) nMinY = _y;
            if ( _y > nMaxY ) nMaxY = _y;

            if ( !bLockCenter )
            {
                nCenterX = (int)( ( (long)nMinX + nMaxX ) / 2 );
                nCenterY = (int)( ( (long)nMinY + nMaxY ) / 2 );
            }
        }

        /// <summary>
        ///   MBR of the objects of the block.
        /// </summary>
        public T_BoundingRect GetMBR()
        {
            return __Global.IntExtent( nMinX, nMinY, nMaxX, nMaxY );
        }

        /// <summary>
        ///   Note a coordinate block used by the objects of this block.
        /// </summary>
        public void AddCoordBlockRef( int _nCoordBlockAddress )
        {
            if ( nFirstCoordBlock == 0 )
                nFirstCoordBlock = _nCoordBlockAddress;
            nLastCoordBlock = _nCoordBlockAddress;
        }

        /// <summary>
        ///   Reserve the place of a new object at the end of the data of the block.
        /// </summary>
        /// <returns>
        ///   file offset of the object; 0 for an object of type none, which is not stored
        /// </returns>
        public int PrepareNewObject( T_Object _obj )
        {
            if ( _obj.nType == 0 )
                return 0;

            UpdateMBR( _obj.FBoundingRect.XMin, _obj.FBoundingRect.YMin );
            UpdateMBR( _obj.FBoundingRect.XMax, _obj.FBoundingRect.YMax );

            // The compressed coordinates of the object are relative to the centre, so it must
            // not move any more.
            if ( _obj.IsCompressedType() )
                bLockCenter = true;

            nCurObjectOffset = nSizeUsed;
            GotoByteInBlock( nCurObjectOffset );
            numObjects++;

            return nFileOffset + nCurObjectOffset;
        }

        /// <summary>
        ///   Write the object prepared by PrepareNewObject.
        /// </summary>
        public void CommitNewObject( T_Object _obj )
        {
            if ( _obj.nType == 0 )
                return;

            GotoByteInBlock( nCurObjectOffset );
            _obj.WriteObj( this );
        }

        /// <inheritdoc/>
        public override int GetBlockClass()
        {
            return 2;
        }
    }

    /// <summary>
    ///   Spatial index block of a .MAP file: type 1, the number of entries and up to 25
    ///   entries, each an MBR and the offset of an object block (lowest level) or of an index
    ///   block of the next level.
    /// </summary>
    internal class T_BlockIndex : T_BlockRaw
    {
        internal const int MaxEntries = 25;
        internal const int EntrySize  = 20;

        private int numEntries;

        /// <summary>
        ///   Create an index block.
        /// </summary>
        public T_BlockIndex( T_TABAccess _eAccessMode, bool _bHardBlockSize )
            : base( _eAccessMode, _bHardBlockSize )
        {
        }

        /// <summary>
        ///   Number of entries.
        /// </summary>
        public int NumEntries
        {
            get { return numEntries; }
        }

        /// <inheritdoc/>
        public override int InitNewBlock( DRAROVEL_BufferedFileStream _fpSrc, int _nBlockSize, int _nFileOffset )
        {
            base.InitNewBlock( _fpSrc, _nBlockSize, _nFileOffset );

            numEntries = 0;
            GotoByteInBlock( 0 );
            WriteInt16( (short)1 );
            WriteInt16( (short)0 );

            return 0;
        }

        /// <summary>
        ///   Add an entry.
        /// </summary>
        /// <param name="_rect">
        ///   MBR of the block pointed at
        /// </param>
        /// <param name="_nBlockPtr">
        ///   file offset of the block pointed at
        /// </param>
        public void AddEntry( T_BoundingRect _rect, int _nBlockPtr )
        {
            if ( numEntries >= MaxEntries )
                return;

            GotoByteInBlock( 4 + numEntries * EntrySize );
            WriteInt32( _rect.XMin );
            WriteInt32( _rect.YMin );
            WriteInt32( _rect.XMax );
            WriteInt32( _rect.YMax );
            WriteInt32( _nBlockPtr );
            numEntries++;
        }

        /// <inheritdoc/>
        public override void CommitToFile()
        {
            if ( pabyBuf == null )
                return;

            GotoByteInBlock( 0 );
            WriteInt16( (short)1 );
            WriteInt16( (short)numEntries );

            base.CommitToFile();
        }

        /// <inheritdoc/>
        public override int GetBlockClass()
        {
            return 1;
        }
    }

    /// <summary>
    ///   Drawing tool block of a .MAP file: type 5, the bytes used and the offset of the next
    ///   tool block, then the pen, brush, font and symbol definitions. The definitions run on
    ///   through a chain of blocks value by value: a value that does not fit in the rest of a
    ///   block goes to the next one, as DRAROVEL_FileTAB_MAP.ReadAllToolDefs reads them.
    /// </summary>
    internal class T_BlockTool : T_BlockRaw
    {
        internal const int HeaderSize = 8;

        protected internal int nNextToolBlock;
        protected internal int numBlocksInChain;
        protected internal T_BinBlockManager poBlockManagerRef;

        /// <summary>
        ///   Create a tool block.
        /// </summary>
        public T_BlockTool( T_TABAccess _eAccessMode, bool _bHardBlockSize )
            : base( _eAccessMode, _bHardBlockSize )
        {
            numBlocksInChain = 1;
        }

        /// <summary>
        ///   Set the block manager that gives the next blocks of the chain.
        /// </summary>
        public void SetMAPBlockManagerRef( T_BinBlockManager _poBlockMgr )
        {
            poBlockManagerRef = _poBlockMgr;
        }

        /// <inheritdoc/>
        public override int InitNewBlock( DRAROVEL_BufferedFileStream _fpSrc, int _nBlockSize, int _nFileOffset )
        {
            base.InitNewBlock( _fpSrc, _nBlockSize, _nFileOffset );

            nNextToolBlock = 0;
            GotoByteInBlock( 0 );
            WriteInt16( (short)5 );
            WriteInt16( (short)0 );
            WriteInt32( 0 );

            return 0;
        }

        /// <inheritdoc/>
        public override void WriteBytes( int _nBytesToWrite, byte[] _pabySrcBuf )
        {
            if ( ( poBlockManagerRef != null ) &&
                 ( nCurPos >= HeaderSize ) &&
                 ( nBlockSize - nCurPos < _nBytesToWrite ) &&
                 ( _nBytesToWrite <= nBlockSize - HeaderSize ) )
            {
                int nNewBlockPtr = poBlockManagerRef.AllocNewBlock();
                nNextToolBlock = nNewBlockPtr;
                CommitToFile();
                InitNewBlock( fp, nBlockSize, nNewBlockPtr );
                numBlocksInChain++;
            }

            base.WriteBytes( _nBytesToWrite, _pabySrcBuf );
        }

        /// <inheritdoc/>
        public override void CommitToFile()
        {
            if ( pabyBuf == null )
                return;

            int pos = nCurPos;
            GotoByteInBlock( 0 );
            WriteInt16( (short)5 );
            WriteInt16( (short)( nSizeUsed - HeaderSize ) );
            WriteInt32( nNextToolBlock );
            GotoByteInBlock( pos );

            base.CommitToFile();
        }

        /// <inheritdoc/>
        public override int GetBlockClass()
        {
            return 5;
        }
    }
}
