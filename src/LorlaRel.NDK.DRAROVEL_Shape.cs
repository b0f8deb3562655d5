using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO.Compression ;
using System.Collections.Generic;
using System.Xml.Serialization ;
using System.Reflection.Emit;

using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  using LorlaRel.NDK;
  using System.Data;
  using System.Data.Common;

  /// <summary>
  ///   Base class for all shapes.
  /// </summary>
  [StructLayout( LayoutKind.Auto, CharSet=CharSet.Auto )]
  public abstract partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract
  {
    internal int    FCursor ;
    internal bool   FShape3D ;
    internal bool   FIsEmpty ;
    internal DRAROVEL_LayerVector FLayer ;
    internal bool   FManageRTree ;
    internal DRAROVEL_ParamsSectionVector FParams ;
    internal DRAROVEL_Shape FParent ;
     // pseudo reference to parent when field link
    internal DRAROVEL_Lock lockMode;
    internal bool lockModified;
    protected internal DRAROVEL_FieldList mappedFields;
    // list of mapped fields
    protected internal DRAROVEL_Extent oldIndexExtent;
    // old copy of extent for index update
    protected internal bool ignoreSmartSize;
    // ignore getSmartSize call when loading
    protected internal DRAROVEL_Bytes FPoints;
    // 2D points
    protected internal DRAROVEL_Bytes FParts;
    // points number in each part
    protected internal DRAROVEL_Bytes FPointsZ;
    // additional Z coordinate
    protected internal double FPointsZMin;
    // min Z value
    protected internal double FPointsZMax;
    // max Z value
    protected internal DRAROVEL_Bytes FPointsM;
    // additional M value
    protected internal double FPointsMMin;
    // min M value
    protected internal double FPointsMMax;
    // max M value
    protected internal DRAROVEL_Bytes FPartTypes;
    // part types total number in each part
    protected internal int FUid;
    // unique id in owner layer
    protected internal DRAROVEL_ShapeType FShapeType;
    // internal shape type
    protected internal bool FIsMapped;
    protected internal bool FIsReverted;
    // for internal strategy
    protected internal bool FIsDeleted;
    // if soft deleted
    protected internal bool FIsFixed;
    // if shape is fixed to the viewer
    protected internal bool FIsHidden;
    // if shape is currently invisible
    protected internal bool FIsSelected;
    // if shape is selected
    protected internal bool FIsEditable;
    // if shape is editable
    protected internal bool FIsNewShape;
    // if shape is newly created
    protected internal bool FIsModified;
    // if shape have been modified
    protected internal bool FGeometryChanged;
    // if geometry has been modified
    protected internal DRAROVEL_DimensionType FDimension;
    // native mapped shape dimension

    protected internal abstract int getSmartSize();
    protected internal DRAROVEL_Viewer getViewer()
    {
      return ( ( Layer != null ) ? Layer.Viewer : null );
    }

    /// <summary>
    ///   Clone the current shape and returns a new instance.
    /// </summary>
    public abstract DRAROVEL_Shape CreateCopy();


    /// <summary>
    ///   Add a point to the currently edited shape. The point may be rejected
    ///   if too close to the previous one.
    /// </summary>
    /// <param name="_ptg">
    ///   new point to add
    /// </param>
    public abstract void AddPoint ( DRAROVEL_Point _ptg );
    /// <summary>
    ///   Add 3D point to the currently edited shape. The point may be rejected
    ///   if too close to the previous one.
    /// </summary>
    /// <param name="_ptg">
    ///   new 3D point to add
    /// </param>
    public abstract void AddPoint3D ( DRAROVEL_Point3D _ptg );
    /// <summary>
    ///   Add a point to the currently edited shape.
    /// </summary>
    /// <param name="_ptg">
    ///    new point to add
    /// </param>
    public abstract void AddPointUnconditional ( DRAROVEL_Point _ptg ) ;
    /// <summary>
    ///   Add 3D point to the currently edited shape.
    /// </summary>
    /// <param name="_ptg">
    ///   new 3D point to add
    /// </param>
    public abstract void AddPointUnconditional3D ( DRAROVEL_Point3D _ptg ) ;
    /// <summary>
    ///   Draw the shape using current params settings.
    /// </summary>
    public abstract void Draw (  ) ;
    /// <summary>
    ///   Draw editable points of the currently edited shape.
    /// </summary>
    public abstract void DrawEditingPoints (  ) ;
    /// <summary>
    ///   Draw editable points of the currently edited shape (extended version).
    /// </summary>
    public abstract void DrawEditingPointsEx ( ) ;
    /// <summary>
    ///   Calculate a distance beetween point on screen and part of the shape.
    /// </summary>
    /// <param name="_ptg">
    ///   point to calculate distance from
    /// </param>
    /// <param name="_prec">
    ///   precision of calculation (distance which will participate
    ///   in calulations);<br />
    ///   if 0 then calculate all
    /// </param>
    /// <param name="_part">
    ///   part of the shape to calculate distance from
    /// </param>
    /// <param name="_proj">
    ///   point projected for specified part of the shape
    /// </param>
    /// <returns>
    ///   Distance
    /// </returns>
    public abstract double Distance2Part ( DRAROVEL_Point  _ptg ,
                                           double      _prec,
                                           int         _part,
                                           ref DRAROVEL_Point   _proj
                                         );
    /// <summary>
    ///   Export the shape geometry as GML text.
    /// </summary>
    /// <returns>
    ///   GML text
    /// </returns>
    public abstract string ExportToGML ( ) ;
    /// <summary>
    ///   Export the shape geometry as EWKT text.
    /// </summary>
    /// <returns>
    ///   EWKT text
    /// </returns>
    public abstract string ExportToEWKT ( ) ;
    /// <summary>
    ///   Export the shape geometry as EWKB.
    /// </summary>
    /// <param name="_ewkb">
    ///   receives the EWKB data
    /// </param>
    public abstract void ExportToEWKB ( ref object _ewkb ) ;
    /// <summary>
    ///   Export the shape geometry as WKT text.
    /// </summary>
    /// <returns>
    ///   WKT text
    /// </returns>
    public abstract string ExportToWKT ( ) ;
    /// <summary>
    ///   Export the shape geometry as WKB.
    /// </summary>
    /// <param name="_wkb">
    ///   receives the WKB data
    /// </param>
    public abstract void ExportToWKB ( ref object _wkb ) ;
    /// <summary>
    ///   Export the shape geometry as GDO.
    /// </summary>
    /// <param name="_gdo">
    ///   receives the GDO data
    /// </param>
    public abstract void ExportToGDO ( ref object _gdo ) ;
    /// <summary>
    ///   Export the shape geometry as a variant.
    /// </summary>
    /// <param name="_var">
    ///   receives the geometry data
    /// </param>
    public abstract void ExportToVAR ( ref object _var ) ;
    /// <summary>
    ///   Export the shape geometry as JSON text.
    /// </summary>
    /// <returns>
    ///   JSON text
    /// </returns>
    public abstract string ExportToJSON ( ) ;

    /*
      Get params of the shape; layer params are used if the shape has none.
    */
    protected internal DRAROVEL_ParamsSectionVector getParams()
    {
      // The layer params are used in two cases: when the shape has none of its own, or when the
      // layer ignores shape params. Only a shape with no layer gets a new section created and
      // stored.
      DRAROVEL_ParamsSectionVector result = FParams;
      if ( result == null )
      {
        if ( Layer != null )
        {
          result = Layer.Params;
        }
        else
        {
          result = new DRAROVEL_ParamsSectionVector();
          FParams = result;
        }
      }
      else if ( ( Layer != null ) && Layer.bIgnoreShapeParams )
      {
        result = Layer.Params;
      }
      // The returned section is tied to this shape, and for layer params this changes which shape
      // the shared object points to.
      result.Shape = this;
      return result;
    }

    protected internal void setParams( DRAROVEL_ParamsSectionVector _value )
    {
      object obj = FParams;
      __Global.FreeObject( ref obj );
      FParams = (DRAROVEL_ParamsSectionVector)obj;
      // The old params are released and a new copy is assigned, so the shape never keeps a
      // reference to _value.
      FParams = new DRAROVEL_ParamsSectionVector();
      FParams.Assign( _value );
    }

    /* Prepare shape for export when delay storage.
     * Use of Export* and Import* methods is invalid unless prepareGeometry is called.
     * @param _ptr position which should be used by import/export
     */
    protected internal unsafe void prepareGeometry ( DRAROVEL_Bytes _ptr )
    {
      int zSize, partTypesSize ;
      switch ( ShapeType )
      {
        case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
        case DRAROVEL_ShapeType.gisShapeTypePolygon:
        case DRAROVEL_ShapeType.gisShapeTypeArc:

            // For arc, polygon and multipatch the buffer at _ptr starts with a 36-byte header: the
            // extent as four doubles at offsets 0, 8, 16 and 24, then an Int32 at 32 that sizes
            // the part table and an Int32 at 36 that GetNumPoints relies on. The part offsets
            // follow from byte 40.
            FParts = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position ) ;
            if( ShapeType == DRAROVEL_ShapeType.gisShapeTypeMultiPatch)
            {
                // Multipatch keeps one Int32 part type per part directly after the part table, so
                // its size is four bytes times the count read at offset 32.
                partTypesSize = 4*( FParts.ReadInt32( 32 ) ) ;
                // Part types start after the header and a table of count + 1 Int32 entries; with 3
                // parts that is 36 + 4*4 = 52 bytes past _ptr.Position.
                FPartTypes = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position + 36 + 4*( FParts.ReadInt32( 32 ) + 1) ) ;
            }
            else
            {
                partTypesSize = 0 ;
                FPartTypes = null ;
            }
            // Points follow the part table and any part types. Every later offset in this method
            // repeats this sum, so a layout change has to be made in all of them.
            FPoints = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position + 36 + 4*( FParts.ReadInt32( 32 ) + 1) + partTypesSize ) ;

            if ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                 ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZ )
               )
            {
              // The Z block starts one point slot past the last point, at
              // sizeof(DRAROVEL_Point)*(n+1), and the Z min and max are read from that gap between
              // points and Z values.
              FPointsZ = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position + 36 + 4*( FParts.ReadInt32( 32 ) + 1) + partTypesSize + sizeof( DRAROVEL_Point ) * ( GetNumPoints() + 1 ) ) ;
              FPointsZMin = _ptr.ReadDouble( _ptr.Position + 36 + 4*( FParts.ReadInt32( 32 ) + 1) + partTypesSize + sizeof( DRAROVEL_Point ) * ( GetNumPoints() ) );
              // The Z maximum is the second double in the gap, 8 bytes after the Z minimum.
              FPointsZMax = _ptr.ReadDouble( _ptr.Position + 36 + 4*( FParts.ReadInt32( 32 ) + 1) + partTypesSize + sizeof( DRAROVEL_Point ) * ( GetNumPoints() ) + 8 );
              // Z values plus their 16-byte min/max pair: 8*(n+1) + 8, so 5 points take 56 bytes.
              // The M block is placed after this span.
              zSize = 8*( GetNumPoints()+1 ) + 8 ;
            }
            else
            {
              FPointsZ = null ;
              zSize = 0 ;
            }
            if  ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                  ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeM )
                )
            {
              // The M block is placed like the Z block, shifted by zSize, so it depends on
              // FPointsZ having been laid out first when the dimension is ZM.
              FPointsM = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position + 36 + 4*( FParts.ReadInt32( 32 ) + 1) + partTypesSize + sizeof( DRAROVEL_Point ) * ( GetNumPoints() + 1 ) + zSize ) ;
              FPointsMMin = _ptr.ReadDouble( _ptr.Position + 36 + 4*( FParts.ReadInt32( 32 ) + 1) + partTypesSize + sizeof( DRAROVEL_Point ) * ( GetNumPoints() ) + zSize ) ;
              FPointsMMax = _ptr.ReadDouble( _ptr.Position + 36 + 4*( FParts.ReadInt32( 32 ) + 1) + partTypesSize + sizeof( DRAROVEL_Point ) * ( GetNumPoints() ) + zSize + 8 ) ;
            }
            else
            {
              FPointsM = null ;
            }
          break;
        case DRAROVEL_ShapeType.gisShapeTypePoint:
            // A point shape has no header or part table, so its coordinates start right at
            // _ptr.Position.
            FParts = null ;
            FPoints = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position ) ;
          break;
        case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
            // A multipoint keeps only the 36-byte header, with no part table, so its points start
            // at offset 36.
            FParts = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position ) ;
            FPoints = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position + 36 ) ;

            if ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                 ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZ )
               )
            {
              FPointsZ = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position + 36 + sizeof( DRAROVEL_Point ) * ( GetNumPoints() + 1 ) ) ;
              FPointsZMin = _ptr.ReadDouble( _ptr.Position + 36 + sizeof( DRAROVEL_Point ) * ( GetNumPoints() ) );
              FPointsZMax = _ptr.ReadDouble( _ptr.Position + 36 + sizeof( DRAROVEL_Point ) * ( GetNumPoints() ) + 8 );
              zSize = 8*( GetNumPoints()+1 ) + 8 ;
            }
            else
            {
              FPointsZ = null ;
              zSize = 0 ;
            }
            if  ( ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeZM ) ||
                  ( FDimension == DRAROVEL_DimensionType.gisDimensionTypeM )
                )
            {
              FPointsM = new DRAROVEL_Bytes( _ptr.Memory, _ptr.Position + 36 + sizeof( DRAROVEL_Point ) * ( GetNumPoints() + 1 ) + zSize ) ;
              FPointsMMin = _ptr.ReadDouble( _ptr.Position + 36 + sizeof( DRAROVEL_Point ) * ( GetNumPoints() ) + zSize ) ;
              FPointsMMax = _ptr.ReadDouble( _ptr.Position + 36 + sizeof( DRAROVEL_Point ) * ( GetNumPoints() ) + zSize + 8 ) ;
            }
            else
            {
              FPointsM = null ;
            }
          break;
      }
    }

    /*
      Get smallest valid bounding box for shape.
    */
    protected internal virtual DRAROVEL_Extent getExtent ()
    {
      // An empty shape returns GisNoWorld, so FParts is never read here while it is null.
      if ( IsEmpty )
      {
        return __Global.GisNoWorld ();
      }
      DRAROVEL_Extent result;
      result.XMin = FParts.ReadDouble( 0 );
      result.YMin = FParts.ReadDouble( 8 );
      result.XMax = FParts.ReadDouble( 16 );
      result.YMax = FParts.ReadDouble( 24 );
      // A NaN XMin in the stored header marks an extent that has not been computed, and it is
      // reported as no extent.
      if ( __Global.IsNan ( result.XMin ) )
      {
        return __Global.GisNoWorld () ;
      }
      return result;
    }

    /*
      Get smallest valid bounding box for shape, did not use a spatial index.
    */
    protected internal virtual DRAROVEL_Extent3D getExtent3D ()
    {
      DRAROVEL_Extent3D result = __Global.GisExtent3DFrom2D(getExtent());
      result.ZMin = FPointsZMin;
      result.ZMax = FPointsZMax;
      result.MMin = FPointsMMin;
      result.MMax = FPointsMMax;

      return result;
    }

    /*
      Get smallest valid bounding box for shape in world coordinates.
    */
    protected internal virtual DRAROVEL_Extent getProjectedExtent ()
    {
      DRAROVEL_Extent result;

      // Projection is needed only when both coordinate systems have an EPSG code and the codes
      // differ, or when the viewer is rotated or the layer has a transform; otherwise the stored
      // extent is already in world coordinates.
      if (((Layer!=null)&&(Viewer!=null))&&(((Viewer.CS.EPSG!=0)&&(Layer.CS.EPSG!=0)&&(Viewer.CS.EPSG!=Layer.CS.EPSG)) || (Viewer.RotationAngle!=0) || (Layer.Transform!=null)))
      {
        if (GetNumPoints()==0)
        {
          return __Global.GisNoWorld();
        }

        // All four corners are projected because a reprojection or rotation can move any corner to
        // the outside. The result is the axis-aligned box around the four projected corners.
        DRAROVEL_Point topLeft     = Layer.Project ( __Global.GisPoint ( Extent.XMin, Extent.YMin ) );
        DRAROVEL_Point bottomLeft  = Layer.Project ( __Global.GisPoint ( Extent.XMin, Extent.YMax ) );
        DRAROVEL_Point bottomRight = Layer.Project ( __Global.GisPoint ( Extent.XMax, Extent.YMax ) );
        DRAROVEL_Point topRight =
        Layer.Project ( __Global.GisPoint ( Extent.XMax, Extent.YMin ) );

        result.XMin = Math.Min ( Math.Min ( Math.Min ( topLeft.X, bottomLeft.X ),
                                   bottomRight.X ), topRight.X );
        result.YMin = Math.Min ( Math.Min ( Math.Min ( topLeft.Y, bottomLeft.Y ),
                                   bottomRight.Y ), topRight.Y );
        result.XMax = Math.Max ( Math.Max ( Math.Max ( topLeft.X, bottomLeft.X ),
                                   bottomRight.X ), topRight.X );
        result.YMax = Math.Max ( Math.Max ( Math.Max ( topLeft.Y, bottomLeft.Y ),
                                   bottomRight.Y ), topRight.Y );
      }
      else
      {
        result = Extent;
      }

      return result;
    }

    /*
      Get an offset for a specified part.
      @params part number
      @returns offset for specified part
    */
    protected internal virtual int getPartOffset ( int _part )
    {
      // The part offsets table starts at byte 40, after the 36-byte header and the Int32 at 36, so
      // part 2 reads byte 48. The value counts points, not bytes.
      return FParts.ReadInt32( 40 + _part*4  );
    }

    /*
      Set point to a specific part at position.
      @params  part number
      @params  index where new point should be set (-1 for last point)
      @params  new value
    */
    protected internal virtual unsafe void setPoint ( int         _part,
                                                      int         _pos , 
                                                      DRAROVEL_Point  _ptg
                                                    )
    {
      // check if memory should be resized

      unchecked
      {
        int pos,size;
        size = GetPartSize( _part ) ;
        // A negative _pos means appending, which writes to the slot just past the current end of
        // the part.
        if ( _pos < 0 )
        {
          pos = size ;
        }
        else {
          pos = _pos;
        }
        // The buffers are grown before the write, because writing at the append position would
        // otherwise land past the allocated memory.
        reallocGeometry() ;
        // update extent
        if ( lockMode == DRAROVEL_Lock.None )
        {
          setExtentByPoint( _ptg ) ;
        }
        int offset = getPartOffset( _part ) ;
        // The byte offset is (part offset + position) * sizeof(DRAROVEL_Point); X takes the first 8
        // bytes of each point record and Y the second 8.
        FPoints.WriteDouble( (offset+pos  )*sizeof(DRAROVEL_Point), _ptg.X ) ;
        FPoints.WriteDouble( (offset+pos  )*sizeof(DRAROVEL_Point)+8, _ptg.Y ) ;
        // The point count stored at header offset 36 is raised when appending and also when
        // writing beyond the last index.
        if ( _pos < 0 || ( _pos >= size) )
        {
          FParts.Inc( 36 ) ;
        }
        FIsEmpty = false ;
      }
    }

    /*
      Set point 3D to a specific part at position.
      @params  part number
      @params  index where new point should be set (-1 for last point)
      @params  new value
    */
    protected internal virtual unsafe void setPoint3D ( int           _part,
                                                        int           _pos ,
                                                        DRAROVEL_Point3D  _ptg
                                                     )
    {
      // check if memory should be resized

      unchecked
      {
        int pos,size;
        size = GetPartSize( _part ) ;
        if ( _pos < 0 )
        {
          pos = size ;
        }
        else {
          pos = _pos;
        }
        reallocGeometry() ;
        // update extent
        if ( lockMode == DRAROVEL_Lock.None )
        {
          setExtentByPoint3D( _ptg ) ;
        }
        int offset = getPartOffset( _part ) ;
        FPoints.WriteDouble( (offset+pos  )*sizeof(DRAROVEL_Point), _ptg.X ) ;
        FPoints.WriteDouble( (offset+pos  )*sizeof(DRAROVEL_Point)+8, _ptg.Y ) ;
        // Z and M are written only when the dimension carries them, because FPointsZ and FPointsM
        // stay null otherwise.
        if( FDimension==DRAROVEL_DimensionType.gisDimensionTypeZM||FDimension==DRAROVEL_DimensionType.gisDimensionTypeZ)
        FPointsZ.WriteDouble( (offset+pos  )* 8, _ptg.Z ) ;
        if( FDimension==DRAROVEL_DimensionType.gisDimensionTypeZM||FDimension==DRAROVEL_DimensionType.gisDimensionTypeM )
        FPointsM.WriteDouble( (offset+pos  )* 8, _ptg.M ) ;
        if ( _pos < 0 || ( _pos >= size) )
        {
          FParts.Inc( 36 ) ;
        }
        FIsEmpty = false ;
      }
    }

    /*
      Insert a new point to shape geometry.
      Move all next points in part.
      @params part number
      @params position where new point should be inserted (-1 for last point)
      @params new value
    */
    protected internal virtual unsafe void insertPoint ( int         _part,
                                                        int         _pos,
                                                        DRAROVEL_Point  _ptg
                                                      )
    {
      unchecked
      {
        int i3, size, part, parts, j = 0;
        size = GetPartSize( _part ) ;
        if ( _pos < 0 )
        {
          i3 = size ;
        }
        else {
          i3 = _pos;
        }
        reallocGeometry();
        
        parts = GetNumParts() - 1 ;

        // update extent
        if ( lockMode == DRAROVEL_Lock.None )
        {
          setExtentByPoint( _ptg ) ;
        }
        part = getPartOffset( _part ) ;
        // Later points have to be shifted only when the insertion is not an append to the final
        // part; a plain append needs no move.
        if ( ( _part != parts ) || ( i3 != size ) )
        {
          // Points are shifted before the new point is written, so the slot at (part + i3) is free
          // when the write happens.
          editInsertPoint(ref j, part, i3, _part, parts ) ;
        }
        FPoints.WriteDouble( (part+i3)*sizeof(DRAROVEL_Point), _ptg.X ) ;
        FPoints.WriteDouble( (part+i3)*sizeof(DRAROVEL_Point)+8, _ptg.Y ) ;
        if ( _pos < 0 || ( _pos >= size - 1 ) )
        {
          FParts.Inc( 36 ) ;
        }
        FIsEmpty = false ;
      }
    }

    /*
      Insert a new point to shape geometry.
      Move all next points in part.
      @params part number
      @params position where new point should be inserted (-1 for last point)
      @params new value
    */
    protected internal virtual unsafe void insertPoint3D (int           _part,
                                                          int           _pos,
                                                          DRAROVEL_Point3D  _ptg
                                                         )
    {
      unchecked
      {
        int i3, size, part, parts, j = 0;
        size = GetPartSize( _part ) ;
        if ( _pos < 0 )
        {
          i3 = size ;
        }
        else {
          i3 = _pos;
        }
        reallocGeometry();

        parts = GetNumParts() - 1 ;

        // update extent
        if ( lockMode == DRAROVEL_Lock.None )
        {
          setExtentByPoint3D( _ptg ) ;
        }
        part = getPartOffset( _part ) ;
        if ( ( _part != parts ) || ( i3 != size ) )
        {
          editInsertPointZM(ref j, part, i3, _part, parts);
        }
        FPoints.WriteDouble( (part+i3)*sizeof(DRAROVEL_Point), _ptg.X ) ;
        FPoints.WriteDouble( (part+i3)*sizeof(DRAROVEL_Point)+8, _ptg.Y ) ;
        if( FDimension==DRAROVEL_DimensionType.gisDimensionTypeZM||FDimension==DRAROVEL_DimensionType.gisDimensionTypeZ)
        FPointsZ.WriteDouble( (part+i3)* 8, _ptg.Z ) ;
        if( FDimension==DRAROVEL_DimensionType.gisDimensionTypeZM||FDimension==DRAROVEL_DimensionType.gisDimensionTypeM )
        FPointsM.WriteDouble( (part+i3)* 8, _ptg.M ) ;
        if ( _pos < 0 || ( _pos >= size - 1 ) )
        {
          FParts.Inc( 36 ) ;
        }
        FIsEmpty = false ;
      }
    }

    /*
      Delete a point from shape geometry.
      Move all next points in part.
      @params part number
      @params position to delete
    */
    protected internal virtual void deletePoint ( int _part, int _pos )
    {
      unchecked
      {
        int i2, size, part, j = 0, parts;
        // Nothing is done on an empty shape, because the part table may not exist.
        if ( FIsEmpty )
        {
          return;
        }
        size = GetPartSize( _part )  ;
        if ( _pos < 0 )
        {
          i2 = size - 1 ;
        }
        else {
          i2 = _pos;
        }
        parts = GetNumParts() - 1 ;
        part = getPartOffset( _part ) ;
        // Shifting is skipped only when the point removed is the last point of the last part.
        if ( ( _part != parts ) || ( i2 != size - 1 ) )
        {
          editDeletePoint(ref j, part, i2, _part, parts );
        }
        if ( _pos < 0 || ( _pos <= size - 1 ) )
        { // last point
          // The point count at offset 36 is lowered, and the shape becomes empty once it reaches
          // zero.
          FParts.Dec( 36 ) ;
          if ( FParts.ReadInt32(36)==0 )
          {
            FIsEmpty = true ;
          }
        }
      }
    }

    /*
      Delete a point from shape geometry.
      Move all next points in part.
      @params part number
      @params position to delete
    */
    protected internal virtual void deletePoint3D ( int _part, int _pos )
    {
      unchecked
      {
        int i2, size, part, j = 0, parts;
        if ( FIsEmpty )
        {
          return;
        }
        size = GetPartSize( _part )  ;
        if ( _pos < 0 )
        {
          i2 = size - 1 ;
        }
        else {
          i2 = _pos;
        }
        parts = GetNumParts() - 1 ;
        part = getPartOffset( _part ) ;
        if ( ( _part != parts ) || ( i2 != size - 1 ) )
        {
          DeleteMultiPart( ref j, part, i2, parts, _part ) ;
        }
        if ( _pos < 0 || ( _pos <= size - 1 ) )
        { // last point
          FParts.Dec( 36 ) ;
          if ( FParts.ReadInt32( 36 ) == 0 )
          {
            FIsEmpty = true ;
          }
        }
      }
    }

    /*
      Get total size of the geometry buffers in bytes.
    */
    protected internal int getGeometrySize()
    {
      return (PartsSize + PartTypesSize + PointsSize);
    }

    /*
      Synchronize shape data with data link in layer.
      @params  cursor current cursor (used by mapped shapes)
    */
    protected internal bool syncJoin(int _cursor)
    {
      bool   result = true;
      #pragma warning disable 219
      object primary, foreign;
      bool nf;
      int len;
      bool ddb;
      #pragma warning restore 219
      System.Data.IDataReader dr = null;
      System.Data.DataTable dt = null;
      ddb = true;
      nf = true;
      foreign = LorlaRel.RTL.__Global.Unassigned();
      primary = LorlaRel.RTL.__Global.Unassigned();
      len = 0;

      DRAROVEL_LayerVector layer = Layer;
      int uid = Uid;

      // Joins are resolved one row at a time in cursor order; if the same uid is asked for twice
      // in a row, the row matched before is still current.
      if (uid == layer.rJoin.LastUid) return result;
      layer.rJoin.LastUid = uid;

      // With the join inactive, LastUid is reset to -1 so that a later call does not take the
      // failed uid as cached.
      if ( !layer.rJoin.Active )
      {
          result=false ;
          layer.rJoin.LastUid = -1 ;
          return result;
      }

      ddb=false ;
      #region resolve NET

        if (!ddb && layer.JoinNET != null)
        {
            ddb = true;
            if (layer.JoinNET is System.Data.IDataReader)
            {
                dr = (System.Data.IDataReader)layer.JoinNET;

                try
                {
                    if (layer.rJoin.ForeignRowNET == null)
                    {
                        // The foreign column row is looked up by name in the reader schema once
                        // and then cached on the layer.
                        for (int i = 0, jCount = (dr.GetSchemaTable().Rows.Count); i <= jCount; i++)
                        {
                            if (dr.GetSchemaTable().Rows[i][SchemaTableColumn.ColumnName].ToString() == layer.JoinForeign)
                            {
                                layer.rJoin.ForeignRowNET = dr.GetSchemaTable().Rows[i];
                                break;
                            }
                        }
                    }

                    if (layer.rJoin.Primary < 0)
                    {
                        layer.rJoin.Primary = layer.bindField(layer.JoinPrimary, _cursor);
                    }

                    primary = layer.getBindedField(this, layer.rJoin.Primary, _cursor);

                    if (layer.rJoin.Reset)
                    {
                        findJoinRecord(true, ref len, ref dr, ref nf, ref  foreign, primary, ref  dt);
                    }

                    // The match works as a merge over primary keys in ascending order. If the key
                    // goes backwards, the source is rewound before the scan.
                    if (compareValues(layer.rJoin.Prev, primary) > 0)
                    {
                        findJoinRecord(false, ref  len, ref  dr, ref  nf, ref  foreign, primary, ref  dt);
                    }

                    while (true)
                    {
                        if (dr.IsClosed) break;
                        nf = false;

                        foreign = __Global.ConvertNETFieldCP(dr, layer.rJoin.ForeignRowNET, layer.JoinCodePage, layer.OutCodePage);
                        // The scan stops at the first foreign value not less than the primary key;
                        // a greater value means there is no matching row.
                        if (compareValues(foreign, primary) >= 0) break;

                        nf = true;
                        if (!dr.Read()) break;
                    }

                    layer.rJoin.Prev = primary;

                    // nf stays true when the source ran out without a candidate, and both that
                    // case and a mismatch count as no join.
                    if (nf || (compareValues(foreign, primary) != 0))
                    {
                        result = false;
                        layer.rJoin.LastUid = -1;
                        return result;
                    }
                }
                catch (System.Exception)
                {
                    result = false;
                    layer.rJoin.Active = false;
                }
            }
            else if (layer.JoinNET is System.Data.DataTable)
            {
                dt = (System.Data.DataTable)layer.JoinNET;
                try
                {
                    if (layer.rJoin.ForeignColNET == null)
                    {
                        layer.rJoin.ForeignColNET = dt.Columns[layer.JoinForeign];
                    }

                    if (layer.rJoin.Primary < 0)
                    {
                        layer.rJoin.Primary = layer.bindField(layer.JoinPrimary, _cursor);
                    }

                    primary = layer.getBindedField(this, layer.rJoin.Primary, _cursor);

                    if (layer.rJoin.Reset)
                    {
                        findJoinRecord(true, ref  len, ref  dr, ref  nf, ref  foreign, primary, ref  dt);
                    }

                    if (compareValues(layer.rJoin.Prev, primary) > 0)
                    {
                      findJoinRecord(false, ref  len, ref  dr, ref  nf, ref  foreign, primary, ref  dt);
                    }

                    while (true)
                    {
                        // RowNET is a cursor kept on the layer, so each call continues from the
                        // row where the previous call stopped and does not scan from the start.
                        if (layer.rJoin.RowNET == dt.Rows.Count) break;

                        nf = false;

                        foreign = __Global.ConvertNETFieldCP(dt.Rows[layer.rJoin.RowNET], layer.rJoin.ForeignColNET, layer.JoinCodePage, layer.OutCodePage);
                        if (compareValues(foreign, primary) >= 0) break;

                        layer.rJoin.RowNET = layer.rJoin.RowNET + 1;
                        nf = true;
                    }

                    layer.rJoin.Prev = primary;

                    if (nf || (compareValues(foreign, primary) != 0))
                    {
                        result = false;
                        layer.rJoin.LastUid = -1;
                        return result;
                    }
                }
                catch (System.Exception)
                {
                    result = false;
                    layer.rJoin.Active = false;
                }
            }
        }
        #endregion
        #region resolve ADO

        if (!ddb && layer.JoinADO != null)
        {
            ddb = true;
            
              result=findJoinRecordEx(result,_cursor,ref  primary, ref  nf, ref  foreign, ref  len) ;
        }
        #endregion

      // If no .NET or ADO source is attached, the join state is reset and switched off.
      if ( !ddb )
      {
        result=false ;
        layer.rJoin.LastUid = -1 ;
        layer.rJoin.Active= false ;
        layer.rJoin.RowNET = 0 ;
      }

      return result ;
    }

    /*
      Synchronize shape data with data link in layer.
    */
    protected internal bool syncJoin()
    {
      return syncJoin(0);
    }

    /*
      If set ignore fields attached to shape.
    */
    protected internal bool getLocalParams()
    {
      return FParams != null;
    }
    protected internal void setLocalParams( bool _value )
    {
      if ( _value )
      {
        if ( FParams == null )
        {
          // Turning local params on starts from a copy of the layer params, so what is drawn stays
          // the same until something is edited.
          FParams = new DRAROVEL_ParamsSectionVector();
          if( Layer !=null)
            FParams.Assign( Layer.Params );
        }
      }
      else
      {
        // Turning local params off releases the section, so getParams goes back to the layer
        // params.
        object obj = FParams;
        __Global.FreeObject( ref obj );
        FParams = (DRAROVEL_ParamsSectionVector)obj;
      }
    }

    protected internal bool getManageRTree()
    {
      // Mapped shapes always take part in the R-tree when the layer uses one; other shapes follow
      // FManageRTree.
      return ( ( Layer != null ) &&
               ( Layer.UseRTree ) &&
               ( !IsMapped ? FManageRTree : true )
             ) ;
    }

    protected internal bool getIsEditable()
    {
      // A shape with uid 0 or without a layer is always editable.
      return  ((FIsEditable || Uid == 0) || (Layer == null)) ;
    }

    /*
      Check if shape is empty (have no visible points).
    */
    protected internal virtual bool getIsEmpty()
    {
      bool result;
      // Missing point storage, zero parts or zero points all count as empty.
      result = FPoints == null ;
      if ( !result )
      {
        result = ( ( GetNumParts() == 0 ) || ( GetNumPoints() == 0 ) ) ;
      }
      return result;
    }

    protected internal virtual void setLayer( DRAROVEL_LayerVector _layer )
    {
       FLayer = _layer ;
    }

    /*
      Get min Z coordinate.
      @returns min Z value
    */
    protected internal virtual double getPointsZMin()
    {
      double result;
      result = FPointsZMin;
      return result;
    }

    /*
      Get max Z coordinate
      @returns max Z value
    */
    protected internal virtual double getPointsZMax()
    {
      double result;
      result = FPointsZMax;
      return result;
    }

    /*
      Get min M coordinate.
      @returns min M value
    */
    protected internal virtual double getPointsMMin()
    {
      double result;
      result = FPointsMMin;
      return result;
    }

    /*
      Get max M coordinate
      @returns max M value
    */
    protected internal virtual double getPointsMMax()
    {
      double result;
      result = FPointsMMax;
      return result;
    }

    /*
      Get a bytes array of Parts
      @returns list of parts as bytes array
    */
    protected internal byte[] getParts()
    {
      byte[] result = null;
      int size = getPartsSize();
      if ( size > 0 )
      {
        LorlaRel.RTL.__Global.SetLength( ref result, getPartsSize() ) ;
        FParts.CopyTo( result, 0, 0,getPartsSize() );
      }
      else
      {
        result = null;
      }
      return result;
    }

    /*
      Get a bytes array of Parts Types
      @returns list of parts types as bytes array
    */
    protected internal byte[] getPartTypes()
    {
      byte[] result = null;
      int size = getPartTypesSize();
      if ( size > 0)
      {
        LorlaRel.RTL.__Global.SetLength( ref result, getPartTypesSize() );
        FPartTypes.CopyTo( result, 0, 0,getPartTypesSize() );
      }
      else
      {
        result = null;
      }
      return result;
    }

    /*
      Get a Parts count to be saved
    */
    protected internal int getPartsSize()
    {
      int result;
      if ( !IsEmpty )
      {
        switch ( ShapeType )
        {
          case DRAROVEL_ShapeType.gisShapeTypePolygon:
          case DRAROVEL_ShapeType.gisShapeTypeArc:
          case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
            // The part block is the 36-byte header plus count + 1 Int32 entries; with 2 parts that
            // is 36 + 12 = 48 bytes.
            result = 36 + 4*(GetNumParts() + 1) ;
            break;
          case DRAROVEL_ShapeType.gisShapeTypePoint:
            result = 0;
            break;
          case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
            result = 36;
            break;
          default:
            result = 0;
            break;
        }
      }
      else
      {
        result = 0;
      }
      return result;
    }

    /*
      Get point offset to be stored in shp.
    */
    protected internal unsafe int getPointsSize()
    {
      int res,result;
      if ( !IsEmpty ) {
        res = sizeof( DRAROVEL_Point) ;
        result = GetNumPoints() * res ;
      }
      else
      {
        result = 0 ;
      }
      return result;
    }

    /*
      Get list of Points as bytes array.
    */
    protected internal byte[] getPoints()
    {
      byte[] result = null;
      // For an empty shape getPointsSize is 0, so an empty array is requested.
      LorlaRel.RTL.__Global.SetLength( ref result, getPointsSize() );
      FPoints.CopyTo( result, 0, 0, getPointsSize() );
      return result;
    }
     /*
      Get list of PointsZ as bytes array.
      */
    protected internal byte[] getPointsZ()
    {
      byte[] result = null;
      LorlaRel.RTL.__Global.SetLength( ref result, getPointsZSize() );
      // Without Z the array is still sized from the point count, but no values are copied into it.
      if ( FPointsZ!=null)
        FPointsZ.CopyTo( result, 0, 0, getPointsZSize() );
      return result;
    }
    /*
      Get list of PointsM as bytes array.
    */
    protected internal byte[] getPointsM()
    {
      byte[] result = null;
      LorlaRel.RTL.__Global.SetLength( ref result, getPointsMSize() );
      if ( FPointsM!=null)
        FPointsM.CopyTo( result, 0, 0, getPointsMSize() );
      return result;
    }

    /*
      Get size of PointsZ array in bytes.
    */
    protected internal int getPointsZSize()
    {
      int result;
      if( !IsEmpty )
      {
        result = GetNumPoints() * 8 ;
      }
      else
      {
        result = 0 ;
      }
      return result;
    }
    /*
      Get size of PointsM array in bytes.
    */
    protected internal int getPointsMSize()
    {
      int result;
      if( !IsEmpty )
      {
        result = GetNumPoints() * 8 ;
      }
      else
      {
        result = 0 ;
      }
      return result;
    }
    /*
      Get a Part Types count to be saved
    */
    protected internal int getPartTypesSize()
    {
      int result;
      if ( !IsEmpty )
      {
        switch ( ShapeType )
        {
          case DRAROVEL_ShapeType.gisShapeTypePolygon:
          case DRAROVEL_ShapeType.gisShapeTypeArc:
            result = 0 ;
            break;
          case DRAROVEL_ShapeType.gisShapeTypePoint:
            result = 0;
            break;
          case DRAROVEL_ShapeType.gisShapeTypeMultiPoint:
            result = 0;
            break;
          case DRAROVEL_ShapeType.gisShapeTypeMultiPatch:
            result = 4*GetNumParts();
            break;
          default:
            result = 0;
            break;
        }
      }
      else
      {
        result = 0;
      }
      return result;
    }

    protected internal bool getGeometryChanged()
    {
      // Geometry changes are reported only for editable shapes.
      return FIsEditable && FGeometryChanged;
    }

    protected internal bool getFieldChanged()
    {
      // Fields count as changed only when the shape is editable and at least one field has been
      // mapped.
      return (FIsEditable && mappedFields != null && mappedFields.Count > 0);
    }

    protected internal virtual void setIsSelected(bool _value)
    {
      FIsSelected = _value;
    }
  }
}
