/*
 * Represents an entity with no fields of its own: ReadObject consumes only the common header and
 * tail, and a nested MetaClass singleton lets callers look up the type and create instances from a
 * super type.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto,CharSet = System.Runtime.InteropServices.CharSet.Auto )]
    internal class TDWG_EndBlk : TDWG_Object
    {
        /// <summary>
        /// The header must be read before the tail; nothing sits between them for this entity, so
        /// the two calls run back to back.
        /// </summary>
        public override void ReadObject()
        {
            readObjectHeader() ;
            readObjectTail() ;
        }

        public override TDWG_Object.MetaClass GetMetaClass()
        {
            return TDWG_EndBlk.MetaClass.fInstance ;
        }

        public TDWG_EndBlk( TDWG_ObjectSuperType _superType ) : base( _superType )
        {
            
        }
        
        [ StructLayout( LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto ) ]
        public new class MetaClass : TDWG_Object.MetaClass
        {
            internal static readonly TDWG_EndBlk.MetaClass fInstance ;
            
            public MetaClass() {
            }

            public static TDWG_EndBlk.MetaClass Instance
            {
                get
                {
                    return fInstance ;
                }
            }

            public override System.Type ActualType {
                get {
                    return typeof( TDWG_EndBlk ) ;
                }
            }

            /// <summary>
            /// Runs once before first use, so fInstance, Instance and GetMetaClass all hand out the
            /// same object.
            /// </summary>
            static MetaClass()
            {
                fInstance = new LorlaRel.NDK.TDWG_EndBlk.MetaClass() ;
            }

            /// <summary>
            /// Factory reached through the metaclass; each call builds a new entity.
            /// </summary>
            public override object @new( TDWG_ObjectSuperType _superType )
            {
                return new LorlaRel.NDK.TDWG_EndBlk( _superType ) ;
            }
        }
    }
}
