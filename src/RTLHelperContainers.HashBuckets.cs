namespace LorlaRel.NDK
{
  using System;

  // Bucket handling of the hash lists (the other pieces are in RTLHelperContainers.cs). A
  // bucket keeps its items in Items[0 .. Count-1]; Items always has room for one more item, so
  // the slot that FindItem returns for a missing key can be written without effect.

  public partial class DRAROVEL_HashStringList
  {
       /// <summary>
       ///   Create an empty, case insensitive list with 2^8 buckets.
       /// </summary>
       public DRAROVEL_HashStringList()
       {
         FCaseSensitive = false ;
         FFastAdding    = false ;
         SetHashing( 8 ) ;
         FInitialized   = true ;
       }

       // Makes room in bucket _ind for one item beyond Count.
       private void reserve( int _ind )
       {
         int len = FHash[ _ind ].Items != null ? FHash[ _ind ].Items.Length : 0 ;
         if ( FHash[ _ind ].Count >= len )
           Array.Resize( ref FHash[ _ind ].Items, len == 0 ? 4 : len * 2 ) ;
       }

       /// <summary>
       ///   Find a key. On success _ind and _item locate it; otherwise _ind is the bucket of the
       ///   key and _item the free slot after the last item of that bucket.
       /// </summary>
       protected bool FindItem( string _item, out int _ind, out int _itm )
       {
         _ind = HashFor( _item ) ;
         for ( int i = 0 ; i < FHash[ _ind ].Count ; i++ )
         {
           string key = FHash[ _ind ].Items[ i ].Item ;
           bool same = FCaseSensitive
                         ? ( key == _item )
                         : ( LorlaRel.RTL.__Global.CompareText( key, _item ) == 0 ) ;
           if ( same )
           {
             _itm = i ;
             return true ;
           }
         }
         reserve( _ind ) ;
         _itm = FHash[ _ind ].Count ;
         return false ;
       }

       /// <summary>
       ///   Append an item to bucket _ind.
       /// </summary>
       /// <returns>
       ///   The data added.
       /// </returns>
       protected string AddItem( int _ind, string _item, string _data )
       {
         reserve( _ind ) ;
         int i = FHash[ _ind ].Count ;
         FHash[ _ind ].Items[ i ].Item = _item ;
         FHash[ _ind ].Items[ i ].Data = _data ;
         FHash[ _ind ].Count = i + 1 ;
         return _data ;
       }

       /// <summary>
       ///   Remove item _itm of bucket _ind.
       /// </summary>
       /// <returns>
       ///   The data of the removed item.
       /// </returns>
       protected string DeleteItem( int _ind, int _itm )
       {
         string result = FHash[ _ind ].Items[ _itm ].Data ;
         int last = FHash[ _ind ].Count - 1 ;
         if ( _itm < last )
           Array.Copy( FHash[ _ind ].Items, _itm + 1, FHash[ _ind ].Items, _itm, last - _itm ) ;
         FHash[ _ind ].Items[ last ] = default( DRAROVEL_HashStrItem ) ;
         FHash[ _ind ].Count = last ;
         return result ;
       }

       /// <summary>
       ///   For each item execute given procedure, until it returns False.
       /// </summary>
       /// <param name="_proc">
       ///   procedure to be executed
       /// </param>
       /// <param name="_param">
       ///   parameter passed to every call
       /// </param>
       /// <returns>
       ///   False if the procedure returned False; otherwise True.
       /// </returns>
       public bool ForEach( DRAROVEL_HashStrProc _proc, object _param )
       {
         for ( int i = 0 ; i < FLevel ; i++ )
           for ( int j = 0 ; j < FHash[ i ].Count ; j++ )
             if ( !_proc( FHash[ i ].Items[ j ].Item, FHash[ i ].Items[ j ].Data, _param ) )
               return false ;
         return true ;
       }
  }

  public partial class DRAROVEL_HashList
  {
       /// <summary>
       ///   Create an empty list with 2^8 buckets.
       /// </summary>
       public DRAROVEL_HashList()
       {
         uint c ;

         // Table of the CRC-32 (polynomial 0xEDB88320) used by HashFor.
         FTable = new int[ 256 ] ;
         for ( uint n = 0 ; n < 256 ; n++ )
         {
           c = n ;
           for ( int k = 0 ; k < 8 ; k++ )
             c = ( c & 1 ) != 0 ? 0xEDB88320u ^ ( c >> 1 ) : c >> 1 ;
           FTable[ n ] = unchecked( (int)c ) ;
         }

         FFastAdding  = false ;
         SetHashing( 8 ) ;
         FInitialized = true ;
       }

       // Makes room in bucket _ind for one item beyond Count.
       private void reserve( int _ind )
       {
         int len = FHash[ _ind ].Items != null ? FHash[ _ind ].Items.Length : 0 ;
         if ( FHash[ _ind ].Count >= len )
           Array.Resize( ref FHash[ _ind ].Items, len == 0 ? 4 : len * 2 ) ;
       }

       /// <summary>
       ///   Find a key; keys are equal when their string forms are equal (the form they are
       ///   hashed by). On success _ind and _item locate the key; otherwise _ind is the bucket of
       ///   the key and _item the free slot after the last item of that bucket.
       /// </summary>
       protected bool FindItem( object _item, out int _ind, out int _itm )
       {
         string key = __Global.VarToString( _item ) ;

         _ind = HashFor( _item ) ;
         for ( int i = 0 ; i < FHash[ _ind ].Count ; i++ )
         {
           if ( __Global.VarToString( FHash[ _ind ].Items[ i ].Item ) == key )
           {
             _itm = i ;
             return true ;
           }
         }
         reserve( _ind ) ;
         _itm = FHash[ _ind ].Count ;
         return false ;
       }

       /// <summary>
       ///   Append an item to bucket _ind.
       /// </summary>
       /// <returns>
       ///   The data added.
       /// </returns>
       protected object AddItem( int _ind, object _item, object _data )
       {
         reserve( _ind ) ;
         int i = FHash[ _ind ].Count ;
         FHash[ _ind ].Items[ i ].Item = _item ;
         FHash[ _ind ].Items[ i ].Data = _data ;
         FHash[ _ind ].Count = i + 1 ;
         return _data ;
       }

       /// <summary>
       ///   Remove item _itm of bucket _ind; the data object is not freed.
       /// </summary>
       /// <returns>
       ///   The data of the removed item.
       /// </returns>
       protected object DeleteItem( int _ind, int _itm )
       {
         object result = FHash[ _ind ].Items[ _itm ].Data ;
         int last = FHash[ _ind ].Count - 1 ;
         if ( _itm < last )
           Array.Copy( FHash[ _ind ].Items, _itm + 1, FHash[ _ind ].Items, _itm, last - _itm ) ;
         FHash[ _ind ].Items[ last ] = default( DRAROVEL_HashItem ) ;
         FHash[ _ind ].Count = last ;
         return result ;
       }

       /// <summary>
       ///   For each item execute given procedure, until it returns False.
       /// </summary>
       /// <param name="_proc">
       ///   procedure to be executed
       /// </param>
       /// <param name="_param">
       ///   parameter passed to every call
       /// </param>
       /// <returns>
       ///   False if the procedure returned False; otherwise True.
       /// </returns>
       public bool ForEach( DRAROVEL_HashProc _proc, object _param )
       {
         for ( int i = 0 ; i < FLevel ; i++ )
           for ( int j = 0 ; j < FHash[ i ].Count ; j++ )
             if ( !_proc( FHash[ i ].Items[ j ].Item, FHash[ i ].Items[ j ].Data, _param ) )
               return false ;
         return true ;
       }
  }
}
