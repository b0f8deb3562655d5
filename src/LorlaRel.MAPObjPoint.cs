/*
 * Holds a single point with a symbol id and writes it to an object block. WriteObj emits the
 * type-and-id header, then the position, then the symbol id byte. The nested MetaClass is one
 * shared instance that reports the type and builds new objects.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using LorlaRel.RTL;
using LorlaRel.NDK;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_MAPObjPoint : LorlaRel.NDK.T_Object
    {
       public System.Drawing.Point Pos;
       /// <summary>
       /// Stored as one byte, so at most 256 distinct symbol ids fit.
       /// </summary>
       public byte nSymbolId;

        /// <inheritdoc/>
       public override  void WriteObj(  LorlaRel.NDK.T_BlockObject _block )
       {
           WriteObjTypeAndId(_block);

           // The coordinate form, compressed or full, follows IsCompressedType, as with the font
           // point object.
           _block.WriteIntCoord( Pos, IsCompressedType() );
           _block.WriteByte( nSymbolId );
       }

        /// <inheritdoc/>
        public override LorlaRel.NDK.T_Object.MetaClass GetMetaClass()
        {
            return  T_MAPObjPoint.MetaClass.fInstance ;
        }

        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        public T_MAPObjPoint() : base()
        {

        }

        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : LorlaRel.NDK.T_Object.MetaClass
        {
            internal static readonly T_MAPObjPoint.MetaClass fInstance ;

            static MetaClass()
            {
                fInstance = new T_MAPObjPoint.MetaClass() ;
            }

            public MetaClass() : base()
            {

            }

            public static T_MAPObjPoint.MetaClass Instance
            {
                get { return fInstance ; }
            }

            public override System.Type ActualType
            {
                get { return typeof( T_MAPObjPoint ) ; }
            }

            public object @new()
            {
                return new T_MAPObjPoint() ;
            }
        }
    }
}
