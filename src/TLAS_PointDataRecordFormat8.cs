namespace LorlaRel.NDK
{
  using System.Runtime.InteropServices;
  using LorlaRel.RTL;


/// <summary>
/// Adds one 16-bit near-infrared value after format 7's colour.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat8 : TLAS_PointDataRecordFormat7
{
	public ushort NIR;

  public override void Read(DRAROVEL_Stream _stream)
  {
    // NIR is read last, after the colour bytes.
    base.Read(_stream);
    _stream.Read(ref NIR, 2);
  }

  public override string GetInfo()
  {
    return base.GetInfo() + LorlaRel.RTL.__Global.Format("NIR: {0:G}\r\n", new object[] { NIR });
  }
}
}
