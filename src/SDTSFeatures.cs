//=============================================================================
//=============================================================================
#pragma warning disable 4014, 162, 219, 414, 1570, 1587, 1591, 1592, 1998, 0109, 1573, 1712, 169, 618, 649, 108, 109, 114, 628, 1634, 1591
namespace LorlaRel.NDK
{
	using System.Reflection;
	using System.Resources;
	using System;
	using System.Runtime.InteropServices;
	using LorlaRel.RTL;
	using LorlaRel.NDK;

	/// <summary>
	/// SDTS feature with point geometry
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class DRAROVEL_SDTSRawPoint : DRAROVEL_SDTSFeature 
	{
	  /// <summary>
	  /// Coordinate of point
	  /// </summary>
	  public double[] dfX;

	  /// <summary>
	  /// Coordinate of point
	  /// </summary>
	  public double[] dfY;

	  /// <summary>
	  /// Coordinate of point
	  /// </summary>
	  public double[] dfZ;

	  /// <summary>
	  /// Area id it is contained in.
	  /// </summary>
	  public DRAROVEL_SDTSModId oAreaId;

	  protected override void doDestroy()                     
	  { 
		// FreeObject takes its argument by ref as object, so the field goes through a temporary
		// and the result is written back.
		object oAreaIdTmp = oAreaId;
		__Global.FreeObject( ref oAreaIdTmp );
		oAreaId = (LorlaRel.NDK.DRAROVEL_SDTSModId)oAreaIdTmp;
		 
		base.doDestroy();
	  }


	  /// <summary>
	  /// Constructor.
	  /// </summary>
	  public DRAROVEL_SDTSRawPoint()
		: base()
	  {
		// setup scalars and constants
		// setup on when constructor is called
		LorlaRel.RTL.__Global.SetLength( ref this.dfX, 1 ) ;
		// Each array holds one value, matching the single coordinate that GetSADR is asked for in
		// Read.
		LorlaRel.RTL.__Global.SetLength( ref this.dfY, 1 ) ;
		LorlaRel.RTL.__Global.SetLength( ref this.dfZ, 1 ) ;

		oAreaId = new LorlaRel.NDK.DRAROVEL_SDTSModId();
	  }

	  /// <summary>
	  /// Read from file.
	  /// </summary>
	  /// <param name="_poIREF">
	  /// where the coordinates are stored</param>
	  /// <param name="_record">
	  /// data record</param>
	  /// <returns>
	  /// True if success</returns>
	  public  bool Read( DRAROVEL_SDTS_IREF _poIREF, DRAROVEL_DDFRecord _record )
	  {
		// loop over all the fields in the record
		int count, numsadr ;
		DRAROVEL_DDFField _field = default(DRAROVEL_DDFField);

		for ( count=0,  numsadr=_record.FieldCount - 1; count<= numsadr; count++) { 
		  _field = _record.GetField(count);
		  // The fields are matched by name, and fields that are not listed here are ignored.
		  switch ( _field.FieldDefn.Name ) {
			case  "PAID" : {
							  oModId.SetIt(_field, _record);
							  break ;
						   }
			case  "ATID" : {
							  this.ApplyATID(_field, _record);
							  break ;
						   }
			case  "ARID" : {
							oAreaId.SetIt(_field, _record);
							break ;
						   }
			case  "SADR" : {
							// The coordinate is read through the IREF, which decides how the
							// stored values are scaled into X, Y and Z.
							_poIREF.GetSADR(_record, _field, 1, dfX, dfY, dfZ);
							break ;
						   }
		  }
			
		} // end for
		return true ;
	  }

	};

	/// <summary>
	/// SDTS points data reader.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class DRAROVEL_SDTSPointReader : DRAROVEL_SDTSIndexedReader 
	{
	  DRAROVEL_SDTS_IREF poIREF;

	  /// <summary>
	  /// Destructor.
	  /// </summary>
	  protected override void doDestroy()                     
	  {                                                       
		 
		base.doDestroy();
	  }


	  /// <summary>
	  /// Constructor.
	  /// </summary>
	  /// <param name="_poIREFIn">
	  /// indirect reference to data</param>
	  public DRAROVEL_SDTSPointReader(DRAROVEL_SDTS_IREF _poIREFIn)
		: base()
	  {
		
		// setup scalars and constants
		// setup on when constructor is called
		poIREF = _poIREFIn ;
	  }


	  /// <summary>
	  /// Open a specific file.
	  /// </summary>
	  /// <param name="_filename">
	  /// name of file</param>
	  /// <returns>
	  /// True if success</returns>
	  public bool Open(string _filename)
	  {
		 bool result = oDDFModule.Open(_filename) ;
		 return result;
	  }

	  /// <summary>
	  /// Ready next point layer record.
	  /// </summary>
	  /// <returns>
	  /// Next point layer feature record or null if EOF is encountered</returns>
	  public DRAROVEL_SDTSRawPoint GetNextPoint()
	  {
		DRAROVEL_DDFRecord record;
		DRAROVEL_SDTSRawPoint point ;
		DRAROVEL_SDTSRawPoint result = null;

		// attempt to read record
		if ( oDDFModule.FP == null ) 
		  return  result ;

		record = oDDFModule.ReadRecord();
		if ( record == null )  
		  return  result ;

		// perform translation
		point = new DRAROVEL_SDTSRawPoint();
		if( point.Read( poIREF, record ) ) {
			result = point ;
		} else {
		   object pointTmp = point;
		   __Global.FreeObject( ref pointTmp );
		   point = (LorlaRel.NDK.DRAROVEL_SDTSRawPoint)pointTmp;
		}

		return  result ;
	  }

	  /// <summary>
	  /// Read next raw feature from layer. 
	  /// </summary>
	  /// <returns>
	  /// Feature read or null. 
	  /// </returns>
	  public override DRAROVEL_SDTSFeature GetNextRawFeature()
	  {
		DRAROVEL_SDTSFeature result = GetNextPoint() ;
		return result;
	  }


	};

	/// <summary>
	/// Polygon feature representation.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class DRAROVEL_SDTSRawPolygon : DRAROVEL_SDTSFeature 
	{
	  /// <summary>
	  /// Number of lines making up polygon.
	  /// </summary>
	  public int nEdges;

	  /// <summary>
	  /// Edges (lines).
	  /// </summary>
	  public LorlaRel.NDK.DRAROVEL_SDTSRawLine[] papoEdges ;

	  /// <summary>
	  /// Number of rings.
	  /// </summary>
	  public int nRings;

	  /// <summary>
	  /// Number of vertices.
	  /// </summary>
	  public int nVertices;

	  /// <summary>
	  /// Position of every ring.
	  /// </summary>
	  public int[] arRingStart ;

	  /// <summary>
	  /// Vertices X.
	  /// </summary>
	  public double[] arX ;

	  /// <summary>
	  /// Vertices Y.
	  /// </summary>
	  public double[] arY ;

	  /// <summary>
	  /// Vertices Z.
	  /// </summary>
	  public double[] arZ ;

	/// <summary>
	/// Copies _count vertices from _x/_y/_z, starting at _start, onto the end of arX/arY/arZ, and
	/// advances nVertices. _reverse walks the source backwards. _skipFirst drops the vertex that
	/// repeats the node already written by the previous edge. With _count = 4, the four modes copy
	/// 0..3, 1..3, 3..0 and 2..0.
	/// </summary>
	private void addRingVertices( int _count , double[] _x , double[] _y , double[] _z , int _start , bool _reverse , bool _skipFirst )
	{
	  int i, beg, end ,dlx ;

	  beg = 0 ;
	  end = _count - 1 ;
	  dlx = 1 ;

	  if (  _skipFirst && _reverse  ) { 

		beg = _count - 2 ;
		end = 0 ;
		dlx = -1 ;
	  }  
	  else if (  _skipFirst && !_reverse  ) { 

		beg = 1 ;
		end = _count - 1 ;
		dlx = 1 ;
	  } 
	  else if (  !_skipFirst && !_reverse  ) { 
 
		beg = 0 ;
		end = _count - 1 ;
		dlx = 1 ;
	  } 
	  else if (  !_skipFirst && _reverse  ) {

		beg = _count - 1;
		end = 0 ;
		dlx = -1 ;
	  }

	  // The test is "!=" against end+dlx rather than "<" or ">", so one loop serves both
	  // directions. When _count is 0, or 1 with _skipFirst, beg already equals end+dlx and nothing
	  // is copied.
	  for ( i=beg; i!=end+dlx; i+=dlx ) { 
		arX[ nVertices ] = _x[ _start + i ] ;
		arY[ nVertices ] = _y[ _start + i ] ;
		arZ[ nVertices ] = _z[ _start + i ] ;
		nVertices++ ;
	  }
	}


	  protected override void doDestroy()                     
	  { 
		 
		base.doDestroy();
	  }


	  /// <summary>
	  /// Constructor.
	  /// </summary>
	  public DRAROVEL_SDTSRawPolygon()
		: base()
	  {
		
		// setup scalars and constants
		// setup on when constructor is called
		nAttributes = 0;
		nEdges = 0;
		nRings = 0;
		nVertices = 0 ;
		papoEdges = null ;
		arRingStart = null ;
		arX = null ;
		arY = null ;
		arZ = null ;
	  }

	  /// <summary>
	  /// Read from file.
	  /// </summary>
	  /// <param name="_record">
	  /// data record</param>
	  /// <returns>
	  /// True if success</returns>
	  public bool Read(DRAROVEL_DDFRecord _record)
	  {
		// loop over all the fields in the record
		int count, numryid ;
		DRAROVEL_DDFField _field = default(DRAROVEL_DDFField);

		for ( count=0, numryid = _record.FieldCount-1; count <= numryid; count++ ) { 

		  _field = _record.GetField(count);

		  switch( _field.FieldDefn.Name)  {
			case  "PAID" : {
							 oModId.SetIt(_field, _record) ;
							 break ;
						   }
			case  "ATID" : {
								this.ApplyATID(_field, _record) ;
								break ;
						   }
		  }
	  
		} // end for

		return true ;
	  }

	  /// <summary>
	  /// Add an edge to the polygon.
	  /// </summary>
	  /// <param name="_newline">
	  /// line object to add</param>
	  public  void AddEdge(DRAROVEL_SDTSRawLine _newline)
	  {
		nEdges++ ;
		// The array grows by one for each edge added, and the edges keep the order in which they
		// were added.
		LorlaRel.RTL.__Global.SetLength( ref papoEdges, nEdges ) ;
		papoEdges[ nEdges-1 ] = _newline;
	  }

	  /// <summary>
	  /// Assemble the rings.
	  /// </summary>
	  /// <returns>
	  /// true if internal structure was dirty</returns>
	  public bool AssembleRings()
	  {
		int i, j, end ;
		int remaining ;
		bool success;
		bool[] used ;
		int ring_beg, ring_end, ringt_beg, ringt_count ;
		double[] areas  ;
		double[] x, y, z ;
		int[] edge_order ;
		bool hit ;
		double largest_area, area, right_x, right_y ;
		int largest_ring ;
		LorlaRel.NDK.DRAROVEL_SDTSRawLine line;

		used = null ;

		areas = null ;

		edge_order = null ;

		success = true ;

		// already assembled ?
		if ( this.nRings > 0 )  {
		  // Rings are built only once. Any later call sees nRings above zero and returns here.
		  return true ;
		}

		// if there are no edges, there is nothing to assemble
		if ( this.nEdges == 0   )  {
		  // A polygon that has no edges attached yields no rings and reports false.
		  return false ;
		}

		// A ring holds at least one edge, so there can never be more rings than edges.
		LorlaRel.RTL.__Global.SetLength( ref arRingStart, nEdges ) ;

		// build the ring starts array based on all the edges.
		nVertices = 0 ;
		// This is an upper bound. Every joined edge after the first skips its shared vertex, so
		// fewer slots are filled. The arrays are trimmed to the real count later.
		for ( i = 0; i < nEdges; i++ ) { 
		   nVertices += this.papoEdges[i].nVertices ;
		}

		LorlaRel.RTL.__Global.SetLength( ref arX, nVertices ) ;
		LorlaRel.RTL.__Global.SetLength( ref arY, nVertices ) ;
		LorlaRel.RTL.__Global.SetLength( ref arZ, nVertices ) ;

		nVertices = 0 ;

		// To storage which edges have been incorporated into rings. 
		remaining = this.nEdges ;
		LorlaRel.RTL.__Global.SetLength( ref used, this.nEdges ) ;
		// Each pass starts one ring from the first unused edge. Because remaining > 0, the scan
		// for a false entry in used always stops inside the array.
		while ( remaining > 0 ) { 
		  i = 0 ;
		  while ( used[ i ] ) 
			i++ ;
		  line = this.papoEdges[i];

		  // start a new ring. 
		  this.arRingStart[this.nRings] = this.nVertices ;
		  this.nRings++;

		  // The first edge of a ring is copied whole, in its own direction. Its start node becomes
		  // the node the ring must return to.
		  addRingVertices( line.nVertices, line.padfX, line.padfY, line.padfZ, 0, false, false ) ;

		  used[i] = true;
		  remaining-- ;

		  ring_beg = line.oStartNode.nRecord ;
		  ring_end = line.oEndNode.nRecord ;

		  hit = true ;
		  // The ring keeps growing while its loose end differs from its start node. It stops when
		  // no unused edge touches that end, because hit stays false.
		  while (  ring_end != ring_beg && remaining > 0 && hit  ) { 
			hit = false;

			// look for next edge.
			for ( j = 0; j < nEdges; j++ ) { 
			  if ( used[j] ) 
				continue ;
			  line = this.papoEdges[j] ;
			  // An edge that starts at the loose end is appended forwards. One that ends there is
			  // appended reversed. Either way its first written vertex would duplicate the current
			  // last one, so it is skipped.
			  if (  line.oStartNode.nRecord == ring_end  ) { 
				 addRingVertices( line.nVertices, line.padfX, line.padfY, line.padfZ, 0, false, true ) ;
				  ring_end = line.oEndNode.nRecord ;
			  } 
			  else if ( line.oEndNode.nRecord == ring_end ) { 
				 addRingVertices( line.nVertices, line.padfX, line.padfY, line.padfZ, 0, true, true ) ;

				  ring_end = line.oStartNode.nRecord ;
			  }
			  else 
				continue ;

			  used[j] = true ;
			  remaining-- ;
			  hit = true ;
			} // end for
		  } // end while

		  // if we didn't make it back to the beginning of the string
		  // indicate a failure. 
		  if (  ring_end != ring_beg  ) 
			success = false ;
		} // end while
		used = null ;

		// if we didn't succeed we will save are partial ring results.
		if (  !success  ) {
		  // On failure the partial rings are kept and nRings is above zero. A later call therefore
		  // returns true at the top without trying again.
		  return success ;	
		}

		// Find the ring with with the most area - the outer ring.
		largest_area = 0.0 ;
		largest_ring = -1 ;
		LorlaRel.RTL.__Global.SetLength( ref areas, this.nRings ) ;
		// This is the shoelace formula. Its sign gives orientation: positive for counterclockwise
		// with Y up. For the closed square (0,0),(1,0),(1,1),(0,1),(0,0) the sums are 2 and 0, so
		// the area is 1.
		for ( i = 0; i < this.nRings; i++ ) { 
		   area = 0.0 ;                 
		   right_x = 0.0 ;             
		   right_y = 0.0 ;             

		  if ( i == this.nRings-1 ) { 
			// The last ring runs to nVertices, because there is no next start to subtract from.
			end = this.nVertices - this.arRingStart[i] ;
		  } 
		  else { 
			end = this.arRingStart[i+1] - this.arRingStart[i] ;
		  }

		  // j stops at the second-to-last vertex so that j+1 stays inside this ring. A closed ring
		  // repeats its first vertex, so the closing segment is still counted.
		  for ( j=this.arRingStart[i]; j <= this.arRingStart[i] + end-2; j++ ) { 
			right_x += arX[j] * arY[j+1] ;
			right_y += arY[j] * arX[j+ 1] ;
		  }
		  areas[i] = (right_x - right_y) / 2.0 ;

		  if (  LorlaRel.RTL.__Global.Abs(areas[i])  > largest_area ) { 
			largest_area = LorlaRel.RTL.__Global.Abs(areas[i]) ;
			largest_ring = i ;
		  }
  
		}

		// The vertex and ring-start data are copied first, because the code below rewrites
		// arX/arY/arZ and arRingStart in place.
		x = LorlaRel.RTL.__Global.Copy( arX, 0, arX != null ? arX.Length : 0 )  ;
		y = LorlaRel.RTL.__Global.Copy( arY, 0, arY != null ? arY.Length : 0 )  ;
		z = LorlaRel.RTL.__Global.Copy( arZ, 0, arZ != null ? arZ.Length : 0 )  ;

		LorlaRel.RTL.__Global.SetLength( ref edge_order, this.arRingStart != null ? this.arRingStart.Length : 0 ) ;

		for ( i = 0; i < ( this.arRingStart != null ? this.arRingStart.Length : 0 ); i++ ) { 
		  edge_order[i] = this.arRingStart[i] ;
		}

		ringt_beg = this.nVertices; ringt_count = this.nRings ;
		// The arrays are trimmed to the vertices actually written, which drops the unused tail of
		// the upper-bound allocation.
		LorlaRel.RTL.__Global.SetLength( ref this.arX, this.nVertices ) ;
		LorlaRel.RTL.__Global.SetLength( ref this.arY, this.nVertices ) ;
		LorlaRel.RTL.__Global.SetLength( ref this.arZ, this.nVertices ) ;
		LorlaRel.RTL.__Global.SetLength( ref this.arRingStart, ringt_count ) ;

		// add the longest ring first.
		this.nVertices = 0;
		this.nRings = 0;
		// The largest ring is written first as the outer boundary. If its area is negative it is
		// reversed, so the outer ring always ends with positive area.
		if (  largest_ring == ringt_count-1  ) { 
		  end = ringt_beg - edge_order[ largest_ring ] ;
		} 
		else { 
		  end = edge_order[ largest_ring + 1 ] - edge_order[ largest_ring ] ;
		}
		this.arRingStart[ this.nRings ] = 0; 
		this.nRings++ ;
		addRingVertices( end, x, y, z, edge_order[ largest_ring ], areas[ largest_ring ] < 0.0, false ) ;
		// Move over rings and reverse them as need be.
		for ( i = 0; i < ringt_count; i++ ) { 
		  if ( i == largest_ring ) 
			continue;

		  if ( i == ringt_count-1 ) { 
			end = ringt_beg - edge_order[i];
		  }
		  else {
			end = edge_order[ i + 1 ] - edge_order[ i ];
		  }

		  this.arRingStart[ nRings ] = nVertices; 
		  this.nRings++; 
		  // Every other ring is reversed when its area is positive, so inner rings end with the
		  // opposite orientation to the outer ring.
		  addRingVertices( end, x, y, z, edge_order[ i ], areas[i] > 0.0, false ) ;
		}

		// The edges are released once the vertices are copied, so the polygon no longer depends on
		// the line objects.
		this.papoEdges = null ;
		this.nEdges = 0 ;

		return true ;
	  }


	};

	/// <summary>
	/// SDTS polygon data reader.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	public class DRAROVEL_SDTSPolygonReader : DRAROVEL_SDTSIndexedReader 
	{
	  private  bool bResolved;

	  /// <summary>
	  /// Destructor.
	  /// </summary>
	  protected override void doDestroy()                     
	  {                                                       
		  
		base.doDestroy();
	  }


	  /// <summary>
	  /// Constructor.
	  /// </summary>
	  public DRAROVEL_SDTSPolygonReader()
		: base()
	  {
		
		// setup scalars and constants
		// setup on when constructor is called
		this.bResolved = false ;
	  }


	  /// <summary>
	  /// Open a specific file.
	  /// </summary>
	  /// <param name="_filename">
	  /// name of file</param>
	  /// <returns>
	  /// true if success</returns>
	  public bool Open(string _filename)
	  {
		 bool result = oDDFModule.Open(_filename) ;
		 return result;
	  }

	  /// <summary>
	  /// Read next polygon layer record.
	  /// </summary>
	  /// <returns>
	  /// Next polygon layer feature record or null if EOF is encountered</returns>
	  public DRAROVEL_SDTSRawPolygon GetNextPolygon()
	  {
		DRAROVEL_DDFRecord record;
		DRAROVEL_SDTSRawPolygon polygon ;
		DRAROVEL_SDTSRawPolygon result = null;

		// attempt to read record
		if ( oDDFModule.FP == null ) 
		  return  result ;

		record = oDDFModule.ReadRecord();
		if ( record == null )  
		  return  result ;

		// perform translation
		polygon = new DRAROVEL_SDTSRawPolygon();
		if( polygon.Read(record)  ) {
		   result = polygon ;
		} else {
		   object polygonTmp = polygon;
		   __Global.FreeObject( ref polygonTmp );
		   polygon = (LorlaRel.NDK.DRAROVEL_SDTSRawPolygon)polygonTmp;
		}

		return  result ;
	  }

	  /// <summary>
	  /// Flush memory associated with features.
	  /// </summary>
	  public void Close()
	  {
	  }

	  /// <summary>
	  /// Read next raw feature from layer. 
	  /// </summary>
	  /// <returns>
	  /// Feature read or null. 
	  /// </returns>
	  public override DRAROVEL_SDTSFeature GetNextRawFeature()
	  {
		DRAROVEL_SDTSFeature result = GetNextPolygon() ;
		return result;
	  }

	  /// <summary>
	  /// Assemble rings on all the features in all the polygon layers.
	  /// </summary>
	  /// <param name="_transfer">
	  /// file of polygons</param>
	  public void AssembleRings(DRAROVEL_SDTSTransfer _transfer)
	  {
		// rings are assembled only once
		if (  this.bResolved  )  {
		  return ;
		}
		// The flag is set before the work starts, so a second call returns at once even if this
		// one is interrupted.
		this.bResolved = true ;

		// loop over all line layers
		int i, numi ;
		DRAROVEL_SDTSFeature _feature ;
		LorlaRel.NDK.DRAROVEL_SDTSLineReader lineReader;
		LorlaRel.NDK.DRAROVEL_SDTSRawPolygon poly ;

		for ( i=0, numi = _transfer.LayerCount-1; i <= numi; i++ )  { 
		  if (  _transfer.GetLayerType( i ) != DRAROVEL_SDTSLayerType.LT_LINE  ) 
			continue ;

		  lineReader = _transfer.GetLayerIndexedReader(i) as LorlaRel.NDK.DRAROVEL_SDTSLineReader;
		  if ( lineReader  == null ) { 
			continue ;
		  }

		  // Edges must be attached to their polygons from every line layer before any polygon
		  // assembles its rings. Each line reader is rewound afterwards so it can be read again
		  // from the beginning.
		  lineReader.AttachToPolygons( _transfer ) ;
		  lineReader.Rewind();
		}

		// Assemble the rings for all polygons of all layers.
		this.Rewind();

		_feature = this.GetNextFeature();
		while(  _feature != null )  { 
		  // Every feature from this reader is treated as a raw polygon.
		  poly =  _feature as LorlaRel.NDK.DRAROVEL_SDTSRawPolygon;
		  poly.AssembleRings(); 

		  _feature = this.GetNextFeature();
		}
		this.Rewind();

	  }

	};

}
#pragma warning restore 4014, 162, 219, 414, 1570, 1587, 1591, 1592, 1998, 0109, 1573, 1712, 169, 618, 649, 108, 109, 114, 628, 1634, 1591
//==================================== END =====================================
