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

        /// <summary>
        /// Turns on ordinary alpha blending whenever the current layer's Transparency is not 100.
        /// It mixes source by its alpha and destination by the inverse, then adds them. At exactly
        /// 100 the render state is left as it is, so any blend setting made earlier stays in
        /// effect.
        /// </summary>
        private void SetLayerTransparency()
        {
            if (currentVL.Transparency != 100)
            {
                pD3DDevice.SetRenderState(RenderState.SourceBlend, Blend.SourceAlpha);
                pD3DDevice.SetRenderState(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
                pD3DDevice.SetRenderState(RenderState.BlendOperation, BlendOperation.Add);
                pD3DDevice.SetRenderState(RenderState.AlphaBlendEnable, true);
            }

        }

        /// <summary>
        /// Texture stage 0 takes its alpha only from the vertex diffuse colour, so the texture's
        /// own alpha is ignored. Opacity then follows the per-vertex alpha that DrawTexturedShape
        /// derives from the layer Transparency. BlendOperation is not set here and keeps whatever
        /// value it already had.
        /// </summary>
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
        /// <param name="percent">
        /// transparency in percent
        /// </param>
        private void SetDemTransparency(int percent)
        {
            // Clamps the percentage to the 0..255 range stored in demTransparency. 0 or less gives
            // 0 and 100 or more gives 255. In between the value is scaled: for example, 50 gives
            // 50 * 255 / 100 = 127.5, which is then passed through Trunc.
            if (percent <= 0)
                demTransparency = 0;
            else if (percent >= 100)
                demTransparency = 255;
            else
                demTransparency = (uint)LorlaRel.RTL.__Global.Trunc(percent * 255.0 / 100.0);
        }

        /// <summary>
        /// Normalizes point coordinates.
        /// </summary>
        /// <param name="extent">
        /// extent for normalize
        /// </param>
        /// <param name="ptg">
        /// point to normalize
        /// </param>
        /// <returns>
        /// DRAROVEL_Point
        /// </returns>
        private DRAROVEL_Point NormalizePoint(DRAROVEL_Extent extent, DRAROVEL_Point ptg)
        {
            DRAROVEL_Point res = default(DRAROVEL_Point);

            // Maps the point into 0..1 relative to the extent; for example, with XMin 10 and XMax
            // 20, an X of 15 becomes 0.5. The extent must have a non-zero width and height,
            // because each axis is divided by its span.
            res.X = (ptg.X - extent.XMin) / (extent.XMax - extent.XMin);
            res.Y = (ptg.Y - extent.YMin) / (extent.YMax - extent.YMin);

            return res;
        }

        /// <summary>
        /// Draws textured shape.
        /// </summary>
        /// <param name="shape">
        /// shape for draw
        /// </param>
        /// <param name="isArea">
        /// true if area should be drawn, otherwise - outline
        /// </param>
        /// <param name="markerLength">
        /// size of markers
        /// </param>
        private int DrawTexturedShape(object shape, bool isArea, T_colorVertex[] vertices, PrimitiveType primitiveType, int count, double markerLength)
        {
            // Builds textured vertices for an area fill or an outline strip and writes them into
            // the texture vertex buffer. It then binds that buffer and the texture, draws through
            // addTextureTriangleStrip or addTextureTriangleList, and restores the colour vertex
            // buffer, its FVF and an empty texture. shape must be a T_shapeObject, because its
            // Texture or OutlineTexture is read straight after the cast. A non-zero code from
            // lockTextureVB is returned before any device state is changed; otherwise the result
            // is 0.
            int drawCount, i;

            T_textureVertex[] texVerts = null;
            DataStream ds = null;

            double segLength, runLength, markerLen;
            bool dir;
            DRAROVEL_Extent ext;

            DRAROVEL_Point vV;
            vV = new DRAROVEL_Point();

            T_shapeObject eleS = shape as T_shapeObject;
            // dir is a local copy of texDir, so flipping it while walking an outline does not
            // change the field for later calls.
            dir = this.texDir;

            // pdataTEX_v keeps the chosen texture until it is bound to stage 0 after the vertices
            // are written.
            if (isArea)
                pdataTEX_v = ((T_textureHelper)oTextureHelper).Get(eleS.Texture);
            else
                pdataTEX_v = ((T_textureHelper)oTextureHelper).Get(eleS.OutlineTexture);

            int rc = this.lockTextureVB(ref ds);
            if (rc != 0)
            {
                return rc;
            }

            switch (primitiveType)
            {
                case PrimitiveType.TriangleStrip:
                    {
                        // For a triangle list, count is the number of triangles, so the buffer needs three
                        // vertices each. For a strip, count is already the vertex count.
                        prismVBSize = count;
                        break;
                    }
                case PrimitiveType.TriangleList:
                    {
                        prismVBSize = (count) * 3;
                        break;
                    }
            }

            // Only the strip and list cases set prismVBSize. Any other primitive type leaves the
            // value from an earlier call in place when texVerts is sized.
            LorlaRel.RTL.__Global.SetLength(ref texVerts, prismVBSize);

            // Transparency is read as an opacity percentage here. 100 gives alpha 255, which is
            // fully opaque under SourceAlpha blending, and 50 gives 127.5 before Trunc.
            uint alpha = (uint)(LorlaRel.RTL.__Global.Trunc(currentVL.Transparency / (double)(100) * 255));

            drawCount = count;
            if (isArea)
            {
                switch (primitiveType)
                {

                    case PrimitiveType.TriangleStrip:
                        {
                            drawCount = count;
                            break;
                        }
                    case PrimitiveType.TriangleList:
                        {
                            drawCount = count * 3;
                            break;
                        }
                }
                // The texture is spread over the planar X/Y extent of exactly the vertices being
                // drawn, so the whole image covers the area once.
                ext = this.getVerticesExtent(vertices, drawCount);
                for (i = 0; i <= drawCount - 1; i++)
                {
                    texVerts[i].P = vertices[i].P;
                    texVerts[i].N = vertices[i].N;
                    // Every vertex gets the same white colour carrying the layer alpha, so only
                    // the alpha differs from one vertex to another.
                    texVerts[i].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB((int)alpha, 255, 255, 255);

                    vV.X = texVerts[i].P.X;
                    vV.Y = texVerts[i].P.Y;

                    vV = this.NormalizePoint(ext, vV);
                    // When dir is false the texture is mirrored horizontally; for example, a
                    // normalised X of 0.25 gives Tu 0.75 instead of 0.25.
                    if (dir)
                    {
                        texVerts[i].Tu = (float)vV.X;
                        texVerts[i].Tv = (float)vV.Y;
                    }
                    else
                    {
                        texVerts[i].Tu = (float)(1 - vV.X);
                        texVerts[i].Tv = (float)vV.Y;
                    }
                }

                // drawCount is turned from a vertex count into a primitive count. A strip of count
                // vertices holds count - 2 triangles; a list of count triangles has count primitives.
                switch (primitiveType)
                {
                    case PrimitiveType.TriangleStrip:
                        {
                            drawCount = count - 2;
                            break;
                        }
                    case PrimitiveType.TriangleList:
                        {
                            drawCount = count;
                            break;
                        }
                }

            }
            else
            {
                // In this branch vV is reused to hold the Z range from getVerticesZRange. The Tv
                // formulas below read X as the lower bound and Y as the upper bound.
                if (!texMode)
                    vV = this.getVerticesZRange(vertices, count);

                // Outlines are drawn as strips of count - 2 triangles. Even vertices walk along the
                // line, and each odd vertex is the matching vertex above or below and copies its
                // Tu.
                drawCount = count - 2;
                // A markerLength of 0 means the shared markerLgth field is used instead.
                markerLen = markerLength;
                if (markerLen == 0)
                    markerLen = this.markerLgth;
                // runLength starts at 0 on each call, so the marker pattern restarts at the first
                // vertex of every outline.
                runLength = 0;
                for (i = 0; i <= count - 1; i++)
                {
                    texVerts[i].P = vertices[i].P;
                    texVerts[i].N = vertices[i].N;
                    texVerts[i].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB((int)alpha, 255, 255, 255);
                    if (i % 2 == 0)
                    {
                        if (i >= 2)
                        {
                            // Tu grows with the planar distance walked between successive even
                            // vertices, two apart. When the run passes one marker length
                            // (markerLength, or markerLgth when markerLength is 0), it restarts at 0
                            // and its direction flips, so the texture mirrors back and forth instead
                            // of jumping.
                            segLength = Math.Sqrt(LorlaRel.RTL.__Global.Sqr(texVerts[i].P.X - texVerts[i - 2].P.X) +
                                              LorlaRel.RTL.__Global.Sqr(texVerts[i].P.Y - texVerts[i - 2].P.Y));
                            runLength = runLength + segLength;
                        }
                        // Worked example with a marker length of 10, dir true and even vertices 4
                        // units apart: Tu runs 0, 0.4, 0.8. The next run of 12 passes 10, so it
                        // resets to 0, dir becomes false and Tu is 1 - 0 = 1; the next step gives
                        // 0.6. The 2 units of overshoot are dropped rather than carried over.
                        if (runLength > markerLen)
                        {
                            runLength = 0;
                            dir = !dir;
                        }
                        if (dir)
                            texVerts[i].Tu = (float)(runLength / markerLen);
                        else
                            texVerts[i].Tu = (float)(1 - runLength / markerLen);
                        // With texMode on, even vertices take Tv 1 and odd vertices take Tv 0, so
                        // the texture is stretched once across the height of the strip. With
                        // texMode off, Tv follows height: for a range of 0 to 10, a Z of 2.5 gives
                        // Tv 1 - 0.25 = 0.75.
                        if (texMode)
                            texVerts[i].Tv = 1F;
                        else
                            texVerts[i].Tv = (float)(1 - (texVerts[i].P.Z - vV.X) / (vV.Y - vV.X));
                    }
                    else
                    {
                        // Odd indices are always 1 or more, so i - 1 is a valid even vertex, and
                        // both ends of each rung share its Tu.
                        texVerts[i].Tu = texVerts[i - 1].Tu;
                        if (texMode)
                            texVerts[i].Tv = 0;
                        else
                            texVerts[i].Tv = (float)(1 - (texVerts[i].P.Z - vV.X) / (vV.Y - vV.X));
                    }
                }
            }

            // texVerts is passed to the unlock of the buffer that was locked before the vertices
            // were filled.
            this.unlockTextureVB(ref ds, ref texVerts);
            // The stride and FVF match the T_textureVertex fields: position, normal, diffuse
            // colour and one pair of texture coordinates.
            pD3DDevice.SetStreamSource(0, pdataVB, 0, Marshal.SizeOf(typeof(T_textureVertex)));
            pD3DDevice.SetFVF(VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse | VertexFormat.Texture1);
            pD3DDevice.SetTexture(0, pdataTEX_v);
            // Blending is set up only when the shape is not fully opaque; at alpha 255 the current
            // blend state is left alone.
            if (alpha != 255)
            {
                this.SetDiffuseAlphaBlend();
            }
            switch (primitiveType)
            {
                case PrimitiveType.TriangleStrip:
                    {
                        this.addTextureTriangleStrip(isArea, texVerts, drawCount);
                        break;
                    }
                case PrimitiveType.TriangleList:
                    {
                        this.addTextureTriangleList(isArea, texVerts, drawCount);
                        break;
                    }
            }

            // Reset vertex buffer source.
            pD3DDevice.SetStreamSource(0, cdataVB, 0, Marshal.SizeOf(typeof(T_colorVertex)));
            // This restores the colour-vertex format so that later untextured drawing reads the
            // colour vertex buffer with the right layout.
            pD3DDevice.SetFVF(VertexFormat.Position | VertexFormat.Normal | VertexFormat.Diffuse);
            // and texture
            pD3DDevice.SetTexture(0, null);

            return 0;
        }

        /// <summary>
        /// Returns the shape to draw, or null when nothing visible results. Without vector
        /// simplification the input comes back unchanged, or null when IsShapeVisible rejects it.
        /// With simplification, a tolerance-based pass is tried first. If its result exists but is
        /// not visible, SmartSimplifyShape is retried with a growing iVectorSmartSize.
        /// </summary>
        private DRAROVEL_Shape SimplifyShapeForView(DRAROVEL_Shape shape)
        {
            DRAROVEL_Shape result = default(DRAROVEL_Shape);

            if (!bVectorSimplification)
            {
                result = shape;
                if (!this.IsShapeVisible(result))
                    result = null;
                return result;
            }

            DRAROVEL_Shape simplified;
            int attempts = 0;

            simplified = this.SimplifyShape(shape);
            if (simplified == null || this.IsShapeVisible(simplified))
            {
                result = simplified;
                return result;
            }

            // Each retry raises the iVectorSmartSize field, and the raised value persists across
            // calls. Counting the retries: the first five results are tested for visibility, and
            // the sixth call returns null at once. A null from SmartSimplifyShape ends the loop
            // early.
            do
            {
                iVectorSmartSize++;

                simplified = this.SmartSimplifyShape(shape);
                if (simplified == null)
                {
                    result = null;
                    return result;
                }
                attempts++;
                if (attempts > 5)
                {
                    result = null;
                    return result;
                }
            }
            while (!this.IsShapeVisible(simplified));

            result = simplified;

            return result;
        }

        /// <summary>
        /// Null gives null, and shapes other than arcs and polygons are returned as the same
        /// object. Arcs and polygons are simplified with a tolerance of 0.1% of the projected
        /// extent diagonal; for example, a 300 by 400 extent has a diagonal of 500, which gives a
        /// tolerance of 0.5. A null from Simplify gives null; otherwise a new copy is returned.
        /// </summary>
        private DRAROVEL_Shape SimplifyShape(DRAROVEL_Shape shape)
        {
            DRAROVEL_Shape result = null ;

            DRAROVEL_Shape copy;
            DRAROVEL_Extent ext;
            double diagonal, tolerance;

            if (shape == null)
            {
                result = null;
                return result;
            }
            else if (!(shape.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc || shape.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon))
            {
                result = shape;
                return result;
            }

            ext = shape.ProjectedExtent;
            diagonal = Math.Sqrt((ext.XMax - ext.XMin) * (ext.XMax - ext.XMin) +
                                (ext.YMax - ext.YMin) * (ext.YMax - ext.YMin));
            tolerance = diagonal * 0.001;
            DRAROVEL_Shape pTrc = ((DRAROVEL_Shape)shape.Simplify(tolerance, true));
            if (pTrc == null)
            {
                result = null;
                return result;
            }

            // The copy keeps the attributes of shape and takes only the simplified geometry. The
            // temporary simplified shape is then freed.
            copy = shape.CreateCopy();
            copy.Reset();
            copy.CopyGeometry(pTrc);
            {
                object obj = pTrc;
                __Global.FreeObject(ref obj);
                pTrc = (DRAROVEL_Shape)obj;
            }

            result = copy;

            return result;
        }

        /// <summary>
        /// Rebuilds an arc or polygon part by part on a new shape of the same kind, which has
        /// currentVL as its layer and ZM dimensions. A middle vertex is added only when
        /// IsSegmentLongEnough, measured from the last added vertex, returns true; that vertex then
        /// becomes the new reference point. The last vertex of each part is always added. Other
        /// shape types are returned unchanged. shape must not be null, since its ShapeType is read
        /// first.
        /// </summary>
        private DRAROVEL_Shape SmartSimplifyShape(DRAROVEL_Shape shape)
        {
            DRAROVEL_Shape simplified = null;

            DRAROVEL_Shape copy;
            DRAROVEL_Extent ext;
            double diagonal;
            int i, j;
            DRAROVEL_Point3D ptEnd, ptTemp, ptStartForced, ptEndForced;
            ptStartForced = new DRAROVEL_Point3D();
            ptEndForced = ptStartForced;
            if (!(shape.ShapeType == DRAROVEL_ShapeType.gisShapeTypeArc || shape.ShapeType == DRAROVEL_ShapeType.gisShapeTypePolygon))
            {
                return shape;
            }

            switch (shape.ShapeType)
            {
                case DRAROVEL_ShapeType.gisShapeTypePolygon:
                    {
                        simplified = new DRAROVEL_ShapePolygon((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, currentVL, DRAROVEL_DimensionType.gisDimensionTypeZM);
                        break;
                    }
                case DRAROVEL_ShapeType.gisShapeTypeArc:
                    {
                        simplified = new DRAROVEL_ShapeArc((DRAROVEL_Shape)null, (DRAROVEL_Bytes)null, false, 0, currentVL, DRAROVEL_DimensionType.gisDimensionTypeZM);
                        break;
                    }
            }

            bool bSkipp = true;

            // The new shape is extent-locked while points are added, and the finally block makes
            // sure it is unlocked even if adding fails.
            simplified.Lock(DRAROVEL_Lock.gisLockExtent);
            try
            {
                for (j = 0; j <= shape.GetNumParts() - 1; j++)
                {
                    simplified.AddPart();
                    for (i = 0; i <= shape.GetPartSize(j) - 1; i++)
                    {
                        ptEnd = shape.GetPoint3D(j, i);
                        if (i == 0)
                        {
                            simplified.AddPoint3D(ptEnd);
                            ptTemp = ptEnd;
                            ptEndForced = ptTemp;
                            bSkipp = true;
                        }
                        else if (i == shape.GetPartSize(j) - 1)
                        {
                            simplified.AddPoint3D(ptEnd);
                        }
                        else
                        {
                            // Despite its name, bSkipp set to true means the point is kept.
                            bSkipp = this.IsSegmentLongEnough(ptEndForced, ptEnd);

                        }

                        if (i < shape.GetPartSize(j) - 1)
                        {
                            if (bSkipp)
                            {
                                ptEndForced = ptEnd;
                                simplified.AddPoint3D(ptEnd);
                            }
                        }
                    }
                }
            }
            finally
            {
                simplified.Unlock();
            }
            ext = shape.ProjectedExtent;
            diagonal = Math.Sqrt((ext.XMax - ext.XMin) * (ext.XMax - ext.XMin) +
                                (ext.YMax - ext.YMin) * (ext.YMax - ext.YMin));
            // The rebuilt geometry is freed and null returned when the original extent diagonal is
            // below pixSize * iVectorSmartSize. For example, with pixSize 2 and iVectorSmartSize
            // 3, shapes with a diagonal under 6 are dropped. The threshold rises with each retry
            // in SimplifyShapeForView.
            if (diagonal < pixSize * iVectorSmartSize)
            {
                {
                    object obj = simplified;
                    __Global.FreeObject(ref obj);
                    simplified = (DRAROVEL_Shape)obj;
                }
                return null;
            }

            // As in SimplifyShape, the copy keeps the source's attributes and takes only the
            // rebuilt geometry, after which the temporary shape is freed.
            copy = shape.CreateCopy();
            copy.Reset();
            copy.CopyGeometry(simplified);
            {
                object obj = simplified;
                __Global.FreeObject(ref obj);
                simplified = (DRAROVEL_Shape)obj;
            }
            return copy;
        }

        /// <summary>
        /// Chooses and applies the reference point only once; wasReferenceSet blocks any later
        /// call. With a DEM present and at least one vector layer, the mode is on-DEM; in every
        /// other case it is the highest point.
        /// </summary>
        private void SetDefaultReferencePoint()
        {

            if (wasReferenceSet)
                return;
            if (!noDem)
            {
                if (!wasReferenceSet)
                {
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

            // The order matters here: the reference point is set first, then the initial bounding
            // extent and the scale factors are computed, and only then is rangeExtent read for the
            // base plane.
            SetReferencePoint(referencePointMode, referencePointOffset);
            ComputeInitialBoundingExtent();
            UpdateScaleFactors();
            wasReferenceSet = true;
            // The base plane is placed 1% of the Z range below ZMin; for example, ZMin 100 and
            // ZMax 300 give a level of 98. When the range is zero the level equals ZMin, so it is
            // lowered by one zUnit instead.
            BasePlane.Level = rangeExtent.ZMin - 0.01 * (rangeExtent.ZMax - rangeExtent.ZMin);
            if (BasePlane.Level == rangeExtent.ZMin)
                BasePlane.Level = BasePlane.Level - zUnit;
            _createBasePlaneTexture();

        }

        /// <summary>
        /// Resets heightRange and then feeds every shape of each vector layer inside the cut extent
        /// to ShapeHeightRange. currentVL is set to each layer in turn because ShapeHeightRange
        /// projects through it. cutVectExtentL holds the cut extent converted into that layer's
        /// coordinate system. If ForEach returns false, the remaining layers are skipped.
        /// </summary>
        private void CalculateHeightRange()
        {
            heightRange = 0;
            int i = 0;

            DRAROVEL_LayerVector layer;

            for (i = 0; i <= curVLSize - 1; i++)
            {
                layer = curVL[i].Lv;
                currentVL = layer;
                cutVectExtentL = oGIS.CS.ExtentToCS(layer.CS, cutVectExtentV);
                if (!layer.ForEach(cutVectExtentL, "", null, "", true, oGIS.ScaleAsFloat,
                    new DRAROVEL_ForEachShape(_shp => { bool abort = false; this.ShapeHeightRange(_shp, ref abort); return !abort; })))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Reports to getHeightRange the heights that a shape's minimum and maximum Z/M values
        /// produce after projection and scaling. Complex shapes are handled by recursing into each
        /// member shape, without locking the container. A simple shape must have at least one
        /// point, since its first point is used as the template.
        /// </summary>
        private void ShapeHeightRange(DRAROVEL_Shape shape, ref bool abort)
        {

            if (shape.ShapeType == DRAROVEL_ShapeType.gisShapeTypeComplex)
            {
                DRAROVEL_ShapeComplex complex = (DRAROVEL_ShapeComplex)shape;

                for (int i = 0; i <= complex.ShapesCount - 1; i++)
                {
                    ShapeHeightRange(complex.GetShape(i), ref abort);
                }

                return;
            }
            shape.Lock(DRAROVEL_Lock.gisLockProjection);

            DRAROVEL_Point3D[] pt = new DRAROVEL_Point3D[1];
            pt[0] = shape.GetPoint3D(0, 0);
            // The minimum Z and M replace the first point's values only when they are non-zero.
            // Values below -1e10 are treated as no data and set to 0.
            if (shape.PointsZMin != 0)
                pt[0].Z = shape.PointsZMin;

            if (shape.PointsMMin != 0)
                pt[0].M = shape.PointsMMin;

            // For multipatch we don't know yet
            if (pt[0].M < -10000000000.0)
                pt[0].M = 0;
            if (pt[0].Z < -10000000000.0)
                pt[0].Z = 0;


            double z = pt[0].Z;
            currentVL.Project3D_Ref(ref pt[0]);

            // With bIgnoreEllipsoidHeight set, the projected X/Y are kept but Z goes back to the
            // value it had before projection.
            if (bIgnoreEllipsoidHeight)
                pt[0].Z = z;


            // Worked example: Z 10 with ScaleZ 2 and FalseZ 5 gives 25. Then M 3 with ScaleM 1,
            // FalseM 0 and mFactor 2 gives z = 25 + 2 * 3 = 31. Above-DEM shapes report only the
            // offset, 0 to |25 - 31| = 6; all other ground types report 25 to 31.
            pt[0].Z = pt[0].Z * shape.Params.ScaleZ + shape.Params.FalseZ ;
            z = pt[0].Z + mFactor * (pt[0].M * shape.Params.ScaleM + shape.Params.FalseM) ;
            groundType = shape.Params.Ground;
            if (groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem)
                getHeightRange(0, LorlaRel.RTL.__Global.Abs(pt[0].Z - z));
            else
                getHeightRange(pt[0].Z, z) ;

            // The second pass starts from pt[0] as the first pass left it, and replaces Z and M
            // only where the maximum values are non-zero.
            if (shape.PointsZMax != 0)
                pt[0].Z = shape.PointsZMax;

            if (shape.PointsMMax != 0)
                pt[0].M = shape.PointsMMax;

            // For multipatch we don't know yet
            if (pt[0].M < -10000000000.0)
                pt[0].M = 0;
            if (pt[0].Z < -10000000000.0)
                pt[0].Z = 0;


            z = pt[0].Z;
            currentVL.Project3D_Ref(ref pt[0]);

            if (bIgnoreEllipsoidHeight)
                pt[0].Z = z;

            pt[0].Z = pt[0].Z * shape.Params.ScaleZ + shape.Params.FalseZ;
            z = pt[0].Z + mFactor * (pt[0].M * shape.Params.ScaleM + shape.Params.FalseM) ;
            groundType = shape.Params.Ground;
            if (groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAboveDem)
                getHeightRange(0, LorlaRel.RTL.__Global.Abs(pt[0].Z - z));
            else
                getHeightRange(pt[0].Z, z) ;

            shape.Unlock();
        }

        /// <summary>
        /// Draws a multipatch one part at a time. When part descriptors are in use, each part's
        /// material is prepared and a mesh tile is registered. The part's vertices are then built
        /// with colour, texture coordinates and normals, and drawing is handed to the routine for
        /// its part type. The label height comes from the centroid at the shape's maximum Z. The
        /// result is always true.
        /// </summary>
        private bool DrawMultiPatch(DRAROVEL_Shape shape, ref double labelZ, ref double labelBase)
        {

            DRAROVEL_PartType partType = default(DRAROVEL_PartType);
            int nParts;
            int k;
            int cnt = 0;
            DRAROVEL_Point3D ptEnd = default(DRAROVEL_Point3D),
                         ptStart = default(DRAROVEL_Point3D),
                         ptTmp = default(DRAROVEL_Point3D);

            T_textureVertex[] verts = null;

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

            
            bool mult = false;
            // Unless falseMultiPatch is set, the shape is cast to DRAROVEL_ShapeMultiPatch below,
            // so it must be one.
            if (falseMultiPatch) mult = false;
            else if (((DRAROVEL_ShapeMultiPatch)shape).HasPartDescriptors)
                mult = true;
            else
            {
                mult = false;
                bHasTextur = false;
            }

            shape.Lock(DRAROVEL_Lock.gisLockProjection);

            // Colours come from the selection or the shape params when descriptors are not used,
            // or when the layer ignores shape params. Otherwise bgCol and frame stay 0 until
            // prepareMPatchMaterial fills them for each part.
            if (mult ? shape.Layer.IgnoreShapeParams : true)
            {
                if (shape.IsSelected)
                    bgCol = oGIS.SelectionColor.ToArgb();
                else
                    bgCol = shape.Params.Area.Color.ToArgb();
                frame = shape.Params.Area.OutlineColor.ToArgb();
            }

            if (mult)
            {
                nParts = ((DRAROVEL_ShapeMultiPatch)shape).PartDescriptors.NumPartDescriptors;
                if (((DRAROVEL_ShapeMultiPatch)shape).HasNormals)
                {
                    bInner = true;
                    cabs = ((DRAROVEL_ShapeMultiPatch)shape).Normals.NumNormals;
                }
            }
            else
            {
                nParts = shape.GetNumParts();
                if (!falseMultiPatch)
                {
                    cabs = (((DRAROVEL_ShapeMultiPatch)shape).Normals.NumNormals);
                    // Without descriptors, one normal per part is required before per-part normals
                    // are used; any other count leaves bInner false.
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
                    prepareMPatchMaterial(j1, ref objtexture, ref colFrameT, ref alpha, ref bHasDesc, ref bRevCoord, ref bm, ref bHasTextur, shape, ref pDesc, ref objMtrl, ref tcoord, ref bgCol, ref frame, ref colFrame);
                }
                if (bHasTextur)
                    _addMeshTile(10, shape.Uid, j1);
                else
                    _addMeshTile(9, shape.Uid, j1);

                partType = shape.GetPartType(j1);
                int n = shape.GetPartSize(j1);
                // verts is resized for each part to that part's point count.
                LorlaRel.RTL.__Global.SetLength(ref verts, n);

                z_sum = 0;
                sum_x = 0;
                sum_y = 0;
                sum_z = 0;
                for (k = 0; k <= shape.GetPartSize(j1) - 1; k++)
                {
                    ptEnd = shape.GetPoint3D(j1, k);
                    // izT is incremented before it is read and is never reset between parts, so it
                    // is a running vertex count over the whole shape.
                    izT++;
                    
                    // For multipatch we don't know yet
                    if (ptEnd.M < -10000000000.0)
                        ptEnd.M = 0;
                    if (ptEnd.Z < -10000000000.0)
                        ptEnd.Z = 0;

                    if (partType != DRAROVEL_PartType.gisPartTypeTriangleStrip &&
                        partType != DRAROVEL_PartType.gisPartTypeTriangleFan &&
                        partType != DRAROVEL_PartType.gisPartTypeTriangle)
                    {
                        // we don't have normals, so let's calculate it
                        if (k == 0)
                            ptTmp = ptEnd;
                        else
                        {
                            // These are shoelace sums over the XY, XZ and YZ projections. For the
                            // square (0,0), (1,0), (1,1), (0,1), sum_y gets the terms 0, 1 and 1
                            // here, and the closing edge adds 0, giving 2, which is twice the
                            // area. The sum is positive for counter-clockwise order.
                            sum_y = sum_y + ptStart.X * ptEnd.Y - ptEnd.X * ptStart.Y;
                            sum_x = sum_x + ptStart.X * ptEnd.Z - ptEnd.X * ptStart.Z;
                            sum_z = sum_z + ptStart.Y * ptEnd.Z - ptEnd.Y * ptStart.Z;
                        }
                        ptStart = ptEnd;
                    }
                    verts[k] = MakeTextureVertex(ptEnd, shape, bgCol);

                    if (mult)
                    {
                        if (bHasTextur)
                        {
                            // tcoord is the number of texture values per vertex; for example, with
                            // tcoord 2, vertex 3 reads indices 6 and 7.
                            verts[k].Tu = ((DRAROVEL_ShapeMultiPatch)shape).Textures.GetTextureCoord(j1, tcoord * k);
                            verts[k].Tv = ((DRAROVEL_ShapeMultiPatch)shape).Textures.GetTextureCoord(j1, tcoord * k + 1);
                        }
                        // Per-vertex normals are used only while the running count is below the
                        // number of normals. They are negated when bLightVector is false and then
                        // normalised.
                        if (cabs > izT)
                        {
                            verts[k].N.X = ((DRAROVEL_ShapeMultiPatch)shape).Normals[izT].X;
                            verts[k].N.Y = ((DRAROVEL_ShapeMultiPatch)shape).Normals[izT].Y;
                            verts[k].N.Z = ((DRAROVEL_ShapeMultiPatch)shape).Normals[izT].Z;
                            if (!bLightVector)
                            {
                                verts[k].N.X = -verts[k].N.X;
                                verts[k].N.Y = -verts[k].N.Y;
                                verts[k].N.Z = -verts[k].N.Z;
                            }
                            LorlaRel.D3D.__Global.D3DXVec3Normalize(out verts[k].N, verts[k].N);
                        }
                    }


                    if (!falseMultiPatch)
                    {
                        // This runs after the per-vertex block, so when bInner is set the part
                        // normal Normals[j1] replaces any normal written there.
                        if (bInner)
                        {
                            verts[k].N.X = ((DRAROVEL_ShapeMultiPatch)shape).Normals[j1].X;
                            verts[k].N.Y = ((DRAROVEL_ShapeMultiPatch)shape).Normals[j1].Y;
                            verts[k].N.Z = ((DRAROVEL_ShapeMultiPatch)shape).Normals[j1].Z;
                            if (!bLightVector)
                            {
                                verts[k].N.X = -verts[k].N.X;
                                verts[k].N.Y = -verts[k].N.Y;
                                verts[k].N.Z = -verts[k].N.Z;
                            }
                            LorlaRel.D3D.__Global.D3DXVec3Normalize(out verts[k].N, verts[k].N);
                        }
                    }
                }
                if (partType != DRAROVEL_PartType.gisPartTypeTriangleStrip &&
                    partType != DRAROVEL_PartType.gisPartTypeTriangleFan &&
                    partType != DRAROVEL_PartType.gisPartTypeTriangle)
                {
                    // we don't have normals, so let's calculate it
                    if (!IsRingClosed(shape.GetPartSize(j1), verts))
                    {
                        // An open ring is closed for the sums by adding the edge from the last
                        // point back to the first point stored in ptTmp.
                        sum_y = sum_y + ptEnd.X * ptTmp.Y - ptTmp.X * ptEnd.Y;
                        sum_x = sum_x + ptEnd.X * ptTmp.Z - ptTmp.X * ptEnd.Z;
                        sum_z = sum_z + ptEnd.Y * ptTmp.Z - ptTmp.Y * ptEnd.Z;
                    }
                    selectNormalComponent(partType, sum_y, ref z_sum, ref cnt, sum_x, sum_z);
                }
                // Strips and fans pass a triangle count of part size minus 2; for example, five
                // points give three triangles. The ring handlers share bFirst and inner through
                // ref across parts, so the order of the parts affects how inner and plain rings
                // are drawn.
                switch (partType)
                {
                    case DRAROVEL_PartType.gisPartTypeTriangleStrip:
                        {
                            DrawWalls(shape.GetPartSize(j1) - 2, bInner, ref verts, bHasTextur, colFrame, shape, mult, bm, frame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeTriangleFan:
                        {
                            addTriangleFan(shape.GetPartSize(j1) - 2, verts, bInner, shape, bHasTextur, colFrame, mult, bm, frame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeOuterRing:
                        {
                            processOuterRing(shape.GetPartSize(j1), ref inner, z_sum, j1, nParts, shape, ref bFirst, verts, cnt, mult, bm, frame, bgCol, bInner, bHasTextur, colFrame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeInnerRing:
                        {
                            processInnerRing(shape.GetPartSize(j1), ref inner, j1, nParts, shape, bFirst, verts, cnt, mult, bm, frame, bgCol, bInner, bHasTextur, colFrame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeFirstRing:
                        {
                            processFirstRing(shape.GetPartSize(j1), z_sum, j1, nParts, shape, ref bFirst, verts, cnt, mult, bm, frame, bgCol, bInner, bHasTextur, colFrame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeRing:
                        {
                            processRing(shape.GetPartSize(j1), j1, shape, bFirst, z_sum, verts, cnt, bgCol, bInner, bHasTextur, colFrame, mult, bm, frame);
                            break;
                        }
                    case DRAROVEL_PartType.gisPartTypeTriangle:
                        {
                            addTriangles(shape.GetPartSize(j1), verts, bgCol, bInner, shape, bHasTextur, colFrame, mult, bm, frame);
                            break;
                        }
                }


            }
            shape.Unlock();
            // The reported height is the vertex Z at the centroid using the shape's maximum Z,
            // passed back through both labelZ and labelBase. It is computed after Unlock because
            // ShapePointToVertex applies the full vertex transform.
            ptEnd = __Global.GisPoint3D(shape.Centroid().X, shape.Centroid().Y, shape.PointsZMax);
            labelZ = MakeTextureVertex(ptEnd, shape, bgCol).P.Z;

            labelBase = labelZ;
            
            // The material array filled by prepareMPatchMaterial is emptied before returning.
            LorlaRel.RTL.__Global.SetLength(ref objMtrl, 0);
            return result1;
        }
        #endregion

    } // eof T_viewer3DInternal

} // namespace 
