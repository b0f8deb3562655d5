using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;



using System.Linq;

using LorlaRel.RTL;
namespace LorlaRel.NDK
{
	/// <summary>
	/// Implements a field alias.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]

	public class DRAROVEL_FieldValueAlias
	{
		internal string       FAlias;
		internal string       FValue;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_alias">
		/// alias
		/// </param>
		/// <param name="_value">
		/// value
		/// </param>
		public DRAROVEL_FieldValueAlias(
			string    _alias,
			string    _value
		)
		{
			FAlias = _alias     ;
			FValue = _value     ;
		}

		#region Properties
		/// <summary>
		///   Alias name.
		/// </summary>
		public string Alias
		{
			get
			{
				return FAlias;
			}
		}

		/// <summary>
		///   Value.
		/// </summary>
		public string Value
		{
			get
			{
				return FValue;
			}
		}
		#endregion //Properties

	} //DRAROVEL_FieldValueAlias

	/// <summary>
	///   Implementation of the array of field value aliases.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]

	public class DRAROVEL_FieldValueAliases
	{
		internal List<DRAROVEL_FieldValueAlias>  FAliases    ;
		/// <summary>
		/// Constructor.
		/// </summary>
		public DRAROVEL_FieldValueAliases(
		)
		{
			FAliases = new List<DRAROVEL_FieldValueAlias>();
		}

		/// <summary>
		///   Return field value alias for a given internal value.
		/// </summary>
		/// <param name="_value">
		///   value for which alias is requested
		/// </param>
		/// <returns>
		///   String containing alias for a provided value.<br/>
		///   Original value will be returned as is if there is no alias
		///   match.
		/// </returns>
		public string ResolveGet(
			string _value
		)
		{
			string result = _value ;

			// If there are duplicate values, the first matching entry's alias wins.
			if ( FAliases != null )
				foreach ( DRAROVEL_FieldValueAlias fa in FAliases )
					if ( fa.Value == _value )
					{
						result = fa.Alias ;
						break ;
					}

			return result ;
		}

		/// <summary>
		///   Set a field value using a given alias.
		/// </summary>
		/// <param name="_value">
		///   alias for which a value is requested
		/// </param>
		/// <returns>
		///   Internal value represented by an alias.<br/>
		///   Original value will be returned as is if there is no alias
		///   match.
		/// </returns>
		public object ResolveSet(
						object _value
		)
		{
			// When no alias matches, the input is returned as it came in, with its original type.
			object result = _value ;

			if ( FAliases != null )
				foreach ( DRAROVEL_FieldValueAlias fa in FAliases )
					if ( fa.Alias == _value as string )
					{
						result = fa.Value ;
						break ;
					}

			return result ;
		}

		#region Properties
		/// <summary>
		///   List of value aliases.
		/// </summary>
		public List<DRAROVEL_FieldValueAlias> Aliases
		{
				get
				{
						return FAliases  ;
				}
		}
		#endregion //Properties
	} //DRAROVEL_FieldValueAliases

	/// <summary>
	///   Implements a single validation check.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]

	public class DRAROVEL_FieldValueCheck
	{
		internal DRAROVEL_FieldValueCheckMode      FMode    ;
		internal DRAROVEL_FieldValueCheckFormula   FFormula ;
		internal string                        FContent ;
		internal string                        FMessage ;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_mode">
		/// validation mode
		/// </param>
		/// <param name="_formula">
		/// validation formula
		/// </param>
		/// <param name="_content">
		/// valuer of formula
		/// </param>
		/// <param name="_message">
		/// message explinaing error
		/// </param>
		public DRAROVEL_FieldValueCheck(
			DRAROVEL_FieldValueCheckMode    _mode,
			DRAROVEL_FieldValueCheckFormula _formula,
			string                      _content,
			string                      _message
		)
		{
			FMode    = _mode     ;
			FFormula = _formula  ;
			FContent = _content  ;
			FMessage = _message  ;
		}

		/// <summary>
		/// Check a validation.
		/// </summary>
		/// <param name="_value">
		/// current value
		/// </param>
		/// <param name="_mode">
		/// validation mode
		/// </param>
		/// <param name="_msg">
		/// message
		/// </param>
		/// <returns>
		/// True is validation pass
		/// </returns>
		public bool Check(
			object _value,
			DRAROVEL_FieldValueCheckMode _mode,
			out string _msg
		)
		{
			System.Text.RegularExpressions.Regex regex ;
			bool       result ;
			double     cval,
					   crev   ;
			string     stval  ;

			result = true ;
			_msg = "" ;

			if ( LorlaRel.RTL.__Global.VarIsEmpty( _value ) || LorlaRel.RTL.__Global.VarIsNull( _value ) )
				stval = "" ;
			else
				stval = __Global.VarToString(_value ) ;

			// A check written for one mode is skipped when asked about the other mode; asking with
			// Both runs every check.
			if ( (_mode != FMode) && ( _mode != DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_Both ) )
				return result ;

			// NotEmpty is the only formula that can reject an empty value; for every other formula
			// an empty value skips the switch and passes.
			if ( FFormula == DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_NotEmpty )
				result = stval != "";
			else if ( !__Global.IsStringEmpty( stval ) )
			switch(FFormula)
			{
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Regex:
					// The pattern is wrapped in ^( )$ so it has to match the whole text; "ab"
					// against pattern "a" fails. An invalid pattern throws here, since this case
					// has no catch.
					regex = new System.Text.RegularExpressions.Regex( "^(" + FContent + ")$") ;
					result = regex.IsMatch( stval );
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_String_eq :
					result = stval == FContent;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_String_not:
					result = stval != FContent;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_String_less:
					// These compare with String.Compare, which is case-sensitive and follows the
					// current culture; the NC cases below use CompareText instead.
					result = String.Compare(stval, FContent) < 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_String_lessEqual:
					result = String.Compare(stval, FContent) <= 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_String_greater:
					result = String.Compare(stval, FContent) > 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_String_greaterEqual:
					result = String.Compare(stval, FContent) >= 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringNC_eq :
					result = LorlaRel.RTL.__Global.CompareText(stval, FContent) == 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringNC_not:
					result = LorlaRel.RTL.__Global.CompareText(stval, FContent) != 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringNC_less:
					result = LorlaRel.RTL.__Global.CompareText(stval, FContent) < 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringNC_lessEqual:
					result = LorlaRel.RTL.__Global.CompareText(stval, FContent) <= 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringNC_greater:
					result = LorlaRel.RTL.__Global.CompareText(stval, FContent) > 0;
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_StringNC_greaterEqual:
					result = LorlaRel.RTL.__Global.CompareText(stval, FContent) >= 0;
					break;
				// This formula only tests that the text parses as a number; the parsed value is
				// not used.
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Float_check:
					try
					{
						cval = LorlaRel.RTL.__Global.StrToFloat(stval);
					}
					catch (Exception)
					{
						result = false;
					}
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Float_eq:
					try
					{
						// A value or content that does not parse makes the check fail rather than
						// throw.
						cval = LorlaRel.RTL.__Global.StrToFloat(stval);
						crev = LorlaRel.RTL.__Global.StrToFloat(FContent);

						result = cval == crev;
					}
					catch (Exception)
					{
						result = false;
					}
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Float_not:
					try
					{
						cval = LorlaRel.RTL.__Global.StrToFloat(stval);
						crev = LorlaRel.RTL.__Global.StrToFloat(FContent);
						result = cval != crev;
					}
					catch (Exception)
					{
						result = false;
					}
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Float_less:
					try
					{
						cval = LorlaRel.RTL.__Global.StrToFloat(stval);
						crev = LorlaRel.RTL.__Global.StrToFloat(FContent);
						result = cval < crev;
					}
					catch (Exception)
					{
						result = false;
					}
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Float_lessEqual:
					try
					{
						cval = LorlaRel.RTL.__Global.StrToFloat(stval);
						crev = LorlaRel.RTL.__Global.StrToFloat(FContent);
						result = cval <= crev;
					}
					catch (Exception)
					{
						result = false;
					}
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Float_greater:
					try
					{
						cval = LorlaRel.RTL.__Global.StrToFloat(stval);
						crev = LorlaRel.RTL.__Global.StrToFloat(FContent);
						result = cval > crev;
					}
					catch (Exception)
					{
						result = false;
					}
					break;
				case DRAROVEL_FieldValueCheckFormula.gisFieldValueCheckFormula_Float_greaterEqual:
					try
					{
						cval = LorlaRel.RTL.__Global.StrToFloat(stval);
						crev = LorlaRel.RTL.__Global.StrToFloat(FContent);
						result = cval >= crev;
					}
					catch (Exception)
					{
						result = false;
					}
					break;
			} //switch

			if ( result )
				_msg = "";
			else
				_msg = FMessage;

			return result;
		}

		#region Properties
		/// <summary>
		///   Validation mode.
		/// </summary>
		public DRAROVEL_FieldValueCheckMode Mode
		{
			get
			{
				return FMode;
			}
		}

		/// <summary>
		///   Validation formula.
		/// </summary>
		public DRAROVEL_FieldValueCheckFormula Formula
		{
			get
			{
				return FFormula;
			}
		}

		/// <summary>
		///   Validation formula content.
		/// </summary>
		public string Content
		{
			get
			{
				return FContent;
			}
		}

		/// <summary>
		/// Message returned through _msg when this check fails.
		/// </summary>
		public string  Message
		{
			get
			{
				return FMessage;
			}
		}
		#endregion //Properties

	} //DRAROVEL_FieldValueCheck

	/// <summary>
	///   Implementation of the array of field value checks.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]

	public class DRAROVEL_FieldValueChecks
	{
		internal List<DRAROVEL_FieldValueCheck>  FChecks    ;
		/// <summary>
		/// Constructor.
		/// </summary>
		public DRAROVEL_FieldValueChecks(
		)
		{
			FChecks = new List<DRAROVEL_FieldValueCheck>();
		}

		/// <summary>
		/// Check a validation.
		/// </summary>
		/// <param name="_value">
		/// current value
		/// </param>
		/// <param name="_mode">
		/// validation mode
		/// </param>
		/// <param name="_msg">
		/// message
		/// </param>
		/// <returns>
		/// True is validation pass on all checks (or no checks defined)
		/// </returns>
		public bool Check(
			object _value,
			DRAROVEL_FieldValueCheckMode _mode,
			out string _msg
		)
		{
			bool result ;

			result = true ;
			_msg = "" ;

			if (FChecks != null)
				foreach (DRAROVEL_FieldValueCheck fc in FChecks)
					if (!fc.Check(_value, _mode, out _msg))
					{
						result = false ;
						break ;
					}

			return result ;
		}

		#region Properties
		/// <summary>
		///   List of value checks.
		/// </summary>
		public List<DRAROVEL_FieldValueCheck> Checks
		{
				get
				{
						return FChecks  ;
				}
		}
		#endregion //Properties
	} //DRAROVEL_FieldValueChecks

	/// <summary>
	///   Implementation of the array of custom field values.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]

	public class DRAROVEL_FieldValues
	{
		internal DRAROVEL_FieldValuesMode  FMode ;
		internal List<string>          FItems;
		internal object                FDefaultValue;
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="_mode">
		/// mode
		/// </param>
		/// <param name="_defaultvalue">
		/// default value
		/// </param>
		public DRAROVEL_FieldValues(
			DRAROVEL_FieldValuesMode _mode,
			string          _defaultvalue
		)
		{
			FItems = new List<string>();

			FMode = _mode           ;
			// An empty or null default is stored as Unassigned rather than as "", so callers can
			// tell "no default" apart from a default of empty text.
			if (!__Global.IsStringEmpty(_defaultvalue))
				FDefaultValue = _defaultvalue;
			else
				FDefaultValue = LorlaRel.RTL.__Global.Unassigned();
		}

		#region Properties
		/// <summary>
		///   Mode.
		/// </summary>
		public DRAROVEL_FieldValuesMode Mode
		{
			get
			{
				return FMode;
			}
		}

		/// <summary>
		///   Possible values.
		/// </summary>
		public List<string> Items
		{
				get
				{
						return FItems  ;
				}
		}

		/// <summary>
		///   Value to be initially assigned
		/// </summary>
		public object DefaultValue
		{
			get
			{
				return FDefaultValue;
			}
		}
		#endregion //Properties
	} //DRAROVEL_FieldValues

	/// <summary>
	/// Implements an enhanced field rule of the vector layer.
	/// </summary>
	[StructLayout( LayoutKind.Auto, CharSet = CharSet.Auto)]

	public class DRAROVEL_FieldRule
	{
		internal string             FCaption      ;
		internal string             FLongName     ;
		internal DRAROVEL_FieldValueChecks  FValueChecks  ;
		internal DRAROVEL_FieldValueAliases FValueAliases ;
		internal DRAROVEL_FieldValues       FValues       ;
		internal bool               FModified     ;
		/// <summary>
		/// Constructor.
		/// </summary>
		public DRAROVEL_FieldRule(
		)
		{
			FCaption = ""  ;
			FLongName = ""  ;
			FValueChecks = new DRAROVEL_FieldValueChecks()  ;
			FValueAliases = new DRAROVEL_FieldValueAliases()  ;
			// A new rule starts in edit mode with no default value, no checks and no aliases; with
			// no checks, ResolveSet always returns true.
			FValues = new DRAROVEL_FieldValues( DRAROVEL_FieldValuesMode.gisFieldValuesMode_Edit,
											  ""
									  )  ;
			FModified = false  ;
		}

		/// <summary>
		///   Set a value for the caller and return a resolved value.
		/// </summary>
		/// <param name="_value">
		///   value from which to resolve
		/// </param>
		/// <param name="_fld">
		///     current field info
		/// </param>
		/// <returns>
		/// Resolved value
		/// </returns>
		public object ResolveGet(
			object _value,
			object _fld
		)
		{
			object     result ;
			string     sval   ;
			double     dval   ;
			DRAROVEL_FieldInfo fld    ;

			result = null ;

			// Null and empty pass through unchanged, so no field-type default (0, false or the
			// current time) is ever applied to them; defaults apply only when the text after alias
			// lookup is empty.
			if ( LorlaRel.RTL.__Global.VarIsNull( _value ) || LorlaRel.RTL.__Global.VarIsEmpty( _value  )  )
			{
				result = _value ;
				return result ;
			}

			// The value is converted to text before alias lookup, so a non-string value keeps its
			// own text when no alias matches; a double is written with a dot, as DotStrToFloat below
			// reads it.
			sval = ValueAliases.ResolveGet(_value is double ? __Global.DotFloatToStr((double)_value) : __Global.VarToString(_value)) ;

			try
			{
				fld = _fld as DRAROVEL_FieldInfo;

				// If _fld is not a DRAROVEL_FieldInfo, or the field type is not one of these, the
				// result stays null even though the value was not null.
				if (fld != null)
					switch (fld.FieldType)
					{
						case DRAROVEL_FieldType.gisFieldTypeString:
							result = sval;
							break;
						case DRAROVEL_FieldType.gisFieldTypeNumber:
							if (__Global.IsStringEmpty(sval)) sval = "0";
							dval = __Global.DotStrToFloat(sval);
							// With zero decimals the value is rounded to a whole number, for
							// example "12.6" gives 13; otherwise it is rounded to fld.Decimal
							// places.
							if (fld.Decimal == 0)
								result = LorlaRel.RTL.__Global.Round(dval);
							else
								result = LorlaRel.RTL.__Global.RoundTo(dval, fld.Decimal);
							break;
						case DRAROVEL_FieldType.gisFieldTypeFloat:
							if (__Global.IsStringEmpty(sval)) sval = "0";
							result = __Global.DotStrToFloat(sval);
							break;
						case DRAROVEL_FieldType.gisFieldTypeBoolean:
							if (__Global.IsStringEmpty(sval))
								result = false;
							else
							{
								// Only the first character decides: "Yes", "yellow" and "1000" all
								// read as true, "No" and "0.5" as false. Any other first letter
								// aborts and is turned into the exception below.
								switch (LorlaRel.RTL.__Global.UpCase(sval[__Global.StringFirst()]))
								{
									case 'T': // true
									case '1':
									case 'Y':
										result = true;
										break;
									case 'F': // false
									case '0':
									case 'N':
										result = false;
										break;
									default:
										LorlaRel.RTL.__Global.Abort();
										break;
								}
							}
							break;
						case DRAROVEL_FieldType.gisFieldTypeDate:
							// An empty date reads as the current time, so two reads of the same
							// empty value can differ.
							if (__Global.IsStringEmpty(sval))
								result = LorlaRel.RTL.__Global.Now();
							else
								result = LorlaRel.RTL.__Global.VarAsType(sval, DRAROVEL_VarType.gisVarTypeDateTime);
							break;
					} //switch
			}
			catch (Exception)
			{
				// Any failure in conversion, including the Abort for an unknown boolean letter,
				// surfaces as the same "invalid value" exception, so callers cannot tell which
				// field type failed.
				throw new EGIS_Exception("invalid value", "", 0);
			}
			return result ;
		}

		/// <summary>
		///   Set a value for the layer.
		/// </summary>
		/// <param name="_setval">
		///   value to be set
		/// </param>
		/// <param name="_retval">
		///   value to be saved
		/// </param>
		/// <param name="_msg">
		///   error message
		/// </param>
		/// <returns>
		///   True if new value is valid, False if new value is invalid
		/// </returns>
		public bool ResolveSet(
			object _setval,
			ref object _retval,
			ref string _msg
		)
		{
			bool   result  ;
			object mval    ;

			result = true ;

			// _retval is set before validation, so on failure the caller still gets the
			// unconverted input back.
			_retval = _setval;

			if (LorlaRel.RTL.__Global.VarIsEmpty(_setval) || LorlaRel.RTL.__Global.VarIsNull(_setval))
				mval = "";
			else
				mval = _setval;

			// Null or empty input is validated as "", so a NotEmpty check rejects it and every
			// other check lets it pass.
			result = ValueChecks.Check(mval, DRAROVEL_FieldValueCheckMode.gisFieldValueCheckMode_Both, out _msg);
			if (!result)
				return result ;

			// Aliases are mapped back only after all checks pass, so checks run against the alias
			// the user typed, not the stored value.
			_retval = ValueAliases.ResolveSet(_setval);

			return result ;
		}

		/// <summary>
		/// Perform validation.
		/// </summary>
		/// <param name="_setval">
		/// value
		/// </param>
		/// <param name="_mode">
		/// validation mode
		/// </param>
		/// <param name="_msg">
		/// new value
		/// </param>
		/// <returns>
		/// True if validation is valid
		/// </returns>
		public bool Check(
			object _setval,
			DRAROVEL_FieldValueCheckMode _mode,
			ref string _msg
		)
		{
			bool result ;
			// Unlike ResolveSet, null or empty input is passed to the checks as it is, and no
			// alias mapping happens here.
			result = ValueChecks.Check(_setval, _mode, out _msg);

			return result;
		}

		#region Properties
		/// <summary>
		///   Field Caption.
		/// </summary>
		public string Caption
		{
			get
			{
				return FCaption;
			}
		}

		/// <summary>
		///   Alias name of the field
		/// </summary>
		public string LongName
		{
			get
			{
				return FLongName;
			}
		}

		/// <summary>
		///   Value validity checking mode.
		/// </summary>
		public DRAROVEL_FieldValueChecks ValueChecks
		{
			get
			{
				return FValueChecks;
			}
		}

		/// <summary>
		///   Aliases for field values.
		/// </summary>
		public DRAROVEL_FieldValueAliases ValueAliases
		{
			get
			{
				return FValueAliases;
			}
		}

		/// <summary>
		///   Possible values
		/// </summary>
		public DRAROVEL_FieldValues Values
		{
			get
			{
				return FValues;
			}
		}

		/// <summary>
		///   Is generally modified or among just loaded.
		/// </summary>
		public bool Modified
		{
			get
			{
				return FModified;
			}
			set
			{
				FModified = value;
			}
		}
		#endregion //Properties

	} //DRAROVEL_FieldRule

} //end namespace
