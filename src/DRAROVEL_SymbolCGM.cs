/*
 * Loads a Computer Graphics Metafile in either its binary or its clear-text encoding and draws it
 * as a symbol. LoadCGM detects the encoding, then calls ReadElement and ProcessElement in a loop
 * until the source is exhausted. Attribute elements update the current precision, scaling, pen,
 * brush and edge fields, and each graphic element is appended to an in-memory stream as a
 * primitive header followed by integer X/Y pairs. FullEllipse flattens circles, ellipses and arcs
 * into such point lists. Draw builds this cache on first use, then replays it up to a kind-0
 * primitive, transforming every point onto the canvas.
 */
namespace LorlaRel.NDK {
	using System ;
	using System.IO;
	using System.Runtime.InteropServices ;
	using System.Drawing ;
	using LorlaRel.RTL ;
	
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto )]
	public partial class DRAROVEL_SymbolCGM : DRAROVEL_SymbolAbstract
	{
		/// <summary>
		/// Set by LoadCGM when the first header byte is zero; every reader branches on it between
		/// binary decoding and text tokens.
		/// </summary>
		private bool fBinaryFormat ;
		/// <summary>
		/// Point buffer reused across Draw calls and grown only when a primitive has more points
		/// than it holds.
		/// </summary>
		private Point[] fPoints ;
		/// <summary>
		/// Stream being parsed, only valid during LoadCGM; a file stream opened here is freed in
		/// LoadCGM's finally block.
		/// </summary>
		private DRAROVEL_BaseStream fSource ;
		/// <summary>
		/// Parsed cache of primitive headers and point pairs; null means not loaded yet, so Draw
		/// calls LoadCGM.
		/// </summary>
		private DRAROVEL_MemoryStream fBinary ;
		/// <summary>
		/// End of the current element's parameters: set when the binary chunk runs out or a text
		/// element hits ';'. The point loops stop on it.
		/// </summary>
		private bool fEof ;

		/// <summary>
		/// Bytes of the current binary element still unread, including the pad byte; ReadElement
		/// skips whatever is left before reading the next header.
		/// </summary>
		private int FBinaryChunk ;
		/// <summary>
		/// Offset in fBinary of the header of the primitive being built, so PointsToFBinary can
		/// rewrite it with the final point count.
		/// </summary>
		private int FPrimitivePosition ;

		/// <summary>
		/// Shared primitive record: written as headers during loading and reused as the read target
		/// in Draw.
		/// </summary>
		private Object fPrimitive ;
		/// <summary>
		/// End of the whole source; it alone ends the parse loop in LoadCGM.
		/// </summary>
		private Boolean FEof1 ;
		/// <summary>
		/// Multiplier applied to every VDC value, raised by VdcExtent so that small coordinate
		/// spaces span at least 1000 units.
		/// </summary>
		private double FScaleFactor ;
		/// <summary>
		/// Zero means colours are read as one table index, nonzero as three direct RGB bytes.
		/// </summary>
		private int FColourSelectionMode ;
		private int FLineWidthMode ;
		private int FEdgeWidthMode ;
		/// <summary>
		/// Chooses whether VDC values are read with the real or the integer precision.
		/// </summary>
		private bool FVdcReal ;
		/// <summary>
		/// Bit width of binary integers (8, 16, 24 or 32 are decoded); set to a digit count on the
		/// text path.
		/// </summary>
		private int FIntPrecision ;
		private int FRealPrecision ;
		/// <summary>
		/// Symbol extent in scaled VDC units, with Y as read, not negated; sizes and label offsets
		/// derive from it.
		/// </summary>
		private Rectangle fRegion ;
		private int FVdcIntPrecision ;
		private int FVdcRealPrecision ;
		/// <summary>
		/// Colour lookup for indexed mode, reset to GisSafeColor(0) for all 256 entries at each
		/// load.
		/// </summary>
		private int[] FColorTable ;
		/// <summary>
		/// Current attributes copied into each primitive header by StartPolyline and StartPolygon.
		/// </summary>
		private DRAROVEL_BrushStyle FBrushStyle;
		private int FBrushColor ;
		private int FEdgeColor ;
		private int FEdgeWidth ;
		private bool FEdgeVisible ;
		private int FPenColor ;
		private int FPenWidth ;
		
		/// <summary>
		/// Twice the larger distance of either vertical edge from the origin, because the symbol is
		/// drawn around its origin; Left -200 and Right 600 give 2 * toPixel(600).
		/// </summary>
		protected internal override int getWidth() 
		{
			return toPixel( Math.Max( Math.Abs( fRegion.Right ), Math.Abs( fRegion.Left ) ) ) * 2;
		} 
		
		protected internal override int getHeight() 
		{
			return toPixel( Math.Max( Math.Abs( fRegion.Bottom ), Math.Abs( fRegion.Top ) ) ) * 2;
		}

		/// <summary>
		/// Actual span between the edges, unlike getWidth which is symmetric about the origin.
		/// </summary>
		protected internal override int getRealWidth() 
		{
			return toPixel( fRegion.Right ) - toPixel( fRegion.Left ) ;
		}

		protected internal override int getRealHeight() 
		{
			return toPixel( fRegion.Bottom ) - toPixel( fRegion.Top ) ;
		}

		/// <summary>
		/// Writes points along an ellipse or arc straight to fBinary and returns how many it wrote.
		/// The coordinates are first rotated by the angle of the first axis point around the
		/// centre, so the radii and the start and end angles are measured in that rotated frame.
		/// The loop then steps the angle from the start and rotates each point back.
		/// </summary>
		private int FullEllipse(int xcenter, int ycenter, int x1, int y1, int x2, int y2, int xstart, int ystart, int xend, int yend)
		{
			int i, u, ex, ey ;
			int rcx, rcy, r1x, r1y, r2x, r2y, rsx, rsy, rex, rey ;
			double angle, radius1, radius2, arc1, arc2, sweep, step ;
			Point tmp ;
			double sinus = 0 ;
			double cosinus = 0 ;

			angle = LorlaRel.RTL.__Global.ArcTan2( y1 - ycenter, xcenter - x1 ) ;
			LorlaRel.RTL.__Global.SinCos( angle, ref sinus, ref cosinus ) ;

			// A zero angle leaves all points unrotated, which avoids rounding drift on
			// axis-aligned shapes.
			if( angle == 0 ) {
				rcx = xcenter ;
				rcy = ycenter ;
				r1x = x1 ;
				r1y = y1 ;
				r2x = x2 ;
				r2y = y2 ;
				rsx = xstart ;
				rsy = ystart ;
				rex = xend ;
				rey = yend ;
			}
			else {
				rcx = (int)LorlaRel.RTL.__Global.Round( xcenter * cosinus - ycenter * sinus ) ;
				rcy = (int)LorlaRel.RTL.__Global.Round( xcenter * sinus + ycenter * cosinus ) ;
				r1x = (int)LorlaRel.RTL.__Global.Round( x1 * cosinus - y1 * sinus ) ;
				r1y = (int)LorlaRel.RTL.__Global.Round( x1 * sinus + y1 * cosinus ) ;
				r2x = (int)LorlaRel.RTL.__Global.Round( x2 * cosinus - y2 * sinus ) ;
				r2y = (int)LorlaRel.RTL.__Global.Round( x2 * sinus + y2 * cosinus ) ;
				rsx = (int)LorlaRel.RTL.__Global.Round( xstart * cosinus - ystart * sinus ) ;
				rsy = (int)LorlaRel.RTL.__Global.Round( xstart * sinus + ystart * cosinus ) ;
				rex = (int)LorlaRel.RTL.__Global.Round( xend * cosinus - yend * sinus ) ;
				rey = (int)LorlaRel.RTL.__Global.Round( xend * sinus + yend * cosinus ) ;
			}

			// Half-axis lengths are the distances of the two rotated axis points from the rotated
			// centre.
			radius1 = Math.Sqrt( LorlaRel.RTL.__Global.Sqr( r1x - rcx ) + LorlaRel.RTL.__Global.Sqr( r1y - rcy ) ) ;
			radius2 = Math.Sqrt( LorlaRel.RTL.__Global.Sqr( r2x - rcx ) + LorlaRel.RTL.__Global.Sqr( r2y - rcy ) ) ;

			// Points that lie on an axis get exact angles, so the Acos below never sees a zero
			// offset.
			if( rsy == rcy ) {
				if( rsx < rcx ) {
					arc1 = Math.PI ;
				}
				else arc1 = 0 ;
			}
			else if( rsx == rcx ) {
				if( rsy < rcy ) {
					arc1 = -Math.PI / 2 ;
				}
				else arc1 = Math.PI / 2 ;
			}
			else {
				// A start point farther out than the radius would give Acos a ratio outside [-1,
				// 1], which yields NaN. Here the ratio is clamped to -1 or 1 instead.
				if( Math.Abs( rsx - rcx ) > Math.Abs( radius1 ) ) {
					arc1 = Math.Acos( Math.Sign( rsx - rcx ) ) ;
				}
				else {
					arc1 = Math.Acos( ( rsx - rcx ) / radius1 ) ;
				}
				if( rsy < rcy ) {
					arc1 = - arc1 ;
				}
			}

			// The end angle comes from Asin of the vertical offset, so the branches below move it
			// into the left half-plane when the end point lies left of the centre.
			if( rey == rcy ) {
				if( rex < rcx ) {
					arc2 = Math.PI ;
				}
				else arc2 = 0 ;
			}
			else if( rex == rcx ) {
				if( rey < rcy ) {
					arc2 = -Math.PI / 2 ;
				}
				else arc2 = Math.PI / 2 ;
			}
			else {
				if( Math.Abs( rey - rcy ) > Math.Abs( radius2 ) ) {
					arc2 = Math.Asin( Math.Sign( rey - rcy ) ) ;
				}
				else {
					arc2 = Math.Asin( ( rey - rcy ) / radius2 ) ;
				}
				if( rey < rcy ) {
					if( rex < rcx ) {
						arc2 = -Math.PI - arc2 ;
					}
				}
				else if( rex < rcx ) {
					arc2 = Math.PI - arc2 ;
				}
			}

			// If the start point equals the end point, the whole ellipse is drawn: sweep 2π from
			// angle 0. Circle and Ellipse rely on this by passing the same point twice.
			if( ( rex == rsx ) && ( rey == rsy ) ) {
				arc1 = 0 ;
				sweep = 2 * Math.PI ;
			}
			else {
				// Adding 4π keeps the argument positive before the remainder, since each angle
				// lies within [-π, π]; for example, arc1 = 0 and arc2 = π/2 give 3.5π mod 2π =
				// 1.5π.
				sweep = NormMod( - arc2 + arc1 + 4 * Math.PI, 2 * Math.PI ) ;
			}
			// Segment count grows with the sweep: a full 2π sweep uses 89 segments, giving 90
			// points.
			if( sweep < Math.PI / 4 ) {
				i = 11 ;
			}
			else if( sweep < Math.PI / 2 ) {
				i = 22 ;
			}
			else if( sweep < Math.PI ) {
				i = 45 ;
			}
			else {
				i = 89 ;
			}
			// The step is negative, so the angle runs from the start angle downward by the whole
			// sweep.
			step = - Math.Abs( sweep ) / i ;
			for( u = 0 ; u <= i ; u ++ ) {
				// Rotates the parametric point back by the same sine and cosine. ey is subtracted
				// from the centre, so rising ey moves the point toward smaller Y.
				ey = (int)LorlaRel.RTL.__Global.Round( - radius2 * Math.Sin( arc1 ) * cosinus + radius1 * Math.Cos( arc1 ) * sinus ) ;
				ex = (int)LorlaRel.RTL.__Global.Round( radius1 * Math.Cos( arc1 ) * cosinus + radius2 * Math.Sin( arc1 ) * sinus ) ;
				tmp = new Point( xcenter + ex, ycenter - ey ) ;
				fBinary.Write( tmp.X ) ;
				fBinary.Write( tmp.Y ) ;
				arc1 += step ;
			}
			// One more point than segments, because both ends of the sweep are written.
			return i + 1 ;
		}
		
		/// <summary>
		/// Returns the next text token. State 0 skips spaces, CR, LF and char 7; state 1 collects
		/// characters until one of those or a comma ends the token, or ';' also ends the element.
		/// </summary>
		private string ReadString()
		{
			char b = ' ' ;
			int st = 0 ;
			string result = "" ;

			while( fSource.Position < TStreamExtender.Size( fSource ) ) {
				fSource.Read( ref b ) ;
				switch( st ) {
					case 0 : {
						if( (b != ' ')
							&& (b != '\r')
							&& (b != '\n')
							&& (b != (char)7)
						   ) {
							result += new string(b,1) ;
							st = 1;
						}
						break ;
					}
					case 1 : {
						if( (b == ' ')
							|| (b == '\r')
							|| (b == '\n')
							|| (b == (char)7)
							|| (b == ',')
						   ) {
							fEof = false;
							return result;
						}
						// A ';' terminates the element's parameter list, which is how the
						// text-mode loops learn to stop.
						if( b == ';' ) {
							fEof = true;
							return result;
						}
						result += new string(b,1) ;
						break ;
					}
				}
			}
			// Running out of input ends both the element and the whole parse, and returns whatever
			// was collected.
			fEof = true;
			FEof1 = true;
			return result;
		}

		/// <summary>
		/// Returns the next element as class * 100 + id, or 0 at end of input. On the text path it
		/// is mapped from keyword strings instead.
		/// </summary>
		private int ReadElement()
		{
			byte b ;
			ushort w ;
			sbyte elementClass, elementId ;
			ushort elementLength ;
			int result;
			string st;
			b = 0 ;
			w = 0 ;
			result = 0 ;
			if(fBinaryFormat) {
				fEof = false;
				if(fSource.Position < TStreamExtender.Size( fSource )) {
					// Skips any bytes of the previous element that its handler did not consume, so
					// unread parameters never get mistaken for a header.
					while( FBinaryChunk > 0 ) {
						if(fSource.Read( ref b ) != 1) {
							fEof = true;
							FEof1 = true;
							return result;
						}

						FBinaryChunk -- ;
					}
					// Header word: class in bits 12-15, id taken as (w >> 5) & 0x3f, length in the
					// low 5 bits. For example, 0x4028 gives class 4, id 1, length 8, so code 401
					// (Polyline) with 8 parameter bytes.
					fSource.Read( ref w ) ;
					w = LorlaRel.RTL.__Global.Swap( w );
					elementClass = (sbyte)(w >> 12);
					elementId = (sbyte)((w >> 5) & 0x3f);
					elementLength = (ushort)(w & 0x1f);
					// A length field of 31 means the real length follows in the next big-endian
					// word.
					if(elementLength >= 31) {
						fSource.Read( ref elementLength ) ;
						elementLength = LorlaRel.RTL.__Global.Swap( elementLength );
					}
					FBinaryChunk = elementLength;
					// Parameter data is padded to an even length; an odd length such as 5 becomes
					// a chunk of 6 so the pad byte is skipped too.
					if( FBinaryChunk %2 != 0) {
						FBinaryChunk ++;
					}

					result = elementClass * 100 + elementId ;
					return result;
				}
				fEof = true;
				FEof1 = true;
			}
			else {
				// Text elements are identified by comparing the keyword token with the resource
				// strings; a token that matches none returns 0, which ProcessElement skips.
				st = ReadString();
				if( ProcCompareText( rsFunctionClassCommandElementEquality, st ) ) {
					result = 201 ;
					return result;
				}

				if( ProcCompareText( rsDescriptionAuthor, st ) ) {
					result = 104 ;
					return result;
				}

				if( ProcCompareText( rsDescriptionDate, st ) ) {
					result = 105 ;
					return result;
				}

				if( ProcCompareText( rsDescriptionMetricUnit, st ) ) {
					result = 202 ;
					return result;
				}

				if( ProcCompareText( rsDescriptionMetricScale, st ) ) {
					result = 203 ;
					return result;
				}

				if( ProcCompareText( rsDescriptionMinimumElementWidth, st ) ) {
					result = 205 ;
					return result;
				}

				if( ProcCompareText( rsDescriptionMaximumElementHeight, st ) ) {
					result = 206 ;
					return result;
				}

				if( ProcCompareText( rsDescriptionFontproperties, st ) ) {
					result = 301 ;
					return result;
				}

				if( ProcCompareText( rsDescriptionCharacterCharecteristics, st ) ) {
					result = 302 ;
					return result;
				}

				if( ProcCompareText( rsGraphicShadingOperations, st ) ) {
					result = 534 ;
					return result;
				}

				if( ProcCompareText( rsGraphicFillColor, st ) ) {
					result = 522 ;
					return result;
				}

				if( ProcCompareText( rsGraphicHatchStyle, st ) ) {
					result = 523 ;
					return result;
				}

				if( ProcCompareText( rsGraphicFillReferencePoint, st ) ) {
					result = 529 ;
					return result;
				}

				if( ProcCompareText( rsGraphicPatternTable, st ) ) {
					result = 528 ;
					return result;
				}

				if( ProcCompareText( rsGraphicPatternSize, st ) ) {
					result = 530 ;
					return result;
				}

				if( ProcCompareText( rsAttributePolylineBundleIndex, st ) ) {
					result = 504 ;
					return result;
				}

				if( ProcCompareText( rsAttributeLinewidth, st ) ) {
					result = 503 ;
					return result;
				}

				if( ProcCompareText( rsAttributeCharacterExpansionFactor, st ) ) {
					result = 411 ;
					return result;
				}

				if( ProcCompareText( rsAttributeCharacterSpacing, st ) ) {
					result = 411 ;
					return result;
				}

				if( ProcCompareText( rsAttributeCharacterOrientation, st ) ) {
					result = 407 ;
					return result;
				}

				if( ProcCompareText( rsAttributeTextBundleIndex, st ) ) {
					result = 401 ;
					return result;
				}

				if( ProcCompareText( rsAttributeFontSetIndex, st ) ) {
					result = 412 ;
					return result;
				}

				if( ProcCompareText( rsAttributeFontIndex, st ) ) {
					result = 415 ;
					return result;
				}

				if( ProcCompareText( rsAttributeCharHeight, st ) ) {
					result = 417 ;
					return result;
				}

				if( ProcCompareText( rsAttributeCharWidth, st ) ) {
					result = 418 ;
					return result;
				}

			}
			return result;
		}

		/// <summary>
		/// Reads one unsigned byte from the current binary element, or parses an integer token in
		/// text mode.
		/// </summary>
		private int ReadByte()
		{
			byte b = 0 ;
			int result = 0 ;
			if(fBinaryFormat) {
				if(FBinaryChunk > 0) {
					if(fSource.Read( ref b ) != 1) {
						fEof = true;
						FEof1 = true;
						return result;
					}
					FBinaryChunk -- ;
					result = b ;
				}
				// Setting fEof once the chunk is used up ends the calling parameter loop.
				if( FBinaryChunk <= 0) {
					fEof = true;
				}
			}
			else {
				result = LorlaRel.RTL.__Global.StrToInt(ReadString());
			}
			return result;
		}

		/// <summary>
		/// Reads one 16-bit big-endian word and takes 2 from the chunk, or parses an integer token
		/// in text mode.
		/// </summary>
		private uint ReadWord()
		{
			ushort w = 0 ;
			uint result = 0 ;
			if(fBinaryFormat) {
				if(FBinaryChunk > 0) {
					if(fSource.Read( ref w ) != 2) {
						fEof = true;
						FEof1 = true;
						return result;
					}

					FBinaryChunk -= 2 ;
					w = LorlaRel.RTL.__Global.Swap( w );
					result = w ;
				}

				if( FBinaryChunk <= 0) {
					fEof = true;
				}

				return result;
			}

			result = (uint)LorlaRel.RTL.__Global.StrToInt(ReadString()) ;
			return result;
		}

		/// <summary>
		/// Remainder that keeps the sign of Lhs, since the quotient is truncated: NormMod(7π, 2π)
		/// has quotient 3 and returns π.
		/// </summary>
		private double NormMod(double Lhs, double Rhs)
		{
			int quotient ;
			double remainder;
			quotient = (int)LorlaRel.RTL.__Global.Trunc(Lhs / Rhs);
			remainder = Lhs - (Rhs * (double) quotient) ;
			return remainder;
		}
		
		/// <summary>
		/// CompareText returning 0 means the strings match; the other Proc* helpers below are
		/// identical wrappers.
		/// </summary>
		private Boolean ProcCompareText(string a, string b)
		{
			return LorlaRel.RTL.__Global.CompareText(a, b) == 0;
		}
		
		private Boolean ProcDrawingOrderStringCheck(string a, string b)
		{
			return LorlaRel.RTL.__Global.CompareText(a, b) == 0;
		}
		
		private Boolean ProcLineWidthModeCheck(string a, string b)
		{
			return LorlaRel.RTL.__Global.CompareText(a, b) == 0;
		}
		
		private Boolean ProcEdgeWidthModeCheck(string a, string b)
		{
			return LorlaRel.RTL.__Global.CompareText(a, b) == 0;
		}
		
		private Boolean ProcLineCharString(string a, string b)
		{
			return LorlaRel.RTL.__Global.CompareText(a, b) == 0;
		}
		
		private Boolean ProcEdgeVisibilityCheck(string a, string b)
		{
			return LorlaRel.RTL.__Global.CompareText(a, b) == 0;
		}

		/// <summary>
		/// Reads _count bytes and reverses them, turning the big-endian file order into the byte order
		/// BitConverter reads on a little-endian machine. A short read aborts the load.
		/// </summary>
		private void GetIntSequence(int _count, byte[] _p)
		{
			int i ;
			byte tmp ;
			if(fSource.Read( _p, _count) != _count) {
				fEof = true;
				FEof1 = true;
				LorlaRel.RTL.__Global.Abort();
			}
			FBinaryChunk -= _count;
			// Swaps bytes from both ends toward the middle: a count of 4 swaps 0 with 3 and 1 with
			// 2; a count of 1 swaps nothing.
			for( i = 0 ; i <= _count / 2 - 1 ; i++ ) {
				tmp = _p[i] ;
				_p[i] = _p[_count - 1 - i] ;
				_p[_count - 1 - i] = tmp ;
			}
		}

		/// <summary>
		/// Single byte read as unsigned, giving 0..255.
		/// </summary>
		private int GetInt8(byte[] _p)
		{
			int result ;
			GetIntSequence(1,_p);
			result = _p[0];
			return result;
		}

		private int GetInt16(byte[] _p)
		{
			int result ;
			GetIntSequence(2,_p);
			result =  BitConverter.ToInt16(_p,0);
			return result;
		}

		private uint GetUInt16(byte[] _p)
		{
			uint result ;
			GetIntSequence(2,_p);
			result =  BitConverter.ToUInt16(_p,0);
			return result;
		}
		
		private int GetInt32(byte[] _p)
		{
			int result ;
			GetIntSequence(4,_p);
			result =  BitConverter.ToInt32(_p,0);
			return result;
		}
		
		private uint GetUInt32(byte[] _p)
		{
			uint result ;
			GetIntSequence(4,_p);
			result =  BitConverter.ToUInt32(_p,0);
			return result;
		}

		/// <summary>
		/// Reads a 32-bit IEEE float; a conversion failure yields 0 and does not end the load.
		/// </summary>
		private double GetReal32(byte[] _p)
		{
			GetIntSequence(4, _p);
			try {
				return BitConverter.ToSingle( _p, 0);
			}
			catch (Exception) {
				return 0;
			}
		}

		private double GetReal64(byte[] _p)
		{
			GetIntSequence(8, _p);
			try {
				return BitConverter.ToDouble( _p, 0);
			}
			catch (Exception) {
				return 0;
			}
		}

		/// <summary>
		/// Signed 16-bit whole part plus an unsigned 16-bit fraction over 65536: whole 3 and
		/// fraction 32768 give 3.5.
		/// </summary>
		private double GetFixed32(byte[] _p)
		{
			int whole = GetInt16(_p);
			try {
				return whole + ((double)GetUInt16(_p) / 65536.0);
			}
			catch (Exception) {
				return 0;
			}
		}

		/// <summary>
		/// Same layout as GetFixed32 with 32-bit halves and a divisor of 2^32.
		/// </summary>
		private double GetFixed64(byte[] _p)
		{
			int whole = GetInt32(_p);
			try {
				return whole + ((double)GetUInt32(_p) / ((double)uint.MaxValue + 1.0));
			}
			catch (Exception) {
				return 0;
			}
		}

		/// <summary>
		/// Reads one number at the precision chosen by the _real and _vdc flags. In binary mode
		/// nothing is read once the chunk is empty, and any failure gives 0. Text mode parses a
		/// token with '.' as the decimal separator.
		/// </summary>
		private double ReadNumber(bool _real, bool _vdc) 
		{
			byte[] buffer = new byte[8];
			int prec;
			double result = 0;

			if( fBinaryFormat) {
				if(FBinaryChunk > 0) {
					try {
						if( ! _real ) {
							if( _vdc ) {
								prec = FVdcIntPrecision;
							}
							else prec = FIntPrecision;

							// Integer precision is a bit count; values not listed give 0 without
							// consuming bytes.
							switch (prec) {
								case 8:
									result = GetInt8(buffer);
									break ;
								case 16:
									result = GetInt16(buffer);
									break ;
								case 24:
									result = GetInt24(buffer);
									break;
								case 32:
									result = GetInt32(buffer);
									break ;
							}
						}
						else {
							if( _vdc ) {
								prec = FVdcRealPrecision;
							}
							else prec = FRealPrecision;

							// Real precision codes 9 and 12 select IEEE single and double, 16 and
							// 32 select fixed point with 32 and 64 bits; other codes give 0.
							switch (prec) {
								case 9:
									result = GetReal32(buffer);
									break ;
								case 12:
									result = GetReal64(buffer);
									break ;
								case 16:
									result = GetFixed32(buffer);
									break;
								case 32:
									result = GetFixed64(buffer);
									break;
							}
						}

					} catch (Exception) {
						result = 0;
					}
				}

				if( FBinaryChunk <= 0) {
					fEof = true;
				}
			}
			else result = __Global.DotStrToFloat(ReadString());
			return result;
		}

		/// <summary>
		/// Integer parameter rounded from ReadNumber with the non-VDC integer precision.
		/// </summary>
		private int ReadInteger()
		{
			int result ;
			result = (int)LorlaRel.RTL.__Global.Round(ReadNumber(false,false));
			return result;
		}
		
		private double ReadReal()
		{
			double result ;
			result = ReadNumber(true, false);
			return result;
		}

		/// <summary>
		/// VDC coordinate scaled by FScaleFactor and rounded: 0.25 with a scale of 100 becomes 25.
		/// </summary>
		private int ReadVdc()
		{
			int result ;
			result = (int)LorlaRel.RTL.__Global.Round(ReadNumber(FVdcReal,true) * FScaleFactor);
			return result;
		}

		/// <summary>
		/// In direct mode reads three bytes as RGB; otherwise reads one byte as a table index. An
		/// index outside 0..255 falls back to entry 0.
		/// </summary>
		private int GetColour()
		{
			byte r, g, b;
			int i ;
			int result;
			if(FColourSelectionMode != 0) {
				r =  (byte)ReadByte();
				g =  (byte)ReadByte();
				b =  (byte)ReadByte();
				result =   __Global.GisSafeColor( __Global.RGBToColor(r,g,b) );
			}
			else {
				i = ReadByte() ;
				if( !( i >= 0 && i <= 255 ) ) {
					i = 0;
				}
				result = FColorTable[i];
			}
			return result;
		}

		private void LoadCGM()
		{
			LoadCGM( null ) ;
		}

		/// <summary>
		/// Parses the whole metafile into fBinary, replacing any previous cache. With no stream it
		/// opens the file named by FName; a given stream is rewound and its position restored
		/// afterwards.
		/// </summary>
		private void LoadCGM( Stream _stream )
		{
			int i ;
			byte[] header = new byte[5] ;
			long position ;
			object obj = fBinary ;
			__Global.FreeObject( ref obj ) ;
			fBinary = (DRAROVEL_MemoryStream)obj ;

			position = 0 ;
			if( _stream == null ) {
				fSource = new DRAROVEL_FileStream( FName, 0 ) ;
			}
			else {
				position = _stream.Position ;
				_stream.Position = 0 ;
				fSource = _stream as DRAROVEL_BaseStream ;
			}
			try {
				fBinary = new DRAROVEL_MemoryStream() ;
				// The header is filled with 33 first, so a short read cannot leave a zero byte
				// that would be taken for binary.
				for( i = 0 ; i < 5 ; i++ ) {
					header[i] = 33 ;
				}
				fSource.Read( header, 5 ) ;
				// A leading zero byte selects binary; otherwise the five bytes must match the text
				// header keyword, or loading throws.
				if( header[0] == 0 ) {
					fBinaryFormat = true ;
				}
				else if( IsTextHeader( header ) ) {
					fBinaryFormat = false ;
				}
				else {
					throw new EGIS_Exception( "", "", 1 ) ;
				}
				// Parsing restarts from offset 0 because the header bytes belong to the first
				// element.
				fSource.Position = 0 ;

				fEof = false ;
				FEof1 = false ;
				// All attribute and precision defaults are reset before each load, so nothing
				// carries over from an earlier file.
				for( i = 0 ; i <= 255 ; i++ ) {
					FColorTable[i] = __Global.GisSafeColor( 0 ) ;
				}
				FScaleFactor = 1 ;
				FVdcReal = false ;
				FColourSelectionMode = 0 ;
				FLineWidthMode = 0 ;
				FEdgeWidthMode = 0 ;
				FIntPrecision = 16 ;
				FRealPrecision = 9 ;
				FVdcIntPrecision = 16 ;
				FVdcRealPrecision = 9 ;
				FBrushStyle = DRAROVEL_BrushStyle.gisBsClear ;
				FBrushColor = __Global.GisSafeColor( 0 ) ;
				FEdgeColor = __Global.GisSafeColor( 0 ) ;
				FEdgeWidth = 1 ;
				FEdgeVisible = true ;
				FPenColor = __Global.GisSafeColor( 0 ) ;
				FPenWidth = 1 ;

				// ProcessElement reads the parameters of the element that ReadElement just
				// returned; both depend on fEof and FBinaryChunk staying in step.
				while( !FEof1 ) {
					ProcessElement( ReadElement() ) ;
				}

				((T_SymbolCgmPrimitive)fPrimitive).Kind = 0 ;
				((T_SymbolCgmPrimitive)fPrimitive).Write( fBinary ) ;
			}
			finally {
				// Only a stream opened here is freed; a caller's stream is only repositioned.
				if( _stream == null ) {
					obj = fSource ;
					__Global.FreeObject( ref obj ) ;
					fSource = (DRAROVEL_BaseStream)obj ;
				}
				else {
					_stream.Position = position ;
				}
				// A height of 0 is raised to 1, presumably so later size computations never divide
				// by zero.
				if( symHeight == 0 ) {
					symHeight = 1 ;
				}
			}
		}

		/// <summary>
		/// Dispatches on class * 100 + id; unknown codes go to SkipElement.
		/// </summary>
		private void ProcessElement( int _code )
		{
			switch( _code ) {
				case 103 : VdcType() ; break ;
				case 104 : IntegerPrecision() ; break ;
				case 105 : RealPrecision() ; break ;
				case 112 : MetafileDefaults() ; break ;
				case 201 : ScalingMode() ; break ;
				case 202 : ColourSelectionMode() ; break ;
				case 203 : LineWidthMode() ; break ;
				case 205 : EdgeWidthMode() ; break ;
				case 206 : VdcExtent() ; break ;
				case 301 : VdcIntegerPrecision() ; break ;
				case 302 : VdcRealPrecision() ; break ;
				case 401 : Polyline() ; break ;
				case 407 : Polygon() ; break ;
				case 408 : PolygonSet() ; break ;
				case 411 : RectangleElement() ; break ;
				case 412 : Circle() ; break ;
				case 415 : CircularArcCentre() ; break ;
				case 417 : Ellipse() ; break ;
				case 418 : EllipticalArc() ; break ;
				case 503 : LineWidth() ; break ;
				case 504 : LineColour() ; break ;
				case 522 : InteriorStyle() ; break ;
				case 523 : FillColour() ; break ;
				case 528 : EdgeWidth() ; break ;
				case 529 : EdgeColour() ; break ;
				case 530 : EdgeVisibility() ; break ;
				case 534 : ColourTable() ; break ;
				default  : SkipElement() ; break ;
			}
		}

		/// <summary>
		/// Marks where the header goes and writes a line primitive (kind 1) with the current pen,
		/// Points not yet set; PointsToFBinary later rewrites it.
		/// </summary>
		private void StartPolyline()
		{
			FPrimitivePosition = (int)fBinary.Position;
			((T_SymbolCgmPrimitive)fPrimitive).Kind = 1;
			((T_SymbolCgmPrimitive)fPrimitive).BrushColor =FBrushColor;
			((T_SymbolCgmPrimitive)fPrimitive).BrushStyle = FBrushStyle;
			((T_SymbolCgmPrimitive)fPrimitive).PenColor =FPenColor;
			((T_SymbolCgmPrimitive)fPrimitive).PenWidth =FPenWidth ;
			((T_SymbolCgmPrimitive)fPrimitive).PenStyle = DRAROVEL_PenStyle.gisPsSolid ;
			((T_SymbolCgmPrimitive)fPrimitive).Write( fBinary ) ;
		}

		/// <summary>
		/// Filled primitive (kind 2) whose outline uses the edge colour and width, not the line
		/// attributes.
		/// </summary>
		private void StartPolygon()
		{
			FPrimitivePosition = (int)fBinary.Position;
			((T_SymbolCgmPrimitive)fPrimitive).Kind = 2;
			((T_SymbolCgmPrimitive)fPrimitive).BrushColor =FBrushColor;
			((T_SymbolCgmPrimitive)fPrimitive).BrushStyle = FBrushStyle;
			((T_SymbolCgmPrimitive)fPrimitive).PenColor =FEdgeColor;
			((T_SymbolCgmPrimitive)fPrimitive).PenWidth =FEdgeWidth ;
			// An invisible edge becomes a clear pen, so only the fill is drawn.
			if(FEdgeVisible) {
				((T_SymbolCgmPrimitive)fPrimitive).PenStyle = DRAROVEL_PenStyle.gisPsSolid ;
			}
			else {
				((T_SymbolCgmPrimitive)fPrimitive).PenStyle = DRAROVEL_PenStyle.gisPsClear ;
			}
			((T_SymbolCgmPrimitive)fPrimitive).Write( fBinary ) ;
		}

		/// <summary>
		/// Seeks back and rewrites the header with the final count, then returns to the end. This
		/// only works if the header's written size does not depend on Points and if fPrimitive
		/// still holds the values from the Start call.
		/// </summary>
		private void PointsToFBinary(int points)
		{
			fBinary.Position = FPrimitivePosition ;
			((T_SymbolCgmPrimitive)fPrimitive).Points = points ;
			((T_SymbolCgmPrimitive)fPrimitive).Write( fBinary );
			fBinary.Position = TStreamExtender.Size( fBinary );
		}

		/// <summary>
		/// Text elements are consumed token by token up to ';'. Binary elements need nothing here
		/// because ReadElement skips the unread chunk.
		/// </summary>
		private void SkipElement()
		{
			if( !fBinaryFormat ) {
				while( !fEof ) {
					ReadString();
				}
			}
		}

		private void VdcType()
		{
			// A nonzero word selects real VDC values for later ReadVdc calls.
			FVdcReal = ReadWord() != 0 ;
		}

		/// <summary>
		/// In text mode the precision is the digit count of the larger magnitude of the two
		/// integers, so -32768 and 32767 give "32768", which is 5.
		/// </summary>
		private void IntegerPrecision()
		{
			if( fBinaryFormat ) {
				FIntPrecision = (int)ReadWord();
			}
			else {
				int tmp1 = ReadInteger();
				int tmp2 = ReadInteger();
				string digits = LorlaRel.RTL.__Global.IntToStr(Math.Max(Math.Abs(tmp1), Math.Abs(tmp2)));
				int length;
				if (digits != null) {
					length = digits.Length;
				}
				else {
					length = 0;
				}
				FIntPrecision = length;
			}
		}

		/// <summary>
		/// The first word or real is read only to get past it; the second value is stored.
		/// </summary>
		private void RealPrecision()
		{
			if(fBinaryFormat) {
				ReadWord();
				FRealPrecision = (int)ReadWord();
			}
			else {
				ReadReal();
				ReadReal();
				FRealPrecision = (int)ReadWord();
			}
		}

		/// <summary>
		/// A zero chunk makes the next ReadElement read right after this header, so the default
		/// elements nested inside are processed as ordinary elements.
		/// </summary>
		private void MetafileDefaults()
		{
			FBinaryChunk = 0 ;
		}

		/// <summary>
		/// Binary mode reads nothing here, and ReadElement skips the chunk afterwards.
		/// </summary>
		private void ScalingMode()
		{
			if( !fBinaryFormat ) {
				ReadString();
				// The second token is read in millimetres and converted to twips: 0.5 gives 0.5 *
				// 1440 / 25.4 ≈ 28.35.
				symInTwips = __Global.DotStrToFloat( ReadString() ) * 1440 / 25.4 ;
			}
		}

		/// <summary>
		/// In text mode, matching the RGB keyword stores 0 and anything else stores 1.
		/// </summary>
		private void ColourSelectionMode()
		{
			if(fBinaryFormat) {
				FColourSelectionMode = (int)ReadWord();
			}
			else {
				string ts = ReadString();
				if(ProcDrawingOrderStringCheck( rsColourModelRGB, ts)) {
					FColourSelectionMode = 0;
				}
				else {
					FColourSelectionMode = 1;
				}
			}
		}

		/// <summary>
		/// Modes 0 to 3 select how LineWidth reads widths; an unknown text keyword leaves the
		/// previous mode in place.
		/// </summary>
		private void LineWidthMode()
		{
			if(fBinaryFormat) {
				FLineWidthMode = (int)ReadWord();
			}
			else {
				string ts = ReadString();
				if(ProcLineWidthModeCheck( rsWidthSpecAbstract, ts)) {
					FLineWidthMode = 0;
				}
				else if(ProcLineWidthModeCheck( rsWidthSpecScaled, ts)) {
					FLineWidthMode = 1;
				}
				else if(ProcLineWidthModeCheck( rsWidthSpecFractional, ts)) {
					FLineWidthMode = 2;
				}
				else if(ProcLineWidthModeCheck( rsWidthSpecMM, ts)) {
					FLineWidthMode = 3;
				}
			}
		}

		private void EdgeWidthMode()
		{
			if(fBinaryFormat) {
				FEdgeWidthMode = (int)ReadWord();
			}
			else {
				string ts = ReadString();
				if(ProcEdgeWidthModeCheck( rsWidthSpecAbstract, ts)) {
					FEdgeWidthMode = 0;
				}
				else if(ProcEdgeWidthModeCheck( rsWidthSpecScaled, ts)) {
					FEdgeWidthMode = 1;
				}
				else if(ProcEdgeWidthModeCheck( rsWidthSpecFractional, ts)) {
					FEdgeWidthMode = 2;
				}
				else if(ProcEdgeWidthModeCheck( rsWidthSpecMM, ts)) {
					FEdgeWidthMode = 3;
				}
			}
		}

		/// <summary>
		/// Reads the extent and, when its larger side is under 1000 units, sets FScaleFactor so
		/// that side becomes 1000. An extent of 0..10 gives a factor of 100 and a region of
		/// 0..1000.
		/// </summary>
		private void VdcExtent()
		{
			double w, h ;
			DRAROVEL_Extent extent = new DRAROVEL_Extent();

			extent.XMin = ReadNumber(FVdcReal, true);
			extent.YMin = ReadNumber(FVdcReal, true);
			extent.XMax = ReadNumber(FVdcReal, true);
			extent.YMax = ReadNumber(FVdcReal, true);

			w = Math.Max(extent.XMax - extent.XMin, extent.YMax - extent.YMin);
			if( w < 1000 )
				FScaleFactor = 1000 / w;

			fRegion = __Global.MakeRectEx((int)LorlaRel.RTL.__Global.Round(extent.XMin * FScaleFactor),
				(int)LorlaRel.RTL.__Global.Round(extent.YMin * FScaleFactor),
				(int)LorlaRel.RTL.__Global.Round(extent.XMax * FScaleFactor),
				(int)LorlaRel.RTL.__Global.Round(extent.YMax * FScaleFactor));

			// Each side is clamped to at least 1 so the ratio test below cannot divide by zero.
			w = Math.Max(Math.Abs(fRegion.Right - fRegion.Left), 1);
			h = Math.Max(Math.Abs(fRegion.Top - fRegion.Bottom), 1);
			// For shapes more than 100 times longer in one direction, the diagonal is used as the
			// height, so thin symbols do not shrink to nothing.
			if( ( w / h > 100) || ( h / w > 100 )) {
				symHeight = Math.Sqrt(w * w + h * h);
			}
			else {
				symHeight = h;
			}
		}

		private void VdcIntegerPrecision()
		{
			if( fBinaryFormat ) {
				FVdcIntPrecision = (int)ReadWord();
			}
			else {
				int tmp1 = ReadInteger();
				int tmp2 = ReadInteger();
				string digits = LorlaRel.RTL.__Global.IntToStr(Math.Max(Math.Abs(tmp1), Math.Abs(tmp2)));
				int length;
				if (digits != null) {
					length = digits.Length;
				}
				else {
					length = 0;
				}
				FIntPrecision = length;
			}
		}

		private void VdcRealPrecision()
		{
			if(fBinaryFormat) {
				ReadWord();
				FVdcRealPrecision = (int)ReadWord();
			}
			else {
				ReadReal();
				ReadReal();
				FVdcRealPrecision = (int)ReadWord();
			}
		}

		/// <summary>
		/// The first byte is the starting index, followed by RGB triples for successive entries
		/// until the element ends or the index passes 255.
		/// </summary>
		private void ColourTable()
		{
			int index = ReadByte();
			do {
				if( index > 255 ) {
					return ;
				}
				int r = ReadByte();
				int g = ReadByte();
				int b = ReadByte();
				FColorTable[index] = __Global.GisSafeColor( __Global.RGBToColor( (byte)r, (byte)g, (byte)b ) );
				index ++ ;
			}
			while( !fEof );
		}
	
		/// <summary>
		/// Binary values 0 and 4 give no fill and every other value a solid fill. In text mode, the
		/// Clear and Custom keywords give no fill, and anything else is solid.
		/// </summary>
		private void InteriorStyle()
		{
			if(fBinaryFormat) {
				switch(ReadWord()) {
					case 0  :
						FBrushStyle = DRAROVEL_BrushStyle.gisBsClear ;
						break ;
					case 1  :
						FBrushStyle = DRAROVEL_BrushStyle.gisBsSolid ;
						break ;
					case 4  :
						FBrushStyle = DRAROVEL_BrushStyle.gisBsClear ;
						break ;
					default  :
						FBrushStyle = DRAROVEL_BrushStyle.gisBsSolid ;
						break ;
				}
			}
			else {
				string ts = ReadString();
				if(ProcLineCharString( rsAttributeTextBundleIndexLine, ts)) {
					FBrushStyle = DRAROVEL_BrushStyle.gisBsSolid ;
				}
				else if(ProcLineCharString( rsAttributeTextBundleIndexClear, ts)) {
					FBrushStyle = DRAROVEL_BrushStyle.gisBsClear ;
				}
				else if(ProcLineCharString( rsAttributeTextBundleIndexCustom, ts)) {
					FBrushStyle = DRAROVEL_BrushStyle.gisBsClear;
				}
				else {
					FBrushStyle = DRAROVEL_BrushStyle.gisBsSolid ;
				}
			}
		}

		private void FillColour()
		{
			FBrushColor =GetColour();
		}

		private void EdgeColour()
		{
			FEdgeColor = GetColour();
		}

		/// <summary>
		/// Converts the width according to FEdgeWidthMode: 0 raw integer, 1 millimetres to twips, 2
		/// a fraction of the region width, 3 millimetres to pixels at 96 per inch. In mode 2, 0.01
		/// with a width of 1000 gives 10.
		/// </summary>
		private void EdgeWidth()
		{
			int width ;
			switch( FEdgeWidthMode ) {
				case 0 :
					width = ReadInteger();
					break ;
				case 1 :
					width = (int)LorlaRel.RTL.__Global.Round(ReadReal() * 1440 / 25.4);
					break ;
				case 2 :
					width = (int)LorlaRel.RTL.__Global.Round(ReadReal() * (fRegion.Right - fRegion.Left));
					break ;
				case 3 :
					width = (int)LorlaRel.RTL.__Global.Round(ReadReal() * 96 / 25.4);
					break ;
				default :
					width = 0;
					break ;
			}
			FEdgeWidth = width ;
		}

		private void EdgeVisibility()
		{
			if(fBinaryFormat) {
				FEdgeVisible = (sbyte)ReadWord() != 0 ;
			}
			else {
				string ts = ReadString();
				if(ProcEdgeVisibilityCheck( rsEdgeVisibilityOn, ts)) {
					FEdgeVisible = true ;
				}
				else {
					FEdgeVisible = false ;
				}
			}
		}

		private void LineColour()
		{
			FPenColor =GetColour();
		}

		/// <summary>
		/// Same conversion as EdgeWidth, driven by FLineWidthMode and stored as the pen width.
		/// </summary>
		private void LineWidth()
		{
			int width ;
			switch( FLineWidthMode ) {
				case 0 :
					width = ReadInteger();
					break ;
				case 1 :
					width = (int)LorlaRel.RTL.__Global.Round(ReadReal() * 1440 / 25.4);
					break ;
				case 2 :
					width = (int)LorlaRel.RTL.__Global.Round(ReadReal() * (fRegion.Right - fRegion.Left));
					break ;
				case 3 :
					width = (int)LorlaRel.RTL.__Global.Round(ReadReal() * 96 / 25.4);
					break ;
				default :
					width = 0;
					break ;
			}
			FPenWidth = width ;
		}

		/// <summary>
		/// Each pair of opposite corners becomes a closed outline of five points: P1, (P2.X, P1.Y),
		/// P2, (P1.X, P2.Y) and P1 again.
		/// </summary>
		private void RectangleElement()
		{
			Point P1 = new Point();
			Point P2 = new Point();
			Point tmp;
			int counter;

			StartPolygon();
			counter = 0;
			do {
				P1.X = ReadVdc();
				P1.Y = - ReadVdc() ;
				P2.X = ReadVdc() ;
				P2.Y = - ReadVdc() ;

				tmp = P1;
				fBinary.Write(tmp.X);
				fBinary.Write(tmp.Y);
				counter ++;

				tmp.X = P2.X ;
				fBinary.Write(tmp.X);
				fBinary.Write(tmp.Y);
				counter ++;

				tmp.Y = P2.Y;
				fBinary.Write(tmp.X);
				fBinary.Write(tmp.Y);
				counter ++;

				tmp.X = P1.X;
				fBinary.Write(tmp.X);
				fBinary.Write(tmp.Y) ;
				counter ++;

				tmp.Y = P1.Y;
				fBinary.Write(tmp.X);
				fBinary.Write(tmp.Y);
				counter ++;
			}
			while(!fEof);
			
			PointsToFBinary(counter) ;
		}

		/// <summary>
		/// Reads X, Y pairs until the element ends; Y is negated on storage, as in every shape
		/// handler.
		/// </summary>
		private void Polygon()
		{
			Point pt = new Point();
			int counter;

			StartPolygon();
			counter = 0;
			do {
				pt.X = ReadVdc();
				pt.Y = - ReadVdc();
				fBinary.Write(pt.X);
				fBinary.Write(pt.Y);
				counter ++;
			}
			while(!fEof);

			PointsToFBinary(counter) ;
		}

		/// <summary>
		/// After each point a word is read and discarded, so the set is stored as one polygon.
		/// </summary>
		private void PolygonSet()
		{
			Point pt = new Point();
			int counter;

			StartPolygon();
			counter = 0;
			do {
				pt.X = ReadVdc();
				pt.Y = - ReadVdc();
				ReadWord();
				fBinary.Write(pt.X);
				fBinary.Write(pt.Y);
				counter ++;
			}
			while(!fEof);

			PointsToFBinary(counter) ;
		}

		/// <summary>
		/// Stored as kind 1; Draw still fills it if its last point equals its first.
		/// </summary>
		private void Polyline()
		{
			Point pt = new Point();
			int counter;

			StartPolyline();
			counter = 0;
			do {
				pt.X = ReadVdc();
				pt.Y = - ReadVdc();
				fBinary.Write(pt.X);
				fBinary.Write(pt.Y);
				counter ++;
			}
			while(!fEof);

			PointsToFBinary(counter) ;
		}

		/// <summary>
		/// Reads the centre and radius; the radius is forced to at least 1. Passing the same start
		/// and end point makes FullEllipse draw the whole circle with 90 points.
		/// </summary>
		private void Circle()
		{
			StartPolygon();
			int x = ReadVdc();
			int y = - ReadVdc();
			int r = Math.Max(1, ReadVdc());
			PointsToFBinary( FullEllipse(x, y, x - r, y, x, y + r, x - r, y, x - r, y) ) ;
		}

		/// <summary>
		/// Start and end are read as vectors from the centre and turned into absolute points, with
		/// Y negated like the centre.
		/// </summary>
		private void CircularArcCentre()
		{
			StartPolyline();
			int x = ReadVdc();
			int y = - ReadVdc();
			int sx = ReadVdc() + x;
			int sy = - ReadVdc() + y;
			int ex = ReadVdc() + x;
			int ey = - ReadVdc() + y;
			int r = Math.Max(1, ReadVdc());
			PointsToFBinary( FullEllipse(x, y, x - r, y, x, y + r, sx, sy, ex, ey) ) ;
		}

		/// <summary>
		/// Both axis points come from the file; passing the first axis point as both start and end
		/// gives the full ellipse.
		/// </summary>
		private void Ellipse()
		{
			StartPolygon();
			int x = ReadVdc();
			int y = - ReadVdc();
			int x1 = ReadVdc();
			int y1 = - ReadVdc();
			int x2 = ReadVdc();
			int y2 = - ReadVdc();
			PointsToFBinary( FullEllipse(x, y, x1, y1, x2, y2, x1, y1, x1, y1) ) ;
		}

		/// <summary>
		/// Like Ellipse, with start and end vectors relative to the centre, as in
		/// CircularArcCentre.
		/// </summary>
		private void EllipticalArc()
		{
			StartPolyline();
			int x = ReadVdc();
			int y = - ReadVdc();
			int x1 = ReadVdc();
			int y1 = - ReadVdc();
			int x2 = ReadVdc();
			int y2 = - ReadVdc();
			int sx = ReadVdc() + x;
			int sy = - ReadVdc() + y;
			int ex = ReadVdc() + x;
			int ey = - ReadVdc() + y;
			PointsToFBinary( FullEllipse(x, y, x1, y1, x2, y2, sx, sy, ex, ey) ) ;
		}

		/// <summary>
		/// Without auto-centring, the offset places the chosen edge of the region at the anchor,
		/// then shifts by FCenter percent of the larger side. With auto-centring, it subtracts the
		/// region midpoint. The result is converted to pixels.
		/// </summary>
		protected internal override void setPosition( DRAROVEL_LabelPositions _position )
		{
			int size ;
			if( !FAutoCenter ) {
				size = Math.Max( fRegion.Right - fRegion.Left, - fRegion.Bottom - fRegion.Top ) ;
				switch( _position ) {
					case DRAROVEL_LabelPositions.gisLabelPositionUpLeft :
						symOffset = __Global.MakePointEx( -fRegion.Right, -fRegion.Bottom ) ;
						break ;
					case DRAROVEL_LabelPositions.gisLabelPositionUpCenter :
						symOffset = __Global.MakePointEx( 0, -fRegion.Bottom ) ;
						break ;
					case DRAROVEL_LabelPositions.gisLabelPositionUpRight :
						symOffset = __Global.MakePointEx( -fRegion.Left, -fRegion.Bottom ) ;
						break ;
					case DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft :
						symOffset = __Global.MakePointEx( -fRegion.Right, 0 ) ;
						break ;
					case DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter :
						symOffset = __Global.MakePointEx( 0, 0 ) ;
						break ;
					case DRAROVEL_LabelPositions.gisLabelPositionMiddleRight :
						symOffset = __Global.MakePointEx( -fRegion.Left, 0 ) ;
						break ;
					case DRAROVEL_LabelPositions.gisLabelPositionDownLeft :
						symOffset = __Global.MakePointEx( -fRegion.Right, -fRegion.Top ) ;
						break ;
					case DRAROVEL_LabelPositions.gisLabelPositionDownCenter :
						symOffset = __Global.MakePointEx( 0, -fRegion.Top ) ;
						break ;
					case DRAROVEL_LabelPositions.gisLabelPositionDownRight :
						symOffset = __Global.MakePointEx( -fRegion.Left, -fRegion.Top ) ;
						break ;
				}
				// FCenter is applied as a percentage of size: FCenter.X = 50 with a size of 1000
				// adds 500.
				if( size != 0 ) {
					symOffset = __Global.MakePointEx( (int)( symOffset.X + LorlaRel.RTL.__Global.Round( FCenter.X * size / 100.0 ) ), symOffset.Y ) ;
					symOffset = __Global.MakePointEx( symOffset.X, (int)( symOffset.Y + LorlaRel.RTL.__Global.Round( FCenter.Y * size / 100.0 ) ) ) ;
				}
			}
			else {
				symOffset = __Global.MakePointEx( symOffset.X - ( fRegion.Right + fRegion.Left ) / 2,
					symOffset.Y + ( fRegion.Bottom + fRegion.Top ) / 2 ) ;
			}
			symOffset = __Global.MakePointEx( toPixel( symOffset.X ), toPixel( symOffset.Y ) ) ;
		}

		/// <summary>
		/// Case-insensitive match of the first five header bytes against the text header keyword:
		/// each byte may equal the keyword character or that character plus 32.
		/// </summary>
		private bool IsTextHeader( byte[] _header )
		{
			int i ;
			byte c ;
			string text = rsCgmTextHeader ;
			for( i = 0 ; i <= 4 ; i++ ) {
				c = (byte)text[ i + __Global.StringFirst() ] ;
				if( ( _header[i] != c ) && ( _header[i] != c + 32 ) ) {
					return false ;
				}
			}
			return true ;
		}

		public Boolean Binary
		{
			get
			{
				return fBinaryFormat ;
			}
		}

		/// <summary>
		/// Frees the cache and the shared primitive before the base cleanup.
		/// </summary>
		protected override void doDestroy()
		{
			object obj = fBinary ;
			__Global.FreeObject( ref obj ) ;
			fBinary = (DRAROVEL_MemoryStream)obj ;
			obj = fPrimitive ;
			__Global.FreeObject( ref obj ) ;
			fPrimitive = obj ;
			base.doDestroy();
		}

		
		/// <summary>
		/// Dropping the cache makes the next Draw parse the metafile again.
		/// </summary>
		public override void ClearCache()
		{
			object obj = fBinary ;
			__Global.FreeObject( ref obj ) ;
			fBinary = (DRAROVEL_MemoryStream)obj ;
		}

		/// <summary>
		/// Replays the cached primitives onto symCanvas at (_x, _y). Any exception ends drawing
		/// silently.
		/// </summary>
		public override void Draw(int _x, int _y)
		{
			int i;
			int tmp1 = 0;
			int tmp2 = 0;
			Point tmp = new Point();
			if( symSize < 1 ) {
				return ;
			}

			try {
				if(fBinary == null) {
					LoadCGM();
				}
				fBinary.Position = 0;
				for(;;) {
					((T_SymbolCgmPrimitive)fPrimitive).Read( fBinary ) ;
					if( ((T_SymbolCgmPrimitive)fPrimitive).Kind == 0 ) {
						break;
					}

					// Fill colour goes through realizeColor1 and pen colour through realizeColor2;
					// with no fill, the pen instead takes realizeColor1, so outline-only shapes
					// use the same colour as fills.
					symCanvas.Brush.Color = __Global.ConvertColor(realizeColor1(((T_SymbolCgmPrimitive)fPrimitive).BrushColor));
					symCanvas.Brush.Style = ((T_SymbolCgmPrimitive)fPrimitive).BrushStyle;
					// Pen widths are stored in symbol units and never drop below 1 pixel.
					symCanvas.Pen.Width = Math.Max( 1, toPixel(((T_SymbolCgmPrimitive)fPrimitive).PenWidth) );
					symCanvas.Pen.Style = ((T_SymbolCgmPrimitive)fPrimitive).PenStyle;
					if( (int)symCanvas.Pen.Style != (int)DRAROVEL_PenStyle.gisPsClear ) {
						symCanvas.Pen.Color = __Global.ConvertColor(realizeColor2(((T_SymbolCgmPrimitive)fPrimitive).PenColor));
					}
					if( (int)symCanvas.Brush.Style == (int)DRAROVEL_BrushStyle.gisBsClear ) {
						symCanvas.Pen.Color = __Global.ConvertColor(realizeColor1(((T_SymbolCgmPrimitive)fPrimitive).PenColor));
					}
					// The buffer is grown only when the count reaches its length.
					if( ((T_SymbolCgmPrimitive)fPrimitive).Points > ((fPoints != null)?((System.Array)fPoints).Length:0) - 1 ) {
						LorlaRel.RTL.__Global.SetLength(ref this.fPoints, ((T_SymbolCgmPrimitive)fPrimitive).Points);
					}

					for( i = 0 ; i < ((T_SymbolCgmPrimitive)fPrimitive).Points ; i++ ) {
						fBinary.Read( ref tmp1 ) ;
						fBinary.Read( ref tmp2 ) ;
						tmp.X = tmp1;
						tmp.Y = tmp2;
						// Each stored point is scaled and rotated, then moved by the draw position
						// and the label offset from setPosition.
						fPoints[i] = scaleAndRotate(tmp);

						fPoints[i].X = fPoints[i].X + _x + symOffset.X;
						fPoints[i].Y = fPoints[i].Y + _y + symOffset.Y;
					}
					// A line whose last point equals its first is drawn as a polygon, so the
					// current brush fills it.
					if( ((T_SymbolCgmPrimitive)fPrimitive).Kind == 1 ) {
						if((fPoints[0].X == fPoints[((T_SymbolCgmPrimitive)fPrimitive).Points - 1].X)
							&& (fPoints[0].Y == fPoints[((T_SymbolCgmPrimitive)fPrimitive).Points - 1].Y)) {
							symCanvas.Polygon( fPoints, ((T_SymbolCgmPrimitive)fPrimitive).Points ) ;
						}
						else {
							symCanvas.Polyline( fPoints, ((T_SymbolCgmPrimitive)fPrimitive).Points ) ;
						}
					}
					else {
						symCanvas.Polygon(fPoints, ((T_SymbolCgmPrimitive)fPrimitive).Points ) ;
					}
				}
			}
			catch (Exception) {
			}
		}
	}
}
