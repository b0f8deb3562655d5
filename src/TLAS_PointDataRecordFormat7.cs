namespace LorlaRel.NDK
{
  using System.Runtime.InteropServices;
  using LorlaRel.RTL;


[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat7 : TLAS_PointDataRecordFormat6
{
	public ushort Red;
	public ushort Green;
	public ushort Blue;

  /// <summary>
  /// Reads 6 bytes after the inherited fields: red, then green, then blue.
  /// </summary>
  public override void Read(DRAROVEL_Stream _stream)
  {
    base.Read(_stream);
    _stream.Read(ref Red, 2);
    _stream.Read(ref Green, 2);
    _stream.Read(ref Blue, 2);
  }

  public override uint GetColor()
  {
    return LorlaRel.RTL.__Global.convertLASColor(Red, Green, Blue);
  }

  public override string GetInfo()
  {
    string res = base.GetInfo() + LorlaRel.RTL.__Global.Format("Red: {0:G}\r\n", new object[] { Red });
    res = res + LorlaRel.RTL.__Global.Format("Green: {0:G}\r\n", new object[] { Green });
    res = res + LorlaRel.RTL.__Global.Format("Blue: {0:G}\r\n", new object[] { Blue });
    return res;
  }
}
}
