// Stand-in for the game engine's parts (UnityEngine): physics, sound, animation, cameras, only the members
// that the game's scripts call. Nothing is rendered or played: each part keeps what was asked and reports it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A sphere of a radius at its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode)
        {
            // Velocity is only stored and never moves the object, unlike Unity, where the physics
            // step moves a non-kinematic body by its velocity.
            if (!isKinematic && mode == ForceMode.Impulse) velocity += force;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        internal float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Live() =>
            Engine.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();

        /// <summary>The nearest collider along the ray, with no range limit; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            var d = direction.normalized;
            foreach (var c in Live())
            {
                var oc = origin - c.transform.position;
                float b = Vector3.Dot(oc, d), outside = Vector3.Dot(oc, oc) - c.radius * c.radius, disc = b * b - outside;
                if (outside <= 0 || disc < 0) continue;
                float t = -b - MathF.Sqrt(disc);
                if (t >= 0 && (hitInfo.collider == null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { point = origin + d * t, distance = t, collider = c };
            }
            return hitInfo.collider != null;
        }

        /// <summary>One physics step: trigger messages to the scripts of both touching objects.</summary>
        internal static void Step()
        {
            // Any two overlapping colliders get trigger messages, unlike Unity, which needs one of
            // them marked as a trigger and a Rigidbody on one side.
            var live = Live();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    var pair = (live[i], live[j]);
                    if (Vector3.Distance(live[i].transform.position, live[j].transform.position) >= live[i].radius + live[j].radius) continue;
                    now.Add(pair);
                    if (!touching.Contains(pair)) Tell(pair, "OnTriggerEnter");
                    Tell(pair, "OnTriggerStay");
                }
            foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2)) Tell(pair, "OnTriggerExit");
            touching = now;
        }

        static void Tell((Collider a, Collider b) pair, string message)
        {
            foreach (var s in pair.a.gameObject.Scripts().ToList()) s.Send(message, pair.b);
            foreach (var s in pair.b.gameObject.Scripts().ToList()) s.Send(message, pair.a);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public AudioClip clip;

        public void Play() => PlayOneShot(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => new AudioSource().PlayOneShot(clip);

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute && AudioListener.volume > 0 && !AudioListener.pause) Engine.Report("sound " + clip);
        }
    }

    public class AudioListener : Behaviour
    {
        internal static float level = 1;
        public static bool pause;

        public static float volume
        {
            get => level;
            set { if (level != value) Engine.Report("listener volume " + value); level = value; }
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;

        public bool Play() => Play("default");

        public bool Play(string animation)
        {
            isPlaying = true;
            Engine.Report($"animation {animation} on {gameObject.name}");
            return true;
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() => Engine.Report("particles " + gameObject.name);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class RectTransform
    {
        public Vector2 sizeDelta;
    }
}
