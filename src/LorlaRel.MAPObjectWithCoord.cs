/*
 * Adds two fields to T_Object: the location and size of an object's coordinate data. It overrides
 * no writing of its own, so WriteObj is whatever T_Object provides. The nested MetaClass is one
 * shared instance that reports the type and builds new objects.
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
    internal class T_MAPObjectWithCoord : LorlaRel.NDK.T_Object
    {
      /// <summary>
      /// Pointer to the block holding this object's coordinate data.
      /// </summary>
      public int nCoordBlockPtr;
      /// <summary>
      /// Size of that coordinate data; it is unsigned, so it cannot be negative.
      /// </summary>
      public uint nCoordDataSize;


        /// <inheritdoc/>
        public override LorlaRel.NDK.T_Object.MetaClass GetMetaClass()
        {
            return  T_MAPObjectWithCoord.MetaClass.fInstance ;
        }


        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        public T_MAPObjectWithCoord() : base()
        {

        }

        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : LorlaRel.NDK.T_Object.MetaClass
        {
            internal static readonly T_MAPObjectWithCoord.MetaClass fInstance ;

            static MetaClass()
            {
                fInstance = new T_MAPObjectWithCoord.MetaClass() ;
            }

            public MetaClass() : base()
            {

            }

            public static T_MAPObjectWithCoord.MetaClass Instance
            {
                get { return fInstance ; }
            }

            public override System.Type ActualType
            {
                get { return typeof( T_MAPObjectWithCoord ) ; }
            }

            public object @new()
            {
                return new T_MAPObjectWithCoord() ;
            }
        }
    }
}
