/*
 * Keeps network objects sorted by FObjectId for binary search. Add inserts at the position
 * FindItem reports and skips ids already present, and Get returns the stored object or null.
 */
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
    [StructLayout( LayoutKind.Auto,
                   CharSet        = CharSet.Auto )]
    public class DRAROVEL_NetworkObjectList : DRAROVEL_ObjectList
    {
        public void Add(
                         DRAROVEL_NetworkObject _obj
                         )
        {
        int i = 0 ;
          if ( !FindItem( _obj.FObjectId, ref i ) )
            Insert( i, _obj ) ;
        }

        /// <summary>
        /// Binary search; on a miss _ipos ends at the insertion point, e.g. ids 2, 5, 9 searched
        /// for 6 gives 2, before 9; an empty list gives 0.
        /// </summary>
        public bool FindItem(  uint _id ,
                                ref int _ipos
                                )
        {
          int                 L;
          int                 H;
          uint  V;
          bool   result ;

          result = false;
          _ipos = 0;
          L = 0;
          H = Count - 1;
          while ( L <= H )
              {
              _ipos = (H + L) / 2 ;
              V = (this[_ipos] as DRAROVEL_NetworkObject ).FObjectId ;
              if (V < _id)
                  {
                  L = _ipos + 1;
                  _ipos = L ;
                  }
              else if ( V > _id )
                  H = _ipos - 1 ;
              else
                  {
                      // found
                      result = true;
                      break;
                  }
          }

          return result ;
        }

        public DRAROVEL_NetworkObject Get (
                                           uint _id
                                           )
        {
        int i = 0;
        DRAROVEL_NetworkObject result ;

          if ( FindItem( _id, ref i ) )
            result = this[i] as DRAROVEL_NetworkObject ;
          else
            result = null;

          return result ;
        }

    }
}
