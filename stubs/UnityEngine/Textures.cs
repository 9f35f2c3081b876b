// Stands in for Unity's textures and the camera: Texture, Texture2D (PNG through StbImageWriteSharp),
// WebCamTexture and WebCamDevice (one rear camera whose picture is the WEBCAM_IMAGE file or a blank
// grey frame), GUITexture, GUI.DrawTexture and WWW (http, https and file: URLs, decoded with
// StbImageSharp).
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
    }

    public class Texture2D : Texture
    {
        int w, h;
        internal Color[] pixels;

        public Texture2D(int width, int height)
        {
            Resize(width, height);
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
        {
        }

        public override int width => w;
        public override int height => h;

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != pixels.Length)
                throw new ArgumentException("SetPixels: " + colors.Length + " colours for " + w + " x " + h + " pixels");
            pixels = (Color[])colors.Clone();
        }

        public bool Resize(int width, int height)
        {
            w = width;
            h = height;
            pixels = new Color[w * h];
            return true;
        }

        /// <summary>
        /// Does nothing here; in Unity, Apply uploads the pixels set on the CPU to the GPU copy of
        /// the texture.
        /// </summary>
        public void Apply()
        {
        }

        /// <summary>The screen is blank, so the part read turns black.</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            // Only the destination corner is used: source.x, source.y and recalculateMipMaps are
            // ignored, whereas Unity copies that rectangle of the active render target.
            for (int y = destY; y < Math.Min(h, destY + (int)source.height); y++)
                for (int x = destX; x < Math.Min(w, destX + (int)source.width); x++)
                    pixels[y * w + x] = Color.black;
        }

        public byte[] EncodeToPNG()
        {
            byte[] data = pixels.SelectMany(c => new[] { Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a) }).ToArray();
            MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(data, w, h, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, png);
            return png.ToArray();
        }

        static byte Byte(float v)
        {
            return (byte)Math.Round(Math.Clamp(v, 0, 1) * 255);
        }

        internal static Texture2D Decode(byte[] data)
        {
            ImageResult image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            Texture2D t = new Texture2D(image.Width, image.Height);
            t.pixels = Enumerable.Range(0, image.Width * image.Height)
                .Select(i => new Color(image.Data[4 * i] / 255f, image.Data[4 * i + 1] / 255f, image.Data[4 * i + 2] / 255f, image.Data[4 * i + 3] / 255f))
                .ToArray();
            return t;
        }
    }

    public struct WebCamDevice
    {
        public string name;
        public bool isFrontFacing;
    }

    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices => new[] { new WebCamDevice { name = "Back Camera", isFrontFacing = false } };

        public string deviceName = "";
        readonly int requestedWidth = 640, requestedHeight = 480;
        Texture2D picture;

        public WebCamTexture()
        {
        }

        public WebCamTexture(string deviceName)
        {
            this.deviceName = deviceName;
        }

        /// <summary>
        /// requestedFPS is ignored here, while Unity passes it to the device as the frame rate
        /// asked for.
        /// </summary>
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
        {
            this.deviceName = deviceName;
            this.requestedWidth = requestedWidth;
            this.requestedHeight = requestedHeight;
        }

        /// <summary>The picture in the WEBCAM_IMAGE file, or null when the setting is not set.</summary>
        Texture2D Picture()
        {
            string path = Environment.GetEnvironmentVariable("WEBCAM_IMAGE");
            if (picture == null && !string.IsNullOrEmpty(path))
                picture = Texture2D.Decode(File.ReadAllBytes(path));
            return picture;
        }

        public override int width => Picture()?.width ?? requestedWidth;
        public override int height => Picture()?.height ?? requestedHeight;

        public void Play()
        {
            Engine.Print("camera", deviceName + " plays " + width + "x" + height);
        }

        public Color[] GetPixels()
        {
            Texture2D p = Picture();
            if (p != null)
                return (Color[])p.pixels.Clone();
            return Enumerable.Repeat(new Color(0.5f, 0.5f, 0.5f, 1), width * height).ToArray();
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public static class GUI
    {
        internal static string last;

        /// <summary>Prints what is drawn when it changes.</summary>
        public static void DrawTexture(Rect position, Texture image)
        {
            string line = "draws " + image.name + " at " + position;
            if (line != last)
                Engine.Print("gui", line);
            last = line;
        }
    }

    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url;
        readonly byte[] bytes;
        public string error { get; }

        /// <summary>Fetches at once.</summary>
        public WWW(string url)
        {
            this.url = url;
            try
            {
                Uri uri = new Uri(url);
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : http.GetByteArrayAsync(uri).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        /// <summary>
        /// Always true here, because the constructor blocks until the fetch ends; Unity's WWW
        /// downloads in the background and reports false until then.
        /// </summary>
        public bool isDone => true;

        /// <summary>Null when the fetch or the decoding failed, with the reason printed.</summary>
        public Texture2D texture
        {
            get
            {
                try
                {
                    if (bytes == null)
                        throw new IOException(error);
                    Texture2D t = Texture2D.Decode(bytes);
                    t.name = Path.GetFileName(new Uri(url).LocalPath);
                    return t;
                }
                catch (Exception e)
                {
                    Engine.Print("error", "WWW " + url + ": " + e.Message);
                    return null;
                }
            }
        }
    }
}
