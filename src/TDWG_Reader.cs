using System;

namespace LorlaRel.NDK
{
	[System.Runtime.InteropServices.StructLayout( System.Runtime.InteropServices.LayoutKind.Auto,
	CharSet = System.Runtime.InteropServices.CharSet.Auto )]
	internal partial class TDWG_Reader : LorlaRel.NDK.DRAROVEL_ObjectDisposable
	{
		#region Dwg headers sections

		/// <summary>
		///  Absolute path to the file to read.
		/// </summary>
		internal string fileName ;

		/// <summary>
		///  Dwg file stream.
		/// </summary>
		internal LorlaRel.NDK.TDWG_Bits    dwgData ;

		/// <summary>
		///  Dwg file compressed stream.
		/// </summary>
		internal LorlaRel.NDK.TDWG_Bits    dwgSstream ;

		/// <summary>
		///  Dwg file dwgVersion.
		/// </summary>
		internal uint dwgVersion ;

		/// <summary>
		///  Dwg file code page identifier.
		/// </summary>
		internal uint	dwgCodePage ;

		/// <summary>
		/// Dwg file variable list.
		/// </summary>
		internal LorlaRel.NDK.TDWG_Section[] dwgSections ;

		/// <summary>
		/// Dwg file section index and data.
		/// </summary>
		internal LorlaRel.NDK.TDWG_SectionInfo[] dwgSectionInfo ;

		/// <summary>
		/// Database entities list.
		/// </summary>
		internal LorlaRel.NDK.DRAROVEL_ObjectList dwgObjects ;

		/// <summary>
		/// Database entities handle references list.
		/// </summary>
		internal LorlaRel.NDK.DRAROVEL_ObjectList dwgObjectHandleRefs ;


		/// <summary>
		/// Currently processed entity object instance.
		/// </summary>
		internal LorlaRel.NDK.TDWG_Object dwgObj ;

		/// <summary>
		/// Detected layout list.
		/// </summary>
		internal LorlaRel.NDK.DRAROVEL_ObjectList dwgLayouts ;

		/// <summary>
		/// Database block headers list.
		/// </summary>
		internal LorlaRel.NDK.DRAROVEL_ObjectList dwgBlocks ;

		/// <summary>
		/// List of header variables.
		/// </summary>
		internal LorlaRel.NDK.TDWG_HeaderVariables dwgHdr ;


		/// <summary>
		/// Database classes list.
		/// </summary>
		internal LorlaRel.NDK.TDWG_Classes[] dwgClasses ;

		/// <summary>
		/// Units and scale transformation subroutine.
		/// </summary>
		internal LorlaRel.NDK.TDWG_Transformation dwgTransform ;

		/// <summary>
		/// External present layer.
		/// </summary>
		internal LorlaRel.NDK.DRAROVEL_LayerVector layer ;
		#endregion

		/// <summary>
		///  Index of a currently read paper space.
		/// </summary>
		internal int FLayOutIndex ;

		/// <summary>
		/// Check if drawing version is since specified value.
		/// </summary>
		/// <param name="_ver">version to test</param>
		/// <returns>T or F</returns>
		internal bool since( uint _ver )
		{
			return dwgVersion >= _ver ;
		}

		/// <summary>
		/// Check if drawing version is lower that the specified value.
		/// </summary>
		/// <param name="_ver">version to test</param>
		/// <returns>T or F</returns>
		internal bool pre( uint _ver )
		{
			return dwgVersion < _ver ;
		}

		/// <summary>
		/// Check if drawing version is before or equal specified value
		/// </summary>
		/// <param name="_ver">version to test</param>
		/// <returns>T or F</returns>
		internal bool untilv( uint _ver )
		{
			return dwgVersion <= _ver ;
		}

		/// <summary>
		/// Check if drawing version belongs to the range specified by firstVer and lastVer.
		/// </summary>
		/// <param name="_ver1">first version to test</param>
		/// <param name="_ver2">last version to test</param>
		/// <returns>T or F</returns>
		internal bool versions( uint _ver1 , uint _ver2 )
		{
			return ( dwgVersion >= _ver1 && dwgVersion <= _ver2 ) ;
		}

		/// <summary>
		/// Check if drawing version is the one specified by ver.
		/// </summary>
		/// <param name="_ver">version to test</param>
		/// <returns>T or F</returns>
		internal bool version( uint _ver )
		{
			return dwgVersion == _ver ;
		}

		/// <summary>
		/// Move pointer forward by specific amout of bits.
		/// </summary>
		/// <param name="_step">bits count</param>
		internal void refSkip( int _step )
		{
			int ibits = dwgData.bits + _step;
			// On the last byte, a move past bit 7 would index beyond the buffer, so the pointer
			// stays at bit 7 of that byte and later reads return data from that byte only.
			if( dwgData.offset >= (dwgData.count - 1) && ibits >  7)
			{
				//INFO: "Truncated" DWG file?
				dwgData.bits = 7 ;
				return ;
			}

			dwgData.bits   = (byte) ( ibits % 8 );
			// New position = old bits + step, split into whole bytes and a remainder; e.g. bits 5
			// plus a step of 8 gives 13, so the offset moves by 1 and bits stays 5.
			dwgData.offset = (uint ) ( dwgData.offset + LorlaRel.RTL.__Global.Trunc( ibits / ((double) 8 ) ) );
		}

  /// <summary>
  ///   Read next byte in chars stream.
  /// </summary>
  /// <remarks>
  ///   Default type in DWG, using a single bit to specify either 0 or 1. On
  ///   average, this requires 9/8 of a byte.
  /// </remarks>
  /// <returns>Next byte.</returns>
  internal byte readB()
  {
   byte Result ;

   // The mask picks the bit at position bits, counted from the most significant bit; e.g. bits 2
   // on 0x20 gives mask 0x20, shifted right by 5 to 1.
   Result = (byte)((dwgData.chain[ (int) dwgData.offset] &
     (0x80 >> dwgData.bits)) >> (7 - dwgData.bits)) ;
   refSkip( 1) ;

   return Result ;
  }

  /// <summary>
  ///   Read next 2 bits in chars stream.
  /// </summary>
  /// <remarks>
  ///   With a pair of bits, its possible to represent when a byte commonly used
  ///   to store a numeric value has the values 0, 1, or 256 (0x100).
  /// </remarks>
  /// <returns>Next word.</returns>
  internal uint readBS()
  {
   byte  lb ;
   uint  lus ;
   uint  Result ;

   lb = readBB() ;
   if( lb == 0 )
   {
    lus = readRS() ;
    Result = lus ;
    return Result ;
   }
   if( lb == 1 )
   {
    // The cast to byte keeps a negative readRC result from sign-extending; e.g. -1 becomes 255,
    // not 0xFFFFFFFF.
    lus = (byte)readRC() ;
    Result = lus ;
    return Result ;
   }
   if( lb == 2 )
   {
    Result = 0 ;
    return Result ;
   }
   Result = 256 ;
   return Result ;
  }

  /// <summary>
  ///   Read next double word in chars stream.
  /// </summary>
  /// <remarks>
  ///   With a pair of bits, its possible to represent when a word commonly used
  ///   to store a numeric value has the values 0, 1, or 256 (0x100).
  ///   A double word is stored in a 2-bit code followed by 0, 8, or 32 data bits.
  ///   The 2-bit code indicates how many data bits are present and their values.
  /// </remarks>
  /// <returns>Next double word.</returns>
  internal uint readBL()
  {
   byte  lb ;
   uint  lul ;
   uint  Result ;

   lb = readBB() ;
   if( lb == 0 )
   {
    lul = readRL() ;
    Result = lul ;
   }
   else if( lb == 1 )
   {
    // Masking keeps the single byte in the range 0..255, as in readBS.
    lul = (uint)(readRC() & 0xff);
    Result = lul ;
   }
   else if( lb == 2 )
   {
    Result = 0 ;
   }
   else
   {
    Result = 256 ;
   }

   return Result ;
  }

		/// <summary>
		/// Read next double in chars stream.
		/// </summary>
		/// <returns>next double</returns>
		internal double readBD()
		{
			double Result ;
			byte lb = readBB() ; 

			if( lb == 0 )  
				Result = readRD() ;
			else if( lb == 1 )
				Result = 1.0 ;
			else if( lb == 2 )
				Result = 0.0 ;
			else
				Result = Double.NaN ; //wrong BD format!

			return Result ;
		}

		/// <summary>
		/// Read next char in chars stream.
		/// </summary>
		/// <returns>next char</returns>
		internal sbyte readRC()
		{
			byte lc ;

			byte tmp = dwgData.chain[ (int) dwgData.offset] ;

			if( dwgData.bits == 0 )
        lc = tmp ;
   else
   {
    // When the stream is not byte aligned, the byte spans two source bytes: its high part comes
    // from the current byte shifted left by bits, its low part from the top bits of the next byte.
    lc = (byte) ( ((uint) tmp) << dwgData.bits ) ;
    // On the last byte there is no next byte, so the low bits stay zero and the read does not go
    // past the array.
    if( dwgData.offset < (dwgData.count - 1) ) 
    {
								 tmp = dwgData.chain[ (int) dwgData.offset + 1 ] ;
     lc |= (byte) (tmp >> ( 8 - dwgData.bits)) ;
    }
   }

			//skip 8 bits
			refSkip( 8 ) ;

			// The value is signed; callers that need 0..255 cast to byte or mask with 0xFF,
			// otherwise values at or above 0x80 come out negative.
			return (sbyte)lc ;
		}

		/// <summary>
		/// Read next double in chars stream.
		/// </summary>
		/// <returns>next double</returns>
		internal double readRD()
		{
	  int i ;
   byte[] la = new byte[8] ;
   double Result ;

			for( i = 0 ; i <= 7 ; i++ )
				la[i] = (byte) readRC() ;

			// BitConverter uses host byte order, so on a little-endian host the first byte in the
			// stream is the least significant.
			Result = BitConverter.ToDouble( la, 0 ) ;

			return Result ;
		}

		/// <summary>
		/// Read next counter in chars stream.
		/// </summary>
		/// <returns>next counter</returns>
		internal int readMC()
		{
   int i, r, n ;
   byte[] lc ;
   uint lui ;

   lc = new byte[5] ;
			r = 0 ;
			lui = 0 ;
			n = 0 ;

			// Reads at most four bytes, 7 data bits each, lowest group first; a set 0x80 bit means
			// another byte follows. In the final byte, 0x40 is the sign and only 6 value bits
			// remain. E.g. 0x81 0x01 gives 1 + (1 << 7) = 129, and a single 0x41 gives -1.
			for( i = 3 ; i >= 0 ; i-- ) 
    {
				lc[i] = (byte) readRC() ;
				if( ( lc[i] & 0x80 )  != 0 ) 
				{
					// Unset the continuation bit
					lc[i] = (byte) ( lc[i] & 0x7f ) ;
					lui |= (uint) lc[i] << n ;
					n += 7 ;
				}
				else
				{
					// Check if negative
					if( (uint) ( lc[i] & 0x40 ) > 0 ) 
					{
						r = 1 ;	// Negative

						// Unset the bit
						lc[i] = (byte) ( lc[i] & 0xbf ) ;
					}

					lui |= (uint) ( lc[i] << n ) ;

					if( r > 0 )
						return - Convert.ToInt32( lui ) ;
					else
						return (int) lui ;
				}
			} // for

			// If all four bytes carry the continuation bit, 0 is returned and the four bytes stay
			// consumed.
			return 0 ;
		}

		/// <summary>
		/// Read next modular short in chars stream.
		/// </summary>
		/// <returns>next modular short</returns>
		internal uint readMS()
		{
   int i, n ;
   uint[] ls ;
   uint Result ;

   ls = new uint[3] ;
			Result = 0 ;	// Default value
			n = 0 ;

			// Reads at most two 16-bit words, 15 data bits each, low word first; e.g. 0x8001 then
			// 0x0002 gives 1 | (2 << 15) = 65537.
			for( i = 1 ; i >= 0 ; i-- ) 
			{
				ls[i] = readRS() ;

				// Check continuation bit
				if( ( ls[i] & 0x8000 ) != 0 ) 
				{
      //Unset the 15th bit
      ls[i] = ls[i] & 0x7fff ;
					Result |= ( ls[i] << n) ;
				}
				else 
				{
					Result |= ls[i] << n ;
					return Result ;
				}
				n += 15 ;
			}

			// Two words that both carry the continuation bit give 0; both words stay consumed.
			Result = 0 ;
			return Result ;
		}

		/// <summary>
		/// Read next string in chars stream.
		/// </summary>
		/// <returns>next string</returns>
		internal string readTV()
		{
   int i, ll ;
   byte[] ls  = null ;
   string lt = "" ;

			ll = (int) readBS() ;
			if( ll <= 0 )
				return lt ;
			LorlaRel.RTL.__Global.SetLength( ref ls, ll ) ;

			for( i = 0 ; i <= ll - 1 ; i++ )
				ls[i] = (byte) readRC() ;

			// Detect last sign and check null termination
			if( ls[ll - 1] != 0 )
			{
				LorlaRel.RTL.__Global.SetLength( ref ls, ll+1 ) ;
				ls[ll] = 0 ;
			}

   // The result is trimmed, so leading and trailing blanks in the stored text are lost.
   lt = LorlaRel.RTL.__Global.Trim( __Global.ConvertAnsiString( ls ) );

			return lt ;
		}

		/// <summary>
		/// Read next variable unicode string in chars stream.
		/// </summary>
		/// <returns>next variable unicode string</returns>
		internal string readTU() 
		{
   int i, ll ;
   byte[] ls = null ;
   string lt = "" ;

			// The length counts 16-bit characters, not bytes.
			ll = (int) readBS() ;
			if( ll <= 0 )
				return lt ;

			LorlaRel.RTL.__Global.SetLength( ref ls, ll ) ;

			// Only the low byte of each character is kept; e.g. 0x0141 becomes 0x41.
			for( i = 0 ; i <= ll - 1 ; i++ )
				ls[i] = (byte) ( readRS() & 0xFF );

			// Detect last sign and check null termination
			if( ls[ll - 1] != 0 ) 
			{
				LorlaRel.RTL.__Global.SetLength( ref ls, ll+1 ) ;
				ls[ll] = 0 ;
			}

			lt = LorlaRel.RTL.__Global.Trim( __Global.ConvertAnsiString( ls ) );
  
			return lt ;
		}

		/// <summary>
		/// Read next bitthickness in chars stream.
		/// </summary>
		/// <returns>next bitthickness value</returns>
		internal double readBT()
		{
			double Result ;
			int lb = 0 ;
			// Before version 1015 there is no flag bit and the value is always a BD; a set flag
			// gives 0.0 with no further bits read.
			if( dwgData.version >= 1015 )
				lb = readB() ;

			// For R2000+, a bit double with default 0.0 is used instead
			if( lb > 0 )
				Result = 0.0 ;
			else
				Result = readBD() ;

			return Result ;
		}

  /// <summary>
  ///   Read next 2 double triplet in chars stream.
  /// </summary>
  /// <remarks>
  ///   A 3D point triplet with the default value (0.0, 0.0, 1.0). This
  ///   requires a 2-bit code followed by 0, 2, or 3 dd-bits.
  /// </remarks>
		internal void readBE( ref double _x, ref double _y, ref double _z )
		{
			byte lb ;

			// From version 1015 on, a set flag bit stands for (0, 0, 1) and no doubles follow;
			// before that, three BDs are always read.
			if( dwgData.version >= 1015 )
			{
				lb = readB() ;
				//Is this 3D point the default value (0.0, 0.0, 1.0)
				if( lb != 0 )
				{
					_x = 0.0F ;
					_y = 0.0F ;
					_z = 1.0F ;
				}
				else
				{
					_x = readBD() ;
					_y = readBD() ;
					_z = readBD() ;
				}
			}
			else
			{
				_x = readBD() ;
				_y = readBD() ;
				_z = readBD() ;
			}
		}

  /// <summary>
  ///   Read next default double triplet in chars stream.
  /// </summary>
  /// <remarks>
  ///   A default double that uses 2 bits to specify how many bytes, if any,
  ///   are to be taken as the default bytes, followed by 0 to 8 bytes.
  /// </remarks>
  /// <returns>Next default double.</returns>
  internal double readDD( double _def )
  {
   byte[] lb ;
   byte lc ;
   double Result ;

   lb = new byte[8] ;

			lc = readBB() ;
			switch( lc ) 
			{
				// Code 0 uses the default unchanged and reads no bytes.
				case 0 :	// 00 meaning unchanged
					Result = _def ;
					return Result ;

				case 3 :  // 11 no replacement bytes, data as is
					Result = readRD() ;
					return Result ;

     // The six bytes are stored as the two bytes at positions 4 and 5 first, then positions 0 to
     // 3; the top two bytes keep the default's values.
     case 2: //10  6 bytes replaced, the rest as in default
      Buffer.BlockCopy( System.BitConverter.GetBytes( _def ), 0, lb, 0, 8 ) ;
						lb[4] = (byte) readRC() ;
						lb[5] = (byte) readRC() ;
						lb[0] = (byte) readRC() ;
						lb[1] = (byte) readRC() ;
						lb[2] = (byte) readRC() ;
						lb[3] = (byte) readRC() ;
      Result = BitConverter.ToDouble( lb, 0 ) ;
      break;

     // Code 1 replaces the four lowest-addressed bytes of the default's in-memory form; on a
     // little-endian host, a default of 1.0 with bytes 01 00 00 00 becomes 1.0000000000000002.
     default : //01 4 bytes replaced, the rest as in default
      Buffer.BlockCopy( System.BitConverter.GetBytes( _def ), 0, lb, 0, 8 ) ;
						lb[0] = (byte) readRC() ;
						lb[1] = (byte) readRC() ;
						lb[2] = (byte) readRC() ;
						lb[3] = (byte) readRC() ;
      Result = BitConverter.ToDouble( lb, 0 ) ;
      break;
    }
				return Result ;
		}

  /// <summary>
  ///   Read next handle reference from chars stream.
  /// </summary>
  /// <remarks>
  ///   For handles (H) a single byte contains a 4 bit code and a 4 bit counter,
  ///   indicating how many value bytes follow.
  /// </remarks>
  /// <returns>Always 0.</returns>
  internal int readH( ref TDWG_Handle _handler )
		{
   byte[] lb ;
   int i ;

   lb = null ;

			// One byte holds the code in its high nibble and the byte count in its low nibble;
			// e.g. 0x51 gives code 5 with one value byte.
			_handler.code  = (byte) readRC() ;
			_handler.count = (byte) (_handler.code & 0x0f) ;
			_handler.code  = (byte) ( (_handler.code & 0xf0) >> 4 ) ;
			_handler.value = 0 ;

			if( _handler.count > 0 )
			{
				// The buffer has at least four bytes so that ToUInt32 can always read four; bytes
				// not filled stay zero.
				LorlaRel.RTL.__Global.SetLength( ref lb, LorlaRel.RTL.__Global.Max( (int) _handler.count, 4 ) );
				// Bytes are stored from the highest index down, so the first byte in the stream is
				// the most significant; e.g. count 2 with 0x01 0x02 gives 0x0102 on a
				// little-endian host.
				for( i = (int) _handler.count - 1 ; i >= 0 ; i-- )
					lb[i] = (byte) readRC() ;

				//This is the value to return if we do not have the object
				if( _handler.count > 4 )
					_handler.value = 0 ;
				else
					_handler.value = BitConverter.ToUInt32(lb,0) ;
			}

				return 0 ;
		}

  /// <summary>
  ///   Skip extended entity data.
  /// </summary>
  internal void readX()
  {
    uint lus ;
    TDWG_Handle lh ;
    uint la ;
    int i ;

    lh = default( TDWG_Handle ) ;
    la = 0 ;
    while( true )
    {
     lus = readBS() ;
     if( lus == 0 )
      break ;
     
     // A zero size ends the data, as does any size above 10210.
     if( lus > 10210 )
       break ;
     
     if( la == 0 )
       la = lus ;
     else
       la += lus ;
     
     readH( ref lh ) ;
     
     // la is the running total of block sizes, so this loop runs exactly lus times; e.g. sizes 5
     // then 3 skip bytes 0..4, then 5..7.
     for( i = (int) ( la - lus ) ; i <= (int) la - 1 ; i++ )
       readRC() ;
    }
  }

  /// <summary>
  ///   Read next 4 bit reference from chars stream.
  /// </summary>
  /// <remarks>
  ///   4 bits, consisting of a small number.
  /// </remarks>
  /// <returns>Next 4 bit value.</returns>
  internal sbyte read4BITS()
  {
   byte la ;

   byte tmp = dwgData.chain[ (int) dwgData.offset] ;

			// With bits 0 to 4 the whole nibble lies in the current byte; e.g. bits 2 uses mask
			// 0x3C and a right shift of 2.
			if( dwgData.bits  < 5 )
				la = (byte) ( ( tmp & ( 0xF0 >> dwgData.bits)) >>  (4 - dwgData.bits)) ;
			else 
			{
				// With bits 5 to 7 the nibble is split: 8 - bits bits come from the current byte,
				// moved up, and the rest from the top of the next byte; e.g. bits 6 takes two bits
				// from each byte.
				la = (byte) ( ( tmp & ( 0xF0 >> dwgData.bits)) << ( dwgData.bits - 4 )) ;
    if( dwgData.offset < ( dwgData.count - 1) )
    {
									  tmp = dwgData.chain[ (int) dwgData.offset + 1 ] ;
      la |= (byte) ( ( tmp & 0xE0 ) >>  (12 - dwgData.bits)) ;
    }
   }

    //skip 4 bits
			refSkip( 4 ) ;

			return (sbyte) la ;
		}

		/// <summary>
		/// (byte) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldB( ref byte _field )
		{
			_field = readB() ;
		}

		/// <summary>
		/// (BB) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldBB( ref byte _field )
		{
			_field = readBB() ;
		}

		/// <summary>
		/// (BS) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldBS( ref uint _field )
		{
			_field = readBS()	 ;
		}

		/// <summary>
		/// (BL) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldBL( ref uint _field )
		{
			_field = readBL() ;
		}

		/// <summary>
		/// (BD) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldBD( ref double _field )
		{
			_field = readBD() ;
		}

		/// <summary>
		/// (2BD) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fld2BD( ref LorlaRel.NDK.TDWG_2D _field )
		{
			_field.x = readBD() ;
			_field.y = readBD() ;
		}

		/// <summary>
		/// (3BD) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fld3BD( ref LorlaRel.NDK.TDWG_3D _field )
		{
			_field.x = readBD() ;
			_field.y = readBD() ;
			_field.z = readBD() ;
		}

		/// <summary>
		/// (4BD) for field definition
		/// </summary>
		/// <param name="_field"></param>
		/// <param name="_w">mode</param>
		internal void fld4BD( ref LorlaRel.NDK.TDWG_4D _field, byte _w )
		{
			_field.x = readBD() ;
			_field.y = readBD() ;
			_field.z = readBD() ;
			// The fourth value is read only when _w is nonzero; otherwise it is set to 0 and no
			// bits are read.
			if( _w == 0 )
				_field.w = 0.0 ;
			else
				_field.w = readBD() ;
		}

		/// <summary>
		/// (RC) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldRC( ref sbyte _field )
		{
			_field = readRC() ;
		}

		/// <summary>
		/// (RS) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldRS( ref uint _field )
		{
			_field = readRS() ;
		}

		/// <summary>
		/// (RD) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldRD( ref double _field )
		{
			_field = readRD() ;
		}

		/// <summary>
		/// (2RD) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fld2RD( ref LorlaRel.NDK.TDWG_2D _field )
		{
			_field.x = readRD() ;
			_field.y = readRD() ;
		}

		/// <summary>
		/// (2RD) Vector for field definition
		/// </summary>
		/// <param name="_field"></param>
		/// <param name="_count">count</param>
		internal void fld2RD_V( ref LorlaRel.NDK.TDWG_2D[] _field, uint _count )
		{
			// A zero count leaves _field as it was.
			if( _count > 0 )
			{
				LorlaRel.RTL.__Global.SetLength( ref _field, (int) _count ) ;
				for( int i = 0 ; i <= (int) _count - 1 ; i++ )
					fld2RD( ref _field[i] ) ;
			}
		}

		/// <summary>
		/// (T) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldT( ref string _field )
		{
			_field = readTV() ;
		}

		/// <summary>
		/// (TV) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldTV( ref string _field )
		{
			// From version 1021 on, text is read from the separate string stream; the main stream
			// is swapped back in the finally block, so its position is kept even if reading
			// throws. dwgSstream must be set before this point.
			if( since( 1021 ) )
			{
    TDWG_Bits la ;

				la = dwgData ;
				try
				{
					dwgData = dwgSstream ;
					_field = readTU();
				}
				finally
				{
					dwgData = la ;
				}
			}
			else 
			{
				_field = readTV() ;
			}
		}

		/// <summary>
		/// (BT) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldBT( ref double _field )
		{
			_field = readBT() ;
		}

		/// <summary>
		/// (BE) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldBE( ref LorlaRel.NDK.TDWG_3D _field )
		{
			readBE( ref _field.x, ref _field.y, ref _field.z ) ;
		}

		/// <summary>
		/// (DD) for field definition
		/// </summary>
		/// <param name="_field"></param>
		/// <param name="_def"></param>
		internal void fldDD( ref double _field, double _def )
		{
			_field = readDD( _def ) ;
		}

		/// <summary>
		/// (2DD) for field definition
		/// </summary>
		/// <param name="_field"></param>
		/// <param name="_def1"></param>
		/// <param name="_def2"></param>
		internal void fld2DD( ref LorlaRel.NDK.TDWG_2D _field, double _def1, double _def2 )
		{
			fldDD( ref _field.x, _def1 ) ;
			fldDD( ref _field.y, _def2 ) ;
		}

		/// <summary>
		/// (2DD) Vector for field definition
		/// </summary>
		/// <param name="_field"></param>
		/// <param name="_count">count</param>
		internal void fld2DD_V( ref LorlaRel.NDK.TDWG_2D[] _field, uint _count )
		{
			if( _count > 0 )
			{
				LorlaRel.RTL.__Global.SetLength( ref _field, (int) _count ) ;

				// The first point is raw; each later point is a DD using the previous point as its
				// default, so points must be decoded in order.
				fld2RD( ref _field[0] ) ;
				for( int i = 1 ; i <= (int) _count - 1 ; i++ )
					fld2DD( ref _field[ i ], _field[ i-1 ].x, _field[ i-1 ].y ) ;
			}
		}

		/// <summary>
		/// (CMC) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fldCMC( ref LorlaRel.NDK.TDWG_Color _field )
		{
			readCMC( ref _field ) ;
		}

		/// <summary>
		/// (H) for field definition
		/// </summary>
		/// <param name="_field"></param>
		/// <param name="_code"></param>
		internal void fldH( ref LorlaRel.NDK.TDWG_ObjectRef _field, int _code )
		{
			if( _code >= 0 )
				_field = decodeHandleRefWithCode( dwgObj, _code ) ;
			else
				_field = decodeHandleRef( dwgObj ) ;
		}

		/// <summary>
		/// (4BITS) for field definition
		/// </summary>
		/// <param name="_field"></param>
		internal void fld4BITS( ref sbyte _field )
		{
			_field = read4BITS() ;
		}

		/// <summary>
		/// Read dwg file dwgVersion.
		/// </summary>
		internal void readVersion()
		{
  string ls ;
			// The version is at the very start of the file, so the position is reset first.
			dwgData.bits   = 0 ;
			dwgData.offset = 0 ;

   ls = __Global.ConvertAnsiString( LorlaRel.RTL.__Global.Copy( dwgData.chain, 0, 6 ));
   // Characters 3 to 6 of the six-byte header are parsed as a number; anything non-numeric gives
   // 0, which Read rejects.
   dwgVersion = (uint) LorlaRel.RTL.__Global.StrToIntDef(
				LorlaRel.RTL.__Global.Copy( ls, 2 + __Global.StringFirst(), 4 ), 0 );
			// The stream keeps its own copy of the version for the readers that test
			// dwgData.version.
			dwgData.version = dwgVersion ;
		}

		/// <summary>
		/// Decode handle reference of an object.
		/// </summary>
		/// <param name="_obj">owner object</param>
		/// <returns>decoded handle reference or null</returns>
		internal TDWG_ObjectRef decodeHandleRef( TDWG_Object _obj )
		{
			TDWG_ObjectRef oref = new TDWG_ObjectRef() ;

			if( readH( ref oref.handleRef ) > 0 )
			{
				object tmp = oref ;
				__Global.FreeObject( ref tmp ) ;
				return null ;
			}

			oref.absoluteRef = oref.handleRef.value ;
			oref.obj = null ;

			// With no current object, which is the case while header variables are decoded, the
			// raw handle value is kept as absolute and relative codes are not applied.
			if( dwgObj == null )
			{
				dwgObjectHandleRefs.Add( oref ) ;
				return oref ;
			}

			oref.absoluteRef = 0 ;
			try
			{
				// Codes 6 and 8 point to the owner handle plus or minus 1, codes 10 and 12 to the
				// owner handle plus or minus the stored value, and any other code is absolute;
				// e.g. owner 0x20 with code 10 and value 3 gives 0x23.
				switch( oref.handleRef.code )
				{
					case 6 :
						oref.absoluteRef = toAbsoluteRef( (int) _obj.handle.value + 1 ) ;
						break ;
					case 8 :
						oref.absoluteRef = toAbsoluteRef( (int) _obj.handle.value - 1 ) ;
						break ;
					case 10 :
						oref.absoluteRef = toAbsoluteRef( (int) ( _obj.handle.value + oref.handleRef.value ) ) ;
						break ;
					case 12 :
						oref.absoluteRef = toAbsoluteRef( (int) ( _obj.handle.value - oref.handleRef.value ) ) ;
						break ;
					default :
						oref.absoluteRef = toAbsoluteRef( (int) oref.handleRef.value ) ;
						break ;
				}
			}
			catch( Exception )
			{
				// Any failure while computing the reference leaves it at 0, which resolveObjectRef
				// does not look up.
				oref.absoluteRef = 0 ;
			}

			// Every reference is kept so that resolveObjectRef can fill in obj once all objects
			// are loaded.
			dwgObjectHandleRefs.Add( oref ) ;
			return oref ;
		}

		/// <summary>
		/// Decode handle reference of an object with a expected code.
		/// </summary>
		/// <param name="_obj">owner object</param>
		/// <param name="_code">expected code</param>
		/// <returns>decoded handle reference or null</returns>
		internal TDWG_ObjectRef decodeHandleRefWithCode( TDWG_Object _obj, int _code )
		{
			return decodeHandleRef( _obj ) ;
		}

		/// <summary>
		/// Get first object owned by a block header.
		/// </summary>
		/// <param name="_hdr">block header</param>
		/// <returns>first owned object or null</returns>
		internal TDWG_Object getFirstOwnedObject( TDWG_Object _hdr )
		{
			TDWG_BlockHeader hdr = _hdr as TDWG_BlockHeader ;

			// For versions 1012 to 1015, a block's entities are the run of dwgObjects from
			// firstEntityHandle to lastEntityHandle; later versions keep an explicit list, with
			// hdr.it as the cursor.
			if( versions( 1012, 1015 ) )
			{
				if( hdr.firstEntityHandle != null )
					return hdr.firstEntityHandle.obj as TDWG_Object ;
				else
					return null ;
			}

			// The cursor lives in the block header, so only one walk over a given block can be in
			// progress at a time.
			hdr.it = 0 ;
			if( hdr.ownedObjectCount != 0 )
				return hdr.entities[0].obj as TDWG_Object ;
			else
				return null ;
		}

		/// <summary>
		/// Get next object owned by a block header.
		/// </summary>
		/// <param name="_hdr">block header</param>
		/// <param name="_current">current object</param>
		/// <returns>next owned object or null</returns>
		internal TDWG_Object getNextOwnedObject( TDWG_Object _hdr, TDWG_Object _current )
		{
			TDWG_BlockHeader hdr = _hdr as TDWG_BlockHeader ;

			if( versions( 1012, 1015 ) )
			{
				if( (object) _current == hdr.lastEntityHandle.obj )
					return null ;

				// Relies on each object's index being its position in dwgObjects; past the end the
				// walk stops.
				if( _current.index + 1 > (uint) ( dwgObjects.Count - 1 ) )
					return null ;

				return dwgObjects[ (int) ( _current.index + 1 ) ] as TDWG_Object ;
			}

			// The walk ends when the cursor reaches ownedObjectCount.
			hdr.it = hdr.it + 1 ;
			if( hdr.it == hdr.ownedObjectCount )
				return null ;
			else
				return hdr.entities[ (int) hdr.it ].obj as TDWG_Object ;
		}

		/// <summary>
		/// Get next object from the database.
		/// </summary>
		/// <param name="_current">current object</param>
		/// <returns>next object or null</returns>
		internal TDWG_Object getNextObject( TDWG_Object _current )
		{
			// Requires index to equal the position in dwgObjects; the last object has no
			// successor.
			if( _current.index + 1 > (uint) ( dwgObjects.Count - 1 ) )
				return null ;
			else
				return dwgObjects[ (int) ( _current.index + 1 ) ] as TDWG_Object ;
		}

		/// <summary>
		/// Decode header variables section.
		/// </summary>
		internal void decodeHeaderVariables()
		{
			uint lval = 0 ;

			// dwgObj is cleared so that header handles stay absolute; see decodeHandleRef.
			dwgObj = null ;
			dwgHdr = new TDWG_HeaderVariables() ;

			// Field order and version conditions must match the file exactly; a field read or
			// skipped wrongly shifts every field after it.
			fldBD( ref dwgHdr.UNKNOWN_0 ) ;
			fldBD( ref dwgHdr.UNKNOWN_1 ) ;
			fldBD( ref dwgHdr.UNKNOWN_2 ) ;
			fldBD( ref dwgHdr.UNKNOWN_3 ) ;
			fldTV( ref dwgHdr.UNKNOWN_4 ) ;
			fldTV( ref dwgHdr.UNKNOWN_5 ) ;
			fldTV( ref dwgHdr.UNKNOWN_6 ) ;
			fldTV( ref dwgHdr.UNKNOWN_7 ) ;
			fldBL( ref dwgHdr.UNKNOWN_8 ) ;
			fldBL( ref dwgHdr.UNKNOWN_9 ) ;
			if( versions( 1012, 1014 ) )
				fldBS( ref dwgHdr.UNKNOWN_10 ) ;
			if( pre( 1018 ) )
				fldH( ref dwgHdr.CURRVIEWPORTENTITYHDR, -1 ) ;
			fldB( ref dwgHdr.DIMASO ) ;
			fldB( ref dwgHdr.DIMSHO ) ;
			if( versions( 1012, 1014 ) )
				fldB( ref dwgHdr.DIMSAV ) ;
			fldB( ref dwgHdr.PLINEGEN ) ;
			fldB( ref dwgHdr.ORTHOMODE ) ;
			fldB( ref dwgHdr.REGENMODE ) ;
			fldB( ref dwgHdr.FILLMODE ) ;
			fldB( ref dwgHdr.QTEXTMODE ) ;
			fldB( ref dwgHdr.PSLTSCALE ) ;
			fldB( ref dwgHdr.LIMCHECK ) ;
			if( versions( 1012, 1014 ) )
				fldB( ref dwgHdr.BLIPMODE ) ;
			if( since( 1018 ) )
				fldB( ref dwgHdr.UNKNOWN_11 ) ;
			fldB( ref dwgHdr.USER_TIMER_ONOFF ) ;
			fldB( ref dwgHdr.SKPOLY ) ;
			fldB( ref dwgHdr.ANGDIR ) ;
			fldB( ref dwgHdr.SPLFRAME ) ;
			if( versions( 1012, 1014 ) )
			{
				fldB( ref dwgHdr.ATTREQ ) ;
				fldB( ref dwgHdr.ATTDIA ) ;
			}
			fldB( ref dwgHdr.MIRRTEXT ) ;
			fldB( ref dwgHdr.WORLDVIEW ) ;
			if( versions( 1012, 1014 ) )
				fldB( ref dwgHdr.WIREFRAME ) ;
			fldB( ref dwgHdr.TILEMODE ) ;
			fldB( ref dwgHdr.PLIMCHECK ) ;
			fldB( ref dwgHdr.VISRETAIN ) ;
			if( versions( 1012, 1014 ) )
				fldB( ref dwgHdr.DELOBJ ) ;
			fldB( ref dwgHdr.DISPSILH ) ;
			fldB( ref dwgHdr.PELLIPSE ) ;
			if( version( 1012 ) )
				fldBS( ref dwgHdr.SAVEIMAGES ) ;
			if( versions( 1014, 1015 ) )
				fldBS( ref dwgHdr.PROXYGRAPHICS ) ;
			if( versions( 1012, 1014 ) )
				fldBS( ref dwgHdr.DRAGMODE ) ;
			fldBS( ref dwgHdr.TREEDEPTH ) ;
			fldBS( ref dwgHdr.LUNITS ) ;
			fldBS( ref dwgHdr.LUPREC ) ;
			fldBS( ref dwgHdr.AUNITS ) ;
			fldBS( ref dwgHdr.AUPREC ) ;
			if( versions( 1012, 1014 ) )
				fldBS( ref dwgHdr.OSMODE ) ;
			fldBS( ref dwgHdr.ATTMODE ) ;
			if( versions( 1012, 1014 ) )
				fldBS( ref dwgHdr.COORDS ) ;
			fldBS( ref dwgHdr.PDMODE ) ;
			if( versions( 1012, 1014 ) )
				fldBS( ref dwgHdr.PICKSTYLE ) ;
			if( since( 1018 ) )
			{
				fldBL( ref dwgHdr.UNKNOWN_12 ) ;
				fldBL( ref dwgHdr.UNKNOWN_13 ) ;
				fldBL( ref dwgHdr.UNKNOWN_14 ) ;
				fldBL( ref dwgHdr.UNKNOWN_14b ) ;
			}
			fldBS( ref dwgHdr.USERI1 ) ;
			fldBS( ref dwgHdr.USERI2 ) ;
			fldBS( ref dwgHdr.USERI3 ) ;
			fldBS( ref dwgHdr.USERI4 ) ;
			fldBS( ref dwgHdr.USERI5 ) ;
			fldBS( ref dwgHdr.SPLINESEGS ) ;
			fldBS( ref dwgHdr.SURFU ) ;
			fldBS( ref dwgHdr.SURFV ) ;
			fldBS( ref dwgHdr.SURFTYPE ) ;
			fldBS( ref dwgHdr.SURFTAB1 ) ;
			fldBS( ref dwgHdr.SURFTAB2 ) ;
			fldBS( ref dwgHdr.SPLINETYPE ) ;
			fldBS( ref dwgHdr.SHADEDGE ) ;
			fldBS( ref dwgHdr.SHADEDIF ) ;
			fldBS( ref dwgHdr.UNITMODE ) ;
			fldBS( ref dwgHdr.MAXACTVP ) ;
			fldBS( ref dwgHdr.ISOLINES ) ;
			fldBS( ref dwgHdr.CMLJUST ) ;
			fldBS( ref dwgHdr.TEXTQLTY ) ;
			fldBD( ref dwgHdr.LTSCALE ) ;
			fldBD( ref dwgHdr.VTEXTSIZE ) ;
			fldBD( ref dwgHdr.TRACEWID ) ;
			fldBD( ref dwgHdr.SKETCHINC ) ;
			fldBD( ref dwgHdr.FILLETRAD ) ;
			fldBD( ref dwgHdr.THICKNESS ) ;
			fldBD( ref dwgHdr.ANGBASE ) ;
			fldBD( ref dwgHdr.PDSIZE ) ;
			fldBD( ref dwgHdr.PLINEWID ) ;
			fldBD( ref dwgHdr.USERR1 ) ;
			fldBD( ref dwgHdr.USERR2 ) ;
			fldBD( ref dwgHdr.USERR3 ) ;
			fldBD( ref dwgHdr.USERR4 ) ;
			fldBD( ref dwgHdr.USERR5 ) ;
			fldBD( ref dwgHdr.CHAMFERA ) ;
			fldBD( ref dwgHdr.CHAMFERB ) ;
			fldBD( ref dwgHdr.CHAMFERC ) ;
			fldBD( ref dwgHdr.CHAMFERD ) ;
			fldBD( ref dwgHdr.FACETRES ) ;
			fldBD( ref dwgHdr.CMLSCALE ) ;
			fldBD( ref dwgHdr.CELTSCALE ) ;
			fldTV( ref dwgHdr.MENUNAME ) ;
			fldBL( ref dwgHdr.TDCREATE_JULIAN_DAY ) ;
			fldBL( ref dwgHdr.TDCREATE_MILLISECONDS ) ;
			fldBL( ref dwgHdr.TDUPDATE_JULIAN_DAY ) ;
			fldBL( ref dwgHdr.TDUPDATE_MILLISECONDS ) ;
			if( since( 1018 ) )
			{
				fldBL( ref dwgHdr.UNKNOWN_15 ) ;
				fldBL( ref dwgHdr.UNKNOWN_16 ) ;
				fldBL( ref dwgHdr.UNKNOWN_17 ) ;
			}
			fldBL( ref dwgHdr.TDINDWG_DAYS ) ;
			fldBL( ref dwgHdr.TDINDWG_MILLISECONDS ) ;
			fldBL( ref dwgHdr.TDUSRTIMER_DAYS ) ;
			fldBL( ref dwgHdr.TDUSRTIMER_MILLISECONDS ) ;
			fldCMC( ref dwgHdr.CECOLOR ) ;
			// Version 1021 alone has three bytes here that are read and discarded.
			if( version( 1021 ) )
			{
				readRC() ;
				readRC() ;
				readRC() ;
			}
			if( pre( 1021 ) )
			{
				fldH( ref dwgHdr.HANDSEED, -1 ) ;
				fldH( ref dwgHdr.CLAYER, -1 ) ;
				fldH( ref dwgHdr.TEXTSTYLE, -1 ) ;
				fldH( ref dwgHdr.CELTYPE, -1 ) ;
				fldH( ref dwgHdr.DIMSTYLE, -1 ) ;
				fldH( ref dwgHdr.CMLSTYLE, -1 ) ;
			}
			if( since( 1015 ) )
				fldBD( ref dwgHdr.PSVPSCALE ) ;
			fld3BD( ref dwgHdr.INSBASE_PSPACE ) ;
			fld3BD( ref dwgHdr.EXTMIN_PSPACE ) ;
			fld3BD( ref dwgHdr.EXTMAX_PSPACE ) ;
			fld2RD( ref dwgHdr.LIMMIN_PSPACE ) ;
			fld2RD( ref dwgHdr.LIMMAX_PSPACE ) ;
			fldBD( ref dwgHdr.ELEVATION_PSPACE ) ;
			fld3BD( ref dwgHdr.UCSORG_PSPACE ) ;
			fld3BD( ref dwgHdr.UCSXDIR_PSPACE ) ;
			fld3BD( ref dwgHdr.UCSYDIR_PSPACE ) ;
			if( pre( 1021 ) )
				fldH( ref dwgHdr.UCSNAME_PSPACE, -1 ) ;
			if( since( 1015 ) )
			{
				if( pre( 1021 ) )
					fldH( ref dwgHdr.PUCSBASE, -1 ) ;
				fldBS( ref dwgHdr.PUCSORTHOVIEW ) ;
				if( pre( 1021 ) )
					fldH( ref dwgHdr.PUCSORTHOREF, -1 ) ;
				fld3BD( ref dwgHdr.PUCSORGTOP ) ;
				fld3BD( ref dwgHdr.PUCSORGBOTTOM ) ;
				fld3BD( ref dwgHdr.PUCSORGLEFT ) ;
				fld3BD( ref dwgHdr.PUCSORGRIGHT ) ;
				fld3BD( ref dwgHdr.PUCSORGFRONT ) ;
				fld3BD( ref dwgHdr.PUCSORGBACK ) ;
			}
			fld3BD( ref dwgHdr.INSBASE_MSPACE ) ;
			fld3BD( ref dwgHdr.EXTMIN_MSPACE ) ;
			fld3BD( ref dwgHdr.EXTMAX_MSPACE ) ;
			fld2RD( ref dwgHdr.LIMMIN_MSPACE ) ;
			fld2RD( ref dwgHdr.LIMMAX_MSPACE ) ;
			fldBD( ref dwgHdr.ELEVATION_MSPACE ) ;
			fld3BD( ref dwgHdr.UCSORG_MSPACE ) ;
			fld3BD( ref dwgHdr.UCSXDIR_MSPACE ) ;
			fld3BD( ref dwgHdr.UCSYDIR_MSPACE ) ;
			if( pre( 1021 ) )
				fldH( ref dwgHdr.UCSNAME_MSPACE, -1 ) ;
			if( since( 1015 ) )
			{
				if( pre( 1021 ) )
					fldH( ref dwgHdr.UCSBASE, -1 ) ;
				fldBS( ref dwgHdr.UCSORTHOVIEW ) ;
				if( pre( 1021 ) )
					fldH( ref dwgHdr.UCSORTHOREF, -1 ) ;
				fld3BD( ref dwgHdr.UCSORGTOP ) ;
				fld3BD( ref dwgHdr.UCSORGBOTTOM ) ;
				fld3BD( ref dwgHdr.UCSORGLEFT ) ;
				fld3BD( ref dwgHdr.UCSORGRIGHT ) ;
				fld3BD( ref dwgHdr.UCSORGFRONT ) ;
				fld3BD( ref dwgHdr.UCSORGBACK ) ;
				fldTV( ref dwgHdr.DIMPOST ) ;
				fldTV( ref dwgHdr.DIMAPOST ) ;
			}
			if( versions( 1012, 1014 ) )
			{
				fldB( ref dwgHdr.DIMTOL ) ;
				fldB( ref dwgHdr.DIMLIM ) ;
				fldB( ref dwgHdr.DIMTIH ) ;
				fldB( ref dwgHdr.DIMTOH ) ;
				fldB( ref dwgHdr.DIMSE1 ) ;
				fldB( ref dwgHdr.DIMSE2 ) ;
				fldB( ref dwgHdr.DIMALT ) ;
				fldB( ref dwgHdr.DIMTOFL ) ;
				fldB( ref dwgHdr.DIMSAH ) ;
				fldB( ref dwgHdr.DIMTIX ) ;
				fldB( ref dwgHdr.DIMSOXD ) ;
				fldRC( ref dwgHdr.DIMALTD ) ;
				fldRC( ref dwgHdr.DIMZIN ) ;
				fldB( ref dwgHdr.DIMSD1 ) ;
				fldB( ref dwgHdr.DIMSD2 ) ;
				fldRC( ref dwgHdr.DIMTOLJ ) ;
				fldRC( ref dwgHdr.DIMJUST ) ;
				fldRC( ref dwgHdr.DIMFIT ) ;
				fldB( ref dwgHdr.DIMUPT ) ;
				fldRC( ref dwgHdr.DIMTZIN ) ;
				fldRC( ref dwgHdr.DIMMALTZ ) ;
				fldRC( ref dwgHdr.DIMMALTTZ ) ;
				fldRC( ref dwgHdr.DIMTAD ) ;
				fldBS( ref dwgHdr.DIMUNIT ) ;
				fldBS( ref dwgHdr.DIMAUNIT ) ;
				fldBS( ref dwgHdr.DIMDEC ) ;
				fldBS( ref dwgHdr.DIMTDEC ) ;
				fldBS( ref dwgHdr.DIMALTU ) ;
				fldBS( ref dwgHdr.DIMALTTD ) ;
				fldH( ref dwgHdr.DIMTXSTY, -1 ) ;
			}
			fldBD( ref dwgHdr.DIMSCALE ) ;
			fldBD( ref dwgHdr.DIMASZ ) ;
			fldBD( ref dwgHdr.DIMEXO ) ;
			fldBD( ref dwgHdr.DIMDLI ) ;
			fldBD( ref dwgHdr.DIMEXE ) ;
			fldBD( ref dwgHdr.DIMRND ) ;
			fldBD( ref dwgHdr.DIMDLE ) ;
			fldBD( ref dwgHdr.DIMMTP ) ;
			fldBD( ref dwgHdr.DIMMTM ) ;
			if( since( 1021 ) )
			{
				fldBD( ref dwgHdr.DIMFXL ) ;
				fldBD( ref dwgHdr.DIMJOGANG ) ;
				fldBS( ref dwgHdr.DIMTFILL ) ;
				fldCMC( ref dwgHdr.DIMTFILLCLR ) ;
			}
			if( since( 1015 ) )
			{
				fldB( ref dwgHdr.DIMTOL ) ;
				fldB( ref dwgHdr.DIMLIM ) ;
				fldB( ref dwgHdr.DIMTIH ) ;
				fldB( ref dwgHdr.DIMTOH ) ;
				fldB( ref dwgHdr.DIMSE1 ) ;
				fldB( ref dwgHdr.DIMSE2 ) ;
				// From version 1015 on, these values are stored as BS but kept in the sbyte fields
				// used by the older RC layout, so values above 127 wrap to negative.
				fldBS( ref lval ) ;
				dwgHdr.DIMTAD = (sbyte) lval ;
				fldBS( ref lval ) ;
				dwgHdr.DIMZIN = (sbyte) lval ;
				fldBS( ref dwgHdr.DIMAZIN ) ;
			}
			if( since( 1021 ) )
				fldBS( ref dwgHdr.DIMARCSYM ) ;
			fldBD( ref dwgHdr.DIMTXT ) ;
			fldBD( ref dwgHdr.DIMCEN ) ;
			fldBD( ref dwgHdr.DIMTSZ ) ;
			fldBD( ref dwgHdr.DIMALTF ) ;
			fldBD( ref dwgHdr.DIMLFAC ) ;
			fldBD( ref dwgHdr.DIMTVP ) ;
			fldBD( ref dwgHdr.DIMTFAC ) ;
			fldBD( ref dwgHdr.DIMGAP ) ;
			if( versions( 1012, 1014 ) )
			{
				fldT( ref dwgHdr.DIMPOST_T ) ;
				fldT( ref dwgHdr.DIMAPOST_T ) ;
				fldT( ref dwgHdr.DIMBLK_T ) ;
				fldT( ref dwgHdr.DIMBLK1_T ) ;
				fldT( ref dwgHdr.DIMBLK2_T ) ;
			}
			if( since( 1015 ) )
			{
				fldBD( ref dwgHdr.DIMALTRND ) ;
				fldB( ref dwgHdr.DIMALT ) ;
				fldBS( ref lval ) ;
				dwgHdr.DIMALTD = (sbyte) lval ;
				fldB( ref dwgHdr.DIMTOFL ) ;
				fldB( ref dwgHdr.DIMSAH ) ;
				fldB( ref dwgHdr.DIMTIX ) ;
				fldB( ref dwgHdr.DIMSOXD ) ;
			}
			fldCMC( ref dwgHdr.DIMCLRD ) ;
			fldCMC( ref dwgHdr.DIMCLRE ) ;
			fldCMC( ref dwgHdr.DIMCLRT ) ;
			if( since( 1015 ) )
			{
				fldBS( ref dwgHdr.DIMADEC ) ;
				fldBS( ref dwgHdr.DIMDEC ) ;
				fldBS( ref dwgHdr.DIMALTU ) ;
				fldBS( ref dwgHdr.DIMALTTD ) ;
				fldBS( ref dwgHdr.DIMAUNIT ) ;
				fldBS( ref dwgHdr.DIMFRAC ) ;
				fldBS( ref dwgHdr.DIMLUNIT ) ;
				fldBS( ref dwgHdr.DIMDSEP ) ;
				fldBS( ref dwgHdr.DIMTMOVE ) ;
				fldBS( ref lval ) ;
				dwgHdr.DIMJUST = (sbyte) lval ;
				fldBS( ref lval ) ;
				dwgHdr.DIMJUST = (sbyte) lval ;
				fldB( ref dwgHdr.DIMSD1 ) ;
				fldB( ref dwgHdr.DIMSD2 ) ;
				fldBS( ref lval ) ;
				dwgHdr.DIMTOLJ = (sbyte) lval ;
				fldBS( ref lval ) ;
				dwgHdr.DIMTZIN = (sbyte) lval ;
				fldBS( ref dwgHdr.DIMALTZ ) ;
				fldBS( ref dwgHdr.DIMALTTZ ) ;
				fldB( ref dwgHdr.DIMUPT ) ;
				fldBS( ref dwgHdr.DIMATFIT ) ;
			}
			if( since( 1021 ) )
				fldB( ref dwgHdr.DIMFXLON ) ;
			if( since( 1015 ) && pre( 1021 ) )
			{
				fldH( ref dwgHdr.DIMTXTSTY, -1 ) ;
				fldH( ref dwgHdr.DIMLDRBLK, -1 ) ;
				fldH( ref dwgHdr.DIMBLK, -1 ) ;
				fldH( ref dwgHdr.DIMBLK1, -1 ) ;
				fldH( ref dwgHdr.DIMBLK2, -1 ) ;
			}
			if( since( 1021 ) && pre( 1021 ) )
			{
				fldH( ref dwgHdr.DIMLTYPE, -1 ) ;
				fldH( ref dwgHdr.DIMLTEX1, -1 ) ;
				fldH( ref dwgHdr.DIMLTEX2, -1 ) ;
			}
			if( since( 1015 ) )
			{
				fldBS( ref dwgHdr.DIMLWD ) ;
				fldBS( ref dwgHdr.DIMLWE ) ;
			}
			if( pre( 1021 ) )
			{
				fldH( ref dwgHdr.BLOCK_CONTROL_OBJECT, -1 ) ;
				fldH( ref dwgHdr.LAYER_CONTROL_OBJECT, -1 ) ;
				fldH( ref dwgHdr.STYLE_CONTROL_OBJECT, -1 ) ;
				fldH( ref dwgHdr.LINETYPE_CONTROL_OBJECT, -1 ) ;
				fldH( ref dwgHdr.VIEW_CONTROL_OBJECT, -1 ) ;
				fldH( ref dwgHdr.UCS_CONTROL_OBJECT, -1 ) ;
				fldH( ref dwgHdr.VPORT_CONTROL_OBJECT, -1 ) ;
				fldH( ref dwgHdr.APPID_CONTROL_OBJECT, -1 ) ;
				fldH( ref dwgHdr.DIMSTYLE_CONTROL_OBJECT, -1 ) ;
			}
			if( versions( 1012, 1015 ) )
				fldH( ref dwgHdr.VIEWPORT_ENT_HDR_CTRL, -1 ) ;
			if( pre( 1021 ) )
			{
				fldH( ref dwgHdr.DICTIONARY_ACAD_GROUP, -1 ) ;
				fldH( ref dwgHdr.DIC_ACAD_MLINESTYLE, -1 ) ;
				fldH( ref dwgHdr.DIC_NAMED_OBJECTS, -1 ) ;
			}
			if( since( 1015 ) )
			{
				fldBS( ref dwgHdr.UNKNOWN_18 ) ;
				fldBS( ref dwgHdr.UNKNOWN_19 ) ;
				fldTV( ref dwgHdr.HYPERLINKBASE ) ;
				fldTV( ref dwgHdr.STYLESHEET ) ;
				if( pre( 1021 ) )
				{
					fldH( ref dwgHdr.DICTIONARY_LAYOUTS, -1 ) ;
					fldH( ref dwgHdr.DICTIONARY_PLOTSETTINGS, -1 ) ;
					fldH( ref dwgHdr.DICTIONARY_PLOTSTYLES, -1 ) ;
				}
			}
			if( since( 1018 ) && pre( 1021 ) )
			{
				fldH( ref dwgHdr.DICTIONARY_MATERIALS, -1 ) ;
				fldH( ref dwgHdr.DICTIONARY_COLORS, -1 ) ;
			}
			if( since( 1021 ) && pre( 1021 ) )
				fldH( ref dwgHdr.DICTIONARY_VISUALSTYLE, -1 ) ;
			if( since( 1015 ) )
			{
				fldBL( ref dwgHdr.FLAGS ) ;
				fldBS( ref dwgHdr.INSUNITS ) ;
				fldBS( ref dwgHdr.CEPSNTYPE ) ;
				if( ( dwgHdr.CEPSNTYPE == 3 ) && pre( 1021 ) )
					fldH( ref dwgHdr.CPSNID, -1 ) ;
				fldTV( ref dwgHdr.FINGERPRINTGUID ) ;
				fldTV( ref dwgHdr.VERSIONGUID ) ;
			}
			if( since( 1018 ) )
			{
				fldRC( ref dwgHdr.SORTENTS ) ;
				fldRC( ref dwgHdr.IDEXCTL ) ;
				fldRC( ref dwgHdr.HIDETEXT ) ;
				fldRC( ref dwgHdr.XCLIPFRAME ) ;
				fldRC( ref dwgHdr.DIMASSOC ) ;
				fldRC( ref dwgHdr.HALOGAP ) ;
				fldBS( ref dwgHdr.OBSCUREDCOLOR ) ;
				fldBS( ref dwgHdr.INTERSECTIONCOLOR ) ;
				fldRC( ref dwgHdr.OBSCUREDLTYPE ) ;
				fldRC( ref dwgHdr.INTERSECTIONDISPLAY ) ;
				fldTV( ref dwgHdr.PROJECTNAME ) ;
			}
			if( pre( 1021 ) )
			{
				fldH( ref dwgHdr.BLOCK_RECORD_PAPER_SPACE, -1 ) ;
				fldH( ref dwgHdr.BLOCK_RECORD_MODEL_SPACE, -1 ) ;
				fldH( ref dwgHdr.LTYPE_BYLAYER, -1 ) ;
				fldH( ref dwgHdr.LTYPE_BYBLOCK, -1 ) ;
				fldH( ref dwgHdr.LTYPE_CONTINUOUS, -1 ) ;
			}
			if( since( 1021 ) )
			{
				fldB( ref dwgHdr.CAMERADISPLAY ) ;
				fldBL( ref dwgHdr.UNKNOWN_21 ) ;
				fldBL( ref dwgHdr.UNKNOWN_22 ) ;
				fldBD( ref dwgHdr.UNKNOWN_23 ) ;
				fldBD( ref dwgHdr.STEPSPERSEC ) ;
				fldBD( ref dwgHdr.STEPSIZE ) ;
				fldBD( ref dwgHdr.DWF3DPREC ) ;
				fldBD( ref dwgHdr.LENSLENGTH ) ;
				fldBD( ref dwgHdr.CAMERAHEIGHT ) ;
				fldRC( ref dwgHdr.SOLIDHIST ) ;
				fldRC( ref dwgHdr.SHOWHIST ) ;
				fldBD( ref dwgHdr.PSOLWIDTH ) ;
				fldBD( ref dwgHdr.PSOLHEIGHT ) ;
				fldBD( ref dwgHdr.LOFTANG1 ) ;
				fldBD( ref dwgHdr.LOFTANG2 ) ;
				fldBD( ref dwgHdr.LOFTMAG1 ) ;
				fldBD( ref dwgHdr.LOFTMAG2 ) ;
				fldBS( ref dwgHdr.LOFTPARAM ) ;
				fldRC( ref dwgHdr.LOFTNORMALS ) ;
				fldBD( ref dwgHdr.LATITUDE ) ;
				fldBD( ref dwgHdr.LONGITUDE ) ;
				fldBD( ref dwgHdr.NORTHDIRECTION ) ;
				fldBL( ref dwgHdr.TIMEZONE ) ;
				fldRC( ref dwgHdr.LIGHTGLYPHDISPLAY ) ;
				fldRC( ref dwgHdr.TILEMODELIGHTSYNCH ) ;
				fldRC( ref dwgHdr.DWFFRAME ) ;
				fldRC( ref dwgHdr.DGNFRAME ) ;
				fldB( ref dwgHdr.UNKNOWN_47 ) ;
				fldCMC( ref dwgHdr.INTERFERECOLOR ) ;
				if( pre( 1021 ) )
				{
					fldH( ref dwgHdr.INTERFEREOBJVS, -1 ) ;
					fldH( ref dwgHdr.INTERFEREVPVS, -1 ) ;
					fldH( ref dwgHdr.DRAGVS, -1 ) ;
				}
				fldRC( ref dwgHdr.CSHADOW ) ;
				fldBD( ref dwgHdr.UNKNOWN_53 ) ;
			}
			if( versions( 1014, 1018 ) )
			{
				fldBS( ref dwgHdr.UNKNOWN_54 ) ;
				fldBS( ref dwgHdr.UNKNOWN_55 ) ;
				fldBS( ref dwgHdr.UNKNOWN_56 ) ;
				fldBS( ref dwgHdr.UNKNOWN_57 ) ;
			}
			// The trailing check value is read only before version 1021.
			if( pre( 1021 ) )
				fldRS( ref dwgHdr.CRC ) ;
		}

		/// <summary>
		/// Resolve all collected handle references into objects.
		/// </summary>
		internal void resolveObjectRef()
		{
			int            i ;
			uint           lastRef ;
			object         lastObj ;
			TDWG_ObjectRef oref ;

			// The cache below saves searches only when the sort puts equal absoluteRef values next
			// to each other.
			dwgObjectHandleRefs.Sort( new LorlaRel.RTL.TListSortCompare( __Global.doSortRef ) ) ;

			// Because lastRef starts at 0 with lastObj null, references with absoluteRef 0 get a
			// null obj without any search.
			lastRef = 0 ;
			lastObj = null ;
			for( i = 0 ; i <= dwgObjectHandleRefs.Count - 1 ; i++ )
			{
				oref = dwgObjectHandleRefs[i] as TDWG_ObjectRef ;
				if( oref.absoluteRef == lastRef )
					oref.obj = lastObj ;
				else
				{
					resolveHandle( oref ) ;
					lastRef = oref.absoluteRef ;
					lastObj = oref.obj ;
				}
			}
		}

		/// <summary>
		/// Find an object by its absolute handle.
		/// </summary>
		/// <param name="_oref">reference to resolve</param>
		internal void resolveHandle( TDWG_ObjectRef _oref )
		{
			int    lo, hi, mid ;
			object obj ;

			// The binary search requires dwgObjects to be sorted ascending by handle.value; when
			// no handle matches, _oref.obj is left unchanged.
			lo = 0 ;
			hi = dwgObjects.Count - 1 ;
			while( lo <= hi )
			{
				mid = ( hi + lo ) / 2 ;
				obj = dwgObjects[ mid ] ;
				if( ( obj as TDWG_Object ).handle.value < _oref.absoluteRef )
					lo = mid + 1 ;
				else if( ( obj as TDWG_Object ).handle.value > _oref.absoluteRef )
					hi = mid - 1 ;
				else
				{
					_oref.obj = obj ;
					return ;
				}
			}
		}

		/// <summary>
		/// Read literal length of a compressed stream.
		/// </summary>
		/// <param name="_opcode">opcode if present</param>
		/// <returns>literal length</returns>
		internal int readLiteralLength( ref byte _opcode )
		{
			int  total ;
			byte lb ;

			lb = (byte) readRC() ;
			_opcode = 0 ;

			// Bytes 1 to 15 give a literal length of byte + 3; e.g. 0x05 gives 8.
			if( ( lb >= 1 ) && ( lb <= 15 ) )
				return lb + 3 ;

			// Bytes from 0x10 up are not a length: the byte goes back to the caller as the next
			// opcode and the literal length is 0.
			if( lb != 0 )
			{
				if( ( lb & 0xF0 ) != 0 )
					_opcode = lb ;
				return 0 ;
			}

			// A zero byte starts an extended length: 15, plus 255 for each further zero byte, plus
			// the final nonzero byte, plus 3; e.g. 00 00 07 gives 15 + 255 + 7 + 3 = 280.
			total = 15 ;
			lb = (byte) readRC() ;
			while( lb == 0 )
			{
				total += 255 ;
				lb = (byte) readRC() ;
			}

			return total + lb + 3 ;
		}

		/// <summary>
		/// Read long compression offset.
		/// </summary>
		/// <returns>offset</returns>
		internal int readLongCompressionOffset()
		{
			int  total = 0 ;
			byte lb ;

			// A nonzero first byte is the offset itself; a zero starts a run worth 255 for that
			// zero and each further zero, plus the final byte; e.g. 00 00 04 gives 514.
			lb = (byte) readRC() ;
			if( lb == 0 )
			{
				total = 255 ;
				lb = (byte) readRC() ;
				while( lb == 0 )
				{
					total += 255 ;
					lb = (byte) readRC() ;
				}
			}

			return total + lb ;
		}

		/// <summary>
		/// Search for a 16 bytes sentinel and position the stream after it.
		/// </summary>
		/// <param name="_data">stream</param>
		/// <param name="_sentinel">sentinel to find</param>
		/// <returns>-1 if found, 0 otherwise</returns>
		internal int bitSearchSentinel( ref TDWG_Bits _data, byte[] _sentinel )
		{
			int i, j ;

			// The search compares whole bytes from the start of the chain and ignores the current
			// offset and bits; if the stream is shorter than 16 bytes, no search is done and 0 is
			// returned.
			for( i = 0 ; i <= (int) _data.count - 16 ; i++ )
			{
				for( j = 0 ; j <= 15 ; j++ )
				{
					if( _data.chain[ i + j ] != _sentinel[ j ] )
						break ;
				}

				if( j == 16 )
				{
					// On a match the stream is left byte aligned just past the first occurrence of
					// the sentinel.
					_data.offset = (uint) ( i + j ) ;
					_data.bits   = 0 ;
					return -1 ;
				}
			}

			return 0 ;
		}

		/// <summary>
		/// Read and decompress a R2004 section.
		/// </summary>
		/// <param name="_dataOut">decompressed data</param>
		/// <param name="_section">section type</param>
		/// <returns>0 on success, 1 otherwise</returns>
		internal int readCompressedSection( ref TDWG_Bits _dataOut, uint _section )
		{
			TDWG_SectionInfo           info ;
			T_encrypted_section_header hdr ;
			byte[]                     buf ;
			uint                       address ;
			uint                       mask ;
			uint                       size ;
			bool                       found ;
			int                        i, j ;
			int                        cnt ;

			info  = default( TDWG_SectionInfo ) ;
			hdr   = default( T_encrypted_section_header ) ;
			buf   = null ;
			found = false ;

			if( dwgSectionInfo != null )
				cnt = dwgSectionInfo.Length ;
			else
				cnt = 0 ;

			for( i = 0 ; i <= cnt - 1 ; i++ )
			{
				if( dwgSectionInfo[i].type_ == _section )
				{
					info  = dwgSectionInfo[i] ;
					found = true ;
					break ;
				}
			}

			// Returns 1 when no section of the requested type exists; _dataOut is not touched in
			// that case.
			if( !found )
				return 1 ;

			// The product is checked in 64 bits so that a huge page count or page size is rejected
			// before it can wrap around to a small allocation.
			if( (ulong) info.numSections * (ulong) info.maxDecompSize > (ulong) int.MaxValue )
				return 1 ;

			size = info.numSections * info.maxDecompSize ;
			LorlaRel.RTL.__Global.SetLength( ref buf, (int) size ) ;
			if( buf == null )
				return 1 ;

			LorlaRel.RTL.__Global.SetLength( ref hdr.long_data, 8 ) ;
			LorlaRel.RTL.__Global.SetLength( ref hdr.char_data, 32 ) ;

			for( i = 0 ; i <= (int) info.numSections - 1 ; i++ )
			{
				address = info.sections[i].address ;
				// The 32-byte page header must lie wholly inside the file; the offset of the main
				// stream is left at the last page read, so callers must not rely on its earlier
				// position.
				if( (ulong) address + 32 > (ulong) dwgData.count )
					return 1 ;
				dwgData.offset = address ;

				for( j = 0 ; j <= 31 ; j++ )
					hdr.char_data[j] = (byte) readRC() ;

				// decrypt section header
				mask = 0x4164536B ^ address ;
				// Each of the eight 32-bit header words is XORed with the constant combined with
				// the page address, so the mask differs per page; a header copied to another
				// address would not decode the same way.
				for( j = 0 ; j <= 7 ; j++ )
					hdr.long_data[j] = BitConverter.ToUInt32( hdr.char_data, j * 4 ) ^ mask ;
				// The decrypted words are copied back over the raw bytes so that FillFields parses
				// plain header bytes rather than the encrypted ones.
				Buffer.BlockCopy( hdr.long_data, 0, hdr.char_data, 0, 32 ) ;

				hdr.FillFields() ;
				// Page i decompresses into its own slot, starting at i * maxDecompSize, so pages
				// keep their order in the output no matter how much data each page holds.
				decompressR2004Section( ref buf, (uint) i * info.maxDecompSize, hdr.fields.data_size ) ;
			}

			// The output stream carries the file version so that version-dependent readers such as
			// readBT and readBE work on it as they do on the main stream.
			_dataOut = new TDWG_Bits() ;
			_dataOut.bits    = 0 ;
			_dataOut.offset  = 0 ;
			_dataOut.chain   = buf ;
			_dataOut.count   = size ;
			_dataOut.version = dwgData.version ;

			return 0 ;
		}

		/// <summary>
		/// Build shape for an entity.
		/// </summary>
		/// <param name="_obj">entity</param>
		internal void buildObject( TDWG_Object _obj )
		{
			TDWG_ObjectsType otype ;

			// Only objects with superType 1 produce shapes; all others are left untouched.
			if( (int) _obj.superType != 1 )
				return ;

			// shp is cleared first so that a shape from an earlier build is not reused when no new
			// one is made.
			_obj.shp = null ;

			if( _obj.typeId == TDWG_ObjectsType.DWG_OBJECT_INSERT )
				buildInsert( _obj ) ;
			else if( _obj.typeId == TDWG_ObjectsType.DWG_OBJECT_MINSERT )
				buildMInsert( _obj ) ;
			else
			{
				otype = _obj.typeId ;
				// These vertex, block and end markers produce no shape of their own here.
				if( ( otype != TDWG_ObjectsType.DWG_OBJECT_VERTEX_MESH       ) &&
				    ( otype != TDWG_ObjectsType.DWG_OBJECT_VERTEX_3D         ) &&
				    ( otype != TDWG_ObjectsType.DWG_OBJECT_VERTEX_PFACE_FACE ) &&
				    ( otype != TDWG_ObjectsType.DWG_OBJECT_VERTEX_PFACE      ) &&
				    ( otype != TDWG_ObjectsType.DWG_OBJECT_ENDBLK            ) &&
				    ( otype != TDWG_ObjectsType.DWG_OBJECT_BLOCK             ) &&
				    ( otype != TDWG_ObjectsType.DWG_OBJECT_VERTEX_2D         ) &&
				    ( otype != TDWG_ObjectsType.DWG_OBJECT_SEQEND            ) )
					_obj.BuildShape() ;
			}
		}

		/// <summary>
		/// Build shapes of a block insert.
		/// </summary>
		/// <param name="_obj">insert entity</param>
		internal void buildInsert( TDWG_Object _obj )
		{
			TDWG_Insert      ins ;
			TDWG_BlockHeader blk ;
			TDWG_Object      obj ;
			double[,]        mtx ;

			// The current insert matrix is saved so that nested inserts build on it; the finally
			// block restores it even if a cast or a lookup throws.
			mtx = dwgTransform.GetTransformInsert() ;
			try
			{
				ins = (TDWG_Insert) _obj ;
				dwgTransform.PrepareMatrixInsert( ins.extrusion, ins.scale, ins.rotation, ins.insertionPoint ) ;
				blk = (TDWG_BlockHeader) ins.blockHeaderHandle.obj ;
				// The previous matrix is passed in so that the block's transform is combined with
				// the one of any enclosing insert.
				dwgTransform.TransformInsert( blk.basePoint, mtx ) ;

				obj = getFirstOwnedObject( blk ) ;
				while( obj != null )
				{
					// A child may itself be an insert, which recurses through buildObject under
					// the combined matrix.
					buildObject( obj ) ;

					// color by block or by layer
					if( ( ( obj.color.index == 0 ) || ( obj.color.index == 256 ) ) && ( obj.shp != null ) )
					{
						switch( obj.shp.ShapeType )
						{
							case DRAROVEL_ShapeType.gisShapeTypePoint :
							case DRAROVEL_ShapeType.gisShapeTypeMultiPoint :
								obj.shp.Params.Marker.Color = __Global.ConvertColor( getColor( ins ) ) ;
								break ;
							case DRAROVEL_ShapeType.gisShapeTypeArc :
								obj.shp.Params.Line.Color = __Global.ConvertColor( getColor( ins ) ) ;
								break ;
							case DRAROVEL_ShapeType.gisShapeTypePolygon :
							case DRAROVEL_ShapeType.gisShapeTypeMultiPatch :
								obj.shp.Params.Area.Color = __Global.ConvertColor( getColor( ins ) ) ;
								break ;
						}
					}

					if( ( obj.shp != null ) && ( ins.layer != null ) && ( ins.layer.obj != null ) &&
					    ( ( ins.layer.obj as TDWG_Object ).typeId == TDWG_ObjectsType.DWG_OBJECT_LAYER ) )
					{
						obj.shp.SetField( "", ( ins.layer.obj as TDWG_Layer ).name ) ;
						// Hidden flags only accumulate: a child already hidden stays hidden, and a
						// frozen layer or one with on_ nonzero hides it.
						obj.shp.IsHidden = obj.shp.IsHidden ||
						                   ( ( ins.layer.obj as TDWG_Layer ).frozen != 0 ) ||
						                   ( ( ins.layer.obj as TDWG_Layer ).on_ != 0 ) ;
					}

					if( obj.shp != null )
						obj.shp.IsHidden = obj.shp.IsHidden || ( ins.invisible != 0 ) ;

					obj = getNextOwnedObject( blk, obj ) ;
				}
			}
			finally
			{
				dwgTransform.SetTransformInsert( mtx ) ;
			}
		}

		/// <summary>
		/// Build shapes of a multiple block insert.
		/// </summary>
		/// <param name="_obj">minsert entity</param>
		internal void buildMInsert( TDWG_Object _obj )
		{
			TDWG_MInsert     mins ;
			TDWG_BlockHeader blk ;
			TDWG_Object      child ;
			double[,]        saved ;

			saved = dwgTransform.GetTransformInsert() ;
			try
			{
				mins = (TDWG_MInsert) _obj ;
				dwgTransform.PrepareMatrixInsert( mins.extrusion, mins.scale, mins.rotation, mins.insertionPoint ) ;
				blk = (TDWG_BlockHeader) mins.blockHeaderHandle.obj ;
				// The saved matrix is passed in so that the transform combines with any enclosing
				// insert; it is restored in the finally block.
				dwgTransform.TransformInsert( blk.basePoint, saved ) ;

				for( child = getFirstOwnedObject( blk ) ; child != null ; child = getNextOwnedObject( blk, child ) )
				{
					buildObject( child ) ;

					if( child.shp == null )
						continue ;

					// inherit color from the insert
					if( ( child.color.index == 0 ) || ( child.color.index == 256 ) )
					{
						DRAROVEL_ShapeType stype = child.shp.ShapeType ;
						if( ( stype == DRAROVEL_ShapeType.gisShapeTypePoint ) ||
						    ( stype == DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) )
							child.shp.Params.Marker.Color = __Global.ConvertColor( getColor( mins ) ) ;
						else if( stype == DRAROVEL_ShapeType.gisShapeTypeArc )
							child.shp.Params.Line.Color = __Global.ConvertColor( getColor( mins ) ) ;
						else if( ( stype == DRAROVEL_ShapeType.gisShapeTypePolygon ) ||
						         ( stype == DRAROVEL_ShapeType.gisShapeTypeMultiPatch ) )
							child.shp.Params.Area.Color = __Global.ConvertColor( getColor( mins ) ) ;
					}

					if( ( mins.layer != null ) && ( mins.layer.obj != null ) &&
					    ( ( mins.layer.obj as TDWG_Object ).typeId == TDWG_ObjectsType.DWG_OBJECT_LAYER ) )
					{
						TDWG_Layer lyr = mins.layer.obj as TDWG_Layer ;
						child.shp.SetField( "", lyr.name ) ;
						// As in buildInsert, a child already hidden is never shown again.
						if( !child.shp.IsHidden )
							child.shp.IsHidden = ( lyr.frozen != 0 ) || ( lyr.on_ != 0 ) ;
					}

					if( !child.shp.IsHidden )
						child.shp.IsHidden = mins.invisible != 0 ;
				}
			}
			finally
			{
				dwgTransform.SetTransformInsert( saved ) ;
			}
		}

		/// <summary>
		/// Get color of an entity.
		/// </summary>
		/// <param name="_obj">entity</param>
		/// <returns>RGB color</returns>
		internal int getColor( TDWG_Object _obj )
		{
			int        res ;
			int        bkg ;
			byte       lr, lg, lb ;
			byte       br, bg, bb ;
			TDWG_Color clr ;

			clr = default( TDWG_Color ) ;
			// White is the result when no branch sets a colour.
			lr  = 255 ;
			lg  = 255 ;
			lb  = 255 ;
			res = (int) LorlaRel.RTL.__Global.RGB( lr, lg, lb ) ;

			// The m byte selects the source: 0xC0 and 0xC7 take the layer colour, 0xC2 explicit
			// RGB, 0xC3 the indexed palette, and 0xC8 a referenced colour object.
			switch( _obj.color.rgbm.m )
			{
				case 0xC0 :
				case 0xC7 :
					if( ( _obj.layer != null ) && ( _obj.layer.obj != null ) &&
					    ( ( _obj.layer.obj as TDWG_Object ).typeId == TDWG_ObjectsType.DWG_OBJECT_LAYER ) )
						return getColor( _obj.layer.obj as TDWG_Layer ) ;
					break ;

				case 0xC2 :
					lr  = _obj.color.rgbm.r ;
					lg  = _obj.color.rgbm.g ;
					lb  = _obj.color.rgbm.b ;
					res = (int) LorlaRel.RTL.__Global.RGB( lr, lg, lb ) ;
					break ;

				// With index 256 and no resolvable layer, clr keeps its default, so palette entry
				// 0 is used.
				case 0xC3 :
					if( _obj.color.index == 256 )
					{
						if( ( _obj.layer != null ) && ( _obj.layer.obj != null ) &&
						    ( ( _obj.layer.obj as TDWG_Object ).typeId == TDWG_ObjectsType.DWG_OBJECT_LAYER ) )
							return getColor( _obj.layer.obj as TDWG_Layer ) ;
					}
					else
						clr = _obj.color ;

					// An index outside 0..255 keeps white.
					if( ( clr.index >= 0 ) && ( clr.index <= 255 ) )
					{
						lr  = (byte) __Global.DWG_COLOR[ clr.index, 0 ] ;
						lg  = (byte) __Global.DWG_COLOR[ clr.index, 1 ] ;
						lb  = (byte) __Global.DWG_COLOR[ clr.index, 2 ] ;
						res = (int) LorlaRel.RTL.__Global.RGB( lr, lg, lb ) ;
					}
					break ;

				case 0xC8 :
					if( ( _obj.colorRef.obj != null ) &&
					    ( ( _obj.colorRef.obj as TDWG_Object ).typeId == TDWG_ObjectsType.DWG_OBJECT_DBCOLOR ) )
						return getColor( _obj.colorRef.obj as TDWG_DbColor ) ;
					break ;
			}

			// layer must be assigned first; BuildShapes does this before building any shape.
			if( layer.Viewer != null )
				bkg = __Global.ConvertColor( layer.Viewer.BackColor ) ;
			else
				bkg = 0 ;

			br = LorlaRel.RTL.__Global.GetRValue( (uint) bkg ) ;
			bg = LorlaRel.RTL.__Global.GetGValue( (uint) bkg ) ;
			bb = LorlaRel.RTL.__Global.GetBValue( (uint) bkg ) ;

			// keep the color distinguishable from the background
			if( ( LorlaRel.RTL.__Global.Abs( (long) ( br - lr ) ) < 16 ) &&
			    ( LorlaRel.RTL.__Global.Abs( (long) ( bg - lg ) ) < 16 ) &&
			    ( LorlaRel.RTL.__Global.Abs( (long) ( bb - lb ) ) < 16 ) )
				res = (int) LorlaRel.RTL.__Global.RGB( (byte) ( lr ^ br ), (byte) ( lg ^ bg ), (byte) ( lb ^ bb ) ) ;

			return res ;
		}

		/// <summary>
		/// Get pen style of an entity.
		/// </summary>
		/// <param name="_obj">entity</param>
		/// <returns>pen style</returns>
		internal DRAROVEL_PenStyle getLineStyle( TDWG_Object _obj )
		{
			TDWG_Object   lobj  = _obj ;
			TDWG_LineType ltype = null ;
			DRAROVEL_PenStyle res   = DRAROVEL_PenStyle.gisPsSolid ;

			// Flag 2 is always solid, flag 0 takes the line type from the layer, and any other
			// value uses the object's own line type.
			if( _obj.lineTypeFlags == 2 )
				return DRAROVEL_PenStyle.gisPsSolid ;

			if( _obj.lineTypeFlags == 0 )
			{
				// line type taken from the layer
				if( ( _obj.layer != null ) && ( _obj.layer.obj != null ) &&
				    ( ( _obj.layer.obj as TDWG_Object ).typeId == TDWG_ObjectsType.DWG_OBJECT_LAYER ) &&
				    ( ( _obj.layer.obj as TDWG_Layer ).lineTypeHandle != null ) )
				{
					lobj = (TDWG_Object) ( _obj.layer.obj as TDWG_Layer ).lineTypeHandle.obj ;
					if( lobj != null )
						ltype = lobj as TDWG_LineType ;
				}
			}
			else if( ( lobj.ltype != null ) && ( lobj.ltype.obj != null ) &&
			         ( ( lobj.ltype.obj as TDWG_Object ).typeId == TDWG_ObjectsType.DWG_OBJECT_LTYPE ) )
				ltype = lobj.ltype.obj as TDWG_LineType ;

			if( ltype == null )
				return res ;

			if( __Global.IsStringEmpty( ltype.entryName ) ||
			    ( LorlaRel.RTL.__Global.UpperCase( ltype.entryName ) == "" ) )
				res = DRAROVEL_PenStyle.gisPsSolid ;
			else if( ( ltype.entryName == "" ) ||
			         ( LorlaRel.RTL.__Global.Pos( "", LorlaRel.RTL.__Global.UpperCase( ltype.entryName ) ) == __Global.StringFirst() ) )
				res = DRAROVEL_PenStyle.gisPsDash ;
			else if( ( ltype.entryName == "" ) ||
			         ( LorlaRel.RTL.__Global.Pos( "", LorlaRel.RTL.__Global.UpperCase( ltype.entryName ) ) == __Global.StringFirst() ) ||
			         ( LorlaRel.RTL.__Global.Pos( "", ltype.entryName ) == __Global.StringFirst() ) )
				res = DRAROVEL_PenStyle.gisPsDash ;
			else if( ltype.entryName == "" )
				res = DRAROVEL_PenStyle.gisPsDashDot ;
			else if( ltype.entryName == "" )
				res = DRAROVEL_PenStyle.gisPsDashDotDot ;
			else if( ( ltype.entryName == "" ) ||
			         ( LorlaRel.RTL.__Global.Pos( "", ltype.entryName ) == __Global.StringFirst() ) )
				res = DRAROVEL_PenStyle.gisPsDot ;
			else if( ltype.entryName == "" )
				res = DRAROVEL_PenStyle.gisPsDashDotDot ;
			else if( ltype.entryName == "" )
				res = DRAROVEL_PenStyle.gisPsDash ;

			return res ;
		}

		/// <summary>
		/// Get number of layouts.
		/// </summary>
		/// <returns>layouts count</returns>
		internal int getLayoutCount()
		{
			return dwgLayouts.Count ;
		}

		/// <summary>
		/// Get name of a layout.
		/// </summary>
		/// <param name="_idx">layout index</param>
		/// <returns>layout name or empty string</returns>
		internal string getLayoutName( int _idx )
		{
			// An index out of range gives an empty name rather than an exception.
			if( ( _idx >= 0 ) && ( _idx < dwgLayouts.Count ) )
				return ( dwgLayouts[ _idx ] as TDWG_Layout ).layout_name ;
			else
				return "" ;
		}

		/// <summary>
		/// Destroy an instance.
		/// </summary>
		protected override void doDestroy()
		{
			object obj ;

			base.doDestroy() ;

			// Each field is freed through an object variable and then cast back, so the field
			// holds whatever FreeObject left in it.
			obj = dwgData ;
			__Global.FreeObject( ref obj ) ;
			dwgData = (TDWG_Bits) obj ;

			obj = dwgObjects ;
			__Global.FreeObject( ref obj ) ;
			dwgObjects = (DRAROVEL_ObjectList) obj ;

			obj = dwgTransform ;
			__Global.FreeObject( ref obj ) ;
			dwgTransform = (TDWG_Transformation) obj ;

			obj = dwgHdr ;
			__Global.FreeObject( ref obj ) ;
			dwgHdr = (TDWG_HeaderVariables) obj ;

			obj = dwgLayouts ;
			__Global.FreeObject( ref obj ) ;
			dwgLayouts = (DRAROVEL_ObjectList) obj ;

			obj = dwgBlocks ;
			__Global.FreeObject( ref obj ) ;
			dwgBlocks = (DRAROVEL_ObjectList) obj ;

			obj = dwgObjectHandleRefs ;
			__Global.FreeObject( ref obj ) ;
			dwgObjectHandleRefs = (DRAROVEL_ObjectList) obj ;
		}

		/// <summary>
		/// Create an instance.
		/// </summary>
		/// <param name="_path">path to the file</param>
		public TDWG_Reader( string _path )
		{
			fileName            = _path ;
			dwgData             = new TDWG_Bits() ;
			dwgObjects          = new DRAROVEL_ObjectList( true ) ;
			dwgObjectHandleRefs = new DRAROVEL_ObjectList( true ) ;
			dwgLayouts          = new DRAROVEL_ObjectList( false ) ;
			dwgBlocks           = new DRAROVEL_ObjectList( false ) ;
			dwgSstream          = null ;
			// -1 means no layout has been chosen yet; BuildShapes then picks one by name and
			// remembers it.
			FLayOutIndex        = -1 ;
			dwgTransform        = new TDWG_Transformation() ;
		}

		/// <summary>
		/// Read the file.
		/// </summary>
		public void Read()
		{
			DRAROVEL_BufferedFileStream strm ;
			object obj ;

			strm = new DRAROVEL_BufferedFileStream( fileName, DRAROVEL_StreamMode.gisStreamRead ) ;
			try
			{
				// The whole file is loaded into memory; count comes from the stream size.
				dwgData.count = (uint) strm.Size ;
				strm.ReadBytesSafe( ref dwgData.chain, (int) strm.Size ) ;
			}
			finally
			{
				obj = strm ;
				__Global.FreeObject( ref obj ) ;
			}

			readVersion() ;

			// Versions 1012 to 1015 share one decoder and 1018 uses the section decoder; any other
			// value, including 0, throws.
			if( versions( 1012, 1014 ) )
				decodeVersionR13R15() ;
			else if( version( 1015 ) )
				decodeVersionR13R15() ;
			else if( version( 1018 ) )
				decodeVersionR2004() ;
			else
				throw new EGIS_Exception( "", "", (int) dwgVersion ) ;
		}

		/// <summary>
		/// Build shapes of the selected layout into the layer.
		/// </summary>
		/// <param name="_layer">destination layer</param>
		public void BuildShapes( object _layer )
		{
			TDWG_Object    blk ;
			TDWG_Object    obj ;
			DRAROVEL_Extent3D  ext ;
			TDWG_Layout    lay ;
			int            i ;
			uint           handle ;
			bool           found ;

			ext = default( DRAROVEL_Extent3D ) ;

			// With no objects, the method returns before layer is assigned.
			if( dwgObjects.Count == 0 )
				return ;

			// layer must be set before any shape is built, because getColor reads layer.Viewer.
			layer = (DRAROVEL_LayerVector) _layer ;

			// Fields are added only when missing, so repeated calls do not duplicate them.
			if( layer.FindField( "" ) < 0 )
				layer.AddFieldInternal( "", DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 ) ;
			if( layer.FindField( "" ) < 0 )
				layer.AddFieldInternal( "", DRAROVEL_FieldType.gisFieldTypeString, 1, 0 ) ;
			if( layer.FindField( "" ) < 0 )
				layer.AddFieldInternal( "", DRAROVEL_FieldType.gisFieldTypeString, 1, 0 ) ;

			blk = null ;

			if( dwgLayouts.Count > 0 )
			{
				handle = 0 ;
				found  = false ;
				for( i = 0 ; i <= dwgLayouts.Count - 1 ; i++ )
				{
					// With no preset index, the first layout whose name matches is chosen and
					// stored for later calls; otherwise the preset index is used on the first
					// pass.
					if( FLayOutIndex == -1 )
					{
						if( LorlaRel.RTL.__Global.UpperCase( ( dwgLayouts[i] as TDWG_Layout ).layout_name ) == "" )
						{
							FLayOutIndex = i ;
							handle = ( dwgLayouts[i] as TDWG_Layout ).handle.value ;
							found  = true ;
							break ;
						}
					}
					else
					{
						handle = ( dwgLayouts[ FLayOutIndex ] as TDWG_Layout ).handle.value ;
						found  = true ;
						break ;
					}
				}

				if( found )
				{
					// The block used is the one whose layoutHandle resolves to the chosen layout's
					// handle.
					for( i = 0 ; i <= dwgBlocks.Count - 1 ; i++ )
					{
						if( ( ( dwgBlocks[i] as TDWG_BlockHeader ).layoutHandle != null ) &&
						    ( ( dwgBlocks[i] as TDWG_BlockHeader ).layoutHandle.absoluteRef == handle ) )
						{
							blk = dwgBlocks[i] as TDWG_Object ;
							break ;
						}
					}
				}

				if( FLayOutIndex > -1 )
				{
					lay = dwgLayouts[ FLayOutIndex ] as TDWG_Layout ;
					ext.XMin = lay.extent_min.x ;
					ext.YMin = lay.extent_min.y ;
					ext.ZMin = lay.extent_min.z ;
					ext.XMax = lay.extent_max.x ;
					ext.YMax = lay.extent_max.y ;
					ext.ZMax = lay.extent_max.z ;

					// Empty, whole-world or inverted layout extents fall back to the model space
					// extents from the header.
					if( __Global.GisIsNoWorld3D( ext ) || __Global.GisIsWholeWorld3D( ext ) ||
					    ( ext.XMin >= ext.XMax ) || ( ext.YMin >= ext.YMax ) )
					{
						ext.XMin = dwgHdr.EXTMIN_MSPACE.x ;
						ext.YMin = dwgHdr.EXTMIN_MSPACE.y ;
						ext.ZMin = dwgHdr.EXTMIN_MSPACE.z ;
						ext.XMax = dwgHdr.EXTMAX_MSPACE.x ;
						ext.YMax = dwgHdr.EXTMAX_MSPACE.y ;
						ext.ZMax = dwgHdr.EXTMAX_MSPACE.z ;
					}
				}
			}

			// When no block matched, model space is used, and its extents replace any extents
			// taken from a layout.
			if( blk == null )
			{
				blk = dwgHdr.BLOCK_RECORD_MODEL_SPACE.obj as TDWG_Object ;
				ext.XMin = dwgHdr.EXTMIN_MSPACE.x ;
				ext.YMin = dwgHdr.EXTMIN_MSPACE.y ;
				ext.ZMin = dwgHdr.EXTMIN_MSPACE.z ;
				ext.XMax = dwgHdr.EXTMAX_MSPACE.x ;
				ext.YMax = dwgHdr.EXTMAX_MSPACE.y ;
				ext.ZMax = dwgHdr.EXTMAX_MSPACE.z ;
			}

			if( blk != null )
			{
				obj = getFirstOwnedObject( blk ) ;
				while( obj != null )
				{
					// Objects with subEntityHandle set are not built here.
					if( obj.subEntityHandle == null )
						buildObject( obj ) ;
					obj = getNextOwnedObject( blk, obj ) ;
				}
			}

			// The extent is applied only when it is valid and overlaps the layer's current extent.
			if( !__Global.GisIsNoWorld3D( ext ) && !__Global.GisIsWholeWorld3D( ext ) &&
			    ( ext.XMin < ext.XMax ) && ( ext.YMin < ext.YMax ) &&
			    __Global.GisIsCommonExtent3D( layer.Extent3D, ext ) )
			{
				layer.Extent3D = __Global.GisCommonExtent3D( layer.Extent3D, ext ) ;

				// remove shapes outside the drawing extent
				for( i = layer.Items.Count - 1 ; i >= 0 ; i-- )
				{
					if( !__Global.GisIsCommonExtent( ( layer.Items[i] as DRAROVEL_Shape ).Extent, layer.Extent ) )
						layer.Items.Delete( i ) ;
				}
			}

			layer.RecalcProjectedExtent() ;
		}

		/// <summary>
		/// Index of the layout to read.
		/// </summary>
		public int LayoutIndex
		{
			get { return FLayOutIndex ; }
			// Setting this before BuildShapes chooses the layout; -1 lets BuildShapes choose by
			// name.
			set { FLayOutIndex = value ; }
		}

		/// <summary>
		/// Number of layouts.
		/// </summary>
		public int LayoutCount
		{
			get { return getLayoutCount() ; }
		}

		/// <summary>
		/// Layout names.
		/// </summary>
		/// <param name="_idx">layout index</param>
		[System.Runtime.CompilerServices.IndexerName( "LayoutName" )]
		public string this[ int _idx ]
		{
			get { return getLayoutName( _idx ) ; }
		}

		/// <summary>
		/// Convert a computed handle to an absolute reference.
		/// </summary>
		/// <param name="_value">handle value</param>
		/// <returns>absolute reference or 0 if out of range</returns>
		private uint toAbsoluteRef( int _value )
		{
			// Negative results and int.MaxValue map to 0; e.g. owner handle 0 with code 8 gives
			// -1, which becomes 0.
			if( _value < 0 )
				return 0 ;
			else if( _value >= int.MaxValue )
				return 0 ;
			else
				return (uint) _value ;
		}
 }
}
