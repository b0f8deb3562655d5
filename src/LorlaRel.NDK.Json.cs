/*
 * Builds a tree of DRAROVEL_JSONObject values from JSON text by feeding one character at a time
 * through a state machine. Parse resets the tokenizer, loops over the string calling ProcessChar,
 * and may call OnProgress, whose callback can stop the loop. FTokens holds one level per nesting
 * depth, indexed by FDepth, while FBuffer, FQuoteChar, FMatchPos, FEscapeCode and FIsFloat serve
 * whichever token is being read. Starting an array element or object value pushes a level; a
 * finished level is popped, its value handed to the parent through the ref argument, and the
 * ending character processed again by the parent.
 */
namespace LorlaRel.NDK {
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	internal class DRAROVEL_JSONTokenizer : LorlaRel.NDK.DRAROVEL_ObjectDisposable {
		/// <summary>
		/// Scratch text for the token being read (string, field name, number or literal); it is
		/// cleared when a token starts and shared by all levels, since only one token is read at a
		/// time.
		/// </summary>
		private System.Text.StringBuilder FBuffer;
		/// <summary>
		/// Index of the innermost open level in FTokens; it stays within 0 to 40 because pushes
		/// stop at depth 40 and the array holds 41 entries.
		/// </summary>
		private int FDepth;
		/// <summary>
		/// Set to 1 once a number contains a character from the second set tested in tsNumber,
		/// which selects double rather than int parsing.
		/// </summary>
		private int FIsFloat;
		private int FMatchPos;
		private int FEscapeCode;
		private int FCharCount;
		/// <summary>
		/// Quote character that opened the current string or field name; only the same character
		/// closes it.
		/// </summary>
		private char FQuoteChar;
		private DRAROVEL_JSONToken[] FTokens;
		private DRAROVEL_JSONProgress FOnProgress;
		private static readonly LorlaRel.RTL.Helpers.Set<char> FWhitespaceSet;
		private static readonly LorlaRel.RTL.Helpers.Set<char> FIdentSet;
		/// <summary>
		/// Returns one level to its initial state: skip whitespace, then read the next character as
		/// the start of a value. It is called on every push and pop, so a level reused for a later
		/// value starts clean.
		/// </summary>
		protected void ResetLevel( int _depth ) {
			unchecked {
				FTokens[_depth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
				FTokens[_depth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsStart;
				FTokens[_depth].currentObj = null;
				FTokens[_depth].fieldName = "";
				FTokens[_depth].obj = null;
				FTokens[_depth].parentObj = null;
			}
		}
		/// <summary>
		/// Clears every level from the current depth down to 0 and returns to the outer level;
		/// levels above FDepth were already cleared when they were popped.
		/// </summary>
		protected void Reset(  ) {
			unchecked {
				for ( int I = FDepth ; I >= 0; I-- ) {
					ResetLevel( I );
				}
				FDepth = 0;
			}
		}
		protected override void doDestroy() {
			unchecked {
				// Reset runs first so the token levels drop their object references before the
				// buffer is freed.
				Reset();
				{ object obj = FBuffer; __Global.FreeObject( ref obj ); FBuffer = (System.Text.StringBuilder)obj; }
				base.doDestroy();
			}
		}
		public DRAROVEL_JSONTokenizer() {
			unchecked {
				// 41 slots cover depths 0 through 40, the deepest level tsArray and tsObjectValue
				// will push.
				FTokens = new DRAROVEL_JSONToken[41];
				FBuffer = new System.Text.StringBuilder();
				Reset();
			}
		}
		/// <summary>
		/// Returns null for a null or empty string without touching tokenizer state. Otherwise it
		/// resets, processes _str from StringFirst to StringLast, and in the finally block takes
		/// the value at the current depth; for a complete document that is depth 0, where tsFinish
		/// stops popping.
		/// </summary>
		public LorlaRel.NDK.DRAROVEL_JSONObject Parse( string _str ) {
			unchecked {
				int I;
				int last;
				LorlaRel.NDK.DRAROVEL_JSONObject result = null;
				if ( ( _str == null ? 0 : _str.Length ) == 0 ) {
					return result;
				}
				try {
					bool b;
					b = false;
					// A previous call can end part-way, after a callback stop or an exception,
					// with FDepth above zero, so every parse starts from a reset.
					Reset();
					FCharCount = 0;
					I = __Global.StringFirst();
					last = __Global.StringLast( _str );
					try {
						do {
							if (
								 FCharCount == -1
							   ) {
								break;
							}
							char ch;
							ch = _str[ I ];
							// ProcessChar changes result only when a nested level is popped; the
							// final value is read from FTokens in the finally block instead.
							ProcessChar( ch, ref result );
							I ++;
							FCharCount ++;
							// Progress fires when the next position to read is a multiple of 100,
							// passing that position and the last index; setting b to true ends the
							// loop after the current character.
							if ( I % 100 == 0 && FOnProgress != null ) {
								FOnProgress( this, I, last, ref b );
							}
						} while ( I <= last && !b );
					}
					catch ( System.Exception ) {
						throw new LorlaRel.NDK.EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_UNSUPPORTED_PARSING ), "", I );
					}
				}
				finally {
					// This also runs when an exception propagates, but in that case the assigned
					// result is never returned.
					result = FTokens[ FDepth ].currentObj;
				}
				return result;
			}
		}
		public LorlaRel.NDK.DRAROVEL_JSONProgress OnProgress
		{
			get {
				return FOnProgress;
			}
			set {
				FOnProgress = value;
			}
		}
		static DRAROVEL_JSONTokenizer() {
			unchecked {
				// The shared character sets are built once per type from their byte tables.
				FWhitespaceSet = new LorlaRel.RTL.Helpers.Set<char>(new byte[] { 0,55,0,0,1 });
				FIdentSet = new LorlaRel.RTL.Helpers.Set<char>(new byte[] { 0,0x00,0x00,0x00,0x00,(byte)'\x20',(byte)'\xFF',(byte)'\x03',(byte)'\xFE',(byte)'\xFF',(byte)'\xFF',(byte)'\x87',(byte)'\xFE',(byte)'\xFF',(byte)'\xFF',(byte)'\x07' });
			}
		}
		/// <summary>
		/// Advances the innermost level by one character. Many branches change state and then call
		/// ProcessChar again with the same character, so a character that ends one token, such as a
		/// delimiter after a number or literal, is then consumed by the next state or by the parent
		/// level. _obj carries a finished child value from tsFinish up to the parent's tsArrayAdd
		/// or tsObjectValueAdd.
		/// </summary>
		private void ProcessChar( char _c, ref LorlaRel.NDK.DRAROVEL_JSONObject _obj) {
			unchecked {
				int intValue;
				double floatValue;
				int errorPos;
				; {
					// The numeric scratch values are zeroed on every call; only the tsNumber
					// branch fills them through Val.
					intValue = 0; floatValue = 0; errorPos = 0; switch (FTokens[FDepth].curState) {
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws:
					        // A character outside FWhitespaceSet ends the skip and the level
					        // resumes lastState with this same character, except '/', which starts
					        // a comment and keeps lastState to resume after it.
					        if ( !__Global.CharInSet(  _c, FWhitespaceSet ) ) {
					          if (  _c == '/' ) {
					            FBuffer.Length = 0;
					            FBuffer.Append( _c );
					            FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsCommentStart;
					          }
					          else {
					            FTokens[FDepth].curState = FTokens[FDepth].lastState;
					            ProcessChar( _c, ref _obj );
					          }
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsStart:
					        // Either quote opens a string; the opening quote itself is not stored.
					        if ( _c == '"' || _c == '\'' ) {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsString;
					          FBuffer.Length = 0;
					          FQuoteChar = _c;
					        }
					        else if ( _c == '-' ) {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsNumber;
					          FBuffer.Length = 0;
					          FIsFloat = 0;
					          // The minus sign or first digit is processed again in tsNumber so
					          // that it lands in FBuffer.
					          ProcessChar( _c, ref _obj );
					        }
					        else if ( _c >= '0' && _c <= '9' ) {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsNumber;
					          FBuffer.Length = 0;
					          FIsFloat = 0;
					          ProcessChar( _c, ref _obj );
					        }
					        else switch ( _c ) {
					          case '{':
					            FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					            FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectFieldStart;
					            // The container is created at the opening bracket; members are
					            // added to it as child levels finish.
					            FTokens[FDepth].currentObj = new LorlaRel.NDK.DRAROVEL_JSONObject( LorlaRel.NDK.DRAROVEL_JSONType.gisGeoJSONTypeObject );
					            break;
					          case '[':
					            FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					            FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsArray;
					            FTokens[FDepth].currentObj = new LorlaRel.NDK.DRAROVEL_JSONObject( LorlaRel.NDK.DRAROVEL_JSONType.gisGeoJSONTypeArray );
					            break;
					          case 'n':
					          case 'N':
					            FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsNull;
					            FBuffer.Length = 0;
					            FMatchPos = 0;
					            // Literal matching starts with FMatchPos at 0, and the first
					            // letter is processed again so the literal state buffers it.
					            ProcessChar( _c, ref _obj );
					            break;
					          case 't':
					          case 'T':
					          case 'f':
					          case 'F':
					            FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsBoolean;
					            FBuffer.Length = 0;
					            FMatchPos = 0;
					            ProcessChar( _c, ref _obj );
					            break;
					          // Any other character is ignored and the level stays in tsStart.
					          default:
					            break;
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish:
					        // At depth 0 the finished value stays in FTokens[0].currentObj for
					        // Parse, and later characters are ignored.
					        if (  FDepth == 0 ) return;
					        // Hand the child value to the parent, clear this level, then let the
					        // parent's state handle the character that closed the child.
					        _obj = FTokens[FDepth].currentObj;
					        ResetLevel( FDepth );
					        FDepth --;
					        ProcessChar( _c, ref _obj );
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsNull:
					        FBuffer.Append( _c );
					        // The literal completes on the character after it: for "null," the
					        // first three letters only raise FMatchPos, the fourth matches while
					        // FMatchPos is still 3 and raises it to 4, then ',' is appended, the
					        // match holds with FMatchPos 4, and ',' is processed again through
					        // tsEatws and tsFinish into the parent.
					        if (  FBuffer.Length >= 4
					           && FBuffer[0] == 'n'
					           && FBuffer[1] == 'u'
					           && FBuffer[2] == 'l'
					           && FBuffer[3] == 'l' ) {
					          if (  FMatchPos == 4 ) {
					            FTokens[FDepth].currentObj = null;
					            FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					            FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					            ProcessChar( _c, ref _obj );
					          }
					        }
					        else {
					          FMatchPos ++;
					          return;
					        }
					        FMatchPos ++;
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsCommentStart:
					        // '/' followed by '*' opens a block comment and by '/' a line comment;
					        // any other character is dropped and the state stays tsCommentStart.
					        if ( _c == '*' ) {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsComment;
					        }
					        else if ( _c == '/' ) {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsCommentEol;
					        }
					        else {
					          return;
					        }
					        FBuffer.Append( _c );
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsComment:
					        if ( _c == '*' ) {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsCommentEnd;
					        }
					        FBuffer.Append( _c );
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsCommentEol:
					        // A line comment ends at '\n', going back to whitespace skipping and
					        // from there to the state saved before the comment.
					        if ( _c == '\n' ) {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else {
					          FBuffer.Append( _c );
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsCommentEnd:
					        FBuffer.Append( _c );
					        // After a '*', a '/' closes the block comment; any other character
					        // goes back to tsComment.
					        if ( _c == '/' ) {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else {
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsComment;
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsString:
					        // Only the opening quote closes the string, so 'say "hi"' yields say
					        // "hi".
					        if ( _c == FQuoteChar ) {
					          FTokens[FDepth].currentObj = new LorlaRel.NDK.DRAROVEL_JSONObject( FBuffer.ToString() );
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else if ( _c == '\\' ) {
					          // Saving tsString here lets tsStringEscape return to it once the
					          // escape is complete.
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsString;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsStringEscape;
					        }
					        else {
					          FBuffer.Append( _c );
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsStringEscape:
					        // A negative FMatchPos counts the hex digits still expected after
					        // '\u'; FEscapeCode accumulates the code unit.
					        if ( FMatchPos < 0 ) {
					          FEscapeCode = FEscapeCode * 16 + System.Convert.ToInt32( _c.ToString(), 16 );
					          FMatchPos ++;
					          if ( FMatchPos == 0 ) {
					            FBuffer.Append( (char)FEscapeCode );
					            FTokens[FDepth].curState = FTokens[FDepth].lastState;
					          }
					          break;
					        }
					        // A simple escape appends one character and returns at once to the
					        // saved state.
					        switch ( _c ) {
					          case '"':
					          case '\\':
					          case '/':
					            FBuffer.Append( _c );
					            FTokens[FDepth].curState = FTokens[FDepth].lastState;
					            break;
					          case 'b':
					          case 'n':
					          case 'r':
					          case 't':
					          case 'f':
					            if ( _c == 'b' )
					              FBuffer.Append( '\x08');
					            else if ( _c == 'n' )
					              FBuffer.Append( '\n');
					            else if ( _c == 'r' )
					              FBuffer.Append( '\r');
					            else if ( _c == 't' )
					              FBuffer.Append( '\t');
					            else if ( _c == 'f' )
					              FBuffer.Append( '\x0C');
					            FTokens[FDepth].curState = FTokens[FDepth].lastState;
					            break;
					          case 'u':
					            FMatchPos = -4;
					            FEscapeCode = 0;
					            break;
					          default:
					            // An unknown escape letter is dropped, and the next character is
					            // again read as an escape.
					            return;
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsBoolean:
					        FBuffer.Append( _c );
					        // true completes like null, on the character after its fourth letter
					        // when FMatchPos is 4; false needs five letters and completes on the
					        // sixth character, when FMatchPos is 5.
					        if ( FBuffer.Length >= 4
					                                                                                      && FBuffer[0] == 't'
					                                                                                      && FBuffer[1] == 'r'
					                                                                                      && FBuffer[2] == 'u'
					                                                                                      && FBuffer[3] == 'e' ) {
					          if ( FMatchPos == 4 ) {
					            FTokens[FDepth].currentObj = new LorlaRel.NDK.DRAROVEL_JSONObject( true );
					            FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					            FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					            ProcessChar( _c, ref _obj );
					          }
					        } else if ( (FBuffer.Length >= 5
					           && FBuffer[0] == 'f'
					           && FBuffer[1] == 'a'
					           && FBuffer[2] == 'l'
					           && FBuffer[3] == 's' )
					           && FBuffer[4] == 'e' ) {
					          if ( FMatchPos == 5 ) {
					            FTokens[FDepth].currentObj = new LorlaRel.NDK.DRAROVEL_JSONObject( false );
					            FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					            FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					            ProcessChar( _c, ref _obj );
					          }
					        }
					        else {
					          FMatchPos ++;
					          return;
					        }
					        FMatchPos ++;
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsNumber:
					        // Characters in the first set extend the number; the first character
					        // outside it ends the number, which is parsed right then, and that
					        // character is processed again.
					        if ( __Global.CharInSet( _c, new LorlaRel.RTL.Helpers.Set<char>(new byte[] { 0,0x00,0x00,0x00,0x00,(byte)'\x68',(byte)'\xFF',(byte)'\x03',(byte)'\x20',(byte)'\x00',(byte)'\x00',(byte)'\x00',(byte)'\x20' }) ) ) {
					          FBuffer.Append( _c );
					          if ( __Global.CharInSet( _c, new LorlaRel.RTL.Helpers.Set<char>(new byte[] { 0,0x00,0x00,0x00,0x00,(byte)'\x40',0x00,0x00,(byte)'\x20',0x00,0x00,0x00,(byte)'\x20' }) ) ) {
					            FIsFloat = 1;
					          }
					        }
					        else {
					          // With no float marker the text is parsed as int, otherwise as
					          // double.
					          if ( FIsFloat == 0 ) {
					            LorlaRel.RTL.__Global.Val( FBuffer.ToString(), ref intValue, ref errorPos );
					            FTokens[FDepth].currentObj = new LorlaRel.NDK.DRAROVEL_JSONObject( intValue );
					          }
					          else if ( FIsFloat != 0 ) {
					            LorlaRel.RTL.__Global.Val( FBuffer.ToString(), ref floatValue, ref errorPos );
					            FTokens[FDepth].currentObj = new LorlaRel.NDK.DRAROVEL_JSONObject( floatValue );
					          }
					          else {
					            return;
					          }
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					          ProcessChar( _c, ref _obj );
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsArray:
					        // ']' straight after '[' or after ',' closes the array without adding
					        // an element.
					        if ( _c == ']' ) {
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else {
					          // At depth 40 no level can be pushed, so the character is dropped
					          // and the array stays in tsArray.
					          if (  FDepth >= 40 )
					            return;
					          // Mark this level to collect the child's value when it returns, then
					          // push a clean child level that reads the element starting with this
					          // character.
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsArrayAdd;
					          FDepth ++;
					          ResetLevel( FDepth );
					          ProcessChar( _c, ref _obj );
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsArrayAdd:
					        // _obj is the value tsFinish took from the child level just popped;
					        // the ending character is then processed again so tsArraySep sees it
					        // after any whitespace.
					        FTokens[FDepth].currentObj.AsArray.Add( _obj );
					        FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsArraySep;
					        FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        ProcessChar( _c, ref _obj );
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsArraySep:
					        if ( _c == ']' ) {
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else if ( _c == ',' ) {
					          // After ',' the next element goes through tsArray, which pushes a
					          // new child level.
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsArray;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else {
					          return;
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectFieldStart:
					        if ( _c == '}' ) {
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else if ( __Global.CharInSet(  _c, new LorlaRel.RTL.Helpers.Set<char>(new byte[] { 0,0x00,0x00,0x00,(byte)'\x84' }) ) ) {
					          FQuoteChar = _c;
					          FBuffer.Length = 0;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectField;
					        }
					        else {
					          return;
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectField:
					        // The name ends at its matching quote; escapes go through
					        // tsStringEscape and come back to this state.
					        if ( _c == FQuoteChar ) {
					          FTokens[FDepth].fieldName = FBuffer.ToString();
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectFieldEnd;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else if ( _c == '\\' ) {
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectField;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsStringEscape;
					        }
					        else {
					          FBuffer.Append( _c );
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectUnquotedField:
					        // A character in this set ends the name and is processed again through
					        // tsEatws and tsObjectFieldEnd.
					        if ( __Global.CharInSet( _c, new LorlaRel.RTL.Helpers.Set<char>(new byte[] { 1,0x00,0x00,0x00,0x00,0x00,0x00,0x04 }) ) ) {
					          FTokens[FDepth].fieldName = FBuffer.ToString();
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectFieldEnd;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					          ProcessChar( _c, ref _obj );
					        }
					        else if ( _c == '\\' ) {
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectUnquotedField;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsStringEscape;
					        }
					        else {
					          FBuffer.Append( _c );
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectFieldEnd:
					        // Only ':' moves on to the value; any other character is dropped.
					        if ( _c == ':' ) {
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectValue;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else {
					          return;
					        }
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectValue:
					        // The same depth limit as arrays applies; at depth 40 the value
					        // character is dropped.
					        if (  FDepth >= 40 )
					          return;
					        FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectValueAdd;
					        FDepth ++;
					        ResetLevel( FDepth );
					        ProcessChar( _c, ref _obj );
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectValueAdd:
					        // Store the child's value under the saved name, then clear the name so
					        // the next field starts empty.
					        FTokens[FDepth].currentObj.AsObject.Add( FTokens[FDepth].fieldName, _obj );
					        FTokens[FDepth].fieldName = "";
					        FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectSep;
					        FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        ProcessChar( _c, ref _obj );
					        break;
					      case LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectSep:
					        // '}' closes the object, while ',' goes back to reading another field
					        // name.
					        if ( _c == '}' ) {
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsFinish;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else if ( _c == ',' ) {
					          FTokens[FDepth].lastState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsObjectFieldStart;
					          FTokens[FDepth].curState = LorlaRel.NDK.DRAROVEL_JSONTokenerState.tsEatws;
					        }
					        else {
					          return;
					        }
					    break; default: break; }
				}
			}
		}
	}

}
