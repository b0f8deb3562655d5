/*
 * Reads a polygon-mesh polyline record and turns its vertices into line segments of a 3D arc
 * shape. ReadObject fills the flags, grid counts and vertex references, taking a handle vector for
 * version 1018 and later or a first/last handle pair for 1012 to 1015. BuildShape gathers the
 * referenced mesh vertices, then either joins them as one polyline or, when flag bit 16 is set,
 * draws the edges of an n-by-mclose grid.
 */
using System;

namespace LorlaRel.NDK
{

	/// <summary>
	/// AcDb PolylineMesh entity.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class TDWG_PolylineMesh : TDWG_Object
	{

		/// <summary>
		/// Bit 16 selects grid drawing in BuildShape, and bits 1 and 32 close the grid across its
		/// last row and last column.
		/// </summary>
		private uint flags;
		private uint mcv_count;
		private uint nvert_surf;
		private uint mvert_surf;
		private uint mclose_surf;
		private uint nclose_surf;
		private TDWG_ObjectRef first;
		private TDWG_ObjectRef last;
		private TDWG_ObjectRef seqendHandle;
		/// <summary>
		/// Read only since version 1018, so it stays zero for older files and BuildShape walks from
		/// first to last instead.
		/// </summary>
		private uint      nvertex;
		private TDWG_ObjectRef[] vertex;

		public override void ReadObject()
		{
        	readObjectHeader();

			rdr.fldBS(ref flags);
			rdr.fldBS(ref mcv_count);
			rdr.fldBS(ref mvert_surf);
			rdr.fldBS(ref nvert_surf);
			rdr.fldBS(ref nclose_surf);
			rdr.fldBS(ref mclose_surf);
			if (rdr.since(1018))
        	{
				rdr.fldBL(ref nvertex);
			}			

			readObjectTail();

			if (rdr.versions(1012, 1015))
			{
				rdr.fldH(ref first, 4);
				rdr.fldH(ref last, 4);
			}

			if (rdr.since(1018))
			{
				readVectorHandle(ref vertex, nvertex, 4);
			}

			rdr.fldH(ref seqendHandle, 3);
		}

		public override void BuildShape() {
			TDWG_Object obj;
			int i, n;
			TDWG_VertexMesh vert;
			int mclose;

			TDWG_3D[] vertex_ = null;

			createShape(DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ);
			setTransform(__Global.DWG3D(0, 0, 1));

			shp.Lock(DRAROVEL_Lock.gisLockProjection);
			shp.AddPart();

			i = 0;
			if (nvertex != 0)
			{
			  for (var j = 0; j < nvertex; j++)
			  {
				obj = (TDWG_Object)vertex[j].obj;
				vert = (TDWG_VertexMesh)(obj);

				System.Array.Resize(ref vertex_, i+1);
				vertex_[i] = vert.point;
				i++;
			  }
			}
			else
			{
				obj = (TDWG_Object)first.obj;
				while(true)
				{
					if (obj == null) break;

					vert = (TDWG_VertexMesh)(obj);

					System.Array.Resize(ref vertex_, i+1);
					vertex_[i] = vert.point;
                    i++;

					obj = rdr.getNextObject(obj);

					// The walk stops at a null object or once the next handle passes last, so last
					// itself is still collected.
					if (obj.handle.value > last.absoluteRef) break;
				}
			}

			if ((flags & 16) == 16)
			{
				if (nclose_surf != 0)
				{
					// Nonzero close counts take precedence over the plain vertex counts for the
					// row count n and the column count mclose.
					n = (int)nclose_surf;
				}
				else
				{
					n = (int)mvert_surf;
				}
				if (mclose_surf != 0)
				{
					mclose = (int)mclose_surf;
				}
				else
				{
					mclose = (int)nvert_surf;
				}


				// The product is taken as long so it cannot overflow; if the grid needs more
				// vertices than were collected, n becomes zero and no edges are drawn, e.g. n 3
				// and mclose 4 need 12 points, so 10 collected draw nothing.
				if ((long)n * mclose > i)
					n = 0;

				// Vertices are stored row by row at j*mclose+k; with mclose 3, vertex 0 links down
				// to vertex 3 and across to vertex 1, each edge appended as a point pair to the
				// single part.
				for (var j = 0; j <= n - 1; j++)
				{
					for (var k = 0; k <= (mclose) - 1; k++)
					{
						// i column
						if (j < n - 1)
						{
							shp.AddPoint3D(transformPtg(vertex_[j * mclose + k]));
							shp.AddPoint3D(transformPtg(vertex_[(j + 1) * mclose + k]));
						}
						else if ((flags & 1) == 1)
						{
							// On the last row, bit 1 links each vertex back to the same column of
							// row 0.
							shp.AddPoint3D(transformPtg(vertex_[j * mclose + k]));
							shp.AddPoint3D(transformPtg(vertex_[k]));
						}

						// j row
						if (k < (mclose) - 1)
						{
							shp.AddPoint3D(transformPtg(vertex_[j * mclose + k]));
							shp.AddPoint3D(transformPtg(vertex_[j * mclose + k + 1]));
						}
						else if ((flags & 32) == 32)
						{
							// On the last column, bit 32 links back to column 0 of the same row.
							shp.AddPoint3D(transformPtg(vertex_[j * mclose + k]));
							shp.AddPoint3D(transformPtg(vertex_[j * mclose]));
						}
					}
				}			  
			}
			else
			{
				// Without bit 16, the collected vertices form one polyline in their stored order.
				for (var j = 0; j < i; j++)
				{
				  shp.AddPoint3D(transformPtg(vertex_[j]));
				}
			}
			
			shp.Unlock();

			base.BuildShape();
    	}

        public override TDWG_Object.MetaClass GetMetaClass()
        {
                return MetaClass.fInstance;
        }

        public TDWG_PolylineMesh(TDWG_ObjectSuperType _superType)
            : base(_superType)
        {
        }

		#region MetaClass
    
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public class MetaClass : TDWG_Object.MetaClass
        {
            /// <summary>
            /// Gets the instance.
            /// </summary>
            /// <value>The instance.</value>
            public static MetaClass Instance { get { return fInstance;} }
            internal static readonly MetaClass fInstance = new MetaClass();
            /// <summary>
            ///  Initializes a new instance of the <see cref="MetaClass" /> class.
            /// </summary>            
            public MetaClass(){}

            /// <summary>
            /// Gets the type of the actual.
            /// </summary>
            /// <value>The type of the actual.</value>
            public override Type ActualType { get { return typeof( TDWG_PolylineMesh ); } }

            /// <summary>
            /// Creates the specified _super type.
            /// </summary>
            /// <param name="_superType">Type of the _super.</param>
            public override Object @new( TDWG_ObjectSuperType _superType )
            {
                return new TDWG_PolylineMesh(_superType);
            }
        }
		#endregion
	}
}
