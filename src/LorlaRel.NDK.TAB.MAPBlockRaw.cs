namespace LorlaRel.NDK
{
    using System;
#if !NO_DATA
    using System.Data;
#endif
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Media;

    using LorlaRel.NDK;
    using LorlaRel.RTL;

    /// <summary>
    ///   Raw fixed-size block of a MapInfo binary map file.
    /// </summary>
    internal class T_BlockRaw : DRAROVEL_Object
    {
        protected internal int nBlockType;
        protected internal byte[] pabyBuf;
        protected internal int     nBlockSize;
        protected internal int    nSizeUsed;
        protected internal bool     bHardBlockSize;
        protected internal int     nFileOffset;
        protected internal int     nCurPos;
        protected internal int     nFirstBlockPtr;
        protected internal bool  bModified;
        protected internal DRAROVEL_BufferedFileStream     fp;
        protected internal T_TABAccess eAccess;

        /// <summary>
        ///    Called by the parent destructor.
        /// </summary>
        protected override void doDestroy()
        {
            pabyBuf = null;

            base.doDestroy();
        }


        #region public

        public
           T_BlockRaw
           (
                T_TABAccess _eAccessMode, bool _bHardBlockSize
           )
        {
            pabyBuf = null;
            nFirstBlockPtr = 0;
            nBlockSize = 0;
            nSizeUsed = 0;
            nFileOffset = 0;
            nCurPos = 0;
            bHardBlockSize = _bHardBlockSize;
            bModified = false;
            eAccess = _eAccessMode;
        }

        public virtual int
           InitNewBlock
           (
                DRAROVEL_BufferedFileStream _fpSrc, int _nBlockSize, int _nFileOffset
           )
        {
            fp = _fpSrc;
            nBlockSize = _nBlockSize;
            nSizeUsed = 0;
            nCurPos = 0;
            bModified = false;
            if (_nFileOffset > 0)
                nFileOffset = _nFileOffset;
            else
                nFileOffset = 0;

            nBlockType = -1;
            System.Array.Resize(ref pabyBuf, nBlockSize);

            for(int i = 0 ; i < nBlockSize ; i++)
                pabyBuf[i] = 0;

            return 0;
        }

        public void
           GotoByteInBlock
           (
                int _nOffset
           )
        {
            if ( (_nOffset < nBlockSize) && (_nOffset >= 0) )
            {
                nCurPos = _nOffset;
                nSizeUsed = Math.Max(nSizeUsed, nCurPos);
            }
        }

        public virtual void
           WriteBytes
           (
                int _nBytesToWrite, byte[] _pabySrcBuf
           )
        {
            if (pabyBuf == null)
                return;

            if (nCurPos + _nBytesToWrite > nBlockSize)
                return;

            for(int i = 0; i < _nBytesToWrite; i++)
                pabyBuf[nCurPos + i] = _pabySrcBuf[i];

            nCurPos += _nBytesToWrite;
            nSizeUsed = Math.Max(nSizeUsed, nCurPos);

            bModified = true;
        }

        public virtual void
           ReadBytes
           (
                int _numBytes, int _offset, ref byte[] _pabyDstBuf
           )
        {
            System.Buffer.BlockCopy(pabyBuf, nCurPos, _pabyDstBuf, _offset, _numBytes);
            nCurPos += _numBytes;
        }

        public void
           WriteInt32
           (
                int _n32Value
           )
        {
            byte[] abyTmp = new byte[4];

            System.Buffer.BlockCopy(BitConverter.GetBytes(_n32Value), 0, abyTmp, 0, 4);

            WriteBytes(4, abyTmp);
        }

        public int
           ReadInt32
           (
           )
        {
            byte[] abyTmp = new byte[4];

            ReadBytes(4, 0, ref abyTmp);
            int res = BitConverter.ToInt32(abyTmp, 0);

            return res;
        }

        public void
           WriteInt16
           (
                System.Int16 _n16Value
           )
        {
            byte[] abyTmp = new byte[2];

            System.Buffer.BlockCopy(BitConverter.GetBytes(_n16Value), 0, abyTmp, 0, 2);
            WriteBytes(2, abyTmp);
        }

        public System.Int16
           ReadInt16
           (
           )
        {
            byte[] abyTmp = new byte[2];

            ReadBytes(2, 0, ref abyTmp);
            System.Int16 res = BitConverter.ToInt16(abyTmp, 0);

            return res;
        }

        public void
           WriteDouble
           (
                double _dValue
           )
        {
            byte[] abyTmp = new byte[8];

            System.Buffer.BlockCopy(BitConverter.GetBytes(_dValue), 0, abyTmp, 0, 8);

            WriteBytes(8, abyTmp);
        }

        public void
           WriteZeros
           (
                int _nBytesToWrite
           )
        {
            byte[] abyTmp = new byte[8];

            for(int i = 0; i < 8; i++)
                abyTmp[i] = 0;

            for(int i = 0; i < _nBytesToWrite; i += 8)
                WriteBytes(Math.Min(8, _nBytesToWrite - i), abyTmp);
        }

        public void
           WriteByte
           (
                byte _byValue
           )
        {
            byte[] abyTmp = new byte[1];
            abyTmp[0] = _byValue;

            WriteBytes(1, abyTmp);
        }

        public void
           GotoByteInFile
           (
                int _nOffset, bool _bForceReadFromFile, bool _bOffsetIsEndOfData
           )
        {
            if (_nOffset < 0)
                return;

            int nNewBlockStart =
                (int)( Math.Truncate(1.0 * (_nOffset - nFirstBlockPtr) / nBlockSize)
                  * nBlockSize ) + nFirstBlockPtr;

            if (eAccess == T_TABAccess.taRead)
            {
                if ( _nOffset < nFileOffset ||
                   _nOffset >= nFileOffset + nSizeUsed)
                {
                    ReadFromFile(fp, nNewBlockStart, nBlockSize);
                }
            }
            else if (eAccess == T_TABAccess.taWrite)
            {
                if (_nOffset < nFileOffset || _nOffset >= nFileOffset + nBlockSize)
                {
                    CommitToFile();
                    InitNewBlock(fp, nBlockSize, nNewBlockStart);
                }
            }
            else
            {
                if (_bOffsetIsEndOfData && _nOffset % nBlockSize == 0)
                {
                    nNewBlockStart -= nBlockSize;
                    if( (_nOffset < nFileOffset) || (_nOffset > nFileOffset + nBlockSize) )
                    {
                        CommitToFile();
                        if(!_bForceReadFromFile)
                            InitNewBlock(fp, nBlockSize, nNewBlockStart);
                        else
                            ReadFromFile(fp, nNewBlockStart, nBlockSize);
                    }
                }
                else if ( _nOffset < nFileOffset ||
                         _nOffset >= nFileOffset + nBlockSize)
                {
                    CommitToFile();
                    if(!_bForceReadFromFile)
                        InitNewBlock(fp, nBlockSize, nNewBlockStart);
                    else
                        ReadFromFile(fp, nNewBlockStart, nBlockSize);
                }
            }

            nCurPos = _nOffset - nFileOffset;
            nSizeUsed = Math.Max(nSizeUsed, nCurPos);
        }

        public T_BlockRaw
           TABCreateMAPBlockFromFile
           (
                DRAROVEL_BufferedFileStream _fpSrc, int _nOffset, int _nSize, bool _bHardBlockSize)
       {
            byte[] pabyBuf;
            T_BlockRaw poBlock;

            pabyBuf = null;
            poBlock = null;

            if ((_fpSrc is null) || (_nSize == 0))
                return poBlock;

            System.Array.Resize(ref pabyBuf, _nSize);

            _fpSrc.Position = _nOffset;
            _fpSrc.ReadBuffer(pabyBuf, _nSize);

            if( _nOffset == 0 )
                poBlock = new T_BlockHeader(T_TABAccess.taRead, true);
            else
            {
                switch (pabyBuf[0])
                {
                    case 1:
                        poBlock = new T_BlockIndex(eAccess, true);
                        break;
                    case 2:
                        poBlock = new T_BlockObject(eAccess, true);
                        break;
                    case 3:
                        poBlock = new T_BlockCoord(eAccess, true);
                        break;
                    case 5:
                        poBlock = new T_BlockTool(eAccess, true);
                        break;
                    case 4:
                        poBlock = new T_BlockRaw(eAccess, true);
                        break;
                    default:
                        poBlock = new T_BlockRaw(eAccess, _bHardBlockSize);
                        break;
                }
            }

            poBlock.InitBlockFromData(pabyBuf, _nSize, _nSize, false, _fpSrc, _nOffset);
            return poBlock;
        }

        public void
           ReadFromFile
           (
                DRAROVEL_BufferedFileStream _fpSrc, int _nOffset, int _nSize
           )
        {
            byte[] pabyBuf = null;

            if ((_fpSrc is null) || (_nSize == 0))
                return;

            fp = _fpSrc;
            nFileOffset = _nOffset;
            nCurPos = 0;
            bModified = false;

            System.Array.Resize(ref pabyBuf, _nSize);

            _fpSrc.Position = _nOffset;
            nSizeUsed = _fpSrc.Read(pabyBuf, _nSize);

            InitBlockFromData(pabyBuf, _nSize, nSizeUsed, false, _fpSrc, _nOffset);
        }

        public virtual void
           InitBlockFromData
           (
                byte[] _pabyBuf, int _nBlockSize, int _nSizeUsed, bool _bMakeCopy, DRAROVEL_BufferedFileStream _fpSrc, int _nOffset
           )
        {
            fp = _fpSrc;
            nFileOffset = _nOffset;
            nCurPos = 0;
            bModified = false;

            if (!_bMakeCopy)
            {
                if (pabyBuf != null)
                    pabyBuf = null;

                System.Array.Resize(ref pabyBuf, _nBlockSize);
                System.Buffer.BlockCopy(_pabyBuf, 0, pabyBuf, 0, _nBlockSize);

                nBlockSize = _nBlockSize;
                nSizeUsed = _nSizeUsed;
            }
            else
            {
                if (pabyBuf == null || _nBlockSize != nBlockSize)
                {
                    System.Array.Resize(ref pabyBuf, _nBlockSize);
                    nBlockSize = _nBlockSize;
                    nSizeUsed = _nSizeUsed;
                    System.Buffer.BlockCopy(_pabyBuf, 0, pabyBuf, 0, _nSizeUsed);
                }
            }

            if (nFileOffset == 0)
                nBlockType = 0;
            else
                nBlockType = pabyBuf[0];
        }

        public int
           GetCurAddress
           (
           )
        {
            int res = nFileOffset + nCurPos;
            return res;
        }

        public virtual void
           CommitToFile
           (
           )
        {
            if (fp is null || nBlockSize <= 0 || pabyBuf is null || nFileOffset < 0)
                   return;

            if (!bModified)
                return;

            if (fp.Size < nFileOffset)
            {
                fp.Position = fp.Size;
                long iCurr = fp.Position;
                if (iCurr < nFileOffset)
                {
                    byte[] pabyZeros = { 0 };

                    while (iCurr < nFileOffset)
                    {
                        fp.Write(pabyZeros, 0, 1);
                        iCurr++;
                    }
                }
            }
            else
                fp.Position = nFileOffset;

            int numBytes;
            if (bHardBlockSize)
                numBytes = nBlockSize;
            else
                numBytes = nSizeUsed;

            fp.WriteBuffer(pabyBuf, numBytes);
            fp.FlushBuffer();
            bModified = false;
        }

        public virtual int
           GetBlockClass
           (
           )
        {
            int res = -1;
            return res;
        }

        public int
           GetNumUnusedBytes
           (
           )
        {
            int res = nBlockSize - nSizeUsed;
            return res;
        }

        public
           int GetFirstUnusedByteOffset
           (
           )
           {
            int res;
            if (nSizeUsed < nBlockSize)
                res = nFileOffset + nSizeUsed;
            else
                res = -1;
            return res;
        }

        #endregion

        public virtual MetaClass
           GetMetaClass
           (
           )
        {
            return MetaClass.fInstance;
        }
        #region Nested Types

        public class MetaClass
        {
            internal static readonly MetaClass fInstance;
            static MetaClass
               (
               )
            {
                fInstance = new MetaClass
                   (
                   );

            }

            public
               MetaClass
               (
               )
            {
            }

            public virtual object
               @new
               (
                    T_TABAccess _eAccessMode, bool _bHardBlockSize
               )
            {
                return new T_BlockRaw(_eAccessMode, _bHardBlockSize);
            }

            public static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public virtual System.Type ActualType
            {
                get
                {
                    return typeof(T_BlockRaw);
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// A block that holds the coordinate data of features. When a block is
    /// full, writing continues in a further coordinate block chained to it.
    /// </summary>
    internal partial class T_BlockCoord : T_BlockRaw
    {
        protected internal   int     numBlocksInChain;  //  Stats...

        protected internal   T_BinBlockManager   poBlockManagerRef;

        protected internal int    nNextCoordBlock;

        protected internal int    nFeatureDataSize;

        protected internal   System.Drawing.Point ComprOrg;            // Current compression origin

        protected internal   int nFeatureXMin, nFeatureYMin,    //    Internal MBR for
                        nFeatureXMax, nFeatureYMax;       //    next feature

        protected internal int    nMinX, nMinY, nMaxX, nMaxY;   //  Running MBR for open block

        protected internal int    numDataBytes; // not including 8 byte header
        protected internal int    nTotalDataSize;

        /// <summary>
        ///    Set the pointer to the block manager (needed to allocate more blocks).
        /// </summary>
        public
           void SetMAPBlockManagerRef
           (
                T_BinBlockManager _poBlockMgr
           )
        {
            poBlockManagerRef = _poBlockMgr;
        }

        public
           void SetNextCoordBlock
           (
                int _nNextCoordBlockAddress
           )
        {
            nNextCoordBlock = _nNextCoordBlockAddress;
        }

        public
           void StartNewFeature(
           )
        {
            nFeatureDataSize = 0;                 //  Keep count of data for new feature
            //  Init new MBR for this feature
            nFeatureXMin = 1000000000;
            nFeatureYMin = 1000000000;
            nFeatureXMax = -1000000000;
            nFeatureYMax = -1000000000;

        }

        public
           void SetComprCoordOrigin
           (
                System.Drawing.Point _pt
           )
        {
            ComprOrg = _pt;
        }

        public
           void WriteIntCoord
           (
                System.Drawing.Point _pt, bool _compres
           )
        {
            if( !_compres )
            {
              WriteInt32(_pt.X);
              WriteInt32(_pt.Y);
            }
            else
            {
              WriteInt16((System.Int16)(_pt.X - ComprOrg.X));
              WriteInt16((System.Int16)(_pt.Y - ComprOrg.Y));
            }

            if( _pt.X < nMinX )
              nMinX = _pt.X;
            if( _pt.X > nMaxX )
              nMaxX = _pt.X;
            if( _pt.Y < nMinY )
              nMinY = _pt.Y;
            if( _pt.Y > nMaxY )
              nMaxY = _pt.Y;

            if( _pt.X < nFeatureXMin )
              nFeatureXMin = _pt.X;
            if( _pt.X > nFeatureXMax )
              nFeatureXMax = _pt.X;
            if( _pt.Y < nFeatureYMin )
              nFeatureYMin = _pt.Y;
            if( _pt.Y > nFeatureYMax )
              nFeatureYMax = _pt.Y;
        }

        public void WriteCoordSecHdrs(
            bool _bV450Hdr, int _numSections, T_Section[] _pasHdrs, bool _compres)
        {
            for(int iSec = 0; iSec < _numSections; iSec++)
            {
                if (_bV450Hdr)
                    WriteInt32(_pasHdrs[iSec].FVertices);
                else
                    WriteInt16((System.Int16)_pasHdrs[iSec].FVertices);

                WriteInt16((System.Int16)_pasHdrs[iSec].FHoles);
                WriteIntCoord(LorlaRel.RTL.__Global.Point(_pasHdrs[iSec].FBoundingRect.XMin, _pasHdrs[iSec].FBoundingRect.YMin), _compres);
                WriteIntCoord(LorlaRel.RTL.__Global.Point(_pasHdrs[iSec].FBoundingRect.XMax, _pasHdrs[iSec].FBoundingRect.YMax), _compres);
                WriteInt32(_pasHdrs[iSec].FDataOffset);
            }
        }

        public override void
           WriteBytes
           (
                int _nBytesToWrite, byte[] _pBuf
           )
        {
            if (poBlockManagerRef != null &&
                 nBlockSize - nCurPos < _nBytesToWrite &&
                 _nBytesToWrite <= nBlockSize - 8)
            {
                if (nNextCoordBlock != 0)
                {
                    CommitToFile();
                    ReadFromFile(fp, nNextCoordBlock, nBlockSize);
                }
                else
                {
                    int nNewBlockPtr = poBlockManagerRef.AllocNewBlock();
                    SetNextCoordBlock(nNewBlockPtr);

                    CommitToFile();
                    InitNewBlock(fp, nBlockSize, nNewBlockPtr);
                    numBlocksInChain++;
                }
            }

            //  For stats/debugging...
            if(nCurPos >= 8)
            {
                nTotalDataSize  += _nBytesToWrite;
                nFeatureDataSize+= _nBytesToWrite;
            }

            base.WriteBytes(_nBytesToWrite, _pBuf);
        }

        public override int
           InitNewBlock
           (
                DRAROVEL_BufferedFileStream _fpSrc, int _nBlockSize, int _nFileOffset
           )
        {
            base.InitNewBlock(_fpSrc, _nBlockSize, _nFileOffset);

            nNextCoordBlock = 0;

            numDataBytes = 0;
            nMinX = 1000000000;
            nMinY = 1000000000;
            nMaxX = -1000000000;
            nMaxY = -1000000000;

            GotoByteInBlock(0);
            WriteInt16(3);
            WriteInt16(0);
            WriteInt32(0);

            return 0;
        }

        public override void
           CommitToFile
           (
           )
        {
            if (pabyBuf == null)
                return;

            GotoByteInBlock(0);
            WriteInt16(3);
            WriteInt16((System.Int16)(nSizeUsed - 8));
            WriteInt32(nNextCoordBlock);

            base.CommitToFile();
        }

        public override void
           InitBlockFromData
           (
                byte[] _pabyBuf, int _nBlockSize, int _nSizeUsed, bool _bMakeCopy, DRAROVEL_BufferedFileStream _fpSrc, int _nOffset
           )
        {
            base.InitBlockFromData(_pabyBuf, _nBlockSize, _nSizeUsed, _bMakeCopy, _fpSrc, _nOffset);

            GotoByteInBlock(2);
            numDataBytes = ReadInt16();
            nNextCoordBlock = ReadInt32();

            numDataBytes = Math.Max(0, Math.Min(numDataBytes, nBlockSize - 8));
            if (nNextCoordBlock == nFileOffset)
                nNextCoordBlock = 0;

            nSizeUsed = numDataBytes + 8;
            GotoByteInBlock(8);
        }

        public override void
           ReadBytes(int _numBytes, int _offset, ref byte[] _pabyDstBuf)
        {
            if (pabyBuf != null && nCurPos >= numDataBytes + 8 && nNextCoordBlock > 0)
            {
                GotoByteInFile(nNextCoordBlock, true, false);
                GotoByteInBlock(8);
                numBlocksInChain++;
            }

            if(pabyBuf != null && nCurPos < numDataBytes + 8 && nCurPos + _numBytes > numDataBytes + 8 &&
               nNextCoordBlock > 0)
            {
                int nMax = numDataBytes + 8 - nCurPos;
                base.ReadBytes(nMax, _offset, ref _pabyDstBuf);

                ReadBytes(_numBytes - nMax, _offset + nMax, ref _pabyDstBuf);
                return;
            }

            base.ReadBytes(_numBytes, _offset, ref _pabyDstBuf);
        }

        public override int
           GetBlockClass
           (
           )
        {
            int res = 3;
            return res;
        }

        public override T_BlockRaw.MetaClass
           GetMetaClass
           (
           )
        {
            return MetaClass.fInstance;
        }

        #region Nested Types

        new public class MetaClass : T_BlockRaw.MetaClass
        {
            internal static readonly MetaClass fInstance;
            static MetaClass
               (
               )
            {
                fInstance = new MetaClass
                   (
                   );

            }

            public
               MetaClass
               (
               )
            {
            }

            public override object
               @new
               (
                    T_TABAccess _eAccessMode, bool _bHardBlockSize
               )
            {
                return new T_BlockCoord(_eAccessMode, _bHardBlockSize);
            }

            public static new MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override System.Type ActualType
            {
                get
                {
                    return typeof(T_BlockCoord);
                }
            }
        }
        #endregion
    }
}
