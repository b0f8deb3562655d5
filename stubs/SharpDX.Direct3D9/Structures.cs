// Stand-in for SharpDX.Direct3D9 (the Direct3D 9 device, which cannot be had here): the plain
// structures that the 3D viewer fills in and reads back.
using System;
using SharpDX.Mathematics.Interop;

namespace SharpDX.Direct3D9
{
    /// <summary>Presentation parameters of a device (D3DPRESENT_PARAMETERS).</summary>
    public struct PresentParameters
    {
        public int BackBufferWidth;
        public int BackBufferHeight;
        public Format BackBufferFormat;
        public int BackBufferCount;
        public MultisampleType MultiSampleType;
        public int MultiSampleQuality;
        public SwapEffect SwapEffect;
        public IntPtr DeviceWindowHandle;
        public bool Windowed;
        public bool EnableAutoDepthStencil;
        public Format AutoDepthStencilFormat;
        public PresentInterval PresentationInterval;

        /// <summary>Windowed, discarding, one back buffer of the given size (0 = the window's).</summary>
        public PresentParameters(int backBufferWidth, int backBufferHeight)
        {
            BackBufferWidth = backBufferWidth;
            BackBufferHeight = backBufferHeight;
            BackBufferFormat = Format.X8R8G8B8;
            BackBufferCount = 1;
            MultiSampleType = MultisampleType.None;
            MultiSampleQuality = 0;
            SwapEffect = SwapEffect.Discard;
            DeviceWindowHandle = IntPtr.Zero;
            Windowed = true;
            EnableAutoDepthStencil = true;
            AutoDepthStencilFormat = Format.D24X8;
            PresentationInterval = PresentInterval.Immediate;
        }
    }

    /// <summary>Display mode of an adapter (D3DDISPLAYMODE).</summary>
    public struct DisplayMode
    {
        public int Width;
        public int Height;
        public int RefreshRate;
        public Format Format;
    }

    /// <summary>Device capabilities (D3DCAPS9), the members the viewer reads.</summary>
    public struct Capabilities
    {
        public DeviceType DeviceType;
        public int AdapterOrdinal;
        public int MaxAnisotropy;
        public int MaxTextureWidth;
        public int MaxTextureHeight;
        public int MaxPrimitiveCount;
    }

    /// <summary>Viewport of a device (D3DVIEWPORT9).</summary>
    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public float MinZ;
        public float MaxZ;
    }

    /// <summary>Material of the fixed pipeline (D3DMATERIAL9).</summary>
    public struct Material
    {
        public RawColor4 Diffuse;
        public RawColor4 Ambient;
        public RawColor4 Specular;
        public RawColor4 Emissive;
        public float Power;
    }

    /// <summary>Light of the fixed pipeline (D3DLIGHT9).</summary>
    public struct Light
    {
        public LightType Type;
        public RawColor4 Diffuse;
        public RawColor4 Specular;
        public RawColor4 Ambient;
        public RawVector3 Position;
        public RawVector3 Direction;
        public float Range;
        public float Falloff;
        public float Attenuation0;
        public float Attenuation1;
        public float Attenuation2;
        public float Theta;
        public float Phi;
    }

    /// <summary>Description of a surface (D3DSURFACE_DESC).</summary>
    public struct SurfaceDescription
    {
        public Format Format;
        public ResourceType Type;
        public Usage Usage;
        public Pool Pool;
        public MultisampleType MultiSampleType;
        public int MultiSampleQuality;
        public int Width;
        public int Height;
    }
}
