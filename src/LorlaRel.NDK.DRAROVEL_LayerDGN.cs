namespace LorlaRel.NDK
{
    using System;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using LorlaRel.RTL ;

    /// <summary>
    /// Native DGN file (Bently Microstation v7 32D) layer.
    /// </summary>
    public partial class DRAROVEL_LayerDGN : DRAROVEL_LayerVector
    {
    #region internal stuff

        #region (decoding methods)

      // decode and return true if shape has been decoded
      private bool lDecodeElem25 ( int _layerIdx )
      {
        // p1 and p2 are scratch points reused by every case. In the 2D branch of type 11, Z is
        // never assigned, so it keeps its value from construction.
        DRAROVEL_Point3D p1 = new DRAROVEL_Point3D() ;
        DRAROVEL_Point3D p2 = new DRAROVEL_Point3D() ;
        DRAROVEL_Point3D[] pts = null ;
        DRAROVEL_ParamsSectionVector prm ;
        DRAROVEL_Shape shp ;

        double rot = 0 ;
        double startAngle ;
        double sweepAngle ;
        int width;
        int cnt ;
        int just ;
        int angle ;
        int i;
        int j;
        int offset;
        int paddr;
        bool decoded;
        decoded = false;
        // paddr is the stream position before the header is read, so shapes created below record
        // where this element starts. offset is the current shape uid and is passed by ref to the
        // create* helpers.
        paddr = (int)fileStream.Position;
        offset = currentShapeUid;

        // A failed header read returns false before any state changes. A deleted element skips the
        // switch, so decoded stays false.
        if ( ! readHeader() ) return false;
        if ( ! elementDeleted )
        switch ( elementType )
        {
          // The stream position and uid are stored only when checkRedundantData is false, so a run
          // of consecutive type 2 elements keeps the first one's position. The point read here is
          // not emitted as a shape. It is kept in FLastPoint, and the flag set below lets a
          // following type 17 element use it.
          case 2 :
          {
            if ( ! checkRedundantData )
            {
              FCellPos = paddr ;
              FCellOffset = offset ;
            }
            validateVectorWithMask();
            // This visibility test repeats in every geometry case. An element is handled when
            // level masking is off or when its fldLevelIndex is in visibleLevels.
            if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
            {
              // Reads jump to a fixed offset, 108 bytes for 3D and 80 for 2D, instead of
              // continuing from the current read position.
              if ( is3D )
                elementOffset = 108;
              else
                elementOffset = 80;
              p1.X = ReadCoordinateX();
              p1.Y = ReadCoordinateY();
              p1.Z = ReadCoordinateZ();
              FLastPoint = p1 ;
              decoded = false;
            }
            // Every other case clears this flag, so FLastPoint only applies to the element that
            // comes immediately after a type 2.
            checkRedundantData = true;
            break ;
          }
          case 3 :
          {
            // Elements on level 0 are ignored by this and every later geometry case.
            if ( elementLevel != 0 )
            {
              validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
              {
                p1.X = ReadCoordinateX();
                p1.Y = ReadCoordinateY();
                if ( is3D ) p1.Z = ReadCoordinateZ() ; else p1.Z = 0;
                p2.X = ReadCoordinateX();
                p2.Y = ReadCoordinateY();
                if ( is3D ) p2.Z = ReadCoordinateZ() ; else p2.Z = 0;

                // When both endpoints coincide, a one-vertex point shape is built instead of a
                // degenerate two-vertex one.
                if ( __Global.GisIsSamePoint3D( p1,p2 ) )
                {
                  createPointShape( _layerIdx, ref offset, paddr ) ;
                  cursorDgn[_layerIdx].currShape.AddPoint3D( p1 );
                  cursorDgn[_layerIdx].currShape.Unlock() ;
                  decoded = true;

                  // While a flat complex chain is open, the vertex is also appended to the
                  // combined shape that FColParts selects: 14 for the multi-polygon, 12 for the
                  // multi-line.
                  if ( FColFlat && FShapeCannotBeMultipart )
                  {
                    switch ( FColParts )
                    {
                      case 14 : cursorDgn[_layerIdx].currMultiShape.AddPoint3D( p1 ); break ;
                      case 12 : cursorDgn[_layerIdx].currMultiLine.AddPoint3D( p1 );
                                break;
                    }
                  }
                }
                else
                {
                  // Distinct endpoints produce a two-vertex shape through createArcShape.
                  createArcShape( _layerIdx, ref offset, paddr ) ;
                  cursorDgn[_layerIdx].currShape.AddPoint3D( p1 );
                  cursorDgn[_layerIdx].currShape.AddPoint3D( p2 );
                  if ( FColFlat && FShapeCannotBeMultipart )
                  {
                    switch ( FColParts )
                    {
                      case 14 : cursorDgn[_layerIdx].currMultiShape.AddPoint3D( p1 );
                                cursorDgn[_layerIdx].currMultiShape.AddPoint3D( p2 );
                                break ;
                      case 12 : cursorDgn[_layerIdx].currMultiLine.AddPoint3D( p1 );
                                cursorDgn[_layerIdx].currMultiLine.AddPoint3D( p2 );
                                break ;
                    }
                  }
                  cursorDgn[_layerIdx].currShape.Unlock() ;
                }

                // FAuxShapeCounter holds the number of components the complex header announced.
                // For example, with a count of 3, the third component brings it to 0 and unlocks
                // the combined shape.
                if (FColFlat) FAuxShapeCounter--;
                if ( ( FColFlat ) && (FAuxShapeCounter==0))
                {
                  switch ( FColParts )
                  {
                    case 14 : cursorDgn[_layerIdx].currMultiShape.Unlock() ;
                              break ;
                    case 12 : cursorDgn[_layerIdx].currMultiLine.Unlock() ;
                              break ;
                  }
                }

                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 11 :
          {
            if ( elementLevel != 0 )
            {
              validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
              {
                createArcShape( _layerIdx, ref offset, paddr ) ;
                // The word value j includes four extra units beyond the vertices. The four Int32
                // values read before the loop and the four after it are skipped. For example, j =
                // 10 gives 6 vertices.
                j = getWordValue();
                ReadElementInt32();
                ReadElementInt32();
                ReadElementInt32();
                ReadElementInt32();
                width = j - 4;
                i = 0 ;
                while ( i < width  )
                {
                  if ( is3D )
                  {
                    p1.X = ReadCoordinateX();
                    p1.Y = ReadCoordinateY();
                    p1.Z = ReadCoordinateZ();
                  }
                  else
                  {
                    p1.X = ReadCoordinateX();
                    p1.Y = ReadCoordinateY();
                  }
                  cursorDgn[_layerIdx].currShape.AddPoint3D( p1 );
                  if ( ( FColFlat )
                      && ( FShapeCannotBeMultipart ) )
                  {
                    switch ( FColParts )
                    {
                      case 14 : cursorDgn[_layerIdx].currMultiShape.AddPoint3D( p1 ); break ;
                      case 12 : cursorDgn[_layerIdx].currMultiLine.AddPoint3D( p1 );
                                break;
                    }
                  }
                  i++;
                }
                ReadElementInt32();
                ReadElementInt32();
                ReadElementInt32();
                ReadElementInt32();
                cursorDgn[_layerIdx].currShape.Unlock() ;
                if (FColFlat) FAuxShapeCounter--;
                if ( ( FColFlat ) && (FAuxShapeCounter==0))
                {
                  switch ( FColParts )
                  {
                    case 14 : cursorDgn[_layerIdx].currMultiShape.Unlock() ;
                              break ;
                    case 12 : cursorDgn[_layerIdx].currMultiLine.Unlock() ;
                              break ;
                  }
                }
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 4 :
          {
            if ( elementLevel != 0 )
            {
              validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
              {
                createArcShape( _layerIdx, ref offset, paddr ) ;
                // For this type the word value is the vertex count itself, with no adjustment.
                i = getWordValue();
                width = i;
                i = 0 ;
                while ( i < width  )
                {
                  p1.X = ReadCoordinateX();
                  p1.Y = ReadCoordinateY();
                  if ( is3D )
                    p1.Z = ReadCoordinateZ() ;
                  else
                    p1.Z = 0;
                  cursorDgn[_layerIdx].currShape.AddPoint3D( p1 );
                  if ( ( FColFlat )
                      && ( FShapeCannotBeMultipart ) )
                  {
                    switch ( FColParts )
                    {
                      case 14 : cursorDgn[_layerIdx].currMultiShape.AddPoint3D( p1 ); break ;
                      case 12 : cursorDgn[_layerIdx].currMultiLine.AddPoint3D( p1 );
                                break;
                    }
                  }
                  i++;
                }
                cursorDgn[_layerIdx].currShape.Unlock() ;
                if (FColFlat) FAuxShapeCounter--;
                if ( ( FColFlat ) && (FAuxShapeCounter==0))
                {
                  switch ( FColParts )
                  {
                    case 14 : cursorDgn[_layerIdx].currMultiShape.Unlock() ;
                              break ;
                    case 12 : cursorDgn[_layerIdx].currMultiLine.Unlock() ;
                              break ;
                  }
                }
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 6 :
          {
            if ( elementLevel != 0 )
            {
              validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
              {
                // Polygon elements are not appended to an open complex shape and do not decrement
                // FAuxShapeCounter.
                createPolygonShape( _layerIdx, ref offset, paddr ) ;
                cnt = getWordValue();
                i = 0 ;
                while ( i < cnt )
                {
                  p1.X = ReadCoordinateX();
                  p1.Y = ReadCoordinateY();
                  if ( is3D )
                    p1.Z = ReadCoordinateZ() ;
                  else
                    p1.Z = 0;
                  cursorDgn[_layerIdx].currShape.AddPoint3D( p1 );
                  i++;
                }
                cursorDgn[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 21 :
          {
            if ( elementLevel != 0 )
            {
              validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
              {
                // All cnt points are collected first, because addCurvePointsToCursor needs the
                // whole set at once.
                createArcShape( _layerIdx, ref offset, paddr ) ;
                cnt = getWordValue();
                // SetLength sizes pts to exactly cnt.
                RTL.__Global.SetLength<DRAROVEL_Point3D>( ref pts, cnt ) ;
                i = 0 ;
                while ( i < cnt )
                {
                  p1.X = ReadCoordinateX();
                  p1.Y = ReadCoordinateY();
                  if ( is3D )
                    p1.Z = ReadCoordinateZ() ;
                  else
                    p1.Z = 0;
                  pts[i] = p1 ;
                  i++;
                }
                // The second argument is four times the point count, for example 5 points give 20.
                addCurvePointsToCursor( pts, cnt * 4, _layerIdx ) ;
                cursorDgn[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 5 :
          {
            // Only a level 1 element is used. It copies colorTable.Length bytes, starting at byte
            // 34 of elementData, over the existing table, so the table's current length sets how
            // much is read.
            if ( elementLevel == 1 )
            {
              if ( colorTable != null )
                j = colorTable.Length ;
              else
                j = 0 ;
              Buffer.BlockCopy( elementData, 34, colorTable, 0, j ) ;
            }
            checkRedundantData = false;
            break ;
          }
          case 15 :
          {
            if ( elementLevel != 0 )
            {
              validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
              {
                createArcShape( _layerIdx, ref offset, paddr ) ;
                // p2 is only scaled, while p1 is also shifted by globalOrigin before scaling.
                // These reads come before the angle and origin fields in the record.
                p2.X = getDoubleValue() * coordinateScale;
                p2.Y = getDoubleValue() * coordinateScale;
                if ( !is3D )
                {
                  // The stored angle is divided by 360000 to get degrees, then converted to
                  // radians. For example, 9000000 gives 25 degrees, about 0.436 radians.
                  rot = RTL.__Global.DegToRad(ReadElementInt32()*1.0/360000);
                  p1.X = (getDoubleValue()-globalOrigin.X) * coordinateScale;
                  p1.Y = (getDoubleValue()-globalOrigin.Y) * coordinateScale;
                }
                else
                {
                  rot = 0;
                  // In 3D the four Int32 values are read and discarded, and rotation stays 0.
                  ReadElementInt32() ;
                  ReadElementInt32() ;
                  ReadElementInt32() ;
                  ReadElementInt32() ;
                  p1.X = (getDoubleValue()-globalOrigin.X) * coordinateScale;
                  p1.Y = (getDoubleValue()-globalOrigin.Y) * coordinateScale;
                  p1.Z = (getDoubleValue()-globalOrigin.Z) * coordinateScale;
                }
                // The arc runs from 0 to 2π, a full closed outline.
                addArcPointsToCursor( p1, p2, rot, 0, Math.PI*2, _layerIdx ) ;
                cursorDgn[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 16 :
          {
            if ( elementLevel != 0 )
            {
              validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
              {
                createArcShape( _layerIdx, ref offset, paddr );
                // The start angle uses the same 1/360000-degree conversion as the rotation.
                startAngle = RTL.__Global.DegToRad(ReadElementInt32()*1.0/360000);
                i = ReadElementInt32();
                // A negative raw sweep has its sign bit cleared and the result negated. For
                // example, 0x80000000 | 3600000 becomes i = 3600000, which gives -10 degrees.
                if ( i < 0 )
                {
                  i = i & 0x7FFFFFFF;
                  sweepAngle = -(RTL.__Global.DegToRad(i*1.0/360000));
                }
                else
                {
                  sweepAngle = RTL.__Global.DegToRad(i*1.0/360000);
                }
                // The test uses the masked magnitude, so a zero sweep of either sign becomes a
                // full 2π arc.
                if ( i == 0 ) sweepAngle = Math.PI*2;
                p2.X = getDoubleValue() * coordinateScale;
                p2.Y = getDoubleValue() * coordinateScale;
                if ( !is3D )
                {
                  rot = RTL.__Global.DegToRad(ReadElementInt32()*1.0/360000);
                  p1.X = (getDoubleValue()-globalOrigin.X) * coordinateScale;
                  p1.Y = (getDoubleValue()-globalOrigin.Y) * coordinateScale;
                }
                else
                {
                  rot = 0;
                  // In 3D the rotation is not stored directly. The four Int32 values fill
                  // quaternion, and GetQuaternionAngle then derives rot from them.
                  quaternion[0] = ReadElementInt32() ;
                  quaternion[1] = ReadElementInt32() ;
                  quaternion[2] = ReadElementInt32() ;
                  quaternion[3] = ReadElementInt32() ;
                  p1.X = (getDoubleValue()-globalOrigin.X) * coordinateScale;
                  p1.Y = (getDoubleValue()-globalOrigin.Y) * coordinateScale;
                  p1.Z = (getDoubleValue()-globalOrigin.Z) * coordinateScale;
                  GetQuaternionAngle( true, ref rot ) ;
                }
                addArcPointsToCursor( p1, p2, rot, startAngle, startAngle+sweepAngle, _layerIdx ) ;
                cursorDgn[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 17 :
          {
            if ( elementLevel != 0 )
            {
              validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
              {
                // Builds a point shape that carries a text label.
                createPointShape( _layerIdx, ref offset, paddr ) ;
                ReadElementByte() ;
                // The second byte is the justification, which justificationToLabelPosition maps to
                // a label position.
                just = ReadElementByte() ;
                ReadElementInt32() ;
                ReadElementInt32() ;
                if ( ! is3D )
                {
                  // Integer division drops the fraction, so 4500000 gives 12 degrees, not 12.5.
                  angle = ReadElementInt32() / 360000 ;
                }
                else
                {
                  quaternion[0] = ReadElementInt32() ;
                  quaternion[1] = ReadElementInt32() ;
                  quaternion[2] = ReadElementInt32() ;
                  quaternion[3] = ReadElementInt32() ;
                  angle = 0 ;
                }
                // Styling is applied only when IgnoreShapeParams is off. When the palette color is
                // near the background per IsNearBackground, the font uses ConvertColor(0).
                // Otherwise the font matches the label color.
                if (!IgnoreShapeParams)
                {
                  prm = cursorDgn[_layerIdx].currShape.Params ;
                  prm.Marker.Size = 90 ;
                  if (IsNearBackground( fldColor, 16 ))
                  {
                    prm.Labels.Color = GetPaletteColor( fldColor ) ;
                    prm.Labels.FontColor = __Global.ConvertColor(0);
                  }
                  else
                  {
                    prm.Labels.Color = GetPaletteColor( fldColor ) ;
                    prm.Labels.FontColor = cursorDgn[_layerIdx].currShape.Params.Labels.Color;
                  }
                  prm.Labels.Position = justificationToLabelPosition( just );
                  prm.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify;
                  // The angle is negated both for the label rotation and for the FLD_ROTATION
                  // field.
                  prm.Labels.Rotate = -RTL.__Global.DegToRad( angle ) ;
                  cursorDgn[_layerIdx].currShape.SetField( FLD_ROTATION, -angle );
                }
                // The origin is read at a fixed offset, 58 bytes for 3D and 46 for 2D, not at the
                // current read position.
                if ( is3D )
                  elementOffset = 58;
                else
                  elementOffset = 46;
                p1.X = ReadCoordinateX();
                p1.Y = ReadCoordinateY();
                p1.Z = ReadCoordinateZ();
                // If the previous element was a type 2, its stored FLastPoint replaces this
                // element's own origin.
                if ( ! checkRedundantData )
                {
                  cursorDgn[_layerIdx].currShape.AddPoint3D( p1 );
                }
                else
                {
                  cursorDgn[_layerIdx].currShape.AddPoint3D( FLastPoint );
                }
                // The first byte gives the text length passed to getStringValue. The next byte is
                // skipped. A non-empty text sets the marker size to 0.
                j = ReadElementByte();
                ReadElementByte();
                if ( j != 0 )
                {
                  cursorDgn[_layerIdx].currShape.SetField( FLD_TEXT, getStringValue( j ) );
                  cursorDgn[_layerIdx].currShape.Params.Marker.Size = 0;
                }
                cursorDgn[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 9 :
          {
            // Unit settings sit at fixed offsets 1108 and 1112. Units, origin and scale change
            // only when both values are non-zero, so a zero value keeps the earlier
            // coordinateScale. For example, 10 and 1000 give a scale of 0.0001.
            validateVectorWithMask() ;
            elementOffset = 1108;
            FSubPerMaster = ReadElementInt32() ;
            elementOffset = 1112;
            FUorPerSub = ReadElementInt32() ;
            if ( ( FSubPerMaster != 0 ) && ( FUorPerSub != 0 ) )
            {
              elementOffset = 1116;
              FMasterUnitName = getStringValue( 2 ) ;
              FSubUnitName = getStringValue( 2 ) ;
              elementOffset = 1236;
              globalOrigin.X = getDoubleValue();
              globalOrigin.Y = getDoubleValue();
              globalOrigin.Z = getDoubleValue() ;
              coordinateScale = 1.0 / ( FUorPerSub * FSubPerMaster );
            }
            checkRedundantData = false;
            break ;
          }
          case 12 :
          {
            // The flag is set before the visibility test and cleared when the level is hidden. As
            // a result, components of a hidden complex are not appended to any combined shape.
            FShapeCannotBeMultipart = true;
            validateVectorWithMask() ;
            if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
            {
              // FComplexSize and FAuxShapeCounter are read in this order from consecutive words.
              FComplexSize = getWordValue();
              FAuxShapeCounter = getWordValue();
              createMultiLineShape( _layerIdx, ref offset, paddr );
              FColParts = 12;
              FComplexFinished = false;
            }
            else
            {
              FShapeCannotBeMultipart = false;
            }
            checkRedundantData = false;
            break ;
          }
          case 14 :
          {
            // This case mirrors type 12 but opens a multi-polygon and sets FColParts to 14.
            FShapeCannotBeMultipart = true;
            validateVectorWithMask() ;
            if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, visibleLevels ) )
            {
              FComplexSize = getWordValue();
              FAuxShapeCounter = getWordValue();
              createMultiPolygonShape( _layerIdx, ref offset, paddr);
              FColParts = 14;
              FComplexFinished = false;
            }
            else
            {
              FShapeCannotBeMultipart = false;
            }
            checkRedundantData = false;

          break ;
          }
          default :
          {
            // Unhandled types decode nothing. They only clear the redundancy flag.
            checkRedundantData = false;
            break ;
          }
        }

        // getEdited may replace the current shape. The element's attributes are then written, with
        // group stored plus one, so group 0 becomes 1. Each of the FLinkageCount linkage id/value
        // pairs gets a field name built from FLD_LINK_FORMAT and index i.
        if ( cursorDgn[_layerIdx].currShape != null )
        {
          cursorDgn[_layerIdx].currShape = getEdited( cursorDgn[_layerIdx].currShape ) ;
          shp = cursorDgn[_layerIdx].currShape ;
          shp.SetField( FLD_LEVEL, elementLevel ) ;
          shp.SetField( FLD_COLOR, fldColor ) ;
          shp.SetField( FLD_GROUP, fldGroup + 1 ) ;
          shp.SetField( FLD_STYLE, fldStyle ) ;
          i = 0 ;
          while ( i < FLinkageCount )
          {
            shp.SetField( RTL.__Global.Format( FLD_LINK_FORMAT, new object[] { FLD_LINK_ID, i } ), FLinkageIds[i] ) ;
            shp.SetField( RTL.__Global.Format( FLD_LINK_FORMAT, new object[] { FLD_LINK_VALUE, i } ), FLinkageValues[i] ) ;
            i++ ;
          }
        }

        // This runs when a flat multi-polygon has received its last component. It writes the
        // complex tag and linkages, then resets FShapeCannotBeMultipart and FComplexLinkageCount
        // so later elements stand alone. Clearing the flag also keeps the multi-line block below
        // from firing in the same call.
        if ( ( cursorDgn[_layerIdx].currMultiShape != null ) && ( FAuxShapeCounter == 0 ) &&
             FColFlat && FShapeCannotBeMultipart && ( FColParts == 14 ) )
        {
          shp = cursorDgn[_layerIdx].currMultiShape ;
          if ( FComplexLinkageCount > 0 )
            shp.SetField( FLD_COMPLEX_TAG, FComplexTag ) ;
          i = 0 ;
          while ( i < FComplexLinkageCount )
          {
            shp.SetField( RTL.__Global.Format( FLD_LINK_FORMAT, new object[] { FLD_LINK_ID, i } ), FComplexLinkageIds[i] ) ;
            shp.SetField( RTL.__Global.Format( FLD_LINK_FORMAT, new object[] { FLD_LINK_VALUE, i } ), FComplexLinkageValues[i] ) ;
            i++ ;
          }
          FComplexFinished = true ;
          FShapeCannotBeMultipart = false ;
          FComplexLinkageCount = 0 ;
        }

        // This is the matching finish for a flat multi-line chain, selected by FColParts 12.
        if ( ( cursorDgn[_layerIdx].currMultiLine != null ) && ( FAuxShapeCounter == 0 ) &&
             FColFlat && FShapeCannotBeMultipart && ( FColParts == 12 ) )
        {
          shp = cursorDgn[_layerIdx].currMultiLine ;
          if ( FComplexLinkageCount > 0 )
            shp.SetField( FLD_COMPLEX_TAG, FComplexTag ) ;
          i = 0 ;
          while ( i < FComplexLinkageCount )
          {
            shp.SetField( RTL.__Global.Format( FLD_LINK_FORMAT, new object[] { FLD_LINK_ID, i } ), FComplexLinkageIds[i] ) ;
            shp.SetField( RTL.__Global.Format( FLD_LINK_FORMAT, new object[] { FLD_LINK_VALUE, i } ), FComplexLinkageValues[i] ) ;
            i++ ;
          }
          FComplexFinished = true ;
          FShapeCannotBeMultipart = false ;
          FComplexLinkageCount = 0 ;
        }

        // The result is true only when a geometry case built a shape. Types 2, 5, 9, 12 and 14, as
        // well as hidden, level 0 and deleted elements, return false.
        return decoded ;
      }
        #endregion

    #endregion internal stuff
    }
}
