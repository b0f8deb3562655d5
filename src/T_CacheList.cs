/*
 * Keeps a most-recently-used cache of pixel blocks for a georaster pixel store, keyed by scope
 * factor, position and band. Update copies the store's current band data into a matching entry, or
 * into a new entry at the front, evicting the last entry when full. Fetch copies a matching
 * entry's bytes back into the store. Both move a hit to index 0, so the tail holds the least
 * recently used entry, which eviction removes.
 */
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class T_CacheItem : DRAROVEL_BaseObjectDisposable
    {
        override protected void doDestroy()
        {
            // FreeObject takes a ref object, so the typed field goes through a local and the
            // result is written back.
            object oo = ObjStream; LorlaRel.RTL.__Global.FreeObject(ref oo); ObjStream = (DRAROVEL_MemoryStream)oo;
            base.doDestroy();
        }
        public T_CacheItem() :
            base()
        {
            ObjStream = new DRAROVEL_MemoryStream();
            ScopePos = new System.Drawing.Point(0, 0);
        }
        public System.Int32 ScopeFactor;
        public System.Drawing.Point ScopePos;
        public System.Int32 ScopeBand;
        public DRAROVEL_MemoryStream ObjStream;
    }

    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class T_CacheList : DRAROVEL_List
    {
        void _internalSetMaxSize(System.Int32 _value)
		{
		    int i; int iCnt; 
			if ( _value < 0 ) 
			  fMaxSize = 0 ;
			else 
			  fMaxSize = _value ;
			// Trims the tail down to MaxSize, e.g. Count 20 and MaxSize 15 give i 19 and iCnt 14,
			// deleting indices 19 down to 15; on an empty list i is -1 and nothing runs.
			i = Count - 1 ;
			iCnt = MaxSize ;
			if ( i >= iCnt )
			  { 
				iCnt -- ;
				do{ 
				  RTL.__Global.FreeObjectNotNil( this[ i]);
				  this.Delete( i);
				  i -- ;
				 }while(! ( i == iCnt));
			  }
		}
    
		void _bringItemUp(System.Int32 _index)
		{
			// Index 0 is already the most recent slot.
			if ( _index == 0 ) 
			  return ;
			T_CacheItem obj2 = this[ _index] as T_CacheItem ;
			this.Delete( _index);
			this.Insert( 0,  obj2 ) ;
		}
    
		public T_CacheList(DRAROVEL_FileGeoraster _pixelStore)
		{
		    fPixelStore = _pixelStore;
		    // Default capacity: each of the two metrics divided by 256 and rounded up, multiplied,
		    // then doubled, with at least 15; e.g. 1920 and 1080 give 8*5*2 = 80.
		    fMaxSize = LorlaRel.RTL.__Global.Max(15,  LorlaRel.RTL.__Global.Ceil( LorlaRel.RTL.__Global.GetSystemMetrics(0) / 256.0 ) * LorlaRel.RTL.__Global.Ceil( LorlaRel.RTL.__Global.GetSystemMetrics(1) / 256.0 ) * 2 ) ;
		}
    
		/// <summary>
		/// Entries are matched on _scopeBand, but data is read into the 1-based band _descBand.
		/// Returns false on a miss, leaving the store untouched.
		/// </summary>
		public System.Boolean Fetch(System.Int32 _scopeFactor, System.Drawing.Point _scopePos, System.Int32 _scopeBand, System.Int32 _descBand )
		{
			bool fetchRet = true;
		    int i; int iRow; int iCol; T_CacheItem img;
			fetchRet = false ;
			for ( i = 0; i <= Count - 1; i++ )
			{
			  img = this[ i] as T_CacheItem ;
			  if ( ((img.ScopeFactor == _scopeFactor) && 
				   (img.ScopeBand == _scopeBand) && 
				   (img.ScopePos.X == _scopePos.X)) && 
				   (img.ScopePos.Y == _scopePos.Y) 
				  )
			  
			  {
				// Cells are read back as 4-byte values in the same row-major order that _setItem
				// writes them.
				img.ObjStream.Position = 0 ;
				if (
					fPixelStore.FIsGrid
				   )
				  for ( iRow = 0; iRow <= fPixelStore.FRowBlockSize - 1; iRow++ )
					for ( iCol = 0; iCol <= fPixelStore.FColumnBlockSize - 1; iCol++ )
					  img.ObjStream.Read( ref fPixelStore[_descBand-1].FCellGrid[iRow][iCol], 4 ) ;
				else
				  img.ObjStream.ReadBuffer( fPixelStore[_descBand-1].CellBuffer, fPixelStore.FCellBufferSize ) ;
				// The loop must stop here because moving the entry shifts the indices.
				_bringItemUp( i ) ;
				fetchRet = true ;
				break;
			  }
			}
			return fetchRet ;
		}
    
		public System.Boolean Update(System.Int32 _scopeFactor, System.Drawing.Point _scopePos, System.Int32 _scopeBand)
		{ 
			bool updateRet = true;
		    int i; T_CacheItem img;
			updateRet = false ;
			for ( i = 0; i <= Count - 1; i++ )
			{
			  img =  (T_CacheItem)this[ i];
			  if ( ((img.ScopeFactor == _scopeFactor) && 
				   (img.ScopeBand == _scopeBand) && 
				   (img.ScopePos.X == _scopePos.X)) && 
				   (img.ScopePos.Y == _scopePos.Y) 
				  )
			  
			  {
				_setItem( img, _scopeFactor, _scopePos, _scopeBand ) ;
				updateRet = true ;
				_bringItemUp( i ) ;
				// True only when an existing entry is refreshed; adding a new entry returns false.
				return updateRet ;
			  }
			}
			// The Count > 0 test keeps a MaxSize of 0 from deleting on an empty list.
			if (
			    ( Count > 0 ) &&
				( Count >= MaxSize )
			   ) 
			{
			    LorlaRel.RTL.__Global.FreeObjectNotNil(this[ Count - 1]);
				Delete( Count - 1);
			}
			img = new T_CacheItem();
			_setItem( img, _scopeFactor, _scopePos, _scopeBand ) ;
			Insert( 0, img ) ;
			return updateRet ;
		}
    
		public System.Int32 MaxSize
		{
		    get { return fMaxSize; }
		    set { _internalSetMaxSize( value); }
		}
		
		/// <summary>
		/// Copies from the 1-based band _scopeBand and rewrites the entry's stream from position 0.
		/// </summary>
		void _setItem(T_CacheItem img, System.Int32 _scopeFactor, System.Drawing.Point _scopePos, System.Int32 _scopeBand)
		{
		    int iRow; int iCol;
			img.ScopeFactor = _scopeFactor ;
			img.ScopePos.X = _scopePos.X ;
			img.ScopePos.Y = _scopePos.Y ;
			img.ScopeBand = _scopeBand ;
			img.ObjStream.Position = 0 ;
			if (
			    fPixelStore.FIsGrid
			   )
			  for ( iRow = 0; iRow <= fPixelStore.FRowBlockSize - 1; iRow++ )
				for ( iCol = 0; iCol <= fPixelStore.FColumnBlockSize - 1; iCol++ )
				  img.ObjStream.Write( ref fPixelStore[_scopeBand-1].FCellGrid[iRow][iCol], 4 ) ;
			else
			  img.ObjStream.Write( fPixelStore[_scopeBand-1].FCellBuffer, fPixelStore.FCellBufferSize ) ;
		}
    
        private System.Int32 fMaxSize;
        private DRAROVEL_FileGeoraster fPixelStore;

    }
}
