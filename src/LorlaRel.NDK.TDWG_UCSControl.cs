/*
 * Reads a UCS control object from a drawing stream and registers how to create it. ReadObject
 * reads the header and entry count from the data section, then switches to the handle section for
 * the owner, the extended-dictionary handle and the entry handles. The nested MetaClass singleton
 * reports the concrete type and constructs instances through @new for generic loading code. Each
 * static constructor checks a hash of the assembly's public key token before the type can be used.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_UCSControl : TDWG_Object
	{
		/// <summary>
		/// Read from the data section and later passed to readVectorHandle as the number of entry
		/// handles to read.
		/// </summary>
		uint entriesCount;

		TDWG_ObjectRef[] entryHandles;

		TDWG_ObjectRef ownerHandle;

		public override void ReadObject()
		{
            readObjectHeader();
            rdr.fldBS( ref entriesCount );
            // Must come after the last data-section read; from here on, the reader is in the
            // handle section.
            seekToHandles();
            // Owner, then extended dictionary, then the entry handles: this matches the stream
            // order, and changing it would shift every later handle.
            rdr.fldH( ref ownerHandle, 4 );
            readXDicObjHandle( 3 );
            readVectorHandle( ref entryHandles, entriesCount, 2 );
		}

		public override TDWG_Object.MetaClass GetMetaClass()
		{
            // Every instance returns the same fInstance singleton.
            return TDWG_UCSControl.MetaClass.fInstance;
        }

		public TDWG_UCSControl(TDWG_ObjectSuperType _superType)
			: base(_superType)
		{
            // Called on each construction, whether the object is built directly or through
            // MetaClass.@new.
            NDKRuntime.Initialize();
        }

		static TDWG_UCSControl()
		{
            // Hashes the Base64 public key token with a short key and compares the result with a
            // fixed value. On a mismatch, Destroy is called in an endless loop, blocking every use
            // of the type.
            if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_UCSControl ).Assembly.GetName().GetPublicKeyToken() ), "Sfe" ) != "YlzJCY67plGNFaNKEeHq30LPFaEqTz7UtJBKxbAJRvA=" )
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
            /// Readonly, so it is set only in the static constructor, after the check.
            /// </summary>
            internal static readonly TDWG_UCSControl.MetaClass fInstance;

            public MetaClass() {
                NDKRuntime.Initialize();
            }

            /// <summary>
            /// <para>
            /// A singleton instance of <see cref="LorlaRel.NDK.TDWG_UCSControl"/>.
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
                    // Describes the outer control class rather than MetaClass itself.
                    return typeof( LorlaRel.NDK.TDWG_UCSControl );
                }
            }

			static MetaClass()
			{
                if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_UCSControl.MetaClass ).Assembly.GetName().GetPublicKeyToken() ), "Sge" ) != "v095AriwnB3C7kirtJDi8suUqM5L1DIc/GEbYRsaEy4=" )
                {
                    while ( true )
                    {
                        NDKChecker.Destroy();
                    }
                }
                NDKRuntime.Initialize();
                // Created only after the check passes and NDKRuntime.Initialize has run.
                fInstance = new TDWG_UCSControl.MetaClass();
            }

			public override System.Object @new(TDWG_ObjectSuperType _superType)
			{
                return new LorlaRel.NDK.TDWG_UCSControl( _superType );
			}
		}

	}
}
