/*
 * Holds geometry helpers and the Direct3D 9 device lifecycle for the internal 3D viewer. InitD3D
 * creates the Direct3D object and a device on the given window, picking the best supported
 * multisampling and falling back from hardware to software vertex processing. ReInitD3D releases
 * every device-bound texture, buffer and bitmap, builds a new device on the existing Direct3D
 * object, recreates what depends on it and redraws. Lock and Unlock share a nesting counter that
 * holds back Draw until the last Unlock. The other methods compute plane hits, normals and
 * rotations, classify layers, paint the base-plane texture and record per-tile bookkeeping.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Forms;
using IntPtr = System.IntPtr;

namespace LorlaRel.NDK
{
  internal partial class T_viewer3DInternal : DRAROVEL_BaseObjectDisposable { 

  /// <summary>
  /// Intersects the line through lineA and lineB with the plane through planeA, planeB and planeC.
  /// On success hit is the hit point and hitDist its distance from lineA; false when the line is
  /// parallel to the plane.
  /// </summary>
  private bool _intersectPlane( 
    SharpDX.Vector3 lineA ,
    SharpDX.Vector3 lineB ,
    SharpDX.Vector3 planeA ,
    SharpDX.Vector3 planeB ,
    SharpDX.Vector3 planeC ,
    out SharpDX.Vector3 hit ,
    out Double hitDist ) {
    SharpDX.Vector3 r ;
    SharpDX.Vector3 n = default(SharpDX.Vector3) ;
    Double t = 0, u, k ;
    r = new SharpDX.Vector3() ;
    n = new SharpDX.Vector3();
    // Plane normal is the cross product (planeB-planeA) x (planeC-planeA), normalized on the next
    // line so that t and u are in plane-distance units.
    n.X = ( planeB.Y - planeA.Y ) * ( planeC.Z - planeA.Z ) - ( planeB.Z - planeA.Z ) * ( planeC.Y - planeA.Y );
    n.Y = ( planeB.Z - planeA.Z ) * ( planeC.X - planeA.X ) - ( planeB.X - planeA.X ) * ( planeC.Z - planeA.Z );
    n.Z = ( planeB.X - planeA.X ) * ( planeC.Y - planeA.Y ) - ( planeB.Y - planeA.Y ) * ( planeC.X - planeA.X );
    LorlaRel.D3D.__Global.D3DXVec3Normalize( out n, n ) ;

    // Plane equation n·p + k = 0 with k fixed by point planeA lying on the plane.
    k = -n.X * planeA.X - n.Y * planeA.Y - n.Z * planeA.Z ;
    // t is the dot product of the unit normal with the line direction lineB-lineA; it is the
    // denominator for u below.
    t = n.X * ( lineB.X - lineA.X ) + n.Y * ( lineB.Y - lineA.Y ) + n.Z * ( lineB.Z - lineA.Z ) ;

    // Near-zero t means the direction lineB-lineA is almost perpendicular to the normal, so the
    // line is parallel to the plane and u would blow up; hit comes back as a zero vector.
    if( LorlaRel.RTL.__Global.Abs( t ) < 0.0001 ) {
      hit = r ;
      hitDist = 0 ;
      return false ;
    }
    // u is the line parameter, not clamped to [0,1], so the hit may lie before lineA or beyond
    // lineB. Example: lineA at z=0, lineB at z=2, plane z=1 gives u=0.5.
    u = -( k + n.X * lineA.X + n.Y * lineA.Y + n.Z * lineA.Z ) / t ;

    r.X = (float)(lineA.X + u * ( lineB.X - lineA.X )) ;
    r.Y = (float)(lineA.Y + u * ( lineB.Y - lineA.Y )) ;
    r.Z = (float)(lineA.Z + u * ( lineB.Z - lineA.Z )) ;
    hit = r ;
    // hitDist is the Euclidean distance from lineA to the hit point, so it is never negative even
    // when u is negative.
    hitDist = LorlaRel.RTL.__Global.Sqrt(
          LorlaRel.RTL.__Global.Sqr( r.X - lineA.X ) +
          LorlaRel.RTL.__Global.Sqr( r.Y - lineA.Y ) +
          LorlaRel.RTL.__Global.Sqr( r.Z - lineA.Z )
        ) ;
    return true ;
  }

  /// <summary>
  /// Sets the ignore and cut limits strictly outside [zLevelMin, zLevelMax], so nothing in the
  /// current data range is clipped. Examples: zLevelMax 10 gives 20, zLevelMax -4 gives -1,
  /// zLevelMax 0 gives 1; zLevelMin 4 gives 2, zLevelMin -3 gives -7, zLevelMin 0 gives -1.
  /// </summary>
  private void _resetCutLevels(
  ) {
    Double d;
    // The two branches keep d above zLevelMax for either sign: halving a negative value and adding
    // one moves it up, and doubling a positive value moves it up.
    if( zLevelMax <= 0 )
      d = 0.5 * zLevelMax + 1;
    else
      d = 2 * zLevelMax;
    dIgnoreAbove = d;
    dCutAbove=d;
    // Mirror of the upper limit: doubling a non-positive value and subtracting one moves it down,
    // and halving a positive value moves it toward zero, below zLevelMin.
    if( zLevelMin  <= 0 )
      d = 2 * zLevelMin - 1;
    else
      d = 0.5 * zLevelMin;
    dIgnoreBelow = d;
    dCutBelow = d;
  }

  /// <summary>
  /// Releases each label's texture and then empties labelInfo; a null or empty array returns at
  /// once, so calling this twice is harmless.
  /// </summary>
  private void _freeLabels(
  ) {
    int z = ( labelInfo == null ) ? 0 : labelInfo.Length;
    if( z == 0 )
      return;
    // Walks from the last label to the first, writing back what ReleaseInterface leaves in the ref
    // variable so no entry keeps its old texture reference.
    for( int i = z - 1; i >= 0; i-- ) {
      Object __obj = labelInfo[i].LabelTexture;
      __Global.ReleaseInterface(ref __obj);
      labelInfo[i].LabelTexture = (SharpDX.Direct3D9.Texture)(__obj);
    }
    LorlaRel.RTL.__Global.SetLength( ref labelInfo, 0 ) ;
  }

  /// <summary>
  /// Gives all three vertices a normal from CalcNormal, each call starting at that vertex and
  /// keeping the same cyclic order A, B, C. When triRotate is false every normal is negated, which
  /// flips the facing of the triangle as seen by lighting.
  /// </summary>
  private void _setTriangleNormals( 
    ref T_colorVertex P0 ,
    ref T_colorVertex P1 ,
    ref T_colorVertex P2 ,
    bool triRotate 
  ) {
    SharpDX.Vector3 A, B, C;
    A = new SharpDX.Vector3(); 
    B = new SharpDX.Vector3(); 
    C = new SharpDX.Vector3();
    // Copies the vertex positions into Vector3 values, the argument type CalcNormal takes.
    A.X = P0.P.X; A.Y = P0.P.Y; A.Z = P0.P.Z;
    B.X = P1.P.X; B.Y = P1.P.Y; B.Z = P1.P.Z;
    C.X = P2.P.X; C.Y = P2.P.Y; C.Z = P2.P.Z;
    P0.N = CalcNormal( A, B, C );

    P1.N = CalcNormal( B, C, A );

    P2.N = CalcNormal( C, A, B );

    // Negation covers all three components of all three normals, so the vertices stay consistent
    // with each other.
    if( !triRotate ) {
      P0.N.X = -P0.N.X; P0.N.Y = -P0.N.Y; P0.N.Z = -P0.N.Z;
      P1.N.X = -P1.N.X; P1.N.Y = -P1.N.Y; P1.N.Z = -P1.N.Z;
      P2.N.X = -P2.N.X; P2.N.Y = -P2.N.Y; P2.N.Z = -P2.N.Z;
    }
  }
  
  /// <summary>
  /// Decides whether currentVL can be drawn as multipatch triangles. The layer must declare or
  /// support MultiPatch, and its first shape, if there is one, must be a MultiPatch. Every part of
  /// every shape must be a triangle given as 3 points, or as 4 points whose last point repeats the
  /// first. A layer with no shapes passes once the type check passes.
  /// </summary>
  private bool _isMultiPatchLayer(
  ) {
    bool result, hasMHEqual, hasZEqual;

    result = true;

    hasMHEqual = true;
    hasZEqual = true;
    // Both the default shape type and the supported-shapes flags have to lack MultiPatch before
    // the layer is rejected here.
    if( ( currentVL.DefaultShapeType != DRAROVEL_ShapeType.MultiPatch ) &&
        ( ( DRAROVEL_ShapeType.MultiPatch & currentVL.SupportedShapes ) == 0 )
    ) {
      result = false;
      return result;
    }

    // Only the first shape's type is compared; the loop below checks the point layout of every
    // shape returned by FindNext.
    DRAROVEL_Shape shp = currentVL.FindFirst( __Global.GisWholeWorld() );
    if( shp != null && shp.ShapeType != DRAROVEL_ShapeType.MultiPatch ) {
      result = false;
      return result;
    }
    while( shp != null ) {
      for( int i = 0, iTo = shp.GetNumParts() - 1; i <= iTo; ++i ) {
        int numPoints = shp.GetPartSize(i);
        DRAROVEL_Point3D p0 = shp.GetPoint3D(i, 0);
        DRAROVEL_Point3D pL;
        // For 3 points, pL is the last corner and no closing check is needed.
        if (numPoints == 3)
          pL = shp.GetPoint3D(i, 2);
        else if (numPoints == 4) {
          pL = shp.GetPoint3D(i, 3);
          // A 4-point part counts as a triangle only if it is closed, with the 4th point equal to
          // the 1st in X, Y and Z.
          if (((p0.X != pL.X) || (p0.Y != pL.Y)) || (p0.Z != pL.Z))
          {
              result = false;
              return result;
          }
        }
        else {
          result = false;
          return result;
        }
        // Only the first point's M is tested, together with the shape's FalseM; either one being
        // non-zero rejects the layer.
        if ((p0.M != 0) || (shp.Params.FalseM != 0)) {
          result = false;
          return result;
        }
        if( p0.Z != pL.Z ) hasZEqual = false;
      }
      if (!result)
        break;
      shp = currentVL.FindNext();
    }
    if( !result && hasMHEqual && !hasZEqual ) result = true;

    return result;
  }

  /// <summary>
  /// Registers selection info for the mesh tile just filled, using the counter and point count of
  /// the buffer that matches _type. A _type outside the listed cases records nothing.
  /// </summary>
  private void _addMeshTile(
    sbyte _type,
    int _num,
    int _objectNo
  )  {
    switch( _type )
    {
      case T_typeOfMesh.VECTCW :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshVectTilesCounterCW,
          vTLBufCW.NumPoints,
          _type,
          _num,
          _objectNo
        );
        break;
      case T_typeOfMesh.VECTCR :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshVectTilesCounterCR,
          vTLBufCR.NumPoints,
          _type,
          _num,
          _objectNo
        );
        break;
      case T_typeOfMesh.VECTTW :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshVectTilesCounterTW,
          vTLBufTW.NumPoints,
          _type,
          _num,
          _objectNo
        );
        break;
      case T_typeOfMesh.VECTTR :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshVectTilesCounterTR,
          vTLBufTR.NumPoints,
          _type,
          _num,
          _objectNo
        );
        break;
      case T_typeOfMesh.DEM :
        // DEM and WALL use counter-1 and the vertex count of the last mesh in their arrays, so at
        // least one mesh of that kind must already be stored. The buffered kinds pass their
        // current counter and NumPoints instead.
        addBufSelInfo(
          getBufSelInfoIndex( _type ), 
          (meshDemTilesCounter-1),
          LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshDemTiles[meshDemTilesCounter-1] ), 
          _type, 
          _num, 
          _objectNo
        ); 
        break;
      case T_typeOfMesh.WALL :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          (meshWallTilesCounter-1),
          LorlaRel.D3D.ID3DXMeshExtender.GetNumVertices( meshWallTiles[meshWallTilesCounter-1] ), 
          _type,
          _num, 
          _objectNo
        ); 
        break;
      case T_typeOfMesh.TINC :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshTinTilesCounterC,
          tinBufC.NumPoints,
          _type,
          _num,
          _objectNo
        ); 
        break;
      case T_typeOfMesh.TINT :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshTinTilesCounterT,
          tinBufT.NumPoints,
          _type,
          _num,
          _objectNo
        );
        break;
      case T_typeOfMesh.MPATCHC :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshMPatchTilesCounterC,
          mpatchBufC.NumPoints,
          _type,
          _num,
          _objectNo
        );
        break;
      case T_typeOfMesh.MPATCHT :
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshMPatchTilesCounterT,
          mpatchBufT.NumPoints,
          _type,
          _num,
          _objectNo
        ); 
        break;
      case T_typeOfMesh.LINE :
        addBufSelInfo(
            getBufSelInfoIndex(_type),
            meshLineTilesCounter,
            wPLBuf.NumPoints,
            _type,
            _num,
            _objectNo
        );
          break;
      case T_typeOfMesh.POINT :
        // Points pass the buffer's object count, not a vertex count.
        addBufSelInfo(
          getBufSelInfoIndex( _type ),
          meshPointTilesCounter,
          wPBuf.NumObjects, 
          _type, 
          _num,
          _objectNo
        ) ;
        break;
    }
  }

  /// <summary>
  /// Rotates _p about Z by _angleZ, then Y by _angleY, then X by _angleX, and only then moves it by
  /// _offset; changing the order gives a different result because rotations do not commute.
  /// </summary>
  private DRAROVEL_Point3D _rotatePoint(
    DRAROVEL_Point3D _p,
    Double _angleX ,
    Double _angleY ,
    Double _angleZ ,
    DRAROVEL_Point3D _offset
  ) {
      // Sine and cosine of each angle are taken once and passed into the single-axis helpers.
      Double cosM = LorlaRel.RTL.__Global.Cos(_angleX);
      Double sinM = LorlaRel.RTL.__Global.Sin(_angleX);
      Double cosL = LorlaRel.RTL.__Global.Cos(_angleY);
      Double sinL = LorlaRel.RTL.__Global.Sin(_angleY);
      Double cosN = LorlaRel.RTL.__Global.Cos(_angleZ);
      Double sinN = LorlaRel.RTL.__Global.Sin(_angleZ);
      DRAROVEL_Point3D q;
      Double lX = _p.X;
      Double lY = _p.Y;
      Double lZ = _p.Z;

      q = rotatePointZ(
            cosN, lX, sinN, lY, lZ
          );
      lX = q.X;
      lY = q.Y;
      lZ = q.Z;

      q = rotatePointY(
            cosL, lX, sinL, lZ, lY
          );
      lX = q.X;
      lY = q.Y;
      lZ = q.Z;

      // The result of the X rotation is used directly, since no later rotation reads from lX, lY
      // or lZ.
      q = rotatePointX(
            lX, cosM, lY, sinM, lZ
          );

    // The offset is added after all rotations, so it moves the point but is not rotated itself.
    q.X += _offset.X;
    q.Y += _offset.Y;
    q.Z += _offset.Z;

    return q;
  }

  /// <summary>
  /// Paints a 256x256 24-bit bitmap with a one-pixel GridColor border and a BackgroundColor
  /// interior, then turns it into the device texture pdataTEX_b. Any existing pdataTEX_b is
  /// released first, so this needs pD3DDevice to be valid.
  /// </summary>
  private void _createBasePlaneTexture(
  ) {
    System.Drawing.Bitmap bmp;
    LorlaRel.RTL.TBitmapEx arBmp;
    int y, x;
    int maxXY;
    IntPtr row;
    TRGB_Pixel currColor;
    currColor = new TRGB_Pixel(); 
    maxXY = 256 - 1;
    bmp = new System.Drawing.Bitmap(
                maxXY + 1,
                maxXY + 1,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb
          );
    arBmp = new LorlaRel.RTL.TBitmapEx(bmp);
    arBmp.PixelFormat = PixelFormat.Format24bppRgb;
    // arBmp[y] yields the start of row y; the loop writes every pixel in that row through the
    // pointer.
    for(y = 0; y <= maxXY; ++y)
    {
        row = arBmp[y];
        for(x = 0; x <= maxXY; ++x)
        {
          // The border tests use 255 directly, which matches maxXY; if the size changes, these
          // tests must change with it.
          if( ( y == 0 || y == 255 ) || ( x == 0 || x == 255 ) ) {
            currColor.R = LorlaRel.RTL.__Global.GetRValue((uint)BasePlane.GridColor);
            currColor.G = LorlaRel.RTL.__Global.GetGValue((uint)BasePlane.GridColor);
            currColor.B = LorlaRel.RTL.__Global.GetBValue((uint)BasePlane.GridColor);
          }
          else
          {
            currColor.R = LorlaRel.RTL.__Global.GetRValue((uint)BasePlane.BackgroundColor);
            currColor.G = LorlaRel.RTL.__Global.GetGValue((uint)BasePlane.BackgroundColor);
            currColor.B = LorlaRel.RTL.__Global.GetBValue((uint)BasePlane.BackgroundColor);
          }

          // In Format24bppRgb memory each pixel is stored blue, green, red, three bytes per pixel,
          // hence offset 3*x and the B, G, R order.
          System.Runtime.InteropServices.Marshal.WriteByte(row, 3 * x + 0, currColor.B);
          System.Runtime.InteropServices.Marshal.WriteByte(row, 3 * x + 1, currColor.G);
          System.Runtime.InteropServices.Marshal.WriteByte(row, 3 * x + 2, currColor.R);
        }
    }

    
    { Object __obj = arBmp;
      // The row-access wrapper is freed before the bitmap is saved, so the encoder sees the bitmap
      // alone.
      __Global.FreeObject(ref __obj);
      arBmp = (LorlaRel.RTL.TBitmapEx)(__obj); }

    System.IO.MemoryStream ms = new System.IO.MemoryStream() ;
    try
    {
        LorlaRel.RTL.TBitmapExtender.SaveToStream( bmp, ms );
        if( pdataTEX_b != null )
        {
          Object __obj = pdataTEX_b;
          __Global.ReleaseInterface(ref __obj);
          pdataTEX_b = (SharpDX.Direct3D9.Texture)(__obj);
        }
        // SaveToStream leaves the position at the end; it is rewound so texture creation reads the
        // image from its first byte.
        ms.Position = 0 ;
        LorlaRel.D3D.__Global.D3DXCreateTextureFromFileInMemory( pD3DDevice, ms, (int)(LorlaRel.RTL.TStreamExtender.Size( ms )), out pdataTEX_b );
        { Object __obj = bmp;
          __Global.FreeObject(ref __obj);
          bmp = (System.Drawing.Bitmap)(__obj); }
    }
    finally {
       { Object __obj = ms;
         __Global.FreeObject( ref __obj ) ;
         ms = (System.IO.MemoryStream)(__obj); }
    }
  }

  /// <summary>
  /// Appends a vector tile record for currentVL, growing the array by one slot per call. Layers
  /// with cached paint and partial updates add no record. New records start with ToDraw false, so a
  /// later step must set it before the tile is drawn.
  /// </summary>
  private void _addVectorTileInfo(
    int _type ,
    int _no
  ) {
    if( currentVL.CachedPaint ) 
      return;

    if( bPartialUpdate )
      return ;

    vectorTilesInfoCounter++;
    // vectorTilesInfoCounter is incremented first, so the new record sits at index counter-1.
    LorlaRel.RTL.__Global.SetLength(ref arVectorTilesInfo, vectorTilesInfoCounter );

    int i = vectorTilesInfoCounter - 1;
    arVectorTilesInfo[i].Layer = currentVL;
    arVectorTilesInfo[i].TileType = _type;
    arVectorTilesInfo[i].TileIndex = _no ;
    arVectorTilesInfo[i].ToDraw = false;
  }

  /// <summary>
  /// Runs internalDestroy first, then frees the triangulator, timer and texture helper, and only
  /// after that the DirectX manager and the base class.
  /// </summary>
  protected override void doDestroy()
  {
    internalDestroy();

    { Object __obj = polyRoof;
      __Global.FreeObject(ref __obj);
      polyRoof = (Object)(__obj); }

    { Object __obj = oTimer;
      __Global.FreeObject(ref __obj);
      oTimer = (System.Windows.Forms.Timer)(__obj); }
    { Object __obj = oTextureHelper;
      __Global.FreeObject(ref __obj);
      oTextureHelper = (Object)(__obj); }

    LorlaRel.D3D.__Global.FreeDirectXManager() ;

    base.doDestroy();
  }

  /// <summary>
  /// Leaves the Direct3D object and device null until InitD3D runs. The timer is created disabled
  /// with a 100 ms interval and routes ticks to doOnTimer.
  /// </summary>
  public T_viewer3DInternal(
  ) {
    pD3D = null;
    pD3DDevice = null;
    polyRoof = null;
    oTimer = new System.Windows.Forms.Timer();
    oTimer.Interval = 100;
    oTimer.Tick += new EventHandler( doOnTimer ) ;
    oTimer.Enabled = false ;
    inPaint = false ;
    oTextureHelper = new T_textureHelper();
    this.uponHandleChange = 0;
  }

  /// <summary>
  /// Besides storing the lock flag, this sets bArrow to match drawArrow.
  /// </summary>
  public void LockTimer(
    bool _value
  ) {
    timerLock = _value;
    if( !drawArrow ) bArrow = false;
    else bArrow = true;
  }

  /// <summary>
  /// Calls nest: each Lock needs its own Unlock before drawing resumes.
  /// </summary>
  public void Lock(
  ) {
    generalLock++ ;
  }

  /// <summary>
  /// Unlock clamps the counter at zero and draws whenever it ends at zero. Example: Lock, Lock,
  /// Unlock leaves 1 with no draw; the next Unlock reaches 0 and draws. An Unlock without a
  /// matching Lock also draws.
  /// </summary>
  public void Unlock(
  ) {
    generalLock-- ;
    if( generalLock < 0 ) generalLock = 0;
    if( generalLock == 0 ) Draw(); 
  }

  /// <summary>
  /// Creates the Direct3D object and a device for _hwnd, then reads the anisotropy limit and
  /// creates the triangulator. Each failure throws EGIS_Exception with its own code, from 1 to 4,
  /// so the failing step can be told apart. It returns 0 whenever it returns at all.
  /// </summary>
  public int InitD3D(
    IntPtr   _hwnd
  ) {
    SharpDX.Direct3D9.PresentParameters d3dpp ;
    int hr;
    SharpDX.Direct3D9.DisplayMode d3ddm ;
    SharpDX.Direct3D9.Capabilities caps;

    pD3D = LorlaRel.D3D.__Global.Direct3DCreate9( 9 ) ;
    if( pD3D == null )
      throw new EGIS_Exception (
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL),
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_D3D),
        1
      );

    hWindow =_hwnd ;
    // The current display mode gives the back-buffer format, so the windowed back buffer matches
    // the desktop format.
    hr = pD3D.GetAdapterDisplayMode( LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), out d3ddm ) ;
    if( hr != 0 )
      throw new EGIS_Exception (
    __Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL),
    __Global._rsrc(ref __Global.GIS_RS_ERR_3D_DISPLM),
    2
      ) ;

    d3dpp = LorlaRel.D3D.__Global.TD3DPresentParameters_Create() ;
    d3dpp.Windowed = true ;
    d3dpp.SwapEffect = SharpDX.Direct3D9.SwapEffect.Discard ;
    d3dpp.BackBufferFormat = d3ddm.Format ;
    d3dpp.BackBufferCount = 1 ;
    // A width and height of zero in windowed mode let Direct3D 9 size the back buffer from the
    // window's client area.
    d3dpp.BackBufferWidth = 0 ;
    d3dpp.BackBufferHeight = 0 ;
    d3dpp.EnableAutoDepthStencil = true ;
    d3dpp.AutoDepthStencilFormat = SharpDX.Direct3D9.Format.D24S8 ;
    d3dpp.PresentationInterval = SharpDX.Direct3D9.PresentInterval.Default ;

    // Four-sample antialiasing is tried first, then two, then none. The check is made against
    // X8R8G8B8, not the display-mode format chosen for the back buffer.
    if( pD3D.CheckDeviceMultiSampleType( 
                LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), 
                SharpDX.Direct3D9.DeviceType.Hardware,
                SharpDX.Direct3D9.Format.X8R8G8B8, 
                d3dpp.Windowed,
                SharpDX.Direct3D9.MultisampleType.FourSamples,
                null ) == 0)
      LorlaRel.D3D.TD3DPresentParametersExtender.SetMultiSampleType(ref d3dpp, SharpDX.Direct3D9.MultisampleType.FourSamples);
    else if( pD3D.CheckDeviceMultiSampleType( 
                LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), 
                SharpDX.Direct3D9.DeviceType.Hardware,
                SharpDX.Direct3D9.Format.X8R8G8B8, 
                d3dpp.Windowed,
                SharpDX.Direct3D9.MultisampleType.TwoSamples,
                null ) == 0 )
      LorlaRel.D3D.TD3DPresentParametersExtender.SetMultiSampleType(ref d3dpp, SharpDX.Direct3D9.MultisampleType.TwoSamples);
    else
      LorlaRel.D3D.TD3DPresentParametersExtender.SetMultiSampleType(ref d3dpp, SharpDX.Direct3D9.MultisampleType.None);
    
    // The && runs the software vertex-processing attempt only when the hardware attempt fails, and
    // the exception is thrown only if both fail. FpuPreserve stops Direct3D from switching the FPU
    // to single precision, which would change the results of double math elsewhere.
    if( ( pD3D.CreateDevice( 
                LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), 
                SharpDX.Direct3D9.DeviceType.Hardware,
                hWindow,
                SharpDX.Direct3D9.CreateFlags.FpuPreserve |
                SharpDX.Direct3D9.CreateFlags.HardwareVertexProcessing, 
                d3dpp,
                out pD3DDevice ) != 0 ) &&
        ( pD3D.CreateDevice( 
                LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), 
                SharpDX.Direct3D9.DeviceType.Hardware,
                hWindow,
                SharpDX.Direct3D9.CreateFlags.FpuPreserve |
                SharpDX.Direct3D9.CreateFlags.SoftwareVertexProcessing, 
                d3dpp,
                out pD3DDevice ) != 0 )
      ) throw new EGIS_Exception (
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL),
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_D3DRASTER),
        3
      ) ;

    LorlaRel.D3D.IDirect3DDevice9Extender.GetDeviceCaps(pD3DDevice, out caps);
    // The anisotropy factor is the device maximum capped at 4: a device reporting 16 gets 4, and
    // one reporting 2 keeps 2.
    anisotropy_factor = (uint)caps.MaxAnisotropy ;
    if( anisotropy_factor >= 4)
      anisotropy_factor = 4 ;

    polyRoof = new T_Triangulate();
    if( polyRoof == null )
      throw new EGIS_Exception (
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL),
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_PNTREUSE),
        4
      ) ;

    return 0;
  }

  /// <summary>
  /// Rebuilds the device for _hwnd, for example after the window handle changes. It reuses pD3D, so
  /// InitD3D must have succeeded first. Every texture, vertex buffer and bitmap made for the old
  /// device is released before the old device itself, then all of them are recreated and a redraw
  /// is forced.
  /// </summary>
  public void ReInitD3D(
    IntPtr   _hwnd
  ) {
    SharpDX.Direct3D9.DisplayMode d3ddm ;
    SharpDX.Direct3D9.PresentParameters d3dpp ;
     
    if( pdataTEX_d != null ) 
    {
      Object __obj = pdataTEX_d;
      __Global.ReleaseInterface(ref __obj);
      pdataTEX_d = (SharpDX.Direct3D9.Texture)(__obj);
    }
    pdataTEX_d =null;
    if( pdataTEX_r != null ) 
    {
      Object __obj = pdataTEX_r;
      __Global.ReleaseInterface(ref __obj);
      pdataTEX_r = (SharpDX.Direct3D9.Texture)(__obj);
    }
    pdataTEX_r =null;
    if( pdataTEX_w != null ) 
    {
      Object __obj = pdataTEX_w;
      __Global.ReleaseInterface(ref __obj);
      pdataTEX_w = (SharpDX.Direct3D9.Texture)(__obj);
    }
    pdataTEX_w =null;
    if( pdataTEX_v != null ) 
    {
      Object __obj = pdataTEX_v;
      __Global.ReleaseInterface(ref __obj);
      pdataTEX_v = (SharpDX.Direct3D9.Texture)(__obj);
    }
    pdataTEX_v =null;
    if( pdataTEX_t != null ) 
    {
      Object __obj = pdataTEX_t;
      __Global.ReleaseInterface(ref __obj);
      pdataTEX_t = (SharpDX.Direct3D9.Texture)(__obj);
    }
    pdataTEX_t =null;
    // Whether a base-plane texture existed is recorded before it is released, so only then is it
    // rebuilt on the new device.
    bool hadBasePlaneTex = pdataTEX_b != null;
    if( pdataTEX_b != null ) 
    {
      Object __obj = pdataTEX_b;
      __Global.ReleaseInterface(ref __obj);
      pdataTEX_b = (SharpDX.Direct3D9.Texture)(__obj);
    }
    pdataTEX_b =null;
    if( pdataVB != null )
    {
      Object __obj = pdataVB;
      __Global.ReleaseInterface(ref __obj);
      pdataVB = (SharpDX.Direct3D9.VertexBuffer)(__obj);
    }
    pdataVB = null ;
    if( cdataVB != null )
    {
      Object __obj = cdataVB;
      __Global.ReleaseInterface(ref __obj);
      cdataVB = (SharpDX.Direct3D9.VertexBuffer)(__obj);
    }
    cdataVB = null ;

    // The device is released after the textures and vertex buffers created on it.
    if( pD3DDevice != null ) 
    {
      Object __obj = pD3DDevice;
      __Global.ReleaseInterface(ref __obj);
      pD3DDevice = (SharpDX.Direct3D9.Device)(__obj);
    }
    pD3DDevice = null ;
    if( arBitmap != null ) 
    {
      Object __obj = arBitmap;
      __Global.FreeObject( ref __obj ) ;
      arBitmap = (System.Drawing.Bitmap)(__obj);
    }
    arBitmap = null;
    if( arBitmap_w != null ) 
    {
      Object __obj = arBitmap_w;
      __Global.FreeObject( ref __obj ) ;
      arBitmap_w = (System.Drawing.Bitmap)(__obj);
    }
    arBitmap_w = null;
    if( bmpWall != null )
    {
       Object __obj = bmpWall;
       __Global.FreeObject( ref __obj ) ;
       bmpWall = (System.IO.MemoryStream)(__obj);
    }
    bmpWall = null;
    if( bmpRough != null )
    {
       Object __obj = bmpRough;
       __Global.FreeObject( ref __obj ) ;
       bmpRough = (System.IO.MemoryStream)(__obj);
    }
    bmpRough=null;
    if( bmpDetail != null )
    {
       Object __obj = bmpDetail;
       __Global.FreeObject( ref __obj ) ;
       bmpDetail = (System.IO.MemoryStream)(__obj);
    }
    bmpDetail=null;

    hWindow = _hwnd ;
    // Failures here throw EGIS_Exception codes 0, 1 and 2, which overlap the codes InitD3D uses,
    // so the resource string is what tells the two methods apart.
    if( pD3D.GetAdapterDisplayMode( LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), out d3ddm ) != 0 )
      throw new EGIS_Exception (
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL),
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_DISPLM),
        0
      ) ;

    d3dpp = LorlaRel.D3D.__Global.TD3DPresentParameters_Create() ;
    d3dpp.Windowed = true ;
    d3dpp.SwapEffect = SharpDX.Direct3D9.SwapEffect.Discard ;
    d3dpp.BackBufferFormat = d3ddm.Format ;
    d3dpp.BackBufferCount = 1 ;
    d3dpp.BackBufferWidth = 0 ;
    d3dpp.BackBufferHeight = 0 ;
    d3dpp.EnableAutoDepthStencil = true ;
    // Unlike InitD3D, which asks for D24S8, this path requests a 16-bit depth buffer with no
    // stencil.
    d3dpp.AutoDepthStencilFormat = SharpDX.Direct3D9.Format.D16 ;
    d3dpp.PresentationInterval = SharpDX.Direct3D9.PresentInterval.Default ;

    if( pD3D.CheckDeviceMultiSampleType( 
                LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), 
                SharpDX.Direct3D9.DeviceType.Hardware,
                SharpDX.Direct3D9.Format.X8R8G8B8, 
                d3dpp.Windowed,
                SharpDX.Direct3D9.MultisampleType.FourSamples,
                null ) == 0)
      LorlaRel.D3D.TD3DPresentParametersExtender.SetMultiSampleType(ref d3dpp, SharpDX.Direct3D9.MultisampleType.FourSamples);
    else if( pD3D.CheckDeviceMultiSampleType( 
                LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), 
                SharpDX.Direct3D9.DeviceType.Hardware,
                SharpDX.Direct3D9.Format.X8R8G8B8, 
                d3dpp.Windowed,
                SharpDX.Direct3D9.MultisampleType.TwoSamples,
                null ) == 0 )
      LorlaRel.D3D.TD3DPresentParametersExtender.SetMultiSampleType(ref d3dpp, SharpDX.Direct3D9.MultisampleType.TwoSamples);
    else
      LorlaRel.D3D.TD3DPresentParametersExtender.SetMultiSampleType(ref d3dpp, SharpDX.Direct3D9.MultisampleType.None);
    
    if( ( pD3D.CreateDevice( 
                LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), 
                SharpDX.Direct3D9.DeviceType.Hardware,
                hWindow,
                SharpDX.Direct3D9.CreateFlags.FpuPreserve |
                SharpDX.Direct3D9.CreateFlags.HardwareVertexProcessing,
                d3dpp,
                out pD3DDevice ) != 0 ) &&
        ( pD3D.CreateDevice( 
                LorlaRel.D3D.__Global.D3DADAPTER_DEFAULT(), 
                SharpDX.Direct3D9.DeviceType.Hardware,
                hWindow,
                SharpDX.Direct3D9.CreateFlags.FpuPreserve |
                SharpDX.Direct3D9.CreateFlags.SoftwareVertexProcessing,
                d3dpp,
                out pD3DDevice ) != 0 )
      ) throw new EGIS_Exception (
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL),
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_D3DRASTER2),
        1
      ) ;
    // The vertex buffers released above are recreated on the new device before anything is drawn.
    if( createVertexBuffer() != 0 )
      throw new EGIS_Exception (
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_FAIL),
        __Global._rsrc(ref __Global.GIS_RS_ERR_3D_VTBUF),
        2
      ) ;
    if( hadBasePlaneTex )
      _createBasePlaneTexture();
    // The working bitmaps are recreated at imgFrameSize square and 16 by 256 pixels.
    arBitmap = new System.Drawing.Bitmap(
              imgFrameSize,
              imgFrameSize,
              PixelFormat.Format24bppRgb);
    arBitmap_w = new System.Drawing.Bitmap(
              16,
              256,
              PixelFormat.Format24bppRgb);
            
    // Lighting state belongs to the device, so the stored switch is applied again to the new one.
    if( lightSwitch )
      _setLightOn() ;
    else
      _setLightOff() ;
    
    // lockReadingData is cleared so that the Draw below is not held back by any read lock left
    // from before the rebuild.
    lockReadingData = 0 ;

    Draw(); // force repaint
  }
} // eof class T_viewer3DInternal

} // eof namespace LorlaRel.NDK
