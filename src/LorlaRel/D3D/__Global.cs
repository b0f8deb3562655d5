using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using D3Dx = SharpDX;

#pragma warning disable 1591                 // do not include xml tips

using ErrorCode = System.Int32;
using Boolean   = System.Boolean;
using Pointer   = System.IntPtr;             // pointer

namespace LorlaRel.D3D
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    public static class __Global
    {
        #region D3D CONST
        public const Int32 D3D_SDK_VERSION                     = 9;
        public const SharpDX.Direct3D9.VertexFormat D3DFVF_XYZ = SharpDX.Direct3D9.VertexFormat.Position;
        public const SharpDX.Direct3D9.VertexFormat D3DFVF_NORMAL = SharpDX.Direct3D9.VertexFormat.Normal;
        public const SharpDX.Direct3D9.VertexFormat D3DFVF_DIFFUSE = SharpDX.Direct3D9.VertexFormat.Diffuse;
        public const SharpDX.Direct3D9.VertexFormat D3DFVF_TEX1 = SharpDX.Direct3D9.VertexFormat.Texture1;

        public const SharpDX.Direct3D9.SwapEffect D3DSWAPEFFECT_DISCARD = SharpDX.Direct3D9.SwapEffect.Discard;
        public const SharpDX.Direct3D9.Format      D3DFMT_D16 = SharpDX.Direct3D9.Format.D16;
        public const SharpDX.Direct3D9.Format      D3DFMT_D24S8 = SharpDX.Direct3D9.Format.D24S8;

        public const SharpDX.Direct3D9.PresentInterval D3DPRESENT_INTERVAL_DEFAULT = SharpDX.Direct3D9.PresentInterval.Default;
        public const SharpDX.Direct3D9.DeviceType D3DDEVTYPE_HAL = SharpDX.Direct3D9.DeviceType.Hardware;
        public const SharpDX.Direct3D9.CreateFlags D3DCREATE_SOFTWARE_VERTEXPROCESSING = SharpDX.Direct3D9.CreateFlags.SoftwareVertexProcessing;
        public const SharpDX.Direct3D9.CreateFlags D3DCREATE_HARDWARE_VERTEXPROCESSING = SharpDX.Direct3D9.CreateFlags.HardwareVertexProcessing;
        public const SharpDX.Direct3D9.CreateFlags D3DCREATE_FPU_PRESERVE = SharpDX.Direct3D9.CreateFlags.FpuPreserve;
        public const SharpDX.Direct3D9.Usage D3DUSAGE_DYNAMIC  = SharpDX.Direct3D9.Usage.Dynamic;
        public const SharpDX.Direct3D9.Usage D3DUSAGE_WRITEONLY  = SharpDX.Direct3D9.Usage.WriteOnly;
        public const SharpDX.Direct3D9.LockFlags D3DLOCK_NOSYSLOCK  = SharpDX.Direct3D9.LockFlags.NoSystemLock;
        public const SharpDX.Direct3D9.LockFlags D3DLOCK_DISCARD  = SharpDX.Direct3D9.LockFlags.Discard;
        public const SharpDX.Direct3D9.MeshFlags D3DXMESH_SYSTEMMEM = SharpDX.Direct3D9.MeshFlags.SystemMemory;
        public const SharpDX.Direct3D9.TransformState D3DTS_PROJECTION = SharpDX.Direct3D9.TransformState.Projection;
        public const SharpDX.Direct3D9.TransformState D3DTS_VIEW = SharpDX.Direct3D9.TransformState.View;
        public const SharpDX.Direct3D9.TransformState D3DTS_WORLD = SharpDX.Direct3D9.TransformState.World;

        public const SharpDX.Direct3D9.Format D3DFMT_X8R8G8B8 = SharpDX.Direct3D9.Format.X8R8G8B8;
        public const SharpDX.Direct3D9.Format D3DFMT_UNKNOWN = SharpDX.Direct3D9.Format.Unknown;

        public const SharpDX.Direct3D9.MultisampleType D3DMULTISAMPLE_NONE = SharpDX.Direct3D9.MultisampleType.None;
        public const SharpDX.Direct3D9.MultisampleType D3DMULTISAMPLE_2_SAMPLES = SharpDX.Direct3D9.MultisampleType.TwoSamples;
        public const SharpDX.Direct3D9.MultisampleType D3DMULTISAMPLE_4_SAMPLES = SharpDX.Direct3D9.MultisampleType.FourSamples;
        public const SharpDX.Direct3D9.Filter D3DX_FILTER_NONE = SharpDX.Direct3D9.Filter.None;
        public const SharpDX.Direct3D9.Filter D3DX_FILTER_LINEAR = SharpDX.Direct3D9.Filter.Linear;
        public const SharpDX.Direct3D9.TextureFilter D3DTEXF_LINEAR = SharpDX.Direct3D9.TextureFilter.Linear;
        public const SharpDX.Direct3D9.TextureStage D3DTSS_ALPHAOP = SharpDX.Direct3D9.TextureStage.AlphaOperation;
        public const SharpDX.Direct3D9.TextureStage D3DTSS_ALPHAARG1 = SharpDX.Direct3D9.TextureStage.AlphaArg1;
        public const SharpDX.Direct3D9.TextureOperation D3DTOP_SELECTARG1 = SharpDX.Direct3D9.TextureOperation.SelectArg1;
        public const SharpDX.Direct3D9.TextureArgument D3DTA_DIFFUSE = SharpDX.Direct3D9.TextureArgument.Diffuse;
        public const SharpDX.Direct3D9.TextureArgument D3DTA_TEXTURE = SharpDX.Direct3D9.TextureArgument.Texture;
        public const SharpDX.Direct3D9.SamplerState D3DSAMP_MINFILTER = SharpDX.Direct3D9.SamplerState.MinFilter;
        public const SharpDX.Direct3D9.SamplerState D3DSAMP_MAGFILTER = SharpDX.Direct3D9.SamplerState.MagFilter;
        public const SharpDX.Direct3D9.SamplerState D3DSAMP_MIPFILTER = SharpDX.Direct3D9.SamplerState.MipFilter;
        public const SharpDX.Direct3D9.SamplerState D3DSAMP_ADDRESSU = SharpDX.Direct3D9.SamplerState.AddressU;
        public const SharpDX.Direct3D9.SamplerState D3DSAMP_ADDRESSV = SharpDX.Direct3D9.SamplerState.AddressV;
        public const SharpDX.Direct3D9.SamplerState D3DSAMP_BORDERCOLOR = SharpDX.Direct3D9.SamplerState.BorderColor;
        public const SharpDX.Direct3D9.SamplerState D3DSAMP_MAXANISOTROPY = SharpDX.Direct3D9.SamplerState.MaxAnisotropy;
        public const SharpDX.Direct3D9.TextureAddress D3DTADDRESS_BORDER = SharpDX.Direct3D9.TextureAddress.Border;
        public const SharpDX.Direct3D9.TextureAddress D3DTADDRESS_WRAP = SharpDX.Direct3D9.TextureAddress.Wrap;
        public const SharpDX.Direct3D9.Pool D3DPOOL_DEFAULT = SharpDX.Direct3D9.Pool.Default;
        public const SharpDX.Direct3D9.Pool D3DPOOL_MANAGED = SharpDX.Direct3D9.Pool.Managed;
        public const SharpDX.Direct3D9.Pool D3DPOOL_SCRATCH = SharpDX.Direct3D9.Pool.Scratch;
        public const SharpDX.Direct3D9.PrimitiveType D3DPT_POINTLIST     = SharpDX.Direct3D9.PrimitiveType.PointList;
        public const SharpDX.Direct3D9.PrimitiveType D3DPT_LINELIST      = SharpDX.Direct3D9.PrimitiveType.LineList;
        public const SharpDX.Direct3D9.PrimitiveType D3DPT_LINESTRIP     = SharpDX.Direct3D9.PrimitiveType.LineStrip;
        public const SharpDX.Direct3D9.PrimitiveType D3DPT_TRIANGLELIST  = SharpDX.Direct3D9.PrimitiveType.TriangleList;
        public const SharpDX.Direct3D9.PrimitiveType D3DPT_TRIANGLESTRIP = SharpDX.Direct3D9.PrimitiveType.TriangleStrip;
        public const Int32 D3DBACKBUFFER_TYPE_MONO                       = 0;
        public const SharpDX.Direct3D9.ClearFlags D3DCLEAR_STENCIL       = SharpDX.Direct3D9.ClearFlags.Stencil;
        public const SharpDX.Direct3D9.ClearFlags D3DCLEAR_TARGET        = SharpDX.Direct3D9.ClearFlags.Target;
        public const SharpDX.Direct3D9.ClearFlags D3DCLEAR_ZBUFFER       = SharpDX.Direct3D9.ClearFlags.ZBuffer;

        public const SharpDX.Direct3D9.RenderState D3DRS_FILLMODE         = SharpDX.Direct3D9.RenderState.FillMode;
        public const SharpDX.Direct3D9.RenderState D3DRS_CULLMODE         = SharpDX.Direct3D9.RenderState.CullMode;
        public const SharpDX.Direct3D9.RenderState D3DRS_ALPHABLENDENABLE = SharpDX.Direct3D9.RenderState.AlphaBlendEnable;
        public const SharpDX.Direct3D9.RenderState D3DRS_SRCBLEND         = SharpDX.Direct3D9.RenderState.SourceBlend;
        public const SharpDX.Direct3D9.RenderState D3DRS_DESTBLEND        = SharpDX.Direct3D9.RenderState.DestinationBlend;
        public const SharpDX.Direct3D9.RenderState D3DRS_BLENDOP          = SharpDX.Direct3D9.RenderState.BlendOperation;
        public const SharpDX.Direct3D9.RenderState D3DRS_LIGHTING         = SharpDX.Direct3D9.RenderState.Lighting;
        public const SharpDX.Direct3D9.RenderState D3DRS_SPECULARENABLE   = SharpDX.Direct3D9.RenderState.SpecularEnable;
        public const SharpDX.Direct3D9.RenderState D3DRS_COLORVERTEX      = SharpDX.Direct3D9.RenderState.ColorVertex;
        public const SharpDX.Direct3D9.RenderState D3DRS_AMBIENTMATERIALSOURCE = SharpDX.Direct3D9.RenderState.AmbientMaterialSource;
        public const SharpDX.Direct3D9.RenderState D3DRS_DIFFUSEMATERIALSOURCE = SharpDX.Direct3D9.RenderState.DiffuseMaterialSource;
        public const SharpDX.Direct3D9.RenderState D3DRS_SPECULARMATERIALSOURCE = SharpDX.Direct3D9.RenderState.SpecularMaterialSource;
        public const SharpDX.Direct3D9.RenderState D3DRS_SHADEMODE        = SharpDX.Direct3D9.RenderState.ShadeMode;

        public const SharpDX.Direct3D9.RenderState D3DRS_AMBIENT          = SharpDX.Direct3D9.RenderState.Ambient;
        public const SharpDX.Direct3D9.FillMode D3DFILL_POINT             = SharpDX.Direct3D9.FillMode.Point;
        public const SharpDX.Direct3D9.FillMode D3DFILL_SOLID             = SharpDX.Direct3D9.FillMode.Solid;
        public const SharpDX.Direct3D9.FillMode D3DFILL_WIREFRAME         = SharpDX.Direct3D9.FillMode.Wireframe;
        public const SharpDX.Direct3D9.Cull D3DCULL_NONE                  = SharpDX.Direct3D9.Cull.None;
        public const SharpDX.Direct3D9.Blend D3DBLEND_SRCALPHA           = SharpDX.Direct3D9.Blend.SourceAlpha;
        public const SharpDX.Direct3D9.Blend D3DBLEND_INVSRCALPHA        = SharpDX.Direct3D9.Blend.InverseSourceAlpha;
        public const SharpDX.Direct3D9.BlendOperation D3DBLENDOP_ADD     = SharpDX.Direct3D9.BlendOperation.Add;
        public const SharpDX.Direct3D9.LightType D3DLIGHT_DIRECTIONAL    = SharpDX.Direct3D9.LightType.Directional;
        public const SharpDX.Direct3D9.LightType D3DLIGHT_POINT          = SharpDX.Direct3D9.LightType.Point;
        public const SharpDX.Direct3D9.LightType D3DLIGHT_SPOT           = SharpDX.Direct3D9.LightType.Spot;
        public const SharpDX.Direct3D9.ColorSource D3DMCS_MATERIAL       = SharpDX.Direct3D9.ColorSource.Material;
        public const SharpDX.Direct3D9.ColorSource D3DMCS_COLOR1         = SharpDX.Direct3D9.ColorSource.Color1;
        public const SharpDX.Direct3D9.ColorSource D3DMCS_COLOR2         = SharpDX.Direct3D9.ColorSource.Color2;
        public const SharpDX.Direct3D9.ShadeMode D3DSHADE_FLAT          = SharpDX.Direct3D9.ShadeMode.Flat;
        public const SharpDX.Direct3D9.ShadeMode D3DSHADE_GOURAUD        = SharpDX.Direct3D9.ShadeMode.Gouraud;
        /// <summary>
        /// Phong is mapped to Gouraud, so picking it gives the same shading as D3DSHADE_GOURAUD.
        /// </summary>
        public const SharpDX.Direct3D9.ShadeMode D3DSHADE_PHONG          = SharpDX.Direct3D9.ShadeMode.Gouraud;
        public const SharpDX.Direct3D9.ImageFileFormat D3DXIFF_BMP       = SharpDX.Direct3D9.ImageFileFormat.Bmp;
        public const SharpDX.Direct3D9.ImageFileFormat D3DXIFF_JPG       = SharpDX.Direct3D9.ImageFileFormat.Jpg;
        public const SharpDX.Direct3D9.TextureFilter D3DTEXF_ANISOTROPIC = SharpDX.Direct3D9.TextureFilter.Anisotropic;
        public const Double D3DX_PI                                      = Math.PI;

        public const ErrorCode D3D_OK                                    = 0;
        /// <summary>
        /// Error code returned by the wrapper helpers below whenever a SharpDX call throws.
        /// </summary>
        public const ErrorCode D3DERR_INVALIDCALL                        = -1;
        #endregion

        #region Data

        internal static SharpDX.Direct3D9.Direct3D oManager;
        #endregion

        #region Routines

        /// <summary>
        /// Direct3D free mannager.
        /// </summary>
        public static void FreeDirectXManager(
        )
        {
            // The manager is created lazily by Manager(); after this call the field is null again,
            // so the next Manager() call builds a fresh Direct3D object rather than reusing the
            // disposed one.
            if (oManager != null)
            {
                if (oManager is IDisposable)
                    (oManager as IDisposable).Dispose();
                oManager = null;
            }
        }


        /// <summary>
        /// Create presentation parameters.
        /// </summary>
        /// <returns></returns>
        public static SharpDX.Direct3D9.PresentParameters TD3DPresentParameters_Create(
        )
        {
            // Both sizes are zero, so the device takes the back buffer size from its window.
            return new SharpDX.Direct3D9.PresentParameters( 0, 0 );
        }

        /// <summary>
        /// Get vector color.
        /// </summary>
        /// <param name="_a">alpha value</param>
        /// <param name="_r">red value</param>
        /// <param name="_g">green value</param>
        /// <param name="_b">blue value</param>
        /// <returns></returns>
        public static SharpDX.Color4 GetDirectXColor(
            float _a,
            float _r,
            float _g,
            float _b
        )
        {
            return new SharpDX.Color4(_r,_g,_b,_a);
        }

        /// <summary>
        /// Default value.
        /// </summary>
        /// <returns></returns>
        public static Int32 D3DX_DEFAULT(
        )
        {
            // Value -1 stands for "use default" in the sizes and counts given to the loading
            // helpers.
            return -1;
        }

        /// <summary>
        /// Default adapter.
        /// </summary>
        /// <returns></returns>
        public static Int32 D3DADAPTER_DEFAULT(
        )
        {
            return 0;
        }

        /// <summary>
        /// Get integer color from value.
        /// </summary>
        /// <param name="_a">alpha value</param>
        /// <param name="_r">red value</param>
        /// <param name="_g">green value</param>
        /// <param name="_b">blue value</param>
        /// <returns></returns>
        public static Int32 D3DCOLOR_ARGB(
            Int32 _a,
            Int32 _r,
            Int32 _g,
            Int32 _b
        )
        {
            // Any channel outside 0..255 makes the whole result opaque white rather than throwing,
            // so bad input shows as white pixels.
            if ((_a >= 0) && (_a <= 255) && (_r >= 0) && (_r <= 255) &&
                (_g >= 0) && (_g <= 255) && (_b >= 0) && (_b <= 255))
            {
                // ToArgb packs the channels as 0xAARRGGBB into a signed int. Example:
                // (255,255,0,0) gives 0xFFFF0000, which is negative as an Int32.
                return System.Drawing.Color.FromArgb(_a, _r, _g, _b).ToArgb();
            }
            else
            {
                return System.Drawing.Color.White.ToArgb();
            }
        }

        /// <summary>
        /// Get integer color from value.
        /// </summary>
        /// <param name="_r">red value</param>
        /// <param name="_g">green value</param>
        /// <param name="_b">blue value</param>
        /// <param name="_a">alpha value</param>
        /// <returns></returns>
        public static Int32 D3DCOLOR_RGBA(
            Int32 _r,
            Int32 _g,
            Int32 _b,
            Int32 _a
        )
        {
            // Parameters arrive in R,G,B,A order but are packed as ARGB, so this gives the same
            // integer as D3DCOLOR_ARGB(a,r,g,b).
            if ((_a >= 0) && (_a <= 255) && (_r >= 0) && (_r <= 255) &&
                (_g >= 0) && (_g <= 255) && (_b >= 0) && (_b <= 255))
            {
                return System.Drawing.Color.FromArgb(_a, _r, _g, _b).ToArgb();
            }
            else
            {
                return System.Drawing.Color.White.ToArgb();
            }
        }

        /// <summary>
        /// Get integer color from value.
        /// </summary>
        /// <param name="_r">red value</param>
        /// <param name="_g">green value</param>
        /// <param name="_b">blue value</param>
        /// <returns></returns>
        public static Int32 D3DCOLOR_XRGB(
            Int32 _r,
            Int32 _g,
            Int32 _b
        )
        {
            if ((_r >= 0) && (_r <= 255) && (_g >= 0) && (_g <= 255) && (_b >= 0) && (_b <= 255))
            {
                // The three-argument FromArgb sets alpha to 255, so the result is always fully
                // opaque.
                return System.Drawing.Color.FromArgb(_r, _g, _b).ToArgb();
            }
            else
            {
                return System.Drawing.Color.White.ToArgb();
            }
        }

        /// <summary>
        /// Create 3D object.
        /// </summary>
        /// <param name="_ver">version</param>
        /// <returns>new 3D instance</returns>
        public static IDirect3D9 Direct3DCreate9(
            UInt32 _ver
        )
        {
            // _ver is ignored; every call returns a new IDirect3D9 whatever version is requested.
            return new IDirect3D9();
        }

        /// <summary>
        /// Initialize vector.
        /// </summary>
        /// <param name="_x">x value</param>
        /// <param name="_y">y value</param>
        /// <param name="_z">z value</param>
        /// <returns></returns>
        public static SharpDX.Vector3 D3DXVector3(
            float _x,
            float _y,
            float _z
        )
        {
            return new SharpDX.Vector3(_x, _y, _z);
        }

        /// <summary>
        /// Convert to radians.
        /// </summary>
        /// <param name="_dgr"></param>
        /// <returns></returns>
        public static float D3DXToRadian(
            float _dgr
        )
        {
            // Example: 90 degrees gives pi/2, about 1.5708. The sum is done in double and then
            // narrowed to float.
            return (float)(_dgr * Math.PI / 180);
        }

        /// <summary>
        /// Convert to degree.
        /// </summary>
        /// <param name="_rad"></param>
        /// <returns></returns>
        public static float D3DXToDegree(
            float _rad
        )
        {
            return (float)(_rad * 180 / Math.PI);
        }

        /// <summary>
        /// Add vectors.
        /// </summary>
        /// <param name="_vr">result</param>
        /// <param name="_v1">vector 1</param>
        /// <param name="_v2">vector 2</param>
        /// <returns>result vector</returns>
        public static SharpDX.Vector3 D3DXVec3Add(
            out SharpDX.Vector3 _vr,
            SharpDX.Vector3 _v1,
            SharpDX.Vector3 _v2
        )
        {
            _vr = D3Dx.Vector3.Add( _v1, _v2 );
            return _vr;
        }

        /// <summary>
        /// Subtract from vector.
        /// </summary>
        /// <param name="_vr">result</param>
        /// <param name="_v1">vector 1</param>
        /// <param name="_v2">vector 2</param>
        /// <returns>result vector</returns>
        public static SharpDX.Vector3 D3DXVec3Subtract(
            out SharpDX.Vector3 _vr,
            SharpDX.Vector3 _v1,
            SharpDX.Vector3 _v2
        )
        {
            _vr = D3Dx.Vector3.Subtract( _v1, _v2 );
            return _vr;
        }

        /// <summary>
        /// Cross product.
        /// </summary>
        /// <param name="_vr">result</param>
        /// <param name="_v1">vector 1</param>
        /// <param name="_v2">vector 2</param>
        /// <returns>result vector</returns>
        public static SharpDX.Vector3 D3DXVec3Cross(
            out SharpDX.Vector3 _vr,
            SharpDX.Vector3 _v1,
            SharpDX.Vector3 _v2
        )
        {
            _vr = D3Dx.Vector3.Cross( _v1, _v2 );
            return _vr;
        }

        /// <summary>
        /// Normalize vector.
        /// </summary>
        /// <param name="_vr">result</param>
        /// <param name="_v"></param>
        /// <returns>result vector</returns>
        public static SharpDX.Vector3 D3DXVec3Normalize(
            out SharpDX.Vector3 _vr,
            SharpDX.Vector3 _v
        )
        {
            _vr = D3Dx.Vector3.Normalize( _v );
            return _vr;
        }

        /// <summary>
        /// Project vector.
        /// </summary>
        /// <param name="_vr">result</param>
        /// <param name="_v"></param>
        /// <param name="_vp">view port</param>
        /// <param name="_mprj">projective matrix</param>
        /// <param name="_mv">view matrix</param>
        /// <param name="_mwrd">world matrix</param>
        /// <returns>result vector</returns>
        public static SharpDX.Vector3 D3DXVec3Project(
            out SharpDX.Vector3 _vr,
            SharpDX.Vector3 _v,
            SharpDX.Direct3D9.Viewport _vp,
            D3Dx.Matrix _mprj,
            D3Dx.Matrix _mv,
            D3Dx.Matrix _mwrd
        )
        {
            // Combined as world * view * projection, in SharpDX's row-vector order, so the world
            // transform applies first. Swapping the operands gives a different matrix and puts
            // points in the wrong place.
            D3Dx.Matrix mtx = D3Dx.Matrix.Multiply( _mv, _mprj );

            mtx = D3Dx.Matrix.Multiply( _mwrd, mtx );

            _vr = D3Dx.Vector3.Project( _v,
                                        (Single)_vp.X, (Single)_vp.Y,
                                        (Single)_vp.Width, (Single)_vp.Height,
                                        _vp.MinZ, _vp.MaxZ,
                                        mtx
                                       );
            return _vr;
        }

        /// <summary>
        /// Unproject vector.
        /// </summary>
        /// <param name="_vr">result</param>
        /// <param name="_v"></param>
        /// <param name="_vp">view port</param>
        /// <param name="_mprj">projective matrix</param>
        /// <param name="_mv">view matrix</param>
        /// <param name="_mwrd">world matrix</param>
        /// <returns>result vector</returns>
        public static SharpDX.Vector3 D3DXVec3Unproject(
            out SharpDX.Vector3 _vr,
            SharpDX.Vector3 _v,
            SharpDX.Direct3D9.Viewport _vp,
            D3Dx.Matrix _mprj,
            D3Dx.Matrix _mv,
            D3Dx.Matrix _mwrd
        )
        {

            // Same world * view * projection order as D3DXVec3Project; both must match or a
            // project/unproject round trip will not return the start point.
            D3Dx.Matrix mtx = D3Dx.Matrix.Multiply( _mv, _mprj );

            mtx = D3Dx.Matrix.Multiply( _mwrd, mtx );

            _vr = D3Dx.Vector3.Unproject(_v,
                                        (Single)_vp.X, (Single)_vp.Y,
                                        (Single)_vp.Width, (Single)_vp.Height,
                                        _vp.MinZ, _vp.MaxZ,
                                        mtx
                                       );
            return _vr;
        }

        /// <summary>
        /// Transform vector.
        /// </summary>
        /// <param name="_vr">result</param>
        /// <param name="_v"></param>
        /// <param name="_m">matrix</param>
        /// <returns>result vector</returns>
        public static SharpDX.Vector3 D3DXVec3TransformCoord(
            out SharpDX.Vector3 _vr,
            SharpDX.Vector3 _v,
            D3Dx.Matrix _m
        )
        {
            _vr = D3Dx.Vector3.TransformCoordinate( _v, _m );
            return _vr;
        }

        /// <summary>
        /// Transform vector.
        /// </summary>
        /// <param name="_vr">result</param>
        /// <param name="_v"></param>
        /// <param name="_m">matrix</param>
        /// <returns>result vector</returns>
        public static SharpDX.Vector3 D3DXVec3TransformNormal(
            out SharpDX.Vector3 _vr,
            SharpDX.Vector3 _v,
            D3Dx.Matrix _m
        )
        {
            _vr = D3Dx.Vector3.TransformNormal( _v, _m );
            return _vr;
        }

        /// <summary>
        /// Rotation matrix.
        /// </summary>
        /// <param name="_mr">result matrix</param>
        /// <param name="_angl">angle in radians</param>
        /// <returns>rotation matrix</returns>
        public static SharpDX.Matrix D3DXMatrixRotationX(
            out SharpDX.Matrix _mr,
            float _angl
        )
        {
            _mr = D3Dx.Matrix.RotationX( _angl );
            return _mr;
        }


        /// <summary>
        /// Rotation matrix.
        /// </summary>
        /// <param name="_mr">result matrix</param>
        /// <param name="_angl">angle in radians</param>
        /// <returns>rotation matrix</returns>
        public static SharpDX.Matrix D3DXMatrixRotationY(
            out SharpDX.Matrix _mr,
            float _angl
        )
        {
            _mr = D3Dx.Matrix.RotationY( _angl );
            return _mr;
        }


        /// <summary>
        /// Rotation matrix.
        /// </summary>
        /// <param name="_mr">result matrix</param>
        /// <param name="_angl">angle in radians</param>
        /// <returns>rotation matrix</returns>
        public static SharpDX.Matrix D3DXMatrixRotationZ(
            out SharpDX.Matrix _mr,
            float _angl
        )
        {
            _mr = D3Dx.Matrix.RotationZ( _angl );
            return _mr;
        }

        /// <summary>
        /// Rotation matrix.
        /// </summary>
        /// <param name="_mr"></param>
        /// <param name="_yaw"></param>
        /// <param name="_ptch"></param>
        /// <param name="_roll"></param>
        /// <returns>rotation matrix</returns>
        public static SharpDX.Matrix D3DXMatrixRotationYawPitchRoll(
            out SharpDX.Matrix _mr,
            float _yaw,
            float _ptch,
            float _roll
        )
        {
            _mr = D3Dx.Matrix.RotationYawPitchRoll( _yaw, _ptch, _roll );
            return _mr;
        }

        /// <summary>
        /// Multiply matrices.
        /// </summary>
        /// <param name="_mr">result matrix</param>
        /// <param name="_m1">matrix 1</param>
        /// <param name="_m2">matrix 2</param>
        /// <returns>multiplication result</returns>
        public static SharpDX.Matrix D3DXMatrixMultiply(
            out SharpDX.Matrix _mr,
            D3Dx.Matrix _m1,
            D3Dx.Matrix _m2
        )
        {
            _mr = D3Dx.Matrix.Multiply( _m1, _m2 );
            return _mr;
        }

        /// <summary>
        /// Translation matrix.
        /// </summary>
        /// <param name="_mr">result matrix</param>
        /// <param name="_x">x move</param>
        /// <param name="_y">y move</param>
        /// <param name="_z">z move</param>
        /// <returns>translation matrix</returns>
        public static SharpDX.Matrix D3DXMatrixTranslation(
            out SharpDX.Matrix _mr,
            float _x,
            float _y,
            float _z
        )
        {
            _mr = D3Dx.Matrix.Translation( _x, _y, _z );
            return _mr;
        }

        /// <summary>
        /// Scale matrix.
        /// </summary>
        /// <param name="_mr">result matrix</param>
        /// <param name="_x">x scale</param>
        /// <param name="_y">y scale</param>
        /// <param name="_z">z scale</param>
        /// <returns>scale matrix</returns>
        public static SharpDX.Matrix D3DXMatrixScaling(
            out SharpDX.Matrix _mr,
            float _x,
            float _y,
            float _z
        )
        {
            _mr = D3Dx.Matrix.Scaling( _x, _y, _z );
            return _mr;
        }

        /// <summary>
        /// Left handed view matrix.
        /// </summary>
        /// <param name="_mr">resulting matrix</param>
        /// <param name="_eye">eye vector</param>
        /// <param name="_at">look-at vector</param>
        /// <param name="_up">up vector</param>
        /// <returns>new left handed view matrix</returns>
        public static SharpDX.Matrix D3DXMatrixLookAtLH(
            out SharpDX.Matrix _mr,
            SharpDX.Vector3 _eye,
            SharpDX.Vector3 _at,
            SharpDX.Vector3 _up
        )
        {
            _mr = D3Dx.Matrix.LookAtLH( _eye, _at, _up );
            return _mr;
        }

        /// <summary>
        /// Right handed view matrix.
        /// </summary>
        /// <param name="_mr">resulting matrix</param>
        /// <param name="_eye">eye vector</param>
        /// <param name="_at">look-at vector</param>
        /// <param name="_up">up vector</param>
        /// <returns>new right handed view matrix</returns>
        public static SharpDX.Matrix D3DXMatrixLookAtRH(
            out SharpDX.Matrix _mr,
            SharpDX.Vector3 _eye,
            SharpDX.Vector3 _at,
            SharpDX.Vector3 _up
        )
        {
            _mr = D3Dx.Matrix.LookAtRH( _eye, _at, _up );
            return _mr;
        }

        /// <summary>
        /// Left-handed perspective projection matrix.
        /// </summary>
        /// <param name="_mr">resulting matrix</param>
        /// <param name="_fovy">field of view y</param>
        /// <param name="_aspc">aspect ration</param>
        /// <param name="_zn">near plane</param>
        /// <param name="_zf">far plane</param>
        /// <returns>left handed perspective projection matrix</returns>
        public static SharpDX.Matrix D3DXMatrixPerspectiveFovLH(
            out SharpDX.Matrix _mr,
            float _fovy,
            float _aspc,
            float _zn,
            float _zf
        )
        {
            _mr = D3Dx.Matrix.PerspectiveFovLH( _fovy, _aspc, _zn, _zf );
            return _mr;
        }


        /// <summary>
        /// Right-handed perspective projection matrix.
        /// </summary>
        /// <param name="_mr">resulting matrix</param>
        /// <param name="_fovy">field of view y</param>
        /// <param name="_aspc">aspect ration</param>
        /// <param name="_zn">near plane</param>
        /// <param name="_zf">far plane</param>
        /// <returns>right handed perspective projection matrix</returns>
        public static SharpDX.Matrix D3DXMatrixPerspectiveFovRH(
            out SharpDX.Matrix _mr,
            float _fovy,
            float _aspc,
            float _zn,
            float _zf
        )
        {
            _mr = D3Dx.Matrix.PerspectiveFovRH( _fovy, _aspc, _zn, _zf );
            return _mr;
        }

        /// <summary>
        /// Calculate inverse matrix.
        /// </summary>
        /// <param name="_mr">new inverted matrix</param>
        /// <param name="_det">determinant</param>
        /// <param name="_m">matrix</param>
        /// <returns>inverted matrix</returns>
        public static SharpDX.Matrix D3DXMatrixInverse(
            out SharpDX.Matrix _mr,
            Object _det,
            D3Dx.Matrix _m
        )
        {
            // _det is ignored and no determinant is written back. A singular matrix is passed to
            // Invert as is.
            _mr = D3Dx.Matrix.Invert( _m );
            return _mr;
        }

        /// <summary>
        /// Initialize plane's instance from point and normal vector.
        /// </summary>
        /// <param name="_pr">initialized plane</param>
        /// <param name="_pnt">point vector</param>
        /// <param name="_norm">normal vector</param>
        /// <returns></returns>
        public static SharpDX.Plane D3DXPlaneFromPointNormal(
            out SharpDX.Plane _pr,
            SharpDX.Vector3 _pnt,
            SharpDX.Vector3 _norm
        )
        {
            // The plane's D is derived from the point and the normal so that N·p + D = 0 holds for
            // _pnt.
            _pr = new SharpDX.Plane( _pnt, _norm );
            return _pr;
        }

        /// <summary>
        /// Find intersection between plane and line.
        /// </summary>
        /// <param name="_vr">intersection point</param>
        /// <param name="_p">plane</param>
        /// <param name="_v1">first vector</param>
        /// <param name="_v2">second vector</param>
        /// <returns>intersection vector</returns>
        public static SharpDX.Vector3 D3DXPlaneIntersectLine(
            out SharpDX.Vector3 _vr,
            SharpDX.Plane _p,
            SharpDX.Vector3 _v1,
            SharpDX.Vector3 _v2
        )
        {
            SharpDX.Vector3 rvl;
            SharpDX.Vector3 vdir;
            float dot;

            vdir = SharpDX.Vector3.Zero;
            vdir.X = _v2.X - _v1.X;
            vdir.Y = _v2.Y - _v1.Y;
            vdir.Z = _v2.Z - _v1.Z;
            dot    = D3Dx.Vector3.Dot( _p.Normal, vdir );

            // A zero dot product means the line runs parallel to the plane. Dividing by it would
            // give infinity or NaN, so the zero vector is returned instead, and callers cannot
            // tell that apart from a real hit at the origin.
            if ( dot != (Double)0.0 )
            {
                // calculate intersection
                float dot1 = D3Dx.Vector3.Dot( _p.Normal, _v1 );
                // With the plane written as N·p + D = 0 and the line as v1 + t·(v2 - v1), t solves
                // N·(v1 + t·dir) + D = 0. Example: N=(0,0,1), D=-5, v1=(0,0,0), v2=(0,0,10) gives
                // dot=10, dot1=0, t=0.5, so the point is (0,0,5).
                float t = -( _p.D + dot1 ) / dot;
                // t is not clamped, so a point outside the v1..v2 segment is still returned; the
                // line is treated as infinite.
                _vr = ( _v1 + ( vdir * t ) );
            }
            else
                _vr = D3Dx.Vector3.Zero;

            rvl = _vr;
            return rvl;
        }

        /// <summary>
        /// Intersect triangle.
        /// </summary>
        /// <param name="_v1">first vector</param>
        /// <param name="_v2">sencond vector</param>
        /// <param name="_v3">third vector</param>
        /// <param name="_vp">vector position</param>
        /// <param name="_vd">vector direction</param>
        /// <param name="_x">x value</param>
        /// <param name="_y">y value</param>
        /// <param name="_z">z value</param>
        /// <returns></returns>
        public static Boolean D3DXIntersectTri(
            SharpDX.Vector3 _v1,
            SharpDX.Vector3 _v2,
            SharpDX.Vector3 _v3,
            SharpDX.Vector3 _vp,
            SharpDX.Vector3 _vd,
            out float _x,
            out float _y,
            out float _z
        )
        {
            Boolean rvl;
            SharpDX.Vector3 result;
            SharpDX.Ray ray;

            ray = new SharpDX.Ray(_vp, _vd);

            // On a hit, the out values are the intersection point in world space. On a miss they
            // are all zero.
            rvl = ray.Intersects(ref _v1, ref _v2, ref _v3, out result);
            if (rvl == true)
            {
                _x = result.X;
                _y = result.Y;
                _z = result.Z;
            }
            else
            {
                _x = 0;
                _y = 0;
                _z = 0;
            }

            return rvl;
        }


        /// <summary>
        /// Load surface from surface.
        /// </summary>
        /// <param name="_dsfc">destination surface</param>
        /// <param name="_drct">destination rectangle</param>
        /// <param name="_ssfc">source surface</param>
        /// <param name="_fltr">filter</param>
        /// <param name="_clr">color</param>
        /// <returns></returns>
        public static ErrorCode D3DXLoadSurfaceFromSurface(
            SharpDX.Direct3D9.Surface _dsfc,
            SharpDX.Rectangle _drct,
            SharpDX.Direct3D9.Surface _ssfc,
            SharpDX.Direct3D9.Filter _fltr,
            Int32 _clr
        )
        {
            Int32 l = 0;
            Int32 t = 0;
            Int32 w = _ssfc.Description.Width;
            Int32 h = _ssfc.Description.Height;

            // The source rectangle always covers the whole source surface from (0,0), so only the
            // destination rectangle chosen by the caller limits the copy.
            SharpDX.Rectangle drct = new SharpDX.Rectangle(l, t, w, h);

            // The returned code comes from the SharpDX result; a failure reported by exception is
            // not caught here, unlike the stream, mesh and texture helpers below.
            return SharpDX.Direct3D9.Surface.FromSurface( _dsfc, _ssfc, _fltr, _clr, drct, _drct ).Code;
        }

        /// <summary>
        /// Save surface to file.
        /// </summary>
        /// <param name="_path">file path</param>
        /// <param name="_frmt">file format</param>
        /// <param name="_sfc">surface</param>
        /// <returns></returns>
        public static ErrorCode D3DXSaveSurfaceToFile(
            String _path,
            SharpDX.Direct3D9.ImageFileFormat _frmt,
            SharpDX.Direct3D9.Surface _sfc
        )
        {
            return SharpDX.Direct3D9.Surface.ToFile( _sfc, _path, _frmt ).Code;
        }

        /// <summary>
        /// Save surface to file.
        /// </summary>
        /// <param name="_buf">data stream</param>
        /// <param name="_frmt">file format</param>
        /// <param name="_sfc">surface</param>
        /// <returns></returns>
        public static ErrorCode D3DXSaveSurfaceToFileInMemory(
            out D3Dx.DataStream _buf,
            SharpDX.Direct3D9.ImageFileFormat _frmt,
            SharpDX.Direct3D9.Surface _sfc
        )
        {
            ErrorCode rvl = 0;
            _buf = null;

            // Exceptions are turned into D3DERR_INVALIDCALL so callers can test an error code; on
            // failure _buf stays null.
            try
            {
                _buf = SharpDX.Direct3D9.Surface.ToStream( _sfc, _frmt );
            }
            catch ( Exception )
            {
                rvl = D3DERR_INVALIDCALL;
            }

            return rvl;
        }

        /// <summary>
        /// Create mesh.
        /// </summary>
        /// <param name="_nf">number of faces</param>
        /// <param name="_nv">number of vertices</param>
        /// <param name="_opt">options</param>
        /// <param name="_fvf">flexible vertex format</param>
        /// <param name="_dev">device</param>
        /// <param name="_msh">mesh</param>
        /// <returns></returns>
        public static ErrorCode D3DXCreateMeshFVF(
            Int32 _nf,
            Int32 _nv,
            SharpDX.Direct3D9.MeshFlags _opt,
            SharpDX.Direct3D9.VertexFormat _fvf,
            SharpDX.Direct3D9.Device _dev,
            out SharpDX.Direct3D9.Mesh _msh
        )
        {
            ErrorCode rvl = 0;
            _msh = null;

            // On failure the exception is swallowed and _msh stays null; callers must check the
            // returned code before using the mesh.
            try
            {
                _msh = SharpDX.Direct3D9.Mesh.CreateMeshFVF(_dev, _nf, _nv, _opt, _fvf);
            }
            catch ( Exception )
            {
                rvl = D3DERR_INVALIDCALL;
            }

            return rvl;
        }

        /// <summary>
        /// Create texture from stream.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_strm">stream</param>
        /// <param name="_size">size</param>
        /// <param name="_res">resulting texture</param>
        /// <returns>result code</returns>
        public static ErrorCode D3DXCreateTextureFromFileInMemory(
            SharpDX.Direct3D9.Device _dev,
            Stream _strm,
            Int32 _size,
            out SharpDX.Direct3D9.Texture _res
        )
        {
            ErrorCode rvl = 0;
            _res = null;

            try
            {
                // _size is not passed on; the whole stream is read from its current position.
                _res = SharpDX.Direct3D9.Texture.FromStream( _dev, _strm );
            }
            catch (Exception)
            {
                rvl = D3DERR_INVALIDCALL;
            }

            return rvl;
        }


        /// <summary>
        /// Create texture from stream.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_strm">stream</param>
        /// <param name="_size">size</param>
        /// <param name="_w">width</param>
        /// <param name="_h">height</param>
        /// <param name="_mip">mip level</param>
        /// <param name="_use">usage</param>
        /// <param name="_fmt">format</param>
        /// <param name="_pool">pool</param>
        /// <param name="_flt">filter</param>
        /// <param name="_mflt">mip filter</param>
        /// <param name="_clr">texture color</param>
        /// <param name="_res">resulting texture</param>
        /// <returns>result code</returns>
        public static ErrorCode D3DXCreateTextureFromFileInMemoryEx(
            SharpDX.Direct3D9.Device _dev,
            Stream _strm,
            Int32 _size,
            Int32 _w,
            Int32 _h,
            Int32 _mip,
            SharpDX.Direct3D9.Usage _use,
            SharpDX.Direct3D9.Format _fmt,
            SharpDX.Direct3D9.Pool _pool,
            SharpDX.Direct3D9.Filter _flt,
            SharpDX.Direct3D9.Filter _mflt,
            Int32 _clr,
            out SharpDX.Direct3D9.Texture _res
        )
        {
            ErrorCode rvl = 0;
            _res = null;

            try
            {
                // Every argument is passed straight through; on any exception _res stays null and
                // the code is D3DERR_INVALIDCALL.
                _res = SharpDX.Direct3D9.Texture.FromStream( _dev, _strm, _size, _w, _h, _mip, _use, _fmt, _pool, _flt, _mflt, _clr );
            }
            catch ( Exception )
            {
                rvl = D3DERR_INVALIDCALL;
            }

            return rvl;
        }

        /// <summary>
        /// Create manager if doesn't exist.
        /// </summary>
        /// <returns>4direct manager object</returns>
        internal static SharpDX.Direct3D9.Direct3D Manager()
        {
            // Lazy creation keeps a single shared Direct3D object for every caller until
            // FreeDirectXManager clears it. There is no locking, so two threads calling this at
            // once on first use can each create an instance.
            if ( oManager == null )
            {
                oManager = new SharpDX.Direct3D9.Direct3D();
            }
            return oManager;
        }
        #endregion
    }
}
