/*
 * Reads a polyface-mesh polyline record and converts its faces into the edge outline of a 3D
 * multipatch shape. ReadObject gathers the point and face counts and the child references, via a
 * handle vector for version 1018 and later or a first/last handle pair for 1012 to 1015.
 * BuildShape sorts the children into a point array and a table of four 1-based vertex indices per
 * face, then adds each visible edge as a pair of points, normally one part per face.
 */
using System;

namespace LorlaRel.NDK {

	/// <summary>
	/// AcDb PolylinePFace entity.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class TDWG_PolylinePFace : TDWG_Object {
		/// <summary>
		/// Declared point and face counts; BuildShape sizes its arrays from them and drops records
		/// beyond them.
		/// </summary>
		private uint numVertices;
		private uint numFaces;
		private TDWG_ObjectRef first;
		private TDWG_ObjectRef last;
		private TDWG_ObjectRef seqendHandle;
		/// <summary>
		/// Count of child handles, points and faces mixed; zero before version 1018, which makes
		/// BuildShape walk from first to last.
		/// </summary>
		private uint      nvertices;
		private TDWG_ObjectRef[] vertices;

		public override void ReadObject() {
			readObjectHeader();
			rdr.fldBS(ref numVertices);
			rdr.fldBS(ref numFaces);
			if (rdr.since(1018))
        	{
				rdr.fldBL(ref nvertices);
			}
			readObjectTail();

			if (rdr.versions(1012, 1015))
			{
				rdr.fldH(ref first, 4);
				rdr.fldH(ref last, 4);
			}

			if (rdr.since(1018))
			{
				readVectorHandle(ref vertices, nvertices, 4);
			}

			rdr.fldH( ref seqendHandle, 3);
			
		}

		public override void BuildShape() {
			TDWG_Object obj;
            TDWG_VertexPFace vert;
			TDWG_VertexPFaceFace face;
			int i, j, k;
			int n;

			TDWG_3D[] vertex = null;
            short[][] face_arr = null;

			createShape(DRAROVEL_ShapeType.gisShapeTypeMultiPatch, DRAROVEL_DimensionType.gisDimensionTypeZ);
			setTransform(__Global.DWG3D(0, 0, 1));

			shp.Lock(DRAROVEL_Lock.gisLockProjection);

			if (0 < numVertices)
			{
				System.Array.Resize(ref vertex, (int)numVertices);
				LorlaRel.RTL.__Global.SetLength<short>(ref face_arr, (int)numFaces, 4);

				i = 0;
				var face_idx = 0;

				if (nvertices != 0)
				{
					for (j = 0; j <= nvertices - 1; j++)
					{
						obj = (TDWG_Object)vertices[j].obj;
						// Children are sorted by type and any other type is ignored; surplus
						// points or faces past the declared counts are skipped.
						if (obj is TDWG_VertexPFace)
						{
							vert = (TDWG_VertexPFace)obj;

							if (i < vertex.Length)
							{
								vertex[i] = vert.point;
								i++;
							}
						}
						else if (obj is TDWG_VertexPFaceFace)
						{
							face = (TDWG_VertexPFaceFace)obj;

							if (face_idx < face_arr.Length)
							{
								face_arr[face_idx][0] = (short)face.vertind[0];
								face_arr[face_idx][1] = (short)face.vertind[1];
								face_arr[face_idx][2] = (short)face.vertind[2];
								face_arr[face_idx][3] = (short)face.vertind[3];
								face_idx++;
							}
						}
					}
				}
				else
				{
					obj = (TDWG_Object)first.obj;
					while(true)
					{
						if (obj == null) break;

						if (obj is TDWG_VertexPFace)
						{
							vert = (TDWG_VertexPFace)obj;

							if (i < vertex.Length)
							{
								vertex[i] = vert.point;
								i++;
							}
						}
						else if (obj is TDWG_VertexPFaceFace)
						{
							face = (TDWG_VertexPFaceFace)obj;
							if (face_idx < face_arr.Length)
							{
								face_arr[face_idx][0] = (short)face.vertind[0];
								face_arr[face_idx][1] = (short)face.vertind[1];
								face_arr[face_idx][2] = (short)face.vertind[2];
								face_arr[face_idx][3] = (short)face.vertind[3];
								face_idx++;
							}
						}

						obj = rdr.getNextObject(obj);

						// The walk ends at a null object or when the next handle passes last, so
						// last is still processed.
						if (obj.handle.value > last.absoluteRef) break;
					}
				}

                // n is the declared face count, not the number of face records found.
                n = face_arr != null ? face_arr.Length : 0;
				
				i = 0;

				for (k = 0; k <= n - 1; k++)
				{
					// A face needs its first two indices; a zero in either skips it, as does any
					// index whose absolute value exceeds the point count.
					if (((face_arr[k][0]==0) || (face_arr[k][1]==0))) 
						continue;
					if (!faceIndicesInRange(face_arr[k], vertex.Length))
						continue;
					// An edge is drawn only when its start index is positive, while the end index
					// goes through Math.Abs. For face (1, 2, -3, 0) edges 1-2 and 2-3 are drawn,
					// and 3-1 is not because its start is -3.
					if (face_arr[k][0] > 0)
					{
						// A part is opened only while the shape has none yet.
						if (shp.IsEmpty)
							shp.AddPart();
						shp.AddPointUnconditional3D(transformPtg(vertex[(face_arr[k][0]) - 1]));
						shp.AddPointUnconditional3D(transformPtg(vertex[Math.Abs(face_arr[k][1]) - 1]));
					}

					if (face_arr[k][2]==0) 
						continue;

					if (face_arr[k][1] > 0)
					{
						if (shp.IsEmpty)
							shp.AddPart();
						shp.AddPointUnconditional3D(transformPtg(vertex[face_arr[k][1] - 1]));
						shp.AddPointUnconditional3D(transformPtg(vertex[Math.Abs(face_arr[k][2]) - 1]));
					}
					
					// A zero fourth index marks a triangle, closed by edge 3-1; otherwise the face
					// is closed by edges 3-4 and 4-1.
					if (face_arr[k][3] == 0)
					{
						if (face_arr[k][2] > 0)
						{
							if (shp.IsEmpty)
								shp.AddPart();
							shp.AddPointUnconditional3D(transformPtg(vertex[(face_arr[k][2]) - 1]));
							shp.AddPointUnconditional3D(transformPtg(vertex[Math.Abs(face_arr[k][0]) - 1]));
						}
					}
					else
					{
						if (face_arr[k][2] > 0)
						{
							if (shp.IsEmpty)
								shp.AddPart();
							shp.AddPointUnconditional3D(transformPtg(vertex[face_arr[k][2] - 1]));
							shp.AddPointUnconditional3D(transformPtg(vertex[Math.Abs(face_arr[k][3]) - 1]));
						}
						
						if (face_arr[k][3] > 0)
						{
							if (shp.IsEmpty)
								shp.AddPart();
							shp.AddPointUnconditional3D(transformPtg(vertex[face_arr[k][3] - 1]));
							shp.AddPointUnconditional3D(transformPtg(vertex[Math.Abs(face_arr[k][0]) - 1]));
						}
					}
				  
					// A new part follows every face except the last; the continue statements
					// bypass this, so a skipped face, or one ending after its first edge, leaves
					// the current part open for the next face.
					if (k < n - 1)
						shp.AddPart();
				}
			}
			
			shp.Unlock();

			base.BuildShape();
		}

		/// <summary>
		/// Returns false when any index exceeds _count by absolute value, so zero passes; with
		/// _count 4, index -5 fails and -4 passes.
		/// </summary>
		private static bool faceIndicesInRange(short[] _face, int _count)
		{
			for (var m = 0; m < _face.Length; m++)
			{
				if (Math.Abs((int)_face[m]) > _count)
					return false;
			}
			return true;
		}

        public override TDWG_Object.MetaClass GetMetaClass()
        {
                return MetaClass.fInstance;
        }

        public TDWG_PolylinePFace(TDWG_ObjectSuperType _superType)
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
            public override Type ActualType { get { return typeof( TDWG_PolylinePFace ); } }

            /// <summary>
            /// Creates the specified _super type.
            /// </summary>
            /// <param name="_superType">Type of the _super.</param>
            public override Object @new( TDWG_ObjectSuperType _superType )
            {
                return new TDWG_PolylinePFace(_superType);
            }
        }
		#endregion
	}
}
