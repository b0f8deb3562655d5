/*
 * Writes records for several kinds of drawable objects into a block writer. Each class overrides
 * WriteObj to emit the shared type-and-id header through WriteObjTypeAndId and then its own fields
 * in a fixed order. The width of coordinate values depends on IsCompressedType: either 16-bit
 * offsets from a stored origin or full 32-bit values. Each class nests a MetaClass singleton,
 * built once in a static constructor, that reports the concrete type and creates blank instances.
 * Callers must fill the fields, including the coordinate block pointer, origin and bounding
 * rectangle, before WriteObj runs, because the writers only copy what is already set.
 */
namespace LorlaRel.NDK {

	using System;

	using GDIbr = System.Drawing;

	using RTLbr = LorlaRel.RTL;

	/// <summary>
	/// WriteObj here has an empty body, so writing this object adds nothing to the block, not even
	/// the type-and-id header the other writers start with.
	/// </summary>
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_MAPObjCustomPoint : T_Object {

		public override void WriteObj(T_BlockObject _block) {
		}

		public override T_Object.MetaClass GetMetaClass() {
			return T_MAPObjCustomPoint.MetaClass.fInstance;
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : T_Object.MetaClass {
			/// <summary>
			/// Assigned only in the static constructor and read-only after that, so every
			/// GetMetaClass call on any T_MAPObjCustomPoint returns this same object.
			/// </summary>
			internal static readonly T_MAPObjCustomPoint.MetaClass fInstance;

			static MetaClass() {
				fInstance = new T_MAPObjCustomPoint.MetaClass();
			}

			public static T_MAPObjCustomPoint.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof(LorlaRel.NDK.T_MAPObjCustomPoint);
				}
			}

			/// <summary>
			/// Builds a new, field-default instance on each call; the result is typed object, so
			/// callers have to cast it back.
			/// </summary>
			public object @new() {
				return new LorlaRel.NDK.T_MAPObjCustomPoint();
			}
		}
	};

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_MAPObjLine : T_Object {
		public GDIbr.Point A;
		public GDIbr.Point B;
		public byte PenId;

		/// <summary>
		/// The record is the header, point A, point B and then one pen byte, in that order. A
		/// reader that expects this layout would misalign if the steps were reordered.
		/// </summary>
		public override void WriteObj(T_BlockObject _poObjBlock) {
			LorlaRel.NDK.T_MAPObjLine a = this;
			a.WriteObjTypeAndId(_poObjBlock);
			// The compressed flag is passed to WriteIntCoord for each point so the block writer
			// can choose the coordinate encoding; the line itself stores no origin.
			_poObjBlock.WriteIntCoord(a.A, a.IsCompressedType());
			_poObjBlock.WriteIntCoord(a.B, a.IsCompressedType());
			_poObjBlock.WriteByte(a.PenId);
		}

		/// <summary>
		/// Returns the shared singleton rather than a new metaclass, so every instance of the type
		/// is described by one object.
		/// </summary>
		public override T_Object.MetaClass GetMetaClass() {
			return T_MAPObjLine.MetaClass.fInstance;
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : T_Object.MetaClass {
			internal static readonly T_MAPObjLine.MetaClass fInstance;

			static MetaClass() {
				fInstance = new T_MAPObjLine.MetaClass();
			}

			public static T_MAPObjLine.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof(LorlaRel.NDK.T_MAPObjLine);
				}
			}

			public object @new() {
				return new LorlaRel.NDK.T_MAPObjLine();
			}
		}
	};

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_MAPObjPLine : T_MAPObjectWithCoord {
		/// <summary>
		/// Written only when nType is neither 7 nor 8; for those two codes the record skips this
		/// field entirely.
		/// </summary>
		public ushort LineSections;
		public GDIbr.Point LabelPos;
		/// <summary>
		/// Origin that the label and bounding-box coordinates are stored relative to in compressed
		/// records. It is itself written in full 32 bits after the label offset so the absolute
		/// values can be rebuilt.
		/// </summary>
		public GDIbr.Point ComprOrg;
		public byte PenId;
		public byte BrushId;
		public bool Smooth;

		public override void WriteObj(T_BlockObject _poObjBlock) {
			LorlaRel.NDK.T_MAPObjPLine a = this;
			a.WriteObjTypeAndId(_poObjBlock);
			_poObjBlock.WriteInt32(a.nCoordBlockPtr);
			// Smooth is carried in the top bit of the size word. For example, a size of 40 (0x28)
			// with Smooth set becomes 0x80000028, which is written as the int -2147483608; without
			// Smooth the plain 40 is written.
			if (a.Smooth)
				_poObjBlock.WriteInt32((int)(a.nCoordDataSize | 0x80000000u));
			else
				_poObjBlock.WriteInt32((int)a.nCoordDataSize);
			// A section count is present for every type code except 7 and 8, which shifts all
			// later field offsets by two bytes for those codes.
			if ((a.nType != 7) && (a.nType != 8))
				_poObjBlock.WriteInt16((short)a.LineSections);
			// Each offset is cast to short, which keeps only its low 16 bits, so LabelPos must lie
			// within -32768..32767 of ComprOrg. For example, LabelPos.X 100500 with ComprOrg.X
			// 100000 writes 500.
			if (a.IsCompressedType()) {
				_poObjBlock.WriteInt16((short)(a.LabelPos.X - a.ComprOrg.X));
				_poObjBlock.WriteInt16((short)(a.LabelPos.Y - a.ComprOrg.Y));
				_poObjBlock.WriteInt32(a.ComprOrg.X);
				_poObjBlock.WriteInt32(a.ComprOrg.Y);
			} else {
				_poObjBlock.WriteInt32(a.LabelPos.X);
				_poObjBlock.WriteInt32(a.LabelPos.Y);
			}
			// The bounding box follows the same rule as the label, with 16-bit offsets from
			// ComprOrg when compressed and absolute 32-bit values otherwise, in XMin, YMin, XMax,
			// YMax order.
			if (a.IsCompressedType()) {
				_poObjBlock.WriteInt16((short)(a.FBoundingRect.XMin - a.ComprOrg.X));
				_poObjBlock.WriteInt16((short)(a.FBoundingRect.YMin - a.ComprOrg.Y));
				_poObjBlock.WriteInt16((short)(a.FBoundingRect.XMax - a.ComprOrg.X));
				_poObjBlock.WriteInt16((short)(a.FBoundingRect.YMax - a.ComprOrg.Y));
			} else {
				_poObjBlock.WriteInt32(a.FBoundingRect.XMin);
				_poObjBlock.WriteInt32(a.FBoundingRect.YMin);
				_poObjBlock.WriteInt32(a.FBoundingRect.XMax);
				_poObjBlock.WriteInt32(a.FBoundingRect.YMax);
			}
			_poObjBlock.WriteByte(a.PenId);
			// Only type codes 13, 14, 46 and 47 get a trailing brush byte; for every other code
			// the record ends with the pen byte.
			if (((a.nType == 14) || (a.nType == 13)) || (a.nType == 47) || (a.nType == 46))
				_poObjBlock.WriteByte(a.BrushId);
		}

		public override T_Object.MetaClass GetMetaClass() {
			return T_MAPObjPLine.MetaClass.fInstance;
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : T_MAPObjectWithCoord.MetaClass {
			internal static readonly T_MAPObjPLine.MetaClass fInstance;

			static MetaClass() {
				fInstance = new T_MAPObjPLine.MetaClass();
			}

			public static T_MAPObjPLine.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof(LorlaRel.NDK.T_MAPObjPLine);
				}
			}

			public object @new() {
				return new LorlaRel.NDK.T_MAPObjPLine();
			}
		}
	};

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_MAPObjArc : T_Object {

		/// <summary>
		/// Empty like T_MAPObjCustomPoint.WriteObj, so this type contributes no bytes when written.
		/// </summary>
		public override void WriteObj(T_BlockObject _block) {
		}

		public override T_Object.MetaClass GetMetaClass() {
			return T_MAPObjArc.MetaClass.fInstance;
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : T_Object.MetaClass {
			internal static readonly T_MAPObjArc.MetaClass fInstance;

			static MetaClass() {
				fInstance = new T_MAPObjArc.MetaClass();
			}

			public static T_MAPObjArc.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof(LorlaRel.NDK.T_MAPObjArc);
				}
			}

			public object @new() {
				return new LorlaRel.NDK.T_MAPObjArc();
			}
		}
	};

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_MAPObjRectEllipse : T_Object {

		/// <summary>
		/// Empty, so a T_MAPObjRectEllipse is never serialized by this method.
		/// </summary>
		public override void WriteObj(T_BlockObject _block) {
		}

		public override T_Object.MetaClass GetMetaClass() {
			return T_MAPObjRectEllipse.MetaClass.fInstance;
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : T_Object.MetaClass {
			internal static readonly T_MAPObjRectEllipse.MetaClass fInstance;

			static MetaClass() {
				fInstance = new T_MAPObjRectEllipse.MetaClass();
			}

			public static T_MAPObjRectEllipse.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof(LorlaRel.NDK.T_MAPObjRectEllipse);
				}
			}

			public object @new() {
				return new LorlaRel.NDK.T_MAPObjRectEllipse();
			}
		}
	};

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class T_MAPObjText : T_MAPObjectWithCoord {
		/// <summary>
		/// Colour channels are held as separate bytes and written one byte each, foreground then
		/// background, in R, G, B order.
		/// </summary>
		public short nTextAlignment;
		public int nAngle;
		public short nFontStyle;
		public byte nFGColorR;
		public byte nFGColorG;
		public byte nFGColorB;
		public byte nBGColorR;
		public byte nBGColorG;
		public byte nBGColorB;
		public int nLineEndX;
		public int nLineEndY;
		public int nHeight;
		public byte nFontId;
		public byte nPenId;

		public override void WriteObj(T_BlockObject _poObjBlock) {
			LorlaRel.NDK.T_MAPObjText a = this;
			a.WriteObjTypeAndId(_poObjBlock);
			_poObjBlock.WriteInt32(a.nCoordBlockPtr);
			// The size is narrowed to 16 bits here, while T_MAPObjPLine writes it as 32 bits, so
			// values above 32767 do not survive the cast.
			_poObjBlock.WriteInt16((short)a.nCoordDataSize);
			_poObjBlock.WriteInt16(a.nTextAlignment);
			// nAngle is held as an int but stored in 16 bits, so only its low 16 bits reach the
			// block.
			_poObjBlock.WriteInt16((short)a.nAngle);
			_poObjBlock.WriteInt16(a.nFontStyle);
			_poObjBlock.WriteByte(a.nFGColorR);
			_poObjBlock.WriteByte(a.nFGColorG);
			_poObjBlock.WriteByte(a.nFGColorB);
			_poObjBlock.WriteByte(a.nBGColorR);
			_poObjBlock.WriteByte(a.nBGColorG);
			_poObjBlock.WriteByte(a.nBGColorB);
			// The two line-end integers are packed into a Point so they can go through the same
			// coordinate writer as other points, honouring the compressed flag.
			_poObjBlock.WriteIntCoord(RTLbr.__Global.Point(a.nLineEndX, a.nLineEndY), a.IsCompressedType());
			// The height width follows the compressed flag: two bytes when compressed, four
			// otherwise. This changes the offset of every field after it.
			if (a.IsCompressedType())
				_poObjBlock.WriteInt16((short)a.nHeight);
			else
				_poObjBlock.WriteInt32(a.nHeight);
			_poObjBlock.WriteByte(a.nFontId);
			// The bounding rectangle is written in one call that is handed the compressed flag,
			// instead of the field-by-field writes used by the polyline and multipoint writers.
			_poObjBlock.WriteIntMBRCoord(a.FBoundingRect, a.IsCompressedType());
			_poObjBlock.WriteByte(a.nPenId);
		}

		public override T_Object.MetaClass GetMetaClass() {
			return T_MAPObjText.MetaClass.fInstance;
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : T_MAPObjectWithCoord.MetaClass {
			internal static readonly T_MAPObjText.MetaClass fInstance;

			static MetaClass() {
				fInstance = new T_MAPObjText.MetaClass();
			}

			public static T_MAPObjText.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof(LorlaRel.NDK.T_MAPObjText);
				}
			}

			public object @new() {
				return new LorlaRel.NDK.T_MAPObjText();
			}
		}
	};

	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class TABMAPObjMultiPoint : T_MAPObjectWithCoord {
		/// <summary>
		/// Count of points; it is written right after the coordinate block pointer as a full 32-bit
		/// value.
		/// </summary>
		public int nNumPoints;
		public GDIbr.Point ComprOrg;
		public byte nSymbolId;
		public int nLabelX;
		public int nLabelY;

		public override void WriteObj(T_BlockObject _poObjBlock) {
			LorlaRel.NDK.TABMAPObjMultiPoint a = this;
			a.WriteObjTypeAndId(_poObjBlock);
			_poObjBlock.WriteInt32(a.nCoordBlockPtr);
			_poObjBlock.WriteInt32(a.nNumPoints);
			// Three zero ints and three zero bytes fill fixed slots ahead of the symbol id, and
			// one zero byte follows it, so the record layout stays constant whatever the object
			// holds.
			_poObjBlock.WriteInt32(0);
			_poObjBlock.WriteInt32(0);
			_poObjBlock.WriteInt32(0);
			_poObjBlock.WriteByte(0);
			_poObjBlock.WriteByte(0);
			_poObjBlock.WriteByte(0);
			_poObjBlock.WriteByte(a.nSymbolId);
			_poObjBlock.WriteByte(0);
			// The compressed branch writes the label offsets, then the 32-bit origin, then the
			// bounding-box offsets, and returns early so the absolute-value writes below are
			// skipped.
			if (a.IsCompressedType()) {
				_poObjBlock.WriteInt16((short)(a.nLabelX - a.ComprOrg.X));
				_poObjBlock.WriteInt16((short)(a.nLabelY - a.ComprOrg.Y));
				_poObjBlock.WriteInt32(a.ComprOrg.X);
				_poObjBlock.WriteInt32(a.ComprOrg.Y);
				_poObjBlock.WriteInt16((short)(a.FBoundingRect.XMin - a.ComprOrg.X));
				_poObjBlock.WriteInt16((short)(a.FBoundingRect.YMin - a.ComprOrg.Y));
				_poObjBlock.WriteInt16((short)(a.FBoundingRect.XMax - a.ComprOrg.X));
				_poObjBlock.WriteInt16((short)(a.FBoundingRect.YMax - a.ComprOrg.Y));
				return;
			}
			// Uncompressed records omit the origin and write the label and bounding box as
			// absolute 32-bit values, so the record is four bytes shorter than the compressed
			// form.
			_poObjBlock.WriteInt32(a.nLabelX);
			_poObjBlock.WriteInt32(a.nLabelY);
			_poObjBlock.WriteInt32(a.FBoundingRect.XMin);
			_poObjBlock.WriteInt32(a.FBoundingRect.YMin);
			_poObjBlock.WriteInt32(a.FBoundingRect.XMax);
			_poObjBlock.WriteInt32(a.FBoundingRect.YMax);
		}

		public override T_Object.MetaClass GetMetaClass() {
			return TABMAPObjMultiPoint.MetaClass.fInstance;
		}

		[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : T_MAPObjectWithCoord.MetaClass {
			internal static readonly TABMAPObjMultiPoint.MetaClass fInstance;

			static MetaClass() {
				fInstance = new TABMAPObjMultiPoint.MetaClass();
			}

			public static TABMAPObjMultiPoint.MetaClass Instance {
				get {
					return fInstance;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof(LorlaRel.NDK.TABMAPObjMultiPoint);
				}
			}

			public object @new() {
				return new LorlaRel.NDK.TABMAPObjMultiPoint();
			}
		}
	};
}
