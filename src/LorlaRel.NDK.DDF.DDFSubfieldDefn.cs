/*
 * Describes one subfield of a DDF record and decodes its value from raw record bytes. SetFormat
 * turns a format string such as "A(5)", "R", "B(16)" or "b14" into a data type, a fixed byte width
 * or a terminator-delimited layout, and a binary encoding. GetStringData, GetFloatData and
 * GetIntData read a subfield from the start of a byte array and report through _consumedBytes how
 * many bytes they used, so a caller can move on to the next subfield. Text formats are sized by
 * getDataLength and parsed after the parent module's DDFScanString, while binary formats go
 * through BitConverter. The getters index the format's first character, so SetFormat must have
 * stored a non-empty format before they run.
 */
using System;
using System.Runtime.InteropServices;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	[StructLayout( LayoutKind.Auto,CharSet=CharSet.Auto )]
	public class DRAROVEL_DDFSubfieldDefn : DRAROVEL_Object
	{
		/// <summary>
		/// Supplies DDFScanString, which the numeric getters use to turn the extracted text bytes
		/// into a string before parsing.
		/// </summary>
		private DRAROVEL_DDFModule    FParentModule    ;
		private String            FFieldName       ;
		private String            FFormatString    ;
		/// <summary>
		/// True when the subfield ends at a terminator byte instead of after a fixed width; set by
		/// SetFormat and read by getDataLength.
		/// </summary>
		private bool              FFormatDelimeter ;
		private DRAROVEL_DDFDataType  FDataType        ;
		/// <summary>
		/// Terminator byte that getDataLength accepts alongside byte 30; the constructor sets 31.
		/// </summary>
		private byte              FDataSubstChar   ;
	/*! 
	\brief
		On return this indicates the width in bytes of the subfield.  This may be
		zero for variable length strings.  
	*/
		public int Width
		{
			get
			{
				return FBytesAlreadyKnown; 
			}
		}
		/// <summary>
		/// Fixed width in bytes parsed from the format, and the value behind Width; 0 on a text
		/// format means the length is found by terminator.
		/// </summary>
		private int               FBytesAlreadyKnown ;
		/// <summary>
		/// Binary encoding chosen by SetFormat for 'b'/'B' formats; it selects the BitConverter
		/// call in the numeric getters.
		/// </summary>
		private DRAROVEL_DDFBinaryFormat
								  FBinaryFormat ;
		/// <summary>
		/// Holds the result of the latest GetStringData call, which returns this same field.
		/// </summary>
		private  byte[]                     FBuffer;
		private int               FBufferSize;

	/*! 
	\brief
		The name of this subfield.  This should generally be fairly short, and is
		of the form "WAYPOINT_C_LABL".  
	*/
		public String Name
		{
			get
			{
				return FFieldName; 
			}
		}

	/*! 
	\brief
		Return the data type of this subfield.  This may be one of DDFString,
		DDFInt, DDFFloat or DDFBinaryString.  The value is derived from the format
		string.  
	*/
		public DRAROVEL_DDFDataType DataType
		{
			get
			{
				return FDataType; 
			}
		}

	/*! 
	\brief
		Fetch the format string defining this field.  
	*/
		public String Format
		{
			get
			{
				return FFormatString; 
			}
		}

		/// <summary>
		/// Returns the data length of the subfield at the start of _sourceData and sets
		/// _consumedBytes, which may exceed the result by the terminator bytes it skips.
		/// </summary>
		internal int getDataLength(
                                            byte[] _sourceData,
                                            int _maxBytes,
                                            ref   int _consumedBytes
		                                    )
		{
			int lnextStarter = 0 ;
			var lleadSizeByteSet = true ;
			int lconsumedBytes = 0 ;
			int result;

			// Fixed width: the length is the format width clipped to _maxBytes, and exactly that
			// many bytes are consumed.
			if( !this.FFormatDelimeter )
			{
				if( this.FBytesAlreadyKnown > _maxBytes )
				{
					_consumedBytes = _maxBytes;
					return _maxBytes;
				}

				_consumedBytes=this.FBytesAlreadyKnown;
				return FBytesAlreadyKnown ;
			}

/* -------------------------------------------------------------------- */
/*      Otherwise search for a terminator of the indicated type.        */
/* -------------------------------------------------------------------- */
			lnextStarter = 0 ;
			lleadSizeByteSet = true ;
			lconsumedBytes = 0 ;
			result = 0;
			// On an empty source the result is 0 and _consumedBytes keeps its incoming value.
			if( LorlaRel.RTL.__Global.Length( _sourceData ) == 0 )
				return result ;

			// If the last two bytes within _maxBytes are a terminator followed by 0, the scan
			// looks for that two-byte pair; otherwise it stops at the first single terminator.
			if( _maxBytes > 1
			 && ( _sourceData[_maxBytes - 2] == this.FDataSubstChar
			   || _sourceData[_maxBytes - 2] == 30 )
			 && _sourceData[_maxBytes - 1] == 0  )
				lleadSizeByteSet = false ;

			while( lnextStarter < _maxBytes )
			{
				if( lleadSizeByteSet )
				{
					// Single-terminator mode: for [65,66,31] with _maxBytes 3 the scan stops at
					// index 2, giving length 2 and 3 consumed bytes.
					if (_sourceData[lnextStarter] == this.FDataSubstChar
					 || _sourceData[lnextStarter] == 30 )
						break ;
				}
				else
				{
					// Pair mode stops on the 0 byte, so the terminator before it is counted in the
					// length: [65,66,31,0] with _maxBytes 4 gives length 3 and 4 consumed.
					if( lnextStarter > 0
					 && ( _sourceData[lnextStarter-1] == this.FDataSubstChar
					   || _sourceData[lnextStarter-1] == 30 )
					 && _sourceData[lnextStarter] == 0 )
					{
						// A field terminator (30) right after the pair is consumed too, without
						// changing the returned length.
						if(lnextStarter+1 < _maxBytes
						&& _sourceData[lnextStarter+1] == 30 )
							++lconsumedBytes ;

						break;
					}
				}
				lnextStarter++;
			}

			// The +1 accounts for the terminator; when no terminator is found the length is
			// _maxBytes and _consumedBytes becomes _maxBytes+1.
			if( _maxBytes == 0 )
				_consumedBytes = lnextStarter+lconsumedBytes;
			else
				_consumedBytes = lnextStarter+lconsumedBytes + 1;

			result = lnextStarter ;

			return result;
		}

		protected override void doDestroy()
		{
			base.doDestroy();
		}
		
		/// <summary>
		/// Defaults describe a variable-length string subfield ended by byte 31 until SetFormat
		/// replaces them.
		/// </summary>
		public DRAROVEL_DDFSubfieldDefn( DRAROVEL_DDFModule _module )
		{
			FParentModule    =  _module     ;
			FFieldName       =  ""          ;
			FFormatDelimeter =  true        ;
			FBytesAlreadyKnown = 0          ;
			FDataSubstChar   = 31           ;
			FBinaryFormat    = DRAROVEL_DDFBinaryFormat.NotBinary ;
			FDataType        = DRAROVEL_DDFDataType.DDFString;
			FFormatString    = ""           ;
			FBufferSize      = 0            ;
			FBuffer          = null         ;
		}

	/*! 
	\brief
		Set the field name from the 4 character name.  
	*/

		public void SetName(String _newName) 
		{
			FFieldName = _newName;
		}
		/// <summary>
		/// Stores the format, then sets width, delimiting, data type and binary encoding from it;
		/// returns false for an unknown leading letter, leaving the format and any width already
		/// set.
		/// </summary>
		public bool SetFormat( String _pszFormat )
		{
			String  pszNext            ;

			pszNext            = null;

			FFormatString = _pszFormat;
			// A '(' as the second character means a width in parentheses starting at the third
			// character: "A(5)" gives a fixed width of 5, while "A(0)" or "A" stay delimited.
			if(LorlaRel.RTL.__Global.Length(FFormatString)>1 &&  FFormatString[__Global.StringFirst()+1] == '(')
			{
			   FBytesAlreadyKnown = ExtractIntWidth( 3, out pszNext );
			   FFormatDelimeter   = (FBytesAlreadyKnown == 0) ;
			}
			else
			{
			   FFormatDelimeter = true ;
			}
			switch( FFormatString[__Global.StringFirst()])
			{
				case 'A':
				case 'C':
					FDataType = DRAROVEL_DDFDataType.DDFString;
					break ;
				case 'R':
					FDataType = DRAROVEL_DDFDataType.DDFFloat;
					break ;
				case 'I':
				case 'S':
					FDataType = DRAROVEL_DDFDataType.DDFInt ;
					break ;
				case 'b':
				case 'B':
					// Binary subfields are always fixed width, overriding the value set above.
					FFormatDelimeter = false ;
					if( FFormatString[__Global.StringFirst()+1] == '(' )
					{
						// The parenthesised width is in bits: "B(16)" gives 2 bytes read as a
						// signed integer, and "B(40)" gives 5 bytes, which become a binary string.
						FBytesAlreadyKnown = this.ExtractIntWidth(3, out pszNext )/8 ;
						FBinaryFormat = DRAROVEL_DDFBinaryFormat.SInt ;
						if( FBytesAlreadyKnown < 5 )
							FDataType = DRAROVEL_DDFDataType.DDFInt;
						else
							FDataType = DRAROVEL_DDFDataType.DDFBinaryString ;
					}
					else
					{
						// Without parentheses the second character is a digit giving the encoding
						// (its code minus 48, the code of '0') and the third gives the byte width,
						// so "b24" means encoding 2 with 4 bytes.
						FBinaryFormat = (DRAROVEL_DDFBinaryFormat)(FFormatString[__Global.StringFirst()+1] - 48);
						FBytesAlreadyKnown = LorlaRel.RTL.__Global.StrToInt(new string(FFormatString[__Global.StringFirst()+2],1)) ;
						if (FBinaryFormat == DRAROVEL_DDFBinaryFormat.UInt
						 || FBinaryFormat == DRAROVEL_DDFBinaryFormat.SInt  )
							FDataType = DRAROVEL_DDFDataType.DDFInt;
						else
							FDataType = DRAROVEL_DDFDataType.DDFFloat;
					}
					break ;
				default:
					return false;
			}
			return true;
		}
		
	/*! 
	\brief
		Fetch the subfield data with stripping of formatting chars.  

		This method will return the passed raw data after any
		formatting characters have been applied, and report through
		_consumedBytes how many bytes of the source were used.
	
	\param _sourceData 
		The raw data for this record.  

	\return
		The return value is the formatted subfield data.  
	*/
		public byte[] GetStringData (
                                             byte[] _sourceData ,
                                             int _maxBytes ,
                                             ref int _consumedBytes
                                             )
		{
			// The text is the first nLength bytes; terminator bytes are counted in _consumedBytes
			// but not copied, except in the two-byte terminator case described in getDataLength.
			int nLength = getDataLength(_sourceData, _maxBytes, ref _consumedBytes);

			if ( this.FBufferSize < nLength + 1 )
			{
				this.FBuffer = null;
				this.FBufferSize = nLength + 1;
				LorlaRel.RTL.__Global.SetLength(ref FBuffer, FBufferSize);
			}
			FBuffer = LorlaRel.RTL.__Global.Copy(_sourceData,0,nLength);
			return FBuffer ;
		}
		
	/*! 
	\brief
		Return the subfield value as a floating point number.  
	*/
		public double GetFloatData (
                                         byte[] _sourceData ,
                                         int _maxBytes,
                                         ref int _consumedBytes 
                                        )
		{
			double result = 0 ;
			{
				double dfValue ;
				byte[]  auValue;
				int     iSrc ;
			
				auValue = null;
				iSrc = 0 ;
				dfValue = 0 ;
				LorlaRel.RTL.__Global.SetLength(ref auValue, 8);
				// The dispatch uses the format's first letter, so a format letter outside these
				// cases leaves the result 0 and _consumedBytes untouched.
				switch( FFormatString[__Global.StringFirst()] )
				{
					case 'A':
					case 'C':
					case 'I':
					case 'R':
					case 'S':
					{
						// Text formats are extracted by GetStringData, scanned into a string by
						// the parent module (up to 32767 characters) and parsed with Val.
						LorlaRel.RTL.__Global.Val( FParentModule.DDFScanString
							(   GetStringData (_sourceData, _maxBytes, ref _consumedBytes),
								0,
								32767)
								, ref dfValue, ref iSrc);

							break;

					}
					case 'b':
					case 'B':
					{
						// Binary subfields always consume their fixed width, even when the bounds
						// check below rejects them.
						_consumedBytes
							= this.FBytesAlreadyKnown ;

						// The width must fit the 8-byte scratch array, _maxBytes and the source;
						// otherwise the value is 0.
						if ( FBytesAlreadyKnown < 0
						  || FBytesAlreadyKnown > auValue.Length
						  || FBytesAlreadyKnown > _maxBytes
						  || FBytesAlreadyKnown > LorlaRel.RTL.__Global.Length( _sourceData ) )
						{
							dfValue = 0.0 ;
							break ;
						}
						
						// 'B' reverses the bytes, so on a little-endian host [0x01,0x02] becomes
						// [0x02,0x01] and reads as 258 (0x0102); 'b' data is read in host order.
						if ( FFormatString[__Global.StringFirst()] == 'B' )
						{
							int i ;
							int max_minus_1 = FBytesAlreadyKnown - 1;
							for (i = 0;i <= max_minus_1; ++i)
								auValue[FBytesAlreadyKnown - i - 1] =
										_sourceData[i];
						}
						else
							auValue = LorlaRel.RTL.__Global.Copy(_sourceData, 0,FBytesAlreadyKnown);

						// Only widths 1, 2 and 4 are decoded for integers and 4 and 8 for floats;
						// any other width yields 0.
						switch (FBinaryFormat)
						{
							case DRAROVEL_DDFBinaryFormat.UInt:
								if (this.FBytesAlreadyKnown == 1)
									dfValue = auValue[0];
								else if (this.FBytesAlreadyKnown == 2)
									dfValue = System.BitConverter.ToUInt16( auValue, 0);
								else if (this.FBytesAlreadyKnown == 4)
									dfValue = System.BitConverter.ToUInt32(auValue, 0);
								else
									dfValue = 0.0 ;
								break ;

							case DRAROVEL_DDFBinaryFormat.SInt:
								if (this.FBytesAlreadyKnown == 1)
									dfValue = unchecked((sbyte)auValue[0]);
								else if (this.FBytesAlreadyKnown == 2)
									dfValue = System.BitConverter.ToInt16( auValue, 0 );
								else if (this.FBytesAlreadyKnown == 4)
									dfValue = System.BitConverter.ToInt32(auValue, 0 );
								else
									dfValue = 0.0 ;
								break ;

							case DRAROVEL_DDFBinaryFormat.FloatReal:
								if (this.FBytesAlreadyKnown  == 4)
									dfValue = System.BitConverter.ToSingle(auValue, 0 );
                                else 
									if (this.FBytesAlreadyKnown  == 8)
										dfValue = System.BitConverter.ToDouble(auValue, 0 );
								else
									dfValue = 0.0 ;
								break ;

							case DRAROVEL_DDFBinaryFormat.NotBinary:
							case DRAROVEL_DDFBinaryFormat.NotBinary2:
							case DRAROVEL_DDFBinaryFormat.NotBinary3:
							case DRAROVEL_DDFBinaryFormat.NotBinary4:
								dfValue = 0.0 ;
								break ;
						}
					}
					break;
				}
				result = dfValue;
			}
			return result ;
		}
		
	/*! 
	\brief
		Return the subfield value as a signed integer.  
	*/
		public int GetIntData (
                                    byte[] _sourceData,
                                    int _maxBytes,
                                    ref int _consumedBytes
                                    )
		{
			byte[] auValue ;
			int iValue;

			{
				auValue = null ;
				iValue = 0;
				LorlaRel.RTL.__Global.SetLength(ref auValue, 8 );
				// Same dispatch as GetFloatData, but the text or binary value is produced as an
				// int.
				switch( FFormatString[__Global.StringFirst()] )
				{
					case 'A':
					case 'C':
					case 'I':
					case 'R':
					case 'S':
					{
						int icode=0;
						LorlaRel.RTL.__Global.Val( FParentModule.DDFScanString
							            ( GetStringData(_sourceData, _maxBytes, ref _consumedBytes),
							            0,
							            32767)
							            , ref iValue, ref icode);
						break;
					}
					case 'b':
					case 'B':
					{
						// As in GetFloatData, the fixed width is reported as consumed before the
						// bounds check.
						_consumedBytes = this.FBytesAlreadyKnown;
						if ( FBytesAlreadyKnown < 0
						  || FBytesAlreadyKnown > auValue.Length
						  || FBytesAlreadyKnown > _maxBytes
						  || FBytesAlreadyKnown > LorlaRel.RTL.__Global.Length( _sourceData ) )
						{
							iValue = 0 ;
							break ;
						}
						if ( FFormatString[__Global.StringFirst()] == 'B' )
						{
							int i ;
							int i_max_minus_1 = FBytesAlreadyKnown - 1 ;
							for( i=0;i<=i_max_minus_1;++i)
								auValue[FBytesAlreadyKnown-i-1] = _sourceData[i];
						}
						else
						{
							
							// For 'b' data the scratch array is resized to the width and filled in
							// source order.
							LorlaRel.RTL.__Global.SetLength<byte>(ref auValue, FBytesAlreadyKnown);
							LorlaRel.RTL.__Global.GisCopyMemory(
		                     _sourceData, 0, auValue, 0, FBytesAlreadyKnown);
						}
						switch( this.FBinaryFormat )
						{
							case DRAROVEL_DDFBinaryFormat.UInt:
								if (FBytesAlreadyKnown == 1)
									iValue = auValue[0];
								else if (FBytesAlreadyKnown == 2)
									iValue = System.BitConverter.ToUInt16( auValue, 0 );
								else if (FBytesAlreadyKnown == 4)
									iValue = (int)System.BitConverter.ToUInt32(auValue, 0 );
								else
									iValue = 0 ;
								break ;

							case DRAROVEL_DDFBinaryFormat.SInt:
								if (FBytesAlreadyKnown  == 1)
									iValue = unchecked((sbyte)auValue[0]);
								else if (FBytesAlreadyKnown == 2)
									iValue = System.BitConverter.ToInt16(auValue, 0 );
								else if (FBytesAlreadyKnown == 4)
									iValue = System.BitConverter.ToInt32(auValue, 0 );
								else
									iValue = 0 ;
								break ;

							// Float encodings are converted by a cast to int, which truncates
							// toward zero, so 3.7 becomes 3 and -3.7 becomes -3.
							case DRAROVEL_DDFBinaryFormat.FloatReal:
								if (FBytesAlreadyKnown  == 4)
									iValue = (int)System.BitConverter.ToSingle( auValue, 0 );
                                else
 								    if (FBytesAlreadyKnown  == 8)
										iValue = (int)System.BitConverter.ToDouble( auValue, 0 );
								else
									iValue = 0 ;
								break ;

							case DRAROVEL_DDFBinaryFormat.NotBinary:
							case DRAROVEL_DDFBinaryFormat.NotBinary2:
							case DRAROVEL_DDFBinaryFormat.NotBinary3:
							case DRAROVEL_DDFBinaryFormat.NotBinary4:
								iValue = 0 ;
								break ;
						}
                         break;
					}
				}
			}
			return iValue ;
		}

		/// <summary>
		/// Parses the width digits that begin at the 1-based position _starter in the format (3
		/// skips the type letter and '('), returning the number and, through _extracted, the copied
		/// text.
		/// </summary>
		private int ExtractIntWidth( int _starter,out String _extracted)
		{
			int ilen;
			int lstart = _starter + __Global.StringFirst() - 1;
			ilen=0;
			while(ilen < LorlaRel.RTL.__Global.StringLast(FFormatString)-lstart)
			{
				if (FFormatString[ lstart+ilen ] != ')')
					ilen++;
			}
			_extracted = LorlaRel.RTL.__Global.Copy(FFormatString,lstart, ilen );
			return LorlaRel.RTL.__Global.StrToInt(_extracted);
		}

		private int ExtractIntWidth2(out String _extracted)
		{
			int ilen;
			ilen=0;
			while(ilen < LorlaRel.RTL.__Global.Length(FFormatString))
			{
				if(FFormatString[__Global.StringFirst()+ilen]!= ')')
					ilen++;
			}
			_extracted=LorlaRel.RTL.__Global.Copy(FFormatString,__Global.StringFirst()+1,ilen);
			return LorlaRel.RTL.__Global.StrToInt(_extracted);

		}
	}
}
