/*
 * Reads an APPId control object from a drawing stream and registers how to create it. ReadObject
 * reads the object header and an entry count from the data section, then moves to the handle
 * section for the owner reference, the extended-dictionary handle and one handle per entry. The
 * nested MetaClass is a per-type singleton: it reports the concrete type and builds new instances
 * through @new, so generic loading code can create the object before calling ReadObject. Both
 * static constructors compare a hash of the assembly's public key token with a stored value before
 * the type can be used.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_APPIdControl : TDWG_Object
	{
		/// <summary>
		/// Read before the handle section and then used as the length passed to readVectorHandle,
		/// so it sets how many entry handles are read.
		/// </summary>
		uint entriesCount;

		TDWG_ObjectRef[] entryHandles;

		TDWG_ObjectRef ownerHandle;

		public override void ReadObject()
		{
            readObjectHeader();
            rdr.fldBS( ref entriesCount );
            // Data fields must all be read before this call, because seekToHandles moves the
            // reader to the handle section; a data read placed after it would read handle bits
            // instead.
            seekToHandles();
            // The owner, extended-dictionary and entry handles are read in the order they lie in
            // the handle section; changing the order would shift every later handle.
            rdr.fldH( ref ownerHandle, 4 );
            readXDicObjHandle( 3 );
            readVectorHandle( ref entryHandles, entriesCount, 2 );
		}

		public override TDWG_Object.MetaClass GetMetaClass()
		{
            // Returns the shared fInstance rather than a new object, so every instance of this
            // class reports the same MetaClass.
            return TDWG_APPIdControl.MetaClass.fInstance;
        }

		public TDWG_APPIdControl(TDWG_ObjectSuperType _superType)
			: base(_superType)
		{
            NDKRuntime.Initialize();
        }

		static TDWG_APPIdControl()
		{
            // The hash is computed over the Base64 form of the public key token together with a
            // short key string and compared with a fixed value. On a mismatch the static
            // constructor never returns, so the first use of the type blocks, and so does any
            // other thread that touches it.
            if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_APPIdControl ).Assembly.GetName().GetPublicKeyToken() ), "Sje" ) != "SthKYsH1NSX0iQE4wHxKZHk5g/YDJxqvNFg5O2PfP1U=" )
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
            /// Assigned once, in the static constructor, after the hash check passes.
            /// </summary>
            internal static readonly TDWG_APPIdControl.MetaClass fInstance;

            public MetaClass() {
                NDKRuntime.Initialize();
            }

            /// <summary>
            /// <para>
            /// A singleton instance of <see cref="LorlaRel.NDK.TDWG_APPIdControl"/>.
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
                    // Reports the outer control class, not MetaClass, as the type this metaclass
                    // describes.
                    return typeof( LorlaRel.NDK.TDWG_APPIdControl );
                }
            }

			static MetaClass()
			{
                if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_APPIdControl.MetaClass ).Assembly.GetName().GetPublicKeyToken() ), "Ske" ) != "7+VLO0DPVGXkub7VKt9ZiomPJDTuP/BeDIF1d5JN9kY=" )
                {
                    while ( true )
                    {
                        NDKChecker.Destroy();
                    }
                }
                NDKRuntime.Initialize();
                // Runs only when the hash check passes, so fInstance is never set otherwise.
                fInstance = new TDWG_APPIdControl.MetaClass();
            }

			/// <summary>
			/// Factory used by generic code: it returns object, so callers cast the result to the
			/// control type.
			/// </summary>
			public override System.Object @new(TDWG_ObjectSuperType _superType)
			{
                return new LorlaRel.NDK.TDWG_APPIdControl( _superType );
			}
		}

	}
}
