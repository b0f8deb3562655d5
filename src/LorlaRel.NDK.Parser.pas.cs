/*
 * Compiles a SQL-style filter expression into a flat list of items and then evaluates that list
 * against field values supplied through callbacks. Prepare scans the text once and dispatches on
 * the current character to the parse methods, which append names, literals, LIKE patterns and
 * operators to FCompiled; it returns -1 on success or the position where scanning failed. Parse
 * fetches a value for each referenced field, then replays FCompiled through an operand stack and
 * an operator stack whose precedence is the numeric order of T_SqlOperator. The exec methods run
 * when a later operator, a closing bracket or the final opEND forces evaluation. Prepare must run
 * before Parse, Parse can be repeated on the same compiled list, and RePrepare makes the next
 * Parse ask the bind callback again.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using System.Windows;

using LorlaRel.RTL;
namespace LorlaRel.NDK
{
		#pragma warning disable 1591

		/// <summary>
		/// Holds one compiled expression between Prepare and Parse; the operand and operator stacks
		/// are fields, so overlapping Parse calls on one instance would share them.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
		internal class T_SqlParser : DRAROVEL_Object
		{
			/// <summary>
			/// Set when the LIKE operator is added so that the next string literal becomes a
			/// pattern item rather than a plain value; Prepare clears it after each string.
			/// </summary>
			private bool FInLike;
			/// <summary>
			/// True at the start, after operators, after '(' and after some keywords; false after
			/// names, numbers, strings and ')'. parseOperator reads it to tell unary minus or plus
			/// from the binary forms.
			/// </summary>
			private bool FExpectOperand;
			private string FText;
			/// <summary>
			/// Cursor into FText used by currentChar, nextChar and isEof; when scanning fails,
			/// Prepare returns its value.
			/// </summary>
			private int FPos;
			/// <summary>
			/// Output of Prepare: operand and operator items in source order, starting with opBEG.
			/// Parse reads it and never changes it.
			/// </summary>
			private T_CompiledList FCompiled;
			/// <summary>
			/// Field names referenced by the expression; name items store the index Add returns,
			/// and Parse fills each entry's Value and caches a binding in its Tag.
			/// </summary>
			private T_FieldList FFields;
			/// <summary>
			/// LIKE patterns; like items store the index Add returns, and execLike uses it to fetch
			/// the matcher.
			/// </summary>
			private T_LikeList FLikes;
			/// <summary>
			/// Operand stack used during Parse; execIn also uses operator items pushed here as
			/// markers for the start of an IN list.
			/// </summary>
			private T_ItemStack FStack;
			/// <summary>
			/// Pending operators during Parse; opBEG and opOPN act as floors that evaluation stops
			/// at.
			/// </summary>
			private T_OperatorStack FOperators;
			/// <summary>
			/// Scratch stack used by execIn to reverse the popped list members back into source
			/// order.
			/// </summary>
			private T_ItemStack FInList;
			/// <summary>
			/// Set by Parse; Prepare passes the current value to FFields.Add, and Parse calls it to
			/// resolve a field's Tag when that Tag is negative.
			/// </summary>
			private DRAROVEL_SqlQueryBindFun FBindFun;
			private DRAROVEL_SqlQueryFieldBindFun FFieldBindFun;
			private DRAROVEL_SqlQueryFieldFun FFieldFun;

			/// <summary>
			/// Registers the pattern in FLikes and keeps only its index, so the matcher is built
			/// once per Prepare and not on each Parse.
			/// </summary>
			private T_SqlItem newLikeItem(
				string _pattern
			)
			{
			T_SqlItem item;

			item = new T_SqlItem();
			item.ItemType = T_SqlItemType.itLike;
			item.Value = FLikes.Add(_pattern);
			return item;
			}

			/// <summary>
			/// The item carries the index from FFields rather than the name; itemValue turns that
			/// index into the value Parse stored for the current row.
			/// </summary>
			private T_SqlItem newNameItem(
				string _name
			)
			{
			T_SqlItem item;

			item = new T_SqlItem();
			item.ItemType = T_SqlItemType.itName;
			item.Value = FFields.Add(_name , FBindFun);
			return item;
			}

			private T_SqlItem newValueItem(
				object _value
			)
			{
			T_SqlItem item;

			item = new T_SqlItem();
			item.ItemType = T_SqlItemType.itValue;
			item.Value = _value;
			return item;
			}

			private Char currentChar(
				)
			{
			Char res;

			res = FText[ FPos ] ;
			return res ;
			}

			private Char nextChar(
				)
			{
			Char res;
			T_SqlParser self;

			self = this ;
			res = self.currentChar();
			FPos++;
			return res;
			}

			/// <summary>
			/// The end is past StringLast, so an empty FText counts as at end at once.
			/// </summary>
			private bool isEof(
				)
			{
			bool res;

			res = FPos > __Global.StringLast(FText);
			return res;
			}

			/// <summary>
			/// Reads one name or keyword. A double-quoted or bracketed name is taken verbatim up to
			/// its closing character; a bare word is matched against the keywords, and any word
			/// that matches none of them becomes a field name.
			/// </summary>
			private void parseName(
				)
			{
			T_SqlParser self;

			self = this;
				Char ch;

				StringBuilder sb = new StringBuilder();
				sb.Length = 0;
				try {
					FExpectOperand = false;
						String token;

					// The quote and the bracket forms reject a missing closing character and an
					// empty name.
					if (self.currentChar() == '\x22') {
						self.nextChar();
						sb.Length = 0;
						ch = '\x00';
						while (true) {
							if (self.isEof()) break;
							ch = self.nextChar();
							if (ch == '\x22') break;
							sb.Append(ch);
						}
						if (ch != '\x22' || sb.Length <= 0) LorlaRel.RTL.__Global.Abort();
						token = sb.ToString();
						FCompiled.Add(self.newNameItem(token));
					}
					else if (self.currentChar() == '\x5b') {
						self.nextChar();
						sb.Length = 0;
						ch = '\x00';
						while (true) {
							if (self.isEof()) break;
							ch = self.nextChar();
							if (ch == '\x5d') break;
							sb.Append(ch);
						}
						if (ch != '\x5d' || sb.Length <= 0) LorlaRel.RTL.__Global.Abort();
						token = sb.ToString();
						FCompiled.Add(self.newNameItem(token));
					}
					else {
						// Bare word: the first character is taken whatever it is, because Prepare
						// has already chosen it as a name start.
						sb.Length = 0;
						T_SqlItem last;
						T_SqlItem prev;
						bool doubled;
						bool first = true;
						while (true) {
							if (self.isEof()) break;
							Char next = self.currentChar();
							// Continues on letters, digits, '#', '$', '.', '@', '_' and every
							// character above 127, so names with non-ASCII letters and dotted
							// names such as a.b read as one token.
							if ( !first && next < 128 && next != '#' && next != '$' && next != '.' && next != '@' && next != '_' && !( next >= '0' && next <= '9' ) && !( next >= 'A' && next <= 'Z' ) && !( next >= 'a' && next <= 'z' ) ) break;
							sb.Append(self.nextChar());
							first = false;
						}
						token = sb.ToString();
						// Keywords are found with CompareText, while function names in
						// parseFunction use ==.
						if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(224)) == 0) {
							FCompiled.AddOperator(T_SqlOperator.opAND);
							FExpectOperand = true;
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(234)) == 0) {
							FCompiled.AddOperator(T_SqlOperator.opOR);
							FExpectOperand = true;
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(242)) == 0) {
							// A second NOT right after a NOT removes the first instead of adding
							// another, so NOT NOT x compiles to just x.
							FExpectOperand = true;
							doubled = false;
							if (!FCompiled.IsEmpty()) {
								last = FCompiled.Last();
								if (last.ItemType == T_SqlItemType.itOperator && __Global.VarEqual(last.Value, (int)T_SqlOperator.opNOT)) {
									doubled = true;
								}
							}
							if (doubled) {
								FCompiled.DeleteLast();
							}
							else {
								FCompiled.AddOperator(T_SqlOperator.opNOT);
							}
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(252)) == 0) {
							FCompiled.Add(self.newValueItem(false));
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(266)) == 0) {
							FCompiled.Add(self.newValueItem(true));
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(278)) == 0) {
							FCompiled.AddOperator(T_SqlOperator.opLIKE);
							FInLike = true;
							FExpectOperand = true;
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(290)) == 0) {
							FCompiled.AddOperator(T_SqlOperator.opBETWEEN);
							FExpectOperand = true;
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(308)) == 0) {
							FCompiled.AddOperator(T_SqlOperator.opIN);
							FExpectOperand = true;
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(316)) == 0) {
							FCompiled.AddOperator(T_SqlOperator.opISTmp);
							FExpectOperand = true;
						}
						else if (LorlaRel.RTL.__Global.CompareText(token, ProtectedStrings.Instance.Get(324)) == 0) {
							// Folds the keyword after the IS and NOT operators: with opISTmp then
							// opNOT as the two last items, both are replaced by opISNOTNULL; with
							// opISTmp alone, it becomes opISNULL.
							prev = null;
							last = null;
							if (FCompiled.Count >= 2) {
								prev = FCompiled[ FCompiled.Count - 2 ];
								last = FCompiled[ FCompiled.Count - 1 ];
							}
							else if (FCompiled.Count >= 1) {
								last = FCompiled[ FCompiled.Count - 1 ];
							}
							if (prev != null && prev.ItemType == T_SqlItemType.itOperator && __Global.VarEqual(prev.Value, (int)T_SqlOperator.opISTmp) && last != null && last.ItemType == T_SqlItemType.itOperator && __Global.VarEqual(last.Value, (int)T_SqlOperator.opNOT)) {
								FCompiled.DeleteLast();
								FCompiled.DeleteLast();
								FCompiled.AddOperator(T_SqlOperator.opISNOTNULL);
							}
							else if (last != null && last.ItemType == T_SqlItemType.itOperator && __Global.VarEqual(last.Value, (int)T_SqlOperator.opISTmp)) {
								FCompiled.DeleteLast();
								FCompiled.AddOperator(T_SqlOperator.opISNULL);
							}
							else {
								// Outside an IS construct the keyword is a null literal operand.
								FCompiled.Add(self.newValueItem(LorlaRel.RTL.__Global.NullVar()));
							}
						}
						else {
							FCompiled.Add(self.newNameItem(token));
						}
					}
				}
				finally { object obj = sb; __Global.FreeObject(ref obj); }
			}

			/// <summary>
			/// Reads a '$' function. The name runs up to the next '(' or space; functions that take
			/// arguments turn them into a date, time or date-time value, and the two other
			/// functions take the clock. The value is computed here, in Prepare, and stays fixed in
			/// FCompiled for every later Parse.
			/// </summary>
			private void parseFunction(
				)
			{
			T_SqlParser self;

			self = this;
				StringBuilder sb;
				String name;
				Char ch;
				object[] args = null;

				sb = new StringBuilder();
				sb.Length = 0;
				try {
					// Skips the '$' that Prepare dispatched on.
					self.nextChar();
					sb.Length = 0;
					while (true) {
						if (self.isEof()) break;
						ch = self.nextChar();
						sb.Append(ch);
						// At least one character goes into the name, even when it is '(' or a
						// space.
						if ( !self.isEof() && ( self.currentChar() == '\x28' || self.currentChar() == '\x20' ) ) break;
					}
					name = sb.ToString();
					int year, month, day;
					// Function names are compared with ==, unlike the keyword matching in
					// parseName.
					if (name == ProtectedStrings.Instance.Get(336)) {
						LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
						if (!self.isEof()) {
							self.parseArguments(ref args);
						}
						// At least one argument is required; missing arguments keep their
						// defaults, month 1 and day 1, and more than three arguments fail.
						if (args.Length < 1) LorlaRel.RTL.__Global.Abort();
						year = 0;
						month = 1;
						day = 1;
						if (args.Length > 0) {
							year = __Global.VarToInt32(args[0]);
						}
						if (args.Length > 1) {
							month = __Global.VarToInt32(args[1]);
						}
						if (args.Length > 2) {
							day = __Global.VarToInt32(args[2]);
						}
						if (args.Length > 3) LorlaRel.RTL.__Global.Abort();
						// An invalid combination makes EncodeDate throw, and the catch turns that
						// into Abort.
						try {
							FCompiled.Add(self.newValueItem(LorlaRel.RTL.__Global.EncodeDate((ushort)year, (ushort)month, (ushort)day)));
						}
						catch (Exception) {
							LorlaRel.RTL.__Global.Abort();
						}
					}
					else if (name == ProtectedStrings.Instance.Get(348)) {
						LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
						if (!self.isEof()) {
							self.parseArguments(ref args);
						}
						// Time form: one to four arguments for hour, minute, second and
						// millisecond, with the missing ones set to zero.
						if (args.Length < 1) LorlaRel.RTL.__Global.Abort();
						int hour, minute, second, msec;
						hour = 0;
						minute = 0;
						second = 0;
						msec = 0;
						if (args.Length > 0) {
							hour = __Global.VarToInt32(args[0]);
						}
						if (args.Length > 1) {
							minute = __Global.VarToInt32(args[1]);
						}
						if (args.Length > 2) {
							second = __Global.VarToInt32(args[2]);
						}
						if (args.Length > 3) {
							msec = __Global.VarToInt32(args[3]);
						}
						if (args.Length > 4) LorlaRel.RTL.__Global.Abort();
						try {
							FCompiled.Add(self.newValueItem(LorlaRel.RTL.__Global.EncodeTime((ushort)hour, (ushort)minute, (ushort)second, (ushort)msec)));
						}
						catch (Exception) {
							LorlaRel.RTL.__Global.Abort();
						}
					}
					else if (name == ProtectedStrings.Instance.Get(360)) {
						LorlaRel.RTL.__Global.SetLength( ref args, 0 ) ;
						if (!self.isEof()) {
							self.parseArguments(ref args);
						}
						// Date-time form: one to seven arguments, with the same defaults as the
						// two forms above.
						if (args.Length < 1) LorlaRel.RTL.__Global.Abort();
						year = 0;
						month = 1;
						day = 1;
						int hour, minute, second, msec;
						hour = 0;
						minute = 0;
						second = 0;
						msec = 0;
						if (args.Length > 0) {
							year = __Global.VarToInt32(args[0]);
						}
						if (args.Length > 1) {
							month = __Global.VarToInt32(args[1]);
						}
						if (args.Length > 2) {
							day = __Global.VarToInt32(args[2]);
						}
						if (args.Length > 3) {
							hour = __Global.VarToInt32(args[3]);
						}
						if (args.Length > 4) {
							minute = __Global.VarToInt32(args[4]);
						}
						if (args.Length > 5) {
							second = __Global.VarToInt32(args[5]);
						}
						if (args.Length > 6) {
							msec = __Global.VarToInt32(args[6]);
						}
						if (args.Length > 7) LorlaRel.RTL.__Global.Abort();
						try {
							FCompiled.Add(self.newValueItem(LorlaRel.RTL.__Global.EncodeDateTime((ushort)year, (ushort)month, (ushort)day, (ushort)hour, (ushort)minute, (ushort)second, (ushort)msec)));
						}
						catch (Exception) {
							LorlaRel.RTL.__Global.Abort();
						}
					}
					else if (name == ProtectedStrings.Instance.Get(380)) {
						// now() and today() are read at this point, so a prepared expression keeps
						// the clock value from Prepare time.
						FCompiled.Add(self.newValueItem(self.now()));
					}
					else if (name == ProtectedStrings.Instance.Get(390)) {
						FCompiled.Add(self.newValueItem(self.today()));
					}
					else {
						LorlaRel.RTL.__Global.Abort();
					}
				}
				finally { object obj = sb; __Global.FreeObject(ref obj); }
			}

			/// <summary>
			/// Reads a parenthesised argument list and splits it on commas with '"' as the quote
			/// character. Each argument comes back as a trimmed string, and the callers convert it
			/// with VarToInt32.
			/// </summary>
			private void parseArguments(
				ref object[] _args
			)
			{
			T_SqlParser self;

			self = this;
				StringBuilder sb = new StringBuilder();
				sb.Length = 0;
				try {
						String text;
						Char ch;
					ch = self.nextChar();
					// The cursor must stand on '(' here; any other character fails.
					if (ch != '\x28') LorlaRel.RTL.__Global.Abort();
					sb.Length = 0;
					while (true) {
						if (self.isEof()) break;
						ch = self.nextChar();
						sb.Append(ch);
						// The text ends at the first ')' after the opening bracket, and that ')'
						// is consumed.
						if (!self.isEof() && self.currentChar() == '\x29') {
							self.nextChar();
							break;
						}
					}
					text = sb.ToString();
					DRAROVEL_Tokenizer tokenizer;
						int i, last;
					tokenizer = new DRAROVEL_Tokenizer();
					try {
						// Example: the text "1, 2 ,3" gives three tokens, and after trimming _args
						// holds "1", "2" and "3".
						tokenizer.ExecuteEx(text, '\x2c', '\x22');
						LorlaRel.RTL.__Global.SetLength( ref _args, tokenizer.Result.Count) ;
						i = 0;
						last = tokenizer.Result.Count - 1;
						if (i <= last)
						do {
							_args[i] = LorlaRel.RTL.__Global.Trim(tokenizer.Result[i]);
							i++;
						} while (i != last+1);
					}
					finally { object obj = tokenizer; __Global.FreeObject(ref obj); }
				}
				finally { object obj = sb; __Global.FreeObject(ref obj); }
			}

			/// <summary>
			/// Reads an unsigned number made of digits, '.', 'E' and 'e'. With any of the last
			/// three it parses as a float through DotStrToFloat, otherwise as Int64; for example
			/// "12.5" gives a float and "42" gives an Int64. A text that fails to convert ends in
			/// Abort.
			/// </summary>
			private void parseNumber(
				)
			{
			T_SqlParser self;

			self = this;
				StringBuilder sb = new StringBuilder();
				sb.Length = 0;
				try {
					FExpectOperand = false;
						String text;
					bool isFloat = false;
					sb.Length = 0;
					try {
						char ch;
						while (true) {
							if (self.isEof()) break;
							ch = self.currentChar();
							if (ch > 127) break;
							if (!( ch == '.' || ( ch >= '0' && ch <= '9' ) || ch == 'E' || ch == 'e' )) break;
							if (ch == '.' || ch == 'E' || ch == 'e') isFloat = true;
							sb.Append(self.nextChar());
						}
					}
					finally {
						text = sb.ToString();
						try {
							// Conversion runs in the finally block, so it happens once the loop
							// stops at the first character outside the number set.
							if (isFloat) {
								FCompiled.Add(self.newValueItem(__Global.DotStrToFloat(text)));
							}
							else {
								FCompiled.Add(self.newValueItem(LorlaRel.RTL.__Global.StrToInt64(text)));
							}
						}
						catch (Exception) {
							LorlaRel.RTL.__Global.Abort();
						}
					}
				}
				finally { object obj = sb; __Global.FreeObject(ref obj); }
			}

			/// <summary>
			/// Reads a single-quoted literal in which a doubled quote stands for one quote. State 0
			/// is inside the text and state 1 means a quote was just read; for example 'it''s'
			/// gives it's.
			/// </summary>
			private void parseString(
				)
			{
			T_SqlParser self;

			self = this;
				Char ch;

				StringBuilder sb = new StringBuilder();
				sb.Length = 0;
				try {
					FExpectOperand = false;
					self.nextChar();
					sb.Length = 0;
						String text;
						int state = 0;
						bool done = false;
					while (true) {
						if (self.isEof()) break;
						ch = self.currentChar();
						switch (state) {
							case 0:
								if (ch == '\x27') {
									state = 1;
									self.nextChar();
								}
								else {
									sb.Append(ch);
									self.nextChar();
								}
								break;
							case 1:
								// A second quote right after a quote is an escaped quote and goes
								// back to state 0.
								if (ch == '\x27') {
									sb.Append(ch);
									self.nextChar();
									state = 0;
								}
								else {
									// Any other character after a quote ends the literal without
									// consuming that character.
									done = true;
								}
								break;
						}
						if (done) break;
					}
					// Ending in state 0 means the input ran out before a closing quote.
					if (state != 1) LorlaRel.RTL.__Global.Abort();
					text = sb.ToString();
					// Inside a LIKE the text becomes a pattern item registered in FLikes; Prepare
					// clears FInLike afterwards.
					if (FInLike) {
						FCompiled.Add(self.newLikeItem(text));
					}
					else {
						FCompiled.Add(self.newValueItem(text));
					}
				}
				finally { object obj = sb; __Global.FreeObject(ref obj); }
			}

			/// <summary>
			/// Reads a one- or two-character operator and maps it to an operator item. Only '&lt;'
			/// or '&gt;' followed by '=' or '&gt;' forms a two-character token; an unknown token
			/// ends in Abort.
			/// </summary>
			private void parseOperator(
				)
			{
			T_SqlParser self;

			self = this;
				StringBuilder sb = new StringBuilder();
				sb.Length = 0;
				try {
						String op;
						T_SqlItem last;
						bool cancelled;
					try {
							Char ch;
						ch = self.nextChar();
						sb.Append(ch);
						if (!self.isEof()) {
							if ( ch < 128 && ( ch == '<' || ch == '>' ) ) {
								ch = self.currentChar();
								if ( ch == '=' || ch == '>' ) {
									sb.Append(self.nextChar());
								}
							}
						}
					}
					finally {
						op = sb.ToString();
						if (op == ProtectedStrings.Instance.Get(404)) {
							FCompiled.AddOperator(T_SqlOperator.opEQ);
						}
						else if (op == ProtectedStrings.Instance.Get(410)) {
							FCompiled.AddOperator(T_SqlOperator.opNE);
						}
						else if (op == ProtectedStrings.Instance.Get(418)) {
							FCompiled.AddOperator(T_SqlOperator.opLT);
						}
						else if (op == ProtectedStrings.Instance.Get(424)) {
							FCompiled.AddOperator(T_SqlOperator.opLE);
						}
						else if (op == ProtectedStrings.Instance.Get(432)) {
							FCompiled.AddOperator(T_SqlOperator.opGT);
						}
						else if (op == ProtectedStrings.Instance.Get(438)) {
							FCompiled.AddOperator(T_SqlOperator.opGE);
						}
						else if (op == ProtectedStrings.Instance.Get(446)) {
							// A plus in operand position is unary and adds nothing.
							if (!FExpectOperand) {
								FCompiled.AddOperator(T_SqlOperator.opADD);
							}
						}
						else if (op == ProtectedStrings.Instance.Get(452)) {
							// A minus in operand position becomes opUSUB. A directly preceding
							// opUSUB is removed instead, so two minuses cancel, and a preceding
							// opUADD is replaced by opUSUB.
							cancelled = false;
							if (FExpectOperand) {
								if (!FCompiled.IsEmpty()) {
									last = FCompiled.Last();
									if (last.ItemType == T_SqlItemType.itOperator) {
										if (__Global.VarEqual(last.Value, (int)T_SqlOperator.opUADD)) {
											FCompiled.DeleteLast();
										}
										else if (__Global.VarEqual(last.Value, (int)T_SqlOperator.opUSUB)) {
											cancelled = true;
											FCompiled.DeleteLast();
										}
									}
								}
								if (!cancelled) {
									FCompiled.AddOperator(T_SqlOperator.opUSUB);
								}
							}
							else {
								FCompiled.AddOperator(T_SqlOperator.opSUB);
							}
						}
						else if (op == ProtectedStrings.Instance.Get(458)) {
							FCompiled.AddOperator(T_SqlOperator.opMUL);
						}
						else if (op == ProtectedStrings.Instance.Get(464)) {
							FCompiled.AddOperator(T_SqlOperator.opDIV);
						}
						else if (op == ProtectedStrings.Instance.Get(470)) {
							FCompiled.AddOperator(T_SqlOperator.opMOD);
						}
						else {
							LorlaRel.RTL.__Global.Abort();
						}
						// Every operator leaves the parser expecting an operand, which lets a
						// following minus be read as unary.
						FExpectOperand = true;
					}
				}
				finally { object obj = sb; __Global.FreeObject(ref obj); }
			}

			/// <summary>
			/// A '(' adds opOPN and expects an operand; a ')' adds opCLS and expects an operator.
			/// </summary>
			private void parseBracket(
				)
			{
			T_SqlParser self;

			self = this;
			Char ch = self.nextChar();
			if (ch == '\x28') {
				FCompiled.AddOperator(T_SqlOperator.opOPN);
				FExpectOperand = true;
			}
			else if (ch == '\x29') {
				FCompiled.AddOperator(T_SqlOperator.opCLS);
				FExpectOperand = false;
			}
			else {
				LorlaRel.RTL.__Global.Abort();
			}
			}

			/// <summary>
			/// Only opUSUB is unary at evaluation time: it pops one operand and pushes its value
			/// negated as a double.
			/// </summary>
			private void execUnary(
				T_SqlOperator _op
			)
			{
			T_SqlParser self;

			self = this;
			switch(_op) {
				case T_SqlOperator.opUSUB:
					FStack.PushValue(-__Global.VarToDouble(self.itemValue(FStack.Pop())));
					break;
				default:
					LorlaRel.RTL.__Global.Abort();
					break;
			}
			}

			/// <summary>
			/// Pops the right operand, then takes the left operand only if the next stack item is a
			/// value or a name. When that item is an operator marker, or the stack is empty, the
			/// left side is 0.
			/// </summary>
			private void execArithmetic(
				T_SqlOperator _op
			)
			{
			T_SqlParser self;

			self = this;
				object left;
				object right;
				right = self.itemValue(FStack.Pop());
				T_SqlItem top;
				if (FStack.IsEmpty()) {
					top = null;
				}
				else {
					top = FStack.Top();
				}
				T_SqlItemType kind;
				if (top != null) {
					kind = top.ItemType;
					if ( kind == T_SqlItemType.itValue || kind == T_SqlItemType.itName ) {
						left = self.itemValue(FStack.Pop());
					}
					else {
						left = 0;
					}
				}
				else {
					left = 0;
				}
				switch(_op) {
					case T_SqlOperator.opADD:
						// opADD concatenates when the left value is a string and adds as doubles
						// otherwise.
						if (__Global.IsVariantString(left)) {
							FStack.PushValue(__Global.VarToString(left)+__Global.VarToString(right));
						}
						else {
							FStack.PushValue(__Global.VarToDouble(left)+__Global.VarToDouble(right));
						}
						break;
					case T_SqlOperator.opSUB:
						FStack.PushValue(__Global.VarToDouble(left)-__Global.VarToDouble(right));
						break;
					case T_SqlOperator.opMUL:
						FStack.PushValue(__Global.VarToDouble(left)*__Global.VarToDouble(right));
						break;
					case T_SqlOperator.opDIV:
						FStack.PushValue(__Global.VarToDouble(left)/__Global.VarToDouble(right));
						break;
					case T_SqlOperator.opMOD:
						// opMOD works on Int32 values, so 7 % 3 gives 1, while opDIV divides
						// doubles and 7 / 2 gives 3.5.
						FStack.PushValue(__Global.VarToInt32(left)%__Global.VarToInt32(right));
						break;
					default:
						LorlaRel.RTL.__Global.Abort();
						break;
				}
			}

			/// <summary>
			/// Pops right then left and pushes a boolean. Values of different types are first
			/// aligned by converting the string side to the other side's type, and then the left
			/// value's kind selects the comparison.
			/// </summary>
			private void execCompare(
				T_SqlOperator _op
			)
			{
			T_SqlParser self;

			self = this;
				object left;
				object right;
				right = self.itemValue(FStack.Pop());
				left = self.itemValue(FStack.Pop());
					double leftNum, rightNum;
					int leftType, rightType;
				leftType = LorlaRel.RTL.__Global.VarType(left);
				rightType = LorlaRel.RTL.__Global.VarType(right);
				// When either VarType is 0, EQ holds only if both are 0 and NE holds otherwise;
				// every ordering comparison is false.
				if (leftType == 0 || rightType == 0) {
					switch(_op) {
						case T_SqlOperator.opEQ:
							FStack.PushValue(leftType==rightType);
							break;
						case T_SqlOperator.opNE:
							FStack.PushValue(!(leftType==rightType));
							break;
						case T_SqlOperator.opLT:
							FStack.PushValue(false);
							break;
						case T_SqlOperator.opLE:
							FStack.PushValue(false);
							break;
						case T_SqlOperator.opGT:
							FStack.PushValue(false);
							break;
						case T_SqlOperator.opGE:
							FStack.PushValue(false);
							break;
						default:
							LorlaRel.RTL.__Global.Abort();
							break;
					}
				}
				else {
					if (leftType != rightType) {
						// A right-hand string is converted to the left side's type. An empty
						// string, or a failed conversion, makes the comparison false, except when
						// leftType is 16.
						if (__Global.IsVariantString(right)) {
							try {
								if (!__Global.IsStringEmpty(right as String)) {
									right = LorlaRel.RTL.__Global.VarAsType(right,leftType);
								}
								else {
									if (leftType == 16) {
										right = LorlaRel.RTL.__Global.VarAsType(right,leftType);
									}
									else {
										FStack.PushValue(false);
										return;
									}
								}
							}
							catch (Exception) {
								FStack.PushValue(false);
								return;
							}
						}
						else if (__Global.IsVariantString(left)) {
							try {
								if (!__Global.IsStringEmpty(left as String)) {
									// The left string is converted to the right side's type.
									left = LorlaRel.RTL.__Global.VarAsType(left,rightType);
								}
								else {
									if (leftType == 16) {
										left = LorlaRel.RTL.__Global.VarAsType(left,leftType);
									}
									else {
										FStack.PushValue(false);
										return;
									}
								}
							}
							catch (Exception) {
								FStack.PushValue(false);
								return;
							}
						}
					}
					// The case is chosen by the left value's kind; a kind outside the three groups
					// ends in Abort.
					switch((LorlaRel.RTL.TVariantType)__Global.GetVariantType(left)) {
						case LorlaRel.RTL.TVariantType.vtBoolean:
						case LorlaRel.RTL.TVariantType.vtChar:
						case LorlaRel.RTL.TVariantType.vtWideChar:
						case LorlaRel.RTL.TVariantType.vtAnsiChar:
						case LorlaRel.RTL.TVariantType.vtDateTime:
						case LorlaRel.RTL.TVariantType.vtDate:
						case LorlaRel.RTL.TVariantType.vtTime:
							switch(_op) {
								case T_SqlOperator.opEQ:
									FStack.PushValue(LorlaRel.RTL.__Global.VarCompareRel(left, right) == LorlaRel.RTL.TVariantRelationship.vrEqual);
									break;
								case T_SqlOperator.opNE:
									FStack.PushValue(LorlaRel.RTL.__Global.VarCompareRel(left, right) != LorlaRel.RTL.TVariantRelationship.vrEqual);
									break;
								case T_SqlOperator.opLT:
									FStack.PushValue(LorlaRel.RTL.__Global.VarCompareRel(left, right) == LorlaRel.RTL.TVariantRelationship.vrLess);
									break;
								case T_SqlOperator.opLE:
									FStack.PushValue(LorlaRel.RTL.__Global.VarCompareRel(left, right) == LorlaRel.RTL.TVariantRelationship.vrLess || LorlaRel.RTL.__Global.VarCompareRel(left, right) == LorlaRel.RTL.TVariantRelationship.vrEqual);
									break;
								case T_SqlOperator.opGT:
									FStack.PushValue(LorlaRel.RTL.__Global.VarCompareRel(left, right) == LorlaRel.RTL.TVariantRelationship.vrGreater);
									break;
								case T_SqlOperator.opGE:
									FStack.PushValue(LorlaRel.RTL.__Global.VarCompareRel(left, right) == LorlaRel.RTL.TVariantRelationship.vrGreater || LorlaRel.RTL.__Global.VarCompareRel(left, right) == LorlaRel.RTL.TVariantRelationship.vrEqual);
									break;
								default:
									LorlaRel.RTL.__Global.Abort();
									break;
							}
							break;
						// GetVariantType gives the exact kind of a number, so every numeric kind
						// takes the numeric comparison.
						case LorlaRel.RTL.TVariantType.vtSByte:
						case LorlaRel.RTL.TVariantType.vtByte:
						case LorlaRel.RTL.TVariantType.vtInt16:
						case LorlaRel.RTL.TVariantType.vtUInt16:
						case LorlaRel.RTL.TVariantType.vtInt32:
						case LorlaRel.RTL.TVariantType.vtUInt32:
						case LorlaRel.RTL.TVariantType.vtInt64:
						case LorlaRel.RTL.TVariantType.vtUInt64:
						case LorlaRel.RTL.TVariantType.vtSingle:
						case LorlaRel.RTL.TVariantType.vtDecimal:
						case LorlaRel.RTL.TVariantType.vtDouble:
							leftNum = __Global.VarToDouble(left);
							rightNum = __Global.VarToDouble(right);
							switch(_op) {
								case T_SqlOperator.opEQ:
									// Numbers compare through compareValue, so two values within
									// sameValue's tolerance count as equal.
									FStack.PushValue(self.compareValue(leftNum, rightNum)==0);
									break;
								case T_SqlOperator.opNE:
									FStack.PushValue(self.compareValue(leftNum, rightNum)!=0);
									break;
								case T_SqlOperator.opLT:
									FStack.PushValue(self.compareValue(leftNum, rightNum)<0);
									break;
								case T_SqlOperator.opLE:
									FStack.PushValue(self.compareValue(leftNum, rightNum)<=0);
									break;
								case T_SqlOperator.opGT:
									FStack.PushValue(self.compareValue(leftNum, rightNum)>0);
									break;
								case T_SqlOperator.opGE:
									FStack.PushValue(self.compareValue(leftNum, rightNum)>=0);
									break;
								default:
									LorlaRel.RTL.__Global.Abort();
									break;
							}
							break;
						case LorlaRel.RTL.TVariantType.vtString:
						case LorlaRel.RTL.TVariantType.vtPAnsiChar:
							switch(_op) {
								case T_SqlOperator.opEQ:
									// The third argument to String.Compare ignores case, so 'abc'
									// = 'ABC' is true.
									FStack.PushValue(String.Compare(__Global.VarToString(left), __Global.VarToString(right), true)==0);
									break;
								case T_SqlOperator.opNE:
									FStack.PushValue(String.Compare(__Global.VarToString(left), __Global.VarToString(right), true)!=0);
									break;
								case T_SqlOperator.opLT:
									FStack.PushValue(String.Compare(__Global.VarToString(left), __Global.VarToString(right), true)<0);
									break;
								case T_SqlOperator.opLE:
									FStack.PushValue(String.Compare(__Global.VarToString(left), __Global.VarToString(right), true)<=0);
									break;
								case T_SqlOperator.opGT:
									FStack.PushValue(String.Compare(__Global.VarToString(left), __Global.VarToString(right), true)>0);
									break;
								case T_SqlOperator.opGE:
									FStack.PushValue(String.Compare(__Global.VarToString(left), __Global.VarToString(right), true)>=0);
									break;
								default:
									LorlaRel.RTL.__Global.Abort();
									break;
							}
							break;
						default:
							LorlaRel.RTL.__Global.Abort();
							break;
					}
				}
			}

			/// <summary>
			/// Pops right then left and combines them with VarToBoolean; both sides have been
			/// evaluated already by the time it runs.
			/// </summary>
			private void execLogical(
				T_SqlOperator _op
			)
			{
			T_SqlParser self;

			self = this;
				object left;
				object right;
				right = self.itemValue(FStack.Pop());
				left = self.itemValue(FStack.Pop());
				object tested;
				LorlaRel.RTL.TVariantRelationship lowRel, highRel;
				switch(_op) {
					case T_SqlOperator.opAND:
						// An AND with opBETWEEN directly beneath it is a range separator. Example:
						// for x BETWEEN 1 AND 10, the stack holds x, 1 and 10, so BETWEEN is
						// removed and x is popped as the tested value, then left is 1 and right is
						// 10.
						if (FOperators.Top() == T_SqlOperator.opBETWEEN) {
							FOperators.Pop();
							tested = self.itemValue(FStack.Pop());
							try {
								if (__Global.IsVariantString(left)) {
									// String bounds are converted to the tested value's type, and
									// a failed conversion makes the whole test false.
									left = LorlaRel.RTL.__Global.VarAsType(left,LorlaRel.RTL.__Global.VarType(tested));
								}
								if (__Global.IsVariantString(right)) {
									right = LorlaRel.RTL.__Global.VarAsType(right,LorlaRel.RTL.__Global.VarType(tested));
								}
							}
							catch (Exception) {
								FStack.PushValue(false);
								return;
							}
							// Both bounds are inclusive: with x = 5, 1 <= 5 and 5 <= 10, so true
							// is pushed.
							lowRel = LorlaRel.RTL.__Global.VarCompareRel(left, tested);
							highRel = LorlaRel.RTL.__Global.VarCompareRel(tested, right);
							FStack.PushValue( ( lowRel == LorlaRel.RTL.TVariantRelationship.vrLess || lowRel == LorlaRel.RTL.TVariantRelationship.vrEqual ) && ( highRel == LorlaRel.RTL.TVariantRelationship.vrLess || highRel == LorlaRel.RTL.TVariantRelationship.vrEqual ) );
						}
						else {
							FStack.PushValue(__Global.VarToBoolean(left) && __Global.VarToBoolean(right));
						}
						break;
					case T_SqlOperator.opOR:
						FStack.PushValue(__Global.VarToBoolean(left) || __Global.VarToBoolean(right));
						break;
					default:
						LorlaRel.RTL.__Global.Abort();
						break;
				}
			}

			/// <summary>
			/// Pops one operand and pushes its boolean negation.
			/// </summary>
			private void execNot(
				T_SqlOperator _op
			)
			{
			T_SqlParser self;

			self = this;
			object value;
			value = self.itemValue(FStack.Pop());
			switch(_op) {
				case T_SqlOperator.opNOT:
					FStack.PushValue(!__Global.VarToBoolean(value));
					break;
				default:
					LorlaRel.RTL.__Global.Abort();
					break;
			}
			}

			/// <summary>
			/// Pops one operand and pushes whether VarIsNull holds, or the reverse for opISNOTNULL.
			/// </summary>
			private void execIsNull(
				T_SqlOperator _op
			)
			{
			T_SqlParser self;

			self = this;
			object value;
			value = self.itemValue(FStack.Pop());
			switch(_op) {
				case T_SqlOperator.opISNULL:
					FStack.PushValue(LorlaRel.RTL.__Global.VarIsNull(value));
					break;
				case T_SqlOperator.opISNOTNULL:
					FStack.PushValue(!LorlaRel.RTL.__Global.VarIsNull(value));
					break;
				default:
					LorlaRel.RTL.__Global.Abort();
					break;
			}
			}

			/// <summary>
			/// The right operand must be a pattern item produced while FInLike was set; any other
			/// item ends in Abort.
			/// </summary>
			private void execLike(
				T_SqlOperator _op
			)
			{
			T_SqlParser self;

			self = this;
			object value;
			T_SqlItem pattern;
			pattern = FStack.Pop();
			value = self.itemValue(FStack.Pop());
				T_LikeParser like;
			if (pattern.ItemType == T_SqlItemType.itLike) {
				like = FLikes[(int)pattern.Value];
			}
			else {
				like = null;
				LorlaRel.RTL.__Global.Abort();
			}
			switch(_op) {
				case T_SqlOperator.opLIKE:
					FStack.PushValue(like.Parse(value));
					break;
				default:
					LorlaRel.RTL.__Global.Abort();
					break;
			}
			}

			/// <summary>
			/// Evaluates IN over the operands pushed after the marker that pushOperator placed on
			/// FStack when opIN was pushed. Example: x IN (1, 2, 3) leaves x, the marker, 1, 2 and
			/// 3 on the stack, and the commas add nothing.
			/// </summary>
			private void execIn(
				)
			{
			T_SqlParser self;

			self = this;
				FInList.Clear();
					T_SqlItem item;
				// Pops members until the marker and drops the marker; pushing them onto FInList
				// reverses them, so they are later tried as 1, 2, 3.
				while (true) {
					if (FStack.IsEmpty()) break;
					item = FStack.Pop();
					if (item.ItemType == T_SqlItemType.itOperator) break;
					FInList.Push(item);
				}
				object value;
				object candidate;
				// The tested value lies just below the marker.
				value = self.itemValue(FStack.Pop());
				bool found = false;
				while (true) {
					if (FInList.IsEmpty()) break;
					try {
						candidate = self.itemValue(FInList.Pop());
						// A string member is converted to the tested value's type, or a string
						// tested value to the member's type. That conversion of the tested value
						// carries over to the members tried after it.
						if (__Global.IsVariantString(candidate)) {
							candidate = LorlaRel.RTL.__Global.VarAsType(candidate,LorlaRel.RTL.__Global.VarType(value));
						}
						else if (__Global.IsVariantString(value)) {
							value = LorlaRel.RTL.__Global.VarAsType(value,LorlaRel.RTL.__Global.VarType(candidate));
						}
						if (__Global.VarEqual(value, candidate)) {
							found = true;
							break;
						}
					}
					catch (Exception) {
						// A member that cannot be converted makes the whole IN false, even if a
						// later member would have matched.
						FStack.PushValue(false);
						return;
					}
				}
				FStack.PushValue(found);
			}

			/// <summary>
			/// Name items resolve to the field value Parse stored for the current call; every other
			/// item carries its value directly.
			/// </summary>
			private object itemValue(
				T_SqlItem _item
			)
			{
			object res;

			if (_item.ItemType == T_SqlItemType.itName) {
				res = FFields[((int)_item.Value)].Value;
			}
			else {
				res = _item.Value;
			}
			return res;
			}

			private void pushItem(
				T_SqlItem _item
			)
			{
			FStack.Push(_item);
			}

			/// <summary>
			/// Pushes an operator, first evaluating every pending operator that does not rank below
			/// it, so a larger T_SqlOperator value binds tighter. opCLS evaluates back to the
			/// matching opOPN and discards both, and opEND evaluates everything down to opBEG.
			/// </summary>
			private void pushOperator(
				T_SqlOperator _op
			)
			{
			T_SqlParser self;

			self = this;
				// opBEG and opOPN are floors and never trigger evaluation.
				if ( _op == T_SqlOperator.opBEG || _op == T_SqlOperator.opOPN ) {
					FOperators.Push(_op);
					return;
				}
				if ( FOperators.Top() < _op ) {
					if ( _op != T_SqlOperator.opEND ) {
						FOperators.Push(_op);
						// opIN also places an operator item on FStack as the start marker for
						// execIn.
						if (_op == T_SqlOperator.opIN) {
							FStack.PushOperator(_op);
						}
						return;
					}
				}
				bool closed = false;
				while (true) {
					// For opEND the loop never stops here; it ends only at opBEG or opOPN.
					if ( FOperators.Top() < _op && _op != T_SqlOperator.opEND ) break;
						T_SqlOperator top;
					top = FOperators.Pop();
					switch(top) {
						case T_SqlOperator.opAND:
						case T_SqlOperator.opOR:
							self.execLogical(top);
							break;
						case T_SqlOperator.opNOT:
							self.execNot(top);
							break;
						case T_SqlOperator.opISNULL:
						case T_SqlOperator.opISNOTNULL:
							self.execIsNull(top);
							break;
						case T_SqlOperator.opEQ:
						case T_SqlOperator.opNE:
						case T_SqlOperator.opLT:
						case T_SqlOperator.opLE:
						case T_SqlOperator.opGT:
						case T_SqlOperator.opGE:
							self.execCompare(top);
							break;
						case T_SqlOperator.opLIKE:
							self.execLike(top);
							break;
						case T_SqlOperator.opIN:
							self.execIn();
							break;
						case T_SqlOperator.opUSUB:
							self.execUnary(top);
							break;
						case T_SqlOperator.opADD:
						case T_SqlOperator.opSUB:
						case T_SqlOperator.opMUL:
						case T_SqlOperator.opDIV:
						case T_SqlOperator.opMOD:
							self.execArithmetic(top);
							break;
						// Reaching opBEG ends evaluation; opBEG stays popped and the new operator
						// is not pushed.
						case T_SqlOperator.opBEG:
							return;
						// A popped opOPN ends this round, which balances a ')'.
						case T_SqlOperator.opOPN:
							closed = true;
							break;
						default:
							LorlaRel.RTL.__Global.Abort();
							break;
					}
					if (closed) break;
			   }
				// Neither bracket operator stays on the stack after the loop.
				if ( _op != T_SqlOperator.opCLS && ( _op != T_SqlOperator.opOPN ) ) {
					FOperators.Push(_op);
				}
				// An opEND that stopped at an opOPN has pushed itself and left the stack
				// non-empty, so an unclosed '(' ends in Abort.
				if ( ( _op == T_SqlOperator.opEND ) && ( FOperators.IsEmpty() == false ) ) LorlaRel.RTL.__Global.Abort();
			}

			/// <summary>
			/// Frees the six collections created in the constructor before the base cleanup.
			/// </summary>
			protected override void doDestroy()
			{
				{ object obj = FCompiled; __Global.FreeObject( ref obj ); FCompiled = ( T_CompiledList ) obj; }
				{ object obj = FFields; __Global.FreeObject( ref obj ); FFields = ( T_FieldList ) obj; }
				{ object obj = FLikes; __Global.FreeObject( ref obj ); FLikes = ( T_LikeList ) obj; }
				{ object obj = FStack; __Global.FreeObject( ref obj ); FStack = ( T_ItemStack ) obj; }
				{ object obj = FOperators; __Global.FreeObject( ref obj ); FOperators = ( T_OperatorStack ) obj; }
				{ object obj = FInList; __Global.FreeObject( ref obj ); FInList = ( T_ItemStack ) obj; }
				base.doDestroy();
			}

			public  T_SqlParser()
			{
			   FCompiled = new T_CompiledList();
			   FFields = new T_FieldList();
			   FLikes = new T_LikeList();
			   FStack = new T_ItemStack();
			   FOperators = new T_OperatorStack();
			   FInList = new T_ItemStack();
			}

			/// <summary>
			/// Compiles _text into FCompiled and resets all state from the previous expression.
			/// Returns -1 on success or for empty text, and otherwise the position at which an
			/// exception stopped scanning.
			/// </summary>
			public int Prepare(
				string _text
			)
			{
			T_SqlParser self;

			self = this;
			Char ch;
			int res;
			res = -1;
			FStack.Clear();
			FOperators.Clear();
			FCompiled.Clear();
			FFields.Clear();
			FLikes.Clear();
			FPos = __Global.StringFirst();
			FText = _text;
			FInLike = false;
			FExpectOperand = true;
			// Empty text returns -1 with FCompiled empty, so a later Parse has nothing to evaluate
			// and returns Unassigned.
			if (__Global.IsStringEmpty(FText)) return res;
			// opBEG opens the list so that Parse's replay starts by pushing the floor of the
			// operator stack.
			FCompiled.AddOperator(T_SqlOperator.opBEG);
			try {
				while (true) {
					if (self.isEof()) break;
					ch = self.currentChar();
					// Only the space character is skipped; tabs and line breaks reach the final
					// else and fail.
					if (ch == '\x20') {
						self.nextChar();
					}
					else if (ch > 127)  {
						self.parseName();
					}
					else if ( ch == '\x22' || ch == '[' || ( ch >= 'A' && ch <= 'Z' ) || ( ch >= 'a' && ch <= 'z' ) ) {
						self.parseName();
					}
					else if ( ch == '$' ) {
						self.parseFunction();
					}
					else if ( ch == '.' || ( ch >= '0' && ch <= '9' ) ) {
						self.parseNumber();
					}
					else if ( ch == '\x27' ) {
						self.parseString();
						FInLike = false;
					}
					else if ( ch == '>' || ch == '=' || ch == '<' || ch == '/' || ch == '*' || ch == '%' || ch == '+' || ch == '-' ) {
						self.parseOperator();
					}
					else if ( ch == '(' || ch == ')' ) {
						self.parseBracket();
					}
					else if ( ch == ',' ) {
						// Commas are dropped, so the members of an IN list simply follow each
						// other in FCompiled.
						self.nextChar();
					}
					else {
						LorlaRel.RTL.__Global.Abort();
					}
				}
			}
			catch (Exception) {
				// Any exception from a parse method, including one raised after an Abort call,
				// ends up here and reports the cursor position.
				res = FPos;
			}
			return res;
			}

			/// <summary>
			/// Sets every field Tag to -1 so that the next Parse calls the bind callback again for
			/// each field.
			/// </summary>
			public void RePrepare(
				)
			{
				int i;
				int last;

				i = 0;
				last = FFields.Count - 1;
				if (i <= last)
				do {
					FFields[i].Tag = -1;
					i++;
				} while (i != last+1);
			}

			/// <summary>
			/// Evaluates the prepared expression for one row and returns its value, or Unassigned
			/// when a field value is empty or FCompiled is empty.
			/// </summary>
			public object Parse(
				DRAROVEL_SqlQueryFieldFun _field_fun, 
				DRAROVEL_SqlQueryBindFun _bind_fun, 
				DRAROVEL_SqlQueryFieldBindFun _field_bind_fun, 
				object _shape, 
				int _cursor
			)
			{
			T_SqlParser self;

			self = this;
				int i;
				T_SqlItem item;
				T_SqlItem top;
				object val, res;
				int last;
				res = LorlaRel.RTL.__Global.Unassigned();
				FStack.Clear();
				FOperators.Clear();
				FFieldFun = _field_fun;
				FBindFun = _bind_fun;
				FFieldBindFun = _field_bind_fun;
				// Field values are gathered before any evaluation. When _field_fun is given it
				// wins and is called with the shape's Uid, or -1 without a shape; otherwise the
				// bind callback supplies a cached Tag and _field_bind_fun reads the value by that
				// Tag.
				i = 0;
				last = FFields.Count - 1;
				if (i <= last)
				do {
					val = LorlaRel.RTL.__Global.NullVar();
					if (FFieldFun != null) {
						if (_shape != null) {
							val = FFieldFun((_shape as DRAROVEL_Shape).Uid, ((DRAROVEL_Strings)FFields)[i] );
						}
						else {
							val = FFieldFun(-1, ((DRAROVEL_Strings)FFields)[i] );
						}
					}
					else {
						// A Tag of -1, set on the first Parse or by RePrepare, is resolved once
						// and then reused on later calls.
						if ((FFields[i].Tag < 0) && (FBindFun != null)) {
							FFields[i].Tag = FBindFun(((DRAROVEL_Strings)FFields)[i], _cursor);
						}
						if (FFieldBindFun != null) {
							val = FFieldBindFun(_shape, FFields[i].Tag, _cursor);
						}
					}
					// An empty value aborts the whole evaluation with Unassigned.
					if (LorlaRel.RTL.__Global.VarIsEmpty(val)) {
						return res;
					}
					if (FFields.Count == 0) {
						return res;
					}
					FFields[i].Value = val;
					i++;
				} while (i != last+1);
				i = 0;
				last = FCompiled.Count - 1;
				if (i <= last)
				do {
					item = FCompiled[i];
					if (item.ItemType == T_SqlItemType.itOperator) {
						// Only opBEG is pending, so a finished left side is on top. Example: in (a
						// = 1) AND (b = 2) with a = 5, if the false result from the first group
						// passes these checks, the AND returns false without evaluating the right
						// side; OR does the same for true.
						if (FOperators.Count == 1) {
							if (__Global.VarEqual(item.Value, (int)T_SqlOperator.opAND)) {
								top = FStack.Top();
								if (top != null && top.ItemType == T_SqlItemType.itValue && LorlaRel.RTL.__Global.VarType(top.Value) == 2 && __Global.VarEqual(top.Value, false)) {
									res = false;
									return res;
								}
							}
							else if (__Global.VarEqual(item.Value, (int)T_SqlOperator.opOR)) {
								top = FStack.Top();
								if (top != null && top.ItemType == T_SqlItemType.itValue && LorlaRel.RTL.__Global.VarType(top.Value) == 2 && __Global.VarEqual(top.Value, true)) {
									res = true;
									return res;
								}
							}
						}
						// Operator items store the enum as an int in Value.
						self.pushOperator((T_SqlOperator)(int)item.Value);
					}
					else {
						self.pushItem(item);
					}
					i++;
				} while (i != last+1);
				// opEND evaluates everything still pending, and the single remaining operand is
				// the result.
				self.pushOperator(T_SqlOperator.opEND);
				item = FStack.Top();
				if (item != null) {
					res = self.itemValue(item);
				}
				return res;
			}

			/// <summary>
			/// Read once at Prepare time by parseFunction, not on each Parse.
			/// </summary>
			private System.DateTime today(
				)
			{
			System.DateTime res;

			res = System.DateTime.Now.Date;
			return res;
			}

			private DateTime now(
				)
			{
			DateTime res;
 
			res = DateTime.Now;
			return res;
			}

			/// <summary>
			/// Equality with a relative tolerance of 1e-12 and an absolute floor of 1e-12. Example:
			/// for 1e6 and 1e6 + 1e-7 the tolerance is 1e-6, so they are the same; for 0 and 1e-13
			/// the floor applies and they are the same.
			/// </summary>
			private bool sameValue(
				double _a, 
				double _b
			)
			{
			double epsilon;
 
			epsilon = Math.Max(Math.Min(LorlaRel.RTL.__Global.Abs(_a), LorlaRel.RTL.__Global.Abs(_b))*1e-12, 1e-12);
			bool res;
			if (_a > _b) {
				res = _a - _b <= epsilon;
			}
			else {
				res = _b - _a <= epsilon;
			}
			return res;
			}

			/// <summary>
			/// Returns 0 for values within sameValue's tolerance, -1 or 1 for the order, and -2
			/// when no relation holds, as with NaN. With -2, execCompare yields true only for opNE.
			/// </summary>
			private int compareValue(
				double _a, 
				double _b
			)
			{
			T_SqlParser self;

			self = this;
			int res = default;
			if (self.sameValue(_a, _b)) {
				res = 0;
			}
			else if (_a < _b) {
				res = -1;
			}
			else if (_a > _b) {
				res = 1;
			}
			else {
				res = -2;
			}
			return res;
			}
		}
}
