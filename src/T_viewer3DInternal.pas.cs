/*
 * Camera and picking helpers for the Direct3D 9 terrain viewer. They cast rays from the screen
 * center or the mouse into the scene using the view, projection and world matrices, and they
 * rotate vectors and points. Several of them leave the ray in the vPickRayOrig/vPickRayDir fields,
 * which intersectTriangle, intersectTriangleEx and intersectGround then read. Call computePickRay
 * or one of the center-point methods before any intersection test. Other helpers convert the
 * ignore and cut height levels between projected and unprojected Z, merge DEM grids by keeping the
 * highest value, and switch DEM shadows.
 */
using System.Drawing;
using System.Windows.Forms;

using LorlaRel.NDK;

using LorlaRel.D3D;
using LorlaRel.RTL;
using SharpDX;
using SharpDX.Direct3D9;
namespace LorlaRel.NDK
{
	internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable
	{
		/// <summary>
		/// Converts the four height limits (dIgnoreBelow, dIgnoreAbove, dCutBelow, dCutAbove)
		/// between unprojected and projected Z. Each limit is placed as the Z of a point at the
		/// layer's extent center, only the resulting Z is kept, and bWasProjected records the
		/// current state so repeated calls do not convert twice.
		/// </summary>
		private void adjustIgnoreLevels( DRAROVEL_LayerPixel layer )
		{
			DRAROVEL_Point3D p;

			if ( bIgnoreEllipsoidHeight )
			{
				// Already unprojected, so there is nothing to do; this early return keeps the
				// values from being unprojected a second time.
				if ( !bWasProjected )
					return;

				// The projected extent is used here because the stored values are in projected
				// space at this point.
				p = __Global.GisPoint3D( 0.5 * ( layer.ProjectedExtent.XMin + layer.ProjectedExtent.XMax ),
					                       0.5 * ( layer.ProjectedExtent.YMin + layer.ProjectedExtent.YMax ),
															   dIgnoreBelow );

				layer.Unproject3D_Ref( ref p );
				dIgnoreBelow = p.Z;

				p = __Global.GisPoint3D( 0.5 * ( layer.ProjectedExtent.XMin + layer.ProjectedExtent.XMax ),
														0.5 * ( layer.ProjectedExtent.YMin + layer.ProjectedExtent.YMax ),
														dIgnoreAbove );

				layer.Unproject3D_Ref( ref p );
				dIgnoreAbove = p.Z;

				p = __Global.GisPoint3D( 0.5 * ( layer.ProjectedExtent.XMin + layer.ProjectedExtent.XMax ),
														0.5 * ( layer.ProjectedExtent.YMin + layer.ProjectedExtent.YMax ),
														dCutBelow );

				layer.Unproject3D_Ref( ref p );
				dCutBelow = p.Z;

				p = __Global.GisPoint3D( 0.5 * ( layer.ProjectedExtent.XMin + layer.ProjectedExtent.XMax ),
														0.5 * ( layer.ProjectedExtent.YMin + layer.ProjectedExtent.YMax ),
														dCutAbove );

				layer.Unproject3D_Ref( ref p );
				dCutAbove = p.Z;

				// Marks the limits as unprojected so the next call in this mode returns early.
				bWasProjected = false;
			}
			else
			{
				// Mirror case: projects the limits only once, measuring at the center of the
				// unprojected extent.
				if ( bWasProjected )
					return;

				p = __Global.GisPoint3D( 0.5 * ( layer.Extent.XMin + layer.Extent.XMax ),
																0.5 * ( layer.Extent.YMin + layer.Extent.YMax ),
																dIgnoreBelow );

				layer.Project3D_Ref( ref p );
				dIgnoreBelow = p.Z;

				p = __Global.GisPoint3D( 0.5 * ( layer.Extent.XMin + layer.Extent.XMax ),
																0.5 * ( layer.Extent.YMin + layer.Extent.YMax ),
																dIgnoreAbove );

				layer.Project3D_Ref( ref p );
				dIgnoreAbove = p.Z;

				p = __Global.GisPoint3D( 0.5 * ( layer.Extent.XMin + layer.Extent.XMax ),
																0.5 * ( layer.Extent.YMin + layer.Extent.YMax ),
																dCutBelow );

				layer.Project3D_Ref( ref p );
				dCutBelow = p.Z;

				p = __Global.GisPoint3D( 0.5 * ( layer.Extent.XMin + layer.Extent.XMax ),
																0.5 * ( layer.Extent.YMin + layer.Extent.YMax ),
																dCutAbove );

				layer.Project3D_Ref( ref p );
				dCutAbove = p.Z;

				bWasProjected = true;
			}
		}

		/// <summary>
		/// One bisection step on dRadius with a loop around it. dRadius becomes the midpoint of
		/// rMin..rMax. If GetScale3D() then reaches scale, rMin is raised to that midpoint and the
		/// method returns; otherwise rMax drops to it and the range is halved again. For example,
		/// with 0..100 the first try is 50 (delta 50), and on failure the next is 25 (delta 25).
		/// delta is always the old rMax minus the new radius.
		/// </summary>
		private void fitRadius( ref double rMin, ref double rMax, double scale, ref double delta )
		{
			while (true)
			{
				double prev = rMax;
				dRadius = ( rMin + rMax ) / 2;
				delta = prev - dRadius;

				if ( GetScale3D() >= scale )
				{
					rMin = dRadius;
					return;
				}
				else
					rMax = dRadius;
			}
		}

		/// <summary>
		/// Casts a ray through the viewport center and returns where it meets the horizontal plane
		/// z = zEyeTo. The near end of the ray is also stored in vPickRayOrig.
		/// </summary>
		private DRAROVEL_Point3D getEyePlanePoint()
		{
			Vector3 f, l, v1;
			Vector3 vRayPos = default( Vector3 ); // Работаем в мировых координатах
			Vector3 vRayDir = default( Vector3 );
			SharpDX.Direct3D9.Viewport viewport = default( SharpDX.Direct3D9.Viewport );
			Vector3 p = default( Vector3 );
			Vector3 vClick = default( Vector3 );
			Vector3 vLook = default( Vector3 );

			Plane plane;                          // Необходим для нахождения точки пересечения плоскости и луча

			p = new Vector3();
			vRayPos = new Vector3();
			vLook = new Vector3();
			l = new Vector3();
			vRayDir = new Vector3();
			v1 = new Vector3();
			f = new Vector3();

			LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out viewport );

			// The same screen X and Y are used at two depths, 0 and 10, and unprojecting both
			// gives two points on the same view ray.
			p.X = ( float )( viewport.Width / 2.0 );
			vClick.X = p.X;

			p.Y = ( float )( viewport.Height / 2.0 );
			vClick.Y = p.Y;

			p.Z = 0.0f;
			vClick.Z = 10;

			LorlaRel.D3D.__Global.D3DXVec3Unproject( out vRayPos, p, viewport, this.mtxProjection, this.mtxView, this.mtxWorld );
			vPickRayOrig = vRayPos;

			LorlaRel.D3D.__Global.D3DXVec3Unproject( out vRayDir, vClick, viewport, this.mtxProjection, this.mtxView, this.mtxWorld );

			// After this subtraction vRayDir is the direction, and v1 is again the far point, so
			// the line runs from vRayPos to v1.
			vRayDir.X -= vRayPos.X;
			vRayDir.Y -= vRayPos.Y;
			vRayDir.Z -= vRayPos.Z;

			v1.X = vRayPos.X + vRayDir.X;
			v1.Y = vRayPos.Y + vRayDir.Y;
			v1.Z = vRayPos.Z + vRayDir.Z;

			vLook.X = 0.0f;
			vLook.Y = 0.0f;
			vLook.Z = ( float )this.zEyeTo;

			// A normal of (0,0,1) makes the plane horizontal, at the height given by vLook.Z.
			l.X = 0.0f;
			l.Y = 0.0f;
			l.Z = 1.0f;

			LorlaRel.D3D.__Global.D3DXPlaneFromPointNormal( out plane, vLook, l );
			LorlaRel.D3D.__Global.D3DXPlaneIntersectLine( out f, plane, vRayPos, v1 );

			DRAROVEL_Point3D dupl = new DRAROVEL_Point3D();
			dupl.X = f.X;
			dupl.Y = f.Y;
			dupl.Z = f.Z;
			DRAROVEL_Point3D __result = dupl;

			return __result;
		}

		/// <summary>
		/// Same center-ray construction, but it intersects the plane z = 0 and returns only X and
		/// Y. Unlike its siblings it does not update vPickRayOrig.
		/// </summary>
		private DRAROVEL_Point getGroundCenterPoint()
		{
			Vector3 f, l, v1;
			Vector3 vRayPos = default( Vector3 ); // Работаем в мировых координатах
			Vector3 vRayDir = default( Vector3 );
			SharpDX.Direct3D9.Viewport viewport = default( SharpDX.Direct3D9.Viewport );
			Vector3 p = default( Vector3 );
			Vector3 vClick = default( Vector3 );
			Vector3 vLook = default( Vector3 );

			Plane plane;                          // Необходим для нахождения точки пересечения плоскости и луча

			p = new Vector3();
			vRayPos = new Vector3();
			vLook = new Vector3();
			l = new Vector3();
			vRayDir = new Vector3();
			v1 = new Vector3();
			f = new Vector3();

			LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out viewport );

			p.X = ( float )( viewport.Width / 2.0 );
			vClick.X = p.X;

			p.Y = ( float )( viewport.Height / 2.0 );
			vClick.Y = p.Y;

			p.Z = 0.0f;
			vClick.Z = 1;

			LorlaRel.D3D.__Global.D3DXVec3Unproject( out vRayPos, p, viewport, this.mtxProjection, this.mtxView, this.mtxWorld );

			LorlaRel.D3D.__Global.D3DXVec3Unproject( out vRayDir, vClick, viewport, this.mtxProjection, this.mtxView, this.mtxWorld );

			vRayDir.X -= vRayPos.X;
			vRayDir.Y -= vRayPos.Y;
			vRayDir.Z -= vRayPos.Z;

			v1.X = vRayPos.X + vRayDir.X;
			v1.Y = vRayPos.Y + vRayDir.Y;
			v1.Z = vRayPos.Z + vRayDir.Z;

			vLook.X = 0.0f;
			vLook.Y = 0.0f;
			vLook.Z = 0.0f;

			l.X = 0.0f;
			l.Y = 0.0f;
			l.Z = 1.0f;

			LorlaRel.D3D.__Global.D3DXPlaneFromPointNormal( out plane, vLook, l );
			LorlaRel.D3D.__Global.D3DXPlaneIntersectLine( out f, plane, vRayPos, v1 );

			DRAROVEL_Point dupl = new DRAROVEL_Point();
			dupl.X = f.X;
			dupl.Y = f.Y;
			DRAROVEL_Point __result = dupl;

			return __result;
		}

		/// <summary>
		/// Intersects the center ray with a vertical plane through the origin that turns with
		/// spinZ. The returned point is what centerOnReferencePoint recenters the scene on.
		/// </summary>
		private DRAROVEL_Point3D getVerticalCenterPoint()
		{
			Vector3 f, l, v1;
			Vector3 vRayPos, vRayDir; // Работаем в мировых координатах
			SharpDX.Direct3D9.Viewport viewport;
			Vector3 p, vLook;
			Vector3 vClick;
			Plane plane;                          // Необходим для нахождения точки пересечения плоскости и луча

			p = new Vector3();
			vRayPos = new Vector3();
			vLook = new Vector3();
			l = new Vector3();
			vRayDir = new Vector3();
			vClick = new Vector3();
			v1 = new Vector3();
			f = new Vector3();

			LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out viewport );

			p.X = ( float )( viewport.Width / 2.0 );
			vClick.X = p.X;

			p.Y = ( float )( viewport.Height / 2.0 );
			vClick.Y = p.Y;
			p.Z = 0.0f;
			vClick.Z = 1;

			LorlaRel.D3D.__Global.D3DXVec3Unproject( out vRayPos, p, viewport, mtxProjection, mtxView, mtxWorld );
			vPickRayOrig = vRayPos;

			LorlaRel.D3D.__Global.D3DXVec3Unproject( out vRayDir, vClick, viewport, mtxProjection, mtxView, mtxWorld );
			vRayDir.X -= vRayPos.X;
			vRayDir.Y -= vRayPos.Y;
			vRayDir.Z -= vRayPos.Z;

			v1.X = vRayPos.X + vRayDir.X;
			v1.Y = vRayPos.Y + vRayDir.Y;
			v1.Z = vRayPos.Z + vRayDir.Z;

			vLook.X = 0.0f;
			vLook.Y = 0.0f;
			vLook.Z = 0.0f;

			// The normal (sin spinZ, cos spinZ, 0) has no Z part, so the plane is vertical; for
			// spinZ = 0 the normal is (0,1,0) and the plane is y = 0.
			l.X = ( float )LorlaRel.RTL.__Global.Sin( LorlaRel.RTL.__Global.DegToRad( spinZ ) );
			l.Y = ( float )LorlaRel.RTL.__Global.Cos( LorlaRel.RTL.__Global.DegToRad( spinZ ) );
			l.Z = 0.0f;

			LorlaRel.D3D.__Global.D3DXPlaneFromPointNormal( out plane, vLook, l );
			LorlaRel.D3D.__Global.D3DXPlaneIntersectLine( out f, plane, vRayPos, v1 );

			DRAROVEL_Point3D dupl = new DRAROVEL_Point3D();
			dupl.X = f.X;
			dupl.Y = f.Y;
			dupl.Z = f.Z;
			DRAROVEL_Point3D __result = dupl;

			return __result;
		}

		/// <summary>
		/// Tests the pick ray against a flat square at height dT, made of two triangles that reach
		/// 100 units beyond ±(normExt width). Index arguments of -1 mark the hit as ground, not a
		/// model triangle. sglT is passed through, so a ground hit farther than the current nearest
		/// hit is rejected.
		/// </summary>
		private bool intersectGround( ref float u, ref float v, ref float dist, ref float sglT,
									                              ref int iIDIx, ref int iSubIDIx, ref float s, ref DRAROVEL_Point3D aHitPoint )
		{
			Vector3 l, m, n;
			float dT;
			double dBoundary;
			bool rs;

			rs = false;
			dBoundary = normExt.XMax - normExt.XMin;

			// take into account altitude as Z shift
			dT = ( float )( ( rangeExtent.ZMin - zLevelMin ) / zUnit );

			// First triangle: corners (-B,-B), (B,-B) and (-B,B), with B = dBoundary + 100.
			l = __Global.D3DXVector3Init( ( ( float )( -dBoundary - 100 ) ),
				                                         ( ( float )( -dBoundary - 100 ) ),
			                                           ( float )dT );

			m = __Global.D3DXVector3Init( ( ( float )( dBoundary + 100 ) ),
																                 ( ( float )( -dBoundary - 100 ) ),
																                 ( float )dT );

			n = __Global.D3DXVector3Init( ( ( float )( -dBoundary - 100 ) ),
																                 ( ( float )( dBoundary + 100 ) ),
																                 ( float )dT );

			// A hit on the first triangle returns at once; the second half of the square is tried
			// only after a miss.
			if ( intersectTriangle( l, m, n, -1, -1, ref u, ref v, ref dist, ref sglT, ref iIDIx, ref iSubIDIx, ref s, ref aHitPoint ) )
			{
				rs = true;
				return rs;
			}

			// Second triangle: (B,-B), (-B,B) and (B,B), which with the first one covers the whole
			// square.
			l = __Global.D3DXVector3Init( ( ( float )( dBoundary + 100 ) ),
																                 ( ( float )( -dBoundary - 100 ) ),
																                 ( float )dT );

			m = __Global.D3DXVector3Init( ( ( float )( -dBoundary - 100 ) ),
																                 ( ( float )( dBoundary + 100 ) ),
																                 ( float )dT );

			n = __Global.D3DXVector3Init( ( ( float )( dBoundary + 100 ) ),
																                 ( ( float )( dBoundary + 100 ) ),
																                 ( float )dT );

			if ( intersectTriangle( l, m, n, -1, -1, ref u, ref v, ref dist, ref sglT, ref iIDIx, ref iSubIDIx, ref s, ref aHitPoint ) )
				rs = true;

			return rs;
		}

		/// <summary>
		/// Moves the scene so the vertical center point sits at the origin, then places the eye
		/// straight above it at the same distance and redraws. zShift is returned so callers can
		/// use the same Z offset.
		/// </summary>
		private void centerOnReferencePoint( ref double zShift, ref DRAROVEL_Point3D pt )
		{
			zShift = zScaleFactor * zLevel / zUnit;

			// This also sets vPickRayOrig, which the radius calculation below reads.
			pt = getVerticalCenterPoint(); // calculate pick point
			// Negating pt.X and pt.Y gives turn and fly offsets that carry pt to X = Y = 0.
			dTurn = -pt.X;
			dFly = -pt.Y;

			// The distance from the shifted ray origin to the recentered point, plus 1.
			dRadius = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( vPickRayOrig.X + dTurn ) + LorlaRel.RTL.__Global.Sqr( vPickRayOrig.Y + dFly ) + LorlaRel.RTL.__Global.Sqr( vPickRayOrig.Z - pt.Z ) ) + 1;

			referencePointMode = DRAROVEL_Viewer3DReferenceMode.gis3DReferenceZero;

			// (pt.Z + zShift) * zUnit / zScaleFactor works out to pt.Z * zUnit / zScaleFactor +
			// zLevel, because zShift was derived from zLevel with the inverse factors.
			this.SetReferencePointOffset( ( pt.Z + zShift ) * zUnit / zScaleFactor );
			this.SetReferencePoint( referencePointMode, referencePointOffset );

			basicEyeAt = __Global.D3DXVector3Init( 0, 0.01f, ( float )dRadius );
			basicEyeTo = __Global.D3DXVector3Init( 0, 0, 0 );

			Draw();
		}

		/// <summary>
		/// If scrExtent contains normExt, a copy of ext is returned unchanged. Otherwise one axis
		/// is shrunk about its center by adjustRatio: the Y half-height is multiplied by it when it
		/// is at most 1, and the X half-width is divided by it when it is above 1. Only XMin, YMin,
		/// XMax and YMax are copied into the returned value.
		/// </summary>
		private DRAROVEL_Extent adjustExtentRatio( DRAROVEL_Extent ext )
		{
			DRAROVEL_Extent result = default( DRAROVEL_Extent );

			if ( __Global.GisIsContainExtent( scrExtent, normExt ) )
			{
				DRAROVEL_Extent dupl = new DRAROVEL_Extent();
				dupl.XMin = ext.XMin;
				dupl.YMin = ext.YMin;
				dupl.XMax = ext.XMax;
				dupl.YMax = ext.YMax;
				return dupl;
			}

			result = ext;

			if ( adjustRatio <= 1 )
			{
				double center = ( ext.YMin + ext.YMax ) / 2;
				double half = ( ext.YMax - ext.YMin ) / 2;

				// Example: Y 0..100 with adjustRatio 0.5 gives center 50, half 50, so the result
				// is 25..75.
				result.YMin = center - half * adjustRatio;
				result.YMax = center + half * adjustRatio;
			}
			else
			{
				double center = ( ext.XMin + ext.XMax ) / 2;
				double half = ( ext.XMax - ext.XMin ) / 2;

				result.XMin = center - half / adjustRatio;
				result.XMax = center + half / adjustRatio;
			}

			DRAROVEL_Extent dupl2 = new DRAROVEL_Extent();
			dupl2.XMin = result.XMin;
			dupl2.YMin = result.YMin;
			dupl2.XMax = result.XMax;
			dupl2.YMax = result.YMax;

			return dupl2;
		}

		/// <summary>
		/// Merges the working grid arGrid_w into the result grid arGrid_r cell by cell and keeps
		/// the higher height. Cells equal to -99999 in arGrid_w are skipped. A demFrameSize of 0 or
		/// less does nothing because of the guard before each do-loop.
		/// </summary>
		private void mergeDemGrid( DRAROVEL_LayerPixel layer, int index )
		{
			double dHalf = 0.5;

			int i, j;
			double dTmp;
			DRAROVEL_Point3D v, p;

			// Every cell is projected at the same X and Y (the layer extent center); only its Z
			// changes.
			p = __Global.GisPoint3D( dHalf * ( layer.Extent.XMin + layer.Extent.XMax ),
					                                dHalf * ( layer.Extent.YMin + layer.Extent.YMax ),
																          0 );

			i = 0;
			int _new1 = demFrameSize - 1;
			if ( i<=_new1 )
				do
				{
					j = 0;
					int _new2 = demFrameSize - 1;
					if ( j<=_new2 )
						do
						{
							if ( arGrid_w[i][j] != -99999 )
							{
								dTmp = arGrid_w[i][j];

								v = p;
								v.Z = dTmp;
								layer.Project3D_Ref( ref v );

								dTmp = v.Z;
								// Example: a projected Z of 5, ScaleZ 2 and FalseZ 10 give 20.
								dTmp = dTmp * layer.Params.ScaleZ + layer.Params.FalseZ;

								// An empty target cell (noDataValue) takes the new value;
								// otherwise the larger of the two wins.
								if ( arGrid_r[i][j] == ( float )noDataValue )
									arGrid_r[i][j] = ( float )dTmp;
								else
								if ( arGrid_r[i][j] < ( float )dTmp )
									arGrid_r[i][j] = ( float )dTmp;
							}
							j += 1;
						}
						while ( j != _new2+1 );

					i += 1;
				}
				while ( i != _new1+1 );
		}

		/// <summary>
		/// Turning shadows on restores each DEM's GridShadow from its saved Shd flag. Turning them
		/// off clears GridShadow only when lightSwitch is set. Nothing changes when noDem is set.
		/// </summary>
		private void switchDemShadows( bool enable )
		{
			if ( noDem )
				return;

			int i = 0;
			int _new1 = curDemSize - 1;
			if ( i<=_new1 )
				do
				{
					if ( enable )
					{
						curDem[i].Lx.Params.Pixel.GridShadow = curDem[i].Shd;
					}
					else
					if ( lightSwitch )
						curDem[i].Lx.Params.Pixel.GridShadow = false;

					i += 1;
				}
				while ( i != _new1+1 );
		}

		/// <summary>
		/// Rotates pnt by yaw about Z, then pitch about Y, then roll about X, with angles in
		/// radians. The order matters because the rotations do not commute.
		/// </summary>
		private Vector3 rotateVector( Vector3 pnt, double roll, double pitch, double yaw )
		{
			double cosRoll, sinRoll, cosPitch, sinPitch, cosYaw, sinYaw, x, y, z;

			cosRoll = LorlaRel.RTL.__Global.Cos( roll );
			sinRoll = LorlaRel.RTL.__Global.Sin( roll );

			cosPitch = LorlaRel.RTL.__Global.Cos( pitch );
			sinPitch = LorlaRel.RTL.__Global.Sin( pitch );

			cosYaw = LorlaRel.RTL.__Global.Cos( yaw );
			sinYaw = LorlaRel.RTL.__Global.Sin( yaw );

			x = pnt.X;
			y = pnt.Y;
			z = pnt.Z;
			pnt = rotateVectorZ( cosYaw, x, sinYaw, y, z );

			x = pnt.X;
			y = pnt.Y;
			z = pnt.Z;
			// The helpers take their arguments in different orders (here cos, x, sin, z, y), so
			// each call must match that helper's signature exactly.
			pnt = rotateVectorY( cosPitch, x, sinPitch, z, y );

			x = pnt.X;
			y = pnt.Y;
			z = pnt.Z;
			pnt = rotateVectorX( x, cosRoll, y, sinRoll, z );

			return pnt;
		}

		/// <summary>
		/// Rotates about the X axis: X stays, and Y and Z turn by the angle whose cosine and sine
		/// are given.
		/// </summary>
		private Vector3 rotateVectorX( double x, double cosA, double y, double sinA, double z )
		{
			Vector3 pnt;

			pnt.X = ( float )x;
			pnt.Y = ( float )( cosA * y - sinA * z );
			pnt.Z = ( float )( sinA * y + cosA * z );

			return pnt;
		}

		private DRAROVEL_Point3D rotatePointX( double x, double cosA, double y, double sinA, double z )
		{
			DRAROVEL_Point3D pnt = default( DRAROVEL_Point3D );

			pnt.X = x;
			pnt.Y = cosA * y - sinA * z;
			pnt.Z = sinA * y + cosA * z;

			return pnt;
		}

		/// <summary>
		/// Rotates about the Y axis: Y stays, X' = cos·x + sin·z and Z' = -sin·x + cos·z.
		/// </summary>
		private Vector3 rotateVectorY( double cosA, double x, double sinA, double z, double y )
		{
			Vector3 pnt;
			pnt.X = ( float )( cosA * x + sinA * z );
			pnt.Y = ( float )y;
			pnt.Z = ( float )( -sinA * x + cosA * z );

			return pnt;
		}

		private DRAROVEL_Point3D rotatePointY( double cosA, double x, double sinA, double z, double y )
		{
			DRAROVEL_Point3D pnt = default( DRAROVEL_Point3D );
			pnt.X = cosA * x + sinA * z;
			pnt.Y = y;
			pnt.Z = -sinA * x + cosA * z;

			return pnt;
		}

		/// <summary>
		/// Only the position P is filled in; every other T_colorVertex field keeps its default.
		/// </summary>
		private T_colorVertex rotateVertexY( double cosA, double x, double sinA, double z, double y )
		{
			T_colorVertex pnt = default( T_colorVertex );
			pnt.P.X = ( float )( cosA * x + sinA * z );
			pnt.P.Y = ( float )y;
			pnt.P.Z = ( float )( -sinA * x + cosA * z );

			return pnt;
		}

		/// <summary>
		/// Rotates about the Z axis; for example, at 90° (cos 0, sin 1) the point (1,0,z) becomes
		/// (0,1,z).
		/// </summary>
		private Vector3 rotateVectorZ( double cosA, double x, double sinA, double y, double z )
		{
			Vector3 pnt;

			pnt.X = ( float )( cosA * x - sinA * y );
			pnt.Y = ( float )( sinA * x + cosA * y );
			pnt.Z = ( float )z;

			return pnt;
		}

		private DRAROVEL_Point3D rotatePointZ( double cosA, double x, double sinA, double y, double z )
		{
			DRAROVEL_Point3D pnt = default( DRAROVEL_Point3D );

			pnt.X = cosA * x - sinA * y;
			pnt.Y = sinA * x + cosA * y;
			pnt.Z = z;

			return pnt;
		}

		/// <summary>
		/// Same Z rotation written into the vertex position; the other vertex fields stay default.
		/// </summary>
		private T_colorVertex rotateVertexZ( double cosA, double x, double sinA, double y, double z )
		{
			T_colorVertex pnt = default( T_colorVertex );

			pnt.P.X = ( float )( cosA * x - sinA * y );
			pnt.P.Y = ( float )( sinA * x + cosA * y );
			pnt.P.Z = ( float )z;

			return pnt;
		}

		/// <summary>
		/// Builds a unit light direction from sunPosition and then rotates it by the scene spin
		/// angles, so the light follows the rotated scene.
		/// </summary>
		private void updateLightDirection()
		{
			double yn = LorlaRel.RTL.__Global.Cos( sunPosition.X );

			// Since yn = cos X, the vector (-yn·sin Y, yn·cos Y, -sin X) has length 1; X = Y = 0
			// gives (0,1,0).
			Vector3 at = new Vector3( ( float )( -yn * LorlaRel.RTL.__Global.Sin( sunPosition.Y ) ),
				                                ( float )( yn * LorlaRel.RTL.__Global.Cos( sunPosition.Y ) ),
						                          ( float )( -LorlaRel.RTL.__Global.Sin( sunPosition.X ) ) );

			oLight.Direction = rotateVector( at,
				                                                       LorlaRel.RTL.__Global.DegToRad( spinX ),
						                                                   LorlaRel.RTL.__Global.DegToRad( spinY ),
						                                                   LorlaRel.RTL.__Global.DegToRad( spinZ ) );
		}

		/// <summary>
		/// Looks at the three vertices aMod-1, aMod and aMod+1 and returns false when all of them
		/// lie exactly on the cut level: sglIgnoreAbove for offset 1, sglIgnoreBelow for offset 2.
		/// Any other offset returns false. aMod must be at least 1 and at most points.Length - 2.
		/// </summary>
		private bool isTriangleVisible(  int aMod, int offset, T_textureVertex[] points )
		{
			bool result = false;

			switch ( offset )
			{
				case 1 :
					if ( !( ( points[aMod - 1].P.Z == sglIgnoreAbove )&&( points[aMod].P.Z == sglIgnoreAbove )&&( points[aMod + 1].P.Z == sglIgnoreAbove ) ) )
						result = true;
					break;
				case 2 :
					if ( !( ( points[aMod - 1].P.Z == sglIgnoreBelow ) && ( points[aMod].P.Z == sglIgnoreBelow ) && ( points[aMod + 1].P.Z == sglIgnoreBelow ) ) )
						result = true;
					break;
			}

			return result;
		}

		private void computePickRay( System.Drawing.Point aMouse, out Vector3 aOrig, out Vector3 aRay )
		{
			Vector3 theV;

			Matrix tmpMtx1;

			SharpDX.Direct3D9.Viewport viewpoint;

			theV = new Vector3();

			LorlaRel.D3D.IDirect3DDevice9Extender.GetViewport( pD3DDevice, out viewpoint );
			// Maps the mouse to normalized device coordinates in -1..1 and divides by the
			// projection scale; for example, x 400 in an 800-wide viewport gives 0. Y is negated
			// because screen Y grows downward.
			theV.X = ( float )( ( ( ( 2.0 * aMouse.X ) / viewpoint.Width ) - 1 ) / mtxProjection.M11 );
			theV.Y = ( float )( -( ( ( 2.0 * aMouse.Y ) / viewpoint.Height ) - 1 ) / mtxProjection.M22 );
			theV.Z = 1.0f;

			// The inverse view matrix turns the camera-space direction into world space, and its
			// translation row is the camera position.
			LorlaRel.D3D.__Global.D3DXMatrixInverse( out tmpMtx1, null, mtxView );

			aRay.X = theV.X * tmpMtx1.M11 + theV.Y * tmpMtx1.M21 + theV.Z * tmpMtx1.M31;
			aRay.Y = theV.X * tmpMtx1.M12 + theV.Y * tmpMtx1.M22 + theV.Z * tmpMtx1.M32;
			aRay.Z = theV.X * tmpMtx1.M13 + theV.Y * tmpMtx1.M23 + theV.Z * tmpMtx1.M33;

			aOrig.X = tmpMtx1.M41;
			aOrig.Y = tmpMtx1.M42;
			aOrig.Z = tmpMtx1.M43;

			Matrix mtx_transform;
			// The ray is then moved into model space through the inverse world matrix, stored in
			// the pick fields and normalized. The out parameters keep the world-space values from
			// before this step.
			LorlaRel.D3D.__Global.D3DXMatrixInverse( out mtx_transform, null, mtxWorld );
			LorlaRel.D3D.__Global.D3DXVec3TransformCoord( out vPickRayOrig, aOrig, mtx_transform );
			LorlaRel.D3D.__Global.D3DXVec3TransformNormal( out vPickRayDir, aRay, mtx_transform );
			LorlaRel.D3D.__Global.D3DXVec3Normalize( out vPickRayDir, vPickRayDir );
		}

		/// <summary>
		/// Returns the distance from vertex2 to the line through vertex0 and vertex1 in dist when
		/// it is at most ignore. Returns false when ignore is 0, when bIgnoreEllipsoidHeight is
		/// false, or when the distance exceeds ignore.
		/// </summary>
		private bool checkEdgeDistance( Vector3 vertex0, Vector3 vertex1, Vector3 vertex2, ref float dist, float ignore,
			                                                 bool bIgnoreEllipsoidHeight )
		{
			double distA, distB, distC, totalDist;
			double heroBrahmaguptasFormulaIsAHero;
			bool result = default( bool );

			result = false;
			if ( ignore == 0 )
				return result;

			if ( !bIgnoreEllipsoidHeight )
				return result;

			distA = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( vertex0.X - vertex1.X ) + LorlaRel.RTL.__Global.Sqr( vertex0.Y - vertex1.Y ) +
				                                  LorlaRel.RTL.__Global.Sqr( vertex0.Z - vertex1.Z ) );

			distB = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( vertex0.X - vertex2.X ) + LorlaRel.RTL.__Global.Sqr( vertex0.Y - vertex2.Y ) +
				                                  LorlaRel.RTL.__Global.Sqr( vertex0.Z - vertex2.Z ) );

			distC = LorlaRel.RTL.__Global.Sqrt( LorlaRel.RTL.__Global.Sqr( vertex1.X - vertex2.X ) + LorlaRel.RTL.__Global.Sqr( vertex1.Y - vertex2.Y ) +
				                                  LorlaRel.RTL.__Global.Sqr( vertex1.Z - vertex2.Z ) );

			totalDist = ( distA + distB + distC ) / 2;

			// Heron's formula for the triangle's area. For the points (0,0,0), (4,0,0) and (0,3,0)
			// the sides are 4, 3 and 5, the semiperimeter is 6, and the area is sqrt(6·2·3·1) = 6.
			heroBrahmaguptasFormulaIsAHero = LorlaRel.RTL.__Global.Sqrt( totalDist * ( totalDist - distA ) * ( totalDist - distB ) * ( totalDist - distC ) );

			// Height over side A, the vertex0–vertex1 edge: 2·6/4 = 3 in the example above.
			double heroicHeight = ( 2.0 * heroBrahmaguptasFormulaIsAHero ) / distA;

			if ( heroicHeight > ignore )
				return result;

			dist = ( float )heroicHeight;

			result = true;

			return result;
		}

		/// <summary>
		/// Like intersectTriangle, but when the ray misses it also accepts a triangle vertex that
		/// lies within sglD2 of the line from the ray origin to bottomPoint. sglD tracks the best
		/// distance so far. A ray hit stores the barycentric u and v and the distance in aHitPoint,
		/// while a vertex match stores that vertex's coordinates. M always holds the distance.
		/// </summary>
		private bool intersectTriangleEx( Vector3 vertex0, Vector3 vertex1, Vector3 vertex2, int subidx, int idx,
                                                       ref float u, ref float v, ref float dist, ref float sglT, ref float sglD,
                                                       ref int iIDIx, ref int iSubIDIx,
			                                                 ref float s, ref DRAROVEL_Point3D aHitPoint, float ignore, Vector3 bottomPoint, float sglD2, bool bIgnoreEllipsoidHeight )
		{
			bool result = default( bool );

			result = false;

			if ( LorlaRel.D3D.__Global.D3DXIntersectTri( vertex0, vertex1, vertex2, vPickRayOrig, vPickRayDir, out u, out v, out dist ) )
			{
				// Track coordinates
				if ( sglT > dist )
					sglT = dist;

				if ( dist <= sglT )
				{
					sglD = dist;
					iIDIx = idx;
					iSubIDIx = subidx;
					s = 1.0f - ( u + v );

					aHitPoint.X = u;
					aHitPoint.Y = v;
					aHitPoint.Z = dist;
					aHitPoint.M = sglD;

					result = true;
					return result;
				}
			}

			// The vertex-proximity checks run only while sglT is at least ignore.
			if ( sglT < ignore )
				return result;

			// checkEdgeDistance overwrites dist, and each vertex that is closer than the best so
			// far replaces the earlier match; with equal distances the later vertex wins.
			if ( checkEdgeDistance( vPickRayOrig, bottomPoint, vertex0, ref dist, sglD2, bIgnoreEllipsoidHeight ) )
				if ( dist <= sglD )
				{
					sglD = dist;
					iIDIx = idx;
					iSubIDIx = subidx;

					aHitPoint.X = vertex0.X;
					aHitPoint.Y = vertex0.Y;
					aHitPoint.Z = vertex0.Z;

					aHitPoint.M = sglD;
					result = true;
				}

			if ( checkEdgeDistance( vPickRayOrig, bottomPoint, vertex1, ref dist, sglD2, bIgnoreEllipsoidHeight ) )
				if ( dist <= sglD )
				{
					sglD = dist;
					iIDIx = idx;
					iSubIDIx = subidx;

					aHitPoint.X = vertex1.X;
					aHitPoint.Y = vertex1.Y;
					aHitPoint.Z = vertex1.Z;

					aHitPoint.M = sglD;
					result = true;
				}

			if ( checkEdgeDistance( vPickRayOrig, bottomPoint, vertex2, ref dist, sglD2, bIgnoreEllipsoidHeight ) )
				if ( dist <= sglD )
				{
					sglD = dist;
					iIDIx = idx;
					iSubIDIx = subidx;

					aHitPoint.X = vertex2.X;
					aHitPoint.Y = vertex2.Y;
					aHitPoint.Z = vertex2.Z;

					aHitPoint.M = sglD;
					result = true;
				}

			return result;
		}

		/// <summary>
		/// Intersects the current pick ray with one triangle and accepts the hit only if it is no
		/// farther than sglT, which then drops to the new distance. On success s is the third
		/// barycentric weight; for example, u 0.2 and v 0.3 give s 0.5. aHitPoint receives u, v,
		/// the distance and sglT.
		/// </summary>
		private bool intersectTriangle( Vector3 vertex0, Vector3 vertex1, Vector3 vertex2, int subidx, int idx,
			                                                 ref float u, ref float v, ref float dist, ref float sglT,
			                                                 ref int iIDIx, ref int iSubIDIx,
			                                                 ref float s, ref DRAROVEL_Point3D aHitPoint )
		{
			bool result;

			result = false;

			// D3DXIntersectTri crashes if pie is NaN
			if ( __Global.IsNan( vPickRayDir.X ) )
				return result;


			if ( LorlaRel.D3D.__Global.D3DXIntersectTri( vertex0, vertex1, vertex2, vPickRayOrig, vPickRayDir, out u, out v, out dist ) )
			{
				if ( dist <= sglT )
				{
					sglT = dist;
					iIDIx = idx;
					iSubIDIx = subidx;
				}
				else
					return result;
			}
			else
				return result;

			s = 1.0f - ( u + v );
			aHitPoint.X = u;
			aHitPoint.Y = v;
			aHitPoint.Z = dist;
			aHitPoint.M = sglT;

			result = true;
			return result;

		}
	}
}
