namespace LorlaRel.NDK
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;

	using LorlaRel.RTL;

	#region Memory Stream

	/// <summary>
    /// Enhanced version of MemoryStream class.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_MemoryStream : DRAROVEL_BaseStream
	{
        #region internal functions

		protected internal override bool getCanRead()
		{
			return __getValue().CanRead;
		}

		protected internal override bool getCanSeek()
		{
			return __getValue().CanSeek;
		}

		protected internal override bool getCanWrite()
		{
			return __getValue().CanWrite;
		}

		protected internal override Int64 getLength()
		{
			return __getValue().Length;
		}

		protected internal override Int64 getPosition()
		{
			return __getValue().Position;
		}

		protected internal override void setPosition(Int64 _i)
		{
			__getValue().Position = _i;
		}

        byte[] __GetBuffer()
        {
            return ( __getValue() as System.IO.MemoryStream ).GetBuffer();
        }

		#endregion

		#region protected destructor

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			base.doDestroy();
		}

		#endregion


		#region constructors

        /// <summary>
        /// Create new instance.
        /// </summary>
		public DRAROVEL_MemoryStream()
		{
			__setValue(new System.IO.MemoryStream());
		}

        /// <summary>
        /// Create new instance by copying data from another instance.
        /// </summary>
        /// <param name="_stream">stream to be copied from</param>
		public DRAROVEL_MemoryStream(Stream _stream)
			: base(_stream)
		{

		}

		#endregion

		#region public

		/// <inheritdoc/>
		public override Int64 Seek(Int64 _offset, System.IO.SeekOrigin _origin)
		{
			return __getValue().Seek( _offset, _origin );
		}

		/// <inheritdoc/>
		public override void SetLength(Int64 _value)
		{
			__getValue().SetLength( _value );
		}

		/// <inheritdoc/>
		public override int Read(byte[] _buffer, Int32 _offset, Int32 _count)
		{
			return __getValue().Read( _buffer, _offset, _count );
		}

		/// <inheritdoc/>
		public override void Write(byte[] _buffer, Int32 _offset, Int32 _count)
		{
			__getValue().Write( _buffer, _offset, _count );
		}

		/// <inheritdoc/>
        public override void Flush()
		{
			__getValue().Flush();
		}

        /// <summary>
        /// Clear stream content.
        /// </summary>
        public void Clear(  )
		{
			__getValue().Dispose();
			// Disposing the old MemoryStream and installing a fresh one empties the content and
			// resets Position to 0. A caller still holding an array from Memory keeps the old
			// buffer, not the new one.
			__setValue(new MemoryStream());
		}

        /// <summary>
        /// Save current stream to another instance.
        /// </summary>
        /// <param name="_stream">target stream</param>
        public void SaveToStream(DRAROVEL_MemoryStream _stream)
		{
			// Only Length bytes are copied from the internal buffer. The cast to Int32 assumes the
			// in-memory content fits in an int, which a MemoryStream needs anyway.
			Int64 sz = getLength();
			if ( sz != 0 )
				TStreamExtender.WriteBuffer( _stream, Memory, (Int32)sz );
		}

        #endregion

        #region public properties

		/// <summary>
        /// Memory pointer.
		/// </summary>
		public byte[] Memory
		{
			get
			{
                // GetBuffer returns the whole internal array, which is usually longer than Length.
                // Only the first Length bytes hold stream data, so a caller must use Length and
                // not Memory.Length.
                return __GetBuffer();
			}
		}

        #endregion

	}

	#endregion

	#region Base Stream

	/// <summary>
    /// Stream reading/writing to files or memory.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public abstract class DRAROVEL_Stream : DRAROVEL_BaseStream
	{
        #region private

		private byte               FIndex;
		private byte[]             FBuffer;
		private Int32              FCodePageId;
		private System.Text.Encoding FCodePageEncoding;

        internal int       FCodePage;
        internal int       FOutCodePage;
        internal DRAROVEL_ReadWriteEvent
            FOnRead;
        internal DRAROVEL_ReadWriteEvent
            FOnWrite;
		#endregion

        #region abstract methods

		/// <inheritdoc/>
		public abstract bool Eof(  ) ;

        #endregion

        #region internal functions

        /// <summary>
        /// This rebuilds the cached Encoding only when CodePage has changed or nothing is cached
        /// yet. If CodePage is not a valid code page, GetEncoding throws and the system code page
        /// from __Global is used instead. FCodePageId still records the requested CodePage, so the
        /// fallback is not retried on every call.
        /// </summary>
        void _changeEncoding()
        {
            if ( ( FCodePageId != this.CodePage ) || ( FCodePageEncoding == null ) )
            {
                if ( FCodePageEncoding != null )
                {
                    object obj = FCodePageEncoding;
                    __Global.FreeObject( ref obj );
                    FCodePageEncoding = (System.Text.Encoding)obj;
                }
                try
                {
                    FCodePageEncoding =
                        System.Text.Encoding.GetEncoding( this.CodePage );
                }
                catch ( Exception )
                {
                    FCodePageEncoding =
                        System.Text.Encoding.GetEncoding(
                            __Global.GisSystemCodePage() );
                }
                FCodePageId = this.CodePage;
            }
        }

		#endregion

		#region protected destructor

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			SystemUnit.SetLength<byte> ( ref FBuffer, 0 );
			if ( FCodePageEncoding != null )
			{
				object obj = FCodePageEncoding;
				__Global.FreeObject( ref obj );
				FCodePageEncoding = (System.Text.Encoding)obj;
			}

			base.doDestroy();
		}

		#endregion

		#region constructors

		/// <summary>
		/// Create new instance with custom events and from existing one.
		/// </summary>
		/// <param name="_stream">stream to be processed</param>
        /// <param name="_onread">event for read operations</param>
        /// <param name="_onwrite">event for write operations</param>
        public DRAROVEL_Stream(
            Stream _stream,
            DRAROVEL_ReadWriteEvent _onread,
            DRAROVEL_ReadWriteEvent _onwrite
        )
            : base(_stream)
		{
			SystemUnit.SetLength<byte> ( ref FBuffer, 16384 );
			FOnRead  = _onread;
			FOnWrite = _onwrite;
		}

		/// <summary>
		/// Create new instance from existing one.
		/// </summary>
        /// <param name="_stream">stream to be processed</param>
        public DRAROVEL_Stream(
            Stream _stream
        )
            : base(_stream)
		{
			SystemUnit.SetLength<byte> ( ref FBuffer, 16384 );
		}

		/// <summary>
		/// Create new instance with custom events.
		/// </summary>
        /// <param name="_onread">event for read operations</param>
        /// <param name="_onwrite">event for write operations</param>
        public DRAROVEL_Stream(
            DRAROVEL_ReadWriteEvent _onread,
            DRAROVEL_ReadWriteEvent _onwrite
        )
		{
			SystemUnit.SetLength<byte> ( ref FBuffer, 16384 );
			FOnRead  = _onread;
			FOnWrite = _onwrite;
		}

		/// <summary>
        /// Create new instance.
		/// </summary>
        public DRAROVEL_Stream()
		{
			SystemUnit.SetLength<byte> ( ref FBuffer, 16384 );
			FIndex   = 0;
		}

		#endregion

		#region public

		/// <summary>
		/// Read one line from the stream.
		/// </summary>
		/// <returns>
		/// Line.
		/// </returns>
		public string ReadLine()
		{
			byte b = 0;
			Int32 i;

			i = 0;

			// If previous failure - rescue char
			if ( FIndex != 0 )
			{
				FBuffer[i] = FIndex;
				FIndex = 0;
				i++;
			}

			while ( Read( ref b, 1 ) == 1 )
			{
				if ( b == 10 )
					break;

				if ( b == 13 )
				{
					// A CR ends the line. NextChar then takes one more byte, so that CRLF and CRCR
					// count as a single break and any other byte is kept for the next call.
					NextChar( 13, ref b ) ;
					break;
				}

				// A NUL or byte 26 also ends the line. It is used up and not kept, so the next
				// call carries on after it.
				if ( ( b == 0 ) || ( b == 26 ) )
					break;

				FBuffer[i] = b;
				i++;

				// Lines longer than the 16384-byte buffer are cut at that size. The remaining
				// bytes come back as the start of the next ReadLine.
				if ( i >= 16384 )
					break;
			}

            // The bytes are decoded only after the whole line has been collected. This lets
            // multi-byte code pages decode full sequences, and it lets a change to CodePage
            // between calls take effect.
            _changeEncoding();

			// An empty line and end of stream both return "", so callers need Eof to tell them
			// apart.
			if ( i > 0 )
                return FCodePageEncoding.GetString(FBuffer, 0, i);
			else
				return "";
		}

        /// <summary>
        /// Read one token from the stream.
        /// </summary>
        /// <returns>
        /// Token.
        /// </returns>
		public string ReadToken()
		{
			byte b = 0;
			Int32 i = 0;

			// Separators are space, tab, NUL, CR and LF. Separators before the first token byte
			// are skipped, and the first separator after it ends the token and is used up. Byte 26
			// stops the read even when it falls in the middle of a token.
			while ( Read( ref b, 1 ) == 1 )
			{
				if ( b == 26 )
					break;

				if ( ( b == (byte)' ' ) || ( b == 9 ) || ( b == 0 ) ||
				     ( b == 13 ) || ( b == 10 ) )
				{
					// Skip leading spaces, stop at the end of the token
					if ( i > 0 )
						break;
					continue;
				}

				// Now copy to buffer
				FBuffer[i] = b;
				i++;
				// Tokens are cut at 16384 bytes, which is the size of FBuffer. The rest is read
				// back as a new token.
				if ( i >= 16384 )
					break;
			}

            _changeEncoding();

			if ( i > 0 )
                return FCodePageEncoding.GetString(FBuffer, 0, i);
			else
				return "";
		}

		/// <summary>
		/// Write line to the stream.
		/// </summary>
		/// <param name="_buf">
		/// String to be written to stream.
		/// </param>
        /// <returns>
        /// Number of bytes written.
        /// </returns>
		public Int32 WriteLine(
			string _buf
		)
		{
            _changeEncoding();

            byte[] buf;

            // A CRLF is always added after the text, whatever line ending the reader accepts. The
            // byte count that is returned includes those two bytes.
            buf = FCodePageEncoding.GetBytes(_buf + '\r' + '\n');
            WriteBytes( buf ) ;
            Int32 result = buf.Length;
            buf = null;

            return result;
		}

        /// <summary>
        /// Read data from the stream to the string.
        /// </summary>
        /// <param name="_buf">
        /// Destination variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to be read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// </returns>
        public Int32 ReadString(
            ref string _buf,
            Int32 _count
        )
        {
            byte[] buf = null ;

            // The buffer is sized to _count before reading. Only the bytes actually read, given by
            // result, are decoded, so a short read at end of stream gives a shorter string.
            SystemUnit.SetLength<byte>( ref buf, _count);

            Int32 result = ReadBytesCnt( ref buf, _count ) ;
            _changeEncoding();

            if ( result > 0 )
                _buf = FCodePageEncoding.GetString( buf, 0, result ) ;
            else
				_buf = "";

            buf = null;

            return result;
        }


        /// <summary>
        /// Write string to the stream.
        /// </summary>
        /// <param name="_buf">
        /// String to be written to stream.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// </returns>
		public Int32 WriteString(
			string _buf
		)
		{
            // An empty string writes nothing and returns 0 without touching the encoding.
            if ( _buf.Length <= 0 )
                return 0;

            _changeEncoding();

            byte[] buf ;

            buf = FCodePageEncoding.GetBytes( _buf ) ;
            WriteBytes( buf ) ;
            Int32 result = buf.Length ;
            buf = null;

            return result;
		}

        /// <summary>
        /// Write string (up to _count bytes) to the stream.
        /// </summary>
		/// <param name="_buf">
		/// String to be written to stream.
		/// </param>
        /// <param name="_count">
        /// Number of bytes to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// </returns>
		public Int32 WriteStringCnt(
            string _buf,
            Int32 _count
		)
        {
            if ( _count <= 0 )
                return 0;

            _changeEncoding();

			byte[] b = null ;
                
            // The output always has exactly _count bytes. The encoded text is cut or padded with
            // spaces to fit. For example, "AB" with _count 4 is written as 'A','B',' ',' '.
            SystemUnit.SetLength<byte> ( ref b, _count ) ;
                
			byte[] a = FCodePageEncoding.GetBytes( _buf ) ;

			Int32 i = 0 ;
                    
			do                                   
			{
				// NUL bytes inside the encoded text are also written as spaces, so the fixed-width
				// field never contains a zero byte. Cutting at _count can split a multi-byte
				// character.
				if ( ( i >= a.Length ) || (a[i] == 0) )
                    b[  i] = (byte)'\x20' ; 
                else
					b[  i] = a[i] ;

				i ++ ;
			} while ( i != _count ) ;

			WriteBytes( b ) ;
            Int32 result = b.Length ;
            return result;
        }

        /// <summary>
        /// Write generic variable (up to _count bytes) to the stream.
        /// </summary>
        /// <param name="_buf">
        /// Object to be written to stream.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to be written.
        /// </param>
        /// <returns>
        /// Number of bytes written.
        /// </returns>
		public Int32 WriteVarAsString(
            Object _buf,
            Int32 _count
		)
        {
            if ( _count <= 0 )
                return 0;

            _changeEncoding();

			// This works like WriteStringCnt, but it uses the object's ToString. A null object
			// gives a field of _count spaces.
			byte[] b = null ;
                
            SystemUnit.SetLength<byte> ( ref b, _count ) ;

			byte[] a ;

			if ( _buf != null )
				a = FCodePageEncoding.GetBytes(_buf.ToString()) ;
			else
				a = null ;


			Int32 i = 0 ;                      

			do
			{
				if ( ( a == null ) || (i >= a.Length) || (a[i]==0) )
                    b[  i] = (byte)'\x20' ; 
                else
					b[  i] = a[i];

				i ++ ;
			} while ( i != _count ) ;

			WriteBytes( b ) ;
            Int32 result = b.Length ;
            return result;
        }

        /// <summary>
        /// Read data from the stream to the byte array.
        /// </summary>
        /// <param name="_buf">
        /// Destination variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to be read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// </returns>
		public Int32 ReadBytesCnt(
			ref byte[] _buf,
			Int32 _count
        )
        {
            Int32 result = Read( _buf, _count );
            return result;
        }

        /// <summary>
        /// Fast replacement for ReadBytesCnt with streams read .NET bug fix.
        /// </summary>
        /// <param name="_buf">
        /// Destination variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to be read.
        /// </param>
        /// <param name="_offset">
		/// Offset to the output buffer.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// </returns>
		public Int32 ReadBytesCnt(
            ref byte[] _buf,
            Int32 _count,
            Int32 _offset
		)
        {
            byte[] buf = null;
            // The read goes into a temporary array sized to _count and is then copied into _buf at
            // _offset. The copy always moves _count bytes, even when result is smaller, so _buf
            // must have room for _offset + _count.
            Int32 result = ReadBytesSafe(ref buf, _count);
            Buffer.BlockCopy( buf, 0, _buf, _offset, _count ) ;

            return result;
        }

        /// <summary>
        /// Read data from the stream to the byte array.
        /// </summary>
        /// <param name="_buf">
        /// Destination variable.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to be read.
        /// </param>
        /// <returns>
        /// Number of bytes read.
        /// </returns>
		public Int32 ReadBytesSafe(
			ref byte[] _buf,
			Int32 _count
        )
        {
            // _buf is resized to _count before the read, so the caller does not need to allocate
            // it first.
            SystemUnit.SetLength<byte> ( ref _buf, _count );
            Int32 result = Read( _buf, _count );
            return result;
        }

        /// <summary>
        /// Write byte array to the stream.
        /// </summary>
        /// <param name="_buf">
        /// Byte array to be written to stream.
        /// </param>
		public void WriteBytes(
			byte[] _buf
		)
		{
			this.WriteBuffer( _buf, _buf.Length ) ;
		}

        /// <summary>
        /// Write byte array (up to _count bytes) to the stream.
        /// </summary>
        /// <param name="_buf">
        /// Byte array to be written to stream.
        /// </param>
        /// <param name="_count">
        /// Number of bytes to be written.
        /// </param>
		public void WriteBytesCnt(
			byte[] _buf,
			Int32  _count 
		)
		{
			// The count is limited to the array length, so a _count larger than the array writes
			// only the array.
			this.WriteBuffer( _buf, LorlaRel.RTL.__Global.Min(_buf.Length, _count) ) ;
		}

		#endregion

        #region public properties

		/// <summary>
		/// Define stream code page.
		/// </summary>
        public Int32 CodePage
		{
			get
			{
				return FCodePage ;
			}
			set
			{
				FCodePage = value ;
			}
		}

        /// <summary>
        /// Define stream outgoing code page.
        /// </summary>
        public Int32 OutCodePage
        {
            get
            {
                return FOutCodePage ;
            }
            set
            {
                FOutCodePage = value ;
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// If the byte after a CR is the same as a, or is LF or CR, it is taken as part of the line
        /// break. Any other byte is kept in FIndex for the next ReadLine. If the read fails at end
        /// of stream, nothing is kept.
        /// </summary>
        private void NextChar(byte a, ref byte b )
		{
			if ( this.Read( ref b, 1 ) == 1 )
			{
				if ( b != a )
				{
					switch ( b )
                    {
                        case 10:
                        case 13:
                            return;

                        default:
                            // A byte value of 0 cannot be kept this way, because ReadLine treats
                            // FIndex 0 as empty. That is not a problem here, since NUL ends a line
                            // anyway.
                            this.FIndex = b;
                            return;
					}
				}
			}
		}

        #endregion

	}

	#endregion

	#region File Stream

	/// <summary>
	/// Enhanced version of FileStream class.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public class DRAROVEL_FileStream: DRAROVEL_Stream
	{
        #region private

		private string   FFilename;
		private Int32    FMode;
        private bool     FPatrolRead;

		private void setPatrolState(
            bool _state
		)
		{
			// This only acts when the state changes. It keeps the calls to patrol_read and
			// patrol_read_kill paired for FFilename.
			if ( FPatrolRead == _state )
				return;

			FPatrolRead = _state;
			if ( _state )
				__Global.patrol_read( FFilename );
			else
				__Global.patrol_read_kill( FFilename );
		}

		/// <summary>
		/// The high byte 0xff selects OpenOrCreate with ReadWrite. The low two bits choose read
		/// (0), write (1) or read/write (2). The 0x10 to 0x40 nibble picks sharing: None, Read,
		/// Write or ReadWrite. When no share nibble is given, ReadWrite sharing is used. The write
		/// modes use Truncate, so the file must already exist and is emptied. Any other value
		/// throws GisNDK_FileOpenError.
		/// </summary>
		private void prepareFileStreamParams( uint _mode, out System.IO.FileMode _openMode, out System.IO.FileAccess _accessMode, out System.IO.FileShare  _shareMode )
		{
			switch ( _mode )
			{
				// write/append
				case 0xff00:
					_openMode    = System.IO.FileMode.OpenOrCreate;
					_accessMode  = System.IO.FileAccess.ReadWrite;
					_shareMode   = System.IO.FileShare.ReadWrite;
					break;

				case 0xff10:
					_openMode   = System.IO.FileMode.OpenOrCreate;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.None;
					break;

				case 0xff20:
					_openMode   = System.IO.FileMode.OpenOrCreate;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.Read;
					break;

				case 0xff30:
					_openMode   = System.IO.FileMode.OpenOrCreate;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.Write;
					break;

				case 0xff40:
					_openMode   = System.IO.FileMode.OpenOrCreate;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.ReadWrite;
					break;

					// read
				case 0x00:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.Read;
					_shareMode  = System.IO.FileShare.ReadWrite;
					break;

					// write
				case 0x01:
					_openMode   = System.IO.FileMode.Truncate;
					_accessMode = System.IO.FileAccess.Write;
					_shareMode  = System.IO.FileShare.ReadWrite;
					break;

					// readWrite
				case 0x02:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.ReadWrite;
					break;

				case 0x10:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.Read;
					_shareMode  = System.IO.FileShare.None;
					break;

				case 0x20:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.Read;
					_shareMode  = System.IO.FileShare.Read;
					break;
				case 0x30:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.Read;
					_shareMode  = System.IO.FileShare.Write;
					break;

				case 0x40:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.Read;
					_shareMode  = System.IO.FileShare.ReadWrite;
					break;

					// write
				case 0x11:
					_openMode   = System.IO.FileMode.Truncate;
					_accessMode = System.IO.FileAccess.Write;
					_shareMode  = System.IO.FileShare.None;
					break;

				case 0x21:
					_openMode   = System.IO.FileMode.Truncate;
					_accessMode = System.IO.FileAccess.Write;
					_shareMode  = System.IO.FileShare.Read;
					break;

				case 0x31:
					_openMode   = System.IO.FileMode.Truncate;
					_accessMode = System.IO.FileAccess.Write;
					_shareMode  = System.IO.FileShare.Write;
					break;

				case 0x41:
					_openMode   = System.IO.FileMode.Truncate;
					_accessMode = System.IO.FileAccess.Write;
					_shareMode  = System.IO.FileShare.ReadWrite;
					break;

					// readWrite
				case 0x12:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.None;
					break;

				case 0x22:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.Read;
					break;

				case 0x32:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.Write;
					break;

				case 0x42:
					_openMode   = System.IO.FileMode.Open;
					_accessMode = System.IO.FileAccess.ReadWrite;
					_shareMode  = System.IO.FileShare.ReadWrite;
					break;
				default: throw new Exception( "GisNDK_FileOpenError" ) ;
			}
		}

		#endregion

		#region protected functions

		/// <inheritdoc/>
		protected internal override bool getCanRead()
		{
			return __getValue().CanRead;
		}

		/// <inheritdoc/>
		protected internal override bool getCanSeek()
		{
			return __getValue().CanSeek;
		}

		/// <inheritdoc/>
		protected internal override bool getCanWrite()
		{
			return __getValue().CanWrite;
		}

		/// <inheritdoc/>
		protected internal override Int64 getLength()
		{
			return __getValue().Length;
		}

		/// <inheritdoc/>
		protected internal override Int64 getPosition()
		{
			return __getValue().Position;
		}

		/// <inheritdoc/>
		protected internal override void setPosition(Int64 _i)
		{
			__getValue().Position = _i;
		}

		#endregion

		#region constructors

		/// <summary>
		/// Default constructor.
		/// </summary>
		/// <param name="_name">
		/// File name.
		/// </param>
		/// <param name="_mode">
		/// Open mode.
		/// </param>
        public DRAROVEL_FileStream( string _name, uint _mode )
		{
			FFilename    = _name;
			FMode        = (int)_mode;
			FPatrolRead  = false;
			// note that we cannot use FileShare.Inherit because on Local and Network Machine maybe different rights!
			System.IO.FileMode      openMode;
			System.IO.FileAccess    accessMode;
			System.IO.FileShare     shareMode ;
			this.prepareFileStreamParams( _mode, out openMode, out accessMode, out shareMode );
			__setValue( new System.IO.FileStream( _name, openMode, accessMode, shareMode ) );
		}

		/// <summary>
		/// Open a file for reading (open mode 0: read, shared for reading and writing).
		/// </summary>
		/// <param name="_name">
		/// File name.
		/// </param>
		public DRAROVEL_FileStream( string _name ) : this( _name, 0 )
		{
		}

		#endregion

		#region public

        /// <inheritdoc/>
		public override Int64 Seek(Int64 _offset, System.IO.SeekOrigin _origin)
		{
			return __getValue().Seek( _offset, _origin );
		}

        /// <inheritdoc/>
		public override void SetLength(Int64 _value)
		{
			__getValue().SetLength( _value );
		}

        /// <inheritdoc/>
		public override int Read(byte[] _buffer, Int32 _offset, Int32 _count)
		{
			return __getValue().Read( _buffer, _offset, _count );
		}

        /// <inheritdoc/>
		public override void Write(byte[] _buffer, Int32 _offset, Int32 _count)
		{
			__getValue().Write( _buffer, _offset, _count );
		}

        /// <inheritdoc/>
		public override void Flush()
		{
			__getValue().Flush();
		}

		#endregion

		#region protected destructor

		/// <inheritdoc/>
		protected override void doDestroy()
		{
			// A patrol read that is still active is ended before the base release, so that it does
			// not outlive the stream.
			if ( FPatrolRead )
			{
				FPatrolRead = false;
				__Global.patrol_read_kill( FFilename );
			}

			base.doDestroy();
		}

		#endregion

        #region public override

        /// <inheritdoc/>
        public override bool Eof()
        {
            // This is true when the position has reached the current length or gone past it, for
            // example after a Seek beyond the end.
            return ( __getValue().Position >= __getValue().Length );
        }

        #endregion

        #region public properties

        /// <summary>
        /// File size.
        /// </summary>
		public Int64 Size
		{
			get
            {
                return getLength();
			}
            set
            {
                this.SetLength( value );
			}
		}

        /// <summary>
        /// Patrol Read usage.
		/// </summary>
        public bool PatrolRead
        {
            get
            {
                return FPatrolRead;
            }
            set
            {
                setPatrolState( value );
            }
        }

        #endregion

	}

	#endregion
}
