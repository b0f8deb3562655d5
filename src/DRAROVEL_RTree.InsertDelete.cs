using System;
using System.Collections.Generic;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Acceleration structure RTree: adding and removing items.
	/// </summary>
	public partial class DRAROVEL_RTree
	{
		/// <summary>
		/// Read the file header. A header of another format raises an error; a short or
		/// unfinished (not commited) header raises a plain exception, upon which the file is
		/// started again empty and refilled by its owner.
		/// </summary>
		private void readFileHeader()
		{
			int size = DRAROVEL_RTreeHeader.SizeOf() ;
			byte[] buf = new byte[size] ;

			fStrm.Seek( 0, System.IO.SeekOrigin.Begin ) ;
			int done = 0 ;
			while( done < size )
			{
				int n = fStrm.Read( buf, done, size - done ) ;
				if( n <= 0 )
					throw new System.IO.EndOfStreamException() ;
				done += n ;
			}

			DRAROVEL_RTreeHeader hdr = new DRAROVEL_RTreeHeader() ;
			hdr.BytesToStructure( buf ) ;

			if( hdr.Magic != 71334573 )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), getPath(), 0 ) ;
			if( hdr.Version > 6 )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILENEWERVERSION ), getPath(), 0 ) ;
			if( ( hdr.Commited != 73 ) && !fInMemory )
				throw new System.IO.InvalidDataException() ;

			fFileHeader = hdr ;
		}

		/// <summary>
		/// Mark the file as being changed (not commited) before the first change.
		/// </summary>
		private void beginChange()
		{
			if( isCommited )
				decommitFile() ;
			fCommited = true ;
		}

		/// <summary>
		/// Insert an item into the tree.
		/// </summary>
		/// <param name="_ext">
		/// extent of the item
		/// </param>
		/// <param name="_uid">
		/// uid of the item
		/// </param>
		public void Insert( DRAROVEL_Extent _ext, int _uid )
		{
			if( fReadOnly )
				return ;

			beginChange() ;

			DRAROVEL_RTreeItem it = new DRAROVEL_RTreeItem() ;
			it.Extent = _ext ;
			it.Uid    = _uid ;

			DRAROVEL_RTreePage p = new DRAROVEL_RTreePage() ;
			try
			{
				while( true )
				{
					// Descend from the root to a leaf, each time into the entry which needs the
					// smallest enlargement; the entries on the way are widened to cover the item.
					p.Stack.Clear() ;
					readPageHere( p, fFileHeader.Root ) ;
					// An empty root (a new tree) is the leaf the first items go to.
					if( ( p.Count == 0 ) && !p.IsLeaf )
						p.Data.PageType = PAGE_LEAF ;
					while( !p.IsLeaf )
					{
						int idx = p.FindInsertPoint( it ) ;
						DRAROVEL_RTreeItem br = p.get_Item( idx ) ;
						DRAROVEL_Extent ext = __Global.GisMaxExtent( br.Extent, _ext ) ;
						if( !__Global.GisIsSameExtent( ext, br.Extent ) )
						{
							br.Extent = ext ;
							p.set_Item( idx, br ) ;
							writePageHere( p ) ;
						}
						p.Stack.Push( p.PageNo ) ;
						readPageHere( p, br.Uid ) ;
					}

					if( !p.IsFull )
						break ;

					// A full leaf is split first (its parents are updated by splitPage) and the
					// descent is repeated, which now ends in a leaf with free slots.
					splitPage( it, ref p ) ;
					p.Stack.Clear() ;
				}

				p.InsertOnPos( it, p.Count ) ;
				writePageHere( p ) ;
				splitUp( ref p ) ;

				fFileHeader.ItemCount += 1 ;
				fSync = true ;
				syncFile() ;
			}
			finally
			{
				freeObject( ref p ) ;
			}
		}

		/// <summary>
		/// Find the leaf holding an item; on success _page holds the leaf with its parents on
		/// its stack.
		/// </summary>
		private bool findLeaf( int _pageNo, DRAROVEL_RTreeItem _item,
							   DRAROVEL_StackInteger _path, DRAROVEL_RTreePage _page )
		{
			readPageHere( _page, _pageNo ) ;

			if( _page.IsLeaf )
			{
				for( int i = 0; i < _page.Count; i++ )
				{
					if( ( _page[i] == _item.Uid ) &&
						__Global.GisIsSameExtent( _page.get_Extent( i ), _item.Extent ) )
					{
						_page.Stack.Assign( _path ) ;
						return true ;
					}
				}
				return false ;
			}

			List<int> children = new List<int>() ;
			for( int i = 0; i < _page.Count; i++ )
			{
				if( __Global.GisIsCommonExtent( _page.get_Extent( i ), _item.Extent ) )
					children.Add( _page[i] ) ;
			}

			foreach( int child in children )
			{
				_path.Push( _pageNo ) ;
				if( findLeaf( child, _item, _path, _page ) )
					return true ;
				_path.Pop() ;
			}
			return false ;
		}

		/// <summary>
		/// Delete an item from the tree.
		/// </summary>
		/// <param name="_ext">
		/// extent under which the item was inserted
		/// </param>
		/// <param name="_uid">
		/// uid of the item
		/// </param>
		/// <returns>
		/// True if the item was found and deleted
		/// </returns>
		public bool Delete( DRAROVEL_Extent _ext, int _uid )
		{
			if( fReadOnly || isEmpty )
				return false ;

			DRAROVEL_RTreeItem it = new DRAROVEL_RTreeItem() ;
			it.Extent = _ext ;
			it.Uid    = _uid ;

			DRAROVEL_RTreePage    p    = new DRAROVEL_RTreePage() ;
			DRAROVEL_StackInteger path = new DRAROVEL_StackInteger() ;
			try
			{
				if( !findLeaf( fFileHeader.Root, it, path, p ) )
					return false ;

				beginChange() ;

				// deleteItem looks the entry up by its uid within the page.
				for( int i = 0; i < p.Count; i++ )
				{
					if( ( p[i] == _uid ) && __Global.GisIsSameExtent( p.get_Extent( i ), _ext ) )
					{
						if( i != 0 )
						{
							DRAROVEL_RTreeItem first = p.get_Item( 0 ) ;
							p.set_Item( 0, p.get_Item( i ) ) ;
							p.set_Item( i, first ) ;
						}
						break ;
					}
				}
				deleteItem( ref p, it ) ;

				fFileHeader.ItemCount -= 1 ;
				fSync = true ;
				syncFile() ;
				return true ;
			}
			finally
			{
				freeObject( ref p ) ;
				freeObject( ref path ) ;
			}
		}
	}
}
