/*
 * Converts geographic positions in radians (X longitude, Y latitude) to Military Grid Reference
 * System text, and parses such text back into positions. Between 80°S and 84°N the text is built
 * from a UTM helper projection whose zone is set on every call. Beyond those latitudes a polar
 * stereographic helper supplies the grid, with its latitude of origin set to +π/2 or -π/2. Both
 * helpers belong to the instance: they are created in the constructor, reconfigured before each
 * projection and freed in doDestroy. Letters go through getLatBandChar and getLatBandInt, which
 * apply opposite offsets so that the parser can undo each encoding step.
 */
using System;

namespace LorlaRel.NDK
{
	/// <summary>
	/// MGRS letters in grid order (I and O are not used); the ordinal is the letter index.
	/// </summary>
	internal enum T_MGRS
	{
		/// <summary>
		/// Band letters C to X are ordinals 2 to 21, and row letters A to V are ordinals 0 to 19,
		/// which is why row lookups use modulus 20.
		/// </summary>
		mgrsA, mgrsB, mgrsC, mgrsD, mgrsE, mgrsF, mgrsG, mgrsH, mgrsJ, mgrsK, mgrsL, mgrsM,
		mgrsN, mgrsP, mgrsQ, mgrsR, mgrsS, mgrsT, mgrsU, mgrsV, mgrsW, mgrsX, mgrsY, mgrsZ
	}

	/// <summary>
	/// Military Grid Reference System projection.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
	public class DRAROVEL_CSProjMGRS : DRAROVEL_CSProjGridAbstract
	{
		/// <summary>
		/// UTM helper. Each conversion overwrites its Zone parameter, whose sign selects the
		/// hemisphere, so conversions on one instance change this shared helper state.
		/// </summary>
		DRAROVEL_CSProjUniversalTransverseMercator sProj ;
		/// <summary>
		/// Polar helper. Each conversion sets its LatitudeOfOrigin to +π/2 or -π/2 before use.
		/// </summary>
		DRAROVEL_CSProjUniversalPolarStereographic nProj ;

		/// <summary>
		/// Datum was changed.
		/// </summary>
		protected internal override void datumChanged()
		{
			base.datumChanged ();
		} //.datumChanged

		/// <summary>
		/// See <see cref="LorlaRel.NDK.DRAROVEL_Object.doDestroy"/>
		/// </summary>
		protected override void doDestroy()
		{
			object obj ;

			// FreeObject takes an object by reference, so each helper passes through a local
			// object variable, and whatever FreeObject leaves there is cast back into the field.
			obj = sProj ;
			__Global.FreeObject( ref obj ) ;
			sProj = (DRAROVEL_CSProjUniversalTransverseMercator)obj ;

			obj = nProj ;
			__Global.FreeObject( ref obj ) ;
			nProj = (DRAROVEL_CSProjUniversalPolarStereographic)obj ;
			
			base.doDestroy () ;
		}

		/// <summary>
		///   Create the projection with specified WKT string.
		///   If WKT is empty then the projection is looked
		///   thru the EPSG database by <paramref name="_epsg"/>
		///   parameter or creates simple LongLatT projection.
		/// </summary>
		/// <param name="_epsg"> EPSG code</param>
		/// <param name="_wkt"> WKT string</param>
		public DRAROVEL_CSProjMGRS( int    _epsg ,
		                        string _wkt
		                      )
			: base ( _epsg,
			         _wkt
			       )
		{
			// Helpers start with EPSG 0 and empty WKT. Later only their Zone or LatitudeOfOrigin
			// parameters change, per call.
			sProj = new DRAROVEL_CSProjUniversalTransverseMercator( 0, "" ) ;
			nProj = new DRAROVEL_CSProjUniversalPolarStereographic( 0, "" ) ;

			FSubtype            = DRAROVEL_CSProjType.gisProjectionTypeMiscellanous ;
			FParametersSet      = 0 ;
			FIsRevertible       = true ;
			FIsEllipsoid        = true ;
			FIsSpheroid         = true ;
			FIsGrid             = true ;
			FDescription        = "" ;

			datumChanged() ;
		} //.ctor

		///<inheritdoc/>
		public override DRAROVEL_CSProjAbstract CreateCopy(
		)
		{
			// The copy gets fresh helpers of its own; only EPSG and WKT carry over.
			return new DRAROVEL_CSProjMGRS(
				this.EPSG,
				this.WKT
			);
		} //.CreateCopy()

		///<inheritdoc/>
		public override string ProjectedTxt(
			DRAROVEL_Point _coords
		)
		{

			// Precision 5 yields five easting and five northing digits, which is 1 m resolution.
			return ProjectedTxt( _coords , 5 ) ;
		}

		///<inheritdoc/>
		public override string ProjectedTxt(
			DRAROVEL_Point _coords,
			int        _prec
		)
		{
			
			int zone ;
			int prec ;
			int bnd ;
			int x, y ;
			int i1 ;
			double mdx0, mdy0 ;
			DRAROVEL_Point3D p ;
			string t, t1, t2 ;

			// If Unsupported(8400) reports true, no text is produced and the result is an empty
			// string.
			if (LorlaRel.RTL.__Global.Unsupported(8400)) { return "" ; }
			
			// Handle precision
	
			prec = _prec ;
	
			// Precision is the number of digits per axis, clamped to 0..5. At 0 the text holds
			// only zone, band and square letters.
			if( prec < 0 ) prec = 0 ;
			if( prec > 5 ) prec = 5 ;
	
			// Process easting and northing
	
			if (_coords.Y >= LorlaRel.RTL.__Global.DegToRad(-80) &&
			     _coords.Y <= LorlaRel.RTL.__Global.DegToRad(84)
			   )
			{
	
				// Zones are six degrees wide, counted from 180°W, because (lon + π)·30/π equals
				// (lon° + 180)/6. For example, 20°E gives floor(33.33) + 1 = 34. The clamp pulls
				// results such as 61 back into 1..60.
				zone = LorlaRel.RTL.__Global.Floor(
					(this.utAdjlon(_coords.X) + Math.PI) * 30 / Math.PI
				) + 1 ;
	
				if      ( zone < 1  ) {
					zone = 1  ;
				} else if( zone > 60 ) {
					zone = 60 ;
				}
	
	
				// The sign carries the hemisphere into the UTM helper's Zone parameter. Abs is
				// used wherever the zone number itself is needed.
				if( _coords.Y < 0 ) zone = -zone ;
	
				// Latitude band index, 8° per band counted from 80°S. Band X (index 19) spans 12°,
				// so 80°N to 84°N, which gives 20, is clamped to 19.
				bnd = (int)LorlaRel.RTL.__Global.Trunc(
					( LorlaRel.RTL.__Global.RadToDeg( _coords.Y ) + 80 ) / 8
				) ;
				if( bnd > 19 ) bnd = 19 ;
	
				// Zone must be assigned before datumChanged, so the helper is recomputed with it
				// before Project3D_Ref.
				sProj.FParameters.Zone = zone;  sProj.datumChanged ();

				p = __Global.GisPoint3DFrom2D( _coords ) ;
				sProj.Project3D_Ref( ref p ) ;
	
				t = LorlaRel.RTL.__Global.Format("%2d%s",
					new object[] { LorlaRel.RTL.__Global.Abs(zone),
					this.getLatBandChar(bnd,2,0)  }
				);
	
				// The easting is formatted to six characters, whose first is the 100 km digit. The
				// column offset cycles every three zones: set (|zone|-1)%3 adds 8 letters, minus 1
				// because digit 1 is the first column. Example: zone 31 with easting 448251 has
				// digit 4, so 4 + 0 - 1 = 3, which is D.
				t1 = LorlaRel.RTL.__Global.Format("%6d",
					new object[] { LorlaRel.RTL.__Global.Round( p.X ) }
				) ;
				int digraph;
				digraph = LorlaRel.RTL.__Global.StrToInt( new string (t1[ LorlaRel.RTL.__Global.StringFirst() ] , 1) ) ;
				t = t + this.getLatBandChar( digraph, (Math.Abs( zone ) - 1) % 3 * 8 - 1, 0 ) ;
	
				// The northing modulo 2,000,000 m is formatted to seven characters, and its first
				// two give the 100 km row count. That count is taken modulo 20 over A to V, with
				// even zones shifted by 5. Example: 5,411,932 becomes 1411932, then 14, which is Q
				// in zone 31.
				t2 = LorlaRel.RTL.__Global.Format("%7d",
					new object[] { LorlaRel.RTL.__Global.Round( p.Y ) -
					LorlaRel.RTL.__Global.Trunc( p.Y / 2000000 ) * 2000000 }
				);
				digraph = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy(t2, LorlaRel.RTL.__Global.StringFirst() ,2) ) ;
				t = t + this.getLatBandChar( digraph, (Math.Abs( zone ) - 1) % 2 * 5, 20 );
	
				// Then come prec digits of each axis, skipping the digits already coded as
				// letters. 448251 and 1411932 with prec 5 give 31UDQ4825111932.
				t = t +
					LorlaRel.RTL.__Global.Copy(t1, LorlaRel.RTL.__Global.StringFirst()+1, prec ) +
					LorlaRel.RTL.__Global.Copy(t2, LorlaRel.RTL.__Global.StringFirst()+2, prec );

				return t ;
			} else if( _coords.Y > 0  ) {
				
				// Above 84°N, eastern longitudes start with Z and use column base 0 with easting
				// origin 2,000,000. Western ones start with Y and use column base 8 (J) with
				// origin 800,000. The row origin is 1,300,000 in the north and 800,000 in the
				// south, and each prefix ends with a space.
				if( _coords.X > 0 ) {
					i1 = 0 ;
					mdx0 = 2000000 ;
					mdy0 = 1300000 ;
					zone = +1 ;
					t = "Z " ;
				}
				else {
					i1 = 8 ;
					mdx0 = 800000  ;
					mdy0 = 1300000 ;
					zone = +1 ;
					t = "Y " ;
				}
			} else {
				
				// Below 80°S the same east/west split gives B or A.
				if( _coords.X > 0 ) {
					i1 = 0 ;
					mdx0 = 2000000 ;
					mdy0 = 800000 ;
					zone = -1 ;
					t = "B " ;
				}
				else {
					i1 = 8 ;
					mdx0 = 800000 ;
					mdy0 = 800000 ;
					zone = -1 ;
					t = "A " ;
				}
			}

			// The zone sign chooses the pole. LatitudeOfOrigin must be set before datumChanged and
			// the projection.
			nProj.FParameters.LatitudeOfOrigin = zone * Math.PI / 2;  nProj.datumChanged ();

			p = __Global.GisPoint3DFrom2D( _coords ) ;
			nProj.Project3D_Ref( ref p ) ;
			
			// Easting at or beyond the pole's false easting of 2,000,000 m lies in the eastern
			// half. The prefix becomes Z (north) or B (south) regardless of the longitude test
			// above.
			if( p.X >= 2000000 ) {
				if( zone > 0 ) t = "Z " ; else t = "B " ;
			}

			// The row index counts whole 100 km steps above the row origin. For example, northing
			// 1,500,000 in the north gives 2, which is C.
			y = (int) LorlaRel.RTL.__Global.Trunc( ( LorlaRel.RTL.__Global.Round( p.Y ) - mdy0 ) /100000 ) ;
			x = (int)( i1 + LorlaRel.RTL.__Global.Trunc( ( LorlaRel.RTL.__Global.Round( p.X ) - mdx0 ) /100000 ));
			
			// Column indices skip letters the polar grid does not use. West of the pole they skip
			// M,N after L and V,W after U; east of it they skip D,E after C and M,N. Example:
			// easting 2,350,000 gives 3, which shifts to 5, F.
			if( p.X < 2000000 ) {
				if( x > 10 ) x += 2 ;
				if( x > 18 ) x += 2 ;
			}
			else {
				if( x >  2 ) x += 2 ;
				if( x > 10 ) x += 2 ;
			} ;
			
			t = t + this.getLatBandChar( x, 0, 0 ) +
				this.getLatBandChar( y, 0, 0 ) ;
			t1 = LorlaRel.RTL.__Global.Format("%6d", new object[] { LorlaRel.RTL.__Global.Round(p.X) }) ;
			// The digits skip the two leading characters of each field, which for seven-digit
			// values hold the million and 100 km digits.
			t2 = LorlaRel.RTL.__Global.Format("%7d", new object[] { LorlaRel.RTL.__Global.Round(p.Y ) - LorlaRel.RTL.__Global.Trunc( p.Y/2000000 )*2000000 }) ;
			t = t +
				LorlaRel.RTL.__Global.Copy(t1, LorlaRel.RTL.__Global.StringFirst()+2, prec ) +
				LorlaRel.RTL.__Global.Copy(t2, LorlaRel.RTL.__Global.StringFirst()+2, prec );
			
			return t ;
		} //.ProjectedTxt

		///<inheritdoc/>
		public override DRAROVEL_Point UnprojectedTxt(
			string _coords
		)
		{
			
			int bnd ;
			int i, i1, d ;
			int zone ;
			int x, y, yy, yyy ;
			DRAROVEL_Point3D p1, p;
			String t ;
			String squareLetters ;
			double odx, ody ;
			char c ;
			DRAROVEL_Point pt ;

			p1 = new DRAROVEL_Point3D() ;

			try {
				// Parsing runs left to right: zone digits, band letter, two square letters, then
				// an even number of digits. Spaces may separate these parts. Any other unexpected
				// character ends a stage, and leftover non-space text calls Abort.
				i = LorlaRel.RTL.__Global.StringFirst() ;
				t = "" ;
				while( i <= LorlaRel.RTL.__Global.StringLast( _coords ) ) {
					c = _coords[i] ;
					if(
						 __Global.CharInSet(c , '0' , '1' , '2' , '3' , '4',
	                                       '5' , '6' , '7' , '8' , '9' )) {
						t = t + new string (c,1) ;
					} else if( c != ' ' ) {
						break ;
					}
					++i ;
				}
	
				// Without leading digits the zone is 0, which selects the polar branch below.
				if( __Global.IsStringEmpty( t ) ) t = "0" ;
				zone = LorlaRel.RTL.__Global.StrToInt( t ) ;
	
				bnd = 0 ;
				if( i <= LorlaRel.RTL.__Global.StringLast( _coords ) ) {
					c = _coords[i] ;
					if ( zone != 0 ) {
						// With a zone, the band is shifted by 2 so that C reads as 0. Polar input
						// keeps the letter's raw ordinal for the A/B/Y/Z switch.
						bnd = this.getLatBandInt( LorlaRel.RTL.__Global.UpCase(c), 2, 0 ) ;
					} else {
						bnd = this.getLatBandInt( LorlaRel.RTL.__Global.UpCase(c), 0, 0 ) ;
					}
					++i ;
				} else {
					LorlaRel.RTL.__Global.Abort();
				}
				
				squareLetters = "" ;
				while( i <= LorlaRel.RTL.__Global.StringLast(_coords) ) {
					c = _coords[i] ;
					if( ( c >= 'A' && c <= 'Z' ) || ( c >= 'a' && c <= 'z' ) )
					{
						squareLetters = squareLetters + new string( LorlaRel.RTL.__Global.UpCase(c),1 );
					} else if( c != ' ' ) {
						break ;
					}
					++i ;
				}
				
				// Exactly two square letters are required; lowercase was upper-cased above.
				if( (squareLetters != null ? squareLetters.Length : 0) != 2 ) LorlaRel.RTL.__Global.Abort();
				
				t = "" ;
				while( i <= LorlaRel.RTL.__Global.StringLast( _coords ) ) {
					c = _coords[i] ;
					if(
						 __Global.CharInSet(c , '0' , '1' , '2' , '3' , '4',
	                                       '5' , '6' , '7' , '8' , '9' ))
					{
						t = t + new string (c,1);
					}
					else if( c != ' ' ) {
						break ;
					}
					++i;
				}

				d = (t != null ? t.Length : 0) ;
				// The digits split evenly into easting and northing halves, and an odd count calls
				// Abort.
				if( (t != null ? t.Length : 0 )%2 != 0 ) LorlaRel.RTL.__Global.Abort() ;
				d /= 2 ;
				while( i <= LorlaRel.RTL.__Global.StringLast( _coords ) ) {
					c =  _coords[i] ;
					if( c != ' ' ) LorlaRel.RTL.__Global.Abort() ;
					++i ;
				}
	
				// The scale turns d digits per axis into metres: 1 digit means 10 km steps and 5
				// digits means 1 m. More than 10 digits calls Abort. Example: 4825111932 gives d
				// 5, X 48251 and Y 11932.
				switch( d ) {
					case 0 : i1 = 1 ; break;
					case 1 : i1 = 10000 ; break;
					case 2 : i1 = 1000 ; break;
					case 3 : i1 =  100 ; break;
					case 4 : i1 =   10 ; break;
					case 5 : i1 =    1 ; break;
					default: i1 =    0; LorlaRel.RTL.__Global.Abort() ; break;
				}
	
				if ( d > 0 ) {
					pt.X = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy(t, LorlaRel.RTL.__Global.StringFirst(), d) ) * i1 ;
					pt.Y = LorlaRel.RTL.__Global.StrToInt( LorlaRel.RTL.__Global.Copy(t, LorlaRel.RTL.__Global.StringFirst()+d, d) ) * i1 ;
				}
				else
				{
					pt.X = 0 ;
					pt.Y = 0 ;
				}
	
				if( zone != 0 ) { // UTM
	
					// The column letter becomes a 100 km easting: its index minus the zone set's
					// offset, plus 1. D in zone 31 gives (3 + 1)·100000 + 48251 = 448251. For the
					// row, the -15 offset modulo 20 undoes the +5 shift of even zones, so Q in
					// zone 31 gives 1,400,000 + 11,932.
					pt.X = pt.X + ( this.getLatBandInt( squareLetters[LorlaRel.RTL.__Global.StringFirst()], (zone - 1) % 3 * 8, 0 ) + 1 ) * 100000 ;
					pt.Y = pt.Y + this.getLatBandInt( squareLetters[LorlaRel.RTL.__Global.StringFirst()+1], (zone - 1) % 2 * -15, 20 ) * 100000 ;
	
					// Bands C to M (0 to 9) lie south of the equator, so the helper gets a
					// negative zone.
					if ( bnd < 10 ) zone = -zone ;
					
					// The southwest corner of the zone and band is projected to find the band's
					// starting northing. This fixes which 2,000,000 m cycle the row letter belongs
					// to.
					p1.X = LorlaRel.RTL.__Global.DegToRad( -180 + (Math.Abs( zone ) - 1 ) * 6 ) ;
					p1.Y = LorlaRel.RTL.__Global.DegToRad( -80 + bnd * 8 ) ;
					p1.Z = 0;
					p1.M = 0;
					
					sProj.FParameters.Zone = zone;
					sProj.datumChanged ();

					sProj.Project3D_Ref( ref p1 ) ;
					
					// yy is that northing cut to 100 km, and yyy is its place in the cycle. The
					// parsed northing is taken relative to yyy, wrapped into 0..2,000,000 and
					// added to yy. Example: yy 5,300,000 gives yyy 1,300,000, and a parsed
					// 1,411,932 gives y 111,932 and northing 5,411,932.
					yy = (int)(LorlaRel.RTL.__Global.Trunc(p1.Y/100000)*100000) ;
					yyy = yy ;
					while( yyy >= 2000000 ) yyy -= 2000000 ;
					
					y = (int)LorlaRel.RTL.__Global.Round( pt.Y );
					if( y >= 2000000 ) y -= 2000000 ;
					y -= yyy ;
					
					if ( y < 0 ) y += 2000000 ;
					p1.X = pt.X ;
					p1.Y = yy + y ;
					
					sProj.Unproject3D_Ref( ref p1 ) ;
					
					pt.X = p1.X ;
					pt.Y = p1.Y ;
				}
				else
				{ // polar
					// The polar band letter picks the column base, the origin offsets and the
					// pole. Any letter other than A, B, Y or Z calls Abort.
					switch ( (T_MGRS)bnd )
					{
						case T_MGRS.mgrsZ :
							x = 0 ;
							odx = 2000000 ;
							ody = 1300000 ;
							zone = 1 ;
							break;
						case T_MGRS.mgrsY :
							x = 8 ;
							odx = 800000 ;
							ody = 1300000 ;
							zone = 1 ;
							break;
						case T_MGRS.mgrsB :
							x = 0 ;
							odx = 2000000 ;
							ody = 800000 ;
							zone = -1 ;
							break;
						case T_MGRS.mgrsA :
							x = 8 ;
							odx = 800000 ;
							ody = 800000 ;
							zone = -1 ;
							break;
						default :
							x = 0 ;
							odx = 0 ;
							ody = 0 ;
							zone = 0 ;
							LorlaRel.RTL.__Global.Abort() ; break;
					}
	
					// The northing is the digits plus the row origin plus 100 km per row-letter
					// index, which reverses the encoder's row step.
					pt.Y = pt.Y + ody + this.getLatBandInt( squareLetters[LorlaRel.RTL.__Global.StringFirst()+1], 0, 0 ) * 100000 ;
	
					i =   this.getLatBandInt( squareLetters[LorlaRel.RTL.__Global.StringFirst()], 0, 0 ) ;
					pt.X = pt.X + ( i - x) * 100000 + odx ;
					
					// Each letter pair skipped during encoding is taken back out as 200,000 m. For
					// example, F east of the pole gives (5 - 0)·100000 + 2,000,000 - 200,000 =
					// 2,300,000 before the digits are added.
					if ( x != 0 )
					{
						if ( i > 10 ) pt.X = pt.X - 200000 ;
						if ( i > 18 ) pt.X = pt.X - 200000 ;
					}
					else
					{
						if ( i >  2 ) pt.X = pt.X - 200000 ;
						if ( i > 10 ) pt.X = pt.X - 200000 ;
					}

					nProj.FParameters.LatitudeOfOrigin = zone * Math.PI / 2;
					nProj.datumChanged ();
					p = __Global.GisPoint3DFrom2D( pt ) ;
					nProj.Unproject3D_Ref( ref p ) ;
					
					pt = __Global.GisPoint2DFrom3D( p );
	
				}
			}
			catch(Exception) {
				// Any exception thrown in the try block gives 1.7E+308 for both coordinates and
				// sets FError to 100, instead of propagating.
				pt.X = 1.7E+308 ;
				pt.Y = 1.7E+308 ;
				FError = 100 ;
			}
			return pt ;
		} //.UnprojectedTxt

		/// <summary>
		/// Returns instance of the meta class, which manages current
		/// class of object.
		/// </summary>
		/// <returns>
		/// Meta class instance.
		/// </returns>
		public override DRAROVEL_CSProjAbstract.MetaClass GetMetaClass()
		{
			// Returns the single shared instance built by MetaClass's static constructor.
			return MetaClass.fInstance ;
		} //.GetMetaClass

		/// <summary>
		/// Maps an index to a letter. It takes (a + b) modulo c, or modulo 24 when c is not
		/// positive, and looks the result up by T_MGRS ordinal. C# % keeps the sign, so a negative
		/// sum reaches the default case, which sets A and calls Abort. Example: band 16 with b 2
		/// gives 18, which is U.
		/// </summary>
		private string getLatBandChar(
			int a,
			int b,
			int c
		)
		{
			int i ;
			string Result;

			// If Unsupported(8404) reports true, the result is null.
			if (LorlaRel.RTL.__Global.Unsupported(8404)) { return null; }
			
			i = a + b;
			if( c > 0 )
				i = i % c ;
			else
				i = i % 24;
		  
			switch ( (T_MGRS)i ) {
				case T_MGRS.mgrsC : Result = "C" ; break;
				case T_MGRS.mgrsD : Result = "D" ; break;
				case T_MGRS.mgrsE : Result = "E" ; break;
				case T_MGRS.mgrsF : Result = "F" ; break;
				case T_MGRS.mgrsG : Result = "G" ; break;
				case T_MGRS.mgrsH : Result = "H" ; break;
				case T_MGRS.mgrsJ : Result = "J" ; break;
				case T_MGRS.mgrsK : Result = "K" ; break;
				case T_MGRS.mgrsL : Result = "L" ; break;
				case T_MGRS.mgrsM : Result = "M" ; break;
				case T_MGRS.mgrsN : Result = "N" ; break;
				case T_MGRS.mgrsP : Result = "P" ; break;
				case T_MGRS.mgrsQ : Result = "Q" ; break;
				case T_MGRS.mgrsR : Result = "R" ; break;
				case T_MGRS.mgrsS : Result = "S" ; break;
				case T_MGRS.mgrsT : Result = "T" ; break;
				case T_MGRS.mgrsU : Result = "U" ; break;
				case T_MGRS.mgrsV : Result = "V" ; break;
				case T_MGRS.mgrsW : Result = "W" ; break;
				case T_MGRS.mgrsX : Result = "X" ; break;
				case T_MGRS.mgrsY : Result = "Y" ; break;
				case T_MGRS.mgrsZ : Result = "Z" ; break;
				case T_MGRS.mgrsA : Result = "A" ; break;
				case T_MGRS.mgrsB : Result = "B" ; break;
				default           : Result = "A" ; LorlaRel.RTL.__Global.Abort() ; break;
			}
			return Result;
		} //.getLatBandChar

		/// <summary>
		/// Inverse of getLatBandChar: the letter's T_MGRS ordinal minus b, modulo c, or modulo 24
		/// when c is not positive. I, O, lowercase letters and non-letters reach the default case,
		/// which calls Abort. The result can be negative; for example, A with b 2 gives -2.
		/// </summary>
		private int getLatBandInt(
			char a,
			int  b,
			int  c
		)
		{
			T_MGRS result = default(T_MGRS);
			char chr ;

			// If Unsupported(8408) reports true, the ordinal stays 0 (A) and only the offset
			// arithmetic runs.
			if (!LorlaRel.RTL.__Global.Unsupported(8408)) {
				chr = a ;
				switch ( chr ) {
					case 'A' : result = T_MGRS.mgrsA ; break ;
					case 'B' : result = T_MGRS.mgrsB ; break ;
					case 'C' : result = T_MGRS.mgrsC ; break ;
					case 'D' : result = T_MGRS.mgrsD ; break ;
					case 'E' : result = T_MGRS.mgrsE ; break ;
					case 'F' : result = T_MGRS.mgrsF ; break ;
					case 'G' : result = T_MGRS.mgrsG ; break ;
					case 'H' : result = T_MGRS.mgrsH ; break ;
					case 'J' : result = T_MGRS.mgrsJ ; break ;
					case 'K' : result = T_MGRS.mgrsK ; break ;
					case 'L' : result = T_MGRS.mgrsL ; break ;
					case 'M' : result = T_MGRS.mgrsM ; break ;
					case 'N' : result = T_MGRS.mgrsN ; break ;
					case 'P' : result = T_MGRS.mgrsP ; break ;
					case 'Q' : result = T_MGRS.mgrsQ ; break ;
					case 'R' : result = T_MGRS.mgrsR ; break ;
					case 'S' : result = T_MGRS.mgrsS ; break ;
					case 'T' : result = T_MGRS.mgrsT ; break ;
					case 'U' : result = T_MGRS.mgrsU ; break ;
					case 'V' : result = T_MGRS.mgrsV ; break ;
					case 'W' : result = T_MGRS.mgrsW ; break ;
					case 'X' : result = T_MGRS.mgrsX ; break ;
					case 'Y' : result = T_MGRS.mgrsY ; break ;
					case 'Z' : result = T_MGRS.mgrsZ ; break ;
					default :
						result = T_MGRS.mgrsA; LorlaRel.RTL.__Global.Abort() ;
						break ;
				}
			}

			int res;
			if( c > 0 )
				res = ( (int)result - b ) % c ;
			else
				res = ( (int)result - b ) % 24 ;

			return res ;
		} //.getLatBandInt


		/// <summary>
		/// MetaProject (a class which describes a class).
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public class MetaClass : DRAROVEL_CSProjGridAbstract.MetaClass
		{
			/// <summary>
			/// Built once by the static constructor and returned by both Instance and GetMetaClass.
			/// </summary>
			internal static readonly MetaClass fInstance;  // static instance of the meta class

			static MetaClass()
			{
				fInstance = new MetaClass() ;
			} //.ctor

			/// <summary>
			/// MetaProject instance.
			/// </summary>
			public new static MetaClass Instance
			{
				get { return fInstance; }
			} //.Instance
			
			///<inheritdoc/>
			public override Type ActualType { get { return typeof ( DRAROVEL_CSProjMGRS ) ; } }

			///<inheritdoc/>
			public override object @new(
				int    _epsg,
				string _wkt
			)
			{
				// Factory reached through the meta class; it builds a new projection from the
				// given EPSG code and WKT.
				return new DRAROVEL_CSProjMGRS( _epsg,
				                            _wkt
				                          )
				       as object
				       ;
			} //.new
		} //.MetaClass
	} //.DRAROVEL_CSProjMGRS
} //.namespace LorlaRel.NDK
