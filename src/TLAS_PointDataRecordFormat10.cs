/*
 * Reads one point record that adds a wave packet block to the format 8 fields inherited from
 * TLAS_PointDataRecordFormat8, and renders every field as text. Read and GetInfo each call the
 * base version first. The stream is therefore consumed, and the text lines emitted, from the root
 * class outward, ending with these seven fields.
 */
namespace LorlaRel.NDK
{
  using System.Runtime.InteropServices;
  using LorlaRel.RTL;


[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat10 : TLAS_PointDataRecordFormat8
{
	public byte WavePacketDescriptorIndex;
	public ulong Byteoffsettowaveformdata;
	public uint Waveformpacketsizeinbytes;
	public float ReturnPointWaveformLocation;
	public float Xt;
	public float Yt;
	public float Zt;

  /// <summary>
  /// Consumes 29 bytes after the base record (1+8+4+4+4+4+4). Each call takes the next bytes from
  /// the stream, so this order must match the record's byte order.
  /// </summary>
  public override void Read(DRAROVEL_Stream _stream)
  {
    base.Read(_stream);
    _stream.Read(ref WavePacketDescriptorIndex, 1);
    _stream.Read(ref Byteoffsettowaveformdata, 8);
    _stream.Read(ref Waveformpacketsizeinbytes, 4);
    _stream.Read(ref ReturnPointWaveformLocation, 4);
    _stream.Read(ref Xt, 4);
    _stream.Read(ref Yt, 4);
    _stream.Read(ref Zt, 4);
  }

  public override string GetInfo()
  {
    string res = base.GetInfo() + LorlaRel.RTL.__Global.Format("WavePacketDescriptorIndex: {0:G}\r\n", new object[] { WavePacketDescriptorIndex });
    res = res + LorlaRel.RTL.__Global.Format("Byteoffsettowaveformdata: {0:G}\r\n", new object[] { Byteoffsettowaveformdata });
    res = res + LorlaRel.RTL.__Global.Format("Waveformpacketsizeinbytes: {0:G}\r\n", new object[] { Waveformpacketsizeinbytes });
    res = res + LorlaRel.RTL.__Global.Format("ReturnPointWaveformLocation: {0:G}\r\n", new object[] { ReturnPointWaveformLocation });
    res = res + LorlaRel.RTL.__Global.Format("Xt: {0:G}\r\n", new object[] { Xt });
    res = res + LorlaRel.RTL.__Global.Format("Yt: {0:G}\r\n", new object[] { Yt });
    res = res + LorlaRel.RTL.__Global.Format("Zt: {0:G}\r\n", new object[] { Zt });
    return res;
  }
}
}
