namespace LorlaRel.NDK {
	using System ;
	using System.IO;
	using LorlaRel.RTL ;

	/// <summary>
	/// Symbol drawn from a CGM (Computer Graphics Metafile) picture: the construction, the
	/// clear-text keywords and the reading helpers that the parser uses.
	/// </summary>
	public partial class DRAROVEL_SymbolCGM : DRAROVEL_SymbolAbstract
	{
		#region clear-text encoding (ISO/IEC 8632-4)

		// A clear-text metafile starts with this element name.
		private const string rsCgmTextHeader = "BEGMF" ;

		// Element names, each read as the binary element code (class * 100 + id) of the same
		// element (see ReadElement).
		private const string rsDescriptionAuthor = "INTEGERPREC" ;                  // 104
		private const string rsDescriptionDate = "REALPREC" ;                       // 105
		private const string rsFunctionClassCommandElementEquality = "SCALEMODE" ;  // 201
		private const string rsDescriptionMetricUnit = "COLRMODE" ;                 // 202
		private const string rsDescriptionMetricScale = "LINEWIDTHMODE" ;           // 203
		private const string rsDescriptionMinimumElementWidth = "EDGEWIDTHMODE" ;   // 205
		private const string rsDescriptionMaximumElementHeight = "VDCEXT" ;         // 206
		private const string rsDescriptionFontproperties = "VDCINTEGERPREC" ;       // 301
		private const string rsDescriptionCharacterCharecteristics = "VDCREALPREC" ; // 302
		private const string rsAttributeTextBundleIndex = "LINE" ;                  // 401
		private const string rsAttributeCharacterOrientation = "POLYGON" ;          // 407
		private const string rsAttributeCharacterExpansionFactor = "RECT" ;         // 411
		private const string rsAttributeCharacterSpacing = "RECT" ;                 // 411
		private const string rsAttributeFontSetIndex = "CIRCLE" ;                   // 412
		private const string rsAttributeFontIndex = "ARCCTR" ;                      // 415
		private const string rsAttributeCharHeight = "ELLIPSE" ;                    // 417
		private const string rsAttributeCharWidth = "ELLIPARC" ;                    // 418
		private const string rsAttributeLinewidth = "LINEWIDTH" ;                   // 503
		private const string rsAttributePolylineBundleIndex = "LINECOLR" ;          // 504
		private const string rsGraphicFillColor = "INTSTYLE" ;                      // 522
		private const string rsGraphicHatchStyle = "FILLCOLR" ;                     // 523
		private const string rsGraphicPatternTable = "EDGEWIDTH" ;                  // 528
		private const string rsGraphicFillReferencePoint = "EDGECOLR" ;             // 529
		private const string rsGraphicPatternSize = "EDGEVIS" ;                     // 530
		private const string rsGraphicShadingOperations = "COLRTABLE" ;             // 534

		// Parameter values.
		private const string rsColourModelRGB = "INDEXED" ;           // COLRMODE: indexed colours
		private const string rsWidthSpecAbstract = "ABSTRACT" ;       // LINEWIDTHMODE / EDGEWIDTHMODE
		private const string rsWidthSpecScaled = "SCALED" ;
		private const string rsWidthSpecFractional = "FRACTIONAL" ;
		private const string rsWidthSpecMM = "MM" ;
		private const string rsAttributeTextBundleIndexLine = "SOLID" ;   // INTSTYLE
		private const string rsAttributeTextBundleIndexClear = "HOLLOW" ;
		private const string rsAttributeTextBundleIndexCustom = "EMPTY" ;
		private const string rsEdgeVisibilityOn = "ON" ;                   // EDGEVIS

		#endregion

		/// <summary>
		/// Create a symbol from a CGM file (binary or clear-text encoding).
		/// </summary>
		/// <param name="_name">
		/// path of the file; also the symbol name
		/// </param>
		public DRAROVEL_SymbolCGM( string _name ) : base()
		{
			doCreate( _name ) ;
			LoadCGM() ;
		}

		/// <summary>
		/// Create a symbol from a CGM picture held in a stream.
		/// </summary>
		/// <param name="_name">
		/// symbol name
		/// </param>
		/// <param name="_stream">
		/// stream with the picture; read from its start, its position is kept
		/// </param>
		public DRAROVEL_SymbolCGM( string _name, Stream _stream ) : base()
		{
			doCreate( _name ) ;

			// The parser reads through a DRAROVEL_BaseStream, so any other stream is copied
			// into memory first.
			DRAROVEL_BaseStream source = _stream as DRAROVEL_BaseStream ;
			if ( source != null ) {
				LoadCGM( source ) ;
				return ;
			}

			long position = _stream.Position ;
			DRAROVEL_MemoryStream copy = new DRAROVEL_MemoryStream() ;
			try {
				_stream.Position = 0 ;
				_stream.CopyTo( copy ) ;
				copy.Position = 0 ;
				LoadCGM( copy ) ;
			}
			finally {
				_stream.Position = position ;
				object obj = copy ;
				__Global.FreeObject( ref obj ) ;
			}
		}

		private void doCreate( string _name )
		{
			FName = _name ;
			FIsFileBased = true ;
			FCenter = __Global.GisPoint( 0, 0 ) ;
			FColorTable = new int[ 256 ] ;
			fPrimitive = new T_SymbolCgmPrimitive() ;
		}

		/// <summary>
		/// A signed 24-bit integer (big-endian in the file).
		/// </summary>
		private int GetInt24( byte[] _p )
		{
			int result ;
			GetIntSequence( 3, _p ) ;
			result = _p[0] | ( _p[1] << 8 ) | ( _p[2] << 16 ) ;
			// sign of bit 23
			if ( ( result & 0x800000 ) != 0 )
				result = result - 0x1000000 ;
			return result ;
		}
	}

	/// <summary>
	/// One primitive of a parsed CGM symbol as kept in the symbol's internal stream: a
	/// fixed-size header (so that the point count can be written over it when the points are
	/// known) followed by Points pairs of integer coordinates. Kind 0 ends the list, 1 is a
	/// polyline, 2 a polygon.
	/// </summary>
	internal class T_SymbolCgmPrimitive
	{
		internal int Kind ;
		internal int BrushColor ;
		internal DRAROVEL_BrushStyle BrushStyle ;
		internal int PenColor ;
		internal int PenWidth ;
		internal DRAROVEL_PenStyle PenStyle ;
		internal int Points ;

		/// <summary>
		/// Write the header at the current position of the stream.
		/// </summary>
		internal void Write( DRAROVEL_BaseStream _stream )
		{
			_stream.Write( Kind ) ;
			_stream.Write( BrushColor ) ;
			_stream.Write( (int)BrushStyle ) ;
			_stream.Write( PenColor ) ;
			_stream.Write( PenWidth ) ;
			_stream.Write( (int)PenStyle ) ;
			_stream.Write( Points ) ;
		}

		/// <summary>
		/// Read a header written by Write; a stream that ends gives Kind 0 (end of list).
		/// </summary>
		internal void Read( DRAROVEL_BaseStream _stream )
		{
			int v = 0 ;
			if ( _stream.Read( ref v ) != 4 ) {
				Kind = 0 ;
				return ;
			}
			Kind = v ;
			_stream.Read( ref BrushColor ) ;
			_stream.Read( ref v ) ;
			BrushStyle = (DRAROVEL_BrushStyle)v ;
			_stream.Read( ref PenColor ) ;
			_stream.Read( ref PenWidth ) ;
			_stream.Read( ref v ) ;
			PenStyle = (DRAROVEL_PenStyle)v ;
			_stream.Read( ref Points ) ;
		}
	}
}
