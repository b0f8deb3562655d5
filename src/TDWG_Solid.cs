/*
 * Reads a solid entity as four 2D corners sharing one elevation, plus thickness and extrusion, and
 * draws it as a one-part 3D polygon. The nested MetaClass provides the single shared factory that
 * creates TDWG_Solid instances, and BuildShape depends on ReadObject having filled the corners,
 * elevation and extrusion.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{

	[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class TDWG_Solid : TDWG_Object
	{
		[StructLayout(LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : TDWG_Object.MetaClass
		{
			internal static readonly TDWG_Solid.MetaClass fInstance;

			public MetaClass()
			{
			}

			public override object @new(TDWG_ObjectSuperType _superType)
			{
				return new TDWG_Solid(_superType);
			}

			public static TDWG_Solid.MetaClass Instance
			{
				get
				{
					return TDWG_Solid.MetaClass.fInstance;
				}
			}

			public override Type ActualType
			{
				get
				{
					return typeof(TDWG_Solid);
				}
			}

			static MetaClass()
			{
				TDWG_Solid.MetaClass.fInstance = new TDWG_Solid.MetaClass();
			}
		}

		private double entityElevation;

		private TDWG_2D solidCorner1;

		private TDWG_2D solidCorner2;

		private TDWG_2D solidCorner3;

		private TDWG_2D solidCorner4;

		private double entityThickness;

		private TDWG_3D entityExtrusion;

		/// <summary>
		/// Thickness is read before elevation here, then the four corners in stored order and the
		/// extrusion; the calls must follow the stream layout.
		/// </summary>
		public override void ReadObject()
		{
			this.readObjectHeader();
			this.rdr.fldBT(ref this.entityThickness);
			this.rdr.fldBD(ref this.entityElevation);
			this.rdr.fld2RD(ref this.solidCorner1);
			this.rdr.fld2RD(ref this.solidCorner2);
			this.rdr.fld2RD(ref this.solidCorner3);
			this.rdr.fld2RD(ref this.solidCorner4);
			this.rdr.fldBE(ref this.entityExtrusion);
			this.readObjectTail();
		}

		public override void BuildShape()
		{
			// The shape is built only when __Global.nn(9792) returns true.
			if (__Global.nn(9792))
			{
				this.createShape(DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ);
				// Every corner is lifted to the shared elevation and then transformed by the
				// extrusion.
				this.setTransform(this.entityExtrusion);
				this.shp.Lock(DRAROVEL_Lock.gisLockProjection);
				this.shp.AddPart();
				// Corners go in as 2, 1, 3, 4 so the outline does not cross itself: corners (0,0),
				// (1,0), (0,1), (1,1) become (1,0), (0,0), (0,1), (1,1), a square traced around
				// its edge, while stored order would draw a bow tie.
				this.shp.AddPoint3D(this.transformPtg(__Global.DWG3D(this.solidCorner2, this.entityElevation)));
				this.shp.AddPoint3D(this.transformPtg(__Global.DWG3D(this.solidCorner1, this.entityElevation)));
				this.shp.AddPoint3D(this.transformPtg(__Global.DWG3D(this.solidCorner3, this.entityElevation)));
				this.shp.AddPoint3D(this.transformPtg(__Global.DWG3D(this.solidCorner4, this.entityElevation)));
				this.shp.Unlock();
				base.BuildShape();
			}
		}

		public override TDWG_Object.MetaClass GetMetaClass()
		{
			return TDWG_Solid.MetaClass.fInstance;
		}

		public TDWG_Solid(TDWG_ObjectSuperType _superType) : base(_superType)
		{
		}
	}
}
