// Stand-in of the Unity 4 engine: assets (textures, clips, materials) and the plain components
// (GUIText/GUITexture, renderers, cameras, lights, animation, audio, particles). Nothing is drawn or heard:
// sounds and animations are logged or timed, textures hold real pixels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { RGB24, RGBA32 }
    public enum WrapMode { Loop = 2 }
    public enum QueueMode { CompleteOthers }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format { get; private set; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height; this.format = format;
            pixels = new Color[width * height];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color(1, 1, 1, 1);
        }
        /// <summary>
        /// Out-of-range coordinates are always clamped here, and so is GetPixelBilinear; Unity
        /// clamps or repeats them according to the texture's wrap mode, which is Repeat by default.
        /// </summary>
        public Color GetPixel(int x, int y) { x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1); return pixels[y * width + x]; }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        /// <summary>
        /// The mip level is ignored and every level gives the full-size pixels, unlike Unity, which
        /// returns the smaller array of that mip level.
        /// </summary>
        public Color[] GetPixels(int mip) { return GetPixels(); }
        public void SetPixels(Color[] c) { SetPixels(c, 0); }
        public void SetPixels(Color[] c, int mip) { if (c.Length != pixels.Length) throw new ArgumentException("SetPixels: wrong number of pixels"); pixels = (Color[])c.Clone(); }
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
            float fx = x - x0, fy = y - y0;
            Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx), b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Color.Lerp(a, b, fy);
        }
        /// <summary>
        /// The body is empty because reads use the pixel array directly; in Unity, Apply uploads
        /// the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
        public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
        // Reads what the active render texture shows: the stand-in renders a blank (white) screen.
        public void ReadPixels(Rect r, int dx, int dy)
        {
            for (int y = 0; y < (int)r.height; y++) for (int x = 0; x < (int)r.width; x++) SetPixel(dx + x, dy + y, Color.white);
        }
        public byte[] EncodeToPNG()
        {
            byte[] data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[(height - 1 - y) * width + x];   // PNG rows run top down, Unity's bottom up
                    int o = (y * width + x) * 4;
                    data[o] = B(c.r); data[o + 1] = B(c.g); data[o + 2] = B(c.b); data[o + 3] = B(c.a);
                }
            using (var ms = new MemoryStream())
            {
                new StbImageWriteSharp.ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
                return ms.ToArray();
            }
        }
        static byte B(float f) { return (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255); }
        public bool LoadImage(byte[] bytes)
        {
            StbImageSharp.ImageResult img;
            try { img = StbImageSharp.ImageResult.FromMemory(bytes, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { Resize(8, 8); for (int i = 0; i < 64; i++) pixels[i] = Color.red; return false; }
            Resize(img.Width, img.Height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int o = (y * width + x) * 4;
                    pixels[(height - 1 - y) * width + x] = new Color(img.Data[o] / 255f, img.Data[o + 1] / 255f, img.Data[o + 2] / 255f, img.Data[o + 3] / 255f);
                }
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public struct WebCamDevice { public string name { get; internal set; } }

    // One stand-in camera device giving a plain frame.
    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Stand-in Camera" } }; } }
        public string deviceName;
        public bool isPlaying { get; private set; }
        public WebCamTexture(string device, int w, int h) { deviceName = device; width = w; height = h; name = device; }
        public void Play() { isPlaying = true; Engine.Log("camera on: " + deviceName); }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
        public float length = 1;
        public int samples = 44100, channels = 1, frequency = 44100;
        public bool isReadyToPlay = true;
        internal float[] pcm = new float[0];   // the samples of a downloaded WAV, channels interleaved; a placeholder has none
        public bool GetData(float[] data, int offsetSamples)
        {
            int from = offsetSamples * channels, n = Math.Max(0, Math.Min(data.Length, pcm.Length - from));
            if (n > 0) Array.Copy(pcm, from, data, 0, n);
            return true;
        }
    }

    public class Font : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
    }

    public class Renderer : Component
    {
        Material[] mats = { new Material() };
        /// <summary>
        /// Both getters return the renderer's own stored materials, shared with whatever assigned
        /// them. Unity's material getter gives the renderer its own instance instead, and its
        /// materials getter returns a new array of instances.
        /// </summary>
        public Material material { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material[] materials { get { return mats; } set { mats = value; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public RenderTexture targetTexture;
        public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g == null ? null : g.camera; } }
        // Rendering is not rebuilt: a render leaves the target blank.
        public void Render() { Engine.Log("camera render: " + name); }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = transform.InverseTransformPoint(p);
            float f = Screen.height / 2f / Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) * Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
            // A point less than 0.001 in front of the camera, or behind it, maps to the screen
            // centre here, while Unity still projects it.
            return v.z <= 0.001f ? new Vector3(Screen.width / 2, Screen.height / 2, v.z) : new Vector3(Screen.width / 2 + v.x / v.z * f, Screen.height / 2 + v.y / v.z * f, v.z);
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }
    public class Skybox : Behaviour { public Material material; }
    public class LensFlare : Behaviour { public Color color = Color.white; }
    public class AudioListener : Behaviour { }

    public class AnimationState
    {
        public float speed = 1, time, length = 1;
        public bool enabled;
        public WrapMode wrapMode;
        public int layer;
        internal object MemberwiseCopy() { return MemberwiseClone(); }
    }

    // Clips are blank placeholders of a fixed length: a state is made for any clip name the code asks for.
    // Physics takes a clip that does not loop (an action, not a cycle such as an idle or a walk) to swing the
    // object's kinematic bodies forward at Swing units a second while it plays, and to reach them Reach units
    // forward as it starts (a limb's length at the fighters' scale).
    public class Animation : Behaviour, ITick
    {
        public const float ClipLength = 1f, Swing = 50f, Reach = 10f;
        internal int starts;
        internal AnimationState started;
        internal bool Acting { get { return states.Values.Any(s => s.enabled && !Loops(s)); } }
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        List<string> queue = new List<string>();
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { length = ClipLength };
                return s;
            }
        }
        // An instantiated copy has its own states.
        internal void Copied() { states = states.ToDictionary(p => p.Key, p => (AnimationState)p.Value.MemberwiseCopy()); queue = new List<string>(queue); started = null; }
        public bool Play() { return false; }   // no default clip here
        public bool Play(string name)
        {
            AnimationState s = this[name];
            foreach (AnimationState o in states.Values) if (o != s && o.layer == s.layer) o.enabled = false;
            if (!s.enabled) { starts++; started = s; }
            s.enabled = true;
            if (s.time >= s.length || s.speed < 0 && s.time <= 0) s.time = s.speed < 0 ? s.length : 0;
            return true;
        }
        public void CrossFade(string name) { Play(name); }
        /// <summary>
        /// The fade time is ignored and the clip starts at once, as with Play; Unity blends it in
        /// over that time.
        /// </summary>
        public void CrossFade(string name, float fade) { Play(name); }
        public AnimationState CrossFadeQueued(string name, float fade, QueueMode q)
        {
            if (!isPlaying) Play(name); else queue.Add(name);
            return this[name];
        }
        public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } queue.Clear(); }
        public void Rewind(string name) { this[name].time = 0; }
        internal bool Loops(AnimationState s) { return s.wrapMode == WrapMode.Loop; }
        public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.enabled; }
        public bool isPlaying { get { return states.Values.Any(s => s.enabled); } }

        void ITick.Tick(float dt)
        {
            if (!enabled) return;
            foreach (AnimationState s in states.Values.Where(s => s.enabled).ToList())
            {
                s.time += dt * s.speed;
                if (Loops(s)) { s.time = Mathf.Repeat(s.time, s.length); continue; }
                if (s.time >= s.length || s.time < 0) { s.enabled = false; s.time = 0; }
            }
            if (!isPlaying && queue.Count > 0) { string next = queue[0]; queue.RemoveAt(0); Play(next); }
        }
    }

    // Play calls are logged by clip name.
    public class AudioSource : Behaviour, ITick
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        float left;
        public bool isPlaying { get { return left > 0 || (loop && left == float.MaxValue); } }
        public void Play() { if (clip == null) return; Engine.Log("sound: " + clip.name); left = loop ? float.MaxValue : clip.length; }
        public void PlayOneShot(AudioClip c) { if (c != null) Engine.Log("sound: " + c.name); }
        public void PlayOneShot(AudioClip c, float v) { PlayOneShot(c); }
        public void Stop() { left = 0; }
        void ITick.Tick(float dt) { if (left > 0 && left != float.MaxValue) left -= dt; }
        /// <summary>
        /// The source plays whenever a clip is set because there is no playOnAwake switch here,
        /// unlike Unity, which starts a source on awake only when playOnAwake is on.
        /// </summary>
        internal void Awoken() { if (clip != null) Play(); }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    // GUI elements: their screen rect comes from the transform (viewport position) and the pixel inset.
    public class GUIElement : Behaviour
    {
        public virtual Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            return new Rect(p.x * Screen.width - s.x * Screen.width / 2, p.y * Screen.height - s.y * Screen.height / 2, s.x * Screen.width, s.y * Screen.height);
        }
        public bool HitTest(Vector3 p) { return enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(p); }
    }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
        public override Rect GetScreenRect()
        {
            Rect b = base.GetScreenRect();
            return new Rect(b.x + pixelInset.x, b.y + pixelInset.y, b.width + pixelInset.width, b.height + pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
        public TextAnchor anchor;
        public TextAlignment alignment;
        // The text's box: about half an em a character, anchored at the element's position.
        public override Rect GetScreenRect()
        {
            int size = fontSize > 0 ? fontSize : 16;
            string[] lines = (text ?? "").Split('\n');
            float w = Math.Max(size, lines.Max(l => l.Length) * size * 0.6f), h = lines.Length * size * 1.2f;
            Vector3 p = transform.position;
            float x = p.x * Screen.width + pixelOffset.x, y = p.y * Screen.height + pixelOffset.y;
            int col = (int)anchor % 3, row = (int)anchor / 3;
            return new Rect(x - w * col / 2, y - h + h * row / 2, w, h);
        }
    }
}
