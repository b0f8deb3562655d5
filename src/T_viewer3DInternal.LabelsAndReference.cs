/*
 * Builds per-point marker geometry, works out the vertical extent of the scene, draws label
 * bitmaps as textured quads in 3D, renders those bitmaps with GDI+, and records the reference
 * level used for the eye height. CreateMarkerVertices takes a centre from pv[0] and emits
 * triangles through ogl_mpatch_3orT_colorVertex or related helpers, returning the marker's top Z.
 * DrawLabels sets up the Direct3D scene and blend state once, derives a per-label world size for
 * one screen pixel into pixelSize3D, and calls DrawLabel for each entry, which reads that shared
 * field. DrawLabelMetafile produces the LabelBitmap and LabelSize stored on a T_shapeObject.
 */
using System;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Drawing.Imaging;

using LorlaRel.RTL;

using SharpDX.Direct3D9;

using LorlaRel.D3D;

namespace LorlaRel.NDK
{
    partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable {

        /// <summary>
        /// Reads only the centre from pv[0].P and sizes the marker by r = MarkerSize * Scale, then
        /// builds a box, tetrahedron or delegated shape around that centre and returns its highest
        /// Z. For example, MarkerSize 0.5 and Scale 4 give r = 2, so a box spans 4 units on each
        /// axis. The circle and cross styles leave the eight local vertices unused and take maxz
        /// from their helper.
        /// </summary>
        float CreateMarkerVertices( int Scale,
                                           LorlaRel.NDK.DRAROVEL_MarkerStyle MarkerStyle,
                                           ref T_colorVertex[] pv,
                                           double MarkerSize,
                                           int MarkerColor ) {
            T_colorVertex cube_vert0, cube_vert1, cube_vert2, cube_vert3,
                          cube_vert4, cube_vert5, cube_vert6, cube_vert7;
            double x1;
            double y1;
            double z1;
            double r;
            float maxz;

            cube_vert0 = new T_colorVertex();
            cube_vert1 = new T_colorVertex();
            cube_vert2 = new T_colorVertex();
            cube_vert3 = new T_colorVertex();
            cube_vert4 = new T_colorVertex();
            cube_vert5 = new T_colorVertex();
            cube_vert6 = new T_colorVertex();
            cube_vert7 = new T_colorVertex();
            // Half the box edge, and the length factor for the tetrahedra, where every offset is a
            // multiple of 2 * r.
            r = MarkerSize * Scale;
            // The marker is centred on the first vertex of the caller's array; that vertex's other
            // fields are not read here.
            x1 = pv[0].P.X;
            y1 = pv[0].P.Y;
            z1 = pv[0].P.Z;
            switch( MarkerStyle ) {
                case LorlaRel.NDK.DRAROVEL_MarkerStyle.gisMarkerStyleBox:
                    // Vertices 0 to 3 form the top face at z1 + r and vertices 4 to 7 the bottom
                    // face at z1 - r, going round the same corners in the same order.
                    cube_vert0.P = __Global.D3DXVector3Init( ( (float)( x1-r ) ),
                                                    ( (float)( y1+r ) ),
                                                    ( (float)( z1+r ) ) );
                    cube_vert0.Color = (uint)MarkerColor;
                    cube_vert1.P = __Global.D3DXVector3Init( ( (float)( x1+r ) ),
                                                    ( (float)( y1+r ) ),
                                                    ( (float)( z1+r ) ) );
                    cube_vert1.Color = (uint)MarkerColor;
                    cube_vert2.P = __Global.D3DXVector3Init( ( (float)( x1+r ) ),
                                                    ( (float)( y1-r ) ),
                                                    ( (float)( z1+r ) ) );
                    cube_vert2.Color = (uint)MarkerColor;
                    cube_vert3.P = __Global.D3DXVector3Init( ( (float)( x1-r ) ),
                                                    ( (float)( y1-r ) ),
                                                    ( (float)( z1+r ) ) );
                    cube_vert3.Color = (uint)MarkerColor;
                    cube_vert4.P = __Global.D3DXVector3Init( ( (float)( x1-r ) ),
                                                    ( (float)( y1+r ) ),
                                                    ( (float)( z1-r ) ) );
                    cube_vert4.Color = (uint)MarkerColor;
                    cube_vert5.P = __Global.D3DXVector3Init( ( (float)( x1+r ) ),
                                                    ( (float)( y1+r ) ),
                                                    ( (float)( z1-r ) ) );
                    cube_vert5.Color = (uint)MarkerColor;
                    cube_vert6.P = __Global.D3DXVector3Init( ( (float)( x1+r ) ),
                                                    ( (float)( y1-r ) ),
                                                    ( (float)( z1-r ) ) );
                    cube_vert6.Color = (uint)MarkerColor;
                    cube_vert7.P = __Global.D3DXVector3Init( ( (float)( x1-r ) ),
                                                    ( (float)( y1-r ) ),
                                                    ( (float)( z1-r ) ) );
                    cube_vert7.Color = (uint)MarkerColor;

                    //normals
                    cube_vert0.N = __Global.D3DXVector3Init( -0.577f,  0.577f,  0.577f );
                    // Each corner normal points outward along its diagonal, with three equal
                    // components of length about 1, so lighting shades the corners smoothly rather
                    // than per face.
                    cube_vert1.N = __Global.D3DXVector3Init(  0.577f,  0.577f,  0.577f );
                    cube_vert2.N = __Global.D3DXVector3Init(  0.577f, -0.577f,  0.577f );
                    cube_vert3.N = __Global.D3DXVector3Init( -0.577f, -0.577f,  0.577f );
                    cube_vert4.N = __Global.D3DXVector3Init( -0.577f,  0.577f, -0.577f );
                    cube_vert5.N = __Global.D3DXVector3Init(  0.577f,  0.577f, -0.577f );
                    cube_vert6.N = __Global.D3DXVector3Init(  0.577f, -0.577f, -0.577f );
                    cube_vert7.N = __Global.D3DXVector3Init( -0.577f, -0.577f, -0.577f );

                    // Twelve triangles, two per face: top, bottom, then the four sides. The vertex
                    // order within each triple sets the winding, so swapping two arguments flips
                    // which side is treated as the front.
                    ogl_mpatch_3orT_colorVertex( cube_vert0, cube_vert3, cube_vert1 );
                    ogl_mpatch_3orT_colorVertex( cube_vert1, cube_vert3, cube_vert2 );
                    ogl_mpatch_3orT_colorVertex( cube_vert5, cube_vert6, cube_vert4 );
                    ogl_mpatch_3orT_colorVertex( cube_vert4, cube_vert6, cube_vert7 );
                    ogl_mpatch_3orT_colorVertex( cube_vert4, cube_vert0, cube_vert5 );
                    ogl_mpatch_3orT_colorVertex( cube_vert5, cube_vert0, cube_vert1 );
                    ogl_mpatch_3orT_colorVertex( cube_vert5, cube_vert1, cube_vert6 );
                    ogl_mpatch_3orT_colorVertex( cube_vert6, cube_vert1, cube_vert2 );
                    ogl_mpatch_3orT_colorVertex( cube_vert6, cube_vert2, cube_vert7 );
                    ogl_mpatch_3orT_colorVertex( cube_vert7, cube_vert2, cube_vert3 );
                    ogl_mpatch_3orT_colorVertex( cube_vert7, cube_vert3, cube_vert4 );
                    ogl_mpatch_3orT_colorVertex( cube_vert4, cube_vert3, cube_vert0 );

                    // Vertex 1 lies on the top face, so this is z1 + r.
                    maxz = cube_vert1.P.Z;
                    break;
                case LorlaRel.NDK.DRAROVEL_MarkerStyle.gisMarkerStyleCircle:
                    // The sphere helper receives the four scratch vertices by reference and
                    // returns the top Z itself.
                    maxz = CreateSphereHorizontal( x1, r, y1, z1,
                                                       ref cube_vert0, ref cube_vert1,
                                                       ref cube_vert2, ref cube_vert3,
                                                       MarkerColor );
                    break;
                case LorlaRel.NDK.DRAROVEL_MarkerStyle.gisMarkerStyleCross:
                    // The two cross styles share one helper and differ only in the boolean flag;
                    // the whole vertex array is passed, not just the centre.
                    maxz = CreateCylindricalArraySide( true, pv, z1, r );
                    break;
                case LorlaRel.NDK.DRAROVEL_MarkerStyle.gisMarkerStyleDiagCross:
                    maxz = CreateCylindricalArraySide( false, pv, z1, r );
                    break;
                case LorlaRel.NDK.DRAROVEL_MarkerStyle.gisMarkerStyleTriangleUp:
                    // Upward tetrahedron: three base corners below the centre and an apex above
                    // it. With r = 1 the base sits at z1 - 0.408 and the apex at z1 + 1.225, and
                    // the base corners lie 0.8165 from the centre along x and y.
                    cube_vert0.P = __Global.D3DXVector3Init( ( (float)x1 ),
                                                    ( (float)( y1 - 0.40825 * (2 * r) ) ),
                                                    ( (float)( z1 - 0.2041 * (2 * r) ) ) );
                    cube_vert0.Color = (uint)MarkerColor;
                    cube_vert1.P = __Global.D3DXVector3Init( ( (float)( x1 + 0.40825 * (2 * r) ) ),
                                                    ( (float)( y1 + 0.40825 * (2 * r) ) ),
                                                    ( (float)( z1 - 0.2041 * (2 * r) ) ) );
                    cube_vert1.Color = (uint)MarkerColor;
                    cube_vert2.P = __Global.D3DXVector3Init( ( (float)( x1 - 0.40825 * (2 * r) ) ),
                                                    ( (float)( y1 + 0.40825 * (2 * r) ) ),
                                                    ( (float)( z1 - 0.2041 * (2 * r) ) ) );
                    cube_vert2.Color = (uint)MarkerColor;
                    cube_vert3.P = __Global.D3DXVector3Init( ( (float)x1 ),
                                                    ( (float)y1 ),
                                                    ( (float)( z1 + 0.6124 * ( 2 * r ) ) ) );
                    cube_vert3.Color = (uint)MarkerColor;
                    // Normals come from CalcNormal on the positions just set, so the positions
                    // must be assigned before this block.
                    cube_vert0.N = CalcNormal(cube_vert1.P, cube_vert2.P, cube_vert3.P);
                    cube_vert1.N = CalcNormal(cube_vert2.P, cube_vert0.P, cube_vert3.P);
                    cube_vert2.N = CalcNormal(cube_vert2.P, cube_vert3.P, cube_vert0.P);
                    cube_vert3.N = CalcNormal(cube_vert0.P, cube_vert1.P, cube_vert2.P);

                    // Four triangles close the tetrahedron: the base plus three sides meeting at
                    // vertex 3.
                    ogl_mpatch_3orT_colorVertex( cube_vert0, cube_vert2, cube_vert1 );
                    ogl_mpatch_3orT_colorVertex( cube_vert1, cube_vert3, cube_vert0 );
                    ogl_mpatch_3orT_colorVertex( cube_vert2, cube_vert3, cube_vert1 );
                    ogl_mpatch_3orT_colorVertex( cube_vert0, cube_vert3, cube_vert2 );

                    // The apex, vertex 3, is the highest point of the upward shape.
                    maxz = cube_vert3.P.Z;
                    break;
                default:
                    // Any other style gets the same tetrahedron mirrored in Z: the base is raised
                    // to z1 + 0.2041 * 2r and the apex points down to z1 - 0.6124 * 2r.
                    cube_vert0.P = __Global.D3DXVector3Init( ( (float)x1 ),
                                                    ( (float)( y1 - 0.40825 * 2 * r ) ), 
                                                    ( (float)( z1 + 0.2041 * ( 2 * r ) ) ) );
                    cube_vert0.Color = (uint)MarkerColor;
                    cube_vert1.P = __Global.D3DXVector3Init( ( (float)( x1 + 0.40825 * ( 2 * r ) ) ),
                                                    ( (float)( y1 + 0.40825 * ( 2 * r ) ) ),
                                                    ( (float)( z1 + 0.2041 * (2 * r ) ) ) );
                    cube_vert1.Color = (uint)MarkerColor;
                    cube_vert2.P = __Global.D3DXVector3Init( ( (float)( x1 - 0.40825 * ( 2 * r ) ) ),
                                                    ( (float)( y1 + 0.40825 * ( 2 * r ) ) ),
                                                    ( (float)( z1 + 0.2041 * ( 2 * r ) ) ) );
                    cube_vert2.Color = (uint)MarkerColor;
                    cube_vert3.P = __Global.D3DXVector3Init( ( (float)x1 ),
                                                    ( (float)y1 ),
                                                    ( (float)( z1 - 0.6124 * ( 2 * r ) ) ) );
                    cube_vert3.Color = (uint)MarkerColor;
                    cube_vert0.N = CalcNormal(cube_vert1.P, cube_vert2.P, cube_vert3.P);
                    cube_vert1.N = CalcNormal(cube_vert2.P, cube_vert0.P, cube_vert3.P);
                    cube_vert2.N = CalcNormal(cube_vert2.P, cube_vert3.P, cube_vert0.P);
                    cube_vert3.N = CalcNormal(cube_vert0.P, cube_vert1.P, cube_vert2.P);

                    // The triple orders are reversed relative to the upward case to match the
                    // mirrored geometry.
                    ogl_mpatch_3orT_colorVertex( cube_vert1, cube_vert2, cube_vert0 );
                    ogl_mpatch_3orT_colorVertex( cube_vert0, cube_vert3, cube_vert1 );
                    ogl_mpatch_3orT_colorVertex( cube_vert1, cube_vert3, cube_vert2 );
                    ogl_mpatch_3orT_colorVertex( cube_vert2, cube_vert3, cube_vert0 );

                    // For the downward shape the base is highest, so any base vertex's Z is the
                    // top; vertex 0 is used.
                    maxz = cube_vert0.P.Z;
                    break;
            }

            return maxz;
        }

        /// <summary>
        /// Sets rangeExtent.ZMin and ZMax from the DEM grid and the vector height range, merging
        /// them according to groundType. For example, a DEM from 10 to 50 with additive ground and
        /// a vector maximum of 5 gives ZMin 10 and ZMax 55. Sides that nothing touched fall back to
        /// zLevelMin or zLevelMax.
        /// </summary>
        private void ComputeInitialBoundingExtent(
        ) {
            // With neither a DEM nor any vector data there is nothing to measure, so the extent
            // and heightRange collapse to zero.
            if ( noDem && ( curVLSize == 0 ) ) {
                rangeExtent.ZMin = 0.0;
                rangeExtent.ZMax = 0.0;
                heightRange = 0.0;
                return;
            }

            // Sentinels near the float maximum: any real sample replaces them, and the final
            // checks detect a side that stayed unset.
            heightRangeMin = 3.4e+38;
            heightRangeMax = -3.4e+38;
            rangeExtent.ZMin = heightRangeMin;
            rangeExtent.ZMax = heightRangeMax;

            if ( !noDem ){
                // Scans the full demFrameSize by demFrameSize grid; cells equal to noDataValue,
                // compared as float, are skipped, so a grid that is all no-data leaves the
                // sentinels in place.
                for ( int i = 0; i <= ( demFrameSize - 1 ); i++ ) {
                    for ( int j = 0; j <= ( demFrameSize - 1 ); j++ ) {
					    if ( arGrid_r[i][j] != (float)noDataValue ) {
						    if ( arGrid_r[i][j] < (float)rangeExtent.ZMin ) {
							    rangeExtent.ZMin = arGrid_r[i][j];
                            }
						    if( arGrid_r[i][j] > (float)rangeExtent.ZMax ) {
							    rangeExtent.ZMax = arGrid_r[i][j];
                            }
                        }
                    }
                }
            }
            // Reset so the final checks see the sentinel on any side that CalculateHeightRange
            // does not set.
            heightRangeMin = 3.4e+38;
            heightRangeMax = -3.4e+38;
            
            // The values left in heightRangeMin and heightRangeMax after CalculateHeightRange are
            // merged with the DEM range; without vector data the DEM range stands alone.
            if( curVLSize > 0 ) {
                CalculateHeightRange();
                // Subtractive: a positive vector maximum is added on top of the DEM maximum and
                // the minimum is widened. Without a DEM the vector range replaces the extent
                // outright.
                if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeSubtractive ) {
                    if( !noDem ) { 
                        if( heightRangeMax > 0.0 ) {
                            rangeExtent.ZMax += heightRangeMax;
                        }
                        if( heightRangeMin < rangeExtent.ZMin ) {
                            rangeExtent.ZMin = heightRangeMin;
                        }
                    } else {
                        rangeExtent.ZMin = heightRangeMin;
                        rangeExtent.ZMax = heightRangeMax;
                    }
                } else if(groundType == DRAROVEL_3DGroundType.gis3DGroundTypeNone ) {
                    // None: the DEM and vector ranges are combined as a plain union.
                    if( !noDem ) { 
                        if( heightRangeMax > rangeExtent.ZMax ) {
                            rangeExtent.ZMax = heightRangeMax;
                        }
                        if( heightRangeMin < rangeExtent.ZMin ) {
                            rangeExtent.ZMin = heightRangeMin;
                        }
                    } else {
                        rangeExtent.ZMin = heightRangeMin;
                        rangeExtent.ZMax = heightRangeMax;
                    }
                } else if( groundType == DRAROVEL_3DGroundType.gis3DGroundTypeAdditive ) {
                    // Additive: only the top grows, by a positive vector maximum; the DEM minimum
                    // is kept.
                    if( !noDem ) { 
                        if( heightRangeMax > 0.0 ) {
                            rangeExtent.ZMax += heightRangeMax;
                        }
                    } else {
                        rangeExtent.ZMin = heightRangeMin;
                        rangeExtent.ZMax = heightRangeMax;
                    }
                }
            }

            // If the minimum still equals the untouched sentinel, no DEM cell or vector height set
            // it, so the configured level is used instead; the maximum is handled the same way
            // below.
            double testVal = 3.4e+38;
            if ( ( rangeExtent.ZMin == heightRangeMin ) && ( heightRangeMin == testVal ) ) {
                rangeExtent.ZMin = zLevelMin;
            }

            if ( ( rangeExtent.ZMax == heightRangeMax ) && ( heightRangeMax == -testVal ) ) {
                rangeExtent.ZMax = zLevelMax;
            }
        }

        /// <summary>
        /// Draws every label inside one BeginScene and EndScene. First it finds a reference
        /// distance from the averaged label position to the unprojected screen centre, then sets
        /// pixelSize3D per label so that labels further from that point get a larger world size per
        /// pixel.
        /// </summary>
        private void DrawLabels(
         ) {
            DRAROVEL_Point3D pos;
            int i;
            double height;
            double ratio;
            double distanceToCamera;
            SharpDX.Direct3D9.Viewport viewport;
            SharpDX.Vector3 v = new SharpDX.Vector3();
            SharpDX.Vector3 v2 = new SharpDX.Vector3();
            SharpDX.Vector3 v3;

            // Nothing is drawn without vector data, with label mode off, or with a null or empty
            // labelInfo; the averaging below divides by the label count, so an empty array must
            // not reach it.
            if (((curVLSize == 0) || (!labelMode)) || ((labelInfo == null) || (labelInfo.Length-1 == -1)))
            {
                return;
            }

            // Average of all label centroids in X and Y and of LabelZ in Z, converted by gll_PC
            // into the same space as the per-label positions.
            pos = __Global.GisPoint3D(0.0, 0.0, 0.0, 0.0);

            for ( i = 0; i <= ( labelInfo.Length - 1 ); i++ ) {
                pos.X += labelInfo[i].Centroid.X;
                pos.Y += labelInfo[i].Centroid.Y;
                pos.Z += labelInfo[i].LabelZ;
            }

            // labelInfo.Length - 1 + 1 is the label count.
            pos.X /= labelInfo.Length - 1 + 1;
            pos.Y /= labelInfo.Length - 1 + 1;
            pos.Z /= labelInfo.Length - 1 + 1;
            pos = gll_PC( pos );

            // Unprojects the viewport centre at depth 0 through the current projection, view and
            // world matrices to get the reference point v3.
            IDirect3DDevice9Extender.GetViewport( pD3DDevice, out viewport );
            v.X = (float)( viewport.Width / 2.0 );
            v2.X = v.X;
            v.Y = (float)( viewport.Height / 2.0 );
            v2.Y = v.Y;
            v.Z = (float)0.0;
            v2.Z = (float)1.0;
            LorlaRel.D3D.__Global.D3DXVec3Unproject(out v3, v, viewport, mtxProjection, mtxView, mtxWorld ); 

            // A Z of exactly 0 from the unprojection is replaced by the camera's Z.
            if ( v3.Z == (float)0.0 ) {
                v3.Z = (float)cameraPositionEx.Z;
            }
            // The same distance expression is used for each label below, so each label's distance
            // is measured against this value in the same way.
            height = LorlaRel.RTL.__Global.Sqrt( ( ( ( pos.X - v3.X ) * ( pos.X - v3.X ) ) + ( ( pos.Y + v3.Y ) * ( pos.Y + v3.Y ) ) ) + ( ( pos.Z - v3.Z ) * ( pos.Z - v3.Z ) ) );
            // Reduces to height * tan(cameraHalfViewAngle) / windowHeight, the world size of one
            // pixel at the reference distance. For example, height 100, a 45 degree half angle and
            // a 500 pixel window height give 0.2.
            ratio = ( ( ( windowWidth * height ) * Math.Tan( LorlaRel.RTL.__Global.DegToRad( cameraHalfViewAngle) ) ) / windowHeight );
            // The windowWidth factor above cancels here.
            ratio /= windowWidth;
            // The scene is opened here and closed at the end of this method, so DrawLabel must be
            // called only from within this loop.
            pD3DDevice.BeginScene();
            if ( lightSwitch ) {
                _setLightOn();
            }
            // Binds the texture-vertex buffer with a stride and FVF that match T_textureVertex,
            // since DrawLabel writes quads of that type into it.
            pD3DDevice.SetStreamSource( 0, pdataVB, 0, Marshal.SizeOf( typeof( T_textureVertex ) ) );
            IDirect3DDevice9Extender.SetFVF(pD3DDevice, SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse | SharpDX.Direct3D9.VertexFormat.Texture1 );
            // Standard alpha blending, with alpha taken from the texture, so the labels are
            // blended over the scene.
            pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, (int)1 );
            pD3DDevice.SetRenderState<SharpDX.Direct3D9.Blend>(RenderState.SourceBlend, SharpDX.Direct3D9.Blend.SourceAlpha );
            pD3DDevice.SetRenderState<SharpDX.Direct3D9.Blend>(RenderState.DestinationBlend, SharpDX.Direct3D9.Blend.InverseSourceAlpha);
            // This first setting of i overwrites the index used for averaging.
            pD3DDevice.SetTextureStageState( 0, TextureStage.AlphaArg1,
                                             TextureArgument.Texture );
            for ( i = 0; i <= ( labelInfo.Length - 1 ); i++ ) {
                pos = __Global.GisPoint3D(labelInfo[i].Centroid.X, labelInfo[i].Centroid.Y, 0.0, 0.0);
                pos = gll_PC( pos );
                pos.Z = labelInfo[i].LabelZ;
                // Distance from this label to v3, using the same expression as the reference
                // height.
                distanceToCamera = LorlaRel.RTL.__Global.Sqrt( ( ( ( pos.X - v3.X ) * ( pos.X - v3.X ) ) + ( ( pos.Y + v3.Y ) * ( pos.Y + v3.Y ) ) ) + ( ( pos.Z - v3.Z ) * ( pos.Z - v3.Z ) ) );
                // Relative distance: 1 for a label at the reference distance, 2 for one twice as
                // far.
                distanceToCamera /= height;
                // Shared with DrawLabel, which reads it to size the quad; a label twice as far
                // gets twice the world size per pixel.
                pixelSize3D = ratio * distanceToCamera;
                DrawLabel(i);
            }
            // Restores the colour-vertex buffer, its FVF and no texture, undoing the label state
            // for later geometry passes.
            pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, (int)0 );
            pD3DDevice.SetStreamSource( 0, cdataVB, 0, Marshal.SizeOf( typeof( T_colorVertex ) ) );
            IDirect3DDevice9Extender.SetFVF(pD3DDevice, SharpDX.Direct3D9.VertexFormat.Position | SharpDX.Direct3D9.VertexFormat.Normal | SharpDX.Direct3D9.VertexFormat.Diffuse );
            pD3DDevice.SetTexture(0, null);

            if ( lightSwitch ) {
                _setLightOff();
            }

            pD3DDevice.EndScene();
           
        }

        /// <summary>
        /// Fills the shared texture vertex buffer with one quad sized from LabelSize and
        /// pixelSize3D, then draws it as a two-triangle strip under a temporary world matrix that
        /// counter-rotates by the spin angles and moves the quad to the label's position. Labels
        /// without a texture or with a projected point outside the window are skipped.
        /// </summary>
        private void DrawLabel(
	         int labelNo
         ){
            System.Drawing.Point point1;
            DRAROVEL_Point3D p, pc;
            DRAROVEL_Point curProj;
            double z, h, w;
            T_textureVertex[] vert = null;
            SharpDX.DataStream vertexDS = null;

            if (labelInfo[labelNo].LabelTexture == null)
            {
                return;
            }
            
            // Kept in a field as well as set on the device below.
            pdataTEX_v = labelInfo[labelNo].LabelTexture;

            z = labelInfo[labelNo].LabelZ;
            curProj = labelInfo[labelNo].Centroid;
            pc = new DRAROVEL_Point3D();
            pc.X = curProj.X;
            pc.Y = curProj.Y;
            pc.Z = 0.0;
            pc.M = 0.0;
            // The translation uses the centroid at Z = 0 converted by gll_PC, with Y negated; the
            // label's own Z is added separately.
            pc = gll_PC( pc );
            pc.Y = -pc.Y;

            point1 = MapPoint3DTo2DPoint( curProj, z );

            // The anchor is tested against the window in pixels; any coordinate below 0 or at or
            // beyond the window size drops the label.
            if( ( ( point1.X < 0 ) || ( point1.Y < 0 ) ) || ( point1.X >= windowWidth ) ||
                ( point1.Y >= windowHeight ) ){
                return;
            }				  

            // A non-zero result from locking the vertex buffer means no quad can be written, so
            // the label is skipped.
            if (lockTextureVB(ref vertexDS) != 0)
            {
                return;
            }

            // Four vertices for one triangle strip: 0 (-w,-h), 1 (-w,+h), 2 (+w,-h), 3 (+w,+h),
            // which gives two triangles covering the rectangle.
            LorlaRel.RTL.__Global.SetLength<T_textureVertex>(ref vert, 4);
            p = new DRAROVEL_Point3D();
            p.X = 0.0;
            p.Y = 0.0;
            p.Z = 0.0;
            // Half-extents in world units: the label's pixel size minus 4, scaled by pixelSize3D.
            // A 64 by 20 label at pixelSize3D 0.5 gives w = 30 and h = 8.
            w = (labelInfo[labelNo].LabelSize.X - 4)*pixelSize3D;
            h = (labelInfo[labelNo].LabelSize.Y - 4)*pixelSize3D;
            
            // The quad is built around the origin; placement comes only from the world matrix set
            // below.
            vert[0].P.X = (float)( p.X - w );
            vert[0].P.Y = (float)( p.Y - h );
            vert[0].P.Z = (float)p.Z;
            vert[0].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            // Texture coordinates run from 2 / size to (size - 2) / size, cutting a 2 texel border
            // off every edge; for a width of 64 that is 0.03125 to 0.96875.
            vert[0].Tu = (float)(2.0 / labelInfo[labelNo].LabelSize.X);
            vert[0].Tv = (float)(2.0 / labelInfo[labelNo].LabelSize.Y);
            vert[0].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 );
            
            vert[1].P.X = (float)( p.X - w );
            vert[1].P.Y = (float)( p.Y + h );
            vert[1].P.Z = (float)p.Z;
            vert[1].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            vert[1].Tu = (float)(2.0 / labelInfo[labelNo].LabelSize.X);
            vert[1].Tv = (float)( (labelInfo[labelNo].LabelSize.Y-2.0) /
                                    labelInfo[labelNo].LabelSize.Y );
            vert[1].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 );
            
            vert[2].P.X = (float)( p.X + w );
            vert[2].P.Y = (float)( p.Y - h );
            vert[2].P.Z = (float)p.Z;
            vert[2].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            vert[2].Tu = (float)( (labelInfo[labelNo].LabelSize.X-2.0) /
                                    labelInfo[labelNo].LabelSize.X );
            vert[2].Tv = (float)(2.0 / labelInfo[labelNo].LabelSize.Y);
            vert[2].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 );
            
            vert[3].P.X = (float)( p.X + w );
            vert[3].P.Y = (float)( p.Y + h );
            vert[3].P.Z = (float)p.Z;
            vert[3].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            vert[3].Tu = (float)( (labelInfo[labelNo].LabelSize.X-2.0) /
                                    labelInfo[labelNo].LabelSize.X );
            vert[3].Tv = (float)( (labelInfo[labelNo].LabelSize.Y-2.0) /
                                    labelInfo[labelNo].LabelSize.Y );
            vert[3].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB( 255, 255, 255, 255 );

            // Unlocking writes the four vertices into the buffer bound by DrawLabels.
            unlockTextureVB(ref vertexDS, ref vert);
            
            pD3DDevice.SetTexture(0, pdataTEX_v);

            SharpDX.Matrix matOld;

            // The current world matrix is saved so it can be restored after the draw.
            IDirect3DDevice9Extender.GetTransform(pD3DDevice, TransformState.World, out matOld);

            SharpDX.Matrix matRotateX, matRotateZ, matTranslate, matScale;

            // Rotations by the negated spinX and spinZ angles turn the quad against the view spin.
            LorlaRel.D3D.__Global.D3DXMatrixRotationX(out matRotateX, (float)(LorlaRel.RTL.__Global.DegToRad(-spinX)));
            LorlaRel.D3D.__Global.D3DXMatrixRotationZ(out matRotateZ, (float)(LorlaRel.RTL.__Global.DegToRad(-spinZ)));
            // Raised by h above the label Z.
            LorlaRel.D3D.__Global.D3DXMatrixTranslation(out matTranslate, (float)(pc.X), (float)(pc.Y), (float)(z+h));
            SharpDX.Matrix r0, r1, r2, r3;
            LorlaRel.D3D.__Global.D3DXMatrixScaling(out matScale, 1f, 1f, 1f);
            // With row vectors the local quad is rotated about X, then about Z, then translated,
            // then taken through the saved world matrix; the identity scale changes nothing.
            SharpDX.Matrix.Multiply(ref matRotateX, ref matRotateZ, out r1);
            SharpDX.Matrix.Multiply(ref r1, ref matTranslate, out r2);
            SharpDX.Matrix.Multiply(ref matScale, ref r2, out r3);
            SharpDX.Matrix.Multiply(ref r3, ref matOld, out r0);

            pD3DDevice.SetTransform(TransformState.World, ref r0);

            // Draws two triangles starting at vertex 0 of the stream bound in DrawLabels.
            IDirect3DDevice9Extender.DrawPrimitive(pD3DDevice, PrimitiveType.TriangleStrip, 0, 2);

            // Restored so later labels and geometry use the unmodified world transform.
            pD3DDevice.SetTransform(TransformState.World, ref matOld);
         }

        /// <summary>
        /// Measures the shape's label text on a scratch bitmap, then renders it onto a bitmap of
        /// exactly that size plus a 2 pixel border, and stores the size and a copy of the bitmap on
        /// obj as a T_shapeObject. It returns early, storing nothing, for empty text, for text
        /// already registered when duplicates are off, and when the allocator refuses the screen
        /// rectangle at p.
        /// </summary>
        void DrawLabelMetafile(
             System.Drawing.Point p,
             DRAROVEL_Shape shape,
             Object obj)
         {
            DRAROVEL_ParamsLabel param;
            string label;
            System.Drawing.Bitmap bmp;
            DRAROVEL_GDI canvas;
            bool isNative;
            T_shapeObject renderObj;
            object tmp;

            int width = 0, height = 0;
            System.Drawing.Point point, offset;
            System.Drawing.Rectangle r;
            System.Drawing.Rectangle rr;
            System.Drawing.Point lp;
            System.Drawing.Color bClr;

            bClr = System.Drawing.Color.Maroon;
            param = shape.Params.Labels;

            label = shape.GetLabel();
            // An empty label produces no bitmap, and obj is left unchanged.
            if (__Global.IsStringEmpty(label))
            {
                return;
            }
            // With duplicates off, the text is registered here before the allocator check, so a
            // later allocator refusal still leaves the text registered.
            if (!param.Duplicates)
            {
                if (__Global.LabelsReg().IsDuplicated(label))
                {
                    return;
                }

                __Global.LabelsReg().AddDuplicated(label);
            }

            // A fixed 256 by 256 scratch bitmap used only to give the measuring canvas a surface;
            // it is freed right after measuring.
            bmp = new System.Drawing.Bitmap(256, 256, PixelFormat.Format24bppRgb);
            try
            {
                canvas = new DRAROVEL_GDIPlus(bmp);
                try
                {
                    canvas.Font.Assign(param.Font);

                    // The native canvas is held only for the duration of the measurement and
                    // released in the finally block, even if TextExtent throws.
                    isNative = (canvas as DRAROVEL_GDIPlus).AssignNativeCanvas();
                    try
                    {
                        // Measures the text, centred, within the label's Width and Height
                        // converted from twips to pixels.
                        point = __Global.LabelsReg().TextExtent
                            (canvas, label, LorlaRel.RTL.__Global.Point(oGIS.TwipsToPixels(param.Width), oGIS.TwipsToPixels(param.Height)), LorlaRel.NDK.DRAROVEL_LabelAlignment.gisLabelAlignmentCenter);
                    }
                    finally
                    {
                        (canvas as DRAROVEL_GDIPlus).ReleaseNativeCanvas(isNative);
                    }
                    // Adds 4 pixels for a 2 pixel margin on each side; DrawLabel's texture
                    // coordinates trim that same 2 texel border.
                    width = point.X + 4; height = point.Y + 4;
                }
                finally
                {
                    // FreeObject takes an object reference, so the typed variable goes through tmp
                    // and back.
                    tmp = canvas;
                    __Global.FreeObject(ref tmp);
                    canvas = (DRAROVEL_GDI)tmp;
                }
            }
            finally
            {
                tmp = bmp;
                __Global.FreeObject(ref tmp);
                bmp = (System.Drawing.Bitmap)tmp;
            }

            // Second bitmap sized to the measured text plus margin; this one becomes the label
            // image.
            bmp = new System.Drawing.Bitmap(width, height,
                                                 PixelFormat.Format24bppRgb);
            try
            {
                canvas = new DRAROVEL_GDIPlus(bmp);
                try
                {
                    canvas.Font.Assign(param.Font);

                    // r covers the whole bitmap, rr is inset by 2 on every side for the text, and
                    // lp records the full size later stored as LabelSize.
                    r = LorlaRel.RTL.__Global.Rect(0, 0, width, height);
                    offset = LorlaRel.RTL.__Global.Point(2, 2);
                    lp = LorlaRel.RTL.__Global.Point(width, height);
                    rr = LorlaRel.RTL.__Global.Rect(2, 2, width - 2,
                                                              height - 2);

                    // With the allocator on, the screen rectangle at p of the label's size is
                    // reserved under the layer's hash and the shape's Uid; a refusal returns, and
                    // the finally blocks still free the canvas and bitmap.
                    if (param.Allocator)
                    {
                        if (!__Global.LabelsReg().Allocate
                            (__Global.GisExtent(p.X, p.Y, p.X + width, p.Y + height),
                             shape.Layer.GetHashCode(), shape.Uid))
                        {
                            return;
                        }
                    }

                    // SingleBitPerPixelGridFit draws the text without antialiasing.
                    isNative = (canvas as DRAROVEL_GDIPlus).AssignNativeCanvas();
                    (canvas as DRAROVEL_GDIPlus).Canvas.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                    try
                    {
                        (canvas as DRAROVEL_GDIPlus).Brush.Color = bClr;
                        (canvas as DRAROVEL_GDIPlus).FillRect(r);

                        // The whole bitmap is first filled maroon; a non-clear pattern then covers
                        // it with the label colour before the text is drawn.
                        canvas.Font.Color = param.FontColor;

                        // Opaque background: filled with param.Color and the text drawn inside rr
                        // at offset (2, 2).
                        if (!(param.Pattern == DRAROVEL_BrushStyle.gisBrushStyleClear))
                        {
                            (canvas as DRAROVEL_GDIPlus).Brush.Color = param.Color;
                            (canvas as DRAROVEL_GDIPlus).FillRect(r);
                            __Global.LabelsReg().TextOut(canvas, label, rr, false,
                                              param.Alignment, 0, offset);
                        }
                        else
                        {
                            // Clear pattern: the background keeps the maroon fill, the pen takes
                            // the label colour, and the boolean passed to TextOut is true only
                            // when the safe label and font colours differ.
                            canvas.Pen.Color = param.Color;
                            __Global.LabelsReg().TextOut(canvas, label, rr,
                                              __Global.GisSafeColor(param.Color) !=
                                              __Global.GisSafeColor(param.FontColor), param.Alignment, 0, offset);
                        }
                    }
                    finally
                    {
                        (canvas as DRAROVEL_GDIPlus).ReleaseNativeCanvas(isNative);
                    }
                }
                finally
                {
                    tmp = canvas;
                    __Global.FreeObject(ref tmp);
                    canvas = (DRAROVEL_GDI)tmp;
                }

                // obj must be a T_shapeObject; the size and bitmap are written only after both
                // canvases are released.
                renderObj = obj as T_shapeObject;
                renderObj.LabelSize = lp;
                // A clone is stored because the bitmap itself is freed in the finally block below.
                renderObj.LabelBitmap = bmp.Clone() as System.Drawing.Bitmap;
            }
            finally
            {
                tmp = bmp;
                __Global.FreeObject(ref tmp);
                bmp = (System.Drawing.Bitmap)tmp;
            }
        }

        /// <summary>
        /// Switches to the above-zero mode and records the offset, leaving zOffset, zEyeTo and
        /// bTrace as they are.
        /// </summary>
        private void SetReferenceMode(
            double _Value
        ) {
            referenceMode = DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveZero;
            origOffset = _Value;
        }
        
        /// <summary>
        /// Records the mode and offset, then updates zOffset, zEyeTo and bTrace for that mode;
        /// origOffset keeps the raw value in every case.
        /// </summary>
        private void SetReferenceLevel(
            DRAROVEL_Viewer3DReferenceLevelMode mode,
            double _Value
        ) {
            referenceMode = mode;
            origOffset = _Value;

            // Absolute: the eye target is the value's height above zLevel, scaled and converted to
            // scene units. For example, zScaleFactor 2, value 150, zLevel 100 and zUnit 10 give
            // zEyeTo = 10.
            if ( mode == DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAbsolute ) {
                zOffset = 0.0;
                zEyeTo = ( zScaleFactor * ( _Value - zLevel ) ) / zUnit;

                bTrace = false;
            } else if ( mode == DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveDem ) {
                // Above DEM: the value becomes a vertical offset in scene units, zEyeTo is left as
                // it is, and bTrace is turned on.
                zOffset = _Value / zUnit;
                bTrace = true;
            } else {
                // Any other mode treats the value as a height above zero, scaled and converted
                // like the absolute case but without subtracting zLevel.
                zOffset = 0.0;
                zEyeTo = ( zScaleFactor * origOffset ) /  zUnit;

                bTrace = false;
            }
        }
        
        /// <summary>
        /// Shifts the current reference level by _AltitudeOffset and stores it in above-zero mode,
        /// with drawing disabled during the change.
        /// </summary>
        private void MoveToEx(
            double _AltitudeOffset
        ) {
            // Drawing is disabled around the update and re-enabled afterwards.
            SetDisableDraw( true );
            // The new value is the current reference level plus the offset; SetReferenceMode
            // stores it without recomputing zEyeTo.
            SetReferenceMode( GetReferenceLevel() + _AltitudeOffset );
            SetDisableDraw( false );
            // bTrace is cleared after the move, whatever its value was before.
            bTrace = false;
        }
    }
}
