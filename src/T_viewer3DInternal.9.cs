//=============================================================================
//   Description  : Implementation of the classes for 3D viewer (surface & 
//                  vector).
//=============================================================================

using LorlaRel.RTL;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using SharpDX;
using SharpDX.Direct3D9;
using LorlaRel.D3D;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using Bitmap = System.Drawing.Bitmap;
using Rectangle = System.Drawing.Rectangle;
using BitmapData = System.Drawing.Imaging.BitmapData;

namespace LorlaRel.NDK
{
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        #region Functions

        private void SetLayerTransparency()
        {
            // Blending is switched on only for layers that are not fully opaque (Transparency
            // 100). It is never switched off here.
            if (currentVL.Transparency != 100)
            {
                pD3DDevice.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
                pD3DDevice.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
                pD3DDevice.SetRenderState(RenderState.BlendOperation, BlendOperation.Add);
                pD3DDevice.SetRenderState(RenderState.AlphaBlendEnable, true);
            }

        }

        private void SetDiffuseAlphaBlend()
        {
            pD3DDevice.SetTextureStageState(0, TextureStage.AlphaOperation, (int)TextureOperation.SelectArg1);
            pD3DDevice.SetTextureStageState(0, TextureStage.AlphaArg1, (int)TextureArgument.Diffuse);
            pD3DDevice.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
            pD3DDevice.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
            pD3DDevice.SetRenderState(RenderState.AlphaBlendEnable, true);
        }

        /// <summary>
        /// Calculates DEM transparency value.
        /// </summary>
        /// <param name="a">
        /// transparency in percent
        /// </param>
        private void SetDemTransparency(int a)
        {
            // The percentage is clamped to 0..255, so 40 gives Trunc(102.0), which is 102.
            if (a <= 0)
                demTransparency = 0;
            else if (a >= 100)
                demTransparency = 255;
            else
                demTransparency = (uint)LorlaRel.RTL.__Global.Trunc(a * 255.0 / 100.0);
        }

        /// <summary>
        /// Normalizes point coordinates.
        /// </summary>
        /// <param name="a">
        /// extent for normalize
        /// </param>
        /// <param name="b">
        /// point to normalize
        /// </param>
        /// <returns>
        /// DRAROVEL_Point
        /// </returns>
        private DRAROVEL_Point NormalizePoint(DRAROVEL_Extent a, DRAROVEL_Point b)
        {
            DRAROVEL_Point z = default(DRAROVEL_Point);

            // Divides by the extent's width and height, so a degenerate extent with zero width or
            // zero height yields infinite or NaN coordinates.
            z.X = (b.X - a.XMin) / (a.XMax - a.XMin);
            z.Y = (b.Y - a.YMin) / (a.YMax - a.YMin);

            DRAROVEL_Point z1 = z; return z1;
        }

        /// <summary>
        /// Draws textured shape.
        /// </summary>
        /// <param name="a">
        /// shape for draw
        /// </param>
        /// <param name="b">
        /// true if area should be drawn, otherwise - outline
        /// </param>
        /// <param name="f">
        /// size of markers
        /// </param>
        private int DrawTexturedShape(object a, bool b, T_colorVertex[] c, PrimitiveType d, int e, double f)
        {
            int x, y;

            T_textureVertex[] s = null;
            DataStream ds = null;

            double vMinX, mmaxX, mmaxX1;
            bool dir;
            DRAROVEL_Extent ext;

            DRAROVEL_Point vV, vV1;
            vV1 = new DRAROVEL_Point();
            vV = vV1;

            T_shapeObject eleS = a as T_shapeObject;
            dir = this.texDir;

            if (b)
                pdataTEX_v = ((T_textureHelper)oTextureHelper).Get(eleS.Texture);
            else
                pdataTEX_v = ((T_textureHelper)oTextureHelper).Get(eleS.OutlineTexture);

            int rr = this.lockTextureVB(ref ds);
            if (rr != 0)
            {
                int z = rr;
                return z;
            }

            switch (d)
            {
                case PrimitiveType.TriangleStrip:
                    {
                        // For a triangle list, e counts triangles, so the buffer needs three
                        // vertices each. For a strip, e is already the vertex count.
                        prismVBSize = e;
                        break;
                    }
                case PrimitiveType.TriangleList:
                    {
                        prismVBSize = (e) * 3;
                        break;
                    }
            }

            LorlaRel.RTL.__Global.SetLength(ref s, prismVBSize);

            // Layer Transparency is a percentage mapped to a 0..255 alpha, so 50 gives
            // Trunc(127.5), which is 127.
            uint alpha = (uint)(LorlaRel.RTL.__Global.Trunc(currentVL.Transparency / (double)(100) * 255));

            x = e;
            // For areas, texture coordinates come from each vertex's XY normalised to the extent
            // of all vertices, so the texture is stretched once over the whole shape. texDir
            // mirrors it horizontally.
            if (b)
            {
                switch (d)
                {

                    case PrimitiveType.TriangleStrip:
                        {
                            x = e;
                            break;
                        }
                    case PrimitiveType.TriangleList:
                        {
                            x = e * 3;
                            break;
                        }
                }
                ext = this.getVerticesExtent(c, x);
                for (y = 0; y <= x - 1; y++)
                {
                    s[y].P = c[y].P;
                    s[y].N = c[y].N;
                    s[y].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB((int)alpha, 255, 255, 255);

                    vV.X = s[y].P.X;
                    vV.Y = s[y].P.Y;

                    vV = this.NormalizePoint(ext, vV);
                    if (dir)
                    {
                        s[y].Tu = (float)vV.X;
                        s[y].Tv = (float)vV.Y;
                    }
                    else
                    {
                        s[y].Tu = (float)(1 - vV.X);
                        s[y].Tv = (float)vV.Y;
                    }
                }

                // x is turned from a vertex count into a primitive count. A strip of e vertices
                // holds e - 2 triangles, while a list of e triangles already has e primitives.
                switch (d)
                {
                    case PrimitiveType.TriangleStrip:
                        {
                            x = e - 2;
                            break;
                        }
                    case PrimitiveType.TriangleList:
                        {
                            x = e;
                            break;
                        }
                }

            }
            else
            {
                if (!texMode)
                    vV = this.getVerticesZRange(c, e);

                // Outlines are drawn as strips of e - 2 triangles. Even vertices walk along the
                // line, and each odd vertex is the matching vertex above or below and copies its
                // Tu.
                x = e - 2;
                mmaxX1 = f;
                if (mmaxX1 == 0)
                    mmaxX1 = this.markerLgth;
                mmaxX = 0;
                for (y = 0; y <= e - 1; y++)
                {
                    s[y].P = c[y].P;
                    s[y].N = c[y].N;
                    s[y].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB((int)alpha, 255, 255, 255);
                    if (y % 2 == 0)
                    {
                        if (y >= 2)
                        {
                            // Tu grows with the planar distance walked between successive even
                            // vertices, two apart. When the run passes one marker length (f, or
                            // markerLgth when f is 0), it restarts at 0 and its direction flips,
                            // so the texture mirrors back and forth instead of jumping.
                            vMinX = Math.Sqrt(LorlaRel.RTL.__Global.Sqr(s[y].P.X - s[y - 2].P.X) +
                                              LorlaRel.RTL.__Global.Sqr(s[y].P.Y - s[y - 2].P.Y));
                            mmaxX = mmaxX + vMinX;
                        }
                        if (mmaxX > mmaxX1)
                        {
                            mmaxX = 0;
                            dir = !dir;
                        }
                        if (dir)
                            s[y].Tu = (float)(mmaxX / mmaxX1);
                        else
                            s[y].Tu = (float)(1 - mmaxX / mmaxX1);
                        if (texMode)
                            s[y].Tv = 1F;
                        else
                            s[y].Tv = (float)(1 - (s[y].P.Z - vV.X) / (vV.Y - vV.X));
                    }
                    else
                    {
                        s[y].Tu = s[y - 1].Tu;
                        if (texMode)
                            s[y].Tv = 0;
                        else
                            s[y].Tv = (float)(1 - (s[y].P.Z - vV.X) / (vV.Y - vV.X));
                    }
                }
            }

            this.unlockTextureVB(ref ds, ref s);
            pD3DDevice.SetStreamSource(0, pdataVB, 0, Marshal.SizeOf(typeof(T_textureVertex)));
            pD3DDevice.SetFVF(VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse | VertexFormat.Texture1);
            pD3DDevice.SetTexture(0, pdataTEX_v);
            // Diffuse alpha blending is enabled only when the layer is not fully opaque, that is
            // when alpha is below 255.
            if (alpha != 255)
            {
                this.SetDiffuseAlphaBlend();
            }
            switch (d)
            {
                case PrimitiveType.TriangleStrip:
                    {
                        this.addTextureTriangleStrip(b, s, x);
                        break;
                    }
                case PrimitiveType.TriangleList:
                    {
                        this.addTextureTriangleList(b, s, x);
                        break;
                    }
            }

            // Reset vertex buffer source.
            pD3DDevice.SetStreamSource(0, cdataVB, 0, Marshal.SizeOf(typeof(T_colorVertex)));
            pD3DDevice.SetFVF(VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse);
            // and texture
            pD3DDevice.SetTexture(0, null);

            int result = 0;
            return result;
        }

        private DRAROVEL_Shape SimplifyShapeForView(DRAROVEL_Shape a)
        {
            DRAROVEL_Shape z = default(DRAROVEL_Shape);

            // Without simplification, a shape is returned as is, or null when it is not visible.
            if (!bVectorSimplification)
            {
                z = a;
                if (!this.IsShapeVisible(z))
                    z = null;
                return z;
            }

            DRAROVEL_Shape b;
            int i = 0;

            b = this.SimplifyShape(a);
            if (b == null || this.IsShapeVisible(b))
            {
                z = b;
                return z;
            }

            // Each retry raises iVectorSmartSize, so SmartSimplifyShape drops more points and
            // requires a bigger extent. The loop gives up after 6 attempts, or as soon as the
            // shape becomes too small.
            do
            {
                iVectorSmartSize++;

                b = this.SmartSimplifyShape(a);
                if (b == null)
                {
                    z = null;
                    return z;
                }
                i++;
                if (i > 5)
                {
                    z = null;
                    return z;
                }
            }
            while (!this.IsShapeVisible(b));

            z = b;

            return z;
        }

        private DRAROVEL_Shape SimplifyShape(DRAROVEL_Shape a)
        {
            DRAROVEL_Shape z = null ;

            DRAROVEL_Shape b;
            DRAROVEL_Extent ext;
            double t, tt;

            if (a == null)
            {
                z = null;
                return z;
            }
            else if (!(a.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc || a.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon))
            {
                z = ((DRAROVEL_Shape)a);
                return z;
            }

            ext = a.ProjectedExtent;
            t = Math.Sqrt((ext.XMax - ext.XMin) * (ext.XMax - ext.XMin) +
                                (ext.YMax - ext.YMin) * (ext.YMax - ext.YMin));
            // The tolerance is 0.1% of the extent diagonal, so a 1000 m diagonal simplifies with a
            // 1 m tolerance.
            tt = t * 0.001;
            DRAROVEL_Shape pTrc = ((DRAROVEL_Shape)a.Simplify(tt, true));
            if (pTrc == null)
            {
                z = null;
                return z;
            }

            // The copy keeps the attributes of a and takes only the simplified geometry. The
            // temporary simplified shape is then freed.
            b = a.CreateCopy();
            b.Reset();
            b.CopyGeometry(pTrc);
            {
                object nNg1 = pTrc;
                __Global.FreeObject(ref nNg1);
                pTrc = (DRAROVEL_Shape)nNg1;
            }

            z = ((DRAROVEL_Shape)b);

            return z;
        }

        private DRAROVEL_Shape SmartSimplifyShape(DRAROVEL_Shape a)
        {
            DRAROVEL_Shape b = null;

            DRAROVEL_Shape d;
            DRAROVEL_Extent ext;
            double t;
            int i, j;
            DRAROVEL_Point3D ptEnd, ptTemp, ptStartForced, ptEndForced;
            ptStartForced = new DRAROVEL_Point3D();
            ptEndForced = ptStartForced;
            if (!(a.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc || a.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon))
            {
                return ((DRAROVEL_Shape)a);
            }

            switch (a.ShapeType)
            {
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    {
                        b = new DRAROVEL_ShapePolygon((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, currentVL, DRAROVEL_DimensionType.gisDimensionTypeZM);
                        break;
                    }
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    {
                        b = new DRAROVEL_ShapeArc((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, currentVL, DRAROVEL_DimensionType.gisDimensionTypeZM);
                        break;
                    }
            }

            bool bSkipp = true;

            b.Lock(DRAROVEL_Lock.gisLockExtent);
            try
            {
                for (j = 0; j <= a.GetNumParts() - 1; j++)
                {
                    b.AddPart();
                    for (i = 0; i <= a.GetPartSize(j) - 1; i++)
                    {
                        ptEnd = a.GetPoint3D(j, i);
                        if (i == 0)
                        {
                            b.AddPoint3D(ptEnd);
                            ptTemp = ptEnd;
                            ptEndForced = ptTemp;
                            bSkipp = true;
                        }
                        else if (i == a.GetPartSize(j) - 1)
                        {
                            b.AddPoint3D(ptEnd);
                        }
                        else
                        {
                            // Interior points are kept only when IsPointDistant reports them far
                            // enough from the last kept point. The first and last points of each
                            // part are always kept.
                            bSkipp = this.IsSegmentLongEnough(ptEndForced, ptEnd);

                        }

                        if (i < a.GetPartSize(j) - 1)
                        {
                            if (bSkipp)
                            {
                                ptEndForced = ptEnd;
                                b.AddPoint3D(ptEnd);
                            }
                        }
                    }
                }
            }
            finally
            {
                b.Unlock();
            }
            ext = a.ProjectedExtent;
            t = Math.Sqrt((ext.XMax - ext.XMin) * (ext.XMax - ext.XMin) +
                                (ext.YMax - ext.YMin) * (ext.YMax - ext.YMin));
            // Shapes whose extent diagonal is shorter than pixSize times iVectorSmartSize are
            // dropped (null). With a pixel size of 2 and a size factor of 3, anything under 6
            // units goes.
            if (t < pixSize * iVectorSmartSize)
            {
                {
                    object nNg1 = b;
                    __Global.FreeObject(ref nNg1);
                    b = (DRAROVEL_Shape)nNg1;
                }
                return null;
            }

            d = a.CreateCopy();
            d.Reset();
            d.CopyGeometry(b);
            {
                object nNg1 = b;
                __Global.FreeObject(ref nNg1);
                b = (DRAROVEL_Shape)nNg1;
            }
            return d;
        }

        private void SetDefaultReferencePoint()
        {
            T_viewer3DInternal pThis = this;

            // The default is chosen only once. After that, a reference that was set explicitly or
            // earlier stays untouched.
            if (wasReferenceSet)
                return;
            if (!noDem)
            {
                if (!wasReferenceSet)
                {
                    // With a DEM and vector layers, heights are referenced to the DEM. Otherwise
                    // the highest point is used.
                    if (curVLSize > 0)
                        referencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnDem;
                    else
                        referencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceHighest;
                }

            }
            else
            {
                if (!wasReferenceSet)
                    referencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceHighest;
            }

            pThis.SetReferencePoint(referencePointMode, referencePointOffset);
            pThis.ComputeInitialBoundingExtent();
            pThis.UpdateScaleFactors();
            wasReferenceSet = true;
            // The base plane sits 1% of the Z range below the minimum, so a range of 100..200 puts
            // it at 99. When the range is flat the level would equal ZMin, so it is lowered by one
            // zUnit to keep it visibly under the data.
            BasePlane.Level = rangeExtent.ZMin - 0.01 * (rangeExtent.ZMax - rangeExtent.ZMin);
            if (BasePlane.Level == rangeExtent.ZMin)
                BasePlane.Level = BasePlane.Level - zUnit;
            pThis._createBasePlaneTexture();

        }

        private void CalculateHeightRange()
        {
            heightRange = 0;
            int a = 0;

            DRAROVEL_LayerVector t;

            for (a = 0; a <= curVLSize - 1; a++)
            {
                t = curVL[a].Lv;
                currentVL = t;
                cutVectExtentL = oGIS.CS.ExtentToCS(t.CS, cutVectExtentV);
                // ForEach returning false stops the scan of the remaining layers. currentVL is
                // switched per layer because ShapeHeightRange projects through it.
                if (!t.ForEach(cutVectExtentL, "", null, "", true, oGIS.ScaleAsFloat,
                    new DRAROVEL_ForEachShape(_shp => { bool abort = false; this.ShapeHeightRange(_shp, ref abort); return !abort; })))
                {
                    return;
                }
            }
        }

        private void ShapeHeightRange(DRAROVEL_Shape a, ref bool b)
        {
            T_viewer3DInternal pThis = this;

            // Complex shapes contribute through each subshape in turn, not through their own
            // points.
            if (a.ShapeType == DRAROVEL_ShapeType.gisShapeTypeComplex)
            {
                DRAROVEL_ShapeComplex pA = (DRAROVEL_ShapeComplex)((DRAROVEL_ShapeComplex)a);

                for (int i = 0; i <= pA.ShapesCount - 1; i++)
                {
                    pThis.ShapeHeightRange(pA.GetShape(i), ref b);
                }

                return;
            }
            a.Lock(DRAROVEL_Lock.gisLockProjection);

            DRAROVEL_Point3D[] pt = new DRAROVEL_Point3D[1];
            // Only two probes are projected: the first point with the shape's minimum Z and M,
            // then with the maximum. Nonzero minimum and maximum values replace the point's own Z
            // and M.
            pt[0] = a.GetPoint3D(0, 0);
            if (a.PointsZMin != 0)
                pt[0].Z = a.PointsZMin;

            if (a.PointsMMin != 0)
                pt[0].M = a.PointsMMin;

            // For multipatch we don't know yet
            if (pt[0].M < -10000000000.0)
                pt[0].M = 0;
            if (pt[0].Z < -10000000000.0)
                pt[0].Z = 0;


            // Z from before projection is kept, so that the ellipsoid height from Project3D_Ref
            // can be discarded when bIgnoreEllipsoidHeight is set.
            double z = pt[0].Z;
            currentVL.Project3D_Ref(ref pt[0]);

            if (bIgnoreEllipsoidHeight)
                pt[0].Z = z;


            pt[0].Z = pt[0].Z * a.Params.ScaleZ + a.Params.FalseZ ;
            z = pt[0].Z + mFactor * (pt[0].M * a.Params.ScaleM + a.Params.FalseM) ;
            groundType = a.Params.Ground;
            // Shapes above the DEM add only their relative extrusion height, measured from 0.
            // Others add their absolute Z range.
            if (groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem)
                pThis.getHeightRange(0, LorlaRel.RTL.__Global.Abs(pt[0].Z - z));
            else
                pThis.getHeightRange(pt[0].Z, z) ;

            if (a.PointsZMax != 0)
                pt[0].Z = a.PointsZMax;

            if (a.PointsMMax != 0)
                pt[0].M = a.PointsMMax;

            // For multipatch we don't know yet
            if (pt[0].M < -10000000000.0)
                pt[0].M = 0;
            if (pt[0].Z < -10000000000.0)
                pt[0].Z = 0;


            z = pt[0].Z;
            currentVL.Project3D_Ref(ref pt[0]);

            if (bIgnoreEllipsoidHeight)
                pt[0].Z = z;

            pt[0].Z = pt[0].Z * a.Params.ScaleZ + a.Params.FalseZ;
            z = pt[0].Z + mFactor * (pt[0].M * a.Params.ScaleM + a.Params.FalseM) ;
            groundType = a.Params.Ground;
            if (groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem)
                pThis.getHeightRange(0, LorlaRel.RTL.__Global.Abs(pt[0].Z - z));
            else
                pThis.getHeightRange(pt[0].Z, z) ;

            a.Unlock();
        }

        private bool DrawMultiPatch(DRAROVEL_Shape a, ref double b, ref double c)
        {

            DRAROVEL_PartType t = default(DRAROVEL_PartType);
            int nParts;
            int k;
            int cnt = 0;
            DRAROVEL_Point3D ptEnd = default(DRAROVEL_Point3D),
                         ptStart = default(DRAROVEL_Point3D),
                         ptTmp = default(DRAROVEL_Point3D);

            T_textureVertex[] s = null;

            uint alpha = 0;

            int bgCol = 0;
            int frame = 0;

            bool bm = false;

            int colFrame = 0;
            DRAROVEL_PartDescriptor pDesc = default(DRAROVEL_PartDescriptor);
            bool bInner = false;
            int inner = 0;
            bool bFirst = false;

            bool bHasDesc = false;
            int izT = 0;
            bool bHasTextur = false;
            uint colFrameT = 0;
            int tcoord = 0;
            double sum_x = 0.0, sum_y = 0.0, sum_z = 0.0;
            double z_sum = 0.0;
            bool bRevCoord = false;
            int cabs = 0;
            SharpDX.Direct3D9.Texture objtexture = null ;
            T_mtrlInfo[] objMtrl = null;
            bool result1 = true ;

            T_viewer3DInternal pThis = this;
            
            bool mult = false;
            if (falseMultiPatch) mult = false;
            else if (((DRAROVEL_ShapeMultiPatch)a).HasPartDescriptors)
                mult = true;
            else
            {
                mult = false;
                bHasTextur = false;
            }

            a.Lock(DRAROVEL_Lock.gisLockProjection);

            // Colours come from the shape's own params unless descriptor-driven parts are in use
            // and the layer does not ignore shape params. In that case PreparePartDescriptor
            // supplies colours for each part.
            if (mult ? a.Layer.IgnoreShapeParams : true)
            {
                if (a.IsSelected)
                    bgCol = oGIS.SelectionColor.ToArgb();
                else
                    bgCol = a.Params.Area.Color.ToArgb();
                frame = a.Params.Area.OutlineColor.ToArgb();
            }

            if (mult)
            {
                nParts = ((DRAROVEL_ShapeMultiPatch)a).PartDescriptors.NumPartDescriptors;
                if (((DRAROVEL_ShapeMultiPatch)a).HasNormals)
                {
                    bInner = true;
                    cabs = ((DRAROVEL_ShapeMultiPatch)a).Normals.NumNormals;
                }
            }
            else
            {
                nParts = a.GetNumParts();
                if (!falseMultiPatch)
                {
                    cabs = (((DRAROVEL_ShapeMultiPatch)a).Normals.NumNormals);
                    // Per-part normals are used only when there is exactly one normal per part,
                    // for example 4 normals for 4 parts. Any other count leaves bInner false and
                    // vertices keep the normals from ShapePointToVertex.
                    if (cabs > 0 & cabs == nParts)
                    {
                        bInner = true;
                    }
                }
            }

            for (int j1 = 0; j1 <= nParts - 1; j1++)
            {
                if (mult)
                {
                    pThis.prepareMPatchMaterial(j1, ref objtexture, ref colFrameT, ref alpha, ref bHasDesc, ref bRevCoord, ref bm, ref bHasTextur, a, ref pDesc, ref objMtrl, ref tcoord, ref bgCol, ref frame, ref colFrame);
                }
                // Part identifier kind 10 marks textured parts and 9 marks untextured ones. The
                // kind is recorded before drawing so the part can be told apart later.
                if (bHasTextur)
                    pThis._addMeshTile(10, a.Uid, j1);
                else
                    pThis._addMeshTile(9, a.Uid, j1);

                t = a.GetPartType(j1);
                int n = a.GetPartSize(j1);
                LorlaRel.RTL.__Global.SetLength(ref s, n);

                z_sum = 0;
                sum_x = 0;
                sum_y = 0;
                sum_z = 0;
                for (k = 0; k <= a.GetPartSize(j1) - 1; k++)
                {
                    ptEnd = a.GetPoint3D(j1, k);
                    izT++;
                    
                    // For multipatch we don't know yet
                    if (ptEnd.M < -10000000000.0)
                        ptEnd.M = 0;
                    if (ptEnd.Z < -10000000000.0)
                        ptEnd.Z = 0;

                    if (t != DRAROVEL_PartType.gisPartTypeTriangleStrip &&
                        t != DRAROVEL_PartType.gisPartTypeTriangleFan &&
                        t != DRAROVEL_PartType.gisPartTypeTriangle)
                    {
                        // we don't have normals, so let's calculate it
                        if (k == 0)
                            ptTmp = ptEnd;
                        else
                        {
                            // Shoelace-style cross-product sums over consecutive points give the
                            // doubled projected areas of the ring on the XY, XZ and YZ planes,
                            // which CalculatePartNormal turns into a part normal. Only points one
                            // and later add a term, because the first point has no predecessor
                            // yet.
                            sum_y = sum_y + ptStart.X * ptEnd.Y - ptEnd.X * ptStart.Y;
                            sum_x = sum_x + ptStart.X * ptEnd.Z - ptEnd.X * ptStart.Z;
                            sum_z = sum_z + ptStart.Y * ptEnd.Z - ptEnd.Y * ptStart.Z;
                        }
                        ptStart = ptEnd;
                    }
                    s[k] = pThis.MakeTextureVertex(ptEnd, a, bgCol);

                    if (mult)
                    {
                        if (bHasTextur)
                        {
                            s[k].Tu = ((DRAROVEL_ShapeMultiPatch)a).Textures.GetTextureCoord(j1, tcoord * k);
                            s[k].Tv = ((DRAROVEL_ShapeMultiPatch)a).Textures.GetTextureCoord(j1, tcoord * k + 1);
                        }
                        // izT counts points across all parts of the shape, so per-vertex normals
                        // are indexed globally rather than per part. Because izT is incremented
                        // before this test, the vertex takes the normal at izT, one past its own
                        // running index.
                        if (cabs > izT)
                        {
                            s[k].N.X = ((DRAROVEL_ShapeMultiPatch)a).Normals[izT].X;
                            s[k].N.Y = ((DRAROVEL_ShapeMultiPatch)a).Normals[izT].Y;
                            s[k].N.Z = ((DRAROVEL_ShapeMultiPatch)a).Normals[izT].Z;
                            // Normals are flipped when bLightVector is off, so the sign matches
                            // the light direction in use, and are then renormalised.
                            if (!bLightVector)
                            {
                                s[k].N.X = -s[k].N.X;
                                s[k].N.Y = -s[k].N.Y;
                                s[k].N.Z = -s[k].N.Z;
                            }
                            LorlaRel.D3D.__Global.D3DXVec3Normalize(out s[k].N, s[k].N);
                        }
                    }


                    // When the normal count equals the part count (or part descriptors report
                    // normals), one normal per part overrides any per-vertex normal set just
                    // above.
                    if (!falseMultiPatch)
                    {
                        if (bInner)
                        {
                            s[k].N.X = ((DRAROVEL_ShapeMultiPatch)a).Normals[j1].X;
                            s[k].N.Y = ((DRAROVEL_ShapeMultiPatch)a).Normals[j1].Y;
                            s[k].N.Z = ((DRAROVEL_ShapeMultiPatch)a).Normals[j1].Z;
                            if (!bLightVector)
                            {
                                s[k].N.X = -s[k].N.X;
                                s[k].N.Y = -s[k].N.Y;
                                s[k].N.Z = -s[k].N.Z;
                            }
                            LorlaRel.D3D.__Global.D3DXVec3Normalize(out s[k].N, s[k].N);
                        }
                    }
                }
                if (t != DRAROVEL_PartType.gisPartTypeTriangleStrip &&
                    t != DRAROVEL_PartType.gisPartTypeTriangleFan &&
                    t != DRAROVEL_PartType.gisPartTypeTriangle)
                {
                    // we don't have normals, so let's calculate it
                    if (!pThis.IsRingClosed(a.GetPartSize(j1), s))
                    {
                        // An open ring is missing its closing edge, so the last point is joined
                        // back to the first (ptTmp) to finish the area sums. A ring that already
                        // repeats its first point needs no extra term.
                        sum_y = sum_y + ptEnd.X * ptTmp.Y - ptTmp.X * ptEnd.Y;
                        sum_x = sum_x + ptEnd.X * ptTmp.Z - ptTmp.X * ptEnd.Z;
                        sum_z = sum_z + ptEnd.Y * ptTmp.Z - ptTmp.Y * ptEnd.Z;
                    }
                    pThis.selectNormalComponent(t, sum_y, ref z_sum, ref cnt, sum_x, sum_z);
                }
                switch (t)
                {
                    case DRAROVEL_PartType.gisPartTypeTriangleStrip:
                        {
                            // A strip or fan of n vertices holds n - 2 triangles, so a 6-point
                            // strip draws 4.
                            pThis.DrawWalls(a.GetPartSize(j1) - 2, bInner, ref s, bHasTextur, colFrame, a, mult, bm, frame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeTriangleFan:
                        {
                            pThis.addTriangleFan(a.GetPartSize(j1) - 2, s, bInner, a, bHasTextur, colFrame, mult, bm, frame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeOuterRing:
                        {
                            pThis.processOuterRing(a.GetPartSize(j1), ref inner, z_sum, j1, nParts, a, ref bFirst, s, cnt, mult, bm, frame, bgCol, bInner, bHasTextur, colFrame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeInnerRing:
                        {
                            pThis.processInnerRing(a.GetPartSize(j1), ref inner, j1, nParts, a, bFirst, s, cnt, mult, bm, frame, bgCol, bInner, bHasTextur, colFrame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeFirstRing:
                        {
                            pThis.processFirstRing(a.GetPartSize(j1), z_sum, j1, nParts, a, ref bFirst, s, cnt, mult, bm, frame, bgCol, bInner, bHasTextur, colFrame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeRing:
                        {
                            pThis.processRing(a.GetPartSize(j1), j1, a, bFirst, z_sum, s, cnt, bgCol, bInner, bHasTextur, colFrame, mult, bm, frame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeTriangle:
                        {
                            pThis.addTriangles(a.GetPartSize(j1), s, bgCol, bInner, a, bHasTextur, colFrame, mult, bm, frame);
                            break;
                        }
                }


            }
            a.Unlock();
            // The reported height is the vertex Z at the centroid using the shape's maximum Z,
            // passed back through both b and c. It is computed after Unlock because
            // ShapePointToVertex applies the full vertex transform.
            ptEnd = __Global.GisPoint3D(a.Centroid().X, a.Centroid().Y, a.PointsZMax);
            b = pThis.MakeTextureVertex(ptEnd, a, bgCol).P.Z;

            c = b;
            
            LorlaRel.RTL.__Global.SetLength(ref objMtrl, 0);
            return result1;
        }
        #endregion

    } // eof T_viewer3DInternal

} // namespace 
