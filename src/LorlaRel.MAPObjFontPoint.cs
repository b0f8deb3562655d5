/*
 * Holds a point drawn with a font symbol and serializes it into an object block. WriteObj emits
 * the shared type-and-id header first. It then writes symbol number, size, style, the two colors,
 * rotation, the position and the font id, in a fixed order. That order of writes is the record
 * layout, so moving any call changes the bytes produced. The nested MetaClass is one shared
 * instance that reports the type and builds new objects.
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
    internal class T_MAPObjFontPoint : LorlaRel.NDK.T_Object
    {
      public byte       SymbolNo         ;
      public byte       SymbolSize       ;
      public ushort     SymbolStyle      ;
      public int        ForeColor        ;
      public int        BackColor        ;
      public ushort     Rotation         ;
      public System.Drawing.Point Pos    ;
      public byte       nFontId          ;

        /// <inheritdoc/>
       public override  void WriteObj(  LorlaRel.NDK.T_BlockObject _block )
       {
           WriteObjTypeAndId(_block);

           _block.WriteByte( SymbolNo );
           _block.WriteByte( SymbolSize );
           // SymbolStyle and Rotation are cast to short; the cast keeps the same 16 bits.
           _block.WriteInt16( (short ) SymbolStyle );

           // Each color goes out as three bytes, lowest first, and its top byte is dropped. For
           // example, 0x00112233 is written as 0x33, 0x22, 0x11.
           _block.WriteByte(  (byte) ( ForeColor       & 0xFF ) );
           _block.WriteByte(  (byte) ( (ForeColor>> 8) & 0xFF ) );
           _block.WriteByte(  (byte) ( (ForeColor>>16) & 0xFF ) );
           _block.WriteByte(  (byte) ( BackColor       & 0xFF ) );
           _block.WriteByte(  (byte) ( (BackColor>> 8) & 0xFF ) );
           _block.WriteByte(  (byte) ( (BackColor>>16) & 0xFF ) );

           _block.WriteInt16( (short) Rotation );

           // IsCompressedType decides whether the position is written in compressed or full
           // coordinate form.
           _block.WriteIntCoord( Pos, IsCompressedType() );

           _block.WriteByte(  nFontId );
        }

        /// <inheritdoc/>
        public override LorlaRel.NDK.T_Object.MetaClass GetMetaClass()
        {
            return  T_MAPObjFontPoint.MetaClass.fInstance ;
        }

        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        public T_MAPObjFontPoint() : base()
        {

        }

        /// <summary>
        ///   FOR INTERNAL USE.
        /// </summary>
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        public new class MetaClass : LorlaRel.NDK.T_Object.MetaClass
        {
            internal static readonly T_MAPObjFontPoint.MetaClass fInstance ;

            static MetaClass()
            {
                fInstance = new T_MAPObjFontPoint.MetaClass() ;
            }

            public MetaClass() : base()
            {

            }

            public static T_MAPObjFontPoint.MetaClass Instance
            {
                get { return fInstance ; }
            }

            public override System.Type ActualType
            {
                get { return typeof( T_MAPObjFontPoint ) ; }
            }

            public object @new()
            {
                return new T_MAPObjFontPoint() ;
            }
        }
    }
}
