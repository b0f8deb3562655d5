// Stand-in for SharpDX.Direct3D9 (the Direct3D 9 device, which cannot be had here): the Direct3D
// object and its device. The device keeps every state it is given and hands it back, clears its
// back buffer, and renders nothing: draw calls check their input and return, Present does nothing.
// A reset keeps the resources and their data (nothing is lost as on a real device).
using System;
using System.Collections.Generic;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    /// <summary>The Direct3D object (IDirect3D9) of the one adapter there is.</summary>
    public class Direct3D : IDisposable
    {
        /// <summary>Number of adapters.</summary>
        public int AdapterCount { get { return 1; } }

        private static void CheckAdapter(int adapter)
        {
            if (adapter != 0) throw new SharpDXException(new Result(unchecked((int)0x8876086C)), "No adapter " + adapter);
        }

        /// <summary>Current display mode of the adapter: the primary screen, 32 bits.</summary>
        public DisplayMode GetAdapterDisplayMode(int adapter)
        {
            CheckAdapter(adapter);
            DisplayMode m = new DisplayMode();
            System.Drawing.Rectangle r = System.Windows.Forms.Screen.PrimaryScreen != null
                ? System.Windows.Forms.Screen.PrimaryScreen.Bounds : new System.Drawing.Rectangle(0, 0, 1, 1);
            m.Width = r.Width;
            m.Height = r.Height;
            // The refresh rate is always 0 and the format always X8R8G8B8 here, whereas Direct3D 9
            // reports the rate and format of the mode the adapter is actually in.
            m.RefreshRate = 0;
            m.Format = Format.X8R8G8B8;
            return m;
        }

        /// <summary>This device does no multisampling: only MultisampleType.None is supported.</summary>
        public bool CheckDeviceMultisampleType(int adapter, DeviceType deviceType, Format surfaceFormat, bool windowed, MultisampleType multiSampleType)
        {
            CheckAdapter(adapter);
            return multiSampleType == MultisampleType.None;
        }

        /// <summary>Capabilities: no anisotropic filtering, textures up to 8192.</summary>
        public Capabilities GetDeviceCaps(int adapter, DeviceType deviceType)
        {
            CheckAdapter(adapter);
            Capabilities c = new Capabilities();
            c.DeviceType = deviceType;
            c.AdapterOrdinal = adapter;
            c.MaxAnisotropy = 1;
            c.MaxTextureWidth = 8192;
            c.MaxTextureHeight = 8192;
            c.MaxPrimitiveCount = 0xFFFFF;
            return c;
        }

        public void Dispose() { }
    }

    /// <summary>The device (IDirect3DDevice9).</summary>
    public class Device : IDisposable
    {
        private readonly Direct3D direct3D;
        private readonly int adapter;
        private readonly DeviceType deviceType;
        private readonly IntPtr window;
        private PresentParameters presentParameters;
        private Surface backBuffer;
        private Viewport viewport;
        private bool inScene;
        private bool disposed;
        private readonly Dictionary<TransformState, Matrix> transforms = new Dictionary<TransformState, Matrix>();
        private readonly Dictionary<RenderState, int> renderStates = new Dictionary<RenderState, int>();
        private readonly Dictionary<long, int> samplerStates = new Dictionary<long, int>();
        private readonly Dictionary<long, int> stageStates = new Dictionary<long, int>();
        private readonly Dictionary<int, Texture> textures = new Dictionary<int, Texture>();
        private readonly Dictionary<int, Light> lights = new Dictionary<int, Light>();
        private VertexBuffer stream0;
        private int stream0Offset, stream0Stride;

        public Device(Direct3D direct3D, int adapter, DeviceType deviceType, IntPtr controlHandle, CreateFlags createFlags,
                      params PresentParameters[] presentParameters)
        {
            if (direct3D == null) throw new ArgumentNullException("direct3D");
            if (presentParameters == null || presentParameters.Length == 0) throw new ArgumentException("presentParameters");
            if (adapter != 0) throw new SharpDXException(new Result(unchecked((int)0x8876086C)), "No adapter " + adapter);
            this.direct3D = direct3D;
            this.adapter = adapter;
            this.deviceType = deviceType;
            window = controlHandle;
            // The createFlags argument is ignored and only the first PresentParameters entry is
            // used, whereas Direct3D 9 uses the creation flags to choose vertex processing and
            // multithreaded behaviour.
            Apply(presentParameters[0]);
        }

        /// <summary>Takes the parameters: a zero size is the client size of the window.</summary>
        private void Apply(PresentParameters p)
        {
            int w = p.BackBufferWidth, h = p.BackBufferHeight;
            if (w <= 0 || h <= 0)
            {
                System.Windows.Forms.Control c = window == IntPtr.Zero ? null : System.Windows.Forms.Control.FromHandle(window);
                System.Drawing.Size s = c != null ? c.ClientSize : new System.Drawing.Size(1, 1);
                if (w <= 0) w = Math.Max(s.Width, 1);
                if (h <= 0) h = Math.Max(s.Height, 1);
            }
            p.BackBufferWidth = w;
            p.BackBufferHeight = h;
            // An Unknown format always becomes X8R8G8B8 in this stub, whereas Direct3D 9 gives a
            // windowed back buffer the current display format.
            if (p.BackBufferFormat == Format.Unknown) p.BackBufferFormat = Format.X8R8G8B8;
            presentParameters = p;
            if (backBuffer != null) backBuffer.Dispose();
            backBuffer = new Surface(this, w, h, p.BackBufferFormat, Pool.Default);
            viewport = new Viewport { X = 0, Y = 0, Width = w, Height = h, MinZ = 0f, MaxZ = 1f };
        }

        private void CheckAlive()
        {
            if (disposed) throw new ObjectDisposedException("Device");
        }

        public Direct3D Direct3D { get { return direct3D; } }

        public Capabilities Capabilities { get { CheckAlive(); return direct3D.GetDeviceCaps(adapter, deviceType); } }

        public PresentParameters PresentParameters { get { return presentParameters; } }

        /// <summary>New back buffer size from the parameters; resources and states are kept.</summary>
        public void Reset(ref PresentParameters presentParameters)
        {
            CheckAlive();
            if (inScene) throw new SharpDXException(new Result(unchecked((int)0x8876086C)), "Reset inside a scene");
            Apply(presentParameters);
            presentParameters = this.presentParameters;
        }

        public Viewport Viewport
        {
            get { return viewport; }
            set { viewport = value; }
        }

        public Surface GetBackBuffer(int swapChain, int backBuffer)
        {
            CheckAlive();
            if (swapChain != 0 || backBuffer != 0) throw new ArgumentOutOfRangeException("backBuffer");
            return this.backBuffer;
        }

        public void BeginScene()
        {
            CheckAlive();
            if (inScene) throw new SharpDXException(new Result(unchecked((int)0x8876086C)), "BeginScene twice");
            inScene = true;
        }

        public void EndScene()
        {
            CheckAlive();
            if (!inScene) throw new SharpDXException(new Result(unchecked((int)0x8876086C)), "EndScene without BeginScene");
            inScene = false;
        }

        /// <summary>Fills the back buffer with the colour when Target is asked (depth and stencil are not kept).</summary>
        public void Clear(ClearFlags clearFlags, RawColorBGRA color, float zdepth, int stencil)
        {
            CheckAlive();
            // The viewport is not consulted here, whereas Direct3D 9 clears only the current
            // viewport rectangle.
            if ((clearFlags & ClearFlags.Target) != 0)
                backBuffer.Fill((color.A << 24) | (color.R << 16) | (color.G << 8) | color.B);
        }

        /// <summary>Shows the back buffer: there is no screen to show it on.</summary>
        public void Present()
        {
            CheckAlive();
        }

        public void SetTransform(TransformState state, ref Matrix matrix)
        {
            CheckAlive();
            transforms[state] = matrix;
        }

        public void SetTransform(TransformState state, Matrix matrix)
        {
            SetTransform(state, ref matrix);
        }

        /// <summary>The matrix set last (identity when none).</summary>
        public Matrix GetTransform(TransformState state)
        {
            CheckAlive();
            Matrix m;
            return transforms.TryGetValue(state, out m) ? m : Matrix.Identity;
        }

        public void SetRenderState(RenderState state, int value) { CheckAlive(); renderStates[state] = value; }
        public void SetRenderState(RenderState state, bool value) { SetRenderState(state, value ? 1 : 0); }
        public void SetRenderState(RenderState state, float value) { SetRenderState(state, BitConverter.ToInt32(BitConverter.GetBytes(value), 0)); }
        public void SetRenderState<T>(RenderState state, T value) where T : struct, IConvertible
        {
            SetRenderState(state, value.ToInt32(null));
        }

        public int GetRenderState(RenderState state)
        {
            CheckAlive();
            int v;
            // A render state that was never set reads as 0 in this stub, whereas a Direct3D 9
            // device starts with its documented defaults, such as counterclockwise culling and
            // lighting on.
            return renderStates.TryGetValue(state, out v) ? v : 0;
        }

        public void SetSamplerState(int sampler, SamplerState type, int value) { CheckAlive(); samplerStates[((long)sampler << 32) | (uint)type] = value; }
        public void SetSamplerState(int sampler, SamplerState type, TextureFilter value) { SetSamplerState(sampler, type, (int)value); }
        public void SetSamplerState(int sampler, SamplerState type, TextureAddress value) { SetSamplerState(sampler, type, (int)value); }

        public int GetSamplerState(int sampler, SamplerState type)
        {
            int v;
            // An unset sampler state reads as 0 and the device is not checked for disposal,
            // whereas Direct3D 9 starts samplers with wrap addressing and point filtering.
            return samplerStates.TryGetValue(((long)sampler << 32) | (uint)type, out v) ? v : 0;
        }

        public void SetTextureStageState(int stage, TextureStage type, int value) { CheckAlive(); stageStates[((long)stage << 32) | (uint)type] = value; }
        public void SetTextureStageState(int stage, TextureStage type, TextureOperation value) { SetTextureStageState(stage, type, (int)value); }
        public void SetTextureStageState(int stage, TextureStage type, TextureArgument value) { SetTextureStageState(stage, type, (int)value); }

        public void SetTexture(int sampler, Texture texture)
        {
            CheckAlive();
            if (texture == null) textures.Remove(sampler); else textures[sampler] = texture;
        }

        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes, int stride)
        {
            CheckAlive();
            // Any stream other than 0 throws in this stub, whereas Direct3D 9 accepts every stream
            // number below the device's maximum stream count.
            if (streamNumber != 0) throw new ArgumentOutOfRangeException("streamNumber");
            stream0 = streamData;
            stream0Offset = offsetInBytes;
            stream0Stride = stride;
        }

        /// <summary>Vertex format of the fixed pipeline.</summary>
        public VertexFormat VertexFormat { get; set; }

        public void SetMaterial(Material material) { CheckAlive(); Material = material; }

        public Material Material { get; set; }

        public void SetLight(int index, ref Light light) { CheckAlive(); lights[index] = light; }

        /// <summary>
        /// The enable flag is dropped, whereas Direct3D 9 records it for each light index and uses
        /// it in fixed-pipeline lighting.
        /// </summary>
        public void EnableLight(int index, bool enable) { CheckAlive(); }

        /// <summary>
        /// Draws from stream 0: checks that the vertices stand in the buffer and renders nothing.
        /// </summary>
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
        {
            CheckAlive();
            if (!inScene) throw new SharpDXException(new Result(unchecked((int)0x8876086C)), "DrawPrimitives outside a scene");
            if (stream0 == null || stream0.IsDisposed || stream0Stride <= 0) throw new SharpDXException(new Result(unchecked((int)0x8876086C)), "No stream source");
            int n;
            switch (primitiveType)
            {
                case PrimitiveType.PointList: n = primitiveCount; break;
                case PrimitiveType.LineList: n = primitiveCount * 2; break;
                case PrimitiveType.LineStrip: n = primitiveCount + 1; break;
                case PrimitiveType.TriangleList: n = primitiveCount * 3; break;
                default: n = primitiveCount + 2; break;
            }
            if (primitiveCount <= 0 || stream0Offset + (long)(startVertex + n) * stream0Stride > stream0.SizeInBytes)
                throw new SharpDXException(new Result(unchecked((int)0x8876086C)), "Vertices out of the buffer");
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            if (backBuffer != null) backBuffer.Dispose();
            backBuffer = null;
        }
    }
}
