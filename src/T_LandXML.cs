/*
 * Imports a LandXML file into a vector layer by loading it into an XML document and building four
 * sublayers under the target layer: coordinate geometry points, parcels, alignments and TIN
 * surfaces. LoadLandXMLFile fixes the order, and points come first because loading them fills
 * cgHash, which parcel and alignment segments consult when a Start, End or Center element carries
 * a pntRef attribute instead of inline coordinates. The fields shp and dstLayer hold the shape
 * being built and the sublayer being filled, so each loadAll method sets dstLayer before its group
 * loader runs, and each tl helper appends vertices to whatever shape shp holds at that moment.
 * Coordinate text is read as Y, then X, then an optional Z.
 */
namespace LorlaRel.NDK  {
	#pragma warning disable 1591
	using System ;
	using LorlaRel.RTL ;
    using LorlaRel.NDK ;
    using l = LorlaRel.RTL;

	/// <summary>
	/// Helper class for LandXML import purpose. Allow to import an external LandXML file into DRAROVEL_LayerVector .
	/// </summary>
	internal class T_LandXML : DRAROVEL_Object	{

		/// <summary>
		/// Document created in the constructor, filled by LoadLandXMLFile and released in
		/// doDestroy.
		/// </summary>
		private LorlaRel.RTL.IXMLDocument useXML ;

		/// <summary>
		/// Shape under construction, replaced by each group loader and by loadSurface; tlLine,
		/// tlCurve, tlCourse, loadCgPoint and loadSurfaceFaces append vertices to it.
		/// </summary>
		private DRAROVEL_Shape shp ;
		/// <summary>
		/// Parent layer passed to LoadLandXMLFile; shapes are created through it and every sublayer
		/// is added to its SubLayers list.
		/// </summary>
		private DRAROVEL_LayerVector srcLayer ;
		/// <summary>
		/// Sublayer currently being filled; each loadAll method replaces it, and the finally blocks
		/// of the loaders move each finished shape onto it.
		/// </summary>
		private DRAROVEL_LayerVector dstLayer ;

		/// <summary>
		/// Maps the name attribute of each CgPoints child to a T_CgPoint holding its parsed
		/// coordinates; filled by loadCgPointGroup, read by getPntFromCgHash, freed in doDestroy.
		/// </summary>
		private DRAROVEL_HashList cgHash ;

		#region private

		/// <summary>
		/// Splits the text on spaces and commas and converts tokens with DotStrToFloat, taking the
		/// first as Y, the second as X and a third as Z when more than two tokens exist, else Z is
		/// 0; M is set to 0. For "100.5 200.25 12" the result is Y=100.5, X=200.25, Z=12. With
		/// fewer than two tokens the loop does not run and a default point is returned; with six
		/// tokens the loop runs twice and the second triple overwrites the first.
		/// </summary>
		private DRAROVEL_Point3D parseLocation( String _point )	{
			DRAROVEL_Tokenizer st = new DRAROVEL_Tokenizer() ;
			int i ;
			DRAROVEL_Point3D pt = new DRAROVEL_Point3D() ;

			try {
				st.Execute( _point , new char [] { ' ',','}) ;
				i = 0 ;
				while ( i<st.Result.Count - 1 )	{
					pt.Y = 	__Global.DotStrToFloat( st.Result[i] );
					i++ ;
					pt.X =  __Global.DotStrToFloat( st.Result[i] );
					i++ ;
					if ( st.Result.Count>2 ) {
						pt.Z = __Global.DotStrToFloat( st.Result[i] );
						i++ ;
					}
					else
						pt.Z = 0 ;
					pt.M = 0 ;
				}
			}
			finally {
				// Runs in finally so the tokenizer is released even when a token fails to convert.
				st.Dispose(); st = null;
			}
			return pt ;
		}


		/// <summary>
		/// On a hit the stored point is copied into pt and true is returned; on a miss pt keeps the
		/// value the caller passed in and false is returned. The tl helpers discard the result, so
		/// an unknown pntRef leaves their freshly created default point in place.
		/// </summary>
		private Boolean getPntFromCgHash( String nm, ref DRAROVEL_Point3D pt )		{
			object obj ;
			Boolean br;

			br =  cgHash.Find( nm , out obj );

			if ( br )
				pt = ( obj as T_CgPoint ).ptg ;

			return br ;
		}


		/// <summary>
		/// Reads the first three space-separated tokens of a face element as integer point ids, so
		/// "4 7 9" yields p1=4, p2=7, p3=9; later tokens are not read.
		/// </summary>
		private void readFacePointIds( String faceText, ref int p1, ref int p2, ref int p3 )	{
			int ofs ;
			DRAROVEL_Tokenizer st = new DRAROVEL_Tokenizer() ;

			try {
				 ofs  = 0 ;
				 st.Execute( faceText , new char [] { ' ' }) ;
				 p1 = LorlaRel.RTL.__Global.StrToInt( st.Result[ofs] ); ofs++ ;
				 p2 = LorlaRel.RTL.__Global.StrToInt( st.Result[ofs] ); ofs++ ;
				 p3 = LorlaRel.RTL.__Global.StrToInt( st.Result[ofs] );
			}
			finally {
				st.Dispose(); st = null;
			}
		}

		/// <summary>
		/// Dispatches each child of an IrregularLine element by name to a segment reader, skipping
		/// names other than Boundary, Course and Line, so segments reach shp in document order. A
		/// null parent, which occurs when the parcel or alignment has no IrregularLine child,
		/// returns at once.
		/// </summary>
		private void tlParcels( LorlaRel.RTL.IXMLNode _parentNode ) {
			if ( _parentNode == null ) return ;

			LorlaRel.RTL.IXMLNodeList tmpNodeList = _parentNode.ChildNodes ;
			LorlaRel.RTL.IXMLNode aNode ;
			String nm ;

			int cnt = tmpNodeList.Count ;
			for (int i = 0; i<cnt; i++) {
				aNode = tmpNodeList[i];
				nm = aNode.NodeName ;
				if ( nm == ( "Boundary" ) )
					tlCurve( aNode ) ;
				else if ( nm == ( "Course" ) )
					tlCourse( aNode ) ;
				else if ( nm == ( "Line" ) )
					tlLine( aNode ) ;
			}
		}

		private void tlCurve( LorlaRel.RTL.IXMLNode _parentNode ) {
			LorlaRel.RTL.IXMLNode strtPntNd ;
			LorlaRel.RTL.IXMLNode endPntNd ;
			LorlaRel.RTL.IXMLNode ctrlPntNd ;
			LorlaRel.RTL.IXMLNode srtP, ndP, ctP ;
			DRAROVEL_Point3D strtPt, endPt, ctrPt ;

			strtPt = new DRAROVEL_Point3D()  ;
			endPt  = new DRAROVEL_Point3D()  ;
			ctrPt  = new DRAROVEL_Point3D()  ;

			// The three child elements are dereferenced directly below, so a Boundary must contain
			// Start, End and Center.
			strtPntNd = _parentNode.ChildNodes.FindNode( "Start" ) ;
			endPntNd  = _parentNode.ChildNodes.FindNode( "End" ) ;
			ctrlPntNd = _parentNode.ChildNodes.FindNode( "Center" ) ;

			srtP = strtPntNd.AttributeNodes.FindNode( "pntRef" ) ;
			ndP  =  endPntNd.AttributeNodes.FindNode( "pntRef" ) ;
			ctP  = ctrlPntNd.AttributeNodes.FindNode( "pntRef" ) ;

			// Each of the three points comes from cgHash when its element has a pntRef attribute
			// and from the element's own text otherwise.
			if ( srtP!=null )
				getPntFromCgHash( __Global.VarToString( srtP.NodeValue ), ref strtPt );
			else
				strtPt = parseLocation( strtPntNd.Text );
			if ( ndP !=null )
				getPntFromCgHash( __Global.VarToString( ndP.NodeValue ), ref endPt );
			else
				endPt = parseLocation( endPntNd.Text );
			if ( ctP !=null )
				getPntFromCgHash( __Global.VarToString( ctP.NodeValue ), ref ctrPt );
			else
				ctrPt = parseLocation( ctrlPntNd.Text );

		 	// Only the start and end are appended, so a Boundary adds two vertices; the center
		 	// point read above is not added to the shape.
		 	shp.AddPoint3D( strtPt );
			shp.AddPoint3D( endPt);
		}


		/// <summary>
		/// Reads the Start and End of a Line element, each by pntRef through cgHash or from the
		/// element text, and appends two vertices, start then end; both elements must be present.
		/// </summary>
		private void tlLine( LorlaRel.RTL.IXMLNode _parentNode ) {
			LorlaRel.RTL.IXMLNode strtPntNd ;
			LorlaRel.RTL.IXMLNode endPntNd ;
			LorlaRel.RTL.IXMLNode srtP, ndP ;
			DRAROVEL_Point3D strtPt, endPt ;

			strtPt = new DRAROVEL_Point3D()  ;
			endPt  = new DRAROVEL_Point3D()  ;

			strtPntNd = _parentNode.ChildNodes.FindNode( "Start" ) ;
			endPntNd  = _parentNode.ChildNodes.FindNode( "End" ) ;

			srtP = strtPntNd.AttributeNodes.FindNode( "pntRef" ) ;
			ndP  =  endPntNd.AttributeNodes.FindNode( "pntRef" ) ;

			if ( srtP!=null )
				getPntFromCgHash( __Global.VarToString( srtP.NodeValue ), ref strtPt );
			else
				strtPt = parseLocation( strtPntNd.Text );
			if ( ndP !=null )
				getPntFromCgHash( __Global.VarToString( ndP.NodeValue ), ref endPt );
			else
				endPt = parseLocation( endPntNd.Text );

			shp.AddPoint3D( strtPt );
			shp.AddPoint3D( endPt);
		}

		/// <summary>
		/// Reads Start, End and Center of a Course element the same way as tlCurve, but appends all
		/// three, so the shape receives vertices in the order start, center, end.
		/// </summary>
		private void tlCourse( LorlaRel.RTL.IXMLNode _parentNode )	{
			LorlaRel.RTL.IXMLNode strtPntNd ;
			LorlaRel.RTL.IXMLNode endPntNd ;
			LorlaRel.RTL.IXMLNode ctrlPntNd ;
			LorlaRel.RTL.IXMLNode srtP, ndP, ctP ;
			DRAROVEL_Point3D strtPt, endPt, ctrPt ;

			strtPt = new DRAROVEL_Point3D()  ;
			endPt  = new DRAROVEL_Point3D()  ;
			ctrPt  = new DRAROVEL_Point3D()  ;

			strtPntNd = _parentNode.ChildNodes.FindNode( "Start" ) ;
			endPntNd  = _parentNode.ChildNodes.FindNode( "End" ) ;
			ctrlPntNd = _parentNode.ChildNodes.FindNode( "Center" ) ;

			srtP = strtPntNd.AttributeNodes.FindNode( "pntRef" ) ;
			ndP  =  endPntNd.AttributeNodes.FindNode( "pntRef" ) ;
			ctP  = ctrlPntNd.AttributeNodes.FindNode( "pntRef" ) ;

			if ( srtP!=null )
				getPntFromCgHash( __Global.VarToString( srtP.NodeValue ), ref strtPt );
			else
				strtPt = parseLocation( strtPntNd.Text );
			if ( ndP!=null )
				getPntFromCgHash( __Global.VarToString( ndP.NodeValue ), ref endPt );
			else
				endPt = parseLocation( endPntNd.Text );
			if ( ctP!=null )
				getPntFromCgHash( __Global.VarToString( ctP.NodeValue ), ref ctrPt );
			else
				ctrPt = parseLocation( ctrlPntNd.Text );

			// The center is appended between the endpoints, so it becomes the middle vertex of
			// this segment.
			shp.AddPoint3D( strtPt );
			shp.AddPoint3D( ctrPt );
			shp.AddPoint3D( endPt);
		}

		/// <summary>
		/// Prepares the parent layer: adds the three string fields RecName, Type and LayerName that
		/// every loader writes, and creates the SubLayers list when absent, since each loadAll
		/// method adds its sublayer to it.
		/// </summary>
		private void AddAndConfigLayers( DRAROVEL_LayerVector _layer ) {
			srcLayer = _layer ;

			srcLayer.AddFieldInternal( "RecName", DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
			srcLayer.AddFieldInternal( "Type"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
			srcLayer.AddFieldInternal( "LayerName"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );

			if ( srcLayer.SubLayers == null )
				srcLayer.SubLayers = new DRAROVEL_ObjectList( false ) ;
		}

		/// <summary>
		/// Returns the text of the named attribute, or the Unassigned value when the node is null
		/// or lacks the attribute; callers pass the result straight to SetField, and
		/// loadCgPointGroup also uses it as the cgHash key.
		/// </summary>
		private object getNodeValue( LorlaRel.RTL.IXMLNode _node, String _name ) {
			LorlaRel.RTL.IXMLNode attr ;
			object res = LorlaRel.RTL.__Global.Unassigned() ;

			if ( _node == null )
				return res ;

			attr = _node.AttributeNodes.FindNode( _name ) ;

			if ( attr != null )
				res = attr.Text ;

			return res ;
		}
		#endregion private


		#region public

		/// <summary>
		/// Destroy an instance. Do not call it directly. Use Dispose() instead.
		/// </summary>		
		override protected void doDestroy()
		{
			
			// Frees the point entries held in cgHash and drops the document reference before the
			// base class finishes destruction.
			cgHash.ClearAndFree(); cgHash = null;
			useXML = null;

			base.doDestroy();
		}


		/// <summary>
		/// Public constructor.
		/// </summary>
		public T_LandXML()
		:
		base()
		{
			// The hash and document are created here so that one instance can run LoadLandXMLFile;
			// version and encoding are set on the document before any file is loaded.
			cgHash = new DRAROVEL_HashList() ;

			useXML = new LorlaRel.RTL.IXMLDocument(null);
			if ( useXML == null ) {
			      throw new EGIS_Exception (__Global._rsrc (ref __Global.GIS_RS_ERR_FILEREAD), @"T_LandXML", 0 );
			}
            useXML.Active = true ;
            useXML.Version = "1.0" ;
            useXML.Encoding = "UTF-8" ;
		}

		/// <summary>
		/// Load LandXML file data into a DRAROVEL_LayerVector.
		/// </summary>
		/// <param name="_path">
		/// LandXML file path (name).
		/// </param>
		/// <param name="_layer">
		/// target DRAROVEL_LayerVector
		/// </param>
		public void LoadLandXMLFile(String _path, DRAROVEL_LayerVector _layer) {
			Boolean     abort = false;

			// The file is loaded before the target layer is configured.
			useXML.LoadFromFile( _path );

			srcLayer = _layer ;
			AddAndConfigLayers( srcLayer ) ;


			// Progress is reported at 20, 40, 60 and 80 of 100 between the stages, but only when
			// the layer has a viewer.
			if ( _layer.Viewer != null )					_layer.Viewer.BusyShake( _layer , 20, 100, ref abort ) ;

			// Points load first because parcel and alignment segments resolve pntRef references
			// through the cgHash this stage fills.
			loadAllCgPoints( useXML.DocumentElement  ) ;

			if ( _layer.Viewer != null )					_layer.Viewer.BusyShake( _layer , 40, 100, ref abort ) ;

			loadAllParcels( useXML.DocumentElement ) ;

			if ( _layer.Viewer != null )					_layer.Viewer.BusyShake( _layer , 60, 100, ref abort ) ;

			loadAllAlignments(useXML.DocumentElement ) ;

			if ( _layer.Viewer != null )					_layer.Viewer.BusyShake( _layer , 80, 100, ref abort ) ;

			// Surfaces come last and look up vertices in their own per-surface point table, not in
			// cgHash.
			loadAllSurfaces( useXML.DocumentElement ) ;

			// The extent is recalculated once, after every stage has added its shapes.
			srcLayer.RecalcExtent(  ) ;
		}


		/// <summary>
		/// Load all TIN surfaces in XML file.
		/// </summary>
		/// <param name="_xele">
		/// root node that contains everything from XML file
		/// </param>
		protected void loadAllSurfaces( LorlaRel.RTL.IXMLNode _xele	) {
				LorlaRel.RTL.IXMLNodeList xmlNodes = _xele.ChildNodes ;
				LorlaRel.RTL.IXMLNode xmlNode ;
				int nCnt, i;

                // Each new sublayer copies viewer, parameters and IgnoreShapeParams from the
                // parent, is registered in the parent's SubLayers, and becomes dstLayer before any
                // surface shape is created.
                DRAROVEL_LayerVector laySurfaces = new DRAROVEL_LayerLandXML() ;
				laySurfaces.Name  = "Surface" ;
				laySurfaces.Caption  = "Surfaces" ;
				laySurfaces.Viewer  = srcLayer.Viewer ;
                laySurfaces.SupportedShapes = __Global.ConvertShapeSet(new l.Set<DRAROVEL_ShapeType>(new byte[]{0,0,0,0,1}));
                laySurfaces.SupportedDimensions = __Global.ConvertDimensionSet(new l.Set<DRAROVEL_DimensionType>(new byte[]{16}));

				laySurfaces.SubLayersField  = "SubLayers" ;
				laySurfaces.ParentLayer = srcLayer;
				laySurfaces.Params.Assign( srcLayer.Params ) ;
				laySurfaces.IgnoreShapeParams = srcLayer.IgnoreShapeParams ;
				srcLayer.SubLayers.Add( laySurfaces ) ;
				dstLayer = laySurfaces ;

				dstLayer.AddFieldInternal( "RecName", DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				dstLayer.AddFieldInternal( "Type"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				dstLayer.AddFieldInternal( "LayerName"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				// Surface polygons are drawn with a clear fill and a colored outline, labelled
				// from RecName.
				dstLayer.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear ;
				dstLayer.Params.Area.OutlineColor = __Global.ConvertColor( 0x008000 ) ;
				dstLayer.Params.Labels.Field = "RecName" ;
				nCnt = xmlNodes.Count ;
				for (i = 0; i < nCnt; i++) {
					xmlNode = xmlNodes[i];

					// Only direct children of the root element named Surface are passed on.
					if (xmlNode.NodeName == ( "Surface" ))
						loadSurfaceGroup( xmlNode ) ;
				}
		}

		
		/// <summary>
		/// Load TIN surfaces group in XML file.
		/// </summary>
		/// <param name="_xmlGroup">
		/// root node that contains everything from XML file
		/// </param>
		protected void loadSurfaceGroup(LorlaRel.RTL.IXMLNode _xmlGroup )	{
				// Passes each child of a Surface element named Face to loadSurface, which makes
				// one polygon shape per such child.
				LorlaRel.RTL.IXMLNodeList xmlNodes = _xmlGroup.ChildNodes ;
				LorlaRel.RTL.IXMLNode xmlNode ;
				int nCnt, i;

				nCnt = xmlNodes.Count ;

				for (i = 0; i < nCnt; i++)		{
					xmlNode = xmlNodes[i];

					if (xmlNode.NodeName == ( "Face" ))
						loadSurface( xmlNode);
				}
		}

		/// <summary>
		/// Load TIN surface in XML file.
		/// </summary>
		/// <param name="_xmlNode">
		/// root node that contains everything from XML file
		/// </param>
		protected void loadSurface(LorlaRel.RTL.IXMLNode _xmlNode )	{
				LorlaRel.RTL.IXMLNode xmlFaces, xmlPnts ;

				// The shape is created through srcLayer with Z values and locked for projection
				// while its parts are built.
				shp = srcLayer.CreateShape( DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ) ;
				shp.Lock( DRAROVEL_Lock.gisLockProjection) ;
				try	{
					LorlaRel.RTL.IXMLNode aElements= _xmlNode.ChildNodes.FindNode( "Source") ;
					// Without a Source child both nodes stay null and loadSurfaceFaces returns at
					// once, leaving the shape with no parts.
					if ( aElements !=null ) {
						xmlFaces = aElements.ChildNodes.FindNode( "Faces" ) ;
						xmlPnts  =  aElements.ChildNodes.FindNode( "Pnts" ) ;
					} else {
						xmlFaces = null ;
						xmlPnts = null ;
					}

					loadSurfaceFaces( xmlFaces, xmlPnts ) ;

					shp.SetField("RecName" , getNodeValue( _xmlNode, "name" )) ;
					shp.SetField("Type" , _xmlNode.NodeName);
					shp.SetField("LayerName" , "TIN");
				}	
				finally	{
					// Runs in finally, so the shape moves to the surface sublayer and is unlocked
					// even if parsing throws part way.
					shp.Layer = dstLayer ;
					shp.Unlock() ;
				}

		}

		/// <summary>
		/// Load TIN surface faces in XML file.
		/// </summary>
		/// <param name="_xmlNode">
		/// root node that contains everything from XML file
		/// </param>
		/// <param name="_xmlPnts">
		/// node of points from XML file
		/// </param>
		protected void loadSurfaceFaces(LorlaRel.RTL.IXMLNode _xmlNode, LorlaRel.RTL.IXMLNode _xmlPnts )	{
				// Builds a local point table from the children of the Pnts node, keyed by their id
				// attribute, then turns each child of the Faces node into one part of shp holding
				// the vertices its three ids resolve to. For points with ids 1, 2 and 3 and a face
				// "1 2 3", one part with those three points is added. Ids not found in the table
				// are skipped, so a part can hold fewer than three vertices.
				LorlaRel.RTL.IXMLNodeList xmlNodes ;
				LorlaRel.RTL.IXMLNode xmlNode ;
				int nCnt, i;

				int p1=0, p2=0, p3=0;

				if ( _xmlNode == null )
					return ;

				xmlNodes = _xmlNode.ChildNodes ;
				nCnt = xmlNodes.Count ;

				DRAROVEL_HashList pHash = new DRAROVEL_HashList() ;
				try {
					// The Pnts node is dereferenced whenever a Faces node is present, so a Source
					// holding Faces must also hold Pnts.
					for (i=0; i<_xmlPnts.ChildNodes.Count; i++)	{
						object obj = new T_CgPoint() ;
						( obj as T_CgPoint ).ptg = parseLocation( _xmlPnts.ChildNodes[i].Text ) ;
						pHash.Add( _xmlPnts.ChildNodes[i][ "id" ] , obj ) ;
					}

					for (i = 0; i < nCnt; i++)		{
						// A new part is started for every face before its vertices are appended,
						// so faces stay separate rings of the same polygon.
						shp.AddPart() ;
						xmlNode= xmlNodes[i];
						readFacePointIds( xmlNode.Text, ref p1, ref p2, ref p3 ) ;
						Object obj ;

						if ( pHash.Find( p1, out obj ) )
							shp.AddPoint3D( ( obj as T_CgPoint ).ptg ) ;
						if ( pHash.Find( p2, out obj ) )
							shp.AddPoint3D( ( obj as T_CgPoint ).ptg ) ;
						if ( pHash.Find( p3, out obj ) )
							shp.AddPoint3D( ( obj as T_CgPoint ).ptg ) ;
					}
				}
				finally {
					// The point table lives only for this surface and is freed in finally even if
					// a face fails to parse.
					pHash.ClearAndFree(); pHash = null;
				}
		}

		/// <summary>
		/// Load all cooords in XML file
		/// </summary>
		/// <param name="_xele">
		/// root node from XML file
		/// </param>
		protected void loadAllCgPoints(LorlaRel.RTL.IXMLNode _xele) {
				LorlaRel.RTL.IXMLNodeList xmlNodes ;
				LorlaRel.RTL.IXMLNode xmlNode ;
				int nCnt, i;

                // Creates the Coordinate Geometry sublayer with the parent's viewer and
                // parameters, makes it dstLayer, adds the three fields and labels by RecName.
                DRAROVEL_LayerVector layCoordinateGeom = new DRAROVEL_LayerLandXML() ;
				layCoordinateGeom.Name  = "CoordinateGeometry" ;
				layCoordinateGeom.Caption  = "Coordinate Geometry" ;
				layCoordinateGeom.Viewer  = srcLayer.Viewer ;
                layCoordinateGeom.SupportedShapes = __Global.ConvertShapeSet(new l.Set<DRAROVEL_ShapeType>(new byte[]{16}));
                layCoordinateGeom.SupportedDimensions = __Global.ConvertDimensionSet(new l.Set<DRAROVEL_DimensionType>(new byte[]{16}));
				layCoordinateGeom.SubLayersField  = "SubLayers" ;
				layCoordinateGeom.ParentLayer = srcLayer;
				layCoordinateGeom.Params.Assign( srcLayer.Params ) ;
				layCoordinateGeom.IgnoreShapeParams = srcLayer.IgnoreShapeParams ;
				srcLayer.SubLayers.Add( layCoordinateGeom ) ;
				dstLayer = layCoordinateGeom ;

				dstLayer.AddFieldInternal( "RecName", DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				dstLayer.AddFieldInternal( "Type"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				dstLayer.AddFieldInternal( "LayerName"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				dstLayer.Params.Labels.Field = "RecName" ;

				xmlNodes = _xele.ChildNodes ;
				nCnt = xmlNodes.Count ;
				for (i = 0; i < nCnt; i++)	{
					xmlNode = xmlNodes[i];

					// Only direct children of the root element named CgPoints are passed on.
					if (xmlNode.NodeName == ( "CgPoints" ) )
						loadCgPointGroup( xmlNode ) ;
				}
		}

		/// <summary>
		/// Load cgPoints group in XML file.
		/// </summary>
		/// <param name="_xmlGroup">
		/// root node that contains everything from XML file
		/// </param>
		protected void loadCgPointGroup(LorlaRel.RTL.IXMLNode _xmlGroup )  {
				// Turns every child of a CgPoints element into a Z point shape with one part and
				// records its coordinates in cgHash under the same name value stored in RecName.
				LorlaRel.RTL.IXMLNodeList xmlNodes = _xmlGroup.ChildNodes ;
				LorlaRel.RTL.IXMLNode xmlNode ;
				int nCnt, i;
				DRAROVEL_Point3D pt;
				Object obj = null ;

				pt = new DRAROVEL_Point3D()  ;

				nCnt = xmlNodes.Count ;
				for (i = 0; i < nCnt; i++) {
					xmlNode = xmlNodes[i];


					// The shape is created through srcLayer and moved to dstLayer in the finally
					// block, like every other loader here.
					shp = srcLayer.CreateShape( DRAROVEL_ShapeType.gisShapeTypePoint , DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
					shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
					try {
						shp.AddPart() ;
						pt = loadCgPoint( xmlNode );
						// The name attribute names the point. The same value keys cgHash for
						// later lookups, and an absent attribute gives Unassigned as the key.
						obj = getNodeValue( xmlNode, "name" ) ;

						shp.SetField( "RecName" , obj );
						shp.SetField( "Type" , xmlNode.NodeName ) ;
						shp.SetField( "LayerName" , "CG" ) ;
					}
					finally	{
						shp.Layer = dstLayer ;
						shp.Unlock() ;
					}

					// The cgHash entry is added only after the shape's finally block completes, so
					// if loadCgPoint throws the exception propagates and no entry is added for
					// that child.
					T_CgPoint cgp = new T_CgPoint() ;
					cgp.ptg = pt ;
					cgHash.Add( obj, cgp ) ;
				}
		}

		/// <summary>
		/// Load cgPoint in XML file.
		/// </summary>
		/// <param name="_xmlNode">
		/// root node that contains everything from XML file
		/// </param>

		protected DRAROVEL_Point3D loadCgPoint(LorlaRel.RTL.IXMLNode _xmlNode )  {
				// Parses the element text with parseLocation, appends the point to the current
				// shape and returns it so the caller can store the same coordinates in cgHash; the
				// initial point is replaced by the parsed one.
				DRAROVEL_Point3D  cgptg = new DRAROVEL_Point3D() ;

				cgptg = parseLocation( _xmlNode.Text ) ;
				shp.AddPoint3D( cgptg );

				return cgptg;
		}

		/// <summary>
		/// Load all parcels in XML file.
		/// </summary>
		/// <param name="_xele">
		/// root node from XML file
		/// </param>

		protected void loadAllParcels(LorlaRel.RTL.IXMLNode _xele ) {
				LorlaRel.RTL.IXMLNodeList xmlNodes ;
				LorlaRel.RTL.IXMLNode xmlNode ;
				int nCnt, i;

				// Creates the Parcels sublayer with the parent's viewer and parameters, makes it
				// dstLayer, adds the three fields, and sets a clear fill with a colored outline
				// labelled by RecName.
				DRAROVEL_LayerVector layParcels  = new DRAROVEL_LayerLandXML() ;
				layParcels.Name  = "Parcels" ;
				layParcels.Caption   = "Parcels"  ;
				layParcels.Viewer  = srcLayer.Viewer ;
                layParcels.SupportedShapes = __Global.ConvertShapeSet(new l.Set<DRAROVEL_ShapeType>(new byte[]{0,0,0,0,1}));
                layParcels.SupportedDimensions = __Global.ConvertDimensionSet(new l.Set<DRAROVEL_DimensionType>(new byte[]{16}));
				layParcels.SubLayersField  = "SubLayers" ;
				layParcels.ParentLayer = srcLayer;
				layParcels.Params.Assign( srcLayer.Params ) ;
				layParcels.IgnoreShapeParams = srcLayer.IgnoreShapeParams ;
				srcLayer.SubLayers.Add( layParcels ) ;
				dstLayer = layParcels ;

				dstLayer.AddFieldInternal( "RecName", DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				dstLayer.AddFieldInternal( "Type"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				dstLayer.AddFieldInternal( "LayerName"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
				dstLayer.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsClear ;
				dstLayer.Params.Area.OutlineColor = __Global.ConvertColor( 0x00FFFF ) ;

				dstLayer.Params.Labels.Field = "RecName" ;

				xmlNodes = _xele.ChildNodes ;
				nCnt = xmlNodes.Count ;
				for (i = 0; i < nCnt; i++) 	{
					xmlNode = xmlNodes[i];

					// Only direct children of the root element named Parcels are passed on.
					if (xmlNode.NodeName == ( "Parcels" ))
						loadParcelGroup( xmlNode ) ;
				}
		}

		/// <summary>
		/// Load parcels group in XML file.
		/// </summary>
		/// <param name="_xmlGroup">
		/// root node that contains everything from XML file
		/// </param>

		protected void loadParcelGroup(LorlaRel.RTL.IXMLNode _xmlGroup )	{
				// Every child of a Parcels element becomes one Z polygon with a single part, and
				// all segments read from its IrregularLine go into that part.
				LorlaRel.RTL.IXMLNodeList xmlNodes = _xmlGroup.ChildNodes ;
				LorlaRel.RTL.IXMLNode xmlNode ;
				int nCnt, i;

				nCnt = xmlNodes.Count ;

				for (i = 0; i < nCnt; i++) 	{
					xmlNode = xmlNodes[i];

					shp = srcLayer.CreateShape( DRAROVEL_ShapeType.gisShapeTypePolygon, DRAROVEL_DimensionType.gisDimensionTypeZ ) ;
					shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
					try {
						shp.AddPart() ;
						loadParcel( xmlNode );
						shp.SetField( "RecName", getNodeValue( xmlNode, "name" ) );
						shp.SetField( "Type" , xmlNode.NodeName ) ;
						shp.SetField( "LayerName" ,"Parcels" ) ;
					}
					finally {
						shp.Layer = dstLayer ;
						shp.Unlock() ;
					}
				}
		}

		/// <summary>
		/// Load parcels in XML file.
		/// </summary>
		/// <param name="_xmlNode">
		/// root node that contains everything from XML file
		/// </param>

		protected void loadParcel( LorlaRel.RTL.IXMLNode _xmlNode) {
				// Passes the IrregularLine child to tlParcels; when it is absent tlParcels returns
				// at once and the parcel keeps an empty part.
				LorlaRel.RTL.IXMLNode parNd ;

				parNd = _xmlNode.ChildNodes.FindNode( "IrregularLine" ) ;

				tlParcels( parNd ) ;
		}

		/// <summary>
		/// Load all alignments in XML file.
		/// </summary>
		/// <param name="_xele">
		/// root node from XML file
		/// </param>

		protected void loadAllAlignments( LorlaRel.RTL.IXMLNode _xele) {
			LorlaRel.RTL.IXMLNodeList xmlNodes ;
			LorlaRel.RTL.IXMLNode xmlNode ;
			int nCnt, i;

            // Creates the Alignments sublayer with the parent's viewer and parameters, makes it
            // dstLayer, adds the three fields, and sets a line color with labels from RecName.
            DRAROVEL_LayerVector layAlignements = new DRAROVEL_LayerLandXML() ;

			layAlignements.Name  = "Alignments" ;
			layAlignements.Caption   ="Alignments"  ;
			layAlignements.Viewer  = srcLayer.Viewer ;
            layAlignements.SupportedShapes = __Global.ConvertShapeSet(new l.Set<DRAROVEL_ShapeType>(new byte[]{0,0,1}));
            layAlignements.SupportedDimensions = __Global.ConvertDimensionSet(new l.Set<DRAROVEL_DimensionType>(new byte[]{16}));
			layAlignements.SubLayersField  = "SubLayers" ;
			layAlignements.ParentLayer = srcLayer;
			layAlignements.Params.Assign( srcLayer.Params ) ;
			layAlignements.IgnoreShapeParams = srcLayer.IgnoreShapeParams ;
			srcLayer.SubLayers.Add( layAlignements ) ;
			dstLayer = layAlignements ;

			dstLayer.AddFieldInternal( "RecName", DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
			dstLayer.AddFieldInternal( "Type"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
			dstLayer.AddFieldInternal( "LayerName"   , DRAROVEL_FieldType.gisFieldTypeString    , 1 , 0 );
			dstLayer.Params.Line.Color = __Global.ConvertColor( 0x0000FF ) ;

			dstLayer.Params.Labels.Field = "RecName" ;
			xmlNodes = _xele.ChildNodes ;
			nCnt = xmlNodes.Count ;
			for (i = 0; i < nCnt; i++)  {
				xmlNode = xmlNodes[i];

				// Only direct children of the root element named Alignments are passed on.
				if (xmlNode.NodeName == ( "Alignments" ))
					loadAlignmentGroup( xmlNode );
			}
 	 }

		/// <summary>
		/// Load alignment group in XML file.
		/// </summary>
		/// <param name="_xmlGroup">
		/// root node that contains everything from XML file
		/// </param>

		protected void loadAlignmentGroup(LorlaRel.RTL.IXMLNode _xmlGroup ) 	{
				// Every child of an Alignments element becomes one Z arc shape with a single part,
				// filled by loadAlignment and moved to the alignment sublayer in the finally
				// block.
				LorlaRel.RTL.IXMLNodeList xmlNodes = _xmlGroup.ChildNodes ;
				LorlaRel.RTL.IXMLNode xmlNode ;
				int nCnt, i;

				nCnt = xmlNodes.Count ;

				for (i = 0; i < nCnt; i++)  {
					xmlNode = xmlNodes[i];

					shp = srcLayer.CreateShape( DRAROVEL_ShapeType.gisShapeTypeArc , DRAROVEL_DimensionType.gisDimensionTypeZ) ;
					shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
					try {
						shp.AddPart() ;
						loadAlignment( xmlNode );

						shp.SetField( "RecName", getNodeValue( xmlNode, "name" ) ) ;
						shp.SetField( "Type" , xmlNode.NodeName ) ;
						shp.SetField( "LayerName" , "Alignment") ;
					}
					finally {
						shp.Layer = dstLayer ;
						shp.Unlock() ;
					}
				}
		}

		/// <summary>
		/// Load alignment in XML file.
		/// </summary>
		/// <param name="_xmlNode">
		/// root node that contains everything from XML file
		/// </param>

		protected void loadAlignment(LorlaRel.RTL.IXMLNode _xmlNode )  {
				// Alignments reuse the parcel segment reader, so their IrregularLine children are
				// read with the same Boundary, Course and Line handling.
				LorlaRel.RTL.IXMLNode aLineND ;

				aLineND = _xmlNode.ChildNodes.FindNode( "IrregularLine" ) ;
				tlParcels( aLineND ) ;
		}
		#endregion public



	}
}
