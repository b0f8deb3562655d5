namespace LorlaRel.NDK
{
  using System;
  using System.Globalization;
  using System.Runtime.InteropServices;
  using LorlaRel.RTL;


/// <summary>
/// Point data record of a LAS file (ASPRS LAS 1.0 - 1.4). The base holds the part every format
/// starts with: X, Y, Z as scaled 32-bit integers and the intensity (14 bytes, little endian).
/// Each format reads its own fields after those of the format it extends; the getters give what
/// the format does not hold as 0.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal abstract class TLAS_PointDataRecordFormat : DRAROVEL_Object
{
	public int X;
	public int Y;
	public int Z;
	public ushort Intensity;

  /// <summary>
  /// Reads the record from the current position of _stream.
  /// </summary>
  public virtual void Read(DRAROVEL_Stream _stream)
  {
    _stream.Read(ref X, 4);
    _stream.Read(ref Y, 4);
    _stream.Read(ref Z, 4);
    _stream.Read(ref Intensity, 2);
  }

  /// <summary>
  /// Real coordinates of the point: each stored integer times the scale factor plus the offset
  /// of the header; for example X 12345 with scale 0.01 and offset 1000 gives 1123.45.
  /// </summary>
  public DRAROVEL_Point3D GetPoint(double _scaleX, double _scaleY, double _scaleZ,
                               double _offsetX, double _offsetY, double _offsetZ)
  {
    DRAROVEL_Point3D res = new DRAROVEL_Point3D();
    res.X = X * _scaleX + _offsetX;
    res.Y = Y * _scaleY + _offsetY;
    res.Z = Z * _scaleZ + _offsetZ;
    return res;
  }

  public ushort GetIntensity()
  {
    return Intensity;
  }

  /// <summary>Colour of the point (see convertLASColor); 0 for the formats without colour.</summary>
  public virtual uint GetColor()
  {
    return 0;
  }

  public virtual byte GetClassification()
  {
    return 0;
  }

  public virtual byte GetReturnNumber()
  {
    return 0;
  }

  public virtual byte GetNumberOfReturns()
  {
    return 0;
  }

  public virtual byte GetScanDirectionFlag()
  {
    return 0;
  }

  public virtual byte GetEdgeOfFlightLine()
  {
    return 0;
  }

  public virtual short GetScanAngleRank()
  {
    return 0;
  }

  public virtual double GetGPSTime()
  {
    return 0;
  }

  public virtual byte GetClassificationFlag()
  {
    return 0;
  }

  public virtual byte GetScannerChannel()
  {
    return 0;
  }

  /// <summary>Text of the fields, one "Name: value" line each.</summary>
  public virtual string GetInfo()
  {
    return String.Format(CultureInfo.InvariantCulture,
                         "X: {0}\r\nY: {1}\r\nZ: {2}\r\nIntensity: {3}\r\n",
                         X, Y, Z, Intensity);
  }
}

/// <summary>
/// Format 0 (20 bytes): the base, then a flag byte (return number in bits 0-2, number of returns
/// in bits 3-5, scan direction in bit 6, edge of flight line in bit 7), the classification
/// (class in bits 0-4, synthetic / key-point / withheld flags in bits 5-7), the scan angle rank,
/// the user data and the point source id.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat0 : TLAS_PointDataRecordFormat
{
	public byte Flags;
	public byte Classification;
	public sbyte ScanAngleRank;
	public byte UserData;
	public ushort PointSourceID;

  public override void Read(DRAROVEL_Stream _stream)
  {
    base.Read(_stream);
    _stream.Read(ref Flags, 1);
    _stream.Read(ref Classification, 1);
    _stream.Read(ref ScanAngleRank, 1);
    _stream.Read(ref UserData, 1);
    _stream.Read(ref PointSourceID, 2);
  }

  public override byte GetReturnNumber()
  {
    return (byte)(Flags & 7);
  }

  public override byte GetNumberOfReturns()
  {
    return (byte)((Flags >> 3) & 7);
  }

  public override byte GetScanDirectionFlag()
  {
    return (byte)((Flags >> 6) & 1);
  }

  public override byte GetEdgeOfFlightLine()
  {
    return (byte)((Flags >> 7) & 1);
  }

  public override byte GetClassification()
  {
    return (byte)(Classification & 31);
  }

  public override byte GetClassificationFlag()
  {
    return (byte)(Classification >> 5);
  }

  public override short GetScanAngleRank()
  {
    return ScanAngleRank;
  }

  public override string GetInfo()
  {
    return base.GetInfo() + String.Format(CultureInfo.InvariantCulture,
      "ReturnNumber: {0}\r\nNumberOfReturns: {1}\r\nScanDirectionFlag: {2}\r\nEdgeOfFlightLine: {3}\r\n" +
      "Classification: {4}\r\nClassificationFlag: {5}\r\nScanAngleRank: {6}\r\nUserData: {7}\r\nPointSourceID: {8}\r\n",
      GetReturnNumber(), GetNumberOfReturns(), GetScanDirectionFlag(), GetEdgeOfFlightLine(),
      GetClassification(), GetClassificationFlag(), ScanAngleRank, UserData, PointSourceID);
  }
}

/// <summary>
/// Format 1 (28 bytes): format 0 and the GPS time.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat1 : TLAS_PointDataRecordFormat0
{
	public double GPSTime;

  public override void Read(DRAROVEL_Stream _stream)
  {
    base.Read(_stream);
    _stream.Read(ref GPSTime, 8);
  }

  public override double GetGPSTime()
  {
    return GPSTime;
  }

  public override string GetInfo()
  {
    return base.GetInfo() + String.Format(CultureInfo.InvariantCulture, "GPSTime: {0}\r\n", GPSTime);
  }
}

/// <summary>
/// Format 2 (26 bytes): format 0 and the red, green and blue channels (16 bits each).
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat2 : TLAS_PointDataRecordFormat0
{
	public ushort Red;
	public ushort Green;
	public ushort Blue;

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
    return base.GetInfo() + String.Format(CultureInfo.InvariantCulture,
                                          "Red: {0}\r\nGreen: {1}\r\nBlue: {2}\r\n", Red, Green, Blue);
  }
}

/// <summary>
/// Format 3 (34 bytes): format 1 (format 0 and the GPS time) and the red, green and blue
/// channels.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat3 : TLAS_PointDataRecordFormat1
{
	public ushort Red;
	public ushort Green;
	public ushort Blue;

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
    return base.GetInfo() + String.Format(CultureInfo.InvariantCulture,
                                          "Red: {0}\r\nGreen: {1}\r\nBlue: {2}\r\n", Red, Green, Blue);
  }
}

/// <summary>
/// Format 4 (57 bytes): format 1 and the waveform packet (descriptor index, offset and size of
/// the waveform data, return point location and the parametric line Xt, Yt, Zt).
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PointDataRecordFormat4 : TLAS_PointDataRecordFormat1
{
	public byte WavePacketDescriptorIndex;
	public ulong Byteoffsettowaveformdata;
	public uint Waveformpacketsizeinbytes;
	public float ReturnPointWaveformLocation;
	public float Xt;
	public float Yt;
	public float Zt;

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
    return base.GetInfo() + String.Format(CultureInfo.InvariantCulture,
      "WavePacketDescriptorIndex: {0}\r\nByteoffsettowaveformdata: {1}\r\nWaveformpacketsizeinbytes: {2}\r\n" +
      "ReturnPointWaveformLocation: {3}\r\nXt: {4}\r\nYt: {5}\r\nZt: {6}\r\n",
      WavePacketDescriptorIndex, Byteoffsettowaveformdata, Waveformpacketsizeinbytes,
      ReturnPointWaveformLocation, Xt, Yt, Zt);
  }
}
}
