/*
 * Builds file-dialog filter lists from the registered layer drivers, and reads shape geometry out
 * of a packed byte buffer. CollectFileFilters walks lstRegisteredLayers and prepares each matching
 * driver's extension string with PrepareExtensions. It then hands that string to AddFileFilter,
 * which fills the caller's lists through AddExtension. The reader half decodes a buffer of 9-byte
 * shape records, 5-byte figure records, point records spaced pointsize bytes apart, and optional Z
 * and M arrays of doubles, all addressed by offsets the caller passes in. The shape builders
 * combine these accessors into point, arc and polygon shapes, and each shape is filled while
 * locked and unlocked in a finally block.
 */
using System;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
	public static partial class __Global
	{
		//---------------------------------------------------------------------------
		// local function for RegisterLayer

		private static void AddFileFilter(  DRAROVEL_FileType _mode,  string _name,  string _ext,  string _common,  DRAROVEL_StringList lst_files,  DRAROVEL_StringList lst_names,  DRAROVEL_StringList lst_project,  DRAROVEL_StringList lst_vector,  DRAROVEL_StringList lst_pixel,  DRAROVEL_StringList lst_grid,  DRAROVEL_StringList lst_all,  DRAROVEL_StringList lst_common ) {
			// Adds one driver's entries to the lists. lst_files gets a display line, lst_names
			// gets one 'extension (name)' line per ';'-separated token, and the list chosen by
			// _mode gets each token. lst_all gets the whole _ext string as a single entry,
			// separators included, and lst_common gets every token of _common.
			int i ;
			object obj ;
			DRAROVEL_Tokenizer tok = new DRAROVEL_Tokenizer() ;
			try{
				// The extension text appears twice in the one entry, first lower-cased and then
				// upper-cased.
				lst_files.Add( LorlaRel.RTL.__Global.Format( "%s (*.%s, *.%s)",  new object[] { _name, LorlaRel.RTL.__Global.LowerCase( _ext ), LorlaRel.RTL.__Global.UpperCase( _ext )} ) ) ;
				// add to list of extensions
				// for specific mode
				tok.Execute( LorlaRel.RTL.__Global.UpperCase( _ext ), new char[] { ';' } ) ;
				// Tokens come from the upper-cased string, but AddExtension lower-cases them again
				// before storing, so the mode lists end up holding lower-case entries.
				for( i = 0 ; i <= tok.Result.Count - 1 ; i++ ) {
					// Copy starts one past StringFirst(), which drops the token's first character;
					// 255 only caps the copied length.
					lst_names.Add( LorlaRel.RTL.__Global.Format( "%s (%s)",  new object[] { LorlaRel.RTL.__Global.Copy( tok.Result[i], StringFirst() + 1, 255 ), _name} ) ) ;
					// A mode without a case here adds nothing to the specific lists, though the
					// token has already received its lst_names line.
					switch( _mode ) {
						case DRAROVEL_FileType.gisFileTypeProject :
							AddExtension(lst_project,tok.Result[i]);
							break ;
						case DRAROVEL_FileType.gisFileTypeVector :
							AddExtension(lst_vector,tok.Result[i]);
							break ;
						case DRAROVEL_FileType.gisFileTypePixel :
							AddExtension(lst_pixel,tok.Result[i]);
							break ;
						case DRAROVEL_FileType.gisFileTypeGrid :
							AddExtension(lst_grid,tok.Result[i]);
							break ;
					}
				}
				// for general
				AddExtension(lst_all,_ext);
			}
			finally { obj = tok ; FreeObject( ref obj ) ; }
			// add to list of extensions
			// for common
			tok = new DRAROVEL_Tokenizer() ;
			// A fresh tokenizer is needed here because the first one was freed in the preceding
			// finally.
			try{
				// _common is the empty string for drivers whose Common flag is false, because
				// CollectFileFilters builds it with PrepareExtensions(rl.Extensions, rl.Common).
				tok.Execute( LorlaRel.RTL.__Global.UpperCase( _common ), new char[] { ';' } ) ;
				for( i = 0 ; i <= tok.Result.Count - 1 ; i++ ) {
					// add to list of extensions
					AddExtension(lst_common,tok.Result[i]);
				}
			}
			finally { obj = tok ; FreeObject( ref obj ) ; }
		}
		//---------------------------------------------------------------------------
		// local function for RegisterLayer

		private static void AddExtension(  DRAROVEL_StringList _dest,  string _ext ) {
			// Stores _ext lower-cased unless it is exactly "*", and skips it when Find already
			// locates it in _dest. Repeated calls for one extension therefore leave a single copy:
			// adding "*.SHP" and then "*.shp" stores only "*.shp".
			int i = 0 ; 
			if(LorlaRel.RTL.__Global.LowerCase( _ext ) != "*")
				if (_dest.Find( LorlaRel.RTL.__Global.LowerCase( _ext ), ref i ) == false )
					_dest.Add( LorlaRel.RTL.__Global.LowerCase( _ext ) ) ;
		}
		//---------------------------------------------------------------------------
		// local function for RegisterLayer

		private static string PrepareExtensions(  string _ext,  bool _common ) {
			DRAROVEL_Tokenizer tok ;
			string Result ;
			Result = "" ;
			// With _common false the result is the empty string, so AddFileFilter adds nothing to
			// lst_common for that driver.
			if (!_common)
				return Result ;			
			tok = new DRAROVEL_Tokenizer() ;
			try{
				tok.ExecuteEx( _ext, ';' ) ;
				for( int i = 0 ; i <= tok.Result.Count - 1 ; i++ ) {
					if( IsStringEmpty(tok.Result[i]) )
						continue;

					// A token starting with '.' gains a '*' prefix, so ".shp;.shx" becomes
					// "*.shp;*.shx"; any other token is copied unchanged.
					if (tok.Result[i][StringFirst()] == '.') {
						Result = Result + "*" + tok.Result[i];
					}
					else {
						Result += tok.Result[i];
					}
					// A ';' follows every token except the one at the last index; empty tokens are
					// skipped by continue and write no separator.
					if (i<tok.Result.Count-1)
						Result += ";" ;
				}
			}
			finally { object obj = tok ; FreeObject( ref obj ) ; }

			return Result ;
		}
		//---------------------------------------------------------------------------
		// local function for RegisterLayer

		private static void CollectFileFilters(  DRAROVEL_RegisteredLayerType _layerType,  DRAROVEL_RegisteredOperationType _operation,  DRAROVEL_FileType _mode,  DRAROVEL_StringList lst_unique,  ref DRAROVEL_RegistredLayer rl,  DRAROVEL_StringList lst_files,  DRAROVEL_StringList lst_names,  DRAROVEL_StringList lst_project,  DRAROVEL_StringList lst_vector,  DRAROVEL_StringList lst_pixel,  DRAROVEL_StringList lst_grid,  DRAROVEL_StringList lst_all,  DRAROVEL_StringList lst_common ) {
			int i ;

			// lst_unique is cleared first, so only drivers met during this call suppress
			// duplicates; the first registered layer seen for each DriverName wins.
			lst_unique.Clear() ;
			for( i = 0 ; i <= lstRegisteredLayers.Count - 1 ; i++ ) {
				// rl is a ref parameter, so after the loop the caller sees the last layer
				// examined, whether or not it matched.
				rl = lstRegisteredLayers[i] as DRAROVEL_RegistredLayer ;
				if( (_layerType == rl.LayerType) &&
				    Set<DRAROVEL_RegisteredOperationType>.op_In( _operation, rl.Operations ) &&
				    (lst_unique.IndexOf( rl.DriverName ) < 0) ) {
					// The first PrepareExtensions call passes true and so always builds the full
					// pattern string. The second returns "" unless rl.Common is set, so only
					// common drivers feed lst_common.
					AddFileFilter( _mode, rl.DriverInfo, PrepareExtensions( rl.Extensions, true ), PrepareExtensions( rl.Extensions, rl.Common ), lst_files, lst_names, lst_project, lst_vector, lst_pixel, lst_grid, lst_all, lst_common ) ;
				    lst_unique.Add( rl.DriverName ) ;
				}
			}
		}
		//---------------------------------------------------------------------------
		// local function for RegisterLayer

		private static Set<DRAROVEL_FileType> FileTypeToSet(  DRAROVEL_FileType _mode ) {
			Set<DRAROVEL_FileType> Result;
			// Each enum value from 1 through 31 maps to a set built from its own fixed byte table;
			// 0 and any other value return default(Set).
			switch( (int)_mode) {
				case 16: Result = new Set<DRAROVEL_FileType>( new byte[] {0, 0, 1} ); break ;
				case 17: Result = new Set<DRAROVEL_FileType>( new byte[] {2, 0, 1} ); break ;
				case 18: Result = new Set<DRAROVEL_FileType>( new byte[] {4, 0, 1} ); break ;
				case 19: Result = new Set<DRAROVEL_FileType>( new byte[] {6, 0, 1} ); break ;
				case 20: Result = new Set<DRAROVEL_FileType>( new byte[] {16, 0, 1} ); break ;
				case 21: Result = new Set<DRAROVEL_FileType>( new byte[] {18, 0, 1} ); break ;
				case 22: Result = new Set<DRAROVEL_FileType>( new byte[] {20, 0, 1} ); break ;
				case 23: Result = new Set<DRAROVEL_FileType>( new byte[] {22, 0, 1} ); break ;
				case 24: Result = new Set<DRAROVEL_FileType>( new byte[] {0, 1, 1} ); break ;
				case 25: Result = new Set<DRAROVEL_FileType>( new byte[] {2, 1, 1} ); break ;
				case 26: Result = new Set<DRAROVEL_FileType>( new byte[] {4, 1, 1} ); break ;
				case 27: Result = new Set<DRAROVEL_FileType>( new byte[] {6, 1, 1} ); break ;
				case 28: Result = new Set<DRAROVEL_FileType>( new byte[] {16, 1, 1} ); break ;
				case 29: Result = new Set<DRAROVEL_FileType>( new byte[] {18, 1, 1} ); break ;
				case 30: Result = new Set<DRAROVEL_FileType>( new byte[] {20, 1, 1} ); break ;
				case 31: Result = new Set<DRAROVEL_FileType>( new byte[] {22, 1, 1} ); break ;
				case 1: Result = new Set<DRAROVEL_FileType>( new byte[] {2} ); break ;
				case 2: Result = new Set<DRAROVEL_FileType>( new byte[] {4} ); break ;
				case 3: Result = new Set<DRAROVEL_FileType>( new byte[] {6} ); break ;
				case 4: Result = new Set<DRAROVEL_FileType>( new byte[] {16} ); break ;
				case 5: Result = new Set<DRAROVEL_FileType>( new byte[] {18} ); break ;
				case 6: Result = new Set<DRAROVEL_FileType>( new byte[] {20} ); break ;
				case 7: Result = new Set<DRAROVEL_FileType>( new byte[] {22} ); break ;
				case 8: Result = new Set<DRAROVEL_FileType>( new byte[] {0, 1} ); break ;
				case 9: Result = new Set<DRAROVEL_FileType>( new byte[] {2, 1} ); break ;
				case 10: Result = new Set<DRAROVEL_FileType>( new byte[] {4, 1} ); break ;
				case 11: Result = new Set<DRAROVEL_FileType>( new byte[] {6, 1} ); break ;
				case 12: Result = new Set<DRAROVEL_FileType>( new byte[] {16, 1} ); break ;
				case 13: Result = new Set<DRAROVEL_FileType>( new byte[] {18, 1} ); break ;
				case 14: Result = new Set<DRAROVEL_FileType>( new byte[] {20, 1} ); break ;
				case 15: Result = new Set<DRAROVEL_FileType>( new byte[] {22, 1} ); break ;
				default:
					Result = default(Set<DRAROVEL_FileType>);
					break;
			}
			return Result;
		}
		//---------------------------------------------------------------------------
		// local function for RegisterLayer

		private static Set<DRAROVEL_RegisteredOperationType> OperationsToSet(  DRAROVEL_RegisteredOperationType _operations ) {
			Set<DRAROVEL_RegisteredOperationType> Result;
			// Each operation value from 1 through 15 has its own fixed byte table; 0 and any other
			// value return default(Set).
			switch( (int)_operations) {
				case 1: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {2} ); break ;
				case 2: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {4} ); break ;
				case 4: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {16} ); break ;
				case 8: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {0, 1} ); break ;
				case 3: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {6} ); break ;
				case 5: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {18} ); break ;
				case 6: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {20} ); break ;
				case 7: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {22} ); break ;
				case 9: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {2, 1} ); break ;
				case 10: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {4, 1} ); break ;
				case 11: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {6, 1} ); break ;
				case 12: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {16, 1} ); break ;
				case 13: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {18, 1} ); break ;
				case 14: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {20, 1} ); break ;
				case 15: Result = new Set<DRAROVEL_RegisteredOperationType>( new byte[] {22, 1} ); break ;
				default:
					Result = default(Set<DRAROVEL_RegisteredOperationType>);
					break;
			}
			return Result;
		}

		//! local function for GisIsStringNumber
		private static bool ParseFirstInteger(  String _str, ref int _intVal ) {
			int I, e, rp, code = 0 ;
			// Empty input sets _intVal to 0 and reports failure without scanning.
			if( IsStringEmpty(  _str ) ) {
				_intVal = 0 ;
				return false ;
			}
			I       = StringFirst() ;
			e       = StringLast(_str) ;
			// The first loop skips characters outside the set, and the second counts the length rp
			// of the run that follows. Only this first run is converted, and both loops stop at
			// StringLast(_str).
			while ( ( I <= e ) &&
			        !CharInSet( _str [ I ] , new Set<char>( new byte[] { 0,0,0,0,0,0,255,3 } ) )
			) { I += 1 ; }
			rp      = 0 ;
			while ( (  I + rp <= e ) &&
			        CharInSet( _str [ I + rp ] , new Set<char>( new byte[] { 0,0,0,0,0,0,255,3 } ) )
			) rp += 1 ;

			// Val writes the number into _intVal and a status into code; the method reports
			// success only when that status is zero.
			LorlaRel.RTL.__Global.Val( LorlaRel.RTL.__Global.Copy(_str,  I, rp ), ref _intVal , ref code ) ;
			return code == 0 ;
		}


		////////////////////////////////////////////////////////////////////////////////
		// GetSHPByte

		//! get byte from a buffer
		private static byte GetSHPByte(  int _nPos,  byte[] _buf ) {
			byte Result;
			// Plain indexing, so a position outside _buf throws IndexOutOfRangeException.
			Result = _buf [ _nPos ] ;
			return Result;
		}

		//////////////////////////////////////////////////////////////////////////////*/
		// GetSHPInteger

		//! get integer from a buffer
		private static int GetSHPInteger(  int _nPos,  byte[] _buf ) {
			int Result;
			// BitConverter reads in the machine's byte order and throws when fewer than four bytes
			// remain after _nPos.
			Result = System.BitConverter.ToInt32(     _buf ,
				     _nPos ) ;			    
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetSHPUInt32

		//! get Uint32 from a buffer
		private static uint GetSHPUInt32(  int _nPos,  byte[] _buf ) {
			uint Result;
			// Same layout as GetSHPInteger, but the four bytes are read as unsigned.
			Result = System.BitConverter.ToUInt32(     _buf ,    
				     _nPos ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetSHPDouble

		//! get double format byte array
		private static double GetSHPDouble(  int _nPos,  byte[] _buf ) {
			double Result;
			// Reads eight bytes in the machine's byte order; it throws when fewer remain after
			// _nPos.
			Result = System.BitConverter.ToDouble(_buf,
				     _nPos ) ;			    
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetPointX

		//! get X coord of point
		private static double GetPointX(  int _iPoint,  int pointpos,  int pointsize,  byte[] _buf ) {
			double Result;
			// Point records lie pointsize bytes apart starting at pointpos, and X is the first
			// double. Example: with pointpos 100 and pointsize 16, point 2 reads at 132.
			Result = GetSHPDouble( pointpos + pointsize * _iPoint, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetPointY

		//! get Y coord of point
		private static double GetPointY(  int _iPoint,  int pointpos,  int pointsize,  byte[] _buf ) {
			double Result;
			// Y sits eight bytes after X, so in the same example point 2 reads Y at 140.
			Result = GetSHPDouble( pointpos + pointsize * _iPoint + 8, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetPointZ

		//! get Z coord of point
		private static double GetPointZ(  int _iPoint,  int zvaluepos,  byte[] _buf ) {
			double Result;
			// Z values form a separate array of doubles at zvaluepos, so point i sits at zvaluepos
			// + 8*i regardless of pointsize.
			Result = GetSHPDouble( zvaluepos + 8 * _iPoint, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetPointM

		//! get M coord of point
		private static double GetPointM(  int _iPoint,  int mvaluepos,  byte[] _buf ) {
			double Result;
			// M values form their own array of doubles at mvaluepos, with the same 8-byte stride
			// as Z.
			Result = GetSHPDouble( mvaluepos + 8 * _iPoint, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetShapeType

		//! get shape type
		private static int GetShapeType(  int _iShape,  int shapepos,  byte[] _buf ) {
			int Result;
			// Each shape record is 9 bytes: an int at offset 0 (read here), an int at 4 giving the
			// shape's first figure index, and a byte at 8. Example: with shapepos 0, shape 3 reads
			// bytes 27 to 30.
			Result = GetSHPInteger( shapepos + _iShape * 9, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetFigurePos

		//! get position of first figure
		private static int GetFigurePos(  int _iShape,  int shapepos,  byte[] _buf ) {
			int Result;
			// Reads the int at offset 4 of the shape record, which is the index of the shape's
			// first figure.
			Result = GetSHPInteger( shapepos + _iShape * 9 + 4, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetPartType

		//! get part type
		private static byte GetPartType(  int _iShape,  int shapepos,  byte[] _buf ) {
			byte Result;
			// Reads the single byte at offset 8 of the shape record.
			Result = GetSHPByte( shapepos + _iShape * 9 + 8, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetNumFigures

		//! get number of figures
		private static int GetNumFigures(  int _iShape,  int numshapes,  int numfigures,  int shapepos,  byte[] _buf ) {
			int Result;
			// if not last shape
			if( _iShape + 1 < numshapes ) {
				Result = GetFigurePos( _iShape + 1, shapepos, _buf ) ;
			}
			else {
				Result = numfigures ;
			}

			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetFigureType()

		//! get figure type
		private static int GetFigureType(  int _iFigure,  int figurepos,  byte[] _buf ) {
			int Result;
			// Each figure record is 5 bytes, with a byte at offset 0 and an int at offset 1.
			Result = GetSHPByte( figurepos + _iFigure * 5, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetSegmentType()

		//! get segment type
		private static int GetSegmentType(  int _iSegment,  int segpos,  byte[] _buf ) {
			int Result;
			// Segment types are stored one byte per segment, with no record stride.
			Result = GetSHPByte( segpos + _iSegment, _buf ) ;
			return Result;
		}

		//////////////////////////////////////////////////////////////////////////////*/
		// GetFigurePointPos()

		//! get position of first point
		private static int GetFigurePointPos(  int _iFigure,  int figurepos,  byte[] _buf ) {
			int Result;
			// Reads the int at offset 1 of the figure record, which is the index of the figure's
			// first point.
			Result = GetSHPInteger( figurepos + _iFigure * 5 + 1, _buf ) ;
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetNumPoints

		//! get number of points
		private static int GetNumPoints(  int _iFigure,  int numfigures,  int numpoints,  int figurepos,  byte[] _buf ) {
			int Result;
			// if not last figure
			if( _iFigure + 1 < numfigures ) {
				Result = GetFigurePointPos( _iFigure + 1, figurepos, _buf ) ;
			}
			else {
				Result = numpoints ;
			}

			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetOnePoint

		//! get X,Y coords of point
		private static  DRAROVEL_Point GetOnePoint(  int _iPoint,  bool _reverse,  int pointpos,  int pointsize,  byte[] _buf ) {
			DRAROVEL_Point Result;
			// With _reverse set, the stored Y becomes the result's X and the stored X becomes its
			// Y.
			if( _reverse ) {
				Result = GisPoint(  GetPointY( _iPoint, pointpos, pointsize, _buf ), GetPointX( _iPoint, pointpos, pointsize, _buf ) ) ;
			}
			else {
				Result = GisPoint(  GetPointX( _iPoint, pointpos, pointsize, _buf ), GetPointY( _iPoint, pointpos, pointsize, _buf ) ) ;
			}

			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetOnePoint3D

		//! get X,Y,Z,M coords of point
		private static  DRAROVEL_Point3D GetOnePoint3D(  int _iPoint,  bool _reverse,  bool hasz,  bool hasm,  int pointpos,  int pointsize,  byte[] _buf,  int zvaluepos,  int mvaluepos ) {
			double p1 = 0 , p2 = 0 ;
			DRAROVEL_Point3D Result = new DRAROVEL_Point3D() ;
			// X and Y are read, and swapped when _reverse is set, before Z and M are chosen.
			if( _reverse ) {
				p1 = GetPointY( _iPoint, pointpos, pointsize, _buf ) ;
				p2 = GetPointX( _iPoint, pointpos, pointsize, _buf ) ;
			}
			else {
				p1 = GetPointX( _iPoint, pointpos, pointsize, _buf ) ;
				p2 = GetPointY( _iPoint, pointpos, pointsize, _buf ) ;
			}
				
			// A missing dimension is filled with 0: with only Z present M becomes 0, and with only
			// M present Z becomes 0.
			if( hasz  && hasm  ) {
				Result = GisPoint3D(  p1, p2, GetPointZ( _iPoint, zvaluepos, _buf ), GetPointM( _iPoint, mvaluepos, _buf ) ) ;
			}
			else
			if( hasz  && ! hasm  ) {
				Result = GisPoint3D(  p1, p2, GetPointZ( _iPoint, zvaluepos, _buf ), 0 ) ;
			}
			else
			if( ! hasz  && hasm  ) {
				Result = GisPoint3D(  p1, p2, 0, GetPointM( _iPoint, mvaluepos, _buf ) ) ;
			}
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetFirstPart

		//! get all points of first part
		private static  DRAROVEL_Shape GetFirstPart(  int _iShape,  int numfigures,  int numpoints,  DRAROVEL_DimensionType dim,  bool is3d,  int shapepos,  byte[] _buf,  int figurepos,  bool _reverse,  bool hasz,  bool hasm,  int pointpos,  int pointsize,  int zvaluepos,  int mvaluepos ) {
			int I , j ;
			DRAROVEL_Shape Result = null ;
			// Takes only the first point of the shape's first figure, and only when both the
			// figure index and the point index lie below their totals. Otherwise it returns null,
			// so callers must check the result.
			I = GetFigurePos( _iShape, shapepos, _buf ) ;
			if( I < numfigures ) {
				j = GetFigurePointPos( I, figurepos, _buf ) ;
				if( j < numpoints ) {
					Result = new DRAROVEL_ShapePoint(null, null, false, -1, null, dim) ;
					try{
						// Parts and points are added only between Lock and the Unlock in finally,
						// so the shape is unlocked even when a buffer read throws.
						Result.Lock(DRAROVEL_Lock.gisLockInternal);
						Result.AddPart() ;
						if( is3d  ) {
							Result.AddPoint3D(GetOnePoint3D( j, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ) ;
						}
						else {
							Result.AddPoint(GetOnePoint( j, _reverse, pointpos, pointsize, _buf ) ) ;
						}
					}
					finally{ Result.Unlock(); }
				}
			}
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetAllParts

		//! get all points of multi part shape
		private static  DRAROVEL_Shape GetAllPointParts(  int _iShape,  DRAROVEL_DimensionType dim,  bool is3d,  int shapepos,  byte[] _buf,  int numfigures,  int numpoints,  int figurepos,  bool _reverse,  bool hasz,  bool hasm,  int pointpos,  int pointsize,  int zvaluepos,  int mvaluepos ) {
			int I = GetFigurePos( _iShape, shapepos, _buf ) , i , j ;
			DRAROVEL_Shape Result = new DRAROVEL_ShapePoint(null, null, false, -1, null, dim) ;
			try{
				Result.Lock(DRAROVEL_Lock.gisLockInternal);
				// Each point of the shape's first figure becomes its own part, which yields a
				// multipoint; j is the last point index, inclusive.
				j = GetNumPoints( I, numfigures, numpoints, figurepos, _buf ) - 1;
				for( i = GetFigurePointPos( I, figurepos, _buf ) ; i <= j ; i++ ) {
					Result.AddPart() ;
					if( is3d  ) {
						Result.AddPoint3D(GetOnePoint3D( i, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ) ;
					}
					else {
						Result.AddPoint(GetOnePoint( i, _reverse, pointpos, pointsize, _buf ) ) ;
					}
				}
			}
			finally{ Result.Unlock(); }
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetParameter

		//! get parameters of first part
		private static  DRAROVEL_Shape GetParameter(  int _iShape,  [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] int _iFigure,  DRAROVEL_DimensionType dim,  bool is3d,  int shapepos,  byte[] _buf,  int numfigures,  int numpoints,  int figurepos,  bool _reverse,  bool hasz,  bool hasm,  int pointpos,  int pointsize,  int zvaluepos,  int mvaluepos ) {
			int I , i , j ;
			DRAROVEL_Shape Result = new DRAROVEL_ShapeArc(null, null, false, -1, null, dim) ;
			try{
				Result.Lock(DRAROVEL_Lock.gisLockInternal);
				// A positive _iFigure selects that figure directly; zero or a negative value uses
				// the shape's first figure.
				if( _iFigure > 0 ) {
					I = _iFigure ;
				}
				else {
					I = GetFigurePos( _iShape, shapepos, _buf ) ;
				}

				Result.AddPart() ;
				// All points of the one figure go into a single part, and the loop end is
				// exclusive, matching GetNumPoints.
				j = GetNumPoints( I, numfigures, numpoints, figurepos, _buf ) ;
				for( i = GetFigurePointPos( I, figurepos, _buf ) ; i < j ; i++ ) {
					if( is3d  ) {
						Result.AddPoint3D(GetOnePoint3D( i, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ) ;
					}
					else {
						Result.AddPoint(GetOnePoint( i, _reverse, pointpos, pointsize, _buf ) ) ;
					}
				}
			}
			finally{ Result.Unlock(); }
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetAllHoles

		//! get all holes of polygon shape
		private static  DRAROVEL_Shape GetAllArcHoles(  int _iShape,  DRAROVEL_DimensionType dim,  int numshapes,  bool is3d,  int shapepos,  byte[] _buf,  int numfigures,  int numpoints,  int figurepos,  bool _reverse,  bool hasz,  bool hasm,  int pointpos,  int pointsize,  int zvaluepos,  int mvaluepos ) {
			int I , j , _I1 , _J1 ;
			DRAROVEL_Shape Result = new DRAROVEL_ShapeArc(null, null, false, -1, null, dim) ;
			try{
				Result.Lock(DRAROVEL_Lock.gisLockInternal);
				// Scans only the shapes after _iShape, keeping those whose offset-0 int equals
				// _iShape and whose offset-8 byte is 2. Each match adds one part built from the
				// points of its first figure.
				for( _J1 = _iShape + 1 ; _J1 <= numshapes - 1 ; _J1++ ) {
					if( ( GetShapeType( _J1, shapepos, _buf ) == _iShape )  && ( GetPartType(
					_J1, shapepos, _buf) == 2 )
					) {
						Result.AddPart() ;
						_I1 = GetFigurePos( _J1, shapepos, _buf ) ;
						j = GetNumPoints( _I1, numfigures, numpoints, figurepos, _buf ) - 1;
						for( I = GetFigurePointPos( _I1, figurepos, _buf ) ; I <= j ; I++ ) {
							if( is3d  ) {
								Result.AddPoint3D(GetOnePoint3D( I, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ) ;
							}
							else {
								Result.AddPoint(GetOnePoint( I, _reverse, pointpos, pointsize, _buf ) ) ;
							}
						}
					}
				}
			}
			finally{ Result.Unlock(); }
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetAllParts

		//! get all parts of polygon shape
		private static  DRAROVEL_Shape GetAllPolygonParts(  int _iShape,  DRAROVEL_DimensionType dim,  bool is3d,  int numshapes,  int numfigures,  int shapepos,  byte[] _buf,  int figurepos,  int numpoints,  bool _reverse,  bool hasz,  bool hasm,  int pointpos,  int pointsize,  int zvaluepos,  int mvaluepos ) {
			int I , i , j , _J1 ;
			DRAROVEL_Shape Result = new DRAROVEL_ShapePolygon(null, null, false, -1, null, dim) ;
			try{
				Result.Lock(DRAROVEL_Lock.gisLockInternal);
				// _J1 is this shape's end figure index, so every figure from the first up to _J1 -
				// 1 becomes one polygon part.
				_J1 = GetNumFigures( _iShape, numshapes, numfigures, shapepos, _buf ) ;
				for( i = GetFigurePos( _iShape, shapepos, _buf ) ; i <= _J1 - 1 ; i++ ) {
					Result.AddPart() ;
					I = GetFigurePointPos( i, figurepos, _buf ) ;
					j = GetNumPoints( i, numfigures, numpoints, figurepos, _buf ) - 1;
					for(; I <= j ; I++ ) {
						if( is3d  ) {
							Result.AddPoint3D(GetOnePoint3D( I, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ) ;
						}
						else {
							Result.AddPoint(GetOnePoint( I, _reverse, pointpos, pointsize, _buf ) ) ;
						}
					}
				}
			}
			finally{ Result.Unlock(); }
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetAllHoles

		//! get holes of polygon shape
		private static  DRAROVEL_Shape GetAllPolygonHoles(  int _iShape,  DRAROVEL_DimensionType dim,  int numshapes,  bool is3d,  int shapepos,  byte[] _buf,  int numfigures,  int figurepos,  int numpoints,  bool _reverse,  bool hasz,  bool hasm,  int pointpos,  int pointsize,  int zvaluepos,  int mvaluepos ) {
			int I , j , i , _J2 , _I1;
			DRAROVEL_Shape Result = new DRAROVEL_ShapePolygon(null, null, false, -1, null, dim) ;
			try{
				Result.Lock(DRAROVEL_Lock.gisLockInternal);
				for( _J2 = _iShape + 1 ; _J2 <= numshapes - 1 ; _J2++ ) {
					// Uses the same scan as GetAllArcHoles but matches offset-8 byte 3. Here every
					// figure of a matching shape becomes its own part, not just the first.
					if( ( GetShapeType( _J2, shapepos, _buf ) == _iShape )  && ( GetPartType(
					_J2, shapepos, _buf) == 3 )
					) {
						// _I1 first holds the figure end index, which is copied into j; it is then
						// reused below for each figure's last point index.
						_I1 = GetNumFigures( _J2, numshapes, numfigures, shapepos, _buf ) ;
						I = GetFigurePos( _J2, shapepos, _buf ) ;
						j = _I1 - 1 ;
						for( ; I <= j ; I++ ) {
							Result.AddPart() ;
							i = GetFigurePointPos( I, figurepos, _buf ) ;
							_I1 = GetNumPoints( I, numfigures, numpoints, figurepos, _buf ) - 1;
							for(;
							i <= _I1 ; i++ ) {
								if( is3d  ) {
									Result.AddPoint3D(GetOnePoint3D( i, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ) ;
								}
								else {
									Result.AddPoint(GetOnePoint( i, _reverse, pointpos, pointsize, _buf ) ) ;
								}
							}
						}
					}
				}
			}
			finally{ Result.Unlock(); }
			return Result;
		}
    
		//////////////////////////////////////////////////////////////////////////////*/
		// GetSmooth

		//! get arc through 3 points
		private static  DRAROVEL_Shape GetSmooth(  int _iShape,  [System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(-1)] int _iFigure,  DRAROVEL_DimensionType dim,  bool is3d,  int shapepos,  byte[] _buf,  int numfigures,  int numpoints,  int figurepos,  bool _reverse,  bool hasz,  bool hasm,  int pointpos,  int pointsize,  int zvaluepos,  int mvaluepos ) {
			int I , i , j ;
			double U0 = 0 , V0 = 0 , R0 = 0 ;
			DRAROVEL_Point p1 = new DRAROVEL_Point(), p2 = new DRAROVEL_Point(), p3 = new DRAROVEL_Point() ;
			DRAROVEL_Point P = new DRAROVEL_Point() ;
			DRAROVEL_Point3D p1m = new DRAROVEL_Point3D(), p2m = new DRAROVEL_Point3D(), p3m = new DRAROVEL_Point3D() ;
			DRAROVEL_Point3D Pm = new DRAROVEL_Point3D() ;
			// Figure selection follows GetParameter: a positive _iFigure is used as given,
			// otherwise the shape's first figure.
			if( _iFigure > 0 ) 
				I = _iFigure;
			else 
				I = GetFigurePos( _iShape, shapepos, _buf ) ;
      
			DRAROVEL_Shape Result = new DRAROVEL_ShapeArc(null, null, false, -1, null, dim) ;
			try{
				Result.Lock(DRAROVEL_Lock.gisLockInternal);
				Result.AddPart() ;
				j = GetNumPoints( I, numfigures, numpoints, figurepos, _buf ) ;
				// Points are taken in overlapping triples stepping by two, so each arc ends where
				// the next begins. Example: first point 0 and end 5 run i=0 (points 0,1,2) and i=2
				// (points 2,3,4); i=4 stops because 4 is not below 3. A trailing point that does
				// not complete a triple is not added.
				for( i = GetFigurePointPos( I, figurepos, _buf ) ; i < j - 2 ; i += 2 ) {
					if( is3d  ) {
						p1m = GetOnePoint3D( i, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ;
						p2m = GetOnePoint3D( i + 1, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ;
						p3m = GetOnePoint3D( i + 2, _reverse, hasz, hasm, pointpos, pointsize, _buf, zvaluepos, mvaluepos ) ;
						// When the three points define an arc, its centre and parameters are
						// stroked into the part. Otherwise the middle point is dropped, and the
						// first and third points are added as plain points.
						if( GisArcFrom3Points3D(p1m, p2m, p3m, ref Pm, ref U0, ref V0, ref R0 ) ) {
							Result.StrokeArc(Pm, U0, U0, V0, R0, 0, 45 ) ;
						}
						else {
							Result.AddPoint3D(p1m ) ;
							Result.AddPoint3D(p3m ) ;
						}
					}
					else {
						p1 = GetOnePoint( i, _reverse, pointpos, pointsize, _buf ) ;
						p2 = GetOnePoint( i + 1, _reverse, pointpos, pointsize, _buf ) ;
						p3 = GetOnePoint( i + 2, _reverse, pointpos, pointsize, _buf ) ;
						if( GisArcFrom3Points(p1, p2, p3, ref P, ref U0, ref V0, ref R0 ) ) {
						// The 2D centre is lifted to 3D with GisPoint3DFrom2D because StrokeArc
						// takes a 3D centre.
						Result.StrokeArc(GisPoint3DFrom2D(P), U0, U0, V0, R0, 0, 45 ) ;
						}
						else {
							Result.AddPoint(p1 ) ;
							Result.AddPoint(p3 ) ;
						}
					}
				}
			}
			finally{ Result.Unlock(); }
			return Result;
		}
	}
}
