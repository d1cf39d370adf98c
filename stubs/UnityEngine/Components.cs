// Stand-in for the Unity engine: not the engine. The built-in components the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Impulse }

    /// <summary>Moves its object by velocity each frame; there is no gravity or collision.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        float angle;

        /// <summary>Degrees about z; setting it turns the object.</summary>
        public float rotation
        {
            get => angle;
            set
            {
                angle = value;
                transform.rotation = Quaternion.Euler(0, 0, value);
            }
        }

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * (1 / mass);
    }

    /// <summary>Marks an object that takes part in triggers; the host plays contacts with Engine.Touch.</summary>
    public class Collider2D : Component
    {
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9;

        public static Camera main => Engine.objects.Where(o => o.live && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>Orthographic: viewport (0,0) is the bottom left of the view, (1,1) the top right.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3(
                centre.x + (position.x - 0.5f) * 2 * orthographicSize * aspect,
                centre.y + (position.y - 0.5f) * 2 * orthographicSize,
                centre.z + position.z);
        }
    }

    /// <summary>Keeps parameter values only; triggers and bools share one table keyed by hash.</summary>
    public class Animator : Component
    {
        readonly Dictionary<int, bool> parameters = new Dictionary<int, bool>();

        public static int StringToHash(string name) => name.GetHashCode();

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void SetTrigger(int id) => parameters[id] = true;

        public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));

        public void ResetTrigger(int id) => parameters[id] = false;

        public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;

        public bool GetBool(string name) => parameters.TryGetValue(StringToHash(name), out var value) && value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
    }
}
