namespace LorlaRel.NDK
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
    using System.Media;
    using System.Drawing;
    using System.Drawing.Imaging ;
    using System.Runtime.InteropServices;
    using LorlaRel.RTL;
	using XC = LorlaRel.RTL.__Global;
	using L = LorlaRel.RTL;

	/// <summary>
	/// <para>
	/// Class defining internal representation of a Bitmap.
	/// </para>
	/// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_Bitmap : DRAROVEL_ObjectDisposable
	{
        private System.Drawing.Bitmap bitmap ;
        private string path ;

		/// <summary>
		/// <para>
		/// Free the instance.
		/// </para>
		/// </summary>
		protected override void doDestroy()
		{	
			{ object tmp_ = bitmap ; LorlaRel.RTL.__Global.FreeObject( ref tmp_) ; bitmap = tmp_ as System.Drawing.Bitmap; };
			base.doDestroy();
		}

		/// <summary>
		/// <para>
		/// Create exact copy of a given Bitmap.
		/// </para>
		/// </summary>
		/// <param name="_image">
		/// source bitmap
		/// </param>
		public DRAROVEL_Bitmap(
			System.Drawing.Image _image
		)
		{
			// A null image leaves bitmap null and path empty rather than throwing.
			if ( _image != null ) {
				// The Bitmap(Image) constructor makes an independent copy, so the source can be
				// disposed afterwards.
				bitmap = new System.Drawing.Bitmap(  _image ) ;
			}

			path = "" ;
		}

		/// <summary>
		/// <para>
		/// Create exact copy of a given Bitmap.
		/// </para>
		/// </summary>
		/// <param name="_bitmap">
		/// source bitmap
		/// </param>
		public DRAROVEL_Bitmap(
			DRAROVEL_Bitmap _bitmap
		)
		{
			if ( _bitmap != null ) {
				if ( _bitmap.Bitmap != null ) {
					bitmap = new System.Drawing.Bitmap(  _bitmap.Bitmap ) ;
				}
				// Path is copied even when the source holds no bitmap.
				path = _bitmap.Path ;
			}
		}

		/// <summary>
		/// <para>
		/// Assign another Bitmap (copy content).
		/// </para>
		/// </summary>
		/// <param name="_source">
		/// image to assign
		/// </param>
		public void Assign(
			DRAROVEL_Bitmap _source
		)
		{
			// The current bitmap is freed first, so a null source bitmap leaves this instance
			// empty with its old path.
			if ( bitmap != null  ) {
				{ object tmp_ = bitmap ; LorlaRel.RTL.__Global.FreeObject( ref tmp_) ; bitmap = tmp_ as System.Drawing.Bitmap; };
			}

			if ( _source.Bitmap != null ) {
				bitmap = new System.Drawing.Bitmap( _source.Bitmap ) ;
				path = _source.Path ;
			}
		}

		/// <summary>
		/// <para>
		/// Load a bitmap from Clipboard format data.
		/// </para>
		/// </summary>
		/// <param name="_aformat">
		/// the Clipboard format for the data in AData
		/// </param>
		/// <param name="_adata">
		/// clipboard data
		/// </param>
		/// <param name="_apalette">
		/// parameter is not used
		/// </param>
		public void LoadFromClipboardFormat(
			UInt16 _aformat,
			IntPtr _adata,
			IntPtr _apalette
		)
		{
			path = "" ;
		}

		/// <summary>
		/// <para>
		/// Load a bitmap from a disk file.
		/// </para>
		/// </summary>
		/// <param name="_path">
		/// path to the disk file
		/// </param>
		public void LoadFromFile(
			string _path
		)
		{
			// The path is made absolute before loading so that Path reports the full location.
			var apath = XC.GetPathAbsolute( "", _path ) ;

			if ( bitmap != null ) {
				{ object tmp_ = bitmap ; LorlaRel.RTL.__Global.FreeObject( ref tmp_) ; bitmap = tmp_ as System.Drawing.Bitmap; };
			}
			// Loading from a path keeps the file open for as long as the Bitmap exists.
			bitmap = new System.Drawing.Bitmap( apath ) ;
			path = apath ;
		}

		/// <summary>
		/// <para>
		/// Load a bitmap from a stream.
		/// </para>
		/// </summary>
		/// <param name="_stream">
		/// input stream from with the Bitmap may be loaded
		/// </param>
		public void LoadFromStream(
			System.IO.Stream _stream
		)
		{
			path = "" ;
		}
		/// <summary>
		/// <para>
		/// Full path to the loaded image.
		/// </para>
		/// </summary>
		public string Path { 
			 get {
			  return path ;
			 }
		}
		/// <para>
		/// .Net image.
		/// </para>
		public System.Drawing.Bitmap Bitmap { 
			 get {
			  return bitmap ;
			 } 
			 // The assigned bitmap becomes owned and is freed on destroy; path is not changed.
			 set {
			  bitmap = value ;
			 }
		}
	}
}
