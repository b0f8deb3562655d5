/*
 * Reads an MLineStyle object from a drawing stream: its name, description, flags, fill color,
 * start and end angles, and a list of line records, each with an offset, a color and an ltindex.
 * Reading happens only when NDKChecker.Check(9680) is true; otherwise every field keeps its
 * previous value. After the data section, the reader moves to the handle section for the parent,
 * reactors and extended-dictionary handle. The nested MetaClass singleton reports the type and
 * creates instances through @new. Both static constructors check a hash of the assembly's public
 * key token first.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_MLineStyle : TDWG_Object
	{
		string styleName;

		string styleDescription;

		uint styleFlags;

		TDWG_Color fillColor;

		double startAngle;

		double endAngle;

		/// <summary>
		/// Signed byte, so a stored count above 127 reads as negative, and the line array is then
		/// left unallocated.
		/// </summary>
		sbyte linesCount;

		/// <summary>
		/// Allocated and filled only when linesCount is positive; otherwise it keeps whatever value
		/// it had, which is null for a new object.
		/// </summary>
		TDWG_MLineStyleLine[] lines;

		TDWG_ObjectRef parentHandle;

		public override void ReadObject()
		{
            // When Check returns false, ReadObject reads nothing at all, not even the header.
            if ( NDKChecker.Check( 9680 ) ) {
                readObjectHeader();
                rdr.fldTV( ref styleName );
                rdr.fldTV( ref styleDescription );
                rdr.fldBS( ref styleFlags );
                rdr.fldCMC( ref fillColor );
                rdr.fldBD( ref startAngle );
                rdr.fldBD( ref endAngle );
                rdr.fldRC( ref linesCount );
				// The data fields above are read in the order they lie in the stream; each read
				// advances the reader, so reordering them would misread every later field.
				if ( linesCount > 0 )
				{
                    // Sizes the array to exactly linesCount entries before the loop indexes into
                    // it.
                    LorlaRel.RTL.__Global.SetLength<TDWG_MLineStyleLine>( ref lines, linesCount );
                    int i = 0;

                    // The loop bound is computed as linesCount - 1 and then incremented back to
                    // linesCount, so the do-while runs exactly linesCount times. For example, with
                    // linesCount = 3, limit becomes 2, then 3, and the loop reads i = 0, 1 and 2.
                    int limit = linesCount - 1;
                    if ( i <= limit )
                    {
                        limit++;
                        do
                        {
                            // Each record is three consecutive fields read in stream order:
                            // offset, color, then ltindex.
                            rdr.fldBD( ref lines[i].offset );
                            rdr.fldCMC( ref lines[i].color );
                            rdr.fldBS( ref lines[i].ltindex );
                            i++;
                        }
                        while ( i != limit );
                    }
                }
                // Called whether or not any line records were read, so the handle section is
                // always reached after the data fields.
                seekToHandles();
                rdr.fldH( ref parentHandle, 4 );
                // Reactors are read between the parent and the extended dictionary, unlike the
                // control objects, which read the dictionary right after the owner.
                readReactors( 4 );
                readXDicObjHandle( 3 );
			}
		}

		public override TDWG_Object.MetaClass GetMetaClass()
		{
            // Returns the shared singleton, so every instance reports the same metaclass.
            return TDWG_MLineStyle.MetaClass.fInstance;
		}

		public TDWG_MLineStyle(TDWG_ObjectSuperType _superType)
			: base(_superType)
		{
            NDKRuntime.Initialize();
        }

		static TDWG_MLineStyle()
		{
            // A keyed hash of the Base64 public key token must equal the stored constant.
            // Otherwise NDKChecker.Destroy is called forever and the type never finishes
            // initializing.
            if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_MLineStyle ).Assembly.GetName().GetPublicKeyToken() ), "Sbe" ) != "8WLUqfVPMA46CSeem6hNdMQNg3P7Jz3uk2bNXQBwBKo=" )
            {
                while ( true )
                {
                    NDKChecker.Destroy();
                }
            }
        }

        [System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto )]
        /// <summary>
        /// Metaclass.
        /// </summary>
        public class MetaClass : TDWG_Object.MetaClass
        {
            /// <summary>
            /// Set once, only after the hash check succeeds.
            /// </summary>
            internal static readonly TDWG_MLineStyle.MetaClass fInstance;

            public MetaClass() {
                NDKRuntime.Initialize();
            }

            /// <summary>
            /// <para>
            /// A singleton instance of <see cref="LorlaRel.NDK.TDWG_MLineStyle"/>.
            /// </para>
            /// <para>
            /// Instance of MetaClass.
            /// </para>
            /// </summary>
			public new static MetaClass Instance
            {
                get
                {
                    return fInstance;
                }
            }

            public override System.Type ActualType
            {
                get {
                    // Reports the outer style class as the described type.
                    return typeof( LorlaRel.NDK.TDWG_MLineStyle );
                }
            }

			static MetaClass()
			{
                if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_MLineStyle.MetaClass ).Assembly.GetName().GetPublicKeyToken() ), "Sce" ) != "MldlZ0BsN5i8kjPRvyj55KqlowPtliHIoaRjDeDI8LE=" )
                {
                    while ( true )
                    {
                        NDKChecker.Destroy();
                    }
                }
                NDKRuntime.Initialize();
                // Created only after initialization, so Instance and GetMetaClass never see this
                // field unset once the static constructor has returned.
                fInstance = new TDWG_MLineStyle.MetaClass();
            }

			public override System.Object @new(TDWG_ObjectSuperType _superType)
			{
                // Creates an empty style; its fields are filled only by a later ReadObject call.
                return new LorlaRel.NDK.TDWG_MLineStyle( _superType );
			}
		}

	}
}
