// Stand-in for Managed DirectX (Microsoft.DirectX, Microsoft.DirectX.Direct3D), a renderer that
// can't be had here. Only the members the forms call. It draws nothing; a texture knows its size
// (read from a .dds header or any picture System.Drawing reads), and the back buffer is a blank
// image of the size set in PresentParameters, so GetBackBuffer + SurfaceLoader.Save write a real
// image file of that size.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Microsoft.DirectX
{
    public struct Vector3
    {
        public static readonly Vector3 Empty = new Vector3();
        public float X, Y, Z;
        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
    }

    public struct Matrix
    {
        public float M11, M22, M33;
        public static Matrix Scaling(float x, float y, float z) { return new Matrix { M11 = x, M22 = y, M33 = z }; }
    }
}

namespace Microsoft.DirectX.Direct3D
{
    public enum SwapEffect { Discard }
    public enum MultiSampleType { None }
    public enum DeviceType { Hardware }
    public enum CreateFlags { HardwareVertexProcessing }
    public enum TextureAddress { Clamp }
    public enum TextureFilter { None, Point, Linear }
    public enum ClearFlags { Target }
    public enum SpriteFlags { AlphaBlend }
    public enum Usage { None }
    public enum Format { Unknown }
    public enum Pool { Default }
    public enum Filter { None, Linear }
    public enum BackBufferType { Mono }
    public enum ImageFileFormat { Jpg }

    public class DeviceLostException : Exception { }
    public class DeviceNotResetException : Exception { }
    public class InvalidDataException : Exception
    {
        public InvalidDataException(string message) : base(message) { }
    }

    public class PresentParameters
    {
        public int BackBufferCount;
        public SwapEffect SwapEffect;
        public int BackBufferWidth;
        public int BackBufferHeight;
        public MultiSampleType MultiSample;
        public bool Windowed;
    }

    public class RenderStates
    {
        public bool Lighting;
    }

    public class Sampler
    {
        public TextureAddress AddressU, AddressV;
        public TextureFilter MagFilter, MinFilter, MipFilter;
        public float MipMapLevelOfDetailBias;
        public int MaxMipLevel;
    }

    public class SamplerStates
    {
        /// <summary>
        /// This stub has only four samplers, so an index of 4 or more throws. Direct3D 9 devices
        /// expose sixteen sampler stages.
        /// </summary>
        readonly Sampler[] samplers = { new Sampler(), new Sampler(), new Sampler(), new Sampler() };
        public Sampler this[int index] { get { return samplers[index]; } }
    }

    public class Device : IDisposable
    {
        PresentParameters present;
        public RenderStates RenderState = new RenderStates();
        public SamplerStates SamplerState = new SamplerStates();

        public Device(int adapter, DeviceType type, IntPtr window, CreateFlags flags, PresentParameters pp) { present = pp; }
        public void Reset(PresentParameters pp) { present = pp; }
        public void Clear(ClearFlags flags, Color color, float z, int stencil) { }
        public void BeginScene() { }
        public void EndScene() { }
        public void Present() { }
        public Surface GetBackBuffer(int swapChain, int backBuffer, BackBufferType type)
        {
            return new Surface(new Bitmap(Math.Max(1, present.BackBufferWidth), Math.Max(1, present.BackBufferHeight)));
        }
        public void Dispose() { }
    }

    public struct SurfaceDescription
    {
        public int Width;
        public int Height;
    }

    public class Surface
    {
        internal readonly Bitmap Image;
        internal Surface(Bitmap image) { Image = image; }
    }

    public static class SurfaceLoader
    {
        /// <summary>
        /// The format argument is ignored and a JPEG is always written. Managed DirectX writes the
        /// format asked for.
        /// </summary>
        public static void Save(string destFile, ImageFileFormat format, Surface surface)
        {
            using (Stream file = File.Create(destFile))
                surface.Image.Save(file, ImageFormat.Jpeg);
        }
    }

    public class Texture : IDisposable
    {
        readonly SurfaceDescription description;
        internal Texture(int width, int height) { description = new SurfaceDescription { Width = width, Height = height }; }
        /// <summary>
        /// Every level reports the full size here. In Direct3D, each mip level below the top is
        /// half the size of the one above.
        /// </summary>
        public SurfaceDescription GetLevelDescription(int level) { return description; }
        public void Dispose() { }
    }

    public class Sprite : IDisposable
    {
        public Matrix Transform;
        public Sprite(Device device) { }
        public void Begin(SpriteFlags flags) { }
        public void Draw(Texture texture, Rectangle source, Vector3 center, Vector3 position, Color color) { }
        public void End() { }
        public void Dispose() { }
    }

    public static class TextureLoader
    {
        public static Texture FromFile(Device device, string srcFile, int width, int height, int mipLevels, Usage usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
        {
            using (Stream file = File.OpenRead(srcFile))
                return FromStream(device, file, width, height, mipLevels, usage, format, pool, filter, mipFilter, colorKey);
        }

        /// <summary>
        /// This stub ignores width, height and the other options, and the texture always takes the
        /// file's own size. D3DX resizes to a width or height that is given explicitly.
        /// </summary>
        public static Texture FromStream(Device device, Stream stream, int width, int height, int mipLevels, Usage usage, Format format, Pool pool, Filter filter, Filter mipFilter, int colorKey)
        {
            MemoryStream data = new MemoryStream();
            stream.CopyTo(data);
            byte[] bytes = data.ToArray();
            // DDS: "DDS " then the header; its height and width stand at offsets 12 and 16.
            if (bytes.Length >= 20 && bytes[0] == 'D' && bytes[1] == 'D' && bytes[2] == 'S' && bytes[3] == ' ')
                return new Texture(BitConverter.ToInt32(bytes, 16), BitConverter.ToInt32(bytes, 12));
            try
            {
                data.Position = 0;
                using (Bitmap picture = new Bitmap(data))
                    return new Texture(picture.Width, picture.Height);
            }
            catch (ArgumentException)
            {
                throw new InvalidDataException("not a texture");
            }
        }
    }
}
