/*
 * Reads a 2D polyline header and its vertex references from the drawing stream, then builds a 3D
 * arc shape from the points of its 2D vertex objects. From version 1018 on, every vertex handle is
 * listed and counted by ownedCount. Older files give only the first and last vertex handles, and
 * BuildShape walks the objects between them in stream order. Bit 1 of polylineFlags closes the
 * line by repeating a first point.
 */
using System ;

namespace LorlaRel.NDK
{
	// Two dimensional POLYLINE object (with 2D-vertices, see also TDWG_Vertex2D).
	internal class TDWG_Polyline2D : TDWG_Object {
		private uint          polylineFlags ;
        private uint          curveType      ;
        private double      startWidth     ;
        private double      endWidth     ;
        private double      thickness     ;
        private double      elevation     ;
		private TDWG_3D extrusionDir   ;
		private uint          ownedCount     ;
        private TDWG_ObjectRef firstVertex     ;
        private TDWG_ObjectRef lastVertex     ;
        private TDWG_ObjectRef[]  vertexHandles     ;
        private TDWG_ObjectRef seqendHandle     ;
		public override void ReadObject()
		{
			readObjectHeader();

			rdr.fldBS( ref polylineFlags ) ;
            rdr.fldBS( ref curveType      ) ;
            rdr.fldBD( ref startWidth     ) ;
            rdr.fldBD( ref endWidth     ) ;
            rdr.fldBT( ref thickness     ) ;
            rdr.fldBD( ref elevation     ) ;
			rdr.fldBE( ref extrusionDir   ) ;
            // For earlier versions ownedCount is not read and stays 0, which later steers
            // BuildShape into one of the chained-walk branches.
            if( (rdr.since( 1018 )) ) rdr.fldBL( ref ownedCount     ) ;

			readObjectTail() ;

			if( (rdr.versions( 1012, 1015 )) )
			{
				rdr.fldH( ref firstVertex,4);
				rdr.fldH( ref lastVertex,4);
			}

            // Reads ownedCount handles into vertexHandles, which BuildShape later indexes from 0
            // to ownedCount - 1.
            if( (rdr.since( 1018 )) ) readVectorHandle(ref vertexHandles      ,         ownedCount      ,      4 ) ;

			// The seqend handle is read for every version and comes after the vertex references.
			rdr.fldH( ref seqendHandle ,3 ) ;
		}

		public override void BuildShape()
		{
			createShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );
			// Points are transformed by the polyline's own extrusion direction, read in
			// ReadObject.
			setTransform( extrusionDir );
			shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
			shp.AddPart() ;

            TDWG_Object obj;

            // With a handle list, each vertex point is used as stored, and its z is not replaced
            // by the elevation.
            if (ownedCount != 0) {
                for (int i = 0; i <= ownedCount - 1; i++) {
					TDWG_Vertex2D vt2=( TDWG_Vertex2D ) vertexHandles[i].obj;
					shp.AddPoint3D(transformPtg(vt2.point));
				}
				if ((polylineFlags &1) ==1)
				{
					TDWG_Vertex2D vt2=( TDWG_Vertex2D ) vertexHandles[0].obj;
					shp.AddPoint3D(transformPtg(vt2.point));
				}
			}
			else if (curveType ==0) {
				// Walks from the first vertex, adding only 2D vertices, with z set to the
				// elevation. The walk stops when the next object is null or its handle exceeds the
				// last vertex's absolute reference.
				obj=( TDWG_Object ) ( firstVertex.obj );
                while (obj != null) {
					if (obj is TDWG_Vertex2D)
					{
						TDWG_Vertex2D vt2= (TDWG_Vertex2D) obj ;
						shp.AddPoint3D(transformPtg( __Global.DWG3D( vt2.point.x, vt2.point.y, elevation ) ));
					}
					obj=rdr.getNextObject(obj) ;
                    if (obj.handle.value > lastVertex.absoluteRef) break;
				}
				if ((polylineFlags &1) ==1)
				{
					TDWG_Vertex2D vt2=( TDWG_Vertex2D ) firstVertex.obj;
					shp.AddPoint3D( transformPtg(vt2.point ) );
				}
			}
			else
			{
				// For a nonzero curveType, only vertices whose flags equal the spline-vertex flag
				// are added, and all other vertices are skipped.
				obj=( TDWG_Object ) ( firstVertex.obj );
                while (obj != null) {
					TDWG_Vertex2D vt2=( TDWG_Vertex2D ) obj;
					if (vt2.flags ==TDWG_2DVertexFlag.VERTFLAG_SPLINE_VERTEX)
						shp.AddPoint3D(transformPtg( __Global.DWG3D( vt2.point.x, vt2.point.y, elevation ) ));
					obj=rdr.getNextObject(obj) ;
                    if (obj.handle.value > lastVertex.absoluteRef) break;
				}
				if ((polylineFlags &1) ==1)
				{
					// Closing repeats the first point already in the shape, which here is the
					// first spline vertex rather than firstVertex.
					shp.AddPoint3D ( shp.GetFirstPoint3D() ) ;
				}
			}

			shp.Unlock() ;

			base.BuildShape() ;
		}

		public override TDWG_Object.MetaClass GetMetaClass( )
		{ return MetaClass.Instance ; }

		/// <summary>
		///   Class constructor.
		/// </summary>
		public TDWG_Polyline2D( TDWG_ObjectSuperType _superType ) : base( _superType )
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
			{ get { return typeof( TDWG_Polyline2D ) ; } }

			public override Object  @new( TDWG_ObjectSuperType _superType ) {
				return new TDWG_Polyline2D( _superType ) ;
			}
		}
	} // TDWG_Polyline2D class
} // end of namespace LorlaRel.NDK
