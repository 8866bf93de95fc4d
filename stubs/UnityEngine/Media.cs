// Stand-in for the Unity engine: textures (real decode/encode), Sprite, Material, Renderer, Camera, Animator, LODGroup, ParticleSystem, silent audio; blank placeholders for art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        byte[] rgba;

        public Texture2D(int width, int height)
        {
            Resize(width, height);
            Array.Fill(rgba, (byte)255);
        }

        internal static Texture2D Placeholder(string name) => new Texture2D(1, 1) { name = name };

        void Resize(int w, int h)
        {
            width = w;
            height = h;
            rgba = new byte[w * h * 4];
        }

        // Rows are kept bottom-up, as Unity's pixel coordinates start at the lower left.
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            StbImageSharp.ImageResult img;
            try { img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            Resize(img.Width, img.Height);
            int row = width * 4;
            for (int y = 0; y < height; y++) Buffer.BlockCopy(img.Data, (height - 1 - y) * row, rgba, y * row, row);
            return true;
        }

        public byte[] EncodeToJPG(int quality)
        {
            int row = width * 4;
            var top = new byte[rgba.Length];
            for (int y = 0; y < height; y++) Buffer.BlockCopy(rgba, (height - 1 - y) * row, top, y * row, row);
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WriteJpg(top, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms, quality);
            return ms.ToArray();
        }

        public void SetPixel(int x, int y, Color color)
        {
            int i = (Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)) * 4;
            rgba[i] = (byte)(color.r * 255);
            rgba[i + 1] = (byte)(color.g * 255);
            rgba[i + 2] = (byte)(color.b * 255);
            rgba[i + 3] = (byte)(color.a * 255);
        }

        public Color GetPixel(int x, int y)
        {
            // Coordinates outside the texture are always clamped here, while Unity clamps or
            // repeats them according to the texture's wrap mode.
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            int i = (y * width + x) * 4;
            return new Color(rgba[i] / 255f, rgba[i + 1] / 255f, rgba[i + 2] / 255f, rgba[i + 3] / 255f);
        }
    }

    public sealed class Sprite : Object
    {
        /// <summary>
        /// This stub ignores the texture, rect and pivot and returns an empty sprite, while Unity
        /// builds the sprite from that region of the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
        internal static Sprite Placeholder(string name) => new Sprite { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(string name) { this.name = name; }
        public Material(Material source)
        {
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var v) ? v : null;
    }

    public class Renderer : Component
    {
        Material shared;
        [NonSerialized] Material instance;

        public Material sharedMaterial { get => shared; set { shared = value; instance = null; } }
        public Material material
        {
            get
            {
                if (instance == null && shared != null) shared = instance = new Material(shared) { name = shared.name + " (Instance)" };
                return shared;
            }
            set => sharedMaterial = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public sealed class Camera : Behaviour
    {
        public float farClipPlane = 1000f;

        public static Camera main
        {
            get
            {
                foreach (var c in Engine.FindComponents(typeof(Camera)))
                    if (((Camera)c).enabled && c.CompareTag("MainCamera")) return (Camera)c;
                return null;
            }
        }
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly Dictionary<int, int> ints = new Dictionary<int, int>();
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        [NonSerialized] string nextState;
        [NonSerialized] float transitionEnd;

        public float speed = 1f;

        static readonly Dictionary<int, string> names = new Dictionary<int, string>();

        public static int StringToHash(string name)
        {
            uint h = 2166136261;
            foreach (char c in name) h = (h ^ c) * 16777619;
            names[(int)h] = name;
            return (int)h;
        }

        /// <summary>The parameters set so far (a controller's are all that it declares).</summary>
        public AnimatorControllerParameter[] parameters
        {
            get
            {
                // Only int and float parameters are listed, and a value set through SetBool never
                // appears, unlike Unity, which lists every declared parameter, Bool and Trigger
                // included.
                var list = new List<AnimatorControllerParameter>();
                foreach (var id in ints.Keys) list.Add(new AnimatorControllerParameter { name = names[id], type = AnimatorControllerParameterType.Int });
                foreach (var id in floats.Keys) list.Add(new AnimatorControllerParameter { name = names[id], type = AnimatorControllerParameterType.Float });
                return list.ToArray();
            }
        }

        public void SetFloat(string name, float value) => floats[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => floats[id] = value;
        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            float cur = GetFloat(name);
            SetFloat(name, dampTime <= 0 ? value : cur + (value - cur) * Mathf.Clamp01(deltaTime / dampTime));
        }
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => floats.TryGetValue(id, out var v) ? v : 0f;
        public void SetInteger(string name, int value) => ints[StringToHash(name)] = value;
        public int GetInteger(string name) => ints.TryGetValue(StringToHash(name), out var v) ? v : 0;
        public void SetBool(string name, bool value) => bools[StringToHash(name)] = value;

        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            nextState = stateName;
            // This stub treats the duration as seconds, divided by speed when speed is positive;
            // in Unity it is a fraction of the current state's length.
            transitionEnd = Time.time + Mathf.Max(normalizedTransitionDuration, 0.0001f) / (speed > 0 ? speed : 1f);
        }

        // No animation data: the state a CrossFade goes to is a one-second clip while the transition lasts.
        public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex)
        {
            if (nextState == null || Time.time >= transitionEnd) return new AnimatorClipInfo[0];
            return new[] { new AnimatorClipInfo { clip = new AnimationClip { name = nextState, length = 1f } } };
        }
    }

    /// <summary>
    /// Unity's enum also has Bool and Trigger members, which this stub leaves out.
    /// </summary>
    public enum AnimatorControllerParameterType { Float = 1, Int = 3 }

    public class AnimatorControllerParameter
    {
        public string name;
        public AnimatorControllerParameterType type;
    }

    public sealed class LODGroup : Component { }

    public sealed class ParticleSystem : Component
    {
        /// <summary>
        /// This stub's Play does nothing, while Unity starts the particle system emitting.
        /// </summary>
        public void Play() { }
    }

    public sealed class AudioClip : Object
    {
        internal static AudioClip Placeholder(string name) => new AudioClip { name = name };
    }

    // No audio device: nothing is heard.
    /// <summary>Plays nothing: a one-shot sound is logged with its clip and volume.</summary>
    public class AudioSource : Behaviour
    {
        public bool loop;
        public float volume = 1f;
        public void Stop() { }
        public void PlayOneShot(AudioClip clip, float volumeScale) =>
            Console.WriteLine("Sound: " + (clip ? clip.name : "none") + " at " + (volume * volumeScale).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
    }
}
