/*
 * Builds triangle geometry for the 3D viewer and manages its vector tiles and camera. Sphere and
 * cylinder builders work out vertex positions, get a normal for each vertex from CalcNormal, and
 * hand each triangle to ogl_mpatch_3orT_colorVertex. DrawVectorLayer walks the shapes of a layer
 * and then turns the shared per-layer buffers into merged triangle, point, roof and label arrays.
 * The release helpers free one tile chosen by a type code and shrink the matching tile array and
 * its counter. AdaptMouseToViewer moves the reference point and eye height toward the 3D point
 * under the mouse, and the last three helpers split a packed color into byte channels.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using LorlaRel.RTL;
    using TObject = System.Object;
    using Classes = System.Object;
    using Graphics = System.Drawing;
    using Types = System.Drawing;
    using Controls = System.Windows.Forms;
    using Contnrs = System.Object;
    using Dialogs = System.Windows.Forms;
    using StdCtrls = System.Windows.Forms;
    using Variants = System.Object;
    using Messages = System.Windows.Forms;
    using Math = System.Math;
    using LorlaRel.NDK;




    ///**********************************************************/
    ///* INTERNAL 3D implementation. Do not use it directly     */
    ///**********************************************************/
    /// <summary>
    ///   INTERNAL 3D implementation. Do not use it directly .
    /// </summary>
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        #region rendering
        /// <summary>
        /// Create a vertical sphere.
        /// </summary>
        /// <param name="aOrigin">origin of object</param>
        /// <param name="aRadius">radius of sphere</param>
        /// <param name="aAngleH">angle steps (1..180)</param>
        /// <param name="aAngleV">angle steps (1..90)</param>
        /// <param name="aBottomCap">if true the bottom cap will be created</param>
        /// <param name="aScale">shape scale</param>
        /// <param name="aOffsetX">shape X offset</param>
        /// <param name="aOffsetY">shape Y offset</param>
        /// <param name="aColor">color/alpha</param>
        private void CreateSphereVertical( DRAROVEL_Point3D aOrigin, double aRadius, int aAngleH, int aAngleV, bool aBottomCap, DRAROVEL_Point3D aScale, double aOffsetX, double aOffsetY, uint aColor )
        {
            // V0..V3 hold the four corners of the current quad, and VTemp holds the mirrored
            // vertex used after each row.
            T_colorVertex V0      = new T_colorVertex ();
            T_colorVertex V1      = new T_colorVertex ();
            T_colorVertex V2      = new T_colorVertex ();
            T_colorVertex V3      = new T_colorVertex ();
            T_colorVertex VTemp   = new T_colorVertex ();

            // Step sizes outside the ranges produce no geometry, so a zero step can never cause an
            // endless loop.
            if ( ( aAngleH < 1 ) || ( aAngleH > 180 ) ) return;
            if ( ( aAngleV < 1 ) || ( aAngleV > 90  ) ) return;

            int aH ;
            int sV ;
            int aV ;
            int aH1Angle ;
            int aHEnd ;

            // The cap flag picks which half of the azimuth circle is swept: 90°..270° when it is
            // true, and 270°..450° (the same as 270°..90°) when it is false.
            if ( aBottomCap )
            {
                aH1Angle = 90 ;
                aHEnd    = 270;
            }
            else
            {
                aH1Angle = 270 ;
                aHEnd    = 450 ;
            }

            // sV is the polar angle at the top edge of the current row of quads, measured from +Z,
            // and aV is its lower edge.
            sV = 0 ;
            do
            {
                aH  = aH1Angle ;
                aV  = sV + aAngleV ;
                do
                {
                    // aH and aH2 are the left and right azimuth edges of the quad, so V0/V1 lie on
                    // aH and V2/V3 lie on aH2.
                    int aH2 = aH + aAngleH ;

                    double V2X      = Math.Cos( LorlaRel.RTL.__Global.DegToRad( aH  ) ) ;
                    double V3X      = Math.Cos( LorlaRel.RTL.__Global.DegToRad( aH2 ) ) ;
                    double sHcos    = Math.Cos( LorlaRel.RTL.__Global.DegToRad( sV  ) ) ;
                    double aVcos    = Math.Cos( LorlaRel.RTL.__Global.DegToRad( aV  ) ) ;

                    double V2Y      = Math.Sin( LorlaRel.RTL.__Global.DegToRad( aH  ) ) ;
                    double V3Y      = Math.Sin( LorlaRel.RTL.__Global.DegToRad( aH2 ) ) ;
                    double sHsin    = Math.Sin( LorlaRel.RTL.__Global.DegToRad( sV  ) ) ;
                    double aVsin    = Math.Sin( LorlaRel.RTL.__Global.DegToRad( aV  ) ) ;

                    // These are spherical coordinates: x = r·cos(az)·sin(polar), y =
                    // r·sin(az)·sin(polar), z = r·cos(polar). With sV = 0, sin is 0, so V0 and V2
                    // both sit on the top pole.
                    V0.P = __Global.D3DXVector3Init(  (float)(aOrigin.X + aRadius*V2X*sHsin),
                                                      (float)(aOrigin.Y + aRadius*V2Y*sHsin),
                                                      (float)(aOrigin.Z + aRadius*sHcos)   ) ;

                    V0.Color = aColor ;

                    V1.P = __Global.D3DXVector3Init(  (float)(aOrigin.X + aRadius*V2X*aVsin),
                                                      (float)(aOrigin.Y + aRadius*V2Y*aVsin),
                                                      (float)(aOrigin.Z + aRadius*aVcos)   ) ;
                    V1.Color = aColor ;
                    V2.P = __Global.D3DXVector3Init(  (float)(aOrigin.X + aRadius*V3X*sHsin),
                                                      (float)(aOrigin.Y + aRadius*V3Y*sHsin),
                                                      (float)(aOrigin.Z + aRadius*sHcos)   ) ;
                    V2.Color = aColor ;

                    V3.P = __Global.D3DXVector3Init(  (float)(aOrigin.X + aRadius*V3X*aVsin),
                                                      (float)(aOrigin.Y + aRadius*V3Y*aVsin),
                                                      (float)(aOrigin.Z + aRadius*aVcos)   ) ;

                    V3.Color = aColor ;

                    // Each vertex normal is worked out with that vertex as the middle argument and
                    // its two triangle neighbours around it, so all three agree in winding.
                    V0.N = CalcNormal( V2.P, V0.P, V1.P ) ;
                    V1.N = CalcNormal( V0.P, V1.P, V2.P ) ;
                    V2.N = CalcNormal( V1.P, V2.P, V0.P ) ;

                    // Vertices pass through rotateAndShiftVertex (offset and scale) after the normals
                    // are taken from the untransformed positions.
                    ogl_mpatch_3orT_colorVertex( rotateAndShiftVertex( V0, aOffsetX, aOffsetY, aScale ),
                                       rotateAndShiftVertex( V2, aOffsetX, aOffsetY, aScale ),
                                       rotateAndShiftVertex( V1, aOffsetX, aOffsetY, aScale ) ) ;

                    // The second triangle reuses V1 and V2, so their normals are worked out again
                    // against V3 before it is emitted.
                    V1.N = CalcNormal( V2.P, V1.P, V3.P ) ;
                    V2.N = CalcNormal( V3.P, V2.P, V1.P ) ;
                    V3.N = CalcNormal( V1.P, V3.P, V2.P ) ;

                    ogl_mpatch_3orT_colorVertex( rotateAndShiftVertex( V1, aOffsetX, aOffsetY, aScale ),
                                       rotateAndShiftVertex( V2, aOffsetX, aOffsetY, aScale ),
                                       rotateAndShiftVertex( V3, aOffsetX, aOffsetY, aScale ) ) ;

                    // The break comes after the quad is emitted, so the last quad can go past
                    // aHEnd. For example, with start 90 and step 40, quads start at 90, 130, 170,
                    // 210 and 250, and the last one ends at 290.
                    aH = aH + aAngleH ;

                    if ( aH >= aHEnd )
                        break ;

                }
                while ( true ) ;

                // After the row, V2 and V3 hold the last column's corners. VTemp is set from V3
                // with X negated, and the triangle V3, V2, VTemp joins that column to its mirror
                // across X = 0.
                VTemp = V3 ;
                VTemp.P.X = -VTemp.P.X ;
                V3.N = CalcNormal( V2.P, V3.P, VTemp.P ) ;
                V2.N = CalcNormal( VTemp.P, V2.P, V3.P ) ;
                VTemp.N = CalcNormal( V3.P, VTemp.P, V2.P ) ;
                ogl_mpatch_3orT_colorVertex( rotateAndShiftVertex( V3,    aOffsetX, aOffsetY, aScale ),
                                   rotateAndShiftVertex( V2,    aOffsetX, aOffsetY, aScale ),
                                   rotateAndShiftVertex( VTemp, aOffsetX, aOffsetY, aScale ) ) ;

                // V3 now holds the mirrored vertex, so the next triangle pairs it with V2 and with
                // V2 mirrored across X = 0.
                V3 = VTemp;

                VTemp = V2 ;
                VTemp.P.X = -V2.P.X ;
                V3.N = CalcNormal( V2.P, V3.P, VTemp.P );
                V2.N = CalcNormal( VTemp.P, V2.P, V3.P );
                VTemp.N = CalcNormal( V3.P, VTemp.P, V2.P );
                ogl_mpatch_3orT_colorVertex( rotateAndShiftVertex( V3,    aOffsetX, aOffsetY, aScale ),
                                   rotateAndShiftVertex( V2,    aOffsetX, aOffsetY, aScale ),
                                   rotateAndShiftVertex( VTemp, aOffsetX, aOffsetY, aScale ) ) ;

                // The outer loop also stops only after a row is emitted. For example, a step of 50
                // gives rows starting at 0, 50, 100 and 150, and the last row reaches a polar
                // angle of 200.
                sV = sV + aAngleV;
            }
            while ( sV < 180 ) ;
        }

        /// <summary>
        /// Create a sphere with 30 degree steps.
        /// </summary>
        /// <param name="aOriginX">origin X</param>
        /// <param name="aRadius">radius of sphere</param>
        /// <param name="aOriginY">origin Y</param>
        /// <param name="aOriginZ">origin Z</param>
        /// <param name="V0">first vertex</param>
        /// <param name="V1">second vertex</param>
        /// <param name="V2">third vertex</param>
        /// <param name="V3">fourth vertex</param>
        /// <param name="aColor">color/alpha</param>
        /// <returns>sphere top (origin Z + radius)</returns>
        private float CreateSphereHorizontal(
            double aOriginX,
            double aRadius,
            double aOriginY,
            double aOriginZ,
            ref T_colorVertex V0,
            ref T_colorVertex V1,
            ref T_colorVertex V2,
            ref T_colorVertex V3,
            int aColor
        )
        {
            // Builds a full sphere at a fixed 30° step: 12 azimuth columns × 6 polar rows = 72
            // quads, or 144 triangles. The ref vertices serve as scratch space, so the caller gets
            // back the corners of the last quad (aH 330, sV 150).
            int aH ;
            int aV ;
            int sV ;

            sV = 0 ;
            do
            {
                aH = 0 ;
                // The polar band runs from sV to sV+30. With sV = 150, aV reaches 180, the bottom
                // pole.
                aV = sV + 30 ;
                do
                {
                    int aH2 = aH + 30 ;

                    double V0X = Math.Cos(  LorlaRel.RTL.__Global.DegToRad( aH ) );
                    double V1X = Math.Cos(  LorlaRel.RTL.__Global.DegToRad( aH2 ) ) ;
                    double sHcos = Math.Cos( LorlaRel.RTL.__Global.DegToRad( sV ) );
                    double aVcos = Math.Cos( LorlaRel.RTL.__Global.DegToRad( aV ) );
                    double V0Y = Math.Sin(  LorlaRel.RTL.__Global.DegToRad( aH ) );

                    double V1Y = Math.Sin( LorlaRel.RTL.__Global.DegToRad( aH2 ) );
                    double sHSin = Math.Sin( LorlaRel.RTL.__Global.DegToRad( sV ) );
                    double aVSin = Math.Sin( LorlaRel.RTL.__Global.DegToRad( aV ) );

                    // The argument order is X, radius, Y, Z. Positions are used as computed here,
                    // with no call to rotateAndShiftVertex as in the vertical sphere.
                    V0.P = __Global.D3DXVector3Init(
                               (float)(aOriginX + aRadius*V0X*sHSin),
                               (float)(aOriginY + aRadius*V0Y*sHSin),
                               (float)(aOriginZ + aRadius*sHcos)
                            );


                    V1.P = __Global.D3DXVector3Init(
                               (float)(aOriginX + aRadius*V0X*aVSin),
                               (float)(aOriginY + aRadius*V0Y*aVSin),
                               (float)(aOriginZ + aRadius*aVcos)
                           );
                    V2.P = __Global.D3DXVector3Init(
                               (float)(aOriginX + aRadius*V1X*sHSin),
                               (float)(aOriginY + aRadius*V1Y*sHSin),
                               (float)(aOriginZ + aRadius*sHcos)
                           );

                    V3.P = __Global.D3DXVector3Init(
                               (float)(aOriginX + aRadius*V1X*aVSin),
                               (float)(aOriginY + aRadius*V1Y*aVSin),
                               (float)(aOriginZ + aRadius*aVcos)
                           );

                    V0.Color = (uint)aColor ;

                    V1.Color = (uint)aColor;
                    V2.Color = (uint)aColor;
                    V3.Color = (uint)aColor;

                    // V1 and V2 are shared by both triangles of the quad, so each vertex normal is
                    // worked out once from its neighbours in the quad.
                    V0.N = CalcNormal( V2.P, V0.P, V1.P );
                    V1.N = CalcNormal( V0.P, V1.P, V3.P );
                    V2.N = CalcNormal( V3.P, V2.P, V0.P );
                    V3.N = CalcNormal( V1.P, V3.P, V2.P );

                    // In the sV = 0 row, V0 and V2 are the same pole point, so the first triangle
                    // of each quad there has zero area.
                    ogl_mpatch_3orT_colorVertex( V0, V2, V1 );
                    ogl_mpatch_3orT_colorVertex( V1, V2, V3 );

                    aH = aH + 30;

                    // The break comes after emitting, so the columns cover 0..360 exactly: 12
                    // steps of 30.
                    if ( aH >= 360 )
                        break ;

                }while ( true ) ;

                sV = sV + 30;
            }
            while ( sV < 180 ) ;

            // The returned value is the Z of the top pole, origin Z + radius. For example, Z 5 and
            // radius 2 give 7.
            return (float)(aOriginZ + aRadius) ;
        }

        /// <summary>
        /// Create a vertical cylinder.
        /// </summary>
        /// <param name="boundPly">selects the layout of side planes</param>
        /// <param name="V">verices</param>
        /// <param name="aOriginZ">origin Z</param>
        /// <param name="aHeight">height</param>
        /// <returns>origin Z + height</returns>
        private float CreateCylindricalArraySide(
                                                  bool boundPly,
                                                  T_colorVertex[] V,
                                                  double aOriginZ,
                                                  double aHeight
                                                )
        {
            // V is read in pairs: even indices on one rim and odd on the other. The side loop runs
            // I = 0, 2, …, 22 and reads up to V[I+3] = V[25], so V must hold at least 26 vertices.
            int  I ;

            I = 0 ;
            // Each step emits one side quad as two triangles, (I, I+1, I+2) and (I+2, I+1, I+3),
            // which gives 12 quads. These use whatever normals the caller put in V.
            do
            {
                ogl_mpatch_3orT_colorVertex( V[I+0], V[I+1], V[I+2] );
                ogl_mpatch_3orT_colorVertex( V[I+2], V[I+1], V[I+3] );
                I = I + 2;
            }
            while ( I < 24 ) ;

            // The side triangles above are already emitted, so overwriting the N fields below
            // affects only the caps. The caller's array keeps the cap normals afterwards.
            if ( !boundPly )
            {
                // Every odd-rim vertex from V[3] to V[23] takes V[1]'s normal, so the whole cap
                // shades flat. V[25] is left unchanged.
                V[1].N = CalcNormal(V[3].P, V[1].P, V[23].P);
                I = 3 ;
                do
                {
                    V[I].N = V[1].N;
                    I = I + 2;
                }
                while ( I <= 23 ) ;

                // This odd cap is drawn as three quads of two triangles: {1,3,21,23}, {5,7,17,19}
                // and {9,11,13,15}.
                ogl_mpatch_3orT_colorVertex( V[3], V[1], V[23] ) ;
                ogl_mpatch_3orT_colorVertex( V[3], V[23], V[21] );
                ogl_mpatch_3orT_colorVertex( V[5], V[19], V[7] );
                ogl_mpatch_3orT_colorVertex( V[7], V[19], V[17] );
                ogl_mpatch_3orT_colorVertex( V[11], V[9], V[15] );
                ogl_mpatch_3orT_colorVertex( V[11], V[15], V[13] );
                // The even cap repeats the same pattern with V[0]'s normal copied to V[2]..V[22]
                // and the same quad grouping shifted to even indices.
                V[0].N = CalcNormal( V[22].P, V[0].P, V[2].P ) ;
                I = 2 ;
                do
                {
                    V[I].N = V[0].N;
                    I = I + 2;
                }
                while ( I <= 22 ) ;

                ogl_mpatch_3orT_colorVertex( V[22], V[0], V[2] );
                ogl_mpatch_3orT_colorVertex( V[20], V[22], V[2] );
                ogl_mpatch_3orT_colorVertex( V[6], V[18], V[4] );
                ogl_mpatch_3orT_colorVertex( V[16], V[18], V[6] );
                ogl_mpatch_3orT_colorVertex( V[14], V[8], V[10] );
                ogl_mpatch_3orT_colorVertex( V[12], V[14], V[10] );
            }
            else
            {
                // With boundPly set, the cap quads are grouped differently: {1,3,5,23},
                // {7,9,19,21} and {11,13,15,17} for odd, and the matching even indices below. The
                // normal comes from V[3], V[1], V[5].
                V[1].N = CalcNormal(V[3].P, V[1].P, V[5].P );
                I = 3 ;
                do
                {
                    V[I].N = V[1].N;
                    I = I + 2;
                }
                while ( I <= 23 ) ;

                ogl_mpatch_3orT_colorVertex( V[3], V[1], V[5] );
                ogl_mpatch_3orT_colorVertex( V[5], V[1], V[23] );
                ogl_mpatch_3orT_colorVertex( V[7], V[21], V[9] );
                ogl_mpatch_3orT_colorVertex( V[9], V[21], V[19] );
                ogl_mpatch_3orT_colorVertex( V[11], V[17], V[13] );
                ogl_mpatch_3orT_colorVertex( V[13], V[17], V[15] );
                V[0].N = CalcNormal( V[4].P, V[0].P, V[2].P );
                I = 2 ;
                do
                {
                    V[I].N = V[0].N;
                    I = I + 2 ;
                }
                while ( I <= 22 ) ;

                ogl_mpatch_3orT_colorVertex( V[4], V[0], V[2] );
                ogl_mpatch_3orT_colorVertex( V[22], V[0], V[4] );
                ogl_mpatch_3orT_colorVertex( V[8], V[20], V[6] );
                ogl_mpatch_3orT_colorVertex( V[18], V[20], V[8] );

                ogl_mpatch_3orT_colorVertex( V[12], V[16], V[10] );
                ogl_mpatch_3orT_colorVertex( V[14], V[16], V[12] );
            }

            // aOriginZ and aHeight are used only for the returned top Z. For example, 10 and 4
            // give 14.
            float result = (float)(aOriginZ + aHeight ) ;
            return result;
        }

        /// <summary>
        /// Draw all shapes of a vector layer and store the prepared buffers.
        /// </summary>
        /// <param name="aLayer">layer to be drawn</param>
        /// <param name="aZUnit">z unit restored on failure</param>
        /// <param name="aIndex">index of the layer on the list</param>
        private void DrawVectorLayer(
                                      DRAROVEL_LayerVector aLayer,
                                      double aZUnit,
                                      int aIndex
                                    )
        {
            // The label registry and texture helper are cleared before the walk, so processShape
            // starts with empty per-layer state.
            __Global.LabelsReg().Reset() ;
            ( oTextureHelper as T_textureHelper ).Clear() ;

            // The lambda turns processShape's abort flag into the continue flag that ForEach
            // expects. Setting abort to true stops the walk.
            if ( !aLayer.ForEach( cutVectExtentL, "", null, "", true, oGIS.ScaleAsFloat,
                                  new DRAROVEL_ForEachShape( _shp => { bool abort = false; processShape( _shp, ref abort ); return !abort; } ) ) )
            {
                // A failed walk throws only when at least one shape was counted. With shpNo = 0,
                // execution goes on to the buffer steps without recording a count.
                if ( shpNo > 0 )
                {
                    // Before throwing, alpha blending is switched off (only for a layer whose
                    // Transparency is not 100), the scene is ended and zUnit is restored, so the
                    // device and scale are left usable.
                    if ( ( currentVL != null ) && ( currentVL.Transparency != 100 ) )
                        pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.AlphaBlendEnable, 0 ) ;
                    pD3DDevice.EndScene() ;
                    zUnit = aZUnit ;
                    throw new EGIS_Exception( __Global._rsrc( ref __Global.GIS_RS_ERR_3D_FAIL ), "", 1 ) ;
                }
            }
            else
                curVLlist[ aIndex ] = shpNo ;

            // These steps run after the walk and read the buffers that processShape filled. The
            // CR/CW and TR/TW list pairs differ only in the boolean passed.
            SaveMultiPatchBuffer() ;
            CreateMergedVectTriangleList( true,  ref vTLBufCR ) ;
            CreateMergedVectTriangleList( false, ref vTLBufCW ) ;
            CreateMergedVectTriangleList2( true,  ref vTLBufTR ) ;
            CreateMergedVectTriangleList2( false, ref vTLBufTW ) ;
            DefinePoints() ;
            DefinePoints2d() ;
            AddRoofArrays() ;
            SaveLabelBuffer() ;
        }

        /// <summary>
        /// Release a mesh tile and shrink the tile list.
        /// </summary>
        /// <param name="aTiles">tile list</param>
        /// <param name="aCounter">tile counter</param>
        /// <param name="aTileIndex">index of the tile</param>
        private void ReleaseMeshTile(
                                      ref SharpDX.Direct3D9.Mesh[] aTiles,
                                      ref int aCounter,
                                      int aTileIndex
                                    )
        {
            // Nothing happens when the counter is zero, or when aTileIndex is past the end of the
            // array (a null array counts as length 0).
            if ( aCounter == 0 )
                return ;

            int len = ( aTiles != null ) ? aTiles.Length : 0 ;
            if ( len - 1 < aTileIndex )
                return ;

            // ReleaseInterface takes a ref object, so the element goes through a local and the
            // result is written back into the slot.
            object obj = aTiles[ aTileIndex ] ;
            __Global.ReleaseInterface( ref obj ) ;
            aTiles[ aTileIndex ] = obj as SharpDX.Direct3D9.Mesh ;
            // The counter is decremented and the array is resized with SetLength to that new
            // count, so the two stay in step after each release.
            aCounter-- ;
            LorlaRel.RTL.__Global.SetLength<SharpDX.Direct3D9.Mesh>( ref aTiles, aCounter ) ;
        }

        /// <summary>
        /// Release a line or point tile and shrink the tile list.
        /// </summary>
        /// <param name="aTiles">tile list</param>
        /// <param name="aCounter">tile counter</param>
        /// <param name="aTileIndex">index of the tile</param>
        private void ReleaseVectTile(
                                      ref T_vectTileInfo[] aTiles,
                                      ref int aCounter,
                                      int aTileIndex
                                    )
        {
            // This uses the same guards as ReleaseMeshTile. Here the tile owns a vertex array
            // rather than a mesh.
            if ( aCounter == 0 )
                return ;

            int len = ( aTiles != null ) ? aTiles.Length : 0 ;
            if ( len - 1 < aTileIndex )
                return ;

            // Setting the tile's Buffer to length 0 frees its vertices before the tile array is
            // shrunk to the decremented counter.
            LorlaRel.RTL.__Global.SetLength<T_colorVertex>( ref aTiles[ aTileIndex ].Buffer, 0 ) ;
            aCounter-- ;
            LorlaRel.RTL.__Global.SetLength<T_vectTileInfo>( ref aTiles, aCounter ) ;
        }

        /// <summary>
        /// Release a vector tile described on the tile info list.
        /// </summary>
        /// <param name="aIndex">index on the tile info list</param>
        private void ReleaseVectorTile( int aIndex )
        {
            // aIndex is used without a range check. The stored TileIndex picks the slot inside the
            // list that TileType selects.
            int idx = arVectorTilesInfo[ aIndex ].TileIndex ;

            // Each type code maps to one tile array and its counter: 1 CW, 2 CR, 3 TW, 4 TR, 9 and
            // 10 multipatch C and T, 11 lines, 12 points. Any other code releases nothing.
            switch ( arVectorTilesInfo[ aIndex ].TileType )
            {
                case 1 :
                    ReleaseMeshTile( ref meshVectTilesCW, ref meshVectTilesCounterCW, idx ) ;
                    break ;
                case 2 :
                    ReleaseMeshTile( ref meshVectTilesCR, ref meshVectTilesCounterCR, idx ) ;
                    break ;
                case 3 :
                    ReleaseMeshTile( ref meshVectTilesTW, ref meshVectTilesCounterTW, idx ) ;
                    break ;
                case 4 :
                    ReleaseMeshTile( ref meshVectTilesTR, ref meshVectTilesCounterTR, idx ) ;
                    break ;
                case 9 :
                    ReleaseMeshTile( ref meshMPatchTilesC, ref meshMPatchTilesCounterC, idx ) ;
                    break ;
                case 10 :
                    ReleaseMeshTile( ref meshMPatchTilesT, ref meshMPatchTilesCounterT, idx ) ;
                    break ;
                case 11 :
                    ReleaseVectTile( ref meshLineTiles, ref meshLineTilesCounter, idx ) ;
                    break ;
                case 12 :
                    ReleaseVectTile( ref meshPointTiles, ref meshPointTilesCounter, idx ) ;
                    break ;
            }
        }

        /// <summary>
        /// Find the 3D point under a screen point.
        /// </summary>
        /// <param name="aPoint">screen point</param>
        /// <returns>3D point or zero point if nothing was found</returns>
        private DRAROVEL_Point3D ScreenTo3DPoint( System.Drawing.Point aPoint )
        {
            DRAROVEL_Point3D       ptg   = new DRAROVEL_Point3D() ;
            DRAROVEL_LayerAbstract layer = null ;
            DRAROVEL_Shape         shp   = null ;
            int                part  = 0 ;
            DRAROVEL_Point3D       result ;

            // The search uses mode 0 with the final flag false, and only the hit point is kept.
            // The layer, shape and part outputs are dropped.
            if ( Select3DObject( aPoint, 0, ref layer, ref ptg, ref shp, ref part, false ) )
                result = ptg ;
            else
            {
                // A miss returns X, Y, Z and M all 0. A hit exactly at the origin looks the same
                // to callers.
                result   = new DRAROVEL_Point3D() ;
                result.X = 0 ;
                result.Y = 0 ;
                result.Z = 0 ;
                result.M = 0 ;
            }

            return result ;
        }

        /// <summary>
        /// Adapt mouse to move in 3D according to 2D navigation.
        /// </summary>
        private void AdaptMouseToViewer(
        )
        {
            double  oldRefX ;
            double  oldRefY ;
            double  moveRadius;
            double  polarRadius;
            double  newCameraZ;

            // The current reference point in map XY is the negation of the turn and fly offsets,
            // and dTurn and dFly are written back the same way below.
            oldRefX = -dTurn ;
            oldRefY = -dFly ;

            DRAROVEL_Point3D pt = mousePos3D ;

            // moveRadius is the plain XY distance from the reference point to the 3D point under
            // the mouse.
            moveRadius = Math.Sqrt( 1.0*( pt.X - oldRefX ) * (1.0*( pt.X - oldRefX )) + (1.0*( pt.Y - oldRefY )) * ( pt.Y - oldRefY ) ) ;

            // The method skips moves under 1 unit and cases where camera Z is within 0.1 of
            // dRadius, where the zoom ratio below would be about 1.
            if ( ( Math.Abs ( moveRadius ) < 1 ) || ( Math.Abs ( cameraPosition.Z - dRadius ) < 0.1 ) )
                return;

            // polarRadius is the zoom ratio, camera Z / dRadius. The new reference is put at
            // moveRadius / polarRadius from the mouse point.
            polarRadius = cameraPosition.Z /dRadius;
            double  polarRadiusEnd ;

            polarRadiusEnd = moveRadius/polarRadius;

            double  intercept;
            double  quadB;
            double  sX;
            double  quadA;
            double  quadC;
            double  D;
            double  dNewX1;
            double  dNewY1;
            double  dNewX2;
            double  dNewY2;
            double  dDist1;
            double  dDist2;
            double  slope;
            double  dNewRefX;
            double  dNewRefY;

            // This is the line through the old reference point and the mouse point, as y = slope*x +
            // intercept.
            slope = ( oldRefY - pt.Y )/( oldRefX - pt.X );
            intercept = -slope*oldRefX + oldRefY;

            // The quadratic intersects the line with a circle centred on the mouse point (sX,
            // pt.Y) with radius polarRadiusEnd. Substituting gives (1+m²)(x−sX)² = R².
            sX = pt.X;
            quadA = slope*slope+1;
            quadB = -2*(sX+slope*slope*sX);
            quadC = (slope*slope+1)*sX*sX - polarRadiusEnd*polarRadiusEnd;
            // D works out to 4(1+m²)R², so the roots are sX ± R/√(1+m²). These are the two points
            // at distance R along the line on either side of the mouse.
            D  = quadB*quadB - 4*quadA*quadC;

            dNewX1 = ( -quadB + Math.Sqrt(D) )/( 2 * quadA );
            dNewY1 = slope*dNewX1 + intercept;
            dDist1 = Math.Sqrt(( dNewX1 - oldRefX )
                  *(dNewX1- oldRefX)+(dNewY1 - oldRefY)*(dNewY1 - oldRefY));

            dNewX2 = ( -quadB - Math.Sqrt(D) )/2/quadA;
            dNewY2 = slope*dNewX2 + intercept;

            dDist2 = Math.Sqrt(
                  ( dNewX2- oldRefX )*(dNewX2 - oldRefX)
                  +(dNewY2 - oldRefY)*(dNewY2 - oldRefY)
                 );

            // The method keeps the root nearer the old reference. For example, with reference
            // (0,0), mouse (10,0) and ratio 2, R is 5, the roots are x = 15 and x = 5, and 5 is
            // chosen, so dTurn becomes −5.
            if ( dDist1 <= dDist2 )
            {
                dNewRefX = dNewX1 ;
                dNewRefY = dNewY1 ;
            }
            else
            {
                dNewRefX = dNewX2 ;
                dNewRefY = dNewY2 ;
            }
            dTurn  = -dNewRefX ;
            dFly   = -dNewRefY ;

            double newZunit ;

            // This uses zUnit as a divisor, so zUnit must be non-zero here. The same holds for
            // zScaleFactor in the offset below.
            newZunit = zScaleFactor * zLevel / zUnit ;
            // The eye target's Z moves toward the mouse Z by the same ratio. For example, mouse Z
            // 100, zEyeTo 40 and ratio 2 give newCameraZ 30 and zEyeTo 70.
            newCameraZ = ( mousePos3D.Z - zEyeTo ) / polarRadius ;
            zEyeTo = mousePos3D.Z - newCameraZ;

            referencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceZero;
            // The offset is set before SetReferencePoint, which then reads referencePointOffset in
            // zero-reference mode.
            SetReferencePointOffset ( ( newZunit + zEyeTo ) * zUnit / zScaleFactor);
            SetReferencePoint( referencePointMode, referencePointOffset) ;
        }

        /// <summary>
        /// Extract the red component of a color.
        /// </summary>
        /// <param name="color">color/alpha</param>
        /// <returns>red component</returns>
        private uint GetRGBColor( uint color )
        {
            uint result ;

            // Bits 16–23 are masked and shifted down. For example, 0xAABBCC gives 0xAA, and any
            // bits above 23 are dropped.
            result =  (uint) ( ( color & 0xFF0000 ) >> 16 );

            return result ;
        }
        /// <summary>
        /// Extract the green component of a color.
        /// </summary>
        /// <param name="color">color/alpha</param>
        /// <returns>green component</returns>
        private uint GetGColor( uint color )
        {
            uint result ;

            // Bits 8–15 are kept. For example, 0xAABBCC gives 0xBB.
            result =  (uint) ( ( color & 0xFF00   ) >> 8 );

            return result ;
        }
        /// <summary>
        /// Extract the blue component of a color.
        /// </summary>
        /// <param name="color">color/alpha</param>
        /// <returns>blue component</returns>
        private uint GetBColor( uint color )
        {
            uint result ;

            // Only the low byte is kept, and the zero shift leaves it in place. For example,
            // 0xAABBCC gives 0xCC.
            result =  (uint) ( ( color & 0xFF     ) >> 0 );

            return result ;
        }
        #endregion
   }
}
