using System;
using System.Runtime.InteropServices;
using D3Dx = SharpDX;

#pragma warning disable 1591                 // do not include xml tips

using ErrorCode = System.Int32;

namespace LorlaRel.D3D
{
    /// <summary>
    /// Direct3D 9 object in the form of the Delphi interface IDirect3D9: every call answers an
    /// error code (D3D_OK on success) instead of throwing.
    /// </summary>
    public class IDirect3D9 : IDisposable
    {
        /// <summary>
        /// Shared Direct3D object, taken from the manager of __Global.
        /// </summary>
        internal SharpDX.Direct3D9.Direct3D Direct3D
        {
            get { return __Global.Manager(); }
        }

        /// <summary>
        /// Current display mode of the adapter.
        /// </summary>
        /// <param name="_adapter">adapter number</param>
        /// <param name="_mode">display mode; default on failure</param>
        /// <returns>error code</returns>
        public ErrorCode GetAdapterDisplayMode(
            Int32 _adapter,
            out SharpDX.Direct3D9.DisplayMode _mode
        )
        {
            _mode = default(SharpDX.Direct3D9.DisplayMode);
            try
            {
                _mode = Direct3D.GetAdapterDisplayMode( _adapter );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Check if the multisampling type is available.
        /// </summary>
        /// <param name="_adapter">adapter number</param>
        /// <param name="_type">device type</param>
        /// <param name="_format">surface format</param>
        /// <param name="_windowed">windowed mode</param>
        /// <param name="_multisample">multisampling type</param>
        /// <param name="_qualityLevels">if not null, element 0 receives the number of quality levels</param>
        /// <returns>D3D_OK if available</returns>
        public ErrorCode CheckDeviceMultiSampleType(
            Int32 _adapter,
            SharpDX.Direct3D9.DeviceType _type,
            SharpDX.Direct3D9.Format _format,
            Boolean _windowed,
            SharpDX.Direct3D9.MultisampleType _multisample,
            Int32[] _qualityLevels
        )
        {
            bool ok;
            try
            {
                ok = Direct3D.CheckDeviceMultisampleType( _adapter, _type, _format, _windowed, _multisample );
            }
            catch ( Exception )
            {
                ok = false;
            }
            if ( ( _qualityLevels != null ) && ( _qualityLevels.Length > 0 ) )
                _qualityLevels[0] = ok ? 1 : 0;
            return ok ? __Global.D3D_OK : __Global.D3DERR_INVALIDCALL;
        }

        /// <summary>
        /// Create a device.
        /// </summary>
        /// <param name="_adapter">adapter number</param>
        /// <param name="_type">device type</param>
        /// <param name="_hwnd">focus window</param>
        /// <param name="_flags">creation flags</param>
        /// <param name="_params">presentation parameters</param>
        /// <param name="_device">new device; null on failure</param>
        /// <returns>error code</returns>
        public ErrorCode CreateDevice(
            Int32 _adapter,
            SharpDX.Direct3D9.DeviceType _type,
            IntPtr _hwnd,
            SharpDX.Direct3D9.CreateFlags _flags,
            SharpDX.Direct3D9.PresentParameters _params,
            out SharpDX.Direct3D9.Device _device
        )
        {
            _device = null;
            try
            {
                _device = new SharpDX.Direct3D9.Device( Direct3D, _adapter, _type, _hwnd, _flags, _params );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Releases the shared Direct3D object.
        /// </summary>
        public void Dispose()
        {
            __Global.FreeDirectXManager();
        }
    }

    /// <summary>
    /// Calls of the Delphi interface IDirect3DDevice9 on a device; every call answers an error
    /// code (D3D_OK on success) instead of throwing.
    /// </summary>
    public static class IDirect3DDevice9Extender
    {
        /// <summary>
        /// Set the flexible vertex format.
        /// </summary>
        public static ErrorCode SetFVF(
            this SharpDX.Direct3D9.Device _dev,
            SharpDX.Direct3D9.VertexFormat _fvf
        )
        {
            try
            {
                _dev.VertexFormat = _fvf;
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Get the viewport.
        /// </summary>
        public static ErrorCode GetViewport(
            this SharpDX.Direct3D9.Device _dev,
            out SharpDX.Direct3D9.Viewport _vp
        )
        {
            _vp = default(SharpDX.Direct3D9.Viewport);
            try
            {
                _vp = _dev.Viewport;
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Get the transformation matrix of a state.
        /// </summary>
        public static ErrorCode GetTransform(
            this SharpDX.Direct3D9.Device _dev,
            SharpDX.Direct3D9.TransformState _state,
            out D3Dx.Matrix _mtx
        )
        {
            _mtx = D3Dx.Matrix.Identity;
            try
            {
                _mtx = _dev.GetTransform( _state );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Get the device capabilities.
        /// </summary>
        public static ErrorCode GetDeviceCaps(
            this SharpDX.Direct3D9.Device _dev,
            out SharpDX.Direct3D9.Capabilities _caps
        )
        {
            _caps = default(SharpDX.Direct3D9.Capabilities);
            try
            {
                _caps = _dev.Capabilities;
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Draw primitives from the stream source.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_type">primitive type</param>
        /// <param name="_start">first vertex</param>
        /// <param name="_count">number of primitives</param>
        public static ErrorCode DrawPrimitive(
            this SharpDX.Direct3D9.Device _dev,
            SharpDX.Direct3D9.PrimitiveType _type,
            UInt32 _start,
            UInt32 _count
        )
        {
            try
            {
                _dev.DrawPrimitives( _type, (Int32)_start, (Int32)_count );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Create a vertex buffer.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_length">size in bytes</param>
        /// <param name="_usage">usage</param>
        /// <param name="_fvf">flexible vertex format</param>
        /// <param name="_pool">memory pool</param>
        /// <param name="_vb">new buffer; null on failure</param>
        /// <param name="_sharedHandle">reserved, must be null</param>
        public static ErrorCode CreateVertexBuffer(
            this SharpDX.Direct3D9.Device _dev,
            Int32 _length,
            SharpDX.Direct3D9.Usage _usage,
            SharpDX.Direct3D9.VertexFormat _fvf,
            SharpDX.Direct3D9.Pool _pool,
            out SharpDX.Direct3D9.VertexBuffer _vb,
            Object _sharedHandle
        )
        {
            _vb = null;
            if ( ( _dev == null ) || ( _length <= 0 ) || ( _sharedHandle != null ) )
                return __Global.D3DERR_INVALIDCALL;
            try
            {
                _vb = new SharpDX.Direct3D9.VertexBuffer( _dev, _length, _usage, _fvf, _pool );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Create an off-screen surface.
        /// </summary>
        public static ErrorCode CreateOffscreenPlainSurface(
            this SharpDX.Direct3D9.Device _dev,
            Int32 _width,
            Int32 _height,
            SharpDX.Direct3D9.Format _format,
            SharpDX.Direct3D9.Pool _pool,
            out SharpDX.Direct3D9.Surface _sfc,
            Object _sharedHandle
        )
        {
            _sfc = null;
            if ( ( _dev == null ) || ( _width <= 0 ) || ( _height <= 0 ) || ( _sharedHandle != null ) )
                return __Global.D3DERR_INVALIDCALL;
            try
            {
                _sfc = new SharpDX.Direct3D9.Surface( _dev, _width, _height, _format, _pool );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Get a back buffer.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_swapChain">swap chain</param>
        /// <param name="_index">back buffer index</param>
        /// <param name="_type">back buffer type (D3DBACKBUFFER_TYPE_MONO)</param>
        /// <param name="_sfc">surface; null on failure</param>
        public static ErrorCode GetBackBuffer(
            this SharpDX.Direct3D9.Device _dev,
            Int32 _swapChain,
            Int32 _index,
            Int32 _type,
            out SharpDX.Direct3D9.Surface _sfc
        )
        {
            _sfc = null;
            if ( _type != __Global.D3DBACKBUFFER_TYPE_MONO )
                return __Global.D3DERR_INVALIDCALL;
            try
            {
                _sfc = _dev.GetBackBuffer( _swapChain, _index );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Set a sampler state to a colour (D3DSAMP_BORDERCOLOR).
        /// </summary>
        public static ErrorCode SetSamplerState(
            this SharpDX.Direct3D9.Device _dev,
            Int32 _sampler,
            SharpDX.Direct3D9.SamplerState _state,
            System.Drawing.Color _color
        )
        {
            try
            {
                _dev.SetSamplerState( _sampler, _state, _color.ToArgb() );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Clear the whole viewport.
        /// </summary>
        /// <param name="_dev">device</param>
        /// <param name="_count">number of rectangles; 0 for the whole viewport</param>
        /// <param name="_rects">rectangles; null for the whole viewport</param>
        /// <param name="_flags">what to clear</param>
        /// <param name="_color">colour of the target</param>
        /// <param name="_z">depth value</param>
        /// <param name="_stencil">stencil value</param>
        public static ErrorCode Clear(
            this SharpDX.Direct3D9.Device _dev,
            Int32 _count,
            Object _rects,
            SharpDX.Direct3D9.ClearFlags _flags,
            System.Drawing.Color _color,
            Single _z,
            Int32 _stencil
        )
        {
            // Only a clear of the whole viewport is supported.
            if ( ( _count != 0 ) || ( _rects != null ) )
                return __Global.D3DERR_INVALIDCALL;
            try
            {
                _dev.Clear( _flags, new SharpDX.Mathematics.Interop.RawColorBGRA( _color.B, _color.G, _color.R, _color.A ),
                            _z, _stencil );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Present the whole back buffer in the device window.
        /// </summary>
        public static ErrorCode Present(
            this SharpDX.Direct3D9.Device _dev,
            Object _srcRect,
            Object _destRect,
            Int32 _destWindow,
            Object _dirtyRegion
        )
        {
            // Only a present of the whole back buffer to the device window is supported.
            if ( ( _srcRect != null ) || ( _destRect != null ) || ( _destWindow != 0 ) || ( _dirtyRegion != null ) )
                return __Global.D3DERR_INVALIDCALL;
            try
            {
                _dev.Present();
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }
    }

    /// <summary>
    /// Calls of the Delphi interface ID3DXMesh on a mesh.
    /// </summary>
    public static class ID3DXMeshExtender
    {
        /// <summary>
        /// Number of vertices; 0 for no mesh.
        /// </summary>
        public static Int32 GetNumVertices(
            this SharpDX.Direct3D9.Mesh _msh
        )
        {
            return _msh == null ? 0 : _msh.VertexCount;
        }

        /// <summary>
        /// Number of faces; 0 for no mesh.
        /// </summary>
        public static Int32 GetNumFaces(
            this SharpDX.Direct3D9.Mesh _msh
        )
        {
            return _msh == null ? 0 : _msh.FaceCount;
        }

        /// <summary>
        /// Lock the vertex buffer.
        /// </summary>
        public static ErrorCode LockVertexBuffer(
            this SharpDX.Direct3D9.Mesh _msh,
            SharpDX.Direct3D9.LockFlags _flags,
            out D3Dx.DataStream _data
        )
        {
            _data = null;
            try
            {
                _data = _msh.LockVertexBuffer( _flags );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Lock the index buffer.
        /// </summary>
        public static ErrorCode LockIndexBuffer(
            this SharpDX.Direct3D9.Mesh _msh,
            SharpDX.Direct3D9.LockFlags _flags,
            out D3Dx.DataStream _data
        )
        {
            _data = null;
            try
            {
                _data = _msh.LockIndexBuffer( _flags );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }

        /// <summary>
        /// Lock the attribute buffer (one subset number for each face).
        /// </summary>
        public static ErrorCode LockAttributeBuffer(
            this SharpDX.Direct3D9.Mesh _msh,
            SharpDX.Direct3D9.LockFlags _flags,
            out D3Dx.DataStream _data
        )
        {
            _data = null;
            try
            {
                _data = _msh.LockAttributeBuffer( _flags );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }
    }

    /// <summary>
    /// Calls of the Delphi interface IDirect3DVertexBuffer9 on a vertex buffer.
    /// </summary>
    public static class IDirect3DVertexBuffer9Extender
    {
        /// <summary>
        /// Lock a range of the buffer; offset and size 0 lock the whole buffer.
        /// </summary>
        public static ErrorCode Lock(
            this SharpDX.Direct3D9.VertexBuffer _vb,
            Int32 _offset,
            Int32 _size,
            out D3Dx.DataStream _data,
            SharpDX.Direct3D9.LockFlags _flags
        )
        {
            _data = null;
            try
            {
                _data = _vb.Lock( _offset, _size, _flags );
                return __Global.D3D_OK;
            }
            catch ( Exception )
            {
                return __Global.D3DERR_INVALIDCALL;
            }
        }
    }

    /// <summary>
    /// Calls of the Delphi interface IDirect3DSurface9 on a surface.
    /// </summary>
    public static class IDirect3DSurface9Extender
    {
        /// <summary>
        /// Get the description of the surface.
        /// </summary>
        public static ErrorCode GetDesc(
            this SharpDX.Direct3D9.Surface _sfc,
            out SharpDX.Direct3D9.SurfaceDescription _desc
        )
        {
            _desc = default(SharpDX.Direct3D9.SurfaceDescription);
            if ( _sfc == null )
                return __Global.D3DERR_INVALIDCALL;
            _desc = _sfc.Description;
            return __Global.D3D_OK;
        }
    }

    /// <summary>
    /// Setters of the Delphi record TD3DPresentParameters.
    /// </summary>
    public static class TD3DPresentParametersExtender
    {
        /// <summary>
        /// Set the multisampling type (quality level 0).
        /// </summary>
        public static void SetMultiSampleType(
            ref SharpDX.Direct3D9.PresentParameters _params,
            SharpDX.Direct3D9.MultisampleType _type
        )
        {
            _params.MultiSampleType = _type;
            _params.MultiSampleQuality = 0;
        }
    }

    /// <summary>
    /// Setters of the Delphi record TD3DMaterial9.
    /// </summary>
    public static class TD3DMaterial9Extender
    {
        public static void SetDiffuse( ref SharpDX.Direct3D9.Material _mtrl, D3Dx.Color4 _clr )
        {
            _mtrl.Diffuse = _clr;
        }

        public static void SetAmbient( ref SharpDX.Direct3D9.Material _mtrl, D3Dx.Color4 _clr )
        {
            _mtrl.Ambient = _clr;
        }

        public static void SetSpecular( ref SharpDX.Direct3D9.Material _mtrl, D3Dx.Color4 _clr )
        {
            _mtrl.Specular = _clr;
        }

        public static void SetEmissive( ref SharpDX.Direct3D9.Material _mtrl, D3Dx.Color4 _clr )
        {
            _mtrl.Emissive = _clr;
        }

        public static void SetPower( ref SharpDX.Direct3D9.Material _mtrl, Single _power )
        {
            _mtrl.Power = _power;
        }
    }

    /// <summary>
    /// Setters of the Delphi record TD3DLight9.
    /// </summary>
    public static class TD3DLight9Extender
    {
        public static void SetDiffuse( ref SharpDX.Direct3D9.Light _light, D3Dx.Color4 _clr )
        {
            _light.Diffuse = _clr;
        }

        public static void SetAmbient( ref SharpDX.Direct3D9.Light _light, D3Dx.Color4 _clr )
        {
            _light.Ambient = _clr;
        }

        public static void SetSpecular( ref SharpDX.Direct3D9.Light _light, D3Dx.Color4 _clr )
        {
            _light.Specular = _clr;
        }
    }
}
