// Stand-in for Unity's rendering and animation, which draw nothing: Camera, textures (a real PNG
// through StbImageWriteSharp), Material, Shader, Sprite, SpriteRenderer, ParticleSystem and an
// Animator that holds bool parameters and the state the host plays.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5, fieldOfView = 60;
        public int pixelWidth = 640, pixelHeight = 360;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f);
        public RenderTexture targetTexture;

        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main { get { return Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }

        /// <summary>Draws nothing: fills the target with the background colour.</summary>
        public void Render()
        {
            if (targetTexture) for (int i = 0; i < targetTexture.pixels.Length; i++) targetTexture.pixels[i] = backgroundColor;
        }
    }

    public class Texture : Object
    {
        public int width { get; }
        public int height { get; }
        internal readonly Color[] pixels;

        protected Texture(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
    }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : base(width, height) { }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            // With no active render texture this throws NullReferenceException, where Unity reads
            // from the screen.
            RenderTexture from = RenderTexture.active;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    pixels[(destY + y) * width + destX + x] = from.pixels[((int)source.y + y) * from.width + (int)source.x + x];
        }

        /// <summary>
        /// Empty body, where Unity uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }

        /// <summary>RGB, top row first (the texture's first row is its bottom).</summary>
        public byte[] EncodeToPNG()
        {
            byte[] rgb = new byte[width * height * 3];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[(height - 1 - y) * width + x];
                    int i = (y * width + x) * 3;
                    rgb[i] = (byte)(Mathf.Clamp(c.r, 0, 1) * 255);
                    rgb[i + 1] = (byte)(Mathf.Clamp(c.g, 0, 1) * 255);
                    rgb[i + 2] = (byte)(Mathf.Clamp(c.b, 0, 1) * 255);
                }
            MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(rgb, width, height, ColorComponents.RedGreenBlue, png);
            return png.ToArray();
        }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader, where Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    /// <summary>Art is a blank placeholder.</summary>
    public class Sprite : Object { }

    public class Renderer : Behaviour
    {
        Material assigned;
        public Material material { get { return assigned ?? (assigned = new Material(Shader.Find("Sprites/Default"))); } set { assigned = value; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        /// <summary>
        /// Only an exact match counts, while Unity also accepts the full path with the layer name
        /// in front.
        /// </summary>
        public bool IsName(string name) { return state == name; }
    }

    /// <summary>The controller asset is scene data: the host plays the states it would reach.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state = "";

        /// <summary>
        /// Any name is stored and an unknown one reads as false, without the warning Unity logs for
        /// a parameter the controller lacks.
        /// </summary>
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
        public void Play(string stateName) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
    }

    public class Animation : Behaviour { }
}
