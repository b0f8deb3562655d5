/*
 * Wraps another System.IO.Stream and forwards the standard Stream members to it. It adds typed
 * Read, Write and ReadBuffer overloads that return a byte count and turn exceptions into 0. The
 * CanRead, CanSeek, CanWrite, Length and Position properties go through protected virtual getters,
 * and Seek, Read and Write can be overridden, so a subclass can change how the wrapped stream is
 * reached. Typed values go through a reader and a writer that are built lazily over this object
 * rather than over the wrapped stream. Which constructor ran decides whether the wrapped stream is
 * owned, and Dispose closes it only when it is.
 */
using System;
using System.IO;

namespace LorlaRel.NDK
{
    /// <summary>
	/// Class wrapping standard TStream.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_BaseStream:
		System.IO.Stream
	{
		/// <summary>
		/// The stream every call is forwarded to. It is null until a subclass sets it when the
		/// parameterless constructor is used.
		/// </summary>
		protected System.IO.Stream FStream;
        /// <summary>
        /// True when this object owns FStream and must close it in doDestroy. It is reset to false
        /// once that is done, so the stream is closed at most once.
        /// </summary>
        protected bool FStreamDispose;

		private int readTo( int _offset )
		{
			long pos = getPosition();
			// Returns how far the position really moved, not the requested offset. Seek is called
			// on this object, so an override in a subclass decides the move; the starting point is
			// the position as this object reports it, which for a buffered stream differs from the
			// position of FStream.
			return (int)( Seek( _offset, System.IO.SeekOrigin.Current ) - pos );
		}

        /// <summary>
        /// Created on the first typed Read or ReadBuffer call, over this object rather than
        /// FStream, then reused by later calls and released in doDestroy.
        /// </summary>
        private System.IO.BinaryReader lazyStreamReader;

        /// <summary>
        /// Created on the first typed Write call over this object, then reused and released in
        /// doDestroy.
        /// </summary>
        private System.IO.BinaryWriter lazyStreamWriter;

		/// <summary>
		/// The wrapped stream, as the subclasses that install their own stream see it.
		/// </summary>
		protected System.IO.Stream __getValue() {
			return FStream;
		}

		/// <summary>
		/// Installs the wrapped stream. Whether it is closed on dispose still follows
		/// FStreamDispose, which the parameterless constructor sets.
		/// </summary>
		protected void __setValue( System.IO.Stream _stream ) {
			FStream = _stream;
		}

		/// <summary>
		/// Subclasses override these getters rather than the CanRead, CanSeek and CanWrite
		/// properties, which only call them.
		/// </summary>
		protected internal virtual bool getCanRead() {
			return FStream.CanRead;
		}

		protected internal virtual bool getCanSeek() {
			return FStream.CanSeek;
		}

		protected internal virtual bool getCanWrite() {
			return FStream.CanWrite;
		}
		protected internal virtual long getLength() {
			// Finds the length by seeking FStream to its end and back to the saved position, so
			// the wrapped stream must be seekable and keeps its position. For example, at position
			// 10 in a 100-byte stream cur is 10, res is 100, and FStream returns to 10. These
			// seeks go straight to FStream and bypass any Seek override.
			long cur = FStream.Seek( 0, System.IO.SeekOrigin.Current );
			long res = FStream.Seek( 0, System.IO.SeekOrigin.End );
			FStream.Seek( cur, System.IO.SeekOrigin.Begin );
			return res;
		}

		protected internal virtual long getPosition() {
			// Seeking by zero from Current reports FStream's position without moving it.
			return FStream.Seek( 0, System.IO.SeekOrigin.Current );
		}

		protected internal virtual void setPosition( long _i ) {
			// The position is absolute, measured from the start of FStream.
			FStream.Seek( _i, System.IO.SeekOrigin.Begin );
		}

        /// <summary>
        /// Used by subclasses that install their own stream through __setValue; this object then
        /// owns that stream and closes it on dispose. FStream stays null until then, so every
        /// member that reaches it needs __setValue called first.
        /// </summary>
        public DRAROVEL_BaseStream() {
            FStreamDispose = true;
        }

        /// <summary>
        /// Wraps a stream the caller keeps owning, so doDestroy will not close it.
        /// </summary>
        public DRAROVEL_BaseStream(
            Stream _stream
        ) {
            FStreamDispose = false;
            this.FStream = _stream;
        }

        protected override void Dispose
                             (
                               bool disposing
                            )
        {

            // Managed cleanup runs only on an explicit Dispose, as in the standard dispose
            // pattern; the finalizer path passes false and skips doDestroy.
            if (disposing){
                doDestroy();
            }
            base.Dispose(disposing);
        }

        protected virtual void doDestroy(
        )
        {

            // An owned stream is closed and dropped first. Clearing the flag makes a second
            // dispose skip this block instead of touching the null FStream.
            if (FStreamDispose) {
                FStream.Close();
                if (FStream is IDisposable)
                    (FStream as IDisposable).Dispose();
                FStream = null;
                FStreamDispose = false;
            }

            // The reader and writer were built over this object, so they are released whether or
            // not FStream was owned.
            if (lazyStreamReader != null) {
                if (lazyStreamReader is IDisposable)
                    (lazyStreamReader as IDisposable).Dispose();
                lazyStreamReader = null;
            }

            if (lazyStreamWriter != null) {
                if (lazyStreamWriter is IDisposable)
                    (lazyStreamWriter as IDisposable).Dispose();
                lazyStreamWriter = null;
            }
        }

        /// <summary>
        /// Called by each typed read that finds no reader yet; later calls reuse this same
        /// instance.
        /// </summary>
        private void lazyStreamReader__create()
        {
            this.lazyStreamReader = new T_BinaryReader(this);
        }

        private void lazyStreamWriter__create()
        {
            this.lazyStreamWriter = new T_BinaryWriter(this);
        }

		/// <summary>
		/// An override of Seek in a subclass also changes readTo, which calls Seek on this object.
		/// </summary>
		public override long Seek( long _offset, System.IO.SeekOrigin _origin ) {
			return FStream.Seek( _offset, _origin );
		}

		public override void SetLength( long _value ) {
			FStream.SetLength( _value );
		}

		public override int Read( byte[] _buffer, int _offset, int _count ) {
			return FStream.Read( _buffer, _offset, _count );
		}

		/// <summary>
		/// Fills _buffer from index 0 and returns the count actually read, which can be less than
		/// _count near the end of the stream.
		/// </summary>
		public int Read( byte[] _buffer, int _count ) {
			return this.Read( _buffer, 0, _count );
		}

		/// <summary>
		/// Each single-value typed Read creates the reader on first use, reads one value and
		/// returns that value's size in bytes. Any exception is swallowed and gives 0, and _buffer
		/// keeps its old value because the assignment never happens.
		/// </summary>
		public int Read( ref byte _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadByte();
				return 1;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		/// <summary>
		/// With _count 1 one byte is read through the reader. With a larger count the first byte is
		/// read through Read(b, 1) into _buffer and the rest are skipped by readTo; for _count 5
		/// the result is 1 plus however far Seek really moved, normally 4, so 5. At the end of the
		/// stream Read(b, 1) returns 0 and _buffer becomes 0. A _count of 0 reads nothing, and a
		/// negative count reads one byte and skips nothing, because only counts above 1 call
		/// readTo.
		/// </summary>
		public int Read( ref byte _buffer, int _count )
		{
			byte[] b = new byte[1];
			int res;

			if ( _count == 1 )
				res = Read( ref _buffer );
			else if ( _count != 0 ) {
				res = Read( b, 1 );
				if ( _count > 1 )
					res = res + readTo( _count - 1 );
				_buffer = b[0];
			}
			else
				res = 0;

			return res;
		}

		public int Read( ref bool _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadBoolean();
				return 1;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		/// <summary>
		/// Only a count equal to the value's size reads anything. Any other count returns 0 without
		/// moving the position, and each sized Read overload below keeps the same rule except the
		/// double one.
		/// </summary>
		public int Read( ref bool _buffer, int _count ) {
			int res = 0;

			if ( _count == 1 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref char _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadChar();
				// The 2 is a fixed size for a char and is not measured from what the reader
				// consumed.
				return 2;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Read( ref char _buffer, int _count ) {
			int res = 0;

			if ( _count == 2 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref short _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadInt16();
				return 2;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Read( ref short _buffer, int _count ) {
			int res = 0;

			if ( _count == 2 )
				res = Read( ref _buffer );
			
			return res;
		}
		
		public int Read( ref sbyte _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadSByte();
				return 1;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		public int Read( ref sbyte _buffer, int _count ) {
			int res = 0;

			if ( _count == 1 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref ushort _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadUInt16();
				return 2;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		public int Read( ref ushort _buffer, int _count ) {
			int res = 0;

			if ( _count == 2 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref int _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadInt32();
				return 4;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		public int Read( ref int _buffer, int _count ) {
			int res = 0;

			if ( _count == 4 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref uint _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadUInt32();
				return 4;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Read( ref uint _buffer, int _count ) {
			int res = 0;

			if ( _count == 4 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref long _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadInt64();
				return 8;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Read( ref long _buffer, int _count ) {
			int res = 0;

			if ( _count == 8 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref ulong _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadUInt64();
				return 8;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Read( ref ulong _buffer, int _count ) {
			int res = 0;

			if ( _count == 8 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref Single _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadSingle();
				return 4;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Read( ref Single _buffer, int _count ) {
			int res = 0;

			if ( _count == 4 )
				res = Read( ref _buffer );
			
			return res;
		}

		public int Read( ref double _buffer ) {
			if ( lazyStreamReader == null)
                lazyStreamReader__create();

			try {
				_buffer = lazyStreamReader.ReadDouble();
				return 8;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		/// <summary>
		/// Unlike the other sized overloads, any nonzero count other than 8 sets _buffer to zero,
		/// skips _count bytes and returns the distance moved. For _count 4 at position 20 the
		/// position becomes 24 and 4 is returned. A negative count moves backwards where the stream
		/// allows, which gives a negative result.
		/// </summary>
		public int Read( ref double _buffer, int _count ) {
			int res;
			
			if ( _count == 8 )
				res = Read( ref _buffer );
			else if ( _count != 0 ) {
				_buffer = 0.0;
				res = readTo( _count );
			}
			else
				res = 0;

			return res;
		}

		public override void Write( byte[] _buffer, int _offset, int _count ) {
			FStream.Write( _buffer, _offset, _count );
		}

        /// <summary>
        /// The cast does not bypass overrides, so this object's virtual Write still runs. Any
        /// exception gives 0; otherwise _count is returned as if every byte was written.
        /// </summary>
        public int Write(byte[] _buffer, int _count)
        {
			try {
				((System.IO.Stream)this).Write( _buffer, 0, _count );
				return _count;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		/// <summary>
		/// Typed writes mirror the typed reads: the writer is created on first use, and the call
		/// returns the value's size, or 0 after any exception.
		/// </summary>
		public int Write( byte _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 1;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		/// <summary>
		/// Writes only when _count matches the value's size, and returns 0 in every case, so the
		/// result does not show whether anything was written. The sized Write overloads below
		/// follow the same rule, except the double one.
		/// </summary>
		public int Write( ref byte _buffer, int _count )
		{
			if ( _count == 1 )
				Write( _buffer );

			return 0;
		}

		public int Write( bool _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 1;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		public int Write( ref bool _buffer, int _count )
		{
			if ( _count == 1 )
				Write( _buffer );

			return 0;
		}

		public int Write( char _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 2;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		public int Write( sbyte _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 1;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		public int Write( ref sbyte _buffer, int _count )
		{
			if ( _count == 1 )
				Write( _buffer );

			return 0;
		}

		public int Write( short _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 2;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Write( short _buffer, int _count )
		{
			if ( _count == 2 )
				Write( _buffer );

			return 0;
		}

		public int Write( ushort _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 2;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		public int Write( ref ushort _buffer, int _count )
		{
			if ( _count == 2 )
				Write( _buffer );

			return 0;
		}

		public int Write( int _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 4;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Write( int _buffer, int _count )
		{
			if ( _count == 4 )
				Write( _buffer );

			return 0;
		}

		public int Write( uint _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 4;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		public int Write( ref uint _buffer, int _count )
		{
			if ( _count == 4 )
				Write( _buffer );

			return 0;
		}

		public int Write( long _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 8;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Write( ref long _buffer, int _count )
		{
			if ( _count == 8 )
				Write( _buffer );

			return 0;
		}

		public int Write( ulong _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 8;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Write( ref ulong _buffer, int _count )
		{
			if ( _count == 8 )
				Write( _buffer );

			return 0;
		}

		public int Write( Single _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 4;
			}
			catch ( Exception ) {
				return 0;
			}
		}
		
		public int Write( ref Single _buffer, int _count )
		{
			if ( _count == 4 )
				Write( _buffer );

			return 0;
		}

		public int Write( double _buffer ) {
			if ( lazyStreamWriter == null)
                lazyStreamWriter__create();

			try {
				lazyStreamWriter.Write( _buffer );
				return 8;
			}
			catch ( Exception ) {
				return 0;
			}
		}

		/// <summary>
		/// Returns 8 when _count is 8 and the write succeeds; otherwise it returns 0.
		/// </summary>
		public int Write( double _buffer, int _count)
		{
			int res = 0;

			if ( _count == 8 )
				res = Write( _buffer );

			return res;
		}

        public override void Flush()
        {
            FStream.Flush();
        }

        /// <summary>
        /// Unlike Write(byte[], int), this lets exceptions from the write propagate and returns
        /// nothing.
        /// </summary>
        public void WriteBuffer(byte[] _buffer, int _count)
        {
            this.Write(_buffer, 0, _count);
        }

        public int ReadBuffer(byte[] _buffer, int _count)
        {
            return this.Read(_buffer, 0, _count);
        }

        /// <summary>
        /// Asks the reader for _count bytes, passes the array to SystemUnit.SetLength with the
        /// value's size, and takes the value from its first bytes. The request uses _count, not the
        /// value's size, so with _count 4 up to four bytes are consumed while only the first feeds
        /// _buffer. The result is the value's size whatever _count was, or 0 on any exception. The
        /// ReadBuffer overloads below work the same way.
        /// </summary>
        public int ReadBuffer(ref byte _buffer, int _count)
        {
            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 1);
                _buffer = h[0];
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The first byte decides the value: BitConverter gives true for any nonzero byte.
        /// </summary>
        public int ReadBuffer(ref bool _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 1);
                _buffer = BitConverter.ToBoolean(h, 0);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref char _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                // The first two bytes form the char in the machine's byte order.
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 2);
                _buffer = BitConverter.ToChar(h, 0);
                return 2;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref short _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                // BitConverter reads in the machine's byte order. On a little-endian machine the
                // bytes 02 00 give 2.
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 2);
                _buffer = BitConverter.ToInt16(h, 0);
                return 2;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref sbyte _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 1);
                // The raw byte is reinterpreted as signed, so a byte above 127 reads as negative.
                _buffer = unchecked((sbyte)h[0]);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref ushort _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 2);
                _buffer = BitConverter.ToUInt16(h, 0);
                return 2;
            }
            catch (Exception)
            {
                return 0;
            }
        }


        public int ReadBuffer(ref int _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                // The first four bytes are read in the machine's byte order. On a little-endian
                // machine the bytes 01 00 00 00 give 1.
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 4);
                _buffer = BitConverter.ToInt32(h, 0);
                return 4;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref uint _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 4);
                _buffer = BitConverter.ToUInt32(h, 0);
                return 4;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref long _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 8);
                _buffer = BitConverter.ToInt64(h, 0);
                return 8;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref ulong _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 8);
                _buffer = BitConverter.ToUInt64(h, 0);
                return 8;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref float _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 4);
                _buffer = BitConverter.ToSingle(h, 0);
                return 4;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public int ReadBuffer(ref double _buffer, int _count)
        {

            if (lazyStreamReader == null)
                this.lazyStreamReader__create();

            try
            {
                // If an exception is thrown after ReadBytes, the bytes it took stay consumed, 0 is
                // returned and _buffer keeps its old value.
                byte[] h = lazyStreamReader.ReadBytes(_count);
                LorlaRel.RTL.SystemUnit.SetLength<byte>(ref h, 8);
                _buffer = BitConverter.ToDouble(h, 0);
                return 8;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public override bool CanRead
        {
            get {
                return getCanRead();
            }
        }
		
        public override bool CanSeek
        {
            get {
                return getCanSeek();
            }
        }

        public override bool CanWrite
        {
            get {
                return getCanWrite();
            }
        }
		
        public override long Length
        {
            get {
                return getLength();
            }
        }
		
        /// <summary>
        /// Position goes through getPosition and setPosition, which seek FStream directly rather
        /// than calling this object's Seek.
        /// </summary>
        public override long Position
        {
            get {
                return getPosition();
            }
            set {
                setPosition(value);
            }
        }
	}

}
