/*
 * Keeps a table of 4-byte object offsets on disk, addressed by 1-based object id, and writes it
 * through the block object poIDBlock. SetObjPtr places the block at entry (id - 1) * 4, tracks the
 * highest id written in nMaxId, and writes the offset. Close commits the block, frees it, clears
 * the file name and closes the base stream. doDestroy frees the block without committing it.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using LorlaRel.RTL;
using LorlaRel.NDK;

#pragma warning disable 1591

namespace LorlaRel.NDK
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class T_IDFile : DRAROVEL_BufferedFileStream
    {
         internal string          pszFname      ;
         internal T_BlockRaw      poIDBlock     ;
         internal DRAROVEL_BufferedFileStream fp   ;
         internal int             nBlockSize    ;
         /// <summary>
         /// Highest object id written so far; SetObjPtr compares each new id's block against this
         /// one's block.
         /// </summary>
         internal int             nMaxId        ;
         internal T_TABAccess     eAccessMode   ;


         /// <inheritdoc/>
         protected override void doDestroy()
         {
             Object selftmp_poIDBlock ;

             // FreeObject takes an Object by reference, so the field goes through a temporary and
             // is read back; any change FreeObject makes to the reference then reaches poIDBlock.
             selftmp_poIDBlock = (Object) ( poIDBlock ) ;
             __Global.FreeObject( ref selftmp_poIDBlock ) ;
             poIDBlock = (T_BlockRaw) selftmp_poIDBlock ;

             base.doDestroy();
         }

         /// <summary>
         ///   Set the offset in Mapinfo file for specified object .
         /// </summary>
         /// <param name="_nObjId">
         ///   object id
         /// </param>
         /// <param name="_nObjPtr">
         ///   offset
         /// </param>
         public void SetObjPtr( int _nObjId, int _nObjPtr )
         {
             if ( poIDBlock == null )
                 return;

             // Ids are 1-based; zero or negative ids are ignored silently.
             if ( _nObjId < 1 )
                 return;

             // Block indexes come from byte offset / block size, truncated. For example, with
             // nBlockSize 512 and nMaxId 200: (199 * 4) / 512 = 1.55, so maxblock is 1. Id 300
             // gives 1196 / 512 = 2.33, so objblock is 2.
             int maxblock = (int)LorlaRel.RTL.__Global.Trunc( (nMaxId - 1) * 4.0 / nBlockSize ) ;
             int objblock = (int)LorlaRel.RTL.__Global.Trunc( (_nObjId - 1) * 4.0 / nBlockSize ) ;

             // The second argument to GotoByteInFile is true only when ids have been written and
             // the target entry lies in a block no later than the last written one. In the example
             // above, id 300 is past maxblock and gets false.
             if ( nMaxId > 0 && objblock <= maxblock )
                 poIDBlock.GotoByteInFile( (_nObjId - 1) * 4, true,  false ) ;
             else
                 poIDBlock.GotoByteInFile( (_nObjId - 1) * 4, false, false ) ;

             // nMaxId is raised before the write, so later calls measure against this id's block.
             nMaxId = Math.Max( nMaxId, _nObjId );

              poIDBlock.WriteInt32( _nObjPtr );
         }

         /// <summary>
         ///   Close file.
         /// </summary>
         public void Close(  )
         {
             Object selftmp_poIDBlock ;

             if (fp == null)
                return;

             // The block is committed before it is freed, so its buffered entries are written out
             // first.
             poIDBlock.CommitToFile();
             selftmp_poIDBlock = (Object) ( poIDBlock ) ;
             __Global.FreeObject( ref selftmp_poIDBlock ) ;
             poIDBlock = (T_BlockRaw) selftmp_poIDBlock ;

             pszFname = "";

             base.Close() ;
         }
    }
}
