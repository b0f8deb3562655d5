/*
 * Loads a project file written by another GIS program into the viewer given to the constructor.
 * Import picks a reader by the upper-cased file extension: .MAP, .AMX, .INI, .TAB and .QGS each
 * have their own protected method, and IsSupported checks the same list without touching the disk.
 * The readers other than .QGS close the viewer, read the file line by line or through an INI
 * reader, and gather layer file names and style text into arrays. They then create layers through
 * GisCreateLayer, style vector layers where the format carries style text, and add them.
 * Line-based parsing relies on cutParam, which splits a text line token by token and shortens it
 * in place, and on nextLine, which rewinds to the top at end of file. Layers that fail to add do
 * not stop the import; their messages are gathered in a string and raised as one layer-missed
 * exception from a finally block.
 */
using System;
using System.Drawing;
using System.Text;
using LorlaRel.RTL;


namespace LorlaRel.NDK
{
	/// <summary>
	/// Importing from external projects.
	/// </summary>
	public class DRAROVEL_ImportProject
	{
		#region  private

		/// <summary>
		/// The viewer every import reads into; set once by the constructor, which rejects null, so
		/// the import methods call it without further checks.
		/// </summary>
		private DRAROVEL_Viewer m_viewer ;

		/// <summary>
		/// Returns the next token of str and replaces str with the text after it, so repeated calls
		/// walk a line field by field; callers often discard the first result to drop a keyword.
		/// Delimiters before a token are skipped and the first one after it ends the token. Tab,
		/// comma and '\0' always delimit; space, '(' and ')' delimit only until a double quote has
		/// been met. An empty str returns "" and leaves str as it was.
		/// </summary>
		private string cutParam(
			ref string str
		)
		{
			int n      ;
			int sep    ;
			int i      ;
			string res ;
			char ch    ;

			#region (1) init variables

			i = __Global.StringFirst();

			res         = "";
			// sep becomes 5 once a double quote is seen and stays so for the rest of the call; it
			// turns space and parentheses into ordinary characters and causes the step past the
			// closing quote at the end.
			sep         = 0;

			if ( __Global.IsStringEmpty( str ) )
			   return res;
			#endregion

			while ( i < __Global.StringLast( str ) ) {
				i = i+1 ;
				ch = str[i] ;
				// n classifies the character: 0 means it belongs to the token, any other value
				// marks a delimiter; only zero versus non-zero matters below.
				switch ( ch ) {
					case ' ' : {
						n = 1;
						if ( sep   == 5 )
							n = 0;
					}; break;
					case '(' : {
						n = 2;
						if ( sep   == 5 )
							n = 0;
					}; break;
					case ')' : {
						n = 3;
						if ( sep   == 5 )
							n = 0;
					}; break;
					default: {
						switch ( ch ) {
							case '\t' : {
								n = 4;
							}; break;
							case '"'  : {
								n = 5;
								sep = 5;
							}; break;
							case ','  : {
								n = 6;
							}; break;
							default: {
								switch ( ch ) {
									case '\0' : {
										n = 7;
									}; break;
									// A colon is a delimiter unless the next character is a slash
									// or backslash, so a drive prefix such as C:\data stays inside
									// one token.
									case ':' : {
										n = 8;
										ch = str[i+1];
										if ( ch ==  '\\' || ch ==  '/' )
											n = 0;
									}; break;
									default: {
										n = 0;
									}; break;
								}
							}; break;
						}
					}; break;
				}

				// Delimiters met before any token character are skipped; the first one after the
				// token stops the scan with i on it. Example: for ' "A B", 1' the leading space is
				// skipped, the opening quote sets sep, 'A', ' ' and 'B' are kept, and the closing
				// quote ends the token as "A B" without its quotes.
				if ((n > 0) && __Global.IsStringEmpty( res ) )
					continue ;
				if ((n > 0) && !__Global.IsStringEmpty( res ) )
				   break ;

				if ( n == 0 )
					res = res + str[i] ;
			}

			// With quoting, i moves one step further, past the closing quote on which the scan
			// stopped, before the rest of str is copied from i.
			if ( sep   == 5 )
				i = i+1 ;
			str = LorlaRel.RTL.__Global.Copy( str, i, 8192 ) ;
			return res;
		}

		/// <summary>
		/// Returns _path with every '/' turned into '\' and all other characters kept;
		/// "data/roads.shp" becomes "data\roads.shp". Used on layer file paths read from .AMX
		/// projects before they are resolved against the project folder.
		/// </summary>
		private string eliminateBadSign(
			string _path
		)
		{
			var sb  = new StringBuilder( _path );
			try {
				int i ;

				i = 0 ;
				{ int _W_ = sb.Length - 1 ;
				   if ( i   <= _W_ )
				   { _W_++;
				   do {
					   if (sb[i] ==  '/')
						  sb[i] = '\\';
					   i = i+1 ;
				      } while (  i   !=  _W_ ) ;
                }
				}
				// ToString produces the result before the finally block frees the builder.
				return sb.ToString() ;
			} finally {
				object obj = sb ;
				__Global.FreeObject( ref obj );
				sb = (StringBuilder)obj ;
			}
		}

		/// <summary>
		/// Splits an integer into three bytes and formats them highest byte first, separated by
		/// percent signs, as the text ParamColor receives. Example: 16711680 gives i = 0, a1 =
		/// 65280, j = 0, k = 255, so Format gets 255, 0, 0. createAndAddLayers uses it for every
		/// colour field of the .MAP reader.
		/// </summary>
		private string cnvJD(
			int a
		)
		{
		   int i, j, k ;
         int a1;

			a1 = a;
			i = a1 % 256 ;
			a1 = a1 / 256 ;
			j = a1 % 256 ;
			k = a1 / 256 ;

         return LorlaRel.RTL.__Global.Format( "%d%%%d%%%d", new object[] { k, j, i } );
		}

		/// <summary>
		/// Same split as cnvJD but written lowest byte first: i is a mod 256, k the second byte,
		/// and l keeps every bit above those two, so it is not limited to 255. Example: 16711680
		/// gives i = 0, j = 65280, k = 0, l = 255, so the text is "0%0%255". The .INI reader uses
		/// it for symbol, font and back colours.
		/// </summary>
		private string cnvMI(
			uint a
		)
		{
         int i, j, k, l ;

         i = (int)(a % 256);
         j = (int)(a / 256);
         k = j % 256;
         l = j / 256;

         return LorlaRel.RTL.__Global.IntToStr( i ) + "%" + LorlaRel.RTL.__Global.IntToStr( k ) + "%" + LorlaRel.RTL.__Global.IntToStr( l );
		}

		/// <summary>
		/// Reads a .MAP file in four forward passes over one stream: the \TABLE, \COORDSYS, \CENTER
		/// and \LAYERS markers are looked for in that order, each loop reading lines until its
		/// marker and then handing the stream to a search helper. sItem carries the current line
		/// between passes; each helper leaves in it the line where it stopped, which is why each
		/// loop tests sItem before reading again. The stream is never rewound, so a missing marker
		/// consumes the rest of the file and every later section is skipped as well.
		/// </summary>
		protected void importMapInfo_6x( string _path )
		{
			string dir ;

			string                     sItem    = null;
			DRAROVEL_BufferedFileStream    oStream  = null;
			string[]                   tName    = null;
			string[]                   tType    = null;
		   string[]                   tPath    = null;
			t_IProj_global[]           tSymb    = null;
			t_IProj_maplabel[]         tLabel   = null;
			DRAROVEL_LayerVector           vlay     = null;
			int                        iline    = 0;
			string                     sUnit    = null;
			string                     sCharset = null;
			DRAROVEL_Point                 pOrigin  = new  DRAROVEL_Point();
			string                     sLclMis  = "";

			double                     dLclUnit = 0;

			object                     obj ;

			try {
				dir = __Global.GetFileDir( _path ) ;

				// With an empty path nothing is read, but createAndAddLayers still runs on the
				// null arrays, treats them as empty and only redoes the extent.
				if(!__Global.IsStringEmpty(_path)) {
					m_viewer.Close();
					oStream = new DRAROVEL_BufferedFileStream( _path, DRAROVEL_StreamMode.gisStreamRead );
					try {
						for(; ; )  {
							if ( oStream.Eof() )
								break;

							// sItem starts null; turning it into "" lets the first marker test run
							// before any line is read.
							if ( sItem == null )
								sItem = "";
							if( LorlaRel.RTL.__Global.Pos( "\\TABLE", LorlaRel.RTL.__Global.UpperCase( sItem ) ) >  __Global.StringFirst() - 1 ) {
								searchForTable( oStream, ref tName, ref tType, ref sItem, ref sUnit, ref sCharset, dir ) ;
								break;
							}
							else
								sItem= oStream.ReadLine();
						}
						for(; ; )  {
							if ( oStream.Eof() )
								break;
							if ( LorlaRel.RTL.__Global.Pos( "\\COORDSYS", LorlaRel.RTL.__Global.UpperCase( sItem ) ) >  __Global.StringFirst() - 1 )
							{
								searchForCoordsys( oStream, ref sItem, ref tPath ) ;
								break;
							}
							else
								sItem= oStream.ReadLine();
						}
						for(; ; )  {
							if ( oStream.Eof() )
								break;
							if ( LorlaRel.RTL.__Global.Pos( "\\CENTER", LorlaRel.RTL.__Global.UpperCase( sItem ) ) >  __Global.StringFirst() - 1 )	{
								searchForCenter( ref dLclUnit, ref pOrigin, oStream, ref sItem );
								break;
							}
							else
								sItem= oStream.ReadLine();
						}
						for(; ; )  {
							if ( oStream.Eof() )
								break;

							if ( LorlaRel.RTL.__Global.Pos( "\\LAYERS", LorlaRel.RTL.__Global.UpperCase( sItem ) ) >  __Global.StringFirst() - 1 )
							{
								// iline receives the number of layer headers matched, hidden
								// layers included.
								iline = searchForLayers( oStream, ref sItem, ref tSymb, ref tLabel ) ;
								break ;
							}
							else
								sItem= oStream.ReadLine();
						}
					}
					finally {
						// The stream is released here, before any layer is created from the
						// gathered arrays.
						obj = oStream ;
						__Global.FreeObject( ref obj );
						oStream = (DRAROVEL_BufferedFileStream)obj ;
					}
				}

				// tPath holds the layer names gathered from \COORDSYS, tType the table aliases and
				// tName their files; createAndAddLayers matches names to aliases and styles each
				// layer from tSymb and tLabel at the name's index.
				createAndAddLayers( iline, tPath, tType, dir, tName, ref vlay, tSymb, tLabel, ref sLclMis,

					pOrigin);
			}
			finally {
				// Runs even while an exception is propagating; a non-empty sLclMis then raises a
				// layer-missed error listing the failed layers, which replaces the earlier
				// exception.
				if ( !__Global.IsStringEmpty( sLclMis ) ) {
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERMISSED ), sLclMis, 0 );
				}
			}

		}

		/// <summary>
		/// Reads an .AMX project in three scans of one stream. It takes the view number from the
		/// [FORM] record, or failing that from the ActiveView= line, then collects the layer names
		/// listed as Item lines in that view's record into tLegend, and finally lets
		/// createAndAddArcViewLayers find, load and style each named layer block. Scans restart
		/// from the top through Position = 0, and nextLine also rewinds at end of file. A file with
		/// no [FORM] line raises a text-structure error; layers that fail to add raise a
		/// layer-missed error at the end.
		/// </summary>
		protected void importArcView_3x( string _path )
		{
			var ofrm      = new t_IProj_arcview() ;
         var layForm   = new t_IProj_arclayer() ;

			string            aline       = null;
			string            path        = null;
			int               i           = 0;
			string            ss          = null;
			Color             color       = new  Color() ;
			bool              start       ;
			int               line        = 0;
			string[]          tLegend     = null;

			string            layname     = null;

			DRAROVEL_LayerAbstract LLayer      = null;
			DRAROVEL_LayerVector   layV        = null;
			string            err         = "";

			DRAROVEL_BufferedFileStream fstream ;
			object            obj ;


			// start turns true once [FORM] is seen; it ends the first scan and, in the inner
			// finally, decides whether the file is rejected.
			start = false ;
			path = __Global.GetFileDir( _path );
			try {
				try {
					m_viewer.Close();
					fstream = new DRAROVEL_BufferedFileStream( _path, DRAROVEL_StreamMode.gisStreamRead );
					try {
						line = 0;
						while ( !fstream.Eof() ) {
							if ( start   )
								break ;
							nextLine(fstream, ref line, ref aline );
							// Inside the [FORM] record the first line containing ViewNo= gives the
							// view number: the first cutParam drops the leading token and the
							// second returns the value. The search stops at [END], and start is
							// set either way, so a [FORM] without ViewNo= falls through to the
							// ActiveView= scan.
							if( LorlaRel.RTL.__Global.Pos( "[FORM]", aline ) >  __Global.StringFirst() - 1 ) {
								while( !checkEndOfRecord( aline ) ) {
									nextLine(fstream, ref line, ref aline ) ;
									if( LorlaRel.RTL.__Global.Pos( "ViewNo=", aline ) >  __Global.StringFirst() - 1 ) {
										cutParam( ref aline );
										ofrm.ViewNo = cutParam( ref aline );
										break;
									}
								}

								start = true ;
							}
						}
						// Fallback scan from the top: the view number is everything after the
						// first '=' of the first ActiveView= line.
						if ( __Global.IsStringEmpty( ofrm.ViewNo ) ){
							fstream.Position = 0 ;
							line = 0;
							while ( !fstream.Eof() ) {
								nextLine(fstream, ref line, ref aline ) ;

								if( LorlaRel.RTL.__Global.Pos( "ActiveView=", aline ) >  __Global.StringFirst() - 1 ) {
									ofrm.ViewNo = LorlaRel.RTL.__Global.Copy( aline, LorlaRel.RTL.__Global.Pos( "=", aline ) + 1, 8192 ) ;
									break;
								}
							}

						}

						// Searches for the [View-<number> record and copies the second token of
						// each Item line into tLegend from index 1 until [END]. The array is grown
						// before each line, so it always ends with one unfilled slot, which is
						// what stops createAndAddArcViewLayers. exitLoop1 leaves both loops once
						// the record ends; if the record is never found the outer loop keeps
						// rewinding, and iCnt, counting lines over all passes, turns that into a
						// text-structure error at one million lines.
						int iCnt = 0; {
							bool exitLoop1 = false;
							while ( !__Global.IsStringEmpty( ofrm.ViewNo ) )
							{
								fstream.Position = 0 ;
								line = 0;
								while ( !fstream.Eof() ) {
									nextLine(fstream, ref line, ref aline ) ;

									iCnt = iCnt + 1 ;
									if( iCnt >= 1000000 )
										throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ), _path, line );
									if( LorlaRel.RTL.__Global.Pos( "[View-" + ofrm.ViewNo, aline ) >  __Global.StringFirst() - 1 ) {
										i = 1 ;
										for(; ; )  {
											if( checkEndOfRecord( aline ) )
												break;
											LorlaRel.RTL.__Global.SetLength<string>( ref tLegend, i + 1 );
											nextLine(fstream, ref line, ref aline );

											if( checkEndOfRecord( aline ) ) {
												exitLoop1 = true ;
												break;
											}

											if( LorlaRel.RTL.__Global.Pos( "Item", aline ) >  __Global.StringFirst() - 1 ) {
												cutParam( ref aline );    //Item
												tLegend[i] = cutParam( ref aline );    //sLayer name
												i = i+1 ;
											}
										}
									}
									if( exitLoop1 )
										break;
								}
								if( exitLoop1 )
									break;
							}
						}

						// leggo nomi dei file e li converto in lyr
						createAndAddArcViewLayers( ref i, tLegend, fstream, ref aline, ref layForm, ref layname, path, ref

							LLayer, ref err, ref layV, ref ss, ref color, ref line);
					}
					finally {
						// The stream is released before the view is refreshed; FullExtent and
						// Update run only when reading finished without an exception.
						obj = fstream ;
						__Global.FreeObject( ref obj );
						fstream = (DRAROVEL_BufferedFileStream)obj ;
					}
					m_viewer.FullExtent();
					m_viewer.Update();
				}
				finally {
					// Runs even after an exception; a file with no [FORM] line is reported as a
					// text-structure error with the last line number read, replacing whatever was
					// thrown.
					if ( !start ) {
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ), _path, line );
					}
				}
			}
			finally {
				// Outermost check: collected layer errors are raised as one layer-missed
				// exception, which replaces any exception from the inner blocks.
				if ( !__Global.IsStringEmpty( err ) ) {
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERMISSED ), err, 0 );
				}
			}
		}

		/// <summary>
		/// Reads an .INI project. Section IA gives Count, and sections IA0 to IA(Count-1) each
		/// describe one layer through '^'-separated Data, Layer and FontHandle values plus
		/// LayerMask, ArcFile, DisplayField and DisplayTemplate keys. Everything is collected into
		/// parallel arrays indexed from 1 before the INI reader is released; layers are then
		/// created from the last entry to the first, styled from the parsed symbol and label
		/// fields, and added. Entries whose layer cannot be created are skipped; entries that fail
		/// to add are freed and reported together at the end.
		/// </summary>
		protected void importFromArcExplorer_2x( string _path )
		{
			string              path        = null;
			TIniFile            inifile     ;
			string              ss          ;
			int                 i, j, n     ;
			string[]            sIa         = null;
			string[]            sL          = null;
		   DRAROVEL_LayerVector    LayV        ;
		   DRAROVEL_LayerAbstract  layH        ;
			t_IProj_symbol[]    arySymbols  = null;
			t_IProj_render[]    aryRender   = null;
			string              sLayLabel   ;
			Color               color       = new  Color() ;
			string[]            sArc        = null;
			string              sPrefix     ;
			int                 tot         ;
			object              obj         ;

			string              err         = "";

         tot         = 0;
			try {
				path = __Global.GetFileDir( _path );
				if(!__Global.IsStringEmpty(_path)) {
					m_viewer.Close();

					i = 1;
					inifile = new TIniFile( _path );
					ss = inifile.ReadString( "IA", "Count", "" );

					// tot is one past the last index, so with Count = 3 the loop runs i = 1, 2, 3
					// and reads sections IA0, IA1 and IA2.
					tot = LorlaRel.RTL.__Global.StrToInt( ss ) + 1 ;
					while( i < tot ) {
						// All five arrays are grown to i + 1 on each pass so entry i is
						// addressable; index 0 is never used.
						LorlaRel.RTL.__Global.SetLength<string>( ref sIa, i + 1 );
						LorlaRel.RTL.__Global.SetLength<string>( ref sL, i + 1 );

						LorlaRel.RTL.__Global.SetLength<t_IProj_symbol>( ref arySymbols, i + 1 ) ;
						LorlaRel.RTL.__Global.SetLength<t_IProj_render>( ref aryRender, i + 1 ) ;
						LorlaRel.RTL.__Global.SetLength<string>( ref sArc, i + 1 ) ;

						sPrefix = "IA" + LorlaRel.RTL.__Global.IntToStr( i -1 ) ;
						ss = inifile.ReadString( sPrefix, "Data", "" );
						// A LayerMask of "+" adds nothing; any other value gets a dot appended and
						// is later put in front of the layer file name.
						sLayLabel = inifile.ReadString( sPrefix, "LayerMask", "" ) ; if ( sLayLabel == "+" ) sLayLabel = ""; else sLayLabel += "." ;

						// An empty Data value ends the scan early, so later sections are ignored
						// and i stays one past the last filled entry.
						if ( __Global.IsStringEmpty( ss ) )
							break;

						// Data is split on '^': the first field is skipped, the second, prefixed
						// by the mask, becomes the layer file in sIa[i], and the rest of the line,
						// any further '^' included, becomes sL[i], the first argument later given
						// to GisCreateLayer. Example: "x^roads.shp^Roads" with mask "+" gives sIa
						// = "roads.shp" and sL = "Roads".
						j = __Global.StringFirst();

						while( j <= __Global.StringLast( ss ) ) {
						 if( ss[j] == '^' )
						  break;
						 j = j+1 ;
						}
						j = j+1 ;
						while( j <= __Global.StringLast( ss ) ) {
							if( ss[j] == '^' ) {
								sIa[i] = sLayLabel + sIa[i];
								break;
							}
							else
								sIa[i] = sIa[i] + ss[j] ;
							j = j+1 ;
						}
						j = j+1 ;
						while( j <= __Global.StringLast( ss ) ) {
							sL[i] = sL[i] + ss[j] ;
							j = j+1 ;
						}
						// The Layer value is split on '^' into up to ten fields stored in
						// arySymbols[i].x[1] to x[10]; x[4] later selects the symbol kind, x[1]
						// and x[6] are read through cnvMI as colours, x[5] is a style code and
						// x[7] a size.
						ss = inifile.ReadString( sPrefix, "Layer", "" );     //layer file
						j = __Global.StringFirst() - 1;
						for ( n = 1; n <= 10; n = n+1 )
						{
							j = j+1 ;
							while( j < __Global.StringLast( ss ) )
							{
								j = j+1 ;
                                LorlaRel.RTL.__Global.SetLength<string>( ref arySymbols[i].x, 11 );
                                arySymbols[i].x[n] = arySymbols[i].x[n] + ss[j-1]  ;
                                 if( ss[j] == '^' )
							      	break;
							}
						}
						sArc[i] = inifile.ReadString( sPrefix, "ArcFile", "" ) ;       //file name

						// Label settings are taken only while Typ is empty or -1. FontHandle is
						// read field by field with cutParamDK, whose j moves past each '^': font
						// name, size, bold, italic, back colour and background flag, then the font
						// colour, which for HALOCOLOR is the fourth field after three skipped
						// ones.
						if( ( aryRender[i].Typ == "" ) || ( aryRender[i].Typ == "-1" ) ) {
							aryRender[i].Typ = inifile.ReadString( sPrefix, "DisplayField", "" );
							aryRender[i].Pole = inifile.ReadString( sPrefix, "DisplayTemplate", "" );
							ss = inifile.ReadString( sPrefix, "FontHandle", "" );   //Typ of font

							{ j = 1;
							aryRender[i].FontTyp = cutParamDK( ss, 1, ref j );
							aryRender[i].FontSize = cutParamDK( ss, 1, ref j ); //size

							aryRender[i].FontBold = cutParamDK( ss, 1, ref j );    //Bold
							aryRender[i].FontItalic = cutParamDK( ss, 1, ref j );    //Italic
							aryRender[i].BackColor = cutParamDK( ss, 1, ref j );  //BackColor
							aryRender[i].BackOnOff = cutParamDK( ss, 1, ref j );    //BG xyes/no
							if( aryRender[i].Typ == "FONTCOLOR" ) {
								aryRender[i].FontColor = cutParamDK( ss, 1, ref j );
							}
							if( aryRender[i].Typ == "HALOCOLOR" ) {
								cutParamDK( ss, 1, ref j );
								cutParamDK( ss, 1, ref j );
								cutParamDK( ss, 1, ref j );
								aryRender[i].FontColor = cutParamDK( ss, 1, ref j );
							}
							} //with
						}
						i = i+1 ;
					}
					obj = inifile ;
					__Global.FreeObject( ref obj );
					inifile = (TIniFile)obj ;

					// Layers are created from the last entry back to the first, each from sIa[j]
					// resolved against the project folder; a null result is skipped without any
					// error.
					for ( j = i - 1; j >= 1; j = j-1 ) {
					    layH = __Global.GisCreateLayer(sL[j], __Global.GetPathAbsolute(path, sIa[j]));
					    if( layH == null)
					     continue ;
					    // Pixel layers are added without styling; an add failure frees the layer
					    // and records the message tagged .sign.
					    if ( layH is DRAROVEL_LayerPixel ) {
					      try {
					    	   m_viewer.Add(layH ) ;
					       }
					      catch ( Exception E1 ) {
					    	  obj = layH ;
					    	  __Global.FreeObject( ref obj );
					    	  layH = (DRAROVEL_LayerAbstract)obj ;
					    	  err = err + ".sign : " + E1.Message;
					      }
					    }
					    else {
						    LayV = layH as DRAROVEL_LayerVector;
						    #region Procedura

						    // x[4] picks which parameter group is set: "32" area, "35" line, "34"
						    // marker; other values leave the vector defaults. Widths and sizes
						    // from x[7] are stored negated, and x[5] is cast directly to the brush
						    // or pen style enum.
						    if( arySymbols[j].x[4] == "32" ) {
							    LayV.Params.Area.OutlineWidth = -LorlaRel.RTL.__Global.StrToInt( arySymbols[j].x[7]);
							    ss = cnvMI( (uint)LorlaRel.RTL.__Global.StrToInt( arySymbols[j].x[1] ) ) ;
							    color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;
							    LayV.Params.Area.Color = color;

							    ss = cnvMI( (uint)LorlaRel.RTL.__Global.StrToInt( arySymbols[j].x[6]) ) ;
							    color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;
							    LayV.Params.Area.OutlineColor = color;
							    LayV.Params.Area.Pattern = (DRAROVEL_BrushStyle)(LorlaRel.RTL.__Global.StrToInt(arySymbols[j].x[5]));
						    }
						    if( arySymbols[j].x[4] == "35" ) {
							    LayV.Params.Line.Width = -LorlaRel.RTL.__Global.StrToInt( arySymbols[j].x[7]);
							    ss = cnvMI( (uint)LorlaRel.RTL.__Global.StrToInt( arySymbols[j].x[1] ) ) ;
							    color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;
							    LayV.Params.Line.Color = color;

							    ss = cnvMI( (uint)LorlaRel.RTL.__Global.StrToInt( arySymbols[j].x[6]) ) ;
							    color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;
							    LayV.Params.Line.OutlineColor = color;
							    LayV.Params.Line.Style = (DRAROVEL_PenStyle)(LorlaRel.RTL.__Global.StrToInt(arySymbols[j].x[5]));
						    }
						    if( arySymbols[j].x[4] == "34" ) {
							    LayV.Params.Marker.Size = -LorlaRel.RTL.__Global.StrToInt( arySymbols[j].x[7]);
							    ss = cnvMI( (uint)LorlaRel.RTL.__Global.StrToInt( arySymbols[j].x[1] ) ) ;
							    color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;
							    LayV.Params.Marker.Color = color;
							    // Marker codes 0 to 3 map to circle, box, triangle up and diagonal
							    // cross; other codes keep the default style, while this branch
							    // always sets the outline to width -1 in black.
							    switch ( LorlaRel.RTL.__Global.StrToInt(arySymbols[j].x[5]) ) {
								    case 0 : {
									    LayV.Params.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleCircle;
								    }; break;
								    case 1 : {
									    LayV.Params.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleBox;
								    }; break;
								    case 2 : {
									    LayV.Params.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleTriangleUp;
								    }; break;
								    case 3 : {
									    LayV.Params.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleDiagCross;
								    }; break;
							    }
							    LayV.Params.Marker.OutlineWidth = -1;
							    LayV.Params.Marker.OutlineColor = Color.Black;
						    }

						    // Labels are set only for FONTCOLOR and HALOCOLOR renders: font name,
						    // negated size, the font colour also used as label colour, the field
						    // from DisplayTemplate, and a clear background and outline by default.
						    if(  ( aryRender[j].Typ == "FONTCOLOR" )
							    || ( aryRender[j].Typ == "HALOCOLOR" ) ) {
							    LayV.Params.Labels.AssignNameToFont( aryRender[j].FontTyp);
							    LayV.Params.Labels.AssignSizeToFont(-LorlaRel.RTL.__Global.StrToInt(aryRender[j].FontSize));
							    ss = cnvMI( (uint)LorlaRel.RTL.__Global.StrToInt( aryRender[j].FontColor ) ) ;
							    color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;
							    LayV.Params.Labels.FontColor = color;
							    LayV.Params.Labels.Color = color;

							    LayV.Params.Labels.Field = aryRender[j].Pole;
							    LayV.Params.Labels.Pattern = DRAROVEL_BrushStyle.gisBsClear;
							    LayV.Params.Labels.OutlinePattern = DRAROVEL_BrushStyle.gisBsClear;
							    LayV.Params.Labels.OutlineStyle = DRAROVEL_PenStyle.gisPsClear;

							    // Bold replaces the font style and italic is ORed with the current
							    // style, so Y for both yields bold italic; a solid background from
							    // BackColor applies only to FONTCOLOR renders with BackOnOff Y.
							    if( aryRender[j].FontBold == "Y" )
								    LayV.Params.Labels.AssignStyleToFont(FontStyle.Bold);
							    if( aryRender[j].FontItalic == "Y" )
								    LayV.Params.Labels.AssignStyleToFont(LayV.Params.Labels.Font.Style | FontStyle.Italic);
							    if( (aryRender[j].BackOnOff == "Y" )
								    && (aryRender[j].Typ == "FONTCOLOR" ) ) {
								    LayV.Params.Labels.Pattern = DRAROVEL_BrushStyle.gisBsSolid;
								    if( !__Global.IsStringEmpty(aryRender[j].BackColor) ) {
									    ss = cnvMI( (uint)LorlaRel.RTL.__Global.StrToInt( aryRender[j].BackColor ) ) ;
									    color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;
									    LayV.Params.Labels.Color = color;
								    }
							    }
						    }
						    #endregion
						    // Vector layers are added after styling; a failure frees the layer and
						    // appends the message tagged .shp, and loading continues with the next
						    // entry.
						    try {
					    		m_viewer.Add(layH ) ;
					    } catch ( Exception E2 ) {
					    	obj = layH ;
					    	__Global.FreeObject( ref obj );
					    	layH = (DRAROVEL_LayerAbstract)obj ;
					    	err = err + ".shp : " + E2.Message;
					    }
					    }
					}

					m_viewer.FullExtent();
					m_viewer.Update();

				}
			}
			finally {
				if ( !__Global.IsStringEmpty( err ) ) {
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERMISSED ), err, 0 );
				}
			}
		}

		/// <summary>
		/// Reads a .TAB file through importMapInfo_X, which fills MapTable with one entry per file
		/// id plus the extent and the value used to build the coordinate system. Each table entry
		/// becomes a layer, captioned by its description or, when that is empty, by the file name
		/// without extension, and made active as its visible flag says. The tokenizers are released
		/// and MapTable dropped in the finally block whether or not reading succeeds.
		/// </summary>
		protected void importMapInfoX( string _path )
		{
			string                   dir ;
			string                   line      = null ;
			string                   sId       = null ;
			string                   sUnit     = null ;
			DRAROVEL_Tokenizer           explode   = null ;
			DRAROVEL_Tokenizer           sub_expl  = null ;
			DRAROVEL_BufferedFileStream  oStream   = null ;
			T_IProj_Table[]          MapTable  = null ;
			DRAROVEL_LayerAbstract       LLayer ;
			DRAROVEL_Point               origin    = new DRAROVEL_Point() ;
			DRAROVEL_Extent              oExtent   = new DRAROVEL_Extent() ;
			double                   xyUnit    = 0 ;
			int                      hiPrec    = 0 ;
			int                      loPrec    = 0 ;
			int                      i ;
			object                   obj ;

			string                   layNotFound = "" ;

            try {
				dir = __Global.GetFileDir( _path ) ;
				if(!__Global.IsStringEmpty(_path)) {
					m_viewer.Close();
					try   {
						explode = new DRAROVEL_Tokenizer();  //explode the file in paragraphs
						sub_expl = new DRAROVEL_Tokenizer();

						importMapInfo_X( _path, ref oStream, ref line, explode, ref sId, ref sUnit,

							ref origin, ref oExtent, ref xyUnit,

							ref hiPrec, ref loPrec, sub_expl,

							ref MapTable );

						// Entries are loaded from last to first; a layer that fails to add is
						// freed and its message appended to layNotFound, which is raised only
						// after the view has been set up.
						for (i = ( MapTable != null ? MapTable.Length : 0 ) - 1; i >= 0; i = i-1 ) {
							LLayer = __Global.GisCreateLayer(MapTable[i].filePath, __Global.GetPathAbsolute(dir,MapTable[i].filePath) );
							if (LLayer != null) {
								try {
									m_viewer.Add(LLayer);
									if (__Global.IsStringEmpty(MapTable[i].description))
										LLayer.Caption = __Global.GetFileNameNoExt(MapTable[i].filePath) ;
									else
										LLayer.Caption =MapTable[i].description;
									LLayer.Active = MapTable[i].isVisible;
								}
								catch ( Exception E1 ) {
									obj = LLayer ;
									__Global.FreeObject( ref obj );
									LLayer = (DRAROVEL_LayerAbstract)obj ;
									layNotFound = layNotFound + " : " + E1.Message;
								}
							}
						}

						// The coordinate system is built from the value importMapInfo_X returned
						// through its charset parameter; VisibleExtent is set after FullExtent so
						// the extent read from the file is the last one applied. Unlock sits in
						// finally so the viewer is unlocked even if one of these steps throws.
						m_viewer.Lock();
						try {
							m_viewer.CS = __Global.GisMapinfoBuildCs(sUnit);
							m_viewer.FullExtent();
							m_viewer.VisibleExtent = oExtent;
						}
						finally {
							m_viewer.Unlock();
						}
					}
					finally {
						obj = explode ;
						__Global.FreeObject( ref obj );
						explode = (DRAROVEL_Tokenizer)obj ;
						obj = sub_expl ;
						__Global.FreeObject( ref obj );
						sub_expl = (DRAROVEL_Tokenizer)obj ;
						MapTable = null;
					}
				}
			}
			finally {
				if ( !__Global.IsStringEmpty( layNotFound ) ) {
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERMISSED ), layNotFound, 0 );
				}
			}
		}

		/// <summary>
		/// Hands the whole import to DRAROVEL_ProjectQgis bound to the same viewer and frees that
		/// helper afterwards; this reader neither closes the viewer itself nor gathers layer
		/// errors.
		/// </summary>
		protected void importQgis( string _path )
		{
			 var project = new DRAROVEL_ProjectQgis( m_viewer );
			 try {
				 project.Import( _path );
			 }
			 finally {
				 object obj = project ;
				 __Global.FreeObject( ref obj );
				 project = (DRAROVEL_ProjectQgis)obj ;
			 }

		}

		#endregion  //private

		#region  public

		/// <summary>
		/// Create an instance.
		/// </summary>
		/// <param name="_viewer">
		///   associated viewer
		/// </param>
		public DRAROVEL_ImportProject( DRAROVEL_Viewer _viewer
		)
		{
            if (_viewer == null)
            {
                throw new EGIS_Exception(__Global._rsrc(ref __Global.GIS_RS_ERR_BAD_CALL), "", 0);
            }

            m_viewer = _viewer;
		}

		/// <summary>
		/// Import the external project. Work ONLY with GIS formats projects.
		/// </summary>
		/// <param name="_path">
		///   path to external project file (must have full path specification);
		///   extensions recognized: MAP (MapInfo 6), AMX (ArcView 3), INI (Arc Explorer 2),
		///   TAB (MapInfo), QGS (QGIS)
		/// </param>
		public void Import( string _path
		)
		{
			string ext ;

			// The extension is upper-cased once so the tests below match any case; roads.Map
			// selects the .MAP reader.
			ext = LorlaRel.RTL.__Global.UpperCase(__Global.GetFileExt(_path));

			// Existence is checked before the extension, so a missing file reports a read error
			// even when its extension is unsupported.
			if( !__Global.SafeFileExists( _path ) )
			  throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEREAD ), _path, 0 );


			if( ext ==  ".MAP" ) {
				 importMapInfo_6x( _path ) ;
				 return ;
			  }

			if( ext == ".AMX" ) {
				 importArcView_3x( _path ) ;
				  return ;
			  }

			if(  ext == ".INI" ) {
				  importFromArcExplorer_2x( _path ) ;
				  return ;
			  }

			if(  ext == ".TAB" ) 	{
				importMapInfoX( _path ) ;
				return ;
			}

			if(  ext == ".QGS" ) 	{
				importQgis( _path ) ;
				return ;
			}

			// Any other extension raises an error that names the extension rather than the path.
			throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXTENSION ), ext, 0 );
		}


         /// <summary>
		 /// Check if project format is supported.
		 /// </summary>
		 /// <param name="_path">
		 /// path to external project file (must have full path specification);
         /// extensions recognized: MAP (MapInfo 6), AMX (ArcView 3), INI (Arc Explorer 2),
         /// TAB (MapInfo), QGS (QGIS)
		 ///  </param>
         public bool IsSupported( string _path )
         {
             string ext ;
             bool res;

             // Only the extension is tested, in any case; unlike Import this neither checks that
             // the file exists nor reads it, so true does not promise a successful import.
             ext = LorlaRel.RTL.__Global.UpperCase(__Global.GetFileExt(_path));

             res = false;
             if( ext ==  ".MAP" ) {
                  res = true;
              }
             else if( ext == ".AMX" ) {
                  res = true;
              }
             else if(  ext == ".INI" ) {
                  res = true;
              }
             else if(  ext == ".TAB" ) 	{
                  res = true ;
              }
             else if(  ext == ".QGS" ) 	{
                  res = true ;
            }

            return res;
         }

        #endregion public

		#region  mapinfo

		/// <summary>
		/// Returns the characters of ss from index line up to the next '^' and leaves line n places
		/// beyond that '^'. Example: with ss = "Arial^10^Y", n = 1 and line on the 'A', it returns
		/// "Arial" and leaves line on the '1'. If no '^' follows, the rest of ss is returned and
		/// line ends past the end; when line already starts past the end the result is null.
		/// </summary>
		private string cutParamDK(
			string ss,
			byte n,
			ref int line
		)
		{
			string res ;

			res = null;

			while( true ) {
			  if( line > __Global.StringLast( ss ) )
				 break;

			  res = res + ss[line] ;
			  line = line + 1 ;
			  if( line <= __Global.StringLast( ss ) && ss[line] == '^' ) {
			    line = line + n ;
				 return res;
			  }
			}

			return res;
		}

		/// <summary>
		/// True only for a line that is exactly [END]; other case, surrounding spaces or a null
		/// line give false.
		/// </summary>
		private Boolean checkEndOfRecord(       //check end of data
			string s
		)
		{
			bool res ;
			res = s ==  "[END]";
			return res;
		}

		/// <summary>
		/// Reads the next line into aline and counts it in line. At end of file it first rewinds to
		/// the start and resets the count, so the first line after a rewind is counted as 1 and
		/// reading never stops at the end but loops over the file again.
		/// </summary>
		private void nextLine(           //increment line index
			DRAROVEL_BufferedFileStream stream,
			ref int line,
			ref string aline
		)
		{
			if( stream.Eof() ) {
				stream.Position = 0 ;
				line =  0;
			}
			aline = stream.ReadLine() ;
			line = line + 1 ;
		}

		/// <summary>
		/// For each name in sLegend from index 1 until an empty entry, finds a [LAYER-&lt;name&gt;
		/// or {&lt;name&gt; line, parses the block below it into airP, creates the layer from the
		/// block's file path and styles it. The stream is read forward from where the previous
		/// match ended; when a read reaches end of file the stream is rewound and i moves to the
		/// next name, so a name whose block does not follow the previous match is skipped. ext,
		/// LLayer, layV, ss and color are working variables shared with the caller through ref.
		/// </summary>
		private void createAndAddArcViewLayers(           //begin of layers
			ref int i,
			string[] sLegend,
			DRAROVEL_BufferedFileStream ffile,
			ref string aline,
			ref t_IProj_arclayer airP,
			ref string ext,
			string path,
			ref DRAROVEL_LayerAbstract LLayer,
			ref string err,
			ref DRAROVEL_LayerVector layV,
			ref string ss,
			ref Color color,
			ref int line
		)
		{
			object obj ;

			i = 1;
			while( !__Global.IsStringEmpty(sLegend[i] ) && ( sLegend[i] != null)) {
				nextLine(ffile, ref line, ref aline ) ;
				if( ffile.Eof() ) {
					ffile.Position = 0 ;
					i = i+1 ;
				}
				if(  ( LorlaRel.RTL.__Global.Pos( "[LAYER-" + sLegend[i], aline ) >  __Global.StringFirst() - 1 )
					|| ( LorlaRel.RTL.__Global.Pos( "{" + sLegend[i], aline ) >  __Global.StringFirst() - 1 ) ) {

					// The three lines after the header give, as the second token of each, the
					// layer name, the shape count NShpSrc and, after one skipped line, the legend
					// count NLegend.
					nextLine(ffile, ref line, ref aline ) ;
					cutParam( ref aline );
					airP.Name = cutParam( ref aline );      //name

					nextLine(ffile, ref line, ref aline ) ;   //parameters
					cutParam( ref aline );
					airP.NShpSrc = cutParam( ref aline );             //number of shape

					nextLine(ffile, ref line, ref aline ) ;   //TylLPath
                    nextLine(ffile, ref line, ref aline );
					cutParam( ref aline );
					airP.NLegend = cutParam( ref aline );              //number of legend region

					// Lines are skipped until one contains [RPARA- followed by NShpSrc + 2; for
					// NShpSrc "5" that is "[RPARA-7". The line after it holds the file path, whose
					// slashes are turned into backslashes.
					while( LorlaRel.RTL.__Global.Pos( "[RPARA-" + LorlaRel.RTL.__Global.IntToStr(LorlaRel.RTL.__Global.StrToInt(airP.NShpSrc) + 2), aline ) ==  __Global.StringFirst() -1 )
					 nextLine(ffile, ref line, ref aline ) ;

					nextLine(ffile, ref line, ref aline ) ;
		             cutParam( ref aline );
                   airP.FilePath = eliminateBadSign( cutParam( ref aline ) );
                     // Skips ahead to the first line containing ASHP=", LSHP=" or PSHP="; which
                     // one is found sets LayerType and decides what is read next.
                     while( LorlaRel.RTL.__Global.Pos( "ASHP=\"", aline ) ==  __Global.StringFirst() -1
						  && LorlaRel.RTL.__Global.Pos( "LSHP=\"", aline ) ==  __Global.StringFirst() -1
						  && LorlaRel.RTL.__Global.Pos( "PSHP=\"", aline ) ==  __Global.StringFirst() -1 )
						 nextLine(ffile, ref line, ref aline ) ;

					if( LorlaRel.RTL.__Global.Pos( "ASHP=\"", aline ) >  __Global.StringFirst() -1 ) {
						airP.LayerType =  DRAROVEL_ShapeType.gisShapeTypePolygon;

						// For polygons the outline style and the fill style are read as second
						// tokens of the second and the sixth line after the ASHP line.
						nextLine(ffile, ref line, ref aline ) ;
						nextLine(ffile, ref line, ref aline ) ;
						cutParam( ref aline );
						airP.OutlineStyle = cutParam( ref aline );
						nextLine(ffile, ref line, ref aline ) ;
						nextLine(ffile, ref line, ref aline ) ;
						nextLine(ffile, ref line, ref aline ) ;
                        nextLine(ffile, ref line, ref aline );
						cutParam( ref aline );
						airP.Style = cutParam( ref aline );                 //solido/traslu/vuoto
					}
					if( LorlaRel.RTL.__Global.Pos( "LSHP=\"", aline ) >  __Global.StringFirst() -1 ) {
						airP.LayerType =  DRAROVEL_ShapeType.gisShapeTypeArc;
						// Line and point blocks are scanned, up to an empty line, for LW=" or
						// SZ=", whose second token becomes LineWidth or MarkerSize.
						for(; ; ) {
						  if( aline == "" )
							break;
						  nextLine(ffile, ref line, ref aline ) ;
						  if( LorlaRel.RTL.__Global.Pos( "LW=\"", aline ) >  __Global.StringFirst() -1 ) {
							 cutParam( ref aline );
							 airP.LineWidth = cutParam( ref aline );
							 break;
						  }
						}
					}
					if( LorlaRel.RTL.__Global.Pos( "PSHP=\"", aline ) >  __Global.StringFirst() -1 ) {
						airP.LayerType =  DRAROVEL_ShapeType.gisShapeTypePoint;
						for(; ; ) {
						  if( aline == "" )
							break;
						  nextLine(ffile, ref line, ref aline ) ;
						  if( LorlaRel.RTL.__Global.Pos( "SZ=\"", aline ) >  __Global.StringFirst() -1 ) {
							 cutParam( ref aline );
							 airP.MarkerSize = cutParam( ref aline );
							 break;
						  }
						}
					}
					// Colour components follow a <Color> line and run to [END]. Each value is two
					// characters at a fixed offset from StringFirst, prefixed with 0x for StrToInt
					// and stored back as decimal text; the offsets 8, 10 and 9 grow with the
					// lengths of Red, Green and Blue. Components not found stay "0".
					for(; ; )  {
						if( LorlaRel.RTL.__Global.Pos( "<Color>", aline ) !=  __Global.StringFirst() -1 )
							break;
						nextLine(ffile, ref line, ref aline ) ;
					}
					nextLine(ffile, ref line, ref aline ) ;
					airP.ColorR = "0";
					airP.ColorG = "0";
					airP.ColorB = "0";
					while( !checkEndOfRecord( aline ) ) {
						if( LorlaRel.RTL.__Global.Pos( "Red=", aline ) >  __Global.StringFirst() -1 ){
							airP.ColorR = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.StrToInt("0x" + LorlaRel.RTL.__Global.Copy( aline, 8 + __Global.StringFirst(), 2)) );
						}
						if( LorlaRel.RTL.__Global.Pos( "Green=", aline ) >  __Global.StringFirst() -1 ) {
							airP.ColorG = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.StrToInt("0x" + LorlaRel.RTL.__Global.Copy( aline, 10 + __Global.StringFirst(), 2)) );
						}
						if( LorlaRel.RTL.__Global.Pos( "Blue=", aline ) >  __Global.StringFirst() -1 ) {
							airP.ColorB = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.StrToInt("0x" + LorlaRel.RTL.__Global.Copy( aline, 9 + __Global.StringFirst(), 2)) );
						}
						nextLine(ffile, ref line, ref aline ) ;
					}

					// The outline colour is read the same way, but only when the line after
					// <OutlineColor> is not [END] and contains Red=; otherwise all three parts
					// stay "0".
					while( LorlaRel.RTL.__Global.Pos( "<OutlineColor>", aline ) ==  __Global.StringFirst() -1 )
						nextLine(ffile, ref line, ref aline ) ;

					nextLine(ffile, ref line, ref aline ) ;
					airP.OutlineColorR = "0";
					airP.OutlineColorG = "0";
					airP.OutlineColorB = "0";
					if(  ( !checkEndOfRecord( aline ) )
						&& ( LorlaRel.RTL.__Global.Pos( "Red=", aline ) >  __Global.StringFirst() -1  ) ) {
						while( !checkEndOfRecord( aline ) ) {
							if( LorlaRel.RTL.__Global.Pos( "Red=", aline ) >  __Global.StringFirst() -1 ) {
								airP.OutlineColorR = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.StrToInt("0x" + LorlaRel.RTL.__Global.Copy( aline, 8 + __Global.StringFirst(), 2)) );
							}
							if( LorlaRel.RTL.__Global.Pos( "Green=", aline ) >  __Global.StringFirst() -1 ) {
								airP.OutlineColorG = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.StrToInt("0x" + LorlaRel.RTL.__Global.Copy( aline, 10 + __Global.StringFirst(), 2)) );
							}
							if( LorlaRel.RTL.__Global.Pos( "Blue=", aline ) >  __Global.StringFirst() -1 ) {
								airP.OutlineColorB = LorlaRel.RTL.__Global.IntToStr( LorlaRel.RTL.__Global.StrToInt("0x" + LorlaRel.RTL.__Global.Copy( aline, 9 + __Global.StringFirst(), 2)) );
							}
							nextLine(ffile, ref line, ref aline ) ;
						}
					}

					// ext is the caller's layname variable; the comparison is case-sensitive, so
					// only an upper-case .LSH clears the block name.
					ext = __Global.GetFileExt(airP.FilePath) ;
					if( ext == ".LSH" )
				        airP.Name = "";

					// The layer is created with an empty name from the path resolved against the
					// project folder, added and then moved with Move(1000); a failed add frees it
					// and appends the message to err.
					LLayer = __Global.GisCreateLayer("", __Global.GetPathAbsolute(path,airP.FilePath) );
  		         if(LLayer  != null) {
						try
						{

					      m_viewer.Add( LLayer ) ;
					      LLayer.Move(1000) ;
						}
						catch( Exception E1 )
						{
						obj = LLayer ;
						__Global.FreeObject( ref obj );
						LLayer = (DRAROVEL_LayerAbstract)obj ;
						err = err + "XXX : " + E1.Message;
						}

					}

					// Polygons get a clear pattern when Style is empty, the fill colour for "0",
					// and the fill colour with a diagonal cross for "2".
					if(  (LLayer  != null) && (LLayer  is DRAROVEL_LayerVector) ) { {
						layV = (DRAROVEL_LayerVector)LLayer ;
						ss = airP.ColorR + "%" + airP.ColorG + "%" + airP.ColorB ;
						color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;
						if( airP.LayerType ==  DRAROVEL_ShapeType.gisShapeTypePolygon ) {
							if (__Global.IsStringEmpty( airP.Style)) layV.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear ;

							if (airP.Style ==  "0" )
								layV.Params.Area.Color = color;
							if (airP.Style ==  "2" ) {
								layV.Params.Area.Color = color;
								layV.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsDiagCross;
							}
							layV.Params.Area.ShowLegend = true;
						}
						else if( airP.LayerType ==  DRAROVEL_ShapeType.gisShapeTypeArc ) {
							// Widths strictly between 0 and 1 become -1, others are rounded and
							// negated: "0.5" gives -1 and "3" gives -3.
							if( airP.LineWidth != ""){
								if ((__Global.DotStrToFloat( airP.LineWidth) > 0 )
								 && (__Global.DotStrToFloat( airP.LineWidth) < 1 ) )
									layV.Params.Line.Width = -1 ;
								else
									layV.Params.Line.Width = (int)(-LorlaRel.RTL.__Global.Round(__Global.DotStrToFloat( airP.LineWidth))) ;
							}
							layV.Params.Line.Color = color;
							layV.Params.Line.ShowLegend = true;
						}
						else if( airP.LayerType ==  DRAROVEL_ShapeType.gisShapeTypePoint ) {
							 layV.Params.Marker.Color = color;
							 layV.Params.Marker.ShowLegend = true;
						}

						// The outline colour is applied to polygons only; OutlineWidth follows the
						// same fraction rule as the line width.
						ss = airP.OutlineColorR + "%" + airP.OutlineColorG + "%" + airP.OutlineColorB ;
						color = __Global.ParamColor(ss, __Global.ConvertColor(255)) ;

						if( airP.LayerType ==  DRAROVEL_ShapeType.gisShapeTypePolygon ) {
							layV.Params.Area.OutlineColor = color;
							if ( airP.OutlineWidth ==  null ) airP.OutlineWidth =  "";
							if( !__Global.IsStringEmpty(airP.OutlineWidth) ) {             // OutlineWidth may be in deschar string
								if ((__Global.DotStrToFloat( airP.OutlineWidth) > 0 )
								 && (__Global.DotStrToFloat( airP.OutlineWidth) < 1 ) )
									layV.Params.Area.OutlineWidth = -1 ;
								else
									layV.Params.Area.OutlineWidth = (int)(-LorlaRel.RTL.__Global.Round(__Global.DotStrToFloat( airP.OutlineWidth))) ;
							}
						}
						// A non-empty MarkerSize sets a circle marker of negated, rounded size on
						// any layer type, not only points.
						if(  !__Global.IsStringEmpty(airP.MarkerSize)) {         // MarkerSize may be in deschar string
							layV.Params.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleCircle;
							layV.Params.Marker.Size = (int)(-LorlaRel.RTL.__Global.Round(__Global.DotStrToFloat( airP.MarkerSize))) ;
						}
						}
					}
					// Only Name and FilePath are cleared; the other airP fields, such as Style,
					// LineWidth and MarkerSize, keep their values into the next legend entry
					// unless its block sets them again.
					airP.Name = "";
					airP.FilePath = "";
					i = i+1 ;
				}
			}
		}

		/// <summary>
		/// Parses consecutive \TABLE lines starting with the one already in line: on each, the
		/// third token is the table file and the fifth its alias, stored in tName and tType at the
		/// same index. A file name without an extension gets .tab when that lower-case file exists
		/// beside the project, and .TAB otherwise. It stops at the first line without \TABLE, which
		/// is left in line for the caller's \COORDSYS search.
		/// </summary>
		private void searchForTable(
			DRAROVEL_BufferedFileStream oStream,
			ref string[] tName,
			ref string[] tType,
			ref string line,
			ref string sUnit,
			ref string sCharset,
			string path
		)
		{
			int i ;

			i = 0;
			while( !oStream.Eof() ) {
				LorlaRel.RTL.__Global.SetLength<string>( ref tName, i + 1 );
				LorlaRel.RTL.__Global.SetLength<string>( ref tType, i + 1 );
				cutParam( ref line );
				cutParam( ref line );
				sUnit = cutParam( ref line );

              sCharset = __Global.GetFileExt(sUnit);

              if (__Global.IsStringEmpty(sCharset))
                  if (!__Global.SafeFileExists(__Global.GetPathAbsolute(path, __Global.GetPathNoExt(sUnit) + ".tab")))
                      tName[i] = __Global.GetPathNoExt(sUnit) + ".TAB";
                  else
                      tName[i] = __Global.GetPathNoExt(sUnit) + ".tab";
              else
                  tName[i] = sUnit;

              cutParam( ref line );
              tType[i] = cutParam( ref line );
              line = oStream.ReadLine() ;
              if( LorlaRel.RTL.__Global.Pos( "\\TABLE", LorlaRel.RTL.__Global.UpperCase( line ) ) ==  __Global.StringFirst() - 1 ) {
                  break;
              }
              i = i+1 ;
          }
		}

		/// <summary>
		/// Collects tokens of the \COORDSYS section into tPath: after two tokens are dropped, every
		/// following token up to and including DATUM is stored in order, a new line being read
		/// whenever the current one runs out; after DATUM two more tokens are dropped and
		/// collection resumes. When a fresh line contains \CENTER or \LAYERS the method returns
		/// with that line left in line. On an empty token the index steps back so the slot is
		/// reused, so tPath can end with one unfilled entry, which createAndAddLayers skips.
		/// </summary>
		private void searchForCoordsys(
			DRAROVEL_BufferedFileStream oStream,
			ref string line,
			ref string[] tPath
		)
		{
			string sStr ;
			int    i ;

			i = 0 ;
			while( !oStream.Eof() ) {
				sStr = cutParam( ref line ) ;
				sStr = cutParam( ref line ) ;
				while( LorlaRel.RTL.__Global.UpperCase( sStr ) != "DATUM" ) {
					LorlaRel.RTL.__Global.SetLength<string>( ref tPath, i + 1 );
					sStr = cutParam( ref line ) ;
					if( !__Global.IsStringEmpty( sStr ) )
						tPath[i] = sStr ;
					else {
						line = oStream.ReadLine() ;
						i = i-1 ;
						if( ( LorlaRel.RTL.__Global.Pos( "\\CENTER", LorlaRel.RTL.__Global.UpperCase( line ) ) !=  __Global.StringFirst() - 1 )
							|| ( LorlaRel.RTL.__Global.Pos( "\\LAYERS", LorlaRel.RTL.__Global.UpperCase( line ) ) !=  __Global.StringFirst() - 1 ) )
							return ;
					}
					i = i+1 ;
				}
			}
		}

		/// <summary>
		/// Reads the lines after the \CENTER marker, not the marker line itself: a first token
		/// CENTER sets the origin from the next two numbers, DISTUNITS sets dLclUnit, and a line
		/// containing \LAYERS ends the scan and stays in line for the layers pass. Tokens are cut
		/// from a copy so line keeps the full text for that test. Both outputs start at zero, so
		/// without these keys the origin stays (0, 0), which createAndAddLayers treats as no
		/// centre.
		/// </summary>
		private void searchForCenter(
			ref double dLclUnit,
			ref DRAROVEL_Point pOrigin,
			DRAROVEL_BufferedFileStream oStream,
			ref string line
		)
		{
			dLclUnit = 0;
			pOrigin = __Global.GisPoint(0, 0);
			while( !oStream.Eof() ) {
				line = oStream.ReadLine() ;

				string temp = line;
				string s = cutParam( ref temp ) ;
				if( s == "CENTER" ) {
					pOrigin.X = __Global.DotStrToFloat(cutParam( ref temp ));
					pOrigin.Y = __Global.DotStrToFloat(cutParam( ref temp ));
				}
				if( s == "DISTUNITS" ) {
					dLclUnit = __Global.DotStrToFloat(cutParam( ref temp )) ;
				}
				if( LorlaRel.RTL.__Global.Pos( "\\LAYERS", LorlaRel.RTL.__Global.UpperCase( line ) ) !=  __Global.StringFirst() - 1 ) {
				 break;
				}
			}
		}

		/// <summary>
		/// Parses one fixed block of lines per layer for headers containing LAYER 1, LAYER 2 and so
		/// on, and returns how many headers matched. i is also the number searched for next, so a
		/// header out of sequence is passed over. Under each header it reads in turn the LSHOW
		/// display line, a second LSHOW line with SYMBOL, PEN, BRUSH and LINESYMBOL clauses, the
		/// LTEXT label line, an angle line, the PARALLEL line and a LEGEND line, filling SymbPr[i]
		/// and LabelPr[i].
		/// </summary>
		private int searchForLayers(
			DRAROVEL_BufferedFileStream oStream,
			ref string line,
			ref t_IProj_global[] SymbPr,
			ref t_IProj_maplabel[] LabelPr
		)
		{
			int i ;
			string sStr ;

			i = 0;
			while( !oStream.Eof() ) {
				line = oStream.ReadLine() ;
				if(  ( LorlaRel.RTL.__Global.Pos( "LAYER " + LorlaRel.RTL.__Global.IntToStr(i + 1), LorlaRel.RTL.__Global.UpperCase( line ) ) !=  __Global.StringFirst() - 1  )
					&& ( LorlaRel.RTL.__Global.Pos( "\\LAYERS", LorlaRel.RTL.__Global.UpperCase( line ) ) ==  __Global.StringFirst() - 1  ) ) {
					LorlaRel.RTL.__Global.SetLength<t_IProj_global>( ref SymbPr, i + 1 );
					LorlaRel.RTL.__Global.SetLength<t_IProj_maplabel>( ref LabelPr, i + 1 );

					line = oStream.ReadLine() ;
	 				sStr = cutParam( ref line );
					if( LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "LSHOW" ) {
						sStr = cutParam( ref line );
						// A layer shown as FALSE only advances i; its slots keep their defaults
						// and the rest of its block is passed over by the header search.
						if( LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "FALSE" ) {
							i = i+1 ;
							continue ;
						}
						// Annotation displays mark the entry as text-only; createAndAddLayers
						// styles labels only for ANNOTEXT and ANNOLINE.
						if(  (LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "ANNOTEXT" )
							|| (LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "ANNOLINE" )
							|| (LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "ANNONOTE" )  ) {
							SymbPr[i].DisplayGraphic = false;
							SymbPr[i].Display = LorlaRel.RTL.__Global.UpperCase(sStr) ;
							SymbPr[i].LayerPixel = false;
						}
						if( LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "GRAPHICS" ) {
							SymbPr[i].DisplayGraphic = true;
						}
					}
					line = oStream.ReadLine() ;
					sStr= cutParam( ref line );

					if(  LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "LSHOW" ) {

    					// Each clause is cut from an upper-cased copy of the line: the text before
    					// the clause keyword is deleted so cutParam starts at it, the keyword
    					// token is dropped, and the next three tokens are stored. BRUSH is looked
    					// for only when PEN is present.
    					string BGPixels = LorlaRel.RTL.__Global.UpperCase(line) ;
	   				LorlaRel.RTL.__Global.Delete(ref BGPixels, __Global.StringFirst(), LorlaRel.RTL.__Global.Pos("SYMBOL ", BGPixels) - 1);
						if( LorlaRel.RTL.__Global.Pos( "SYMBOL", LorlaRel.RTL.__Global.UpperCase( BGPixels ) ) >  __Global.StringFirst() - 1 ) {
							sStr = cutParam( ref BGPixels );
							SymbPr[i].SymbolStyle = cutParam( ref BGPixels ); 		//style
							SymbPr[i].SymbolColor = cutParam( ref BGPixels );  	//color
							SymbPr[i].SymbolSize = cutParam( ref BGPixels );    //size
						}


						BGPixels = LorlaRel.RTL.__Global.UpperCase(line) ;
						LorlaRel.RTL.__Global.Delete(ref BGPixels, __Global.StringFirst(), LorlaRel.RTL.__Global.Pos("PEN ", BGPixels) - 1);
						if( LorlaRel.RTL.__Global.Pos( "PEN", LorlaRel.RTL.__Global.UpperCase( BGPixels ) ) >  __Global.StringFirst() - 1 ) {
							sStr = cutParam( ref BGPixels );
							SymbPr[i].PenWidth = cutParam( ref BGPixels );
							SymbPr[i].PenStyle = cutParam( ref BGPixels );
							SymbPr[i].PenColor = cutParam( ref BGPixels );

							BGPixels = LorlaRel.RTL.__Global.UpperCase(line) ;
							LorlaRel.RTL.__Global.Delete(ref BGPixels, __Global.StringFirst(), LorlaRel.RTL.__Global.Pos("BRUSH ", BGPixels) - 1);
							if( LorlaRel.RTL.__Global.Pos( "BRUSH", LorlaRel.RTL.__Global.UpperCase( BGPixels ) ) >  __Global.StringFirst() - 1 ) {
								sStr = cutParam( ref BGPixels );
								SymbPr[i].BrushStyle = cutParam( ref BGPixels );
								SymbPr[i].BrushColor = cutParam( ref BGPixels );
								SymbPr[i].BrushBackColor = cutParam( ref BGPixels );
							}
						}


						BGPixels = LorlaRel.RTL.__Global.UpperCase(line) ;
						LorlaRel.RTL.__Global.Delete(ref BGPixels, __Global.StringFirst(), LorlaRel.RTL.__Global.Pos("LINESYMBOL ", BGPixels) - 1);
						if( LorlaRel.RTL.__Global.Pos( "LINESYMBOL", LorlaRel.RTL.__Global.UpperCase( BGPixels ) ) >  __Global.StringFirst() - 1 ) {
							sStr = cutParam( ref BGPixels );
							SymbPr[i].LineWidth = cutParam( ref BGPixels );                //width
							SymbPr[i].LineStyle = cutParam( ref BGPixels );                //style
							SymbPr[i].LineColor = cutParam( ref BGPixels );                //color


						}
						line = oStream.ReadLine() ;

					}
					sStr= cutParam( ref line );

					// After LTEXT and one dropped token, the line yields in order the label line
					// value, a dropped token, the first position word, a second position word that
					// is kept unless it is DOWN, the font name, type and size, and a back colour;
					// FontColor and Name are reset to empty.
					if( LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "LTEXT" ) {
						sStr = cutParam( ref line );

						LabelPr[i].Line = cutParam( ref line ) ;
						sStr = cutParam( ref line );
						LabelPr[i].Position_1 = LorlaRel.RTL.__Global.UpperCase( cutParam( ref line ) );
						sStr = cutParam( ref line );
						if( LorlaRel.RTL.__Global.UpperCase( sStr ) !=  "DOWN" ) {
							LabelPr[i].Position_2 = LorlaRel.RTL.__Global.UpperCase( sStr );
						}
						LabelPr[i].FontName = cutParam( ref line );
						LabelPr[i].FontType = cutParam( ref line );
						LabelPr[i].FontSize = cutParam( ref line );
						LabelPr[i].FontColor =  "";
						LabelPr[i].Name =  "";

						sStr = cutParam( ref line ) ;
						if (LorlaRel.RTL.__Global.UpperCase( sStr ) !=  "0xFFFFFF")
							LabelPr[i].FontBackColor =  sStr ;
					}
					line = oStream.ReadLine();
					// The angle line is read and its value discarded.
					sStr = cutParam( ref line );            //Angle
					line = oStream.ReadLine();
					sStr = cutParam( ref line ) ;
					// The PARALLEL line holds keyword and value pairs; each keyword token is
					// dropped and the following value stored for parallel, auto, overlap,
					// duplicates and offset.
					if ( LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "PARALLEL") {
						LabelPr[i].Parallel = LorlaRel.RTL.__Global.UpperCase(cutParam( ref line ));
						sStr= cutParam( ref line );            //AUTO
						LabelPr[i].Auto = LorlaRel.RTL.__Global.UpperCase(cutParam( ref line ));
						sStr= cutParam( ref line );            //OVERLAP
						LabelPr[i].Overlap = LorlaRel.RTL.__Global.UpperCase(cutParam( ref line ));
						sStr= cutParam( ref line );            //DUPLICATES
						LabelPr[i].Duplicates = LorlaRel.RTL.__Global.UpperCase(cutParam( ref line ));
						sStr= cutParam( ref line );
						LabelPr[i].Offset =  LorlaRel.RTL.__Global.UpperCase(cutParam( ref line ));

					}
					line = oStream.ReadLine();    //LEGEND
					if( LorlaRel.RTL.__Global.Pos( "LEGEND", LorlaRel.RTL.__Global.UpperCase( line ) ) ==  __Global.StringFirst() - 1 ){
						sStr = cutParam( ref line );
						if( LorlaRel.RTL.__Global.UpperCase( sStr ) ==  "LAYER" )
							LabelPr[i].Visibility = cutParam( ref line );
					}
					i = i+1 ;
				}
			}
			// Both arrays were grown to i + 1 before each increment, so the returned count equals
			// the length of SymbPr and LabelPr.
			return i;
		}

		/// <summary>
		/// Turns the names collected from \COORDSYS into layers, working from the last name to the
		/// first: each name is matched against the aliases in tType, and the file in tName at the
		/// matching index is loaded. Pixel layers are added as they are; vector layers get a unique
		/// name, are styled from tSymb[i] and tLabel[i] at the name's own index i, and are added
		/// when they have a path. Afterwards the extent is recalculated and the view is centred on
		/// pOrigin unless it is (0, 0).
		/// </summary>
		private void createAndAddLayers(
			int iline,
			string[] tPath,
			string[] tType,
			string dir,
			string[] tName,
			ref DRAROVEL_LayerVector vlay,
			t_IProj_global[] tSymb,
			t_IProj_maplabel[] tLabel,
			ref string sLclMis,
			DRAROVEL_Point pOrigin
		)
		{
			int                      i, j, n ;
			Color                    bgcolor ;
			DRAROVEL_LayerAbstract       LLayer ;
			DRAROVEL_ParamsSectionVector v ;
			object                   obj ;

			for ( i = ( tPath != null ? tPath.Length : 0 ) - 1; i >= 0; i = i-1 ) {
				if ( __Global.IsStringEmpty( tPath[i] ) )
					continue ;

				LLayer = null ;
				// Only the first alias equal to the name is used; a name with no alias, or one
				// GisCreateLayer cannot open, is skipped without any error.
				for ( j = 0; j < ( tType != null ? tType.Length : 0 ); j = j+1 ) {
					if ( tPath[i] == tType[j] ) {
						LLayer = __Global.GisCreateLayer( tPath[i], __Global.GetPathAbsolute( dir, tName[j] ) ) ;
						break ;
					}
				}
				if ( LLayer == null )
					continue ;

				if ( LLayer is DRAROVEL_LayerVector )
					vlay = LLayer as DRAROVEL_LayerVector ;
				else {
					vlay = null ;
					m_viewer.Add( LLayer as DRAROVEL_LayerPixel ) ;
					continue ;
				}

				v = vlay.Params ;
				// A name already used at an earlier index gets "_" and its own index appended:
				// tPath = {"roads", "x", "roads"} names the third layer "roads_2". tPath is
				// changed in place.
				for ( j = 0; j < i; j = j+1 ) {
					if ( tPath[j] == tPath[i] ) {
						tPath[i] = tPath[i] + "_" + LorlaRel.RTL.__Global.IntToStr( i ) ;
						break ;
					}
				}
				vlay.Name = tPath[i] ;

				// Style entries are used only for indexes below tSymb's length. Each value is
				// parsed with StrToInt, and a parse failure counts as 0 rather than stopping the
				// import.
				if ( i < ( tSymb != null ? tSymb.Length : 0 ) ) {
					if ( !__Global.IsStringEmpty( tSymb[i].LineColor ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].LineColor ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						v.Line.Color = __Global.ParamColor( cnvJD( n ), __Global.ConvertColor( 255 ) ) ;
					}
					if ( !__Global.IsStringEmpty( tSymb[i].LineWidth ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].LineWidth ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						// Widths under 10 are stored negated, larger ones divided by 10 and
						// rounded: 3 gives -3, 30 gives 3.
						if ( n < 10 )
							v.Line.Width = -n ;
						else
							v.Line.Width = (int)LorlaRel.RTL.__Global.Round( 1.0 * n / 10 ) ;
					}
					if ( !__Global.IsStringEmpty( tSymb[i].LineStyle ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].LineStyle ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						// Pen code 3 is dotted, 4 to 13 dashed, 14 to 19 dash-dot and 20 to 25
						// dash-dot-dot; other codes keep the current style.
						if ( n == 3 )
							v.Line.Style = DRAROVEL_PenStyle.gisPsDot ;
						else if ( ( n >= 4 ) && ( n <= 13 ) )
							v.Line.Style = DRAROVEL_PenStyle.gisPsDash ;
						else if ( ( n >= 14 ) && ( n <= 19 ) )
							v.Line.Style = DRAROVEL_PenStyle.gisPsDashDot ;
						else if ( ( n >= 20 ) && ( n <= 25 ) )
							v.Line.Style = DRAROVEL_PenStyle.gisPsDashDotDot ;
					}
					if ( !__Global.IsStringEmpty( tSymb[i].BrushColor ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].BrushColor ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						v.Area.Color = __Global.ParamColor( cnvJD( n ), __Global.ConvertColor( 255 ) ) ;
					}
					if ( !__Global.IsStringEmpty( tSymb[i].PenWidth ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].PenWidth ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						// The outline width is stored negated, and a PenColor of exactly "0"
						// forces it to 0 whatever the width.
						v.Area.OutlineWidth = -n ;
						if ( tSymb[i].PenColor == "0" )
							v.Area.OutlineWidth = 0 ;
					}
					if ( !__Global.IsStringEmpty( tSymb[i].PenColor ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].PenColor ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						v.Area.OutlineColor = __Global.ParamColor( cnvJD( n ), __Global.ConvertColor( 255 ) ) ;
					}
					if ( !__Global.IsStringEmpty( tSymb[i].BrushStyle ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].BrushStyle ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						// Brush codes 1 to 8 map in order to clear, solid, horizontal, vertical,
						// backward diagonal, forward diagonal, cross and diagonal cross; any other
						// code keeps the current pattern.
						switch ( n ) {
							case 1 : v.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear      ; break ;
							case 2 : v.Area.Pattern = DRAROVEL_BrushStyle.gisBsSolid      ; break ;
							case 3 : v.Area.Pattern = DRAROVEL_BrushStyle.gisBsHorizontal ; break ;
							case 4 : v.Area.Pattern = DRAROVEL_BrushStyle.gisBsVertical   ; break ;
							case 5 : v.Area.Pattern = DRAROVEL_BrushStyle.gisBsBDiagonal  ; break ;
							case 6 : v.Area.Pattern = DRAROVEL_BrushStyle.gisBsFDiagonal  ; break ;
							case 7 : v.Area.Pattern = DRAROVEL_BrushStyle.gisBsCross      ; break ;
							case 8 : v.Area.Pattern = DRAROVEL_BrushStyle.gisBsDiagCross  ; break ;
						}
					}
					if ( !__Global.IsStringEmpty( tSymb[i].SymbolColor ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].SymbolColor ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						vlay.Params.Marker.Color = __Global.ParamColor( cnvJD( n ), __Global.ConvertColor( 255 ) ) ;
					}
					if ( !__Global.IsStringEmpty( tSymb[i].SymbolSize ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].SymbolSize ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						v.Marker.Size = -n ;
					}
					if ( !__Global.IsStringEmpty( tSymb[i].SymbolStyle ) ) {
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tSymb[i].SymbolStyle ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						// Symbol codes are matched exactly; 34 and 44 both give a box, and codes
						// not listed keep the current marker style.
						switch ( n ) {
							case 32 : v.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleCircle       ; break ;
							case 34 : v.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleBox          ; break ;
							case 44 : v.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleBox          ; break ;
							case 56 : v.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleCross        ; break ;
							case 50 : v.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleDiagCross    ; break ;
							case 36 : v.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleTriangleUp   ; break ;
							case 37 : v.Marker.Style = DRAROVEL_MarkerStyle.gisMarkerStyleTriangleDown ; break ;
						}
					}

					// Labels are styled only for ANNOTEXT or ANNOLINE displays with Auto set to
					// ON. An empty or unparsable FontColor counts as 0, and that one value feeds
					// the font, outline and label colours, with red as the fallback passed to
					// ParamColor for the font.
					if ( ( ( tSymb[i].Display == "ANNOTEXT" ) || ( tSymb[i].Display == "ANNOLINE" ) )
						&& ( tLabel[i].Auto == "ON" ) ) {
						n = 0 ;
						try {
							if ( !__Global.IsStringEmpty( tLabel[i].FontColor ) )
								n = LorlaRel.RTL.__Global.StrToInt( tLabel[i].FontColor ) ;
						} catch ( Exception ) {
						}
						v.Labels.FontColor    = __Global.ParamColor( cnvJD( n ), Color.Red ) ;
						v.Labels.OutlineColor = __Global.ParamColor( cnvJD( n ), __Global.ConvertColor( 255 ) ) ;
						v.Labels.Color        = __Global.ParamColor( cnvJD( n ), __Global.ConvertColor( 255 ) ) ;
						try {
							n = LorlaRel.RTL.__Global.StrToInt( tLabel[i].FontSize ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						v.Labels.AssignSizeToFont( -n ) ;
						v.Labels.Field = tLabel[i].Name ;

						if ( !__Global.IsStringEmpty( tLabel[i].FontColor ) ) {
							try {
								n = LorlaRel.RTL.__Global.StrToInt( tLabel[i].FontColor ) ;
							} catch ( Exception ) {
								n = 0 ;
							}
							bgcolor = __Global.ParamColor( cnvJD( n ), __Global.ConvertColor( 255 ) ) ;
						}
						else
							bgcolor = Color.Black ;

						v.Labels.AssignNameToFont( tLabel[i].FontName ) ;
						if ( tLabel[i].Parallel == "ON" )
							v.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentFollow ;
						else
							v.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentSingle ;

						try {
							n = LorlaRel.RTL.__Global.StrToInt( tLabel[i].FontType ) ;
						} catch ( Exception ) {
							n = 0 ;
						}
						// FontType codes below 256 and from 256 up share one style table offset by
						// 256, from 1 and 257 for bold to 7 and 263 for bold italic underline;
						// only the higher range also sets a solid background when a back colour is
						// given. In both ranges a missing back colour clears the label background
						// and outline.
						if ( n < 256 ) {
							if ( !__Global.IsStringEmpty( tLabel[i].FontBackColor ) ) {
								v.Labels.Color = bgcolor ;
								v.Labels.OutlineStyle = DRAROVEL_PenStyle.gisPsClear ;
							}
							else {
								v.Labels.Pattern = DRAROVEL_BrushStyle.gisBsClear ;
								v.Labels.OutlinePattern = DRAROVEL_BrushStyle.gisBsClear ;
								v.Labels.OutlineStyle = DRAROVEL_PenStyle.gisPsClear ;
							}
							switch ( n ) {
								case 1 : v.Labels.AssignStyleToFont( FontStyle.Bold ) ; break ;
								case 2 : v.Labels.AssignStyleToFont( FontStyle.Italic ) ; break ;
								case 3 : v.Labels.AssignStyleToFont( FontStyle.Bold | FontStyle.Italic ) ; break ;
								case 4 : v.Labels.AssignStyleToFont( FontStyle.Underline ) ; break ;
								case 5 : v.Labels.AssignStyleToFont( FontStyle.Bold | FontStyle.Underline ) ; break ;
								case 6 : v.Labels.AssignStyleToFont( FontStyle.Italic | FontStyle.Underline ) ; break ;
								case 7 : v.Labels.AssignStyleToFont( FontStyle.Bold | FontStyle.Italic | FontStyle.Underline ) ; break ;
							}
						}
						else {
							if ( !__Global.IsStringEmpty( tLabel[i].FontBackColor ) ) {
								v.Labels.Color = bgcolor ;
								v.Labels.Pattern = DRAROVEL_BrushStyle.gisBsSolid ;
								v.Labels.OutlineStyle = DRAROVEL_PenStyle.gisPsClear ;
							}
							else {
								v.Labels.Pattern = DRAROVEL_BrushStyle.gisBsClear ;
								v.Labels.OutlinePattern = DRAROVEL_BrushStyle.gisBsClear ;
								v.Labels.OutlineStyle = DRAROVEL_PenStyle.gisPsClear ;
							}
							switch ( n ) {
								case 257 : v.Labels.AssignStyleToFont( FontStyle.Bold ) ; break ;
								case 258 : v.Labels.AssignStyleToFont( FontStyle.Italic ) ; break ;
								case 259 : v.Labels.AssignStyleToFont( FontStyle.Bold | FontStyle.Italic ) ; break ;
								case 260 : v.Labels.AssignStyleToFont( FontStyle.Underline ) ; break ;
								case 261 : v.Labels.AssignStyleToFont( FontStyle.Bold | FontStyle.Underline ) ; break ;
								case 262 : v.Labels.AssignStyleToFont( FontStyle.Italic | FontStyle.Underline ) ; break ;
								case 263 : v.Labels.AssignStyleToFont( FontStyle.Bold | FontStyle.Italic | FontStyle.Underline ) ; break ;
							}
						}

						// Position_1 ABOVE, empty or BELOW picks the top, middle or bottom row,
						// and Position_2 LEFT, empty or RIGHT the column; other words leave the
						// position unchanged.
						if ( tLabel[i].Position_1 == "ABOVE" ) {
							if ( tLabel[i].Position_2 == "LEFT" )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpLeft ;
							else if ( __Global.IsStringEmpty( tLabel[i].Position_2 ) )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpCenter ;
							else if ( tLabel[i].Position_2 == "RIGHT" )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionUpRight ;
						}
						else if ( __Global.IsStringEmpty( tLabel[i].Position_1 ) ) {
							if ( tLabel[i].Position_2 == "LEFT" )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleLeft ;
							else if ( __Global.IsStringEmpty( tLabel[i].Position_2 ) )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleCenter ;
							else if ( tLabel[i].Position_2 == "RIGHT" )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionMiddleRight ;
						}
						else if ( tLabel[i].Position_1 == "BELOW" ) {
							if ( tLabel[i].Position_2 == "LEFT" )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownLeft ;
							else if ( __Global.IsStringEmpty( tLabel[i].Position_2 ) )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownCenter ;
							else if ( tLabel[i].Position_2 == "RIGHT" )
								v.Labels.Position = DRAROVEL_LabelPositions.gisLabelPositionDownRight ;
						}
					}
				}

				// Layers without a path are not added; an add failure frees the layer and appends
				// the message to sLclMis, which importMapInfo_6x raises once all layers are done.
				if ( !__Global.IsStringEmpty( vlay.Path ) ) {
					try {
						m_viewer.Add( vlay ) ;
					}
					catch ( Exception E1 ) {
						obj = vlay ;
						__Global.FreeObject( ref obj ) ;
						vlay = (DRAROVEL_LayerVector)obj ;
						sLclMis = sLclMis + " : " + E1.Message ;
					}
				}
			}

			// Extent work happens once after all layers, between Lock and Unlock; the origin is
			// applied after FullExtent and only when it is not (0, 0).
			m_viewer.Lock() ;
			try {
				m_viewer.RecalcExtent() ;
				m_viewer.FullExtent() ;
				if ( !( ( pOrigin.X == 0 ) && ( pOrigin.Y == 0 ) ) )
					m_viewer.Center = pOrigin ;
			}
			finally {
				m_viewer.Unlock() ;
			}
		}

		/// <summary>
		/// Opens the .TAB file and reads it line by line, tokenizing each on backslash, space and
		/// '='. A TABLE first token, or one starting with "ID = ", hands reading to parseTable; a
		/// "-" first token, or one starting with "Coordsys ", hands it to parseCoordsys. The
		/// helpers keep reading from the same stream and return on the line that ended their
		/// section. The stream is freed in finally and handed back through file.
		/// </summary>
		private void importMapInfo_X(
			string _path,
			ref DRAROVEL_BufferedFileStream file,
			ref string line,
			DRAROVEL_Tokenizer explode,
			ref string sId,
			ref string charset,
			ref DRAROVEL_Point origin,
			ref DRAROVEL_Extent extent,
			ref double xyUnit,
			ref int hiPrec,
			ref int loPrec,
			DRAROVEL_Tokenizer sub_expl,
			ref T_IProj_Table[] MapTable
		)
		{
			object obj ;

			file =
				new DRAROVEL_BufferedFileStream( _path, DRAROVEL_StreamMode.gisStreamRead ) ;
			try
			{

				while( !file.Eof( ) ) {
					line = file.ReadLine() ;
         			explode.Execute(line, new char[] {'\\',' ','='}, true);       //'\TABLE ','Def=','Type='
					if( explode.Result.Count    > 0 ) {
						if ( explode.Result[0] ==  "TABLE" ) {
							parseTable(false, file, ref line, explode, ref sId, ref charset, ref origin, ref extent, ref xyUnit, ref hiPrec, ref loPrec, sub_expl) ;
						}
						else if( LorlaRel.RTL.__Global.Pos("ID = ", explode.Result[0] ) ==  __Global.StringFirst()) {
							parseTable(true, file, ref line, explode, ref sId, ref charset, ref origin, ref extent, ref xyUnit, ref hiPrec, ref loPrec, sub_expl) ;
						}
						// explode is shared with parseTable, so after parseTable this test sees
						// the tokens of the last line parseTable tokenized rather than the line
						// read above.
						if (explode.Result[0] ==  "-" ) {
							parseCoordsys(false, file, ref line, explode, sub_expl, ref MapTable)    ;
						}
						else if( LorlaRel.RTL.__Global.Pos("Coordsys ", explode.Result[0] ) ==  __Global.StringFirst()) {
						    parseCoordsys(true, file, ref line, explode, sub_expl, ref MapTable)    ;
						}
					}
				}
			}
			finally
			{
				obj = file ;
				__Global.FreeObject( ref obj );
				file = (DRAROVEL_BufferedFileStream)obj ;
			}

		}

		/// <summary>
		/// Splits line on commas and reads the first two fields as dot-decimal numbers; with fewer
		/// than two fields a default new point is returned. Example: "10.5,20" gives the point
		/// (10.5, 20).
		/// </summary>
		private DRAROVEL_Point parseBounds(
			string line, DRAROVEL_Tokenizer explode
		)
		{
			DRAROVEL_Point res ;

			explode.Execute(line, new char[]{','}) ;
           res = new DRAROVEL_Point();
			if (explode.Result.Count    > 1 ) {
		         res = __Global.GisPoint( __Global.DotStrToFloat(explode.Result[0]), __Global.DotStrToFloat(explode.Result[1])  );
         	}
			return res;
		}

		/// <summary>
		/// Reads the table header into the ref outputs until a COORDSYS token, or, when started
		/// from an "ID = " line, another such line. With start true the line already in line is
		/// handled first instead of reading a new one. Each recognised first token stores
		/// Result[1]: ID, CHARSET, BOUNDS as origin, BBOX as minimum corner, BBOXEXT as maximum
		/// corner, DISTUNITS into xyUnit, XYUNITS into hiPrec and PRECISION into loPrec; other
		/// lines are ignored.
		/// </summary>
		private void parseTable(                                                       //'\TABLE '
			bool start, DRAROVEL_BufferedFileStream file, ref string line,
			DRAROVEL_Tokenizer explode,  ref string sId, ref string charEnc,
			ref DRAROVEL_Point origin, ref DRAROVEL_Extent extent, ref double xyUnit,
			ref int hiPrec, ref int loPrec,
			DRAROVEL_Tokenizer sub_expl
		)
		{
           bool  first  = start;
           DRAROVEL_Point pt ;

			while( !file.Eof() ) {
				if(!first) line = file.ReadLine() ;
				else first = false ;
				explode.Execute(line, new char[]{'\\',' ','='}, true) ;
				if (explode.Result.Count    > 0) {
					if (explode.Result[0] ==  "COORDSYS" )
						break;
					if (start && LorlaRel.RTL.__Global.Pos( "ID = ", explode.Result[0] ) ==  __Global.StringFirst() )
						break ;

					if (explode.Result[0] ==  "ID" ) {
						sId = explode.Result[1] ;
						continue;
					}
					if (explode.Result[0] ==  "CHARSET" ) {
						charEnc = explode.Result[1] ;
						continue;
					}
					if (explode.Result[0] ==  "BOUNDS" ) {

						origin = parseBounds(explode.Result[1] , sub_expl);
						continue;
					}
					if (explode.Result[0] ==  "BBOX" ) {

						pt  = parseBounds(explode.Result[1], sub_expl);
						extent.XMin = pt.X ;
						extent.YMin = pt.Y;

						continue;
					}
				   if (explode.Result[0] ==  "BBOXEXT" ) {

				   	pt = parseBounds(explode.Result[1], sub_expl ) ;
						extent.XMax = pt.X ;
						extent.YMax = pt.Y;
						continue;
					}
					if (explode.Result[0] ==  "DISTUNITS" ) {
						xyUnit = __Global.DotStrToFloat(explode.Result[1] );
						continue;
					}
					if (explode.Result[0] ==  "XYUNITS" ) {
						hiPrec = LorlaRel.RTL.__Global.StrToInt(explode.Result[1] );
						continue;
					}
					if (explode.Result[0] ==  "PRECISION" ) {
						loPrec = LorlaRel.RTL.__Global.StrToInt(explode.Result[1] );
						continue;
					}
				}

			}
		}

		/// <summary>
		/// Builds mapTable from consecutive FILE lines: the first token is split again on
		/// backslash, the part after FILE is the entry id and the next part names the field, whose
		/// value is Result[1] of the line. A change of id appends a new entry, so lines for one id
		/// must be consecutive; an id that returns later starts a second entry. Fields are
		/// FILENAME, DESCRIPTION, VISIBLE (true for TRUE or YES) and DISPLAY with MINZOOM or
		/// MAXZOOM. The first line not starting with FILE ends the section.
		/// </summary>
		private void parseCoordsys(
			bool start, DRAROVEL_BufferedFileStream file, ref string line,
			DRAROVEL_Tokenizer explode, DRAROVEL_Tokenizer sub_expl,
			ref T_IProj_Table[] mapTable
		)                                                             //'\COORDSYS '

		{
			int    i ;
			string id, cId ;

				// As in parseTable, start makes the first pass use the line already read instead
				// of reading a new one.
				bool first = start ;

				i = 0 ;
				cId = "" ;
				while( !file.Eof() ) {
					if(!first) line = file.ReadLine() ;
					else first = false ;
					explode.Execute(line, new char[]{'\\',' ','='}, true) ;
					if (explode.Result.Count    > 0) {
						sub_expl.Execute(explode.Result[0], new char[]{'\\'}) ;
                        if (sub_expl.Result.Count > 0) {
						   if (sub_expl.Result[0] !=  "FILE" )
								break ;
						   id = sub_expl.Result[1] ;
						   if (id    != cId ){
							 i=i+1 ;
							 cId = id ;
							 LorlaRel.RTL.__Global.SetLength<T_IProj_Table>( ref mapTable, i );
							 mapTable[i-1].id = id ;
						     }
						   if (sub_expl.Result.Count    > 2) {
							   if (sub_expl.Result[2] ==  "FILENAME" ) {
                                    mapTable[i-1].filePath = explode.Result[1] ;
						   }
                           else
							   if (sub_expl.Result[2] ==  "DESCRIPTION" ) {
                                    mapTable[i-1].description = explode.Result[1] ;
                           }
                           else if (sub_expl.Result[2] ==  "VISIBLE" ) {
                                    mapTable[i-1].isVisible = explode.Result[1]    ==  "TRUE" || explode.Result[1] == "YES" ;
                           }
                           else if (sub_expl.Result[2] ==  "DISPLAY" ) {
							   if (sub_expl.Result.Count > 3) {
								   if (sub_expl.Result[3] ==  "MINZOOM" ) { mapTable[i-1].zoomMin = __Global.DotStrToFloat(explode.Result[1]);}
								   else if (sub_expl.Result[3] ==  "MAXZOOM" ) { mapTable[i-1].zoomMax = __Global.DotStrToFloat(explode.Result[1]);}
       						   }
							  }
						   }
				         }
				      }
                }
		}

		#endregion  //Mapinfo

	}
}
