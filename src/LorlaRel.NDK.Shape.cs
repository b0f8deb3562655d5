/*
 * Implements the shared behaviour of vector-layer shapes: snapping to the nearest vertex,
 * conversion to other shape kinds, clearing geometry, reading and writing attributes, R-tree index
 * upkeep, flashing and tracking points on the viewer, label tag stripping and point distance.
 * Attribute edits from SetField go into mappedFields, and GetFieldEx reads that list before the
 * layer's stored values, while names the layer lacks resolve to built-in pseudo-fields or a joined
 * table. AddToIndex must run before UpdateIndex can do anything, because it sets FManageRTree and
 * records oldIndexExtent, the entry UpdateIndex deletes before inserting the current extent. Edits
 * report to the layer through layerModified.
 */
namespace LorlaRel.NDK
{
  using System;
  using System.Text;

  using Delphi = LorlaRel.RTL;
  using LorlaRel.RTL;

  /// <summary>
  ///   DRAROVEL_Shape base object representation.
  /// </summary>
  /// <remarks>
  ///   DRAROVEL_Shape is basically a mixture of points and line segments. They
  ///   can be either: DRAROVEL_ShapePoint, DRAROVEL_ShapeMultiPoint,
  ///   DRAROVEL_ShapeArc, or DRAROVEL_ShapePolygon.
  ///   Everything is a shape in a vector layer.
  /// </remarks>
  public abstract partial class DRAROVEL_Shape : DRAROVEL_ShapeAbstract
  {
    #region virtuals

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetSnapPoint"/>
    public virtual DRAROVEL_Point GetSnapPoint( DRAROVEL_Point _ptg,
                                            double     _prec,
                                            ref double _dist
                                          )
    {
      // Scans every vertex of every part and keeps the closest one whose distance is strictly
      // below the best so far, starting from |_prec|. If none is closer than |_prec|, _ptg itself
      // comes back and _dist ends as |_prec|. Example: _prec 5, vertices at distances 7, 3, 3
      // returns the first vertex at 3 with _dist 3, since equal distances don't replace it.
      double d ;
      DRAROVEL_Point p ;
      Int32 _P0, _P1, _S0, _S1;

      p    = _ptg;
      d    = Math.Abs( _prec ) ;
      // This large value is overwritten at the end, so on return _dist is never above |_prec|.
      _dist = 1.7e308;

      _S1 = GetNumParts()-1;
      for ( _S0 = 0; _S0 <= _S1; _S0++ )         // all parts
      {
        _P1 = GetPartSize(_S0)-1;
        for ( _P0 = 0; _P0 <= _P1; _P0++ )       // all points
        {
          double _D = __Global.GisPoint2Point( _ptg, GetPoint(_S0,_P0));
          if (_D < d) {
            d = _D;
            p = GetPoint( _S0, _P0 ) ;
          }
        }
      }

      _dist = d;
      return p;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetSnapPoint3D"/>
    public virtual DRAROVEL_Point3D GetSnapPoint3D( DRAROVEL_Point3D _ptg,
                                                double       _prec,
                                                ref double   _dist
                                              )
    {
      // Same search as GetSnapPoint, using GetPoint3D and the 3D distance from GisPoint2Point3D
      // instead of the 2D one.
      double d ;
      DRAROVEL_Point3D p ;
      Int32 _P0, _P1, _S0, _S1;

      p    = _ptg;
      d    = Math.Abs( _prec ) ;
      _dist = 1.7e308;

      _S1 = GetNumParts()-1;
      for ( _S0 = 0; _S0 <= _S1; _S0++ )         // all parts
      {
        _P1 = GetPartSize(_S0)-1;
        for ( _P0 = 0; _P0 <= _P1; _P0++ )       // all points
        {
          double _D = __Global.GisPoint2Point3D( _ptg, GetPoint3D( _S0, _P0 ) ) ;
          if (_D < d) {
            d = _D;
            p = GetPoint3D( _S0, _P0 ) ;
          }
        }
      }

      _dist = d;
      return p;
    }

    #endregion virtuals

    #region public methods

    #region global virtuals

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.AsPoint"/>
    public DRAROVEL_ShapePoint AsPoint()
    {
      // Builds a new point shape and fills it through CopyGeometry from this shape; AsMultiPoint,
      // AsArc and AsPolygon below follow the same pattern with their own shape kind.
      DRAROVEL_ShapePoint obj = new DRAROVEL_ShapePoint() ;
      obj.CopyGeometry( this ) ;
      return obj ;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.AsMultiPoint"/>
    public DRAROVEL_ShapeMultiPoint AsMultiPoint()
    {
      DRAROVEL_ShapeMultiPoint obj = new DRAROVEL_ShapeMultiPoint() ;
      obj.CopyGeometry( this ) ;
      return obj ;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.AsArc"/>
    public DRAROVEL_ShapeArc AsArc()
    {
      DRAROVEL_ShapeArc obj = new DRAROVEL_ShapeArc() ;
      obj.CopyGeometry( this ) ;
      return obj ;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.AsPolygon"/>
    public DRAROVEL_ShapePolygon AsPolygon()
    {
      DRAROVEL_ShapePolygon obj = new DRAROVEL_ShapePolygon() ;
      obj.CopyGeometry( this ) ;
      return obj ;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.Reset"/>
    public virtual void Reset()
    {
      // The buffers are freed through an Object local because a ref argument must match the
      // parameter type exactly; whatever FreeObject leaves in it is cast back into the field.
      Object leak_checker ;
      FIsFixed = false;
      if ( !IsEmpty )
      {
        if ( FParts != null )
        {
          if ( !IsMapped )
            FParts.Reset() ;
          leak_checker = FParts;
          __Global.FreeObject( ref leak_checker ) ;
          FParts = (DRAROVEL_Bytes)leak_checker;
        }
        if ( FPoints != null )
        {
          if ( !IsMapped )
            FPoints.Reset() ;
          leak_checker = FPoints;
          __Global.FreeObject( ref leak_checker ) ;
          FPoints = (DRAROVEL_Bytes)leak_checker;
        }
        // The shape is marked empty only when both references ended up null after freeing.
        if ( ( FParts == null ) && ( FPoints == null ) )
          FIsEmpty = true ;
      }

      // Runs even when the shape was already empty, so the layer is flagged on every Reset.
      layerModified( true ) ;
    }

    /// <summary>
    ///   Assign new values to the shape.
    /// </summary>
    /// <param name="_source">
    ///   shape which values will be use for assignment
    /// </param>
    /// <exception cref="EGIS_Exception">
    ///   raised if shapes are incompatible
    /// </exception>
    /// <remarks>
    ///   This operation is valid only on not mapped shapes. This methods
    ///   allows to move any shape using shape translation.
    ///   Values can be added using Points property.
    /// </remarks>
    public void Assign( DRAROVEL_Shape _source )
    {
      // Only a shape of the same ShapeType is accepted; any other raises EGIS_Exception before
      // this shape is touched.
      if ( this.ShapeType != _source.ShapeType )
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGSHAPE ), "", 0 ) ;
      Recreate( _source, null, false, 0, null ) ;
      layerModified( true ) ;
    }

    /// <summary>
    ///   Add shape to the layer.
    /// </summary>
    /// <returns>
    ///   Newly created shape.
    /// </returns>
    /// <remarks>
    ///   This method is the preferred way to add a new shape to the layer.
    ///   Values can be added using Points property.
    /// </remarks>
    public DRAROVEL_Shape AddToLayer()
    {
      Int32 i;
      String fn;
      Object fld;
      DRAROVEL_Shape shape;

      // The copy gets a fresh Uid from the layer before AddToIndex, because the R-tree entry is
      // keyed by that Uid.
      shape = CreateCopy() ;
      shape.FUid = Layer.GetNewUid() ;
      shape.FIsNewShape = true;

      // Each layer field is copied by its NewName through GetField, so fields left unset on this
      // shape reach the copy as their type's default value, not as empty.
      for ( i = 0; i <= Layer.FFields.Count - 1; i++ )
      {
        fn  = Layer.FieldInfo( i ).NewName ;
        fld = GetField( fn ) ;
        shape.SetField( fn, fld ) ;
      }

      shape.FIsEditable = true;
      Layer.Items.Add(shape) ;
      // The copy is added to Items first and indexed afterwards; indexing is skipped inside
      // AddToIndex when the layer doesn't use an R-tree.
      shape.AddToIndex() ;
      shape.layerModified( false ) ;

      return shape;
    }

    /// <summary>
    ///   Remove the shape from the layer.
    /// </summary>
    public void Delete()
    {
      // The flag must be set before UpdateIndex, which then removes the old index entry and,
      // because IsDeleted is true, does not insert a new one.
      FIsDeleted = true;
      this.UpdateIndex() ;
      this.layerModified( false ) ;
    }

    /// <summary>
    ///   Insert the shape to the index.
    /// </summary>
    public void AddToIndex()
    {
      // A read-only index file switches the R-tree off for the whole layer, not only for this
      // shape.
      if ( !Layer.UseRTree )
        return ;
      if ( Layer.RTreeFile.IsReadOnly )
      {
        Layer.UseRTree = false ;
        return ;
      }
      // Setting FManageRTree lets later UpdateIndex calls maintain this shape's entry.
      FManageRTree = true;
      if ( !IsEmpty )
      {
        Layer.RTreeFile.Insert( Extent, Uid ) ;
        layerModified( false );
        oldIndexExtent = Extent;
      }
      else
      {
        // An empty shape is still indexed, under an all-zero extent, and oldIndexExtent records
        // exactly what was inserted so UpdateIndex can delete the same entry later.
        Layer.RTreeFile.Insert( __Global.GisExtent( 0, 0, 0, 0 ), Uid ) ;
        layerModified( false );
        oldIndexExtent = __Global.GisExtent( 0, 0, 0, 0 );
      }
    }

    /// <summary>
    ///   Adjust extent in the index (to be used after all modification to
    ///   the shape was done.
    /// </summary>
    public void UpdateIndex()
    {
      // Nothing happens unless AddToIndex has run for this shape, since only that sets
      // FManageRTree.
      if ( ManageRTree )
      {
        if ( Layer.RTreeFile.IsReadOnly )
        {
          Layer.UseRTree = false ;
          return ;
        }
        if ( !ManageRTree )
          return ;
        // The entry is removed by the extent recorded at insertion, not the current one, because
        // the geometry may have changed since; the layer is flagged only when Delete reports
        // success.
        bool b = Layer.RTreeFile.Delete( oldIndexExtent, Uid ) ;
        if ( b) layerModified( false );
        if ( !IsDeleted )
        {
          // A shape whose extent equals GisNoWorld is reinserted under the all-zero extent,
          // matching how AddToIndex stores empty shapes.
          if ( __Global.GisIsSameExtent( Extent, __Global.GisNoWorld() ) )
          {
            Layer.RTreeFile.Insert( __Global.GisExtent( 0, 0, 0, 0 ), Uid ) ;
            oldIndexExtent = __Global.GisExtent( 0, 0, 0, 0 );
          }
          else
          {
            Layer.RTreeFile.Insert( Extent, Uid ) ;
            oldIndexExtent = Extent;
          }
          layerModified( false ) ;
        }
      }
    }

    /// <summary>
    ///   Update all logical parameters to values used in Layer.StyleVector paramter.
    /// </summary>
    /// <remarks>
    ///   Meaningless if does not exist in the layer.
    /// </remarks>
    public virtual void RevertParams()
    {
      // Frees the shape's own FParams through an Object local and writes the result back into the
      // field.
      Object a = FParams ;
      Delphi.__Global.FreeObject( ref a ) ;
      FParams = (DRAROVEL_ParamsSectionVector)a ;
    }

    /// <summary>
    ///   Flash shape in the viewer.
    /// </summary>
    /// <remarks>
    ///   Meaningless if does not exist in the layer.
    /// </remarks>
    public virtual void Flash()
    {
      // Defaults to 4 flashes with a 100 ms delay.
      Flash( 4, 100 ) ;
    }

    /// <summary>
    ///   Flash shape in the viewer.
    /// </summary>
    /// <param name="_times">
    ///   number of flashes
    /// </param>
    /// <param name="_delay">
    ///   interval between methods call in ms
    /// </param>
    /// <remarks>
    ///   Meaningless if does not exist in the layer.
    /// </remarks>
    public virtual void Flash( Int32 _times, Int32 _delay )
    {
      DRAROVEL_Shape shape;
      Int32 t ;
      Int32 d ;
      bool l ;
      DRAROVEL_Extent ext = new DRAROVEL_Extent() ;
      // Returns without drawing when there is no viewer or the viewer is locked.
      if ( Viewer != null )
      {
        if ( Viewer.IsLocked ) return ;
      }
      else
        return ;

      // Styles are changed on a copy so this shape's own Params stay as they were; the copy is
      // freed in the finally block.
      shape = this.CreateCopy() ;

      // Clamps only from above: Flash(50, 20000) runs 20 cycles with two 10000 ms sleeps each,
      // while values at or below the caps pass unchanged.
      if ( _times > 20 )
        t = 20 ;
      else
        t = _times ;
      if ( _delay > 10000 )
        d = 10000 ;
      else
        d = _delay ;

      // The returned flag is handed back to ReleaseCanvas in the finally block, so the canvas is
      // released even if drawing throws.
      l = Viewer.Canvas.AssignCanvasEx( Viewer.CreateGraphics(), Viewer.ClientRectangle ) ;

      // Line style and area pattern on the copy are forced to solid before any drawing.
      shape.Params.Line.Style   = DRAROVEL_PenStyle.gisPsSolid ;
      shape.Params.Area.Pattern = DRAROVEL_BrushStyle.gisBsSolid ;

      try
      {
        shape.ignoreSmartSize = true ;
        if ( Viewer.Device == DRAROVEL_Device.gisDeviceWindow )
        {
          // Only for the Window device does the copy alternate between the highlight and its
          // normal params, with a sleep after each draw. Any other device draws the highlight
          // once.
          for ( Int32 i = 1; i <= t; i++ )
          {
            setHighlightStyle( shape ) ;

            shape.Draw() ;
            Delphi.__Global.Sleep( d ) ;
            setSelectionStyle( shape ) ;
            shape.Draw() ;
            Delphi.__Global.Sleep( d ) ;
          }
        }
        else
        {
          setHighlightStyle( shape ) ;
          shape.Draw() ;
        }
        // This is not reset in the finally block, but only the copy carries the flag and it is
        // freed there.
        shape.ignoreSmartSize = false ;

        // ext stays empty unless the device is Window. In that case the copy's extent is
        // projected into viewer coordinates, so the area drawn over gets repainted.
        if ( Viewer.Device == DRAROVEL_Device.gisDeviceWindow )
          ext = Viewer.CS.ExtentFromCS( Layer.CS, Viewer.RotatedExtent( Layer.transformExtent( true, shape.Extent ) ) );
      }
      finally
      {
        // ext is still empty here unless the Window device path computed it, so other devices
        // invalidate an empty extent.
        Viewer.Canvas.ReleaseCanvas( l ) ;
        Object _object = shape ; Delphi.__Global.FreeObject( ref _object ) ; shape = (DRAROVEL_Shape)_object ;
        Viewer.InvalidateExtent( ext, false ) ;
      }


    }

    /// <summary>
    ///   Draw tracking points in the shape.
    /// </summary>
    public virtual void DrawTrackingPoints()
    {
      Int32 i, j ;
      double dx = 0, dy = 0 ;

      DRAROVEL_Extent _ext ;
      Int32  xx, yy ;
      Int32  px, py ;
      Int32  xShift, yShift ;
      double zoom ;
      double xPage, yPage ;
      double sz ;

      // Hidden, deleted and empty shapes draw no tracking points.
      if (    IsHidden
           || IsDeleted
           || IsEmpty
         )
        return ;

      // The last drawn marker starts far off screen, so the first visible vertex is compared
      // against that position.
      px = -1000 ;
      py = -1000 ;

      // sz is the marker radius in pixels and is also used for the spacing check between markers.
      sz = Viewer.TwipsToPixels( -3 ) ;
      _ext = Viewer.VisibleExtent ;

      prepareTrackingPoints() ;

      zoom = Viewer.Zoom ;

      // A zero or negative zoom aborts the drawing, since the pixel projection below multiplies by
      // it.
      if ( zoom <= 0 ) Delphi.__Global.Abort();

      xShift = Viewer.ViewportOffset.X  + Viewer.PrintShiftPt.X;
      yShift = Viewer.ViewportOffset.Y  + Viewer.PrintShiftPt.Y;

      // xPage and yPage move map coordinates to the viewer's top-left, with y flipped because
      // screen y grows downward.
      xPage = - ( Viewer.Extent.XMin ) - Viewer.Viewport.X ;
      yPage = ( Viewer.Extent.YMax ) - Viewer.Viewport.Y ;
      for ( i = 0; i <= GetNumParts() - 1; i++ )
      {
        for ( j = 0; j <= GetPartSize( i ) - 1; j ++ )
        {
          GetPointEx( i, j, ref  dx, ref  dy ) ;

          // Only vertices inside the viewer's VisibleExtent are projected and drawn.
          if ( !( ( dx < _ext.XMin )
               || ( dx > _ext.XMax )
               || ( dy < _ext.YMin )
               || ( dy > _ext.YMax ) )
             )
          {
            // Example: Extent.XMin 100, Viewport.X 0, zoom 2, xShift 5 and dx 110 give trunc(10 *
            // 2) + 5 = 25.
            xx = (Int32)(Delphi.__Global.Trunc( ( dx + xPage ) * zoom ) + xShift);
            yy = (Int32)(Delphi.__Global.Trunc( (-dy + yPage ) * zoom ) + yShift);

            // Uses the Manhattan distance to the last drawn marker, not the last vertex visited;
            // with sz 3, a marker at (10,10) suppresses one at (12,13) because 2 + 3 is below 6.
            if (Delphi.__Global.Abs(px - xx) + Delphi.__Global.Abs(yy - py) >= 2*sz)
            {
              px = xx;
              py = yy;
              Viewer.Canvas.Ellipse( xx - (Int32)sz, yy - (Int32) sz,
                                     xx + (Int32)sz, yy + (Int32) sz);
            }
          }
        }
      }
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.Invalidate"/>
    public virtual void Invalidate()
    {
      // Defaults to a full invalidation.
      Invalidate( true );
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.Invalidate"/>
    public virtual void Invalidate( bool _full )
    {
      // Does nothing for an empty shape or one with no viewer; otherwise the shape's
      // ProjectedExtent is invalidated.
      if ( !IsEmpty && ( Viewer != null ) )
      {
        Viewer.InvalidateExtent( ProjectedExtent, _full ) ;
      }
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetField"/>
    public virtual Object GetField( String _name )
    {
      Int32 i ;
      DRAROVEL_FieldInfo fld;

      // Reads through GetFieldEx with cursor 0 and no rules, then replaces a null or empty result.
      Object getField = GetFieldEx( _name );
      if ( Delphi.__Global.VarIsNull( getField ) || Delphi.__Global.VarIsEmpty( getField ) )
      {
        // A real layer field with no value yields the default for its FieldType, so through this
        // method a stored null looks the same as the default; a name the layer lacks yields
        // Unassigned.
        i = Layer.FindField( _name );
        if ( i >= 0 )
        {
          fld = Layer.FieldInfo( i );
          if ( fld != null )
          {
            getField = __Global.GisDefaultField( fld.FieldType );
          }
        }
        else
        {
          getField = Delphi.__Global.Unassigned();
        }
      }
      return getField;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetFieldEx"/>
    public virtual Object GetFieldEx( String _name )
    {
      // The overloads fill in cursor 0 and _rule false and all end in the four-argument
      // GetFieldEx.
      return GetFieldEx( _name, 0 );
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetFieldEx(String, Int32)"/>
    public virtual Object GetFieldEx( String _name, Int32 _cursor )
    {
      return GetFieldEx( _name, _cursor, false );
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetFieldEx(String, Boolean)"/>
    public virtual Object GetFieldEx( String _name, bool _rule )
    {
      return GetFieldEx( _name, 0, _rule );
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetFieldEx(String, Int32, Boolean)"/>
    public virtual Object GetFieldEx( String _name, Int32 _cursor, bool _rule )
    {
      Int32 i ;
      DRAROVEL_FieldInfo fld;
      bool done;
      bool isCS;

      Object result = Delphi.__Global.Unassigned();

      // Without a layer every name counts as missing and EGIS_Exception is raised.
      if ( Layer == null )
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FIELDNOEXIST ), _name, 0 ) ;

      // A layer with an EPSG code above zero gets area and length from AreaCS and LengthCS;
      // otherwise the plain Area and Length are used.
      isCS = Layer.CS.EPSG > 0;

      i = Layer.FindField( _name );

      // Built-in pseudo-field names are matched only when the layer has no field of that name, so
      // a real field shadows them.
      if ( i < 0 )
      {
        if (    Delphi.__Global.DotEquals( _ucsName, _name, __Global.GIS_FIELD_LOCALE_ID )
             || Delphi.__Global.DotEquals( _ucsCustomShapeNameField, _name, __Global.GIS_FIELD_LOCALE_ID )
           )
        {
          result = Uid ;
          return result ;
        }
        else if (Delphi.__Global.DotEquals( _ucsSelected, _name, __Global.GIS_FIELD_LOCALE_ID ))
        {
          result = IsSelected;
          return result ;
        }
        else if (Delphi.__Global.DotEquals(_ucsHidden, _name, __Global.GIS_FIELD_LOCALE_ID))
        {
          result = IsHidden;
          return result ;
        }
        else if (Delphi.__Global.DotEquals(_ucsArea, _name, __Global.GIS_FIELD_LOCALE_ID))
        {
          if ( isCS )
            result = __Global.auto_round(AreaCS());
          else
            result = __Global.auto_round(Area());
          return result ;
        }
        else if (Delphi.__Global.DotEquals(_ucsLength, _name, __Global.GIS_FIELD_LOCALE_ID))
        {
          if ( isCS )
            result = __Global.auto_round(LengthCS());
          else
            result = __Global.auto_round(Length());
          return result ;
        }
        else if (Delphi.__Global.DotEquals(_ucsElevation, _name, __Global.GIS_FIELD_LOCALE_ID))
        {
          // Elevation and measure come from the first vertex of the first part; an empty shape
          // reports 0.
          if ( !IsEmpty )
            result = GetPoint3D( 0, 0 ).Z ;
          else
            result = 0 ;
          return result ;
        }
        else if (Delphi.__Global.DotEquals(_ucsMeasure, _name, __Global.GIS_FIELD_LOCALE_ID))
        {
          if ( !IsEmpty )
            result = GetPoint3D( 0, 0 ).M ;
          else
            result = 0 ;
          return result ;
        }
        else if (Delphi.__Global.DotEquals(_ucsLayerTime, _name, __Global.GIS_FIELD_LOCALE_ID))
        {
          result = Delphi.__Global.Now();
          return result ;
        }
      }

      // A name that is neither a layer field nor a pseudo-field is looked up in the joined table,
      // provided syncJoin positions it for _cursor.
      if (i < 0)
      {
        // try right join field if any
        try
        {
          if (syncJoin(_cursor))
          {
            // An empty name returns Unassigned without touching the join.
            if (__Global.IsStringEmpty(_name))
              return result ;

            done = false;

            if (!done && Layer.JoinNET != null)
            {
              done = true;
              string _fname = __Global.FromJoinFieldName(_name);
              System.Data.IDataReader reader;

              // read from data reader (forward only)
              if (Layer.JoinNET is System.Data.IDataReader)
              {
                reader = (System.Data.IDataReader)Layer.JoinNET;
                Int32 _id;

                // Finds the schema row whose ColumnName equals the converted name; when none
                // matches, _id equals the row count and the indexing below throws, which the catch
                // turns into an Unassigned result.
                for (_id = 0; _id < reader.GetSchemaTable().Rows.Count; _id++)
                {
                  if (reader.GetSchemaTable().Rows[_id]["ColumnName"].ToString() == _fname)
                    break;
                }
                // procedure converts field  from JoinCodePage to OutCodePage
                result = __Global.ConvertNETFieldCP(reader, reader.GetSchemaTable().Rows[_id], Layer.JoinCodePage, Layer.OutCodePage);
              }
              // simple array cached all the data
              else if (Layer.JoinNET is System.Data.DataTable)
                result = __Global.ConvertNETFieldCP(((System.Data.DataTable)Layer.JoinNET).Rows[Layer.rJoin.RowNET], ((System.Data.DataTable)Layer.JoinNET).Columns[_fname], Layer.JoinCodePage, Layer.OutCodePage);
            }

            // The ADO join is consulted only when JoinNET is null, because any JoinNET sets done.
            if (!done && Layer.JoinADO != null)
            {
              string _fname = __Global.FromJoinFieldName(_name);
              result = GetADOField(_fname);
            }
          }
        }
        catch (System.Exception)
        {
          // no right handling
        }

        // Any exception during join lookup is swallowed, and result keeps whatever was assigned
        // before it, Unassigned if nothing was.
        return result;
      }

     fld = Layer.FieldInfo( i ) ;

     // An edited value in mappedFields takes precedence over the stored one.
     if ( mappedFields != null )
      {
        if ((i >= 0) && mappedFields.Exists(i))
          result = mappedFields[i];
      }

      // Only when no edited value exists and the field is marked Saved is the value read from
      // layer storage, using the shape's own FCursor rather than _cursor; a read failure gives
      // Unassigned.
      if (Delphi.__Global.VarIsEmpty(result) && fld.Saved)
      {
        try
        {
          result = Layer.getFieldInternal(Uid, fld.Name, FCursor);
        }
        catch (System.Exception)
        {
          result = Delphi.__Global.Unassigned();
        }
      }

      // Rules are applied to the read value only when the caller asked for them.
      if ( _rule && ( fld.Rules != null ) )
        result = (fld.Rules as DRAROVEL_FieldRule).ResolveGet( result, fld ) ;

      return result ;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.SetField"/>
    public void SetField( String _name, Object _val )
    {
      Int32 i ;
      Object rslt ;
      Int64 i64 ;
      DRAROVEL_FieldInfo fld ;
      String mssg = null;

      if ( Layer == null )
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FIELDNOEXIST ), _name, 0 ) ;

      i = Layer.FindField( _name ) ;
      // Names the layer lacks may only be the Selected or Hidden pseudo-fields, set by casting
      // _val to bool; any other name raises EGIS_Exception.
      if ( i < 0 )
      {
        if ( Delphi.__Global.DotEquals( _ucsSelected, _name, __Global.GIS_FIELD_LOCALE_ID ) )
          IsSelected = (bool)_val ;
        else if ( Delphi.__Global.DotEquals( _ucsHidden, _name, __Global.GIS_FIELD_LOCALE_ID ) )
          IsHidden = (bool)_val ;
        else 
          throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FIELDNOEXIST ), _name, 0 ) ;
        return;
      }

      fld = Layer.FieldInfo( i ) ;

      // Fields flagged ReadOnly reject every write, including empty values.
      if ( ( (int)fld.Flags & (int)DRAROVEL_FieldFlags.ReadOnly ) != 0 )
        throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_FIELDREADONLY ), _name, 0 ) ;


      rslt = null;

      // An empty value is stored as null without going through rules; otherwise a rule can reject
      // the value, and its message is passed on in the exception.
      if ( Delphi.__Global.VarIsEmpty( _val ))
        rslt = Delphi.__Global.NullVar();
      else if ( fld.Rules != null )
      {
        if ( !( fld.Rules as DRAROVEL_FieldRule ).ResolveSet( _val, ref rslt, ref mssg ) )
          throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGVALUE ), mssg, 0 ) ;
      }
      else
        rslt = _val ;

      // mappedFields is created on the first write, so a shape that was never edited keeps it
      // null.
      if ( mappedFields == null )
        mappedFields = new DRAROVEL_FieldList();

      DRAROVEL_FieldInfo _fld = (DRAROVEL_FieldInfo)Layer.FieldInfo(i) ;
      if ( Delphi.__Global.VarIsNull( rslt ) )
        mappedFields[i] = Delphi.__Global.NullVar();
      else
      {
        switch ( _fld.FieldType )
        {
          // Strings are stored as given, and the field's NewWidth grows to the longest string
          // written: width 10 and a 14-character value give 14.
          case DRAROVEL_FieldType.String    :
            mappedFields[i] = rslt;
            if ( Delphi.SystemUnit.Length( rslt as string ) > _fld.NewWidth )
              _fld.NewWidth = Delphi.SystemUnit.Length( rslt as string );
            break ;
          // Strings are first parsed with DotStrToFloat; with NewDecimal 0 the value is stored as
          // Int64 when its magnitude exceeds Int32.MaxValue, else as Int32, so "3000000000"
          // becomes Int64 and "42" becomes Int32 42.
          case DRAROVEL_FieldType.Number    :
            try
            {
              switch ( __Global.GetVariantType( rslt ) )
              {
                case DRAROVEL_VariantType.gisVarAnsiString :
                case DRAROVEL_VariantType.gisVarWideString :
                  rslt = __Global.DotStrToFloat( __Global.VarToString( rslt ) ) ;
                  break ;
              }

              if ( _fld.NewDecimal == 0 )
              {
                i64 = __Global.VarToInt64( rslt ) ;
                if ( Delphi.__Global.Abs( i64 ) > Delphi.__Global.Abs( Int32.MaxValue ) )
                  mappedFields[i] = i64 ;
                else
                  mappedFields[i] = __Global.VarToInt32( rslt ) ;
              }
              else
                mappedFields[i] = __Global.VarToDouble( rslt ) ;
            }
            catch (System.Exception)
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFLOAT ), __Global.VarToString(rslt), 0 ) ;
            }

            break ;
          // Strings are parsed the same way and every value is stored as double; any conversion
          // failure raises the float error with the value's text.
          case DRAROVEL_FieldType.Float     :
            try
            {
              switch ( __Global.GetVariantType( rslt ) )
              {
                case DRAROVEL_VariantType.gisVarAnsiString :
                case DRAROVEL_VariantType.gisVarWideString :
                  rslt = __Global.DotStrToFloat( __Global.VarToString( rslt ) ) ;
                  break ;
              }

              mappedFields[i] = __Global.VarToDouble( rslt ) ;
            }
            catch (System.Exception)
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGFLOAT ), __Global.VarToString(rslt), 0 ) ;
            }

            break ;
          // Strings are judged by their first character in upper case: T, 1 or Y mean true and F,
          // 0 or N mean false, so "yes" is true and "maybe" or an empty string raises the boolean
          // error.
          case DRAROVEL_FieldType.Boolean   :
            switch ( __Global.GetVariantType( rslt ) )
            {
              case DRAROVEL_VariantType.gisVarAnsiString :
              case DRAROVEL_VariantType.gisVarWideString :
                if ( (rslt as string ).Length < 1 )
                  throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGBOOLEAN ), __Global.VarToString(rslt), 0 ) ;
                switch ( Delphi.__Global.UpCase( __Global.VarToString( rslt )[__Global.StringFirst()] ) )
                {
                  case 'T' :
                  case '1' :
                  case 'Y' :
                    mappedFields[i] = true;
                    break;
                  case 'F' :
                  case '0' :
                  case 'N' :
                    mappedFields[i] = false;
                    break;

                  default  :
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGBOOLEAN ), __Global.VarToString(rslt), 0 ) ;
                }
                break ;
              // Non-string values go through VarToBoolean, and a failed conversion raises the
              // boolean error.
              default                        :
                try
                {
                  mappedFields[i] = __Global.VarToBoolean( rslt );
                }
                catch (System.Exception)
                {
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGBOOLEAN ), __Global.VarToString(rslt), 0 ) ;
                }
                break ;
            }
            break ;
          // Strings are converted by VarAsType, floats by VarToDateTime, and any other variant is
          // stored unchanged.
          case DRAROVEL_FieldType.Date      :
            try
            {
              switch ( __Global.GetVariantType( rslt ) )
              {
                case DRAROVEL_VariantType.gisVarAnsiString :
                case DRAROVEL_VariantType.gisVarWideString :
                  mappedFields[i] = Delphi.__Global.VarAsType( rslt, 17 );
                  break ;
                case DRAROVEL_VariantType.gisVarFloat :
                  mappedFields[i] = __Global.VarToDateTime( rslt );
                  break ;
                default :
                  mappedFields[i] = rslt ;
                  break ;
              }
            }
            catch (System.Exception)
            {
                throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_WRONGDATE ), __Global.VarToString(rslt), 0 ) ;
            }
            break ;
        }
      }

      // A field type outside the switch leaves mappedFields[i] untouched, but the layer is still
      // flagged and the event below still raised.
      layerModified( false );

      // The field change event fires only while (int)lockMode is below 3 and a handler is
      // assigned, and it passes the field index.
      if ( ( Layer != null ) && ( (int)lockMode < 3 ) && Layer.FOnShapeFieldChange!=null)
      {
        Layer.FOnShapeFieldChange( Layer, new DRAROVEL_ShapeFieldChangeEventArgs( this, i ) );
      }

    }

    /// <summary>
    ///   Set all attributes using their default values. 
    /// </summary>
    /// <seealso cref="DRAROVEL_FieldRuleValues"/>
    public void SetFieldsDefaulRuleValue()
    {
      Int32 i;
      DRAROVEL_FieldInfo fld;
      Object val;
      // Only fields with rules whose default is neither empty nor null are written, through
      // SetField, so read-only and type checks still apply.
      for ( i = 0; i <= Layer.Fields.Count - 1; i++ )
      {
        fld = Layer.FieldInfo( i );

        if ( fld.Rules != null )
        {
          val = (fld.Rules as DRAROVEL_FieldRule).Values.DefaultValue ;
          try
          {
            // A default that SetField rejects is skipped so the remaining fields still get theirs.
            if ( !Delphi.__Global.VarIsEmpty( val ) && !Delphi.__Global.VarIsNull( val ) )
              SetField( fld.NewName, val ) ;
          }
          catch (System.Exception)
          {
            // do nothing
          }
        }
      }
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.IsFieldModified"/>
    public bool IsFieldModified( String _field )
    {
      Int32 i ;
      bool result = false;

      // True only when the layer has the field and mappedFields holds a non-empty value for it; a
      // value set to null still counts as modified.
      i = Layer.FindField( _field ) ;

      if ( mappedFields != null )
      {
        if ( ( i >= 0 ) && mappedFields.Exists( i) )
          result = !Delphi.__Global.VarIsEmpty( mappedFields[i] ) ;
      }

      return result;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.IsFieldModifiedEx"/>
    public bool IsFieldModifiedEx( int _id )
    {
      bool result = false ;
      // An index outside the layer's field range reports false instead of throwing.
      if ( ( _id < 0 ) || ( _id >= Layer.Fields.Count ) )
        return result ;

      if ( mappedFields != null )
      {
        if ( mappedFields.Exists( _id ) )
          result = !Delphi.__Global.VarIsEmpty( mappedFields[_id] ) ;
      }

      return result ;
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetLabel"/>
    public virtual String GetLabel()
    {
      return getLabelInternal();
    }

    /// <inheritdoc cref="DRAROVEL_ShapeAbstract.GetLabelPlain"/>
    public virtual String GetLabelPlain(bool _all_lines)
    {
      // Removes tags in angle brackets from the label, putting a space in place of each tag;
      // without _all_lines the text stops at the first CR, BR or CRLF tag. Example: "Main<BR>St"
      // gives "Main" with _all_lines false and "Main St" with it true.
      Int32 i ;
      String str_in;
      StringBuilder str_out;
      char c;
      Int32 v, state;
      String tag = null;
      bool stop = false;

      str_in = getLabelInternal();
      str_out = new StringBuilder();
      try
      {
        // v tracks the balance of '<' and '>'; state 0 copies text and state 1 collects the tag
        // name in upper case.
        v = 0;
        state = 0;

        for (i = __Global.StringFirst(); i <= __Global.StringLast(str_in); i++)
        {
          c = str_in[i];

          if (c == '<')
            v++;
          else if (c == '>')
            v--;

          switch (state)
          {
            case 0 : if (c == '<')
                     {
                       tag = "";
                       state = 1;
                     }
                     else
                       str_out.Append(c);
                     break;
            case 1 : if (c == '>')
                     {
                       // A tag closed while brackets are still open forces v to 999 so the final
                       // check fails; "<<x>" therefore returns the label unchanged.
                       if (v != 0)
                         v = 999 ;

                       if (!_all_lines && ((tag == "CR") || (tag == "BR") || (tag == "CRLF")))
                       {
                         state = 0;
                         stop = true;
                         // This break leaves only the switch; the stop flag below ends the loop.
                         break;
                       }

                       state = 0;
                       str_out.Append(' ');
                     }
                     else
                       tag += new string(Delphi.__Global.UpCase(c), 1);
                     break;
          }

          if (stop)
            break;
        }

        // Any unbalanced bracket or unclosed tag returns the original label, tags included; "a>b"
        // comes back as is.
        if ((v == 0) && (state == 0))
          return str_out.ToString();
        else
          return str_in;
      }
      finally
      {
        Object _object = str_out ; Delphi.__Global.FreeObject( ref _object ) ; str_out = (StringBuilder)_object ;
      }

    }

    /// <summary>
    ///   Distance to given point.
    /// </summary>
    /// <param name="_ptg">
    ///   Point to calculate distance
    /// </param>
    /// <param name="_prec">
    ///   Rounding distance
    /// </param>
    /// <returns>
    ///   Distance to shape or a maximal double value if distance cannot be calculated.
    /// </returns>
    /// <remarks>
    ///   Default implementation takes into account all parts in the
    ///   shape and returns the shortest distance among them.
    /// </remarks>
    public virtual double Distance( DRAROVEL_Point _ptg, double _prec )
    {
      Int32 i;
      double m ;
      DRAROVEL_Point p ;
      DRAROVEL_Point dummy = new DRAROVEL_Point() ;

      // The point found by Distance2Part is written into p but not returned; only the distance is
      // kept.
      p = dummy;
      m = 1.7e308;
      // Takes the smallest distance over all parts; a shape with no parts returns 1.7e308.
      for ( i = 0; i <= GetNumParts() - 1; i++ )
        m = Delphi.__Global.Min( Distance2Part( _ptg, _prec, i, ref p ), m ) ;

      return m;
    }

    #endregion global virtuals

    #endregion public methods
  }
}
