using System;

namespace LorlaRel.NDK
{
	/// <summary>
	/// AcDb Vertex2D entity.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]	
    internal class TDWG_Vertex2D : TDWG_Object
    {
		internal sbyte flags;
		internal TDWG_3D point;
		internal double initWidth;
		internal double endWidth;
		internal double bulge;
		internal double tangentDir;


		public override void ReadObject() {
			readObjectHeader();

            rdr.fldRC       (ref flags);
            rdr.fld3BD      (ref point);
            rdr.fldBD       (ref initWidth);
			// A negative start width means one width is stored for both ends, so endWidth is not
			// read from the stream and the absolute value is copied instead.
			if (initWidth < 0)
			{
				initWidth = -initWidth;
				endWidth = initWidth;
			}
			else
			{
				rdr.fldBD(ref endWidth);
			}
            // The field order must match the file layout exactly; any change shifts every field
            // read after it.
            rdr.fldBD       (ref bulge);
            rdr.fldBD       (ref tangentDir);

			readObjectTail();
		}

        public override TDWG_Object.MetaClass GetMetaClass()
        {
			return MetaClass.fInstance;
        }

        public TDWG_Vertex2D(TDWG_ObjectSuperType _superType)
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
            public override Type ActualType { get { return typeof( TDWG_Vertex2D ); } }

            /// <summary>
            /// Creates the specified _super type.
            /// </summary>
            /// <param name="_superType">Type of the _super.</param>
            public override Object @new( TDWG_ObjectSuperType _superType )
            {
                return new TDWG_Vertex2D(_superType);
            }
        }
		#endregion
	}
}
