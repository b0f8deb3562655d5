namespace LorlaRel.NDK
{
	using System;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;
    using System.Media;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;
	using XC = LorlaRel.RTL.__Global;
	using L = LorlaRel.RTL;

	/// <summary>
	/// <para>
	/// Class defining internal representation of a Bytes.
	/// </para>
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public partial class DRAROVEL_Bytes 
	{
        private byte[] memory ;
        private int position ;
        private int size ;

		/// <summary>
		/// <para>
		/// Create instance using an existing byte array.
		/// </para>
		/// </summary>
		/// <param name="_mem">
		/// byte array (do not make a copy)
		/// </param>
		/// <param name="_pos">
		/// initial position in given byte array
		/// </param>
		public DRAROVEL_Bytes(
			byte[] _mem  ,
			int _pos
		)
		{
			// The array is shared, not copied, so writes through this instance are seen by the
			// caller's array; size is 0 for a null array.
			memory = _mem  ;
			position = _pos  ;
			size = memory != null ? memory.Length : 0 ;
		}

		/// <summary>
		/// <para>
		/// Create instance using an existing memory pointer.
		/// </para>
		/// </summary>
		/// <param name="_mem">
		/// memory pointer
		/// </param>
		/// <param name="_pos">
		/// initial position in buffer (usually 0)
		/// </param>
		/// <param name="_size">
		/// size of a buffer
		/// </param>
		public DRAROVEL_Bytes(
			IntPtr _mem ,
			int _pos    ,
			int _size
		)
		{
			// Unlike the array constructors, this one copies _size bytes out of unmanaged memory
			// into a new managed array, so later writes do not reach the source pointer.
			XC.SetLength<byte>( ref memory, _size ) ;
			System.Runtime.InteropServices.Marshal.Copy(
				_mem , memory, 0, _size 
			);
			position = _pos  ;
			size = _size ;
		}

		/// <summary>
		/// <para>
		/// Create instance using an existing byte array.
		/// </para>
		/// </summary>
		/// <param name="_mem">
		/// byte array
		/// </param>
		/// <param name="_pos">
		/// initial position in buffer (usually 0)
		/// </param>
		/// <param name="_size">
		/// size of a buffer
		/// </param>
		public DRAROVEL_Bytes(
			byte[] _mem ,
			int _pos    ,
			int _size
		)
		{
			// Size is taken as given and may differ from the array length; reads are still limited
			// only by the array bounds.
			memory = _mem  ;
			position = _pos  ;
			size = _size ;
		}

		/// <summary>
		/// <para>
		/// Create instance with buffer of defined size.
		/// </para>
		/// </summary>
		/// <param name="_size">
		/// size of a buffer
		/// </param>
		public DRAROVEL_Bytes(
			int _size
		)
		{
			// Position starts at 0 and size follows the allocated array length.
			ReallocMem( _size ) ;
			position = 0 ;
		}

		/// <summary>
		/// <para>
		/// Clear specified byte area and initialize it to 0.
		/// </para>
		/// </summary>
		/// <param name="_pos">
		/// offset from the beginning of buffer
		/// </param>
		/// <param name="_count">
		/// number of bytes to copy
		/// </param>
		/// <param name="_size">
		/// size of a buffer
		/// </param>
		public void Recreate(
			int _pos    ,
			int _count  ,
			int _size
		)
		{
			byte[] bmem = null ;

			// At most the bytes between the current position and size are moved; for size 10,
			// position 6 and count 8 only 4 bytes are copied.
			int icpysize = memory == null ? 0 : Math.Min(
							 _count ,
							 size - position
						   ) ;
			// When nothing is copied, memory keeps its old array and no new array of _size bytes
			// is made.
			if ( icpysize > 0 )
			{
				XC.SetLength<byte>( ref bmem, _size ) ;
				// Bytes from the old position land at _pos in the new array, and the position then
				// becomes _pos, so the same data stays at the current position.
				Buffer.BlockCopy( memory, position, bmem, _pos, icpysize );
				memory = bmem ;
			}
			position = _pos  ;
			// Size is re-read from the array, so it equals _size whenever a new array was made.
			size = memory != null ? memory.Length : 0 ;
		}

		/// <summary>
		/// <para>
		/// Clear array.
		/// </para>
		/// </summary>
		public void Reset(
			)
		{
			memory = null ;
			// Position -1 marks the buffer as empty; any read before a new array is set will fail.
			position = -1   ;
			size = 0    ;
		}

		/// <summary>
		/// <para>
		/// Allocate a memory.
		/// </para>
		/// </summary>
		/// <param name="_size">
		/// size of a buffer
		/// </param>
		public void ReallocMem(
			int _size
		)
		{
			XC.SetLength<byte>( ref memory, _size ) ;
			size = memory != null ? memory.Length : 0 ;
		}


		/// <summary>
		/// <para>
		/// Copy memory.
		/// </para>
		/// </summary>
		/// <param name="_dst">
		/// destination 
		/// </param>
		/// <param name="_dstOffset">
		/// destination offset
		/// </param>
		/// <param name="_srcOffset">
		/// source offset from internal position
		/// </param>
		/// <param name="_count">
		/// number of bytes to copy
		/// </param>
		public void CopyTo(
			byte[] _dst ,
			int _dstOffset,
			int _srcOffset,
			int _count
		)
		{
			int i ;

			// The count is capped by size minus position minus _srcOffset, so the copy stays
			// within the logical size.
			i = Math.Min( _count, size - position - _srcOffset ) ;
			if ( i > 0 )
				Buffer.BlockCopy( memory, position + _srcOffset, _dst, _dstOffset, i ); 
		}

		/// <summary>
		/// <para>
		/// Read a Byte at offset from actual position.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset from actual position
		/// </param>
		/// <returns>
		/// value read
		/// </returns>
		public byte ReadByte(
			int _off
		)
		{
			var result = memory[ position + _off ];
			return result;
    	}

		/// <summary>
		/// <para>
		/// Read a Word (16bit) at offset from actual position.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset from actual position
		/// </param>
		/// <returns>
		/// value read
		/// </returns>
		public UInt16 ReadWord(
			int _off
			)
		{
			// BitConverter uses the machine byte order, which on Windows is little-endian and so
			// matches WriteInt32 below.
			var result = System.BitConverter.ToUInt16(memory,position + _off) ;
			return result ;
		}

		/// <summary>
		/// <para>
		/// Read an UInt32 at offset from actual position.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset from actual position
		/// </param>
		/// <returns>
		/// value read
		/// </returns>
		public UInt32 ReadUInt32(
			int _off
			)
		{
			var result = System.BitConverter.ToUInt32(memory,position + _off) ;
			return result ;
		}

		/// <summary>
		/// <para>
		/// Read a Double at offset from actual position.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset from actual position
		/// </param>
		/// <returns>
		/// value read
		/// </returns>
		public double ReadDouble(
			int _off
			)
		{
			var result = System.BitConverter.ToDouble(memory,position + _off) ;
			return result ;
		}

		/// <summary>
		/// <para>
		/// Read a Single at offset from actual position.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset from actual position
		/// </param>
		/// <returns>
		/// value read
		/// </returns>
		public float ReadSingle(
			int _off
			)
		{
			var result = System.BitConverter.ToSingle(memory,position + _off) ;
			return result ;
		}

		/// <summary>
		/// <para>
		/// Write Int32 at offset from actual position.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset
		/// </param>
		/// <param name="_val">
		/// value
		/// </param>
		public void WriteInt32(
			int _off ,
			int _val
			)
		{
			// Writes four bytes least significant first, for example 0x01020304 becomes 04 03 02
			// 01.
			memory[ position + _off     ] = (byte) (  _val        & 0xff);
			memory[ position + _off + 1 ] = (byte) ( (_val >>  8) & 0xff);
			memory[ position + _off + 2 ] = (byte) ( (_val >> 16) & 0xff);
			memory[ position + _off + 3 ] = (byte) ( (_val >> 24) & 0xff);
		}

		/// <summary>
		/// <para>
		/// Write Double at offset from actual position.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset
		/// </param>
		/// <param name="_val">
		/// value
		/// </param>
		public void WriteDouble(
			int _off    ,
			double _val
			)
		{
			// BitConverter.GetBytes gives 8 bytes for a double in machine byte order, matching
			// ReadDouble.
			Buffer.BlockCopy( System.BitConverter.GetBytes(_val), 0, memory, position + _off, 8 );
		}


		/// <summary>
		/// <para>
		/// Increment an Int32 value in Bytes buffer.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset in Bytes buffer
		/// </param>
		public void Inc(
			int _off
			)
		{
			// Read and write are separate steps, so concurrent calls on one buffer can lose an
			// update; at int.MaxValue the value wraps to int.MinValue.
			int v = this.ReadInt32(_off) + 1;
			this.WriteInt32( _off, v );

		}

		/// <summary>
		/// <para>
		/// Decrement an Int32 value in Bytes buffer.
		/// </para>
		/// </summary>
		/// <param name="_off">
		/// offset in Bytes buffer
		/// </param>
		public void Dec(
			int _off
			)
		{
			// At int.MinValue the value wraps to int.MaxValue.
			int v = this.ReadInt32(_off) - 1;
			this.WriteInt32( _off, v );

		}
		/// <summary>
		/// <para>
		/// Current memory.
		/// </para>
		/// </summary>
		public byte[] Memory { 
			 // Returns the live array, not a copy.
			 get {
			  return memory ;
			 }
		}
		/// <summary>
		/// <para>
		/// Current position in memory.
		/// </para>
		/// </summary>
		public int Position { 
			 get {
			  return position ;
			 }
			 // Position is not checked against size; every read and write adds it to the offset.
			 set {
			  position = value ;
			 }
		}
		/// <summary>
		/// <para>
		/// Current buffer size .
		/// </para>
		/// </summary>
		public int Size { 
			 get {
			  return size ;
			 }
		}
    }
}
