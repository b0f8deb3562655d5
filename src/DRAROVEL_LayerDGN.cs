/*
 * Reads DGN elements from a buffered file and decodes their bytes and coordinates. It also maps
 * palette indices to display colors, adjusted against the viewer background. ReadElementHeader has
 * to run before any element read: it sets the level, type, flag and size fields, loads the element
 * body into elementData and resets elementOffset. ReadElementByte then walks that buffer. Every
 * coordinate reader subtracts the matching globalOrigin component and multiplies by
 * coordinateScale, so both fields must be set before any element is decoded.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Class for import Intergraph DGN files with or without attributes.
	/// </summary> 
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public partial class DRAROVEL_LayerDGN : DRAROVEL_LayerVector
	{
		private T_cursorDgn[] cursorDgn;
		private int cursorIndex;
		private string headerText;
		private string elementText;
		private int elementCount;
		/// <summary>
		/// Subtracted from each raw coordinate before coordinateScale is applied; for example, raw
		/// X 1000 with origin X 200 and scale 0.5 gives 400.
		/// </summary>
		private DRAROVEL_Point3D globalOrigin;
		private bool attributesLoaded;
		private LorlaRel.RTL.Set<byte> visibleLevels;
		private bool is3D;
		private bool useLevelNames;
		private double coordinateScale;
		/// <summary>
		/// Holds three bytes (R, G, B) per palette entry, so index 255 needs at least 768 bytes.
		/// </summary>
		private byte[] colorTable;
		private uint elementColor;
		private uint elementWeight;
		private bool elementFilled;
		private int elementStyle;
		private bool elementVisible;
		private uint elementAttributeOffset;
		private ushort elementType;
		private ushort previousElementType;
		private uint elementSize;
		private uint attributeSize;
		private uint elementLevel;
		private uint elementClass;
		private uint elementProperties;
		private ushort elementFlags;
		private int complexCount;
		private uint complexRemaining;
		private uint complexSize;
		private bool inComplexElement;
		/// <summary>
		/// Element body buffer, resized by ReadElementHeader for each element and consumed through
		/// elementOffset.
		/// </summary>
		private byte[] elementData;
		private uint elementOffset;
		private int textLength;
		private bool elementComplex;
		private int fontIndex;
		private int textJustification;
		private bool elementDeleted;
		private bool isTextNode;
		private int textNodeCount;
		private int lineLength;
		private int lineSpacing;
		private int textHeight;
		private uint elementId;
		private int vertexCount;
		private int cellCount;
		private bool isShape;
		private bool isClosed;
		private int partCount;
		private uint[] elementRangeLow;
		private uint[] elementRangeHigh;
		private uint[] cellRangeLow;
		private uint[] cellRangeHigh;
		private DRAROVEL_Point3D cellOrigin;
		private bool hasCellOrigin;
		private int startAngle;
		private int sweepAngle;
		private int rotationAngle;
		private bool endOfFile;
		private int currentShapeUid;
		private double[] quaternion;
		private bool isVersion7;
		private DRAROVEL_MemoryStream elementStream;
		private long elementPosition;
		private double textSize;
		private bool hasTextSize;
		private double primaryAxis;
		private double secondaryAxis;
		private ushort attributeLinkage;
		private bool isCellMember;
		private int cellDepth;
		private System.Drawing.Color penColor;
		private System.Drawing.Color brushColor;
		private DRAROVEL_ShapeType currentShapeType;
		private int currentShapeIndex;
		private System.Collections.ArrayList cellNames;
		private T_tabLevels[] levelTable;

		#region Element header

		private DRAROVEL_BufferedFileStream fileStream;
		/// <summary>
		/// Returns false and sets endOfFile when fewer than four bytes remain, when the read comes
		/// up short, or when the first two bytes are both 0xFF, which this reader treats as the end
		/// of the element stream.
		/// </summary>
		private bool ReadElementHeader()
		{
			byte[] hdr;

            hdr = new byte[4];

            bool result = false;
            if ((fileStream.Size - fileStream.Position < 4)
                        || (fileStream.Read(hdr, 4) != 4))
			{
				endOfFile = true;
				return result ;
			}

			if ((hdr[0] == 0xFF) && (hdr[1] == 0xFF))
			{
				endOfFile = true;
				return result ;
			}

			// In byte 0, the low six bits give the level and bit 7 the complex flag; in byte 1,
			// bit 7 is the deleted flag and the low seven bits give the type.
			elementLevel = (uint)(hdr[0] & 0x3F);
			elementComplex = ((hdr[0] & 0x80) != 0);
			elementDeleted = ((hdr[1] & 0x80) != 0);

			// The size is a little-endian count of 16-bit words, doubled to bytes; hdr[2]=0x10 and
			// hdr[3]=0x00 give 32 bytes.
			elementSize = (uint)((hdr[3] * 256 + hdr[2]) * 2);
			elementType = (ushort)(hdr[1] & 0x7F);

			LorlaRel.RTL.__Global.SetLength(ref elementData, (int)elementSize);
			fileStream.Read(elementData, (int)elementSize);

			// Restarts ReadElementByte at the start of the newly loaded body.
			elementOffset = 0;

            result = true;
            return result;
		}
		#endregion

		#region Palette color

		/// <summary>
		/// An index above 255 wraps modulo 256 (300 becomes 44); each index selects three
		/// consecutive RGB bytes in colorTable.
		/// </summary>
		private System.Drawing.Color GetPaletteColor(int a)
		{
			System.Drawing.Color result = default(System.Drawing.Color);
			int bg = default(int);
			byte r, g, b, br, bg1, bb;
			int i = default(int), j;

			if (a > 255 || a < 0)
			{
				j = a % 256;
				r = colorTable[(j * 3) + 0];
				g = colorTable[(j * 3) + 1];
				b = colorTable[(j * 3) + 2];
			}
			else
			{
				r = colorTable[(a * 3) + 0];
				g = colorTable[(a * 3) + 1];
				b = colorTable[(a * 3) + 2];
			}

			i = __Global.RGBToColor(r, g, b);

			// With no viewer attached, the background is taken to be black.
			if (Viewer != null)
				bg = System.Drawing.ColorTranslator.ToWin32(Viewer.BackColor);
			else
				bg = 0;

			br = LorlaRel.RTL.__Global.GetRValue((uint)(bg));
			bg1 = LorlaRel.RTL.__Global.GetGValue((uint)(bg));
			bb = LorlaRel.RTL.__Global.GetBValue((uint)(bg));

			// A color equal to the background would be invisible, so palette entry 0 replaces it.
			// If entry 0 is also within 16 per channel of the background, it is XORed with the
			// background; for a white background and entry 0 of 250,250,250 this gives 5,5,5.
			if (i == bg)
			{
				r = colorTable[0];
				g = colorTable[1];
				b = colorTable[2];
				if (Math.Abs(r - br) < 16 && Math.Abs(g - bg1) < 16 && Math.Abs(b - bb) < 16)
					i = __Global.RGBToColor((byte)((int)r ^ (int)br), (byte)((int)g ^ (int)bg1), (byte)((int)b ^ (int)bb));
				else
					i = __Global.RGBToColor(r, g, b);
			}

			System.Drawing.Color cLL = __Global.ConvertColor(i);

			result = cLL;
			return result;
		}
		#endregion

		#region Background check

		/// <summary>
		/// Returns true when palette entry a lies within tolerance b of the background on all three
		/// channels; an index outside 0..255 is compared as black.
		/// </summary>
		private bool IsNearBackground(int a, int b)
		{
			int bg = 0;
			bool result = false;
			byte br = default(byte), bg1 = default(byte), bb1 = default(byte);

			if ((a > 255) || (a < 0))
			{
				br = bg1 = bb1 = 0;
			}
			else
			{
				br = colorTable[(a * 3) + 0];
				bg1 = colorTable[(a * 3) + 1];
				bb1 = colorTable[(a * 3) + 2];
			}

			if (Viewer != null)
				bg = System.Drawing.ColorTranslator.ToWin32(Viewer.BackColor);
			else
				bg = 0;

			double r1 = LorlaRel.RTL.__Global.GetRValue((uint)(bg));
			double g1 = LorlaRel.RTL.__Global.GetGValue((uint)(bg));
			double b1 = LorlaRel.RTL.__Global.GetBValue((uint)(bg));

			if (Math.Abs(r1 - br) < b && Math.Abs(g1 - bg1) < b && Math.Abs(b1 - bb1) < b)
			   result = true;
			else
				result = false;

			return result;
		}
		#endregion

		#region Element byte

		private byte ReadElementByte()
		{
			byte result = default(byte);
			// The offset advances before the bounds test, so an offset equal to the buffer length
			// still returns the last byte. Reading past the end returns 0 but keeps advancing the
			// offset.
			elementOffset++;

			if (elementOffset > ((elementData == null ) ? 0 : elementData.Length ) )
				result = 0;
			else
				result = elementData[elementOffset - 1];

			return result;
		}
		#endregion

		#region Coordinates

		private double ReadCoordinateX()
		{
			double t = default(double);

			// Version 7 coordinates are 32-bit integers; other versions read an 8-byte double from
			// elementStream.
			if (isVersion7)
				t = ReadElementInt32();
			else
				elementStream.ReadBuffer(ref t, 8);
			t = (t - globalOrigin.X) * coordinateScale;

			return t;
		}

		private double ReadCoordinateY()
		{
			double t = default(double);

			if (isVersion7)
				t = ReadElementInt32();
			else
				elementStream.ReadBuffer(ref t, 8);
			t=(t - globalOrigin.Y)*coordinateScale;

			return t;
		}

		private double ReadCoordinateZ()
		{
			double v = default(double);
			if (isVersion7)
			{
				// For a 2D version 7 file, no bytes are consumed and the result is (0 - origin Z)
				// * scale.
				if (is3D)
				{
					v = ReadElementInt32();
				}
				else
					v = 0;
				v = (v - globalOrigin.Z)*coordinateScale;
			}
			else
			{
				elementStream.ReadBuffer(ref v, 8);
				v = (v - globalOrigin.Z) * coordinateScale;
			}
			return v;
		}
		#endregion
        
		/// <summary>
		/// With mode true, the components are fixed-point values scaled by 2^31; otherwise they are
		/// used as they are. The angle is 2·acos(w), multiplied by the z component divided by
		/// sqrt(1 - w²), and then negated. For example, w = z = 0.7071 gives twice acos(0.7071),
		/// times 1, negated.
		/// </summary>
		private void GetQuaternionAngle(bool mode, ref double Angle)
		{
			double[] ellipsePlane;

			ellipsePlane = new double[4];

			if (mode)
				ellipsePlane[0] = 1.0 * (quaternion[0] / (1L << 31));
			else
				ellipsePlane[0] = 1.0 * (quaternion[0] / (1 << 0));

			if (mode)
				ellipsePlane[1] = 1.0 * (quaternion[1] / (1L << 31));
			else
				ellipsePlane[1] = 1.0 * (quaternion[1] / (1 << 0));

			if (mode)
				ellipsePlane[2] = 1.0 * (quaternion[2] / (1L << 31));
			else
				ellipsePlane[2] = 1.0 * (quaternion[2] / (1 << 0));

			if (mode)
				ellipsePlane[3] = 1.0 * (quaternion[3] / (1L << 31));
			else
				ellipsePlane[3] = 1.0 * (quaternion[3] / (1 << 0));

			double angle1, denominator, rotation;

			angle1 = 2 * LorlaRel.RTL.__Global.ArcCos(ellipsePlane[0]);
			denominator = LorlaRel.RTL.__Global.Sqrt( 1 - ellipsePlane[0] * ellipsePlane[0] );

			// When the divisor is near zero, z is used directly to avoid dividing by it.
			if (denominator < 0.0005)
				rotation = ellipsePlane[3];
			else
				rotation = ellipsePlane[3] / denominator;

			// A zero factor leaves the angle unscaled rather than zeroing it.
			if (rotation != 0.0)
				angle1 *= rotation;

			Angle = -angle1;
		}

		#region Integer coordinates

		private double ReadIntCoordinateX()
		{
			return ReadIntCoordinateX(false);
		}

		private double ReadIntCoordinateX(bool v)
		{
			double t;

			// XOR with int.MinValue flips the sign bit and turns an offset-binary value into a
			// signed one; a raw 0x80000005 becomes 5.
			if (v)				
				t = ReadElementInt32() ^ int.MinValue;
			else
				t = ReadElementInt32();

			t = (t - globalOrigin.X) * coordinateScale;

			return t;
		}

		private double ReadIntCoordinateY()
		{
			return ReadIntCoordinateY(false);
		}

		private double ReadIntCoordinateY(bool v)
		{
			double t;

			if (v)				
				t = ReadElementInt32() ^ int.MinValue;
			else
				t = ReadElementInt32();


			t = (t - globalOrigin.Y) * coordinateScale;

			return t;
		}

		private double ReadIntCoordinateZ()
		{
			return ReadIntCoordinateZ(false);
		}

		private double ReadIntCoordinateZ(bool v)
		{
			double t;

			if (v)				
				t = ReadElementInt32() ^ int.MinValue;
			else
				t = ReadElementInt32();

			t = (t - globalOrigin.Z) * coordinateScale;
			return t;
		}
		#endregion
	}
}
