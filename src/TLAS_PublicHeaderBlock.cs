namespace LorlaRel.NDK
{
  using System;
  using System.Globalization;
  using System.Runtime.InteropServices;
  using System.Text;
  using LorlaRel.RTL;


/// <summary>
/// Public header block of a LAS file (ASPRS LAS 1.0 - 1.4), little endian. Versions before 1.3
/// end after the extent (227 bytes), 1.3 adds the start of the waveform data (235 bytes) and 1.4
/// the extended variable length records and 64-bit point counts (375 bytes); the fields a
/// version does not have stay 0.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_PublicHeaderBlock : DRAROVEL_Object
{
	public string FileSignature;
	public ushort FileSourceID;
	public ushort GlobalEncoding;
	public byte[] ProjectID;
	public byte VersionMajor;
	public byte VersionMinor;
	public string SystemIdentifier;
	public string GeneratingSoftware;
	public ushort FileCreationDayofYear;
	public ushort FileCreationYear;
	public ushort HeaderSize;
	public uint OffsetToPointData;
	public uint NumberofVariableLengthRecords;
	public byte PointDataFormatID;
	public ushort PointDataRecordLength;
	public ulong Numberofpointrecords;
	public ulong[] Numberofpointsbyreturn;
	public double Xscalefactor;
	public double Yscalefactor;
	public double Zscalefactor;
	public double Xoffset;
	public double Yoffset;
	public double Zoffset;
	public double MaxX;
	public double MinX;
	public double MaxY;
	public double MinY;
	public double MaxZ;
	public double MinZ;
	public ulong StartofWaveformDataPacketRecord;
	public ulong StartoffirstExtendedVariableLengthRecord;
	public uint NumberofExtendedVariableLengthRecords;

  // Size of the header of each version, and of the point record of each format.
  private const int HEADER_SIZE_12 = 227;
  private const int HEADER_SIZE_13 = 235;
  private const int HEADER_SIZE_14 = 375;
  private static readonly int[] recordSizes = { 20, 28, 26, 34, 57, 63, 30, 36, 38, 59, 67 };

  public TLAS_PublicHeaderBlock()
  {
    Clean();
  }

  /// <summary>
  /// Sets every field back to its empty value.
  /// </summary>
  public void Clean()
  {
    FileSignature = "";
    FileSourceID = 0;
    GlobalEncoding = 0;
    ProjectID = new byte[16];
    VersionMajor = 0;
    VersionMinor = 0;
    SystemIdentifier = "";
    GeneratingSoftware = "";
    FileCreationDayofYear = 0;
    FileCreationYear = 0;
    HeaderSize = 0;
    OffsetToPointData = 0;
    NumberofVariableLengthRecords = 0;
    PointDataFormatID = 0;
    PointDataRecordLength = 0;
    Numberofpointrecords = 0;
    Numberofpointsbyreturn = new ulong[15];
    Xscalefactor = 0;
    Yscalefactor = 0;
    Zscalefactor = 0;
    Xoffset = 0;
    Yoffset = 0;
    Zoffset = 0;
    MaxX = 0;
    MinX = 0;
    MaxY = 0;
    MinY = 0;
    MaxZ = 0;
    MinZ = 0;
    StartofWaveformDataPacketRecord = 0;
    StartoffirstExtendedVariableLengthRecord = 0;
    NumberofExtendedVariableLengthRecords = 0;
  }

  // Text of a fixed size character field: up to the first NUL.
  private static string readChars(DRAROVEL_Stream _stream, int _count)
  {
    byte[] buf = new byte[_count];
    int n = _stream.Read(buf, 0, _count);
    int len = 0;
    while ((len < n) && (buf[len] != 0))
      len++;
    return Encoding.ASCII.GetString(buf, 0, len);
  }

  /// <summary>
  /// Reads the header from the start of _stream and leaves the stream at the end of the header
  /// (HeaderSize), where the variable length records begin. A stream too short for the fixed
  /// part leaves the signature empty, so Check fails.
  /// </summary>
  public void Read(DRAROVEL_Stream _stream)
  {
    Clean();
    _stream.Position = 0;
    if (_stream.Length < HEADER_SIZE_12)
      return;

    FileSignature = readChars(_stream, 4);
    _stream.Read(ref FileSourceID, 2);
    _stream.Read(ref GlobalEncoding, 2);
    _stream.Read(ProjectID, 0, 16);
    _stream.Read(ref VersionMajor, 1);
    _stream.Read(ref VersionMinor, 1);
    SystemIdentifier = readChars(_stream, 32);
    GeneratingSoftware = readChars(_stream, 32);
    _stream.Read(ref FileCreationDayofYear, 2);
    _stream.Read(ref FileCreationYear, 2);
    _stream.Read(ref HeaderSize, 2);
    _stream.Read(ref OffsetToPointData, 4);
    _stream.Read(ref NumberofVariableLengthRecords, 4);
    _stream.Read(ref PointDataFormatID, 1);
    _stream.Read(ref PointDataRecordLength, 2);
    uint legacyCount = 0;
    _stream.Read(ref legacyCount, 4);
    Numberofpointrecords = legacyCount;
    for (int i = 0; i < 5; i++)
    {
      uint n = 0;
      _stream.Read(ref n, 4);
      Numberofpointsbyreturn[i] = n;
    }
    _stream.Read(ref Xscalefactor, 8);
    _stream.Read(ref Yscalefactor, 8);
    _stream.Read(ref Zscalefactor, 8);
    _stream.Read(ref Xoffset, 8);
    _stream.Read(ref Yoffset, 8);
    _stream.Read(ref Zoffset, 8);
    _stream.Read(ref MaxX, 8);
    _stream.Read(ref MinX, 8);
    _stream.Read(ref MaxY, 8);
    _stream.Read(ref MinY, 8);
    _stream.Read(ref MaxZ, 8);
    _stream.Read(ref MinZ, 8);

    if ((HeaderSize >= HEADER_SIZE_13) && (VersionMinor >= 3))
      _stream.Read(ref StartofWaveformDataPacketRecord, 8);

    if ((HeaderSize >= HEADER_SIZE_14) && (VersionMinor >= 4))
    {
      _stream.Read(ref StartoffirstExtendedVariableLengthRecord, 8);
      _stream.Read(ref NumberofExtendedVariableLengthRecords, 4);
      ulong count = 0;
      _stream.Read(ref count, 8);
      // The 64-bit counts hold the truth in 1.4; the legacy ones are 0 when they do not fit.
      if (count != 0)
        Numberofpointrecords = count;
      for (int i = 0; i < 15; i++)
      {
        ulong n = 0;
        _stream.Read(ref n, 8);
        Numberofpointsbyreturn[i] = n;
      }
    }

    if (HeaderSize > 0)
      _stream.Position = HeaderSize;
  }

  /// <summary>
  /// True when the header is one of an uncompressed LAS file this reader understands: signature
  /// "LASF", version 1.0 - 1.4, point format 0 - 10 (a compressed LAZ file marks the format with
  /// bit 7), a record length that holds the format, point data after the header and non-zero
  /// scale factors.
  /// </summary>
  public bool Check()
  {
    if (FileSignature != "LASF")
      return false;
    if ((VersionMajor != 1) || (VersionMinor > 4))
      return false;
    if (PointDataFormatID >= recordSizes.Length)
      return false;
    if (PointDataRecordLength < recordSizes[PointDataFormatID])
      return false;
    if ((HeaderSize < HEADER_SIZE_12) || (OffsetToPointData < HeaderSize))
      return false;
    if ((Xscalefactor == 0) || (Yscalefactor == 0) || (Zscalefactor == 0))
      return false;
    return true;
  }

  /// <summary>Text of the header, one "Name: value" line each.</summary>
  public string GetInfo()
  {
    StringBuilder sb = new StringBuilder();
    CultureInfo ci = CultureInfo.InvariantCulture;
    sb.Append("--- PUBLIC HEADER BLOCK\r\n");
    sb.AppendFormat(ci, "FileSignature: {0}\r\n", FileSignature);
    sb.AppendFormat(ci, "FileSourceID: {0}\r\n", FileSourceID);
    sb.AppendFormat(ci, "GlobalEncoding: {0}\r\n", GlobalEncoding);
    sb.AppendFormat(ci, "ProjectID: {0}\r\n", new Guid(ProjectID));
    sb.AppendFormat(ci, "Version: {0}.{1}\r\n", VersionMajor, VersionMinor);
    sb.AppendFormat(ci, "SystemIdentifier: {0}\r\n", SystemIdentifier);
    sb.AppendFormat(ci, "GeneratingSoftware: {0}\r\n", GeneratingSoftware);
    sb.AppendFormat(ci, "FileCreationDayofYear: {0}\r\n", FileCreationDayofYear);
    sb.AppendFormat(ci, "FileCreationYear: {0}\r\n", FileCreationYear);
    sb.AppendFormat(ci, "HeaderSize: {0}\r\n", HeaderSize);
    sb.AppendFormat(ci, "OffsetToPointData: {0}\r\n", OffsetToPointData);
    sb.AppendFormat(ci, "NumberofVariableLengthRecords: {0}\r\n", NumberofVariableLengthRecords);
    sb.AppendFormat(ci, "PointDataFormatID: {0}\r\n", PointDataFormatID);
    sb.AppendFormat(ci, "PointDataRecordLength: {0}\r\n", PointDataRecordLength);
    sb.AppendFormat(ci, "Numberofpointrecords: {0}\r\n", Numberofpointrecords);
    for (int i = 0; i < Numberofpointsbyreturn.Length; i++)
      if (Numberofpointsbyreturn[i] != 0)
        sb.AppendFormat(ci, "Numberofpointsbyreturn[{0}]: {1}\r\n", i + 1, Numberofpointsbyreturn[i]);
    sb.AppendFormat(ci, "Scalefactor: {0} {1} {2}\r\n", Xscalefactor, Yscalefactor, Zscalefactor);
    sb.AppendFormat(ci, "Offset: {0} {1} {2}\r\n", Xoffset, Yoffset, Zoffset);
    sb.AppendFormat(ci, "MinX: {0}\r\nMaxX: {1}\r\n", MinX, MaxX);
    sb.AppendFormat(ci, "MinY: {0}\r\nMaxY: {1}\r\n", MinY, MaxY);
    sb.AppendFormat(ci, "MinZ: {0}\r\nMaxZ: {1}\r\n", MinZ, MaxZ);
    sb.AppendFormat(ci, "StartofWaveformDataPacketRecord: {0}\r\n", StartofWaveformDataPacketRecord);
    sb.AppendFormat(ci, "StartoffirstExtendedVariableLengthRecord: {0}\r\n", StartoffirstExtendedVariableLengthRecord);
    sb.AppendFormat(ci, "NumberofExtendedVariableLengthRecords: {0}\r\n", NumberofExtendedVariableLengthRecords);
    return sb.ToString();
  }
}
}
