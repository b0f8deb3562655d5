using System;
using System.IO;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Stream object to handle COM streams.
	/// </summary>
	public class DRAROVEL_OleStream : Stream
	{
		#region fields

			/// <summary>
			///   Underlying COM stream.
			/// </summary>
			private System.Runtime.InteropServices.ComTypes.IStream stream ;
			/// <summary>
			///   Value of lCanRead.
			/// </summary>
			private bool lCanRead  = false;
			/// <summary>
			///   Value of lCanSeek.
			/// </summary>
			private bool lCanSeek  = false;
			/// <summary>
			///   Value of lCanWrite.
			/// </summary>
			private bool lCanWrite = false;

		#endregion //fields

		#region constructors

			/// <summary>
			///   Standard constructor.
			/// </summary>
			/// <param name="_stream">
			///   stream object
			/// </param>
			public DRAROVEL_OleStream(
			  System.Runtime.InteropServices.ComTypes.IStream _stream
			)
			{
				// All three capabilities are reported as true whatever access mode the COM stream
				// was opened with.
				stream   = _stream;
				lCanRead  = true;
				lCanSeek  = true;
				lCanWrite = true;
			}

		#endregion //constructors

		#region methods

			/// <summary>
			///   Length access.
			/// </summary>
			/// <returns>
			///   required value
			/// </returns>
			protected internal long getLength ()
			{
				long curpos ;
				long res ;

				// Length is found by seeking to the end and then back. For example, at position
				// 100 in a 5000 byte stream this returns 5000 and leaves the position at 100. This
				// moves the COM stream's seek pointer while it runs.
				curpos = this.Seek( 0, SeekOrigin.Current ) ;
				res = this.Seek( 0, SeekOrigin.End ) ;
				this.Seek( curpos, SeekOrigin.Begin ) ;

				return res ;
			} // getLength

			/// <summary>
			///   Position access.
			/// </summary>
			/// <returns>
			///    required value
			/// </returns>
			protected internal long getPosition ()
			{
				long res ;

				res = this.Seek( 0, SeekOrigin.Current ) ;

				return res;
			} // getPosition

			/// <summary>
			///   Position setter.
			/// </summary>
			/// <param name="_pos">position to be set</param>
			protected internal void setPosition ( long _pos )
			{
				this.Seek( _pos, SeekOrigin.Begin ) ;
			} // setPosition

			/// <summary>
			///   Read bytes from the stream.
			/// </summary>
			/// <param name="_buffer">buffer to read in</param>
			/// <param name="_offset">offset to read from</param>
			/// <param name="_count">number of bytes to read</param>
			/// <returns>
			///   the number of bytes read
			/// </returns>
			public override int Read( byte[] _buffer, int _offset, int _count )
			{
				IntPtr pnt ;
				byte[] buf ;

				// IStream.Read writes the number of bytes read into this unmanaged int. It is
				// freed in the finally block.
				pnt = System.Runtime.InteropServices.Marshal.AllocHGlobal( sizeof(int) ) ;

				// IStream.Read always fills its array from index 0, so a nonzero offset needs a
				// temporary buffer. For example, offset 10 and count 4 read into buf[0..3], which
				// is then copied to _buffer[10..13].
				if ( ( _offset > 0 ) && ( _count > 0 ) && ( _buffer != null ) )
					buf = new byte[_count] ;
				else
					buf = _buffer ;

				try
				{
					stream.Read( buf, _count, pnt ) ;
					int res = System.Runtime.InteropServices.Marshal.ReadInt32( pnt ) ;
					if ( buf != _buffer )
						Array.Copy( buf, 0, _buffer, _offset, res ) ;
					return res ;
				}
				finally
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal( pnt ) ;
				}
			}

			/// <summary>
			///   Write bytes into the stream.
			/// </summary>
			/// <param name="_buffer">buffer to write from</param>
			/// <param name="_offset">offset to write on</param>
			/// <param name="_count">number of bytes to write</param>
			public override void Write( byte[] _buffer, int _offset, int _count )
			{
				IntPtr pnt ;
				byte[] buf ;

				pnt = System.Runtime.InteropServices.Marshal.AllocHGlobal( sizeof(int) ) ;

				buf = _buffer ;
				// The same applies to writing: bytes from _offset are moved to the start of a
				// temporary array, because IStream.Write takes no offset.
				if ( ( _offset > 0 ) && ( _count > 0 ) && ( _buffer != null ) )
				{
					buf = new byte[_count] ;
					Array.Copy( _buffer, _offset, buf, 0, _count ) ;
				}

				try
				{
					stream.Write( buf, _count, pnt ) ;
				}
				finally
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal( pnt ) ;
				}
			}

			/// <summary>
			///   Seek to specified location.
			/// </summary>
			/// <param name="_offset">offset to be jumped</param>
			/// <param name="_origin">origin of the jump</param>
			/// <returns>
			///   new stream location
			/// </returns>
			public override long Seek( long _offset, System.IO.SeekOrigin _origin )
			{
				IntPtr pnt ;

				// IStream.Seek writes the new 64-bit position here.
				pnt = System.Runtime.InteropServices.Marshal.AllocHGlobal( sizeof(long) ) ;

				try
				{
					// SeekOrigin Begin, Current and End are 0, 1 and 2, the same values as the COM
					// seek origins, so a plain cast maps them.
					stream.Seek( _offset, (int)_origin, pnt ) ;
					return System.Runtime.InteropServices.Marshal.ReadInt64( pnt ) ;
				}
				finally
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal( pnt ) ;
				}
			}

			/// <summary>
			///   Dummy method.
			/// </summary>
			public override void Flush()
			{
			}

			/// <summary>
			///   Dummy method.
			/// </summary>
			/// <param name="_val">value to be set</param>
			public override void SetLength( long _val )
			{
			}

		#endregion //methods

		#region properties

			/// <summary>
			///   Flag if stream can be read.
			/// </summary>
			public override bool CanRead
			{
				get{return lCanRead;}
			}

			/// <summary>
			///   Flag if stream can be sought.
			/// </summary>
			public override bool CanSeek
			{
				get{return lCanSeek;}
			}

			/// <summary>
			///   Flag if stream can be written.
			/// </summary>
			public override bool CanWrite
			{
				get{return lCanWrite;}
			}

			/// <summary>
			///   Length of the stream in bytes.
			/// </summary>
			public override long Length
			{
                get {
                    return getLength() ;
                }
			}

			/// <summary>
			///   Position of the stream. In bytes.
			/// </summary>
			/// <returns>
			///    required value
			/// </returns>
			public override long Position
			{
                get {
                    return getPosition() ;
                }
                set {
                    setPosition( value ) ;
                }
			}

			/// <summary>
			///   Size of the stream in bytes.
			/// </summary>
			/// <returns>
			///    required value
			/// </returns>
			public long Size
			{
				get
					{ return getLength(); }
			}

		#endregion properties
 	 }
}
