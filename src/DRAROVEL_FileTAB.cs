/*
 * Reads the header of a TAB table file and writes a vector layer out as a TAB file set. On the
 * read side, Prerecognize loads the whole file into fileLines and walks it from the front. It
 * records the referenced file, the type, the code page, the table name and the coordinate-system
 * text, and moves the lines of one field or control-point section into sectionLines.
 * ReadFieldsStructure or ReadRaster must be called afterwards to turn those lines into layer
 * fields or a raster world transform, and each of them empties sectionLines as it goes. On the
 * write side, Write streams shapes into a T_TABFile writer, a DBF writer and an optional R-tree,
 * all into temporary files, and then replaceFiles moves them over the existing files, keeping
 * backups and restoring them if a rename fails.
 */
namespace LorlaRel.NDK
{
    using System;
	using System.Runtime.InteropServices;
    using LorlaRel.RTL;

    /// <summary>
	/// Class representing a mapinfo TAB/MIF file.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class DRAROVEL_FileTAB : DRAROVEL_ObjectDisposable
	{
		/// <summary>
		/// Trimmed lines of the loaded file that have not been consumed yet; every parsing step
		/// takes lines from index 0, so the list shrinks as Prerecognize advances.
		/// </summary>
		private DRAROVEL_StringList fileLines      ;
		/// <summary>
		/// Lines of the last field or control-point section found by Prerecognize;
		/// ReadFieldsStructure and ReadRaster consume them from the front, so a second call finds
		/// the list empty.
		/// </summary>
		private DRAROVEL_StringList sectionLines   ;
		/// <summary>
		/// Count of lines consumed when the current section began; readers start their own counter
		/// here so error messages carry a position within the file.
		/// </summary>
		private int             sectionLine    ;
		private string          tabPath        ;
		/// <summary>
		/// 0 when the type text is unrecognised, otherwise 1 to 4 as set by parseType; Prerecognize
		/// presets 1 so a file with no type entry is still reported as type 1.
		/// </summary>
		private int             fileType       ;
		private int             fileCodePage   ;
		private string          referencedFile ;
		/// <summary>
		/// Raw coordinate-system entry as it appears in the file; it is kept unparsed until
		/// ReadRaster hands it to doCoordSys.
		/// </summary>
		private string          coordSysLine   ;
		private string          tableName      ;

		/// <summary>
		/// Free an object and clear the reference.
		/// </summary>
		/// <param name="_obj"> object to be freed </param>
		private static void freeObject<T>( ref T _obj )
		{
			// The ref argument is boxed so the non-generic FreeObject can work on it, and whatever
			// FreeObject leaves in the box is cast back into the caller's variable.
			object obj = _obj;
			__Global.FreeObject( ref obj );
			_obj = (T)obj;
		}

		/// <summary>
		/// Do coordinate system descryption parsing.
		/// </summary>
		/// <param name="_param">
		/// string containg coordinate system desription
		/// </param>
		/// <param name="_layer">
		/// layer were coordinate system will be defined
		/// </param>
		protected void doCoordSys( string _param, DRAROVEL_LayerPixel _layer )
		{
			// If building the CS throws, the layer is given an unknown coordinate system before
			// the exception is rethrown, so its previous CS is not kept.
			try {
				_layer.CS = __Global.GisMapinfoBuildCs( _param );
			}
			catch( Exception ) {
				// error when creating cs
				_layer.CS = __Global.CSUnknownCoordinateSystem();
				throw;
			}
		}

		/// <summary>
		/// Prepare layer fields for TAB file.
		///			- skip temporary and deleted fields
		///			- change unsupported field types to supported
		/// </summary>
		/// <param name="_layer"> source layer </param>
		///	<returns>
		///		count of all fields except temporary and deleted one
		/// </returns>
		protected int prepareTABFields( DRAROVEL_LayerVector _layer )
		{
			// Walks every field, skips temporary and deleted ones, and adjusts the rest in place;
			// the returned count is what writeTABStructure writes as the field total, so both must
			// skip the same fields.
			int         i       ;
			DRAROVEL_FieldInfo fi    ;
			int         fCount  ;

            int limit, last;

			// skip temporary and deleted fields
			//	change unsupported field types to supported
				fCount      = 0;
				i           = 0;
				// With no fields, last is -1, so the guard below skips the loop and the method
				// returns 0.
				last        = _layer.Fields.Count - 1;
				if ( i <= last )
				{
					limit = last + 1;
					// A continue inside this do-while jumps to the condition, so ++i still runs
					// for skipped fields.
					do
					{
						fi  = _layer.FieldInfo( i );

						if ( fi.Temporary )
							continue;

						if ( fi.Deleted )
							continue;

						// Date and float fields get Binary 8, which fieldTypeToText uses to pick
						// their 8-byte form. Only fields of other types have their width capped,
						// e.g. a text field with NewWidth 300 becomes 254, while a date of width
						// 300 is left unchanged.
						if ( fi.FieldType == DRAROVEL_FieldType.gisFieldTypeDate )
						{
							fi.Binary    = 8;
						}
						else
						if ( fi.FieldType == DRAROVEL_FieldType.gisFieldTypeFloat )
						{
							fi.Binary    = 8;
						}
						else
						if ( fi.NewWidth > 254 )
						{
							fi.NewWidth  = 254;
						}

						fCount      ++;
					}
					while ( ++i != limit );
				}

			return fCount;
		}

		/// <summary>
		/// Write TAB file.
		/// </summary>
		/// <param name="_layer"> layer to be exported </param>
		protected void writeTABStructure( DRAROVEL_LayerVector _layer )
		{
			DRAROVEL_StringList strl     ;
			int             fCount   ;
			int             i        ;
			DRAROVEL_FieldInfo  fi       ;
			string          fldname  ;

				// Builds the whole TAB header in memory and saves it in a single call at the end;
				// the list is freed even if building it throws.
				strl     = new DRAROVEL_StringList();
				try
				{
					strl.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581718 ) );
					strl.Add( LorlaRel.RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581734 ), new object[]{ 300 } ) );
					strl.Add( LorlaRel.RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581760 ), new object[]{ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581786 ) } ) );
					strl.Add( "" );

					strl.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581804 ) );
					strl.Add( LorlaRel.RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581840 ), new object[]{ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581874 ), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581886 ), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581902 ), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581920 ) } ) );

					// Must run before the count is formatted, because it also sets the Binary and
					// NewWidth values that fieldTypeToText reads below.
					fCount      = prepareTABFields( _layer );

					strl.Add( LorlaRel.RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581938 ), new object[]{ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581954 ), fCount } ) );
					// Uses the same temporary and deleted tests as prepareTABFields, so the number
					// of definitions written equals the count in the header.
					for ( i = 0 ; i < _layer.Fields.Count ; i++ ) 
					{
						fi   = _layer.FieldInfo(i);

						if ( fi.Temporary )
							continue;

						if ( fi.Deleted )
							continue;

						// The field name is passed through StringReplace with flag set { 1 }
						// before being written.
						fldname  = LorlaRel.RTL.__Global.StringReplace( fi.NewName, eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581972 ), eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581978 ), new Set<TReplaceFlag>( new byte [] { 1 } ) );

						// write field definition
						strl.Add( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581984 )
							+ fldname       + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 581996 )
							+ fieldTypeToText( fi.FieldType, fi.NewWidth, fi.NewDecimal, fi.Binary )
							+ eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582002 ) );
					} // for each field

					// Written to the temporary name of the layer path; replaceFiles later renames
					// the temporary TAB file into place.
					strl.SaveToFile( __Global.GetTemporaryName( _layer.Path ) );
				}
				finally
				{
					freeObject( ref strl );
				}
		}

		/// <summary>
		/// Pre-recognize MIF file structure. Read header and store field
		/// structure.
		/// </summary>
		/// <returns>
		///		recognized file type; 0 if the file does not exist
		/// </returns>
		public int Prerecognize(
			)
		{
			// Returns 0 only when the file does not exist; otherwise it returns fileType, which is
			// assigned in the finally block and so reflects whatever parseType last set.
			int        type  ;
			DRAROVEL_Tokenizer tkn   ;
			string     line  ;
			int        ll    ;

			type     = 0;
			if ( !__Global.SafeFileExists(tabPath) )
				return type;

			fileType = 1;

			tkn   = new DRAROVEL_Tokenizer();
			try
			{
				ll                = -1;
				// A failure to load the file escapes directly, because only the inner try turns
				// errors into EGIS_Exception with a position.
				fileLines.LoadFromFile(tabPath);
				try
				{
					ll                = 0;
					// Trimming every line first lets the prefix tests below require the text to
					// begin at the first character.
					for ( int idx = 0; idx < fileLines.Count ; idx++ )
						fileLines[idx]  = LorlaRel.RTL.__Global.Trim( fileLines[idx]);

					ll                = 0;
#region skip unused lines
	// Drops leading lines until one begins with the first prefix, which is kept for the loop
	// below, or until a line beginning with the second prefix has itself been dropped; ll counts
	// each dropped line.
	while ( fileLines.Count > 0 ) 
	{
		line  = fileLines[0];
		// Pos equal to StringFirst means the uppercased text was found at the very start of the
		// uppercased line, so these tests are case-insensitive prefix matches.
		if ( LorlaRel.RTL.__Global.Pos( LorlaRel.RTL.__Global.UpperCase(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582010 ))+eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582028 ), LorlaRel.RTL.__Global.UpperCase(line) ) == __Global.StringFirst() )
			break;

		fileLines.Delete(0);

		ll ++;

		if ( LorlaRel.RTL.__Global.Pos( LorlaRel.RTL.__Global.UpperCase(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582034 )), LorlaRel.RTL.__Global.UpperCase(line) ) == __Global.StringFirst() )
			break;
	}

	// Main header scan: each line is removed and counted, then dispatched by its prefix; lines
	// matching no prefix are just discarded.
	while ( fileLines.Count > 0 ) 
	{
		line  = fileLines[0];
		fileLines.Delete(0);
		ll ++;

		if ( LorlaRel.RTL.__Global.Pos( LorlaRel.RTL.__Global.UpperCase(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582070 )), LorlaRel.RTL.__Global.UpperCase(line) ) == __Global.StringFirst() )
		{
			// Stores the second space-separated token as the referenced file name.
			parseFile( line, tkn );
		}
		else
		if ( LorlaRel.RTL.__Global.Pos( LorlaRel.RTL.__Global.UpperCase(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582082 )), LorlaRel.RTL.__Global.UpperCase(line) ) == __Global.StringFirst() )
		{
			// parseType resets fileType first, so an unrecognised type value leaves 0 and none of
			// the branches below apply.
			parseType( line, tkn );
			// Types 1 and 2 both read a counted field section; type 3 reads control points; type 4
			// ends the scan, leaving the remaining lines in fileLines.
			if ( fileType == 1 )
			{
				readFields( ref line, tkn, ll );
			}
			else
			if ( fileType == 2 )
			{
				readFields( ref line, tkn, ll );
			}
			else
			if ( fileType == 3 )
			{
				readControlPoints( ll, ref line );
			}
			else
			if ( fileType == 4 )
			{
				break; // stop checking
			}
			// Skips the coordinate-system test for the current line, since the line was already
			// handled.
			continue;
		}
		else
		if ( LorlaRel.RTL.__Global.Pos( LorlaRel.RTL.__Global.UpperCase(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582094 )), LorlaRel.RTL.__Global.UpperCase(line) ) == __Global.StringFirst() )
		{
			// The line is put back so that readFields reads it as its own count line.
			fileLines.Insert(0, line );
			readFields( ref line, tkn, ll );
			continue;
		}
		else
		if ( LorlaRel.RTL.__Global.Pos( LorlaRel.RTL.__Global.UpperCase(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582112 )), LorlaRel.RTL.__Global.UpperCase(line) ) == __Global.StringFirst() )
		{
			// Only the raw text is kept here; it is parsed into a CS later by doCoordSys.
			parseCoordSys( line );
		}
	}
#endregion
				}
				catch ( Exception )
				{
					// Any parsing error is reported as a text-structure error with the file path
					// and the counted position.
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
											  tabPath,
											  ll
											);
				}
			}
			finally
			{
				freeObject( ref tkn );
				// Assigning type in finally gives the caller the last fileType set, even when
				// parseType changed it to 0.
				type     = fileType;
			}
			return type;
		}

		/// <summary>
		///		Read attribute table fields from MIF file.
		///	</summary>
		///	<param name="_layer"> layer to read fields into </param>
		public void ReadFieldsStructure(
			DRAROVEL_LayerVector _layer
			)
		{
			// Turns each line of sectionLines into a layer field; Prerecognize must have filled
			// sectionLines first.
			DRAROVEL_Tokenizer tkn  ;

			tkn     = new DRAROVEL_Tokenizer();
			try
			{
				string  line  ;
				string  fname1;
				string  ftype1;
				string  fwidth1;
				string  fdecim1;
				int     ll    ;

				ll      = sectionLine;
				try
				{
					// All existing layer fields are removed first, so the result contains only the
					// fields read here.
					_layer.Fields.Clear();
					while ( sectionLines.Count > 0 ) 
					{
						line  = sectionLines[0];
						sectionLines.Delete(0);
						ll ++;

						fname1  = "";
						ftype1  = "";
						fwidth1 = "";
						fdecim1 = "";

						// Splits on space, brackets, comma and semicolon, so a name, a type, a
						// width and a decimal count appear as tokens 0 to 3; missing tokens become
						// empty strings.
						tkn.Execute( line, new char[]{ ' ', '(', ')', ',', ';' }, true );
						if ( tkn.Result.Count > 0 )
							fname1   = tkn.Result[0];
						else
							fname1   = "";

						if ( tkn.Result.Count > 1 )
							ftype1   = tkn.Result[1];
						else
							ftype1   = "";

						if ( tkn.Result.Count > 2 )
							fwidth1  = tkn.Result[2];
						else
							fwidth1  = "";

						if ( tkn.Result.Count > 3 )
							fdecim1  = tkn.Result[3];
						else
							fdecim1  = "";

						// The type token is matched without regard to case against nine type
						// names; a type matching none of them adds no field, and that line is
						// silently dropped.
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582132 ), ftype1 ) )
						{
							// Width and decimals come from the line; an empty or unparsable width
							// gives 10 and decimals give 2, so a line with only a name, a type and
							// "25" yields width 25 and 2 decimals.
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeNumber,   parseWidth( fwidth1) , parseDecimal( fdecim1) );
						}
						else
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582150 ), ftype1 ) )
						{
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeBoolean, 1, 0 );
						}
						else
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582168 ), ftype1 ) )
						{
							// Fixed-size types ignore the width token and use set widths with
							// binary sizes 2, 4 or 8, which fieldTypeToText later reads again when
							// writing.
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeNumber,    4, 0, true, 2 );
						}
						else
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582188 ), ftype1 ) )
						{
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeNumber,   10, 0, true, 4 );
						}
						else
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582206 ), ftype1 ) )
						{
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeFloat,    20, 5, true, 8 );
						}
						else
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582220 ), ftype1 ) )
						{
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeString, parseWidth( fwidth1) , 0 );
						}
						else
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582232 ), ftype1 ) )
						{
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeDate,     10, 0, true, 4 );
						}
						else
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582244 ), ftype1 ) )
						{
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeDate,      8, 0, true, 4 );
						}
						else
						if ( isType( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582256 ), ftype1 ) )
						{
							_layer.AddFieldInternal( fname1, DRAROVEL_FieldType.gisFieldTypeDate,     18, 0, true, 8 );
						}
					}
				}
				catch ( Exception )
				{
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
											  tabPath,
											  ll
											);
				}
			}
			finally
			{
				freeObject( ref tkn );
			}
		}

		/// <summary>
		/// Read a raster structure.
		/// </summary>
		/// <param name="_layer">
		/// layer to be filled
		/// </param>
		public void ReadRaster( 
			DRAROVEL_LayerPixel _layer 
		) {
			// Fits a first-order polynomial from pixel to map coordinates using the control points
			// in sectionLines, then derives the six world parameters by transforming fixed pixel
			// positions.
			DRAROVEL_Tokenizer tkn;
			string line;
			int    ll;
			DRAROVEL_Point pxy, pt, fp;
			DRAROVEL_TransformPolynomial plt;
			double xScale = 0;
			double yScale = 0;
			double xShear = 0;
			double yShear = 0;
			double xOffset= 0;
			double yOffset= 0;

			// fp and pxy are reused on every pass, so a line with fewer than four tokens keeps the
			// values left by the previous line for the missing ones.
			pxy   = new DRAROVEL_Point();
			fp    = new DRAROVEL_Point();

			tkn   = new DRAROVEL_Tokenizer();
			try {
				ll    = sectionLine;
				try {
					plt = new DRAROVEL_TransformPolynomial();
						try {
							while ( sectionLines.Count > 0 ) 
							{
								line  = sectionLines[0];
								sectionLines.Delete(0);
								ll ++;

								// The first character of each line is skipped, and at most 1024
								// characters after it are tokenized.
								tkn.Execute(LorlaRel.RTL.__Global.Copy( line, __Global.StringFirst() + 1, 1024 ), new char[]{ ' ', '(', ')', ',' }, true );

								// Tokens 0 and 1 are the map X and Y; tokens 2 and 3 are pixel X
								// and Y, rounded to whole numbers.
								if ( tkn.Result.Count > 0 )
									fp.X    = __Global.DotStrToFloat( tkn.Result[0] );
								if ( tkn.Result.Count > 1 )
									fp.Y    = __Global.DotStrToFloat( tkn.Result[1] );
								if ( tkn.Result.Count > 2 )
									pxy.X   = LorlaRel.RTL.__Global.Round( __Global.DotStrToFloat( tkn.Result[2] ) );
								if ( tkn.Result.Count > 3 )
									pxy.Y   = LorlaRel.RTL.__Global.Round( __Global.DotStrToFloat( tkn.Result[3] ) );

								// ll is passed with each point, so errors in the fit can refer to
								// the line the point came from.
								plt.AddPoint( pxy, fp, ll );
							}

							// calculate transformation polynom
							plt.Prepare( DRAROVEL_PolynomialOrder.gisPolynomialOrderFirst );

							// The transformed image corners give the parameters: the offset is the
							// image of pixel (0,0), and xScale is the change in X across the full
							// width, e.g. 1000 at (0,0) and 1200 at (200,0) give 200/200 = 1.
							double w = _layer.BitWidth;
							double h = _layer.BitHeight;

							pt = plt.Transform( __Global.GisPoint( 0,0   ) );
							xOffset  = pt.X;
							yOffset  = pt.Y;

							pt = plt.Transform( __Global.GisPoint( w, 0   ) );
							xScale   = ( pt.X-xOffset )/w;

							pt = plt.Transform( __Global.GisPoint( 0, h ) );
							yScale   = ( pt.Y-yOffset )/h;

							// The centre is used for the shears: if the centre maps 10 units
							// beyond xOffset + xScale*w/2 in X with h = 100, yShear is 10/50 =
							// 0.2, the X change per pixel row; xShear is derived the same way for
							// Y.
							pt = plt.Transform( __Global.GisPoint( w/2, h/2 ) );
							yShear   = ( pt.X - ( xScale*w/2 + xOffset ) )/( h/2 );
							xShear   = ( pt.Y - ( yScale*h/2 + yOffset ) )/( w/2 );
						}
						finally {
							freeObject( ref plt );
						}

					// now we should have some world params
					_layer.SetWorld( xScale, xShear, yShear, yScale, xOffset, yOffset );
					// SetWorld takes xScale, xShear, yShear, yScale, xOffset, yOffset in that
					// order; the coordinate system is set afterwards from the stored entry, and
					// its failure is also reported as a structure error.
					doCoordSys( coordSysLine, _layer );

				}
				catch ( Exception )
				{
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ),
											  tabPath,
											  ll
											);
				}
			}
			finally
			{
				freeObject( ref tkn );
			}
		}

		/// <summary>
		/// Destroy an instance.
		/// </summary>
		protected override void doDestroy()
		{
			// Frees both line lists before the base destruction runs.
			freeObject( ref fileLines );
			freeObject( ref sectionLines );
			base.doDestroy();
		}

		/// <summary>
		/// Create an instance of the class.
		/// </summary>
		/// <param name="_path">
		/// file path
		/// </param>
		/// <param name="_write">
		/// if true for write else for read
		/// </param>
		public DRAROVEL_FileTAB(
			string _path, 
			bool _write
		) {
			fileLines       = new DRAROVEL_StringList();
			sectionLines    = new DRAROVEL_StringList();

			// Only the path and default code page are set here; nothing is read until Prerecognize
			// is called.
			tabPath         = _path;
			// Defaults to the system ANSI code page from GetACP; parseType may replace it with
			// 1252 or 1250 when the header names one.
			fileCodePage    = LorlaRel.RTL.__Global.GetACP();
		}

		/// <summary>
		/// Write whole TAB/MIF file.
		/// </summary>
		/// <param name="_self">
		/// layer to be filled
		/// </param>
		/// <param name="_layer">
		/// layer to export
		/// </param>
		/// <param name="_extent">
		/// bounding extent of shapes to export
		/// </param>
		/// <param name="_type">
		/// shape type to be exported
		/// </param>
		/// <param name="_scope">
		/// expression describing which shape should be exported
		/// </param>
		/// <param name="_truncated">
		/// if true truncate shapes
		/// </param>
		public void Write(
			DRAROVEL_LayerVector _self,
			DRAROVEL_LayerVector _layer,
			DRAROVEL_Extent _extent,
			DRAROVEL_ShapeType _type,
			string _scope,
			bool _truncated
		) {
			T_TABFile MIFFile;
			T_Feature ftr   ;
			DRAROVEL_Extent larect;
			DRAROVEL_Shape  shp   ;
			uint  cnt;
			int   lastUid ;
			bool  abort ;
			bool  usesame;
			DRAROVEL_Shape  src      ;
			DRAROVEL_Shape  prt      ;
			DRAROVEL_ShapeType lshptype;

			string savedscope = null;
			bool usersc;
			DRAROVEL_RTree rtree   = null;
			int uid, i1;
			string mifPath  = null;
			string midPath  = null;

			// A null source layer makes the call a no-op; no files are touched.
			if ( _layer == null )
				return;

			cnt     = 0;
			uid     = 1;
			lastUid     = _layer.GetLastUid();
			abort     = false;

			if (_layer.Viewer != null) {
				_layer.Viewer.BusyPrepare(
						_layer,
						LorlaRel.RTL.__Global.Format( __Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ), new object[] {tabPath} ) );
			}
			try
			{
				// _self receives the source structure, is given at least one live field, and has
				// its field names prepared with a limit of 10 before any structure is written.
				_self.ImportStructure(_layer);

				ensureField( _self );

				_self.PrepareExportFieldNames(10);

				string path;
				DRAROVEL_LayerVectorEnumerator en;
				// The attribute table is written to the temporary name of _self's DAT path; _self
				// must be a DRAROVEL_LayerTAB here and again in replaceFiles.
				DRAROVEL_FileDBF fdbf   = new DRAROVEL_FileDBF(__Global.GetTemporaryName( (_self as DRAROVEL_LayerTAB).PathDAT), _self, DRAROVEL_StreamMode.gisStreamCreate, null, null );

				fdbf.CodePage   = _layer.CodePage;
				fdbf.OutCodePage    = _layer.OutCodePage;
				// The DBF header is written now and again after all records are added, before the
				// DBF writer is freed.
				fdbf.WriteHeader();

				// writeTABStructure calls prepareTABFields again; the repeat changes nothing
				// further, since the first call already set the same values.
				prepareTABFields(_self);
				writeTABStructure( _self );
				fdbf.WriteStructure();

				// True when the target TAB path and the source layer path name the same file,
				// compared without regard to case on absolute paths; the source scope is then
				// cleared during the loop and the source files are closed before replacement.
				usersc           = LorlaRel.RTL.__Global.CompareText( __Global.GetPathAbsolute( "", tabPath ), __Global.GetPathAbsolute( "", _layer.Path ) ) == 0;
				lshptype         = _type;
				larect           = __Global.GisCommonExtent( _extent, _layer.Extent );
				usesame          = _layer.UseRTree;
				// Path of the R-tree file; the R-tree is built only when the source layer uses
				// one, and it writes to a temporary name first.
				path             = tabPath + eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582276 );

				MIFFile          = new T_TABFile();
				MIFFile.Layer       = _layer;
				try
				{
					if ( usesame )
						rtree        = new DRAROVEL_RTree( __Global.GetTemporaryName( path ) );
					else
						rtree        = null;

					MIFFile.OpenEx(tabPath);

					// setup cs
					if ( _self.CS is DRAROVEL_CSUnknownCoordinateSystem )
						_self.CS = _layer.CS;
					// convert extent
					else {
						if ( _layer.CS.CanConvert( _self.CS ) )
							larect  = _layer.CS.ExtentToCS( _self.CS, larect );
					}

					// A source CS error stops the export before any feature is written; the catch
					// below then marks the run aborted.
					if ( _layer.CS.Error != 0 )
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_PRJ_NOTSOLVABLE ), "", 0 );

					// Copies the projection, datum, unit and ellipsoid settings into the writer
					// header before bounds and features are set.
					setupProjection( _self.CS, MIFFile );

					// The bounds passed to the writer are a fixed extent that depends only on the
					// kind of CS: ±1000 in both axes for geographic, ±30,000,000 by ±15,000,000
					// otherwise.
					if ( _self.CS is DRAROVEL_CSGeographicCoordinateSystem )
						larect = __Global.GisExtent(
									-1000,
									-1000,
									 1000,
									 1000
									);
					else
						larect = __Global.GisExtent(
									-30000000,
									-15000000,
									 30000000,
									 15000000
									);

					MIFFile.SetBounds( ref larect );

					// The scope is restored in the finally block whether the export succeeds or
					// fails.
					savedscope  = _layer.Scope;
					if ( usersc )
						_layer.Scope  = "";

					en = _layer.Loop(_extent, _scope).GetEnumerator();
					try
					{
						while ( en.MoveNext() )
						{
							shp = en.GetCurrent();
							// Each shape is reprojected to the target CS and clipped to the extent
							// when _truncated is set; a null result is skipped without affecting
							// uid.
							src = shp.PrepareExportShape( _self.CS, _extent, _truncated, true );
							if ( src != null )
							{
								try {
									// Deleted shapes and shapes of another type are skipped;
									// gisShapeTypeUnknown accepts every type.
									if ( !( src.IsDeleted ) &&
										( ( src.ShapeType == lshptype ) || ( lshptype == DRAROVEL_ShapeType.gisShapeTypeUnknown ) ) )
									{
										// A multipatch is written as one feature per part, and
										// each part is inserted into the R-tree under the same
										// uid.
										if ( src.ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPatch ) {
											for ( i1 = 0; i1 < ( src as DRAROVEL_ShapeComplex ).ShapesCount ; i1++ )
											{
												prt      = ( src as DRAROVEL_ShapeComplex ).GetShape( i1 );
												prt.Lock( DRAROVEL_Lock.gisLockProjection );
												try {
												ftr      = MIFFile.CreateFeature( prt );
													try {
														MIFFile.SetFeature( ftr );
													} finally {
														freeObject( ref ftr );
													}
												} finally {
													prt.Unlock();
												}
												if ( rtree != null )
													rtree.Insert( prt.Extent,uid);
												fdbf.AddRecord( src );
											}
										}
										else {
											// The projection lock is held only while the writer
											// builds the feature; the feature object is freed
											// after SetFeature whether or not that call succeeds.
											src.Lock( DRAROVEL_Lock.gisLockProjection );
											try {
												ftr      = MIFFile.CreateFeature( src );
												try {
													MIFFile.SetFeature( ftr );
												} finally {
													freeObject( ref ftr );
												}
											} finally {
												src.Unlock();
											}
											if ( rtree != null )
												rtree.Insert( src.Extent, uid );
											fdbf.AddRecord( src );
										}
									}
								}
								finally {
									// uid grows for every prepared shape, including skipped ones,
									// so R-tree ids follow the position in the enumeration.
									uid++;
									// Only a shape returned as a separate copy is freed here; the
									// enumerator's own shape is not.
									if ( shp != src )
										freeObject( ref src );
								}
							}

							// Progress is checked on the 2nd, 102nd, 202nd shape and so on; a
							// cancel sets abort and stops the loop.
							if ( cnt % 100 == 1 && _layer.Viewer != null ) {
								_layer.Viewer.BusyShake( _layer, shp.Uid, lastUid, ref abort );
									if ( abort )
										break;
							}

							cnt++;
						}
					}
					finally {
						freeObject( ref en );
					}
				}
				catch {
					// Any failure marks the run as aborted so the finally block removes the
					// temporary files before the exception propagates.
					abort = true;
					throw;
				}
				finally {
					_layer.Scope = savedscope;

					// On abort, every temporary output is deleted and the original files stay as
					// they were; otherwise outputs are finalised and moved into place.
					if ( abort ) {
						freeObject( ref fdbf );
						freeObject( ref rtree );
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName(tabPath       ));
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName(mifPath));
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName(midPath));
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName( (_self as DRAROVEL_LayerTAB).PathDAT ) );
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName(path));
					}
					else {
						if ( rtree != null )
						{
							// The R-tree is committed and freed before replaceFiles renames its
							// file.
							rtree.Commit( true );
							freeObject( ref rtree );
						}

						// The MAP and ID paths are taken from the writer, so they are known only
						// after writing.
						mifPath = MIFFile.MAPPath;
						midPath = MIFFile.IDPath;

						fdbf.WriteHeader();
						freeObject( ref fdbf );

						// When exporting over the source's own file, the source layer's files are
						// closed so they can be renamed.
						if ( usersc && _layer is DRAROVEL_LayerTAB)
							(_layer as DRAROVEL_LayerTAB).CloseFiles();

						replaceFiles( mifPath, midPath, _self, MIFFile, usesame, path );
					}

					// The writer is freed on both paths; on success replaceFiles has already
					// closed it.
					freeObject( ref MIFFile );
				}
			}
			finally
			{
				// The busy state is released even when the export throws.
				if (_layer.Viewer != null)
					_layer.Viewer.BusyRelease(_layer);
			}
		}

		/// <summary>
		/// File name read from the header.
		/// </summary>
		public string FilePath
		{
			get { return referencedFile; }
		}

		/// <summary>
		/// Code page of the file.
		/// </summary>
		public int CodePage
		{
			get { return fileCodePage; }
		}

		/// <summary>
		/// Table name read from the header.
		/// </summary>
		public string TableName
		{
			get { return tableName; }
		}

#region private methods

		/// <summary>
		/// Copies the ids and parameters that GisMapinfoParseCs derives from the CS into the
		/// writer's projection header.
		/// </summary>
		private void setupProjection(
			DRAROVEL_CSCoordinateSystem _cs,
			T_TABFile _file
		)
		{
			int i;
			int projId = 0;
			int datumId = 0;
			int unitId = 0;
			int spheroidId = 0;
			double[] projParams = null;
			double[] datumParams = null;
			int datumCounter;
			int paramCounter;
			int projCount;

			// The header holds six projection parameters; index 4 of the datum parameters,
			// datumCounter-1, receives the prime meridian.
			datumCounter = 5;
			paramCounter = 6;

			__Global.GisMapinfoParseCs(
					_cs,
					ref projId,
					ref datumId,
					ref unitId,
					ref spheroidId,
					ref projParams,
					ref datumParams
			);
			
			// The ids are cast to the header's byte and ushort field widths.
			_file.poMAPFile.poHeader.sProj.nProjId = (byte)projId;
			_file.poMAPFile.poHeader.sProj.nDatumId = (ushort)datumId;
			_file.poMAPFile.poHeader.sProj.nUnitsId = (byte)unitId;
			_file.poMAPFile.poHeader.sProj.nEllipsoidId = (byte)spheroidId;

			// A null projection parameter array counts as zero parameters, so all six slots are
			// zeroed.
			if ( projParams != null )
				projCount = projParams.Length;
			else
				projCount = 0;
			
			for (i = 0; i < projCount; ++i)
			{
				_file.poMAPFile.poHeader.sProj.adProjParams[i] = projParams[i];
			}
			
			// Slots beyond those supplied are zeroed so that no value from an earlier setup
			// remains.
			for (i = projCount; i < paramCounter; ++i)
				_file.poMAPFile.poHeader.sProj.adProjParams[i] = 0.0;

			// The first three datum values are the X, Y and Z shifts; values 3 to 6 go to datum
			// parameter slots 0 to 3.
			_file.poMAPFile.poHeader.sProj.dDatumShiftX = datumParams[0];
			_file.poMAPFile.poHeader.sProj.dDatumShiftY = datumParams[1];
			_file.poMAPFile.poHeader.sProj.dDatumShiftZ = datumParams[2];

			_file.poMAPFile.poHeader.sProj.adDatumParams[0] = datumParams[3];
			_file.poMAPFile.poHeader.sProj.adDatumParams[1] = datumParams[4];
			_file.poMAPFile.poHeader.sProj.adDatumParams[2] = datumParams[5];
			_file.poMAPFile.poHeader.sProj.adDatumParams[3] = datumParams[6];
			// The prime meridian longitude is converted from radians to degrees; for a projected
			// CS it comes from its geographic CS, and any other CS gets 0.
			if ( _cs is DRAROVEL_CSProjectedCoordinateSystem )
				_file.poMAPFile.poHeader.sProj.adDatumParams[datumCounter-1] 
					= LorlaRel.RTL.__Global.RadToDeg((_cs as DRAROVEL_CSProjectedCoordinateSystem).Geocs.PrimeMeridian.Longitude);
			else if ( _cs is DRAROVEL_CSGeographicCoordinateSystem )
				_file.poMAPFile.poHeader.sProj.adDatumParams[datumCounter-1] 
					= LorlaRel.RTL.__Global.RadToDeg((_cs as DRAROVEL_CSGeographicCoordinateSystem).PrimeMeridian.Longitude);
			else
				_file.poMAPFile.poHeader.sProj.adDatumParams[datumCounter-1] = 0;
		}

		/// <summary>
		/// Moves the current files to backup names, then renames the temporary outputs into place;
		/// if any of those renames fails, the backups are renamed back and the error is rethrown.
		/// </summary>
		private void replaceFiles(
			string _mifPath,
			string _midPath,
			DRAROVEL_LayerVector _layer,
			T_TABFile _file,
			bool _useRTree,
			string _rtreePath)
		{
			try
			{
				// Old backups are deleted first so the renames to backup names below can succeed.
				LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName( tabPath ) );
				LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName( _mifPath ) );
				LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName( _midPath ) );
				LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName( (_layer as DRAROVEL_LayerTAB).PathDAT ) );
				// The writer is closed after the old backups are deleted and before any rename, so
				// its output files are no longer held open when they move.
				_file.Close();

				if ( _useRTree )
					LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName( _rtreePath ) );

				LorlaRel.RTL.SysUtils.RenameFile( tabPath, __Global.GetBackupName( tabPath ) );
				LorlaRel.RTL.SysUtils.RenameFile( _mifPath, __Global.GetBackupName( _mifPath ) );
				LorlaRel.RTL.SysUtils.RenameFile( _midPath, __Global.GetBackupName( _midPath ) );
				LorlaRel.RTL.SysUtils.RenameFile( (_layer as DRAROVEL_LayerTAB).PathDAT, __Global.GetBackupName( (_layer as DRAROVEL_LayerTAB).PathDAT ) );

				if ( _useRTree )
					LorlaRel.RTL.SysUtils.RenameFile( _rtreePath, __Global.GetBackupName( _rtreePath ) );

				try
				{
					// Each failed rename throws a write error carrying the OS error code, which
					// sends control to the restore step below.
					if ( !LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( tabPath ), tabPath ) )
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), tabPath, LorlaRel.RTL.__Global.GetLastError() );
					if ( !LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( _mifPath ), _mifPath ) )
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _mifPath, LorlaRel.RTL.__Global.GetLastError() );
					if ( !LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( _midPath ), _midPath ) )
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _midPath, LorlaRel.RTL.__Global.GetLastError() );
					if ( !LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( (_layer as DRAROVEL_LayerTAB).PathDAT ), (_layer as DRAROVEL_LayerTAB).PathDAT ) )
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), (_layer as DRAROVEL_LayerTAB).PathDAT, LorlaRel.RTL.__Global.GetLastError() );

					if ( _useRTree )
					{
						if ( !LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( _rtreePath ), _rtreePath ) )
							throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), _rtreePath, LorlaRel.RTL.__Global.GetLastError() );
					}
				}
				catch ( Exception )
				{
					// Restore results are not checked, so the original error is the one that
					// propagates; the temporary R-tree is deleted as well.
					LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName( tabPath ), tabPath );
					LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName( _mifPath ), _mifPath );
					LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName( _midPath ), _midPath );
					LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName( (_layer as DRAROVEL_LayerTAB).PathDAT ), (_layer as DRAROVEL_LayerTAB).PathDAT );

					if ( _useRTree ){
						LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName( _rtreePath ), _rtreePath );
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName( _rtreePath ) );
					}
					throw;
				}
			}
			finally {
			}
		}

		/// <summary>
		/// Guarantees at least one field that is neither temporary nor deleted, so the exported
		/// table always has a column.
		/// </summary>
		private void ensureField(
			DRAROVEL_LayerVector _layer
		)
		{
			int i;
			int n = 0;
			DRAROVEL_FieldInfo fi;

			for ( i = 0; i < _layer.Fields.Count ; i++ )
			{
				fi = _layer.FieldInfo(i);

				if ( fi.Temporary )
					continue;

				if ( fi.Deleted )
					continue;

				n++;
			}

			if ( n > 0 )
				return;

			// A deleted field with this name is revived; if none exists, a text field of width 1
			// is added.
			i = _layer.FindField(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582292 ));
			if ( i >= 0 )
			{
				fi = _layer.FieldInfo(i);
				fi.Deleted = false;
			}
			else
				_layer.AddFieldInternal(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582308 ), DRAROVEL_FieldType.gisFieldTypeString, 1, 0 );
		}

		/// <summary>
		/// Sets referencedFile to the second space-separated token, or to an empty string when the
		/// entry has only one token.
		/// </summary>
		private void parseFile(
			string arg,
			DRAROVEL_Tokenizer tkn
		)
		{
			tkn.Execute(arg, new char[]{' '}, true);
			if (tkn.Result.Count < 2)
				referencedFile = "";
			else
				referencedFile = tkn.Result[1];
		}
		
		/// <summary>
		/// The line is uppercased before tokenizing, so the comparisons with the looked-up strings
		/// are case-insensitive only if those strings are uppercase.
		/// </summary>
		private void parseType(
			string line,
			DRAROVEL_Tokenizer tkn
		)
		{
			// Resets to 0 so that an unrecognised second token leaves the type unknown; two
			// different values both map to type 1.
			fileType = 0;
			tkn.Execute(LorlaRel.RTL.__Global.UpperCase(line), new char[]{' '}, true);
			if (tkn.Result.Count < 2)
				return;
			
			if (tkn.Result[1] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582324 ))
				fileType = 1;
			else if (tkn.Result[1] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582340 ))
				fileType = 2;
			else if (tkn.Result[1] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582350 ))
				fileType = 3;
			else if (tkn.Result[1] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582366 ))
				fileType = 4;
			else if (tkn.Result[1] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582382 ))
				fileType = 1;

			// For types other than 4, the fourth token may set the code page; for type 4, the
			// third token must match a fixed value before the fourth is stored as the table name
			// and the sixth checked for a code page.
			if (fileType != 4)
			{
				if (tkn.Result.Count < 4)
					return;
				
				if (tkn.Result[3] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582398 ))
					fileCodePage = 1252;
				else if (tkn.Result[3] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582428 ) )
					fileCodePage = 1250;
			}
			else
			{
				if (tkn.Result[2] != eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582458 ))
					return;

				// tableName keeps the uppercased form of the token.
				tableName = tkn.Result[3];
				if (tkn.Result.Count < 6)
					return;

				if (tkn.Result[5] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582472 ))
					fileCodePage = 1252;
				else if (tkn.Result[5] == eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582502 ) )
					fileCodePage = 1250;
			}
		}

		private void parseCoordSys(
			string line
		)
		{
			coordSysLine = line;
		}

		/// <summary>
		/// Moves the lines that follow into sectionLines for as long as they start with a fixed
		/// prefix; the first non-matching line stays in fileLines for the main loop.
		/// </summary>
		private void readControlPoints(
			int ll,
			ref string line
		)
		{
	    	sectionLines.Clear();

			// The position is saved before the section is read so that ReadRaster's error
			// positions begin here.
			sectionLine = ll;
			while (fileLines.Count > 0)
			{
				line = fileLines[0];
				if (LorlaRel.RTL.__Global.Pos(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582532 ), line) != __Global.StringFirst())
					return;

				fileLines.Delete(0);
				sectionLines.Add(line);				
			}
		}

		/// <summary>
		/// Reads a count line and then moves that many following lines into sectionLines; e.g. a
		/// count line whose second token is 3 moves the next three lines.
		/// </summary>
		private void readFields(
			ref string line,
			DRAROVEL_Tokenizer tkn,
			int ll
		)
		{
			int cnt = 0;

			// sectionLines is cleared first, so a count line with fewer than two tokens or an
			// unparsable count leaves it empty and sectionLine unchanged.
			sectionLines.Clear();
			if (fileLines.Count > 0)
			{
				line = fileLines[0];
				fileLines.Delete(0);

				tkn.Execute(LorlaRel.RTL.__Global.UpperCase(line), new char[]{' ', ':'}, false);
				if (tkn.Result.Count < 2)
					return;

				try
				{
					cnt = LorlaRel.RTL.__Global.StrToInt(tkn.Result[1]);
				}
				catch (Exception)
				{
					return;
				}
			}

			sectionLine = ll;
			// Stops early if the file ends before cnt lines have been moved, without reporting an
			// error.
			while ((cnt > 0) && (fileLines.Count > 0))
			{
				line = fileLines[0];
				fileLines.Delete(0);
				sectionLines.Add(line);				
				cnt--;
			}
		}

		/// <summary>
		/// True when the two texts match without regard to case, as decided by CompareText.
		/// </summary>
		private bool isType(
			string _name,
			string _type
		)
		{
			return LorlaRel.RTL.__Global.CompareText( _type, _name ) == 0;
		}

		/// <summary>
		/// Gives 10 for an empty or unparsable width and the parsed value otherwise.
		/// </summary>
		private int parseWidth(
			string _value
		)
		{
			try
			{
				if (__Global.IsStringEmpty( _value ))
					return 10;
				else
					return LorlaRel.RTL.__Global.StrToInt( _value );
			}
			catch (Exception)
			{
				return 10;
			}
		}

		/// <summary>
		/// Gives 2 for an empty or unparsable decimal count and the parsed value otherwise.
		/// </summary>
		private int parseDecimal(
			string _value
		)
		{
			try
			{
				if (__Global.IsStringEmpty( _value ))
					return 2;
				else
					return LorlaRel.RTL.__Global.StrToInt( _value );
			}
			catch (Exception)
			{
				return 2;
			}
		}

		/// <summary>
		/// Builds the type text of one field definition; for fixed-size types the binary size
		/// chosen by prepareTABFields or ReadFieldsStructure picks the form.
		/// </summary>
		private string fieldTypeToText(
			DRAROVEL_FieldType _type, 
			int _width, 
			int _decimal, 
			int _binary
		)
		{
			string r = null;

			switch (_type)
			{
				case DRAROVEL_FieldType.gisFieldTypeString:
					r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582538 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582556 ) , _width});
					break;
				case DRAROVEL_FieldType.gisFieldTypeNumber:
					// Whole numbers with binary size 2 or 4 get fixed texts; any other size uses
					// width with 0 decimals. Numbers with decimals use a fixed text at size 8,
					// otherwise width and decimals.
					if ( _decimal == 0 ){
						if (_binary == 2)
							r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582568 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582576 ) });
						else if (_binary == 4)
							r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582596 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582604 ) });
						else
							r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582622 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582646 ), _width, 0 });
					}
					else {
						if (_binary == 8)
							r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582664 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582672 ) });
						else
							r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582686 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582710 ) , _width, _decimal});
					}
					break;
				case DRAROVEL_FieldType.gisFieldTypeFloat:
					r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582728 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582736 ) });
					break;
				case DRAROVEL_FieldType.gisFieldTypeBoolean:
					r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582750 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582758 ) });
					break;
				// Size 4 selects one date form; every other size, including the 8 set by
				// prepareTABFields, selects the other.
				case DRAROVEL_FieldType.gisFieldTypeDate:
					if (_binary == 4)
						r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582776 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582784 ) });
					else
						r = LorlaRel.RTL.__Global.Format(eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582796 ), new object[]{eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL( 582804 ) });
					break;
				// Other types leave r null, which the string concatenation in writeTABStructure
				// turns into empty text.
				default:
					break;
			}
			return r;
		}
#endregion

	} // DRAROVEL_FileTAB
}
