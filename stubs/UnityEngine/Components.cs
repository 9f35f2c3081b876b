// Stands in for Unity's built-in components: Animation and AnimationState, CharacterController,
// Camera, Light, Renderer (MeshRenderer, SkinnedMeshRenderer) with its Material, AudioSource and
// AudioClip.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationState
    {
        public string name;
        public float speed = 1;
        public WrapMode wrapMode;
        public float length;
        public float time;
        internal bool playing;
    }

    public class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> states = new List<AnimationState>();

        /// <summary>Stand-in only: the scene adds its clips by name and length.</summary>
        public void AddClip(string clipName, float length)
        {
            states.Add(new AnimationState { name = clipName, length = length });
        }

        public AnimationState this[string clipName] => states.FirstOrDefault(s => s.name == clipName);

        public bool IsPlaying(string clipName)
        {
            return this[clipName]?.playing == true;
        }

        /// <summary>Starts the clip from its beginning unless it is already playing, and stops the others.</summary>
        public void CrossFade(string clipName)
        {
            AnimationState state = this[clipName];
            if (state.playing)
                return;
            // Switches at once with no blend, while Unity's CrossFade fades in over 0.3 seconds by
            // default.
            foreach (AnimationState other in states)
                other.playing = false;
            state.time = 0;
            state.playing = true;
            Engine.Print("animation", name + " plays " + clipName);
        }

        public AnimationState PlayQueued(string clipName, QueueMode queue)
        {
            CrossFade(clipName);
            return this[clipName];
        }

        internal void Advance(float deltaTime)
        {
            foreach (AnimationState state in states.Where(s => s.playing))
            {
                state.time += deltaTime * state.speed;
                if (state.time >= state.length)
                {
                    if (state.wrapMode == WrapMode.Once)
                        state.playing = false;
                    else
                        state.time -= state.length;
                }
            }
        }

        public IEnumerator GetEnumerator()
        {
            return states.GetEnumerator();
        }
    }

    public class CharacterController : Component
    {
        public bool isGrounded;

        public void Move(Vector3 motion)
        {
            // Moves by the full motion with no collisions and leaves isGrounded as it was set;
            // Unity's Move stops at colliders and updates isGrounded.
            transform.position += motion;
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Engine.Print("audio", name + " plays " + (clip == null ? "nothing" : clip.name));
        }

        public void Stop()
        {
            Engine.Print("audio", name + " stops " + (clip == null ? "nothing" : clip.name));
        }
    }
}
