/*
 * Reads a four-corner face from the drawing stream, using a layout that depends on the file
 * version, and turns it into an unfilled 3D polygon whose outline leaves out the edges flagged
 * invisible. BuildShape draws only from the corners and edge mask that ReadObject stored, so
 * ReadObject must run first.
 */
using System ;

namespace LorlaRel.NDK
{
	// 3DFACE object: four corners defining a face, with optional invisible edges.
	internal class TDWG_3DFace : TDWG_Object {
		private byte   hasNoFlags ;
		private byte   zIsZero ;
		private TDWG_3D corner1 ;
		private TDWG_3D corner2 ;

		private TDWG_3D corner3 ;

		private TDWG_3D corner4 ;

		/// <summary>
		/// Bits 1, 2, 4 and 8 hide the edges corner1–2, 2–3, 3–4 and 4–1; a value of zero hides
		/// none.
		/// </summary>
		private uint invisibleEdges ;
		public override void ReadObject( )
		{
			readObjectHeader() ;

			if( (rdr.versions( 1012, 1014 )) )
			{
				rdr.fld3BD(ref corner1) ;
				rdr.fld3BD(ref corner2) ;
				rdr.fld3BD(ref corner3) ;
				rdr.fld3BD(ref corner4) ;
				rdr.fldBS(ref invisibleEdges ) ;
			}

			if( (rdr.since( 1015 )) )
			{
				rdr.fldB (ref hasNoFlags ) ;
				rdr.fldB (ref zIsZero ) ;
				rdr.fldRD(ref corner1.x );
				rdr.fldRD(ref corner1.y );
				// When zIsZero is set, no z value is read and corner1 lies in the plane z = 0.
				if (zIsZero !=0) { corner1.z =0 ;}
				else {rdr.fldRD(ref corner1.z );}

				// Each later corner is read with the preceding corner's coordinate passed as its
				// default, so the corners must be read in the order 1 to 4.
				rdr.fldDD(ref corner2.x, corner1.x );
				rdr.fldDD(ref corner2.y, corner1.y );
				rdr.fldDD(ref corner2.z, corner1.z );

				rdr.fldDD(ref corner3.x, corner2.x );
				rdr.fldDD(ref corner3.y, corner2.y );
				rdr.fldDD(ref corner3.z, corner2.z );

				rdr.fldDD(ref corner4.x, corner3.x );
				rdr.fldDD(ref corner4.y, corner3.y );
				rdr.fldDD(ref corner4.z, corner3.z );

				// When hasNoFlags is set, the edge mask is not read and invisibleEdges keeps its
				// current value.
				if (hasNoFlags ==0) {rdr.fldBS(ref invisibleEdges ) ;}
			}

			readObjectTail()        ;
		}

		public override void BuildShape( )
		{
			createShape( DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ );
			setTransform( __Global.DWG3D(0,0,1) );
			shp.Lock( DRAROVEL_Lock.gisLockProjection );
			shp.AddPart();

			// Each visible edge adds both of its end points, so shared corners appear twice; for
			// invisibleEdges = 2 the points are 1,2,3,4,4,1, six in all.
			if ((invisibleEdges &1) ==0)
			{
				shp.AddPoint3D( transformPtg(corner1 ) );
				shp.AddPoint3D( transformPtg(corner2 ) );
			}
			if ((invisibleEdges &2) ==0)
			{
				shp.AddPoint3D( transformPtg(corner2 ) );
				shp.AddPoint3D( transformPtg(corner3 ) );
			}
			if ((invisibleEdges &4) ==0)
			{
				shp.AddPoint3D( transformPtg(corner3 ) );
				shp.AddPoint3D( transformPtg(corner4 ) );
			}
			if ((invisibleEdges &8) ==0)
			{
				shp.AddPoint3D( transformPtg(corner4 ) );
				shp.AddPoint3D( transformPtg(corner1 ) );
			}

			shp.Unlock() ;

			// The clear brush leaves the polygon unfilled, so only the outline is drawn.
			shp.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear;
			base.BuildShape() ;
		}

		public override TDWG_Object.MetaClass GetMetaClass( )
		{ return MetaClass.Instance ; }

		/// <summary>
		///   Class constructor.
		/// </summary>
		public TDWG_3DFace( TDWG_ObjectSuperType _superType ) : base( _superType )
		{
		}
		/// <summary>
		///   Metaclass instance.
		/// </summary>
		public new class MetaClass : TDWG_Object.MetaClass {
			internal static readonly new MetaClass fInstance = new MetaClass() ;
			public      static new MetaClass Instance
			{ get { return fInstance ; } }
			public override Type ActualType
			{ get { return typeof( TDWG_3DFace ) ; } }

			public override Object  @new( TDWG_ObjectSuperType _superType ) {
				return new TDWG_3DFace( _superType ) ;
			}
		}
	} // TDWG_3DFace class
} // end of namespace LorlaRel.NDK
