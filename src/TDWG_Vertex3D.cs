using System;

namespace LorlaRel.NDK
{
	/// <summary>
	/// AcDb Vertex3D entity.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]	
    internal class TDWG_Vertex3D : TDWG_Object
    {
		/// <summary>
		/// Raw flag byte read from the vertex, kept for the owning polyline to use.
		/// </summary>
		internal sbyte flags;
		internal TDWG_3D point;

		/// <summary>
		/// Reads the flag byte and then the 3D point. Order matters: each read consumes the stream
		/// in sequence, so swapping them misreads both fields.
		/// </summary>
		public override void ReadObject() {
			readObjectHeader();

            // The flag byte must be read before the point, as stored in the file.
            rdr.fldRC       (ref flags);
            rdr.fld3BD      (ref point);

			readObjectTail();
		}

        public override TDWG_Object.MetaClass GetMetaClass()
        {
			return MetaClass.fInstance;
        }

        public TDWG_Vertex3D(TDWG_ObjectSuperType _superType)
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
            public override Type ActualType { get { return typeof( TDWG_Vertex3D ); } }

            /// <summary>
            /// Creates the specified _super type.
            /// </summary>
            /// <param name="_superType">Type of the _super.</param>
            public override Object @new( TDWG_ObjectSuperType _superType )
            {
                return new TDWG_Vertex3D(_superType);
            }
        }
		#endregion
	}
}
