/*
 * Reads an attribute entity's fields from a drawing reader and turns them into a single 3D point
 * shape whose label shows the attribute text. The nested MetaClass is a per-type factory: its
 * static constructor creates one shared instance, GetMetaClass returns it, and @new builds a
 * TDWG_Attrib from a super type. ReadObject must run before BuildShape, because BuildShape only
 * uses fields that ReadObject filled in: insertion point, elevation, extrusion, rotation, text and
 * the two alignment codes.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class TDWG_Attrib : TDWG_Object
	{
		[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : TDWG_Object.MetaClass
		{
			/// <summary>
			/// Single shared factory, set once by the static constructor below; Instance and
			/// GetMetaClass both return it.
			/// </summary>
			internal static readonly TDWG_Attrib.MetaClass fInstance;

			public MetaClass()
			{
			}

			public override object @new(TDWG_ObjectSuperType _superType)
			{
				return new TDWG_Attrib(_superType);
			}

			public static TDWG_Attrib.MetaClass Instance
			{
				get
				{
					return TDWG_Attrib.MetaClass.fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TDWG_Attrib);
				}
			}

			static MetaClass()
			{
				TDWG_Attrib.MetaClass.fInstance = new TDWG_Attrib.MetaClass();
			}
		}

		/// <summary>
		/// Bit mask read only in the since(1015u) branch; each set bit means the matching field is
		/// absent from the stream and keeps its current value, which is zero for a fresh object.
		/// </summary>
		private sbyte attribDataFlags;

		private double entityElevation;

		private TDWG_2D attribInsertionPoint;

		private TDWG_2D attribAlignmentPoint;

		private TDWG_3D entityExtrusion;

		private double entityThickness;

		private double attribObliqueAngle;

		private double attribRotationAngle;

		private double attribTextHeight;

		private double attribWidthFactor;

		private string attribTextValue;

		private uint attribGeneration;

		private uint attribHorizontalAlignment;

		private uint attribVerticalAlignment;

		private string attribTag;

		private uint attribFieldLength;

		private sbyte attribFlags;

		private TDWG_ObjectRef attribStyleHandle;

		private byte attribLockPosition;

		/// <summary>
		/// Fields are read strictly in stream order, so moving any call shifts every later field.
		/// When __Global.nn(9780) returns true the method returns before the header is read,
		/// leaving every field at its default.
		/// </summary>
		public override void ReadObject()
		{
			if (__Global.nn(9780))
			{
				return;
			}
			this.readObjectHeader();
			// In this version range every geometric field is present and read unconditionally.
			if (this.rdr.versions(1012u, 1014u))
			{
				this.rdr.fldBD(ref this.entityElevation);
				this.rdr.fld2RD(ref this.attribInsertionPoint);
				this.rdr.fld2RD(ref this.attribAlignmentPoint);
				this.rdr.fld3BD(ref this.entityExtrusion);
				this.rdr.fldBD(ref this.entityThickness);
				this.rdr.fldBD(ref this.attribObliqueAngle);
				this.rdr.fldBD(ref this.attribRotationAngle);
				this.rdr.fldBD(ref this.attribTextHeight);
				this.rdr.fldBD(ref this.attribWidthFactor);
				this.rdr.fldTV(ref this.attribTextValue);
				this.rdr.fldBS(ref this.attribGeneration);
				this.rdr.fldBS(ref this.attribHorizontalAlignment);
				this.rdr.fldBS(ref this.attribVerticalAlignment);
			}
			if (this.rdr.since(1015u))
			{
				// Bits 1, 2, 4, 8, 16, 32, 64 and 128 each guard one field below; for example a
				// flag value of 5 skips the elevation and the oblique angle while all other fields
				// are still read.
				this.rdr.fldRC(ref this.attribDataFlags);
				if ((this.attribDataFlags & 1) == 0)
				{
					this.rdr.fldRD(ref this.entityElevation);
				}
				this.rdr.fld2RD(ref this.attribInsertionPoint);
				if ((this.attribDataFlags & 2) == 0)
				{
					// The second point is stored relative to the first point rather than as a
					// raw pair.
					this.rdr.fld2DD(ref this.attribAlignmentPoint, this.attribInsertionPoint.x, this.attribInsertionPoint.y);
				}
				// Unlike the other branch, extrusion and thickness are read here with the BE and
				// BT readers instead of 3BD and BD.
				this.rdr.fldBE(ref this.entityExtrusion);
				this.rdr.fldBT(ref this.entityThickness);
				if ((this.attribDataFlags & 4) == 0)
				{
					this.rdr.fldRD(ref this.attribObliqueAngle);
				}
				if ((this.attribDataFlags & 8) == 0)
				{
					this.rdr.fldRD(ref this.attribRotationAngle);
				}
				// Text height and text value have no flag bit and are always read in this branch.
				this.rdr.fldRD(ref this.attribTextHeight);
				if ((this.attribDataFlags & 16) == 0)
				{
					this.rdr.fldRD(ref this.attribWidthFactor);
				}
				this.rdr.fldTV(ref this.attribTextValue);
				if ((this.attribDataFlags & 32) == 0)
				{
					this.rdr.fldBS(ref this.attribGeneration);
				}
				if ((this.attribDataFlags & 64) == 0)
				{
					this.rdr.fldBS(ref this.attribHorizontalAlignment);
				}
				if ((this.attribDataFlags & 128) == 0)
				{
					this.rdr.fldBS(ref this.attribVerticalAlignment);
				}
			}
			// Tag, field length and flags follow for every version, after whichever geometry
			// branch ran.
			this.rdr.fldTV(ref this.attribTag);
			this.rdr.fldBS(ref this.attribFieldLength);
			this.rdr.fldRC(ref this.attribFlags);
			// Before since(1021u) the lock position is not in the stream and stays 0.
			if (this.rdr.since(1021u))
			{
				this.rdr.fldB(ref this.attribLockPosition);
			}
			// The style handle comes after the object tail in the stream, so it has to be read
			// after readObjectTail.
			this.readObjectTail();
			this.rdr.fldH(ref this.attribStyleHandle, 5);
		}

		/// <summary>
		/// Builds a one-vertex Z point at the insertion point raised to the elevation and
		/// transformed by the extrusion, stores the text in a field and sets up the label. Nothing
		/// is built when __Global.nn(9784) returns false.
		/// </summary>
		public override void BuildShape()
		{
			if (__Global.nn(9784))
			{
				this.createShape(DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ);
				this.setTransform(this.entityExtrusion);
				// All shape edits happen between Lock and Unlock, and base.BuildShape runs only
				// after Unlock.
				this.shp.Lock(DRAROVEL_Lock.gisLockProjection);
				this.shp.AddPart();
				this.shp.AddPoint3D(this.transformPtg(__Global.DWG3D(this.attribInsertionPoint, this.entityElevation)));
				this.shp.SetField(__Global.ss(471246), this.attribTextValue);
				this.shp.Params.Marker.Size = 1;
				this.shp.Params.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
				this.shp.Params.Labels.Field = __Global.ss(471268);
				// The rotation angle is negated before it is given to the label.
				this.shp.Params.Labels.Rotate = -this.attribRotationAngle;
				this.shp.Params.Labels.Color = __Global.ConvertColor(this.rdr.getColor(this));
				this.shp.Params.Labels.FontColor = __Global.ConvertColor(this.rdr.getColor(this));
				// MiddleCenter is the fallback: a horizontal or vertical code not matched below
				// leaves it in place.
				this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
				// Horizontal codes 0, 3 and 5 place the label right, 1 and 4 center, 2 left;
				// vertical codes 0 and 2 give middle, 1 up, 3 down. For example horizontal 2 with
				// vertical 1 yields UpLeft.
				switch (this.attribHorizontalAlignment)
				{
				case 0u:
				case 3u:
				case 5u:
					switch (this.attribVerticalAlignment)
					{
					case 0u:
					case 2u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleRight;
						break;
					case 1u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpRight;
						break;
					case 3u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownRight;
						break;
					}
					break;
				case 1u:
				case 4u:
					switch (this.attribVerticalAlignment)
					{
					case 0u:
					case 2u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
						break;
					case 1u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpCenter;
						break;
					case 3u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownCenter;
						break;
					}
					break;
				case 2u:
					switch (this.attribVerticalAlignment)
					{
					case 0u:
					case 2u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft;
						break;
					case 1u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpLeft;
						break;
					case 3u:
						this.shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownLeft;
						break;
					}
					break;
				}
				this.shp.Unlock();
				base.BuildShape();
			}
		}

		public override TDWG_Object.MetaClass GetMetaClass()
		{
			return TDWG_Attrib.MetaClass.fInstance;
		}

		public TDWG_Attrib(TDWG_ObjectSuperType _superType) : base(_superType)
		{
		}
	}
}
