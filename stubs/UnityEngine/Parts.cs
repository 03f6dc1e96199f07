// Stand-in for the Unity engine, written from the scripts' calls: parts that keep what they are told.
// Nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine {
    public class Animator : Behaviour {
        public float speed = 1;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) => parameters[name] = value;
        /// <summary>
        /// An unset name reads as false here with no warning, unlike Unity, which logs that the
        /// parameter does not exist.
        /// </summary>
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
    }

    public class AudioClip : Object {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        // Every clip it was told to play, for the host to read.
        public List<AudioClip> played { get; } = new List<AudioClip>();
        public void Play() { isPlaying = true; played.Add(clip); }
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour {
        public float orthographicSize = 5, aspect = 16f / 9;
    }

    public class ParticleSystem : Component {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Sprite : Object {
        internal Vector2 size;
        public Sprite(string name, float width, float height) { this.name = name; size = new Vector2(width, height); }
    }

    public class Renderer : Behaviour {
        internal bool seen;
        internal virtual Vector2 Size => Vector2.zero;
        public Bounds bounds {
            get {
                Vector3 s = transform.lossyScale;
                // The box is the sprite's size times the world scale, centred on the position, and
                // it ignores rotation, unlike Unity, whose renderer bounds grow to enclose a
                // turned sprite.
                return new Bounds(transform.position, new Vector3(Size.x * System.Math.Abs(s.x), Size.y * System.Math.Abs(s.y)));
            }
        }
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = Color.white;
        internal override Vector2 Size => sprite == null ? Vector2.zero : sprite.size;
    }
}
