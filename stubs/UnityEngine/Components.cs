// Stand-in for Unity (the host, which no registry serves): cameras, physics, animation and sound, with
// only the members that the scripts and the start call. A collider is a sphere round its object, and
// a sound is a printed line: `sound CLIP`, while the listener's volume is above 0.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Ray ViewportPointToRay(Vector3 position)
        {
            float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
            var direction = new Vector3((2 * position.x - 1) * h * Screen.width / Screen.height, (2 * position.y - 1) * h, 1);
            return new Ray(transform.position, transform.rotation * direction);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public class Collider : Component
    {
        public float radius = 1;
    }

    public static class Physics
    {
        // The nearest sphere that the ray enters, on an active object.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (Collider collider in Engine.Live<Collider>())
            {
                Vector3 m = ray.origin - collider.transform.position;
                float b = Vector3.Dot(m, ray.direction), d = b * b - Vector3.Dot(m, m) + collider.radius * collider.radius;
                float distance = d < 0 ? -1 : -b - (float)Math.Sqrt(d);
                if (distance >= 0 && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { collider = collider, point = ray.origin + ray.direction * distance };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public int layer;
        public float speed = 1;
        internal float length, end;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states[name];

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { length = clip.length };

        public void Play(string animation)
        {
            AnimationState state = states[animation];
            state.end = Time.time + state.length / Math.Abs(state.speed);
        }

        public bool isPlaying => states.Values.Any(s => s.end > Time.time);

        public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState state) && state.end > Time.time;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => PlayClipAtPoint(clip, transform.position);

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            if (AudioListener.volume > 0)
                Engine.Print("sound " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // Nothing is rendered: playing particles shows nothing.
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }

    // A renderer shown or hidden prints `NAME on` or `NAME off`, as an object does.
    public class Renderer : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value != isEnabled)
                    Engine.PrintShown(gameObject.name, value);
                isEnabled = value;
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class CharacterController : Component
    {
    }
}
