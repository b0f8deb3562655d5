/*
 * Writes vector shapes out as DXF entity records and manages named sublayers on the DXF layer.
 * extractSubRecord locks a shape, picks a text value and branches on the shape's runtime type,
 * emitting POINT entities or POLYLINE/VERTEX/SEQEND sequences and handing circles, text, colour
 * and attributes to the addExt helpers. The sublayer side keeps a lazily created SubLayers list:
 * addExtensionLayers fills it from layerList, getExtLayer looks a name up or creates it, and
 * addAcadLayer builds each entry from this layer's settings before addExtDxfAttributes gives it
 * its Acad fields.
 */
namespace LorlaRel.NDK
{
  using System;
  using System.Windows;

  using System.Threading;
  using System.IO;
  using System.Security.AccessControl;
  using System.IO.Compression;
  using Microsoft.SqlServer.Types;
  using System.Reflection;

  using LorlaRel.NDK;
  using LorlaRel.RTL;

  using R = LorlaRel.RTL;

  /// <summary>
  ///   File DXF layer.
  /// </summary>
  public partial class DRAROVEL_LayerDXF : DRAROVEL_LayerVector
  {
    #region Private

    #region Extraction

    /// <summary>
    /// Emits the DXF records for one shape. Each record is a pair of lines, a group code and then
    /// its value: 0 opens an entity, 8 introduces its layer name, and 10/20/30 carry X/Y/Z. A shape
    /// that is not a point, multipoint, arc or polygon writes nothing.
    /// </summary>
    private void extractSubRecord(
      DRAROVEL_BufferedStream _stream,
      DRAROVEL_Shape             _shp
    ) {
      int       i ;
      // export shape
      DRAROVEL_Point3D pt;

      // A null label field becomes an empty string, so the later IsStringEmpty and GetField calls
      // receive a string.
      if ( _shp.Params.Labels.Field is null )
        _shp.Params.Labels.Field = "" ;

      // The projection lock is held while coordinates are read, and the finally block releases it
      // even if a write throws.
      _shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      try {
        String text =  __Global.VarToString( _shp.GetField(  "Text"  ) ) ;
        // When the shape's Text field is empty, the name comes from the layer Name, passed through
        // GetFileName and then GetFileNameNoExt.
        if  (__Global.IsStringEmpty(text  ) )
          text =
          __Global.GetFileNameNoExt
          (
           __Global.GetFileName(
                  _shp.Layer.Name
                                     )
          ) ;

             // A point takes one of three paths. With MText it gets addExtCircle(false) plus text.
             // With a label field set it gets addExtCircle(true) plus text. Otherwise it becomes a
             // plain POINT entity. Colour and attributes follow in all three cases.
             if ( _shp is DRAROVEL_ShapePoint                    ) {
          if  ( !__Global.IsStringEmpty( __Global.VarToString( _shp.GetField(  "MText"  ) ) ) )
          {
            addExtCircle     (    false, _stream, _shp );
            addExtText       (           _stream, text     );
          }
          else
          if  ( !__Global.IsStringEmpty( _shp.Params.Labels.Field ) )
          {
            addExtCircle     (     true, _stream, _shp );
            addExtText       (           _stream, text     );
          }
          else
          {
            _stream.WriteLine("0");
            _stream.WriteLine("POINT"                                  );
            _stream.WriteLine("8"                                      );
            // The value after group code 8 is written by addExtText, so the chosen text serves as
            // the entity's layer name.
            addExtText( _stream, text  );
            pt = _shp.GetPoint3D( 0, 0 )                  ;
            _stream.WriteLine("10"                                     ) ;
            _stream.WriteLine(__Global.DotFloatToStr(pt.X)             ) ;
            _stream.WriteLine("20"                                     ) ;
            _stream.WriteLine(__Global.DotFloatToStr(pt.Y)             ) ;
            _stream.WriteLine("30"                                     ) ;
            _stream.WriteLine(__Global.DotFloatToStr(pt.Z)             ) ;
          }
          // write color
          addExtDxfColor(
                          _shp.Params.Marker.Color,
                          __Global.VarToString(_shp.GetField("DXFColor")),
                          _stream
                        ) ;
          addExtAttributes( _shp, _stream   );
        }
        else
        if ( _shp is DRAROVEL_ShapeMultiPoint               ) {
          // All points are read from part 0. The loop runs GetPartSize(0) times, so an empty part
          // writes nothing, and each point becomes its own POINT entity that repeats colour and
          // attributes.
          for( i = 0; i<= _shp.GetPartSize(0) - 1; i++ ) {
            _stream.WriteLine("0");
            _stream.WriteLine("POINT") ;
            _stream.WriteLine("8") ;
            addExtText(_stream, text);
            // write color
            addExtDxfColor(
                            _shp.Params.Marker.Color,
                            __Global.VarToString(_shp.GetField("DXFColor")),
                            _stream
                          ) ;
            pt = _shp.GetPoint3D( 0, i ) ;
            _stream.WriteLine("10"                                     ) ;
            _stream.WriteLine(__Global.DotFloatToStr(pt.X)             ) ;
            _stream.WriteLine("20"                                     ) ;
            _stream.WriteLine(__Global.DotFloatToStr(pt.Y)             ) ;
            _stream.WriteLine("30"                                     ) ;
            _stream.WriteLine(__Global.DotFloatToStr(pt.Z)             ) ;
            addExtAttributes( _shp, _stream   );
          }
        }
        else
        if ( _shp is DRAROVEL_ShapeArc                      ) {
          // Each part becomes a separate POLYLINE, so a three-part arc gives three polyline
          // sequences that share the same text, colour and attributes.
          for( i = 0; i<= _shp.GetNumParts() - 1; i++ ) {
            _stream.WriteLine("0");
            _stream.WriteLine("POLYLINE");
            _stream.WriteLine("8");
            addExtText(_stream, text);
            // write color
            addExtDxfColor(
                             _shp.Params.Line.Color,
                             __Global.VarToString(_shp.GetField("DXFColor")),
                             _stream
                          ) ;
            // Flag 70 = 0 marks an open polyline. The zero 10/20/30 triple is the polyline
            // header's own position, since the real coordinates sit on the VERTEX records. Code 66
            // = 1 announces that vertices follow.
            _stream.WriteLine("70");
            _stream.WriteLine("0");
            _stream.WriteLine("10");
            _stream.WriteLine(__Global.DotFloatToStr(0.0));
            _stream.WriteLine("20");
            _stream.WriteLine(__Global.DotFloatToStr(0.0));
            _stream.WriteLine("30");
            _stream.WriteLine(__Global.DotFloatToStr(0.0));
            _stream.WriteLine("66");
            _stream.WriteLine("1");
            addExtAttributes( _shp, _stream   );
            // Vertex j of part i is written in stored order. A part of size zero leaves a polyline
            // header followed directly by SEQEND.
            for(int j = 0; j<= _shp.GetPartSize(i) - 1; j++) {
              _stream.WriteLine("0");
              _stream.WriteLine("VERTEX");
              _stream.WriteLine("8");
              addExtText(_stream, text);
              pt = _shp.GetPoint3D(i, j) ;
              _stream.WriteLine("10");
              _stream.WriteLine(__Global.DotFloatToStr(pt.X)) ;
              _stream.WriteLine("20");
              _stream.WriteLine(__Global.DotFloatToStr(pt.Y)) ;
              _stream.WriteLine("30");
              _stream.WriteLine(__Global.DotFloatToStr(pt.Z)) ;
            }
            // SEQEND ends the vertex run. Without it, a reader would attach the next entity's
            // records to this polyline.
            _stream.WriteLine("0");
            _stream.WriteLine("SEQEND");
            _stream.WriteLine("8");
            addExtText(_stream, text);
          }
        }
        else
        if ( _shp is DRAROVEL_ShapePolygon                  ) {
          for( i = 0; i<= _shp.GetNumParts() - 1; i++ ) {
            _stream.WriteLine("0");
            _stream.WriteLine("POLYLINE");
            _stream.WriteLine("8");
            addExtText(_stream, text);
            // write color
            addExtDxfColor(
                            _shp.Params.Area.OutlineColor,
                            __Global.VarToString(_shp.GetField("DXFColor")),
                            _stream
                          ) ;
            // Unlike the arc branch, flag 70 = 1 marks the polyline closed, so the ring joins its
            // last vertex to the first.
            _stream.WriteLine("70");
            _stream.WriteLine("1");
            _stream.WriteLine("10");
            _stream.WriteLine(__Global.DotFloatToStr(0.0));
            _stream.WriteLine("20");
            _stream.WriteLine(__Global.DotFloatToStr(0.0));
            _stream.WriteLine("30");
            _stream.WriteLine(__Global.DotFloatToStr(0.0));
            _stream.WriteLine("66");
            _stream.WriteLine("1");
            addExtAttributes( _shp, _stream   );
            for(int j = 0; j<= _shp.GetPartSize(i) - 1; j++) {
              _stream.WriteLine("0");
              _stream.WriteLine("VERTEX");
              _stream.WriteLine("8");
              addExtText(_stream, text);
              pt = _shp.GetPoint3D(i, j) ;
              _stream.WriteLine("10");
              _stream.WriteLine(__Global.DotFloatToStr(pt.X)) ;
              _stream.WriteLine("20");
              _stream.WriteLine(__Global.DotFloatToStr(pt.Y)) ;
              _stream.WriteLine("30");
              _stream.WriteLine(__Global.DotFloatToStr(pt.Z)) ;
            }
            _stream.WriteLine("0");
            _stream.WriteLine("SEQEND");
            _stream.WriteLine("8");
            addExtText(_stream, text);
          }
          // The label is written once per polygon, after all rings, and only when the field named
          // by Labels.Field holds a non-empty value. That value is the text written, not the
          // layer-name text.
          if (!__Global.IsStringEmpty(__Global.VarToString(_shp.GetField(_shp.Params.Labels.Field)))) {
            addExtCircle(true, _stream, _shp);
            addExtText(_stream, __Global.VarToString(_shp.GetField(_shp.Params.Labels.Field)));
          }
        }
      }
      finally
      {
        _shp.Unlock() ;
      }
    }

    /// <summary>
    /// Creates one sublayer for each name in layerList. The sublayer list is made on first
    /// use.
    /// </summary>
    private void addExtensionLayers()
    {
      // The list is created here only if absent, so earlier sublayers are kept and the new ones
      // are appended.
      if (SubLayers is null)
        SubLayers = new DRAROVEL_ObjectList(false);

      // One sublayer is made per entry, so a name listed twice yields two sublayers. getExtLayer
      // would then return the first of them.
      for (int i = 0; i <= layerList.Count - 1; i++)
      {
        addAcadLayer(layerList[i]);
      }
    }


    private DRAROVEL_LayerVector getExtLayer(string _name)
    {
      // Without a sublayer list, every name resolves to this layer itself and nothing is created.
      if (SubLayers is null)
        return this;

      // The lookup is a linear scan using ordinal, case-sensitive string equality on Name. The
      // first match wins.
      for (int i = 0; i <= SubLayers.Count - 1; i++)
      {
        if ((SubLayers[i] as DRAROVEL_LayerVector).Name == _name)
        {
          return SubLayers[i] as DRAROVEL_LayerVector;
        }
      }
      // An unknown name creates its sublayer on demand. The null check above guarantees SubLayers
      // exists for the Add inside.
      return addAcadLayer(_name);
    }

    /// <summary>
    /// The new sublayer copies this layer's params and viewer and points back to it as parent. Its
    /// active state comes from isLayerVisible.
    /// </summary>
    private DRAROVEL_LayerVector addAcadLayer(string _name)
    {
      DRAROVEL_SubLayerVector lay = new DRAROVEL_SubLayerVector();

      lay.Name                    = _name;
      lay.Caption                 = _name ;
      lay.Active                  = isLayerVisible( _name ) ;
      lay.Viewer                  = Viewer                  ;
      // The supported shape set is built from this fixed byte table through ConvertShapeSet.
      lay.SupportedShapes         = __Global.ConvertShapeSet(new LorlaRel.RTL.Set<DRAROVEL_ShapeType>(new byte[] { 240, 255, 255, 255, 1 }));
      lay.SubLayersField        = "Acad";
      // Params are copied first so that the SmartSize assignments below come after the copy,
      // leaving both sizes at zero whatever Params held.
      lay.Params.Assign(Params);
      lay.IgnoreShapeParams       = IgnoreShapeParams;
      lay.ParentLayer             = this;
      lay.Params.Marker.SmartSize = 0;
      lay.Params.Labels.SmartSize = 0;
      // The sublayer is added to the list before its fields are ensured, so it is already findable
      // when addExtDxfAttributes runs.
      SubLayers.Add(lay);

      addExtDxfAttributes(lay);
      return lay;
    }

    private void addExtDxfAttributes(DRAROVEL_LayerVector _lay)
    {
      // Each of the nine Acad fields is added only when FindField returns a negative index, so
      // repeated calls on the same layer add no duplicates. String fields use width 1, and numeric
      // fields pass width and decimals, for example 18 and 6 for AcadRefName.
      if (_lay.FindField("AcadFlags") < 0)
        _lay.AddFieldInternal("AcadFlags", DRAROVEL_FieldType.gisFieldTypeString, 1, 0);
      if (_lay.FindField("AcadName") < 0)
        _lay.AddFieldInternal("AcadName", DRAROVEL_FieldType.gisFieldTypeString, 1, 0);
      if (_lay.FindField("AcadRef") < 0)
        _lay.AddFieldInternal("AcadRef", DRAROVEL_FieldType.gisFieldTypeString, 1, 0);
      if (_lay.FindField("AcadRefName") < 0)
        _lay.AddFieldInternal("AcadRefName", DRAROVEL_FieldType.gisFieldTypeNumber, 18, 6);
      if (_lay.FindField("AcadType") < 0)
        _lay.AddFieldInternal("AcadType", DRAROVEL_FieldType.gisFieldTypeString, 1, 0);
      if (_lay.FindField("AcadXScale") < 0)
        _lay.AddFieldInternal("AcadXScale", DRAROVEL_FieldType.gisFieldTypeNumber, 5, 6);
      if (_lay.FindField("AcadColor") < 0)
        _lay.AddFieldInternal("AcadColor", DRAROVEL_FieldType.gisFieldTypeNumber, 5, 0);
      if (_lay.FindField("AcadChrSet") < 0)
        _lay.AddFieldInternal("AcadChrSet", DRAROVEL_FieldType.gisFieldTypeNumber, 5, 0);
      if (_lay.FindField("AcadTxtSignal") < 0)
        _lay.AddFieldInternal("AcadTxtSignal", DRAROVEL_FieldType.gisFieldTypeNumber, 5, 0);
    }

    #endregion

    #endregion


  } // DRAROVEL_LayerDXF
} // namespace LorlaRel.NDK
