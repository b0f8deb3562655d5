/*
 * Reads and writes vector layers stored as GML: setUp parses the file, or a stream, with a SAX
 * engine whose handler calls back into this class. prepareGeometry and unprepareGeometry switch
 * the adding* flags as geometry elements open and close, so that addPointsToShape,
 * addAtributesToShape and the arc and circle helpers fill the shape held in currShp. The read
 * state is kept in fields shared across callbacks, including the buffered attributes, the
 * coordinate dimension and the parsed schema types. Writing goes through ImportLayer, which
 * streams every exported shape through writeGeometry into a temporary file, writes a matching
 * schema file, swaps both into place with backups and then reopens the layer. An optional side
 * schema is read first so that field types and feature element names are known before parsing.
 */
namespace LorlaRel.NDK
{
	using System;
	using System.Security.Cryptography;
	using System.IO;
	using System.Xml;
	using System.Xml.Schema;

	using LorlaRel.RTL;

	/// <summary>
	///   Implementation of a GML Vector Layer.
	/// </summary>
	public class DRAROVEL_LayerGML : DRAROVEL_LayerVector
	{
		/// <summary>
		/// When true, coordinates are written as one text list per part; otherwise each point gets
		/// its own element with separate X and Y children.
		/// </summary>
		internal bool                       FUseLongCoord ;
		/// <summary>
		/// Chooses between the two list element names, and only matters when FUseLongCoord is set.
		/// </summary>
		internal bool                       FUseOldStyleCoord ;
		/// <summary>
		/// When false, writeGeometry skips writeData and writeSchema emits no columns.
		/// </summary>
		internal bool                       FSaveFields ;
		/// <summary>
		/// Read in setUp from metadata or config; addPointsToShape consults it for every parsed
		/// point.
		/// </summary>
		internal bool                       FInverseXY ;
		/// <summary>
		/// Field names from the side schema, each paired with its DRAROVEL_FieldType as the list
		/// object. A non-empty list stops addAtributesToShape from inventing fields.
		/// </summary>
		internal DRAROVEL_Strings               FSchemaTypes ;
		/// <summary>
		/// Element names that isFeature accepts as features, filled by parseSchemaElements.
		/// </summary>
		internal DRAROVEL_Strings               FFeatures ;
		internal TOnAfterAddingMember       FAfterAddingMember ;
		internal DRAROVEL_Strings               FAfterAddingMemberFilter ;
		/// <summary>
		/// The adding* flags below record which geometry element is open. prepareGeometry sets them
		/// and unprepareGeometry clears them unless addingMultiGeo is set.
		/// </summary>
		internal bool                       addingMember ;
		internal bool                       addingMultiGeo ;
		internal bool                       addingObject ;
		internal bool                       addingPolygon ;
		internal bool                       addingSurface ;
		internal bool                       addingRing ;
		internal bool                       addingMPolygon ;
		internal bool                       addingLine ;
		internal bool                       addingArc ;
		internal bool                       addingCircle ;
		internal bool                       addingMLine ;

		/// <summary>
		/// Set by prepareGeometry when a coordinate element opens inside some open geometry.
		/// </summary>
		internal bool                       addingCoords ;

		internal bool                       addingPoint ;

		internal bool                       addingMPoint ;

		/// <summary>
		/// True when the open coordinate element is the one whose points are gathered in ptgList
		/// and appended to the shape in unprepareGeometry.
		/// </summary>
		internal bool                       usingCoord ;
		internal bool                       UseAttrName ;
		internal string                     lastElement;
		internal string                     fieldName ;

		internal uint                       elementNo;
		/// <summary>
		/// Number of ordinates per tuple. It starts at 2 and may be raised once by the first
		/// coordinate string; a value above 2 makes the add* methods create Z shapes and
		/// addPointsToShape read a third value.
		/// </summary>
		internal int                        coordDim ;
		internal string                     srsName ;
		/// <summary>
		/// Gates isGeometry, isMultiGeometry and prepareGeometry: while false they report nothing
		/// and create no shapes.
		/// </summary>
		internal bool                       hasGeomPrefix ;
		internal string                     schemaPath ;
		/// <summary>
		/// When set, parseSchema looks for the schema among the space-separated entries in
		/// schemaPath instead of only beside the data file.
		/// </summary>
		internal bool                       foundSchema ;
		/// <summary>
		/// Makes addPointsToShape inspect only the first coordinate string of the read to infer
		/// coordDim.
		/// </summary>
		internal bool                       firstCoord ;


		internal object FXML  ;
		/// <summary>
		/// Buffered name/value pairs for the current feature, applied to currShp in
		/// unprepareGeometry. A null value means no pairs.
		/// </summary>
		internal string[][]                 oAtributes ;
		/// <summary>
		/// The shape being filled during a read. Each add* geometry method replaces it and locks
		/// its projection until unprepareGeometry unlocks it.
		/// </summary>
		internal DRAROVEL_Shape                 currShp ;
		internal DRAROVEL_Point3D               currPtg ;
		internal DRAROVEL_Point3DList           ptgList ;

		/// <summary>
		///   Create a GML layer: its XML engine reads GML documents through T_saxHandlerGML and
		///   writes them in ImportLayer; attributes are saved with the geometry.
		/// </summary>
		public DRAROVEL_LayerGML (
		)
		{
			FXML = new DRAROVEL_XML( new T_saxHandlerGML( this ) ) ;
			ptgList = new DRAROVEL_Point3DList() ;
			FSchemaTypes = new DRAROVEL_Strings() ;
			FFeatures = new DRAROVEL_Strings() ;
			FAfterAddingMemberFilter = new DRAROVEL_Strings() ;
			FSaveFields = true ;
			// A later 3D first tuple can raise this; see addPointsToShape.
			coordDim = 2 ;
			firstCoord = true ;
		}

		/// <summary>
		/// All four shape factories pick the Z variant when coordDim is above 2, lock the
		/// projection so raw file coordinates are stored as-is, and reset the shape. The multipoint
		/// one also opens its first part.
		/// </summary>
		internal void addMultiPoint (
		)
		{
			if ( coordDim > 2 )
				currShp = CreateShape ( DRAROVEL_ShapeType.gisShapeTypeMultiPoint, DRAROVEL_DimensionType.gisDimensionTypeZ )  ;
			else
				currShp = CreateShape ( DRAROVEL_ShapeType.gisShapeTypeMultiPoint )  ;

			currShp.Lock ( DRAROVEL_Lock.gisLockProjection ) ;
			currShp.Reset (  ) ;
			currShp.AddPart (  ) ;
		}

		internal void addPoint (
		)
		{
			if ( coordDim > 2 )
				currShp = CreateShape ( DRAROVEL_ShapeType.gisShapeTypePoint, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
			else
				currShp = CreateShape ( DRAROVEL_ShapeType.gisShapeTypePoint  ) ;
			currShp.Lock ( DRAROVEL_Lock.gisLockProjection ) ;
			currShp.Reset (  ) ;
		}

		internal void addLine (
		)
		{
			if ( coordDim > 2 )
				currShp = CreateShape ( DRAROVEL_ShapeType.gisShapeTypeArc, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
			else
				currShp = CreateShape ( DRAROVEL_ShapeType.gisShapeTypeArc ) ;

			currShp.Lock ( DRAROVEL_Lock.gisLockProjection ) ;
			currShp.Reset (  ) ;
		}

		/// <summary>
		/// Used for extra parts such as further points, rings or line members. It does nothing when
		/// no shape has been started yet.
		/// </summary>
		internal void addShapePart (
		)
		{
			if ( currShp != null )
				currShp.AddPart (  ) ;
		}

		internal void addPolygon (
		)
		{
			if ( coordDim > 2 )
				currShp = CreateShape ( DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
			else
				currShp = CreateShape ( DRAROVEL_ShapeType.gisShapeTypePolygon ) ;

			currShp.Lock ( DRAROVEL_Lock.gisLockProjection ) ;
			currShp.Reset (  ) ;
		}

		/// <summary>
		/// Parses one coordinate text into points on currShp. Tokens are split on spaces and commas
		/// and read in groups of two or three. For example "1,2 3,4" with coordDim 2 gives tokens
		/// 1,2,3,4: i=0 reads (1,2), i=2 reads (3,4), and i=4 ends the loop.
		/// </summary>
		internal void addPointsToShape (
			 string _str
		)
		{
			int i ;
			DRAROVEL_Tokenizer strtok ;
			DRAROVEL_Point3D t, c ;
			c = new DRAROVEL_Point3D();
			// Adds a first part for shapes created without one, such as points and lines, so
			// AddPoint has a part to append to.
			if ( currShp.IsEmpty )
				currShp.AddPart (  )  ;
			strtok = new DRAROVEL_Tokenizer (   )  ;
			try {
				// Only the text before the first occurrence of a fixed separator is tokenized
				// here, so its token count is the size of the first tuple. "1 2 3" gives 3 tokens,
				// which is more than 2, so coordDim becomes Max(3,3)=3.
				if ( firstCoord )  {
						firstCoord = false ;
						 string s = LorlaRel.RTL.__Global.Copy(_str,__Global.StringFirst(),LorlaRel.RTL.__Global.Pos(EncodedStrings.Get(510572),_str)) ;
						strtok.Execute( s, new char[] { ' ', ','} )  ;
						if ( strtok.Result.Count > coordDim )
								coordDim = LorlaRel.RTL.__Global.Max(strtok.Result.Count,3);
					}

				strtok.Execute( _str, new char[] { ' ', ','} )  ;

				i = 0 ;
				while ( i < strtok.Result.Count - 1 )  {
					c.X = LorlaRel.NDK.__Global.DotStrToFloat( strtok.Result[i]) ;
					i ++  ;
					c.Y = LorlaRel.NDK.__Global.DotStrToFloat( strtok.Result[i]) ;
					i ++  ;
					if ( coordDim > 2 )
					{
						c.Z = LorlaRel.NDK.__Global.DotStrToFloat( strtok.Result[i]) ;
						i ++  ;
					}
					else c.Z = 0.0;
					c.M = 0 ;
					// The axis order is controlled by InverseXY.
					if ( FInverseXY )
					{
						t = c ;
						c.X = t.Y;
						c.Y = t.X;
					}
					if ( coordDim > 2 )
						currShp.AddPoint3D ( c )  ;
					else
						currShp.AddPoint(LorlaRel.NDK.__Global.GisPoint2DFrom3D(c)) ;
					// Once an arc's part 0 holds its three defining points, doDrawArc replaces
					// them with the stroked curve.
					if ( addingArc )
					{
						if ( currShp.GetPartSize(0) == 3 )
							doDrawArc(currShp) ;
					}
				}
			}
			finally {
				// The tokenizer is released even when a token fails to parse as a number.
				object obj = strtok ;
				__Global.FreeObject( ref obj ) ;
				strtok = ( DRAROVEL_Tokenizer )obj ;
			}
		}

		/// <summary>
		/// Stores one attribute on currShp. An unknown name becomes a new string field, width 1,
		/// only while no schema types were loaded; with a schema, names not in it are dropped.
		/// Empty values are not stored.
		/// </summary>
		internal void addAtributesToShape (
			 string _atrname, 
			 string _atrvalue
		)
		{
			if ( currShp == null ) return;

			int indx;
			string n  = _atrname ;
			string vt  = _atrvalue ;
			bool schChk;

			schChk = false ;
			 indx = FindField ( n )  ;
			if ( indx < 0 )
			{
				if ( FSchemaTypes.Count == 0 )
				{
					schChk = true ;
					AddFieldInternal ( n, DRAROVEL_FieldType.gisFieldTypeString, 1, 0 ) ;
					indx = Fields.Count - 1 ;
				}
			}
			else
				schChk = true ;

			if ( schChk && !__Global.IsStringEmpty( vt ))
			{
				// Text delivered in several character chunks is joined. For example "ab" stored
				// first and then "cd" leaves "abcd" in the field.
				if ( currShp.IsFieldModifiedEx( indx )) vt = __Global.VarToString( currShp.GetFieldEx(n) ) + vt ;
				// Date fields are parsed from their XML text form, and every other type is stored
				// as the raw string.
				if  ( FieldInfo( indx ).FieldType == DRAROVEL_FieldType.gisFieldTypeDate )
					currShp.SetField ( n, __Global.XMLStringToDateTime( vt )) ;
				else
				{
					currShp.SetField ( n, vt ) ;
				}
			}
		}

		internal void addAtrToArray (
			 string _atrname, 
			 string _atrvalue
		)
		{
			addAtrToArray ( _atrname, _atrvalue, false ) ;
		}

		/// <summary>
		/// Appends a name/value pair to oAtributes, growing it by one slot. An empty name is never
		/// added, and an empty value is added only when _useAttrName is true.
		/// </summary>
		internal void addAtrToArray (
			 string _atrname, 
			 string _atrvalue, 
			 bool _useAttrName
		)
		{
			if ( ( !__Global.IsStringEmpty( _atrvalue ) || _useAttrName ) && ! __Global.IsStringEmpty( _atrname ) )
			{
				int l  = ( oAtributes != null ? oAtributes.Length : 0 ) ;
				LorlaRel.RTL.__Global.SetLength(ref oAtributes, l  + 1)  ;
				oAtributes[l ] = new string[] { _atrname, _atrvalue } ;
			}
		}

		/// <summary>
		/// Formats X and Y with dot decimals, joined by a fixed separator, as one tuple in a
		/// coordinate list.
		/// </summary>
		internal string pointToString (
			 DRAROVEL_Point _point
		)
		{
			return LorlaRel.NDK.__Global.DotFloatToStr( _point.X ) + EncodedStrings.Get(510578) + LorlaRel.NDK.__Global.DotFloatToStr( _point.Y)  ;
		}

		/// <summary>
		/// Returns X when _yorx is true and Y otherwise, for the separate-element coordinate form.
		/// </summary>
		internal string pointCToString (
			 DRAROVEL_Point _point, 
			 bool _yorx
		)
		{
			string r ;
			if ( _yorx )
				r = LorlaRel.NDK.__Global.DotFloatToStr( _point.X ) ;
			else
				r = LorlaRel.NDK.__Global.DotFloatToStr( _point.Y ) ;
			return r ;
		}

		/// <summary>
		/// Writes one feature as a pair of wrapper elements around its attributes and geometry. The
		/// inner element name includes an integer read from one of the shape's fields. Any
		/// exception is caught and ignored, so ImportLayer goes on with the next shape.
		/// </summary>
		internal void writeGeometry (
			 DRAROVEL_Shape _shp
		)
		{
			LorlaRel.RTL.SAXAttributes attridata = new LorlaRel.RTL.SAXAttributes() ;
			try
			{
				// check how many parts
				int parts = _shp.GetNumParts() ;

				// Shapes without parts produce no output at all, not even wrappers.
				if ( parts <= 0 ) return ;

				attridata.Clear(  )  ;
				string qname = EncodedStrings.Get(510584) ;
				string namespaceuri, attr_val;
				string qname1 = EncodedStrings.Get(510622) + LorlaRel.RTL.__Global.IntToStr(__Global.VarToInt32(_shp.GetField(EncodedStrings.Get(510670)))) + EncodedStrings.Get(510688)  ;
				namespaceuri = EncodedStrings.Get(510694) ;
				startTag ( EncodedStrings.Get(510718), EncodedStrings.Get(510724), qname, attridata ) ;
				startTag ( EncodedStrings.Get(510730), EncodedStrings.Get(510736), qname1, attridata ) ;

				if ( _shp is DRAROVEL_ShapePoint )
				{
					if ( FSaveFields ) writeData ( _shp ) ;
					startTag ( EncodedStrings.Get(510742), EncodedStrings.Get(510748), namespaceuri, attridata ) ;

					writePoint ( _shp ) ;

					endTag ( EncodedStrings.Get(510754), EncodedStrings.Get(510760), namespaceuri ) ;
				}
				else if ( _shp is DRAROVEL_ShapeMultiPoint )
				{
					if ( FSaveFields ) writeData ( _shp ) ;
					startTag ( EncodedStrings.Get(510766), EncodedStrings.Get(510772), namespaceuri, attridata ) ;

					writeMultiPoint ( _shp ) ;

					endTag ( EncodedStrings.Get(510778), EncodedStrings.Get(510784), namespaceuri ) ;
				}
				else if ( _shp is DRAROVEL_ShapeArc )
				{
					// A single-part arc is written as a plain line and a multi-part arc as a
					// multi-line.
					if ( parts == 1 )
					{
						if ( FSaveFields ) writeData ( _shp ) ;
						startTag ( EncodedStrings.Get(510790), EncodedStrings.Get(510796), namespaceuri, attridata ) ;

						writeLine ( _shp ) ;

						endTag ( EncodedStrings.Get(510802), EncodedStrings.Get(510808), namespaceuri ) ;
					}
					else
					{
						if ( FSaveFields ) writeData ( _shp ) ;
						startTag ( EncodedStrings.Get(510814), EncodedStrings.Get(510820), namespaceuri, attridata ) ;

						writeMultiLine ( _shp ) ;

						endTag ( EncodedStrings.Get(510826), EncodedStrings.Get(510832), namespaceuri ) ;
					}
				}
				else if ( _shp is DRAROVEL_ShapePolygon )
				{
					if ( FSaveFields ) writeData ( _shp ) ;
					startTag ( EncodedStrings.Get(510838), EncodedStrings.Get(510844), namespaceuri, attridata ) ;

					// One part becomes a simple polygon; more parts are grouped into exterior and
					// holes by writeMultiPolygon.
					if ( _shp.GetNumParts() == 1 )
						writePolygon ( _shp ) ;
					else
						writeMultiPolygon ( _shp ) ;

					endTag ( EncodedStrings.Get(510850), EncodedStrings.Get(510856), namespaceuri ) ;
				}

				// Closes the two wrappers opened at the start, in reverse order.
				attr_val = EncodedStrings.Get(510862) ;
				endTag ( EncodedStrings.Get(510890), EncodedStrings.Get(510896), attr_val ) ;
				endTag ( EncodedStrings.Get(510902), EncodedStrings.Get(510908), qname ) ;
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Writes one element per live field. Fields that are deleted or temporary are skipped, and
		/// this matches the columns that writeSchema declares. The element name is a fixed prefix
		/// plus the canonical SQL form of the field's export name, while the value is read by its
		/// NewName.
		/// </summary>
		internal void writeData (
			 DRAROVEL_Shape _shp
		)
		{
			LorlaRel.RTL.SAXAttributes attridata  ;
			string qname  ;
			string value_  ;
			string namespaceuri = null ;
			string localname = null ;
			attridata = new LorlaRel.RTL.SAXAttributes()  ;
			try
			{
				int i;
				// save attributes
				for ( i = 0 ; i <= Fields.Count - 1 ; i ++ ) {
					if ( FieldInfo( i ).Deleted) continue ;
					if ( FieldInfo(i).Temporary ) continue ;
					string fielname;
						fielname = __Global.CanonicalSQLName( FieldInfo(i).ExportName );
						qname = EncodedStrings.Get(510914) + fielname ;
						(FXML as DRAROVEL_XML).Writer.StartElement( ref namespaceuri, ref localname, ref qname, attridata );

						if ( FieldInfo(i).FieldType == DRAROVEL_FieldType.gisFieldTypeDate )
						{
							object val ;
							val = _shp.GetFieldEx( FieldInfo(i).NewName) ;
							// A null or empty date, or one equal to 1899-12-31, is written as an
							// empty element instead of a date string.
							if  ( LorlaRel.RTL.__Global.VarIsNull(val) || LorlaRel.RTL.__Global.VarIsEmpty(val) || object.Equals(val, (object)LorlaRel.RTL.__Global.EncodeDateTime(1899,12,31,0,0,0,0))) {
								value_ = escapeXml( ""  ) ;
							} else {
							// Dates are converted to their XML string form before escaping.
							value_ = escapeXml( __Global.DateTimeToXMLString( __Global.VarToDateTime( _shp.GetFieldEx(FieldInfo(i).NewName) ), 2, true ))  ;
								}
						}
						else
						{
							value_ = escapeXml( __Global.VarToString(_shp.GetField( FieldInfo( i ).NewName ) ) ) ;
						}
						(FXML as DRAROVEL_XML).Writer.Characters(ref value_)  ;
						qname = EncodedStrings.Get(510922) + fielname ;
						(FXML as DRAROVEL_XML).Writer.EndElement( ref namespaceuri, ref localname, ref qname ) ;
					
				}
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Emits the points of one part as separate character chunks, with a separator after every
		/// point except the last.
		/// </summary>
		internal void addChars (
			 DRAROVEL_Shape _shp, 
			 int _partno, 
			 int _partsize
		)
		{
				int i;
				string result;
				for ( i = 0 ; i <= _partsize - 1 ; i ++ ) {
					result = pointToString( _shp.GetPoint( _partno, i ) ) ;
					if ( i < _partsize - 1 ) result += EncodedStrings.Get(510930);
					(FXML as DRAROVEL_XML).Writer.Characters(ref result)  ;
				}
		}

		/// <summary>
		/// Writes a single polygon with part 0 as its exterior and every later part as an interior
		/// ring; i==0 picks the exterior element names.
		/// </summary>
		internal void writePolygon (
			 DRAROVEL_Shape _shp
		)
		{
			string namespaceuri = null ;
			string localname = null ;
			string qname = null ;
			LorlaRel.RTL.SAXAttributes attridata = new LorlaRel.RTL.SAXAttributes() ;
			try
			{
				// setAttributes fills the first two variables with fixed values and puts the
				// element name in the third. They are then handed to StartElement and EndElement
				// in the same positions.
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(510936) ) ;

				(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
				attridata.Clear();

				int i;
				int k  = _shp.GetNumParts() ;
				for ( i = 0 ; i <= k - 1 ; i ++ ) {
					if ( i == 0 )
						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(510962) ) ;
					else
						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511004) ) ;

					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511046) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					writeCoordinates ( _shp, i ) ;

					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511078) ) ;
					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

					if ( i == 0 )
						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511110) ) ;
					else
						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511152) ) ;

					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
				}
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511194) ) ;
				(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Splits the parts into polygons, each an exterior followed by the parts that lie inside
		/// it. One group falls back to writePolygon; otherwise each group becomes a separate member
		/// of a multi-polygon.
		/// </summary>
		internal void writeMultiPolygon (
			 DRAROVEL_Shape _shp
		)
		{
			uint pn = 0 ; // polygon no
			uint p, l, ps, in_ = 0 ;
			string namespaceuri = null ;
			string localname = null ;
			string qname = null ;
			LorlaRel.RTL.SAXAttributes attridata ;
			l = (uint)_shp.GetNumParts() ;
			findNumPolygons (ref pn, l, _shp ) ;
			if (pn == 1)
			{
				writePolygon (_shp) ;
				return ;
			}
			attridata = new LorlaRel.RTL.SAXAttributes() ;
			try
			{
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511220) ) ;

				(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
				attridata.Clear();

				ps = 0;
				for (p = 1;p <= pn; p ++)
				{
					// in_ receives the number of consecutive parts after ps that lie inside part
					// ps, that is, its holes.
					findPInPolygon (ps, ref in_, l, _shp);
					if (in_ != 0)
					{
						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511256) ) ;

						(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511294) ) ;
						(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
						attridata.Clear();

						// Covers the exterior and its in_ holes. For parts [outer, hole, hole,
						// outer2], ps=0 and in_=2 write parts 0,1,2, and ps then moves to 3.
						for(uint i = ps; i <= ps + in_; i++)
						{
							if (i == ps)
							{
								setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511320) ) ;

								(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

								setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511362) ) ;
								(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

								writeCoordinates ( _shp, (int)i ) ;

								setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511394) ) ;
								(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

								setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511426) ) ;
								(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

							}
							else
								if (isPartInside ((int)ps, (int)i, _shp))
								{
									setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511468) ) ;

									(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

									setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511510) ) ;

									(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

									writeCoordinates ( _shp, (int)i ) ;

									setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511542) ) ;
									(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

									setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511574) ) ;

									(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
								}
						}

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511616) ) ;
						(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511642) ) ;
						(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

					}
					else
					{
						// A polygon without holes is written as a member that holds only its
						// exterior.
						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511680) ) ;
						(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511718) ) ;
						(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
						attridata.Clear();

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511744) ) ;

						(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511786) ) ;
						(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

						writeCoordinates ( _shp, (int)ps ) ;

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511818) ) ;
						(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511850) ) ;
						(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511892) ) ;
						(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511918) ) ;
						(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
					}
					// Skips past the exterior and its holes to the next group's exterior.
					ps = ps + in_ + 1;
				}

				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(511956) ) ;
				(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
			}
			catch ( Exception )
			{
			}
		}

		internal void writePoint (
			 DRAROVEL_Shape _shp
		)
		{
			writePoint ( _shp, 0 ) ;
		}

		/// <summary>
		/// Writes the coordinates of one part inside a point element, and writeMultiPoint uses it
		/// for each of its parts.
		/// </summary>
		internal void writePoint (
			 DRAROVEL_Shape _shp, 
			 int _partno
		)
		{
			LorlaRel.RTL.SAXAttributes attridata = new LorlaRel.RTL.SAXAttributes() ;
			try
			{
				startTag ( EncodedStrings.Get(511992), EncodedStrings.Get(511998), EncodedStrings.Get(512004), attridata ) ;

				writeCoordinates ( _shp, _partno ) ;

				endTag ( EncodedStrings.Get(512026), EncodedStrings.Get(512032), EncodedStrings.Get(512038) ) ;
			}
			catch ( Exception )
			{
			}
		}

		internal void writeMultiPoint (
			 DRAROVEL_Shape _shp
		)
		{
			LorlaRel.RTL.SAXAttributes attridata  ;
			attridata = new LorlaRel.RTL.SAXAttributes()  ;
			try
			{
				startTag ( EncodedStrings.Get(512060), EncodedStrings.Get(512066), EncodedStrings.Get(512072), attridata ) ;

				int i;
				// Each part of a multipoint holds one point, and each is wrapped in its own member
				// element.
				for ( i = 0 ; i <= _shp.GetNumParts() - 1 ; i ++ ) {
					startTag ( EncodedStrings.Get(512104), EncodedStrings.Get(512110), EncodedStrings.Get(512116), null ) ;

					writePoint ( _shp, i ) ;

					endTag ( EncodedStrings.Get(512142), EncodedStrings.Get(512148), EncodedStrings.Get(512154) ) ;
				}
				endTag ( EncodedStrings.Get(512180), EncodedStrings.Get(512186), EncodedStrings.Get(512192) ) ;
			}
			catch ( Exception )
			{
			}
		}

		internal void writeLine (
			 DRAROVEL_Shape _shp
		)
		{
			writeLine ( _shp, 0 ) ;
		}

		/// <summary>
		/// Wraps the coordinates of one part in a line element; writeMultiLine calls it once per
		/// part.
		/// </summary>
		internal void writeLine (
			 DRAROVEL_Shape _shp, 
			 int _partno
		)
		{
			string namespaceuri = null ;
			string localname = null ;
			string qname = null ;
			LorlaRel.RTL.SAXAttributes attridata = new LorlaRel.RTL.SAXAttributes() ;
			try
			{
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512224) ) ;
				(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

				writeCoordinates ( _shp, _partno ) ;

				(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
			}
			catch ( Exception )
			{
			}
		}

		internal void writeMultiLine (
			 DRAROVEL_Shape _shp
		)
		{
			string namespaceuri = null ;
			string localname = null ;
			string qname = null ;
			LorlaRel.RTL.SAXAttributes attridata = new LorlaRel.RTL.SAXAttributes() ;
			try
			{
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512256) ) ;

				(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

				int i;
				for ( i = 0 ; i <= _shp.GetNumParts() - 1 ; i ++ ) {
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512298) ) ;
					attridata.Clear() ;

					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					writeLine ( _shp, i ) ;

					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
				}

				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512342) ) ;
				(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Writes the bounding box from the extent's min and max corners. With FUseLongCoord both
		/// corners go into one list; otherwise each corner gets its own coordinate element.
		/// </summary>
		internal void writeBox (
			 DRAROVEL_Extent _extent
		)
		{
			string namespaceuri = null ;
			string localname = null ;
			string qname = null ;
			string value_ ;
			LorlaRel.RTL.SAXAttributes attridata = new LorlaRel.RTL.SAXAttributes() ;
			try
			{
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512384) ) ;
				(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512414) ) ;
				attridata.Clear( ) ;

				// Adds a reference-system attribute formatted from the EPSG code only when the
				// coordinate system has a positive EPSG number.
				if ( CS.EPSG > 0 )  {
					attridata.AddAttribute( qname, EncodedStrings.Get(512432), EncodedStrings.Get(512450), EncodedStrings.Get(512468), LorlaRel.RTL.__Global.Format(EncodedStrings.Get(512482),new object[]{CS.EPSG}))  ;
				}

				(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
				attridata.Clear();
				if ( FUseLongCoord )
				{
					if ( FUseOldStyleCoord )
						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512500) ) ;
					else
						setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512534) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					// One list holding the min corner tuple, a separator and the max corner tuple.
					value_ = pointToString( LorlaRel.NDK.__Global.GisPoint( _extent.XMin, _extent.YMin ) ) + EncodedStrings.Get(512560) + pointToString( LorlaRel.NDK.__Global.GisPoint( _extent.XMax, _extent.YMax ) ) ;
					(FXML as DRAROVEL_XML).Writer.Characters(ref value_)  ;

					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
				}
				else
				{
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512566) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512588) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					value_ = pointCToString( LorlaRel.NDK.__Global.GisPoint( _extent.XMin, _extent.YMin ), true ) ;
					(FXML as DRAROVEL_XML).Writer.Characters(ref value_)  ;
					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512602) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					value_ = pointCToString( LorlaRel.NDK.__Global.GisPoint( _extent.XMin, _extent.YMin ), false ) ;
					(FXML as DRAROVEL_XML).Writer.Characters(ref value_)  ;
					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512616) ) ;

					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512638) ) ;

					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512660) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					value_ = pointCToString( LorlaRel.NDK.__Global.GisPoint( _extent.XMax, _extent.YMax ), true ) ;
					(FXML as DRAROVEL_XML).Writer.Characters(ref value_)  ;
					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512674) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					value_ = pointCToString( LorlaRel.NDK.__Global.GisPoint( _extent.XMax, _extent.YMax ), false ) ;
					(FXML as DRAROVEL_XML).Writer.Characters(ref value_)  ;
					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512688) ) ;

					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
				}
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512710) ) ;
				(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
				setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512728) ) ;
				(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
			}
			catch ( Exception )
			{
			}
		}

		/// <summary>
		/// Chooses the coordinate form from FUseLongCoord and FUseOldStyleCoord. The list form
		/// writes the whole part through addChars; the other form writes one element per point with
		/// X and Y children.
		/// </summary>
		internal void writeCoordinates (
			 DRAROVEL_Shape _shp, 
			 int _partno
		)
		{
			string namespaceuri = null ;
			string localname = null ;
			string qname = null ;
			string value_  ;
			LorlaRel.RTL.SAXAttributes attridata = new LorlaRel.RTL.SAXAttributes() ;
			int count ;

			if ( FUseLongCoord )
			{
				if ( FUseOldStyleCoord )
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512758) ) ;
				else
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512792) ) ;
				(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

				count = _shp.GetPartSize( _partno ) ;
				addChars( _shp, _partno, count ) ;

				(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
			}
			else
			{
				count = _shp.GetPartSize( _partno ) ;
				int i;
				for ( i = 0 ; i <= count - 1 ; i ++ )
				{
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512818) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512840) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					value_ = pointCToString( _shp.GetPoint( _partno, i ), true ) ;
					(FXML as DRAROVEL_XML).Writer.Characters(ref value_)  ;

					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;

					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512854) ) ;
					(FXML as DRAROVEL_XML).Writer.StartElement( ref qname, ref namespaceuri, ref localname, attridata );

					value_ = pointCToString( _shp.GetPoint( _partno, i ), false ) ;
					(FXML as DRAROVEL_XML).Writer.Characters(ref value_)  ;

					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
					setAttributes ( ref qname, ref namespaceuri, ref localname, EncodedStrings.Get(512868) ) ;

					(FXML as DRAROVEL_XML).Writer.EndElement( ref qname, ref namespaceuri, ref localname ) ;
				}
			}
		}

		/// <summary>
		/// Fills the first two ref arguments with fixed values and copies _val into the third.
		/// </summary>
		internal void setAttributes (
			 ref string _namespaceuri, 
			 ref string _localname, 
			 ref string _qname, 
			 string _val
		)
		{
			_namespaceuri = EncodedStrings.Get(512890) ;
			_localname = EncodedStrings.Get(512896) ;
			_qname = _val ;
		}

		/// <summary>
		/// Copies the name into a local because the writer takes its names by ref and could change
		/// the caller's value.
		/// </summary>
		internal void startTag (
			 string _namespaceuri, 
			 string _localname, 
			 string _qname, 
			 LorlaRel.RTL.SAXAttributes _attributes
		)
		{
			string _qname_ = _qname;
			(FXML as DRAROVEL_XML).Writer.StartElement(ref _namespaceuri, ref _localname, ref _qname_, _attributes);
		}

		internal void endTag (
			 string _namespaceuri, 
			 string _localname, 
			 string _qname
		)
		{
			string _localname_ = _localname, _namespaceuri_ = _namespaceuri, _qname_ = _qname;
			(FXML as DRAROVEL_XML).Writer.EndElement(ref _namespaceuri_, ref _localname_, ref _qname_)  ;
		}

		/// <summary>
		/// The schema sits beside the data file and shares its name, with only the extension
		/// replaced.
		/// </summary>
		internal string getSchemaPath (
			 string _path
		)
		{
			return LorlaRel.NDK.__Global.GetPathNoExt( _path ) + EncodedStrings.Get(512902) ;
		}

		/// <summary>
		/// Writes the schema file as UTF-8. Each live field becomes one formatted column entry, and
		/// the joined entries are placed into a fixed template. When the file cannot be opened, the
		/// error comes back as EGIS_Exception with the system's last error code.
		/// </summary>
		internal void writeSchema (
			 string _path
		)
		{
			DRAROVEL_FileStream file;
			int i;
			string buffer, s;
			string columns = "";
			try {
				file = new DRAROVEL_FileStream( _path, 65280u ) ;
			} catch ( Exception )  {
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ),_path, LorlaRel.RTL.__Global.GetLastError() ) ;
			}

			try
			{
				if ( FSaveFields )
				{
					// The same deleted and temporary filtering as writeData, so the schema columns
					// match the written elements.
					for ( i = 0 ; i <= Fields.Count - 1 ; i ++ ) {
						if ( FieldInfo( i ).Deleted ) continue ;
						if ( FieldInfo(i).Temporary ) continue ;
							s = __Global.CanonicalSQLName( FieldInfo(i).ExportName );

							columns += LorlaRel.RTL.__Global.Format(EncodedStrings.Get(512914), new object[]
							{
								s, fieldTypeToSchemaType( FieldInfo(i).FieldType)
							});
						
					}
				}

				buffer = LorlaRel.RTL.__Global.Format(EncodedStrings.Get(513082), new object[]
				{
					columns
				});

				System.Text.Encoding uni  = System.Text.Encoding.Unicode;
				System.Text.Encoding utf8   = System.Text.Encoding.UTF8;

				byte[] unicodeBytes = uni.GetBytes(buffer);

				// The string is encoded as UTF-16 and then converted to UTF-8 bytes before
				// writing.
				byte[] utf8Bytes = System.Text.Encoding.Convert(uni, utf8, unicodeBytes);

				file.Write(utf8Bytes,(utf8Bytes != null ? utf8Bytes.Length : 0)) ;
			} finally {
					object obj = file ;
					__Global.FreeObject( ref obj ) ;
					file = ( DRAROVEL_FileStream )obj ;
			}
		}

		/// <summary>
		/// Passed to XmlSchema.Read so that schema validation events do not raise exceptions.
		/// </summary>
		internal void validationCallback (
			 object _sender, 
			 ValidationEventArgs _e
		)
		{
		}

		/// <summary>
		/// Loads field types and feature names from the side schema, then creates one field per
		/// schema type, each width 1. Read failures are caught, so the fields are still added from
		/// whatever was gathered before the failure.
		/// </summary>
		internal void parseSchema (
			 string _path
		)
		{
			string path;
			XmlTextReader reader;
			XmlSchema schema;
			XmlSchemaComplexType type;
			int i;
			DRAROVEL_Tokenizer strich  ;
			try
			{
				path = this .getSchemaPath ( _path ) ;

				if ( foundSchema )
				{
					strich = new DRAROVEL_Tokenizer (   ) ;
					try {
						// Each space-separated entry is resolved relative to the data file's
						// folder. The last one that exists with the expected extension wins.
						strich.Execute(schemaPath, new char[] { ' '}) ;
						for ( i = 0 ; i <= strich.Result.Count - 1 ; i ++ )
						{
							string path2;
							path2 = __Global.GetPathAbsolute( LorlaRel.RTL.__Global.ExtractFileDir(Path), strich.Result[i] ) ;
							if  ( __Global.GetFileExt( path2 ) == EncodedStrings.Get(515070) && __Global.SafeFileExists( path2 ))
							{
								path = path2 ;
							}
						}
					}
					finally {
						object obj = strich ;
						__Global.FreeObject( ref obj ) ;
						strich = ( DRAROVEL_Tokenizer )obj ;
					}
				}

				if ( !__Global.SafeFileExists( path ) )  return;

				reader = new XmlTextReader( path ) ;
				try {
					// With no resolver, no external resources referenced by the schema are
					// fetched.
					reader.XmlResolver = null ;
					schema = XmlSchema.Read( reader, validationCallback ) ;
				} finally {
					reader.Close() ;
				}

				if ( schema == null ) return  ;

				// Feature element names are collected before the complex types are walked for
				// field types.
				this .parseSchemaElements ( schema ) ;

				for ( i = 0 ; i <= schema.Items.Count - 1 ; i ++ )
				{
					if ( schema.Items[i] is XmlSchemaComplexType)
					{
						type = schema.Items[i] as XmlSchemaComplexType ;
						this .parseSchemaType ( type ) ;
					}
				}
			}
			catch ( Exception )
			{
			}
			for ( i = 0 ; i <= FSchemaTypes.Count - 1 ; i ++ )
			{
				AddFieldInternal ( FSchemaTypes[i], (DRAROVEL_FieldType)FSchemaTypes.get_Objects(i), 1, 0 ) ;
			}
		}

		/// <summary>
		/// Replaces a three-point arc in part 0 with its stroked curve. The circle through the
		/// points gives the centre c and radius r, and the sweep runs from p0's angle to p2's
		/// angle. If no circle is found, the three points are kept as they are.
		/// </summary>
		internal void doDrawArc (
			 DRAROVEL_Shape _shp
		)
		{
			DRAROVEL_Point c = new DRAROVEL_Point() ;
			double r = 0.0, a1, a2 = 0.0, ex = 0.0, ey = 0.0  ;
			DRAROVEL_Point p0  = new DRAROVEL_Point(), p1, p2 ;
			p0 = _shp.GetPoint(0, 0);
			p1 = _shp.GetPoint(0, 1);
			p2 = _shp.GetPoint(0, 2);
			if ( LorlaRel.NDK.__Global.GisCircleFrom3Points( p0, p1, p2, ref c, ref r, ref ex, ref ey ) )
			{
				_shp.Reset() ;
				_shp.AddPart() ;
				a1 = LorlaRel.RTL.__Global.ArcTan2( ( p0.Y - c.Y), ( p0.X - c.X) )  ;
				a2 = LorlaRel.RTL.__Global.ArcTan2( ( p2.Y - c.Y), ( p2.X - c.X) )  ;
				if  ( a1 > 0 && a2 < 0 ) {
					a2 = a2 + 2 * Math.PI;
				}
				// The sweep then runs in the direction that passes through the middle point.
				double am = LorlaRel.RTL.__Global.ArcTan2( ( p1.Y - c.Y), ( p1.X - c.X) )  ;
				// dm and d2 are the angles from the start to the middle and end points, each
				// brought into [0, 2π).
				double dm = am - a1, d2 = a2 - a1 ;
				while ( dm < 0 ) dm = dm + 2 * Math.PI;
				while ( dm >= 2 * Math.PI ) dm = dm - 2 * Math.PI;
				while ( d2 < 0 ) d2 = d2 + 2 * Math.PI;
				while ( d2 >= 2 * Math.PI ) d2 = d2 - 2 * Math.PI;
				// Example: p0 at 0, p1 at π/2 and p2 at π give dm=π/2 < d2=π, so a2=π and the
				// sweep is counterclockwise. With p1 at 3π/2, dm > d2 gives a2=π−2π=−π, so the
				// sweep is clockwise.
				if ( dm < d2 )
					a2 = a1 + d2;
				else
					a2 = a1 + d2 - 2 * Math.PI;
				// The arc is stroked into 40 segments. StrokeArc takes angles that grow clockwise,
				// so the signs are turned.
				currShp.StrokeArc(LorlaRel.NDK.__Global.GisPoint3DFrom2D(c), r, r, -a1, -a2, 0, 40);
			}
		}

		/// <summary>
		/// Turns a circle given by its centre point and a radius text into a full 40-segment ring.
		/// A radius of zero or below leaves the centre point untouched.
		/// </summary>
		internal void addCirclePointsToShape (
			 string _radius
		)
		{
			double r = LorlaRel.NDK.__Global.DotStrToFloat(_radius);
			DRAROVEL_Point3D c = currShp.GetPoint3D(0, 0);
			if(r > 0)
			{
				currShp.Reset();
				currShp.AddPart();
				currShp.StrokeArc(c, r, r, 0, 2 * Math.PI, 0, 40);
			}
		}

		/// <summary>
		/// Decides whether an element starts a feature. It is true for a fixed full name, for any
		/// name found in FFeatures, or for a fixed name. It is also true for names ending in a
		/// fixed six-character suffix, apart from a few excluded names and except while a
		/// multi-line is open.
		/// </summary>
		internal bool isFeature (
			 string _name, 
			 string _full
		)
		{
			string s  = default(string);
			bool result ;

			result = _full == EncodedStrings.Get(515082) || FFeatures.IndexOf(_name) >= 0;
			if ( result ) return result ;

			s = LorlaRel.RTL.__Global.Copy(_name,( _name != null ? _name.Length : 0 ) - 6 + __Global.StringFirst(),6);

			// && binds tighter than ||, so the final name comparison alone is enough to return
			// true.
			result = s == EncodedStrings.Get(515120) && _name != EncodedStrings.Get(515136) && _name != EncodedStrings.Get(515168) && _name != EncodedStrings.Get(515198) && !addingMLine && 
				_name != EncodedStrings.Get(515242) && _name != EncodedStrings.Get(515268) || _name == EncodedStrings.Get(515294);

			return result ;
		}

		/// <summary>
		/// Tells whether a name is one of the fixed geometry element names. It always returns false
		/// while hasGeomPrefix is false.
		/// </summary>
		internal bool isGeometry (
			 string _name
		)
		{
			bool result  ;

			if ( hasGeomPrefix )
			{
				result = _name == EncodedStrings.Get(515306) || _name == EncodedStrings.Get(515328) || _name == EncodedStrings.Get(515360) || _name == EncodedStrings.Get(515392) || _name == EncodedStrings.Get(515434) || _name == EncodedStrings.Get(515460) || _name == EncodedStrings.Get(515496) || _name == EncodedStrings.Get(515518) || _name == EncodedStrings.Get(515544);
			}
			else
				result  = false;

			return result ;
		}

		internal bool isMultiGeometry (
			 string _name
		)
		{
			bool result ;
			if ( hasGeomPrefix ) {
				result  = _name == EncodedStrings.Get(515576);
			}
			else {
				result  = false;
			}
			return result ;
		}

		/// <summary>
		/// Advances the read state on each geometry start element. Element names that open a
		/// geometry set a flag and create the shape, while nested elements add parts to the open
		/// shape. It does nothing while hasGeomPrefix is false.
		/// </summary>
		internal void prepareGeometry (
			 string _name
		)
		{
			if ( !hasGeomPrefix ) return;

			if ( _name == EncodedStrings.Get(515614) )  {
				addingMPoint = true  ;
				addMultiPoint (   ) ;
			}
			else if ( _name == EncodedStrings.Get(515646) )  {
				// Inside a multipoint, each point adds a part instead of replacing currShp.
				if ( !(addingMPoint) )
				{
					addingPoint = true  ;
					addPoint (   ) ;
				}
				else
				{
					addShapePart (   ) ;
				}
			}
			else if ( _name == EncodedStrings.Get(515668) )  {
				addingMLine = true  ;
				addLine (   ) ;
			}
			else if ( _name == EncodedStrings.Get(515710) )  {
				if ( !(addingMLine) )
				{
					addingLine = true  ;
					addLine (   ) ;
				}
				// A line inside a multi-line adds a new part to the shared shape; a standalone
				// line gets a fresh shape and then its first part.
				addShapePart (   ) ;
			}
			else if ( _name == EncodedStrings.Get(515742) )  {
				addingArc = true  ;
			}
			else if ( _name == EncodedStrings.Get(515752) ) {
				addingCircle = true  ;
			}
			else if ( _name == EncodedStrings.Get(515794) ) {
				addingSurface = true  ;
				addPolygon (   ) ;
			}
			else if ( _name == EncodedStrings.Get(515820) )  {
				// Inside a surface, this element belongs to the polygon already being built, so it
				// creates no line.
				if ( !(addingSurface) )
				{
					addingLine = true  ;
					addLine (   ) ;
					addShapePart (   ) ;
				}
			}
			else if ( _name == EncodedStrings.Get(515842) ) {
				addingMPolygon = true  ;
				addPolygon (   ) ;
			}
			else if ( _name == EncodedStrings.Get(515878)) {
				// Inside a multi-polygon each member polygon adds a part; standalone it starts a
				// new polygon shape.
				if ( !(addingMPolygon) )
				{
					addingPolygon = true  ;
					addPolygon (   ) ;
				}
				else
				{
					addShapePart (   ) ;
				}
			}
			else if  ( _name == EncodedStrings.Get(515904) && !addingPolygon && !addingMPolygon && !addingSurface ) {
				addingRing = true  ;
				addPolygon (   ) ;
			}
			else if  ( _name == EncodedStrings.Get(515936) || _name == EncodedStrings.Get(515978) || _name == EncodedStrings.Get(516006) || _name == EncodedStrings.Get(516048) ) {
				addShapePart (   ) ;
			}
			else if  ( _name == EncodedStrings.Get(516076) || _name == EncodedStrings.Get(516110) || _name == EncodedStrings.Get(516128) || _name == EncodedStrings.Get(516154) ) {
				// Coordinates are accepted only while some geometry is open.
				if  ( addingPolygon || addingLine || addingPoint || addingMPoint || addingMLine || addingArc || addingCircle || addingRing || addingMPolygon || addingSurface )
                {
					addingCoords = true  ;
				}
				usingCoord = _name == EncodedStrings.Get(516176)  ;
			}
		}

		/// <summary>
		/// Finishes the current geometry. Buffered attributes are applied, points gathered in
		/// ptgList are added, and the projection lock is released. Unless a multi-geometry is open,
		/// the flags and attribute buffer are also cleared, so members of one multi-geometry share
		/// them.
		/// </summary>
		internal void unprepareGeometry (
		)
		{
			if ( !addingMultiGeo )
			{
				addingMember = false  ;
				addingLine = false  ;
				addingArc = false  ;
				addingCircle = false  ;
				addingMLine = false  ;
				addingPolygon = false  ;
				addingRing = false  ;
				addingMPolygon = false  ;
				addingPoint = false  ;
				addingMPoint = false  ;
				addingObject = false  ;
				addingSurface = false  ;
			}

			if ( currShp != null )
			{
				int i  ;
				for ( i = 0 ; i <= ( oAtributes != null ? oAtributes.Length : 0 ) - 1 ; i ++ )
				{
					addAtributesToShape ( oAtributes[i][0], oAtributes[i][1] ) ;
				}

				if ( usingCoord )
				{
					for ( i = 0 ; i <= ptgList.Count - 1 ; i ++ )
					{
						currShp.AddPoint3D( ptgList[i]) ;
					}

					usingCoord = false  ;
					ptgList.Clear() ;
				}

				if ( !addingMultiGeo ) oAtributes = null;

				currShp.Unlock (   )  ;
				// The extent is taken from the first shape when the layer holds exactly one item.
				if ( Items.Count == 1 ) Extent = currShp.Extent ;
			}
		}

		/// <summary>
		/// Loads the layer. It resets the read state, decides the axis order, parses the schema and
		/// then the document. Parse errors are wrapped in EGIS_Exception.
		/// </summary>
		protected internal override void setUp (
		)
		{
			object strings = null ;
			base.setUp( ) ;

			addingPolygon = false ;
			addingMPolygon = false ;
			addingCoords = false ;
			addingPoint = false ;
			addingMPoint = false ;
			addingMember = false ;
			addingLine = false ;
			addingArc = false ;
			usingCoord = false ;
			addingObject = false ;
			addingRing = false ;

			lastElement = "" ;
			UseAttrName = false ;

			foundSchema = false ;

			string val ;
			// Metadata takes priority; the config parameter is read only when metadata gives no
			// value, and with neither the current FInverseXY is kept.
			val = __Global.GisMetadata().get_Values( EncodedStrings.Get(516198) ) ;
			if( __Global.IsStringEmpty( val ) )
				val = ReadConfigParam( EncodedStrings.Get(516248) )  ;   //invert XY
			if ( !__Global.IsStringEmpty( val ) )
				FInverseXY = val == EncodedStrings.Get(516270) ;

			if ( Viewer != null )
				Viewer.BusyPrepare( this, LorlaRel.RTL.__Global.Format(__Global._rsrc( ref __Global.GIS_RS_BUSY_READ ),new object[]{Name})) ;	

			try
			{
				try
				{
					if ( !__Global.IsStringEmpty( Path ) )
					{
						if ( __Global.SafeFileExists( Path ) )
						{
							// The schema is parsed before the document so that field types and
							// feature names are known when SAX callbacks start.
							parseSchema( Path ) ;
							(FXML as DRAROVEL_XML).SAX.ParseURL( Path ) ;
						}

						else if ( __Global.IsServerPath( Path ) )
							(FXML as DRAROVEL_XML).SAX.ParseURL( Path ) ;
					}
					else if ( Stream != null ) {
						// A stream source is copied into memory and parsed from there.
						full_read_binary(ref strings);
						(FXML as DRAROVEL_XML).SAX.Parse(strings) ;
					}
				}
				catch ( Exception e_ )
				{
					if ( !__Global.IsStringEmpty( (FXML as DRAROVEL_XML).ErrorMessage ) )
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_TXTFILESTRUCT ) + EncodedStrings.Get(516278) + (FXML as DRAROVEL_XML).ErrorMessage, Path, (FXML as DRAROVEL_XML).ErrorLine ) ;
					else
						throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEBADFORMAT ) + EncodedStrings.Get(516286) + e_.Message, Path, 0 ) ;
				}

				if ( __Global.SafeFileExists( Path ) )
					FAge = __Global.GisFileAge( Path ) ;

				FFileInfo = EncodedStrings.Get(516294) ;
			}
			finally
			{
				if ( Viewer != null ) Viewer.BusyRelease( this ) ;

				// Freshly loaded data counts as unmodified, and leftover attribute pairs are
				// dropped.
				FIsModified = false ;
				oAtributes = null;
			}
		}

		/// <summary>
		/// Frees the objects created in the constructor before the base class tears down.
		/// </summary>
		protected override void doDestroy (
		)
		{
			object obj = FXML ;
			__Global.FreeObject( ref obj ) ;
			FXML = obj ;
			obj = ptgList ;
			__Global.FreeObject( ref obj ) ;
			ptgList = (DRAROVEL_Point3DList)obj ;
			obj = FSchemaTypes ;
			__Global.FreeObject( ref obj ) ;
			FSchemaTypes = (DRAROVEL_Strings)obj ;
			obj = FFeatures ;
			__Global.FreeObject( ref obj ) ;
			FFeatures = (DRAROVEL_Strings)obj ;
			base.doDestroy( ) ;
		}

		/// <summary>
		/// Creates an empty GML file. It fails when the file already exists, and otherwise writes
		/// the layer into its own path through ImportLayer.
		/// </summary>
		public override void Build (
			 string _path, 
			 DRAROVEL_Extent _extent, 
			 DRAROVEL_ShapeType _type, 
			 DRAROVEL_DimensionType _dim
		)
		{
			base.Build ( _path, _extent, _type, _dim) ;

			if ( __Global.SafeFileExists( _path ) )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEEXIST ), _path, 0 ) ;

			ImportLayer( (DRAROVEL_LayerVector)this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false ) ;
		}

		/// <summary>
		/// Saves _layer's shapes into this layer's path. Data and schema are written to temporary
		/// files first and swapped in only after a full pass. Afterwards this layer is cleared and
		/// reopened from disk.
		/// </summary>
		public override void ImportLayer (
			 DRAROVEL_LayerVector _layer, 
			 DRAROVEL_Extent _extent, 
			 DRAROVEL_ShapeType _type, 
			 string _scope, 
			 bool _truncated
		)
		{
			DRAROVEL_Shape shp;
			DRAROVEL_Shape newshp;
			bool SAME_LAYER ;
			DRAROVEL_Extent e;
			int i, maxs;
			bool done;
			bool completed = false ;
			if ( _layer == null ) return;
			if ( !__Global.CheckFileWriteAccessEx( Path, true, true, true ) )
				throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_LAYERSAVERROR ), Path, 0 ) ;

			i = 0 ;
			maxs = _layer.GetLastUid();
			done  = false ;
			DRAROVEL_FileStream file;
			LorlaRel.RTL.SAXAttributes attr;
			string buf ;
			string path_gmls = getSchemaPath( Path ) ;

			if ( _layer.Viewer != null )
				_layer.Viewer.BusyPrepare( _layer, LorlaRel.RTL.__Global.Format(__Global._rsrc( ref __Global.GIS_RS_BUSY_SAVE ),new object[]{Name}) ) ;

			try {
				// Copies the field structure from the source, limits export names to 32 characters
				// and exports the field definitions before any data is written.
				ImportStructure ( _layer ) ;

				PrepareExportFieldNames ( 32 ) ;

				ExportStructureToFLD (  )  ;

				// True when the source is this same file, compared by absolute path.
				SAME_LAYER = LorlaRel.RTL.__Global.CompareText(__Global.GetPathAbsolute("",Path) ,__Global.GetPathAbsolute("",_layer.Path)) == 0;

				try {
					file = new DRAROVEL_FileStream( __Global.GetTemporaryName(Path), 65280u ) ;
				} catch ( Exception )  {
					throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), __Global.GetTemporaryName(Path), LorlaRel.RTL.__Global.GetLastError() ) ;
				}

				(FXML as DRAROVEL_XML).Writer.DocumentWriter.Stream = file ;
				(FXML as DRAROVEL_XML).Writer.DocumentWriter.Indent = true ;
					(FXML as DRAROVEL_XML).Writer.StartDocument(  );

				attr = new LorlaRel.RTL.SAXAttributes() ;
				try
				{
					attr.AddAttribute(EncodedStrings.Get(516362) ,EncodedStrings.Get(516368) ,EncodedStrings.Get(516374), EncodedStrings.Get(516396), EncodedStrings.Get(516402) ) ;
					attr.AddAttribute(EncodedStrings.Get(516458) ,EncodedStrings.Get(516464) ,EncodedStrings.Get(516470), EncodedStrings.Get(516488) ,EncodedStrings.Get(516494) ) ;
					attr.AddAttribute(EncodedStrings.Get(516552) ,EncodedStrings.Get(516558) ,EncodedStrings.Get(516564), EncodedStrings.Get(516586) ,EncodedStrings.Get(516592) ) ;
					// The last root attribute points to the schema file by its file name.
					attr.AddAttribute(EncodedStrings.Get(516678) ,EncodedStrings.Get(516684) ,EncodedStrings.Get(516690), EncodedStrings.Get(516730) ,EncodedStrings.Get(516736)  + LorlaRel.NDK.__Global.GetFileName( getSchemaPath( Path ) ));

					startTag ( EncodedStrings.Get(516874) , EncodedStrings.Get(516880) , EncodedStrings.Get(516886), attr ) ;

					attr.RemoveAttribute(0) ;
				}
				catch ( Exception )
				{
				}

				buf = "";
				attr.Clear();
				startTag ( EncodedStrings.Get(516910) , EncodedStrings.Get(516916) , EncodedStrings.Get(516922), attr ) ;

				buf = _layer.FileInfo ;
				if ( !__Global.IsStringEmpty( buf ) )
					(FXML as DRAROVEL_XML).Writer.Characters(ref buf)  ;

				endTag ( EncodedStrings.Get(516956) , EncodedStrings.Get(516962) , EncodedStrings.Get(516968) ) ;

				startTag ( EncodedStrings.Get(517002) , EncodedStrings.Get(517008) , EncodedStrings.Get(517014), attr ) ;

				buf = _layer.Name ;
					(FXML as DRAROVEL_XML).Writer.Characters(ref buf)  ;

				endTag ( EncodedStrings.Get(517034) , EncodedStrings.Get(517040) , EncodedStrings.Get(517046) ) ;

				// Only shapes inside both the source extent and the requested extent are looped
				// over, and the box records that same common extent.
				e = __Global.GisCommonExtent( _layer.Extent, _extent ) ;
				writeBox( e ) ;

				try {
					buf = _layer.Scope ;
					// While saving over itself the scope is emptied so every shape is written; the
					// finally block restores it.
					if ( SAME_LAYER ) _layer.Scope = "" ;
					DRAROVEL_LayerVectorEnumerator enum1 = _layer.Loop( e, _scope ).GetEnumerator();
					try {
						while ( enum1.MoveNext() )  {
							shp = enum1.GetCurrent();
							// PrepareExportShape may return a converted copy; that copy is freed
							// afterwards, but the source shape is not.
							newshp = shp.PrepareExportShape( CS, _extent, _truncated, true ) ;
							try {
								if ( newshp != null && !newshp.IsDeleted &&
									(_type == newshp.ShapeType || _type == DRAROVEL_ShapeType.gisShapeTypeUnknown )) {
									newshp.Lock ( DRAROVEL_Lock.gisLockProjection )  ;
										writeGeometry ( newshp ) ;
									newshp.Unlock (   )  ;
								}
							} finally {
								if  ( shp != newshp )
								{
									object obj = newshp ;
									__Global.FreeObject( ref obj ) ;
									newshp = ( DRAROVEL_Shape )obj ;
								}
							}

							// Progress is reported when i is 1, 101, 201 and so on. BusyShake can
							// set done, which cancels the save.
							if  ( (i % 100)  == 1 && _layer.Viewer != null ) {
								_layer.Viewer.BusyShake( _layer, shp.Uid, maxs, ref done )  ;
								if ( done )  break;
							}

							// next shape
							i ++  ;
						}
					}
					finally {
						object obj = enum1 ;
						__Global.FreeObject( ref obj ) ;
						enum1 = ( DRAROVEL_LayerVectorEnumerator )obj ;
					}

					// The schema goes to its own temporary file, and completed is set only after
					// both the loop and this step succeed.
					writeSchema( __Global.GetTemporaryName( path_gmls ) ) ;
					completed = true ;

				}
				finally {
					_layer.Scope = buf;
					endTag ( EncodedStrings.Get(517066) , EncodedStrings.Get(517072) , EncodedStrings.Get(517078) ) ;

					(FXML as DRAROVEL_XML).Writer.EndDocument() ;
					(FXML as DRAROVEL_XML).Writer.DocumentWriter.Stream = null ;

					object fobj = file ;
					__Global.FreeObject( ref fobj ) ;
					file = ( DRAROVEL_FileStream )fobj ;

					// A cancelled or failed save discards both temporary files and leaves the
					// existing files untouched.
					if ( done || !completed ) {
						// remove .tmp file
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName( Path ) ) ;
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetTemporaryName( path_gmls ) ) ;
					} else {
						// The old backup is replaced by the current file, and the temporary file
						// is renamed to the real path. If that rename fails, the backup is renamed
						// back and the error is rethrown.
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName(Path) );
						LorlaRel.RTL.SysUtils.RenameFile( Path, __Global.GetBackupName(Path) );
						try {
							if ( !LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( Path ), Path ) ) {
								throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), Path, LorlaRel.RTL.__Global.GetLastError() ) ;
							}
						} catch ( Exception )  {
							LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName(Path), Path );
							throw;
						}
						// The schema file is swapped in with the same backup-and-restore steps as
						// the data file.
						LorlaRel.RTL.SysUtils.DeleteFile( __Global.GetBackupName(path_gmls) );
						LorlaRel.RTL.SysUtils.RenameFile( path_gmls, __Global.GetBackupName(path_gmls) );
						try {
							if ( !LorlaRel.RTL.__Global.RenameFile( __Global.GetTemporaryName( path_gmls ), path_gmls ) ) {
								throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FILEWRITE ), Path, LorlaRel.RTL.__Global.GetLastError() ) ;
							}
						} catch ( Exception )  {
							LorlaRel.RTL.__Global.RenameFile( __Global.GetBackupName(path_gmls),  path_gmls );
							throw;
						}

					}

					// The layer is reloaded from the file just written, so its items and fields
					// reflect what is on disk.
					Items.Clear();
					Fields.Clear();
					FSchemaTypes.Clear();
					FIsModified = false ;
					FIsOpened = false ;
					Open() ;
				}
			}
			finally {
				if ( _layer.Viewer != null )
					_layer.Viewer.BusyRelease( _layer ) ;
			}
		}

		/// <summary>
		/// Any pending change rewrites the whole file through ImportLayer with no extent or type
		/// filter.
		/// </summary>
		public override void SaveData (
		)
		{
			base.SaveData ( ) ;

			if ( MustSave () )
				ImportLayer( (DRAROVEL_LayerVector)this, __Global.GisWholeWorld(), DRAROVEL_ShapeType.gisShapeTypeUnknown, "", false ) ;
		}

		/// <summary>
		/// When the file exists, the base result is replaced by a scan of its first 1024 bytes for
		/// a fixed run of three byte values.
		/// </summary>
		public override bool PreRecognize (
			 string _path, 
			 ref string _newPath
		)
		{
			DRAROVEL_BufferedFileStream file;
			byte[] data = null;
			int i;
			bool result ;
			result = base.PreRecognize( _path, ref _newPath ) ;

			if ( __Global.SafeFileExists( _path ) ) {
				result  = false;
				file = new DRAROVEL_BufferedFileStream( _path, DRAROVEL_StreamMode.gisStreamRead ) ;
				try {
					LorlaRel.RTL.__Global.SetLength(ref data, 1024)  ;

					file.Read(data,1024) ;

					for ( i = 0 ; i <= 1024 - 2 ; i ++ )
					{
						if  ( data[i] == 103 && data[i + 1] == 109 && data[i + 2] == 108 ) {
							result  = true;
							break;
						}
					}
				} finally {
						object obj = file ;
						__Global.FreeObject( ref obj ) ;
						file = ( DRAROVEL_BufferedFileStream )obj ;
				}
			}
			return result ;
		}

		/// <summary>
		///   True if coordinates are written as a single list, otherwise as separate coordinate elements.
		/// </summary>
		public bool UseLongCoord
		{
			get
			{
				return FUseLongCoord ;
			}
			set
			{
				FUseLongCoord = value ;
			}
		}

		/// <summary>
		///   True if the older list element is used when coordinates are written as a single list.
		/// </summary>
		public bool UseOldStyleCoord
		{
			get
			{
				return FUseOldStyleCoord ;
			}
			set
			{
				FUseOldStyleCoord = value ;
			}
		}

		/// <summary>
		///   Export Fields data.
		/// </summary>
		public bool SaveFields
		{
			get
			{
				return FSaveFields ;
			}
			set
			{
				FSaveFields = value ;
			}
		}

		/// <summary>
		///   Filters FAfterAddingMember event
		/// </summary>
		public DRAROVEL_Strings AfterAddingMemberFilter
		{
			get
			{
				return FAfterAddingMemberFilter ;
			}
			set
			{
				 FAfterAddingMemberFilter = value ;
			}
		}

		/// <summary>
		///   if true then inverse X and Y coordinate
		/// </summary>
		public bool InverseXY
		{
			get
			{
				return FInverseXY ;
			}
			set
			{
				 FInverseXY = value ;
			}
		}

		/// <summary>
		///   Event fired after adding member.
		/// </summary>
		public TOnAfterAddingMember OnAfterAddingMember
		{
			get{
				return FAfterAddingMember ;
			}
			set
			{
				 FAfterAddingMember = value ;
			}
		}

		/// <inheritdoc/> 
		public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass(
		)
		{
			return DRAROVEL_LayerGML.MetaClass.fInstance;
		}

		/// <summary>
		/// Replaces each of the five XML-special characters with a fixed replacement string and
		/// copies all other characters unchanged. An empty input gives an empty result.
		/// </summary>
		private string escapeXml(
		  string _str
		)
		{
			int i;
			string result = "" ;
			System.Text.StringBuilder prom = new System.Text.StringBuilder();
			try {
				for ( i = __Global.StringFirst() ; i <= __Global.StringLast(_str ) ; i++ ) {
					switch ( _str[i] ) {
						case '&' :
							prom.Append(EncodedStrings.Get(517102)) ;  break;
						case '<' :
							prom.Append(EncodedStrings.Get(517116)) ;  break;
						case '>' :
							prom.Append(EncodedStrings.Get(517128)) ;  break;
						case '\'' :
							prom.Append(EncodedStrings.Get(517140)) ;  break;
						case '"' :
							prom.Append(EncodedStrings.Get(517156)) ;  break;
						default:
							prom.Append(_str[i]);break;
					}
				}
				result = prom.ToString();
			} finally {
				object obj = prom ;
				__Global.FreeObject( ref obj ) ;
				prom = ( System.Text.StringBuilder )obj ;
			}
			 return result ;
		}

		/// <summary>
		/// Checks whether every point of part _inner lies inside part _outer, using an even-odd ray
		/// test. It stops at the first point outside and returns false when _inner has no points.
		/// Example: outer square (0,0)-(10,0)-(10,10)-(0,10) and point (5,5) cross only the right
		/// edge, so crs=1 and the point is inside.
		/// </summary>
		private bool isPartInside(
			 int _outer, 
			 int _inner, 
			 DRAROVEL_Shape _shp
		)
		{
			int e, crs, i1, i0, j ;
			DRAROVEL_Point p ;
			DRAROVEL_Point q ;
			DRAROVEL_Point r ;
			bool result ;

			result = false  ;
			for ( i0 = 0 ; i0 <= _shp.GetPartSize(_inner) - 1 ; i0 ++ ) {
				r = _shp.GetPoint( _inner, i0 );
				DRAROVEL_Extent tmpExtent = _shp.Extent;
				// A shape whose extent is a single point counts as inside when the point equals
				// that extent.
				if ( (tmpExtent.XMax == tmpExtent.XMin) &&
					(tmpExtent.YMax == tmpExtent.YMin) &&
					(r.X == tmpExtent.XMin) && (r.Y == tmpExtent.YMin) ) {
					result = true ;
					break;
				}
				e = _shp.GetPartSize(_outer) ;
				i1 = e - 1 ;
				crs = 0 ;
				for ( j = 0 ; j <= e - 1 ; j ++ ){
					p = _shp.GetPoint( _outer, j ) ;
					q = _shp.GetPoint( _outer, i1 ) ;

					i1 = j  ;

					try {
						// The edge from q to p counts when it spans r.Y and r lies left of it at
						// that height. The half-open comparisons stop a vertex shared by two edges
						// from being counted twice.
						if ( (((p.Y <= r.Y) && ( r.Y < q.Y)) ||
							((q.Y <= r.Y) && ( r.Y < p.Y))) &&
							(r.X < (q.X - p.X) * ( r.Y - p.Y) / ( q.Y - p.Y) + p.X )){
							crs ++ ;
						}
					} catch ( Exception )
					{
					}
				}
				if((crs % 2) == 1) {
					result = true ;
				}
				else
					result = false ;
				if ( !result )
					break ;
			}
			return result ;
		}

		/// <summary>
		/// Sets _count to the number of parts directly after _start that lie inside part _start,
		/// stopping at the first that does not. When _start is past the last part, _count is left
		/// unchanged.
		/// </summary>
		private void findPInPolygon(
			 uint _start, 
			 ref uint _count, 
			 uint _parts, 
			 DRAROVEL_Shape _shp
		)
		{
			if  ( _start > _parts - 1 ) return  ;

			_count = 0;
			uint i0;
			for ( i0 = _start ; i0 <= _parts - 1 ; i0++) {
				if ( i0 != _start) {
					if  ( this .isPartInside ( (int)_start, (int)i0, _shp ))
						_count ++;
					else
						break ;
				}
			}
		}

		/// <summary>
		/// Counts polygons by grouping parts. Each part not inside the current group's first part
		/// starts a new group. Example: [A, B inside A, C outside A, D inside C] gives 2.
		/// </summary>
		private void findNumPolygons(
			 ref uint _count, 
			 uint _parts, 
			 DRAROVEL_Shape _shp
		)
		{
			uint i;
			uint fin=0;
			bool startsNewPolygon = true;

			_count = 0;
			for ( i = 0 ; i <= _parts - 1 ; i ++ ) {
				if ( startsNewPolygon) {
					fin = i ;
					_count ++ ;
					startsNewPolygon = false ;
				} else {
					this .isPartInside( (int)fin, (int)i, _shp ) ;
				}

				if ( i < _parts - 1 )
					startsNewPolygon = !this .isPartInside( (int)fin, (int)(i + 1), _shp ) ;
			}
		}

		/// <summary>
		/// Maps the five supported field types to fixed schema type names. Any other type yields
		/// null.
		/// </summary>
		private string fieldTypeToSchemaType(
			 DRAROVEL_FieldType _type
		)
		{
			string result = default(string);
			DRAROVEL_FieldType _case  = _type;
			switch ( _case )
			{
				case DRAROVEL_FieldType.gisFieldTypeString :
				{
					result = EncodedStrings.Get(517172);    
					break;
				}

				case DRAROVEL_FieldType.gisFieldTypeNumber :
				{
					result = EncodedStrings.Get(517188);    
					break;
				}

					case DRAROVEL_FieldType.gisFieldTypeBoolean :
				{
					result = EncodedStrings.Get(517206);    
					break;
				}

				case DRAROVEL_FieldType.gisFieldTypeFloat :
				{
					result = EncodedStrings.Get(517220);    
					break;
				}

				case DRAROVEL_FieldType.gisFieldTypeDate :
				{
					result = EncodedStrings.Get(517238);    
					break;
				}
			}
			return result ;
		}

		/// <summary>
		/// Reads field types from a complex type that extends a base with a sequence. Each element
		/// whose type name is recognized is added to FSchemaTypes, and unrecognized type names are
		/// skipped.
		/// </summary>
		private void parseSchemaType(
			 XmlSchemaComplexType _type
		)
		{
			int b;

			if ( _type.ContentModel.Content != null &&
				_type.ContentModel.Content is XmlSchemaComplexContentExtension) {
				XmlSchemaComplexContentExtension extention  = _type.ContentModel.Content as XmlSchemaComplexContentExtension;

				if ( extention.Particle != null && extention.Particle is XmlSchemaSequence )
				{
					for ( b = 0 ; b <= (extention.Particle as XmlSchemaSequence).Items.Count - 1 ; b ++ ) {

						if  ( (extention.Particle as XmlSchemaSequence).Items[b] is XmlSchemaElement) {
							XmlSchemaElement element   = (extention.Particle as XmlSchemaSequence).Items[b] as XmlSchemaElement;
							string t  = element.SchemaTypeName.Name;
							bool result = false ;

							DRAROVEL_FieldType type   = DRAROVEL_FieldType.gisFieldTypeString;
							if (t == EncodedStrings.Get(517250)) type = DRAROVEL_FieldType.gisFieldTypeString;
							else if ( t == EncodedStrings.Get(517266) || t == EncodedStrings.Get(517284) ) type = DRAROVEL_FieldType.gisFieldTypeNumber;
							else if  ( t == EncodedStrings.Get(517302) ) type = DRAROVEL_FieldType.gisFieldTypeBoolean;
							else if  ( t == EncodedStrings.Get(517320) || t == EncodedStrings.Get(517334) ) type = DRAROVEL_FieldType.gisFieldTypeFloat;
							else if (t==EncodedStrings.Get(517350)) type = DRAROVEL_FieldType.gisFieldTypeDate;
							else result = true ;

							if ( !result ) FSchemaTypes.AddObject(element.Name, type ) ;
						}

					}
				}
			}
		}

		/// <summary>
		/// Gathers feature element names in two passes. The first takes elements in one fixed
		/// substitution group. The second takes elements whose substitution group name contains one
		/// of those names, once per match, so duplicates can occur. Both lists are added to
		/// FFeatures for isFeature.
		/// </summary>
		private void parseSchemaElements(
			 XmlSchema _schema
		)
		{

			int i;
			DRAROVEL_StringList strings;
			DRAROVEL_StringList elements;
			XmlSchemaElement element;
			strings  = new DRAROVEL_StringList ();
			elements  = new DRAROVEL_StringList ();
			try {
				for ( i = 0 ; i <= _schema.Items.Count - 1 ; i ++ ) {

					if  ( _schema.Items[i] is XmlSchemaElement ) {
						element = _schema.Items[i] as XmlSchemaElement ;
						if ( element.SubstitutionGroup != null && element.SubstitutionGroup.Name == EncodedStrings.Get(517362) )
							strings.Add ( element.Name ) ;
					}
				}

				int j;
				for ( i = 0 ; i <= _schema.Items.Count - 1 ; i ++ ) {

					if  ( _schema.Items[i] is XmlSchemaElement ) {
						element = _schema.Items[i] as XmlSchemaElement ;
						if ( element.SubstitutionGroup != null ) {
							for ( j = 0 ; j <= strings.Count - 1 ; j ++ ) {
								if ( LorlaRel.RTL.__Global.Pos(strings[j],element.SubstitutionGroup.Name) > 0)
									elements.Add ( element.Name ) ;
							}
						}
					}
				}

				FFeatures.AddStrings ( strings ) ;
				FFeatures.AddStrings ( elements ) ;
			}
			finally {
				object obj = strings ;
				__Global.FreeObject( ref obj ) ;
				strings = ( DRAROVEL_StringList )obj ;
				obj = elements ;
				__Global.FreeObject( ref obj ) ;
				elements = ( DRAROVEL_StringList )obj ;
			}
		}

		/// <summary>
		/// Copies the whole source stream into memory and rewinds it to position 0, so the parser
		/// reads from the start.
		/// </summary>
		private void full_read_binary(
			 ref object _result
		)
		{
			System.IO.MemoryStream stream;

			stream = new System.IO.MemoryStream();
			LorlaRel.RTL.TStreamExtender.CopyFrom(stream, Stream, LorlaRel.RTL.TStreamExtender.Size(Stream));
			stream.Position = 0;
			_result = stream;
		}

		/// <summary>
		/// Metafactory class for GML layer.
		/// </summary>
		public class MetaClass
			: DRAROVEL_LayerVector.MetaClass
		{
			/// <summary>
			/// Created once in the static constructor and returned by Instance and GetMetaClass.
			/// </summary>
			internal static readonly DRAROVEL_LayerGML.MetaClass fInstance;

			/// <summary>
			/// Constructor.
			/// </summary>
			public MetaClass() : base () {
			}

			static MetaClass() {
				fInstance = new DRAROVEL_LayerGML.MetaClass( ) ;
			} 

			/// <summary>
			/// Singleton instance.
			/// </summary>
			public static DRAROVEL_LayerGML.MetaClass Instance
			{
				get
				{
					return fInstance;
				}
			}

			public override System.Type ActualType
			{
				get
				{
					return typeof( DRAROVEL_LayerGML );
				}
			}

			#region MethodCreate
			/// <inheritdoc/> 
			public override object @new(
			)
			{
				// Factory used by the layer registry to create a GML layer without knowing the
				// type.
				return new DRAROVEL_LayerGML() ;
			}
			#endregion
		}
	}
}
