/*
 * Parses one fixed-width record line into typed fields, then turns it into a two-point line shape
 * with attributes. readLine first lets the base class handle the line, then reads the fields in a
 * fixed order chosen by FReleaseVersion. setShape copies those fields to a shape by name and adds
 * the from and to coordinates as its points. prepareStructure declares the attribute columns on a
 * layer. All three switch on the same release groups: R98 and R15 against R06 through R09, which
 * read and write a different pair of AIANHH fields; any other release reads, writes and declares
 * nothing.
 */
using GLOBALS  =   LorlaRel.NDK.__Global;

using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Media;
using System.Windows.Controls;
using System.Runtime.InteropServices;

namespace LorlaRel.NDK
{
	/// <summary>
	/// Auto layout lets the runtime order these fields in memory as it likes, so nothing may depend
	/// on declaration order; what matters is the order in which readLine consumes them.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	internal class T_recordRT1:T_record {

	  
	  // RT1 - Complete Chain basic data fileRecordIdentification

	  internal char RT ;
	  internal int  VERSION ;
	  internal string TLID ;	    
	  internal int SIDE1 ;	    
	  /// <summary>
	  /// Read as a single char and written to a String column declared 1 wide; the other char
	  /// fields are handled the same way.
	  /// </summary>
	  internal char SOURCE ;	    
	  internal string FEDIRP ;    
	  internal string FENAME ;    
	  internal string FETYPE ;    
	  internal string FEDIRS ;    
	  internal string CFCC ;	    
	  /// <summary>
	  /// The four address fields stay strings 11 wide rather than being parsed as numbers.
	  /// </summary>
	  internal string FRADDL ;    
	  internal string TOADDL ;    
	  internal string FRADDR ;    
	  internal string TOADDR ;    
	  /// <summary>
	  /// These four flags come from readBoolean and map to Boolean columns declared 1 wide.
	  /// </summary>
	  internal bool FRIADDL ;	    
	  internal bool TOIADDL ;	    
	  internal bool FRIADDR ;	    
	  internal bool TOIADDR ;	    
	  internal string ZIPL ;	    
	  internal string ZIPR ;	    
	  /// <summary>
	  /// Filled only for R06 through R09, while R98 and R15 fill AIANHHFPL instead; the pair a
	  /// release skips is never assigned by readLine and keeps whatever value it already held.
	  /// </summary>
	  internal int AIANHHL ;	    
	  internal int AIANHHFPL ;    
	  internal int AIANHHR ;	    
	  internal int AIANHHFPR ;    
	  internal char AIHHTLIL ;    
	  internal char AIHHTLIR ;    
	  internal char CENSUS1 ;	    
	  internal char CENSUS2 ;	    
	  /// <summary>
	  /// Integer fields come from readInteger and go to Number columns whose declared width matches
	  /// the read width, for example 2 for STATEL.
	  /// </summary>
	  internal int STATEL ;	    
	  internal int STATER ;	    
	  internal int COUNTYL ;	    
	  internal int COUNTYR ;	    
	  internal string COUSUBL ;   
	  internal string COUSUBR ;   
	  internal int SUBMCDL ;	    
	  internal int SUBMCDR ;	    
	  internal string PLACEL ;    
	  internal string PLACER ;    
	  internal int TRACTL ;	    
	  internal int TRACTR ;	    
	  internal string BLOCKL ;    
	  internal string BLOCKR ;    
	  /// <summary>
	  /// The from and to coordinates become the shape's two vertices, not attributes.
	  /// </summary>
	  internal double  FRLONG ;    
	  internal double  FRLAT ;    
	  internal double  TOLONG ;    
	  internal double  TOLAT ;     
	  
	  /// <summary>
	  /// Never read from the line: readLine sets these four to empty strings for both release
	  /// groups, yet prepareStructure still declares NAMEL and NAMER 60 wide and ZIP4L and ZIP4R 4
	  /// wide.
	  /// </summary>
	  internal string NAMEL ;	    
	  internal string NAMER ;	    
	  internal string ZIP4L ;	    
	  internal string ZIP4R ;	    
	  
	  /// <summary>
	  /// Fills every field for the current release from the stream; the caller then passes the
	  /// object to setShape.
	  /// </summary>
	  protected override void readLine( DRAROVEL_Stream _file ) {
		
		// The base class runs before any field is read, so the read helpers below start from
		// whatever state it leaves.
		base.readLine ( _file ) ;
		
		// Only the two release groups below consume input; the reads are sequential, so the order
		// of the calls is the record layout and moving or resizing one read shifts every later
		// field.
		switch( FReleaseVersion ) {
		  case T_release.R98 :
		  case T_release.R15 :
			// RT and VERSION are read only to get past them; setShape writes neither.
			RT     = readChar() ;
			VERSION  = readInteger( 4 ) ;
			// The width given to each read matches the width prepareStructure declares for that
			// column, for example 10 for TLID and 30 for FENAME.
			TLID     = readString( 10 ) ;
			SIDE1    = readInteger( 1 ) ;
			SOURCE   = readChar() ;
			FEDIRP   = readString( 2 ) ;
			FENAME   = readString( 30 ) ;
			FETYPE   = readString( 4 ) ;
			FEDIRS   = readString( 2 ) ;
			CFCC     = readString( 3 ) ;
			FRADDL   = readString( 11 ) ;
			TOADDL   = readString( 11 ) ;
			FRADDR   = readString( 11 ) ;
			TOADDR   = readString( 11 ) ;
			FRIADDL  = readBoolean() ;
			TOIADDL  = readBoolean() ;
			FRIADDR  = readBoolean() ;
			TOIADDR  = readBoolean() ;
			ZIPL     = readString( 5 ) ;
			ZIPR     = readString( 5 ) ;
			// This group reads AIANHHFPL and AIANHHFPR here, and the other group reads AIANHHL and
			// AIANHHR at the same point in the record.
			AIANHHFPL= readInteger( 5 ) ;
			AIANHHFPR= readInteger( 5 ) ;
			AIHHTLIL = readChar() ;
			AIHHTLIR = readChar() ;
			CENSUS1  = readChar() ;
			CENSUS2  = readChar() ;
			STATEL   = readInteger( 2 ) ;
			STATER   = readInteger( 2 ) ;
			COUNTYL  = readInteger( 3 ) ;
			COUNTYR  = readInteger( 3 ) ;
			COUSUBL  = readString( 5 ) ;
			COUSUBR  = readString( 5 ) ;
			SUBMCDL  = readInteger( 5 ) ;
			SUBMCDR  = readInteger( 5 ) ;
			PLACEL   = readString( 5 ) ;
			PLACER   = readString( 5 ) ;
			TRACTL   = readInteger( 6 ) ;
			TRACTR   = readInteger( 6 ) ;
			BLOCKL   = readString( 4 ) ;
			BLOCKR   = readString( 4 ) ;
			// Each coordinate is read longitude first, then latitude, and the from point comes
			// before the to point.
			FRLONG   = readLongitude() ;
			FRLAT    = readLatitude() ;
			TOLONG   = readLongitude() ;
			TOLAT    = readLatitude() ;
			
			// Set to empty on every read, so a shape never carries text from an earlier record in
			// these four columns.
			NAMEL    = "" ;
			NAMER    = "" ;
			ZIP4L    = "" ;
			ZIP4R    = "" ;
			break ;
		  case T_release.R06 :
		  case T_release.R07 :
		  case T_release.R08 :
		  case T_release.R09 :
			// Same sequence and widths as the R98 and R15 branch except for the AIANHH pair.
			RT     = readChar() ;
			VERSION  = readInteger( 4 ) ;
			TLID     = readString( 10 ) ;
			SIDE1    = readInteger( 1 ) ;
			SOURCE   = readChar() ;
			FEDIRP   = readString( 2 ) ;
			FENAME   = readString( 30 ) ;
			FETYPE   = readString( 4 ) ;
			FEDIRS   = readString( 2 ) ;
			CFCC     = readString( 3 ) ;
			FRADDL   = readString( 11 ) ;
			TOADDL   = readString( 11 ) ;
			FRADDR   = readString( 11 ) ;
			TOADDR   = readString( 11 ) ;
			FRIADDL  = readBoolean() ;
			TOIADDL  = readBoolean() ;
			FRIADDR  = readBoolean() ;
			TOIADDR  = readBoolean() ;
			ZIPL     = readString( 5 ) ;
			ZIPR     = readString( 5 ) ;
			// In these releases the AIANHHL and AIANHHR fields take the two 5-wide slots that R98
			// and R15 use for the FP pair.
			AIANHHL  = readInteger( 5 ) ;
			AIANHHR  = readInteger( 5 ) ;
			AIHHTLIL = readChar() ;
			AIHHTLIR = readChar() ;
			CENSUS1  = readChar() ;
			CENSUS2  = readChar() ;
			STATEL   = readInteger( 2 ) ;
			STATER   = readInteger( 2 ) ;
			COUNTYL  = readInteger( 3 ) ;
			COUNTYR  = readInteger( 3 ) ;
			COUSUBL  = readString( 5 ) ;
			COUSUBR  = readString( 5 ) ;
			SUBMCDL  = readInteger( 5 ) ;
			SUBMCDR  = readInteger( 5 ) ;
			PLACEL   = readString( 5 ) ;
			PLACER   = readString( 5 ) ;
			TRACTL   = readInteger( 6 ) ;
			TRACTR   = readInteger( 6 ) ;
			BLOCKL   = readString( 4 ) ;
			BLOCKR   = readString( 4 ) ;
			FRLONG   = readLongitude() ;
			FRLAT    = readLatitude() ;
			TOLONG   = readLongitude() ;
			TOLAT    = readLatitude() ;
			
			NAMEL    = "" ;
			NAMER    = "" ;
			ZIP4L    = "" ;
			ZIP4R    = "" ;
			break ;
		  // An unlisted release consumes nothing and leaves every field as it was.
		  default :
			break ;
		}
	  
	  }
	  
	  /// <summary>
	  /// Copies the parsed fields to the shape as attributes and adds the from and to points; it
	  /// uses the values left by the latest readLine.
	  /// </summary>
	  protected override  void setShape( DRAROVEL_Shape _shp ) {

		// Each branch writes exactly the column names that prepareStructure declares for the same
		// release, so the two lists have to be kept in step when a field is added or renamed.
		switch( FReleaseVersion ) {
		  case T_release.R98 :
		  case T_release.R15 :
		    // The attribute names are literal strings and must match the AddField names on the
		    // layer.
		    _shp.SetField( "TLID", TLID ) ;
		    _shp.SetField( "SIDE1", SIDE1 ) ;
		    _shp.SetField( "SOURCE", SOURCE ) ;
		    _shp.SetField( "FEDIRP", FEDIRP ) ;
		    _shp.SetField( "FENAME", FENAME ) ;
		    _shp.SetField( "FETYPE", FETYPE ) ;
		    _shp.SetField( "FEDIRS", FEDIRS ) ;
		    _shp.SetField( "CFCC", CFCC ) ;
		    _shp.SetField( "FRADDL", FRADDL ) ;
		    _shp.SetField( "TOADDL", TOADDL ) ;
		    _shp.SetField( "FRADDR", FRADDR ) ;
		    _shp.SetField( "TOADDR", TOADDR ) ;
		    _shp.SetField( "FRIADDL", FRIADDL ) ;
		    _shp.SetField( "TOIADDL", TOIADDL ) ;
		    _shp.SetField( "FRIADDR", FRIADDR ) ;
		    _shp.SetField( "TOIADDR", TOIADDR ) ;
		    _shp.SetField( "ZIPL", ZIPL ) ;
		    _shp.SetField( "ZIPR", ZIPR ) ;
		    // Only the FP pair is written here, matching what this group reads and declares.
		    _shp.SetField( "AIANHHFPL", AIANHHFPL ) ;
		    _shp.SetField( "AIANHHFPR", AIANHHFPR ) ;
		    _shp.SetField( "AIHHTLIL", AIHHTLIL ) ;
		    _shp.SetField( "AIHHTLIR", AIHHTLIR ) ;
		    _shp.SetField( "CENSUS1", CENSUS1 ) ;
		    _shp.SetField( "CENSUS2", CENSUS2 ) ;
		    _shp.SetField( "STATEL", STATEL ) ;
		    _shp.SetField( "STATER", STATER ) ;
		    _shp.SetField( "COUNTYL", COUNTYL ) ;
		    _shp.SetField( "COUNTYR", COUNTYR ) ;
		    _shp.SetField( "COUSUBL", COUSUBL ) ;
		    _shp.SetField( "COUSUBR", COUSUBR ) ;
		    _shp.SetField( "SUBMCDL", SUBMCDL ) ;
		    _shp.SetField( "SUBMCDR", SUBMCDR ) ;
		    _shp.SetField( "PLACEL", PLACEL ) ;
		    _shp.SetField( "PLACER", PLACER ) ;
		    _shp.SetField( "TRACTL", TRACTL ) ;
		    _shp.SetField( "TRACTR", TRACTR ) ;
		    _shp.SetField( "BLOCKL", BLOCKL ) ;
		    _shp.SetField( "BLOCKR", BLOCKR ) ;
		    // These four always receive the empty strings set in readLine.
		    _shp.SetField( "NAMEL", NAMEL ) ;
		    _shp.SetField( "NAMER", NAMER ) ;
		    _shp.SetField( "ZIP4L", ZIP4L ) ;
		    _shp.SetField( "ZIP4R", ZIP4R ) ;
			
			// The point order fixes the line's direction: the from point is added first, then the
			// to point, each built from longitude then latitude.
			_shp.AddPoint( GLOBALS.GisPoint( FRLONG, FRLAT ) ) ;
			_shp.AddPoint( GLOBALS.GisPoint( TOLONG, TOLAT ) ) ;
			break ;
		  case T_release.R06 :
		  case T_release.R07 :
		  case T_release.R08 :
		  case T_release.R09 :
		    _shp.SetField( "TLID", TLID ) ;
		    _shp.SetField( "SIDE1", SIDE1 ) ;
		    _shp.SetField( "SOURCE", SOURCE ) ;
		    _shp.SetField( "FEDIRP", FEDIRP ) ;
		    _shp.SetField( "FENAME", FENAME ) ;
		    _shp.SetField( "FETYPE", FETYPE ) ;
		    _shp.SetField( "FEDIRS", FEDIRS ) ;
		    _shp.SetField( "CFCC", CFCC ) ;
		    _shp.SetField( "FRADDL", FRADDL ) ;
		    _shp.SetField( "TOADDL", TOADDL ) ;
		    _shp.SetField( "FRADDR", FRADDR ) ;
		    _shp.SetField( "TOADDR", TOADDR ) ;
		    _shp.SetField( "FRIADDL", FRIADDL ) ;
		    _shp.SetField( "TOIADDL", TOIADDL ) ;
		    _shp.SetField( "FRIADDR", FRIADDR ) ;
		    _shp.SetField( "TOIADDR", TOIADDR ) ;
		    _shp.SetField( "ZIPL", ZIPL ) ;
		    _shp.SetField( "ZIPR", ZIPR ) ;
		    // The R06 to R09 group writes AIANHHL and AIANHHR instead of the FP pair.
		    _shp.SetField( "AIANHHL", AIANHHL ) ;
		    _shp.SetField( "AIANHHR", AIANHHR ) ;
		    _shp.SetField( "AIHHTLIL", AIHHTLIL ) ;
		    _shp.SetField( "AIHHTLIR", AIHHTLIR ) ;
		    _shp.SetField( "CENSUS1", CENSUS1 ) ;
		    _shp.SetField( "CENSUS2", CENSUS2 ) ;
		    _shp.SetField( "STATEL", STATEL ) ;
		    _shp.SetField( "STATER", STATER ) ;
		    _shp.SetField( "COUNTYL", COUNTYL ) ;
		    _shp.SetField( "COUNTYR", COUNTYR ) ;
		    _shp.SetField( "COUSUBL", COUSUBL ) ;
		    _shp.SetField( "COUSUBR", COUSUBR ) ;
		    _shp.SetField( "SUBMCDL", SUBMCDL ) ;
		    _shp.SetField( "SUBMCDR", SUBMCDR ) ;
		    _shp.SetField( "PLACEL", PLACEL ) ;
		    _shp.SetField( "PLACER", PLACER ) ;
		    _shp.SetField( "TRACTL", TRACTL ) ;
		    _shp.SetField( "TRACTR", TRACTR ) ;
		    _shp.SetField( "BLOCKL", BLOCKL ) ;
		    _shp.SetField( "BLOCKR", BLOCKR ) ;
		    _shp.SetField( "NAMEL", NAMEL ) ;
		    _shp.SetField( "NAMER", NAMER ) ;
		    _shp.SetField( "ZIP4L", ZIP4L ) ;
		    _shp.SetField( "ZIP4R", ZIP4R ) ;
			
			// Same two points in the same order as the first branch.
			_shp.AddPoint( GLOBALS.GisPoint( FRLONG, FRLAT ) ) ;
			_shp.AddPoint( GLOBALS.GisPoint( TOLONG, TOLAT ) ) ;
			break ;
		  // An unlisted release gets neither attributes nor points.
		  default :
			break ;
		}
	  }
	  
	  /// <summary>
	  /// Declares the layer's attribute columns for the current release; it is not an override,
	  /// unlike the other two methods.
	  /// </summary>
	  protected internal void prepareStructure( DRAROVEL_LayerVector _ll ) {
		switch( FReleaseVersion ) {
		  case T_release.R98 :
		  case T_release.R15 :
		    // The third argument is the column width and equals the width readLine consumes for
		    // the same field; the fourth is 0 in every call here.
		    _ll.AddField( "TLID"     , DRAROVEL_FieldType.gisFieldTypeString , 10, 0 ) ;
		    _ll.AddField( "SIDE1"    , DRAROVEL_FieldType.gisFieldTypeNumber ,  1, 0 ) ;
		    _ll.AddField( "SOURCE"   , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "FEDIRP"   , DRAROVEL_FieldType.gisFieldTypeString ,  2, 0 ) ;
		    _ll.AddField( "FENAME"   , DRAROVEL_FieldType.gisFieldTypeString , 30, 0 ) ;
		    _ll.AddField( "FETYPE"   , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
		    _ll.AddField( "FEDIRS"   , DRAROVEL_FieldType.gisFieldTypeString ,  2, 0 ) ;
		    _ll.AddField( "CFCC"     , DRAROVEL_FieldType.gisFieldTypeString ,  3, 0 ) ;
		    _ll.AddField( "FRADDL"   , DRAROVEL_FieldType.gisFieldTypeString , 11, 0 ) ;
		    _ll.AddField( "TOADDL"   , DRAROVEL_FieldType.gisFieldTypeString , 11, 0 ) ;
		    _ll.AddField( "FRADDR"   , DRAROVEL_FieldType.gisFieldTypeString , 11, 0 ) ;
		    _ll.AddField( "TOADDR"   , DRAROVEL_FieldType.gisFieldTypeString , 11, 0 ) ;
		    // The four flag columns use the Boolean type, width 1.
		    _ll.AddField( "FRIADDL"  , DRAROVEL_FieldType.gisFieldTypeBoolean,  1, 0 ) ;
		    _ll.AddField( "TOIADDL"  , DRAROVEL_FieldType.gisFieldTypeBoolean,  1, 0 ) ;
		    _ll.AddField( "FRIADDR"  , DRAROVEL_FieldType.gisFieldTypeBoolean,  1, 0 ) ;
		    _ll.AddField( "TOIADDR"  , DRAROVEL_FieldType.gisFieldTypeBoolean,  1, 0 ) ;
		    _ll.AddField( "ZIPL"     , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    _ll.AddField( "ZIPR"     , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    // R98 and R15 declare the FP pair; R06 to R09 declare AIANHHL and AIANHHR at the same
		    // position.
		    _ll.AddField( "AIANHHFPL", DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "AIANHHFPR", DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "AIHHTLIL" , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "AIHHTLIR" , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "CENSUS1"  , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "CENSUS2"  , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "STATEL"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  2, 0 ) ;
		    _ll.AddField( "STATER"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  2, 0 ) ;
		    _ll.AddField( "COUNTYL"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  3, 0 ) ;
		    _ll.AddField( "COUNTYR"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  3, 0 ) ;
		    _ll.AddField( "COUSUBL"  , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    _ll.AddField( "COUSUBR"  , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    _ll.AddField( "SUBMCDL"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "SUBMCDR"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "PLACEL"   , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    _ll.AddField( "PLACER"   , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    _ll.AddField( "TRACTL"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  6, 0 ) ;
		    _ll.AddField( "TRACTR"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  6, 0 ) ;
		    _ll.AddField( "BLOCKL"   , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
		    _ll.AddField( "BLOCKR"   , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
		    // Declared 60 wide, though readLine gives these columns empty values.
		    _ll.AddField( "NAMEL"    , DRAROVEL_FieldType.gisFieldTypeString , 60, 0 ) ;
		    _ll.AddField( "NAMER"    , DRAROVEL_FieldType.gisFieldTypeString , 60, 0 ) ;
		    _ll.AddField( "ZIP4L"    , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
		    _ll.AddField( "ZIP4R"    , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
			break ;
		  case T_release.R06 :
		  case T_release.R07 :
		  case T_release.R08 :
		  case T_release.R09 :
		    _ll.AddField( "TLID"     , DRAROVEL_FieldType.gisFieldTypeString , 10, 0 ) ;
		    _ll.AddField( "SIDE1"    , DRAROVEL_FieldType.gisFieldTypeNumber ,  1, 0 ) ;
		    _ll.AddField( "SOURCE"   , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "FEDIRP"   , DRAROVEL_FieldType.gisFieldTypeString ,  2, 0 ) ;
		    _ll.AddField( "FENAME"   , DRAROVEL_FieldType.gisFieldTypeString , 30, 0 ) ;
		    _ll.AddField( "FETYPE"   , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
		    _ll.AddField( "FEDIRS"   , DRAROVEL_FieldType.gisFieldTypeString ,  2, 0 ) ;
		    _ll.AddField( "CFCC"     , DRAROVEL_FieldType.gisFieldTypeString ,  3, 0 ) ;
		    _ll.AddField( "FRADDL"   , DRAROVEL_FieldType.gisFieldTypeString , 11, 0 ) ;
		    _ll.AddField( "TOADDL"   , DRAROVEL_FieldType.gisFieldTypeString , 11, 0 ) ;
		    _ll.AddField( "FRADDR"   , DRAROVEL_FieldType.gisFieldTypeString , 11, 0 ) ;
		    _ll.AddField( "TOADDR"   , DRAROVEL_FieldType.gisFieldTypeString , 11, 0 ) ;
		    _ll.AddField( "FRIADDL"  , DRAROVEL_FieldType.gisFieldTypeBoolean,  1, 0 ) ;
		    _ll.AddField( "TOIADDL"  , DRAROVEL_FieldType.gisFieldTypeBoolean,  1, 0 ) ;
		    _ll.AddField( "FRIADDR"  , DRAROVEL_FieldType.gisFieldTypeBoolean,  1, 0 ) ;
		    _ll.AddField( "TOIADDR"  , DRAROVEL_FieldType.gisFieldTypeBoolean,  1, 0 ) ;
		    _ll.AddField( "ZIPL"     , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    _ll.AddField( "ZIPR"     , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    // Unlike the first branch, these releases declare AIANHHL and AIANHHR here.
		    _ll.AddField( "AIANHHL"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "AIANHHR"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "AIHHTLIL" , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "AIHHTLIR" , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "CENSUS1"  , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "CENSUS2"  , DRAROVEL_FieldType.gisFieldTypeString ,  1, 0 ) ;
		    _ll.AddField( "STATEL"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  2, 0 ) ;
		    _ll.AddField( "STATER"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  2, 0 ) ;
		    _ll.AddField( "COUNTYL"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  3, 0 ) ;
		    _ll.AddField( "COUNTYR"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  3, 0 ) ;
		    _ll.AddField( "COUSUBL"  , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    _ll.AddField( "COUSUBR"  , DRAROVEL_FieldType.gisFieldTypeString ,  5, 0 ) ;
		    _ll.AddField( "SUBMCDL"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "SUBMCDR"  , DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "PLACEL"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "PLACER"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  5, 0 ) ;
		    _ll.AddField( "TRACTL"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  6, 0 ) ;
		    _ll.AddField( "TRACTR"   , DRAROVEL_FieldType.gisFieldTypeNumber ,  6, 0 ) ;
		    _ll.AddField( "BLOCKL"   , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
		    _ll.AddField( "BLOCKR"   , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
		    _ll.AddField( "NAMEL"    , DRAROVEL_FieldType.gisFieldTypeString , 60, 0 ) ;
		    _ll.AddField( "NAMER"    , DRAROVEL_FieldType.gisFieldTypeString , 60, 0 ) ;
		    _ll.AddField( "ZIP4L"    , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
		    _ll.AddField( "ZIP4R"    , DRAROVEL_FieldType.gisFieldTypeString ,  4, 0 ) ;
			break ;
		  // An unlisted release adds no columns, which matches setShape writing none.
		  default :
			break ;
		}
	  }
	  
	}

}
