namespace LorlaRel.NDK
{
  using System;
  using System.Globalization;
  using System.Runtime.InteropServices;
  using System.Text;
  using LorlaRel.RTL;


/// <summary>
/// One key of the GeoTIFF key directory of a LAS file: its id, where the value is
/// (TIFFTagLocation 0: ValueOffset is the value itself, 34736: index into the double
/// parameters, 34737: offset into the ASCII parameters), its count and the value or offset.
/// </summary>
internal struct TLAS_VLRKeyEntry
{
	public ushort KeyID;
	public ushort TIFFTagLocation;
	public ushort Count;
	public ushort ValueOffset;
}

/// <summary>
/// GeoTIFF key directory (GeoKeyDirectoryTag, record 34735 of the "LASF_Projection" user): a
/// four-value header (directory version, key revision, minor revision, number of keys) and the
/// keys.
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_VLRGeoKeys : DRAROVEL_Object
{
	public ushort KeyDirectoryVersion;
	public ushort KeyRevision;
	public ushort MinorRevision;
	public ushort NumberOfKeys;
	public TLAS_VLRKeyEntry[] FKeys;

  /// <summary>
  /// Reads the directory from _data (the body of the record); keys beyond the data are not
  /// counted.
  /// </summary>
  public TLAS_VLRGeoKeys(byte[] _data)
  {
    int len = _data == null ? 0 : _data.Length;
    if (len >= 8)
    {
      KeyDirectoryVersion = BitConverter.ToUInt16(_data, 0);
      KeyRevision = BitConverter.ToUInt16(_data, 2);
      MinorRevision = BitConverter.ToUInt16(_data, 4);
      NumberOfKeys = BitConverter.ToUInt16(_data, 6);
    }
    if (NumberOfKeys > (len - 8) / 8)
      NumberOfKeys = (ushort)Math.Max(0, (len - 8) / 8);
    FKeys = new TLAS_VLRKeyEntry[NumberOfKeys];
    for (int i = 0; i < NumberOfKeys; i++)
    {
      int p = 8 + i * 8;
      FKeys[i].KeyID = BitConverter.ToUInt16(_data, p);
      FKeys[i].TIFFTagLocation = BitConverter.ToUInt16(_data, p + 2);
      FKeys[i].Count = BitConverter.ToUInt16(_data, p + 4);
      FKeys[i].ValueOffset = BitConverter.ToUInt16(_data, p + 6);
    }
  }
}

/// <summary>
/// Variable length record of a LAS file: the header (reserved, user id, record id, length of
/// the body, description; 54 bytes, or 60 for an extended record with a 64-bit length) and the
/// body. The projection records of the "LASF_Projection" user are kept apart by ParseGeoKeys:
/// the GeoTIFF keys (34735), double parameters (34736), ASCII parameters (34737) and the OGC
/// coordinate system WKT (2112).
/// </summary>
[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
internal class TLAS_VariableLengthRecord : DRAROVEL_Object
{
	public ushort Reserved;
	public string UserID;
	public ushort RecordID;
	public ulong RecordLengthAfterHeader;
	public string Description;
	public bool IsExtended;
	public byte[] Data;

	public TLAS_VLRGeoKeys GeoKeys;
	public byte[] GeoDoubleParams;
	public byte[] GeoAsciiParams;
	public byte[] OGSCSWKT;

  private const string USER_PROJECTION = "LASF_Projection";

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
  /// Reads the record at the current position of _stream (_extended: an extended record, whose
  /// body length is 64-bit) and leaves the stream after it. A body that runs past the end of
  /// the stream raises an EGIS_Exception.
  /// </summary>
  public void Read(DRAROVEL_Stream _stream, bool _extended)
  {
    IsExtended = _extended;
    _stream.Read(ref Reserved, 2);
    UserID = readChars(_stream, 16);
    _stream.Read(ref RecordID, 2);
    if (_extended)
    {
      _stream.Read(ref RecordLengthAfterHeader, 8);
    }
    else
    {
      ushort len = 0;
      _stream.Read(ref len, 2);
      RecordLengthAfterHeader = len;
    }
    Description = readChars(_stream, 32);

    if (RecordLengthAfterHeader > (ulong)Math.Max(0, _stream.Length - _stream.Position))
      throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), UserID, 0);
    Data = new byte[RecordLengthAfterHeader];
    int got = _stream.Read(Data, 0, Data.Length);
    if (got != Data.Length)
      throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_FILEREAD), UserID, 0);
  }

  /// <summary>
  /// Keeps the body of a projection record in the field of its kind; other records are left
  /// as they are.
  /// </summary>
  public void ParseGeoKeys()
  {
    if (UserID != USER_PROJECTION)
      return;
    switch (RecordID)
    {
      case 34735:
        GeoKeys = new TLAS_VLRGeoKeys(Data);
        break;
      case 34736:
        GeoDoubleParams = Data;
        break;
      case 34737:
        GeoAsciiParams = Data;
        break;
      case 2112:
        OGSCSWKT = Data;
        break;
    }
  }

  /// <summary>Text of the record header, one "Name: value" line each.</summary>
  public string GetInfo()
  {
    StringBuilder sb = new StringBuilder();
    CultureInfo ci = CultureInfo.InvariantCulture;
    sb.AppendFormat(ci, "UserID: {0}\r\n", UserID);
    sb.AppendFormat(ci, "RecordID: {0}\r\n", RecordID);
    sb.AppendFormat(ci, "RecordLengthAfterHeader: {0}\r\n", RecordLengthAfterHeader);
    sb.AppendFormat(ci, "Description: {0}\r\n", Description);
    if (GeoKeys != null)
    {
      sb.AppendFormat(ci, "GeoKeyDirectory: {0}.{1}.{2}, {3} keys\r\n",
                      GeoKeys.KeyDirectoryVersion, GeoKeys.KeyRevision, GeoKeys.MinorRevision,
                      GeoKeys.NumberOfKeys);
      for (int i = 0; i < GeoKeys.NumberOfKeys; i++)
        sb.AppendFormat(ci, "  Key {0}: location {1}, count {2}, value {3}\r\n",
                        GeoKeys.FKeys[i].KeyID, GeoKeys.FKeys[i].TIFFTagLocation,
                        GeoKeys.FKeys[i].Count, GeoKeys.FKeys[i].ValueOffset);
    }
    sb.Append("---------------------------\r\n");
    return sb.ToString();
  }
}
}
