/*
 * Decodes binary geometry records from a byte buffer into DRAROVEL_Shape objects, and scans the
 * header of a geometry text string. The low-level readers take a buffer and an offset passed by
 * ref, and return unsigned integers, doubles, points, GUIDs and labels; big-endian doubles have
 * their bytes reversed before conversion. parseGeometry reads a length-prefixed record, peeks at
 * its 16-bit type code, picks a concrete shape when a collection is being started, and hands the
 * record to a per-type parser. It then jumps past the record by its stated length. The composite,
 * boundary and collection parsers recurse back into parseGeometry. The text helpers share a
 * position index and a length over the string, and read tokens, numbers and a header that may
 * carry an SRID.
 */
using System;
using System.Text;
using System.Windows.Controls;
using System.Runtime.InteropServices;
using LorlaRel.RTL;
namespace LorlaRel.NDK
{
  public static partial class __Global
  {
	/// <summary>
	/// Chord length substituted in parseArc when both arc endpoints coincide, so the perpendicular
	/// offsets never divide by zero.
	/// </summary>
	internal const System.Double FUDGE_EXACT = 0.001;
	/// <summary>
	/// Chooses the little- or big-endian reader from le; the shared offset moves on by 4 bytes
	/// either way.
	/// </summary>
	private static System.UInt32 readUInt32 ( System.Boolean le , System.Byte [] gdo , ref System.Int32 offset ) {
        System.UInt32 result ;
		if( le )
		result = readUInt32LE( gdo , ref offset ); else
		result = readUInt32BE( gdo , ref offset );
		return result ;
	}
	/// <summary>
	/// Same le dispatch as readUInt32, applied to the _wkb buffer.
	/// </summary>
	private static System.UInt32 readWkbUInt32 ( System.Boolean le , System.Byte [] _wkb , ref System.Int32 offset ) {
        System.UInt32 result ;
		if( le )
		result = readUInt32LE( _wkb , ref offset ); else
		result = readUInt32BE( _wkb , ref offset );
		return result ;
	}
	/// <summary>
	/// Copies 8 bytes from gdo at offset through read_gdo, which takes offset by ref. BitConverter
	/// then decodes them in the machine's byte order with no reordering.
	/// </summary>
	private static System.Double readDoubleLE ( System.Byte [] gdo , ref System.Int32 offset ) {
        System.Double result ;
		System.Byte [] dbl = new System.Byte [ 8 ] ; // double
		read_gdo( gdo , ref offset , ref dbl , (System.UInt32 ) LorlaRel.RTL.__Global.Length (dbl ) );
		result = System . BitConverter . ToDouble ( dbl , 0 );
		return result ;
	}
	/// <summary>
	/// Mirror of readDoubleLE that fills the 8 bytes through read_wkb from the _wkb buffer.
	/// </summary>
	private static System.Double readWkbDoubleLE ( System.Byte [] _wkb , ref System.Int32 offset ) {
        System.Double result ;
		System.Byte [] dbl = new System.Byte [ 8 ] ; // double
		read_wkb( _wkb , ref offset , ref dbl , (System.UInt32 ) LorlaRel.RTL.__Global.Length (dbl ) );
		result = System . BitConverter . ToDouble ( dbl , 0 );
		return result ;
	}
	/// <summary>
	/// Reads 8 bytes and reverses them in place before BitConverter decodes them. For example,
	/// bytes b0..b7 become b7..b0.
	/// </summary>
	private static System.Double readDoubleBE ( System.Byte [] gdo , ref System.Int32 offset ) {
        System.Double result ;
        {
            System.Byte[] dbl = new System.Byte[8]; // double
            read_gdo(gdo, ref offset, ref dbl, 8);
            System.Int32 i = 0;
            System.Byte b;
            // i starts at 0, so the test below always lifts stop_3 to 4. The loop then swaps pairs
            // 0↔7, 1↔6, 2↔5 and 3↔4, which is the whole reversal.
            System.Int32 stop_3 = 3;
            if (i <= stop_3)
                stop_3++;
            for (; i != stop_3; i++)
            {
                b = dbl[i];
                dbl[i] = dbl[7 - (i)];
                dbl[7 - (i)] = b;
            }
            result = System.BitConverter.ToDouble(dbl, 0);
        }
        return result;
	}
	/// <summary>
	/// Same 8-byte reversal as readDoubleBE, but the bytes come from _wkb through read_wkb.
	/// </summary>
	private static System.Double readWkbDoubleBE ( System.Byte [] _wkb , ref System.Int32 offset ) {
        System.Double result ;
        {
            System.Byte[] dbl = new System.Byte[8]; // double
            read_wkb(_wkb, ref offset, ref dbl, 8);
            System.Int32 i = 0;
            System.Byte b;
            System.Int32 stop_3 = 3;
            if (i <= stop_3)
                stop_3++;
            for (; i != stop_3; i++)
            {
                b = dbl[i];
                dbl[i] = dbl[7 - (i)];
                dbl[7 - (i)] = b;
            }
            result = System.BitConverter.ToDouble(dbl, 0);
        }
        return result;
	}
	/// <summary>
	/// Dispatches on le to readDoubleLE or readDoubleBE; 8 bytes are consumed either way.
	/// </summary>
	private static System.Double readDouble ( System.Boolean le , System.Byte [] gdo , ref System.Int32 offset ) {
        System.Double result ;
		if( le )
		result = readDoubleLE( gdo , ref offset ); else
		result = readDoubleBE( gdo , ref offset );
		return result ;
	}
	/// <summary>
	/// Returns the 16-bit code at offset and also skips the 14 bytes after it, so each call
	/// consumes 16 bytes. Callers that only want to peek must save and restore offset themselves,
	/// as parseGeometry does.
	/// </summary>
	private static System.UInt16 readGeometryType ( ref System.Int32 offset , System.Boolean le , System.Byte [] gdo ) {
        System.UInt16 result ;
        {
            result = readUInt16( le, gdo, ref offset);
            SkipGdo(ref offset, 14);
            return result;
        }
	}
	/// <summary>
	/// Builds a Guid from 16 bytes: a 4-byte and two 2-byte fields read in the le byte order, then
	/// 8 bytes copied as they lie.
	/// </summary>
	private static System.Guid readGuid ( System.Byte [] gdo , ref System.Int32 offset , System.Boolean le ) {
		System . Guid result ;
		System . Int32 a ;
		System . Int16 b , c ;
		System.Byte [] vd = new System.Byte [ 8 ] ; // Guid rest
		a = (System.Int32 ) readUInt32( le , gdo , ref offset ) ;
		b = (System . Int16 ) readUInt16( le , gdo , ref offset ) ;
		c = (System . Int16 ) readUInt16( le , gdo , ref offset ) ;
		read_gdo( gdo , ref offset , ref vd , (System.UInt32 ) LorlaRel.RTL.__Global.Length (vd ) );
		result = new System . Guid ( a , b , c , vd ) ;
		return result ;
	}
	/// <summary>
	/// Reads X then Y as two consecutive doubles, advancing offset by 16 bytes.
	/// </summary>
	private static DRAROVEL_Point readPointLE ( System.Byte [] gdo , ref System.Int32 offset ) {
        DRAROVEL_Point result ;
		result . X = readDoubleLE( gdo , ref offset ) ;
		result . Y = readDoubleLE( gdo , ref offset ) ;
		return result ;
	}
	/// <summary>
	/// Wkb counterpart of readPointLE, reading X then Y from _wkb.
	/// </summary>
	private static DRAROVEL_Point readWkbPointLE ( System.Byte [] _wkb , ref System.Int32 offset ) {
        DRAROVEL_Point result ;
		result . X = readWkbDoubleLE( _wkb , ref offset ) ;
		result . Y = readWkbDoubleLE( _wkb , ref offset ) ;
		return result ;
	}
	/// <summary>
	/// Big-endian counterpart of readPointLE; each coordinate is byte-reversed.
	/// </summary>
	private static DRAROVEL_Point readPointBE ( System.Byte [] gdo , ref System.Int32 offset ) {
        DRAROVEL_Point result ;
		result . X = readDoubleBE( gdo , ref offset ) ;
		result . Y = readDoubleBE( gdo , ref offset ) ;
		return result ;
	}
	/// <summary>
	/// Big-endian Wkb point: X then Y, each reversed by readWkbDoubleBE.
	/// </summary>
	private static DRAROVEL_Point readWkbPointBE ( System.Byte [] _wkb , ref System.Int32 offset ) {
        DRAROVEL_Point result ;
		result . X = readWkbDoubleBE( _wkb , ref offset ) ;
		result . Y = readWkbDoubleBE( _wkb , ref offset ) ;
		return result ;
	}
	/// <summary>
	/// Dispatches on le between readPointLE and readPointBE.
	/// </summary>
	private static DRAROVEL_Point readPoint ( System.Boolean le , System.Byte [] gdo , ref System.Int32 offset ) {
        DRAROVEL_Point result ;
		if( le )
		result = readPointLE( gdo , ref offset ); else
		result = readPointBE( gdo , ref offset );
		return result ;
	}
	/// <summary>
	/// Dispatches on le between readWkbPointLE and readWkbPointBE.
	/// </summary>
	private static DRAROVEL_Point readWkbPoint ( System.Boolean le , System.Byte [] _wkb , ref System.Int32 offset ) {
        DRAROVEL_Point result ;
		if( le )
		result = readWkbPointLE( _wkb , ref offset ); else
		result = readWkbPointBE( _wkb , ref offset );
		return result ;
	}
	/// <summary>
	/// Reads X, Y and Z (24 bytes). M is forced to 0 because this layout carries no measure.
	/// </summary>
	private static DRAROVEL_Point3D readPoint3DLE ( System.Byte [] gdo , ref System.Int32 offset ) {
        DRAROVEL_Point3D result ;
		result.X = readDoubleLE( gdo , ref offset ) ;
		result.Y = readDoubleLE( gdo , ref offset ) ;
		result.Z = readDoubleLE( gdo , ref offset ) ;
		result.M = 0.0 ;
		return result ;
	}
	/// <summary>
	/// The number of doubles read depends on wkbDim: 1 adds Z, 2 adds M, and 3 adds Z then M. For
	/// example, wkbDim 3 consumes 32 bytes. Any other value reads only X and Y, and the default
	/// initialisation leaves Z and M at 0.
	/// </summary>
	private static DRAROVEL_Point3D readWkbPoint3DLE ( System.Int32 wkbDim , System.Byte [] _wkb , ref System.Int32 offset ) {
        DRAROVEL_Point3D result = default(DRAROVEL_Point3D) ;
		result.X = readWkbDoubleLE( _wkb , ref offset ) ;
		result.Y = readWkbDoubleLE( _wkb , ref offset ) ;
		switch ( wkbDim )
		{
			case 1 : // z
				result.Z = readWkbDoubleLE( _wkb , ref offset ) ;
				break ;
			case 2 : // m
				result.M = readWkbDoubleLE( _wkb , ref offset ) ;
				break ;
			case 3 : // z m
				result.Z = readWkbDoubleLE( _wkb , ref offset ) ;
				result.M = readWkbDoubleLE( _wkb , ref offset ) ;
				break ;
		}
		return result ;
	}
	/// <summary>
	/// Big-endian counterpart of readPoint3DLE: 24 bytes, with M set to 0.
	/// </summary>
	private static DRAROVEL_Point3D readPoint3DBE ( System.Byte [] gdo , ref System.Int32 offset ) {
        DRAROVEL_Point3D result ;
		result.X = readDoubleBE( gdo , ref offset ) ;
		result.Y = readDoubleBE( gdo , ref offset ) ;
		result.Z = readDoubleBE( gdo , ref offset ) ;
		result.M = 0.0 ;
		return result ;
	}
	/// <summary>
	/// Big-endian counterpart of readWkbPoint3DLE, with the same wkbDim rules.
	/// </summary>
	private static DRAROVEL_Point3D readWkbPoint3DBE ( System.Int32 wkbDim , System.Byte [] _wkb , ref System.Int32 offset ) {
        DRAROVEL_Point3D result = default(DRAROVEL_Point3D) ;
		result.X = readWkbDoubleBE( _wkb , ref offset ) ;
		result.Y = readWkbDoubleBE( _wkb , ref offset ) ;
		switch ( wkbDim )
		{
			case 1 : // z
				result.Z = readWkbDoubleBE( _wkb , ref offset ) ;
				break ;
			case 2 : // m
				result.M = readWkbDoubleBE( _wkb , ref offset ) ;
				break ;
			case 3 : // z m
				result.Z = readWkbDoubleBE( _wkb , ref offset ) ;
				result.M = readWkbDoubleBE( _wkb , ref offset ) ;
				break ;
		}
		return result ;
	}
	/// <summary>
	/// Dispatches on le between readPoint3DLE and readPoint3DBE.
	/// </summary>
	private static DRAROVEL_Point3D readPoint3D ( System.Boolean le , System.Byte [] gdo , ref System.Int32 offset ) {
        DRAROVEL_Point3D result ;
		if( le )
		result = readPoint3DLE( gdo , ref offset ); else
		result = readPoint3DBE( gdo , ref offset );
		return result ;
	}
	/// <summary>
	/// Dispatches on le, passing wkbDim through to the endian-specific reader.
	/// </summary>
	private static DRAROVEL_Point3D readWkbPoint3D ( System.Boolean le , System.Int32 wkbDim , System.Byte [] _wkb , ref System.Int32 offset ) {
        DRAROVEL_Point3D result ;
		if( le )
		result = readWkbPoint3DLE( wkbDim , _wkb , ref offset ); else
		result = readWkbPoint3DBE( wkbDim , _wkb , ref offset );
		return result ;
	}
	/// <summary>
	/// offset is taken by value, so the caller's position does not move past the label. parsePoint
	/// relies on parseGeometry jumping to the record end afterwards. A _size of 0 or below returns
	/// an empty string without touching gdo.
	/// </summary>
	private static System.String readLabel ( System.Int32 _size , System.Byte [] gdo , System.Int32 offset ) {
		System.Byte [] dat = null ;
		System.Int32 opt ;
		System.String lbl = "";
        {
            if (_size > 0)
            {
                opt = 15;
                // dat must hold exactly _size bytes, because both decoders below use the whole
                // buffer.
                LorlaRel.RTL.__Global.SetLength<System.Byte>(ref dat, _size);
                System.Buffer.BlockCopy(gdo, offset, dat, 0, _size);
                // If IsTextUnicode accepts the bytes they are decoded as UTF-16; otherwise
                // ConvertAnsiString handles them. Either result is trimmed afterwards.
                if (LorlaRel.RTL.Windows.IsTextUnicode(dat, _size, opt))
                    lbl = System.Text.Encoding.Unicode.GetString(dat, 0, _size);
                else
                    lbl = ConvertAnsiString(dat);
                lbl = LorlaRel.RTL.__Global.Trim(lbl);
            } // if _size
        }
        return lbl;
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16424) returns true. Codes 65472 and 65480 add a bare 3D point.
	/// Code 65481 adds a point and may also configure a rotated, positioned label on the shape's
	/// parameters.
	/// </summary>
	private static void parsePoint ( ref System.Boolean le , ref System.UInt16 gdoType , DRAROVEL_Shape res , System.Boolean multiParts , ref System.Int32 offset , DRAROVEL_LayerVector _layer , System.Byte [] gdo ) {
        if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16424))
        {
            // le is a ref parameter, so forcing it true here also leaves the caller reading
            // little-endian, including the length of the next record.
            le = true;
            gdoType = readGeometryType(ref offset, le, gdo);
            if ((gdoType == 65472) || (gdoType == 65480))
            {
                // A new part is opened for the first point, and for every point while multiParts
                // is set. Otherwise the point joins the current part.
                if (res.IsEmpty || multiParts)
                    res.AddPart();
                res.AddPoint3D(readPoint3D(le, gdo, ref offset));
            }
            else
            {
                if (gdoType == 65481)
                {
                    if (res.IsEmpty || multiParts)
                        res.AddPart();
                    res.AddPoint3D(readPoint3D(le, gdo, ref offset));
                    // The stored angle goes through DegToRad and is then negated before being kept
                    // as the label rotation.
                    System.Double angle = -LorlaRel.RTL.__Global.DegToRad(readDouble(le, gdo, ref offset));
                    // Skips 26 bytes after the angle to reach the byte that decides whether a
                    // label follows.
                    SkipGdo(ref offset, 26);
                    System.Byte alignV = readByte(gdo, ref offset);
                    System.Int32 hasLabel;
                    // Only the byte values 1 and 2 mark a label; any other value ends parsing
                    // after the point.
                    if (((alignV == 1) || (alignV == 2)))
                        hasLabel = 1;
                    else
                        hasLabel = 0;
                    {
                        if (hasLabel != 0)
                        {
                            // Any exception while reading the label is swallowed. The point added
                            // above stays in res, and the label settings may be partly applied.
                            try
                            {
                                // Shape-level label settings are applied only when a layer exists,
                                // its own label value is empty, and it does not ignore shape
                                // parameters. Otherwise only the alignment byte is consumed.
                                if ((_layer != null) && IsStringEmpty(_layer.Params.Labels.Value) && (!_layer.IgnoreShapeParams))
                                {
                                    DRAROVEL_ParamsSectionVector prv = res.Params;
                                    prv.Labels.Rotate = angle;
                                    alignV = readByte(gdo, ref offset);
                                    // Unlisted alignment values, such as 3, 7 or anything above
                                    // 10, leave Labels.Position as it was.
                                    switch ((alignV))
                                    {
                                        case 0x00000000:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
                                                break; // case 
                                            }
                                        case 0x00000001:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft;
                                                break; // case 
                                            }
                                        case 0x00000002:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleRight;
                                                break; // case 
                                            }
                                        case 0x00000004:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpCenter;
                                                break; // case 
                                            }
                                        case 0x00000005:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpLeft;
                                                break; // case 
                                            }
                                        case 0x00000006:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpRight;
                                                break; // case 
                                            }
                                        case 0x00000008:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownCenter;
                                                break; // case 
                                            }
                                        case 0x00000009:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownLeft;
                                                break; // case 
                                            }
                                        case 0x0000000A:
                                            {
                                                prv.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownRight;
                                                break; // case 
                                            }

                                    } // switch alignV
                                    prv.Labels.Width = -1000;
                                    // The label length is a UInt32 read in le order. readLabel
                                    // receives offset by value, so the label text itself is not
                                    // skipped here.
                                    prv.Labels.Value = readLabel(((System.Int32)readUInt32(le, gdo, ref offset)), gdo, offset);
                                }
                                else
                                    readByte(gdo, ref offset);
                            }
                            catch
                            {
                            } // except
                        } // if alignV
                    }
                } // if gdoType
            } // if else gdoType
        }
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16428) returns false. It rebuilds an arc from its two endpoints and
	/// a radius, using the third point's Z to choose which of the two possible centres to use.
	/// </summary>
	private static void parseArc ( ref System.Boolean le , ref System.UInt16 gdoType , DRAROVEL_Shape res , System.Boolean multiParts , ref System.Int32 offset , System.Byte [] gdo ) {
        if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16428))
        {
        } //endif
        else
        {
            // ptc is read only to move past its bytes and to test its Z; its X and Y are never
            // used.
            DRAROVEL_Point3D ptl=default(DRAROVEL_Point3D), ptr, ptc, orgn=default(DRAROVEL_Point3D);
            System.Double rds, dx2, hgt;
            DRAROVEL_Point3D fcs1=default(DRAROVEL_Point3D), fcs2=default(DRAROVEL_Point3D);
            le = true;
            gdoType = readGeometryType( ref offset, le, gdo);
            if ( res.IsEmpty || multiParts )
                res.AddPart();
            ptl = readPoint3D(le, gdo, ref offset);
            ptr = readPoint3D(le, gdo, ref offset);
            ptc = readPoint3D(le, gdo, ref offset);
            rds = Math.Abs(readDouble(le, gdo, ref offset));
            // dx2 is the chord length between the endpoints. For example, ptl (0,0) and ptr (2,0)
            // give 2.
            dx2 = Math.Sqrt(LorlaRel.RTL.__Global.Sqr((ptr.X - ptl.X)) + LorlaRel.RTL.__Global.Sqr((ptr.Y - ptl.Y)));
            if (dx2 == 0)
                dx2 = FUDGE_EXACT;
            // orgn is the chord midpoint, which is (1,0) in that example.
            orgn.X = ((ptl.X + ptr.X) / 2);
            orgn.Y = ((ptl.Y + ptr.Y) / 2);
            // hgt is the distance from the midpoint to the centre, sqrt(r² − (d/2)²). With r = √2
            // and d = 2 this gives 1. Math.Abs keeps the root real when the radius is shorter than
            // half the chord.
            hgt = Math.Sqrt(Math.Abs((rds * rds - LorlaRel.RTL.__Global.Sqr((dx2 / 2)))));
            // fcs1 and fcs2 lie hgt away from the midpoint along the chord's perpendicular, on
            // opposite sides. In the example fcs1 is (1,1) and fcs2 is (1,-1).
            fcs1.X = (orgn.X + hgt * (ptl.Y - ptr.Y) / dx2);
            fcs1.Y = (orgn.Y + hgt * (ptr.X - ptl.X) / dx2);
            fcs2.X = (orgn.X - hgt * (ptl.Y - ptr.Y) / dx2);
            fcs2.Y = (orgn.Y - hgt * (ptr.X - ptl.X) / dx2);
            System.Double as_, ae_;
            // A Z of exactly 1.0 selects fcs1; every other value selects fcs2.
            if (ptc.Z == 1.0)
            {
                // Angles are negated atan2 values scaled by ID_SDESQL_MINY/π, then passed through
                // DegToRad for StrokeArc.
                as_ = -1 * System.Math.Atan2((ptl.Y - fcs1.Y), (ptl.X - fcs1.X)) * ID_SDESQL_MINY / Math.PI;
                ae_ = -1 * System.Math.Atan2((ptr.Y - fcs1.Y), (ptr.X - fcs1.X)) * ID_SDESQL_MINY / Math.PI;
                // With fcs1 only the start angle is wrapped by +360 when negative; the end angle
                // keeps its sign.
                if (as_ < 0)
                    as_ = as_ + 360;
                res.StrokeArc(fcs1, rds, rds, LorlaRel.RTL.__Global.DegToRad(as_), LorlaRel.RTL.__Global.DegToRad(ae_), 0);
            }
            else
            {
                as_ = -1 * System.Math.Atan2((ptl.Y - fcs2.Y), (ptl.X - fcs2.X)) * ID_SDESQL_MINY / Math.PI;
                ae_ = -1 * System.Math.Atan2((ptr.Y - fcs2.Y), (ptr.X - fcs2.X)) * ID_SDESQL_MINY / Math.PI;
                // With fcs2 only the end angle is wrapped; the start angle is used as computed.
                if (ae_ < 0)
                    ae_ = ae_ + 360;
                res.StrokeArc(fcs2, rds, rds, LorlaRel.RTL.__Global.DegToRad(as_), LorlaRel.RTL.__Global.DegToRad(ae_), 0);
            } // else if (ptc.Z == 1.0)
        }
	}
	/// <summary>
	/// Reads exactly two 3D points into the current part, or into a new one when the shape is empty
	/// or multiParts is set.
	/// </summary>
	private static void parseLine ( ref System.Boolean le , ref System.UInt16 gdoType , DRAROVEL_Shape res , System.Boolean multiParts , ref System.Int32 offset , System.Byte [] gdo ) {
		System . Int32 i ;
		le = true ;
		gdoType = readGeometryType( ref offset , le , gdo ) ;
		if( res . IsEmpty || multiParts )
		res . AddPart() ;
		for ( i = 0 ; i <= 1 ; i += 1) 
		res.AddPoint3D( readPoint3D( le , gdo , ref offset ) );
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16432) returns false. It reads a point count followed by that many
	/// 3D points.
	/// </summary>
	private static void parsePolyline ( ref System.Boolean le , ref System.UInt16 gdoType , DRAROVEL_Shape res , System.Boolean multiParts , ref System.Int32 offset , System.Byte [] gdo ) {
        if (!(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16432)))
        {
            System.Int32 i, cnt;
            le = true;
            gdoType = readGeometryType(ref offset, le, gdo);
            if (res.IsEmpty || multiParts)
                res.AddPart();
            // The UInt32 count is cast to Int32. A count of 0, or one above Int32.MaxValue that
            // becomes negative, adds no points, although a part may already have been opened.
            cnt = (System.Int32)(readUInt32(le, gdo, ref offset));
            for (i = 0; i <= (cnt - 1); i += 1)
                res.AddPoint3D(readPoint3D(le, gdo, ref offset));
        }
	}
	/// <summary>
	/// Reads a count-prefixed ring of 3D points.
	/// </summary>
	private static void parsePolygon ( ref System.Boolean le , ref System.UInt16 gdoType , DRAROVEL_Shape res , ref System.Int32 offset , System.Byte [] gdo ) {
		System . Int32 i , cnt ;
		le = true ;
		gdoType = readGeometryType( ref offset , le , gdo ) ;
		// Unlike the other parsers, this one always opens a new part, so each polygon read in a
		// composite becomes its own ring.
		res.AddPart() ;
		cnt = (System.Int32 ) readUInt32( le , gdo , ref offset ) ;
		for ( i = 0 ; i <= ( cnt - 1 ) ; i += 1) 
		res.AddPoint3D( readPoint3D( le , gdo , ref offset ) );
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16436) returns false. It expands a corner point plus width and
	/// height into four 2D corners.
	/// </summary>
	private static void parseRectangle ( ref System.Boolean le , ref System.UInt16 gdoType , DRAROVEL_Shape res , ref System.Int32 offset , System.Byte [] gdo ) {
        if (!(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16436)))
        {
            le = true;
            gdoType = readGeometryType(ref offset, le, gdo);
            // A part is opened only for an empty shape; multiParts is not consulted, so later
            // rectangles join the current part.
            if (res.IsEmpty)
                res.AddPart();
            DRAROVEL_Point3D prv = readPoint3D(le, gdo, ref offset);
            System.Double width = readDouble(le, gdo, ref offset);
            System.Double height = readDouble(le, gdo, ref offset);
            // Corners go in the order origin, +width, +width+height, +height, and Z is dropped.
            // For example, (10,20) with width 5 and height 3 yields (10,20), (15,20), (15,23),
            // (10,23), and the first point is not repeated.
            res.AddPoint(GisPoint(prv.X, prv.Y));
            res.AddPoint(GisPoint(prv.X + width, prv.Y));
            res.AddPoint(GisPoint(prv.X + width, prv.Y + height));
            res.AddPoint(GisPoint(prv.X, prv.Y + height));
        }
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16440) returns true. It handles one length-prefixed record: it
	/// peeks at the type, may create the target shape, dispatches to a parser, and then positions
	/// offset just past the record. res is a ref parameter, so a shape created here replaces the
	/// caller's.
	/// </summary>
	private static void parseGeometry ( ref System.Int32 offset , ref System.UInt16 gdoType , ref System.Boolean collection , DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , System.Boolean _mapped , System.Int32 _uid , DRAROVEL_LayerVector _layer , ref DRAROVEL_Shape res , ref System.Boolean le , System.Byte [] gdo , ref System.Boolean multiParts ) {
        if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16440))
        {
            {
                // skip is the byte length of the record body and is read in the current le order.
                // Every jump past this record depends on it.
                System.Int32 skip = (System.Int32)(readUInt32(le, gdo, ref offset));
                // The type code is only peeked; offset is restored so the chosen parser reads its
                // own header from the same position.
                System.Int32 savedOffset = offset;
                gdoType = readGeometryType(ref offset, le, gdo);
                offset = savedOffset;
                // While collection is set, the first recognised member picks the shape class:
                // multipoint, arc or polygon. Clearing the flag stops later members from replacing
                // res. Code 0x0000FFC6 and unknown codes leave res and the flag as they are.
                if ((collection))
                    switch ((gdoType))
                    {
                        case 0x0000FFC0:
                        case 0x0000FFC8:
                        case 0x0000FFC9:
                            {
                                res = new DRAROVEL_ShapeMultiPoint(_source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ);
                                res.Lock(DRAROVEL_Lock.gisLockInternal);
                                collection = false;
                                break; // case 
                            }
                        case 0x0000FFC1:
                        case 0x0000FFC2:
                        case 0x0000FFCA:
                        case 0x0000FFCB:
                            {
                                res = new DRAROVEL_ShapeArc(_source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ);
                                res.Lock(DRAROVEL_Lock.gisLockInternal);
                                collection = false;
                                break; // case 
                            }
                        case 0x0000FFC3:
                        case 0x0000FFC5:
                        case 0x0000FFC7:
                        case 0x0000FFCC:
                            {
                                res = new DRAROVEL_ShapePolygon(_source, _ptr, _mapped, _uid, _layer, DRAROVEL_DimensionType.gisDimensionTypeZ);
                                res.Lock(DRAROVEL_Lock.gisLockInternal);
                                collection = false;
                                break; // case 
                            }
                    }
                // Codes not listed here fall through without reading, and the record is still
                // skipped below.
                switch ((gdoType))
                {
                    case 0x0000FFC0:
                    case 0x0000FFC8:
                    case 0x0000FFC9:
                        {
                            parsePoint(ref le, ref gdoType, res, multiParts, ref offset, _layer, gdo);
                            break; // case 
                        }
                    case 0x0000FFC1:
                        {
                            parseLine(ref le, ref gdoType, res, multiParts, ref offset, gdo);
                            break; // case 
                        }
                    case 0x0000FFC2:
                        {
                            parsePolyline(ref le, ref gdoType, res, multiParts, ref offset, gdo);
                            break; // case 
                        }
                    case 0x0000FFC3:
                        {
                            parsePolygon(ref le, ref gdoType, res, ref offset, gdo);
                            break; // case 
                        }
                    case 0x0000FFC5:
                        {
                            parseBoundary(ref le, ref gdoType, ref offset, gdo, ref collection, _source, _ptr, _mapped, _uid, _layer, ref res, ref multiParts);
                            break; // case 
                        }
                    case 0x0000FFC6:
                        {
                            parseCollection(ref le, ref gdoType, ref collection, ref multiParts, ref offset, gdo, _source, _ptr, _mapped, _uid, _layer, ref res);
                            break; // case 
                        }
                    case 0x0000FFC7:
                        {
                            parseRectangle(ref le, ref gdoType, res, ref offset, gdo);
                            break; // case 
                        }
                    case 0x0000FFCA:
                        {
                            parseArc(ref le, ref gdoType, res, multiParts, ref offset, gdo);
                            break; // case 
                        }
                    case 0x0000FFCB:
                        {
                            parseCompositePolyline(ref le, ref gdoType, ref multiParts, ref offset, gdo, ref collection, _source, _ptr, _mapped, _uid, _layer, ref res);
                            break; // case 
                        }
                    case 0x0000FFCC:
                        {
                            parseCompositePolygon(ref le, ref gdoType, ref res, ref offset, gdo, ref collection, _source, _ptr, _mapped, _uid, _layer, ref multiParts);
                            break; // case 
                        }
                } // switch gdoType
                // Whatever the parser consumed, such as an unread label or an unparsed type, the
                // next record starts at savedOffset plus skip.
                offset = savedOffset;
                SkipGdo(ref offset, (System.UInt32)skip);
            }
        }
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16444) returns false. It reads a member count and parses each
	/// member as a nested record.
	/// </summary>
	private static void parseCompositePolyline ( ref System.Boolean le , ref System.UInt16 gdoType , ref System.Boolean multiParts , ref System.Int32 offset , System.Byte [] gdo , ref System.Boolean collection , DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , System.Boolean _mapped , System.Int32 _uid , DRAROVEL_LayerVector _layer , ref DRAROVEL_Shape res ) {
        if (!(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16444)))
        {
            System.Int32 i, cnt;
            le = true;
            gdoType = readGeometryType(ref offset, le, gdo);
            // Setting multiParts forces each nested line or polyline into its own part.
            multiParts = true;
            cnt = (System.Int32)(readUInt32(le, gdo, ref offset));
            for (i = 0; i <= (cnt - 1); i += 1)
                parseGeometry(ref offset, ref gdoType, ref collection, _source, _ptr, _mapped, _uid, _layer, ref res, ref le, gdo, ref multiParts);
            // multiParts is left false afterwards, whatever value it held on entry.
            multiParts = false;
        }
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16448) returns true. It opens one part and then parses the nested
	/// members with multiParts unchanged.
	/// </summary>
	private static void parseCompositePolygon ( ref System.Boolean le , ref System.UInt16 gdoType , ref DRAROVEL_Shape res , ref System.Int32 offset , System.Byte [] gdo , ref System.Boolean collection , DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , System.Boolean _mapped , System.Int32 _uid , DRAROVEL_LayerVector _layer , ref System.Boolean multiParts ) {
        if ((System.Boolean)(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16448)))
        {
            System.Int32 i, cnt;
            le = true;
            gdoType = readGeometryType(ref offset, le, gdo);
            res.AddPart();
            cnt = (System.Int32)(readUInt32(le, gdo, ref offset));
            for (i = 0; i <= (cnt - 1); i += 1)
                parseGeometry(ref offset, ref gdoType, ref collection, _source, _ptr, _mapped, _uid, _layer, ref res, ref le, gdo, ref multiParts);
        }
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16452) returns false. It reads a member count and parses each
	/// member through parseGeometry.
	/// </summary>
	private static void parseCollection ( ref System.Boolean le , ref System.UInt16 gdoType , ref System.Boolean collection , ref System.Boolean multiParts , ref System.Int32 offset , System.Byte [] gdo , DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , System.Boolean _mapped , System.Int32 _uid , DRAROVEL_LayerVector _layer , ref DRAROVEL_Shape res ) {
        if ((eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16452)))
        {
        } //endif
        else
        {
            System.Int32 i, cnt;
            le = true;
            gdoType = readGeometryType(ref offset, le, gdo);
            cnt = (System.Int32)(readUInt32(le, gdo, ref offset));
            // collection is still true here when this collection began the shape. The first member
            // then creates res, and with two or more members each one gets its own part.
            if ((collection) && (cnt > 1))
                multiParts = true;
            for (i = 0; i <= (cnt - 1); i += 1)
                parseGeometry(ref offset, ref gdoType, ref collection, _source, _ptr, _mapped, _uid, _layer, ref res, ref le, gdo, ref multiParts);
            multiParts = false;
        }
	}
	/// <summary>
	/// Reads the header and then exactly two nested records, passing all shared state through.
	/// </summary>
	private static void parseBoundary ( ref System.Boolean le , ref System.UInt16 gdoType , ref System.Int32 offset , System.Byte [] gdo , ref System.Boolean collection , DRAROVEL_Shape _source , DRAROVEL_Bytes _ptr , System.Boolean _mapped , System.Int32 _uid , DRAROVEL_LayerVector _layer , ref DRAROVEL_Shape res , ref System.Boolean multiParts ) {
		System . Int32 i ;
		le = true ;
		gdoType = readGeometryType( ref offset , le , gdo ) ;
		for ( i = 1 ; i <= 2 ; i += 1) 
		parseGeometry( ref offset , ref gdoType , ref collection , _source , _ptr , _mapped , _uid , _layer , ref res , ref le , gdo , ref multiParts ) ;
	}
	/// <summary>
	/// Advances ipos over spaces, tabs, CR, LF and ';', stopping at the first other character or at
	/// ilen. Commas are not skipped.
	/// </summary>
	private static void skipSeparators ( ref System.Int32 ipos , System.Int32 ilen , System.String _ewkt ) {
		while( true) {
			if( ipos >= ilen ) break;
			if( !( _ewkt[ ipos ] == ' ' || _ewkt[ ipos ] == '\t' || _ewkt[ ipos ] == '\n' || _ewkt[ ipos ] == '\r' || _ewkt[ ipos ] == ';' ) ) break ;
			ipos = ipos + 1 ;
		} ;
	}
	/// <summary>
	/// Collects characters from ipos in upper case into a token, then skips the separators after
	/// it.
	/// </summary>
	private static System.String readToken ( ref System.Int32 ipos , System.Int32 ilen , System.String _ewkt ) {
        System.String result = null ;
		System.Char ch = '\0' ;
        // When eIyZVkxnm(16456) returns false, leading separators are skipped and the token starts
        // empty.
        System.Boolean resume = eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16456);
        if (!resume)
        {
            skipSeparators(ref ipos, ilen, _ewkt);
            result = "";
        }
        while (true)
        {
            if (!resume)
            {
                if (ipos >= ilen)
                    break;
                ch = _ewkt[ipos];
                // '(' and whitespace end the token without being consumed. For example, "  point
                // (1 2)" returns "POINT" with ipos left on '('.
                if (ch == '(' || ch == ' ' || ch == '\t' || ch == '\n')
                    break;
            }
            resume = false;
            // CR, '=' and ',' also end the token, unconsumed. readGeometryName inspects the '='
            // that is left in place.
            if (ch == '\r' || ch == '=' || ch == ',')
                break;
            result = result + new System.String(LorlaRel.RTL.__Global.UpCase(ch), 1);
            ipos = ipos + 1;
        }
        skipSeparators(ref ipos, ilen, _ewkt);
        return result;
	}
	/// <summary>
	/// Runs only when eIyZVkxnm(16460) returns false. It reads the geometry name and classifies
	/// what follows it.
	/// </summary>
	private static void readGeometryName ( ref System.Boolean bempty , ref System.String sname , ref System.Int32 ipos , System.String _ewkt , System.Int32 ilen ) {
        if (!(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm(16460)))
        {
            System.String buf;
            bempty = false;
            sname = readToken(ref ipos, ilen, _ewkt);
            // A name running to the end of the string aborts, because the next character must be
            // inspected.
            if (ipos > StringLast(_ewkt)) LorlaRel.RTL.__Global.Abort();
            switch (_ewkt[ipos])
            {
                // A following '=' is consumed so the caller can read a value, as readHeader does
                // for the SRID. A '(' is left for expectOpenBracket.
                case '=':
                    ipos = ipos + 1;
                    break;
                case '(':
                    break;
                default:
                    buf = readToken(ref ipos, ilen, _ewkt);
                    // A second token equal to the string from eRBOVaylL(1736370) marks the
                    // geometry empty.
                    if (buf == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1736370))
                        bempty = true;
                    else
                    {
                        // A token matching one of the three other strings is appended to the name.
                        // A further token may then mark the geometry empty.
                        if ((buf == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1736384)) ||
                        (buf == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1736390)) || (buf == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1736396)))
                        {
                            sname = sname + buf;
                            buf = readToken(ref ipos, ilen, _ewkt);
                            if (buf == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1736404))
                            {
                                bempty = true;
                            } //endif
                        } //endif
                    } // if else buf
                    break;

            }
        } //endif
	}
	/// <summary>
	/// Consumes a required '(' and any separators after it; any other character aborts. An ipos at
	/// or past the end throws IndexOutOfRangeException from the string indexer instead.
	/// </summary>
	private static void expectOpenBracket ( System.String _ewkt , ref System.Int32 ipos , System.Int32 ilen ) {
		if( _ewkt[ ipos ] != '(' ) LorlaRel.RTL.__Global.Abort() ;
		ipos = ipos + 1 ;
		skipSeparators( ref ipos , ilen , _ewkt ) ;
	}
	/// <summary>
	/// Gathers characters up to ')', whitespace, ',', ';' or the end, and converts them with
	/// DotStrToFloat.
	/// </summary>
	private static System.Double readNumber ( ref System.Int32 ipos , System.Int32 ilen , System.String _ewkt ) {
        System.Double result ;
		System.String str = "" ;
		System.Char c ;
		while (true)
		{
			if( ipos >= ilen )
			break ;
			c = _ewkt[ ipos ] ;
			// The terminator stays unconsumed. For example, "1.5, 2" yields 1.5 with ipos on ','.
			if( c == ')' || c == ' ' || c == '\t' || c == '\r'
			   || c == '\n' ||   c == ',' ||   c == ';') // float end ?
			break ;
			str += new  System.String( c , 1 ) ;
			ipos = ipos + 1 ;
		} ;
        // If the conversion throws, the number silently becomes 0.
        try
        {
            result = DotStrToFloat(str);
        } // try
        catch (System.Exception)
        {
            result = 0;
        }
        // The separator skip passes over ';' and whitespace, but ',' and ')' are left for the
        // caller.
        skipSeparators(ref ipos, ilen, _ewkt);
        return result;
	}
	/// <summary>
	/// Reads the first name. If it matches the string from eRBOVaylL(1736418), the text is flagged
	/// through ewkt and an SRID is read before the real geometry name.
	/// </summary>
	private static void readHeader ( ref System.Int32 _srid , ref System.String sname , ref System.Boolean ewkt , ref System.Boolean bempty , ref System.Int32 ipos , System.String _ewkt , System.Int32 ilen ) {
		readGeometryName( ref bempty , ref sname , ref ipos , _ewkt , ilen ) ;
		if( sname == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(1736418) )
		{
			ewkt = true ;
			skipSeparators( ref ipos , ilen , _ewkt ) ;
			// For a header of the form name=4326; the '=' was already consumed by
			// readGeometryName. readNumber stops at ';' and Trunc gives 4326.
			_srid = (System.Int32 ) LorlaRel.RTL.__Global.Trunc(readNumber( ref ipos , ilen , _ewkt )) ;
			skipSeparators( ref ipos , ilen , _ewkt ) ;
			// sname and bempty are overwritten by the geometry name that follows the SRID.
			readGeometryName( ref bempty , ref sname , ref ipos , _ewkt , ilen ) ;
		}
	}
  }
}
