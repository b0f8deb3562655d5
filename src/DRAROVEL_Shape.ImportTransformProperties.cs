namespace LorlaRel.NDK {
  #region DRAROVEL_Shape

  using System;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;

  using LorlaRel.RTL;
  using LorlaRel.NDK;
  #if !PCL
  #endif
  /// <summary>
  ///   Class representing a vector object in the GIS system.
  /// </summary>
  public abstract partial class DRAROVEL_Shape
         : DRAROVEL_ShapeAbstract
  {

    #region Public methods

    /// <summary>
    ///   Topological intersection.
    /// </summary>
    /// <param name="_shape">
    ///   shape with whih operation is performed
    /// </param>
    /// <param name="_returnnewobj">
    ///   if true, then new object is returned as a result of operation;
    /// </param>
    /// <returns>
    ///   Intersected polygon. Null if fail.
    /// </returns>
    public DRAROVEL_Shape Intersection( DRAROVEL_Shape _shape, bool _returnnewobj )
    {
      var top = new DRAROVEL_Topology();
      DRAROVEL_Shape res = null;
      try
      {
        res = top.Combine( this, _shape, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeIntersection );
      }
      finally
      {
        object objTop = top ;
        __Global.FreeObject( ref objTop );
        if( !_returnnewobj )
        {
          if( res != null )
          {
            CopyGeometry( res );
            object objRes = res ;
            __Global.FreeObject( ref objRes );
          }
          else
            Reset();
          res = this;
        }
      }
      return res ;
    }

    /// <summary>
    ///   Topological difference.
    /// </summary>
    /// <param name="_shape">
    ///   Shape with whih operation is performed.
    /// </param>
    /// <returns>
    ///   Subtracted polygon. Null if fail.
    /// </returns>
    public DRAROVEL_Shape Difference(
       DRAROVEL_Shape _shape
     )
    {
      return Difference( _shape, true );
    }

    /// <summary>
    ///   Topological difference.
    /// </summary>
    /// <param name="_shape">
    ///   shape with whih operation is performed
    /// </param>
    /// <param name="_returnnewobj">
    ///   if true, then new object is returned as a result of operation;
    /// </param>
    /// <returns>
    ///   Subtracted polygon. Null if fail.
    /// </returns>
    public DRAROVEL_Shape Difference(
       DRAROVEL_Shape _shape,
       bool       _returnnewobj
     )
    {
      var top = new DRAROVEL_Topology();
      DRAROVEL_Shape res = null;
      try
      {
        res = top.Combine( this, _shape, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeDifference );
      }
      finally
      {
        object objTop = top ;
        __Global.FreeObject( ref objTop );
        if( !_returnnewobj )
        {
          if( res != null )
          {
            CopyGeometry( res );
            object objRes = res ;
            __Global.FreeObject( ref objRes );
          }
          else
            Reset();
          res = this;
        }
      }
      return res;
    }

    /// <summary>
    ///   Topological symmetrical difference.
    /// </summary>
    /// <param name="_shape">
    ///   shape with whih operation is performed
    /// </param>
    /// <returns>
    ///   Subtracted polygon. Null if fail.
    /// </returns>
    public DRAROVEL_Shape SymmetricalDifference(
       DRAROVEL_Shape _shape
     )
    {
      return SymmetricalDifference( _shape, true );
    }

    /// <summary>
    ///   Topological symmetrical difference.
    /// </summary>
    /// <param name="_shape">
    ///   shape with whih operation is performed
    /// </param>
    /// <param name="_returnnewobj">
    ///   if true, then shape is returned as a new object; modified as a result of operation otherwise;
    /// </param>
    /// <returns>
    ///   Subtracted polygon. Null if fail.
    /// </returns>
    public DRAROVEL_Shape SymmetricalDifference(
       DRAROVEL_Shape _shape,
       bool       _returnnewobj
     )
    {
      var top = new DRAROVEL_Topology();
      DRAROVEL_Shape res = null;
      try
      {
        res = top.Combine( this, _shape, DRAROVEL_TopologyCombineType.gisTopologyCombineTypeSymmetricalDifference );
      }
      finally
      {
        object objTop = top ;
        __Global.FreeObject( ref objTop );
        if( !_returnnewobj )
        {
          if( res != null )
          {
             CopyGeometry( res );
             object objRes = res ;
             __Global.FreeObject( ref objRes );
          }
          else
            Reset();
          res = this;
         }
      }
      return res;
    }

    /// <summary>
    ///   Create shape from EWKT (Extended Well-Known Text).
    /// </summary>
    /// <param name="_ewkt">
    ///   EWKT representation
    /// </param>
    /// <returns>
    ///   Newly created shape from EWKT or null if failed
    /// </returns>
    public virtual
    DRAROVEL_Shape  CreateFromEWKT(
      string _ewkt
    ) {
      return __Global
             .GisCreateShapeFromEWKT( _ewkt, null, null, false, -1,
                                      Layer // for coordinate system
                                    ) ;
    }


    /// <summary>
    ///   Create shape from EWKB (Extended Well-Known Binary).
    /// </summary>
    /// <param name="_ewkb">
    ///   EWKB representation
    /// </param>
    /// <returns>
    ///   Newly created shape from EWKB or null if failed
    /// </returns>
    public virtual
    DRAROVEL_Shape CreateFromEWKB(
      object _ewkb
    ) {
      return __Global
             .GisCreateShapeFromEWKB( _ewkb, null, null, false, -1,
                                      Layer // for coordinate system
                                    ) ;
    }

    /// <summary>
    ///   Create shape from WKT (Well-Known Text).
    /// </summary>
    /// <param name="_wkt">
    ///   WKT representation
    /// </param>
    /// <returns>
    ///   Newly created shape from WKT or null if failed
    /// </returns>
    public virtual
    DRAROVEL_Shape  CreateFromWKT(
      string _wkt
    ) {
      return __Global
             .GisCreateShapeFromWKT( _wkt, null, null, false, -1 ,
                                      Layer // for coordinate system
             ) ;
    }

    /// <summary>
    ///   Create shape from WKB (Well-Known Binary).
    /// </summary>
    /// <param name="_wkb">
    ///   WKB representation
    /// </param>
    /// <returns>
    ///   Newly created shape from WKB or null if failed
    /// </returns>
    public virtual
    DRAROVEL_Shape  CreateFromWKB(
      object _wkb
    ) {
      return __Global
             .GisCreateShapeFromWKB( _wkb, null, null, false, -1,
                                      Layer // for coordinate system
             ) ;
    }


    /// <summary>
    ///   Create shape from GDO.
    /// </summary>
    /// <param name="_gdo">
    ///   GDO representation
    /// </param>
    /// <returns>
    ///   Newly created shape from GDO or null if failed
    /// </returns>
    public virtual
    DRAROVEL_Shape  CreateFromGDO(
      object _gdo
    ) {
      return __Global
             .GisCreateShapeFromGDO( _gdo, null, null, false, -1,
                                      Layer // for coordinate system
              ) ;
    }

    /// <summary>
    ///   Create shape from JSON Shape file.
    /// </summary>
    /// <param name="_json">
    ///   JSON shape
    /// </param>
    /// <returns>
    ///   Newly created shape from JSON or null if failed
    /// </returns>
    public virtual
    DRAROVEL_Shape  CreateFromJSON(
      string _json
    ) {
      return __Global
             .GisCreateShapeFromJSON( _json, null, null, false, -1,
                                      Layer // for coordinate system
             ) ;
    }

    /// <summary>
    ///   Create shape from GML.
    /// </summary>
    /// <param name="_gml">
    ///   GML shape representation
    /// </param>
    /// <returns>
    ///   Newly created shape from GML or null if failed
    /// </returns>
    public virtual
    DRAROVEL_Shape  CreateFromGML(
      string _gml
    ) {
      return __Global
             .GisCreateShapeFromGML( _gml, null, null, false, -1,
                                     Layer // for coordinate system
             ) ;
    }


    /// <summary>
    ///   Import shape from EWKT (Extended Well-Known Text).
    /// </summary>
    /// <param name="_ewkt">
    ///   EWKT representation.
    /// </param>
    public virtual
    void ImportFromEWKT(
      string _ewkt
    )
    {
      DRAROVEL_Shape shp = CreateFromEWKT( _ewkt ) ;
      if( shp == null )
        return ;
      shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      int npart, npt, sz ;
      if( FShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon )
        sz = 2 ;
      else
        sz = 1 ;

      try
      {
        Reset() ;
        if( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
        {
          Recreate( shp, null, false, this.Uid, this.Layer, this.Dimension );
        }
        else if( __Global.IsSameType( shp, this ) )
        {
          for( npart = 0 ; npart <= shp.GetNumParts()-1 ; npart++ )
          {
            AddPart() ;
            for( npt = 0 ; npt <= shp.GetPartSize(npart) - sz ; npt++ )
            {
              if( FShape3D )
                AddPointUnconditional3D( shp.GetPoint3D(npart, npt) ) ;
              else
                AddPointUnconditional( shp.GetPoint(npart, npt) ) ;
            }
          }
        }
      }
      finally
      {
        shp.Unlock() ;
        object obj = shp ;
        __Global.FreeObject( ref obj );
      }
    }

    /// <summary>
    ///   Import shape from EWKB (Extended Well-Known Binary).
    /// </summary>
    /// <param name="_ewkb">
    ///   EWKB representation
    /// </param>
    public virtual
    void ImportFromEWKB(
      ref object _ewkb
    )
    {
      DRAROVEL_Shape shp = CreateFromEWKB( _ewkb ) ;
      shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      Lock( DRAROVEL_Lock.gisLockProjection ) ;

      try
      {
        Reset();
        if( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
        {
          Recreate( shp, null, false, this.Uid, this.Layer, this.Dimension );
        }
        else if( __Global.IsSameType( shp, this ) )
        {
          for ( int npart = 0 ; npart <= shp.GetNumParts() - 1 ; npart++ )
          {
            AddPart();
            for ( int npt = 0 ; npt <= shp.GetPartSize( npart ) - 1 ; npt++ )
            {
              if ( FShape3D )
                AddPoint3D( shp.GetPoint3D( npart, npt ) );
              else
                AddPoint( shp.GetPoint( npart, npt ) );
            }
          }
        }
      }
      finally
      {
        shp.Unlock() ;
        object obj = shp ;
        __Global.FreeObject( ref obj );
        Unlock();
      }
    }


    /// <summary>
    ///   Import shape from WKT (Well-Known Text).
    /// </summary>
    /// <param name="_wkt">
    ///   WKT representation
    /// </param>
    public virtual
    void ImportFromWKT(
      string _wkt
    )
    {
      DRAROVEL_Shape shp = CreateFromWKT( _wkt ) ;
      if( shp == null )
        return ;
      shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      int npart, npt, sz ;

      if( FShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon )
        sz = 2 ;
      else
        sz = 1 ;

      try
      {
        Reset() ;
        if( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
        {
          Recreate( shp, null, false, this.Uid, this.Layer, this.Dimension );
        }
        else if( __Global.IsSameType( shp, this ) )
        {
          for( npart = 0 ; npart <= shp.GetNumParts()-1 ; npart++ )
          {
            AddPart() ;
            for( npt = 0 ; npt <= shp.GetPartSize(npart) - sz ; npt++ )
            {
              if( FShape3D )
                AddPointUnconditional3D( shp.GetPoint3D(npart, npt) ) ;
              else
                AddPointUnconditional( shp.GetPoint(npart, npt) ) ;
            }
          }
        }
      }
      finally
      {
        shp.Unlock() ;
        object obj = shp ;
        __Global.FreeObject( ref obj );
      }
    }

    /// <summary>
    ///   Import shape from WKB (Well-Known Binary).
    /// </summary>
    /// <param name="_wkb">
    ///   WKB representation
    /// </param>
    public virtual
    void ImportFromWKB(
      ref object _wkb
    )
    {
      DRAROVEL_Shape shp = CreateFromWKB( _wkb ) ;
      shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      Lock( DRAROVEL_Lock.gisLockProjection ) ;

      try
      {
        Reset();
        if( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
        {
          Recreate( shp, null, false, this.Uid, this.Layer, this.Dimension );
        }
        else if( __Global.IsSameType( shp, this ) )
        {
          for ( int npart = 0 ; npart <= shp.GetNumParts() - 1 ; npart++ )
          {
            AddPart();
            for ( int npt = 0 ; npt <= shp.GetPartSize( npart ) - 1 ; npt++ )
            {
              if ( FShape3D )
                AddPoint3D( shp.GetPoint3D( npart, npt ) );
              else
                AddPoint( shp.GetPoint( npart, npt ) );
            }
          }
        }
      }
      finally
      {
        shp.Unlock() ;
        object obj = shp ;
        __Global.FreeObject( ref obj );
        Unlock() ;
      }
    }


    /// <summary>
    ///   Import shape from GDO.
    /// </summary>
    /// <param name="_gdo">
    ///   GDO representation
    /// </param>
    public virtual
    void ImportFromGDO(
      ref object _gdo
    )
    {
      DRAROVEL_Shape shp = CreateFromGDO( _gdo ) ;
      shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      Lock( DRAROVEL_Lock.gisLockProjection ) ;

      try
      {
        Reset();
        if( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
        {
          Recreate( shp, null, false, this.Uid, this.Layer, this.Dimension );
        }
        else if( __Global.IsSameType( shp, this ) )
        {
          for ( int npart = 0 ; npart <= shp.GetNumParts() - 1 ; npart++ )
          {
            AddPart();
            for ( int npt = 0 ; npt <= shp.GetPartSize( npart ) - 1 ; npt++ )
            {
              if ( FShape3D )
                AddPoint3D( shp.GetPoint3D( npart, npt ) );
              else
                AddPoint( shp.GetPoint( npart, npt ) );
            }
          }
        }
      }
      finally
      {
        shp.Unlock() ;
        object obj = shp ;
        __Global.FreeObject( ref obj );
        Unlock() ;
      }
    }

    /// <summary>
    ///   Import shape from VAR.
    /// </summary>
    /// <param name="_var">
    ///   Binary variant array representation
    /// </param>
    public virtual
    void ImportFromVAR(
      ref object _var
    )
    {
      byte[] b = _var as byte[];
      int len = 0;
      DRAROVEL_Bytes var= new DRAROVEL_Bytes(b, len);
      try
      {
        Recreate(null, var, false, this.Uid, this.Layer, this.Dimension);
      }
      finally
      {
        object obj = var ;
        __Global.FreeObject( ref obj );
      }
    }

    /// <summary>
    ///   Import shape from JSON.
    /// </summary>
    /// <param name="_json">
    ///   JSON representation
    /// </param>
    public virtual
    void ImportFromJSON(
      string _json
    ) {
      DRAROVEL_Shape shp = CreateFromJSON( _json ) ;
      shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;

      try
      {
        Reset();
        if ( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
        {
          Recreate( shp, null, false, this.Uid, this.Layer, this.Dimension );
        }
        else if ( __Global.IsSameType( shp, this ) )
        {
          for ( int npart = 0 ; npart <= shp.GetNumParts() - 1 ; npart++ )
          {
            AddPart();
            for ( int npt = 0 ; npt <= shp.GetPartSize( npart ) - 1 ; npt++ )
            {
              if ( FShape3D )
                AddPointUnconditional3D( shp.GetPoint3D( npart, npt ) );
              else
                AddPointUnconditional( shp.GetPoint( npart, npt ) );
            }
          }
        }
      }
      finally
      {
        shp.Unlock() ;
        object obj = shp ;
        __Global.FreeObject( ref obj );
      }
    }

    /// <summary>
    ///   Import shape from GML.
    /// </summary>
    /// <param name="_gml">
    ///   GML shape representation.
    /// </param>
    public virtual
    void ImportFromGML(
      string _gml
    ) {
      DRAROVEL_Shape shp = CreateFromGML( _gml ) ;
      shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;

      try
      {
        Reset();
        if ( FShapeType == DRAROVEL_ShapeType.gisShapeTypeArc )
        {
          Recreate( shp, null, false, this.Uid, this.Layer, this.Dimension );
        }
        else if ( __Global.IsSameType( shp, this ) )
        {
          for ( int npart = 0 ; npart <= shp.GetNumParts() - 1 ; npart++ )
          {
            AddPart();
            for ( int npt = 0 ; npt <= shp.GetPartSize( npart ) - 1 ; npt++ )
            {
              if ( FShape3D )
                AddPointUnconditional3D( shp.GetPoint3D( npart, npt ) );
              else
                AddPointUnconditional( shp.GetPoint( npart, npt ) );
            }
          }
        }
      }
      finally
      {
        shp.Unlock() ;
        object obj = shp ;
        __Global.FreeObject( ref obj );
      }
    }

    /// <summary>
    ///   Prepare shape contour based on Bitmap.
    /// </summary>
    /// <param name="_bmp">
    ///  bitmap source
    /// </param>
    /// <param name="_margin">
    ///  margin around shape contour
    /// </param>
    /// <returns>
    ///   Origin of a countour
    /// </returns>
    public virtual
    DRAROVEL_Point PrepareContour(
      Bitmap _bmp,
      int _margin
    )
    {
      DRAROVEL_Point p ;
      p.X = 0 ;
      p.Y = 0 ;
      return p ;
    }

    #endregion

    #region Transformations

    /// <summary>
    ///   Transform a shape using matrices.
    /// </summary>
    /// <param name="_origin">
    ///   shape origin point
    /// </param>
    /// <param name="_m11">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m12">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m13">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m21">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m22">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m23">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m31">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m32">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m33">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_dx">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_dy">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_dz">
    ///   value of a transformation matrix
    /// </param>
    /// <returns>
    ///   Transformed shape.
    /// </returns>
    public DRAROVEL_Shape Transform(
     DRAROVEL_Point3D _origin,
     double       _m11,
     double       _m12,
     double       _m13,
     double       _m21,
     double       _m22,
     double       _m23,
     double       _m31,
     double       _m32,
     double       _m33,
     double       _dx,
     double       _dy,
     double       _dz
    ) {
      return Transform( _origin, _m11, _m12, _m13, _m21, _m22, _m23, _m31, _m32, _m33,
                        _dx, _dy, _dz, true ) ;
    }

    /// <summary>
    ///   Transform a shape using matrices.
    /// </summary>
    /// <param name="_origin">
    ///   shape origin point
    /// </param>
    /// <param name="_m11">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m12">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m13">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m21">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m22">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m23">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m31">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m32">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_m33">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_dx">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_dy">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_dz">
    ///   value of a transformation matrix
    /// </param>
    /// <param name="_returnnewobj">
    ///   If true, then new object is returned as a result of operation;
    /// </param>
    /// <returns>
    ///   Transformed shape.
    /// </returns>
    public DRAROVEL_Shape Transform(
     DRAROVEL_Point3D _origin,
     double       _m11,
     double       _m12,
     double       _m13,
     double       _m21,
     double       _m22,
     double       _m23,
     double       _m31,
     double       _m32,
     double       _m33,
     double       _dx,
     double       _dy,
     double       _dz,
     bool         _returnnewobj
    ) {
      DRAROVEL_Shape res, outshape;
      int i, j;
      if ( _returnnewobj )
        outshape = CreateCopy();
      else
        outshape = MakeEditable();

      res = outshape.CreateCopy();
      try {
        outshape.Reset();
        outshape.Lock( DRAROVEL_Lock.gisLockExtent ) ;
        try {
          for ( i = 0 ; i <= res.GetNumParts() - 1 ; i++ )
          {
            outshape.AddPart();
            for ( j = 0 ; j <= res.GetPartSize( i )-1 ; j++ )
              outshape.AddPoint3D(
                 transformPoint3D(
                     res.GetPoint3D( i, j ), _origin,
                     _m11, _m21, _m31,
                     _dx, _m12, _m22,
                     _m32, _dy, _m13,
                     _m23, _m33, _dz ) ) ;
          }
        }
        finally {
          outshape.Unlock() ;
        }
      }
      finally {
        object obj = res ;
        __Global.FreeObject( ref obj );
      }
      return outshape ;
    }

    #endregion

    #region Stroking

    /// <summary>
    ///   Stroke arc up. Arc is an ellipse defined by major and minor axes.
    /// </summary>
    /// <param name="_radiusA">
    ///   major axis length
    /// </param>
    /// <param name="_radiusB">
    ///   minor axis length
    /// </param>
    /// <param name="_center">
    ///   center of ellipse
    /// </param>
    /// <param name="_start">
    ///   starting angle in radians
    /// </param>
    /// <param name="_stop">
    ///   ending angle in radians
    /// </param>
    /// <param name="_rotation">
    ///   angle of ellipse rotation in radians
    /// </param>
    public void StrokeArc(
      DRAROVEL_Point3D _center,
      double _radiusA,
      double _radiusB,
      double _start, double _stop,
      double _rotation
    ) {
      StrokeArc( _center, _radiusA, _radiusB, _start, _stop, _rotation,
                 360
                ) ;
    }

    /// <summary>
    ///   Stroke arc up. Arc is an ellipse defined by major and minor axes.
    /// </summary>
    /// <param name="_radiusA">
    ///   major axis length
    /// </param>
    /// <param name="_radiusB">
    ///   minor axis length
    /// </param>
    /// <param name="_center">
    ///   center of ellipse
    /// </param>
    /// <param name="_start">
    ///   starting angle in radians
    /// </param>
    /// <param name="_stop">
    ///   ending angle in radians
    /// </param>
    /// <param name="_rotation">
    ///   angle of ellipse rotation in radians
    /// </param>
    /// <param name="_segments">
    ///   defines an angular resolution in segments per 360 degree.
    /// </param>
    public void StrokeArc(
      DRAROVEL_Point3D _center,
      double _radiusA,
      double _radiusB,
      double _start,
      double _stop,
      double _rotation,
      int    _segments
    ) {
      DRAROVEL_Point3D p ;
      double da;
      double d;
      double angle;
      int i, steps ;
      double cosf, sinf;

      p = new DRAROVEL_Point3D();
      bool doevent = ( lockMode == DRAROVEL_Lock.gisLockNone ) ;
      if ( doevent )
        Lock( DRAROVEL_Lock.gisLockExtent ) ;
      try {
        if ( GetNumParts() == 0 )
          AddPart();

        sinf = LorlaRel.RTL.__Global.Sin( - _rotation );
        cosf = LorlaRel.RTL.__Global.Cos( - _rotation );

        d = ( _stop - _start );
        if ( d > 0 )
          da = floatMod
               ( _stop - _start + 4 * Math.PI, 2 * Math.PI
                );
        else
          da = floatMod
               ( _stop - _start - 4 * Math.PI, 2 * Math.PI
                );

        if ( ( da == 0 ) && ( _stop != _start ) )
          da = 2 * Math.PI ;

        steps = ( int )Math.Round( Math.Abs( da ) / ( 2 * Math.PI ) *  _segments );
        steps = Math.Max(4, steps );

        d = da / steps;
        angle = _start ;

        for ( i = 0 ; i <= steps ; i++ ) {
          p.Y = - _radiusB * LorlaRel.RTL.__Global.Sin( angle ) * cosf +
            _radiusA * LorlaRel.RTL.__Global.Cos( angle ) * sinf + _center.Y ;
          p.X = _radiusA * LorlaRel.RTL.__Global.Cos( angle ) * cosf +
            _radiusB * LorlaRel.RTL.__Global.Sin( angle ) * sinf + _center.X ;
          p.Z = _center.Z ;

          AddPoint3D( p ) ;
          angle += d;
        }
      }
      finally {
        if ( doevent )
          Unlock() ;
      }
      return ;
    }

    #endregion

    #region Part winding

    /// <summary>
    ///   Change winding of ploygon defiend by part.
    /// </summary>
    /// <param name="_part">
    ///   compoynet part of geometry used for changing a winding
    /// </param>
    public void ChangeWinding(
      int _part
    )
    {
      if ( IsEmpty )
        return ;

      int nparts = GetNumParts();
      if ( ( _part < 0 ) || ( _part >= nparts ) )
        return ;

      DRAROVEL_Shape outshape = CreateCopy();
      try {
        Reset();
        Lock( DRAROVEL_Lock.gisLockExtent ) ;
        int n;
        int i;
        for ( n = 0 ; n <= nparts - 1 ; n++ ) {
          AddPart();
          if ( n != _part ) {
            for ( i = 0 ; i <= outshape.GetPartSize( n ) - 1 ; i++ )
              AddPoint3D( outshape.GetPoint3D( n, i ) );
          } else {
            for ( i = outshape.GetPartSize( n ) - 1 ; i >= 0 ; i-- )
              AddPoint3D( outshape.GetPoint3D( n, i ) );
          }
        }
      }
      finally {
        Unlock() ;
        object obj = outshape ;
        __Global.FreeObject( ref obj );
      }
    }

    #endregion

    #region MetaClass

    /// <inheritdoc/>
    public virtual DRAROVEL_Shape.MetaClass GetMetaClass(
    ) {
      return DRAROVEL_Shape.MetaClass.fInstance ;
    }

    #endregion

    #region Properties

    /// <inheritdoc/>
    public DRAROVEL_Viewer Viewer {
      get {
        return getViewer();
      }
     }

    /// <inheritdoc/>
    public DRAROVEL_LayerVector Layer {
      get { return FLayer; }
      set { setLayer( value ); }
    }

    /// <inheritdoc/>
    public DRAROVEL_Extent Extent {
      get {
        return getExtent();
      }
    }

    /// <inheritdoc/>
    public DRAROVEL_Extent3D Extent3D {
      get {
        return getExtent3D() ;
      }
    }

    /// <inheritdoc/>
    public DRAROVEL_Extent ProjectedExtent {
      get {
        return getProjectedExtent();
      }
    }

    /// <inheritdoc/>
    public DRAROVEL_Lock LockLevel {
      get
      {
        return lockMode;
      }
    }

    /// <inheritdoc/>
    public byte[] Parts {
      get {
        return getParts();
      }
    }

    /// <inheritdoc/>
    public int PartsSize {
      get {
        return getPartsSize();
      }
    }

    /// <inheritdoc/>
    public byte[] Points {
      get {
        return getPoints();
      }
    }

    /// <inheritdoc/>
    public byte[] PointsZ {
      get {
        return getPointsZ();
      }
    }

    /// <inheritdoc/>
    public byte[] PointsM {
      get {
        return getPointsM();
      }
    }

    /// <inheritdoc/>
    public int PointsSize {
      get {
        return getPointsSize();
      }
    }

    /// <inheritdoc/>
    public int PointsZSize {
      get {
        return getPointsZSize();
      }
    }

    /// <inheritdoc/>
    public int PointsMSize {
      get {
        return getPointsMSize();
      }
    }

    /// <inheritdoc/>
    public double PointsZMin {
      get {
        return getPointsZMin();
      }
    }

    /// <inheritdoc/>
    public double PointsZMax {
      get {
        return getPointsZMax();
      }
    }

    /// <inheritdoc/>
    public double PointsMMin {
      get {
        return getPointsMMin();
      }
    }

    /// <inheritdoc/>
    public double PointsMMax {
      get {
        return getPointsMMax();
      }
    }

    /// <inheritdoc/>
    public byte[] PartTypes {
      get {
        return getPartTypes();
      }
    }

    /// <inheritdoc/>
    public int PartTypesSize {
      get {
        return getPartTypesSize();
      }
    }

    /// <inheritdoc/>
    public int GeometrySize {
      get {
        return getGeometrySize();
      }
    }

    /// <inheritdoc/>
    public int SmartSize {
      get {
        return getSmartSize();
      }
    }

    /// <inheritdoc/>
    public int Uid {
      get
      {
        return FUid;
      }
    }

    /// <inheritdoc/>
    public DRAROVEL_ShapeType ShapeType {
      get
      {
        return FShapeType;
      }
    }

    /// <inheritdoc/>
    public bool IsMapped {
      get
      {
        return FIsMapped;
      }
    }

    /// <inheritdoc/>
    public bool IsReverted {
      get
      {
        return FIsReverted;
      }
    }

    /// <inheritdoc/>
    public bool IsDeleted {
      get
      {
        return FIsDeleted;
      }
    }

    /// <inheritdoc/>
    public bool IsFixed {
      get {
        return FIsFixed;
      }
      set {
        FIsFixed = value;
      }
    }

    /// <inheritdoc/>
    public bool IsHidden {
      get {
        return FIsHidden;
      }
      set {
        FIsHidden = value;
      }
    }

    /// <inheritdoc/>
    public bool IsSelected {
      get
      {
        return FIsSelected;
      }
      set {
        setIsSelected( value );
      }
    }

    /// <inheritdoc/>
    public bool IsEditable {
      get {
        return getIsEditable();
      }
    }

    /// <inheritdoc/>
    public bool IsNewShape {
      get
      {
        return FIsNewShape;
      }
    }

    /// <inheritdoc/>
    public bool IsModified {
      get
      {
        return FIsModified;
      }
    }

    /// <inheritdoc/>
    public DRAROVEL_DimensionType Dimension {
      get
      {
        return FDimension;
      }
    }

    /// <inheritdoc/>
    public bool IsEmpty {
      get
      {
        return FIsEmpty;
      }
    }

    /// <inheritdoc/>
    public DRAROVEL_ParamsSectionVector Params {
      get {
        return getParams();
      }
      set {
        setParams( value );
      }
    }

    /// <inheritdoc/>
    public bool LocalParams {
      get {
        return getLocalParams();
      }
      set {
        setLocalParams( value );
      }
    }

    /// <inheritdoc/>
    public bool ManageRTree {
      get {
        return getManageRTree();
      }
    }

    /// <inheritdoc/>
    public DRAROVEL_Shape ParentShape {
      get
      {
        return FParent;
      }
      set {
        FParent = value;
      }
    }

    /// <inheritdoc/>
    public bool GeometryChanged {
      get {
        return getGeometryChanged();
      }
    }

    /// <inheritdoc/>
    public bool FieldChanged {
      get {
        return getFieldChanged();
      }
    }

    #endregion

    #region Internals

    /// <summary>
    ///   Inserts a new point into geometry when executing edit command.
    /// </summary>
    /// <param name="_count">
    ///   current number of points
    /// </param>
    /// <param name="_pointIndex">
    ///   point index
    /// </param>
    /// <param name="_position">
    ///   position index
    /// </param>
    /// <param name="_part">
    ///   part index
    /// </param>
    /// <param name="_lastPart">
    ///   last part index
    /// </param>
    private unsafe void editInsertPoint(
        ref int  _count, int _pointIndex, int _position, int _part, int _lastPart
    ) {
      int i;
      DRAROVEL_Point p1, p2;
      p1 = new DRAROVEL_Point() ;

      _count = GetNumPoints() ;
      for ( i = _count ; i >= _pointIndex + _position + 1 ; i-- ) {
        int ptr = ( i - 1 ) * sizeof( DRAROVEL_Point );
        p1.X = FPoints.ReadDouble( ptr ); ptr += 8;
        p1.Y = FPoints.ReadDouble( ptr ); ptr += 8;
        FPoints.WriteDouble( ptr, p1.X ); ptr += 8;
        FPoints.WriteDouble( ptr, p1.Y );
      }

      for( i = _part + 1 ; i <= _lastPart ; i++ )
        FParts.Inc( 40 + i * 4 );
    }

    /// <summary>
    ///   Inserts a 2D point and associated values into geometry when executing edit command.
    /// </summary>
    /// <param name="_count">
    ///   current number of points
    /// </param>
    /// <param name="_pointIndex">
    ///   point index
    /// </param>
    /// <param name="_position">
    ///   position index
    /// </param>
    /// <param name="_part">
    ///   part index
    /// </param>
    /// <param name="_lastPart">
    ///   last part index
    /// </param>
    private unsafe void editInsertPointZM(
        ref int  _count, int _pointIndex, int _position, int _part, int _lastPart
    ) {
      int i ;
      DRAROVEL_Point p1, p2 ;
      p1 = new DRAROVEL_Point() ;

      _count = GetNumPoints() ;
      for ( i = _count; i >= _pointIndex + _position + 1; i-- ) {
        int ptr = ( i - 1 ) * sizeof( DRAROVEL_Point );
        p1.X = FPoints.ReadDouble( ptr ); ptr += 8;
        p1.Y = FPoints.ReadDouble( ptr ); ptr += 8;
        FPoints.WriteDouble( ptr, p1.X ); ptr += 8;
        FPoints.WriteDouble( ptr, p1.Y );
      }

      double v ;
      if ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
           ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZ )
      ) {
        for ( i = _count; i >= _pointIndex + _position + 1; i-- ) {
          int ptr = ( i - 1 ) * 8;
          v = FPointsZ.ReadDouble( ptr );
          ptr += 8;
          FPointsZ.WriteDouble( ptr, v ) ;
        }
      }

      if ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
           ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeM )
      ) {
        for ( i = _count; i >= _pointIndex + _position + 1; i-- ) {
          int ptr = ( i - 1 ) * 8;
          v = FPointsM.ReadDouble( ptr );
          ptr += 8;
          FPointsM.WriteDouble( ptr, v );
        }
      }

      for( i = _part + 1 ; i <= _lastPart ; i++ )
        FParts.Inc( 40 + i * 4 );
    }

    /// <summary>
    ///   Delete a point from from geometry when executing Undo/Redo commands.
    /// </summary>
    /// <param name="_count">
    ///   current number of points
    /// </param>
    /// <param name="_pointIndex">
    ///   point index
    /// </param>
    /// <param name="_position">
    ///   position index
    /// </param>
    /// <param name="_part">
    ///   part index
    /// </param>
    /// <param name="_lastPart">
    ///   last part index
    /// </param>
    private unsafe void editDeletePoint(
        ref int  _count, int _pointIndex, int _position, int _part, int _lastPart
    ) {
      int i, ptr;
      DRAROVEL_Point p1, p2;
      p1 = new DRAROVEL_Point() ;

      _count = GetNumPoints() ;
      for ( i = _pointIndex + _position + 1 ; i <= _count-1 ; i++ ) {
        ptr = i * sizeof( DRAROVEL_Point);
        int ptr2 = ptr - sizeof( DRAROVEL_Point );
        p1.X = FPoints.ReadDouble( ptr); ptr += 8;
        p1.Y = FPoints.ReadDouble( ptr);
        FPoints.WriteDouble( ptr2, p1.X); ptr2 += 8;
        FPoints.WriteDouble(ptr2, p1.Y);
      }

      for( i = _part + 1 ; i <= _lastPart ; i++ )
        FParts.Dec( 40 + i * 4 );
    }

    #endregion

  }

  #endregion
}
