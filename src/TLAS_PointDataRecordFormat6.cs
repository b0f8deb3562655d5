namespace LorlaRel.NDK
{
  using System;
  using System.Runtime.InteropServices;
  using LorlaRel.RTL;


[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat6 : TLAS_PointDataRecordFormat
{
	/// <summary>
	/// The getters use this bit layout: bits 0-3 return number, 4-7 number of returns, 8-11
	/// classification flag, 12-13 scanner channel, 14 scan direction, 15 edge of flight line.
	/// </summary>
	public ushort Flags;
	public byte Classification;
	public byte UserData;
	public short ScanAngle;
	public ushort PointSourceID;
	public double GPSTime;

  public override void Read(DRAROVEL_Stream _stream)
  {
    base.Read(_stream);
    _stream.Read(ref Flags, 2);
    _stream.Read(ref Classification, 1);
    _stream.Read(ref UserData, 1);
    _stream.Read(ref ScanAngle, 2);
    _stream.Read(ref PointSourceID, 2);
    _stream.Read(ref GPSTime, 8);
  }

  public override byte GetClassification()
  {
    return Classification;
  }

  public override string GetInfo()
  {
    string res = base.GetInfo() + LorlaRel.RTL.__Global.Format("ReturnNumber: {0:G}\r\n", new object[] { Flags & 15 });
    res = res + LorlaRel.RTL.__Global.Format("NumberOfReturns: {0:G}\r\n", new object[] { Flags & 240 });
    res = res + LorlaRel.RTL.__Global.Format("ClassificationFlag: {0:G}\r\n", new object[] { Flags & 3840 });
    res = res + LorlaRel.RTL.__Global.Format("ScannerChannel: {0:G}\r\n", new object[] { Flags & 12288 });
    res = res + LorlaRel.RTL.__Global.Format("ScanDirectionFlag: {0:G}\r\n", new object[] { Flags & 16384 });
    res = res + LorlaRel.RTL.__Global.Format("EdgeOfFlightLine: {0:G}\r\n", new object[] { Flags & 0x8000 });
    res = res + LorlaRel.RTL.__Global.Format("Classification: {0:G}\r\n", new object[] { Classification });
    res = res + LorlaRel.RTL.__Global.Format("UserData: {0:G}\r\n", new object[] { UserData });
    res = res + LorlaRel.RTL.__Global.Format("ScanAngle: {0:G}\r\n", new object[] { ScanAngle });
    res = res + LorlaRel.RTL.__Global.Format("PointSourceID: {0:G}\r\n", new object[] { PointSourceID });
    res = res + LorlaRel.RTL.__Global.Format("GPSTime: {0:G}\r\n", new object[] { GPSTime });
    return res;
  }

  public override byte GetReturnNumber()
  {
    return (byte)(Flags & 15);
  }

  public override byte GetNumberOfReturns()
  {
    // For example, Flags 0x0032 gives return number 0x32 & 15 = 2 and number of returns (0x32 &
    // 240) >> 4 = 3.
    return (byte)((Flags & 240) >> 4);
  }

  public override byte GetScanDirectionFlag()
  {
    return (byte)((Flags & 16384) >> 14);
  }

  public override byte GetEdgeOfFlightLine()
  {
    return (byte)((Flags & 0x8000) >> 15);
  }

  public override short GetScanAngleRank()
  {
    return ScanAngle;
  }

  public override byte GetClassificationFlag()
  {
    return (byte)((Flags & 3840) >> 8);
  }
  
  public override byte GetScannerChannel()
  {
    // Mask 12288 is 0x3000, so the channel is a two-bit value from 0 to 3.
    return (byte)((Flags & 12288) >> 12);
  }
  
  public override double GetGPSTime()
  {
    return GPSTime;
  }
}
}
