// Stand-in for SharpDX.Direct3D9 (the Direct3D 9 device, which cannot be had here): the resources
// of a device. They keep their data in managed memory: Lock hands out a DataStream over that
// memory, and what is written there stays until the resource is disposed. Nothing is rendered.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace SharpDX.Direct3D9
{
    /// <summary>A block of managed memory, pinned while the resource lives.</summary>
    public abstract class Resource : IDisposable
    {
        private byte[] data;
        private GCHandle handle;

        /// <summary>Device that created the resource.</summary>
        public Device Device { get; private set; }

        protected Resource(Device device, int sizeInBytes)
        {
            Device = device;
            data = new byte[Math.Max(sizeInBytes, 0)];
            handle = GCHandle.Alloc(data, GCHandleType.Pinned);
        }

        /// <summary>Size of the data in bytes.</summary>
        public int SizeInBytes { get { return data == null ? 0 : data.Length; } }

        /// <summary>True once disposed.</summary>
        public bool IsDisposed { get { return data == null; } }

        /// <summary>The data itself.</summary>
        protected byte[] Data { get { return data; } }

        /// <summary>A stream over the bytes offset..offset+size (size 0 = to the end).</summary>
        protected DataStream LockBytes(int offsetInBytes, int sizeInBytes)
        {
            if (data == null) throw new ObjectDisposedException(GetType().Name);
            if (offsetInBytes < 0 || offsetInBytes > data.Length) throw new ArgumentOutOfRangeException("offsetInBytes");
            int size = sizeInBytes <= 0 ? data.Length - offsetInBytes : Math.Min(sizeInBytes, data.Length - offsetInBytes);
            return new DataStream(handle.AddrOfPinnedObject() + offsetInBytes, size, true, true);
        }

        public void Dispose()
        {
            if (data == null) return;
            handle.Free();
            data = null;
        }
    }

    /// <summary>Vertex buffer (IDirect3DVertexBuffer9).</summary>
    public class VertexBuffer : Resource
    {
        public Usage Usage { get; private set; }
        public VertexFormat VertexFormat { get; private set; }
        public Pool Pool { get; private set; }

        public VertexBuffer(Device device, int sizeInBytes, Usage usage, VertexFormat format, Pool pool)
            : base(device, sizeInBytes)
        {
            Usage = usage;
            VertexFormat = format;
            Pool = pool;
        }

        /// <summary>Locks offset..offset+size (size 0 = the whole buffer).</summary>
        public DataStream Lock(int offsetToLock, int sizeToLock, LockFlags flags)
        {
            return LockBytes(offsetToLock, sizeToLock);
        }

        public Result Unlock()
        {
            return Result.Ok;
        }
    }

    /// <summary>Surface (IDirect3DSurface9): 32-bit pixels, 0xAARRGGBB, row by row.</summary>
    public class Surface : Resource
    {
        private SurfaceDescription description;

        /// <summary>
        /// Four bytes per pixel whatever the format, unlike Direct3D, where a surface of a 16-bit
        /// format such as R5G6B5 takes two bytes a pixel.
        /// </summary>
        public Surface(Device device, int width, int height, Format format, Pool pool)
            : base(device, Math.Max(width, 1) * Math.Max(height, 1) * 4)
        {
            description.Width = Math.Max(width, 1);
            description.Height = Math.Max(height, 1);
            description.Format = format;
            description.Pool = pool;
            description.Type = ResourceType.Surface;
        }

        public SurfaceDescription Description { get { return description; } }

        /// <summary>Pixel at x, y.</summary>
        internal int GetPixel(int x, int y)
        {
            return BitConverter.ToInt32(Data, (y * description.Width + x) * 4);
        }

        /// <summary>Sets the pixel at x, y.</summary>
        internal void SetPixel(int x, int y, int argb)
        {
            int o = (y * description.Width + x) * 4;
            Data[o] = (byte)argb;
            Data[o + 1] = (byte)(argb >> 8);
            Data[o + 2] = (byte)(argb >> 16);
            Data[o + 3] = (byte)(argb >> 24);
        }

        /// <summary>Fills the rectangle (whole surface for null) with one colour.</summary>
        internal void Fill(int argb)
        {
            for (int y = 0; y < description.Height; y++)
                for (int x = 0; x < description.Width; x++)
                    SetPixel(x, y, argb);
        }

        /// <summary>Copies a bitmap into the surface, scaled to its size.</summary>
        internal void LoadBitmap(Bitmap bmp, int colorKey)
        {
            using (Bitmap b = new Bitmap(description.Width, description.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
                    g.DrawImage(bmp, new System.Drawing.Rectangle(0, 0, b.Width, b.Height));
                }
                for (int y = 0; y < b.Height; y++)
                    for (int x = 0; x < b.Width; x++)
                    {
                        int c = b.GetPixel(x, y).ToArgb();
                        // The colour key is replaced by transparent black, as D3DX does.
                        if (colorKey != 0 && c == colorKey) c = 0;
                        SetPixel(x, y, c);
                    }
            }
        }

        /// <summary>The surface as a bitmap (alpha kept only for A8R8G8B8).</summary>
        internal Bitmap ToBitmap()
        {
            Bitmap b = new Bitmap(description.Width, description.Height, PixelFormat.Format32bppArgb);
            bool alpha = description.Format == Format.A8R8G8B8;
            for (int y = 0; y < description.Height; y++)
                for (int x = 0; x < description.Width; x++)
                {
                    int c = GetPixel(x, y);
                    if (!alpha) c |= unchecked((int)0xFF000000);
                    b.SetPixel(x, y, System.Drawing.Color.FromArgb(c));
                }
            return b;
        }

        /// <summary>
        /// Copies srcRect of the source into destRect of the destination, scaled by nearest pixel
        /// (D3DXLoadSurfaceFromSurface); the colour key (0 = none) becomes transparent black.
        /// </summary>
        public static Result FromSurface(Surface destSurface, Surface sourceSurface, Filter filter, int colorKey,
                                         SharpDX.Rectangle sourceRectangle, SharpDX.Rectangle destinationRectangle)
        {
            if (destSurface == null || sourceSurface == null || destSurface.IsDisposed || sourceSurface.IsDisposed)
                return new Result(unchecked((int)0x8876086C)); // D3DERR_INVALIDCALL
            int dw = destinationRectangle.Width, dh = destinationRectangle.Height;
            int sw = sourceRectangle.Width, sh = sourceRectangle.Height;
            if (dw <= 0 || dh <= 0 || sw <= 0 || sh <= 0)
                return new Result(unchecked((int)0x8876086C));
            // The filter argument is ignored and each copy takes the nearest pixel, whereas D3DX
            // filters as the argument asks.
            for (int y = 0; y < dh; y++)
            {
                int ty = destinationRectangle.Top + y;
                if (ty < 0 || ty >= destSurface.description.Height) continue;
                int sy = sourceRectangle.Top + (int)((long)y * sh / dh);
                if (sy < 0 || sy >= sourceSurface.description.Height) continue;
                for (int x = 0; x < dw; x++)
                {
                    int tx = destinationRectangle.Left + x;
                    if (tx < 0 || tx >= destSurface.description.Width) continue;
                    int sx = sourceRectangle.Left + (int)((long)x * sw / dw);
                    if (sx < 0 || sx >= sourceSurface.description.Width) continue;
                    int c = sourceSurface.GetPixel(sx, sy);
                    if (colorKey != 0 && c == colorKey) c = 0;
                    destSurface.SetPixel(tx, ty, c);
                }
            }
            return Result.Ok;
        }

        private static ImageFormat GdiFormat(ImageFileFormat format)
        {
            // Only JPEG, PNG and BMP can be written here, and other formats such as DDS or TGA
            // throw NotSupportedException, whereas D3DX also saves those.
            switch (format)
            {
                case ImageFileFormat.Jpg: return ImageFormat.Jpeg;
                case ImageFileFormat.Png: return ImageFormat.Png;
                case ImageFileFormat.Bmp: return ImageFormat.Bmp;
                default: throw new NotSupportedException("Image file format " + format);
            }
        }

        /// <summary>Writes the surface to an image file (D3DXSaveSurfaceToFile).</summary>
        public static Result ToFile(Surface surface, string fileName, ImageFileFormat format)
        {
            using (Bitmap b = surface.ToBitmap())
                b.Save(fileName, GdiFormat(format));
            return Result.Ok;
        }

        /// <summary>The surface encoded as an image file in memory (D3DXSaveSurfaceToFileInMemory).</summary>
        public static DataStream ToStream(Surface surface, ImageFileFormat format)
        {
            byte[] bytes;
            using (Bitmap b = surface.ToBitmap())
            using (MemoryStream ms = new MemoryStream())
            {
                b.Save(ms, GdiFormat(format));
                bytes = ms.ToArray();
            }
            return DataStream.Create(bytes, true, true);
        }
    }

    /// <summary>Texture (IDirect3DTexture9) of one level.</summary>
    public class Texture : IDisposable
    {
        private Surface level0;

        public Texture(Device device, int width, int height, int levelCount, Usage usage, Format format, Pool pool)
        {
            level0 = new Surface(device, width, height, format, pool);
        }

        public Device Device { get { return level0 == null ? null : level0.Device; } }

        /// <summary>
        /// Always one level: the levelCount argument is ignored and no mipmaps are made, whereas
        /// D3DX given 0 or D3DX_DEFAULT levels builds the full mip chain.
        /// </summary>
        public int LevelCount { get { return 1; } }

        public SurfaceDescription GetLevelDescription(int level)
        {
            return GetSurfaceLevel(level).Description;
        }

        public Surface GetSurfaceLevel(int level)
        {
            if (level0 == null) throw new ObjectDisposedException("Texture");
            if (level != 0) throw new ArgumentOutOfRangeException("level");
            return level0;
        }

        private static Texture FromImage(Device device, Stream stream, int width, int height, Usage usage, Format format, Pool pool, int colorKey)
        {
            using (Bitmap bmp = new Bitmap(stream))
            {
                // D3DX_DEFAULT (-1) and 0 take the size of the image.
                int w = width > 0 ? width : bmp.Width;
                // The image size is kept as it is, whereas D3DX given D3DX_DEFAULT rounds each
                // side up to a power of two.
                int h = height > 0 ? height : bmp.Height;
                // Format.Unknown always becomes A8R8G8B8 in this stub, whereas D3DX takes the
                // format from the image file.
                if (format == Format.Unknown) format = Format.A8R8G8B8;
                Texture t = new Texture(device, w, h, 1, usage, format, pool);
                t.level0.LoadBitmap(bmp, colorKey);
                return t;
            }
        }

        /// <summary>Texture read from an image file held in a stream (D3DXCreateTextureFromFileInMemory).</summary>
        public static Texture FromStream(Device device, Stream stream)
        {
            return FromImage(device, stream, -1, -1, Usage.None, Format.Unknown, Pool.Managed, 0);
        }

        /// <summary>Texture read from an image file held in a stream (D3DXCreateTextureFromFileInMemoryEx).</summary>
        public static Texture FromStream(Device device, Stream stream, int sizeBytes, int width, int height, int levelCount,
                                         Usage usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
        {
            Stream s = stream;
            if (sizeBytes > 0)
            {
                byte[] buf = new byte[sizeBytes];
                int n = 0, r;
                while (n < sizeBytes && (r = stream.Read(buf, n, sizeBytes - n)) > 0) n += r;
                s = new MemoryStream(buf, 0, n);
            }
            return FromImage(device, s, width, height, usage, format, pool, colorKey);
        }

        public void Dispose()
        {
            if (level0 != null) level0.Dispose();
            level0 = null;
        }
    }

    /// <summary>Triangle mesh (ID3DXMesh): vertex, index (16-bit unless Use32Bit) and attribute buffers.</summary>
    public class Mesh : IDisposable
    {
        private sealed class Buffer : Resource
        {
            public Buffer(Device device, int size) : base(device, size) { }
            public DataStream Lock() { return LockBytes(0, 0); }
        }

        private Buffer vertices, indices, attributes;

        public int FaceCount { get; private set; }
        public int VertexCount { get; private set; }
        public VertexFormat VertexFormat { get; private set; }
        public MeshFlags CreationOptions { get; private set; }
        public Device Device { get; private set; }

        /// <summary>Bytes of one vertex of the format.</summary>
        public int BytesPerVertex
        {
            get
            {
                int n = 0;
                if ((VertexFormat & VertexFormat.Position) != 0) n += 12;
                if ((VertexFormat & VertexFormat.Normal) != 0) n += 12;
                if ((VertexFormat & VertexFormat.Diffuse) != 0) n += 4;
                if ((VertexFormat & VertexFormat.Specular) != 0) n += 4;
                if ((VertexFormat & VertexFormat.Texture1) != 0) n += 8;
                return n;
            }
        }

        public Mesh(Device device, int faceCount, int vertexCount, MeshFlags options, VertexFormat format)
        {
            if (faceCount <= 0 || vertexCount <= 0) throw new ArgumentException("A mesh needs faces and vertices.");
            Device = device;
            FaceCount = faceCount;
            VertexCount = vertexCount;
            CreationOptions = options;
            VertexFormat = format;
            vertices = new Buffer(device, vertexCount * BytesPerVertex);
            indices = new Buffer(device, faceCount * 3 * ((options & MeshFlags.Use32Bit) != 0 ? 4 : 2));
            attributes = new Buffer(device, faceCount * 4);
        }

        /// <summary>D3DXCreateMeshFVF.</summary>
        public static Mesh CreateMeshFVF(Device device, int faceCount, int vertexCount, MeshFlags options, VertexFormat format)
        {
            return new Mesh(device, faceCount, vertexCount, options, format);
        }

        public DataStream LockVertexBuffer(LockFlags flags) { return vertices.Lock(); }
        public Result UnlockVertexBuffer() { return Result.Ok; }
        public DataStream LockIndexBuffer(LockFlags flags) { return indices.Lock(); }
        public Result UnlockIndexBuffer() { return Result.Ok; }
        public DataStream LockAttributeBuffer(LockFlags flags) { return attributes.Lock(); }
        public Result UnlockAttributeBuffer() { return Result.Ok; }

        /// <summary>Draws the faces of one attribute: this device renders nothing.</summary>
        public Result DrawSubset(int attributeId)
        {
            if (vertices == null) throw new ObjectDisposedException("Mesh");
            return Result.Ok;
        }

        public void Dispose()
        {
            if (vertices != null) vertices.Dispose();
            if (indices != null) indices.Dispose();
            if (attributes != null) attributes.Dispose();
            vertices = indices = attributes = null;
        }
    }
}
