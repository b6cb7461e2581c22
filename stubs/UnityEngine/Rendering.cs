// Stand-in for the Unity engine's camera, renderers, textures, sound and animation (UnityEngine.Camera,
// Renderer, SpriteRenderer, LineRenderer, Material, Sprite, Texture, Texture2D, AudioClip,
// AudioSource, Animator, ParticleSystem). Nothing is drawn or heard: each keeps its state, textures
// keep real pixels and encode real PNGs.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An orthographic camera: conversions from its position, orthographicSize and the screen's aspect.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public static Camera main =>
            GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
        /// <summary>
        /// All conversions use orthographic math even when orthographic is false, unlike Unity,
        /// which projects in perspective then.
        /// </summary>
        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3((position.x - p.x) / HalfWidth * Screen.width / 2 + Screen.width / 2f,
                (position.y - p.y) / orthographicSize * Screen.height / 2 + Screen.height / 2f, position.z - p.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x * 2 - 1) * HalfWidth, p.y + (position.y * 2 - 1) * orthographicSize, p.z + position.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public Material sharedMaterial = new Material();
        Material own;
        public Material material
        {
            get => own ?? (own = new Material(sharedMaterial));
            set { own = value; sharedMaterial = value; }
        }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 size = sprite ? sprite.bounds.size : Vector3.zero;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position)
        {
            if (index >= positions.Length) Array.Resize(ref positions, index + 1);
            positions[index] = position;
        }
    }

    public class Material : Object
    {
        public int renderQueue = 2000;
        public Material() { name = "Default-Material"; }
        public Material(Material source) { name = source?.name; renderQueue = source?.renderQueue ?? 2000; }
    }

    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
    }

    public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }

    /// <summary>A texture with real pixels, row 0 at the bottom as in Unity.</summary>
    public class Texture2D : Texture
    {
        readonly int w, h;
        public Color[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            w = width; h = height;
            pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
        }
        Texture2D() : this(4, 4) { }
        public override int width => w;
        public override int height => h;

        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, h - 1) * w + Math.Clamp(x, 0, w - 1)];
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
            return block;
        }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public void Apply() { }
        /// <summary>Nothing is drawn, so the screen reads blank.</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int j = 0; j < (int)source.height; j++)
                for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.clear);
        }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = h - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < w; x++)
                {
                    Color c = pixels[y * w + x];
                    foreach (float v in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Math.Round(Mathf.Clamp01(v) * 255));
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            WriteInt(header, w); WriteInt(header, h);
            header.Write(new byte[] { 8, 6, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void WriteInt(Stream s, int v) => s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
        static void Chunk(Stream s, string type, byte[] data)
        {
            WriteInt(s, data.Length);
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            WriteInt(s, (int)~crc);
        }
    }

    /// <summary>A sprite covers its whole texture, 100 pixels a unit.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Bounds bounds => new Bounds(Vector3.zero, new Vector3(texture.width / 100f, texture.height / 100f, 0));
        /// <summary>
        /// The rect and pivot are ignored, so the sprite always spans its whole texture centred on
        /// its position, unlike Unity, which cuts the rect and places the pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public float time;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing plays or advances time, so isPlaying stays true until Pause or Stop, even with
        /// no clip, unlike Unity, where it turns false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; time = 0; }
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) { state = stateName; }
        public void StopPlayback() { }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }
}
