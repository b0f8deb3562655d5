/*
 * Compiles a text script into a flat list of numbered commands and replays that list along a
 * screen polyline to draw line decorations. The constructor strips the surrounding braces, and
 * parseScript runs a character-level lexer (getLexem) whose command names are dispatched to one
 * DoScript handler each; most handlers append their argument entries (tokens 20–25) and then their
 * own command entry to commands. Drawing goes through DrawLine: DoLine measures the viewer's
 * DrawBuf points into pathway and pathLength, then DoDraw walks commands, gathering arguments and,
 * at each command entry, converting them with oVal and moving a cursor (tempDistance, tempOffset,
 * currentSegment) along the path. A repeat entry records the loop start, and a loop entry makes
 * DoDraw jump back there while the cursor is below a limit. The cursor, vertex list and pen
 * settings are shared fields, so parsing must finish before drawing and DoLine must run before
 * DoDraw.
 */
using System ;
using System.Drawing ;

using LorlaRel.RTL ;
using LorlaRel.NDK ;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Line symbol whose look comes from a script rather than a fixed shape; its real width and
	/// height are a nominal 1 and its size is symSize rounded, so callers scale it through symSize
	/// alone.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(
		System.Runtime.InteropServices.LayoutKind.Auto 
		 , CharSet = System.Runtime.InteropServices.CharSet.Auto
		 )]
	public class DRAROVEL_SymbolLineEx : DRAROVEL_SymbolAbstract
	{
		/// <summary>
		/// Script body after the braces are stripped; the lexer reads it one character at a time
		/// through scriptPos.
		/// </summary>
		private string        scriptText       ;
		/// <summary>
		/// Index of the next character getNextToken returns; PreviousToken steps it back by one so
		/// that a delimiter is reread by the next getLexem call.
		/// </summary>
		private int           scriptPos        ;
		/// <summary>
		/// Kind of the last lexeme: 1 for ')', 2–11 for command names, 20–25 for numbers by unit
		/// suffix, and 998 or 999 for input no caller accepts.
		/// </summary>
		private int           lexToken         ;
		/// <summary>
		/// Integer value of the last number, or the position of a bad suffix character when
		/// lexToken is 999.
		/// </summary>
		private int           lexValue         ;
		/// <summary>
		/// Total path length in pixels measured by DoLine; DoDraw does nothing when it is below 1,
		/// and percentage arguments are taken of it.
		/// </summary>
		private double        pathLength       ;
		/// <summary>
		/// One entry per DrawBuf point: w is the length of the segment ending at that point, w2 the
		/// distance from the path start to that segment's start, angle the stored direction of the
		/// following segment, and tp/secant the turn at the point.
		/// </summary>
		private T_LineEntry[] pathway          ;
		/// <summary>
		/// Compiled script: argument entries (tokens 20–25) followed by the command entry that uses
		/// them, plus a token 1 entry for the closing parenthesis in most commands.
		/// </summary>
		private T_Command[]   commands         ;
		/// <summary>
		/// Index in commands just past the last repeat entry; a loop entry stores it as its jump
		/// target.
		/// </summary>
		private int           loopStart        ;
		/// <summary>
		/// pointX, pointY and pointAngle hold the cursor position on the path and the stored angle
		/// of the segment it lies on, all set by addLengthX.
		/// </summary>
		private double        pointX           ;
		private double        pointY           ;
		private double        pointAngle       ;
		/// <summary>
		/// Distance along the path reached by the cursor, in pixels.
		/// </summary>
		private double        tempDistance     ;
		/// <summary>
		/// Accumulated sideways shift that AddPathPoint applies to the cursor point.
		/// </summary>
		private double        tempOffset       ;
		/// <summary>
		/// originX, originY and originAngle hold the path point captured by SetOffsetOrigin as the
		/// anchor for offset lines and polygons.
		/// </summary>
		private double        originX          ;
		private double        originY          ;
		/// <summary>
		/// Running offset from that anchor in the anchor's own frame; each offset pair adds to it.
		/// </summary>
		private double        offsetX          ;
		private double        offsetY          ;
		private double        originAngle      ;
		/// <summary>
		/// Index of the segment start the cursor was last found on; addLengthX begins its scan at
		/// the next segment.
		/// </summary>
		private int           currentSegment   ;
		/// <summary>
		/// Vertices of the shape being built; cleared before each line, offset line or polygon.
		/// </summary>
		private System.Drawing.Point[] points  ;
		/// <summary>
		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_SymbolAbstract.getSize"/>
		/// </summary>
		protected internal override int getSize()
		{
			// The size is symSize rounded to an int, so symSize 7.4 reports 7.
			return (int)LorlaRel.RTL.__Global.Round( symSize ) ;
		}
		
		/// <summary>
		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_SymbolAbstract.getRealWidth"/>
		/// </summary>
		protected internal override int getRealWidth()
		{
			return 1 ;
		}
		
		/// <summary>
		/// <inheritdoc cref="M:LorlaRel.NDK.DRAROVEL_SymbolAbstract.getRealHeight"/>
		/// </summary>
		protected internal override int getRealHeight()
		{
			return 1 ;
		}
		
		/// <summary>
		/// Holds nothing beyond what the base class owns, so destruction is left to it.
		/// </summary>
		protected override void doDestroy()
		{
			base.doDestroy();
			return  ;
		} // DoDestroy

		/// <summary>
		/// Create a line symbol from its script. A script given as a file text comes wrapped in
		/// braces ("{" ... "}"); a symbol name holds the bare script (its '&amp;' marks are
		/// skipped by the lexer).
		/// </summary>
		/// <param name="_script">
		/// script of the line, also the symbol name
		/// </param>
		public DRAROVEL_SymbolLineEx( string _script )
		: base()
		{
			// The symbol is not file based and is named by its whole script text.
			FName = _script ;
			FIsFileBased = false ;
			FCenter = __Global.GisPoint( 0, 0 ) ;
			// A line has no height of its own: its sizes are taken straight from the symbol size.
			symHeight = 1 ;

			// A null script becomes empty, which leaves the command list empty so that nothing is
			// drawn.
			scriptText = _script != null ? _script : "" ;
			// Only the text between the first '{' and the last '}' is kept; for "x{abc" there is
			// no closing brace after the opening one, so close becomes the length 5 and
			// Substring(2, 3) gives "abc".
			int open = scriptText.IndexOf( '{' ) ;
			if ( open >= 0 )
			{
				int close = scriptText.LastIndexOf( '}' ) ;
				if ( close < open )
					close = scriptText.Length ;
				scriptText = scriptText.Substring( open + 1, close - open - 1 ) ;
			}
			// Parsing happens once, here, so a bad script makes the constructor throw
			// EGIS_Exception.
			parseScript() ;
		} // Create

		/// <summary>
		/// Translate the whole script into the command list: each command name is handed to the
		/// handler that reads its arguments.
		/// </summary>
		private void parseScript()
		{
			// Reset so that parsing starts from an empty list and a loop with no preceding repeat
			// jumps to index 0.
			commands  = null ;
			loopStart = 0 ;
			scriptPos = __Global.StringFirst() ;
			// Each pass reads one command name; its handler then consumes the arguments up to ')',
			// so the next getLexem call starts at the next command.
			while ( getLexem() )
			{
				switch ( lexToken )
				{
					case 2  : DoScriptRepeat()     ; break ;
					case 3  : DoScriptLoop()       ; break ;
					case 4  : DoScriptMove()       ; break ;
					case 5  : DoScriptMoveOffset() ; break ;
					case 6  : DoScriptReserved()   ; break ;
					case 7  : DoScriptLine()       ; break ;
					case 8  : DoScriptOffsetLine() ; break ;
					case 9  : DoScriptPolygon()    ; break ;
					case 10 : DoScriptColor()      ; break ;
					case 11 : DoScriptWidth()      ; break ;
					default :
						// Anything but a command name here (a stray ')' or an unknown character)
						// is an error at the current position.
						throw new EGIS_Exception(
							__Global._rsrc( ref __Global.GIS_RS_ERR_BADPARAM ), _scriptTail(), scriptPos ) ;
				}
			}
		} // parseScript

		/// <summary>
		/// Remaining unread script, used as error context; it is empty once the position has passed
		/// the end.
		/// </summary>
		private string _scriptTail()
		{
			if ( scriptPos >= scriptText.Length )
				return "" ;
			return scriptText.Substring( scriptPos ) ;
		}
		
		/// <summary>
		/// Returns the next character and advances, or returns '\0' at the end without advancing,
		/// so every lexer loop stops on '\0'.
		/// </summary>
		private char getNextToken()
		{
			if ( scriptPos > __Global.StringLast( scriptText ) )
			{
				return '\0' ;
			}
			else
			{
				char Result = scriptText[ scriptPos ] ;
				scriptPos ++ ;
				return Result ;
			}
		} // getNextToken
		
		/// <summary>
		/// Steps back one character so the next read sees it again; used for a ')' or a sign that
		/// ends a number.
		/// </summary>
		private void PreviousToken()
		{
			scriptPos -- ;
			return  ;
		} // PreviousToken
		
		/// <summary>
		/// Reads one lexeme with a small state machine and returns false when the input runs out
		/// before a lexeme completes; on true, lexToken holds its kind and lexValue any number.
		/// </summary>
		private bool getLexem()
		{
			bool Result = false ;
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 320 ) )
			{
				return Result ;
			}
			char   tokenChar ;
			string bufIdent = null ;
			// Cleared on every call so a lexeme without a number leaves lexValue at 0.
			lexToken = 0 ;
			lexValue = 0 ;
			int state = 0 ;
			tokenChar = getNextToken() ;
			if( tokenChar == '\0' )
			{
				return Result ;
			}
			// Only one '&' in front of a lexeme is dropped; a second one is handled like any other
			// character.
			if( tokenChar == '&' )
			{
				tokenChar = getNextToken() ;
			}
			while( tokenChar != '\0' )
			{
				switch( state )
				{
					case 0 :
						// State 0 skips line breaks, spaces and commas between lexemes and picks
						// the next state from the first significant character without consuming
						// it, so the chosen state sees that character again.
						if( tokenChar == '\r' )
						{
							tokenChar = getNextToken() ;
						}
						else
						if( tokenChar == '\n' )
						{
							tokenChar = getNextToken() ;
						}
						else
						if( tokenChar == ';' )
						{
							// ';' starts a comment that state 1 skips up to the next '\r'; a bare
							// '\n' does not end it, so the comment then runs on to the next '\r'
							// or the end.
							state = 1 ;
						}
						else
						if( tokenChar == ' ' )
						{
							tokenChar = getNextToken() ;
						}
						else
						if( tokenChar == ',' )
						{
							tokenChar = getNextToken() ;
						}
						else
						if( tokenChar == ')' )
						{
							// ')' closes an argument list; state 3 returns it as token 1 without
							// reading further.
							state = 3 ;
						}
						else
						if( __Global.CharInSet( tokenChar,
							new Set<char> (  new byte[]{
						0x00, 0x00, 0x00, 0x00, 0x00, 0x28, 0xff, 0x03 }  ) ) )
						{
							// A character in this set starts a number (state 6), which is read
							// with StrToInt below.
							state = 6 ;
						}
						else
						if( __Global.CharInSet( tokenChar,
							new Set<char> (   new byte[]{
						0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0xfe, 0xff, 0xff,
						0x07 }  ) ) )
						{
							// A character in this set starts a command name (state 9), collected
							// up to '('.
							state = 9 ;
						}
						else
						{
							// Any other character becomes token 998, which every caller rejects
							// with an exception.
							state = 999 ;
						}
						break ;
					case 1 :
						tokenChar = getNextToken() ;
						if( tokenChar == '\r' )
						{
							state = 0 ;
						}
						break ;
					case 3 :
						lexToken = 1 ;
						Result = true ;
						return Result ;
					case 6 :
						// Each number is token 20 unless a unit suffix below changes it.
						lexToken = 20 ;
						if( __Global.CharInSet( tokenChar,
							new Set<char> (  new byte[]{
						0x00, 0x00, 0x00, 0x00, 0x00, 0x28, 0xff, 0x03 }  ) ) )
						{
							// A character in the set is appended and the next one read; if that is
							// a digit the state is kept, so the loop appends it on the next pass.
							bufIdent += new string( tokenChar, 1 ) ;
							tokenChar = getNextToken() ;
						}
						// The character after the buffered text decides how the number ends: a
						// unit letter sets the unit token and is consumed, ',' or ' ' is consumed,
						// and ')' or a sign is pushed back for the next call.
						switch( tokenChar )
						{
							case '0' :
							case '1' :
							case '2' :
							case '3' :
							case '4' :
							case '5' :
							case '6' :
							case '7' :
							case '8' :
							case '9' :
								break ;
							case '+' :
							case '-' :
								PreviousToken() ;
								lexValue = LorlaRel.RTL.__Global.StrToInt( bufIdent ) ;
								Result = true ;
								return Result ;
							case ',' :
							case ' ' :
								lexValue = LorlaRel.RTL.__Global.StrToInt( bufIdent ) ;
								Result = true ;
								return Result ;
							case ')' :
								lexValue = LorlaRel.RTL.__Global.StrToInt( bufIdent ) ;
								PreviousToken() ;
								Result = true ;
								return Result ;
							// For "25%" the value is 25 with token 21, which oVal turns into 25
							// percent of pathLength.
							case '%' :
								lexValue = LorlaRel.RTL.__Global.StrToInt( bufIdent ) ;
								lexToken = 21 ;
								Result = true ;
								return Result ;
							// 'P' and 'X' both give token 22.
							case 'P' :
							case 'X' :
								lexValue = LorlaRel.RTL.__Global.StrToInt( bufIdent ) ;
								lexToken = 22 ;
								Result = true ;
								return Result ;
							case 'T' :
								lexValue = LorlaRel.RTL.__Global.StrToInt( bufIdent ) ;
								lexToken = 23 ;
								Result = true ;
								return Result ;
							case 'W' :
								lexValue = LorlaRel.RTL.__Global.StrToInt( bufIdent ) ;
								lexToken = 24 ;
								Result = true ;
								return Result ;
							case 'S' :
								lexValue = LorlaRel.RTL.__Global.StrToInt( bufIdent ) ;
								lexToken = 25 ;
								Result = true ;
								return Result ;
							// Any other following character, including '\0' when the script ends
							// right after the number, gives token 999 with lexValue at that
							// character's index.
							default :
								lexToken = 999 ;
								lexValue = scriptPos - 1 ;
								Result = true ;
								return Result ;
						} // switch
						break ;
					// Name characters are gathered until '('; the '(' has already been consumed,
					// and blanks are trimmed. A name never followed by '(' runs to the end,
					// getLexem returns false and parsing stops quietly.
					case 9 :
						if( tokenChar == '(' )
						{
							bufIdent = LorlaRel.RTL.__Global.Trim( bufIdent ) ;
							state = 2 ;
						}
						else
						{
							bufIdent += new string( tokenChar, 1 ) ;
							tokenChar = getNextToken() ;
						}
						break ;
					// The name is compared with a fixed table of strings; most command tokens
					// accept two names and token 7 accepts four. The token picks the DoScript
					// handler in parseScript, and an unknown name throws here.
					case 2 :
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1868) )
						{
							lexToken = 4 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1880) )
						{
							lexToken = 4 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1886) )
						{
							lexToken = 5 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1898) )
						{
							lexToken = 5 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1904) )
						{
							lexToken = 2 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1914) )
						{
							lexToken = 2 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1920) )
						{
							lexToken = 3 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1930) )
						{
							lexToken = 3 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1936) )
						{
							lexToken = 7 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1948) )
						{
							lexToken = 7 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1954) )
						{
							lexToken = 8 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1972) )
						{
							lexToken = 8 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1978) )
						{
							lexToken = 9 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1990) )
						{
							lexToken = 9 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 1996) )
						{
							lexToken = 7 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2008) )
						{
							lexToken = 7 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2014) )
						{
							lexToken = 6 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2026) )
						{
							lexToken = 6 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2032) )
						{
							lexToken = 11 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2046) )
						{
							lexToken = 11 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2052) )
						{
							lexToken = 10 ;
						}
						else
						if( bufIdent ==
							eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2066) )
						{
							lexToken = 10 ;
						}
						else
						{
							throw
							new
							EGIS_Exception
							(
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2072),
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2120),
							 scriptPos
							);
						}
						Result = true ;
						return Result ;
					// Token 998 marks an unexpected character, and all callers reject it.
					case 999 :
						lexToken = 998 ;
						Result = true ;
						return Result ;
					default :
						break ;
				} // switch
			}
			return Result ;
		} // getLexem
		
		/// <summary>
		/// Consumes nothing, because getLexem has already advanced past the lexeme, so calls to it
		/// have no effect.
		/// </summary>
		private void LexEat()
		{
			return  ;
		} // LexEat
		
		/// <summary>
		/// Appends one entry by growing the array by one, so the array length always equals the
		/// entry count and loopStart can be read from it.
		/// </summary>
		private void AddCommand(
			int           _token,
			int           _value
		)
		{
			LorlaRel.RTL.__Global.SetLength( ref commands ,
			                   ( commands != null ? commands.Length : 0 ) + 1 ) ;
			commands[ ( commands != null ? commands.Length : 0 ) - 1 ].Token = ( short )_token ;
			commands[ ( commands != null ? commands.Length : 0 ) - 1 ].Value = _value ;
			return  ;
		} // AddCommand
		
		/// <summary>
		/// Reads at most one argument, the distance limit, which defaults to 100 percent of the
		/// path. The repeat entry (2) comes last, and loopStart then points just past it, at the
		/// first entry of the loop body.
		/// </summary>
		private void DoScriptRepeat()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 324) )
			{
				int tok_cnt = 0 ;
				while( true )
				{
					if( !getLexem() )
					{
						break ;
					}
					if( lexToken == 1 )
					{
						LexEat() ;
						AddCommand( lexToken, 0 ) ;
						break ;
					}
					switch( lexToken )
					{
						case 20 :
						case 21 :
						case 22 :
						case 23 :
						case 24 :
						case 25 :
							LexEat() ;
							tok_cnt ++ ;
							AddCommand( lexToken, lexValue ) ;
							break ;
						default :
							LexEat() ;
							throw
							new
							EGIS_Exception
							(
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2150),
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2198),
							 scriptPos
							);
					} // switch
				}
				// More than one argument is an error.
				if( tok_cnt > 1 )
				{
					throw
					new
					EGIS_Exception
					(
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2228),
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2276),
					 scriptPos
					);
				}
				if( tok_cnt == 0 )
				{
					// No argument means the whole path: token 21 with value 100.
					AddCommand( 21, 100 ) ;
				}
				AddCommand( 2, 0 ) ;
				loopStart = commands != null ? commands.Length : 0 ;
			}
		} // DoScriptRepeat
		
		/// <summary>
		/// Takes no arguments and stores loopStart as its value, the index DoDraw jumps back to.
		/// </summary>
		private void DoScriptLoop()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 328) )
			{
				int tok_cnt = 0 ;
				while( true )
				{
					if( !getLexem() )
					{
						break ;
					}
					if( lexToken == 1 )
					{
						LexEat() ;
						AddCommand( lexToken, 0 ) ;
						break ;
					}
					switch( lexToken )
					{
						case 20 :
						case 21 :
						case 22 :
						case 23 :
						case 24 :
						case 25 :
							LexEat() ;
							tok_cnt ++ ;
							AddCommand( lexToken, lexValue ) ;
							break ;
						default :
							LexEat() ;
							throw
							new
							EGIS_Exception
							(
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2326),
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2374),
							 scriptPos
							);
					} // switch
				}
				if( tok_cnt != 0 )
				{
					throw
					new
					EGIS_Exception
					(
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2404),
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2452),
					 scriptPos
					);
				}
				AddCommand( 3, loopStart ) ;
			}
		} // DoScriptLoop
		
		/// <summary>
		/// Exactly one argument: the distance from the path start to move to.
		/// </summary>
		private void DoScriptMove()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 332) )
			{
				return  ; 
			}
			int tok_cnt = 0 ;
			while( true )
			{
				if( !getLexem() )
				{
					break ;
				}
				if( lexToken == 1 )
				{
					LexEat() ;
					AddCommand( lexToken, 0 ) ;
					break ;
				}
				switch( lexToken )
				{
					case 20 :
					case 21 :
					case 22 :
					case 23 :
					case 24 :
					case 25 :
						LexEat() ;
						tok_cnt ++ ;
						AddCommand( lexToken, lexValue ) ;
						break ;
					default :
						LexEat() ;
						throw
						new
						EGIS_Exception
						(
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2502),
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2550),
						 scriptPos
						);
				} // switch
			}
			if( tok_cnt != 1 )
			{
				throw
				new
				EGIS_Exception
				(
				 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2580),
				 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2628),
				 scriptPos
				);
			}
			AddCommand( 4, 0 ) ;
		} // DoScriptMove
		
		/// <summary>
		/// Exactly two arguments: a step along the path and a step across it, both relative to the
		/// cursor.
		/// </summary>
		private void DoScriptMoveOffset()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 336) )
			{
				return  ; 
			}
			int tok_cnt = 0 ;
			while( true )
			{
				if( !getLexem() )
				{
					break ;
				}
				if( lexToken == 1 )
				{
					LexEat() ;
					AddCommand( lexToken, 0 ) ;
					break ;
				}
				switch( lexToken )
				{
					case 20 :
					case 21 :
					case 22 :
					case 23 :
					case 24 :
					case 25 :
						LexEat() ;
						tok_cnt ++ ;
						AddCommand( lexToken, lexValue ) ;
						break ;
					default :
						LexEat() ;
						throw
						new
						EGIS_Exception
						(
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2678),
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2726),
						 scriptPos
						);
				} // switch
			}
			if( tok_cnt != 2 )
			{
				throw
				new
				EGIS_Exception
				(
				 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2756),
				 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2804),
				 scriptPos
				);
			}
			AddCommand( 5, 0 ) ;
		} // DoScriptMoveOffset
		
		private void DoScriptReserved()
		{
			
		} // DoScriptReserved
		
		/// <summary>
		/// Arguments come in (along, across) pairs, and zero pairs are allowed; an odd count
		/// throws.
		/// </summary>
		private void DoScriptLine()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 340) )
			{
				return  ; 
			}
			int tok_cnt = 0 ;
			while( true )
			{
				if( !getLexem() )
				{
					break ;
				}
				if( lexToken == 1 )
				{
					LexEat() ;
					AddCommand( lexToken, 0 ) ;
					break ;
				}
				switch( lexToken )
				{
					case 20 :
					case 21 :
					case 22 :
					case 23 :
					case 24 :
					case 25 :
						LexEat() ;
						tok_cnt ++ ;
						AddCommand( lexToken, lexValue ) ;
						break ;
					default :
						LexEat() ;
						throw
						new
						EGIS_Exception
						(
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2854),
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2902),
						 scriptPos
						);
				} // switch
			}
			if( tok_cnt % 2 != 0 )
			{
				throw
				new
				EGIS_Exception
				(
				 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2932),
				 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 2980),
				 scriptPos
				);
			}
			AddCommand( 7, 0 ) ;
		} // DoScriptLine
		
		/// <summary>
		/// Arguments are offset pairs; the first places the first vertex relative to the cursor,
		/// and each later pair is relative to the vertex before it.
		/// </summary>
		private void DoScriptOffsetLine()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 344) )
			{
				return  ; 
			}
			int tok_cnt = 0 ;
			while( true )
			{
				if( !getLexem() )
				{
					break ;
				}
				if( lexToken == 1 )
				{
					LexEat() ;
					AddCommand( lexToken, 0 ) ;
					break ;
				}
				switch( lexToken )
				{
					case 20 :
					case 21 :
					case 22 :
					case 23 :
					case 24 :
					case 25 :
						LexEat() ;
						tok_cnt ++ ;
						AddCommand( lexToken, lexValue ) ;
						break ;
					default :
						LexEat() ;
						throw
						new
						EGIS_Exception
						(
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3030),
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3078),
						 scriptPos
						);
				} // switch
			}
			if( tok_cnt % 2 != 0 )
			{
				throw
				new
				EGIS_Exception
				(
				 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3108),
				 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3156),
				 scriptPos
				);
			}
			AddCommand( 8, 0 ) ;
		} // DoScriptOffsetLine
		
		/// <summary>
		/// Same argument rules as an offset line; DoDraw draws the result with Polygon instead of
		/// Polyline.
		/// </summary>
		private void DoScriptPolygon()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 348) )
			{
				int tok_cnt = 0 ;
				while( true )
				{
					if( !getLexem() )
					{
						break ;
					}
					if( lexToken == 1 )
					{
						LexEat() ;
						AddCommand( lexToken, 0 ) ;
						break ;
					}
					switch( lexToken )
					{
						case 20 :
						case 21 :
						case 22 :
						case 23 :
						case 24 :
						case 25 :
							LexEat() ;
							tok_cnt ++ ;
							AddCommand( lexToken, lexValue ) ;
							break ;
						default :
							LexEat() ;
							throw
							new
							EGIS_Exception
							(
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3206),
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3254),
							 scriptPos
							);
					} // switch
				}
				if( tok_cnt % 2 != 0 )
				{
					throw
					new
					EGIS_Exception
					(
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3284),
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3332),
					 scriptPos
					);
				}
				AddCommand( 9, 0 ) ;
			}
		} // DoScriptPolygon
		
		/// <summary>
		/// Accepts only plain numbers (token 20): three give an RGB colour, and one picks symColor1
		/// (0) or symColor2 (nonzero). Unlike most commands it stores no token 1 entry for its ')'.
		/// </summary>
		private void DoScriptColor()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 352) )
			{
				int tok_cnt = 0 ;
				while( true )
				{
					if( !getLexem() )
					{
						break ;
					}
					if( lexToken == 20 )
					{
						LexEat() ;
						tok_cnt ++ ;
						AddCommand( lexToken, lexValue ) ;
					}
					else
					if( lexToken == 1 )
					{
						LexEat() ;
						break ;
					}
					else
					{
						LexEat() ;
						throw
						new
						EGIS_Exception
						(
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3382),
						 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3430),
						 scriptPos
						);
					}
				}
				// Counts other than 1 or 3 throw.
				if( tok_cnt != 3 && tok_cnt != 1 )
				{
					throw
					new
					EGIS_Exception
					(
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3460),
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3508),
					 scriptPos
					);
				}
				AddCommand( 10, 0 ) ;
			}
		} // DoScriptColor
		
		/// <summary>
		/// Exactly one argument of any unit; no token 1 entry is stored for its ')'.
		/// </summary>
		private void DoScriptWidth()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 356) )
			{
				int tok_cnt = 0 ;
				while( true )
				{
					if( !getLexem() )
					{
						break ;
					}
					if( lexToken == 1 )
					{
						LexEat() ;
						break ;
					}
					switch( lexToken )
					{
						case 20 :
						case 21 :
						case 22 :
						case 23 :
						case 24 :
						case 25 :
							LexEat() ;
							tok_cnt ++ ;
							AddCommand( lexToken, lexValue ) ;
							break ;
						default :
							LexEat() ;
							throw
							new
							EGIS_Exception
							(
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3558),
							 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3606),
							 scriptPos
							);
					} // switch
				}
				if( tok_cnt != 1 )
				{
					throw
					new
					EGIS_Exception
					(
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3636),
					 eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 3684),
					 scriptPos
					);
				}
				AddCommand( 11, 0 ) ;
			}
		} // DoScriptWidth
		
		/// <summary>
		/// Measures the first _cnt points of the viewer's DrawBuf into pathway and pathLength, and
		/// needs symViewer to be a DRAROVEL_Viewer. For (0,0),(10,0),(10,10) it gives w values 0,
		/// 10, 10, w2 values 0, 0, 10 and a pathLength of 20.
		/// </summary>
		private void DoLine(
			int _cnt
		)
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 360) )
			{
				return  ;
			}
			int i ;
			System.Drawing.Point pt_prev, pt_cur ;
			pt_cur = default(System.Drawing.Point) ;
			pathLength = 0 ;
			LorlaRel.RTL.__Global.SetLength( ref pathway, _cnt ) ;
			double dist = 0 ;
			double angle ;
			double angle_diff ;
			double prev_angle = 0 ;
			for( i = 0 ; i < _cnt ; i++ )
			{
				if( i == 0 )
				{
					pt_cur = (symViewer as DRAROVEL_Viewer).DrawBuf[ i ] ;
					pathway[ i ].w      = dist ;
					pathway[ i ].w2     = dist ;
					pathway[ i ].tp     = 0 ;
					pathway[ i ].secant = 0 ;
					pathway[ i ].angle  = 0 ;
				}
				else
				{
					pt_prev = pt_cur ;
					pt_cur  = (symViewer as DRAROVEL_Viewer).DrawBuf[ i ] ;
					dist = LorlaRel.RTL.__Global.Sqrt(
					         LorlaRel.RTL.__Global.Sqr( pt_cur.X - pt_prev.X ) +
					         LorlaRel.RTL.__Global.Sqr( pt_cur.Y - pt_prev.Y )
					       ) ;
					pathway[ i ].w      = dist ;
					pathway[ i ].w2     = pathLength ;
					pathway[ i ].tp     = 0 ;
					pathway[ i ].secant = 0 ;
					pathway[ i ].angle  = 0 ;
					pathLength += dist ;
					// The angle runs from the current point back to the previous one, so it points
					// against the direction of travel, and it is stored on the segment's start
					// point; for (0,0)→(10,0) it is atan2(0,-10) = π. The last point keeps angle
					// 0.
					angle = LorlaRel.RTL.__Global.ArcTan2( pt_prev.Y - pt_cur.Y,
					                                       pt_prev.X - pt_cur.X ) ;
					pathway[ i - 1 ].angle = angle ;
					// From the third point on, the previous point gets the turn: tp is the sign of
					// the angle difference and secant is half of it. In the example, at (10,0) the
					// angles π and -π/2 differ by 3π/2, so tp is 1 and secant 3π/4.
					if( i > 1 )
					{
						angle_diff = prev_angle - angle ;
						if( angle_diff < 0 )
						{
							pathway[ i - 1 ].tp = -1 ;
						}
						else
						if( angle_diff > 0 )
						{
							pathway[ i - 1 ].tp = 1 ;
						}
						else
						{
							pathway[ i - 1 ].tp = 0 ;
						}
						pathway[ i - 1 ].secant = angle_diff / 2 ;
					}
					prev_angle = angle ;
				}
			}
			return  ;
		} // DoLine
		
		/// <summary>
		/// Empties the vertex list before each shape.
		/// </summary>
		private void ClearPoints()
		{
			LorlaRel.RTL.__Global.SetLength( ref points ,
			                   Convert.ToInt32( 0 ) ) ;
			return  ;
		} // ClearPoints
		
		/// <summary>
		/// Appends the cursor point shifted by tempOffset along pointAngle + π/2, rounded to
		/// pixels; with pointAngle π (travel toward +X) and tempOffset 5 the point moves by (0,
		/// -5).
		/// </summary>
		private void AddPathPoint()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 364) )
			{
				return  ;
			}
			int cnt ;
			System.Drawing.Point pt = default(System.Drawing.Point) ;
			cnt = points != null ? points.Length : 0 ;
			LorlaRel.RTL.__Global.SetLength( ref points, cnt + 1 ) ;
			pt.X = (int)LorlaRel.RTL.__Global.Round(
			         pointX +
			         LorlaRel.RTL.__Global.Cos( pointAngle + Math.PI / 2 ) * tempOffset
			       ) ;
			pt.Y = (int)LorlaRel.RTL.__Global.Round(
			         pointY +
			         LorlaRel.RTL.__Global.Sin( pointAngle + Math.PI / 2 ) * tempOffset
			       ) ;
			points[ cnt ] = pt ;
			return  ;
		} // AddPathPoint
		
		/// <summary>
		/// Appends the anchor plus (offsetX, offsetY) rotated by originAngle + π, the travel
		/// direction, so offsetX runs along the path and offsetY across it; with originAngle π the
		/// rotation is 2π, and offset (3,4) lands at anchor + (3,4).
		/// </summary>
		private void AddOffsetPoint()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 368) )
			{
				return  ;
			}
			int cnt ;
			System.Drawing.Point pt = default(System.Drawing.Point) ;
			cnt = points != null ? points.Length : 0 ;
			LorlaRel.RTL.__Global.SetLength( ref points, cnt + 1 ) ;
			double sin_a = LorlaRel.RTL.__Global.Sin( originAngle + Math.PI ) ;
			double cos_a = LorlaRel.RTL.__Global.Cos( originAngle + Math.PI ) ;
			pt.X = (int)LorlaRel.RTL.__Global.Round(
			         originX + ( offsetX * cos_a - offsetY * sin_a )
			       ) ;
			pt.Y = (int)LorlaRel.RTL.__Global.Round(
			         originY + ( offsetX * sin_a + offsetY * cos_a )
			       ) ;
			points[ cnt ] = pt ;
			return  ;
		} // AddOffsetPoint
		
		/// <summary>
		/// Adds to tempDistance and tempOffset, then places the cursor at the new distance by
		/// scanning segments forward or backward from currentSegment by the sign of _length, and
		/// clamps to the last or first point when the distance falls off the path.
		/// </summary>
		private void addLengthX(
			double _length,
			double _offset
		)
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 372) )
			{
				tempDistance += _length ;
				tempOffset   += _offset ;
				int i ;
				System.Drawing.Point pt_a, pt_b ;
				double seg_len, seg_start, delta ;
				if( _length >= 0 )
				{
					int last = ( pathway != null ? pathway.Length : 0 ) - 1 ;
					// Forward scan: the first segment whose end distance w2 + w exceeds
					// tempDistance holds the point, found by linear interpolation. On the example
					// path, tempDistance 15 falls in the second segment (start 10, length 10),
					// giving delta 5 and the point (10,5).
					for( i = currentSegment + 1 ; i <= last ; i++ )
					{
						pt_a = (symViewer as DRAROVEL_Viewer).DrawBuf[ i - 1 ] ;
						pt_b = (symViewer as DRAROVEL_Viewer).DrawBuf[ i ] ;
						seg_len   = pathway[ i ].w ;
						seg_start = pathway[ i ].w2 ;
						if( tempDistance < seg_start + seg_len )
						{
							delta = tempDistance - seg_start ;
							pointX = delta / seg_len * ( pt_b.X - pt_a.X ) + pt_a.X ;
							pointY = delta / seg_len * ( pt_b.Y - pt_a.Y ) + pt_a.Y ;
							pointAngle = pathway[ i - 1 ].angle ;
							currentSegment = i - 1 ;
							break ;
						}
						// Past the end the cursor sticks to the last point, while tempDistance
						// keeps growing.
						if( i == last )
						{
							pointX = pt_b.X ;
							pointY = pt_b.Y ;
							pointAngle = pathway[ i - 1 ].angle ;
							currentSegment = i - 1 ;
							break ;
						}
					}
				}
				else
				{
					// Backward scan: going back, the first segment starting at or before
					// tempDistance holds the point; a zero-length segment leaves the position
					// unchanged but still sets the angle and segment.
					for( i = currentSegment + 1 ; i >= 1 ; i-- )
					{
						pt_a = (symViewer as DRAROVEL_Viewer).DrawBuf[ i - 1 ] ;
						pt_b = (symViewer as DRAROVEL_Viewer).DrawBuf[ i ] ;
						seg_len   = pathway[ i ].w ;
						seg_start = pathway[ i ].w2 ;
						if( tempDistance >= seg_start )
						{
							delta = tempDistance - seg_start ;
							if( seg_len > 0 )
							{
								pointX = delta / seg_len * ( pt_b.X - pt_a.X ) + pt_a.X ;
								pointY = delta / seg_len * ( pt_b.Y - pt_a.Y ) + pt_a.Y ;
							}
							pointAngle = pathway[ i - 1 ].angle ;
							currentSegment = i - 1 ;
							break ;
						}
						// Before the start the cursor sticks to the first point.
						if( i == 1 )
						{
							pointX = pt_a.X ;
							pointY = pt_a.Y ;
							pointAngle = pathway[ i - 1 ].angle ;
							currentSegment = i - 1 ;
							break ;
						}
					}
				}
			}
			return  ;
		} // addLengthX
		
		/// <summary>
		/// Offsets accumulate, which makes each offset pair relative to the previous vertex.
		/// </summary>
		private void addOffsetX(
			double _x,
			double _y
		)
		{
			offsetX += _x ;
			offsetY += _y ;
		} // addOffsetX
		
		/// <summary>
		/// Anchors offset shapes at the current cursor point and angle and restarts the offset at
		/// zero.
		/// </summary>
		private void SetOffsetOrigin()
		{
			originAngle = pointAngle ;
			originX     = pointX ;
			originY     = pointY ;
			offsetX     = 0 ;
			offsetY     = 0 ;
		} // SetOffsetOrigin
		
		/// <summary>
		/// Moves the offset by (_x, _y) and appends the resulting vertex.
		/// </summary>
		private void DoScriptOffsetPoint(
			double _x,
			double _y
		)
		{
			addOffsetX( _x, _y ) ;
			AddOffsetPoint() ;
			return  ;
		} // DoScriptOffsetPoint
		
		/// <summary>
		/// Moves the cursor _length along the path and _offset across it, then appends the vertex;
		/// both moves persist, so later commands start where this one ended.
		/// </summary>
		private void DoScriptPathPoint(
			double _length,
			double _offset
		)
		{
			addLengthX( _length, _offset ) ;
			AddPathPoint() ;
			return  ;
		} // DoScriptPathPoint
		
		/// <summary>
		/// Interprets commands against the measured path: argument entries are gathered into args
		/// until a command entry uses and clears them, while the cursor fields carry over from one
		/// command to the next.
		/// </summary>
		private void DoDraw()
		{
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 376) )
			{
				int         i ;
				int         cmd_idx ;
				T_Command   cmd ;
				T_Command[] args = null ;
				// A path shorter than one pixel draws nothing.
				if( pathLength < 1 )
				{
					return  ;
				}
				currentSegment = 0 ;
				cmd_idx = 0 ;
				int arg_cnt = 0 ;
				tempDistance = 0 ;
				tempOffset   = 0 ;
				double val_x, val_y = 0, loop_distance, loop_offset ;
				double loop_limit = 0 ;
				loop_offset   = 0 ;
				val_x         = 0 ;
				loop_distance = 0 ;
				// Pen and brush start as symColor1 with a solid brush and a pen width of symSize
				// rounded; colour and width commands change them for the rest of this call.
				symCanvas.Pen.Color   = __Global.ConvertColor( symColor1 ) ;
				symCanvas.Brush.Color = __Global.ConvertColor( symColor1 ) ;
				symCanvas.Brush.Style = DRAROVEL_BrushStyle.gisBsSolid ;
				symCanvas.SetSymbolLinePen( __Global.ConvertColor( symColor1 ), 1, 1 ) ;
				symCanvas.Pen.Width = (int)LorlaRel.RTL.__Global.Round( symSize ) ;
				// Puts the cursor at the path start before any command runs.
				addLengthX( 0, 0 ) ;
				while( cmd_idx < ( commands != null ? commands.Length : 0 ) )
				{
					cmd = commands[ cmd_idx ] ;
					switch( cmd.Token )
					{
						case 20 :
						case 21 :
						case 22 :
						case 23 :
						case 24 :
						case 25 :
							// Argument entries are only collected here; their meaning depends on
							// the command entry that follows.
							arg_cnt ++ ;
							LorlaRel.RTL.__Global.SetLength( ref args ,
							                   ( args != null ? args.Length : 0 ) + 1 ) ;
							args[ ( args != null ? args.Length : 0 ) - 1 ] = cmd ;
							break ;
						case 2 :
							// The repeat limit is converted to pixels, and a negative limit counts
							// back from the end: -10% on a 200-pixel path is -20, giving a limit
							// of 180. The cursor distance and offset are saved for the loop.
							loop_limit = oVal( args[ 0 ] ) ;
							if( loop_limit < 0 )
							{
								loop_limit = LorlaRel.RTL.__Global.Round( pathLength + loop_limit ) ;
							}
							loop_distance = tempDistance ;
							loop_offset   = tempOffset ;
							LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
							arg_cnt = 0 ;
							break ;
						case 3 :
							// If a pass through the body did not move the cursor further along the
							// path, DoDraw returns at once, which keeps the loop from running
							// forever.
							if( tempDistance <= loop_distance )
							{
								return  ;
							}
							// Each pass restores the offset saved at the repeat, so sideways
							// shifts don't add up across passes. While the cursor is below the
							// limit it jumps back, and continue skips the index increment so
							// execution starts exactly at the stored index.
							loop_distance = tempDistance ;
							tempOffset    = loop_offset ;
							if( tempDistance < loop_limit )
							{
								cmd_idx = cmd.Value ;
								continue ;
							}
							break ;
						case 4 :
							// Move is absolute: the cursor restarts at the path start and then
							// advances by the argument.
							tempDistance   = 0 ;
							tempOffset     = 0 ;
							currentSegment = 0 ;
							val_x = oVal( args[ 0 ] ) ;
							addLengthX( val_x, 0 ) ;
							LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
							arg_cnt = 0 ;
							break ;
						case 5 :
							// Relative move along and across the path from the current cursor.
							val_x = oVal( args[ 0 ] ) ;
							val_y = oVal( args[ 1 ] ) ;
							addLengthX( val_x, val_y ) ;
							LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
							arg_cnt = 0 ;
							break ;
						// Command 6 has no effect when drawing.
						case 6 :
							break ;
						case 7 :
							// Stroked line: it starts at the cursor, and each (along, across) pair
							// is a step from the previous vertex, so pairs (10,0),(0,3) run 10
							// pixels along the path and then step 3 sideways at the same distance.
							ClearPoints() ;
							DoScriptPathPoint( 0, 0 ) ;
							for( i = 0 ; i < arg_cnt ; i++ )
							{
								if( i % 2 == 0 )
								{
									val_x = oVal( args[ i ] ) ;
								}
								else
								{
									val_y = oVal( args[ i ] ) ;
									DoScriptPathPoint( val_x, val_y ) ;
								}
							}
							symCanvas.Polyline( points, points != null ? points.Length : 0 ) ;
							LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
							arg_cnt = 0 ;
							break ;
						case 8 :
							ClearPoints() ;
							// Offset line anchored at the cursor without moving it; the first pair
							// places the first vertex and later pairs step from it.
							SetOffsetOrigin() ;
							val_x = oVal( args[ 0 ] ) ;
							val_y = oVal( args[ 1 ] ) ;
							addOffsetX( val_x, val_y ) ;
							DoScriptOffsetPoint( 0, 0 ) ;
							for( i = 2 ; i < arg_cnt ; i++ )
							{
								if( i % 2 == 0 )
								{
									val_x = oVal( args[ i ] ) ;
								}
								else
								{
									val_y = oVal( args[ i ] ) ;
									DoScriptOffsetPoint( val_x, val_y ) ;
								}
							}
							symCanvas.Polyline( points, points != null ? points.Length : 0 ) ;
							LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
							arg_cnt = 0 ;
							break ;
						case 9 :
							// Polygon built the same way as an offset line and drawn with Polygon,
							// using the current brush colour.
							ClearPoints() ;
							SetOffsetOrigin() ;
							val_x = oVal( args[ 0 ] ) ;
							val_y = oVal( args[ 1 ] ) ;
							addOffsetX( val_x, val_y ) ;
							DoScriptOffsetPoint( 0, 0 ) ;
							for( i = 2 ; i < arg_cnt ; i++ )
							{
								if( i % 2 == 0 )
								{
									val_x = oVal( args[ i ] ) ;
								}
								else
								{
									val_y = oVal( args[ i ] ) ;
									DoScriptOffsetPoint( val_x, val_y ) ;
								}
							}
							symCanvas.Polygon( points ) ;
							LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
							arg_cnt = 0 ;
							break ;
						case 10 :
							// Colour components are used raw, without oVal; Color.FromArgb throws
							// if any is outside 0–255.
							if( arg_cnt == 3 )
							{
								symCanvas.Pen.Color =
									System.Drawing.Color.FromArgb( args[ 0 ].Value,
									                               args[ 1 ].Value,
									                               args[ 2 ].Value ) ;
								symCanvas.Brush.Color =
									System.Drawing.Color.FromArgb( args[ 0 ].Value,
									                               args[ 1 ].Value,
									                               args[ 2 ].Value ) ;
							}
							else
							if( arg_cnt == 1 )
							{
								// A single value of 0 restores symColor1, and any other value
								// selects symColor2.
								if( args[ 0 ].Value == 0 )
								{
									symCanvas.Pen.Color   = __Global.ConvertColor( symColor1 ) ;
									symCanvas.Brush.Color = __Global.ConvertColor( symColor1 ) ;
								}
								else
								{
									symCanvas.Pen.Color   = __Global.ConvertColor( symColor2 ) ;
									symCanvas.Brush.Color = __Global.ConvertColor( symColor2 ) ;
								}
							}
							LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
							arg_cnt = 0 ;
							break ;
						case 11 :
							// The width is converted with oVal; a nonzero argument that rounds to
							// 0 is raised to 1, so token 24 value 1 with symSize 4 gives 0.4,
							// rounds to 0 and becomes 1.
							symCanvas.Pen.Width =
								(int)LorlaRel.RTL.__Global.Round( oVal( args[ 0 ] ) ) ;
							if( symCanvas.Pen.Width == 0 && args[ 0 ].Value != 0 )
							{
								symCanvas.Pen.Width = 1 ;
							}
							LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
							arg_cnt = 0 ;
							break ;
					} // switch
					cmd_idx ++ ;
				}
			}
		} // DoDraw
		
		/// <summary>
		/// Drawing entry point: the caller fills the viewer's DrawBuf with _cnt points, then the
		/// path is measured and the script replayed over it.
		/// </summary>
		protected internal void DrawLine( int _cnt )
		{
			DoLine( _cnt ) ;
			DoDraw() ;
		} // DrawLine
		
		/// <summary>
		/// Point drawing produces nothing for this symbol; output comes only from DrawLine.
		/// </summary>
		public override void Draw( int _x ,
		                           int _y )
		{
			return  ;
		} // Draw
		
		/// <summary>
		/// Converts one argument entry to pixels according to its unit token and keeps the sign of
		/// the value; other tokens give 0.
		/// </summary>
		private double oVal(
			T_Command _cmd
		)
		{
			double Result = default(double) ;
			if( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eIyZVkxnm( 384) )
			{
				return  Result ; 
			}
			Result = 0 ;
			switch( _cmd.Token )
			{
				// Token 23: the magnitude as twips through the viewer's TwipsToPixels.
				case 23 :
					Result =
						(symViewer as DRAROVEL_Viewer).TwipsToPixels( Math.Abs( _cmd.Value ) )
						*
						Math.Sign( _cmd.Value ) ;
					break ;
				// Token 24: tenths of symSize, so symSize 20 with value 5 gives 10.
				case 24 :
					Result =
						Math.Abs( _cmd.Value )
						*
						symSize
						/
						10
						*
						Math.Sign( _cmd.Value ) ;
					break ;
				// Token 25 scales with the square root of symSize in 96-dpi units minus 2 (at
				// least 1) and with the font's pixels per inch: at 96 ppi with symSize 11 the root
				// is 3, so value 10 gives 10 × 3 × 1 / 10 = 3.
				case 25 :
					Result =
						Math.Abs( _cmd.Value )
						*
						Math.Sqrt( Math.Max( 1,
						                     symSize * 96
						                     /
						                     symCanvas.Font.PixelsPerInch
						                     - 2 )
						         )
						*
						symCanvas.Font.PixelsPerInch
						/
						96
						*
						Math.Sign( _cmd.Value )
						/
						10 ;
					break ;
				// Token 20: the value as it stands, in pixels.
				case 20 :
					Result = _cmd.Value ;
					break ;
				// Token 21: percent of pathLength, so value 25 on a 200-pixel path gives 50.
				case 21 :
					Result =
						pathLength
						*
						_cmd.Value
						/
						100 ;
					break ;
				// Token 22: the value times 15, rounded and made positive, is passed as twips to
				// TwipsToPixels, so value 4 passes 60.
				case 22 :
					Result =
						(symViewer as DRAROVEL_Viewer).TwipsToPixels(
						  (int)LorlaRel.RTL.__Global.Abs(
						    LorlaRel.RTL.__Global.Round( 15.0 * _cmd.Value )
						  )
						)
						*
						Math.Sign( _cmd.Value ) ;
					break ;
			} // switch
			return Result ;
		} // oVal
		
		static DRAROVEL_SymbolLineEx()
		{ 
			if (eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eCJXyQmvT(System.Convert.ToBase64String(System.Type.GetTypeFromHandle(typeof(DRAROVEL_SymbolLineEx).TypeHandle).Assembly.GetName().GetPublicKeyToken()), "ne") != "WBHYka1VwMfWj00ckJDYO869VOz2SoEKMqhTAKkwyMQ=") { for (;;) eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.ce4DmfsmSrOT856tDgfrkMb(); }
		}
	}
} // namespace LorlaRel.NDK
