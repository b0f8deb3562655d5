// Runtime library of the port: the TStream methods of Delphi's Classes unit for a .NET Stream
// (TStreamExtender, usable as extension methods), and the zlib streams of Delphi's ZLib unit
// (TZCompressionStream / TZDecompressionStream: the zlib format of RFC 1950, that is a two-byte
// header, the deflate data of RFC 1951 and the Adler-32 checksum of the uncompressed bytes).
using System;
using System.IO;
using System.IO.Compression;

namespace LorlaRel.RTL
{
  #region TStreamExtender

  /// <summary>
  ///   Methods of Delphi's TStream / TMemoryStream for a .NET Stream.
  /// </summary>
  public static class TStreamExtender
  {
    /// <summary>
    ///   Size of the stream in bytes.
    /// </summary>
    public static long Size( this Stream _stream )
    {
      return _stream.Length;
    }

    /// <summary>
    ///   Sets the size of the stream (a memory stream grows with zero bytes or is cut).
    /// </summary>
    public static void SetSize( this Stream _stream, long _size )
    {
      _stream.SetLength( _size );
    }

    /// <summary>
    ///   Internal buffer of a memory stream (Delphi TMemoryStream.Memory): its first Size bytes
    ///   are the content.
    /// </summary>
    public static byte[] Memory( this MemoryStream _stream )
    {
      return _stream.GetBuffer();
    }

    /// <summary>
    ///   Reads at most _count bytes into the start of _buffer; gives the number read (less only
    ///   at the end of the stream).
    /// </summary>
    public static int Read( this Stream _stream, byte[] _buffer, int _count )
    {
      int total = 0;
      while ( total < _count )
      {
        int n = _stream.Read( _buffer, total, _count - total );
        if ( n <= 0 ) break;
        total += n;
      }
      return total;
    }

    /// <summary>
    ///   Reads exactly _count bytes into the start of _buffer (made larger if it is too short);
    ///   fails if the stream ends first.
    /// </summary>
    public static void ReadBuffer( this Stream _stream, ref byte[] _buffer, int _count )
    {
      if ( _count <= 0 ) return;
      if ( _buffer == null || _buffer.Length < _count )
        Array.Resize( ref _buffer, _count );
      if ( Read( _stream, _buffer, _count ) != _count )
        throw new EndOfStreamException( "Stream read error" );
    }

    /// <summary>
    ///   Writes the first _count bytes of _buffer; gives _count. Nothing is written for a count of
    ///   0 or less.
    /// </summary>
    public static int WriteBuffer( this Stream _stream, byte[] _buffer, int _count )
    {
      if ( _count <= 0 ) return 0;
      _stream.Write( _buffer, 0, _count );
      return _count;
    }

    /// <summary>
    ///   Copies _count bytes from the current position of _source into _stream; a count of 0
    ///   copies the whole of _source from its start. Gives the number of bytes copied; fails if
    ///   _source ends first.
    /// </summary>
    public static long CopyFrom( this Stream _stream, Stream _source, long _count )
    {
      if ( _count == 0 )
      {
        _source.Position = 0;
        _count = _source.Length;
      }
      long result = _count;
      byte[] buf = new byte[(int)Math.Min( _count, 0xF000 )];
      while ( _count > 0 )
      {
        int n = Read( _source, buf, (int)Math.Min( _count, buf.Length ) );
        if ( n <= 0 )
          throw new EndOfStreamException( "Stream read error" );
        _stream.Write( buf, 0, n );
        _count -= n;
      }
      return result;
    }
  }

  #endregion

  #region zlib streams

  /// <summary>
  ///   Base of the zlib streams (Delphi TCustomZStream): a forward-only stream over another
  ///   stream, which it does not own. Position counts the uncompressed bytes passed so far.
  /// </summary>
  public abstract class TCustomZStream : Stream
  {
    /// <summary>Stream holding the compressed data.</summary>
    protected readonly Stream FStrm;

    /// <summary>Deflate coder over FStrm (after the zlib header).</summary>
    protected DeflateStream FDeflate;

    /// <summary>Uncompressed bytes passed so far.</summary>
    protected long FCount;

    protected TCustomZStream( Stream _strm )
    {
      FStrm = _strm;
    }

    public override bool CanSeek
    {
      get { return false; }
    }

    public override long Length
    {
      get { throw new NotSupportedException(); }
    }

    public override long Position
    {
      get { return FCount; }
      set { throw new NotSupportedException(); }
    }

    public override long Seek( long _offset, SeekOrigin _origin )
    {
      throw new NotSupportedException();
    }

    public override void SetLength( long _value )
    {
      throw new NotSupportedException();
    }

    public override void Flush()
    {
    }
  }

  /// <summary>
  ///   Write-only stream that compresses what is written into a destination stream in zlib
  ///   format (Delphi TZCompressionStream). The data is complete once the object is freed.
  /// </summary>
  public class TZCompressionStream : TCustomZStream
  {
    private uint FAdlerA = 1;
    private uint FAdlerB = 0;
    private bool FClosed;

    /// <summary>
    ///   Compress into _dest (from its current position; _dest stays open).
    /// </summary>
    public TZCompressionStream( Stream _dest ) : base( _dest )
    {
      // CMF 0x78: deflate with a 32 KB window; FLG 0x9C: default level, no preset dictionary,
      // and (CMF * 256 + FLG) a multiple of 31.
      FStrm.WriteByte( 0x78 );
      FStrm.WriteByte( 0x9C );
      FDeflate = new DeflateStream( FStrm, CompressionMode.Compress, true );
    }

    public override bool CanRead
    {
      get { return false; }
    }

    public override bool CanWrite
    {
      get { return !FClosed; }
    }

    public override int Read( byte[] _buffer, int _offset, int _count )
    {
      throw new NotSupportedException();
    }

    public override void Write( byte[] _buffer, int _offset, int _count )
    {
      for ( int i = _offset; i < _offset + _count; i++ )
      {
        FAdlerA = ( FAdlerA + _buffer[i] ) % 65521;
        FAdlerB = ( FAdlerB + FAdlerA ) % 65521;
      }
      FDeflate.Write( _buffer, _offset, _count );
      FCount += _count;
    }

    protected override void Dispose( bool _disposing )
    {
      if ( _disposing && !FClosed )
      {
        FClosed = true;
        long before = FStrm.Position;
        FDeflate.Dispose();
        // A deflate coder that got no data may write nothing; an empty final stored block keeps
        // the zlib data valid.
        if ( FStrm.Position == before && FCount == 0 )
        {
          FStrm.WriteByte( 0x03 );
          FStrm.WriteByte( 0x00 );
        }
        uint adler = ( FAdlerB << 16 ) | FAdlerA;
        FStrm.WriteByte( (byte)( adler >> 24 ) );
        FStrm.WriteByte( (byte)( adler >> 16 ) );
        FStrm.WriteByte( (byte)( adler >> 8 ) );
        FStrm.WriteByte( (byte)adler );
      }
      base.Dispose( _disposing );
    }
  }

  /// <summary>
  ///   Read-only stream that gives the uncompressed bytes of zlib data read from a source
  ///   stream (Delphi TZDecompressionStream).
  /// </summary>
  public class TZDecompressionStream : TCustomZStream
  {
    /// <summary>
    ///   Decompress from _source (from its current position; _source stays open). Fails if the
    ///   data does not start with a zlib header.
    /// </summary>
    public TZDecompressionStream( Stream _source ) : base( _source )
    {
      int cmf = FStrm.ReadByte();
      int flg = FStrm.ReadByte();
      if ( cmf < 0 || flg < 0 || ( cmf & 0x0F ) != 8 || ( cmf * 256 + flg ) % 31 != 0 )
        throw new InvalidDataException( "Data is not in zlib format" );
      if ( ( flg & 0x20 ) != 0 )
        throw new InvalidDataException( "zlib data with a preset dictionary is not supported" );
      FDeflate = new DeflateStream( FStrm, CompressionMode.Decompress, true );
    }

    public override bool CanRead
    {
      get { return true; }
    }

    public override bool CanWrite
    {
      get { return false; }
    }

    public override int Read( byte[] _buffer, int _offset, int _count )
    {
      int n = FDeflate.Read( _buffer, _offset, _count );
      FCount += n;
      return n;
    }

    public override void Write( byte[] _buffer, int _offset, int _count )
    {
      throw new NotSupportedException();
    }

    protected override void Dispose( bool _disposing )
    {
      if ( _disposing && FDeflate != null )
      {
        FDeflate.Dispose();
        FDeflate = null;
      }
      base.Dispose( _disposing );
    }
  }

  #endregion
}
