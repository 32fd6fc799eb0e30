// Engine stand-in: textures, sprites, sound, animators, camera and 2D physics.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32 }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        internal Texture2D(byte[] png, string name) { this.name = name; LoadImage(png); }

        /// <summary>
        /// SetPixel and Apply store nothing, unlike Unity, which keeps the pixel data.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { }
        public void Apply() { }
        /// <summary>Takes the size from the PNG header; anything else is refused, as Unity does.</summary>
        public bool LoadImage(byte[] data)
        {
            // Only the PNG signature passes this check, so JPG data returns false even though
            // Unity's LoadImage reads JPG too, and no pixels are kept.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>World size at Unity's default 100 pixels per unit.</summary>
        public Bounds bounds { get { return new Bounds { min = new Vector3(-rect.width / 200, -rect.height / 200), max = new Vector3(rect.width / 200, rect.height / 200) }; } }
        /// <summary>
        /// The pivot is ignored, so the bounds are always centred on the object; Unity's sprite
        /// bounds move with the pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip lasts 1 second unless the host sets its length; Unity takes the length from
        /// the audio data.
        /// </summary>
        public float length { get; internal set; } = 1;
    }

    public class AudioSource : Behaviour
    {
        float started = -1;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get { return clip != null && started >= 0 && (loop || Time.time < started + clip.length); } }
        public void Play() { started = Time.time; Engine.Print("sound: " + clip?.name + (loop ? " (loop)" : "")); }
        public void Stop() { started = -1; }
    }

    /// <summary>Plays one clip for a fixed game time whenever it is started, then sends its animation event.</summary>
    public class Animator : Behaviour
    {
        float elapsed;
        bool playing, wasOn;
        public float length = 0.5f;
        public string eventName, eventArg;

        public float playbackTime { get { return elapsed; } set { elapsed = value; playing = true; } }
        public void StopPlayback() { playing = false; }

        internal void Step(float dt)
        {
            bool on = enabled && gameObject.activeInHierarchy;
            if (on && !wasOn) { elapsed = 0; playing = true; }
            wasOn = on;
            if (!on || !playing) return;
            elapsed += dt;
            if (elapsed < length) return;
            playing = false;
            if (eventName != null) Engine.SendMessage(gameObject, eventName, eventArg);
            wasOn = enabled && gameObject.activeInHierarchy;
        }
    }

    public class ParticleEmitter : Component { }

    public class RectTransform : Component
    {
        public Rect rect { get; set; }
        public Vector3 position { get { return transform.position; } }
        public Vector3 lossyScale { get { return transform.lossyScale; } }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public Color backgroundColor { get; set; }
        public static Camera main
        {
            // Unlike Unity, this does not check that the camera component is enabled, only that
            // its object is active and tagged.
            get { return Engine.Live().Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z);
        }
    }

    /// <summary>A box collider: the host gives its size in world units, scaled with the object.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var p = transform.position;
                // Rotation and collider offset are ignored, so the box always lines up with the
                // world axes.
                float w = size.x * s.x / 2, h = size.y * s.y / 2;
                return new Bounds { min = new Vector3(p.x - w, p.y - h), max = new Vector3(p.x + w, p.y + h) };
            }
        }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapPointAll(Vector2 point)
        {
            return Engine.Live().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>())
                .Where(c => c.enabled && c.bounds.Contains(point)).ToArray();
        }
    }
}
