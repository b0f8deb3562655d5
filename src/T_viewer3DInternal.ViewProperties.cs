/*
 * Holds the property accessors of the internal 3D viewer: camera rotation, sun light, DEM walls
 * and texture, isolines, flood and base planes, reference level, shadows, scale and DEM cache
 * size. Most setters clamp or normalize their input, store it in a field, and then start the
 * matching rebuild, such as CreateWallBitmap, ReRenderOrg, the base plane texture or reinitScene.
 * The scale methods build on each other: GetScale3D divides by the width from GetPixelSize, which
 * depends on dRadius, the window size and cameraHalfViewAngle, and SetScale3D changes dRadius
 * until GetScale3D matches the target. The reference point setters all go through
 * SetReferencePoint, and GetPixelSize reads scrRatio, which SetDemCachedSize sets.
 */
#pragma warning disable 1591

namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using LorlaRel.RTL;
    using LorlaRel.D3D;
    using SharpDX;
    using SharpDX.Direct3D9;
    using System.Runtime.InteropServices.ComTypes;

    #region T_viewer3DInternal Class

    internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
    {

        // Returns rotation camera in geodetic coordinates.
        public DRAROVEL_Point3D GetCameraRotation()
        {
            DRAROVEL_Point3D Result;
            {
                Result = new DRAROVEL_Point3D();
                // The stored angles are in degrees, so X, Y and Z are converted to radians here,
                // while M is passed through unchanged.
                Result.X = RTL.__Global.DegToRad(cameraRotation.X);
                Result.Y = RTL.__Global.DegToRad(cameraRotation.Y);
                Result.Z = RTL.__Global.DegToRad(cameraRotation.Z);
                Result.M = cameraRotation.M;
                return Result;
            }
        }

        // Set rotation camera in geodetic coordinates.
        public void SetCameraRotation( DRAROVEL_Point3D _value )
        {
            // The Y angle is stored as given (in degrees), but Z is negated and normalized before
            // it becomes both spinZ and cameraRotation.Z.
            spinY   = RTL.__Global.RadToDeg( _value.Y );
            cameraRotation.Y = spinY;
            spinZ   = -RTL.__Global.RadToDeg( _value.Z );
            spinZ   = normalizeAngle(spinZ);
            cameraRotation.Z = spinZ;
            double valueX = RTL.__Global.RadToDeg( _value.X );
            // The X angle is kept in (-90, 90]: a value at or below -90 becomes -89.9 and a value
            // above 90 becomes 90.
            if ( valueX <= -90 ) {
                valueX  = -89.9;
            }

            if ( valueX > 90 ) {
                valueX  = 90;
            }

            double start = cameraRotation.X;
            double stop = valueX;
            // The camera is tilted in one-degree steps from the current X toward the target, then
            // once more at the exact target; for example, a start of 10 and a stop of 12.5 calls
            // rotateCameraX with 11, 12 and then 12.5.
            if ( stop > start ) {
                for ( double I = start + 1; I <= stop; I++ ) {
                    rotateCameraX(RTL.__Global.DegToRad(I));
                }

                rotateCameraX(RTL.__Global.DegToRad(stop));
            }
            if ( stop < start ) {
                for ( double I = start - 1; I >= stop; I-- ) {
                    rotateCameraX(RTL.__Global.DegToRad(I));
                }

                rotateCameraX(RTL.__Global.DegToRad(stop));
            }

            // cameraRotation.X is read back from spinX and cspinX after the stepping, not copied
            // from valueX, and the M component is stored as the camera focus.
            cameraRotation.X = 90 - ( spinX + cspinX );
            cameraFocus = _value.M;
            // The pan offsets are derived from the extended camera position and the orbit radius,
            // scaled by the sines of the new Z spin and the X spin.
            dTurn   =  -cameraPositionEx.X +
                        (dRadius) * RTL.__Global.Sin( RTL.__Global.DegToRad( spinZ ) ) * RTL.__Global.Sin( RTL.__Global.DegToRad( spinX ) );
            dFly    =  cameraPositionEx.Y +
                        (dRadius) * RTL.__Global.Cos( RTL.__Global.DegToRad( spinZ ) ) * RTL.__Global.Sin( RTL.__Global.DegToRad( spinX ) );
        }

        // Sun position (from sun to horizon) in radians.
        public DRAROVEL_Point GetSunPosition()
        {
            DRAROVEL_Point Result = sunPosition;
            return Result;
        }


        // Sun position (from sun to horizon) in radians.
        public void SetSunPosition( DRAROVEL_Point _value )
        {
            // The vertical sun angle is clamped to [-pi/2, pi/2].
            if      ( _value.X >  Math.PI / 2 ) {
                sunPosition.X = Math.PI / 2;
            } else if ( _value.X < -Math.PI / 2 ) {
                sunPosition.X = -Math.PI / 2;
            } else {
                sunPosition.X = _value.X;
            }

            double valueY   = _value.Y;
            // After normalizeRadians, a negative azimuth is moved into [0, 2*pi) by adding a full
            // turn; for example, -pi/2 is stored as 3*pi/2.
            valueY = normalizeRadians(valueY);
            if ( valueY >= 0 ) {
                sunPosition.Y = valueY;
            } else {
                sunPosition.Y = Math.PI * 2 + valueY;
            }
            double tmp;
            tmp = RTL.__Global.Cos( sunPosition.X );
            // The light direction is (-cos X * sin Y, cos X * cos Y, -sin X); with X = 0 and Y = 0
            // this is (0, 1, 0). The vector is normalized before it is given to the light.
            Vector3 vec = new Vector3( (float)( -tmp * RTL.__Global.Sin( sunPosition.Y ) ),
                                 (float)(  tmp * RTL.__Global.Cos( sunPosition.Y ) ),
                                 (float)( -RTL.__Global.Sin( sunPosition.X ) ) );

            D3D.__Global.D3DXVec3Normalize( out vec, vec );
            oLight.Direction = vec;
        }


        // Demension of the DEM on its edges.
        public DRAROVEL_Viewer3DDemWall GetDemWallType()
        {
            DRAROVEL_Viewer3DDemWall Result = demWall;
            return Result;
        }
        
        // Demension of the DEM on its edges.
        public void SetDemWallType( DRAROVEL_Viewer3DDemWall _value )
        {
            // The new wall type only shows after a re-render, so the flag is set before
            // ReRenderOrg is called.
            demWall = _value;
            bMustReRender = true;
            ReRenderOrg();
        }


        // 3D Universe (background) color.
        public System.Drawing.Color GetUniverseColor()
        {
            // Only R, G and B are copied, so the returned color is fully opaque whatever alpha was
            // stored.
            System.Drawing.Color Result = System.Drawing.Color.FromArgb( backColor.R, backColor.G, backColor.B );
            return Result;
        }
        
          // 3D Universe (background) color.
        public void SetUniverseColor( System.Drawing.Color _value )
        {
            backColor = _value;
        }

        // Determine if view will be rendered with image texture or vector based texture.
        public bool GetTexture()
        {
            bool Result = imageTexture;
            return Result;
        }
        
        // Determine if view will be rendered with image texture or vector based texture.
        public void SetTexture( bool _value )
        {
            // When there is no DEM the call is ignored and the texture mode stays unchanged.
            if ( noDem ) {
                return;
            }
            imageTexture = _value;
            bMustReRender = true;
            ReRenderOrg();
        }


        // Distance among isolines.
        public double GetIsolineGap()
        {
            double Result = isolineGap;
            return Result;
        }

        /// <summary>
        /// Stores the isoline spacing and rebuilds the wall bitmap; a zero or negative spacing is
        /// stored as 0.
        /// </summary>
        public void SetIsolineGap( double _value )
        {
            if ( _value <= 0) {
                isolineGap = 0;
            } else {
                isolineGap = _value;
            }
            CreateWallBitmap();
        }
        
        // Isoline color.
        public int GetIsolineColor()
        {
            int Result = isolineColor;
            return Result;
        }

        // Isoline color.
        public void SetIsolineColor( int _value )
        {
            // The wall bitmap is rebuilt so that the new isoline color takes effect.
            isolineColor = _value;
            CreateWallBitmap();
        }


        // Show/hide scene water plane.
        public DRAROVEL_Viewer3DFlood GetFlood()
        {
            DRAROVEL_Viewer3DFlood Result = Flood;
            return Result;
        }
        
        // Show/hide scene water plane.
        public void SetFlood( DRAROVEL_Viewer3DFlood _value )
        {
            // The fields are copied one at a time into the existing Flood value, and Transparency
            // is then clamped to the range 0..100.
            Flood.Active = _value.Active;
            Flood.Level = _value.Level;
            Flood.Color = _value.Color;
            Flood.Transparency = _value.Transparency;
            if ( Flood.Transparency <= 0 ) {
                Flood.Transparency = 0;
            }
            if ( Flood.Transparency >= 100 ) {
                Flood.Transparency = 100;
            }
        }


        // Show/hide basic plane.
        public DRAROVEL_Viewer3DBasePlane GetBasePlane()
        {
            DRAROVEL_Viewer3DBasePlane Result = BasePlane;
            return Result;
        }
        
        // Show/hide basic plane.
        public void SetBasePlane( DRAROVEL_Viewer3DBasePlane _value )
        {
            // The base plane texture is rebuilt only when the background color or the grid color
            // differs from the stored one; Active and Level are copied in either case.
            if ( ( BasePlane.BackgroundColor == _value.BackgroundColor ) &&
                 ( BasePlane.GridColor       == _value.GridColor       ) ) {
            } else {
                BasePlane.BackgroundColor   =
                    _value.BackgroundColor;
                BasePlane.GridColor         =
                    _value.GridColor;
                _createBasePlaneTexture();
            }
            BasePlane.Active     = _value.Active;
            BasePlane.Level      = _value.Level;
        }

        // Walls color.
        public void SetSolidWallColor( int _value )
        {
            // The wall bitmap is rebuilt so that the new solid wall color takes effect.
            solidWallColor = _value;
            CreateWallBitmap();
        }


        // Return current level for reference in meters.
        public double GetReferenceLevel()
        {
            double Result;
            // When zFactor is non-zero the level is the eye target plus the offset, converted to
            // meters and shifted by zLevel; for example, zEyeTo 10, zOffset 0, zUnit 1,
            // zScaleFactor 2 and zLevel 100 give 105. Otherwise zLevel alone is returned.
            if ( zFactor != 0 ) {
                Result = (zEyeTo + zOffset) * zUnit / zScaleFactor + zLevel;
            } else {
                Result = zLevel;
            }
            return Result;
        }


        // Set reference point where View3D will be oriented.
        public void SetReferencePoint( DRAROVEL_Viewer3DReferenceMode _mode, double _offset )
        {

            // Each reference mode maps onto a reference level mode or onto setReferenceOnDem. The
            // ZMin and ZMax modes add the range extent bound to the offset, and a mode with no
            // case here changes nothing.
            switch ( _mode ) {
                case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceLevelZero :
                    SetReferenceLevel(
                        DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelDefault,
                        _offset
                    );
                    break;
                case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceLevelZMin :
                    SetReferenceLevel(
                        DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveZero,
                        _offset
                    );
                    break;
                case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnDem :
                    setReferenceOnDem(
                        _offset
                    );
                    break;
                case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnZMin :
                    SetReferenceLevel(
                        DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveZero,
                        _offset + rangeExtent.ZMin
                    );
                    break;
                case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnZMax :
                    SetReferenceLevel(
                        DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveZero,
                        _offset + rangeExtent.ZMax
                    );
                    break;
                case DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnBaseMap :
                    SetReferenceLevel(
                        DRAROVEL_Viewer3DReferenceLevelMode.gis3DReferenceLevelAboveDem,
                        _offset
                    );
                    break;
            }
        }
        

        // Shadow level in percent.
        public int GetShadowsLevel()
        {
            // shadowsLevel is stored as a fraction, so it is turned back into a truncated
            // percentage.
            int Result = (int)RTL.__Global.Trunc( shadowsLevel * 100 );
            return Result;
        }

        // Shadow level in percent.
        public void SetShadowsLevel( int _value )
        {
            // Input below 0 is stored as 0, input above 100 is stored as 1, and input in 0..100
            // becomes the fraction _value / 100.
            shadowsLevel = _value;
            if ( shadowsLevel < 0 ) {
                shadowsLevel = 0;
            }
            else if ( shadowsLevel >100 ) {
                shadowsLevel = 1;
            } else {
                shadowsLevel = _value / 100.0;
            }
            // The fraction sets an opaque grey ambient color; for example, 40 gives 0.4, grey 102
            // and ambient ARGB(255, 102, 102, 102).
            int grey = (int)RTL.__Global.Trunc( shadowsLevel * 255 );
            ambColor = D3D.__Global.D3DCOLOR_ARGB( 255, grey, grey, grey );
        }


        // Return size of single pixel in CS unit. Size is defined in X axis direction at the middle of scene.
        public DRAROVEL_Point GetPixelSize()
        {
            DRAROVEL_Point Result;
            DRAROVEL_Point3D probeMin;
            DRAROVEL_Point3D probeMax;
            double xFactor;


            Result = new DRAROVEL_Point();

            probeMin = new DRAROVEL_Point3D();
            probeMax = new DRAROVEL_Point3D();

            // xFactor is half the horizontal view width at distance dRadius: the tangent of the
            // half view angle times the radius, widened by the window aspect width/height.
            xFactor = windowWidth * dRadius * RTL.__Global.Tan( RTL.__Global.DegToRad( cameraHalfViewAngle ) ) / windowHeight;
            
            probeMin.X    = -xFactor ;
            probeMin.Y    = 0      ;
            probeMin.Z    = zLevel ;
            probeMin.M    = 0      ;
            
            // Two probes at -xFactor and +xFactor on the scene X axis, at height zLevel, are
            // converted through gll_PCinv, and their X distance divided by the window width gives
            // the X pixel size.
            probeMin      = gll_PCinv(probeMin);

            probeMax.X    =  xFactor ;
            probeMax.Y    =  0       ;
            probeMax.Z    =  zLevel  ;
            probeMax.M    =  0       ;
            probeMax      = gll_PCinv(probeMax);
            
            Result.X = ( probeMax.X - probeMin.X ) / windowWidth;

            probeMin.X     =   0               ;
            // The Y probes use xFactor scaled by scrRatio (height/width, set in SetDemCachedSize),
            // and their Y distance is divided by the window height.
            probeMin.Y     =   -xFactor * scrRatio ;
            probeMin.Z     =   zLevel          ;
            probeMin.M     =   0               ;
            probeMin       = gll_PCinv(probeMin);
            
            probeMax.X     =  0                ;
            probeMax.Y     =  xFactor * scrRatio  ;
            probeMax.Z     =  zLevel           ;
            probeMax.M     =  0                ;
            probeMax       = gll_PCinv(probeMax);

            
            Result.Y = (probeMax.Y - probeMin.Y) / windowHeight;
            return Result;
        }


        // Convert screen point into map coordinate. Returns intersection of screen and z=0 in first place.
		public DRAROVEL_Point ScreenToMap( System.Drawing.Point _pt )
		{
			Vector3 vScreenNear, vScreenFar, vU, vP0, vNormal, vIntersection;
			SharpDX.Direct3D9.Viewport vp;
			float zLevel;
			double minX,minY,maxX,maxY;
            double demFactor;
            double yRatio;
			DRAROVEL_Point Result;

			vScreenNear = default( Vector3 );
			vNormal = default( Vector3 );
			vScreenFar = default( Vector3 );
			vP0 = default( Vector3 );
			Result = default( DRAROVEL_Point );

		    // The scene spans [-baseSize, baseSize] in X and that range times grdRatio in Y, and
		    // these bounds map onto 0..demFrameSize. This local zLevel hides the field and puts
		    // the picking plane at 0.
		    minX = -baseSize;
		    maxX = baseSize;
		    minY = -baseSize * grdRatio;
		    maxY = baseSize * grdRatio;
	        zLevel = 0;
		    demFactor = demFrameSize / ( 2 * baseSize );
            yRatio = demFrameSize / ( maxY - minY );

			// The screen point is taken at depth 0 (near plane) and depth 1 (far plane) so that it
			// can be unprojected into a ray.
			vScreenNear.X         = _pt.X;
			vScreenFar.X          = vScreenNear.X;
			vScreenNear.Y         = _pt.Y;
			vScreenFar.Y          = vScreenNear.Y;
			vScreenNear.Z         = 0;
			vScreenFar.Z          = 1;

			D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out vp );
			// The near point is unprojected into vU, and the far point is unprojected into
			// vScreenNear, which from here on holds the far world point.
			D3D.__Global.D3DXVec3Unproject( out vU       , vScreenNear   , vp, mtxProjection, mtxView, mtxWorld );
			D3D.__Global.D3DXVec3Unproject( out vScreenNear , vScreenFar    , vp, mtxProjection, mtxView, mtxWorld );

			//Offset with the object's origin.  Assume screen near is origin.
            vScreenNear.X        -= vU.X;
            vScreenNear.Y        -= vU.Y;
            vScreenNear.Z        -= vU.Z;
            
            // vScreenNear has been turned into the ray direction from vU, so adding it back to vU
            // gives the far end of the picking ray.
            vScreenFar.X          = vU.X + vScreenNear.X;
            vScreenFar.Y          = vU.Y + vScreenNear.Y;
            vScreenFar.Z          = vU.Z + vScreenNear.Z;

            vP0.X                 = 0;
			vP0.Y                 = 0;
			vP0.Z                 = zLevel;
			vNormal.X             = 0;
			vNormal.Y             = 0;
			vNormal.Z             = 1;

            Plane P;
            // The ray is cut with the horizontal plane z = zLevel, whose normal points straight
            // up.
            D3D.__Global.D3DXPlaneFromPointNormal( out P, vP0, vNormal );
            D3D.__Global.D3DXPlaneIntersectLine( out vIntersection , P , vU , vScreenFar );

            // The hit point is first mapped into DEM frame units and corrected for the pan
            // offsets, then mapped into gridsExt with Y flipped. For example, with no pan, a hit
            // at X = 0 lands at demFrameSize/2, which is 50 for a grid X extent of 0..100.
            Result.X = ( vIntersection.X - minX ) * demFrameSize / ( maxX - minX );
            Result.X = Result.X - dTurn * demFactor;
            Result.Y = ( vIntersection.Y - minY ) * demFrameSize / ( maxY - minY );
            Result.Y = Result.Y  - dFly * yRatio;
            Result.X = gridsExt.XMin + Result.X * ( gridsExt.XMax - gridsExt.XMin ) / demFrameSize;
            Result.Y = gridsExt.YMax - Result.Y * ( gridsExt.YMax - gridsExt.YMin ) / demFrameSize;
            return Result;
		}

		// Return current visible extent in 3D. Border perspective remains visible from the default octant.
        public DRAROVEL_Extent3D GetVisibleExtent3D()
        {
            // The extent is centered on the origin point and reaches half the window size times
            // the pixel size in each direction, while Z comes from the full range extent.
            DRAROVEL_Extent3D Result  = __Global.GisExtent3D( GetOriginPoint().X - 0.5 * windowWidth * GetPixelSize().X,
                                                 GetOriginPoint().Y - 0.5 * windowHeight * GetPixelSize().Y,  
                                                 rangeExtent.ZMin,
                                                 GetOriginPoint().X + 0.5 * windowWidth * GetPixelSize().X,
                                                 GetOriginPoint().Y + 0.5 * windowHeight * GetPixelSize().Y,
                                                 rangeExtent.ZMax
                                               );    
            return Result;
        }

        // Return current scale ratio.
        public double GetScale3D()
        {
            // The scale is the inverse of the X pixel size, multiplied by gisScale and divided by
            // gisZoom.
            double curScale = 1 / GetPixelSize().X;
            double Result = gisScale * curScale / gisZoom;
            return Result;
        }

        // Set new scale to 3D control.
        public void SetScale3D( double _value )
        {
            double curScale;
            double minDistance=0;
            double maxDistance = 0;
            double deltaDistance  = 0;
            // Zero or negative targets and targets above 1e10 are ignored.
            if ( _value <= 0 ) {
                return;
            }
            if ( _value > 1e10 ) {
                return;
            }
            int   mul = 2;
            curScale = GetScale3D();
            // Scales count as equal when their reciprocals differ by at most 0.1, and in that case
            // nothing is changed.
            if ( RTL.__Global.Abs( 1 / curScale - 1 / _value ) <= (1/10.0) ) {
                return;
            }
            // When the current scale is at or below the target, the search bracket is [0,
            // dRadius]. Otherwise dRadius is multiplied by 2, then 3, and so on, each time from
            // the already enlarged value (100, 200, 600, 2400...), until the scale drops below the
            // target. The last two radii form the bracket.
            if ( curScale <= _value ) {
                minDistance = 0;
                maxDistance = dRadius;
            } else {
                while ( true ) {
                    minDistance = dRadius;
                    dRadius = mul * dRadius;
                    maxDistance = dRadius;
                    curScale = GetScale3D();
                    if ( curScale < _value ) {
                        break;
                    }
                    mul++;
                }
            }
            // Until the reciprocals are within tolerance, fitRadius narrows the radius while the
            // scale is below the target, and otherwise dRadius grows by the deltaDistance that
            // fitRadius last set.
            while ( RTL.__Global.Abs( 1 / curScale - 1 / _value ) > (1/10.0) ) {
                if ( curScale < _value ) {
                    fitRadius( ref minDistance, ref maxDistance,
                                    _value, ref deltaDistance );
                } else {
                    dRadius += deltaDistance;
                }
                curScale = GetScale3D();
            }
        }


        // Return current scale ratio as text in format 1:x Or x:1.
        public string GetScale3DAsText()
        {
            string Result = null;
            double scale;

            scale = GetScale3D();
            // A zero scale or one above 1e30 gives an empty string. Below 1, the reciprocal is
            // formatted with the first pattern; otherwise the scale itself is formatted with the
            // second.
            if ( scale == 0 ) {
                Result = "";
            } else if ( scale > 1E30 ) {
                Result = "";
            } else if ( scale < 1 ) {
                Result = RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(30490), new object[] {1/scale} );
            } else if ( scale >= 1 ) {
                Result = RTL.__Global.Format( eRcOvOehnaOwWvffFI.eFWJQUKe0nZ4I7fibS.eRBOVaylL(30506), new object[] {scale/1} );
            }
            return Result;
        }


        // Set new scale as text in format 1:x Or x:1.
        public void SetScale3DAsText( string _value )
        {
            int k;
            // The separator is searched as ':' first and then as '/', and a position of
            // StringFirst() - 1 means it was not found.
            k = RTL.__Global.Pos( new string( ':', 1 ), _value );
            if ( k == __Global.StringFirst() - 1 ) {
                k = RTL.__Global.Pos( new string( '/', 1 ), _value );
            }
            if ( k > __Global.StringFirst() - 1 ) {
                // The text before the separator is divided by the text after it (up to 1024
                // characters), so "1:500" sets a scale of 0.002. Text with no separator is parsed
                // as one number.
                double v1 = __Global.DotStrToFloat( RTL.__Global.Copy( _value, __Global.StringFirst(), k - __Global.StringFirst() )  );
                double v2 = __Global.DotStrToFloat( RTL.__Global.Copy( _value, k + 1, 1024 ) );
                SetScale3D( v1 / v2 );
            } else {
                SetScale3D( __Global.DotStrToFloat( _value ) );
            }
        }


        // If True then edge the DEM and may be filled with transparency image (vector layers or raster layers without transparency).
        public bool GetDemTransparency()
        {
            bool Result = allowDemTransp;
            return Result;
        }
        
        // If True then edge the DEM and may be filled with transparency image (vector layers or raster layers without transparency).
        public void SetDemTransparency( bool _value )
        {
            allowDemTransp = _value;
        }
        
        // Determine if addition View constraints should be used.
        public DRAROVEL_Viewer3DViewRestriction GetRestriction()
        {
            DRAROVEL_Viewer3DViewRestriction Result = viewRestriction;
            return Result;
        }
        
        // Determine if addition View constraints should be used.
        public void SetRestriction( DRAROVEL_Viewer3DViewRestriction _value )
        {
            viewRestriction = _value;
        }
        
        // Determine if DEM or 3D layers should have priority if transparency is required.
        public DRAROVEL_Viewer3DTransparencyPriority GetTranspPrior()
        {
            DRAROVEL_Viewer3DTransparencyPriority Result = transpPrior;
            return Result;
        }
        
        // Determine if DEM or 3D layers should have priority if transparency is required.
        public void SetTranspPrior( DRAROVEL_Viewer3DTransparencyPriority _value )
        {
            transpPrior = _value;
        }
        
        // Initialize view to default value.
        public void ResetView()
        {
            // The pan offsets and radius go back to their initial values, the eye is placed at (0,
            // 0.01, dRadius) looking at the origin, and every spin, offset and factor is reset.
            dTurn       = initTurn ;
            dFly        = initFly ;
            dRadius     = initRadius ;
            basicEyeAt.X  = 0 ;
            basicEyeAt.Y  = 0.01f ;
            basicEyeAt.Z  = (float)dRadius ;
            basicEyeTo.X  = 0 ;
            basicEyeTo.Y  = 0 ;
            basicEyeTo.Z  = 0 ;
            zEyeTo      = 0 ;
            zOffset     = 0 ;
            spinX       = 0 ;
            spinY       = 0 ;
            spinZ       = 0 ;
            cspinX      = 0 ;
            zFactor     = 1 ;
            mFactor     = 1 ;
            cameraFocus               = 50 ;
            // The view angle comes from the focus value; with a focus of 50 it is 1700 / 55^0.89 -
            // 2, about 46 degrees, which gives a half angle of about 23.
            cameraViewAngle           = 1700 / RTL.__Global.Power( cameraFocus + 5, 0.89 ) - 2;
            cameraHalfViewAngle       = 0.5 *cameraViewAngle;
            cameraPosition.Y          = 180;
            // The camera is updated from the reset fields before the scene is drawn.
            updateCamera();
            Draw();
        }
        
        // Texture direction on vectors
        public bool GetVectorTexDirection()
        {
            bool Result = texDir;
            return Result;
        }
        
        // Texture direction on vectors
        public void SetVectorTexDirection( bool _value )
        {
            texDir = _value;
        }
        
        // Texture mode for polylines on vectors
        public bool GetVectorTexMode()
        {
            bool Result = texMode;
            return Result;
        }

        // Texture mode for polylines on vectors
        public void SetVectorTexMode( bool _value )
        {
            texMode = _value;
        }


        // Provides a way to report any encountered errors.
        public string GetErrorMsg()
        {
            string Result = errorMsg;
            return Result;
        }


        // Reference point for viewer.
        public DRAROVEL_Viewer3DReferenceMode GetReferencePointMode()
        {
            DRAROVEL_Viewer3DReferenceMode Result = referencePointMode;
            return Result;
        }
        
        // Reference point for viewer.
        public void SetReferencePointMode( DRAROVEL_Viewer3DReferenceMode _value )
        {
            // The current origin height is taken before the mode changes, so that it can be kept
            // afterwards.
            double res = GetOriginPoint().Z;
            referencePointMode = _value;
            // The new mode is applied with a zero offset to find its base height, and the base map
            // mode is probed through the on-DEM mode.
            if (referencePointMode == DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnBaseMap)
            {
                SetReferencePoint(DRAROVEL_Viewer3DReferenceMode.gis3DReferenceOnDem, 0);
            }
            else
            {
                SetReferencePoint(referencePointMode, 0);
            }
            // The offset becomes the old height minus the probed height, so reapplying the mode
            // with it keeps the origin height; for example, 120 before and 100 after the probe
            // gives an offset of 20.
            referencePointOffset = res - GetOriginPoint().Z;
            SetReferencePoint(referencePointMode, referencePointOffset);
        }


        // Offset for reference point.
        public double GetReferencePointOffset()
        {
            double Result = referencePointOffset;
            return Result;
        }
        
        
        // Offset for reference point.
        public void SetReferencePointOffset( double _value )
        {
            // The new offset is applied at once with the current mode.
            referencePointOffset = _value;
            SetReferencePoint(referencePointMode, referencePointOffset);
        }

        public double GetPointOnDEM()
        {
            double Result;
            double x, y, value;
            DRAROVEL_Point3D camera;
            int xPos, yPos;
            DRAROVEL_Extent actual;

            // The result is 0 when there is no DEM or when the rough extent has no width in X.
            if ( noDem ) {
                Result = 0;
                return Result;
            }
            if ( roughExtent.XMin == roughExtent.XMax ) {
                Result = 0;
                return Result;
            }
            actual = traceExtent;
            camera = GetOriginPoint();
            // The origin is turned into fractions of the trace extent measured from XMax and YMax,
            // then into grid cells. For example, X range 0..100, camera X 25 and demFrameSize 512
            // give x = 0.75 and xPos = 512 - 384 = 128.
            x =  ( actual.XMax - camera.X ) / ( actual.XMax - actual.XMin );
            y =  ( actual.YMax - camera.Y ) / ( actual.YMax - actual.YMin );
            xPos = (int)( demFrameSize - RTL.__Global.Trunc( x * demFrameSize ) );
            yPos = (int)RTL.__Global.Trunc( y * demFrameSize );
            // Cells outside the interior of the frame, including the last row and column, use
            // defaultZ instead of a DEM lookup.
            if ( ( xPos < 0 || yPos < 0 || xPos >= ( demFrameSize - 1 ) || yPos >= ( demFrameSize - 1 ) ) ) {
                value = defaultZ;
            } else {
                value= GETDemElevation( xPos , yPos );
            }
            // The raw elevation is converted to meters in the same way as in GetReferenceLevel.
            Result  = value * zUnit / zScaleFactor + zLevel;
            return Result;
        }

        // Specify the maximum detail of the DEM.
        public void SetDemCachedSize( DRAROVEL_Viewer3DDemCacheSize _value )
        {
            object obj;
            int oldBufferSize;

            // The old size is kept so that the expensive rebuild below can be skipped when the
            // size stays the same.
            oldBufferSize = vertexBufferSize;
            enDemCachedSize = _value;

            // Without both DEM and image, the medium size of 512 is forced. The window size scales
            // the larger window dimension by detailCoeff, capped at 2048, and any other enum value
            // leaves vertexBufferSize as it was.
            if ( ( noDem == true ) && ( noImg == true ) ) {
                enDemCachedSize = DRAROVEL_Viewer3DDemCacheSize.gis3DDemCacheSizeMedium;
                vertexBufferSize = 512;
            } else {
                switch ( _value  ) {
                    case DRAROVEL_Viewer3DDemCacheSize.gis3DDemCacheSizeMedium :
                        vertexBufferSize = 512;
                        break;
                    case DRAROVEL_Viewer3DDemCacheSize.gis3DDemCacheSizeWindow :
                        vertexBufferSize = ( int )RTL.__Global.Trunc( detailCoeff * RTL.__Global.Max( windowWidth, windowHeight ) );
                        if ( vertexBufferSize > 2048 ) {
                            vertexBufferSize = 2048;
                        }
                        break;
                }
            }


            // These frame-dependent values are refreshed on every call, even when the early return
            // below follows.
            iDemGridSize    = vertexBufferSize;
            imgFrameSize    = RTL.__Global.Max( windowWidth, windowHeight );
            scrRatio  = 1.0 * windowHeight / windowWidth;
            adjustRatio = scrRatio;
            if ( oldBufferSize == vertexBufferSize ) { // no need to reconfigure
                return;
            }

            // Both vertex buffers are released before createVertexBuffer runs, and a non-zero
            // result ends the method with no grids or bitmaps rebuilt.
            if ( pdataVB   != null ) {
                obj = pdataVB;
                __Global.ReleaseInterface ( ref obj );
                pdataVB      = (VertexBuffer)obj;
            }
            if ( cdataVB   != null ) {
                obj= cdataVB;
                __Global.ReleaseInterface ( ref obj );
                cdataVB      = (VertexBuffer)obj;
            }

            if ( createVertexBuffer() !=0 ) {
                return;
            }

            RTL.__Global.SetLength( ref arGrid_r ,0 );
            RTL.__Global.SetLength( ref arGrid_w ,0 );

            obj = arBitmap;
            __Global.FreeObject( ref obj );
            arBitmap = (System.Drawing.Bitmap )obj;
            obj = arBitmap_w;
            __Global.FreeObject( ref obj );
            arBitmap_w = (System.Drawing.Bitmap )obj;

            if ( bmpWall != null ) {
                obj = bmpWall;
                __Global.FreeObject( ref obj );
                bmpWall = (System.IO.MemoryStream)obj;
            }

            if ( bmpRough != null ) {
                obj = bmpRough;
                __Global.FreeObject( ref obj );
                bmpRough = (System.IO.MemoryStream)obj;
            }
            if ( bmpDetail != null ) {
                obj = bmpDetail;
                __Global.FreeObject( ref obj );
                bmpDetail = (System.IO.MemoryStream)obj;
            }

            // The grids are sized by demFrameSize, not by vertexBufferSize, and the large bitmap
            // is a square of the larger window dimension.
            RTL.__Global.SetLength( ref arGrid_r, demFrameSize, demFrameSize );
            RTL.__Global.SetLength( ref arGrid_w, demFrameSize, demFrameSize );
            DeleteGrid( ref arGrid_r );
            arBitmap = new System.Drawing.Bitmap( imgFrameSize, imgFrameSize , PixelFormat.Format24bppRgb );
            arBitmap_w = new System.Drawing.Bitmap( 16, 256 , PixelFormat.Format24bppRgb );

            lod = 0;
            // The loop stops at the first power-of-two step that leaves fewer than 250 x 250
            // sampled cells, and lod-- turns the post-incremented counter back into that exponent.
            // For demFrameSize 512, steps 1 and 2 leave 262144 and 65536 cells and step 4 leaves
            // 16384, so maxLod is 2 and maxLodStep is 4.
            do {
                lodStep = ( int )( RTL.__Global.Trunc( RTL.__Global.Power( 2, lod * 1.0 ) ) );
                lod++;
            } while ( demFrameSize * demFrameSize / ( (double)(lodStep * lodStep ) ) >= 250 * 250 );

            lod--;
            maxLod = lod;
            maxLodStep = ( int )( RTL.__Global.Trunc( RTL.__Global.Power( 2, maxLod * 1.0 ) ) );
            // The scene is rebuilt only after the buffers, grids, bitmaps and LOD limits are all
            // set.
            reinitScene();
        }


        public bool CheckCSWGS(
        )
        {
            // The result is true when the GIS coordinate system is geographic, or when
            // GisIsContainExtent reports true for exExtent against the -180..180, -90..90 box;
            // otherwise it is false.
            bool Result = false;
            // quick check
            if ( oGIS.CS is DRAROVEL_CSGeographicCoordinateSystem ) {
                Result = true;
                return Result;
            }
            else if ( __Global.GisIsContainExtent( exExtent, DRAROVEL_Utils.GisExtent( -180, -90, 180, 90 ) ) ) {
                Result = true;
                return Result;
            }
            return Result;
        }

    }
    #endregion T_viewer3DInternal Class


}

#pragma warning restore 1591
// --> eof <--
