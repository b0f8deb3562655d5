/*
 * Reads four kinds of objects from a binary stream: multiline text, single block instances,
 * arrayed block instances and sequence-end markers. Each class's ReadObject calls
 * readObjectHeader, reads its own fields through rdr in a fixed order, and uses since or versions
 * to include fields only for some format numbers. It then calls readObjectTail before reading any
 * handles. Only the multiline text class overrides BuildShape, turning the object into a labelled
 * 3D point whose label angle comes from its x-axis direction. Each class nests a MetaClass
 * singleton that reports the concrete type and creates new instances through @new.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO.MemoryMappedFiles;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Hosting;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Versioning;
using System.Threading;
using System.Xml.Schema;
using System.Xml.Serialization;

using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using WF = System.Windows.Forms;
using WW = System.Windows;
using LorlaRel.RTL;
using rtl = LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Class for a multiline text.
	/// </summary>
	[StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)] internal class TDWG_MText : TDWG_Object
	{
		private TDWG_3D insertionPoint;
		private TDWG_3D extrusion;
		private TDWG_3D xAxisDirection;
		/// <summary>
		/// Read only from format 1021 on; for earlier data it keeps its default of 0.
		/// </summary>
		private double rectHeight;
		private double textHeight;
		private double rectWidth;
		private UInt32 attachment;
		private UInt32 drawingDirection;
		private double extentsHeight;
		private double extentsWidth;
		private string text;
		private UInt32 lineSpacingStyle;
		private double lineSpacingFactor;
		/// <summary>
		/// Read only from format 1015 on and not used elsewhere in this class.
		/// </summary>
		private byte unknownFlag;
		private UInt32 backgroundFlags;
		/// <summary>
		/// Read after readObjectTail with code 5, like the block header handle of the insert
		/// classes.
		/// </summary>
		private TDWG_ObjectRef styleHandle;

		/// <inheritdoc/>
		public override void ReadObject() {
			// Each rdr call advances the stream, so these reads must keep exactly this order;
			// skipping or moving one shifts every later field.
			readObjectHeader();
			rdr.fld3BD(ref insertionPoint);
			rdr.fld3BD(ref extrusion);
			rdr.fld3BD(ref xAxisDirection);
			// Rect height comes before rect width here, although the fields are declared in
			// another order.
			if (rdr.since(1021)) rdr.fldBD(ref rectHeight);
			rdr.fldBD(ref rectWidth);
			rdr.fldBD(ref textHeight);
			rdr.fldBS(ref attachment);
			rdr.fldBS(ref drawingDirection);
			rdr.fldBD(ref extentsHeight);
			rdr.fldBD(ref extentsWidth);
			rdr.fldTV(ref text);
			// The line-spacing style, factor and flag exist only from format 1015 on and are read
			// together or not at all.
			if (rdr.since(1015)) {
				rdr.fldBS(ref lineSpacingStyle);
				rdr.fldBD(ref lineSpacingFactor);
				rdr.fldB(ref unknownFlag);
			}
			// From 1018 on a BL background flag value follows; older data leaves it at 0.
			if (rdr.since(1018)) rdr.fldBL(ref backgroundFlags);
			readObjectTail();
			rdr.fldH(ref styleHandle, 5);
		}

			/// <inheritdoc/>
		public override void BuildShape() {
			// A single point with Z carries the text; nothing in this method uses the rectangle or
			// the extents sizes.
			createShape(DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ);
			// The transform is set from the extrusion before the insertion point is passed through
			// transformPtg below.
			setTransform(extrusion);
			// This lock is paired with the Unlock after the label settings, so every parameter
			// change happens inside it.
			shp.Lock(DRAROVEL_Lock.gisLockProjection);
			shp.AddPart();
			shp.AddPoint3D(transformPtg(insertionPoint));
			// The raw text passes through parseText before being stored, and the label reads this
			// same TEXT field.
			shp.SetField("TEXT", parseText(text));
			shp.Params.Marker.Size = 1;
			shp.Params.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentCenter;
			shp.Params.Labels.Field = "TEXT";
			// A near-zero x component makes y/x unusable, so the label angle is set directly: 270
			// degrees when the axis points up, 90 degrees otherwise.
			if (Math.Abs(xAxisDirection.x) < 0.000001)
			{
				if (xAxisDirection.y > 0)
					shp.Params.Labels.Rotate = 3 * Math.PI / 2;
				else shp.Params.Labels.Rotate = Math.PI / 2;
			}
			else
			{
				// The angle is negated from the drawing's direction. Atan2 uses both components,
				// so an axis pointing left, such as (-1, 1), keeps its own quadrant.
				shp.Params.Labels.Rotate = - Math.Atan2(xAxisDirection.y,
				                                        xAxisDirection.x);
			}
			// Label colour and font colour both come from the same getColor result for this
			// object.
			shp.Params.Labels.Color = __Global.ConvertColor(rdr.getColor(this));
			shp.Params.Labels.FontColor = __Global.ConvertColor(rdr.getColor(this));
			
			shp.Params.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter;
						
			shp.Unlock();
			// The base shape building runs last, after the lock is released.
			base.BuildShape();
		}

		/// <inheritdoc/>
		override public TDWG_Object.MetaClass GetMetaClass() { return MetaClass.fInstance; }
		/// <summary>
		///   Constructor.
		/// </summary>
		/// <param name="_superType">
		///   Object type.
		/// </param>
		public TDWG_MText (TDWG_ObjectSuperType _superType) : base (_superType)
		{
		}
		/// <summary>
		///   Metaclass class.
		/// </summary>
		[StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)] new public class MetaClass : TDWG_Object.MetaClass
		{
			/// <summary>
			/// Created once when the type is initialised; GetMetaClass and Instance both return
			/// this object.
			/// </summary>
			internal static readonly TDWG_MText.MetaClass fInstance = new TDWG_MText.MetaClass ();

			/// <inheritdoc/>
			public static TDWG_MText.MetaClass Instance
			{
				get {
					return fInstance;
				}
			}
			/// <inheritdoc/>
			public override System.Type ActualType {
				// Reports TDWG_MText, so @new and ActualType describe the same class.
				get { return typeof(LorlaRel.NDK.TDWG_MText); }
			}
			/// <inheritdoc/>
			override public object @new (TDWG_ObjectSuperType _superType) { return new TDWG_MText (_superType); }
			/// <summary>
			///   Constructor.
			/// </summary>
			public MetaClass () : base () {
			}
		}
	}

	/// <summary>
	///   Class for an instance of a block.
	/// </summary>
	[StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)] internal class TDWG_Insert : TDWG_Object
	{
		internal TDWG_3D insertionPoint;
		internal TDWG_3D scale;
		internal byte flags;
		internal double rotation;
		internal TDWG_3D extrusion;
		internal TDWG_ObjectRef blockHeaderHandle;
		internal TDWG_ObjectRef firstAttribHandle;
		internal TDWG_ObjectRef lastAttribHandle;
		internal TDWG_ObjectRef seqendHandle;
		/// <summary>
		/// Stays 0 unless read, and it sets how many handles readVectorHandle fills.
		/// </summary>
		internal UInt32 owned_obj_count;
		internal TDWG_ObjectRef[] attrib_handles;
		/// <summary>
		/// Every attribute-related read below depends on this byte being nonzero.
		/// </summary>
		internal byte hasAttr;

		/// <inheritdoc/>
		public override void ReadObject() {
			// The scale has two encodings: a full 3BD triple for formats 1012 to 1014, and a
			// flag-driven form from 1015 on.
			readObjectHeader();
			rdr.fld3BD(ref insertionPoint);
			if (rdr.versions(1012, 1014))
				rdr.fld3BD(ref scale);
			if (rdr.since(1015)) {
				rdr.fldBB(ref flags);
				// A flags value of 3 means unit scale, and no scale data is read at all.
				if (flags == 3)
				{
					scale.x = 1;
					scale.y = 1;
					scale.z = 1;
				}
				else if (flags == 1)
				{
					// With flags 1 only x is fixed at 1; y and z are DD values read against a
					// default of 1.
					scale.x = 1;
					rdr.fldDD(ref scale.y, 1);
					rdr.fldDD(ref scale.z, 1);
				}
				else if (flags == 2)
				{
					// With flags 2 one raw double is read and copied to all three axes, so 2.5
					// gives (2.5, 2.5, 2.5).
					rdr.fldRD(ref scale.x);
					scale.y = scale.x;
					scale.z = scale.x;
				}
				else
				{
					// Any other value, including 0, reads x raw and then y and z as DD values with
					// x as the default.
					rdr.fldRD(ref scale.x);
					rdr.fldDD(ref scale.y, scale.x);
					rdr.fldDD(ref scale.z, scale.x);
				}
			}
			rdr.fldBD(ref rotation);
			rdr.fld3BD(ref extrusion);
			rdr.fldB(ref hasAttr);
			// The owned object count exists only from 1018 on and only when attributes are
			// present.
			if (rdr.since(1018) && hasAttr != 0) rdr.fldBL(ref owned_obj_count);
			readObjectTail();
			rdr.fldH(ref blockHeaderHandle, 5);
			// Formats 1012 to 1015 give the attributes as a first and a last handle instead of a
			// vector.
			if (rdr.versions(1012, 1015) && hasAttr != 0) {
				rdr.fldH(ref firstAttribHandle, 4);
				rdr.fldH(ref lastAttribHandle, 4);
			}
			// From 1018 on, the count read before the tail sets how many code-4 handles are read
			// into attrib_handles.
			if (rdr.since(1018) && hasAttr != 0)
				readVectorHandle(ref attrib_handles, owned_obj_count, 4);
			// The sequence-end handle follows whenever attributes are present, in every format.
			if (hasAttr != 0)
				rdr.fldH(ref seqendHandle, 3);

		}
    
		/// <inheritdoc/>
		override public TDWG_Object.MetaClass GetMetaClass() { return MetaClass.fInstance; }
		/// <summary>
		///   Constructor.
		/// </summary>
		/// <param name="_superType">
		///   Object type.
		/// </param>
		public TDWG_Insert (TDWG_ObjectSuperType _superType) : base (_superType)
		{
		}
    
		/// <summary>
		///   Metaclass class.
		/// </summary>
		[StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)] new public class MetaClass : TDWG_Object.MetaClass
		{
			/// <summary>
			/// A single shared instance, returned by both Instance and GetMetaClass.
			/// </summary>
			internal static readonly TDWG_Insert.MetaClass fInstance = new TDWG_Insert.MetaClass ();
      
			/// <inheritdoc/>
			public static TDWG_Insert.MetaClass Instance
			{
				get {
					return fInstance;
				}
			}
			/// <inheritdoc/>
			public override System.Type ActualType {
				get { return typeof(LorlaRel.NDK.TDWG_Insert); }
			}
			/// <inheritdoc/>
			override public object @new (TDWG_ObjectSuperType _superType) { return new TDWG_Insert (_superType); }
			/// <summary>
			///   Constructor.
			/// </summary>
			public MetaClass () : base () {
			}
		}
	}
	/// <summary>
	///   Class for a multiple instance of a block arranged in columns and rows.
	/// </summary>
	[StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)] internal class TDWG_MInsert : TDWG_Object
	{
		internal TDWG_3D insertionPoint;
		internal TDWG_3D scale;
		internal byte flags;
		internal double rotation;
		internal TDWG_3D extrusion;
		internal TDWG_ObjectRef blockHeaderHandle;
		internal TDWG_ObjectRef firstAttribHandle;
		internal TDWG_ObjectRef lastAttribHandle;
		internal TDWG_ObjectRef seqendHandle;
		internal UInt32 owned_obj_count;
		internal TDWG_ObjectRef[] attrib_handles;
		internal byte hasAttr;
		/// <summary>
		/// With numrows, col_spacing and row_spacing this describes the grid; all four are read in
		/// every format.
		/// </summary>
		internal UInt32 numcols;
		internal UInt32 numrows;
		internal double col_spacing;
		internal double row_spacing;

		/// <inheritdoc/>
		public override void ReadObject() {
			// The header, scale, rotation, extrusion and attribute reads match the single-insert
			// class, with the grid fields read between them and readObjectTail.
			readObjectHeader();
			rdr.fld3BD(ref insertionPoint);
			if (rdr.versions(1012, 1014))
				rdr.fld3BD(ref scale);
			if (rdr.since(1015)) {
				rdr.fldBB(ref flags);
				if (flags == 3)
				{
					scale.x = 1;
					scale.y = 1;
					scale.z = 1;
				}
				else if (flags == 1)
				{
					scale.x = 1;
					rdr.fldDD(ref scale.y, 1);
					rdr.fldDD(ref scale.z, 1);
				}
				else if (flags == 2)
				{
					rdr.fldRD(ref scale.x);
					scale.y = scale.x;
					scale.z = scale.x;
				}
				else
				{
					rdr.fldRD(ref scale.x);
					rdr.fldDD(ref scale.y, scale.x);
					rdr.fldDD(ref scale.z, scale.x);
				}
			}
			rdr.fldBD(ref rotation);
			rdr.fld3BD(ref extrusion);
			rdr.fldB(ref hasAttr);
			if (rdr.since(1018) && hasAttr != 0) rdr.fldBL(ref owned_obj_count);
			// The grid fields sit between the owned object count and the tail, so they must be
			// read before readObjectTail.
			rdr.fldBS(ref numcols);
			rdr.fldBS(ref numrows);
			rdr.fldBD(ref col_spacing);
			rdr.fldBD(ref row_spacing);
			readObjectTail();
			rdr.fldH(ref blockHeaderHandle, 5);
			// The attribute handle layout after the tail is the same as the single-insert class,
			// chosen by format and hasAttr.
			if (rdr.versions(1012, 1015) && hasAttr != 0) {
				rdr.fldH(ref firstAttribHandle, 4);
				rdr.fldH(ref lastAttribHandle, 4);
			}
			if (rdr.since(1018) && hasAttr != 0)
				readVectorHandle(ref attrib_handles, owned_obj_count, 4);
			if (hasAttr != 0)
				rdr.fldH(ref seqendHandle, 3);
		}
    
		/// <inheritdoc/>
		override public TDWG_Object.MetaClass GetMetaClass() { return MetaClass.fInstance; }
    
		/// <summary>
		///   Constructor.
		/// </summary>
		/// <param name="_superType">
		///   Object type.
		/// </param>
		public TDWG_MInsert (TDWG_ObjectSuperType _superType) : base (_superType)
		{
		}

		/// <summary>
		///   Metaclass class.
		/// </summary>
		[StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)] new public class MetaClass : TDWG_Object.MetaClass
		{
			/// <summary>
			/// A single shared instance, returned by both Instance and GetMetaClass.
			/// </summary>
			internal static readonly TDWG_MInsert.MetaClass fInstance = new TDWG_MInsert.MetaClass ();
      
			/// <inheritdoc/>
			public static TDWG_MInsert.MetaClass Instance
			{
				get {
					return fInstance;
				}
			}
			/// <inheritdoc/>
			public override System.Type ActualType {
				get { return typeof(LorlaRel.NDK.TDWG_MInsert); }
			}
			/// <inheritdoc/>
			override public object @new (TDWG_ObjectSuperType _superType) { return new TDWG_MInsert (_superType); }
			/// <summary>
			///   Constructor.
			/// </summary>
			public MetaClass () : base () {
			}
		}
	}
	/// <summary>
	///   Class for an end of a sequence.
	/// </summary>
	[StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)] internal class TDWG_Seqend : TDWG_Object
	{
		/// <inheritdoc/>
		public override void ReadObject() {
			// The sequence-end marker has no fields of its own, so only the common header and tail
			// are consumed.
			readObjectHeader();
			readObjectTail();
		}
    
		/// <inheritdoc/>
		override public TDWG_Object.MetaClass GetMetaClass() { return MetaClass.fInstance; }
    
		/// <summary>
		///   Constructor.
		/// </summary>
		/// <param name="_superType">
		///   Object type.
		/// </param>
		public TDWG_Seqend (TDWG_ObjectSuperType _superType) : base (_superType)
		{
		}
    
		/// <summary>
		///   Metaclass class.
		/// </summary>
		[StructLayout (LayoutKind.Auto, CharSet = CharSet.Auto)] new public class MetaClass : TDWG_Object.MetaClass
		{
			internal static readonly TDWG_Seqend.MetaClass fInstance = new TDWG_Seqend.MetaClass ();
      
			/// <inheritdoc/>
			public static TDWG_Seqend.MetaClass Instance
			{
				get {
					return fInstance;
				}
			}
			/// <inheritdoc/>
			public override System.Type ActualType {
				get { return typeof(LorlaRel.NDK.TDWG_Seqend); }
			}
			/// <inheritdoc/>
			override public object @new (TDWG_ObjectSuperType _superType) { return new TDWG_Seqend (_superType); }
			/// <summary>
			///   Constructor.
			/// </summary>
			public MetaClass () : base () {
			}
		}
	}
}
//==================================== END OF FILE ====================================
