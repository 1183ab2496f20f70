// Stand-in for the Unity engine's physics, particle, rendering and sound components: not Unity. Physics
// is plain spheres (see Engine); rendering and sound only hold the values the game's scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;

        /// <summary>Changes the velocity by force x (1 - distance / radius) for one fixed step, along the line from the position.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = transform.position - explosionPosition;
            float distance = away.magnitude;
            if (distance < explosionRadius)
            {
                velocity += away.normalized * (explosionForce * (1 - distance / explosionRadius) * Engine.fixedStep);
            }
        }
    }

    /// <summary>Every collider is a sphere of its radius times its object's largest scale.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;

        internal float worldRadius
        {
            get
            {
                Vector3 s = transform.localScale;
                return radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Max(System.Math.Abs(s.y), System.Math.Abs(s.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public enum ParticleSystemTriggerEventType
    {
        Enter
    }

    /// <summary>Sends one particle into its trigger collider each fixed step that the collider lies within the radius.</summary>
    public class ParticleSystem : Component
    {
        public struct Particle
        {
        }

        public Collider triggerCollider;
        public float triggerRadius;
        internal int entered;

        public int GetTriggerParticles(ParticleSystemTriggerEventType type, List<Particle> particles)
        {
            particles.Clear();
            for (int i = 0; i < entered; i++)
            {
                particles.Add(new Particle());
            }
            return entered;
        }

        public void SetTriggerParticles(ParticleSystemTriggerEventType type, List<Particle> particles)
        {
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color = new Color(1, 1, 1);

        public void SetColor(string name, Color value) => colors[name] = value;

        public Color GetColor(string name) => colors.TryGetValue(name, out Color value) ? value : new Color(0, 0, 0, 0);

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class TrailRenderer : Component
    {
        public float startWidth;
    }

    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1
    }

    public class Camera : Component
    {
        public DepthTextureMode depthTextureMode;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
