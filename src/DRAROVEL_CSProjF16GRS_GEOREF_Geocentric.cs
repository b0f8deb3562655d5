/*
 * Provides three coordinate-system projection classes: one that formats MGRS-based text with a
 * clamped precision, one that converts between geographic coordinates in radians and GEOREF text
 * codes, and one that converts 3D points between geodetic and geocentric form through the datum's
 * ellipsoid. Each constructor sets the class's capability flags and then calls datumChanged. Each
 * CreateCopy rebuilds the projection from its EPSG code and WKT only. Each class has a nested
 * MetaClass singleton, created in a static constructor, that reports the concrete type and builds
 * new instances from an EPSG code and WKT. GEOREF text conversion catches any exception and
 * reports it through FError 100 with a sentinel result.
 */
using System;
using System.Windows.Forms;
using ADODB;
using LorlaRel.RTL;
namespace LorlaRel.NDK {
	/// <summary>
	/// Reuses the MGRS text form of its base class and changes only how the precision is
	/// constrained and how the zero-precision case is marked.
	/// </summary>
	[System.Runtime.InteropServices . StructLayout ( System.Runtime.InteropServices . LayoutKind . Auto ,CharSet = System.Runtime.InteropServices . CharSet . Auto )]
	public class DRAROVEL_CSProjF16GRS : DRAROVEL_CSProjMGRS {

		protected internal override void  datumChanged ( )
		{
			 base . datumChanged (  );
		}


		/// <summary>
		/// All flags are assigned before the closing datumChanged call, so anything that call reads
		/// already sees this projection's type and grid settings.
		/// </summary>
		public DRAROVEL_CSProjF16GRS(  int _epsg ,  string _wkt  ) : base (  _epsg, _wkt )  {
			FSubtype = DRAROVEL_CSProjType . gisProjectionTypeMiscellanous ;
			FParametersSet = 0 ;
			FIsRevertible = true ;
			FIsEllipsoid = true ;
			FIsSpheroid = true ;
			FIsGrid = true ;
			FDescription = "" ;
			datumChanged (  ) ;
		}

		/// <summary>
		/// The copy is rebuilt from EPSG and WKT alone, so other state set on this instance after
		/// construction is not carried over.
		/// </summary>
		public override DRAROVEL_CSProjAbstract CreateCopy ( )
		{
			 return new DRAROVEL_CSProjF16GRS( EPSG, WKT ) ;
			
		}

		public override string ProjectedTxt ( DRAROVEL_Point _coords )
		{
			 return ProjectedTxt( _coords, 5 ) ;
			
		}

		/// <summary>
		/// Clamps the requested precision to 0..5 before passing it to the base formatter, so -3
		/// becomes 0 and 9 becomes 5. At precision 0 the suffix ",0" is appended to whatever the
		/// base returns.
		/// </summary>
		public override string ProjectedTxt ( DRAROVEL_Point _coords ,  int _prec )
		{
			 int prec=_prec;
			if ( prec < 0)  {
				prec = 0 ;
			}
			if ( prec > 5)  {
				prec = 5 ;
			}
			var oResult=base.ProjectedTxt( _coords , prec ) ;
			if ( prec == 0)  {
				oResult = oResult + ",0" ;
			}

			return oResult ;
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass () { return  LorlaRel.NDK.DRAROVEL_CSProjF16GRS.MetaClass .Instance ;}

		/// <summary>
		/// Metaclass object.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout ( System.Runtime.InteropServices.LayoutKind . Auto ,CharSet = System.Runtime.InteropServices.CharSet . Auto )]
		new public class MetaClass : DRAROVEL_CSProjMGRS.MetaClass {
			/// <summary>
			/// Single shared instance, created once by the static constructor and returned by
			/// Instance.
			/// </summary>
			internal static readonly MetaClass fInstance;
			/// <summary>
			/// Creates a new instance of the object.
			/// </summary>
			public MetaClass (){
			}

			/// <summary> 
			/// Get the metaclass instance.
			/// </summary>
			public static MetaClass Instance {
				get {
					return fInstance ;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof( DRAROVEL_CSProjF16GRS );
					
				}
			}

			static MetaClass (){
				fInstance = new DRAROVEL_CSProjF16GRS.MetaClass();
			}

			/// <inheritdoc/>
			override public Object @new(  int _epsg ,  string _wkt  ) {
				return new DRAROVEL_CSProjF16GRS( _epsg ,  _wkt  );
			} 

		} // MetaClass


	}

	/// <summary>
	///   Class of CS Geographic Reference System (GEOREF).
	/// </summary>
	[System.Runtime.InteropServices . StructLayout ( System.Runtime.InteropServices . LayoutKind . Auto ,CharSet = System.Runtime.InteropServices . CharSet . Auto )]
	public class DRAROVEL_CSProjGEOREF : DRAROVEL_CSProjGridAbstract {

		protected internal override void  datumChanged ( )
		{
			 base . datumChanged (  );
		}


		public DRAROVEL_CSProjGEOREF(  int _epsg ,  string _wkt  ) : base (  _epsg, _wkt )  {
			FSubtype = DRAROVEL_CSProjType . gisProjectionTypeMiscellanous ;
			FParametersSet = 0 ;
			FIsRevertible = true ;
			FIsEllipsoid = true ;
			FIsSpheroid = true ;
			FIsGrid = true ;
			FDescription = "" ;
			datumChanged (  ) ;
		}

		public override DRAROVEL_CSProjAbstract CreateCopy ( )
		{
			 return new DRAROVEL_CSProjGEOREF( EPSG, WKT ) ;
		}

		public override string ProjectedTxt ( DRAROVEL_Point _coords )
		{
			 return ProjectedTxt( _coords, 5 ) ;
		}

		/// <summary>
		/// Builds the code from a point whose X and Y are radians. It gives four letters for the
		/// 15-degree bands and the whole degrees within them, then prec digits of longitude minutes
		/// and prec digits of latitude minutes. Example with prec 2: longitude 30.5 and latitude
		/// 45.25 shift to 210.5 and 135.25. That gives bands 14 and 9 (Q, K), degrees 0 and 0 (A,
		/// A) and minute strings 30000 and 15000, so the result is QKAA3015.
		/// </summary>
		public override string ProjectedTxt ( DRAROVEL_Point _coords ,  int _prec )
		{
			 double lon, lat ;
			 int lonHigh, lonLow, latHigh, latLow ;
			 string lonFrac, latFrac ;
			 string result ;
			 int prec=_prec;
			// Precision is limited to 0..5 because each minute string holds five digits.
			if ( prec < 0)  {
				prec = 0 ;
			}
			if ( prec > 5)  {
				prec = 5 ;
			}

			try
			  {
					   // Shifts longitude to 0..360 and latitude to 0..180 so band indices start
					   // at zero; longitude first passes through utAdjlon.
					   lon = LorlaRel.RTL.__Global.RadToDeg(this.utAdjlon( _coords.X) ) +180 ;
					   lat = LorlaRel.RTL.__Global.RadToDeg(_coords.Y) + 90 ;
					   // round to smallest seconds unit used in representation so to avoid rollover
					   // example: lat 89:59:59.99 => display 90:00:00.00 instead of 89:60:00.00
					   lon = LorlaRel.RTL.__Global.Round( lon * 100000.0 ) / 100000.0;
					   lat = LorlaRel.RTL.__Global.Round( lat * 100000.0 ) / 100000.0;
					   // adjust value in close margin of poles
					   if ( LorlaRel.RTL.__Global.Abs( lat - 180 ) < 0.0000001)
					  {
						 // A value of exactly 180 is pulled back by 1/60000 degree, one thousandth
						 // of a minute. This keeps the top edge in band 11: letter M, degree 14
						 // (Q) and minute digits 59999.
						 lat = 179.99998333333335 ;
					  }
					   if ( LorlaRel.RTL.__Global.Abs( lon - 360 ) < 0.0000001)
					  {
						 // Longitude 360 is treated the same way and becomes band 23 (Z), degree
						 // 14 and minutes 59999, instead of band 24, which GEOREF_INTtoCHR does
						 // not map.
						 lon = 359.9999833333333 ;
					  }
					   // Out-of-range values go to Abort instead of being encoded.
					   if ( lon < 0 ||
							lon > 360 )
					  {
						 LorlaRel.RTL.__Global.Abort() ;
					  }
					   if ( lat < 0 ||
						   lat > 360 )
					  {
						 LorlaRel.RTL.__Global.Abort() ;
					  }
					 var reminder = LorlaRel.RTL.__Global.Trunc(lon/15);
					 lonHigh = (int)reminder;
					 // Degree within the band, 0..14. For example, 210.5 - 14*15 = 0.5, which
					 // truncates to 0.
					 lonLow = (int)LorlaRel.RTL.__Global.Trunc(lon - lonHigh * 15);
					 // Frac(lon) times 60000 is the minutes part in thousandths, formatted as at
					 // least five digits; a fraction of 0.5 gives 30000.
					 lonFrac = LorlaRel.RTL.__Global.Format( "%.5d", new object[]
						 {
						   LorlaRel.RTL.__Global.Round(LorlaRel.RTL.__Global.Frac(lon) * 60 * 1000 )
						 });
					 latHigh = (int)LorlaRel.RTL.__Global.Trunc(lat/15);
					 latLow = (int)LorlaRel.RTL.__Global.Trunc(lat - latHigh * 15);
					 latFrac = LorlaRel.RTL.__Global.Format( "%.5d", new object[]
						 {
						   LorlaRel.RTL.__Global.Round(LorlaRel.RTL.__Global.Frac(lat) * 60 * 1000 )
						 });
					 // Letters go in the order longitude band, latitude band, longitude degree,
					 // latitude degree. They are followed by the first prec minute digits of each
					 // axis, so prec 0 leaves only the four letters.
					 result = this.GEOREF_INTtoCHR(
							  lonHigh) + this.GEOREF_INTtoCHR(latHigh) + this.GEOREF_INTtoCHR(lonLow) +
							  this.GEOREF_INTtoCHR(latLow) + LorlaRel.RTL.__Global.Copy(lonFrac, __Global.StringFirst(), prec) +
							  LorlaRel.RTL.__Global.Copy(latFrac, __Global.StringFirst(), prec) ;
			  }
			catch (System.Exception)
			  {
					   // Any exception in the block yields "???" and sets FError to 100.
					   result = "???";
					FError=100;
			  }
			 return result ;
		}

		/// <summary>
		/// Parses the reverse form: four letters, then an even number of digits split equally
		/// between longitude and latitude minutes, with spaces allowed between any parts. The
		/// result is in radians. Lower-case letters are accepted because they are upper-cased as
		/// they are collected.
		/// </summary>
		public override DRAROVEL_Point UnprojectedTxt ( string _coords )
		{
			 int i;
			 char ch ;
			 int cnt;
			 string digits ;
			 int divider;
			 string code;
			 DRAROVEL_Point Result ;

		   try
		   {
			 // Letter scan: spaces are skipped, and the first other character ends the scan. i
			 // stays on that character, so the digit scan starts there.
			 i = __Global.StringFirst();
			 code = "";
			 while (i <= __Global.StringLast( _coords ) )
			{
			   ch = _coords[ i ];

			   if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z'))
			  {
				 code = code + "" +""+ LorlaRel.RTL.__Global.UpCase(ch) +"";
			  }
			   else
				 if (ch == ' ' )
						{}
			   else
				 {
				  break;
				 }

			   i = i + 1;
			 }

			 // Any count other than four letters is rejected, for example "QKA 3015" or "QKAAB".
			 if ( string.IsNullOrEmpty(code) || code.Length != 4)
			  {
				 LorlaRel.RTL.__Global.Abort() ;
			  }

			 digits = "";

			 while (i <= __Global.StringLast( _coords ) )
			{
			   ch = _coords[ i ];

			   if (ch >= '0' && ch <= '9')
			  {
				 digits = digits + "" +""+ ch +"";
			  }
			   else
				 if (ch == ' ' )
						{}
			   else
				 {
				  break;
				 }

			   i = i + 1;
			 }

			 cnt = digits.Length ;
			 // The digits must split evenly between the two axes, so "QKAA301" with three digits
			 // is rejected.
			 if (cnt % 2 != 0)
			  {
				 LorlaRel.RTL.__Global.Abort() ;
			  }
			 cnt = cnt / 2 ;

			 // Only spaces may follow the digits; any other trailing character is rejected.
			 while (i <= __Global.StringLast( _coords ) )
			{
			   ch = _coords[ i ];

			   if (ch != ' ')
			  {
				 LorlaRel.RTL.__Global.Abort() ;
			  }

			   i = i + 1;
			 }

			 // The divider scales the given digits up to thousandths of a minute. With two digits
			 // per axis the digits are whole minutes, so 30 becomes 30 * 1000 = 30000 thousandths,
			 // or 0.5 degree. More than five digits per axis is rejected.
			 switch (cnt) {
				 case 0 :
				   divider = 1 ;
				   break ;
				 case 1 :
				   divider = 10000 ;
				   break ;
				 case 2 :
				   divider = 1000 ;
				   break ;
				 case 3 :
				   divider = 100 ;
				   break ;
				 case 4 :
				   divider = 10 ;
				   break ;
				 case 5 :
				   divider = 1 ;
				   break ;
				 default :
				   divider = 0 ;
				   LorlaRel.RTL.__Global.Abort() ;
				   break ;
			  }

			 // With no digits, both minute offsets are zero and only the letters set the position.
			 if (cnt > 0)
			{
			  Result.X = LorlaRel.RTL.__Global.DegToRad(
				LorlaRel.RTL.__Global.StrToInt(LorlaRel.RTL.__Global.Copy(digits, __Global.StringFirst(), cnt)) * divider /
				60.0 / 1000.0 );
			  Result.Y = LorlaRel.RTL.__Global.DegToRad(
				LorlaRel.RTL.__Global.StrToInt
				(LorlaRel.RTL.__Global.Copy(digits, __Global.StringFirst() + cnt, cnt)) * divider / 60.0 / 1000.0 );
			}
		  else
			{
			  Result.X = 0 ;
			  Result.Y = 0 ;
			}

			 // Adds the values GEOREF_CHRtoINT returns for the letters. For longitude that is the
			 // first letter times 15 minus 180, plus the third letter as whole degrees; the minus
			 // 180 reverses the +180 shift used when encoding.
			 Result.X = Result.X + LorlaRel.RTL.__Global.DegToRad(
			  (this.GEOREF_CHRtoINT(code[ 0 ]) * 15 - 180)) + LorlaRel.RTL.__Global.DegToRad(
			  this.GEOREF_CHRtoINT(code[ 2 ])) ;

			 Result.Y = Result.Y + LorlaRel.RTL.__Global.DegToRad(
			  (this.GEOREF_CHRtoINT(code[ 1 ]) * 15 - 90)) + LorlaRel.RTL.__Global.DegToRad(
			  this.GEOREF_CHRtoINT(code[ 3 ])) ;
		   }
		   catch (System.Exception)
		   {
				 // 1.7e+308 in both coordinates, together with FError 100, marks a failed parse.
				 Result.X = 1.7e+308;
				 Result.Y = 1.7e+308;
				FError=100;
		   }
			 return Result ;
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass () { return  LorlaRel.NDK.DRAROVEL_CSProjGEOREF.MetaClass .Instance ;}
		private string GEOREF_INTtoCHR ( int a )
		{
			 string result ;
			switch ( a ) {
				case 13 :
				  result = @"P";
				  break ;
				case 14 :
				  result = @"Q";
				  break ;
				case 15 :
				  result = @"R";
				  break ;
				case 16 :
				  result = @"S";
				  break ;
				case 17 :
				  result = @"T";
				  break ;
				case 18 :
				  result = @"U";
				  break ;
				case 19 :
				  result = @"V";
				  break ;
				case 20 :
				  result = @"W";
				  break ;
				case 21 :
				  result = @"X";
				  break ;
				case 22 :
				  result = @"Y";
				  break ;
				case 23 :
				  result = @"Z";
				  break ;
				case 0 :
				  result = @"A";
				  break ;
				case 1 :
				  result = @"B";
				  break ;
				case 2 :
				  result = @"C";
				  break ;
				case 3 :
				  result = @"D";
				  break ;
				case 4 :
				  result = @"E";
				  break ;
				case 5 :
				  result = @"F";
				  break ;
				case 6 :
				  result = @"G";
				  break ;
				case 7 :
				  result = @"H";
				  break ;
				case 8 :
				  result = @"J";
				  break ;
				case 9 :
				  result = @"K";
				  break ;
				case 10 :
				  result = @"L";
				  break ;
				case 11 :
				  result = @"M";
				  break ;
				case 12 :
				  result = @"N";
				  break ;
				default :
				  result = @"N";
				  LorlaRel.RTL.__Global.Abort() ;
				  break ;
			  }
			 return result ;
		}

		/// <summary>
		/// Returns the integer value of the T_MGRS member named for the letter, so decoded numbers
		/// follow that enumeration's ordering. I, O and any other character go to Abort.
		/// </summary>
		private int GEOREF_CHRtoINT ( char a )
		{
			 T_MGRS b ;
			switch ( a ) {
				case 'M' :
				  b = T_MGRS.mgrsM ;
				  break ;
				case 'N' :
				  b = T_MGRS.mgrsN ;
				  break ;
				case 'P' :
				  b = T_MGRS.mgrsP ;
				  break ;
				case 'Q' :
				  b = T_MGRS.mgrsQ ;
				  break ;
				case 'R' :
				  b = T_MGRS.mgrsR ;
				  break ;
				case 'S' :
				  b = T_MGRS.mgrsS ;
				  break ;
				case 'T' :
				  b = T_MGRS.mgrsT ;
				  break ;
				case 'U' :
				  b = T_MGRS.mgrsU ;
				  break ;
				case 'V' :
				  b = T_MGRS.mgrsV ;
				  break ;
				case 'W' :
				  b = T_MGRS.mgrsW ;
				  break ;
				case 'X' :
				  b = T_MGRS.mgrsX ;
				  break ;
				case 'A' :
				  b = T_MGRS.mgrsA ;
				  break ;
				case 'B' :
				  b = T_MGRS.mgrsB ;
				  break ;
				case 'C' :
				  b = T_MGRS.mgrsC ;
				  break ;
				case 'D' :
				  b = T_MGRS.mgrsD ;
				  break ;
				case 'E' :
				  b = T_MGRS.mgrsE ;
				  break ;
				case 'F' :
				  b = T_MGRS.mgrsF ;
				  break ;
				case 'G' :
				  b = T_MGRS.mgrsG ;
				  break ;
				case 'H' :
				  b = T_MGRS.mgrsH ;
				  break ;
				case 'J' :
				  b = T_MGRS.mgrsJ ;
				  break ;
				case 'K' :
				  b = T_MGRS.mgrsK ;
				  break ;
				case 'L' :
				  b = T_MGRS.mgrsL ;
				  break ;
				case 'Y' :
				  b = T_MGRS.mgrsY ;
				  break ;
				case 'Z' :
				  b = T_MGRS.mgrsZ ;
				  break ;
				default :
				  b = T_MGRS.mgrsA ;
				  LorlaRel.RTL.__Global.Abort() ;
				  break ;
			  }
			 return (int)b ;
		}

		/// <summary>
		/// Metaclass object.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout ( System.Runtime.InteropServices.LayoutKind . Auto ,CharSet = System.Runtime.InteropServices.CharSet . Auto )]
		new public class MetaClass : DRAROVEL_CSProjGridAbstract.MetaClass {
			internal static readonly MetaClass fInstance;
			/// <summary>
			/// Creates a new instance of the object.
			/// </summary>
			public MetaClass (){
			}

			/// <summary> 
			/// Get the metaclass instance.
			/// </summary>
			public static MetaClass Instance {
				get {
					return fInstance ;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof( DRAROVEL_CSProjGEOREF );
					
				}
			}

			static MetaClass (){
				fInstance = new DRAROVEL_CSProjGEOREF.MetaClass();
			}

			/// <inheritdoc/>
			override public Object @new(  int _epsg ,  string _wkt  ) {
				return new DRAROVEL_CSProjGEOREF( _epsg ,  _wkt  );
			} 

		} // MetaClass


	}

	/// <summary>
	///   Class of geocentric CS.
	/// </summary>
	[System.Runtime.InteropServices . StructLayout ( System.Runtime.InteropServices . LayoutKind . Auto ,CharSet = System.Runtime.InteropServices . CharSet . Auto )]
	public class DRAROVEL_CSProjGeocentric : DRAROVEL_CSProjAbstract {
		/// <summary>
		/// Sets FIsXYZ where the grid classes set FIsGrid.
		/// </summary>
		public DRAROVEL_CSProjGeocentric(  int _epsg ,  string _wkt  ) : base (  _epsg, _wkt )  {
			FSubtype = DRAROVEL_CSProjType . gisProjectionTypeMiscellanous ;
			FParametersSet = 0 ;
			FIsRevertible = true ;
			FIsEllipsoid = true ;
			FIsSpheroid = true ;
			FIsXYZ = true ;
			FDescription = "" ;
			datumChanged (  ) ;
		}

		public override DRAROVEL_CSProjAbstract CreateCopy ( )
		{
			 return new DRAROVEL_CSProjGeocentric( EPSG, WKT ) ;
		}

		/// <summary>
		/// Replaces the point in place with its geocentric X, Y, Z from the current datum's
		/// ellipsoid. Unproject3D_Ref reverses this with the same ellipsoid.
		/// </summary>
		public override void Project3D_Ref ( ref DRAROVEL_Point3D _coords )
		{
		  _coords = this.Datum.Ellipsoid.ToGeocentric(_coords);
		}

		public override void Unproject3D_Ref ( ref DRAROVEL_Point3D _coords )
		{
		  _coords = this.Datum.Ellipsoid.ToGeodetic(_coords);
		}

		/// <inheritdoc/>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass () { return  LorlaRel.NDK.DRAROVEL_CSProjGeocentric.MetaClass .Instance ;}

		/// <summary>
		/// Metaclass object.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout ( System.Runtime.InteropServices.LayoutKind . Auto ,CharSet = System.Runtime.InteropServices.CharSet . Auto )]
		new public class MetaClass : DRAROVEL_CSProjAbstract.MetaClass {
			internal static readonly MetaClass fInstance;
			/// <summary>
			/// Creates a new instance of the object.
			/// </summary>
			public MetaClass (){
			}

			/// <summary> 
			/// Get the metaclass instance.
			/// </summary>
			public static MetaClass Instance {
				get {
					return fInstance ;
				}
			}

			public override System.Type ActualType {
				get {
					return typeof( DRAROVEL_CSProjGeocentric );
					
				}
			}

			static MetaClass (){
				fInstance = new DRAROVEL_CSProjGeocentric.MetaClass();
			}

			/// <inheritdoc/>
			override public Object @new(  int _epsg ,  string _wkt  ) {
				return new DRAROVEL_CSProjGeocentric( _epsg ,  _wkt  );
			} 

		} // MetaClass


	}

} // end of namespace LorlaRel.NDK
