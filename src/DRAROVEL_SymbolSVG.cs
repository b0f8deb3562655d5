namespace LorlaRel.NDK
{
	using System;
	using System.Drawing;
	using System.IO;
	using System.IO.Compression;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Symbol drawn from an SVG picture (also gzip compressed, as .svgz). The picture is read
	/// once (T_SVGParser) and drawn as polygons, lines and texts on the symbol canvas, scaled to
	/// the symbol size (the picture height) and rotated with the symbol. As with the other
	/// symbols, a symbol colour other than the "as is" colour replaces the fill colours (first
	/// colour) and the stroke colours (second colour) of the picture.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet= CharSet.Auto)]
	public class DRAROVEL_SymbolSVG : DRAROVEL_SymbolAbstract
	{
		private T_SVGParser FSvg ;

		/// <summary>
		/// Create a symbol from an SVG file.
		/// </summary>
		/// <param name="_name">
		/// path of the file, also the symbol name
		/// </param>
		public DRAROVEL_SymbolSVG( string _name ) : base()
		{
			doCreate( _name ) ;
			using ( FileStream fs = new FileStream( _name, FileMode.Open, FileAccess.Read, FileShare.Read ) )
				load( fs ) ;
		}

		/// <summary>
		/// Create a symbol from an SVG picture held in a stream.
		/// </summary>
		/// <param name="_name">
		/// symbol name
		/// </param>
		/// <param name="_stream">
		/// stream with the picture; read from its start, its position is kept
		/// </param>
		public DRAROVEL_SymbolSVG( string _name, Stream _stream ) : base()
		{
			long position = _stream.Position ;
			doCreate( _name ) ;
			try {
				_stream.Position = 0 ;
				load( _stream ) ;
			}
			finally {
				_stream.Position = position ;
			}
		}

		private void doCreate( string _name )
		{
			FName = _name ;
			FIsFileBased = true ;
			FCenter = __Global.GisPoint( 0, 0 ) ;
		}

		private void load( Stream _stream )
		{
			// A gzip stream (svgz) is recognised by its signature.
			MemoryStream data = new MemoryStream() ;
			_stream.CopyTo( data ) ;
			data.Position = 0 ;
			Stream source = data ;
			if ( ( data.Length > 2 ) && ( data.GetBuffer()[0] == 0x1f ) && ( data.GetBuffer()[1] == 0x8b ) )
				source = new GZipStream( data, CompressionMode.Decompress ) ;

			FSvg = new T_SVGParser() ;
			try {
				FSvg.Parse( source ) ;
			}
			finally {
				source.Dispose() ;
			}
			// The picture height is the unit the symbol size scales.
			symHeight = FSvg.Height > 0 ? FSvg.Height : 1 ;
		}

		protected internal override int getRealWidth()
		{
			return toPixel( FSvg.Width ) ;
		}

		protected internal override int getRealHeight()
		{
			return toPixel( FSvg.Height ) ;
		}

		protected override void doDestroy()
		{
			object obj = FSvg ;
			__Global.FreeObject( ref obj ) ;
			FSvg = null ;
			base.doDestroy() ;
		}

		/// <summary>
		/// Draw the picture centred on the point.
		/// </summary>
		public override void Draw( int _x, int _y )
		{
			if ( symSize < 1 )
				return ;
			if ( FSvg == null )
				return ;

			double cx = FSvg.OriginX + FSvg.Width  / 2 ;
			double cy = FSvg.OriginY + FSvg.Height / 2 ;
			int ox = _x + symOffset.X ;
			int oy = _y + symOffset.Y ;

			foreach ( T_SVGElement e in FSvg.Elements ) {
				if ( e.Kind == 3 ) {
					drawText( e, cx, cy, ox, oy ) ;
					continue ;
				}

				// all rings of the element in one buffer, as PolyPolygon takes them
				int total = 0 ;
				foreach ( double[] p in e.Parts )
					total += p.Length / 2 + 1 ;
				Point[] pts = new Point[ total ] ;
				int[] parts = new int[ e.Parts.Count ] ;
				int k = 0 ;
				for ( int i = 0 ; i < e.Parts.Count ; i++ ) {
					double[] p = e.Parts[i] ;
					int start = k ;
					for ( int j = 0 ; j + 1 < p.Length ; j += 2 )
						pts[k++] = toScreen( p[j], p[j + 1], cx, cy, ox, oy ) ;
					// a closed ring ends on its first point
					if ( e.Closed[i] )
						pts[k++] = pts[start] ;
					parts[i] = k - start ;
				}

				symCanvas.Pen.Style = DRAROVEL_PenStyle.gisPsClear ;
				if ( e.Stroke ) {
					symCanvas.Pen.Style = DRAROVEL_PenStyle.gisPsSolid ;
					symCanvas.Pen.Color = __Global.ConvertColor( realizeColor2( __Global.GisSafeColor( e.StrokeColor ) ) ) ;
					symCanvas.Pen.Width = Math.Max( 1, (int)Math.Round( e.StrokeWidth * symScale ) ) ;
				}

				if ( e.Fill ) {
					symCanvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid ;
					symCanvas.Brush.Color = __Global.ConvertColor( realizeColor1( __Global.GisSafeColor( e.FillColor ) ) ) ;
					if ( parts.Length == 1 )
						symCanvas.Polygon( pts, parts[0] ) ;
					else
						symCanvas.PolyPolygon( pts, parts, parts.Length ) ;
				}
				else if ( e.Stroke ) {
					int first = 0 ;
					for ( int i = 0 ; i < parts.Length ; i++ ) {
						Point[] line = new Point[ parts[i] ] ;
						Array.Copy( pts, first, line, 0, parts[i] ) ;
						symCanvas.Polyline( line, parts[i] ) ;
						first += parts[i] ;
					}
				}
			}
		}

		// picture point to screen: around the picture centre, scaled and rotated as the symbol
		private Point toScreen( double _x, double _y, double _cx, double _cy, int _ox, int _oy )
		{
			double x = ( _x - _cx ) * symScale ;
			double y = ( _y - _cy ) * symScale ;
			return new Point( _ox + (int)Math.Round( x * symCos - y * symSin ),
							  _oy + (int)Math.Round( x * symSin + y * symCos ) ) ;
		}

		private void drawText( T_SVGElement _e, double _cx, double _cy, int _ox, int _oy )
		{
			int px = (int)Math.Round( _e.FontSize * symScale ) ;
			if ( px < 1 )
				return ;
			Point p = toScreen( _e.X, _e.Y, _cx, _cy, _ox, _oy ) ;

			symCanvas.Font.Name = _e.FontFamily ;
			// the font size is in points
			symCanvas.Font.Size = Math.Max( 1, px * 72 / Math.Max( 1, symCanvas.Font.PixelsPerInch ) ) ;
			symCanvas.Font.Color = __Global.ConvertColor( realizeColor1( __Global.GisSafeColor( _e.FillColor ) ) ) ;
			// tenths of a degree, counter-clockwise as the font orientation counts them
			double angle = -( _e.Angle + symFullRot ) * 180 / Math.PI ;
			while ( angle < 0 )
				angle += 360 ;
			symCanvas.Font.Orientation = (int)Math.Round( angle * 10 ) % 3600 ;
			symCanvas.Brush.Style = DRAROVEL_BrushStyle.gisBsClear ;
			// GIS_RL_TA_BASELINE: the text stands on the point
			int align = symCanvas.SetTextAlign( 24 ) ;
			try {
				symCanvas.TextOut( p.X, p.Y, _e.Text ) ;
			}
			finally {
				symCanvas.SetTextAlign( align ) ;
				symCanvas.Font.Orientation = 0 ;
			}
		}
	}
}
