// A stand-in for the Unity engine: colliders, renderers, audio, animation and GUI text.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal abstract void Box(out Vector3 min, out Vector3 max);

        internal bool Overlaps(Collider other)
        {
            Box(out Vector3 a0, out Vector3 a1);
            other.Box(out Vector3 b0, out Vector3 b1);
            return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
        }
    }

    /// <summary>An axis-aligned box at position + center; rotation and scale are ignored.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override void Box(out Vector3 min, out Vector3 max)
        {
            min = transform.position + center - size / 2;
            max = min + size;
        }
    }

    /// <summary>A 1 x 2 x 1 box standing on its position; the plane y = 0 is the ground.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        /// <summary>
        /// This one moves straight by motion and only clamps to y = 0. Unity's
        /// CharacterController.Move also stops at other colliders and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0f;
            if (isGrounded) p.y = 0f;
            transform.position = p;
        }

        internal override void Box(out Vector3 min, out Vector3 max)
        {
            min = transform.position - new Vector3(0.5f, 0f, 0.5f);
            max = transform.position + new Vector3(0.5f, 2f, 0.5f);
        }
    }

    public class Texture2D : Object { }

    public class Material : Object
    {
        public Texture2D mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public bool enabled = true;

        internal override Component Clone()
        {
            Renderer copy = (Renderer)base.Clone();
            copy.material = new Material { mainTexture = material.mainTexture };
            return copy;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>
        /// Keeps only the name and a length of lengthSamples / frequency. Unlike Unity's clip, it
        /// ignores channels and stream and holds no sample data.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    /// <summary>Plays in real time, 1/60 s a frame whatever the time scale.</summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        float time;

        public void Play()
        {
            time = 0f;
            isPlaying = clip != null;
        }

        public void Stop() => isPlaying = false;

        internal void Advance(float seconds)
        {
            if (!isPlaying) return;
            time += seconds;
            if (clip == null) isPlaying = false;
            else if (time >= clip.length)
            {
                if (loop) time -= clip.length;
                else isPlaying = false;
            }
        }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        public float speed = 1f;
        public bool enabled;
        public float time;
    }

    /// <summary>Runs in scaled time; Once and Default states stop at the clip's length.</summary>
    public class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };

        /// <summary>Stops the other states; a state already playing is not rewound.</summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.Log($"The animation state {animation} could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState other in states.Values)
                if (other != state) Halt(other);
            state.enabled = true;
            return true;
        }

        /// <summary>
        /// Switches at once with no blend, where Unity's CrossFade fades over 0.3 s by default.
        /// </summary>
        public void CrossFade(string animation) => Play(animation);

        public void Stop()
        {
            foreach (AnimationState state in states.Values) Halt(state);
        }

        public void Stop(string name)
        {
            if (this[name] != null) Halt(this[name]);
        }

        public bool IsPlaying(string name) => this[name]?.enabled == true;
        public bool isPlaying => states.Values.Any(s => s.enabled);

        static void Halt(AnimationState state)
        {
            state.enabled = false;
            state.time = 0f;
        }

        internal void Advance(float seconds)
        {
            foreach (AnimationState state in states.Values.Where(s => s.enabled))
            {
                state.time += seconds * state.speed;
                if (state.wrapMode != WrapMode.Loop && state.time >= state.clip.length) Halt(state);
            }
        }

        internal override Component Clone()
        {
            Animation copy = (Animation)base.Clone();
            copy.states = states.ToDictionary(s => s.Key, s => new AnimationState
            {
                clip = s.Value.clip, wrapMode = s.Value.wrapMode, speed = s.Value.speed, enabled = s.Value.enabled, time = s.Value.time
            });
            return copy;
        }
    }

    public class GUIText : Component
    {
        public string text;
    }
}
