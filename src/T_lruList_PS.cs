/*
 * An LRU cache of bitmap snapshots for a pixel store, keyed by scope factor plus scope position.
 * Update saves the store's current bitmap as BMP into a matching item's stream, or into a new item
 * inserted at the front, evicting the tail when full. Fetch finds a matching item, replaces the
 * store's bitmap with a 24-bit copy decoded from that stream, and moves the item to the front. The
 * front therefore holds the most recently used entry, and the store's objBmp is the shared state
 * both methods read or replace.
 */
using System;
using System.Runtime.InteropServices;

using System.Windows;
using System.Windows.Media;

using Draw = System.Drawing;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    /// <summary>
    /// Class for internal usage only.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class T_lruList_PS : DRAROVEL_List, IDisposable
    {
        /// <summary>
        /// Capacity of the cache; setMaxSize stores negative values as 0.
        /// </summary>
        private int FMaxSize = 15 ;

        private void setMaxSize ( int _size )
        {
            if ( _size < 0 )
                FMaxSize = 0 ;
            else
                FMaxSize = _size ;

            // Shrinking trims from the tail, freeing each removed item; e.g. Count 20 with MaxSize
            // set to 15 frees and deletes indices 19 down to 15.
            int i = Count -1 ;
            if ( i >= FMaxSize )
                for ( i = Count - 1 ; i >= FMaxSize ; --i )
                {
                    __Global.FreeObjectNotNil( this[i] ) ;
                    Delete( i ) ;
                }
        }

        public int MaxSize
        {
            get
            {
                return FMaxSize ;
            }
            set
            {
                setMaxSize( value ) ;
            }
        }

        private DRAROVEL_PixelStore FPixelStore = null ;

        public T_lruList_PS( DRAROVEL_PixelStore _pixelStore )
            : base()
        {
            FPixelStore = _pixelStore ;
         }    // Create

        private void put( T_lruItem_PS _obj, int _scopeFactor, Draw.Point _scopePos )
        {
            _obj.ScopeFactor = _scopeFactor ;
            _obj.ScopePos.X = _scopePos.X ;
            _obj.ScopePos.Y = _scopePos.Y ;
            // Truncate and rewind so a reused item's stream holds only the new snapshot, not
            // leftover bytes from a larger one.
            _obj.objStream.SetLength( 0 ) ;
            _obj.objStream.Position = 0 ;
            FPixelStore.objBmp.Save( _obj.objStream, System.Drawing.Imaging.ImageFormat.Bmp ) ;
        }

        public Boolean Fetch( Int32 _scopeFactor, Draw.Point _scopePos )
        {
            Object bmp = null;
            Boolean result = false ;
            int i ;
            T_lruItem_PS item ;
            for ( i = 0 ; i <= Count - 1 ; i++ )
            {
                item = this[i] as T_lruItem_PS ;
                if (
                    ( item.ScopeFactor == _scopeFactor ) &&
                    ( item.ScopePos.X == _scopePos.X ) &&
                    ( item.ScopePos.Y == _scopePos.Y )
                   )

                {
                    // The store's current bitmap is freed before it is replaced by the cached one.
                    bmp = FPixelStore.objBmp;
                    __Global.FreeObject(ref bmp);                    
                    FPixelStore.objBmp = (Draw.Bitmap)bmp;
                    // Save leaves the stream at its end, so it must be rewound before decoding.
                    item.objStream.Position = 0 ;
                    // The copy lets the temporary bitmap, which reads from the item's stream, be
                    // disposed while the stream stays with the item.
                    using ( Draw.Bitmap bmpTmp = new Draw.Bitmap( item.objStream ) )
                        FPixelStore.objBmp = __Global.Bitmap24Copy( bmpTmp ) ;
                    putToFront( i ) ;
                    result = true ;
                    break ;
                }
            }
            return result ;
        }    // Fetch

        private void putToFront ( int _item )
        {
            if ( _item == 0 )     // when already in front
                return ;

            T_lruItem_PS item = this[ _item ] as T_lruItem_PS ;

            // Removing then inserting at 0 shifts the entries that were ahead of it back by one.
            this.Delete( _item ) ;
            this.Insert( 0, item ) ;
        }    // putToFront

        public Boolean Update( Int32 _scopeFactor, Draw.Point _scopePos )
        {
            Boolean result = false ;

            for ( int i = 0 ; i <= Count - 1 ; i++ )
            {
                T_lruItem_PS item = this[i] as T_lruItem_PS ;
                if (
                    ( item.ScopeFactor == _scopeFactor ) &&
                    ( item.ScopePos.X == _scopePos.X ) &&
                    ( item.ScopePos.Y == _scopePos.Y )
                   ) 
                {
                    put( item, _scopeFactor, _scopePos ) ;
                    result = true ;
                    putToFront( i ) ;
                    // A hit returns true; storing into a new item returns false.
                    return result ;
                }
            }
            // The tail is the least recently used entry, so it is the one freed to make room.
            if ( ( Count > 0 ) && ( Count >= MaxSize ) )
            {
                __Global.FreeObjectNotNil( this[ Count - 1 ] ) ;
                Delete( Count - 1 ) ;
            }
            T_lruItem_PS newItem = new T_lruItem_PS() ;
            put( newItem, _scopeFactor, _scopePos ) ;
            Insert( 0, newItem ) ;
        
            return result ;
        }    // Update
        protected void Dispose()
        {

            for ( int i = 0 ; i <= Count - 1 ; i++ )
                __Global.FreeObjectNotNil( this[i] ) ;

            System.GC.SuppressFinalize(this);   
        }

        void IDisposable.Dispose()
        {
            Dispose();
        }


    }
}
