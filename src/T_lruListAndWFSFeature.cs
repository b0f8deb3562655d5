/*
 * Caches snapshots of a pixel store's content, keyed by a scope factor and position, with the most
 * recently used entry first. Update serializes the store's current grid or bitmap into a matching
 * entry, or into a new entry at the front, evicting the tail entry when the list is full. Fetch
 * loads a matching snapshot back into the store and moves it to the front. Both methods share the
 * pixel store given to the constructor, whose FIsGrid flag chooses between grid and bitmap
 * serialization. A separate feature record holds descriptive metadata and frees its reference
 * system list and data stream on destruction.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	internal class T_lruItem : DRAROVEL_ObjectDisposable
	{
		 /// <summary>
		 /// Frees the snapshot stream before base teardown, writing whatever FreeObject leaves in
		 /// the temporary back to the field.
		 /// </summary>
		 protected override void doDestroy(  )
		 {
			object oTmp0 = objStream ;
			__Global.FreeObject( ref oTmp0 ) ;
			objStream = (DRAROVEL_MemoryStream)oTmp0 ;
			base.doDestroy();
		 } 

		 public int ScopeFactor ;
		 public Point ScopePos = LorlaRel.RTL.Types.Point(0, 0) ;
		 public DRAROVEL_MemoryStream objStream ;

		public T_lruItem()
		{
			objStream = new DRAROVEL_MemoryStream();
		}
	} // T_lruItem

	internal class T_lruList : DRAROVEL_List, System.IDisposable
	{
		private  int FMaxSize ;
		private  DRAROVEL_FilePixelStoreAbstract2 FPixelStore ;

		/// <summary>
		/// Negative values clamp to zero, then tail entries beyond the new limit are freed. For
		/// example, shrinking 20 entries to 15 removes indices 19 down to 15.
		/// </summary>
		private  void fset_MaxSize(  int _value )
		{
			 if ( _value < 0 )
			{
				 this.FMaxSize = 0 ;
			}
			else
			{
				 this.FMaxSize = _value ;
			}
			
			 int i = this.Count - 1 ;
			 T_lruItem item ;
			 if ( i >= this.MaxSize )
			{
				 do 
				{
					 item = (T_lruItem)this[i] ;
					 object oTmp0 = item ;
					 __Global.FreeObject( ref oTmp0 ) ;
					 item = (T_lruItem)oTmp0 ;
					 this.Delete( i );
					 i-- ;
				}
				while ( ! ((i == this.MaxSize - 1)) );
			}
		}

		/// <summary>
		/// Keeping recent entries at index 0 makes the tail the least recently used entry and so
		/// the eviction candidate.
		/// </summary>
		private  void moveToTop(  int _index )
		{
			 if ( _index == 0 )
			 {
				return ;
			}
			 T_lruItem item = (T_lruItem)this[_index] ;
			this.Delete( _index );
			this.Insert( 0, item );
		}

		 protected virtual  void Dispose(  )
		 {
			 // Frees and deletes from the tail, so the indices of the items not yet visited stay
			 // valid.
			 int i = this.Count - 1;
			 T_lruItem item ;
			 if ( i >= 0 )
			{
				 do 
				{
					 item = (T_lruItem)this[i] ;
					 object oTmp0 = item ;
					 __Global.FreeObject( ref oTmp0 ) ;
					 item = (T_lruItem)oTmp0 ;
					 this.Delete( i );
					 i-- ;
				}
				while ( ! ((i == 0 - 1)) );
			}
			 GC.SuppressFinalize( this ) ;
		 }

		void System.IDisposable.Dispose()
		{
			Dispose();
		}

		public T_lruList(DRAROVEL_FilePixelStoreAbstract2 _pixelStore)
		{
			FPixelStore = _pixelStore ;
			// With metric values 1920 and 1080 this gives (ceil(3.75)+1)*(ceil(2.11)+1)*2 = 5*4*2
			// = 40. Smaller values can never push the limit below 15.
			FMaxSize = LorlaRel.RTL.__Global.Max( 15, (LorlaRel.RTL.__Global.Ceil( 1.0 * LorlaRel.RTL.__Global.GetSystemMetrics( 0 ) / 512 ) + 1) * (LorlaRel.RTL.__Global.Ceil( 1.0 * LorlaRel.RTL.__Global.GetSystemMetrics( 1 ) / 512 ) + 1) * 2 ) ;
		}

		 /// <summary>
		 /// On a hit, rewinds the stream and loads it into the grid or replaces the store's bitmap.
		 /// A miss returns false and leaves the store untouched.
		 /// </summary>
		 public  bool Fetch(  int _scopeFactor,  Point _scopePos )
		 {
			 for(  int idx = 0 ;idx <= this.Count - 1;idx++) 
			{
				 T_lruItem item = (T_lruItem)this[idx] ;
				 if ( (item.ScopeFactor == _scopeFactor) && (item.ScopePos.X == _scopePos.X) && (item.ScopePos.Y == _scopePos.Y) )
				{
						if ( FPixelStore.FIsGrid )
						 {
							item.objStream.Position = 0 ;
							FPixelStore.objGrid.LoadFromStream( item.objStream ) ;
						}  else {
							object oTmp0 = FPixelStore.objBmp ;
							__Global.FreeObject( ref oTmp0 ) ;
							FPixelStore.objBmp = (Bitmap)oTmp0 ;
							 item.objStream.Position = 0 ;
							 // The decoded bitmap is copied to 24 bits so the store's image does
							 // not depend on this temporary, which is disposed here.
							 using ( Bitmap bmpTmp = new Bitmap( item.objStream ) )
								FPixelStore.objBmp = __Global.Bitmap24Copy( bmpTmp ) ;
						}
						
						 this.moveToTop( idx ) ;
						return true ;
				}
				
			}
			 return false ;
		}

		 /// <summary>
		 /// Returns true when an existing entry was overwritten and false when a new entry was
		 /// inserted.
		 /// </summary>
		 public  bool Update(  int _scopeFactor,  Point _scopePos )
		 {
			 for(  int idx = 0 ;idx <= this.Count - 1;idx++) 
			{
				 T_lruItem item = (T_lruItem)this[idx] ;
				if ( (item.ScopeFactor == _scopeFactor) && (item.ScopePos.X == _scopePos.X) && (item.ScopePos.Y == _scopePos.Y) )
				{
						this.assignItem( item, _scopeFactor, _scopePos ) ;
						this.moveToTop( idx ) ;
						return true ;
				}
				
			}
			
			// Evicts the tail entry before inserting, so Count stays within MaxSize. With MaxSize
			// 0 the list still ends up holding one entry.
			if ( ( this.Count > 0 ) && ( this.Count >= this.MaxSize ) )
			 {
					 T_lruItem item = (T_lruItem)this[this.Count - 1] ;
					 object oTmp0 = item ;
					 __Global.FreeObject( ref oTmp0 ) ;
					 item = (T_lruItem)oTmp0 ;
					 this.Delete( this.Count - 1 );
			}
			
			 T_lruItem newItem = new T_lruItem() ;
			this.assignItem( newItem, _scopeFactor, _scopePos );
			this.Insert( 0, newItem );
			 return false ;
		}

		public  int MaxSize
		{
			get {
				return FMaxSize ;
			}
			set {
				this.fset_MaxSize( value );
			}
		}

		private  void assignItem(  T_lruItem _item,  int _scopeFactor, Point _scopePos )
		{
			 _item.ScopeFactor = _scopeFactor ;
			 _item.ScopePos.X = _scopePos.X ;
			 _item.ScopePos.Y = _scopePos.Y ;
			 // Truncating and rewinding makes a reused item's snapshot replace its old contents
			 // instead of appending to them.
			 _item.objStream.SetLength( 0 ) ;
			 _item.objStream.Position = 0 ;
			if ( FPixelStore.FIsGrid )
			 {
				 FPixelStore.objGrid.SaveToStream( _item.objStream ) ;
				return;
			}
			 FPixelStore.objBmp.Save( _item.objStream, ImageFormat.Bmp );
		}
	} // T_lruList

	internal class DRAROVEL_WFSFeature : DRAROVEL_ObjectDisposable
	{
		 /// <summary>
		 /// Frees the owned reference system list and data stream before base teardown.
		 /// </summary>
		 protected override void doDestroy(  )
		 {
			object oTmp0 = OtherSRS ;
			__Global.FreeObject( ref oTmp0 );
			OtherSRS = (DRAROVEL_StringList)oTmp0 ;
			oTmp0 = Data ;
			__Global.FreeObject( ref oTmp0 );
			Data = (System.IO.Stream)oTmp0 ;
			base.doDestroy();
		 } 

		 public string Name ;
		 public string Title ;
		 public string Description ;
		 public string Keywords ;
		 public string DefaultSRS ;
		 public DRAROVEL_StringList OtherSRS ;
		 public DRAROVEL_Extent WGS84BBox ;
		 public string MetadataUrl ;
		 public string ExDescription ;
		 public string LastUrl ;
		 public string ExtentOrder ;
		 public System.IO.Stream Data ;

		public DRAROVEL_WFSFeature()
		{
			OtherSRS = new DRAROVEL_StringList() ;
		}
	} // DRAROVEL_WFSFeature
} // namespace LorlaRel.NDK
