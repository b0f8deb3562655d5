using System.Drawing;
using System.Linq;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Texture manager class.
	/// </summary>
	/// <remarks>Not intended for developer use.</remarks>
	internal class T_textureHelper : DRAROVEL_BaseObjectDisposable
	{
		#region private

		/// <summary>
		/// Maps each bitmap's MD5 hash to a T_textureHelperItem, so identical bitmaps share one
		/// texture.
		/// </summary>
		DRAROVEL_StringList        coll_textures      ;

		#endregion  //private

		#region doDestroy
			protected override void doDestroy()
			{
				// Items are freed before the list itself, since freeing an item is what releases
				// its texture.
				Clear();
				object obj = coll_textures ;
				__Global.FreeObject( ref obj ) ;
				coll_textures = (DRAROVEL_StringList)obj ;
				base.doDestroy() ;
			}
		#endregion
			
		#region constructor/destructor

		/// <summary>
		///   Constructor.
		/// </summary>
		public T_textureHelper() : base()
		{
			coll_textures = new DRAROVEL_StringList() ;
			// Kept sorted so that Find can look entries up by hash.
			coll_textures.Sorted = true ;
		}

		#endregion  //constructor/destructor
		
		/// <summary>
		/// Creates a new texture.
		/// </summary>
		/// <param name="_ctx">device context</param>
		/// <param name="_bmp">bitmap used for texture</param>
		/// <returns></returns>
		/// <remarks>
		/// Not intened for developer use.
		/// </remarks>
		public string Prepare( SharpDX.Direct3D9.Device _ctx, Bitmap _bmp )
		{
			string     str;
			string     hash;
			SharpDX.Direct3D9.Texture t;
			int index;

			t = null;
			index = 0;
			str = "";
			if ( _bmp == null ) return str;
			// The key depends on the bitmap content, not on the Bitmap instance, so a new Bitmap
			// with the same pixels reuses the cached entry.
			hash = _bmp.MD5HashCode();
			if ( coll_textures.Find( hash, ref index ) )
			{
				// already exist
				str = hash ;
				return str;
			}

			t = __Global.create_texture( _ctx, _bmp, false, Color.Black ) ;
			if (t != null) str = hash ;
			else str = "" ;

			T_textureHelperItem item = new T_textureHelperItem(); 
			item.oTexture = t;
			// The entry is stored even when create_texture returned null.
			coll_textures.AddObject( hash, item ) ;
			return str;
		}

		/// <summary>
		/// Returns a texture.
		/// </summary>
		/// <param name="_hash">hash of the bitmap</param>
		/// <returns>texture</returns>
		/// <remarks>
		/// Not intened for developer use.
		/// </remarks>
		public SharpDX.Direct3D9.Texture Get( string _hash )
		{
			int index;
			T_textureHelperItem hiItem;
			SharpDX.Direct3D9.Texture res;

			index = 0;
			res = null;
			// An unknown hash, including "", gives null.
			if ( coll_textures.Find( _hash, ref index ) )
			{
				hiItem = coll_textures.get_Objects( index ) as T_textureHelperItem;
				res = hiItem.oTexture ;
			}

			return res;
		}

		/// <summary>
		/// Clear all textures from Manager.
		/// </summary>
		/// <remarks>
		/// Not intened for developer use.
		/// </remarks>
		public void Clear()
		{
			int i;
			T_textureHelperItem hItem;

			// Each item is freed here, which releases its texture; the list is emptied afterwards
			// so it never holds freed items.
			for ( i=0; i<=coll_textures.Count-1;i++ )
			{
				hItem = coll_textures.get_Objects( i ) as T_textureHelperItem;
				object obj = hItem ;
				__Global.FreeObject( ref obj ) ;
			}

			coll_textures.Clear();
		}
	}
}
