// Stand-in for Unity's engine API: assets (Sprite, Texture, Texture2D, Material, Shader, Mesh, TextAsset, AudioClip,
// ScriptableObject). Nothing is drawn: they keep their state; Texture2D keeps its pixels.
using System;
using System.Text;

namespace UnityEngine
{
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        internal Texture2D() : this(0, 0) { }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            pixels = (Color[])colors.Clone();
        }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
                Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
            for (int row = 0; row < blockHeight; row++)
                Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
        }

        /// <summary>
        /// Apply does nothing in this stub, unlike Unity, where it uploads the pixels to the GPU;
        /// here SetPixels changes can be read back at once.
        /// </summary>
        public void Apply() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
        }

    }

    public class Shader : Object { }

    public class Material : Object
    {
        readonly System.Collections.Generic.Dictionary<string, object> properties = new System.Collections.Generic.Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; properties = new System.Collections.Generic.Dictionary<string, object>(source.properties); name = source.name; }
        internal Material() { }

        public Shader shader { get; set; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return properties.ContainsKey("_MainTex") ? (Texture)properties["_MainTex"] : null; } set { properties["_MainTex"] = value; } }

        /// <summary>
        /// This is true only for a property set on this material, unlike Unity, which also reports
        /// the properties its shader declares.
        /// </summary>
        public bool HasProperty(string name) { return properties.ContainsKey(name); }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public void SetColor(string name, Color value) { properties[name] = value; }
        Color GetColor(string name) { object v; return properties.TryGetValue(name, out v) && v is Color ? (Color)v : Color.white; }
        public void SetTextureOffset(string name, Vector2 offset) { properties[name + "_ST_offset"] = offset; }
    }

    public sealed class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
        public int vertexCount { get { return vertices.Length; } }

        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;

        public TextAsset() { data = new byte[0]; }
        internal TextAsset(byte[] bytes) { data = bytes; }

        // decoded by its byte order mark (UTF-8 without one), the mark left out
        public string text { get { using (var reader = new System.IO.StreamReader(new System.IO.MemoryStream(data), Encoding.UTF8, true)) return reader.ReadToEnd(); } }
        public byte[] bytes { get { return data; } }
        public override string ToString() { return text; }
    }

    public sealed class AudioClip : Object { }

    public class ScriptableObject : Object { }
}
