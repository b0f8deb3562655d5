namespace LorlaRel.NDK
{
   using System;
   using System.Collections;
   using System.Runtime.InteropServices;

   /// <summary>
   /// Enumerator of DRAROVEL_CSAbstractList: walks the list by index, reading each item through
   /// the list's locked indexer.
   /// </summary>
   [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
   public class DRAROVEL_CSAbstractListEnumerator : IEnumerator
   {
      private readonly DRAROVEL_CSAbstractList FList ;
      private int FIndex ;

      /// <summary>
      /// Create an enumerator placed before the first item.
      /// </summary>
      /// <param name="_list">list to be walked</param>
      public DRAROVEL_CSAbstractListEnumerator(
         DRAROVEL_CSAbstractList _list
      )
      {
         FList  = _list ;
         FIndex = -1 ;
      }

      /// <summary>
      /// Move to the next item.
      /// </summary>
      /// <returns>
      /// False once the end of the list is passed.
      /// </returns>
      public bool MoveNext()
      {
         if ( FIndex < FList.Count() )
            FIndex++ ;
         return FIndex < FList.Count() ;
      }

      /// <summary>
      /// Go back before the first item.
      /// </summary>
      public void Reset()
      {
         FIndex = -1 ;
      }

      /// <summary>
      /// Current item.
      /// </summary>
      public object Current
      {
         get
         {
            if ( ( FIndex < 0 ) || ( FIndex >= FList.Count() ) )
               throw new InvalidOperationException() ;
            return FList[ FIndex ] ;
         }
      }
   }
}
