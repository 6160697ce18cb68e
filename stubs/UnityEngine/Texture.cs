// Part of the stand-in for the Unity engine: textures, materials and shaders (blank: nothing is drawn).
namespace UnityEngine
{
    /// <summary>Pixel formats of a texture (kept only).</summary>
    public enum TextureFormat
    {
        RGBA32 = 4,
        ARGB32 = 5
    }

    /// <summary>Base of textures: a size.</summary>
    public class Texture : Object
    {
        protected int texWidth;
        protected int texHeight;

        public virtual int width
        {
            get { return texWidth; }
            set { texWidth = value; }
        }

        public virtual int height
        {
            get { return texHeight; }
            set { texHeight = value; }
        }
    }

    /// <summary>An image: its size is kept, its pixels are not (nothing is drawn).</summary>
    public class Texture2D : Texture
    {
        public Texture2D() : this(2, 2)
        {
        }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            texWidth = width;
            texHeight = height;
            this.format = format;
        }

        public TextureFormat format { get; private set; }

        /// <summary>Takes the size from PNG or JPEG data; false when the data is neither.</summary>
        public bool LoadImage(byte[] data)
        {
            int w, h;
            if (!ImageSize.TryRead(data, out w, out h))
            {
                return false;
            }
            texWidth = w;
            texHeight = h;
            return true;
        }
    }

    /// <summary>Reads the pixel size from PNG and JPEG headers.</summary>
    internal static class ImageSize
    {
        internal static bool TryRead(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 24)
            {
                return false;
            }
            if (d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47)
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF)
                    {
                        i++;
                        continue;
                    }
                    byte marker = d[i + 1];
                    int len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }

    /// <summary>A shader, known by name only.</summary>
    public sealed class Shader : Object
    {
        /// <summary>The shader of that name (shaders are not compiled here, so any name is found).</summary>
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            return s;
        }
    }

    /// <summary>A material: a shader, a texture and a colour (kept, never drawn).</summary>
    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader == null ? string.Empty : shader.name;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
        }

        public Shader shader { get; set; }

        public Texture mainTexture { get; set; }

        public Color color { get; set; } = Color.white;
    }
}
