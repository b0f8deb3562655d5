/*
 * Builds the side walls of a DEM grid and sets up the height range the 3D view draws against.
 * PrepareLevels starts from sentinel bounds and has ReadAllLayers walk the layer tree of pixel,
 * project, compound and vector layers. That walk widens zLevel and zLevelMax, fills curDem and
 * curVL, and picks zScaleFactor; PrepareLevels then derives zDelta, isolineGap and defaultZ. The
 * four Project*Wall methods treat a vertex at defaultZ as empty and, for each pair of neighbouring
 * vertices, emit either a full wall through Draw3DWallVertex or one triangle whose vertical
 * texture coordinate comes from LevelToZ. LevelToZ reads zLevel, zLevelMin, zDelta and
 * zScaleFactor, so the walls depend on PrepareLevels having run; ResizeDemFrame and UpdateEyeLevel
 * likewise use xDemSize and demFrameSize.
 */
using System;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK
{
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        #region DEM walls and levels

        /// <summary>
        /// Draws the left border wall for vertex pair 0 and 1. If both have heights,
        /// Draw3DWallVertex draws a full wall. If exactly one has a height, a single triangle joins
        /// that vertex, its copy dropped to defaultZ, and the empty vertex. If both are at
        /// defaultZ, nothing is drawn. xD is the X step between vertices 0 and 2, and xS is the
        /// distance of vertex 0 from normExt.XMin.
        /// </summary>
        void ProjectLeftWall(ref T_textureVertex[] arVerts)
        {
            // project wall on sides (border)

            T_textureVertex tmpV, tmpV2, tmpV3;

            double xD = Math.Abs(arVerts[2].P.X - arVerts[0].P.X);
            double xS = Math.Abs(arVerts[0].P.X - normExt.XMin);

            // The full wall resets both texture coordinates to 0. The triangle cases below use Tu
            // 0.5 and give the level-derived Tv only to the vertex that keeps its real height;
            // base vertices get Tv 0.
            if ((arVerts[0].P.Z != defaultZ)
                && (arVerts[1].P.Z != defaultZ))
            {
                tmpV  = arVerts[0];
                tmpV.Tu = 0;
                tmpV.Tv = 0;

                tmpV2 = arVerts[1];
                tmpV2.Tu = 0;
                tmpV2.Tv = 0;

                Draw3DWallVertex( ref tmpV , ref tmpV2, 0);
            }
            else if ((arVerts[0].P.Z != defaultZ)
                && (arVerts[1].P.Z == defaultZ))
            {
                tmpV = arVerts[0];
                tmpV.Tu = 0.5f;
                tmpV.Tv = 0;
                tmpV2 = arVerts[1];
                tmpV2.Tu = 0.5f;
                tmpV2.Tv = 0;
                // tmpV3 is copied before tmpV.Tv changes and is pinned to defaultZ, giving the
                // foot of vertex 0 on the base level.
                tmpV3 = tmpV;
                tmpV3.P.Z = defaultZ;
                tmpV3.Tu = 0.5f;
                tmpV3.Tv = 0;
                tmpV.Tv = LevelToZ(tmpV.P.Z);

                // The triangle is skipped when vertex 1 is not above normExt.YMin.
                if (arVerts[1].P.Y > (float)normExt.YMin)
                {
                    // CorrectUVT runs only in Texture wall mode. It takes the vertices by ref, so
                    // it must come before they are handed to DRAROVEL_Viewer3D_SetVertexN3d and
                    // emitted.
                    if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                        CorrectUVT(ref tmpV3, ref tmpV2, ref tmpV);

                    DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV3, ref tmpV2, ref tmpV);
                    ogl_tv_3vertex(tmpV3, tmpV2, tmpV);
                }
            }
            else if ((arVerts[0].P.Z == defaultZ)
                && (arVerts[1].P.Z != defaultZ))
            {
                tmpV = arVerts[0];
                tmpV.Tu = 0.5f;
                tmpV.Tv = 0;
                tmpV2 = arVerts[1];
                tmpV2.Tu = 0.5f;
                tmpV2.Tv = 0;
                // This time the foot is taken from vertex 1, the one that has a height.
                tmpV3 = tmpV2;
                tmpV3.P.Z = defaultZ;
                tmpV3.Tu = 0.5f;
                tmpV3.Tv = 0;
                tmpV2.Tv = LevelToZ(tmpV2.P.Z);

                // The triangle is drawn only when vertex 0 is below normExt.YMax and lies closer
                // to XMin than one grid step.
                if ((arVerts[0].P.Y < (float)normExt.YMax) && (xS < xD))
                {
                    if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                        CorrectUVT(ref tmpV3, ref tmpV2, ref tmpV);

                    DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV3, ref tmpV2, ref tmpV);
                    ogl_tv_3vertex(tmpV3, tmpV2, tmpV);
                }
            }
        }

        /// <summary>
        /// Works like ProjectLeftWall but for the right border, using the pair at index rows and
        /// rows+1, so the array must hold at least rows+2 vertices. xS measures vertex rows against
        /// normExt.XMax, while xD still takes vertices 0 and 2 as the step width. Both triangle
        /// cases require xS &lt; xD. Triangles are emitted in the order tmpV, tmpV2, tmpV3, the
        /// reverse of the order passed to CorrectUVT.
        /// </summary>
        void ProjectRightWall(ref T_textureVertex[] arVerts, int rows)
        {
            // project wall on sides (border)
            T_textureVertex tmpV, tmpV2, tmpV3;

            int i = rows;
            double xD = Math.Abs(arVerts[2].P.X - arVerts[0].P.X);
            double xS = Math.Abs(arVerts[i].P.X - normExt.XMax);

            if ((arVerts[i].P.Z != defaultZ)
                && (arVerts[i+1].P.Z != defaultZ))
            {
                tmpV = arVerts[i];
                tmpV.Tu = 0;
                tmpV.Tv = 0;
                tmpV2 = arVerts[i+1];
                tmpV2.Tu = 0;
                tmpV2.Tv = 0;
                Draw3DWallVertex( ref tmpV , ref tmpV2, 1);
            }
            else if ((arVerts[i].P.Z != defaultZ)
                && (arVerts[i+1].P.Z == defaultZ))
            {
                // tmpV is the foot of vertex i on the base level, and tmpV2 is vertex i itself
                // carrying the level-derived Tv.
                tmpV = arVerts[i];
                tmpV.P.Z = defaultZ;
                tmpV.Tu = 0.5f;
                tmpV.Tv = 0;
                tmpV2 = arVerts[i];
                tmpV2.Tu = 0.5f;
                tmpV2.Tv = LevelToZ(tmpV2.P.Z);
                tmpV3 = arVerts[i+1];
                tmpV3.Tu = 0.5f;
                tmpV3.Tv = 0;

                // The triangle needs vertex i+1 above normExt.YMin and vertex i within one step of
                // XMax.
                if ((arVerts[i+1].P.Y > (float)normExt.YMin) && (xS < xD))
                {
                    if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                        CorrectUVT(ref tmpV3, ref tmpV2, ref tmpV);

                    DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV, ref tmpV2, ref tmpV3);
                    ogl_tv_3vertex(tmpV, tmpV2, tmpV3);
                }
            }
            else if ((arVerts[i].P.Z == defaultZ)
                && (arVerts[i+1].P.Z != defaultZ))
            {
                tmpV = arVerts[i];
                tmpV.Tu = 0.5f;
                tmpV.Tv = 0;
                tmpV2 = arVerts[i+1];
                tmpV2.Tu = 0.5f;
                tmpV2.Tv = 0;
                // tmpV2 keeps its real height and gets the level-derived Tv. tmpV3 is its foot at
                // defaultZ, with Tv reset to 0.
                tmpV2.Tv = LevelToZ(tmpV2.P.Z);
                tmpV3 = tmpV2;
                tmpV3.P.Z = defaultZ;
                tmpV3.Tu = 0.5f;
                tmpV3.Tv = 0;

                if ((arVerts[i].P.Y < (float)normExt.YMax) && (xS < xD))
                {
                    if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                        CorrectUVT(ref tmpV3, ref tmpV2, ref tmpV);

                    DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV, ref tmpV2, ref tmpV3);
                    ogl_tv_3vertex(tmpV, tmpV2, tmpV3);
                }
            }
        }

        /// <summary>
        /// Steps through the array two indices at a time (j = 2, 4, ... up to borderRows), looking
        /// at the odd pair j-1/j+1 and the even pair j-2/j, so arVerts needs at least borderRows+2
        /// entries. For example, borderRows 4 visits indices 0–3 and then 2–5. The odd pair takes
        /// priority: if either odd vertex has a height, that pair draws a wall or a triangle and
        /// sets drawStrip. drawStrip is cleared at entry, so it ends true only if some odd pair had
        /// data.
        /// </summary>
        void ProjectRowWalls(ref T_textureVertex[] arVerts, int borderRows)
        {
            //project wall on sides (borders)

            drawStrip = false;
            T_textureVertex tmpV, tmpV2, tmpV3;
            int i = borderRows;
            for (int j = 2; j <= i; j+=2)
            {
                if (j%2 != 0)
                    continue;

                // Both odd vertices are empty, so the even pair decides what is drawn; if it is
                // empty too, nothing is drawn for this j and drawStrip is left unchanged.
                if ((arVerts[j-1].P.Z == defaultZ )
                    && (arVerts[j+1].P.Z == defaultZ))
                {
                    if ((arVerts[j-2].P.Z == defaultZ)
                        && (arVerts[j].P.Z != defaultZ))
                    {
                        // tmpV is the empty vertex j-2, tmpV2 is the foot of vertex j at defaultZ,
                        // and tmpV3 is vertex j with its level-derived Tv.
                        tmpV = arVerts[j-2];
                        tmpV.Tu = 0.5f;
                        tmpV.Tv = 0;
                        tmpV3 = arVerts[j];
                        tmpV2 = tmpV3;
                        tmpV2.P.Z = defaultZ;
                        tmpV2.Tu = 0.5f;
                        tmpV2.Tv = 0;
                        tmpV3.Tu = 0.5f;
                        tmpV3.Tv = LevelToZ(tmpV3.P.Z);

                        if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                            CorrectUVT(ref tmpV3, ref tmpV2, ref tmpV);

                        DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV3, ref tmpV2, ref tmpV);
                        ogl_tv_3vertex(tmpV3, tmpV2, tmpV);
                    }
                    else if ((arVerts[j-2].P.Z != defaultZ)
                        && (arVerts[j].P.Z != defaultZ))
                    {
                        tmpV = arVerts[j-2];
                        tmpV.Tu = 0;
                        tmpV.Tv = 0;
                        tmpV2 = arVerts[j];
                        tmpV2.Tu = 0;
                        tmpV2.Tv = 0;
                        Draw3DWallVertex( ref tmpV , ref tmpV2, 2);
                    }
                    else if ((arVerts[j-2].P.Z != defaultZ)
                        && (arVerts[j].P.Z == defaultZ))
                    {
                        tmpV = arVerts[j];
                        tmpV.Tu = 0.5f;
                        tmpV.Tv = 0;
                        tmpV3 = arVerts[j-2];
                        tmpV2 = tmpV3;
                        tmpV2.P.Z = defaultZ;
                        tmpV2.Tu = 0.5f;
                        tmpV2.Tv = 0;
                        tmpV3.Tu = 0.5f;
                        tmpV3.Tv = LevelToZ(tmpV3.P.Z);

                        if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                            CorrectUVT(ref tmpV3, ref tmpV2, ref tmpV);

                        DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV3, ref tmpV2, ref tmpV);
                        ogl_tv_3vertex(tmpV3, tmpV2, tmpV);
                    }
                }
                else if ((arVerts[j-1].P.Z != defaultZ)
                    && (arVerts[j+1].P.Z != defaultZ))
                {
                    // Draws a full wall along the odd pair; drawStrip records that this pair
                    // contributed.
                    tmpV = arVerts[j-1];
                    tmpV.Tu = 0;
                    tmpV.Tv = 0;
                    tmpV2 = arVerts[j+1];
                    tmpV2.Tu = 0;
                    tmpV2.Tv = 0;
                    Draw3DWallVertex( ref tmpV , ref tmpV2, 2);
                    drawStrip = true;
                }
                else if ((arVerts[j-1].P.Z == defaultZ )
                    && (arVerts[j+1].P.Z != defaultZ))
                {
                    tmpV = arVerts[j-1];
                    tmpV.Tu = 0.5f;
                    tmpV.Tv = 0;
                    tmpV3 = arVerts[j+1];
                    tmpV2 = tmpV3;
                    tmpV2.P.Z = defaultZ;
                    tmpV2.Tu = 0.5f;
                    tmpV2.Tv = 0;
                    tmpV3.Tu = 0.5f;
                    tmpV3.Tv = LevelToZ(tmpV3.P.Z);

                    if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                        CorrectUVT(ref tmpV3, ref tmpV2, ref tmpV);

                    DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV3, ref tmpV2, ref tmpV);
                    ogl_tv_3vertex(tmpV3, tmpV2, tmpV);
                    drawStrip = true;
                }
                else if ((arVerts[j-1].P.Z != defaultZ )
                    && (arVerts[j+1].P.Z == defaultZ))
                {
                    // Mirrors the previous case with j+1 empty. Here the emit order tmpV, tmpV2,
                    // tmpV3 is the reverse of the order given to CorrectUVT.
                    tmpV = arVerts[j+1];
                    tmpV.Tu = 0.5f;
                    tmpV.Tv = 0;
                    tmpV3 = arVerts[j-1];
                    tmpV2 = tmpV3;
                    tmpV2.P.Z = defaultZ;
                    tmpV2.Tu = 0.5f;
                    tmpV2.Tv = 0;
                    tmpV3.Tu = 0.5f;
                    tmpV3.Tv = LevelToZ(tmpV3.P.Z);

                    if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                        CorrectUVT(ref tmpV3, ref tmpV2, ref tmpV);

                    DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV, ref tmpV2, ref tmpV3);
                    ogl_tv_3vertex(tmpV, tmpV2, tmpV3);
                    drawStrip = true;
                }
            }
        }

        /// <summary>
        /// Uses the same stepping as ProjectRowWalls, but the priority is reversed. The even pair
        /// j-2/j is tested first and sets drawStrip when it has data; the odd pair j-1/j+1 is used
        /// only when both even vertices are at defaultZ. Triangles go to CorrectUVT and are emitted
        /// in the order foot, valid vertex, empty vertex.
        /// </summary>
        void ProjectColumnWalls(ref T_textureVertex[] arVerts, int borderCols)
        {
            //project wall on sides (border)
            drawStrip = false;
            T_textureVertex tmpV, tmpV2, tmpV3;
            int i = borderCols;
            for(int j=2;j<=i;j+=2)
            {
                if (j%2 != 0)
                    continue;

                if ((arVerts[j-2].P.Z == defaultZ)
                    && (arVerts[j].P.Z == defaultZ))
                {
                    if ((arVerts[j-1].P.Z == defaultZ)
                        && (arVerts[j+1].P.Z != defaultZ))
                    {
                        tmpV = arVerts[j-1];
                        tmpV.Tu = 0.5f;
                        tmpV.Tv = 0;
                        tmpV3 = arVerts[j+1];
                        tmpV2 = tmpV3;
                        tmpV2.P.Z = defaultZ;
                        tmpV2.Tu = 0.5f;
                        tmpV2.Tv = 0;
                        tmpV3.Tu = 0.5f;
                        tmpV3.Tv = LevelToZ(tmpV3.P.Z);

                        if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                            CorrectUVT(ref tmpV2, ref tmpV3, ref tmpV);

                        DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV2, ref tmpV3, ref tmpV);
                        ogl_tv_3vertex(tmpV2, tmpV3, tmpV);
                    }
                    else if ((arVerts[j-1].P.Z != defaultZ)
                        && (arVerts[j+1].P.Z == defaultZ))
                    {
                        tmpV = arVerts[j+1];
                        tmpV.Tu = 0.5f;
                        tmpV.Tv = 0;
                        tmpV3 = arVerts[j-1];
                        tmpV2 = tmpV3;
                        tmpV2.P.Z = defaultZ;
                        tmpV2.Tu = 0.5f;
                        tmpV2.Tv = 0;
                        tmpV3.Tu = 0.5f;
                        tmpV3.Tv = LevelToZ(tmpV3.P.Z);

                        if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                            CorrectUVT(ref tmpV2, ref tmpV3, ref tmpV);

                        DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV2, ref tmpV3, ref tmpV);
                        ogl_tv_3vertex(tmpV2, tmpV3, tmpV);
                    }
                    else if ((arVerts[j-1].P.Z != defaultZ)
                        && (arVerts[j+1].P.Z != defaultZ))
                    {
                        // Unlike the row walls, full walls here pass the vertices with the Tu and
                        // Tv already stored in arVerts.
                        tmpV = arVerts[j-1];
                        tmpV2 = arVerts[j+1];
                        Draw3DWallVertex( ref tmpV , ref tmpV2, 3);
                    }
                }
                else if ((arVerts[j-2].P.Z != defaultZ)
                    && (arVerts[j].P.Z != defaultZ))
                {
                    tmpV = arVerts[j-2];
                    tmpV2 = arVerts[j];
                    Draw3DWallVertex( ref tmpV , ref tmpV2, 3);
                    drawStrip = true;
                }
                else if ((arVerts[j-2].P.Z == defaultZ)
                    && (arVerts[j].P.Z != defaultZ))
                {
                    tmpV = arVerts[j-2];
                    tmpV.Tu = 0.5f;
                    tmpV.Tv = 0;
                    tmpV3 = arVerts[j];
                    tmpV2 = tmpV3;
                    tmpV2.P.Z = defaultZ;
                    tmpV2.Tu = 0.5f;
                    tmpV2.Tv = 0;
                    tmpV3.Tu = 0.5f;
                    tmpV3.Tv = LevelToZ(tmpV3.P.Z);

                    if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                        CorrectUVT(ref tmpV2, ref tmpV3, ref tmpV);

                    DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV2, ref tmpV3, ref tmpV);
                    ogl_tv_3vertex(tmpV2, tmpV3, tmpV);
                    drawStrip = true;
                }
                else if ((arVerts[j-2].P.Z != defaultZ)
                   && (arVerts[j].P.Z == defaultZ))
                {
                    tmpV = arVerts[j];
                    tmpV.Tu = 0.5f;
                    tmpV.Tv = 0;
                    tmpV3 = arVerts[j-2];
                    tmpV2 = tmpV3;
                    tmpV2.P.Z = defaultZ;
                    tmpV2.Tu = 0.5f;
                    tmpV2.Tv = 0;
                    tmpV3.Tu = 0.5f;
                    tmpV3.Tv = LevelToZ(tmpV3.P.Z);

                    if (demWall == DRAROVEL_Viewer3DDemWall.Texture)
                        CorrectUVT(ref tmpV2, ref tmpV3, ref tmpV);

                    DRAROVEL_Viewer3D_SetVertexN3d(ref tmpV2, ref tmpV3, ref tmpV);
                    ogl_tv_3vertex(tmpV2, tmpV3, tmpV);
                    drawStrip = true;
                }
            }
        }

        /// <summary>
        /// Turns a vertex height into a vertical texture coordinate. The height goes back to a
        /// world level through zUnit and zLevel, becomes a fraction of the
        /// zLevelMin..zLevelMin+zDelta range, and is then divided by zScaleFactor. Example: zUnit
        /// 1, zLevel 100, zLevelMin 100, zDelta 50 and l 25 give lev 125 and a fraction of 0.5;
        /// with zScaleFactor 2 the result is 0.25.
        /// </summary>
        float LevelToZ(
            double l
        )
        {
            double lev;
            float res;

            // A flat range would divide by zero, so every height maps to the middle of the
            // texture.
            if (zDelta == 0)
            {
                res = 0.5f;
                return res;
            }

            lev = (l*zUnit) + zLevel;
            res = (float)((lev - zLevelMin)/zDelta);

            // A zero scale factor is replaced by 0.001, which multiplies the fraction by 1000.
            if (zScaleFactor != 0)
                res = (float)((double)res/zScaleFactor);
            else
                res = (float)((double)res/0.001);

            return res;
        }

        /// <summary>
        /// With mode false, it only re-applies the reference level, and only in non-Fixed modes.
        /// With mode true, it samples the DEM under the origin point. u and v are the point's
        /// fractional offsets from the right and top edges of traceExtent. They become a column
        /// counted from the left and a row counted from the top of the demFrameSize grid.
        /// </summary>
        void UpdateEyeLevel(bool mode)
        {
            double u, v, dem;
            DRAROVEL_Point3D p;
            int pr, pc;
            DRAROVEL_Extent tmpE;

            if (mode == false)
            {
                if (referenceMode != DRAROVEL_Viewer3DReferenceLevelMode.Fixed)
                    SetReferenceLevel(referenceMode, origOffset);

                return;
            }

            if (noDem)
                return;

            // A rough extent with zero width leaves the eye level unchanged.
            if (roughExtent.XMin == roughExtent.XMax)
                return;

            tmpE = traceExtent;

            p = GetOriginPoint();
            u = (tmpE.XMax - p.X) / (tmpE.XMax - tmpE.XMin);
            v = (tmpE.YMax - p.Y) / (tmpE.YMax - tmpE.YMin);

            // Example: demFrameSize 64, X from 0 to 100 and p.X 25 give u 0.75 and column 64 - 48
            // = 16. Y from 0 to 100 and p.Y 75 give v 0.25 and row 16.
            pc = (int)(demFrameSize - Math.Truncate(u * demFrameSize));
            pr = (int)Math.Truncate(v * demFrameSize);

            // Negative indices and the last row or column count as outside the frame and read as
            // no data.
            if ((pr < 0) || (pr >= (demFrameSize-1)) || (pc < 0) || (pc >= (demFrameSize-1)))
                dem = (double)defaultZ;
            else
                dem = GETDemElevation(pc, pr);

            // In Fixed mode, a no-data sample leaves zEyeTo at its previous value; other modes
            // always take the sample, defaultZ included.
            if ((dem != (double)defaultZ) || (referenceMode != DRAROVEL_Viewer3DReferenceLevelMode.Fixed))
                zEyeTo = dem;

            p.Z = (zEyeTo * zUnit) + zLevel;
        }

        /// <summary>
        /// Recomputes the whole height setup. ReadAllLayers runs first because it sets noDem,
        /// noImg, the level bounds and zScaleFactor. computeZUnit runs before defaultZ is set,
        /// because that formula divides by zUnit.
        /// </summary>
        void PrepareLevels()
        {
            noDem = true;
            noImg = true;

            // These sentinel bounds near the float limits make the first DEM layer's heights
            // replace them in ReadPixelLayer's min and max comparisons.
            zLevel = 3.4E38;
            zLevelMax = -3.4E38;

            ReadAllLayers(true);

            #region NOT DEM
            // Without a DEM, the scene is flat at level 0 and the grid spacing is the extent
            // divided by baseSize.
            if (noDem)
            {
                zLevel = 0;
                zLevelMax = zLevel;
                gridsExt = exExtent;

                xDemSize = (exExtent.XMax - exExtent.XMin) / baseSize;
                yDemSize = (exExtent.YMax - exExtent.YMin) / baseSize;

                isolineGap = 0;
            }
            #endregion NOT DEM

            zMin = zLevel;
            zLevelMin = zLevel;
            zDelta = zLevelMax - zLevelMin;

            #region DEM AVAILABLE

            if (!noDem)
            {
                if (zLevelMax == zLevelMin)
                    isolineGap = 1;
                else
                {
                    // The gap is a power of ten one decade below the height range, raised one more
                    // decade if it would give over 50 lines. Range 350: log10 is 2.54, minus 1
                    // truncates to 1, so the gap is 10 (35 lines). Range 900: a gap of 10 gives 90
                    // lines, so it becomes 100. Range 5: -0.30 truncates toward zero to 0, so the
                    // gap is 1.
                    isolineGap = 1.0 * (int)(Math.Log10(zLevelMax - zLevelMin) - 1);

                    isolineGap = Math.Pow(10, isolineGap);

                    if (((zLevelMax - zLevelMin) / isolineGap) > 50)
                        isolineGap = 10 * isolineGap;
                }
            }

            #endregion DEM AVAILABLE

            #region IMAGE AVAILABLE
            // The precise switch is on only when an image layer was found and image texturing is
            // enabled.
            if (noImg || !imageTexture)
                preciseSwitch = false;
            else
                preciseSwitch = true;
            #endregion IMAGE AVAILABLE

            computeZUnit();
            // The wall methods compare vertex heights with defaultZ to recognise empty vertices.
            defaultZ = (float)((zScaleFactor * (zMin - zLevel)) / zUnit);
        }

        /// <summary>
        /// Sets the DEM frame to the number of xDemSize steps across mapExtent, rounded up to an
        /// even number, at least 32 and capped at vertexBufferSize. Both square grids are
        /// reallocated only when that size changes. Example: width 1000 and xDemSize 15 give 66;
        /// width 300 with the same step gives 20, which is raised to 32.
        /// </summary>
        void ResizeDemFrame()
        {
            int size;
            double size_g;

            size_g = (mapExtent.XMax - mapExtent.XMin);
            size = (int)Math.Truncate(size_g / xDemSize);

            // dimension must be an even number
            if ((size % 2) != 0)
                size++;

            if (size < 32)
                size = 32;

            // The frame is already at the cap and more is requested, so the size would not change
            // and the grids are kept.
            if ((size > vertexBufferSize) && (demFrameSize == vertexBufferSize))
                return;

            if (demFrameSize == size)
                return;

            demFrameSize = size;

            if (demFrameSize > vertexBufferSize)
                demFrameSize = vertexBufferSize;

            // The read and write grids are both resized to demFrameSize by demFrameSize before
            // InitGridBuffers runs.
            LorlaRel.RTL.__Global.SetLength(ref arGrid_r, demFrameSize, demFrameSize);
            LorlaRel.RTL.__Global.SetLength(ref arGrid_w, demFrameSize, demFrameSize);

            InitGridBuffers();
        }

        #endregion DEM walls and levels

        /// <summary>
        /// Folds one pixel layer into the shared level state. A non-DEM layer only clears noImg. A
        /// DEM layer clears noDem and projects the extent centre at MinHeight and at MaxHeight.
        /// Each result is scaled by ScaleZ and offset by FalseZ to widen zLevel and zLevelMax. The
        /// cut threshold is then applied, xDemSize and yDemSize are narrowed, and in adjust mode a
        /// curDem entry is appended.
        /// </summary>
        void ReadPixelLayer(DRAROVEL_LayerAbstract layer, DRAROVEL_LayerPixel pixelLayer, bool adjust)
        {
            double zVal, tmpZ, zSFactor;
            DRAROVEL_Point3D centrePt;

            if (adjust && !layer.Active)
                return;

            if (layer.View3D.Mode != DRAROVEL_3DLayerType.gis3DLayerTypeDem)
            {
                noImg = false;
                return;
            }

            noDem = false;
            zSFactor = pixelLayer.Params.ScaleZ;
            centrePt = __Global.GisPoint3D((0.5 * (pixelLayer.Extent.XMin + pixelLayer.Extent.XMax)),
                                     (0.5 * (pixelLayer.Extent.YMin + pixelLayer.Extent.YMax)), 0);
            centrePt.Z = pixelLayer.MinHeight;
            pixelLayer.Project3D_Ref(ref centrePt);
            tmpZ = (centrePt.Z * zSFactor) + pixelLayer.Params.FalseZ;

            if (tmpZ < zLevel)
                zLevel = tmpZ;

            centrePt = __Global.GisPoint3D((0.5 * (pixelLayer.Extent.XMin + pixelLayer.Extent.XMax)),
                                     (0.5 * (pixelLayer.Extent.YMin + pixelLayer.Extent.YMax)), 0);
            centrePt.Z = pixelLayer.MaxHeight;
            pixelLayer.Project3D_Ref(ref centrePt);
            tmpZ = (centrePt.Z * zSFactor) + pixelLayer.Params.FalseZ;

            if (tmpZ > zLevelMax)
                zLevelMax = tmpZ;

            // At this point, zLevelMin holds the bottom before the cut below is applied.
            zLevelMin = zLevel;
            adjustIgnoreLevels(pixelLayer);

            // After adjustIgnoreLevels, zSFactor is reused as the cut threshold, the higher of
            // dIgnoreBelow and dCutBelow.
            if (dIgnoreBelow >= dCutBelow)
                zSFactor = dIgnoreBelow;
            else
                zSFactor = dCutBelow;

            // The bottom is raised to the threshold only when the threshold lies inside the range.
            // For example, zLevel -20, zLevelMax 300 and threshold 0 give zLevel 0, while a
            // threshold of 400 leaves zLevel as it is.
            if ((zLevel < zSFactor) && (zLevelMax >= zSFactor))
                zLevel = zSFactor;

            setHeightRange(zLevelMax - zLevel);

            // xDemSize and yDemSize only ever decrease here, keeping the smallest ratio of
            // projected extent to cell size across DEM layers.
            zVal = (pixelLayer.ProjectedExtent.XMax - pixelLayer.ProjectedExtent.XMin) / pixelLayer.CellWidth;
            if ( xDemSize > zVal)
                xDemSize = zVal;

            zVal = (pixelLayer.ProjectedExtent.YMax - pixelLayer.ProjectedExtent.YMin) / pixelLayer.CellHeight;
            if ( yDemSize > zVal )
                yDemSize = zVal;

            if (adjust)
            {
                // curDem grows by one element per DEM layer; Zu is zUnit divided by the layer's CS
                // unit factor.
                curDemSize++;
                LorlaRel.RTL.__Global.SetLength(ref curDem, curDemSize);
                curDem[curDemSize-1].Lx = pixelLayer;
                curDem[curDemSize-1].Zu = zUnit / getCSUnitFactor(pixelLayer.CS);
                curDem[curDemSize-1].Shd = pixelLayer.Params.Pixel.GridShadow;
            }

            // Across DEM layers, demTransparency and curDemTransp settle on the lowest value seen.
            // With transparency disabled, demTransparency is forced to 255.
            if (allowDemTransp)
            {
                SetDemTransparency(pixelLayer.Transparency);
                if (demTransparency < curDemTransp)
                    curDemTransp = demTransparency;
                else
                    demTransparency = curDemTransp;
            }
            else
                demTransparency = 255;
        }

        /// <summary>
        /// Loop through all layers.
        /// </summary>
        /// <param name="layer">
        /// layer
        /// </param>
        /// <param name="project">
        /// layer project
        /// </param>
        /// <param name="adjust">
        /// if True active layers can be adjusted only.
        /// </param>
        void ReadProjectLayer(DRAROVEL_LayerAbstract layer, DRAROVEL_LayerProject project, bool adjust)
        {
            if (adjust && !layer.Active)
                return;

            // A project with 3D on is walked item by item, recursing into nested projects. With 3D
            // off, the project as a whole goes to ReadVectorLayer, which only clears noImg for it.
            if (layer.View3D.Mode != DRAROVEL_3DLayerType.gis3DLayerTypeOff)
            {
                for (int i=0; i <= project.Items.Count-1; i++)
                {
                    DRAROVEL_LayerAbstract la = project.Items[i] as DRAROVEL_LayerAbstract;

                    // The first matching type test wins; items of any other type are ignored.
                    if (project.Items[i] is DRAROVEL_LayerPixel)
                    {
                        DRAROVEL_LayerPixel lxp = project.Items[i] as DRAROVEL_LayerPixel;
                        ReadPixelLayer(la, lxp, adjust);
                    }
                    else if (project.Items[i] is DRAROVEL_LayerVector)
                        ReadVectorLayer(la, adjust);
                    else if (project.Items[i] is DRAROVEL_LayerProject)
                    {
                        DRAROVEL_LayerProject lxl = project.Items[i] as DRAROVEL_LayerProject;
                        ReadProjectLayer(la, lxl, adjust);
                    }
                }
            }
            else
                ReadVectorLayer(layer, adjust);
        }

        /// <summary>
        /// Get layer DEM extent and data or update current state.
        /// </summary>
        /// <param name="layer">
        /// layer</param>
        /// <param name="compound">
        /// layer object
        /// </param>
        /// <param name="adjust">
        /// if True active layers can be adjusted only.
        /// </param>
        void ReadCompoundLayer(DRAROVEL_LayerAbstract layer, DRAROVEL_CompoundLayerAbstract compound, bool adjust)
        {
            if (adjust && !layer.Active)
                return;

            // Only pixel and vector sublayers are read, and compounds are not nested. With 3D off,
            // the compound itself goes to ReadVectorLayer, which only clears noImg.
            if (layer.View3D.Mode != DRAROVEL_3DLayerType.gis3DLayerTypeOff)
            {
                for (int i=0; i <= compound.LayersCount-1; i++)
                {
                    DRAROVEL_LayerAbstract la = compound[i];

                    if (compound[i] is DRAROVEL_LayerPixel)
                    {
                        DRAROVEL_LayerPixel lxp = compound[i] as DRAROVEL_LayerPixel;
                        ReadPixelLayer(la, lxp, adjust);
                    }
                    else if (compound[i] is DRAROVEL_LayerVector)
                        ReadVectorLayer(la, adjust);
                }
            }
            else
                ReadVectorLayer(layer, adjust);
        }


        /// <summary>
        /// Get layer vector extent and data or update current state.
        /// </summary>
        /// <param name="layer">
        /// layer
        /// </param>
        /// <param name="adjust">
        /// if True active layers can be adjusted only.
        /// </param>
        void ReadVectorLayer(DRAROVEL_LayerAbstract layer, bool adjust)
        {
            DRAROVEL_CSProjectedCoordinateSystem prjCS;

            if (adjust && !layer.Active)
                return;

            // A layer with 3D off only marks that image content exists. With 3D on, it is appended
            // to curVL, but only in adjust mode.
            if (layer.View3D.Mode == DRAROVEL_3DLayerType.gis3DLayerTypeOff)
                noImg = false;
            else
            {
                if (adjust)
                {
                    curVLSize++;
                    LorlaRel.RTL.__Global.SetLength(ref curVL, curVLSize);
                    curVL[curVLSize-1].Lv = layer as DRAROVEL_LayerVector;
                    // Zu is computed as for DEM entries: zUnit divided by the layer's CS unit
                    // factor.
                    curVL[curVLSize-1].Zu = zUnit / getCSUnitFactor((layer as DRAROVEL_LayerVector).CS);
                    // Fx is the layer's projected unit factor divided by the view's, so 0.3048
                    // over 1 gives 0.3048. If the view is not projected, the layer's factor is
                    // kept as is; a non-projected layer gets 1.
                    if (layer.CS is DRAROVEL_CSProjectedCoordinateSystem)
                    {
                        prjCS = layer.CS as DRAROVEL_CSProjectedCoordinateSystem;
                        curVL[curVLSize-1].Fx = prjCS.Units.Factor;
                        if (oGIS.CS is DRAROVEL_CSProjectedCoordinateSystem)
                        {
                            prjCS = oGIS.CS as DRAROVEL_CSProjectedCoordinateSystem;
                            curVL[curVLSize-1].Fx = curVL[curVLSize-1].Fx / prjCS.Units.Factor;
                        }
                    }
                    else
                        curVL[curVLSize-1].Fx = 1;
                }
            }
        }

        /// <summary>
        /// Get all layers extent and data or update current state.
        /// </summary>
        /// <param name="adjust">
        /// if True active layers can be adjusted only.
        /// </param>
        void ReadAllLayers(bool adjust)
        {
            double z;

            // Adjust mode empties both lists and their counters so the walk below rebuilds them;
            // otherwise the existing entries stay.
            if (adjust)
            {
                curDemSize = 0;
                curVLSize = 0;
                LorlaRel.RTL.__Global.SetLength(ref curDem, 0);
                LorlaRel.RTL.__Global.SetLength(ref curVL, 0);
            }

            #region Calculate boundaries
            // Top-level items are dispatched by type, and the first matching test wins.
            for(int i=0; i<=oGIS.Items.Count-1; i++)
            {
                DRAROVEL_LayerAbstract la = oGIS.Items[i] as DRAROVEL_LayerAbstract;

                if (oGIS.Items[i] is DRAROVEL_LayerPixel)
                {
                    DRAROVEL_LayerPixel lx = oGIS.Items[i] as DRAROVEL_LayerPixel;
                    ReadPixelLayer(la, lx, adjust);
                }
                else if (oGIS.Items[i] is DRAROVEL_LayerProject)
                {
                    DRAROVEL_LayerProject lxl = oGIS.Items[i] as DRAROVEL_LayerProject;
                    ReadProjectLayer(la, lxl, adjust);
                }
                else if (oGIS.Items[i] is DRAROVEL_LayerVector)
                    ReadVectorLayer(la, adjust);
                else if (oGIS.Items[i] is DRAROVEL_CompoundLayerAbstract)
                {
                    DRAROVEL_CompoundLayerAbstract lxl = oGIS.Items[i] as DRAROVEL_CompoundLayerAbstract;
                    ReadCompoundLayer(la, lxl, adjust);
                }
            }
            #endregion Calculate boundaries

            // Keeps zLevel at or below zLevelMax. With no DEM, the untouched sentinels 3.4E38 and
            // -3.4E38 are swapped here.
            if (zLevel > zLevelMax)
            {
                z = zLevel;
                zLevel = zLevelMax;
                zLevelMax = z;
            }

            // zScaleFactor comes from the first DEM entry when a DEM exists, otherwise from the
            // first vector entry, otherwise 1. The DEM branch reads curDem[0], so it relies on
            // curDem holding at least one entry.
            if (noDem)
            {
                if ((curVL != null) && (curVL.Length > 0))
                    zScaleFactor = zFactor * curVL[0].Zu;
                else
                    zScaleFactor = 1;
            }
            else
                zScaleFactor = zFactor * curDem[0].Zu;
        }
    }
}
