// Stand-in for SharpDX.Direct3D9 (the Direct3D 9 device, which cannot be had here): the enums the
// 3D viewer names, with the values of the Direct3D 9 headers.
using System;

namespace SharpDX.Direct3D9
{
    /// <summary>Flexible vertex format flags (D3DFVF_*).</summary>
    [Flags]
    public enum VertexFormat
    {
        None = 0,
        Position = 0x002,
        Normal = 0x010,
        Diffuse = 0x040,
        Specular = 0x080,
        Texture1 = 0x100
    }

    /// <summary>Render states (D3DRS_*).</summary>
    public enum RenderState
    {
        ZEnable = 7,
        FillMode = 8,
        ShadeMode = 9,
        SourceBlend = 19,
        DestinationBlend = 20,
        CullMode = 22,
        AlphaBlendEnable = 27,
        SpecularEnable = 29,
        Lighting = 137,
        Ambient = 139,
        ColorVertex = 141,
        DiffuseMaterialSource = 145,
        SpecularMaterialSource = 146,
        AmbientMaterialSource = 147,
        BlendOperation = 171
    }

    /// <summary>Primitive types (D3DPT_*).</summary>
    public enum PrimitiveType
    {
        PointList = 1,
        LineList = 2,
        LineStrip = 3,
        TriangleList = 4,
        TriangleStrip = 5,
        TriangleFan = 6
    }

    /// <summary>Lock flags (D3DLOCK_*).</summary>
    [Flags]
    public enum LockFlags
    {
        None = 0,
        ReadOnly = 0x10,
        NoSystemLock = 0x800,
        NoOverwrite = 0x1000,
        Discard = 0x2000
    }

    /// <summary>Blend factors (D3DBLEND_*).</summary>
    public enum Blend
    {
        Zero = 1,
        One = 2,
        SourceColor = 3,
        InverseSourceColor = 4,
        SourceAlpha = 5,
        InverseSourceAlpha = 6
    }

    /// <summary>Blend operations (D3DBLENDOP_*).</summary>
    public enum BlendOperation
    {
        Add = 1,
        Subtract = 2,
        ReverseSubtract = 3,
        Minimum = 4,
        Maximum = 5
    }

    /// <summary>Texture stage states (D3DTSS_*).</summary>
    public enum TextureStage
    {
        ColorOperation = 1,
        ColorArg1 = 2,
        ColorArg2 = 3,
        AlphaOperation = 4,
        AlphaArg1 = 5,
        AlphaArg2 = 6
    }

    /// <summary>Texture operations (D3DTOP_*).</summary>
    public enum TextureOperation
    {
        Disable = 1,
        SelectArg1 = 2,
        SelectArg2 = 3,
        Modulate = 4
    }

    /// <summary>Texture arguments (D3DTA_*).</summary>
    public enum TextureArgument
    {
        Diffuse = 0,
        Current = 1,
        Texture = 2,
        TFactor = 3,
        Specular = 4
    }

    /// <summary>Transform states (D3DTS_*).</summary>
    public enum TransformState
    {
        View = 2,
        Projection = 3,
        Texture0 = 16,
        World = 256
    }

    /// <summary>Fill modes (D3DFILL_*).</summary>
    public enum FillMode
    {
        Point = 1,
        Wireframe = 2,
        Solid = 3
    }

    /// <summary>Clear flags (D3DCLEAR_*).</summary>
    [Flags]
    public enum ClearFlags
    {
        None = 0,
        Target = 1,
        ZBuffer = 2,
        Stencil = 4
    }

    /// <summary>Culling modes (D3DCULL_*).</summary>
    public enum Cull
    {
        None = 1,
        Clockwise = 2,
        Counterclockwise = 3
    }

    /// <summary>Shading modes (D3DSHADE_*).</summary>
    public enum ShadeMode
    {
        Flat = 1,
        Gouraud = 2,
        Phong = 3
    }

    /// <summary>Sampler states (D3DSAMP_*).</summary>
    public enum SamplerState
    {
        AddressU = 1,
        AddressV = 2,
        AddressW = 3,
        BorderColor = 4,
        MagFilter = 5,
        MinFilter = 6,
        MipFilter = 7,
        MaxAnisotropy = 10
    }

    /// <summary>Texture filters (D3DTEXF_*).</summary>
    public enum TextureFilter
    {
        None = 0,
        Point = 1,
        Linear = 2,
        Anisotropic = 3
    }

    /// <summary>Texture addressing (D3DTADDRESS_*).</summary>
    public enum TextureAddress
    {
        Wrap = 1,
        Mirror = 2,
        Clamp = 3,
        Border = 4
    }

    /// <summary>Resource usage (D3DUSAGE_*).</summary>
    [Flags]
    public enum Usage
    {
        None = 0,
        RenderTarget = 1,
        DepthStencil = 2,
        WriteOnly = 8,
        Dynamic = 0x200
    }

    /// <summary>Memory pools (D3DPOOL_*).</summary>
    public enum Pool
    {
        Default = 0,
        Managed = 1,
        SystemMemory = 2,
        Scratch = 3
    }

    /// <summary>Surface formats (D3DFMT_*).</summary>
    public enum Format
    {
        Unknown = 0,
        R8G8B8 = 20,
        A8R8G8B8 = 21,
        X8R8G8B8 = 22,
        D32 = 71,
        D24S8 = 75,
        D24X8 = 77,
        D16 = 80
    }

    /// <summary>Multisampling (D3DMULTISAMPLE_*).</summary>
    public enum MultisampleType
    {
        None = 0,
        NonMaskable = 1,
        TwoSamples = 2,
        FourSamples = 4
    }

    /// <summary>Swap effects (D3DSWAPEFFECT_*).</summary>
    public enum SwapEffect
    {
        Discard = 1,
        Flip = 2,
        Copy = 3
    }

    /// <summary>Present intervals (D3DPRESENT_INTERVAL_*).</summary>
    [Flags]
    public enum PresentInterval
    {
        Default = 0,
        One = 1,
        Immediate = unchecked((int)0x80000000)
    }

    /// <summary>Device types (D3DDEVTYPE_*).</summary>
    public enum DeviceType
    {
        Hardware = 1,
        Reference = 2,
        Software = 3
    }

    /// <summary>Device creation flags (D3DCREATE_*).</summary>
    [Flags]
    public enum CreateFlags
    {
        None = 0,
        FpuPreserve = 0x2,
        Multithreaded = 0x4,
        SoftwareVertexProcessing = 0x20,
        HardwareVertexProcessing = 0x40,
        MixedVertexProcessing = 0x80
    }

    /// <summary>Mesh options (D3DXMESH_*).</summary>
    [Flags]
    public enum MeshFlags
    {
        None = 0,
        Use32Bit = 0x001,
        SystemMemory = 0x110,
        Managed = 0x220
    }

    /// <summary>Light types (D3DLIGHT_*).</summary>
    public enum LightType
    {
        Point = 1,
        Spot = 2,
        Directional = 3
    }

    /// <summary>Material colour sources (D3DMCS_*).</summary>
    public enum ColorSource
    {
        Material = 0,
        Color1 = 1,
        Color2 = 2
    }

    /// <summary>Image file formats (D3DXIFF_*).</summary>
    public enum ImageFileFormat
    {
        Bmp = 0,
        Jpg = 1,
        Tga = 2,
        Png = 3
    }

    /// <summary>Image filters (D3DX_FILTER_*).</summary>
    [Flags]
    public enum Filter
    {
        Default = -1,
        None = 1,
        Point = 2,
        Linear = 3,
        Triangle = 4,
        Box = 5
    }

    /// <summary>Resource types (D3DRTYPE_*).</summary>
    public enum ResourceType
    {
        Surface = 1,
        Texture = 3,
        VertexBuffer = 6,
        IndexBuffer = 7
    }
}
