/*
 * Loads an E00 export text file into a vector layer that holds one shape type. setUp can call
 * readHeader twice: a prescan pass that only records which geometry sections occur (fShapeSetMask)
 * so a shape type can be chosen, then a real pass that builds shapes. readHeader pulls logical
 * lines through readInLine, which reads plain lines or expands the compressed form, and sends each
 * section header to a process method. Those methods take fixed-width fields from the shared fLine
 * buffer with getNextCharacters. For polygon layers, ARC arcs are kept in fArcList so the later
 * TXT section can assemble polygons from arc references, and attribute tables are written onto the
 * built shapes by readTableRecord.
 */
using System;
using System.Runtime.InteropServices;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	/// <summary>
	///   Vector layer reading E00 export files.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class DRAROVEL_LayerE00 : LorlaRel.NDK.DRAROVEL_LayerVector
	{
		/// <summary>
		/// Set from the first header line, and used as the prefix that tokenIsCompared adds when it
		/// matches table section headers.
		/// </summary>
		private string                  fCoverId ;
		/// <summary>
		/// Open only while readHeader runs; it is opened at the start and freed in its outer
		/// finally.
		/// </summary>
		private DRAROVEL_BufferedFileStream fFileStream ;
		/// <summary>
		/// Count of logical lines read so far, used in error messages and to space out busyShake
		/// reports.
		/// </summary>
		private int                     fFileLine ;
		/// <summary>
		/// Current logical line; getNextCharacters removes characters from its front, so its
		/// position in the file is shared state between all the process methods.
		/// </summary>
		private string                  fLine ;
		/// <summary>
		/// Physical line being decoded in compressed mode, with fInLinePos as the cursor into it; a
		/// length of -1 forces the first read.
		/// </summary>
		private string                  fInLine ;
		private int                     fInLineLength ;
		private int                     fInLinePos ;
		private bool                    fEOF ;
		/// <summary>
		/// Chosen by the second token of the first line: "1" reads plain lines, "2" turns on the
		/// compressed decoder in readInLine.
		/// </summary>
		private bool                    fIsCompressed ;
		/// <summary>
		/// Printed width of each table field, in the order the fields were added; readTableRecord
		/// indexes it by field index.
		/// </summary>
		private int[]                   fFieldWidths ;
		/// <summary>
		/// Non-null only while a polygon layer reads an ARC section; it holds arcs in file order,
		/// and processCenterPoint looks them up by 1-based number.
		/// </summary>
		private DRAROVEL_List               fArcList ;
		/// <summary>
		/// True during the prescan pass; the process methods then only record their section in
		/// fShapeSetMask and return.
		/// </summary>
		private bool                    fPrescan ;
		/// <summary>
		/// Set once a prescan has run, so busyShake reports the second pass as the second half of
		/// the progress range.
		/// </summary>
		private bool                    fPrescanned ;
		private Set<DRAROVEL_ShapeType>     fShapeSetMask ;

		/// <summary>
		///   Shape type of the layer.
		/// </summary>
		public DRAROVEL_ShapeType ShapeType ;

		/// <summary>
		///   Create an instance.
		/// </summary>
		public DRAROVEL_LayerE00() {
			// Adds one subtype flag to the inherited set by converting it to a typed set, taking
			// the union and converting back.
			FSubType = __Global.ConvertSubTypeSet(
						 __Global.ConvertSubTypeSet( FSubType ) +
						 new Set<DRAROVEL_LayerSubType>( new byte[] { 18 } )
					   ) ;
			fArcList  = null ;
			ShapeType = DRAROVEL_ShapeType.gisShapeTypeUnknown ;
		}

		/// <inheritdoc/>
		protected override void doDestroy() {
			base.doDestroy() ;
		}

		private void readHeader() {
			string proj             = null ;
			string xmin             = null ;
			string ymin             = null ;
			string xmax             = null ;
			string ymax             = null ;
			string xoff             = null ;
			string tokenType        = null ;
			DRAROVEL_Tokenizer Tokenizer = null;
			object obj ;

			// Resets all reader state and reopens the stream, because setUp may call readHeader
			// twice on the same instance.
			fIsCompressed = false;
			fInLinePos    = -1;
			fInLineLength = -1;
			fFileStream = new DRAROVEL_BufferedFileStream( Path, DRAROVEL_StreamMode.gisStreamRead );
			fEOF        = false ;
			fFileLine   = 0;

			if( Viewer != null ) Viewer.BusyPrepare( this, LorlaRel.RTL.__Global.Format(
										   __Global._rsrc( ref __Global.GIS_RS_BUSY_READ ),
										   new object[] { Name }
										 ) ) ;

			try {
				fShapeSetMask = new Set<DRAROVEL_ShapeType>( new byte[0] ) ;

				Tokenizer = new DRAROVEL_Tokenizer();

				fFieldWidths = null;

				try {
					// Each pass reads one logical line and tokenizes it; section handlers read
					// their own lines, so control returns here at the next header.
					while( !fEOF ) {
						readInLine();
						splitOutLine( out tokenType, out proj, out xmin, out ymin,
									  out xmax, out ymax, out xoff,
									  Tokenizer
									);

						// The first line must be an ARC header with at least two tokens. It is
						// read in plain mode, because fIsCompressed is only set from it here.
						if( fFileLine == 1 ) {
							if( Tokenizer.Result.Count < 2 ) {
								throw new EGIS_Exception (
										 __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
										 Path,
										 fFileLine
									   );
							}

							if( !tokenIs( "ARC",tokenType ) ) {
								throw new EGIS_Exception (
										 __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
										 Path,
										 fFileLine
									   );
							}

							if( proj == "1" ) fIsCompressed = false ;
							else if( proj == "2" ) fIsCompressed = true ;
							else {
								throw new EGIS_Exception (
										 __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
										 Path,
										 fFileLine
									   );
							}

							// With no third token the cover id comes from the upper-cased file
							// name; otherwise it comes from the line text starting where the third
							// token first occurs.
							if( Tokenizer.Result.Count < 3 ) {
								fCoverId = __Global.GetFileNameNoExt( LorlaRel.RTL.__Global.UpperCase( Path ) );
							}
							else {
							    fCoverId = __Global.GetFileNameNoExt( LorlaRel.RTL.__Global.Copy( fLine, LorlaRel.RTL.__Global.Pos( xmin, fLine ), 8192 ) );
							}
						}

						// splitOutLine leaves the token empty for empty lines and lines starting
						// with a space, so such lines are skipped.
						if( __Global.IsStringEmpty( tokenType ) ) {
							continue ;
						}

						if( tokenIs( "ARC", tokenType ) ) {
							processArcGeometry( proj ) ;
						}
						else
							if( tokenIs( "IFO", tokenType ) ) {
								processLabelGeometry( proj ) ;
							}
							else
								if( tokenIs( "TXT", tokenType ) ) {
									processCenterGeometry( proj ) ;
								}
								else
									if( tokenIs( "IFC", tokenType ) ) {
										processAreaGeometry( proj ) ;
									}
									else
										if( tokenIsCompared( "IFA", tokenType ) ) {
											processDatTable( "", proj, xmin, ymin, xmax, ymax ) ;
										}
										else
											if( tokenIsCompared( "", tokenType ) ) {
												processDatTable( "", proj, xmin, ymin, xmax, ymax ) ;
											}
					}
				}
				finally {
					// FreeObject takes a ref object, so the reference is passed through a local
					// and copied back.
					obj = Tokenizer ;
					__Global.FreeObject( ref obj ) ;
					Tokenizer = (DRAROVEL_Tokenizer)obj ;
				}
			}
			finally {
				// Runs on both passes and on failure. The arcs in fArcList were created with new
				// rather than CreateShape and are not layer items, so they are freed here one by
				// one.
				if( Viewer != null ) Viewer.BusyRelease( this ) ;

				obj = fFileStream ;
				__Global.FreeObject( ref obj ) ;
				fFileStream = (DRAROVEL_BufferedFileStream)obj ;
				fFieldWidths = null;
				if (fArcList != null) {
					for (int i = 0 ; i <= fArcList.Count -1 ; i++) {
						__Global.FreeObjectNotNil (fArcList[i]);
					}
				}
				obj = fArcList ;
				__Global.FreeObject( ref obj ) ;
				fArcList = (DRAROVEL_List)obj ;
				// After a real pass, an extent still reported as no-world means no process method
				// set it (they set it when the layer's first item appears). The error text names
				// the expected geometry kind.
				if (!fPrescan && __Global.GisIsNoWorld (Extent)) {
					string ex;
					if (ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc)
						ex = "line" ;
					else if (ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon)
						ex = "polygon" ;
					else
						ex = "point" ;
					throw new EGIS_Exception (
						__Global._rsrc( ref __Global.GIS_RS_ERR_E00ENTRY ) + ex,
						Path,
						0
					  );
				}
			}
		}

		/// <summary>
		/// Builds one logical line in fLine. In plain mode this is one physical line. In compressed
		/// mode a state machine walks physical lines, possibly several, until it meets "~}",
		/// keeping its cursor in fInLinePos between calls.
		/// </summary>
		private void readInLine() {
			char   c ;
			int    i ;
			int    num        = 0 ;
			int    digitCount = 0 ;
			int    pointPos   = 0 ;
			bool   dropLast   = false ;
			int    exponent   = 0 ;
			int    state      = 0 ;
			string tmp ;

			fLine = "" ;
			try {
				try {
					if( fIsCompressed ) {
						while( !fEOF ) {
							// Fetches the next physical line when the cursor has passed the end,
							// or on first use when the length is still -1.
							if( fInLinePos >= fInLineLength || fInLineLength < 0 ) {
								if( fFileStream.Position < fFileStream.Size ) {
									// Appending "" turns a null result into an empty string.
									fInLine       = fFileStream.ReadLine() + "" ;
									fInLinePos    = __Global.StringFirst() ;
									fInLineLength = fInLine != null ? fInLine.Length : 0 ;
								}
								else {
									fEOF = true ;
									return ;
								}
							}

							while( fInLinePos < fInLineLength ) {
								try {
									c = fInLine[fInLinePos] ;
									// The continue still runs the finally below, so the cursor
									// moves past skipped control characters.
									if( c < ' ' ) continue ;

									switch( state ) {
										case 0 :
											if( c == '~' ) state = 1 ;
											else fLine += c ;
										break ;

										case 1 :
											switch( c ) {
												case ' ' :
													state = 2 ;
												break ;

												case '}' :
													fFileLine++ ;
													busyShake() ;
												// Returning here also runs the finally, so the next
												// call starts just after the '}'.
												return ;

												case '~' :
												case '-' :
													fLine += c ;
													state = 0 ;
												break ;

												default :
													// Starts a numeric run. Example: 'P' (80) gives num
													// 47, so pointPos = 47 % 15 = 2, dropLast = 47 / 45
													// = 1 (true), and 47 / 15 = 3 with 3 % 3 = 0, so
													// exponent 0. Characters outside '!'..'z' leave the
													// state at 1.
													if( c >= '!' && c <= 'z' ) {
														num      = c - 33 ;
														pointPos = num % 15 ;
														dropLast = num / 45 != 0 ;
														num      = num / 15 ;
														if( num % 3 == 1 ) exponent = 1 ;
														else if( num % 3 == 2 ) exponent = -1 ;
														else exponent = 0 ;
														digitCount = 0 ;
														state = 3 ;
													}
												break ;
											}
										break ;

										case 2 :
											// The character after "~ " gives a repeat count of c −
											// 32; for example '%' (37) runs the loop five times.
											for( i = 1; i <= c - 32; i++ ) {
												fLine += "" ;
											}
											state = 0 ;
										break ;

										case 3 :
											// Each character stands for two decimal digits, c −
											// 33. For example 'J' (74) gives 41 and appends '4'
											// then '1'. A value of 92 is an escape: state 4 adds
											// the next character's value to it.
											if( c != ' ' && c != '~' ) {
												num = c - 33 ;
												if( num == 92 ) {
													state = 4 ;
												}
												else {
													fLine += (char)( '0' + num / 10 ) ;
													digitCount++ ;
													if( digitCount == pointPos ) fLine += "" ;
													digitCount++ ;
													fLine += (char)( '0' + num % 10 ) ;
													if( digitCount == pointPos ) fLine += "" ;
												}
											}
											else {
												// Digits always come in pairs, so dropLast removes
												// one digit when the run holds an odd number of
												// digits.
												if( dropLast ) {
													LorlaRel.RTL.__Global.SetLength( ref fLine, fLine.Length - 1 ) ;
												}
												if( exponent != 0 ) {
													tmp = LorlaRel.RTL.__Global.Copy( fLine, fLine.Length - 1, 2 ) ;
													LorlaRel.RTL.__Global.SetLength( ref fLine, fLine.Length - 2 ) ;
													if( exponent > 0 ) fLine = fLine + "" + tmp ;
													else fLine = fLine + "" + tmp ;
												}
												// A '~' right after a run goes to state 5, which
												// works like state 1 except that it cannot start
												// another numeric run.
												if( c == '~' ) {
													state = 5 ;
												}
												else if( c == ' ' ) {
													fLine += "" ;
													state = 0 ;
												}
												else {
													LorlaRel.RTL.__Global.Abort() ;
												}
											}
										break ;

										case 4 :
											// Escaped pair: 92 plus the next value, so '!' gives
											// "92" and '(' (40) gives "99". Decoding then returns
											// to state 3.
											num = num + c - 33 ;
											fLine += (char)( '0' + num / 10 ) ;
											digitCount++ ;
											if( digitCount == pointPos ) fLine += "" ;
											digitCount++ ;
											fLine += (char)( '0' + num % 10 ) ;
											if( digitCount == pointPos ) fLine += "" ;
											state = 3 ;
										break ;

										case 5 :
											switch( c ) {
												case ' ' :
													state = 2 ;
												break ;

												case '}' :
													fFileLine++ ;
												return ;

												default :
													fLine += c ;
													state = 0 ;
												break ;
											}
										break ;

										default :
											LorlaRel.RTL.__Global.Abort() ;
										break ;
									}
								}
								finally {
									fInLinePos++ ;
								}
							}
						}
					}
					else if( fFileStream.Position < fFileStream.Size ) {
						fLine = fFileStream.ReadLine() ;
						fFileLine++ ;
						busyShake() ;
					}
					else {
						fEOF = true ;
					}
				}
				finally {
					for( i = fLine != null ? fLine.Length : 0; i <= 79; i++ ) {
						fLine += "" ;
					}
				}
			}
			catch( System.Exception ) {
				throw new EGIS_Exception (
						 __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
						 Path,
						 fFileLine
					   );
			}
		}

		private void busyShake() {
			bool abort ;

			if( fFileLine % 100 != 1 || Viewer == null ) return ;

			abort = false ;
			if( fPrescan ) {
				Viewer.BusyShake( this, (int)fFileStream.Position,
								  (int)( fFileStream.Size + fFileStream.Size ), ref abort ) ;
			}
			else if( fPrescanned ) {
				Viewer.BusyShake( this, (int)( fFileStream.Position + fFileStream.Size ),
								  (int)( fFileStream.Size + fFileStream.Size ), ref abort ) ;
			}
			else {
				Viewer.BusyShake( this, (int)fFileStream.Position,
								  (int)fFileStream.Size, ref abort ) ;
			}
		}
		
		/// <summary>
		/// Drops the rest of the current line, so the next getNextCharacters call starts on a fresh
		/// logical line.
		/// </summary>
		private void initLine() {
			fLine = "" ;
		}

		/// <summary>
		/// Takes characters one at a time from the front of fLine and reads a new logical line
		/// whenever fLine is empty, so a field may span a line break. At end of file fLine stays
		/// empty and the indexing fails; callers wrap this as a file-structure error.
		/// </summary>
		private String getNextCharacters( int _count ) {
			 String res = "";

			 for( int i = _count; i > 0; i-- ) {
				 if( __Global.IsStringEmpty( fLine ) ) readInLine() ;

				 res += fLine[__Global.StringFirst()] ;
				 fLine = fLine.Remove(0,1);
			 }

			 return res ;
		}

		/// <summary>
		/// Records that an ARC section exists. Only arc and polygon layers read it, and polygon
		/// layers store the arcs in fArcList instead of the layer.
		/// </summary>
		private void processArcGeometry( string _shapeType ) {
			fShapeSetMask += new Set<DRAROVEL_ShapeType>( new byte[] { 0, 0, 1 } ) ;

			if( fPrescan ) return ;

			if( ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon &&
				 ShapeType != DRAROVEL_ShapeType.gisShapeTypeArc
			   ) {
				return ;
			}

			int fNumPoint;
			int IDFrom;
			try {
				if( ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ) {
					fArcList = new DRAROVEL_List() ;
				}

				// The precision token must be a single character; processArcPoints accepts only
				// '2' or '3'.
				if( ( _shapeType != null ? _shapeType.Length : 0 ) != 1 ) {
					LorlaRel.RTL.__Global.Abort() ;
				}

				while(true) {
					if( fEOF ) break ;
					readInLine() ;

					// Each arc header holds seven 10-character integers. The first ends the
					// section when it is -1, the next five are skipped, and the seventh is the
					// point count.
					IDFrom  = LorlaRel.RTL.__Global.StrToInt(getNextCharacters(10)) ;
					getNextCharacters(10) ;
					getNextCharacters(10) ;
					getNextCharacters(10) ;
					getNextCharacters(10) ;
					getNextCharacters(10) ;
					fNumPoint  = LorlaRel.RTL.__Global.StrToInt(getNextCharacters(10)) ;
					if (IDFrom == -1) return ;
					processArcPoints( _shapeType[__Global.StringFirst()], fNumPoint ) ;

				}

			}
			catch( System.Exception ) {
				throw new EGIS_Exception (
						__Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
						Path,
						fFileLine
					);
			}
		}

		/// <summary>
		/// Coordinates are 14 characters wide in single precision ('2') and 21 in double precision
		/// ('3'). Each arc becomes a shape with one part.
		/// </summary>
		private void processArcPoints( char _format, int _points) {
			DRAROVEL_Shape shape ;
			int nChars ;

			switch( _format ) {
				case '2' :      nChars = 14 ; break ;
				case '3' :      nChars = 21 ; break ;
				default :
					nChars = 0 ;
					LorlaRel.RTL.__Global.Abort() ;
				break ;
			}

			if( fArcList != null) {
				shape = new DRAROVEL_ShapeArc( (DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, this ) ;
				fArcList.Add( shape ) ;
			}
			else {
				shape = CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc ) ;
			}

			shape.Lock( DRAROVEL_Lock.gisLockExtent );
			shape.AddPart();

			try {
				int len ;		 DRAROVEL_Point ptg = new DRAROVEL_Point (); 

				len = 0 ;
				// Reads the first coordinate line. Later lines are pulled in by getNextCharacters
				// once initLine has emptied fLine.
				readInLine() ;
				while( len < _points ) {
					ptg.X = __Global.DotStrToFloat(getNextCharacters( nChars ));
					ptg.Y = __Global.DotStrToFloat(getNextCharacters( nChars ));
					shape.AddPoint( ptg ) ;
					len++ ;
					// Single precision holds two points per line, so the rest of the line is
					// dropped after every second point. For example, 5 points use lines holding
					// 1–2, 3–4 and 5. Double precision holds one point per line.
					if( _format == '2' ) {
						if( len % 2 == 0) {
							initLine() ;
						}
					}
					else {
						initLine() ;
					}
				}
			}
			finally {
				shape.Unlock() ;
				// The layer extent is first taken from the shape that makes the item count one,
				// presumably extended later by the layer itself.
				if( Items.Count == 1 ) {
					Extent = shape.Extent ;
				}
			}
		}

		/// <summary>
		/// Reached for IFO headers. Only point and multipoint layers read it; every record starts
		/// with a 10-character value that ends the section when it is -1.
		/// </summary>
		private void processLabelGeometry( string _shapeType ) {
			fShapeSetMask += new Set<DRAROVEL_ShapeType>( new byte[] { 16 } ) ;

			if( fPrescan ) return ;

			if( ShapeType != DRAROVEL_ShapeType.gisShapeTypeMultiPoint &&
				 ShapeType != DRAROVEL_ShapeType.gisShapeTypePoint
			   ) {
				return ;
			}

			int fNumPoint;
			try {
				if( ( _shapeType != null ? _shapeType.Length : 0 ) != 1 ) {
					LorlaRel.RTL.__Global.Abort() ;
				}

				while(true) {
					if( fEOF ) break ;
					readInLine() ;
					 fNumPoint  = LorlaRel.RTL.__Global.StrToInt(getNextCharacters( 10 ));
					if( fNumPoint == -1 ) {
						return ;
					}

					processLabelPoint( _shapeType[__Global.StringFirst()] ) ;
				}
			}
			catch( System.Exception ) {
				throw new EGIS_Exception (
					__Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
					Path,
					fFileLine
				);
			}
		}

		private void processLabelPoint( char _format ) {
			DRAROVEL_Point ptg = new DRAROVEL_Point ();
			DRAROVEL_Shape shape;

			int nDecPlac;
			switch( _format ) {
					case '2' :      
						nDecPlac = 14 ;
					break ;

					case '3' :      
						nDecPlac = 21 ;
					break ;

				default:
					nDecPlac = 0 ;
					LorlaRel.RTL.__Global.Abort() ;
				break ;
			}

				 shape = CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint );
				 shape.Lock( DRAROVEL_Lock.gisLockExtent );
				 shape.AddPart();

				 try {
				  // After the leading value read by the caller, the next 10 characters become the
				  // shape Tag, which later matches table records to shapes. X and Y follow, then
				  // four more coordinate-width values that are skipped.
				  shape.Tag = LorlaRel.RTL.__Global.StrToInt(getNextCharacters( 10 ));
				  ptg.X    = __Global.DotStrToFloat(getNextCharacters( nDecPlac ));
				  ptg.Y    = __Global.DotStrToFloat(getNextCharacters( nDecPlac ));
				  shape.AddPoint( ptg );
				  getNextCharacters( nDecPlac ) ;
				  getNextCharacters( nDecPlac ) ;
				  // In double precision the values after X and Y continue on the next line, and
				  // the final initLine makes the next record start on a fresh line.
				  if( _format == '3' ) {
					initLine() ;
				  }
				  getNextCharacters( nDecPlac ) ;
				  getNextCharacters( nDecPlac ) ;
				  initLine() ;
				 }
				 finally {
					shape.Unlock() ;
					if( Items.Count == 1 ) {
						Extent = shape.Extent ;
					}
				 }
		}

		/// <summary>
		/// Reached for TXT headers and used only by polygon layers. It needs fArcList, so an ARC
		/// section must come earlier in the file, or the read aborts.
		/// </summary>
		private void processCenterGeometry( string _shapeType ) {
			fShapeSetMask += new Set<DRAROVEL_ShapeType>( new byte[] { 0, 0, 0, 0, 1 } ) ;

			if( fPrescan ) return ;

			if( ShapeType != DRAROVEL_ShapeType.gisShapeTypePolygon ) {
				return ;
			}

			int fNumPoint ;
			int nDecPlac ;
			bool isFirst ;

			try {

				switch( _shapeType[__Global.StringFirst()] ) {
					case '2' :      nDecPlac = 14 ; break ;
					case '3' :      nDecPlac = 21 ; break ;
					default  :
						nDecPlac = 0 ;
						LorlaRel.RTL.__Global.Abort() ;
					break ;
				}

				if( fArcList == null ) LorlaRel.RTL.__Global.Abort() ;

				isFirst = true ;
				while(true) {
					if( fEOF ) break ;
					readInLine() ;
					 // Each record is an arc count followed by four coordinate values that are
					 // skipped (split over two lines in double precision); a count of -1 ends the
					 // section.
					 fNumPoint  = LorlaRel.RTL.__Global.StrToInt(getNextCharacters( 10 ));
					 getNextCharacters( nDecPlac ) ;
					 getNextCharacters( nDecPlac ) ;
					 if( _shapeType[__Global.StringFirst()] == '3' ) {
						 initLine() ;
					 }
					 getNextCharacters( nDecPlac ) ;
					 getNextCharacters( nDecPlac ) ;
					 initLine() ;
					 if( fNumPoint == -1 ) break ;
					 // The first record is read only to consume its arc list; processCenterPoint
					 // builds no shape for it, so polygons start with the second record.
					 processCenterPoint( fNumPoint, isFirst ) ;
					 isFirst = false ;
				 }

			}
			catch( System.Exception ) {
				throw new EGIS_Exception (
					__Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
					Path,
					fFileLine
				);
			}
		}

		/// <summary>
		/// Reads _arc triples of 10-character integers, two triples per line, and keeps only the
		/// first of each. That value is a 1-based index into fArcList: positive adds the arc's
		/// points in stored order, negative adds them in reverse (−3 walks fArcList[2] from last
		/// point to first), and 0 starts a new part.
		/// </summary>
		private void processCenterPoint( int _arc, bool _isFirst ) {
			DRAROVEL_Shape  shape;
			DRAROVEL_Shape aarc ;
			DRAROVEL_Point aptgleft  = new DRAROVEL_Point();
			DRAROVEL_Point aptgright = new DRAROVEL_Point();
			bool aFirst ;

				if( !_isFirst ) {
					 shape = CreateShape( DRAROVEL_ShapeType.gisShapeTypePolygon );
					 shape.Lock( DRAROVEL_Lock.gisLockExtent );
					 shape.AddPart();
					 aFirst = true;
				}
				else {
					shape = null ;
					aFirst = false ;
				}

				try {
					 int i ;
					 int temp ;
				 for( i = 1; i <= _arc; i++ ) {
					 temp  = LorlaRel.RTL.__Global.StrToInt(getNextCharacters( 10 ));
					 getNextCharacters( 10 ) ;
					 getNextCharacters( 10 ) ;
					 if( i % 2 == 0 ) {
						 initLine() ;
					 }
					 if( _isFirst ) continue ;
					 if( shape == null ) continue ;
					 if( (temp == 0 ) ) {
						 // When a part's first point (aptgleft) differs from its last arc's end
						 // point (aptgright), the part's points are appended again in reverse, so
						 // the ring returns to its start. For example A,B,C becomes A,B,C,C,B,A.
						 if(!__Global.GisIsSamePoint(aptgleft, aptgright) ) {
							 int  j ;
							 for( j = shape.GetPartSize(shape.GetNumParts() - 1) - 1; j >= 0; j-- ) {
								 shape.AddPoint( shape.GetPoint( shape.GetNumParts() - 1, j ) ) ;
							 }
						 }
						shape.AddPart();
						aFirst = true ;
					 }
					else {
						aarc = fArcList[LorlaRel.RTL.__Global.Abs(temp) - 1] as DRAROVEL_Shape ;
						if( temp > 0 ) {
							if( aFirst ) aptgleft    = aarc.GetPoint( 0, 0 ) ;
							int  j ;
							for( j = 0; j <= aarc.GetPartSize(0) - 1; j++ ) {
								shape.AddPoint( aarc.GetPoint( 0, j ) ) ;
							}
							 aptgright = aarc.GetPoint( 0, aarc.GetPartSize(0) - 1 ) ;
						}
						else {
							if( aFirst ) aptgleft = aarc.GetPoint( 0, aarc.GetPartSize(0) - 1 ) ;
							int  j ;
							for( j = aarc.GetPartSize(0) - 1; j >= 0; j-- ) {
								shape.AddPoint( aarc.GetPoint( 0, j ) ) ;
							}
							aptgright = aarc.GetPoint( 0, 0 ) ;
						}
						aFirst = false ;
					}
				 }

				 if( shape != null ) {
					 if(!__Global.GisIsSamePoint(aptgleft, aptgright)) {
						int  j ;
						 for( j = shape.GetPartSize(shape.GetNumParts() - 1) - 1; j >= 0; j-- ) {
							 shape.AddPoint( shape.GetPoint( shape.GetNumParts() - 1, j ) ) ;
						 }
					 }
				 }
				 
				}
				finally  {
					if( shape != null ) {
						shape.Unlock() ;
					}
					
					if( Items.Count == 1 ) {
						Extent = shape.Extent ;
					}
				}
		}

		/// <summary>
		/// Reached for IFC headers. It reads and discards lines until the terminator test below
		/// matches or the file ends, so these sections add nothing to the layer.
		/// </summary>
		private void processAreaGeometry( string _shapeType ) {
			try
			{
				while(true) {
					if ( fEOF  ) break ;
					readInLine() ;
					if(LorlaRel.RTL.__Global.CompareText(LorlaRel.RTL.__Global.TrimRight(fLine), "") == 0 ) break ;
				}
			}
			catch(System.Exception )
			{
				throw new EGIS_Exception (
						__Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
						 Path, 
						 fFileLine
				);
			}
		}

		private void processDatTable( string _kind, string _token1, string _token2, string _token3, string _token4, string _token5 ) {
			int idx ;
			int fldCnt ;
			int recCnt ;
			DRAROVEL_LayerVector layr ; 
			int width  ;
			int dataType  ;
			int recOfs   ;
			int nBins  ;
			bool isFirst ;
			bool isChanged ;
			bool separate ;
			string fldCntStr ;
			string recCntStr ;

			DRAROVEL_Shape shape      ;

			// When the second header token is "114", the field and record counts are read from the
			// 4th and 6th tokens; otherwise from the 3rd and 5th.
			if( _token1 != "114" ) {
				fldCntStr = _token2 ;
				recCntStr = _token4 ;
			}
			else {
				fldCntStr = _token3 ;
				recCntStr = _token5 ;
			}

			separate = false ;
			// Both shown callers pass an empty _kind, so a separate layer is used only when this
			// layer has no items yet. In that case the table is parsed into a temporary layer that
			// is freed afterwards, which only consumes its lines.
			if( ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc && _kind != "" ) {
				separate = true ;
			}
			if( ( ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ||
				  ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPoint ||
				  ShapeType == DRAROVEL_ShapeType.gisShapeTypePoint ) && _kind != "" ) {
				separate = true ;
			}
			if( Items.Count <= 0 ) {
				separate = true ;
			}

			try {
				if( !separate ) {
					layr = this ;
				}
				else {
					layr = new LorlaRel.NDK.DRAROVEL_LayerVector();
				}

				try {
					idx = 0 ;
					fldCnt = LorlaRel.RTL.__Global.StrToInt( fldCntStr ) ;
					fFieldWidths = null ;
					// For polygons the first table record must not move to the next shape, to
					// match the first center record that processCenterPoint skips.
					isFirst = ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon ;

					/*  parse records definition */
					while( idx < fldCnt ) {
						readInLine() ;

						// Each definition line is fixed-column, counted from StringFirst: name at
						// 0 (16 chars), width at 16 (3), a single flag at 32, decimal count at 33,
						// type at 34 (3) and offset at 65 (4).
						layr.FName  = LorlaRel.RTL.__Global.Trim(LorlaRel.RTL.__Global.Copy( fLine, __Global.StringFirst(), 16 ));
						width      = LorlaRel.RTL.__Global.StrToInt(LorlaRel.RTL.__Global.Copy( fLine, __Global.StringFirst() + 16, 3 ));
						dataType   = LorlaRel.RTL.__Global.StrToInt(LorlaRel.RTL.__Global.Copy( fLine, __Global.StringFirst() + 34, 3 ));
						recOfs     = LorlaRel.RTL.__Global.StrToInt(LorlaRel.RTL.__Global.Copy( fLine, __Global.StringFirst() + 65, 4 ));

						if( LorlaRel.RTL.__Global.Copy( fLine, __Global.StringFirst() + 32, 1 ) != "B" ) {
							nBins  = LorlaRel.RTL.__Global.StrToInt(LorlaRel.RTL.__Global.Copy( fLine, __Global.StringFirst() + 33, 1 ));
						}
						else {
							nBins      = 0 ;
						}

						// Fields with an offset of zero or less get neither a field nor a width,
						// which keeps fFieldWidths aligned with the added fields.
						if( recOfs > 0 ) {
							switch( dataType ) {
								/* date */
								case 10  :
									layr.AddField( layr.FName, DRAROVEL_FieldType.gisFieldTypeDate, 0, 0 );
									addFieldWidth( 8 ) ;
								break;

								/* text */
								case 20  :
									layr.AddField( layr.FName, DRAROVEL_FieldType.gisFieldTypeString, width, 0 );
									addFieldWidth( width ) ;
								break;

								/* number */
								case 30  :
									layr.AddField( layr.FName, DRAROVEL_FieldType.gisFieldTypeNumber, width, 0 );
									addFieldWidth( width ) ;
								break;

								/* float */
								case 40  :
									layr.AddField( layr.FName, DRAROVEL_FieldType.gisFieldTypeFloat, 0, 0 );
									addFieldWidth( 14 ) ;
								break;

								/* integer*/
								case 50  :
									layr.AddField( layr.FName, DRAROVEL_FieldType.gisFieldTypeNumber, 11, 0 ) ;
									// Binary integers are printed wider than they are stored:
									// width 2 takes 6 characters and width 4 takes 11; any other
									// width aborts the table.
									switch( width ) {
										 case 2 :
											addFieldWidth( 6 ) ;
										 break ;

										 case 4 :
											addFieldWidth( 11 ) ;
										 break ;

										 default:
											LorlaRel.RTL.__Global.Abort() ;
										 break;
									 }
								break ;

								/* decimal */
								case 60  :
									layr.AddField( layr.FName, DRAROVEL_FieldType.gisFieldTypeNumber, width, nBins ) ;
									// Stored decimals of width 4 take 14 printed characters and
									// width 8 takes 24.
									switch( width ) {
										 case 4 :
											addFieldWidth( 14 ) ;
										 break;

										 case 8 :
											addFieldWidth( 24 ) ;
										 break;

										 default:
											LorlaRel.RTL.__Global.Abort() ;
										 break;
									 }
								break;

								default :
									LorlaRel.RTL.__Global.Abort() ;
								break;
							}
						}
						idx++ ;
					}
				
					if( layr == this ) {
						/* with current layer*/
						idx = 0 ;
						recCnt = LorlaRel.RTL.__Global.StrToInt( recCntStr ) ;

						// Walks the shapes in layer order alongside records numbered from 1. A
						// record is applied when the shape's Tag is not above the record number,
						// and the walk moves on only when a field was actually written. For
						// example, Tags 1,2,3 pair with records 1,2,3.
						shape = layr.FindFirst(__Global.GisWholeWorld(), "");
						while( (idx < recCnt) && (shape != null) ) {
							idx++ ;
							if( shape.Tag <= idx ) {
								isChanged = readTableRecord( idx, layr, shape ) ;
							}
							else {
								isChanged = false ;
							}

							if( isFirst ) {
								isFirst = false ;
							}
							else {
								if( isChanged ) shape = layr.FindNext() ;
							}
						}
					}
					else {
						/* with other layer*/
						idx = 0 ;
						recCnt = LorlaRel.RTL.__Global.StrToInt( recCntStr ) ;
						while( idx < recCnt ) {
							readTableRecord( idx, layr, null ) ;
							idx++ ;
						}
					}
				}
				finally {
					if( layr != this ) {
						object obj = layr ;
						__Global.FreeObject( ref obj ) ;
						layr = (DRAROVEL_LayerVector)obj ;
					}
				}
			}
			catch( System.Exception ) {
				throw new EGIS_Exception (
						__Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
						Path,
						fFileLine
					);
			}
		}

		/// <summary>
		/// Grows the array by one slot and stores the width; after widths 8 and 14 it holds {8,
		/// 14}.
		/// </summary>
		private void addFieldWidth( int _width ) {
			int len = fFieldWidths != null ? fFieldWidths.Length : 0 ;

			LorlaRel.RTL.__Global.SetLength<int>( ref fFieldWidths, len + 1 ) ;
			fFieldWidths[len] = _width ;
		}

		/// <summary>
		/// Reads one record starting on a new logical line and takes each field's width from
		/// fFieldWidths, so the widths must cover every field of _layer. It returns true only if at
		/// least one value was written onto _shape.
		/// </summary>
		private bool readTableRecord( int _record, LorlaRel.NDK.DRAROVEL_LayerVector _layer, LorlaRel.NDK.DRAROVEL_Shape _shape ) {
			 int fldIndex ;
			object val ;
			DRAROVEL_FieldInfo finfo;
			bool result = false;
			 readInLine() ;
			 for( fldIndex = 0; fldIndex <= _layer.Fields.Count - 1; fldIndex++ ) {
				  
				  finfo = _layer.FieldInfo( fldIndex ) ;

				  val = getNextCharacters(fFieldWidths[fldIndex]);

				  switch( finfo.FieldType ) {
					  case DRAROVEL_FieldType.gisFieldTypeNumber :
							try {
								// Blank numbers become null; other values are parsed with a dot
								// decimal separator and reformatted to the field's width and
								// decimals. A parse failure also gives null.
								if( __Global.IsStringEmpty( LorlaRel.RTL.__Global.Trim( __Global.VarToString( val ) ) ) ) {
									val = LorlaRel.RTL.__Global.NullVar();
								}
								else {
									val   = LorlaRel.RTL.__Global.Format( "%*.*f", new Object[] {
															 finfo.NewWidth, 
															 finfo.NewDecimal,
															 __Global.DotStrToFloat(__Global.VarToString( val ))
														   });
								}
							}
							catch(System.Exception )
							{
								val = LorlaRel.RTL.__Global.NullVar() ;
							}
					  break;

					  // Values shorter than 8 characters or all zeros are replaced by fixed
					  // fallbacks. The first 8 characters are then rewritten as year-month-day, so
					  // "20011231" becomes "2001-12-31".
					  case DRAROVEL_FieldType.gisFieldTypeDate :
							try {
								var szVal = LorlaRel.RTL.__Global.Trim( __Global.VarToString( val ) );

								if( ( szVal != null ? szVal.Length : 0 ) < 8 ) {
									val = "19990908" ;
								}
								else {
									if( __Global.VarToString( val ) == "00000000" ) {
										val = "19990909";
									}
								}

								val   = LorlaRel.RTL.__Global.Trim( LorlaRel.RTL.__Global.Copy( __Global.VarToString( val ),
																					  __Global.StringFirst(),4 )
															  ) + '-' +
										LorlaRel.RTL.__Global.Trim( LorlaRel.RTL.__Global.Copy( __Global.VarToString( val ),
																			  __Global.StringFirst() + 4 , 2 )
															  ) + '-' +
										LorlaRel.RTL.__Global.Trim( LorlaRel.RTL.__Global.Copy( __Global.VarToString( val ),
																			  __Global.StringFirst() + 6 , 2 )
															  ) ;
							}
							catch(System.Exception )
							{
								 val = LorlaRel.RTL.__Global.NullVar();
							}
					  break ;

					  case DRAROVEL_FieldType.gisFieldTypeString :
							 val = LorlaRel.RTL.__Global.TrimRight( __Global.VarToString( val ) ) ;
					  break ;

					  default :
					  break ;
				  } // switch
				  // Values are written only on the layer's own shapes, and only when the Tag is
				  // zero or less or equals the record number; otherwise the field is skipped.
				  if( _layer == this && _shape != null ) {
					   if (_shape.Tag > 0 && _shape.Tag != _record) {
						   continue;
					   }
					   _shape.SetField( finfo.NewName, val ) ;
					   result = true ;
				  }
			 }
			 return result;
		}

		#region DRAROVEL_LayerAbstract

		/// <inheritdoc/>
		protected internal override void setUp() {
			base.setUp() ;
			fPrescanned = false ;

			// With no type given by PreRecognize, a prescan pass collects the sections present.
			// The type is chosen in priority order: polygon if a TXT section occurred, then arc if
			// an ARC section occurred, and point for IFO. A file with none of these is rejected.
			if( ShapeType == DRAROVEL_ShapeType.gisShapeTypeUnknown ) {
				fPrescan     = true ;
				readHeader() ;
				if( __Global.GisInShapeSet( new Set<DRAROVEL_ShapeType>( new byte[] { 0, 0, 0, 0, 1 } ), fShapeSetMask ) ) ShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon;
				else if( __Global.GisInShapeSet( new Set<DRAROVEL_ShapeType>( new byte[] { 0, 0, 1 } ), fShapeSetMask ) ) ShapeType = DRAROVEL_ShapeType.gisShapeTypeArc;
				else if( __Global.GisInShapeSet( new Set<DRAROVEL_ShapeType>( new byte[] { 0, 1 } ), fShapeSetMask ) ) ShapeType = DRAROVEL_ShapeType.gisShapeTypeMultiPoint;
				else if( __Global.GisInShapeSet( new Set<DRAROVEL_ShapeType>( new byte[] { 16 } ), fShapeSetMask ) ) ShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;
				else throw new EGIS_Exception (
					__Global._rsrc( ref __Global.GIS_RS_ERR_E00ENTRY )
						, Path, 0
						);
				fPrescanned  = true ;
			}

			// Supported shapes are limited to the chosen type before the real pass builds the
			// shapes.
			FSupportedShapes = __Global.ConvertShapeSet( new Set<DRAROVEL_ShapeType>().Include( ShapeType ) ) ;
			fPrescan = false ;
			readHeader() ;
			if( __Global.SafeFileExists( Path ) ) {
				FAge = __Global.GisFileAge( Path );
			}
			FFileInfo = "Build Date: \t\t\t\t" ;
			switch( ShapeType ) {
				case DRAROVEL_ShapeType.gisShapeTypeArc       : FFileInfo += "Arc format (Line)";  break ;
				case DRAROVEL_ShapeType.gisShapeTypePolygon   : FFileInfo += "Arc format (Polygon)"; break ;
				default                                   : FFileInfo += "Point format";       break ;
			}
		}

		/// <param name="_path">
		/// path to the layer
		/// </param>
		/// <param name="_newPath">
		/// modified path to the layer
		/// </param>
		/// <inheritdoc/>
		public override bool PreRecognize( string _path, ref string _newPath ) {
			string token;
			int p ;
			 bool result  = base.PreRecognize( _path, ref _newPath ) ;

			 if( !__Global.IsServerPath( _path ) ) {
				// Text after the last ':' picks the type without regard to case. For example
				// "cover.e00:pol" gives Polygon, while "C:\data\cover.e00" yields
				// "\data\cover.e00", which matches nothing, so the type stays as it was.
				p = _path.LastIndexOf( ':' ) ;
				if( p < __Global.StringFirst() ) {
					token = @"";
				}
				else {
					token = LorlaRel.RTL.__Global.Copy( _path, p + 1, 0x7fff ) ;
				}
			 }
			 else {
				token = @"" ;
			 }

			 if( tokenIsText( "lin", token ) ) ShapeType = DRAROVEL_ShapeType.gisShapeTypeArc ;
			 else if( tokenIsText( "pol", token ) ) ShapeType = DRAROVEL_ShapeType.gisShapeTypePolygon ;
			 else if( tokenIsText( "lab", token ) ) ShapeType = DRAROVEL_ShapeType.gisShapeTypePoint;

			return result;
		}

		/// <inheritdoc/>
		public override LorlaRel.NDK.DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
		{
			return MetaClass.Instance;
		}
		#endregion

		#region private

		/// <summary>
		/// Case-sensitive exact match.
		/// </summary>
		private bool tokenIs( String _word, String _text ) {
			 bool result = false;
			 result  = ( _text == _word ) ;
			 return result;
		}

		/// <summary>
		/// True when _text equals the cover id followed by _word; with an empty _word it matches
		/// the cover id alone.
		/// </summary>
		private bool tokenIsCompared( String _word, String _text ) {
			 bool result = false;
			 result  = ( _text == fCoverId + _word ) ;
			 return result;
		}

		/// <summary>
		/// CompareText ignores case.
		/// </summary>
		private bool tokenIsText( String _word, String _text ) {
			 bool result = false;
			 result  = LorlaRel.RTL.__Global.CompareText( _text, _word ) == 0 ;
			 return result;
		}

		/// <summary>
		/// Splits fLine on spaces into up to seven outputs, leaving the missing ones empty. A line
		/// that starts with a space yields all empty outputs, which is how readHeader skips data
		/// lines.
		/// </summary>
		private void splitOutLine(
							 out string _tokenType   ,
							 out string _proj        ,
							 out string _xmin        ,
							 out string _ymin        ,
							 out string _xmax        ,
							 out string _ymax        ,
							 out string _xoff        ,
							 DRAROVEL_Tokenizer tok
							) {
			 _tokenType     = "" ;
			 _proj          = "" ;
			 _xmin          = "" ;
			 _ymin          = "" ;
			 _xmax          = "" ;
			 _ymax          = "" ;
			 _xoff          = "" ;

			 if( string.Compare( fLine, "" ) > 0 && fLine[__Global.StringFirst()] == ' ' )     return ;

			 tok.ExecuteEx(fLine,' ');
			 if( tok.Result.Count > 0 ) _tokenType     = tok.Result[0] ;
			 if( tok.Result.Count > 1 ) _proj          = tok.Result[1] ;
			 if( tok.Result.Count > 2 ) _xmin          = tok.Result[2] ;
			 if( tok.Result.Count > 3 ) _ymin          = tok.Result[3] ;
			 if( tok.Result.Count > 4 ) _xmax          = tok.Result[4] ;
			 if( tok.Result.Count > 5 ) _ymax          = tok.Result[5] ;
			 if( tok.Result.Count > 6 ) _xoff          = tok.Result[6] ;
		}

		#endregion

		/// <summary>
		///   Metaclass of the layer.
		/// </summary>
		[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
		public class MetaClass : LorlaRel.NDK.DRAROVEL_LayerVector.MetaClass
		{
			static internal readonly DRAROVEL_LayerE00.MetaClass fInstance;

			/// <summary>
			///   Create an instance.
			/// </summary>
			public MetaClass() : base() {}

			/// <summary>
			///   Shared instance of the metaclass.
			/// </summary>
			public static DRAROVEL_LayerE00.MetaClass Instance { get {return fInstance;} }

			/// <inheritdoc/>
			public override Type ActualType { get { return typeof(LorlaRel.NDK.DRAROVEL_LayerE00); } }

			/// <summary>
			/// Creates the shared instance once, when the metaclass is first used.
			/// </summary>
			static MetaClass()
			{
				fInstance = new DRAROVEL_LayerE00.MetaClass();
			}

			/// <inheritdoc/>
			public override object @new() { return new DRAROVEL_LayerE00(); }
		}
	}
}
