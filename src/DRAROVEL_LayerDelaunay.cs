/*
 * Builds a triangulated surface from another vector layer and answers height queries on it. The
 * helper held in FTriangulation fills a list of triangle triples. ImportLayer turns each triple
 * into a three-point polygon with ID1–ID3 fields and then discards the list, while
 * PrepareAltitudeData keeps the list, sorts it and sets the layer extent from it. PointAltitude
 * searches the kept list first and falls back to the layer's own polygons; both paths use did_it
 * to test the point and interpolate a height from the triangle's plane. doDestroy releases any
 * triples still held, and MetaClass supplies a shared descriptor that can create new instances.
 */
using System;

using LorlaRel.NDK;

namespace LorlaRel.NDK
{
  public class DRAROVEL_LayerDelaunay : DRAROVEL_LayerVector
  {
    /// <summary>
    /// Held as object and cast to T_Triangulation at every use. Its triplesLst is non-null only
    /// between PrepareAltitudeData and destruction, and PointAltitude uses that to choose its
    /// search path.
    /// </summary>
    private object FTriangulation;

    #region Constructors

    /// <inheritdoc/>
    public DRAROVEL_LayerDelaunay() : base()
    {
      // Dimension starts as unknown, so PointAltitude returns -99999 until the dimension becomes
      // XYZ or XYZM.
      FTriangulation = new T_Triangulation();
      ( FTriangulation as T_Triangulation ).dimension = DRAROVEL_DimensionType.gisDimensionTypeUnknown;
    }

    /// <inheritdoc/>
    override protected void doDestroy()
    {
      T_Triangulation t;
      int i;

      t = FTriangulation as T_Triangulation;

      // The list is null after ImportLayer or when nothing was prepared, so only a list kept by
      // PrepareAltitudeData reaches this loop.
      if ( t.triplesLst != null )
      {
        for ( i = t.triplesLst.Count-1; i >= 0; i-- )
          __Global.FreeObjectNotNil( t.triplesLst[i] as T_Triple ) ;
        // FreeObject takes a ref object, so the list goes through a local and whatever comes back
        // is stored in the field again.
        object o1 = t.triplesLst;
        __Global.FreeObject( ref o1 );
        t.triplesLst = (DRAROVEL_List)o1;
      }
      __Global.FreeObjectNotNil( FTriangulation as T_Triangulation ) ;

      // Base cleanup runs last, after the triangulation this class owns has been released.
      base.doDestroy();
    }
    #endregion

    #region Overwritten methods

    /// <inheritdoc/>
    public override void ImportLayer( DRAROVEL_LayerVector _layer,
                                        DRAROVEL_Extent    _extent,
                                        DRAROVEL_ShapeType _type,
                                        String         _scope,
                                        bool           _truncated
                                       )
    {
      T_Triangulation t;
      DRAROVEL_ShapePolygon shp;
      int i;

      t = FTriangulation as T_Triangulation;

      // Triples are produced only when triangulate is set before prepareDataForImport runs.
      t.triangulate = true;

      t.triplesLst = new DRAROVEL_List();
      t.prepareDataForImport( _layer, _extent, _type, _scope,
                              _truncated
                             );

      // If no triangles result, no fields or shapes are added and the empty list is released.
      if ( t.triplesLst.Count == 0 )
      {
        object o1 = t.triplesLst;
        __Global.FreeObject( ref o1 );
        t.triplesLst = (DRAROVEL_List)o1;
        t.triplesLst = null;
        return ;
      }

      t.freeData();

      // add default fields
      AddField( "ID1" , DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 ) ;
      AddField( "ID2" , DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 ) ;
      AddField( "ID3" , DRAROVEL_FieldType.gisFieldTypeNumber, 10, 0 ) ;

      // One polygon object is reused for every triangle. Reset clears it before each triangle, and
      // AddToLayer stores it in the layer.
      shp = new DRAROVEL_ShapePolygon( null, null, false, 0, this, t.dimension );
      // Walks the list backwards, so triangles are added in reverse list order. Each triple is
      // freed as soon as its polygon is added.
      for ( i = t.triplesLst.Count-1; i >= 0; i-- )
      {
        shp.Reset();
        // ensure that extent will be calculated
        shp.Lock( DRAROVEL_Lock.gisLockExtent );
        shp.AddPart();

        shp.AddPoint3D( (t.triplesLst[i] as T_Triple).t );
        shp.AddPoint3D( (t.triplesLst[i] as T_Triple).r );
        shp.AddPoint3D( (t.triplesLst[i] as T_Triple).b );
        shp.SetField( "ID1", (t.triplesLst[i] as T_Triple).t_src_id ) ;
        shp.SetField( "ID2", (t.triplesLst[i] as T_Triple).r_src_id ) ;
        shp.SetField( "ID3", (t.triplesLst[i] as T_Triple).b_src_id ) ;
        __Global.FreeObjectNotNil( t.triplesLst[i] as T_Triple ) ;
        shp.Unlock(); ;
        shp.AddToLayer();
      }

      object o2 = shp;
      __Global.FreeObject( ref o2 ); ;

      shp = (DRAROVEL_ShapePolygon)o2;

      // The list is dropped here, so after an import PointAltitude searches the layer's polygons
      // and not the triples.
      object o3 = t.triplesLst;
      __Global.FreeObject( ref o3 );
      t.triplesLst = (DRAROVEL_List)o3;
      t.triplesLst = null;
    }

    /// <inheritdoc/>
    public override DRAROVEL_LayerAbstract.MetaClass GetMetaClass()
    {
      return DRAROVEL_LayerDelaunay.MetaClass.fInstance ;
    }

    #endregion

    #region Functions

    /// <summary>
    /// Prepare altitude data.
    /// </summary>
    /// <param name="_layer">
    /// layer from which altitude data will be taken
    /// </param>
    /// <param name="_extent">
    /// for which extent relief will be prepared; if GisNoWorld
    /// whole layer's extent will be jused
    /// </param>
    /// <param name="_type">
    /// import only of specified type (gisShapeTypeUnknown) means no limitation
    /// </param>
    /// <param name="_scope">
    /// import only shapes which meet supplied expression
    /// </param>
    /// <param name="_truncated">
    /// if True, each polygon will have only one ring; if layer has only PointZ
    /// shapes, the smallest, convex area polygon is built; default False
    /// </param>
    public void PrepareAltitudeData( DRAROVEL_LayerVector _layer,
                                       DRAROVEL_Extent    _extent,
                                       DRAROVEL_ShapeType _type,
                                       String         _scope,
                                       bool           _truncated
                                      )
    {
      T_Triangulation t;

      // A null layer also fails this test, so nothing is prepared.
      if ( !( _layer is DRAROVEL_LayerVector ) )
        return;

      t = FTriangulation as T_Triangulation;

      t.triangulate = true;

      t.triplesLst = new DRAROVEL_List();
      t.prepareDataForImport( _layer as DRAROVEL_LayerVector,
                              _extent,
                              _type,
                              _scope,
                              _truncated
                             );

      if ( t.triplesLst == null )
        return;

      t.freeData();
      // PointAltitude's halving search compares the point's Y with each triple's t.Y, so it
      // depends on the order TriplesCompare gives.
      t.triplesLst.Sort( __Global.TriplesCompare );

      // Start at ±3.4e38 so that the first triple replaces every bound. With an empty list the
      // extent stays inverted, with XMin above XMax.
      FExtent.XMin =  3.4e+038;
      FExtent.XMax = -3.4e+038;
      FExtent.YMin =  3.4e+038;
      FExtent.YMax = -3.4e+038;

      // YMax is taken only from t and YMin only from b and r, while X bounds come from all three
      // vertices.
      for ( int i = 0 ; i < t.triplesLst.Count ; i ++ )
      {
        if ( ( t.triplesLst[i] as T_Triple ).t.Y > FExtent.YMax )
          FExtent.YMax = ( t.triplesLst[i] as T_Triple ).t.Y ;
        if ( ( t.triplesLst[i] as T_Triple ).t.X > FExtent.XMax )
          FExtent.XMax = ( t.triplesLst[i] as T_Triple ).t.X ;
        if ( ( t.triplesLst[i] as T_Triple ).t.X < FExtent.XMin )
          FExtent.XMin = ( t.triplesLst[i] as T_Triple ).t.X ;
        if ( ( t.triplesLst[i] as T_Triple ).b.Y < FExtent.YMin )
          FExtent.YMin = ( t.triplesLst[i] as T_Triple ).b.Y ;
        if ( ( t.triplesLst[i] as T_Triple ).b.X > FExtent.XMax )
          FExtent.XMax = ( t.triplesLst[i] as T_Triple ).b.X ;
        if ( ( t.triplesLst[i] as T_Triple ).b.X < FExtent.XMin )
          FExtent.XMin = ( t.triplesLst[i] as T_Triple ).b.X ;
        if ( ( t.triplesLst[i] as T_Triple ).r.Y < FExtent.YMin )
          FExtent.YMin = ( t.triplesLst[i] as T_Triple ).r.Y ;
        if ( ( t.triplesLst[i] as T_Triple ).r.X > FExtent.XMax )
          FExtent.XMax = ( t.triplesLst[i] as T_Triple ).r.X ;
        if ( ( t.triplesLst[i] as T_Triple ).r.X < FExtent.XMin )
          FExtent.XMin = ( t.triplesLst[i] as T_Triple ).r.X ;
      }
    }

    /// <summary>
    /// Reports height value for specific 2D point in a current layer extent
    /// of a 2.5D layer. Parameter _pt defines a location of a specific point
    /// in a layer extent (result of the function will be -99999f (not a number).
    /// Returns height value of the point coordinates.
    /// </summary>
    /// <param name="_pt">
    /// X, Y coordinate of a point in a layer coordinate system
    /// </param>
    /// <returns>
    /// Reports height value for specific 2D point in a current layer extent
    /// of a 2.5D layer.
    /// </returns>
    public float PointAltitude( DRAROVEL_Point _pt )
    {
      // These doubles are scratch space that did_it overwrites on each call. Their values carry no
      // meaning between calls.
      double a2=0, b2=0, c2=0, d2=0, det=0, x_max=0, x_min=0;
      DRAROVEL_Point3D[] pts3d;
      float res ;
      double ftemp = 0 ;
      double w, h ;
      DRAROVEL_Extent ttExtent = new DRAROVEL_Extent() ;
      int i, iprom,ideb, ifin;

      T_Triangulation t;
      T_Triple trp;

      pts3d= new DRAROVEL_Point3D[4];
      res = -99999;

      if (( FTriangulation as T_Triangulation ).dimension != DRAROVEL_DimensionType.gisDimensionTypeXYZ &
          ( FTriangulation as T_Triangulation ).dimension != DRAROVEL_DimensionType.gisDimensionTypeXYZM
          )
        return res ;

      t = FTriangulation as T_Triangulation;

      if ( t.triplesLst != null )
      {
        // A point outside the extent returns -99999 without searching.
        if ( ( _pt.X < Extent.XMin  ) ||
             ( _pt.X > Extent.XMax  ) ||
             ( _pt.Y < Extent.YMin  ) ||
             ( _pt.Y > Extent.YMax  )) return res ;

        // Halves the range [ideb, ifin) by comparing _pt.Y with t.Y. For example, with 8 triples
        // and _pt.Y not above t.Y of item 4, ifin becomes 4 and iprom becomes 2. The search stops
        // when ideb meets iprom.
        ifin = t.triplesLst.Count; ideb = 0;
        iprom = ifin/2;
        do
        {
          trp = t.triplesLst[iprom] as T_Triple;
          if (_pt.Y > trp.t.Y) {
            if(ideb==iprom) break;
            ideb = iprom;
            iprom = ideb+(ifin-ideb)/2;
          } else {
            ifin=iprom;
            iprom = ideb+(ifin-ideb)/2;
            if(ideb==iprom)break;
          }
        } while(true);

        // Scans from the search point to the end of the list without stopping early. It skips
        // triples whose t lies below the point or whose b and r both lie above it, and then
        // applies an X-range test built from all three vertices.
        for ( i = iprom; i < t.triplesLst.Count ; i ++ )
        {
          trp = t.triplesLst[i] as T_Triple ;
          if (_pt.Y > trp.t.Y) continue;
          if ((_pt.Y < trp.b.Y) && (_pt.Y < trp.r.Y)) continue;

          if (trp.b.X < trp.t.X ){
            x_min=trp.b.X;
            x_max=trp.t.X;
          } else {
            x_min=trp.t.X;
            x_max=trp.b.X;
          }

          if (x_min > trp.r.X) x_min = trp.r.X ;
          else if (x_max < trp.r.X) x_max = trp.r.X ;

          if ((_pt.X < x_min) || (_pt.X > x_max)) continue;

          pts3d[0] = trp.t;
          pts3d[1] = trp.r;
          pts3d[2] = trp.b;
          // Repeating the first vertex closes the ring, so did_it's edge loop can read vertex i+1
          // for i = 2.
          pts3d[3] = pts3d[0];

          if ( did_it( ref res, pts3d, _pt, ref det, ref a2, ref b2, ref d2,
                       ref c2, ref ftemp
                      ) ) return res;
        }
      }

      if ( Items == null )
        return res ;

      if ( Items.Count == 0 )
        return res ;

      if ( ( _pt.X < Extent.XMin  ) ||
           ( _pt.X > Extent.XMax  ) ||
           ( _pt.Y < Extent.YMin  ) ||
           ( _pt.Y > Extent.YMax  )) return res ;

      // The search box is sized from the average spacing of the items. For example, a width of
      // 1000 with 100 items gives w = 10, which makes a box 20 wide centred on the point.
      w = ( Extent.XMax - Extent.XMin ) / Items.Count ;
      h = ( Extent.YMax - Extent.YMin ) / Items.Count ;

      ttExtent.XMin = _pt.X - w ;
      ttExtent.XMax = _pt.X + w ;
      ttExtent.YMin = _pt.Y - h ;
      ttExtent.YMax = _pt.Y + h ;

      DRAROVEL_Shape shp = FindFirst( ttExtent );

      while ( shp != null )
      {
        if ( ( _pt.X <= shp.Extent.XMax) && ( _pt.X >= shp.Extent.XMin ) &&
             ( _pt.Y <= shp.Extent.YMax) && ( _pt.Y >= shp.Extent.YMin )
        )
        {
          // Only the first three points of part 0 are used, which matches the triangles that
          // ImportLayer writes.
          pts3d[0] = shp.GetPoint3D( 0, 0 );
          pts3d[1] = shp.GetPoint3D( 0, 1 );
          pts3d[2] = shp.GetPoint3D( 0, 2 );
          pts3d[3] = pts3d[0];

          if ( did_it( ref res, pts3d, _pt, ref det, ref a2, ref b2, ref d2,
                       ref c2, ref ftemp
                      ) ) return res;
        }

        shp = FindNext();
      }

      return res ;
    }

    /// <summary>
    /// Returns true and sets _res when _pabs lies inside or on the triangle in _vert[0..2], where
    /// _vert[3] repeats _vert[0].
    /// </summary>
    private bool did_it( ref float  _res,
                         DRAROVEL_Point3D[] _vert,
                         DRAROVEL_Point     _pabs,
                         ref double _det,
                         ref double _a2,
                         ref double _b2,
                         ref double _c2,
                         ref double _d2,
                         ref double _ftemp
                        )
    {
      bool supp = true ;
      int               i;

      for ( i = 0; i <3 ; i ++ )
      {
        // This is the cross product of the edge i→i+1 and the vector from vertex i to the point; a
        // positive value rejects the point. For example, with t=(0,1), r=(1,0), b=(0,0) and the
        // point (0.2,0.2), the edges give -0.6, -0.2 and -0.2, so the point is accepted.
        _d2 = ( ( ( _vert    [ i + 1 ] ).X - ( _vert    [ i ] ).X ) * ( _pabs.Y -
                ( _vert[ i ] ).Y ) ) - ( ( _pabs.X - ( _vert[ i ] ).X ) *
                ( ( _vert[ i + 1 ] ).Y - ( _vert[ i ] ).Y ) );

        // Zero means the point is on this edge's line, so this edge does not reject it and the
        // remaining edges are still checked.
        if (_d2 == 0) continue; //point on segment line

        if (_d2 > 0) {
          supp = false ;
          break; // not in this triangle
        }
      }

      if (!supp) return ( supp ) ;

      // Fits the plane z = _a2 + _d2·x + _b2·y. If the first edge has no X change, the solve moves
      // to vertices 1, 2 and 3 so it never divides by that zero _c2.
      _c2 = ( _vert[ 1 ] ).X - ( _vert[ 0 ] ).X ;

      if ( _c2 != 0 )
      {
        _d2 = ( ( ( _vert[ 2 ] ).Y - ( _vert[ 1 ] ).Y ) * ( ( _vert[ 1 ] ).X -
                ( _vert[ 0 ] ).X ) ) - ( ( ( _vert[ 1 ] ).Y - ( _vert[ 0 ] ).Y ) *
                ( ( _vert[ 2 ] ).X - ( _vert[ 1 ] ).X ) );
        _det = ( ( ( _vert[ 2 ] ).Z - ( _vert[ 1 ] ).Z ) *( ( _vert[1] ).X -
                 ( _vert[ 0 ] ).X ) ) - ( ( ( _vert[ 1 ] ).Z - ( _vert[ 0 ] ).Z ) *
                 ( ( _vert[ 2 ] ).X - ( _vert[ 1 ] ).X ) );
        // Worked case: with (0,1,2), (1,0,1) and (0,0,0), the temporary _d2 is -1 and _det is -2,
        // giving _b2 = 2. The next line then gives _d2 = 1 and _a2 = 0, so z = x + 2y.
        _b2 = _det / _d2;
        _d2 = ( ( ( _vert[ 1 ] ).Z - ( _vert[ 0 ] ).Z ) - ( _b2 * ( ( _vert[ 1 ] ).Y -
                ( _vert[ 0 ] ).Y ) ) ) / _c2;
        _a2 = ( ( _vert[ 0 ] ).Z ) - ( _d2 * ( _vert[ 0 ] ).X ) - ( _b2 *
                ( _vert[ 0 ] ).Y );
      }
      else
      {
        _c2 = ( _vert[ 2 ] ).X - ( _vert[ 1 ] ).X ;
        _d2 = ( ( ( _vert[ 3 ] ).Y - ( _vert[ 2 ] ).Y ) * ( ( _vert[ 2 ] ).X -
                ( _vert[ 1 ] ).X ) ) - ( ( ( _vert[ 2 ] ).Y - ( _vert[ 1 ] ).Y ) *
                ( ( _vert[ 3 ] ).X - ( _vert[ 2 ] ).X ) );
        _det = ( ( ( _vert[ 3 ] ).Z - ( _vert[ 2 ] ).Z ) * ( ( _vert[ 2 ] ).X -
                 ( _vert[ 1 ] ).X ) ) - ( ( ( _vert[ 2 ] ).Z - ( _vert[ 1 ] ).Z ) *
                 ( ( _vert[ 3 ] ).X - ( _vert[ 2 ] ).X ) );
        _b2 = _det / _d2;
        _d2 = ( ( ( _vert[ 2 ] ).Z  - ( _vert[ 1 ] ).Z ) - ( _b2 *
                ( ( _vert[ 2 ] ).Y - ( _vert[ 1 ] ).Y ) ) ) / _c2;
        _a2 = ( _vert[ 1 ] ).Z - ( _d2 * ( _vert[1] ).X ) -
              ( _b2 * ( _vert[ 1 ] ).Y );
      }

      // Evaluates the plane at the query point. For the worked plane, the point (0.2,0.2) gives
      // 0.6.
      _ftemp = ( _d2 * _pabs.X ) + ( _b2 * _pabs.Y ) + _a2 ;
      _res = (float)_ftemp ;

      return ( supp );

    } /* did_it */
    #endregion

    #region MetaFactory
    /// <inheritdoc /> 
    public new class MetaClass : DRAROVEL_LayerVector.MetaClass
    {
      /// <summary>
      /// Created once in the static constructor and returned by both Instance and GetMetaClass.
      /// </summary>
      internal static readonly MetaClass fInstance ;
      /// <inheritdoc />
      static MetaClass()
      {
        fInstance = new MetaClass();
      }
      /// <inheritdoc />
      public static  MetaClass Instance { get { return fInstance; } }
      /// <inheritdoc />
      public override Type    ActualType { get { return typeof( DRAROVEL_LayerDelaunay ); } }
      /// <inheritdoc />
      public override Object  @new()
      {
        return new DRAROVEL_LayerDelaunay() ;
      }
    }
    #endregion

  } // DRAROVEL_LayerDelaunay
} // namespace LorlaRel.NDK
