/*
 * Reads a View control object from a drawing stream and registers how to create it. ReadObject
 * reads the header and entry count from the data section, then switches to the handle section for
 * the owner, the extended-dictionary handle and the entry handles. The nested MetaClass singleton
 * reports the concrete type and constructs instances through @new. Before either type is usable,
 * its static constructor compares a hash of the assembly's public key token with a stored value.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_ViewControl : TDWG_Object
	{
		/// <summary>
		/// The count passed to readVectorHandle, so it decides how many entry handles are taken
		/// from the handle section.
		/// </summary>
		uint entriesCount;

		TDWG_ObjectRef[] entryHandles;

		TDWG_ObjectRef ownerHandle;

		public override void ReadObject()
		{
            readObjectHeader();
            rdr.fldBS( ref entriesCount );
            // Switches the reader from the data section to the handle section, so no data field
            // can be read after this call.
            seekToHandles();
            // Handles are read in stream order: owner, then extended dictionary, then entriesCount
            // entries.
            rdr.fldH( ref ownerHandle, 4 );
            readXDicObjHandle( 3 );
            readVectorHandle( ref entryHandles, entriesCount, 2 );
		}

		public override TDWG_Object.MetaClass GetMetaClass()
		{
            // All instances share the fInstance singleton set up by MetaClass's static
            // constructor.
            return TDWG_ViewControl.MetaClass.fInstance;
        }

		public TDWG_ViewControl(TDWG_ObjectSuperType _superType)
			: base(_superType)
		{
            NDKRuntime.Initialize();
        }

		static TDWG_ViewControl()
		{
            // The hash of the Base64 public key token, keyed by a short string, must match the
            // fixed value. Otherwise NDKChecker.Destroy runs in a loop with no exit, and type
            // initialization never ends.
            if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_ViewControl ).Assembly.GetName().GetPublicKeyToken() ), "Sde" ) != "g38XEwk7z5EKn6lX0w+PccpdjNZXGX2pY0uC76X7gEg=" )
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
            /// Set once, and only after the hash check passes.
            /// </summary>
            internal static readonly TDWG_ViewControl.MetaClass fInstance;

            public MetaClass() {
                NDKRuntime.Initialize();
            }

            /// <summary>
            /// <para>
            /// A singleton instance of <see cref="LorlaRel.NDK.TDWG_ViewControl"/>.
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
                    // Reports the outer control class as the type this metaclass stands for.
                    return typeof( LorlaRel.NDK.TDWG_ViewControl );
                }
            }

			static MetaClass()
			{
                if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_ViewControl.MetaClass ).Assembly.GetName().GetPublicKeyToken() ), "See" ) != "Ze/WYrHWfSIhUCONqjFSRZYeHHUIqjTZMTekh2NO2ms=" )
                {
                    while ( true )
                    {
                        NDKChecker.Destroy();
                    }
                }
                NDKRuntime.Initialize();
                // Runs after the check and NDKRuntime.Initialize, so Instance never returns an
                // unset value once initialization finishes.
                fInstance = new TDWG_ViewControl.MetaClass();
            }

			public override System.Object @new(TDWG_ObjectSuperType _superType)
			{
                return new LorlaRel.NDK.TDWG_ViewControl( _superType );
			}
		}

	}
}
