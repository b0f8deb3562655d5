/*
 * Reads a DimStyle control object from a drawing stream and registers how to create it. ReadObject
 * reads the header and an entry count, plus one extra value when rdr.since(1015u) is true. It then
 * moves to the handle section to read the owner, the extended-dictionary handle and the entry
 * handles. The nested MetaClass singleton reports the concrete type and constructs instances
 * through @new. Before either type can be used, its static constructor checks a hash of the
 * assembly's public key token.
 */
using System;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	internal class TDWG_DimStyleControl : TDWG_Object
	{
		/// <summary>
		/// Used as the count passed to readVectorHandle, so a wrong value changes how many handles
		/// are taken from the handle section.
		/// </summary>
		uint entriesCount;

		TDWG_ObjectRef[] entryHandles;

		TDWG_ObjectRef ownerHandle;

		public override void ReadObject()
		{
            readObjectHeader();
            rdr.fldBS( ref entriesCount );
            // The value read here is read only when rdr.since(1015u) is true. Its result is not
            // stored, so only the reader position changes.
            if ( rdr.since( 1015u ) )
            {
                rdr.readRC();
            }
            // This must follow every data-section read, because it moves the reader to the handle
            // section.
            seekToHandles();
            // The handles are read in stream order: owner first, then the extended dictionary,
            // then entriesCount entry handles.
            rdr.fldH( ref ownerHandle, 4 );
            readXDicObjHandle( 3 );
            readVectorHandle( ref entryHandles, entriesCount, 2 );
		}

		public override TDWG_Object.MetaClass GetMetaClass()
		{
            // All instances share the one fInstance created by MetaClass's static constructor.
            return TDWG_DimStyleControl.MetaClass.fInstance;
        }

		public TDWG_DimStyleControl(TDWG_ObjectSuperType _superType)
			: base(_superType)
		{
            // Runs on every construction, including objects created through MetaClass.@new.
            NDKRuntime.Initialize();
        }

		static TDWG_DimStyleControl()
		{
            // Compares a keyed hash of the Base64 public key token with a fixed value. On a
            // mismatch it calls NDKChecker.Destroy in a loop with no exit, so type initialization
            // never completes.
            if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_DimStyleControl ).Assembly.GetName().GetPublicKeyToken() ), "Sle" ) != "y8GsEtETfd5/AyCznNnnuy6aBPExgXbHDyr42rWz2dk=" )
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
            internal static readonly TDWG_DimStyleControl.MetaClass fInstance;

            /// <summary>
            /// This constructor is public, so objects other than fInstance can be created;
            /// GetMetaClass still returns only fInstance.
            /// </summary>
            public MetaClass() {
                NDKRuntime.Initialize();
            }

            /// <summary>
            /// <para>
            /// A singleton instance of <see cref="LorlaRel.NDK.TDWG_DimStyleControl"/>.
            /// </para>
            /// <para>
            /// Instance of MetaClass.
            /// </para>
            /// </summary>
			public new static MetaClass Instance
            {
                // Declared with new, so it hides the base Instance. Code that reads Instance
                // through the base MetaClass type gets the base member, not this singleton.
                get
                {
                    return fInstance;
                }
            }

            public override System.Type ActualType
            {
                get {
                    return typeof( LorlaRel.NDK.TDWG_DimStyleControl );
                }
            }

			static MetaClass()
			{
                if ( NDKChecker.ComputeHash( Convert.ToBase64String( typeof( LorlaRel.NDK.TDWG_DimStyleControl.MetaClass ).Assembly.GetName().GetPublicKeyToken() ), "Sme" ) != "LVOdwo+W46cm4i5+ihum7+VES0LK8bbDCw8c1fMVDmY=" )
                {
                    while ( true )
                    {
                        NDKChecker.Destroy();
                    }
                }
                // Runs only after the hash check passes, before the singleton is created.
                NDKRuntime.Initialize();
                fInstance = new TDWG_DimStyleControl.MetaClass();
            }

			public override System.Object @new(TDWG_ObjectSuperType _superType)
			{
                // Builds the outer control object for the given super type; ReadObject must be
                // called afterwards to fill it.
                return new LorlaRel.NDK.TDWG_DimStyleControl( _superType );
			}
		}

	}
}
