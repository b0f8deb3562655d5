//==============================================================================
// 3D viewer internals: members that the pieces of T_viewer3DInternal call and that
// no piece declares. Written from their callers.
//==============================================================================
using System;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
    #pragma warning disable 1591

    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {
        #region normals and light

        /// <summary>
        /// Unit normal of the triangle (a, b, c): the normalised cross product of b - a and c - a.
        /// A degenerate triangle gives the zero vector.
        /// </summary>
        private SharpDX.Vector3 CalcNormal( SharpDX.Vector3 a, SharpDX.Vector3 b, SharpDX.Vector3 c )
        {
            SharpDX.Vector3 n = SharpDX.Vector3.Cross( b - a, c - a );
            float len = n.Length();
            if ( len == 0 )
                return SharpDX.Vector3.Zero;
            return n / len;
        }

        /// <summary>
        /// Turns lighting on for the next draws: the sun light (oLight) in slot 0, the material,
        /// the ambient level (shadows level), and the vertex colour as diffuse and ambient colour.
        /// </summary>
        private void _setLightOn()
        {
            if ( pD3DDevice == null ) return;
            pD3DDevice.SetLight( 0, ref oLight );
            pD3DDevice.EnableLight( 0, true );
            pD3DDevice.SetMaterial( oMtrl );
            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.Ambient, ambColor );
            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.ColorVertex, true );
            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.DiffuseMaterialSource,
                                       (int)SharpDX.Direct3D9.ColorSource.Color1 );
            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.AmbientMaterialSource,
                                       (int)SharpDX.Direct3D9.ColorSource.Color1 );
            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.Lighting, true );
        }

        /// <summary>
        /// Turns lighting off: the vertex colours are drawn as they are.
        /// </summary>
        private void _setLightOff()
        {
            if ( pD3DDevice == null ) return;
            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.Lighting, false );
        }

        /// <summary>
        /// Light set-up used when lighting is switched on: the sun light is rebuilt from the
        /// current sun position (initLight would reset it to the default position) and set on
        /// the device, which Reset has cleared.
        /// </summary>
        private void initRTSLight()
        {
            double cosa = LorlaRel.RTL.__Global.Cos( sunPosition.X );
            oLight = new SharpDX.Direct3D9.Light();
            LorlaRel.D3D.TD3DLight9Extender.SetDiffuse( ref oLight, LorlaRel.D3D.__Global.GetDirectXColor( 1.0f, 1.0f, 1.0f, 1.0f ) );
            LorlaRel.D3D.TD3DLight9Extender.SetAmbient( ref oLight, LorlaRel.D3D.__Global.GetDirectXColor( 1.0f, 0.1f, 0.1f, 0.1f ) );
            LorlaRel.D3D.TD3DLight9Extender.SetSpecular( ref oLight, LorlaRel.D3D.__Global.GetDirectXColor( 1.0f, 0.1f, 0.1f, 0.1f ) );
            oLight.Type = SharpDX.Direct3D9.LightType.Directional;
            SharpDX.Vector3 dir = new SharpDX.Vector3( (float)( -cosa * LorlaRel.RTL.__Global.Sin( sunPosition.Y ) ),
                                                       (float)(  cosa * LorlaRel.RTL.__Global.Cos( sunPosition.Y ) ),
                                                       (float)( -LorlaRel.RTL.__Global.Sin( sunPosition.X ) ) );
            LorlaRel.D3D.__Global.D3DXVec3Normalize( out dir, dir );
            oLight.Direction = dir;
            oLight.Range = 2000f;
            LockSubset();
        }

        /// <summary>
        /// Puts the light state (sun light, material, ambient level) on a freshly made device.
        /// </summary>
        private void LockSubset()
        {
            if ( pD3DDevice == null ) return;
            pD3DDevice.SetLight( 0, ref oLight );
            pD3DDevice.EnableLight( 0, true );
            pD3DDevice.SetMaterial( oMtrl );
            SetShadowMapSize();
        }

        /// <summary>
        /// The shadows level is the ambient light: the darker it is, the deeper the shadows.
        /// </summary>
        private void SetShadowMapSize()
        {
            if ( pD3DDevice == null ) return;
            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.Ambient, ambColor );
        }

        #endregion

        #region errors

        /// <summary>
        /// Called before a failed mesh step returns its D3D error code: the viewer error message
        /// (GetErrorMsg) tells that the 3D step failed.
        /// </summary>
        private void handleMeshError()
        {
            errorMsg = __Global._rsrc( ref __Global.GIS_RS_ERR_3D_FAIL );
        }

        #endregion

        #region angles and camera

        /// <summary>
        /// Wraps an angle in degrees into (-180, 180]. For example 270 gives -90 and -180 gives 180.
        /// </summary>
        internal double normalizeAngle( double _deg )
        {
            double r = _deg % 360.0;
            if ( r > 180.0 ) r -= 360.0;
            else if ( r <= -180.0 ) r += 360.0;
            return r;
        }

        /// <summary>
        /// Wraps an angle in radians into (-π, π].
        /// </summary>
        private double normalizeRadians( double _rad )
        {
            double r = _rad % ( 2 * Math.PI );
            if ( r > Math.PI ) r -= 2 * Math.PI;
            else if ( r <= -Math.PI ) r += 2 * Math.PI;
            return r;
        }

        /// <summary>
        /// Sets the camera pitch (elevation above the horizon) in radians. The pitch is stored as
        /// spinX = 90 - pitch - cspinX, so that 90 - (spinX + cspinX) reads it back; spinX keeps
        /// the same limits as Rotate3D (not below 0, not above 90 with the oblique restriction).
        /// </summary>
        private void rotateCameraX( double _rad )
        {
            spinX = 90 - LorlaRel.RTL.__Global.RadToDeg( _rad ) - cspinX;
            if ( spinX < 0 ) spinX = 0;
            if ( viewRestriction == DRAROVEL_Viewer3DViewRestriction.gis3DRestrictionObliqued )
                if ( spinX > 90 ) spinX = 90;
            cameraPosition.X = 90 - spinX;
        }

        /// <summary>
        /// Brings the stored camera position in line with the current angles and radius, and
        /// recomputes the half width of the window in scene units.
        /// </summary>
        private void updateCamera()
        {
            cameraPosition.X = 90 - spinX;
            cameraPosition.Y = normalizeAngle( 180 - spinZ );
            cameraPosition.Z = dRadius;
            if ( windowHeight > 0 )
                wndXSize = windowWidth * dRadius *
                           LorlaRel.RTL.__Global.Tan( LorlaRel.RTL.__Global.DegToRad( cameraHalfViewAngle ) ) /
                           windowHeight;
        }

        /// <summary>
        /// The eye follows the terrain at _offset (map units) above it.
        /// </summary>
        private void setReferenceOnDem( double _offset )
        {
            SetReferenceLevel( DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveDem, _offset );
        }

        /// <summary>
        /// Remembers the 3D point under the screen point: zooming in advanced navigation is
        /// centred on it (AdaptMouseToViewer).
        /// </summary>
        private void storeZoomPoint( System.Drawing.Point _pt )
        {
            mousePos3D = ScreenTo3DPoint( _pt );
        }

        #endregion

        #region state

        /// <summary>
        /// True when there is a device and a viewer to draw for, and a window large enough.
        /// </summary>
        private bool isViewerReady()
        {
            if ( pD3DDevice == null ) return false;
            if ( oGIS == null ) return false;
            if ( hWindow == IntPtr.Zero ) return false;
            if ( windowWidth < 10 || windowHeight < 10 ) return false;
            return true;
        }

        /// <summary>
        /// Data ready: the buffers and textures of the scene are built, and are not read again
        /// until the scene is reset (lockReadingData).
        /// </summary>
        private void setDataReady( bool _ready )
        {
            lockReadingData = _ready ? 1 : 0;
        }

        /// <summary>
        /// Suspends (true) or resumes (false) drawing, without drawing on resume.
        /// </summary>
        private void SetDisableDraw( bool _disable )
        {
            if ( _disable )
                generalLock++;
            else
            {
                generalLock--;
                if ( generalLock < 0 ) generalLock = 0;
            }
        }

        /// <summary>
        /// Forgets the built scene, so the next draw reads all data again.
        /// </summary>
        private void reinitScene()
        {
            releaseMeshes();
            lockReadingData = 0;
            firstScene = true;
            bMustReRender = true;
        }

        /// <summary>
        /// The origin pointer is shown when it is switched on.
        /// </summary>
        private void SetArrowPosition()
        {
            bArrow = drawArrow;
        }

        #endregion

        #region scene building

        /// <summary>
        /// Reads the units and then the DEM, image and vector layers of the viewer.
        /// </summary>
        private void LoadDemFile( bool _adjust )
        {
            computeZUnit();
            ReadAllLayers( _adjust );
        }

        /// <summary>
        /// Clears the label register, so labels of an earlier scene do not count as duplicates.
        /// </summary>
        private void InitFonts()
        {
            __Global.LabelsReg().Reset();
        }

        /// <summary>
        /// Z scale from the first DEM layer (or the first vector layer when there is no DEM),
        /// then the heights that depend on it.
        /// </summary>
        private void UpdateScaleFactors()
        {
            if ( noDem )
            {
                if ( ( curVL != null ) && ( curVL.Length > 0 ) )
                    zScaleFactor = zFactor * curVL[0].Zu;
                else
                    zScaleFactor = 1;
            }
            else if ( ( curDem != null ) && ( curDem.Length > 0 ) )
                zScaleFactor = zFactor * curDem[0].Zu;

            if ( zUnit == 0 ) return;
            defaultZ       = (float)( zScaleFactor * ( zMin - zLevel ) / zUnit );
            sglIgnoreAbove = (float)( zScaleFactor * ( dIgnoreAbove - zLevel ) / zUnit );
            sglIgnoreBelow = (float)( zScaleFactor * ( dIgnoreBelow - zLevel ) / zUnit );
            sglCutBelow    = (float)( zScaleFactor * ( dCutBelow - zLevel ) / zUnit );
        }

        /// <summary>
        /// Grid extent in scene units.
        /// </summary>
        private void UpdateNormExt()
        {
            normExt = __Global.GisExtent( xxMin, yyMin, xxMax, yyMax );
        }

        /// <summary>
        /// After the grids were resized: both are emptied (no data) and the levels of detail are
        /// computed again for the new size.
        /// </summary>
        private void InitGridBuffers()
        {
            DeleteGrid( ref arGrid_r );
            DeleteGrid( ref arGrid_w );

            lod = 0;
            do
            {
                lodStep = (int)LorlaRel.RTL.__Global.Trunc( LorlaRel.RTL.__Global.Power( 2, lod * 1.0 ) );
                lod++;
            } while ( (double)demFrameSize * demFrameSize / ( (double)lodStep * lodStep ) >= 62500 );
            lod--;
            maxLod = lod;
            maxLodStep = (int)LorlaRel.RTL.__Global.Trunc( LorlaRel.RTL.__Global.Power( 2, maxLod * 1.0 ) );
        }

        /// <summary>
        /// Empties the triangle, point and line buffers that wait to become mesh tiles.
        /// </summary>
        private void clearTileBuffers()
        {
            vTLBufCR.NumPoints = 0;   vTLBufCR.NumObjects = 0;
            vTLBufCW.NumPoints = 0;   vTLBufCW.NumObjects = 0;
            vTLBufTR.NumPoints = 0;   vTLBufTR.NumObjects = 0;
            vTLBufTW.NumPoints = 0;   vTLBufTW.NumObjects = 0;
            wTLBufT.NumPoints = 0;    wTLBufT.NumObjects = 0;
            tinBufT.NumPoints = 0;    tinBufT.NumObjects = 0;
            tinBufC.NumPoints = 0;    tinBufC.NumObjects = 0;
            mpatchBufC.NumPoints = 0; mpatchBufC.NumObjects = 0;
            mpatchBufT.NumPoints = 0; mpatchBufT.NumObjects = 0;
            wPLBuf.NumPoints = 0;     wPLBuf.NumObjects = 0;
            wPBuf.NumObjects = 0;
        }

        /// <summary>
        /// Everything a frame needs before the scene is drawn again: window size in scene units,
        /// eye level, transforms, the data (read again: the reading lock is released), render
        /// states, light and the wall texture.
        /// </summary>
        private void prepareFrame()
        {
            updateCamera();
            UpdateEyeLevel( bTrace );
            refreshScene();

            lockReadingData = 0;
            fillInternalsForExport();

            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.FillMode,
                                       dispMode ? (int)SharpDX.Direct3D9.FillMode.Wireframe
                                                : (int)SharpDX.Direct3D9.FillMode.Solid );
            pD3DDevice.SetRenderState( SharpDX.Direct3D9.RenderState.CullMode, (int)SharpDX.Direct3D9.Cull.None );

            SetShadowMapSize();
            pD3DDevice.SetMaterial( oMtrl );
            pD3DDevice.SetLight( 0, ref oLight );

            CreateWallBitmap();
        }

        /// <summary>
        /// After the DEM mesh: the DEM wall triangles still waiting in the wall buffer become a
        /// mesh tile.
        /// </summary>
        private void TriangulateVisualObjects()
        {
            DefineWall_Ex();
        }

        /// <summary>
        /// Vector layers (built on the first scene or a re-render, drawn from the cached tiles
        /// otherwise), then labels. -1 when the vectors cannot be drawn.
        /// </summary>
        private int DoLabelsAndNCPoints()
        {
            if ( DrawVectorsCached() != 0 )
                return -1;
            DrawLabels();
            return 0;
        }

        /// <summary>
        /// The multipatch triangles still waiting in their buffers become mesh tiles.
        /// </summary>
        private void SaveMultiPatchBuffer()
        {
            DefineMPatchC();
            DefineMPatchT();
        }

        /// <summary>
        /// Keeps only the labels that got a texture.
        /// </summary>
        private void SaveLabelBuffer()
        {
            if ( labelInfo == null ) return;
            int k = 0;
            for ( int i = 0; i < labelInfo.Length; i++ )
            {
                if ( labelInfo[i].LabelTexture == null ) continue;
                if ( k != i ) labelInfo[k] = labelInfo[i];
                k++;
            }
            if ( k != labelInfo.Length )
                LorlaRel.RTL.__Global.SetLength<T_labelInfo>( ref labelInfo, k );
        }

        /// <summary>
        /// A shape can be drawn when each of its parts fits the colour vertex buffer (2 *
        /// vertexBufferSize + 2 vertices) also when widened into an outline (4 vertices a point
        /// plus 2).
        /// </summary>
        private bool IsShapeVisible( DRAROVEL_Shape _shp )
        {
            if ( _shp == null ) return false;
            int parts = _shp.GetNumParts();
            if ( parts <= 0 ) return false;
            for ( int i = 0; i < parts; i++ )
            {
                if ( 4 * _shp.GetPartSize( i ) + 2 > 2 * vertexBufferSize + 2 )
                    return false;
            }
            return true;
        }

        #endregion

        #region geometry

        /// <summary>
        /// Widens a wall strip into a closed outline _size pixels wide (_scale scene units a
        /// pixel). _vertices holds _count vertices, a (base, top) pair for each point of the
        /// line. _outline gets 2 * _count + 2 vertices, again (base, top) pairs: the right-hand
        /// side at the first point, the left-hand side from the first to the last point, then the
        /// right-hand side back to the first point. So pair p (1..n) of the left side faces pair
        /// 2n + 1 - p of the right side, as DrawRoofStrip reads them.
        /// </summary>
        private void computeProperOutline( int _size, int _count, ref T_colorVertex[] _outline,
                                           ref T_colorVertex[] _vertices, double _scale )
        {
            int n = _count / 2;
            if ( n <= 0 ) return;
            double w = 0.5 * _size * _scale;

            double[] px = new double[n];
            double[] py = new double[n];
            for ( int q = 0; q < n; q++ )
            {
                px[q] = _vertices[2 * q].P.X;
                py[q] = _vertices[2 * q].P.Y;
            }

            // Unit direction of each segment; a zero-length segment takes the direction of the
            // one before it (or after it at the start).
            double[] dx = new double[Math.Max( n - 1, 1 )];
            double[] dy = new double[Math.Max( n - 1, 1 )];
            for ( int s = 0; s < n - 1; s++ )
            {
                double ex = px[s + 1] - px[s];
                double ey = py[s + 1] - py[s];
                double l = Math.Sqrt( ex * ex + ey * ey );
                if ( l > 0 ) { dx[s] = ex / l; dy[s] = ey / l; }
                else if ( s > 0 ) { dx[s] = dx[s - 1]; dy[s] = dy[s - 1]; }
            }
            for ( int s = n - 3; s >= 0; s-- )
            {
                if ( dx[s] == 0 && dy[s] == 0 ) { dx[s] = dx[s + 1]; dy[s] = dy[s + 1]; }
            }

            // Offset of each point to the left side: the mean of the left normals of the two
            // segments, stretched so the sides keep the width at the corner (at most 4 times).
            double[] ox = new double[n];
            double[] oy = new double[n];
            for ( int q = 0; q < n; q++ )
            {
                double nx, ny;
                if ( n == 1 ) { nx = 0; ny = 0; }
                else if ( q == 0 ) { nx = -dy[0]; ny = dx[0]; }
                else if ( q == n - 1 ) { nx = -dy[n - 2]; ny = dx[n - 2]; }
                else
                {
                    double ax = -dy[q - 1], ay = dx[q - 1];
                    double bx = -dy[q], by = dx[q];
                    nx = ax + bx; ny = ay + by;
                    double l = Math.Sqrt( nx * nx + ny * ny );
                    if ( l < 1e-9 ) { nx = ax; ny = ay; }
                    else
                    {
                        nx /= l; ny /= l;
                        double c = nx * ax + ny * ay;
                        if ( c < 0.25 ) c = 0.25;
                        nx /= c; ny /= c;
                    }
                }
                ox[q] = nx * w;
                oy[q] = ny * w;
            }

            int k = 0;
            setOutlinePair( ref _outline, ref k, _vertices, 0, px[0] - ox[0], py[0] - oy[0] );
            for ( int q = 0; q < n; q++ )
                setOutlinePair( ref _outline, ref k, _vertices, q, px[q] + ox[q], py[q] + oy[q] );
            for ( int q = n - 1; q >= 0; q-- )
                setOutlinePair( ref _outline, ref k, _vertices, q, px[q] - ox[q], py[q] - oy[q] );
        }

        private void setOutlinePair( ref T_colorVertex[] _outline, ref int _k, T_colorVertex[] _vertices,
                                     int _point, double _x, double _y )
        {
            T_colorVertex b = _vertices[2 * _point];
            T_colorVertex t = _vertices[2 * _point + 1];
            b.P.X = (float)_x; b.P.Y = (float)_y;
            t.P.X = (float)_x; t.P.Y = (float)_y;
            _outline[_k++] = b;
            _outline[_k++] = t;
        }

        /// <summary>
        /// Circle marker: a closed vertical wall of 12 sides around (_x, _y), radius _size *
        /// _body, as (_z, _zz) vertex pairs; 13 pairs (the first repeated), 26 vertices. The
        /// outline length goes to markerLgth, as for the other markers.
        /// </summary>
        private int testMarkerEx4( double _x, double _y, double _z, double _zz,
                                   double _size,
                                   double _body,
                                   Int32  _color,
                                   ref T_colorVertex[] _table )
        {
            const int SEGMENTS = 12;
            double b = _size * _body;
            int k = 0;
            markerLgth = 0;

            for ( int i = 0; i <= SEGMENTS; i++ )
            {
                double a = 2 * Math.PI * ( i % SEGMENTS ) / SEGMENTS;
                float cx = (float)( _x + b * Math.Cos( a ) );
                float cy = (float)( _y + b * Math.Sin( a ) );

                _table[k].P.X = cx; _table[k].P.Y = cy; _table[k].P.Z = (float)_z; _table[k].Color = (UInt32)_color;
                if ( k >= 2 )
                    markerLgth += Math.Sqrt( __Global.Sqr( _table[k].P.X - _table[k - 2].P.X ) +
                                             __Global.Sqr( _table[k].P.Y - _table[k - 2].P.Y ) );
                k++;
                _table[k].P.X = cx; _table[k].P.Y = cy; _table[k].P.Z = (float)_zz; _table[k].Color = (UInt32)_color;
                k++;
            }
            return k;
        }

        /// <summary>
        /// Scene point of a map point at scene height _z, projected to the window.
        /// </summary>
        private System.Drawing.Point MapPoint3DTo2DPoint( DRAROVEL_Point _ptg, double _z )
        {
            DRAROVEL_Point3D pc = new DRAROVEL_Point3D();
            pc.X = _ptg.X;
            pc.Y = _ptg.Y;
            pc = gll_PC( pc );

            SharpDX.Vector3 v = new SharpDX.Vector3( (float)pc.X, (float)( -pc.Y ), (float)_z );
            SharpDX.Vector3 r;
            SharpDX.Direct3D9.Viewport viewport;
            LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out viewport );
            LorlaRel.D3D.__Global.D3DXVec3Project( out r, v, viewport, mtxProjection, mtxView, mtxWorld );
            return new System.Drawing.Point( (int)LorlaRel.RTL.__Global.Round( r.X ),
                                             (int)LorlaRel.RTL.__Global.Round( r.Y ) );
        }

        /// <summary>
        /// The window box (scrExtent, scene units) clipped to the grid and turned into map units
        /// the way AdjustGridExtent does it; scrExtent itself is left as it is.
        /// </summary>
        private DRAROVEL_Extent ClipWorld()
        {
            DRAROVEL_Extent s = scrExtent;
            if ( s.XMin < xxMin ) s.XMin = xxMin;
            if ( s.XMax > xxMax ) s.XMax = xxMax;
            if ( s.YMin < yyMin ) s.YMin = yyMin;
            if ( s.YMax > yyMax ) s.YMax = yyMax;

            double gxMin = -baseSize;
            double gxMax = baseSize;
            double gyMin = -baseSize * grdRatio;
            double gyMax = baseSize * grdRatio;
            double sizeX = gridsExt.XMax - gridsExt.XMin;
            double sizeY = gridsExt.YMax - gridsExt.YMin;
            double xWide = gxMax - gxMin;
            double xHigh = gyMax - gyMin;

            return __Global.GisExtent(
                gridsExt.XMin - sizeX * ( gxMin - s.XMin ) / xWide,
                gridsExt.YMax - sizeY * ( s.YMax - gyMin ) / xHigh,
                gridsExt.XMin + sizeX * ( s.XMax - gxMin ) / xWide,
                gridsExt.YMax + sizeY * ( gyMin - s.YMin ) / xHigh
            );
        }

        /// <summary>
        /// Pick-ray test against one triangle, for picks that want the point itself (the ground
        /// plane): when the ray hits it nearer than _nearest, _nearest becomes the hit distance,
        /// the indexes are kept, _w = 1 - (u + v) and _hitPoint is the scene point hit (M = the
        /// distance).
        /// </summary>
        private bool intersectTriangleEx( SharpDX.Vector3 vertex0, SharpDX.Vector3 vertex1, SharpDX.Vector3 vertex2,
                                          int subidx, int idx,
                                          ref float u, ref float v, ref float dist, ref float _nearest,
                                          ref int iIDIx, ref int iSubIDIx,
                                          ref float _w, ref DRAROVEL_Point3D _hitPoint )
        {
            if ( !LorlaRel.D3D.__Global.D3DXIntersectTri( vertex0, vertex1, vertex2, vPickRayOrig, vPickRayDir,
                                                          out u, out v, out dist ) )
                return false;
            if ( dist > _nearest )
                return false;

            _nearest = dist;
            iIDIx = idx;
            iSubIDIx = subidx;
            _w = 1.0f - ( u + v );

            SharpDX.Vector3 p = vPickRayOrig + vPickRayDir * dist;
            _hitPoint.X = p.X;
            _hitPoint.Y = p.Y;
            _hitPoint.Z = p.Z;
            _hitPoint.M = dist;
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Kinds of mesh tile a vector shape adds (the _addMeshTile types, T_typeOfMesh values):
    /// coloured/textured walls and roofs, multipatch markers, lines and points.
    /// </summary>
    internal static class FreeBasementMap
    {
        /// <summary>Coloured wall (T_typeOfMesh.VECTCW).</summary>
        public const sbyte MapSlice1W = T_typeOfMesh.VECTCW;
        /// <summary>Coloured roof (T_typeOfMesh.VECTCR).</summary>
        public const sbyte MapRoofC   = T_typeOfMesh.VECTCR;
        /// <summary>Textured wall (T_typeOfMesh.VECTTW).</summary>
        public const sbyte MapSlice1B = T_typeOfMesh.VECTTW;
        /// <summary>Textured roof (T_typeOfMesh.VECTTR).</summary>
        public const sbyte MapRoofB   = T_typeOfMesh.VECTTR;
        /// <summary>Marker solids (T_typeOfMesh.MPATCHC).</summary>
        public const sbyte MapMulti   = T_typeOfMesh.MPATCHC;
        /// <summary>Lines (T_typeOfMesh.LINE).</summary>
        public const sbyte Map1D      = T_typeOfMesh.LINE;
        /// <summary>Points (T_typeOfMesh.POINT).</summary>
        public const sbyte MapZeroV   = T_typeOfMesh.POINT;
    }
}
