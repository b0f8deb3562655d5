/*
 * Converts colours and images, creates drawing contexts, and builds geometry shapes from WKT,
 * EWKT, WKB, EWKB, GDO, JSON and GML input. Every drawing factory shown constructs a
 * DRAROVEL_GDIPlus and only forwards its other arguments. Each shape factory without context makes
 * a temporary DRAROVEL_ShapePoint just to reach its CreateFrom* method, turns any exception into
 * null, and frees the temporary in finally. The overloads that take context pass source, pointer,
 * mapped flag, uid and layer to builders (buildShape, buildShapeFromEWKB, buildShapeFromJSON, the
 * GML helper). Those builders let errors propagate or rewrap them as EGIS_Exception.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;
using ADODB;
using System.Windows.Media;
using LorlaRel.RTL;
using LorlaRel.NDK;
using LorlaRel.NDK.WPF;
using System.Runtime.CompilerServices;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;

namespace LorlaRel.NDK
{
	#region Globals
	public static partial class __Global
	{
		/// <summary>
		/// Passed by reference to _rsrc to build the message thrown for an unrecognised GDO tag;
		/// GIS_RS_ERR_UNSUPPORTEDGML plays the same role for GML parse failures.
		/// </summary>
		public static string GIS_RS_ERR_UNSUPPORTEDGDO;
		public static string GIS_RS_ERR_UNSUPPORTEDGML;

		/// <summary>
		/// Grayscale weights used by MakeGray on the three colour bytes of each pixel; they sum to
		/// one, so the weighted value stays within the byte range.
		/// </summary>
		internal const double FACTOR_RED = 0.35;
		internal const double FACTOR_GREEN = 0.45;
		internal const double FACTOR_BLUE = 0.2;

		/// <summary>
		/// Each channel is handled on its own: values above 255 are treated as 16-bit and shifted
		/// right by 8, while 0..255 passes through unchanged, so 65535 becomes 255, 0x1234 becomes
		/// 0x12 and 256 becomes 1. The choice is made per value, not per file, so a 16-bit channel
		/// of 200 also stays 200.
		/// </summary>
		internal static uint convertLASColor( ushort _r, ushort _g, ushort _b )
		{
			ushort rr;
			ushort gg;
			if ( _r > 255 )
				{
					rr = (ushort)(_r >> 8 );
					if ( rr > 255 )
						rr = 255;
				}
			else
				rr = _r;

			if ( _g > 255 )
			{
				gg = (ushort)(_g >> 8 );
					if ( gg > 255 )
						gg = 255;
			}
			else
				gg = _g;

			ushort bb;

			if ( _b > 255 )
			{
				bb = (ushort)(_b >> 8 );
				if ( bb > 255 )
					bb = 255;
			}
			else
				bb = _b;

			// The three clamped channels fit in a byte, so the casts lose nothing before RGB packs
			// them.
			return LorlaRel.RTL.__Global.RGB( (byte)rr, (byte)gg, (byte)bb ) ;
		}

		internal static String decodeString(byte[] _buf)
		{
			// Decodes the whole buffer as UTF-8; a null buffer makes GetString throw rather than
			// return an empty string.
			String result = System.Text.Encoding.UTF8.GetString( _buf);
			return result;
		}

		/// <summary>
		/// Reduces color saturation by converting to grayscale (preserving brightness).
		/// </summary>
		/// <param name="_bitmap">image</param>
		public static void MakeGray( System.Drawing.Bitmap _bitmap )
		{
			// Changes the bitmap in place: TBitmapEx gives a pointer to each row, and j is the
			// byte offset within that row. It advances 3 bytes per pixel for 24bpp and 4 for the
			// listed 32bpp formats, leaving the fourth byte untouched. Example: bytes 100, 200, 50
			// give 0.35*100 + 0.45*200 + 0.2*50 = 135, written to all three.
			unsafe
			{
				TBitmapEx bmp = new TBitmapEx( _bitmap ) ;
				try {

					for( int i = 0; i < _bitmap.Height; i++ )
					{
						IntPtr p = bmp[ i ] ;
						int j = 0 ;
						for( int k = 0; k < _bitmap.Width; k++ )
						{
							byte gray = (byte)Math.Truncate( FACTOR_RED   * Marshal.ReadByte( p, j ) + 
															FACTOR_GREEN * Marshal.ReadByte( p, j + 1 ) + 
															FACTOR_BLUE  * Marshal.ReadByte( p, j + 2 ) ) ;
							Marshal.WriteByte( p, j + 0, gray ) ;
							Marshal.WriteByte( p, j + 1, gray ) ;
							Marshal.WriteByte( p, j + 2, gray ) ;
							if( _bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format24bppRgb )
								j += 3 ;
							else
							if( _bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb ||
								_bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppRgb ||
								_bitmap.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppPArgb )
								j += 4 ;
						}
					}
				}
				finally {
					// Frees the row-access wrapper in finally, so it is released even if a read or
					// write throws partway through the image.
					object obj = bmp ;
					FreeObject( ref obj ) ;
				}
			}
		}

		/// <summary>
		/// A 24-bit copy of _bitmap that does not depend on the stream _bitmap was read from.
		/// </summary>
		/// <param name="_bitmap">image</param>
		internal static System.Drawing.Bitmap Bitmap24Copy( System.Drawing.Bitmap _bitmap )
		{
			// The caller owns and must dispose the returned bitmap; drawing into a 24bpp target
			// discards any alpha channel.
			System.Drawing.Bitmap result = new System.Drawing.Bitmap( _bitmap.Width, _bitmap.Height,
				System.Drawing.Imaging.PixelFormat.Format24bppRgb ) ;
			// Giving an explicit width and height makes DrawImage fill the copy pixel for pixel
			// even when the source resolution differs from the target's.
			using ( System.Drawing.Graphics g = System.Drawing.Graphics.FromImage( result ) )
				g.DrawImage( _bitmap, 0, 0, _bitmap.Width, _bitmap.Height ) ;
			return result ;
		}

		internal static String asFGDBString(IntPtr _buf)
		{
			// Reads a null-terminated ANSI string; a zero pointer yields null rather than an empty
			// string.
			String result = Marshal.PtrToStringAnsi( _buf );
			return result ;
		}

		internal static String toFGDBAPI(String _str)
		{
			// Turns null into an empty string and returns any other string as it is.
			return _str != null && _str != "" && _str.Length > 0 ? _str : "";
		}

		/// <summary>
		/// The GDI type argument is ignored by every factory here; each one returns a DRAROVEL_GDIPlus.
		/// </summary>
		public static DRAROVEL_GDI DRAROVEL_GDICreateProc( DRAROVEL_GdiType _gdiType )
		{
			return new DRAROVEL_GDIPlus() ;
		}

		/// <summary>
		/// The Graphics and clip rectangle go straight to the GDIPlus constructor; the type
		/// argument is not consulted.
		/// </summary>
		public static DRAROVEL_GDI DRAROVEL_GDICreateProc( DRAROVEL_GdiType     _gdiType , 
												   Graphics     _graphics,
												   Rectangle    _clipRect
												 )
		{
			return new DRAROVEL_GDIPlus( _graphics, _clipRect ) ;
		}

		/// <summary>
		/// Builds on a raw device context at the given dpi instead of on a Graphics object.
		/// </summary>
		public static DRAROVEL_GDI DRAROVEL_GDICreateProc( DRAROVEL_GdiType _gdiType ,
												   IntPtr       _dc ,
												   int          _dpi
												 )
		{
			return new DRAROVEL_GDIPlus( _dc, _dpi ) ;
		}

		/// <summary>
		/// Builds on a null bitmap, leaving it to DRAROVEL_GDIPlus to handle having no target image.
		/// </summary>
		public static DRAROVEL_GDI DRAROVEL_GDICreateOnBitmapProc( DRAROVEL_GdiType _gdiType )
		{
			// The typed local selects the Bitmap constructor overload; a bare null literal would
			// not pick one.
			Bitmap bitmap = null;
			return new DRAROVEL_GDIPlus( bitmap ) ;
		}

		public static DRAROVEL_GDI DRAROVEL_GDICreateOnBitmapProc( DRAROVEL_GdiType     _gdiType,
														   Bitmap       _bitmap
														 )
		{
			return new DRAROVEL_GDIPlus( _bitmap );
		}

		public static DRAROVEL_GDI DRAROVEL_GDICreateTransparentProc( DRAROVEL_GdiType _gdiType )
		{
			// As above, the typed null local selects the DRAROVEL_Metafile constructor.
			DRAROVEL_Metafile _metafile = null ;

			return new DRAROVEL_GDIPlus( _metafile ) ;
		}

		public static DRAROVEL_GDI DRAROVEL_GDICreateOnMetafileProc( DRAROVEL_GdiType     _gdiType,
															 Graphics     _graphics,
															 DRAROVEL_Metafile  _metafile
														   )
		{
			return new DRAROVEL_GDIPlus( _graphics, _metafile );
		}

		/// <summary>
		/// The body is empty, so calls to Log produce no output.
		/// </summary>
		internal static void Log( string  _text )
		{
		}

		public static DRAROVEL_Shape GisCreateShapeFromWKT( String _wkt )
		{
			// The temporary point serves only as the receiver for CreateFromWKT. The finally block
			// frees it on both the return and the exception path, and any parse error yields null.
			DRAROVEL_ShapePoint tmp = new DRAROVEL_ShapePoint( null, null, false, 0, null );
			try {

				try {
					return tmp.CreateFromWKT( _wkt );
				}
				catch(Exception e)
				{
					return null ;
				}
			}
			finally {
				object obj = tmp ;
				FreeObject( ref obj ) ;
			}
		}

		public static DRAROVEL_Shape GisCreateShapeFromWKT( String  _wkt,
														DRAROVEL_Shape _source,
														DRAROVEL_Bytes _ptr,
														bool     _mapped,
														int      _uid,
														DRAROVEL_LayerVector _layer
													  )


		{
			// Plain WKT with context goes through the EWKT parser, so both forms share one path
			// and one error behaviour.
			DRAROVEL_Shape result = __Global.GisCreateShapeFromEWKT( _wkt, _source, _ptr, _mapped, _uid, _layer );
			return result;
		}

		public static DRAROVEL_Shape GisCreateShapeFromEWKT( String _ewkt )
		{
			DRAROVEL_ShapePoint tmp = new DRAROVEL_ShapePoint( null, null, false, 0, null );
			try {

			try {
				return tmp.CreateFromEWKT( _ewkt );
			}
			catch( Exception ex )
			{
				return null ;
			}
			}
			finally {
			object obj = tmp ;
			FreeObject( ref obj ) ;
			};
		}

		public static DRAROVEL_Shape GisCreateShapeFromEWKT( String  _ewkt,
														 DRAROVEL_Shape _source,
														 DRAROVEL_Bytes _ptr,
														 bool     _mapped,
														 int      _uid,
														 DRAROVEL_LayerVector _layer
													   )
		{
		String tkn = null ;
		int last, ptr;
		bool bPrefix = false;
		DRAROVEL_Shape result = null ;
		bool loaded = false ;

			// A last index of 0 means there is nothing to parse, and null is returned without
			// calling buildShape.
			last = StringLast( _ewkt ) ; ptr = StringFirst();
			if ( last != 0 )
			{
				try {
					// ptr is passed by reference and advanced by buildShape, so the position
					// reported in the exception shows how far parsing got before it failed.
					return buildShape(ref tkn, _source, _ptr, _mapped, _uid, _layer, ref loaded, ref ptr, last, ref result, _ewkt, ref bPrefix);
				}
				catch ( Exception  ex )
				{
					// Any failure inside buildShape is rethrown as EGIS_Exception; the original
					// exception is not attached.
					throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_UNSUPPORTED_PARSING ), "", ptr ) ;
				}
			}

			return null ;
		}

		public static DRAROVEL_Shape GisCreateShapeFromWKB( Object _wkb )
		{
			DRAROVEL_ShapePoint tmp = new DRAROVEL_ShapePoint( null, null, false, 0, null );
			try {
				try {
					// A null variant returns null before any parsing is attempted.
					if ( LorlaRel.RTL.__Global.VarIsNull( _wkb ))
						return null ;

					return tmp.CreateFromWKB( _wkb );
				}
				catch (Exception ex)
				{
					return null;
				}
			}
			finally {
			object obj = tmp ;
			FreeObject( ref obj ) ;
			}
					}

		public static DRAROVEL_Shape GisCreateShapeFromWKB( Object _wkb,
														DRAROVEL_Shape _source,
														DRAROVEL_Bytes _ptr,
														bool     _mapped,
														int      _uid,
														DRAROVEL_LayerVector _layer
													  )
		{
			// The variant is turned into a byte array first; WKB and EWKB both go to
			// buildShapeFromEWKB. Errors are not caught here, unlike in the overload without
			// context.
			byte[] bytes = OleVarToTBytes( _wkb );
			try {
			return buildShapeFromEWKB( bytes, _source, _ptr, _mapped, _uid, _layer );
			}
			finally {
			// This only drops the local reference; the array is left to the garbage collector.
			bytes = null ;
			}
		}

		public static DRAROVEL_Shape GisCreateShapeFromWKB( byte[] _wkb,
														int     _size
													  )
		{
			DRAROVEL_Shape result;
			// Builds with no source, pointer or layer and a uid of -1, forwarding the whole array.
			result = buildShapeFromEWKB( _wkb, null, null, false, -1, null );
			return result;
		}


		public static DRAROVEL_Shape GisCreateShapeFromEWKB( Object _ewkb )
		{
			DRAROVEL_ShapePoint tmp = new DRAROVEL_ShapePoint( null, null, false, 0, null );
			try {

			try {
				if ( LorlaRel.RTL.__Global.VarIsNull( _ewkb ))
					return null ;

				return tmp.CreateFromEWKB( _ewkb ) ;
			}
			catch( Exception ex )
			{
				return null ;
			}
			}

			finally {
			object obj = tmp ;
			FreeObject( ref obj ) ;
			};

		}

		public static DRAROVEL_Shape GisCreateShapeFromEWKB( Object _ewkb,
														 DRAROVEL_Shape _source,
														 DRAROVEL_Bytes _ptr,
														 bool     _mapped,
														 int      _uid,
														 DRAROVEL_LayerVector _layer
													   )
		{
			byte[] bytes = OleVarToTBytes( _ewkb );
			try {
			return buildShapeFromEWKB( bytes, _source, _ptr, _mapped, _uid, _layer );
			}
			finally {
			bytes = null ;
			}
		}

		public static DRAROVEL_Shape GisCreateShapeFromEWKB( byte[] _ewkb,
														 int     _size
													   )
		{
			DRAROVEL_Shape result;
			result = buildShapeFromEWKB( _ewkb, null, null, false, -1, null );
			return result;
		}

		public static DRAROVEL_Shape GisCreateShapeFromGDO( Object _gdo)
		{
			DRAROVEL_ShapePoint tmp = new DRAROVEL_ShapePoint( null, null, false, 0, null );
			try {

			try {
				if ( LorlaRel.RTL.__Global.VarIsNull( _gdo ))
					return null ;

				return tmp.CreateFromGDO( _gdo );
			}
			catch( Exception ex )
			{
				return null ;
			}
			}

			finally {
			object obj = tmp ;
			FreeObject( ref obj ) ;
			};


		}

		public static DRAROVEL_Shape GisCreateShapeFromGDO( Object       _gdo,
														DRAROVEL_Shape     _source,
														DRAROVEL_Bytes     _ptr,
														bool         _mapped,
														int          _uid,
														DRAROVEL_LayerVector _layer
													  )
		{
		Byte[] bytes;
		ushort t;
		int idx, s;
		bool swap, is3dPoint, part;
		DRAROVEL_Shape newShp = null;

			// Unlike the other factories, the GDO path is decoded here; the first two bytes hold a
			// type tag read with swap set to true.
			bytes = OleVarToTBytes( _gdo );

			idx = 0; s = idx;
			swap = true; is3dPoint = false; part = false;

			t = 0;
			t = read2bytes( ref idx, swap, bytes );
			// idx is reset to the start after reading the tag, so each reader parses the buffer
			// from offset 0, tag included.
			idx = s;
			switch ( t )
			{
					// Tags 0xFFC0, 0xFFC8 and 0xFFC9 all build a Z-dimension point the same way.
					// The shape is locked while it is filled and unlocked afterwards.
					case 0xFFC0:
					{
						newShp = new DRAROVEL_ShapePoint( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
						newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
						readPoint(  ref swap, ref t, newShp, is3dPoint, ref idx, _layer, bytes );
						newShp.Unlock();
						break;
					}
				case 0xFFC8 :
				{
					newShp = new DRAROVEL_ShapePoint( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					readPoint(  ref swap, ref t, newShp, is3dPoint, ref idx, _layer, bytes );
					newShp.Unlock();

					break;
				}
				case 0xFFC9 :
				{
					newShp = new DRAROVEL_ShapePoint( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					readPoint(  ref swap, ref t, newShp, is3dPoint, ref idx, _layer, bytes );
					newShp.Unlock();
					break;
				}

				case 0xFFC1 :
				{
					newShp = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					readArc( ref swap,ref t, newShp, is3dPoint, ref idx, bytes );
					newShp.Unlock() ;
					break;
				}
				case 0xFFC2 :
				{
					newShp = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					readMultiArc( ref swap, ref t, newShp, is3dPoint, ref idx, bytes );
					newShp.Unlock();

					break;
				}
				case 0xFFC3 :
				{
					newShp = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					readPolygon( ref swap, ref t, newShp, ref idx, bytes);
					newShp.Unlock();

					break;
				}
				case 0xFFC5 :
				{
					newShp = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					// newShp is passed by reference, so readMultiPolygon may replace the polygon
					// created just above; Unlock then acts on whatever shape it leaves.
					readMultiPolygon( ref swap, ref t, ref idx, bytes, ref part, _source, _ptr, _mapped, _uid, _layer, ref newShp, ref is3dPoint);
					newShp.Unlock();

					break;
				}
				case 0xFFC6 :
				{
					// No shape is created beforehand: readGeoCollection creates newShp itself
					// through the reference and may leave it null, which is why Unlock is guarded.
					part = true;
					readGeoCollection( ref swap, ref t, ref part, ref is3dPoint, ref idx, bytes, _source, _ptr, _mapped, _uid,  _layer, ref newShp );
					if ( newShp != null )
						newShp.Unlock();
					break;
				}
				case 0xFFC7 :
				{
					newShp = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					readZONE( ref swap, ref t, newShp, ref idx, bytes );

					newShp.Unlock();
					break;
				}
				case 0xFFCA :
				{
					newShp = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					// This is the only case that locks with gisLockExtent; every other case uses
					// gisLockInternal.
					newShp.Lock( DRAROVEL_Lock.gisLockExtent ) ;
					readMultiPoint( ref swap, ref t, newShp, is3dPoint, ref idx, bytes );
					newShp.Unlock();
					break;
				}
				case 0xFFCB :
				{
					newShp = new DRAROVEL_ShapeArc( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					readCollection( ref swap, ref t, ref is3dPoint, ref idx, bytes, ref part, _source, _ptr, _mapped, _uid,  _layer, ref newShp );
					newShp.Unlock();

					break;
				}
				case 0xFFCC :
				{
					newShp = new DRAROVEL_ShapePolygon( _source, _ptr, _mapped, _uid,  _layer, DRAROVEL_DimensionType.gisDimensionTypeZ );
					newShp.Lock( DRAROVEL_Lock.gisLockInternal ) ;
					readCollectionZM( ref swap, ref t, ref newShp, ref idx, bytes, ref part, _source, _ptr, _mapped, _uid,  _layer, ref is3dPoint );
					newShp.Unlock();

					break;
				}
				default :
					// An unknown tag is reported with its numeric value as the error argument.
					throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_UNSUPPORTEDGDO ), "", t ) ;
			}
			if( newShp !=null)
			{
				// A shape that is empty after reading is freed, and the method returns whatever
				// FreeObject leaves in the reference.
				if (newShp.IsEmpty )
				{
					object obj = newShp ;
					FreeObject( ref obj ) ;
					newShp = (DRAROVEL_Shape)obj ;
				}
			}

			return newShp ;



		}

		public static DRAROVEL_Shape GisCreateShapeFromJSON( String  _json)
		{
			DRAROVEL_ShapePoint tmp = new DRAROVEL_ShapePoint( null, null, false, 0, null );
			try {						  

			try {
				// Delegates to the temporary point's JSON parser; any exception becomes null.
				return tmp.CreateFromJSON( _json );
			}
			catch( Exception ex )
			{
				return null ;
			}
			}

			finally {
			object obj = tmp ;
			FreeObject( ref obj ) ;
			};
		}

		public static DRAROVEL_Shape GisCreateShapeFromJSON( String _json,
														 DRAROVEL_Shape _source,
														 DRAROVEL_Bytes _ptr,
														 bool     _mapped,
														 int      _uid,
														 DRAROVEL_LayerVector _layer
													   )
		{
			DRAROVEL_Shape result = null ;
			DRAROVEL_JSONTokenizer toks = new DRAROVEL_JSONTokenizer() ;
			try {
			// The tokenizer parses the text into an object tree. A null root leaves result null,
			// and the tokenizer is freed in finally whether or not building succeeds.
			DRAROVEL_JSONObject iroot = toks.Parse(_json) ;
			if( iroot != null )
				result = buildShapeFromJSON(iroot, _source, _ptr, _mapped, _uid, _layer ) ;
			}
			finally {
			object obj = toks ;
			FreeObject( ref obj ) ;
			toks = null ;
			}
			return result ;
		}


		/// <summary>
		/// Create Shape from Gml string.
		/// </summary>
		/// <param name="_gml">
		/// GML string to be parsed.
		/// </param>
		/// <returns>
		/// Shape.
		/// </returns>
		public static DRAROVEL_Shape GisCreateShapeFromGML( String _gml )
		{
			DRAROVEL_ShapePoint tmp = new DRAROVEL_ShapePoint( null, null, false, 0, null );
			try {
				try {
					return tmp.CreateFromGML( _gml );
				}
				catch (Exception ex)
				{
					return null ;
				}

			}
			finally {
			object obj = tmp ;
			FreeObject( ref obj ) ;
			}
		}

		/// <summary>
		/// Create Shape from Gml string.
		/// </summary>
		/// <param name="_gml">
		/// GML string to be parsed.
		/// </param>
		/// <param name="_source">
		/// Shape context
		/// </param>
		/// <param name="_ptr">
		/// Pointer to byte array for location-based method
		/// </param>
		/// <param name="_mapped">
		/// Is shape mapped to file?
		/// </param>
		/// <param name="_uid">
		/// Shape uid
		/// </param>
		/// <param name="_layer">
		/// Layer that shape will belong to
		/// </param>
		/// <returns>
		/// Shape (DRAROVEL_Shape.)
		/// </returns>
		public static DRAROVEL_Shape GisCreateShapeFromGML( string _gml, // Input string
														DRAROVEL_Shape _source,
														DRAROVEL_Bytes _ptr,
														bool     _mapped,
														int      _uid,
														DRAROVEL_LayerVector _layer
													  )
		{
			int ti, idx ;

			IXMLDocument xml = new IXMLDocument( null ) ;
			try {
				// Add fake root node. We need one anyway, and user may send more then one shape.
				xml.LoadFromXML( LorlaRel.RTL.__Global.Format( DRAROVEL_ResourceStringEnum._GIS_INTERNAL_GML_ROOTSTART, new object[] { _gml } ) );
				// idx and ti are passed by reference to the helper, which starts at the first
				// child of the added root node.
				idx = 0 ;
				ti = 0 ;
				return wktGISCreateShapeFromGMLHelper( xml.DocumentElement.ChildNodes.First, ref idx, _source, _ptr, _mapped, _uid, _layer, ref ti );
			}
			catch( Exception ex ) {
				// Any failure, including a load error, is rethrown as EGIS_Exception with the
				// original exception attached as the inner exception.
				throw new EGIS_Exception( _rsrc( ref GIS_RS_ERR_UNSUPPORTEDGML ), "", 0, ex );
			}
		}
	}
	#endregion Globals

}
