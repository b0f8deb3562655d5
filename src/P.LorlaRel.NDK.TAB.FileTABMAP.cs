using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Reader for the block-chained MAP file; 512-byte blocks hold a header and payload, and each
	/// cursor keeps its own current record.
	/// </summary>
	internal class DRAROVEL_FileTAB_MAP : DRAROVEL_FileTAB_MAPInternal
	{
		/// <summary>
		///   Cursor state;
		/// </summary>
		public struct T_cursorStateTAB_MAP
		{
			/// <summary>
			///   Cursor lock indicator;
			/// </summary>
			public bool curInUse;

			/// <summary>
			///   Current record;
			/// </summary>
			public DRAROVEL_RecordTAB_MAP currRecord;
		};

		/// <summary>
		/// Indexed by cursor tag; the array grows on open and its unused tail is trimmed on close.
		/// </summary>
		private T_cursorStateTAB_MAP[] fCursorState;

		/// <summary>
		///   MAP metadata.
		/// </summary>
		new public class MetaClass : DRAROVEL_FileTAB_MAPInternal.MetaClass
		{
			internal static readonly MetaClass fInstance = new MetaClass();
			/// <summary>
			///   Get metaclass instance.
			/// </summary>
			new public static MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			/// <summary>
			///   Actual object type.
			/// </summary>
			override public Type ActualType
			{
				get
				{
					return typeof(DRAROVEL_FileTAB_MAP);
				}
			}

			/// <summary>
			///   Create a new class instance.
			/// </summary>
			/// <param name="_path">
			///   file name to be opened
			/// </param>
			/// <param name="_write">
			///   if true file will be opened in write mode
			/// </param>
			/// <returns>
			///   new class instance
			/// </returns>
			override public Object @new(string _path, bool _write)
			{
				return new DRAROVEL_FileTAB_MAP(_path, _write);
			}
		}

		/// <summary>
		///   Get metaclass instance.
		/// </summary>
		public override DRAROVEL_FileTAB_MAPInternal.MetaClass GetMetaClass()
		{
			return MetaClass.fInstance;
		}

		/// <summary>
		///   Open MAP for a given cursor.
		/// </summary>
		/// <param name="_cursor">
		///   cursor Tag
		/// </param>
		public void CursorOpen(int _cursor)
		{
			// for greater values there is no need to clear memory
			if (_cursor >= SystemUnit.Length(fCursorState))
				SystemUnit.SetLength(ref fCursorState, _cursor + 1);

			// ReadHeader runs again on every open, even when other cursors are already open.
			fCursorState[_cursor].curInUse = true;
			ReadHeader();
		}

		/// <summary>
		///   Close MAP for a given cursor.
		/// </summary>
		/// <param name="_cursor">
		///   cursor Tag
		/// </param>
		public void CursorClose(int _cursor)
		{
			// Throws if the cursor was never opened or was already trimmed away.
			fCursorState[_cursor].curInUse = false;

			// Trim from the end only while slots are free, so an open cursor keeps every lower
			// slot in place.
			for (int i = SystemUnit.Length(fCursorState) - 1; i >= 0; i--)
			{
				if (!fCursorState[i].curInUse)
					SystemUnit.SetLength(ref fCursorState, i);
				else
					break;
			}
		}

		/// <summary>
		///   Jump to the next block.
		/// </summary>
		/// <param name="_offset">
		///   data size required to read
		/// </param>
		public void NextBlock(int _offset)
		{
			// Positive offset means check before a read, negative means check after a read, zero
			// means always follow the chain.
			uint address = (uint)Position;

			if (_offset > 0)
			{
				// Reading
				int blockOffset = (int)(address) + _offset & (512 - 1);
				// The masked value is (position + offset) mod 512. Zero means the read ends
				// exactly at the block end. A value above offset means it stays inside the current
				// block, e.g. position 100 with offset 4 gives 104. In both cases no jump is
				// needed.
				if ((blockOffset == 0) || (blockOffset > _offset)) // we could be lotus style 'at the end of block'
					return;
			}
			else if (_offset < 0)
			{ // ending block reading
				// After a read, jump only if the position landed exactly on a block boundary.
				if ((Position & (512 - 1)) == 0) // we could only end at a block boundary
					NextBlock(0);
				else
					return;
			}

			// Go back to the start of the block that holds the last byte read, then 4 bytes in,
			// where the next-block pointer sits. For position 1024 this gives 516.
			Position = ((address - 1) / 512 * 512) + 4;
			this.Read(ref address, 4);
			// A set high bit means this block is chained to the physically following block; step
			// 512 ahead and resolve again.
			if ((address & 0x80000000) != 0)
			{ // Chained block
				Position = Position + 512;
				NextBlock(0);
			}
			else if ((address <= (ulong)this.Size) && (address != 0))
			{
				// Jump past the next block's 8-byte header to its data.
				Position = address + 8; // It is normal block, skip pointer + blocksize
			}
		}
		/// <summary>
		///   Move position.
		/// </summary>
		/// <param name="_offset">
		///   data size to move past
		/// </param>
		public void Move(int _offset)
		{
			int March;
			int blockOffset;

			March = _offset;
			while (March > 0)
			{
				// Offset inside the current 512-byte block.
				blockOffset = (int)(Position - (Position / 512) * 512);
				if (March + blockOffset < 512)
				{ // maximum size of read can be block size - current position
					Position = Position + March;
					March = 0;
				}
				else
				{
					// Only whole 4-byte units of the remaining block count as consumed before
					// moving to the next block.
					March = March - (512 - blockOffset) / 4 * 4;
					NextBlock(0);
				}
			}
		}

		/// <summary>
		///   Read byte.
		/// </summary>
		public byte ReadByte()
		{
			// Ensure the value does not straddle a block boundary before reading, then fix the
			// position after reading.
			NextBlock(1); // for 1 byte so no need to split read in 2

			byte value = new byte();
			if (this.Read(ref value, 1) != 1)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, 0);

			NextBlock(-1);
			return value;
		}

		/// <summary>
		///   Read unsigned 32 bit number.
		/// </summary>
		public uint ReadLongword()
		{
			NextBlock(4);

			uint value = new uint();
			if (this.Read(ref value, 4) != 4)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, 0);

			NextBlock(-1);
			return value;
		}

		/// <summary>
		///   ReadWord
		/// </summary>
		public ushort ReadWord()
		{
			NextBlock(2);

			ushort value = new ushort();

			if (this.Read(ref value, 2) != 2)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, 0);

			NextBlock(-1);

			return value;
		}

		/// <summary>
		///   Read 32 bit number.
		/// </summary>
		public int ReadLongint()
		{
			NextBlock(4);

			int value = new int();

			if (this.Read(ref value, 4) != 4)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, 0);

			NextBlock(-1);

			return value;
		}

		/// <summary>
		///   Read 16 bit number.
		/// </summary>
		public short ReadSmallint()
		{
			NextBlock(2);

			short value = new short();

			if (this.Read(ref value, 2) != 2)
				throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEBADFORMAT), Path, 0);

			NextBlock(-1);

			return value;
		}

		/// <summary>
		///   Read record.
		/// </summary>
		public DRAROVEL_RecordTAB_MAP ReadRecord(int _cursor)
		{
			fCursorState[_cursor].currRecord.RecordType = (byte)(ReadByte());
			// Setting a new record resets the centre, so compressed coordinates are relative to
			// zero until ReadCenter is called.
			fCursorState[_cursor].currRecord.RecordNumber = (int)(ReadLongword());
			fCursorState[_cursor].currRecord.CenterX = 0;
			fCursorState[_cursor].currRecord.CenterY = 0;
			return fCursorState[_cursor].currRecord;
		}

		/// <summary>
		///   Read coordinate.
		/// </summary>
		/// <param name="_compression">
		///   indicates if the data is compressed (short format integers)
		/// </param>
		/// <param name="_cursor">
		///   cursor tag
		/// </param>
		public DRAROVEL_Point ReadCoordinate(bool _compression, int _cursor)
		{
			int X;
			int Y;
			DRAROVEL_Point point = new DRAROVEL_Point();
			if (_compression)
			{
				// Compressed values are 16-bit deltas from the record centre set by ReadCenter or
				// ReadCenterFromBlock.
				X = ReadSmallint() + fCursorState[_cursor].currRecord.CenterX;
				Y = ReadSmallint() + fCursorState[_cursor].currRecord.CenterY;
			}
			else
			{
				X = ReadLongint();
				Y = ReadLongint();
			}

			// Quadrants 0, 2 and 3 mirror X; quadrants 0, 3 and 4 mirror Y. Displacement is added
			// before negating, so with X=10, XDispl=2 and XScale=4 the result is -3.
			switch (CoordOriginQuadrant)
			{
				case 0:
				case 2:
				case 3:
					point.X = -(X + XDispl) / XScale;
					break;
				default:
					point.X = (X - XDispl) / XScale;
					break;
			}

			switch (CoordOriginQuadrant)
			{
				case 0:
				case 3:
				case 4:
					point.Y = -(Y + YDispl) / YScale;
					break;
				default:
					point.Y = (Y - YDispl) / YScale;
					break;
			}
            return point;
		}

		/// <summary>
		///   Read MBR.
		/// </summary>
		/// <param name="_cursor">
		///   cursor tag
		/// </param>
		public System.Drawing.Point ReadCenter(int _cursor)
		{
			// Stores the centre in the cursor state; later compressed reads on this cursor depend
			// on it.
			fCursorState[_cursor].currRecord.CenterX = ReadLongint();
			fCursorState[_cursor].currRecord.CenterY = ReadLongint();
			System.Drawing.Point tmpCenter = new System.Drawing.Point();
			tmpCenter.X = fCursorState[_cursor].currRecord.CenterX;
			tmpCenter.Y = fCursorState[_cursor].currRecord.CenterY;
			return tmpCenter;
		}

		public System.Drawing.Point ReadCenterFromBlock(int _cursor)
		{
			int startPos = (int)Position;
			int currBlock = startPos;
			// Seek to offset 2 of the current block header, skip one word, and read the centre
			// stored in the block.
			Position = ((startPos - 1) / 512 * 512) + 2;
			ReadWord();
			fCursorState[_cursor].currRecord.CenterX = ReadLongint();
			fCursorState[_cursor].currRecord.CenterY = ReadLongint();
			// Restore the caller's position; only the cursor state changes, and the returned point
			// stays at zero.
			Position = currBlock;
			return new System.Drawing.Point();
		}

		/// <summary>
		///   Read extent read for tab format.
		/// </summary>
		/// <param name="_compression">
		///   indicates if data is compressed (short format integers)
		/// </param>
		/// <param name="_cursor">
		///   cursor tag
		/// </param>
		public DRAROVEL_Extent ReadExtent(bool _compression, int _cursor)
		{
			DRAROVEL_Extent extent = new DRAROVEL_Extent();
			// The first coordinate is the minimum corner and the second is the maximum; both go
			// through the same quadrant transform.
			DRAROVEL_Point tmpPoint = ReadCoordinate( _compression, _cursor );
			extent.XMin = tmpPoint.X;
			extent.YMin = tmpPoint.Y;
			tmpPoint = ReadCoordinate( _compression, _cursor );
			extent.XMax = tmpPoint.X;
			extent.YMax = tmpPoint.Y;
			return extent;
		}

		/// <summary>
		///   Read tool definition blocks.
		/// </summary>
		public override void ReadAllToolDefs()
		{
			byte blockType;
			byte curByte;
			byte curGreen;
			byte curBlue;
			int curL;
			byte[] tmpFont = null; // buffer for filename

			while (true)
			{
				// Read first character which determines block type
				blockType = ReadByte();
				// Definitions are read back to back until a type byte other than 1 to 4 is found,
				// which ends the loop.
				switch (blockType)
				{
					case 1: // pen definition
						// Initialize pointer
						if (TabPenDef == null)
						{
							TabPenDef = new DRAROVEL_TABPenDef[1];
							curL = 0;
						}
						else
						{
							curL = SystemUnit.Length(TabPenDef);
						}

						// Resize array
						SystemUnit.SetLength(ref TabPenDef, curL + 1);

						// Read actual def block
						TabPenDef[curL].nRefCount = ReadLongint();
						TabPenDef[curL].nPixelWidth = ReadByte();
						TabPenDef[curL].nLinePattern = ReadByte();
						TabPenDef[curL].nPointWidth = ReadByte();

						curBlue = ReadByte();
						curGreen = ReadByte();
						curByte = ReadByte();//RRGGBB
						// The bytes are read as blue, green, red and packed as 0xRRGGBB; the
						// multipliers equal 65536 and 256.
						TabPenDef[curL].rgbColor = ((curByte * 64 * 64 * 4 * 4) + (curGreen * 64 * 4) + curBlue); // B - Color (G R B)

						// Check if this is a cosmetic pen with a pixel width > 7
						if (TabPenDef[curL].nPixelWidth > 7)
						{
							// A pixel width above 7 instead encodes point width: width 9 adds 256
							// to the point width, and the pixel width becomes 1.
							TabPenDef[curL].nPointWidth =
								TabPenDef[curL].nPointWidth + ((TabPenDef[curL].nPixelWidth - 8) * 256);
							TabPenDef[curL].nPixelWidth = 1;
						}
						break;

					case 2: // brush definition
						// Initialize pointer
						if (TabBrushDef == null)
						{
							TabBrushDef = new DRAROVEL_TABBrushDef[1];
							curL = 0;
						}
						else
						{
							curL = SystemUnit.Length(TabBrushDef);
						}

						// Resize array
						SystemUnit.SetLength(ref TabBrushDef, curL + 1);

						TabBrushDef[curL].nRefCount = ReadLongint();
						TabBrushDef[curL].nFillPattern = ReadByte();
						TabBrushDef[curL].bTransparentFill = ReadByte();

						curBlue = ReadByte();
						curGreen = ReadByte();
						curByte = ReadByte();//RRGGBB
						TabBrushDef[curL].rgbFGColor = ((curByte * 64 * 64 * 4 * 4) + (curGreen * 64 * 4) + curBlue); // B - Color (G R B)

						curBlue = ReadByte();
						curGreen = ReadByte();
						curByte = ReadByte();//RRGGBB
						TabBrushDef[curL].rgbBGColor = ((curByte * 64 * 64 * 4 * 4) + (curGreen * 64 * 4) + curBlue); // B - Color (G R B)
						break;

					case 3: // font definition
						// Initialize pointer
						if (TabFontDef == null)
						{
							TabFontDef = new DRAROVEL_TABFontDef[1];
							curL = 0;
						}
						else
						{
							curL = SystemUnit.Length(TabFontDef);
						}

						// Resize array
						SystemUnit.SetLength(ref TabFontDef, curL + 1);

						TabFontDef[curL].nRefCount = ReadLongint();
						// The font name is a fixed 32-byte field.
						SystemUnit.SetLength(ref tmpFont, 32);
						ReadBuffer(tmpFont, 32);
						TabFontDef[curL].szFontName = __Global.ConvertAnsiString(tmpFont);
						break;

					case 4: // symbol definition
						// Initialize pointer
						if (TabSymbolDef == null)
						{
							TabSymbolDef = new DRAROVEL_TABSymbolDef[1];
							curL = 0;
						}
						else
						{
							curL = SystemUnit.Length(TabSymbolDef);
						}

						// Resize array
						SystemUnit.SetLength(ref TabSymbolDef, curL + 1);

						TabSymbolDef[curL].nRefCount = ReadLongint();
						TabSymbolDef[curL].nSymbolNo = ReadWord();
						TabSymbolDef[curL].nPointSize = ReadWord();
						// The byte is read so the position stays aligned with the next field.
						ReadByte(); // symbol font style - not supported
						curBlue = ReadByte();
						curGreen = ReadByte();
						curByte = ReadByte();//RRGGBB
						TabSymbolDef[curL].rgbColor = ((curByte * 64 * 64 * 4 * 4) + (curGreen * 64 * 4) + curBlue); // B - Color (G R B)
						break;
					default:
						return;
				}
			}
		}


		/// <summary>
		///   Create instance and assign file path. The file can only be oppened.
		/// </summary>
		/// <param name="_path">
		///   file name to be opened
		/// </param>
		/// <param name="_write">
		///   if true file will be opened in write mode
		/// </param>
		public DRAROVEL_FileTAB_MAP(string _path, bool _write)
			: base(_path, _write)
		{
		}
	}
}
