using System;
using System.IO;
using System.Runtime.InteropServices;

using LorlaRel.NDK;
using LorlaRel.RTL;
namespace LorlaRel.NDK {
	/// <summary>
	/// Represents a single page item in the R-Tree file
	/// </summary>
	public struct DRAROVEL_RTreeItem {
	/// <summary>
	/// Area coverage in the item.
	/// </summary>
		internal DRAROVEL_Extent Extent ;
	/// <summary>
	/// UID of item (-1 if no item stored).
	/// </summary>
		internal int Uid ;

       /*---------------------------------------------------------------------------
		 //  NDK private section
		 ---------------------------------------------------------------------------*/

		internal static int SizeOf(){
			  // Each item is four 8-byte doubles plus a 4-byte Uid, so 36 bytes. Fourteen of them
			  // plus the 8-byte page prefix make exactly 512 bytes.
			  int result = Marshal.SizeOf(typeof(double))*4+Marshal.SizeOf(typeof(int));
			  return result;
		}

		internal void BytesToStructure( byte[] _bytes, int _offset )
		{
			  int _idx = _offset;
			  // The field order XMin, YMin, XMax, YMax, Uid is the on-disk layout and must match
			  // StructureToBytes. Each step below advances by 8 bytes, the size of a double.
			  Extent.XMin = BitConverter.ToDouble(_bytes,_idx);
			  _idx += 8 ;
			  Extent.YMin = BitConverter.ToDouble(_bytes,_idx);
			  _idx += 8 ;
			  Extent.XMax = BitConverter.ToDouble(_bytes,_idx);
			  _idx += 8 ;
			  Extent.YMax = BitConverter.ToDouble(_bytes,_idx);
			  _idx += 8 ;
			  // The Uid is the last 4 bytes of the 36-byte item, at offset 32 from _offset.
			  Uid = BitConverter.ToInt32(_bytes,_idx);
		}

		internal byte[] StructureToBytes()
		{
			     byte[] bts = default(byte[]);
			     int idx = default(int);
			     byte[] result=default(byte[]);
			  LorlaRel.RTL.__Global.SetLength<byte>( ref result, SizeOf()  );
			  bts = BitConverter.GetBytes(Extent.XMin);
			  idx = 0 ;
			  Buffer.BlockCopy(bts, 0, result, idx, 8);
			  idx = 8 ;
			  bts = BitConverter.GetBytes(Extent.YMin);
			  Buffer.BlockCopy(bts, 0, result, idx, 8 );
			  idx += 8 ;
			  bts = BitConverter.GetBytes(Extent.XMax);
			  Buffer.BlockCopy(bts, 0, result, idx, 8 );
			  idx += 8 ;
			  bts = BitConverter.GetBytes(Extent.YMax);
			  Buffer.BlockCopy(bts, 0, result, idx, 8 );
			  idx += 8 ;
			  // The Uid is written low byte first, independent of BitConverter, so it lands at
			  // bytes 32 to 35 of the block.
			  result[idx+0] = (byte)((Uid)& 0xFF);
			  result[idx+1] = (byte)((Uid >> 8)& 0xFF);
			  result[idx+2] = (byte)((Uid >> 16)& 0xFF);
			  result[idx+3] = (byte)((Uid >> 24)& 0xFF);
			  return result;
		}
	}

	/// <summary>
	/// Represents a header structure stored in the first page of the R-Tree 
	/// file.
	/// Do not use this class directly!
	/// </summary>
	public struct DRAROVEL_RTreeHeader
	{
 	/// <summary>
 	/// Holds value of Magic word.
 	/// </summary>
 		internal int Magic;
 	/// <summary>
 	/// Holds value of Version of file structure.
 	/// </summary>
 		internal int Version; 
 		
 	/// <summary>
 	/// Holds value of Subversion of file structure.
 	/// </summary>
 		internal int Subversion;
 	/// <summary>
 	/// Holds value of Copyright text.
 	/// </summary>
 		internal String Copyright;
 	/// <summary>
 	/// Holds value of Flag if index is valid.
 	/// </summary>
 		internal int Commited;
 	/// <summary>
 	/// Holds value of Number of pages stored.
 	/// </summary>
 		internal int PageCount;
 	/// <summary>
 	/// Holds value of Number of items stored.
 	/// </summary>
 		internal int ItemCount;
 	/// <summary>
 	/// Holds value of Last free page.
 	/// </summary>
 		internal int LastFree;
 	/// <summary>
 	/// Holds value of Page number of the  entry.<br />
 	/// Usually it is the first page.  
 	/// </summary>
 		internal int Root;
 	/// <summary>
 	/// Holds value of Additional 224 bytes reserved for further use.
 	/// </summary>
 		internal byte[] Gap;
 		
 		/// <summary>
 		/// Clear all values.
 		/// </summary>
 		internal void Clear()
 		{
 			this.Magic    			= 0;
 			this.Version    		= 0;
 			this.Subversion 		= 0;
 			this.Copyright  		= null;
 			this.Commited   		= 0;
 			this.PageCount  		= 0;
 			this.ItemCount  		= 0;
 			this.LastFree   		= 0;
 			this.Root             	= 0;
 			// Gap is allocated only when missing, so an existing buffer is reused and then zeroed
 			// over all 224 bytes.
 			if (Gap == null) 
 			    LorlaRel.RTL.__Global.SetLength<byte>(ref Gap, 224);
 			int k = 0;
 			int _0 = (223);
 			if (k <= _0) 
 			do {
 				this.Gap[k] = 0;
 		       k++;
 			}  
 			while (k!=_0+1);
 		}
       /*---------------------------------------------------------------------------
       //  NDK private section
       ---------------------------------------------------------------------------*/
		internal static int SizeOf(){
			  // The named fields take 12 + 256 + 20 = 288 bytes. The gap fills the rest of a
			  // 512-byte page, so the total is 512 - 288 + 288 = 512.
			  int result = 3 * Marshal.SizeOf(typeof(int))+256 + 5 * Marshal.SizeOf(typeof(int))+
			  512 - 288;
			  return result;
		}

		internal void BytesToStructure( byte[] _bytes )
		{
					  byte[] tmp = new byte[256];
					  int idx = 0 ;
					  Magic = BitConverter.ToInt32(  _bytes, idx );
					  idx += 4;
					  Version = BitConverter.ToInt32(  _bytes, idx );
					  idx += 4;
					  Subversion = BitConverter.ToInt32(  _bytes, idx );
					  idx += 4;
					  Buffer.BlockCopy(_bytes, idx, tmp, 0,256);
					  // All 256 bytes are decoded, so any zero padding after the text stays in the
					  // string as NUL characters.
					  Copyright = System.Text.Encoding.ASCII.GetString(tmp);
					  idx += 256;
					  Commited = BitConverter.ToInt32(  _bytes, idx );
					  idx += 4;
					  PageCount = BitConverter.ToInt32( _bytes, idx  );
					  idx += 4;
					  ItemCount = BitConverter.ToInt32(  _bytes, idx );
					  idx += 4;
					  LastFree = BitConverter.ToInt32(  _bytes, idx );
					  idx += 4;
					  Root = BitConverter.ToInt32( _bytes, idx  );
					  idx += 4;
					  // The gap starts at offset 288 and runs to the end of the 512-byte page.
					  if (Gap == null) LorlaRel.RTL.__Global.SetLength<byte>(ref Gap, 224);
					  Buffer.BlockCopy(_bytes, idx, Gap, 0, 224);
		}

		internal byte[] StructureToBytes()
		{
			     int idx = default(int);
			     byte[] result=default(byte[]);
			  LorlaRel.RTL.__Global.SetLength<byte>( ref result, 512 );
			  idx = 0;
			  result[idx+0] = (byte)((Magic)& 0xFF);
			  result[idx+1] = (byte)((Magic >> 8)& 0xFF);
			  result[idx+2] = (byte)((Magic >> 16)& 0xFF);
			  result[idx+3] = (byte)((Magic >> 24)& 0xFF);
			  idx += 4;
			  result[idx+0] = (byte)((Version)& 0xFF);
			  result[idx+1] = (byte)((Version >> 8)& 0xFF);
			  result[idx+2] = (byte)((Version >> 16)& 0xFF);
			  result[idx+3] = (byte)((Version >> 24)& 0xFF);
			  idx += 4;
			  result[idx+0] = (byte)((Subversion)& 0xFF);
			  result[idx+1] = (byte)((Subversion >> 8)& 0xFF);
			  result[idx+2] = (byte)((Subversion >> 16)& 0xFF);
			  result[idx+3] = (byte)((Subversion >> 24)& 0xFF);
			  idx += 4;
			  if (!__Global.IsStringEmpty(Copyright))
			  {
			   // At most 256 characters are copied. Each character is cut to its low byte, and
			   // shorter text is padded with the zeros already in the buffer.
			   for (int i = 0; i <= (Math.Min(Copyright.Length-1, 255)); i++) result[idx+i] = 
			   	(byte)(Copyright[i+__Global.StringFirst()]);
			  } 
			  // The offset always moves by the full 256 bytes, whatever the text length, so later
			  // fields keep fixed positions.
			  idx += 256;
			  result[idx+0] = (byte)((Commited)& 0xFF);
			  result[idx+1] = (byte)((Commited >> 8)& 0xFF);
			  result[idx+2] = (byte)((Commited >> 16)& 0xFF);
			  result[idx+3] = (byte)((Commited >> 24)& 0xFF);
			  idx += 4;
			  result[idx+0] = (byte)((PageCount)& 0xFF);
			  result[idx+1] = (byte)((PageCount >> 8)& 0xFF);
			  result[idx+2] = (byte)((PageCount >> 16)& 0xFF);
			  result[idx+3] = (byte)((PageCount >> 24)& 0xFF);
			  idx += 4;
			  result[idx+0] = (byte)((ItemCount)& 0xFF);
			  result[idx+1] = (byte)((ItemCount >> 8)& 0xFF);
			  result[idx+2] = (byte)((ItemCount >> 16)& 0xFF);
			  result[idx+3] = (byte)((ItemCount >> 24)& 0xFF);
			  idx += 4;
			  result[idx+0] = (byte)((LastFree)& 0xFF);
			  result[idx+1] = (byte)((LastFree >> 8)& 0xFF);
			  result[idx+2] = (byte)((LastFree >> 16)& 0xFF);
			  result[idx+3] = (byte)((LastFree >> 24)& 0xFF);
			  idx += 4;
			  result[idx+0] = (byte)((Root)& 0xFF);
			  result[idx+1] = (byte)((Root >> 8)& 0xFF);
			  result[idx+2] = (byte)((Root >> 16)& 0xFF);
			  result[idx+3] = (byte)((Root >> 24)& 0xFF);
			  idx += 4;
			  // Gap must hold at least 224 bytes here. Clear or BytesToStructure allocates it that
			  // size.
			  Buffer.BlockCopy( Gap, 0, result, idx, 224);
         	  return result;
		}
	}

	/// <summary>
	/// All data currenly stored in the page in R-Tree file.
	/// Do not use this structure directly!
	/// </summary>
	public struct DRAROVEL_RTreePageData
	{
 	/// <summary>
 	/// Holds value of Page type.
 	/// </summary>
		internal int PageType ;
 	/// <summary>
 	/// Holds value of Number of items stored in page.
 	/// </summary>
 		internal int Count ;
 	/// <summary>
 	/// Holds value of Slots to store items.
 	/// </summary>
		internal DRAROVEL_RTreeItem[] Entries ;

       /*---------------------------------------------------------------------------
		 //  NDK private section
		 ---------------------------------------------------------------------------*/
		internal DRAROVEL_RTreePageData( int empty )
		{
			PageType = 0;
			Count = 0;
			// A page always has 14 slots, whatever Count says. Read and Write move all 14, used or
			// not.
			Entries = new DRAROVEL_RTreeItem[14];
			Entries = new DRAROVEL_RTreeItem[14];
		}

		internal int Read( Stream _stream )
		{
			     int idx = default(int);
			     int sz = default(int);
			     byte[] b = null;
			     int result=default(int);
			     DRAROVEL_BaseStream stream = new DRAROVEL_BaseStream(_stream);
			try {
			     LorlaRel.RTL.__Global.SetLength<byte>( ref b, 512 );
			     // The return value is the byte count the stream reported. The block is parsed in
			     // either case.
			     result = stream.Read( b, 512 );
			     idx = 0;
			     PageType = BitConverter.ToInt32( b, idx );
			     idx += 4;
			     Count = BitConverter.ToInt32( b, idx );
			     idx += 4;
			     sz = DRAROVEL_RTreeItem.SizeOf();
			     // All 14 slots are decoded at 36 bytes each, starting after the 8-byte PageType
			     // and Count prefix.
			     for (int i = 0; i <= 13; i++){
			     	Entries[i].BytesToStructure(b,idx);
			     	idx += sz;
			     }
			} finally {
			object o = stream; __Global.FreeObject(ref o); stream = (DRAROVEL_BaseStream)o;
			}   return result;
		}
		internal int Write( Stream _stream )
		{
			     DRAROVEL_BaseStream stream = new DRAROVEL_BaseStream(_stream);
			     int result=default(int);
			try {
			     // The prefix and 14 items of 36 bytes give 8 + 504 = 512 bytes, matching the
			     // block that Read expects.
			     result = stream.Write( PageType ) + stream.Write( Count );
			     for (int i = 0; i <= 13; i++){
			     	result += stream.Write(Entries[i].StructureToBytes(),DRAROVEL_RTreeItem.SizeOf());
			     }
			} finally {
			object o = stream; __Global.FreeObject(ref o); stream = (DRAROVEL_BaseStream)o;
			}   return result;
		}
	}

	/// <summary>
	/// R-tree page object. Should not be created directly.
	/// </summary>
		[System.Runtime.InteropServices.StructLayout(
			System.Runtime.InteropServices.LayoutKind.Auto,
			CharSet = System.Runtime.InteropServices.CharSet.Auto
			)]
		public class DRAROVEL_RTreePage : DRAROVEL_Object
	{
 	/// <summary>
 	/// Holds value of All data stored in page.
 	/// </summary>
		public DRAROVEL_RTreePageData Data ;
 	/// <summary>
 	/// Holds value of Page number.
 	/// </summary>
 		public int PageNo ;
 	/// <summary>
 	/// Holds value of Page stack.
 	/// </summary>
		public DRAROVEL_StackInteger Stack ;

        /// <summary>
        /// Returns current page item count.<br />
 			/// Assign a value to it to set the current value.
        /// </summary>
			public int Count
			{
				get {
				  DRAROVEL_RTreePage __instance = this;
				  int result = __instance.getCount(); 
				return result;
				}
       			set {
       		  DRAROVEL_RTreePage __instance = this;
       		  __instance.setCount(value);
       			}
			}

		/// <summary>
		/// Read only. Returns Uid for _idx entry.
		/// </summary>
			[System.Runtime.CompilerServices.IndexerName("Uid")]
			public int this[int _idx]
			{
				get {
       		  DRAROVEL_RTreePage __instance = this;
       		  int result = __instance.getUid(_idx);
       		return result;
				}
			}

		/// <summary>
		/// Read only. Returns Extent for _idx entry.
		/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			public DRAROVEL_Extent get_Extent( int _idx )
			{
       		  DRAROVEL_RTreePage __instance = this;
       		  DRAROVEL_Extent result = __instance.getExtent(_idx);
       		return result;
			}

		/// <summary>
		/// Returns or sets _idx entry.
		/// </summary>
			[System.Runtime.CompilerServices.SpecialName]
			public DRAROVEL_RTreeItem get_Item( int _idx )
			{
				DRAROVEL_RTreePage __instance = this;
       		  DRAROVEL_RTreeItem result = __instance.getItem(_idx);
       		return result;
			}
			[System.Runtime.CompilerServices.SpecialName]
			public void set_Item( int _idx, DRAROVEL_RTreeItem value )
			{
       		  DRAROVEL_RTreePage __instance = this;
       		  __instance.setItem(_idx, value);
			}

		/// <summary>
  		/// Read only. Returns True if page is a leaf of a tree.
  		/// </summary>
			public bool IsLeaf
			{
				get {
				  DRAROVEL_RTreePage __instance = this;
				  bool result = __instance.getIsLeaf(); 
				return result;
				}
			}

		/// <summary>
  		/// Read only. Returns True if page is a root of R-Tree.
  		/// </summary>
			public bool IsRoot
			{
				get {
				  DRAROVEL_RTreePage __instance = this;
				  bool result = __instance.getIsRoot(); 
				return result;
				}
			}

		/// <summary>
  		/// Read only. Returns True if page is full.
  		/// </summary>
			public bool IsFull
			{
				get {
				  DRAROVEL_RTreePage __instance = this;
				  bool result = __instance.getIsFull(); 
				return result;
				}
			}

		/// <summary>
  		/// Read only. Returns True if page is half full.
  		/// </summary>
			public bool IsHalfFull
			{
				get {
				  DRAROVEL_RTreePage __instance = this;
				  bool result = __instance.getIsHalfFull(); 
				return result;
				}
			}

			/// <summary>
			/// Function used internally.
			/// </summary>
	
        protected int getCount(
		){
  			 	int result = Data.Count;
  			 	return
  			 		result;
        }

   	    protected void setCount(
	      int _val
		){
  			Data.Count = _val;
        }

        protected int getUid(
           int _idx
		){
  			 	int result = Data.Entries[_idx].Uid;
  			 	return
  			 		result;
        }

        protected DRAROVEL_Extent getExtent(
           int _idx
		){
  			 	DRAROVEL_Extent result = Data.Entries[_idx].Extent;
  			 	return
  			 		result;
        }

        protected DRAROVEL_RTreeItem getItem(
           int _idx
		){
  			 	DRAROVEL_RTreeItem result = Data.Entries[_idx];
  			 	return
  			 		result;
        }

   	    protected void setItem(
	      int _idx,
	      DRAROVEL_RTreeItem _val
		){
  			Data.Entries[_idx] = _val;
        }

        protected bool getIsLeaf(
		){
  			 	// A page type of 2 marks a leaf. The constructor sets it, so new pages start as
  			 	// leaves.
  			 	bool result = ( Data.PageType == 2 ) ;
  			 	return
  			 		result;
        }

        protected bool getIsRoot(
		){
  			 	// A page with no parent recorded on its stack is taken as the root.
  			 	bool result = ( Stack.Count < 1 ) ;
  			 	return
  			 		result;
        }

        protected bool getIsFull(
		){
			 	DRAROVEL_RTreePage __self = this;
  			 	// 14 is the slot count of the page, so a full page cannot take another Insert
  			 	// without splitting.
  			 	bool result = ( __self.Count == 14 ) ;
  			 	return
  			 		result;
        }

        protected bool getIsHalfFull(
		){
			 	DRAROVEL_RTreePage __self = this;
  			 	// The test is true below 7 entries, that is, under half of the 14 slots, not at
  			 	// exactly half.
  			 	bool result = ( __self.Count < 7 ) ;
  			 	return
  			 		result;
        }

        private double fn_GIS_EnlargedArea(
           int _idx,
           DRAROVEL_Extent _ext
		){
			DRAROVEL_RTreePage __self = this;
  			DRAROVEL_Extent e = __self.get_Extent( _idx );
  			// This is the area growth needed to cover _ext as well. For example, an entry
  			// (0,0)-(2,2) with a point at (3,3) grows to (0,0)-(3,3): 9 - 4 = 5.
  			double result = __Global.GisExtentArea(
  				__Global.GisMaxExtent( e, _ext )) - __Global.GisExtentArea( e );
  			return
  				result;
        }


 
        /// <inheritdoc />
   		protected override void doDestroy(
    	){

             base.doDestroy();
        }

        /// <summary>
        /// Object constructor.
        /// </summary>
        public DRAROVEL_RTreePage(
		)
		{
			// A new page is an empty leaf with an empty parent stack, so it counts as a root.
			Stack = new DRAROVEL_StackInteger(); Data = new DRAROVEL_RTreePageData(empty:1); 
			Data.PageType = 2;
		}

		/// <summary>
		/// Insert line into the page.
		/// </summary>
		/// <param name="_item">
		/// item to be inserted.
		/// </param>
        public void Insert( 
           DRAROVEL_RTreeItem _item 
		) { 
			      DRAROVEL_RTreePage self = this; 
          int i ;
          int h = 0;
          int t ;
          i = 0 ;
          // h ends as the last slot for which the containment test holds, or 0 when none does.
          while( true )
          { 
             if( i > self.Count - 1 ) break ;
             if( __Global.GisIsContainExtent( _item.Extent ,
                 self.get_Extent( i ) ) ) h = i ;
             i ++ ;
          }
          // When h is 0, either because nothing matched or because only slot 0 matched, the
          // nearest-centre search picks the slot instead.
          if( h == 0 ) 
          { 
             i = 0 ;
             double d, d2 = 1.7e308;
             while( true ) 
             { 
                if( i > self.Count - 1 ) break ;
                                d = __Global.GisPoint2Point( __Global.GisCenterPoint( _item.Extent ),
                    __Global.GisCenterPoint( self.get_Extent( i ) ) );
             	// The <= test lets later slots win ties, so the last of equally near entries is
             	// chosen. On an empty page h stays 0.
             	if ( d <= d2) 
                { 
                   h = i ;
                   d2 = d;
                }
             i ++ ;
             } 
          }
          // Entries from h upward shift one slot right. This writes slot Count, so Count must be
          // below 14 beforehand.
          t = self.Count - 1 ;
          while( t >= h  ) 
          { 
             self.set_Item( t + 1 , self.get_Item( t ) ) ;
             t-- ;
          }  
          self.set_Item( h , _item ) ;
          self.Count = self.Count + 1 ;
	  }

		/// <summary>
		/// Insert line into the page on given position.
		/// </summary>
		/// <param name="_item">
		/// item to be inserted.
		/// </param>
		/// <param name="_pos">
		/// position where new line is to be inserted.
		/// </param>
        public void InsertOnPos( 
           DRAROVEL_RTreeItem _item,
           int _pos
		) { 
			      DRAROVEL_RTreePage self = this; 
          int t ;
          t = self.Count - 1 ;
          // The caller must keep _pos within 0..Count and Count below 14. The shift writes slot
          // Count.
          while( t >= _pos  ) 
          { 
             self.set_Item( t + 1 , self.get_Item( t ) ) ;
             t-- ;
          }  
          self.set_Item( _pos , _item ) ;
          self.Count = self.Count + 1 ;
	  }

		/// <summary>
		/// Delete line from the page.
		/// </summary>
		/// <param name="_item">
		/// item to be deleted.
		/// </param>
		public void Delete(
		   DRAROVEL_RTreeItem _item 
		){
			      DRAROVEL_RTreePage self = this; 
          int i , t ;

          bool found = false;
          i = 0 ;
          while( true ) 
          { 
             if( i > self.Count - 1 ) break ;
             // Both Uid and extent must match. Only the first such entry is removed, and a missing
             // item leaves the page unchanged.
             if( (_item.Uid == self[i])
                 && __Global.GisIsSameExtent( _item.Extent, self.get_Extent( i ) ) )
             {
                   found = true ;
                   break ; 
             }
             i ++ ;
          }
          if( !found ) return;
          t = i ;
          // Later entries shift left over slot i. The old last slot keeps its stale copy but lies
          // beyond the new Count.
          while( t <= self.Count - 2 ){ 
             self.set_Item( t , self.get_Item( t + 1 ) ) ;
             t ++ ;
          }
          self.Count = self.Count - 1 ;
		}
		/// <summary>
		/// Delete line from the page on given position.
		/// </summary>
		/// <param name="_pos">
		/// position where line is to be deleted.
		/// </param>
		public void DeleteOnPos(
		   int _pos 
		){
				DRAROVEL_RTreePage self = this;
       int t ;

       // _pos must be below Count. Count is decremented without checking that an entry was there.
       t = _pos ;
       while( t <= self.Count - 2 ) 
       { 
          self.set_Item( t , self.get_Item( t + 1 ) ) ;
           t++;
       }
       self.Count = self.Count - 1 ;
					}

		/// <summary>
		/// Find slot in the page for specified item. 
		/// </summary>
		/// <param name="_ext">
		/// extent of item to be inserted. 
		/// </param>
		/// <returns>
		/// Slot number. 
		/// </returns>
			public int Find(
		   DRAROVEL_Extent _ext 
		) {
		     DRAROVEL_RTreePage self = this;
         int i  ;
         
         int res = (-1) ;
         i = 0 ;
         // This returns the first slot whose extent shares any area with _ext, or -1 when none
         // does or the page is empty.
         while( i <= self.Count - 1 )
         { 
            if( __Global.GisIsCommonExtent( _ext , self.get_Extent( i ) ) ){
                 res = i ;
                 break;
            }
            i ++ ;
         } 
         return res  ;     
			}
		
		/// <summary>
		/// Find point in page where item should be inserted. 
		/// </summary>
		/// <param name="_item">
		/// item to be inserted. 
		/// </param>
		/// <returns>
		/// Insertion point. 
		/// </returns>
			public int FindInsertPoint(
		   DRAROVEL_RTreeItem _item 
		){
			 DRAROVEL_RTreePage self = this;
         int i  ;
         double temp;
         int idx = 0;
         // The smallest enlargement wins, and the strict < keeps the earliest slot on ties. An
         // empty page returns 0.
         double val = 1.7e308;
         i = 0 ;
         while( i <= self.Count - 1 )
         {
            temp = self.fn_GIS_EnlargedArea( i, _item.Extent ) ;
				if( temp < val )
				{
					idx = i;
					val = temp;
				}
				i ++ ;
         } 
         return idx  ;     
		}

		/// <summary>
		/// Find item in the page. 
		/// </summary>
		/// <param name="_item">
		/// item to be checked for. 
		/// </param>
		/// <returns>
		/// Slot number. 
		/// </returns>
			public int FindUid(
		   DRAROVEL_RTreeItem _item 
		){
			DRAROVEL_RTreePage self = this;
         int i ;      
         int res = (-1) ;
         i = 0 ;
         while( i <= self.Count - 1 )
         {
            if( (self[i] == _item.Uid) ) { res = i ; return res ; }
            i ++ ;
         } 
         return res ;           
			}

		/// <summary>
		/// Function used internally.
		/// </summary>
			public DRAROVEL_Extent MaxExtent(
		   ){
					DRAROVEL_RTreePage self = this;
     int i ; 
     // The result starts from GisNoWorld and is widened by each entry, so an empty page returns
     // GisNoWorld unchanged.
     DRAROVEL_Extent res = __Global.GisNoWorld();
     i = 0 ;
     while( i <= self.Count - 1 )
     {
        res = __Global.GisMaxExtent( res ,  self.get_Extent( i ) ) ;
        i ++ ;
     } 
     return res ;     
					}

		/// <summary>
		/// Function used internally for node splitting.
		/// </summary>
			public void Split(
		   DRAROVEL_RTreePage _right 
		){
			      DRAROVEL_RTreePage self = this;
            int i ;
   
            i = 0 ;
            // self.Count is not changed inside the loop, so Count / 2 stays fixed as the split
            // point. Entries from it onward are appended after any entries _right already holds.
            while( i <= self.Count - 1 )
            {
               if( i >= self.Count / 2 )
                {  
                 _right.set_Item( _right.Count , self.get_Item( i ) );
                 _right.Count = _right.Count +  1 ;
                }
                i ++ ;
            }
            // This page keeps the lower half rounded down. For example, 14 keeps 7 and moves 7,
            // while 5 keeps 2 and moves 3.
            self.Count = self.Count / 2 ;					
					}

	}
}
