namespace LorlaRel.NDK
{
 using System ;
 using System.Collections ;
 using System.Collections.Generic ;
 using System.Runtime.CompilerServices ;
 using System.Runtime.InteropServices ;
 using System.Runtime.Versioning ;

 using LorlaRel.RTL ;
 #region DRAROVEL_FieldList
   /// <summary>
   ///   Wrapper class for SortedList in DRAROVEL. Designed for proper enumerating,
   ///   sorting, and hashing. Indices are at least 32 bit wide. Contains
   ///   pairs of field|values structures (DRAROVEL_PairValue). Where value can
   ///   be any class derived from TObject.
   /// </summary>
   [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
   public class DRAROVEL_FieldList : DRAROVEL_ObjectList
   {
       #region utilities
       /// <summary>
       ///  Getting item.
       ///</summary>
       ///<param name="_field">
       ///  requested index
       ///</param>
       ///<returns>
       /// item for requested index.
       ///</returns>
       protected object getItem(
          int _field
       ) {
         int idx = 0 ;

         // A missing field yields Unassigned instead of null, so callers can tell an absent field
         // from one that holds null.
         if ( find( _field, ref idx ) )
           return ( base[ idx ] as T_Field ).FValue ;
         else
           return LorlaRel.RTL.__Global.Unassigned() ;
       }
       /// <summary>
       ///  Setting item.
       ///</summary>
       ///<param name="_field">
       ///  requested index.
       ///</param>
       ///<param name="_val">
       ///  value for requested index.
       ///</param>
       protected void setItem(
          int _field ,
          object _val
       ) {
         int idx = 0 ;

         if ( find( _field, ref idx ) )
           ( base[ idx ] as T_Field ).FValue = _val ;
         else {
           // Writing an empty value to a missing field adds nothing, so an unset field stays
           // absent instead of being stored as empty.
           if ( LorlaRel.RTL.__Global.VarIsEmpty( _val ) ) return ;
           // Inserting at the index from find keeps the list sorted by field number, which the
           // binary search in find requires.
           Insert( idx, new T_Field( _field, _val ) );
         }
       }
       /// <summary>
       ///  Find key in assorted list.
       ///</summary>
       ///<param name="_field">
       ///  key to find.
       ///</param>
       ///<param name="_index">
       ///  index to the (if found) field in the list; if not found, returns
       ///  the index where the new item should be inserted.
       ///</param>
       ///<returns>
       ///  True if found or False if index points to the place where the new
       ///  item should be inserted.
       ///</returns>
       protected bool find(
          int    _field ,
          ref int  _index
       ) {
         int l , u , m ;
         bool res ;

         res = false ;
         l = 0 ;
         u = Count - 1 ;
         while ( l <= u ) {
           m = ( l + u ) >> 1 ;
           // Binary search for the leftmost entry with this field number: on a match the upper
           // bound still moves left, so with duplicate keys the first one is found. Fields 2,5,5,9
           // searched for 5 give index 1.
           if ( ( base[ m ] as T_Field ).FField < _field )
             l = m + 1 ;
           else {
             u = m - 1 ;
             if ( ( base[ m ] as T_Field ).FField == _field ) {
               res = true ;
               l = m ;
             }
           }
         }
         // When nothing matches, l is the insertion point that keeps the list ascending; field 6
         // in 2,5,9 gives 2. An empty list gives 0.
         _index = l ;
         return res ;
       }
       #endregion utilities
       #region protected
       /// <inheritdoc/>
       protected override void Dispose()
       {
         // The list is cleared before the base disposes, so owned values are handled by Clear
         // first.
         Clear() ;
         base.Dispose() ;
       }
       #endregion protected

      #region public

       /// <summary>
       ///   Create an empty list.
       /// </summary>
       public DRAROVEL_FieldList()
       {
       }

       /// <summary>
       ///   Create an empty list.
       /// </summary>
       /// <param name="_ownsobjects">
       ///   True if the list owns its objects
       /// </param>
       public DRAROVEL_FieldList( bool _ownsobjects ) : base( _ownsobjects )
       {
       }

       /// <summary>
       ///   Add new item filled with data.
       /// </summary>
       /// <param name="_field">
       ///   field number
       /// </param>
       /// <param name="_val">
       ///   variable of any time
       /// </param>
       /// <returns>
       ///   Index returned from Add() procedure.
       /// </returns>
       public int Add(
         int _field ,
         object _val
       ) {
         int ret ;
         // Add appends without checking order or duplicates, so after adding out of order call
         // Sort before using the indexer, Exists or find.
         ret = Add( new T_Field( _field, _val ) ) ;
         return ret ;
       }

       /// <summary>
       ///  Insert an item to a particular position in list.
       /// </summary>
       /// <param name="_index">
       ///  destination position for item to be inserted
       /// </param>
       /// <param name="_field">
       ///  field number
       /// </param>
       /// <param name="_val">
       ///  variable (any object)
       /// </param>
      public void Insert( int _index ,
                          int _field ,
                          object _val
      ) {
          // Insert puts the item at the given position as is; a position that breaks the ascending
          // order makes later lookups unreliable.
          Insert( _index, new T_Field( _field, _val ) ) ;
      }

       /// <summary>
       ///   Sort the list of field|values structures.
       /// </summary>
       public void Sort()
       {
          // Sort restores the ascending field order that find depends on after Add or Insert.
          Sort( new TListSortCompare( __Global.compare_field_fun ) ) ;
       }

       /// <summary>
       ///  Returns True if given field (key) exists in a list.
       /// </summary>
       /// <param name="_field">
       ///  field name to be queried
       /// </param>
       /// <returns>
       ///  True if _field exists in list
       /// </returns>
       public bool Exists( int _field
       ) {
         int idx = 0 ;
         return find( _field, ref idx );
       }

       /// <summary>
       ///  Copy all elements to a given list.item with that key.
       /// </summary>
       /// <param name="_list">
       ///  list to be copied to.
       /// </param>
       public void CopyTo( DRAROVEL_FieldList _list )
       {
         _list.Clear() ;
         // Items go through Add in their current order, so the target is sorted only if this list
         // is.
         for ( int i = 0 ; i <= Count - 1 ; i++ ) {
           _list.Add( ( base[ i ] as T_Field ).FField, ( base[ i ] as T_Field ).FValue ) ;
         }
       }

       /// <inheritdoc/>
       [IndexerName( "Items" )]
       public object this[ int _field ]
       {
         get { return getItem( _field ) ; }
         set { setItem( _field, value ) ; }
       }
     #endregion public
   }
 #endregion DRAROVEL_FieldList

 #region DRAROVEL_Stack
   /// <summary>
   ///   Wrapper class for List in some addiional methods that mimic Queue<T>.
   /// </summary>
   [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
   public class DRAROVEL_Stack : DRAROVEL_List
   {
     #region public
       /// <summary>
       /// Assigns one class list to another by coping an items.
       /// </summary>
       /// <param name="_source">
       ///  source stack
       /// </param>
       public void Assign( DRAROVEL_Stack _source )
       {
         Clear() ;
         // Copying from index 0 upward keeps the source's last item on top in the copy as well.
         for ( int i = 0 ; i <= _source.Count - 1 ; i++ )
           Push( _source[ i ] ) ;
       }

       /// <summary>
       /// Put item on the end of the list.
       /// </summary>
       /// <param name="_item">
       ///  item to add
       /// </param>
       public void Push( object _item )
       {
         Add( _item ) ;
       }

       /// <summary>
       /// Returns item from end of list.
       /// </summary>
       /// <returns>
       ///  Last item on the list or null if list is empty.
       /// </returns>
       public object Top()
       {
         object result ;
         if ( IsEmpty() )
           result = null ;
         else
           result = Last() ;
         return result ;
       }

       /// <summary>
       /// Returns item from end of list and removes it.
       /// </summary>
       /// <returns>
       ///  Last item on the list or null if list is empty.
       /// </returns>
       public object Pop()
       {
         object result ;
         if ( IsEmpty() )
           result = null ;
         else {
           result = Last() ;
           // Last item is read before deleting it; reversing the two would return the element
           // below it.
           Delete( Count - 1 ) ;
         }
         return result ;
       }

       /// <summary>
       ///   Check if is List Empty.
       /// </summary>
       /// <returns>
       ///   True if list is empty.
       /// </returns>
       public bool IsEmpty()
       {
         return Count == 0 ;
       }
     #endregion public
   }
 #endregion DRAROVEL_Stack

 #region DRAROVEL_StackInteger
   [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
   public class DRAROVEL_StackInteger : DRAROVEL_Stack
   {
     #region public
       /// <summary>
       /// The int is boxed into the object stack; Top and Pop unbox it and assume only ints were
       /// pushed.
       /// </summary>
       public void Push( int _item )
       {
         base.Push( _item ) ;
       }

       public new int Top()
       {
         object ret ;
         ret = base.Top() ;
         // An empty stack gives 0, the same as a pushed 0, so check IsEmpty when 0 is a valid
         // value.
         if ( ret != null )
           return ( int )ret ;
         else
           return 0 ;
       }

       public new int Pop()
       {
         object ret ;
         ret = base.Pop() ;
         if ( ret != null )
           return ( int )ret ;
         else
           return 0 ;
       }
     #endregion public
   }
 #endregion DRAROVEL_StackInteger

 #region DRAROVEL_HashStr
   /// <summary>
   /// Element of hash list.
   /// </summary>
   public struct DRAROVEL_HashStrItem
   {
     internal string Item ;
     internal string Data ;
   }

   /// <summary>
   /// Hash list.
   /// </summary>
   public struct DRAROVEL_HashStr
   {
     internal int Count ;
     internal DRAROVEL_HashStrItem[] Items ;
   }

   /// <summary>
   /// Class for hashing string-string information. Designed for faster search.
   /// </summary>
   [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
   public partial class DRAROVEL_HashStringList
   {
       private int[] FTable ;
       private DRAROVEL_HashStr[] FHash ;
       private uint FMask ;
       private int FLevel ;
       private bool FInitialized ;
       private bool FCaseSensitive ;
       private bool FFastAdding ;

     #region utils
       private string get_item( string _item )
       {
         int ind, item ;
         // A missing key reads as an empty string, the same as a key stored with empty data; use
         // Find to tell them apart.
         if ( !FindItem( _item, out ind, out item ) )
           return "" ;
         else
           return FHash[ ind ].Items[ item ].Data ;
       }

       private void set_item( string _item, string _data )
       {
         int ind, item ;
         // When the key is missing, it is added with the given data through Add.
         if ( !FindItem( _item, out ind, out item ) )
           Add( _item, _data ) ;
         else
           FHash[ ind ].Items[ item ].Data = _data ;
       }

       //sets list sized
       private void SetHashing( int _val )
       {
         // The new value is compared with the stored bucket count, not the exponent, so setting
         // the same exponent twice reallocates again.
         if ( _val != FLevel )
         {
           // The bucket count is always a power of two, at least 2^8 = 256; HashLevel = 10 gives
           // 1024 buckets and a mask of 1023.
           FLevel = ( int )LorlaRel.RTL.__Global.Trunc( Math.Pow( 2, LorlaRel.RTL.__Global.Max( 8, _val ) ) ) ;
           LorlaRel.RTL.__Global.SetLength( ref FHash, FLevel ) ;
           // With a power-of-two count, masking a hash with count - 1 always yields a valid bucket
           // index.
           FMask = ( uint )( FLevel - 1 ) ;
         }
       }

       /// @return Hash code of string _Item
       protected int HashFor( string _item )
       {
         string ptr ;

         if ( FCaseSensitive )
           ptr = _item ;
         else
           ptr = LorlaRel.RTL.__Global.UpperCase( _item ) ;

         // Without case sensitivity the key is upper-cased first, so "abc" and "ABC" land in the
         // same bucket. GetHashCode can be negative, but the mask clears the sign bit.
         return ptr.GetHashCode() & ( int )FMask ;
       }

     #endregion utils
     #region public

       /// <summary>
       ///   Add new item filled with data.
       /// </summary>
       /// <param name="_item">
       ///   key to be associated data with
       /// </param>
       /// <param name="_data">
       ///   variable of any time
       /// </param>
       /// <returns>
       ///   Added value.
       /// </returns>
       public string Add(
         string _item ,
         string _data
       ) {
         int tmp_ind , tmp_item ;
         string result = null ;
         // With FastAdding set, no lookup happens, so adding an existing key stores a second entry
         // instead of replacing the data.
         if ( !FFastAdding && FindItem( _item, out tmp_ind, out tmp_item ) )
           FHash[ tmp_ind ].Items[ tmp_item ].Data = _data ;
         else {
           tmp_ind = HashFor( _item ) ;
           result = AddItem( tmp_ind, _item, _data ) ;
         }
         return result ;
       }

       /// <summary>
       ///   Remove item from list.
       /// </summary>
       ///  <param name="_item">
       ///  key to be removed
       /// </param>
       /// <returns>
       ///   Removed object for a given key.
       /// </returns>
       public string Remove(
         string _item
       ) {
         int ind, item ;
         string result = "" ;
         if ( FindItem( _item, out ind, out item ) )
           result = DeleteItem( ind, item );
         return result ;
       }

       /// <summary>
       ///   For each item execute given procedure.
       /// </summary>
       /// <param name="_proc">
       ///   procedure to be executed.
       /// </param>
       /// <returns>
       ///   Return False if at any step  procedure returned False;
       ///   otherwise return True;
       /// </returns>
       public bool ForEach( DRAROVEL_HashStrProc _proc
       ) {
         return ForEach( _proc, ( object )null ) ;
       }

       /// <summary>
       ///   Clear the contents of the list.
       /// </summary>
       public void Clear()
       {
         for ( int i = 0 ; i <= FLevel - 1 ; i++ ) {
           // Entries are deleted from the end toward the start, so positions still to be deleted
           // keep their indices.
           for ( int j = FHash[ i ].Count - 1 ; j >= 0 ; j-- ) {
             DeleteItem( i, j ) ;
           }
           // The count and array are reset after the loop, so every bucket ends empty even if
           // DeleteItem leaves anything behind.
           FHash[ i ].Count = 0 ;
           FHash[ i ].Items = null ;
         }
       }

       /// <summary>
       ///    Get data associated with a key.
       /// </summary>
       /// <param name="_item">
       ///   key to be queried
       /// </param>
       /// <param name="_data">
       ///   data associated with a key
       /// </param>
       /// <returns>
       ///   True if key was found
       /// </returns>
       public bool Find( string _item ,
                         out string _data
       ) {
         int ind, item ;
         bool result = FindItem( _item, out ind, out item ) ;
         if ( result )
           _data = FHash[ ind ].Items[ item ].Data ;
         else
           _data = "" ;
         return result ;
       }
     #endregion public
     #region properties
       /// <summary>
       ///   Way of reallocating the list of tables. Should be set, ((HashList.Count/HashLevel) = 1).
       /// </summary>
       public int HashLevel
       {
         get { return FLevel ; }
         set { SetHashing( value ) ; }
       }

       [IndexerName( "Data" )]
       public string this[ string _item ]
       {
         get { return get_item( _item ) ; }
         set { set_item( _item, value ) ; }
       }

       /// <summary>
       ///   Case sensitiveness of the hash list.
       /// </summary>
       public bool CaseSensitive
       {
         get { return FCaseSensitive ; }
         set { FCaseSensitive = value ; }
       }

       public bool FastAdding
       {
         get { return FFastAdding ; }
         set { FFastAdding = value ; }
       }
     #endregion properties
   }
 #endregion DRAROVEL_HashStr

 #region DRAROVEL_Hash
   /// <summary>
   /// Element of the hash list.
   /// </summary>
   public struct DRAROVEL_HashItem
   {
     internal object Item ;
     internal object Data ;
   }

   /// <summary>
   /// Hash list.
   /// </summary>
   public struct DRAROVEL_Hash
   {
     internal int Count ;
     internal DRAROVEL_HashItem[] Items ;
   }

   /// <summary>
   /// Class for hashing object-object information. Designed for faster search.
   /// </summary>
   [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
   public partial class DRAROVEL_HashList
   {
       private int[] FTable ;
       private DRAROVEL_Hash[] FHash ;
       private uint FMask ;
       private int FLevel ;
       private bool FInitialized ;
       private bool FFastAdding ;

     #region utils
       private object get_item( object _item )
       {
         int ind, item ;
         // A missing key reads as null, the same as a key stored with null data.
         if ( !FindItem( _item, out ind, out item ) )
           return null ;
         else
           return FHash[ ind ].Items[ item ].Data ;
       }

       private void set_item( object _item, object _data )
       {
         int ind, item ;
         if ( !FindItem( _item, out ind, out item ) )
           Add( _item, _data ) ;
         else
           FHash[ ind ].Items[ item ].Data = _data ;
       }

       private void SetHashing( int _val )
       {
         if ( _val != FLevel )
         {
           FLevel = ( int )LorlaRel.RTL.__Global.Trunc( Math.Pow( 2, LorlaRel.RTL.__Global.Max( 8, _val ) ) ) ;
           LorlaRel.RTL.__Global.SetLength( ref FHash, FLevel ) ;
           FMask = ( uint )( FLevel - 1 ) ;
         }
       }

       //Hash code of string _item
       protected int HashFor( object _item )
       {
         string ptr ;
         int result ;
         int i ;

         // Keys are hashed by their string form, so two objects with the same text share a bucket.
         ptr = __Global.VarToString( _item ) ;
         result = 0 ;
         i = __Global.StringFirst() ;
           while ( i <= __Global.StringLast( ptr ) ) {
             // Each character is mixed with the low byte of the running value and looked up in
             // FTable; 0xFF keeps the index within 0..255.
             int chr = ( ptr[ i ] ^ result ) & 0x000000FF ;
             result = ( result >> 8 ) ^ FTable[ chr ] ;
             i++ ;
           }

         // Masking with the bucket count - 1 gives a valid bucket index and clears the sign bit.
         result = result & ( int )FMask ;
         return result ;
       }
     #endregion utils
     #region public
       /// <summary>
       ///   Add new item filled with data.
       /// </summary>
       /// <param name="_item">
       ///   key to be associated data with
       /// </param>
       /// <param name="_data">
       ///   variable of any time
       /// </param>
       /// <returns>
       ///   Added value.
       /// </returns>
       public object Add(
         object _item ,
         object _data
       ) {
         int tmp_ind , tmp_item ;

         // Unlike the string list, adding an existing key aborts instead of updating the data.
         if ( !FFastAdding ) {
           // On a miss, FindItem's tmp_ind is the bucket AddItem receives.
           if ( FindItem( _item, out tmp_ind, out tmp_item ) )
             LorlaRel.RTL.__Global.Abort() ;
         }
         else
           tmp_ind = HashFor( _item ) ;

         return AddItem( tmp_ind, _item, _data ) ;
       }

       /// <summary>
       ///   Remove item from list.
       /// </summary>
       ///  <param name="_item">
       ///  key to be removed
       /// </param>
       /// <returns>
       ///   Removed object for a given key.
       /// </returns>
       public object Remove(
         object _item
       ) {
         int ind, item ;
         object result = null ;
         if ( FindItem( _item, out ind, out item ) )
           result = DeleteItem( ind, item );
         return result ;
       }

       /// <summary>
       ///   For each item execute given procedure.
       /// </summary>
       /// <param name="_proc">
       ///   procedure to be executed.
       /// </param>
       /// <returns>
       ///   Return False if at any step  procedure returned False;
       ///   otherwise return True;
       /// </returns>
       public bool ForEach( DRAROVEL_HashProc _proc
       ) {
         return ForEach( _proc, ( object )null ) ;
       }

       /// <summary>
       ///   Clear the contents of the list.
       /// </summary>
       public void Clear()
       {
         for ( int i = 0 ; i <= FLevel - 1 ; i++ ) {
           for ( int j = FHash[ i ].Count - 1 ; j >= 0 ; j-- ) {
             DeleteItem( i, j ) ;
           }
           FHash[ i ].Count = 0 ;
           FHash[ i ].Items = null ;
         }
       }

       /// <summary>
       ///   Clear the contents of the list and free contained objects.
       /// </summary>
       public void ClearAndFree()
       {
         for ( int i = 0 ; i <= FLevel - 1 ; i++ ) {
           for ( int j = FHash[ i ].Count - 1 ; j >= 0 ; j-- ) {
             // For each remaining count, the whole Items array is scanned, but after the first
             // pass every Data is null, so later passes free nothing.
             int len = FHash[ i ].Items != null ? FHash[ i ].Items.Length : 0 ;
             for ( int k = 0 ; k <= len - 1 ; k++ )
               if ( FHash[ i ].Items[ k ].Data != null )
               {
                 // Only the data objects are freed; keys stay untouched and Items stays allocated
                 // while Count is set to 0.
                 __Global.FreeObject( ref FHash[ i ].Items[ k ].Data ) ;
                 FHash[ i ].Items[ k ].Data = null ;
               }
           }
           FHash[ i ].Count = 0 ;
         }
       }

       /// <summary>
       ///    Get data associated with a key.
       /// </summary>
       /// <param name="_item">
       ///   key to be queried
       /// </param>
       /// <param name="_data">
       ///   data associated with a key
       /// </param>
       /// <returns>
       ///   True if key was found
       /// </returns>
       public bool Find( object _item ,
                         out object _data
       ) {
         int ind, item ;
         bool result = FindItem( _item, out ind, out item ) ;
         if ( result )
           _data = FHash[ ind ].Items[ item ].Data ;
         else
           _data = null ;
         return result ;
       }
     #endregion public
     #region properties
       /// <summary>
       ///   Way of reallocating the list of tables. Should be set, ((HashList.Count/HashLevel) = 1).
       /// </summary>
       public int HashLevel
       {
         get { return FLevel ; }
         set { SetHashing( value ) ; }
       }

       [IndexerName( "Data" )]
       public object this[ object _item ]
       {
         get { return get_item( _item ) ; }
         set { set_item( _item, value ) ; }
       }

       public bool FastAdding
       {
         get { return FFastAdding ; }
         set { FFastAdding = value ; }
       }
     #endregion properties
   }
 #endregion DRAROVEL_HashList

 #region DRAROVEL_PasswordList

   /// <summary>
   ///   Password holder for connection strings.
   /// </summary>
   [StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
   public class DRAROVEL_PasswordList : DRAROVEL_ThreadClass
   {
     // holding list
     private DRAROVEL_StringList FPasswords ;

     /// <summary>
     /// The password list is freed through an object reference because FreeObject takes one; the
     /// result is written back so the field holds what FreeObject left.
     /// </summary>
     protected override void doDestroy()
     {
       object obj = FPasswords ;
       __Global.FreeObject( ref obj ) ;
       FPasswords = ( DRAROVEL_StringList )obj ;
       // Own fields go first, then the base thread class tears down.
       base.doDestroy() ;
     }

     public DRAROVEL_PasswordList()
     {
       FPasswords = new DRAROVEL_StringList() ;
     }

     /// <summary>
     ///   Clear all passwords.
     /// </summary>
     public void Clear()
     {
       // Every access holds the thread lock; try/finally releases it even if the list call throws.
       LockThread() ;
       try {
         FPasswords.Clear() ;
       }
       finally {
         UnlockThread() ;
       }
     }

     /// <summary>
     ///   Merge passwords from another list.
     /// </summary>
     /// <param name="_lst">
     ///   PasswordList to be merged
     /// </param>
     public void Merge( DRAROVEL_PasswordList _lst )
     {
       string val ;

       // Merging null does nothing and takes no lock.
       if ( _lst == null )
         return ;
       LockThread() ;
       try {
         // Only this list is locked; reading _lst.FPasswords does not take _lst's lock.
         for ( int i = 0 ; i <= _lst.FPasswords.Count - 1 ; i++ )
         {
           val = _lst.FPasswords.get_Names( i ) ;
           // Existing names are overwritten with the other list's values, and new names are added.
           FPasswords.set_Values( val, _lst.FPasswords.get_Values( val ) ) ;
         }
       }
       finally {
         UnlockThread() ;
       }
     }

     /// <summary>
     ///   Adds password.
     /// </summary>
     /// <param name="_name">
     ///   name of* the list
     /// </param>
     /// <param name="_key">
     ///   key
     /// </param>
     /// <param name="_value">
     ///   password
     /// </param>
     public void Add( string _name ,
                      string _key ,
                      string _value
     ) {
       LockThread() ;
       try {
         // An empty password is never stored, so a name and key pair never holds an empty value.
         if ( !__Global.IsStringEmpty( _value ) )
           FPasswords.set_Values( LorlaRel.RTL.__Global.UpperCase( _name + "|" + _key ), _value ) ;
       }
       finally {
         UnlockThread() ;
       }
     }


     /// <summary>
     ///   Get specific password from list.
     /// </summary>
     /// <param name="_name">
     ///   name of* the list
     /// </param>
     /// <param name="_key">
     ///   key
     /// </param>
     public string Get( string _name ,
                        string _key
     ) {
       LockThread() ;
       try {
         // Uses the same upper-cased NAME|KEY form as Add; any change to it must be applied to all
         // three methods.
         return FPasswords.get_Values( LorlaRel.RTL.__Global.UpperCase( _name + "|" + _key ) ) ;
       }
       finally {
         UnlockThread() ;
       }
     }

     /// <summary>
     ///   Check specific password from list.
     /// </summary>
     /// <param name="_name">
     ///   name of* the list
     /// </param>
     /// <param name="_key">
     ///   key
     /// </param>
     /// <param name="_value">
     ///   password
     /// </param>
     /// <returns>
     ///   returns if password is on the list
     /// </returns>
     public bool Check(
                       string _name ,
                       string _key ,
                       string _value
     ) {
       LockThread() ;
       try {
         // The comparison is case-sensitive, and only the name and key are upper-cased.
         return FPasswords.get_Values( LorlaRel.RTL.__Global.UpperCase( _name + "|" + _key ) ) == _value ;
       }
       finally {
         UnlockThread() ;
       }
     }
   }
 #endregion DRAROVEL_PasswordList
}
