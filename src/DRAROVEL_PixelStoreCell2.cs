using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	/// <summary>
	///   <para>
	///     Base class for PixelStore tile.
	///   </para>
	///   <para>
	///     Base class for PixelStore tile. Intended to be used in PixelStore 2.0.
	///   </para>
	/// </summary>
	public class DRAROVEL_PixelStoreCell2 :
	   DRAROVEL_ObjectDisposable
	 {
		internal Bitmap FBitmap ;
		internal bool FModified ;
		internal DRAROVEL_GridClass FGrid ;
		internal DRAROVEL_Extent FExtent ;
		internal DRAROVEL_MemoryStream FStream ;
		internal double FProgress ;

		/// <summary>
		/// Frees only the stream; the bitmap and grid are not released here, so whoever assigns
		/// them keeps responsibility for them.
		/// </summary>
		protected override void doDestroy(          )
		{
			// FreeObject takes an object by reference, so the stream goes through a local and the
			// result is copied back, leaving FStream as whatever FreeObject left in it.
			object stream = FStream ;
			__Global.FreeObject( ref stream ) ;
			FStream = (DRAROVEL_MemoryStream)stream ;
			base.doDestroy() ;
		}

		/// <summary>
		///   Constructor.
		///   <see cref="LorlaRel.NDK.DRAROVEL_PixelStoreCell">DRAROVEL_PixelStoreCell</see>.
		/// </summary>
		public DRAROVEL_PixelStoreCell2(          )
		{
			 // Every cell starts with its own empty stream, so Stream is not null until the cell
			 // is destroyed.
			 FStream = new DRAROVEL_MemoryStream() ;
			 FModified = false ;
		}

		/// <summary>
		///   Access to low level Bitmap.
		/// </summary>
		public Bitmap Bitmap
		{ get{
			return FBitmap ;
		} }


		/// <summary>
		///   Access to low level grid.
		/// </summary>
		public DRAROVEL_GridClass Grid
		{ get{
			return FGrid ;
		} }

		/// <summary>
		///   Extent of the tile.
		/// </summary>
		public DRAROVEL_Extent Extent
		{ get{
			return FExtent ;
		} }

		/// <summary>
		///   Access to PixelStore internal stream.
		/// </summary>
		public DRAROVEL_MemoryStream Stream
		{ get{
			return FStream ;
		} }

		/// <summary>
		///   Loading progress.
		/// </summary>
		public double Progress
		{ get{
			return FProgress ;
		} }

		/// <summary>
		///   Get or set if bitmap was modified.
		///  </summary>
		public bool Bitmap_Modified
		{ get{
			return FModified ;
		} 
		  set{ FModified = value ;
		  }
		}

	}
}
