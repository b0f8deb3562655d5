/*
 * Serves as the object type with no content. Its WriteObj writes nothing at all, not even the
 * type-and-id header that other object types emit first. The nested MetaClass is one shared
 * instance that reports the type and builds new objects.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using LorlaRel.RTL;
using LorlaRel.NDK;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_MAPObjNone : LorlaRel.NDK.T_Object
    {
       /// <summary>
       /// No bytes are written here, so a none object adds nothing to the block.
       /// </summary>
       public override  void WriteObj(  LorlaRel.NDK.T_BlockObject _block )
       {
       }

        /// <inheritdoc/>
        public override LorlaRel.NDK.T_Object.MetaClass GetMetaClass()
        {
            return  T_MAPObjNone.MetaClass.fInstance ;
        }


        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        public T_MAPObjNone() : base()
        {

        }

        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : LorlaRel.NDK.T_Object.MetaClass
        {
            internal static readonly T_MAPObjNone.MetaClass fInstance ;

            static MetaClass()
            {
                fInstance = new T_MAPObjNone.MetaClass() ;
            }

            public MetaClass() : base()
            {

            }

            public static T_MAPObjNone.MetaClass Instance
            {
                get { return fInstance ; }
            }

            public override System.Type ActualType
            {
                get { return typeof( T_MAPObjNone ) ; }
            }

            public object @new()
            {
                return new T_MAPObjNone() ;
            }
        }
    }
}
