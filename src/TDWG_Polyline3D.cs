/*
 * Reads a 3D polyline header and its vertex references, then builds a 3D arc shape from the points
 * of its 3D vertex objects, taken in order. Files from version 1018 on carry a counted handle
 * list. Older ones give the first and last vertex handles, and BuildShape walks the objects
 * between them. Bit 1 of closedFlags closes the line by repeating the first point.
 */
using System ;

namespace LorlaRel.NDK
{
	// Three dimensional POLYLINE object (with 3D-vertices, see also TDWG_Vertex3D).
	internal class TDWG_Polyline3D : TDWG_Object {
		private sbyte  splineFlags         ;
        private sbyte  closedFlags      ;
        private uint    ownedCount              ;
        private TDWG_ObjectRef firstVertex              ;
        private TDWG_ObjectRef lastVertex              ;
        private TDWG_ObjectRef[]  vertexHandles              ;
        private TDWG_ObjectRef seqendHandle              ;

		public override void ReadObject()
		{
			readObjectHeader();

			rdr.fldRC( ref splineFlags ) ;
			rdr.fldRC( ref closedFlags ) ;
            // Before version 1018, ownedCount stays 0, so BuildShape uses the first and last
            // vertex chain instead of vertexHandles.
            if( (rdr.since( 1018 )) ) rdr.fldBL( ref ownedCount ) ;

			readObjectTail() ;

			if( (rdr.versions( 1012, 1015 )) )
			{
				rdr.fldH( ref firstVertex,4);
				rdr.fldH( ref lastVertex,4);
			}

            if( (rdr.since( 1018 )) ) readVectorHandle(ref vertexHandles ,ownedCount  ,4 ) ;

			rdr.fldH( ref seqendHandle ,3 ) ;
		}

		public override void BuildShape()
		{
			createShape( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ );
			// A fixed (0,0,1) direction is set because this entity reads no extrusion vector of
			// its own.
			setTransform( __Global.DWG3D(0,0, 1) );
			shp.Lock(DRAROVEL_Lock.gisLockProjection) ;
			shp.AddPart() ;

			// For example, ownedCount = 3 adds the three listed vertices, plus vertex 0 again when
			// the line is closed, giving four points.
			if (ownedCount !=0) {
				for(int i=0;i<=ownedCount-1;i++) {
					TDWG_Vertex3D vt2=( TDWG_Vertex3D ) vertexHandles[i].obj;
					shp.AddPoint3D(transformPtg(vt2.point));
				}
				if ((closedFlags &1) ==1)
				{
					TDWG_Vertex3D vt2=( TDWG_Vertex3D ) vertexHandles[0].obj;
					shp.AddPoint3D(transformPtg(vt2.point));
				}
			}
			else {
				TDWG_Object obj;
				// Every object in the chain is cast to TDWG_Vertex3D. The walk ends at a null
				// object or at a handle beyond lastVertex's absolute reference.
				obj=( TDWG_Object ) ( firstVertex.obj );
				while(obj !=null) {
					TDWG_Vertex3D vt2=( TDWG_Vertex3D ) obj;
					shp.AddPoint3D(transformPtg(vt2.point));
					obj=rdr.getNextObject(obj) ;
                    if (obj.handle.value > lastVertex.absoluteRef) break;
				}
				// The closing point is added only when the first vertex object was resolved.
				if ((closedFlags &1) ==1 && firstVertex.obj !=null)
				{
					TDWG_Vertex3D vt2=( TDWG_Vertex3D ) firstVertex.obj;
					shp.AddPoint3D(transformPtg(vt2.point));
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
		public TDWG_Polyline3D( TDWG_ObjectSuperType _superType ) : base( _superType )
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
			{ get { return typeof( TDWG_Polyline3D ) ; } }

			public override Object  @new( TDWG_ObjectSuperType _superType ) {
				return new TDWG_Polyline3D( _superType ) ;
			}
		}
	} // TDWG_Polyline3D class
} // end of namespace LorlaRel.NDK
