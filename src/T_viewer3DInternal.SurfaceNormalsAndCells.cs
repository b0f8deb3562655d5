/*
 * Builds and draws Direct3D 9 vertex data for a terrain viewer: an orientation arrow with colored
 * axis lines, a translucent flood plane, per-vertex normals for DEM grid points and surface rings,
 * and triangle strips for one grid row. DrawLines fills an 18-entry vertex array, copies it into a
 * vertex buffer it creates and releases on each call, and draws lines or the flood quad depending
 * on its argument. FillCells walks one LOD-spaced row pair of the DEM, asking D3DXVector3Get for
 * positions and GetNormalVector for smoothed normals. It draws the strip through DrawStripV1
 * between lockTextureVB and unlockTextureVB calls, and grows the detWnd rectangle that later calls
 * read. The inner helpers run only when their runtime flags are set.
 */
namespace LorlaRel.NDK
{
    using System ;
    using System.Drawing ;
    using SharpDX ;
    using SharpDX.Direct3D9 ;
    using LorlaRel.RTL ;
    using LorlaRel.NDK ;
    using LorlaRel.D3D ;
    using LorlaRel.NDK.WPF ;

    /// <summary>
    /// Internal class for Viewer3D.
    /// </summary>
    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        /// <summary>
        /// Returns 0 after drawing, or E_FAIL if buffer creation, lock or unlock fails. Vertices
        /// 0-7 form four arrow lines, 8-13 three axis lines, and 14-17 a four-corner flood quad.
        /// With Arrow true only the lines can be drawn (also gated by bArrow); with Arrow false
        /// only the flood quad can be drawn (gated by Flood.Active). Both vertex groups are rebuilt
        /// on every call either way.
        /// </summary>
        private unsafe int DrawLines( bool Arrow )
        {
            int hr ;
            T_colorVertex[] sverts = null ;
            int linesCount ;
            int primCount ;
            SharpDX.DataStream vbData ;
            SharpDX.Direct3D9.VertexBuffer pLinesVB ;
            double rescX ;
            double deltaX;
            double deltaY;
            double offsetX;
            double offsetY;
            // Generic COM failure HRESULT, returned on every failure path in place of the
            // underlying code.
            const int E_FAIL = unchecked( (int)0x80004005 ) ;

            // Sized for all three groups at once so a single buffer and stream binding serve both
            // draw calls below.
            LorlaRel.RTL.__Global.SetLength<T_colorVertex>( ref sverts, 18 ) ;
            rescX = wndXSize ;
            if ( scrRatio > 1 )
                rescX = rescX * scrRatio ;
            // linesCount sizes the buffer (18 vertices); primCount 7 makes the LineList draw
            // consume vertices 0-13 as seven segments, leaving 14-17 for the strip.
            linesCount = 18 ;
            primCount = 7 ;

            double TopOfFlood ;
            TopOfFlood = zEyeTo + zOffset + 1;
            // The arrow anchor follows the eye position under the newer transform, otherwise the
            // negated turn and fly offsets.
            if ( newTransform )
            {
                deltaX = eyeX ;
                deltaY = -eyeY ;
            }
            else
            {
                deltaX = -dTurn ;
                deltaY = -dFly ;
            }
            // Vertices 0-1 run from the arrow tip (rescX/10 below the anchor in Y) to a wing point
            // rescX/12.5 below and rescX/120 to the side. With rescX 1200 that is a tip at -120
            // and a wing at (-10, -96).
            sverts[0].P = 
                __Global.D3DXVector3Init( (float)(deltaX),(float)(deltaY-(rescX/10)),(float)(TopOfFlood)) ;

            sverts[0].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[0].Color = 4278190080u;

            sverts[1].P = 
                __Global.D3DXVector3Init((float)(deltaX-(rescX/120)),(float)(deltaY-(rescX/12.5)),(float)(TopOfFlood)) ;

            sverts[1].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[1].Color = 4278190080u;

            sverts[2].P = 
                __Global.D3DXVector3Init((float)(deltaX),(float)(deltaY-(rescX/10)),(float)(TopOfFlood)) ;

            sverts[2].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[2].Color = 4278190080u;

            // Vertices 2-3 make the arrow shaft from the tip back to the anchor.
            sverts[3].P = 
                __Global.D3DXVector3Init((float)(deltaX),(float)(deltaY-0),(float)TopOfFlood) ;

            sverts[3].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[3].Color = 4278190080u;

            sverts[4].P = 
                __Global.D3DXVector3Init((float)(deltaX),(float)(deltaY-0),(float)(TopOfFlood)) ;

            sverts[4].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[4].Color = 4278190080u;

            // Vertices 4-5 make a vertical drop from the anchor down to defaultZ, tying the arrow
            // to the base height.
            sverts[5].P = 
                __Global.D3DXVector3Init((float)(deltaX),(float)(deltaY-0),(float)(defaultZ)) ;

            sverts[5].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[5].Color = 4278190080u;

            // Vertices 6-7 mirror the first wing on the other side (+rescX/120).
            sverts[6].P = 
                __Global.D3DXVector3Init((float)(deltaX),(float)(deltaY-(rescX/10)),(float)TopOfFlood) ;

            sverts[6].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[6].Color = 4278190080u;

            sverts[7].P = 
                __Global.D3DXVector3Init((float)(deltaX+(rescX/120)),(float)(deltaY-(rescX/12.5)),(float)TopOfFlood) ;

            sverts[7].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[7].Color = 4278190080u;

            // The axis lines use the unraised height, one unit below the arrow.
            TopOfFlood = zEyeTo + zOffset ;


            // Under the newer transform the eye position is the origin and no extra shift applies;
            // otherwise the origin is eyeTo shifted by the turn and fly offsets.
            if ( newTransform )
            {
                offsetX = eyeX ;
                offsetY = -eyeY ;
                deltaX = 0 ;
                deltaY = 0 ;
            }
            else
            {
                offsetX = eyeTo.X ;
                offsetY = eyeTo.Y ;
                deltaX = -dTurn ;
                deltaY = -dFly ;
            }

            // Each axis is a segment of length rescX starting at the same origin: 8-9 along X in
            // red, 10-11 along Y in green, 12-13 along Z in blue.
            sverts[8].P = 
                __Global.D3DXVector3Init( (float)(deltaX + offsetX),(float)(deltaY + offsetY),(float)TopOfFlood) ;

            sverts[8].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[8].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_XRGB(255, 0, 0);

            sverts[9].P = 
                __Global.D3DXVector3Init( (float)(deltaX + offsetX + rescX),(float)(deltaY + offsetY),(float)TopOfFlood) ;

            sverts[9].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[9].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_XRGB(255, 0, 0);

            sverts[10].P = 
                __Global.D3DXVector3Init( (float)(deltaX + offsetX ),(float)(deltaY + offsetY),(float)(TopOfFlood)) ;

            sverts[10].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[10].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_XRGB(0, 255, 0);

            sverts[11].P = 
                __Global.D3DXVector3Init( (float)(deltaX + offsetX ),(float)(deltaY + offsetY + rescX),(float)TopOfFlood) ;

            sverts[11].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[11].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_XRGB(0, 255, 0);

            sverts[12].P = 
                __Global.D3DXVector3Init( (float)(deltaX + offsetX ),(float)(deltaY + offsetY),(float)TopOfFlood) ;

            sverts[12].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[12].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_XRGB(0, 0, 255);

            sverts[13].P = 
                __Global.D3DXVector3Init( (float)(deltaX + offsetX),(float)(deltaY + offsetY),(float)(TopOfFlood + rescX)) ;

            sverts[13].N = __Global.D3DXVector3Init(0.0f, 1.0f, 0.0f);
            sverts[13].Color = (uint)LorlaRel.D3D.__Global.D3DCOLOR_XRGB(0, 0, 255);

            // The flood height goes through the same vertical scaling as the terrain: the level
            // above zLevel, times zScaleFactor, divided by zUnit.
            TopOfFlood = zScaleFactor * (Flood.Level - zLevel) / zUnit ;

            uint act_sclr;

            // Transparency is a percentage mapped onto 0-255 and truncated; 50 gives 127, 100
            // gives 255. The RGB parts come from Flood.Color.
            uint alpha = (uint)LorlaRel.RTL.__Global.Trunc( Flood.Transparency / 100d * 255.0 ) ;
            act_sclr = (uint)LorlaRel.D3D.__Global.D3DCOLOR_ARGB( (int)alpha,
                LorlaRel.RTL.__Global.GetRValue( (uint)Flood.Color ),
                LorlaRel.RTL.__Global.GetGValue( (uint)Flood.Color ),
                LorlaRel.RTL.__Global.GetBValue( (uint)Flood.Color )
            ) ;


            double floodSz;
            // The quad reaches past the normalized extent by 1/50 of its width and height on each
            // side. Example: XMin 0, XMax 1000 gives a margin of 20, so X spans -20 to 1020.
            floodSz = ( normExt.XMax - normExt.XMin ) / 50;
            deltaY = ( normExt.YMax - normExt.YMin ) / 50 ;
            sverts[14].P.X = (float)(normExt.XMin - floodSz);
            sverts[14].P.Y = (float)(normExt.YMin - deltaY);
            sverts[14].P.Z = (float)TopOfFlood;
            sverts[14].Color = act_sclr;
            sverts[15].P.X = (float)(normExt.XMax + floodSz);
            sverts[15].P.Y = (float)(normExt.YMin - deltaY);
            sverts[15].P.Z =(float)TopOfFlood;
            sverts[15].Color= act_sclr;
            sverts[16].P.X = (float)(normExt.XMin - floodSz);
            sverts[16].P.Y = (float)(normExt.YMax + deltaY);
            sverts[16].P.Z = (float)TopOfFlood;
            sverts[16].Color = act_sclr;
            sverts[17].P.X = (float)(normExt.XMax + floodSz);
            sverts[17].P.Y = (float)(normExt.YMax + deltaY);
            sverts[17].P.Z = (float)TopOfFlood;
            sverts[17].Color = act_sclr;

            // The strip order 14,15,16,17 forms triangles (14,15,16) and (15,16,17). Each corner's
            // normal comes from a triangle that has that corner as the middle argument to
            // CalcNormal.
            sverts[14].N = CalcNormal( sverts[16].P, sverts[14].P, sverts[15].P );
            sverts[15].N = CalcNormal( sverts[14].P, sverts[15].P, sverts[16].P );
            sverts[16].N = CalcNormal( sverts[17].P, sverts[16].P, sverts[15].P );
            sverts[17].N = CalcNormal( sverts[15].P, sverts[17].P, sverts[16].P );


            // Sized for all 18 vertices with the same position-normal-diffuse format that SetFVF
            // declares below. The stride is sizeof(T_colorVertex) in both places, so the struct
            // layout has to match that format.
            hr = LorlaRel.D3D.IDirect3DDevice9Extender.CreateVertexBuffer(
                pD3DDevice,
                linesCount * sizeof( T_colorVertex ),
                SharpDX.Direct3D9.Usage.Dynamic | SharpDX.Direct3D9.Usage.WriteOnly,
                VertexFormat.Position |
                VertexFormat.Normal |
                VertexFormat.Diffuse,
                Pool.Default,
                out pLinesVB,
                null
            ) ;
            if ( hr != 0 ) {
                return E_FAIL;
            }

            // Offset and size 0 lock the whole buffer.
            hr = LorlaRel.D3D.IDirect3DVertexBuffer9Extender.Lock( pLinesVB, 0, 0, out vbData, LockFlags.None ) ;
            if ( hr != 0 ) {
                return E_FAIL ;
            }
            // The whole array is written, so its length must not exceed the buffer's 18-vertex
            // capacity.
            vbData.WriteRange<T_colorVertex>( sverts );
            try
            {
                pLinesVB.Unlock();
            }
            catch(System.Exception)
            {
                return E_FAIL;
            }

            // Binds the buffer as stream 0 and clears any texture left from terrain drawing, so
            // the lines and flood use only their vertex colors.
            pD3DDevice.SetStreamSource( 0, pLinesVB, 0, sizeof( T_colorVertex ) ) ;
            LorlaRel.D3D.IDirect3DDevice9Extender.SetFVF( pD3DDevice, VertexFormat.Position |
                VertexFormat.Normal |
                VertexFormat.Diffuse ) ;
            pD3DDevice.SetTexture( 0, null ) ;


            // Draws vertices 0-13 as line pairs; the flood vertices that follow are not touched by
            // this call.
            if ( ( Arrow ) && ( bArrow ) ) {
                IDirect3DDevice9Extender.DrawPrimitive( pD3DDevice, PrimitiveType.LineList, 0, (uint)primCount) ;
            }



			// Blending is switched on only around the flood draw and off again afterwards, so
			// later drawing is not left blending.
			if ( (!Arrow) && (Flood.Active ))
			{
                pD3DDevice.SetRenderState(RenderState.AlphaBlendEnable, 1);
                pD3DDevice.SetRenderState<Blend>(RenderState.SourceBlend, Blend.SourceAlpha);
                pD3DDevice.SetRenderState<Blend>(RenderState.DestinationBlend, Blend.InverseSourceAlpha);
                pD3DDevice.SetRenderState<BlendOperation>(RenderState.BlendOperation, BlendOperation.Add);

                // Start vertex 14 with two triangles covers exactly vertices 14-17.
                IDirect3DDevice9Extender.DrawPrimitive( pD3DDevice, PrimitiveType.TriangleStrip, 14, (uint)2);
                pD3DDevice.SetRenderState( RenderState.AlphaBlendEnable, 0 ) ;
            }


            // The buffer is created on each call and released here before returning.
            if ( pLinesVB != null )
            {
                object o = pLinesVB ; __Global.ReleaseInterface( ref o ); pLinesVB = (SharpDX.Direct3D9.VertexBuffer)o ;
            }

            hr = 0 ;
            return hr;

        }





        /// <summary>
        /// Converts a DEM grid index pair into a world-space point: X and Y come from
        /// DemElevationX/Y and Z is the raw elevation. Callers that need vertical exaggeration
        /// apply zScaleFactor themselves.
        /// </summary>
        private Vector3 D3DXVector3Get( int data_x, int data_y )
        {
            var result = default( Vector3 );
            result.X = (float)DemElevationX( data_x );
            result.Y = (float)DemElevationY( data_y );
            result.Z = (float)GETDemElevation( data_x, data_y );
            return result;
        }

        /// <summary>
        /// Smooths a grid point's normal by averaging the normals of the triangles it shares with
        /// its four LOD neighbours: p2 left (i-lodStep), p4 below (j-lodStep), p5 right
        /// (i+lodStep), p6 above (j+lodStep). The sum is divided by the number of triangles, not
        /// renormalized.
        /// </summary>
        private Vector3 GetNormalVector( int i, int j )
        {
            Vector3 result;

            result = default( Vector3 );

            // When runtime flag 1496 is set all of this is skipped, and the zero vector falls
            // through to the halving at the end, so the result is zero.
            if ( !RuntimeFlags.Values.IsSet( 1496 ) )
            {
                Vector3 p1 = new Vector3() ;
                Vector3 p2 = new Vector3() ;
                Vector3 p4 = new Vector3() ;
                Vector3 p5 = new Vector3() ;
                Vector3 p6 = new Vector3() ;
                Vector3 n1, n2, n3, n4, s1, s2 ;

                p1 = D3DXVector3Get( i, j );
                p1.Z = (float)(p1.Z * zScaleFactor);

                // A neighbour is read only when its index stays inside 0..demFrameSize; otherwise
                // it stays the zero vector. The edge branches below then pick only triangles that
                // use neighbours that exist.
                if (i>=lodStep)
                {
                    p2 = D3DXVector3Get( i-lodStep, j ) ;
                    p2.Z =(float)( p2.Z * zScaleFactor );
                }

                if (j>=lodStep)
                {
                    p4 = D3DXVector3Get( i, j-lodStep ) ;
                    p4.Z =(float)( p4.Z * zScaleFactor);
                }

                if (i+lodStep<=demFrameSize)
                {
                    p5 = D3DXVector3Get( i+lodStep, j ) ;
                    p5.Z = (float)(p5.Z * zScaleFactor);
                }

                if (j+lodStep<=demFrameSize)
                {
                    p6 = D3DXVector3Get( i, j+lodStep ) ;
                    p6.Z = (float)(p6.Z * zScaleFactor);
                }

                //Need avg of 4 vectors (except in corners)
                if (i==0)
                {
                    // Corner points use one triangle each and return its normal directly.
                    if (j==0)
                        return CalcNormal( p1, p5, p6 ) ;
                    if (j==demFrameSize)
                        return CalcNormal( p1, p4, p5 ) ;

                    // avg  p1p4p5,p1p5p6
                    n1 = CalcNormal( p1, p4, p5 ) ;
                    // Along i == 0 two triangles are summed here. X is halved now, and Y and Z are
                    // halved by the shared code after the if chain.
                    n2 = CalcNormal( p1, p5, p6 ) ;
                    LorlaRel.D3D.__Global.D3DXVec3Add( out result, n1, n2 ) ;
                    result.X = (float)(result.X / 2);
                }
                else if (i==demFrameSize-1)
                {
                    // The right edge is tested as i == demFrameSize-1; its corners and edge use
                    // triangles built from p2, which lies to the left.
                    if (j==0)
                        return CalcNormal( p1, p6, p2 ) ;
                    if (j==demFrameSize)
                        return CalcNormal( p1, p2, p4 ) ;

                    // avg p1p2p4,p1p6p2
                    n1 = CalcNormal( p1, p2, p4 ) ;
                    n2 = CalcNormal( p1, p6, p2 ) ;
                    LorlaRel.D3D.__Global.D3DXVec3Add( out result, n1, n2 ) ;
                    // The sum of two triangle normals is halved component by component to form
                    // their average.
                    result.X = (float)(result.X / 2);
                    result.Y = (float)(result.Y / 2);
                    result.Z = (float)(result.Z / 2);
                    return result;
                }
                else if (j==demFrameSize)
                {
                    // avg p1p2p4,p1p4p5
                    n1 = CalcNormal( p1, p2, p4 ) ;
                    // Top edge j == demFrameSize: average of the two triangles that use the lower
                    // neighbour p4.
                    n2 = CalcNormal( p1, p4, p5 ) ;
                    LorlaRel.D3D.__Global.D3DXVec3Add( out result, n1, n2 ) ;
                    result.X = (float)(result.X / 2);
                    result.Y = (float)(result.Y / 2);
                    result.Z = (float)(result.Z / 2);
                    return result;
                }
                else if (j==0)
                {
                    // avg  p1p5p6,p1p6p2
                    n1 = CalcNormal( p1, p5, p6 ) ;
                    // Bottom edge j == 0: average of the two triangles that use the upper
                    // neighbour p6.
                    n2 = CalcNormal( p1, p6, p2 ) ;
                    LorlaRel.D3D.__Global.D3DXVec3Add( out result, n1, n2 ) ;
                    result.X = (float)(result.X / 2);
                    result.Y = (float)(result.Y / 2);
                    result.Z = (float)(result.Z / 2);
                    return result;
                }
                else
                {
                    // avg the four  p1p2p4,p1p4p5,p1p5p6,p1p6p2
                    n1 = CalcNormal( p1, p2, p4 ) ;
                    // Interior points sum the four triangles in pairs (s1 and s2) and divide by 4.
                    n2 = CalcNormal( p1, p4, p5 ) ;
                    n3 = CalcNormal( p1, p5, p6 ) ;
                    n4 = CalcNormal( p1, p6, p2 ) ;

                    LorlaRel.D3D.__Global.D3DXVec3Add( out s1, n1, n2 ) ;
                    LorlaRel.D3D.__Global.D3DXVec3Add( out s2, n3, n4 ) ;
                    LorlaRel.D3D.__Global.D3DXVec3Add( out result, s1, s2 ) ;

                    result.X = (float)(result.X / 4);
                    result.Y = (float)(result.Y / 4);
                    result.Z = (float)(result.Z / 4);
                    return result;
                }
            }
            // Reached by the i == 0 edge case, which halved only X, and by the flag-skipped path,
            // where the vector is zero.
            result.Y = (float)(result.Y / 2);
            result.Z = (float)(result.Z / 2);
            return result;
        }

        /// <summary>
        /// Copies a vertex position into a standalone Vector3 so it can be passed to CalcNormal.
        /// </summary>
        private Vector3 GetVertexSurf( int i, T_colorVertex[] vertices )
        {
            var result = default( Vector3 );
            result.X = vertices[i].P.X;
            result.Y = vertices[i].P.Y;
            result.Z = vertices[i].P.Z;
            return result;
        }

        /// <summary>
        /// Assigns normals to a strip stored as vertex pairs (j, j+1) and treats it as a closed
        /// ring. Example with cnt 10: pairs 0,2,4,6 are computed, pair 0 takes pair 6 (cnt-4) as
        /// its predecessor, and the loop stops at j = 8, whose pair copies pair 0's normals.
        /// </summary>
        private void BuildvBufferSurfNormals(int cnt, ref T_colorVertex[] vertices )
        {
            // Runtime flag 1500 turns off normal generation entirely, leaving the existing normals
            // as they are.
            if ( RuntimeFlags.Values.IsSet( 1500 ) ) { return; }

            Vector3 n, p0, p1, p2, p3, p4, p5 ;

            int j = 0;
            // The loop bound cnt-3 keeps the j+2 read inside the array.
            int i1, i2 = cnt;
            i1 = i2 - 3;
            while ( j < i1 )
            {

                p0 = GetVertexSurf( j, vertices );

                // The first pair has no earlier pair, so it wraps to the pair at cnt-4.
                if ( j == 0 )
                    p1 = GetVertexSurf( i2 - 4, vertices );
                else
                    p1 = GetVertexSurf( j - 2, vertices );

                p2 = GetVertexSurf( j + 1, vertices );
                p3 = GetVertexSurf( j + 2, vertices );

                // Polygon sources use the opposite argument order in CalcNormal, so their normals
                // face the other way from those of other shape types.
                if ( ( (int)(srcShpType) == (int)(DRAROVEL_ShapeType.gisShapeTypePolygon) ) ) {
                    n = CalcNormal( p0, p2, p1 ) ;
                    p4 = CalcNormal( p0, p3, p2 ) ;
                } else {
                    n = CalcNormal( p0, p1, p2 ) ;
                    p4 = CalcNormal( p0, p2, p3 ) ;
                }

                // One averaged normal is shared by both vertices of the pair, giving each pair
                // flat shading across the ring.
                LorlaRel.D3D.__Global.D3DXVec3Add( out p5, n, p4 ) ;
                p5.X = (float)(p5.X / 2);
                p5.Y = (float)(p5.Y / 2);
                p5.Z = (float)(p5.Z / 2);
                vertices[j].N = p5 ;
                vertices[j + 1].N = p5 ;
                j += 2 ;
            }

            // Closes the ring: the pair just past the loop gets the first pair's normals, so the
            // seam shades the same on both sides.
            vertices[j].N = vertices[0].N ;
            vertices[j + 1].N = vertices[1].N ;
        }

        /// <summary>
        /// Builds and draws the triangle strip for the grid row given by start_point, stepping
        /// through columns every lodStep samples. The strip alternates lower-row and upper-row
        /// points. Wnd restricts the columns to detWnd and adds image texture coordinates; without
        /// Wnd, points inside the xMin1..yMax1 window expand detWnd and can cut the strip. Returns
        /// the last lock or unlock result, or 0 when flag 1504 is set.
        /// </summary>
        private int FillCells( int start_point, bool Wnd )
        {
            uint i = default( uint );
            uint it = default( uint );
            uint firstRow = default( uint );
            T_textureVertex[] vertices = default(T_textureVertex[] );
            SharpDX.DataStream vbData = default(SharpDX.DataStream );
            int Result = default( int ), Column = default( int ), vCnt = default( int ), rght = default( int ), env = default( int );
            int cols = default( int ), xdata = default( int ), ydata = default( int ), xdm, ydm, lastY ;
            bool trebaEndRow = default( bool );
            uint ttemp_endRow = default( uint ) ;

            if ( !RuntimeFlags.Values.IsSet( 1504 ) )
            {
                vertices = null;
                vbData = null;

                cols = start_point;
                i = 0;
                it = 1;
                firstRow = (uint)cols;
                // lodStep = 2^lod, so lod 0, 1 and 2 give steps of 1, 2 and 4.
                lodStep = (int)LorlaRel.RTL.__Global.Trunc( LorlaRel.RTL.__Global.Power( 2.0, lod * 1.0 ) );
                ttemp_endRow = 0;
                // A full row takes two vertices per column step plus four extra. Example:
                // demFrameSize 256 and lodStep 2 give 256/2*2 + 4 = 260.
                prismVBSize = (int)( LorlaRel.RTL.__Global.Trunc( 2.0 * demFrameSize / lodStep ) + 4 );
                // it is 1, so the body runs once, for row firstRow.
                for ( i = 0; i <= it - 1; i++ )
                {
                    cols = (int)( firstRow + i );
                    trebaEndRow = true;
                    // The texture vertex buffer has to be locked before filling; a nonzero result
                    // is returned as is.
                    Result = lockTextureVB( ref vbData ) ;
                    if ( Result != 0 ) {
                        return Result ;
                    }
                    LorlaRel.RTL.__Global.SetLength<T_textureVertex>( ref vertices , prismVBSize );
                    vCnt = 0;
                    // By default columns run from leftColumn to the frame edge. With Wnd they span
                    // detWnd, including one extra step past its right side.
                    Column = (int)LorlaRel.RTL.__Global.Trunc( ( leftColumn * 1.0 / lodStep ) );
                    env = demFrameSize - leftColumn;

                    if (Wnd)
                    {
                        Column = (int)LorlaRel.RTL.__Global.Trunc(detWnd.Left * 1.0 / lodStep);
                        env = detWnd.Right+lodStep;
                    }

                    // Grid positions are encoded as a linear index, column*lodStep plus a row
                    // offset rght. Adding demFrameSize to the column moves the point lodStep rows
                    // further. Example: demFrameSize 256, lodStep 2, cols 3, Column 5 gives rght
                    // 1536, xdata 261, ydata 522, xdm 10 and ydm trunc(2058/256) = 8.
                    rght = cols * lodStep * demFrameSize;
                    xdata = Column + demFrameSize;
                    ydata = xdata * lodStep;
                    // The modulo recovers the column index and the division recovers the row
                    // index.
                    xdm = ydata % demFrameSize;
                    ydm = (int)LorlaRel.RTL.__Global.Trunc(( ydata + rght ) * 1.0 / demFrameSize);

                    // The strip opens with the lower-row point at the starting column, before the
                    // loop adds its upper-row partner.
                    vertices[vCnt].P = D3DXVector3Get(xdm, ydm);
                    vertices[vCnt].N = GetNormalVector(xdm, ydm);
                    SetDemTexel( ref vertices, vCnt, xdm, ydm, vertices[vCnt].P.Z);
                    if (Wnd)
                        SetImgTexel( ref vertices, vCnt, xdm, ydm);
                    vCnt++;

                    // Each pass adds the upper-row point at Column and then the lower-row point at
                    // Column+1, so the strip zigzags between the two rows.
                    do
                    {
                        xdata = Column;
                        ydata = xdata * lodStep;
                        xdm = ydata % demFrameSize;
                        ydm = (int)LorlaRel.RTL.__Global.Trunc(( ydata + rght ) * 1.0 / demFrameSize);

                        // With the example numbers this upper-row point is xdm 10, ydm 6.
                        vertices[vCnt].P = D3DXVector3Get( xdm,ydm ) ;
                        vertices[vCnt].N = GetNormalVector( xdm,ydm ) ;
                        SetDemTexel( ref vertices, vCnt, xdm, ydm, vertices[vCnt].P.Z);
                        if (Wnd)
                            SetImgTexel( ref vertices, vCnt, xdm, ydm);
                        vCnt++;

                        // Once the first pair exists, a row outside the vertical extent ends the
                        // call after unlocking, with nothing drawn.
                        if ( vCnt == 2 ) {
                            if ( ( ( vertices[1].P.Y ) >= (float)normExt.YMax ) || ( ( vertices[0].P.Y ) < (float)normExt.YMin ) ) {
                                Result = unlockTextureVB(ref vbData, ref vertices ) ;
                                return Result ;
                            }
                        }

                        // Column+demFrameSize+1 is the next column in the lower row; in the
                        // example xdm 12, ydm 8.
                        xdata = Column + demFrameSize + 1;
                        ydata = xdata * lodStep;
                        xdm = ydata % demFrameSize;
                        ydm = (int)LorlaRel.RTL.__Global.Trunc(( ydata + rght ) * 1.0 / demFrameSize);

                        // A count of 1 here means an earlier pass reset vCnt to -1, so this lower
                        // point overwrites slot 0 and the upper point just written there is lost.
                        if ( vCnt == 1 ) {
                            vCnt = 0;
                        }

                        vertices[vCnt].P = D3DXVector3Get( xdm,ydm ) ;
                        vertices[vCnt].N = GetNormalVector( xdm,ydm );
                        SetDemTexel( ref vertices, vCnt, xdm, ydm, vertices[vCnt].P.Z);
                        if (Wnd)
                            SetImgTexel( ref vertices, vCnt, xdm, ydm);

                        // Without Wnd, points inside the xMin1/yMin1/xMax1 bounds are tracked; a
                        // point beyond yMax1 re-arms trebaEndRow.
                        if ( ( !Wnd ) && ( vertices[vCnt].P.X >= (float)xMin1 ) && ( vertices[vCnt].P.Y >= (float)yMin1 )
                            && ( vertices[vCnt].P.X <= (float)xMax1 ) )
                        {
                            if ( vertices[vCnt].P.Y <= (float)yMax1 )
                            {
                                if ( trebaEndRow )
                                {
                                    // ttemp_endRow counts in-window points past the strip's start,
                                    // and only after firstRowFound has been set.
                                    if ( ( vCnt > 2 ) && ( firstRowFound ) )
                                    {
                                        ttemp_endRow += 1;
                                    }
                                    // On the second such point the strip built so far is drawn and
                                    // the buffer relocked, and trebaEndRow turns off so this
                                    // happens once per window entry.
                                    if ( ttemp_endRow == 2 )
                                    {
                                        unlockTextureVB(ref vbData, ref vertices );
                                        DrawStripV1(ref vertices, vCnt, true );
                                        lockTextureVB(ref vbData );
                                        trebaEndRow = false;
                                    }
                                    // Setting vCnt to -1 makes the increment at the loop end bring
                                    // it to 0, restarting the strip.
                                    if ( ( firstRowFound ) && ( ttemp_endRow >= 2 ) )
                                    {
                                        vCnt = -1;
                                    }

                                    // Grows detWnd so that it covers this column (xdm) and this
                                    // row (cols).
                                    if (detWnd.Left > xdm) {
                                        detWnd = __Global.MakeRectEx(xdm, detWnd.Top, detWnd.Right, detWnd.Bottom);
                                    }

                                    if (detWnd.Right < xdm) {
                                        detWnd = __Global.MakeRectEx(detWnd.Left, detWnd.Top, xdm, detWnd.Bottom);
                                    }

                                    if (detWnd.Top > cols) {
                                        detWnd = __Global.MakeRectEx(detWnd.Left, cols, detWnd.Right, detWnd.Bottom);
                                    }

                                    if (detWnd.Bottom < cols) {
                                        detWnd = __Global.MakeRectEx(detWnd.Left, detWnd.Top, detWnd.Right, cols);
                                    }
                                }
                                else
                                {
                                    // After the flush, in-window points keep resetting the strip
                                    // while the next column's X is still left of xMax1.
                                    if ( ( firstRowFound ) && ( DemElevationX( xdm + lodStep ) < xMax1 ) )
                                    {
                                        vCnt = -1;
                                    }

                                    if (detWnd.Left > xdm)
                                    {
                                        detWnd = __Global.MakeRectEx(xdm, detWnd.Top, detWnd.Right, detWnd.Bottom);
                                    }
                                    if (detWnd.Right < xdm)
                                    {
                                        detWnd = __Global.MakeRectEx(detWnd.Left, detWnd.Top, xdm, detWnd.Bottom);
                                    }
                                    if (detWnd.Top > cols)
                                    {
                                        detWnd = __Global.MakeRectEx(detWnd.Left, cols, detWnd.Right, detWnd.Bottom);
                                    }
                                    if (detWnd.Bottom < cols)
                                    {
                                        detWnd = __Global.MakeRectEx(detWnd.Left, detWnd.Top, detWnd.Right, cols);
                                    }
                                }
                            }
                            else
                            {
                                // A point above yMax1 re-arms the flush logic for the next
                                // in-window point.
                                trebaEndRow = true;
                            }
                        }

                        // The loop ends once the next sample plus one step would pass env-1.
                        vCnt++;
                        xdata = (Column + 1) * lodStep;
                        Column += 1;
                    }
                    while ( ( xdata + lodStep ) <= ( env - 1 ) );
                    // Steps back to the last column the loop used, so the closing point below
                    // lands on the column after it.
                    Column = Column - 1;

                    // Closes the strip with the upper-row point after the last column; lastY holds
                    // its column offset.
                    xdata = Column + 1;
                    ydata = xdata * lodStep;
                    xdm = ydata % demFrameSize;
                    ydm = (int)LorlaRel.RTL.__Global.Trunc(( ydata + rght ) * 1.0 / demFrameSize);
                    vertices[vCnt].P = D3DXVector3Get( xdm,ydm ) ;
                    vertices[vCnt].N = GetNormalVector( xdm,ydm );
                    SetDemTexel( ref vertices, vCnt, xdm, ydm, vertices[vCnt].P.Z);
                    if (Wnd)
                        SetImgTexel( ref vertices, vCnt, xdm, ydm);
                    lastY = ydata;
                    vCnt++;

                    // When the row covers the full frame but stops short of its last column, one
                    // lower-row point and one upper-row point at column demFrameSize-1 carry the
                    // strip to the frame edge.
                    if (((lastY < demFrameSize - 1) && (env == demFrameSize))) {
                        ydata = lodStep * demFrameSize + demFrameSize - 1;
                        xdm = ydata % demFrameSize;
                        ydm = (int)LorlaRel.RTL.__Global.Trunc( (ydata + rght) * 1.0 / demFrameSize );
                        vertices[vCnt].P =D3DXVector3Get( xdm,ydm ) ;
                        vertices[vCnt].N = GetNormalVector( xdm,ydm ) ;
                        SetDemTexel( ref vertices, vCnt, xdm, ydm, vertices[vCnt].P.Z);
                        if (Wnd)
                            SetImgTexel( ref vertices, vCnt, xdm, ydm);
                        vCnt++;

                        ydata = demFrameSize - 1;
                        xdm = ydata % demFrameSize;
                        ydm = (int)LorlaRel.RTL.__Global.Trunc(( ydata + rght ) * 1.0 / demFrameSize);
                        vertices[vCnt].P = D3DXVector3Get( xdm,ydm ) ;
                        vertices[vCnt].N = GetNormalVector( xdm,ydm ) ;
                        SetDemTexel( ref vertices, vCnt, xdm, ydm, vertices[vCnt].P.Z);
                        if (Wnd)
                            SetImgTexel( ref vertices, vCnt, xdm, ydm);
                        vCnt++;
                    }
                    // The strip is drawn after unlocking with the final vertex count; Result holds
                    // the unlock outcome.
                    Result = unlockTextureVB(ref vbData, ref vertices ) ;
                    DrawStripV1(ref vertices, vCnt, true );
                }
            }

            // firstRowFound is set once detWnd.Top differs from vertexBufferSize; it is never
            // cleared here.
            if (detWnd.Top != this.vertexBufferSize)
                firstRowFound = true;
            return Result;
        }

        #region inner functions FillCells

        /// <summary>
        /// Runs only when flag 1508 is set. It scans strip indices 1..Count for runs where both
        /// triangles at an index are visible, and passes each run to addDemMeshTile as (start,
        /// length). Example visibility no,yes,yes,no,yes gives tiles (1,2) and (4,1).
        /// </summary>
        private void DRAROVEL_Viewer3D_NormalXBuffer( ref T_textureVertex[] vertices, int Count )
        {
            if ( RuntimeFlags.Values.IsSet( 1508 ) ) {
                int j2, i2;
                int startr = 0;
                int cstart = 0;
                i2 = Count;
                var NCnts = false;
                j2 = 1;
                int i1 = i2;
                // i1 is raised to Count+1, so the do-while also tests index Count.
                if ( j2 <= i1 ) {
                    i1++ ;
                    do {
                        if ( ( isTriangleVisible( j2, 1, vertices ) )
                                   && ( isTriangleVisible( j2, 2, vertices ) ) ) {
                            NCnts = true;
                            cstart++;
                        } else {
                            // A hidden index closes the current run, and the next run is recorded
                            // as starting at that hidden index.
                            if ( NCnts ) {
                                addDemMeshTile( ref vertices, startr, cstart );
                                NCnts = false;
                                cstart = 0;
                            }
                            startr = j2;
                        }
                        j2++ ;
                    } while ( j2 != i1 );
                }
                // Sends the run that is still open when the scan ends.
                if ( cstart > 0 ) {
                    addDemMeshTile( ref vertices, startr, cstart );
                }
            }
        }

        /// <summary>
        /// Runs only when flag 1512 is set. It sets a normal on each of three vertices from their
        /// shared triangle, passing the three points to CalcNormal in rotated order so that each
        /// vertex is the middle argument for its own normal.
        /// </summary>
        private void DRAROVEL_Viewer3D_SetVertexN3d( ref T_textureVertex vertA, ref T_textureVertex vertB, ref T_textureVertex vertC )
        {
            if ( RuntimeFlags.Values.IsSet( 1512 ) ) {
                Vector3 v0, v1, v2;
                v0 = default( Vector3 );
                v1 = default( Vector3 );
                v2 = default( Vector3 );

                v0.X = vertA.P.X;
                v0.Y = vertA.P.Y;
                v0.Z = vertA.P.Z;

                v1.X = vertB.P.X;
                v1.Y = vertB.P.Y;
                v1.Z = vertB.P.Z;

                v2.X = vertC.P.X;
                v2.Y = vertC.P.Y;
                v2.Z = vertC.P.Z;

                vertA.N = CalcNormal( v2, v0, v1 ) ;
                vertB.N = CalcNormal( v0, v1, v2 ) ;
                vertC.N = CalcNormal( v1, v2, v0 ) ;
            }
        }

        #endregion
    }
}
