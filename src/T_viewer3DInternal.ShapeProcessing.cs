namespace LorlaRel.NDK {
    using System;
    using LorlaRel.RTL;


    #region T_viewer3DInternal.3ds class T_viewer3DInternal
    /// <summary>
    /// T_viewer3DInternal.
    /// </summary>
   internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
   {
   
#if !NT_CF
      private void processShape( DRAROVEL_Shape shp , ref bool isLabel )
      {
         LorlaRel.NDK.DRAROVEL_ShapeType stT ;
         int isz;
         DRAROVEL_Shape shpS;
         LorlaRel.NDK.DRAROVEL_ParamsSectionVector prms ;
         LorlaRel.NDK.DRAROVEL_ShapeComplex shpCB;
         int i, j;
         double labelZ = 0 ;
         double labelBase = 0 ;
         LorlaRel.NDK.DRAROVEL_Point ptg ;
         System.Drawing.Color c ;
         object tmp ;
         c = System.Drawing.Color.Maroon;
      
              if ( shp.IsHidden || shp.IsDeleted ) return ;

         isLabel = false ;
         prms = shp.Params ;
         
         shpS = null;

         isz = 0 ;
      
         stT = shp.ShapeType ;
      
         falseMultiPatch = false ;
      
         if ( stT == DRAROVEL_ShapeType.gisShapeTypeComplex ) {
         shpCB = ( shp as LorlaRel.NDK.DRAROVEL_ShapeComplex ) ;
             j = shpCB.ShapesCount ;
             
            for( i = 0 ; i <= j -1  ; i++ ) 
                processShape( shpCB.GetShape( i ) , ref isLabel );
             
            return ;
         }
       
         if ( (stT == DRAROVEL_ShapeType.gisShapeTypeArc) && (oGIS.TwipsToPixels( shp.Params.Line.Width ) == 0 ) ) {
             isLabel = false ;
             return ;
         }
         
         if ( ( stT == DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) || ( stT == DRAROVEL_ShapeType.gisShapeTypePoint ) ) {
             j = oGIS.TwipsToPixels( shp.Params.Marker.SmartSize ) ;
                 if ( j < 1 ) j = 1 ;
                 if ( ( oGIS.TwipsToPixels( shp.Params.Marker.Size ) != 0 )  && ( shp.Uid % j != 0 ) ) {
                     isLabel = false ;
                     return ;
                 }
         }
         
         if ( stT == DRAROVEL_ShapeType.gisShapeTypeMultiPatch ) {
         if ( !allPartsHaveThreePoints(shp) ) {
                 isLabel = false ;
                 return ;
         }
      
         if ( shpIsTin ) {
             stT = DRAROVEL_ShapeType.gisShapeTypeMultiPatch ;
             falseMultiPatch = true ;
         }
      }
            
         if ( !shpIsTin && bVectorSimplification ) {
            if ( ( stT != DRAROVEL_ShapeType.gisShapeTypeMultiPoint ) && ( stT != DRAROVEL_ShapeType.gisShapeTypePoint ) && ( ! CheckForSmart(shp.Extent , ref isz) ) ) return ;
         }
         
         DRAROVEL_Shape shpTIS;
      
        if ( stT == DRAROVEL_ShapeType.gisShapeTypeMultiPatch ) {
               if ( !shp.IsInsideExtent( cutVectExtentV, DRAROVEL_InsideType.gisInsideTypeFull ) ) {
          shpTIS = shp.GetIntersect( cutVectExtentV ) as DRAROVEL_Shape ;
        }
              else {
          shpTIS = shp ;
        }
      }
      else {
      
            if ( !shp.IsInsideExtent( cutVectExtentV, DRAROVEL_InsideType.gisInsideTypeFull ) ) {
          shpTIS = shp.GetIntersect( cutVectExtentV ) as DRAROVEL_Shape ;
        }
              else {
          shpTIS = shp ;
        }
         if ( shpTIS == null ) {
         if( shpTIS != shp ) {
           tmp = shpTIS ;
           __Global.FreeObject( ref tmp );
         }
         isLabel = false ;
         return ;
         }
      }
         
      if ( (shpNo % 1000 == 0 ) && ( oGIS.HourglassShake() != false ) )  return ;
      isz = iVectorSmartSize;
      
      if((( stT == DRAROVEL_ShapeType.gisShapeTypeArc) || (stT == DRAROVEL_ShapeType.gisShapeTypeMultiPatch)) && bVectorSimplification ) 
         shpS = SimplifyShapeForView( shpTIS ) ;
      else
         shpS = shpTIS ;
      
      iVectorSmartSize = isz ;
      if ( ( shpTIS != shp ) && ( shpTIS != shpS ) ) {
           tmp = shpTIS ;
           __Global.FreeObject( ref tmp );
      }
      
         if ( shpS == null ) {
         if( shpS != shp ) {
           tmp = shpS ;
           __Global.FreeObject( ref tmp );
         }
            return ;
         }
         
         T_shapeObject wShpObj = new T_shapeObject( stT ,  shp.Uid , currentVL ) ;
         if ( wShpObj == null ) {
         if( shpS != shp ) {
           tmp = shpS ;
           __Global.FreeObject( ref tmp );
         }
            return ;
         }
         
         shpNo ++ ;
         wShpObj.Ground = prms.Ground ;
         wShpObj.Basement = prms.Basement ;
         wShpObj.ScaleZ = prms.ScaleZ ;
         wShpObj.FalseZ = prms.FalseZ ;
         wShpObj.ScaleM = prms.ScaleM ;
         wShpObj.FalseM = prms.FalseM ;
         wShpObj.IsSelected = shp.IsSelected ;
         wShpObj.Centroid = shp.Centroid() ;
         wShpObj.LabelBitmap = null ;
         
         if ( labelMode ) {
                ptg = shp.PointOnShape() ;
            if ( isPointInExtent( ptg , cutVectExtentV ) ) 
                  DrawLabelMetafile( mapToScreen3D( ptg ), shp , wShpObj ) ;
         }
         
         switch( stT ) {
            case DRAROVEL_ShapeType.gisShapeTypeMultiPatch : {
               wShpObj.Color = prms.Area.Color;
               wShpObj.OutlineColor = prms.Area.OutlineColor;
               if ( prms.Area.Pattern == DRAROVEL_BrushStyle.gisBsClear )         wShpObj.ShowCeiling = false;
               else   wShpObj.ShowCeiling = true;
               if ( prms.Area.OutlinePattern == DRAROVEL_BrushStyle.gisBsClear )  wShpObj.ShowWalls = false;
               else  wShpObj.ShowWalls = true;
               if (prms.Area.Bitmap != null)
                  wShpObj.Texture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Area.Bitmap);
               if (prms.Area.OutlineBitmap != null)
                  wShpObj.OutlineTexture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Area.OutlineBitmap);
               break ;
            }
            case DRAROVEL_ShapeType.gisShapeTypePolygon : {
               wShpObj.Color = prms.Area.Color;
               wShpObj.OutlineColor = prms.Area.OutlineColor;
               if ( prms.Area.Pattern == DRAROVEL_BrushStyle.gisBsClear )     wShpObj.ShowCeiling = false;
               else wShpObj.ShowCeiling = true;
               if ( prms.Area.OutlinePattern == DRAROVEL_BrushStyle.gisBsClear )  wShpObj.ShowWalls = false;
               else   wShpObj.ShowWalls = true;
               if (prms.Area.Bitmap != null)
                  wShpObj.Texture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Area.Bitmap);
               if (prms.Area.OutlineBitmap != null)
                  wShpObj.OutlineTexture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Area.OutlineBitmap);
               break ;
            }
            case DRAROVEL_ShapeType.gisShapeTypeArc : {
               wShpObj.Color = prms.Line.Color;
               wShpObj.OutlineColor = prms.Line.OutlineColor;
               wShpObj.Size = sizeToPixels(prms.Line.Width);
               if ( prms.Line.Pattern == DRAROVEL_BrushStyle.gisBsClear )     wShpObj.ShowCeiling = false;
               else   wShpObj.ShowCeiling = true;
               if ( prms.Line.OutlinePattern == DRAROVEL_BrushStyle.gisBsClear )  wShpObj.ShowWalls = false;
               else wShpObj.ShowWalls = true;
               if (prms.Line.Bitmap != null)
                  wShpObj.Texture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Line.Bitmap);
               if (prms.Line.OutlineBitmap != null)
                  wShpObj.OutlineTexture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Line.OutlineBitmap);
               break ;
            }
            case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : {
               wShpObj.Color = prms.Marker.Color;
               wShpObj.OutlineColor = prms.Marker.OutlineColor;
               wShpObj.Size = sizeToPixels(prms.Marker.Size);
               wShpObj.MarkerStyle = prms.Marker.Style;
               if ( prms.Marker.Pattern == DRAROVEL_BrushStyle.gisBsClear )  wShpObj.ShowCeiling = false;
               else  wShpObj.ShowCeiling = true;
               if ( prms.Marker.OutlinePattern == DRAROVEL_BrushStyle.gisBsClear )   wShpObj.ShowWalls = false;
               else  wShpObj.ShowWalls = true;
               if (prms.Marker.Bitmap != null)
                  wShpObj.Texture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Marker.Bitmap);
               if (prms.Marker.OutlineBitmap != null)
                  wShpObj.OutlineTexture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Marker.OutlineBitmap);
               break ;
            }
            case DRAROVEL_ShapeType.gisShapeTypePoint : {
               wShpObj.Color = prms.Marker.Color;
               wShpObj.OutlineColor = prms.Marker.OutlineColor;
               wShpObj.Size = sizeToPixels(prms.Marker.Size);
               wShpObj.MarkerStyle = prms.Marker.Style;
               if ( prms.Marker.Pattern == DRAROVEL_BrushStyle.gisBsClear )  wShpObj.ShowCeiling = false;
               else wShpObj.ShowCeiling = true;
               if ( prms.Marker.OutlinePattern == DRAROVEL_BrushStyle.gisBsClear )   wShpObj.ShowWalls = false;
               else  wShpObj.ShowWalls = true;
               if (prms.Marker.Bitmap != null)
                  wShpObj.Texture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Marker.Bitmap);
               if (prms.Marker.OutlineBitmap != null)
                  wShpObj.OutlineTexture = (oTextureHelper as T_textureHelper).Prepare(pD3DDevice, prms.Marker.OutlineBitmap);
               break ;
            }
         }
      
         if ( stT == DRAROVEL_ShapeType.gisShapeTypeMultiPatch )  {
            
            if ( ! DrawMultiPatch( shp , ref labelZ , ref labelBase) ) isLabel = true ;
      
            
            wShpObj.LabelZ = labelZ ;
            wShpObj.LabelB = labelBase ;
         } else {
            
            
            copyShapeProjected( shpS , ref wShpObj ) ;
            verify_range( wShpObj , ref isLabel ) ;
         
         }

         if ( wShpObj.LabelBitmap != null ) {
            j = ( labelInfo != null ? labelInfo.Length : 0 ) - 1 ;
            if ( j == -1 )  LorlaRel.RTL.__Global.SetLength<T_labelInfo>( ref labelInfo, (1) ) ;
            else LorlaRel.RTL.__Global.SetLength<T_labelInfo>( ref labelInfo, (j + 2) ) ;
            labelInfo[(j + 1)].Centroid = wShpObj.Centroid;
            labelInfo[(j + 1)].LabelZ = wShpObj.LabelZ;
            labelInfo[(j + 1)].LabelB = wShpObj.LabelB;
            labelInfo[(j + 1)].LabelSize = wShpObj.LabelSize;
            labelInfo[( j + 1 )].LabelTexture = __Global.create_texture( pD3DDevice, wShpObj.LabelBitmap, true, c );

         }
         
         tmp = wShpObj ;
         __Global.FreeObject( ref tmp );
      
         if( shpS != shp ) {
           tmp = shpS ;
           __Global.FreeObject( ref tmp );
         }
      
        }
   #endif
   
   
#if !NT_CF
      private void verify_range( object shpobj , ref bool isLabel )
      {
         T_shapeObject wShpObj = shpobj as T_shapeObject ;
         
         isLabel = false ;
         
         switch( wShpObj.ShapeType ) {
            case DRAROVEL_ShapeType.gisShapeTypePolygon : {
               if ( ! drawVectorModel( wShpObj ) ) isLabel = true ;
               break ;
            }
            case DRAROVEL_ShapeType.gisShapeTypeArc : {
               if ( ! drawDotModel( wShpObj ) ) isLabel = true ;
               break ;
            }
            case DRAROVEL_ShapeType.gisShapeTypePoint : {
               if ( ! drawPolyModel( wShpObj ) ) isLabel = true ;
               break ;
            }
            case DRAROVEL_ShapeType.gisShapeTypeMultiPoint : {
               if ( ! drawPolyModel( wShpObj ) ) isLabel = true ;
               break ;
            }
         }
         
         if ( (shpNo % 1000 == 0 ) && ( oGIS.HourglassShake() != false ) )  return ;
      }
   #endif
   
   
#if !NT_CF
        private void process_ogl_tins(DRAROVEL_Shape shp, ref bool isLabel)
        {
      LorlaRel.NDK.DRAROVEL_ShapeType stT ;
      
      T_colorVertex dmExt1 = new T_colorVertex();
         
         T_colorVertex[] vrts = new T_colorVertex[3]; 
         SharpDX.Vector3 a = new SharpDX.Vector3(), p = new SharpDX.Vector3(), d = new SharpDX.Vector3();
         
         T_textureVertex[] vrtst = new T_textureVertex[3];
      
         LorlaRel.RTL.__Global.SetLength<LorlaRel.NDK.T_colorVertex>( ref vrts, 3 );
         LorlaRel.RTL.__Global.SetLength<LorlaRel.NDK.T_textureVertex>( ref vrtst, 3 );
         
         int i, j, k ;
         
         stT = shp.ShapeType ;
         
         
         if ( stT == DRAROVEL_ShapeType.gisShapeTypeMultiPatch ) {
            
         LorlaRel.RTL.__Global.SetLength<LorlaRel.NDK.T_colorVertex>( ref vrts, 3 );
         LorlaRel.RTL.__Global.SetLength<LorlaRel.NDK.T_textureVertex>( ref vrtst, 3 );
            
            double w, x, y;
            System.Drawing.Color c ;
            Int32 color;
            
              if ( shp.IsSelected ) {
            c = oGIS.SelectionColor;
            color = c.ToArgb();
              }
              else {
              c = shp.Params.Area.Color;
            color = c.ToArgb();
              }
         
            
            j = shp.GetNumParts() - 1 ;
      
            w = currentVL.Extent.XMax - currentVL.Extent.XMin ;
            x = currentVL.Extent.YMax - currentVL.Extent.YMin ;
         
            shp.Lock( DRAROVEL_Lock.gisLockProjection ) ;
      
            for( i = 0 ; i <= j  ; i++ ) {
               k = shp.GetPartSize( i ) - 1 ;
               
               for( int m = 0 ; m <= k  ; m++ ) {
                  if ( m > 2 )  break;
                  
                  var dptg3d = shp.GetPoint3D( i, m );
                  y = dptg3d.Z;
      
                  currentVL.Project3D_Ref( ref dptg3d );
            
                  
                  if ( bIgnoreEllipsoidHeight) dptg3d.Z = y;
                  
                  dptg3d.Z = dptg3d.Z * shp.Params.ScaleZ + shp.Params.FalseZ;
                  dptg3d.Z = dptg3d.Z * zFactor;
                  
                  double relativeX = ((vectExtent.XMax - dptg3d.X) / (vectExtent.XMax - vectExtent.XMin));
                  double relativeY = ((vectExtent.YMax - dptg3d.Y) / (vectExtent.YMax - vectExtent.YMin));
      
                  dmExt1.P.X = (float) (roughExtent.XMax - relativeX * (roughExtent.XMax - roughExtent.XMin));
                  dmExt1.P.Y = (float) (roughExtent.YMin + relativeY * (roughExtent.YMax - roughExtent.YMin));
                  dmExt1.P.Z = (float) (projFactor * (dptg3d.Z - zLevel) / zUnit) ;
                  dmExt1.N = __Global.D3DXVector3Init( 0.0f, 1.0f, 0.0f );
      
                  dmExt1.Color = (uint) color;
                  
                  if ( tinBmp ) {                  
                     vrtst[m].P = dmExt1.P;
                     vrtst[m].N = dmExt1.N;
                     vrtst[m].Color = dmExt1.Color ;
                     vrtst[m].Tu = (float) ((dptg3d.X - currentVL.Extent.XMin) / w);
                     
                     vrtst[m].Tv = (float) (1 - (dptg3d.Y - currentVL.Extent.YMin) / x);
                  } else {
                     vrts[m] = dmExt1;
                  }
               }
               
               AddTinTriangle( vrtst, ref a, ref p, ref d , vrts);
            }

            shp.Unlock() ;
         }

        }
   #endif
   
   
#if !NT_CF
        private void add3DS_3orT_colorVertex(bool cA, ref T_triangleListBuffer buf, T_colorVertex v1, T_colorVertex v2, T_colorVertex v3)
        {
          if ( buf.NumPoints + 6 < 58248 ) {
             buf.TriLst[buf.NumPoints] = v1;
             buf.NumPoints ++ ;
             buf.TriLst[buf.NumPoints] = v2;
             buf.NumPoints ++ ;
             buf.TriLst[buf.NumPoints] = v3;
             buf.NumPoints ++ ;
            buf.NumObjects ++ ;
         }
         else {
         T_colorVertex  c1 , c2 , c3 ;
         c1 = v1;
         c2 = v2;
         c3 = v3;
            CreateMergedVectTriangleList( cA, ref buf ) ;
            buf.TriLst[buf.NumPoints] = c1;
             buf.NumPoints ++ ;
             buf.TriLst[buf.NumPoints] = c2;
             buf.NumPoints ++ ;
             buf.TriLst[buf.NumPoints] = c3;
             buf.NumPoints ++ ;
            buf.NumObjects ++ ;
         }
      }
   #endif
   
   
#if !NT_CF
        private void addTex3DS_3vertex(bool cA, ref T_triangleListBuffer2 buf, T_textureVertex v1, T_textureVertex v2, T_textureVertex v3)
        {
         if ( buf.NumPoints + 3 < 58248 ) {
            UpdateMeshSubset(  cA );
             buf.TriLst[buf.NumPoints] = v1;
             buf.NumPoints ++ ;
             buf.TriLst[buf.NumPoints] = v2;
             buf.NumPoints ++ ;
             buf.TriLst[buf.NumPoints] = v3;
             buf.NumPoints ++ ;
            buf.NumObjects ++ ;
         }
         else {
            T_textureVertex c1 ;
            T_textureVertex c2;
            T_textureVertex c3;
            c1 = v1;
            c2 = v2;
            c3 = v3;
            CreateMergedVectTriangleList2( cA , ref buf );
            curMeshSubset = -1 ;
            lastMeshSubsetR = -1 ;
            lastMeshSubsetW = -1 ;
            curMeshTexR = null ;
            curMeshTexW = null ;
            UpdateMeshSubset(  cA );
             buf.TriLst[buf.NumPoints] = c1;
             buf.NumPoints ++ ;
             buf.TriLst[buf.NumPoints] = c2;
             buf.NumPoints ++ ;
             buf.TriLst[buf.NumPoints] = c3;
             buf.NumPoints ++ ;
            buf.NumObjects ++ ;
         }
      }
   #endif
   
   
#if !NT_CF
        private void ogl_tv_3vertex(T_textureVertex v1, T_textureVertex v2, T_textureVertex v3)
        {
      if (wTLBufT.NumPoints + 3 < 58248) {
         wTLBufT.TriLst[wTLBufT.NumPoints] = v1;
            wTLBufT.NumPoints ++ ;
         wTLBufT.TriLst[wTLBufT.NumPoints] = v2;
            wTLBufT.NumPoints ++ ;
         wTLBufT.TriLst[wTLBufT.NumPoints] = v3;
            wTLBufT.NumPoints ++ ;
         wTLBufT.NumObjects ++ ;
      }
      else {
         T_textureVertex  c1, c2, c3;
            c1 = v1;
         c2 = v2;
         c3 = v3;
            DefineWall_Ex() ;
         wTLBufT.TriLst[wTLBufT.NumPoints] = c1;
            wTLBufT.NumPoints ++ ;
         wTLBufT.TriLst[wTLBufT.NumPoints] = c2;
            wTLBufT.NumPoints ++ ;
         wTLBufT.TriLst[wTLBufT.NumPoints] = c3;
            wTLBufT.NumPoints ++ ;
         wTLBufT.NumObjects ++ ;
      }
   }
   #endif
   
   
#if !NT_CF
        private void ogl_btv_3vertex(T_textureVertex v1, T_textureVertex v2, T_textureVertex v3)
        {
      if (tinBufT.NumPoints + 3 < 58248) {
         tinBufT.TriLst[tinBufT.NumPoints] = v1;
            tinBufT.NumPoints ++ ;
         tinBufT.TriLst[tinBufT.NumPoints] = v2;
            tinBufT.NumPoints ++ ;
         tinBufT.TriLst[tinBufT.NumPoints] = v3;
            tinBufT.NumPoints ++ ;
         tinBufT.NumObjects ++ ;
      }
      else {
            T_textureVertex c1 , c2 , c3 ;
         c1 = v1;
         c2 = v2;
         c3 = v3;
            DefineTIN_Surface() ;
         tinBufT.TriLst[tinBufT.NumPoints] = c1;
            tinBufT.NumPoints ++ ;
         tinBufT.TriLst[tinBufT.NumPoints] = c2;
            tinBufT.NumPoints ++ ;
         tinBufT.TriLst[tinBufT.NumPoints] = c3;
            tinBufT.NumPoints ++ ;
         tinBufT.NumObjects ++ ;
      }
   }
   #endif
   
   
#if !NT_CF
        private void ogl_btin_3orT_colorVertex(T_colorVertex v1, T_colorVertex v2, T_colorVertex v3)
        {
      if (tinBufC.NumPoints + 3 < 58248) {
         tinBufC.TriLst[tinBufC.NumPoints] = v1;
            tinBufC.NumPoints ++ ;
         tinBufC.TriLst[tinBufC.NumPoints] = v2;
            tinBufC.NumPoints ++ ;
         tinBufC.TriLst[tinBufC.NumPoints] = v3;
            tinBufC.NumPoints ++ ;
         tinBufC.NumObjects ++ ;
      }
      else {
         T_colorVertex  c1, c2, c3;
         c1 = v1;
         c2 = v2;
         c3 = v3;
            DefineTIN_Contours() ;
         tinBufC.TriLst[tinBufC.NumPoints] = c1;
            tinBufC.NumPoints ++ ;
         tinBufC.TriLst[tinBufC.NumPoints] = c2;
            tinBufC.NumPoints ++ ;
         tinBufC.TriLst[tinBufC.NumPoints] = c3;
            tinBufC.NumPoints ++ ;
         tinBufC.NumObjects ++ ;
      }
   }
   #endif
   
   
#if !NT_CF
        private void ogl_mpatch_3orT_colorVertex(T_colorVertex v1, T_colorVertex v2, T_colorVertex v3)
        {
      if (mpatchBufC.NumPoints + 3 < 58248) {
         mpatchBufC.TriLst[mpatchBufC.NumPoints] = v1;
            mpatchBufC.NumPoints ++ ;
         mpatchBufC.TriLst[mpatchBufC.NumPoints] = v2;
            mpatchBufC.NumPoints ++ ;
         mpatchBufC.TriLst[mpatchBufC.NumPoints] = v3;
            mpatchBufC.NumPoints ++ ;
         mpatchBufC.NumObjects ++ ;
      }
      else {
         T_colorVertex  c1, c2, c3;
         c1 = v1;
         c2 = v2;
         c3 = v3;
            DefineMPatchC() ;
         mpatchBufC.TriLst[mpatchBufC.NumPoints] = c1;
            mpatchBufC.NumPoints ++ ;
         mpatchBufC.TriLst[mpatchBufC.NumPoints] = c2;
            mpatchBufC.NumPoints ++ ;
         mpatchBufC.TriLst[mpatchBufC.NumPoints] = c3;
            mpatchBufC.NumPoints ++ ;
         mpatchBufC.NumObjects ++ ;
      }
   }
   #endif
   
   
#if !NT_CF
        private void ogl_mpatch_3vertex_textured(T_textureVertex v1, T_textureVertex v2, T_textureVertex v3, Int32 subset)
        {
         if (mpatchBufT.NumPoints + 3 < 58248) {
            mpatchBufT.TriLst[mpatchBufT.NumPoints] = v1;
            mpatchBufT.NumPoints ++ ;
            mpatchBufT.TriLst[mpatchBufT.NumPoints] = v2;
            mpatchBufT.NumPoints ++ ;
            mpatchBufT.TriLst[mpatchBufT.NumPoints] = v3;
            mpatchBufT.Subset[mpatchBufT.NumObjects] = subset;
            mpatchBufT.NumPoints ++ ;
            mpatchBufT.NumObjects ++ ;
         }
         else {
         T_textureVertex  c1, c2 , c3 ;
            c1 = v1;
         c2 = v2;
         c3 = v3;
            DefineMPatchT() ;
         mpatchBufT.TriLst[mpatchBufT.NumPoints] = c1;
            mpatchBufT.NumPoints ++ ;
         mpatchBufT.TriLst[mpatchBufT.NumPoints] = c2;
            mpatchBufT.NumPoints ++ ;
         mpatchBufT.TriLst[mpatchBufT.NumPoints] = c3;
            mpatchBufT.Subset[mpatchBufT.NumObjects] = subset;
            mpatchBufT.NumPoints ++ ;
         mpatchBufT.NumObjects ++ ;
         }
      }
   #endif
   
   
#if !NT_CF
        private void ogl_ptv(T_colorVertex v)
        {
         if (wPBuf.NumObjects < 58248) {
            wPBuf.PntLst[wPBuf.NumObjects] = v;
            wPBuf.NumObjects ++ ;
         }
         else {
            T_colorVertex  c;
            c = v;
            DefinePoints2d() ;
            wPBuf.PntLst[wPBuf.NumObjects] = c;
            wPBuf.NumObjects ++ ;
         }
      }
   #endif
   
   
#if !NT_CF
        private void ogl_polyline_vertices(T_colorVertex v1, T_colorVertex v2)
        {
       if (wPLBuf.NumPoints + 2 < 58248) {
         wPLBuf.PntLst[wPLBuf.NumPoints] = v1;
         wPLBuf.NumPoints ++ ;
         wPLBuf.PntLst[wPLBuf.NumPoints] = v2;
         wPLBuf.NumPoints ++ ;
         wPLBuf.NumObjects ++ ;
      }
      else {
         T_colorVertex  c1, c2;
         c1 = v1;
         c2 = v2;
         DefinePoints() ;
         wPLBuf.PntLst[wPLBuf.NumPoints] = c1;
         wPLBuf.NumPoints ++ ;
         wPLBuf.PntLst[wPLBuf.NumPoints] = c2;
         wPLBuf.NumPoints ++ ;
         wPLBuf.NumObjects ++ ;
      }
   }
   #endif
}
   #endregion
}
