namespace LorlaRel.NDK
{
    using System;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using LorlaRel.VPL ;
    using LorlaRel.RTL ;
    using LorlaRel.ZIP ;
    using LorlaRel.INTL ;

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
        DRAROVEL_LayerDGN me = this;
        decoded = false;
        paddr = (int)FDecodeStream.Position;
        offset = lOffset;

        if ( ! me.readHeader() ) return false;
        if ( ! FSkipElement )
        switch ( fldSort )
        {
          case 2 :
          {
            if ( ! checkRedundantData )
            {
              FCellPos = paddr ;
              FCellOffset = offset ;
            }
            me.validateVectorWithMask();
            if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
            {
              if ( ShapeFileWithZ )
                boltSize = 108;
              else
                boltSize = 80;
              p1.X = me.getXValue();
              p1.Y = me.getYValue();
              p1.Z = me.getZValue();
              FLastPoint = p1 ;
              decoded = false;
            }
            checkRedundantData = true;
            break ;
          }
          case 3 :
          {
            if ( fldLevel != 0 )
            {
              me.validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
              {
                p1.X = me.getXValue();
                p1.Y = me.getYValue();
                if ( ShapeFileWithZ ) p1.Z = me.getZValue() ; else p1.Z = 0;
                p2.X = me.getXValue();
                p2.Y = me.getYValue();
                if ( ShapeFileWithZ ) p2.Z = me.getZValue() ; else p2.Z = 0;

                if ( __Global.GisIsSamePoint3D( p1,p2 ) )
                {
                  me.setStartPoint( _layerIdx, ref offset, paddr ) ;
                  FColGeo[_layerIdx].currShape.AddPoint3D( p1 );
                  FColGeo[_layerIdx].currShape.Unlock() ;
                  decoded = true;

                  if ( FColFlat && FShapeCannotBeMultipart )
                  {
                    switch ( FColParts )
                    {
                      case 14 : FColGeo[_layerIdx].currMultiShape.AddPoint3D( p1 ); break ;
                      case 12 : FColGeo[_layerIdx].currMultiLine.AddPoint3D( p1 );
                                break;
                    }
                  }
                }
                else
                {
                  me.setStartArc( _layerIdx, ref offset, paddr ) ;
                  FColGeo[_layerIdx].currShape.AddPoint3D( p1 );
                  FColGeo[_layerIdx].currShape.AddPoint3D( p2 );
                  if ( FColFlat && FShapeCannotBeMultipart )
                  {
                    switch ( FColParts )
                    {
                      case 14 : FColGeo[_layerIdx].currMultiShape.AddPoint3D( p1 );
                                FColGeo[_layerIdx].currMultiShape.AddPoint3D( p2 );
                                break ;
                      case 12 : FColGeo[_layerIdx].currMultiLine.AddPoint3D( p1 );
                                FColGeo[_layerIdx].currMultiLine.AddPoint3D( p2 );
                                break ;
                    }
                  }
                  FColGeo[_layerIdx].currShape.Unlock() ;
                }

                if (FColFlat) FAuxShapeCounter--;
                if ( ( FColFlat ) && (FAuxShapeCounter==0))
                {
                  switch ( FColParts )
                  {
                    case 14 : FColGeo[_layerIdx].currMultiShape.Unlock() ;
                              break ;
                    case 12 : FColGeo[_layerIdx].currMultiLine.Unlock() ;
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
            if ( fldLevel != 0 )
            {
              me.validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
              {
                me.setStartArc( _layerIdx, ref offset, paddr ) ;
                j = me.getWordValue();
                me.getIntValue();
                me.getIntValue();
                me.getIntValue();
                me.getIntValue();
                width = j - 4;
                i = 0 ;
                while ( i < width  )
                {
                  if ( ShapeFileWithZ )
                  {
                    p1.X = me.getXValue();
                    p1.Y = me.getYValue();
                    p1.Z = me.getZValue();
                  }
                  else
                  {
                    p1.X = me.getXValue();
                    p1.Y = me.getYValue();
                  }
                  FColGeo[_layerIdx].currShape.AddPoint3D( p1 );
                  if ( ( FColFlat )
                      && ( FShapeCannotBeMultipart ) )
                  {
                    switch ( FColParts )
                    {
                      case 14 : FColGeo[_layerIdx].currMultiShape.AddPoint3D( p1 ); break ;
                      case 12 : FColGeo[_layerIdx].currMultiLine.AddPoint3D( p1 );
                                break;
                    }
                  }
                  i++;
                }
                me.getIntValue();
                me.getIntValue();
                me.getIntValue();
                me.getIntValue();
                FColGeo[_layerIdx].currShape.Unlock() ;
                if (FColFlat) FAuxShapeCounter--;
                if ( ( FColFlat ) && (FAuxShapeCounter==0))
                {
                  switch ( FColParts )
                  {
                    case 14 : FColGeo[_layerIdx].currMultiShape.Unlock() ;
                              break ;
                    case 12 : FColGeo[_layerIdx].currMultiLine.Unlock() ;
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
            if ( fldLevel != 0 )
            {
              me.validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
              {
                me.setStartArc( _layerIdx, ref offset, paddr ) ;
                i = me.getWordValue();
                width = i;
                i = 0 ;
                while ( i < width  )
                {
                  p1.X = me.getXValue();
                  p1.Y = me.getYValue();
                  if ( ShapeFileWithZ )
                    p1.Z = me.getZValue() ;
                  else
                    p1.Z = 0;
                  FColGeo[_layerIdx].currShape.AddPoint3D( p1 );
                  if ( ( FColFlat )
                      && ( FShapeCannotBeMultipart ) )
                  {
                    switch ( FColParts )
                    {
                      case 14 : FColGeo[_layerIdx].currMultiShape.AddPoint3D( p1 ); break ;
                      case 12 : FColGeo[_layerIdx].currMultiLine.AddPoint3D( p1 );
                                break;
                    }
                  }
                  i++;
                }
                FColGeo[_layerIdx].currShape.Unlock() ;
                if (FColFlat) FAuxShapeCounter--;
                if ( ( FColFlat ) && (FAuxShapeCounter==0))
                {
                  switch ( FColParts )
                  {
                    case 14 : FColGeo[_layerIdx].currMultiShape.Unlock() ;
                              break ;
                    case 12 : FColGeo[_layerIdx].currMultiLine.Unlock() ;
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
            if ( fldLevel != 0 )
            {
              me.validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
              {
                me.setStartPolygon( _layerIdx, ref offset, paddr ) ;
                cnt = me.getWordValue();
                i = 0 ;
                while ( i < cnt )
                {
                  p1.X = me.getXValue();
                  p1.Y = me.getYValue();
                  if ( ShapeFileWithZ )
                    p1.Z = me.getZValue() ;
                  else
                    p1.Z = 0;
                  FColGeo[_layerIdx].currShape.AddPoint3D( p1 );
                  i++;
                }
                FColGeo[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 21 :
          {
            if ( fldLevel != 0 )
            {
              me.validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
              {
                me.setStartArc( _layerIdx, ref offset, paddr ) ;
                cnt = me.getWordValue();
                RTL.__Global.SetLength<DRAROVEL_Point3D>( ref pts, cnt ) ;
                i = 0 ;
                while ( i < cnt )
                {
                  p1.X = me.getXValue();
                  p1.Y = me.getYValue();
                  if ( ShapeFileWithZ )
                    p1.Z = me.getZValue() ;
                  else
                    p1.Z = 0;
                  pts[i] = p1 ;
                  i++;
                }
                me.addSplinePoints( pts, cnt * 4, _layerIdx ) ;
                FColGeo[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 5 :
          {
            if ( fldLevel == 1 )
            {
              if ( FColorTable != null )
                j = FColorTable.Length ;
              else
                j = 0 ;
              Buffer.BlockCopy( FElemBuffer, 34, FColorTable, 0, j ) ;
            }
            checkRedundantData = false;
            break ;
          }
          case 15 :
          {
            if ( fldLevel != 0 )
            {
              me.validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
              {
                me.setStartArc( _layerIdx, ref offset, paddr ) ;
                p2.X = me.getDoubleValue() * FResolution;
                p2.Y = me.getDoubleValue() * FResolution;
                if ( !ShapeFileWithZ )
                {
                  rot = RTL.__Global.DegToRad(me.getIntValue()*1.0/360000);
                  p1.X = (me.getDoubleValue()-FOrigin.X) * FResolution;
                  p1.Y = (me.getDoubleValue()-FOrigin.Y) * FResolution;
                }
                else
                {
                  rot = 0;
                  me.getIntValue() ;
                  me.getIntValue() ;
                  me.getIntValue() ;
                  me.getIntValue() ;
                  p1.X = (me.getDoubleValue()-FOrigin.X) * FResolution;
                  p1.Y = (me.getDoubleValue()-FOrigin.Y) * FResolution;
                  p1.Z = (me.getDoubleValue()-FOrigin.Z) * FResolution;
                }
                me.addEllipse( p1, p2, rot, 0, Math.PI*2, _layerIdx ) ;
                FColGeo[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 16 :
          {
            if ( fldLevel != 0 )
            {
              me.validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
              {
                me.setStartArc( _layerIdx, ref offset, paddr );
                startAngle = RTL.__Global.DegToRad(me.getIntValue()*1.0/360000);
                i = me.getIntValue();
                if ( i < 0 )
                {
                  i = i & 0x7FFFFFFF;
                  sweepAngle = -(RTL.__Global.DegToRad(i*1.0/360000));
                }
                else
                {
                  sweepAngle = RTL.__Global.DegToRad(i*1.0/360000);
                }
                if ( i == 0 ) sweepAngle = Math.PI*2;
                p2.X = me.getDoubleValue() * FResolution;
                p2.Y = me.getDoubleValue() * FResolution;
                if ( !ShapeFileWithZ )
                {
                  rot = RTL.__Global.DegToRad(me.getIntValue()*1.0/360000);
                  p1.X = (me.getDoubleValue()-FOrigin.X) * FResolution;
                  p1.Y = (me.getDoubleValue()-FOrigin.Y) * FResolution;
                }
                else
                {
                  rot = 0;
                  FTmp32[0] = me.getIntValue() ;
                  FTmp32[1] = me.getIntValue() ;
                  FTmp32[2] = me.getIntValue() ;
                  FTmp32[3] = me.getIntValue() ;
                  p1.X = (me.getDoubleValue()-FOrigin.X) * FResolution;
                  p1.Y = (me.getDoubleValue()-FOrigin.Y) * FResolution;
                  p1.Z = (me.getDoubleValue()-FOrigin.Z) * FResolution;
                  lDecode3DRotation( true, ref rot ) ;
                }
                me.addEllipse( p1, p2, rot, startAngle, startAngle+sweepAngle, _layerIdx ) ;
                FColGeo[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 17 :
          {
            if ( fldLevel != 0 )
            {
              me.validateVectorWithMask();
              if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
              {
                me.setStartPoint( _layerIdx, ref offset, paddr ) ;
                me.getByteValue() ;
                just = me.getByteValue() ;
                me.getIntValue() ;
                me.getIntValue() ;
                if ( ! ShapeFileWithZ )
                {
                  angle = me.getIntValue() / 360000 ;
                }
                else
                {
                  FTmp32[0] = me.getIntValue() ;
                  FTmp32[1] = me.getIntValue() ;
                  FTmp32[2] = me.getIntValue() ;
                  FTmp32[3] = me.getIntValue() ;
                  angle = 0 ;
                }
                if (!IgnoreShapeParams)
                {
                  prm = FColGeo[_layerIdx].currShape.Params ;
                  prm.Marker.Size = 90 ;
                  if (me.bitIn( fldColor, 16 ))
                  {
                    prm.Labels.Color = me.cadColorToColor( fldColor ) ;
                    prm.Labels.FontColor = __Global.ConvertColor(0);
                  }
                  else
                  {
                    prm.Labels.Color = me.cadColorToColor( fldColor ) ;
                    prm.Labels.FontColor = FColGeo[_layerIdx].currShape.Params.Labels.Color;
                  }
                  prm.Labels.Position = me.justToLabelPosition( just );
                  prm.Labels.Alignment = DRAROVEL_LabelAlignment.gisLabelAlignmentLeftJustify;
                  prm.Labels.Rotate = -RTL.__Global.DegToRad( angle ) ;
                  FColGeo[_layerIdx].currShape.SetField( FLD_ROTATION, -angle );
                }
                if ( ShapeFileWithZ )
                  boltSize = 58;
                else
                  boltSize = 46;
                p1.X = me.getXValue();
                p1.Y = me.getYValue();
                p1.Z = me.getZValue();
                if ( ! checkRedundantData )
                {
                  FColGeo[_layerIdx].currShape.AddPoint3D( p1 );
                }
                else
                {
                  FColGeo[_layerIdx].currShape.AddPoint3D( FLastPoint );
                }
                j = me.getByteValue();
                me.getByteValue();
                if ( j != 0 )
                {
                  FColGeo[_layerIdx].currShape.SetField( FLD_TEXT, me.getStringValue( j ) );
                  FColGeo[_layerIdx].currShape.Params.Marker.Size = 0;
                }
                FColGeo[_layerIdx].currShape.Unlock() ;
                decoded = true;
              }
            }
            checkRedundantData = false;
            break ;
          }
          case 9 :
          {
            me.validateVectorWithMask() ;
            boltSize = 1108;
            FSubPerMaster = me.getIntValue() ;
            boltSize = 1112;
            FUorPerSub = me.getIntValue() ;
            if ( ( FSubPerMaster != 0 ) && ( FUorPerSub != 0 ) )
            {
              boltSize = 1116;
              FMasterUnitName = me.getStringValue( 2 ) ;
              FSubUnitName = me.getStringValue( 2 ) ;
              boltSize = 1236;
              FOrigin.X = me.getDoubleValue();
              FOrigin.Y = me.getDoubleValue();
              FOrigin.Z = me.getDoubleValue() ;
              FResolution = 1.0 / ( FUorPerSub * FSubPerMaster );
            }
            checkRedundantData = false;
            break ;
          }
          case 12 :
          {
            FShapeCannotBeMultipart = true;
            me.validateVectorWithMask() ;
            if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
            {
              FComplexSize = me.getWordValue();
              FAuxShapeCounter = me.getWordValue();
              me.setStartMultiArc( _layerIdx, ref offset, paddr );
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
            FShapeCannotBeMultipart = true;
            me.validateVectorWithMask() ;
            if ( ( ! FUseLevelMask ) || Set<byte>.op_In( (byte)fldLevelIndex, FLevelMask ) )
            {
              FComplexSize = me.getWordValue();
              FAuxShapeCounter = me.getWordValue();
              me.setStartMultiPolygon( _layerIdx, ref offset, paddr);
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
            checkRedundantData = false;
            break ;
          }
        }

        if ( FColGeo[_layerIdx].currShape != null )
        {
          FColGeo[_layerIdx].currShape = me.getEdited( FColGeo[_layerIdx].currShape ) ;
          shp = FColGeo[_layerIdx].currShape ;
          shp.SetField( FLD_LEVEL, fldLevel ) ;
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

        if ( ( FColGeo[_layerIdx].currMultiShape != null ) && ( FAuxShapeCounter == 0 ) &&
             FColFlat && FShapeCannotBeMultipart && ( FColParts == 14 ) )
        {
          shp = FColGeo[_layerIdx].currMultiShape ;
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

        if ( ( FColGeo[_layerIdx].currMultiLine != null ) && ( FAuxShapeCounter == 0 ) &&
             FColFlat && FShapeCannotBeMultipart && ( FColParts == 12 ) )
        {
          shp = FColGeo[_layerIdx].currMultiLine ;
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

        return decoded ;
      }
        #endregion

    #endregion internal stuff
    }
}
