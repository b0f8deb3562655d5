/*
 * Splits a string into tokens held in a string list and walked with a cursor (MoveFirst, MoveNext,
 * Eof, CurrentToken). Execute splits on any of a set of delimiter characters, treats runs of
 * delimiters and whitespace as one break, and strips one layer of matching quotes from each
 * trimmed token. ExecuteEx parses a single-delimiter record with doubled-quote escapes, keeps
 * empty fields, and clears the whole result when unexpected text follows a field. Each run clears
 * the list and resets the cursor, and sets sDelimD and sDelimQ, which choose the branch unquote
 * takes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.AccessControl;
using System.Security.Policy;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Tokenizer class.
	/// </summary>
	public class DRAROVEL_Tokenizer : DRAROVEL_Object {

		#region fields

			/// <summary>
			///   String list with the results of tokenization.
			/// </summary>
			private DRAROVEL_Strings FResult;

			/// <summary>
			///   Placeholder for quote replacing.
			/// </summary>
			private String sDelimQ ;

			/// <summary>
			///   Placeholder for delimiter replacing.
			/// </summary>
			private String sDelimD ;

			/// <summary>
			///   Current index.
			/// </summary>
			private int iIndex ;

		#endregion //fields

		#region private methods

			/// <summary>
			/// Trims the token, then either collapses escaped quotes (ExecuteEx) or strips matching
			/// outer quotes (Execute), depending on sDelimD.
			/// </summary>
			private String unquote( String _value )
			{
				String result ;

				result = LorlaRel.RTL.__Global.Trim( _value );
				if ( __Global.IsStringEmpty( result ) )
					return result;

				// sDelimD is non-empty only during ExecuteEx, which has already removed the outer
				// quotes, so only the doubled quotes are collapsed here.
				if ( !__Global.IsStringEmpty( sDelimD ) )
				{
					result = LorlaRel.RTL.__Global.StringReplace( result, sDelimQ, sDelimD, EnumSet_Init.Create<LorlaRel.RTL.TReplaceFlag>(
						(  LorlaRel.RTL.TReplaceFlag.Rf_Global )
					)
					 ) ;
					return result;
				}


				// Execute path: 'it''s' loses its outer quotes and becomes it's, and "a""b"
				// becomes a"b. A token with mismatched ends is kept as is.
				if ( ( result[__Global.StringFirst()]   == result[__Global.StringLast(result)] ) &&
					   ( result[__Global.StringFirst()] =='\'') )
				{
					result = LorlaRel.RTL.__Global.Copy(result, __Global.StringFirst() + 1, ((result != null) ? result.Length : 0) - 2); //unquote

					result = LorlaRel.RTL.__Global.StringReplace(result, "''", "'", EnumSet_Init.Create<LorlaRel.RTL.TReplaceFlag>(
						(  LorlaRel.RTL.TReplaceFlag.Rf_Global )
					)
					 );
				} else
				if ( ( result[__Global.StringFirst()] == result[__Global.StringLast(result)] ) &&
					   ( result[__Global.StringFirst()] == '"' ) )
				{
					result = LorlaRel.RTL.__Global.Copy(result, __Global.StringFirst() + 1, ((result != null) ? result.Length : 0) - 2); //unquote

					result = LorlaRel.RTL.__Global.StringReplace(result, "\"\"", "\"", EnumSet_Init.Create<LorlaRel.RTL.TReplaceFlag>(
						(  LorlaRel.RTL.TReplaceFlag.Rf_Global )
					)
					 );
				}
				return result;
			}

		#endregion //private methods

		#region methods

			public  void MoveFirst(
			)
			{
				iIndex = 0;
			} // MoveFirst

			public  bool Eof(
			)
			{
				bool result;

				result = iIndex >= FResult.Count;
				return result;
			} // Eof

			public  void MoveNext(
			)
			{
				iIndex++;
			} // MoveNext

			/// <summary>
			/// Returns an empty string rather than failing when the cursor is outside the list, so
			/// any CurrentIndex value is safe to read through.
			/// </summary>
			public  String CurrentToken(
			)
			{
				String result;

				if ( ( iIndex >= 0 ) && ( iIndex < FResult.Count ) )
					result = FResult[iIndex];
				else
					result = "";

				return result;
			} // CurrentToken

			/// <inheritdoc/>
			protected override void doDestroy(
			)
			{
				Object o_obj ;

				// FreeObject takes an object by ref, so the field goes through a local and gets
				// back whatever FreeObject leaves there.
				o_obj = FResult ;
				__Global.FreeObject( ref o_obj ) ;
				FResult = (DRAROVEL_Strings)o_obj ;

				base.doDestroy();
			}

			/// <summary>
			///   Standard constructor.
			/// </summary>
			public DRAROVEL_Tokenizer()
			{
				FResult = new DRAROVEL_StringList();
				iIndex  = 0;
			}

			public  void Execute(
			     string    _str   ,
			     char[]    _delims
			)
			{
				// Quotes do not shield delimiters here, but unquote still strips matching outer
				// quotes from each token.
				Execute(_str, _delims, false);
			}

			public  void Execute(
			     string    _str   ,
			     char[]    _delims,
				 bool      _quotes
			)
			{
				int startI;
				int j;
				bool lDelim;
				String tmp;
				char sChar;
				bool lFdel, lQSt;

				FResult.Clear();
				iIndex     = 0;
				// Empty placeholders make unquote use its quote-stripping branch.
				sDelimD    = "";
				sDelimQ    = "";
				tmp        = LorlaRel.RTL.__Global.Trim(_str);

				lDelim = false;

				lQSt = false;

				int tokenLength = 0;
				int tokenStart = 0;

				startI = __Global.StringFirst();
				for ( int StopI = __Global.StringLast(tmp); startI <= StopI; startI ++ )
				{
					sChar = tmp[startI];
					if ( _quotes )
					{
						// Tracks whether the scan is inside double quotes; a delimiter is not a
						// split point while this is set.
						if ( sChar == '\"' )
							lQSt = !lQSt;
					}

					// After a delimiter, spaces, tabs and further delimiters are skipped, so "a,
					// b,,c" with ',' gives a, b, c with no empty tokens.
					if ( lDelim )
					{
						lFdel = false;
						j = 0;
						// A null delimiter array gives StopJ = -1, so nothing counts as a
						// delimiter and the whole trimmed string becomes one token.
						for( int StopJ = ((_delims != null) ? _delims.Length : 0) - 1; j <= StopJ; j ++ )
						{
							if ( ( ( sChar == ' ' ) || ( sChar == '\t' ) ) || ( sChar == _delims[j] ) )
							{
								lFdel = true;
								break;
							}
						} // for j

						if ( lFdel )
							continue;
					}

					lDelim = false;
					j = 0;
					for( int StopJ = ((_delims != null) ? _delims.Length : 0) - 1; j <= StopJ; j ++ )
					{
						if ( sChar == _delims[j] )
						{
							if ( _quotes && lQSt )
								break;

							lDelim = true;
							break;
						}
					} // for j;

					if ( lDelim )
					{
						// tokenLength counts the current token's characters and tokenStart is where it starts.
						// Empty tokens are never added.
						if ( tokenLength > 0 )
							FResult.Add(unquote(LorlaRel.RTL.__Global.Copy(tmp, tokenStart, tokenLength)));

						tokenLength = 0;
					}
					else
					{
						if ( tokenLength == 0  )
							tokenStart = startI;

						tokenLength += 1;
					}
				}

				// Flushes the last token, which has no delimiter after it.
				if ( tokenLength > 0 )
					FResult.Add(unquote(LorlaRel.RTL.__Global.Copy(tmp, tokenStart, tokenLength)));
			} // Exec

			public  void ExecuteEx(
			     string    _str
			)
			{
				ExecuteEx(_str, ',', '"');
			}

			public  void ExecuteEx(
			     string    _str   ,
			     char      _delim
			)
			{
				ExecuteEx(_str, _delim, '"');
			}

			public  void ExecuteEx(
			     string    _str ,
			     char      _delim     ,
				 char      _quote
			)
			{
				int startI, stopI;
				int i;
				String item;

				FResult.Clear();
				iIndex   = 0;

				sDelimD  = new String( _quote, 1);
				// Makes unquote turn each doubled quote into a single quote.
				sDelimQ  = new String( _quote, 1) + new String( _quote, 1);

				startI   = __Global.StringFirst();
				stopI    = __Global.StringLast(_str);


				skipBlanks(_delim, ref startI, stopI, _str);

				while ( ( startI <= stopI )  )
				{
					// Quoted field: the scan runs from just past the opening quote to the first
					// quote that is not doubled.
					if ( _str[startI] == _quote  )
					{
						startI++ ;
						i = startI;
						bool lDelim = false;
						// A doubled quote skips two characters and marks that escapes are present.
						// For "b""c" the item becomes b"c.
						while ( ( startI <= stopI )  )
						{
							if ( _str[startI] != _quote  )
								startI++ ;
							else
							if ( ( startI < stopI ) && ( _str[startI + 1] == _quote ) )
							{
								startI = startI + 2;
								lDelim = true;
							}
							else
								break ;
						}

						// unquote is applied only when escapes were seen; it also trims the item.
						if ( lDelim )
							item     = unquote( LorlaRel.RTL.__Global.Copy(_str, i, startI - i) );
						else
							item     = LorlaRel.RTL.__Global.Copy(_str, i, startI - i);

						// Steps past the closing quote.
						startI++ ;
					}
					else
					{
						i = startI;
						while ( ( startI <= stopI ) && ( _str[startI] != _delim ) )
							startI++ ;

						// Unquoted field runs to the next delimiter; trimmedEnd drops trailing
						// blanks.
						item     = LorlaRel.RTL.__Global.Copy(_str, i, trimmedEnd(i, startI, _str) - i);
					}

					FResult.Add( item ) ;

					skipBlanks(_delim, ref startI, stopI, _str);

					if ( startI <= stopI )
					{
						if ( _str[startI] == _delim )
						{
							i = startI;
							i++ ;
							// A delimiter as the last character means an empty final field, so
							// "a," gives a and an empty item.
							if ( i > stopI ) {
								FResult.Add( "" ) ;
							}

							// Moves past the delimiter and any blanks; an immediately following
							// delimiter then yields an empty item on the next pass, so "a,,b"
							// gives a, empty, b.
							skipNextBlanks(_delim, ref startI, stopI, _str);
						}
						else
							if ( _delim != ' ' )
							{
								FResult.Clear();
								break ;
							}
					}

				} //while
			} // Exec

		#endregion //methods

		#region properties

			/// <summary>
			///   Current index.
			/// </summary>
			public int CurrentIndex
			{
				get{return iIndex;}
				set { iIndex = value; }
			}


			/// <summary>
			///   List object containing the results of tokenization.
			/// </summary>
			public DRAROVEL_Strings Result
			{
				get { return FResult; }
			}

        #endregion //properties

		#region private properties

			/// <summary>
			/// Advances _pos over characters with codes 1 to 32. When the delimiter is tab, code 9
			/// is not skipped, so the tab delimiter is not consumed as a blank.
			/// </summary>
			private void skipBlanks
			   (
				 char    _delim ,
				 ref int _pos   ,
				 int     _last  ,
				 string  _str
			   )
			{
				char chr ;

				if ( ( _delim != '\t' )  )
				{
					while ( _pos <= _last )
					{
						chr = _str[_pos];
						if ( chr > 127 )
							break ;

						if ( ( ( chr < 1 ) || ( chr > 32 ) ) )
							break ;

						_pos++ ;
					}
				}
				else
				{
					while ( _pos <= _last )
					{
						chr = _str[_pos];
						if ( chr > 127 )
							break ;

						if ( ( ( chr < 1  ) || ( chr > 8  ) ) && ( ( chr < 10 ) || ( chr > 32 ) ) )
							break ;

						_pos++ ;
					}
				}
			}

			/// <summary>
			/// Like skipBlanks, but first steps past the character at _pos (the delimiter).
			/// </summary>
			private void skipNextBlanks
			   (
				 char    _delim ,
				 ref int _pos   ,
				 int     _last  ,
				 string  _str
			   )
			{
				char chr ;

				if ( ( _delim != '\t' )  )
				{
					while ( true )
					{
						_pos++ ;
						if ( _pos > _last )
							break ;

						chr = _str[_pos];
						if ( chr > 126 )
							break ;

						if ( ( ( chr < 1 ) || ( chr > 32 ) ) )
							break ;
					}
				}
				else
				{
					while ( true )
					{
						_pos++ ;
						if ( _pos > _last )
							break ;

						chr = _str[_pos];
						if ( chr > 127 )
							break ;

						if ( ( ( chr < 1  ) || ( chr > 8  ) ) && ( ( chr < 10 ) || ( chr > 32 ) ) )
							break ;
					}
				}
			}

			/// <summary>
			/// Returns the index just past the last character before _end that is not a blank
			/// (codes 1 to 8 and 10 to 32), never below _start. Tab is kept. For "ab  " with _start
			/// 0 and _end 4 it returns 2.
			/// </summary>
			private int trimmedEnd
			   (
				 int    _start ,
				 int    _end   ,
				 string _str
			   )
			{
				char chr ;
				int  i ;

				for ( i = _end; i > _start; i-- )
				{
					chr = _str[i - 1];
					if ( chr > 127 )
						break ;

					if ( ( ( chr < 1  ) || ( chr > 8  ) ) && ( ( chr < 10 ) || ( chr > 32 ) ) )
						break ;
				}

				return i;
			}
		#endregion //private properties
	}
}
