// Stand-in for the Unity engine (not Unity's code): the built-in components and assets that the scripts use.
// Nothing is rendered or played: sounds are printed, and the screen is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using BigGustave;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => Host.all.Where(g => g.Live && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        [NonSerialized] readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        /// <summary>
        /// Any name is stored, and a name never set reads false with no warning; Unity logs a
        /// warning for a parameter the controller does not define.
        /// </summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public override string ToString() => $"enabled={enabled} speed={speed} " + string.Join(" ", bools.Select(b => b.Key + "=" + b.Value));
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine($"[sound] {name} plays {clip?.name}");
    }

    public class AudioClip : Object { }

    public class AnimationClip : Object { }

    public class Sprite : Object { }

    public class Texture : Object { }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        readonly int width, height;
        readonly PngBuilder pixels;

        // A new texture starts white.
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = PngBuilder.Create(width, height, false);
            Fill(0, 0, width, height, 255);
        }

        // The screen is blank (black): no renderer draws on it.
        public void ReadPixels(Rect source, int destX, int destY) => Fill(destX, destY, (int)source.width, (int)source.height, 0);

        /// <summary>
        /// Empty here: the pixels live only in the PNG builder, while Unity's Apply uploads them to
        /// the graphics card.
        /// </summary>
        public void Apply() { }

        public byte[] EncodeToPNG() => pixels.Save(null);

        // Texture rows count from the bottom, PNG rows from the top.
        void Fill(int x0, int y0, int w, int h, byte shade)
        {
            for (int y = y0; y < Math.Min(y0 + h, height); y++)
                for (int x = x0; x < Math.Min(x0 + w, width); x++)
                    pixels.SetPixel(shade, shade, shade, x, height - 1 - y);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public sealed class WaitForEndOfFrame { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
