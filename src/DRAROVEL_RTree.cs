using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Acceleration structure RTree.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public partial class DRAROVEL_RTree : DRAROVEL_ObjectDisposable
	{

		/// <summary>
		/// One search state per cursor number, so separate cursors can walk the tree independently.
		/// </summary>
		public struct T_cursorState_RTree
		{
			/// <summary>
			/// Last found node.
			/// </summary>
			public int lastUid;
			/// <summary>
			/// Search stack.
			/// </summary>
			public DRAROVEL_StackInteger searchStack;
			/// <summary>
			/// Cached item.
			/// </summary>
			public DRAROVEL_RTreeItem searchItm;
			/// <summary>
			/// Cached page.
			/// </summary>
			public DRAROVEL_RTreePage searchPage;
		}

		/// <summary>
		/// Every page, including the header page 0, occupies exactly this many bytes; page n starts
		/// at n * PAGE_SIZE, so page 3 starts at 1536.
		/// </summary>
		private const int PAGE_SIZE = 512;
		private const int PAGE_BRANCH = 1;
		private const int PAGE_LEAF = 2;

		private string fPath;
		private DateTime fAge;
		private bool fReadOnly;
		private bool fInMemory;
		private Stream fStrm;
		private DRAROVEL_RTreeHeader fFileHeader;
		private bool fSync;
		private bool fCommited;
		private DRAROVEL_RTree.T_cursorState_RTree[] fstate;

		#region Private Functions

		/// <summary>
		/// Free an object and clear the reference.
		/// </summary>
		/// <param name="_obj">
		/// Object to free
		/// </param>
		private static void freeObject<T>( ref T _obj ) where T : class
		{
			// FreeObject takes a ref object, so the reference goes through a local and the result
			// is written back to the typed field.
			object obj = _obj;
			__Global.FreeObject( ref obj );
			_obj = (T)obj;
		}

		/// <summary>
		/// Check if rtree is empty.
		/// </summary>
		/// <returns>
		/// True if empty
		/// </returns>
		private bool isEmpty
		{
			get
			{
				return fFileHeader.ItemCount <= 0;
			}
		}

		/// <summary>
		/// Check if rtree is commited.
		/// </summary>
		/// <returns>
		/// True if commited
		/// </returns>
		private bool isCommited
		{
			get
			{
				// Matches the marker written by commitFile; decommitFile resets it to 0.
				return fFileHeader.Commited == 73;
			}
		}

		/// <summary>
		/// Open Index file.
		/// </summary>
		private void openFile()
		{
			uint fofFlag;

			fStrm = null;
			clearWork();
			if ( !String.IsNullOrEmpty( fPath ) )
			{
				if ( __Global.SafeFileExists( fPath ) )
				{
					fAge = __Global.GisFileAge( fPath );
					try
					{
						// Read-write open is tried first; if it throws, the file is reopened
						// read-only and fReadOnly records which mode succeeded.
						fStrm = new DRAROVEL_FileStream( fPath, 34u );
						( fStrm as DRAROVEL_FileStream ).PatrolRead = true;

						fStrm.Seek( 0, SeekOrigin.Begin );
						fReadOnly = false;
					}
					catch( Exception )
					{
						// for read only
						fStrm = new DRAROVEL_FileStream( fPath, 0u );
						( fStrm as DRAROVEL_FileStream ).PatrolRead = true;

						fReadOnly = true;
					}
				}
				else
				{
					fofFlag = 65312u;
					fStrm = new DRAROVEL_FileStream( fPath,
										   fofFlag
										 );
					fAge = LorlaRel.RTL.__Global.Now() ;
					initFile();
					fReadOnly = false;
				}

				// A header read failing with anything but EGIS_Exception reinitializes the file,
				// discarding its contents; EGIS_Exception is passed on to the caller.
				try
				{
				  readFileHeader();
				}
				catch( EGIS_Exception )
				{
					throw ;
				}
				catch( Exception )
				{
					fAge = LorlaRel.RTL.__Global.Now();
					initFile();
					fReadOnly = false;
					readFileHeader();
				}
				fInMemory = false;
			}
			else
			{
				// An empty path gives a memory-backed tree, never touching disk.
				fStrm = new MemoryStream();

				initFile();
				fInMemory = true;
				fReadOnly = false;
			}

			// Cursor 0 always exists after opening.
			initWork( 0 );
		}

		/// <summary>
		///  Generates an exception on read error.
		/// </summary>
		/// <param name="i">
		///  number of bytes read
		/// </param>
		private void checkReadError( int i )
		{
			if( i != PAGE_SIZE )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), getPath(), 0 );
		}

		/// <summary>
		/// Reset header.
		/// </summary>
		private void initFile()
		{
			fFileHeader.Clear();
			// With the header cleared, this first call only makes sure page 0 exists for the
			// header. The following incFileSize(true) moves PageCount from 1 to 2 and places the
			// root at page 1.
			incFileSize( false );

			fFileHeader.Magic = 71334573;
			fFileHeader.Version = 6;
			fFileHeader.Subversion = 2;
			fFileHeader.Copyright = "\r\n" +
								  " rtreefile\r\n" +
								  " andrew.wilkinson@csiro.au\r\n" +
								  " http://www.cmis.csiro.au/Hugh.Murray/index.htm\r\n" +
								  "\r\n" +
								  " 'Physical page based' R-Tree file\r\n" +
								  " Hugh Murray, March 14, 1995.\r\n" +
								  " C Implementation by Andrew Wilkinson, MAy 1995.\r\n" +
								  " Read-only sharing added April 1996.\r\n";
			fFileHeader.Commited = 0;
			fFileHeader.PageCount = 1; // First page is taken by header
			fFileHeader.ItemCount = 0;
			fFileHeader.LastFree = 0;

			fSync = true;
			incFileSize( true );
			// decommitFile inside incFileSize has set fCommited, so this writes the commit marker.
			commitFile(); // Sync
		}

		///<summary>
		/// Get free page.
		///</summary>
		///<returns>
		/// Free page number.
		///</returns>
		private int getFreePage()
		{
			DRAROVEL_RTreePage p = new DRAROVEL_RTreePage();
			try
			{
				// Free pages form a linked list threaded through PageType, with LastFree as its
				// head. Page 0 is the header, so 0 marks the end of the list.
				int pn = fFileHeader.LastFree; // Last free page.
				if( pn != 0 )
				{
					readPageHere( p, pn );
					fFileHeader.LastFree = p.Data.PageType;
					fSync = true;
				}
				return pn;
			}
			finally
			{
				freeObject( ref p );
			}
		}

		/// <summary>
		/// Get free page and increment page count.
		/// </summary>
		/// <param name="action">True if the page becomes the root</param>
		/// <returns>Page number</returns>
		private int incFileSize(bool action)
		{
			// PageCount counts pages in use and is raised before a free page is looked for. With
			// an empty free list the new page is PageCount - 1: 5 becomes 6, and page 5 starts at
			// offset 2560.
			fFileHeader.PageCount += 1; // Next page
			fSync = true;

			DRAROVEL_RTreePage blank = new DRAROVEL_RTreePage();

			int pn;
			try
			{
				pn = getFreePage();

				if( pn == 0 )
				{
					//update max pagenumber
					pn = fFileHeader.PageCount - 1;

					// Extend file. Writing blank page at end of file.
					if (fInMemory)
						LorlaRel.RTL.TStreamExtender.SetSize( fStrm as MemoryStream,
						LorlaRel.RTL.TStreamExtender.Size( fStrm ) + PAGE_SIZE);
					else{
					//only extend if the page is larger than the current
					if (fFileHeader.PageCount * PAGE_SIZE > LorlaRel.RTL.TStreamExtender.Size( fStrm ))
					{
					// Only pages beyond the current stream length are written, as blank leaves, so
					// the next read of the page returns a full 512 bytes.
					blank.Data.PageType = PAGE_LEAF;
					fStrm.Seek( 0, SeekOrigin.End );
					checkReadError( blank.Data.Write( fStrm ) );
					}
					}
				}
			}
			finally
			{
				freeObject( ref blank );
			}

			if( action )
			{
				fFileHeader.Root = pn;
				fSync = true;
			}

			// The commit marker is cleared on every allocation, because the root or the page
			// layout may have changed.
			decommitFile(); // We may have moved root

			return pn;
		}

		///<summary>
		/// Read given page.
		///</summary>
		///<param name="p">
		/// Page to read
		///</param>
		///<param name="pn">
		/// Page number
		///</param>
		private void readPageHere(DRAROVEL_RTreePage p, int pn)
		{
			fStrm.Seek( pn * PAGE_SIZE, SeekOrigin.Begin );
			checkReadError( p.Data.Read( fStrm ) );
			p.PageNo = pn;
		}

		///<summary>
		/// Write page to file.
		///</summary>
		///<param name="p">
		/// Page to write.
		///</param>

		private void writePageHere( DRAROVEL_RTreePage p )
		{
			fStrm.Seek( p.PageNo * PAGE_SIZE, SeekOrigin.Begin );
			checkReadError( p.Data.Write( fStrm ) );
		}

		///<summary>
		/// Add page to free list.
		///</summary>
		///<param name="pn">
		/// Page number.
		///</param>
		private void freePage(int pn)
		{
			DRAROVEL_RTreePage p = new DRAROVEL_RTreePage();

			p.PageNo = pn;
			// Pushes the page onto the free list by storing the old head in its PageType.
			p.Data.PageType = fFileHeader.LastFree;

			writePageHere(p);

			freeObject( ref p );

			fFileHeader.LastFree = pn;
			fFileHeader.PageCount -= 1;
			fSync = true;
		}

		///<summary>
		/// Split page.
		///</summary>
		///<param name="i">
		/// Header item
		///</param>
		///<param name="b">
		/// Page to split.
		///</param>
		private void splitPage(DRAROVEL_RTreeItem i, ref DRAROVEL_RTreePage b )
		{
			DRAROVEL_RTreePage p = new DRAROVEL_RTreePage();
			p.Data.PageType = b.Data.PageType;

			p.PageNo = incFileSize( false );

			// The sibling has the same ancestors as the page being split.
			p.Stack.Assign( b.Stack ); // Copy Stack;

			b.Split( p );
			writePageHere( b );
			writePageHere( p );

			DRAROVEL_RTreeItem it = new DRAROVEL_RTreeItem();
			DRAROVEL_RTreeItem it2 = new DRAROVEL_RTreeItem();

			it.Extent = b.MaxExtent();
			it.Uid = b.PageNo;

			it2.Extent = p.MaxExtent();
			it2.Uid = p.PageNo;

			DRAROVEL_RTreePage parentPage;

			// root
			if( b.IsRoot )
			{
				parentPage = new DRAROVEL_RTreePage();

				parentPage.Data.PageType = PAGE_BRANCH;
				parentPage.PageNo = incFileSize( true );

				parentPage.InsertOnPos( it2, 0 );
				// it is inserted after it2 at position 0, so the new root holds b first, then p.
				parentPage.InsertOnPos( it, 0 );

				writePageHere( parentPage );

				parentPage.Stack.Push( parentPage.PageNo );
				b.Stack.Clear();
				b.Stack.Push( parentPage.PageNo );
				p.Stack.Clear();
				p.Stack.Push( parentPage.PageNo );

				freeObject( ref parentPage );
			}
			else
			{
				parentPage = new DRAROVEL_RTreePage();
				parentPage.Data.PageType = PAGE_BRANCH;

				parentPage.Stack.Assign( b.Stack );

				// The last stack entry is the parent of b. b's entry is replaced by the two new
				// entries at the same position.
				readPageHere( parentPage, parentPage.Stack.Pop() );

				DRAROVEL_RTreeItem id = new DRAROVEL_RTreeItem();

				id.Uid = b.PageNo;
				int inx = parentPage.FindUid( id );

				parentPage.DeleteOnPos( inx );
				parentPage.InsertOnPos( it2, inx );
				parentPage.InsertOnPos( it, inx );

				if( parentPage.IsFull )
				{
					// The parent split goes on with whichever entry now holds item i, so the
					// stacks rebuilt below lead to i's page.
					if( b.FindUid( i ) >= 0 )
						splitPage( it, ref parentPage );
					else
						splitPage( it2, ref parentPage );

					b.Stack.Assign( parentPage.Stack ); // Copy Stack
					b.Stack.Push( b.PageNo );
					p.Stack.Assign( parentPage.Stack ); // Copy Stack
					p.Stack.Push( p.PageNo );
				}
				else
				{
					writePageHere( parentPage );
					// The parent still fits, so only its extent needs to be updated upward.
					splitUp( ref parentPage );
				}

				freeObject( ref parentPage );
			}


			freeObject( ref p );
		}

		///<summary>
		/// Delete items from page.
		///</summary>
		///<param name="page_n">
		/// Page to delete from.
		///</param>
		///<param name="i">
		/// Item index.
		///</param>
		private void deleteItem( ref DRAROVEL_RTreePage page_n, DRAROVEL_RTreeItem i)
		{
			int orphanedNodeNumber;
			int parentNodeNumber;
			DRAROVEL_Extent e;
			DRAROVEL_RTreeItem it2 = new DRAROVEL_RTreeItem();

			// The extent is taken before the delete, so the parent entry for this page can still
			// be matched if the page empties.
			e = page_n.MaxExtent();
			int inx = page_n.FindUid(i);

			page_n.DeleteOnPos( inx );
			writePageHere( page_n );

			if( page_n.Count <= 0 )
			{

				if( page_n.IsRoot )
				{
					// An empty root stays in place as an empty leaf, so the tree always has a root
					// page.
					page_n.Data.PageType = PAGE_LEAF;
					writePageHere( page_n );

				}
				else
				{
					orphanedNodeNumber = page_n.PageNo;
					parentNodeNumber = page_n.Stack.Pop();

					// The stack may end with this page's own number; it is skipped to reach the
					// real parent.
					if( parentNodeNumber == orphanedNodeNumber )
						parentNodeNumber = page_n.Stack.Pop();

					// page_n is reused to hold the parent, so on return the caller's page object
					// holds an ancestor page.
					readPageHere( page_n, parentNodeNumber );
					freePage	( orphanedNodeNumber );

					it2.Extent = e;
					it2.Uid = orphanedNodeNumber;

					deleteItem( ref page_n, it2 );
				}
			}
			else
				splitUp( ref page_n );
		}

		///<summary>
		/// Update page.
		///</summary>
		///<param name="page_n">
		/// Page to update.
		///</param>
		private void splitUp ( ref DRAROVEL_RTreePage page_n)
		{
			int childNodeNumber;
			int parentNodeNumber;
			DRAROVEL_Extent cXYMin;
			DRAROVEL_RTreeItem it = new DRAROVEL_RTreeItem();

			// Propagation stops at the root, or when the stack holds no parent above this page.
			if( page_n.IsRoot ) return;

			childNodeNumber = page_n.PageNo;
			parentNodeNumber = page_n.Stack.Pop();
			if( parentNodeNumber == childNodeNumber ) return;

			cXYMin = page_n.MaxExtent();

			// page_n is overwritten with the parent page and keeps climbing.
			readPageHere( page_n, parentNodeNumber );

			it.Extent = cXYMin;
			it.Uid = childNodeNumber;

			int inx = page_n.FindUid( it );
			// If the parent entry already has this extent, no ancestor can change either, so
			// propagation stops early.
			if( __Global.GisIsSameExtent( page_n.get_Extent( inx ), cXYMin ) ) return;

			page_n.DeleteOnPos( inx );
			page_n.InsertOnPos( it, inx );
			writePageHere( page_n );

			splitUp( ref page_n );
		}

		/// <summary>
		/// Flush memory to disk.
		/// </summary>
		private void syncFile()
		{
			if( !fSync ||
				 IsReadOnly ||
				 fStrm == null
			   ) return;

			// The header always lives at offset 0.
			fStrm.Seek( 0, SeekOrigin.Begin );
			try
			{
				checkReadError( LorlaRel.RTL.TStreamExtender.WriteBuffer( fStrm, fFileHeader.StructureToBytes(),  DRAROVEL_RTreeHeader.SizeOf()));
			}
			catch( Exception )
			{
			}

			fSync = false;
		}

		/// <summary>
		/// Set commit flag when disk operations are performed (for repair file purpose).
		/// </summary>
		private void commitFile()
		{
			// Does nothing until decommitFile has run since construction; the constructor resets
			// the flag after opening.
			if( !fCommited )
				return;

			fFileHeader.Commited = 73;
			fSync = true;
			syncFile();
		}

		/// <summary>
		/// Clear commit flag.
		/// </summary>
		private void decommitFile()
		{
			fFileHeader.Commited = 0;
			fSync = true;
			syncFile();
			fCommited = true;
		}

		/// <summary>
		/// Prepare work area.
		/// </summary>
		/// <param name="c_in">
		/// new size
		/// </param>
		private void initWork(int c_in)
		{
			int c = c_in;

			// The array only grows: cursor 3 with a length of 1 gives a length of 4. This cursor's
			// stack and page are always replaced with new ones.
			LorlaRel.RTL.__Global.SetLength<DRAROVEL_RTree.T_cursorState_RTree>(ref fstate, LorlaRel.RTL.__Global.Max( fstate != null ? fstate.Length : 0, c + 1));

			freeObject( ref fstate[c].searchStack ) ;
			fstate[c].searchStack = new DRAROVEL_StackInteger() ;


			freeObject( ref fstate[c].searchPage ) ;
			fstate[c].searchPage = new DRAROVEL_RTreePage() ;
		}

		/// <summary>
		/// Clear work area.
		/// </summary>
		private void clearWork()
		{
			int i = 0 ;
			int cnt = (fstate != null ) ? fstate.Length : 0;

			if( i < cnt )
			do
			{
				freeObject( ref fstate[i].searchStack ) ;
				freeObject( ref fstate[i].searchPage ) ;
				i++ ;
			} while( !(i == cnt) ) ;
		}

		/// <summary>
		/// Return procected path
		/// </summary>
		/// <returns>
		/// Path or "__memory__" if memory based file
		/// </returns>
		private string getPath()
		{
			if( __Global.IsStringEmpty( fPath ) )
				return __Global._rsrc( ref __Global.GIS_RS_RTREE_MEMORYFILE );
			else
				return fPath;
		}
		#endregion


		/// <summary>
		/// Destructor.
		/// </summary>
		protected override void doDestroy()
		{
			try
			{
				// The pending header is written before the stream is released.
				syncFile() ;
				freeObject( ref fStrm ) ;
				clearWork() ;
				LorlaRel.RTL.__Global.SetLength<DRAROVEL_RTree.T_cursorState_RTree>( ref fstate, 0 ) ;
				fstate = null ;
			}
			finally
			{
				 base.doDestroy() ;
			}
		}

		public DRAROVEL_RTree(string _path)
		{
			fPath = _path;
			openFile() ;
			fCommited = false;
		}
		/// <summary>
		/// Set commit flag.
		/// </summary>
		/// <param name="_state">
		/// state
		/// </param>
		public void Commit( bool _state )
		{
			if (_state)
				commitFile();
		}

		/// <summary>
		///  Clears RTree index
		/// </summary>
		public void Clear()
		{
			if( isEmpty ) return;
			if( fReadOnly ) return;

			// commit recent changes first
			commitFile();

			freeObject( ref fStrm ) ;
			clearWork() ;
			// If the file cannot be deleted, the path is dropped, so openFile falls back to a
			// memory tree.
			if(__Global.SafeFileExists(fPath) && !LorlaRel.RTL.SysUtils.DeleteFile(fPath))
				fPath = "";

			openFile() ;
		}

		/// <summary>
		/// Search for a given cursor object and the associated extent
		/// </summary>
		/// <param name="_cursor">Work cursor</param>
		/// <param name="_ext">Extent</param>
		/// <returns>Next item uid; -1 if none was found</returns>
		public int FindFirst( int _cursor, DRAROVEL_Extent _ext )
		{
			return FindFirst( _cursor, _ext, -1 ) ;
		}

		/// <summary>
		/// Search for a given cursor object and the associated extent
		/// </summary>
		/// <param name="_cursor">Work cursor</param>
		/// <param name="_ext">Extent</param>
		/// <param name="_uid">Shape uid</param>
		/// <returns>Next item uid; -1 if none was found</returns>
		public int FindFirst(int _cursor, DRAROVEL_Extent _ext, int _uid)
		{
			initWork(_cursor);

			fstate[_cursor].searchStack.Clear();
			fstate[_cursor].searchItm.Extent = _ext;
			fstate[_cursor].searchItm.Uid = _uid;
			fstate[_cursor].searchStack.Push(fFileHeader.Root);

			// The stack holds pairs of a page number and the uid of the last child visited on it;
			// -1 means no child has been visited yet.
			fstate[_cursor].searchStack.Push(-1);
			// Reset so that the first hit is never taken for a repeated uid.
			fstate[_cursor].lastUid = -1;

			int res = FindNext(_cursor);

			fstate[_cursor].lastUid = res;

			return res;
		}

		/// <summary>
		/// Search for a given cursor object and the associated extent
		/// </summary>
		/// <param name="_cursor">cursor handle Work cursor</param>
		/// <returns>
		/// Next item uid; -1 if none was found
		/// </returns>
		public int FindNext(int _cursor)
		{
			DRAROVEL_RTreeItem it = new DRAROVEL_RTreeItem();

			if( fFileHeader.ItemCount <= 0 )
			{
				return -1;
			}

			int loops = 0;
			while( true )
			{
				loops++;
				if( loops >= Int32.MaxValue )
				{
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), getPath(), 0 );
				}

				int result = -1;
				// When a page has no more matches, nothing is pushed, so this pop takes its page
				// number. That number then becomes the resume point on the parent page.
				int pid = fstate[ _cursor ].searchStack.Pop();
				int pageNo = fstate[ _cursor ].searchStack.Top();

				// Popping the root's page number empties the stack, which ends the search.
				if( fstate[ _cursor ].searchStack.IsEmpty() )
				{
					return result;
				}

				readPageHere( fstate[ _cursor ].searchPage, pageNo );

				it.Uid = pid;
				// Scanning resumes just after the child visited last.
				pid = fstate[ _cursor ].searchPage.FindUid( it ) + 1;

				int cnt = fstate[ _cursor ].searchPage.Count;

				for( ; pid < cnt; pid++ )
				{
					DRAROVEL_RTreeItem item = fstate[ _cursor ].searchPage.get_Item( pid );

					if( !__Global.GisIsCommonExtent( item.Extent, fstate[ _cursor ].searchItm.Extent ) )
						continue;

					// A uid filter only applies to leaf entries; branch entries are matched by
					// extent alone.
					if( fstate[ _cursor ].searchPage.IsLeaf &&
						( fstate[ _cursor ].searchItm.Uid >= 0 ) &&
						( item.Uid != fstate[ _cursor ].searchItm.Uid ) )
						continue;

					result = item.Uid;
					fstate[ _cursor ].searchStack.Push( result );

					if( fstate[ _cursor ].searchPage.IsLeaf )
					{
						// The same uid twice in a row means the page links form a loop.
						if( result == fstate[ _cursor ].lastUid )
						{
							throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ), getPath(), 0 );
						}
						fstate[ _cursor ].lastUid = result;
						return result;
					}

					// descend into the branch
					fstate[ _cursor ].searchStack.Push( -1 );
					break;
				}
			}
		}

		/// <summary>
		/// Get path.
		/// </summary>
		public string Path
		{
			get
			{
				return fPath;
			}
		}

		/// <summary>
		/// Get age.
		/// </summary>
		public DateTime Age
		{
			get
			{
				return fAge;
			}
		}

		/// <summary>
		/// Check if readonly.
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return fReadOnly;
			}
		}

		/// <summary>
		/// True if memory based
		/// </summary>
		public bool InMemory
		{
			get
			{
				return fInMemory;
			}
		}

		///<summary>
		/// True if file is empty
		/// This method will check if the R-Tree Index file is empty.
		///</summary>
		///<returns>
		/// True if is empty
		///</returns>
		public bool IsEmpty
		{
			get
			{
				return isEmpty;
			}
		}

		///<summary>
		/// Check if a R-Tree Index commited.
		/// This method will check if the R-Tree Index file is commited.
		///</summary>
		///<returns>
		/// True if is commited
		///</returns>
		public bool IsCommited
		{
			get
			{
				return isCommited;
			}
		}
	}
}
