// Stand-in for the Unity engine: the physics, sound, picture and application parts that the scripts use.
// There is no physics engine: contacts come from Engine.Touch and Engine.Part, and bodies move by their velocity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float rotation;

        /// <summary>
        /// Adds force times deltaTime to velocity with no mass, while Unity's default force mode
        /// divides by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            // Only box colliders are tested here, whereas Unity casts against every kind of 2D
            // collider.
            foreach (var box in Engine.All<BoxCollider2D>())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                Vector2 centre = box.transform.position;
                float near = 0, far = distance;
                for (int i = 0; i < 2; i++)
                {
                    float low = centre[i] - box.size[i] / 2, high = centre[i] + box.size[i] / 2;
                    if (direction[i] == 0)
                    {
                        if (origin[i] < low || origin[i] > high) far = -1;
                        continue;
                    }
                    float a = (low - origin[i]) / direction[i], b = (high - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near <= far)
                {
                    distance = near;
                    hit.collider = box;
                }
            }
            return hit;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();

        public void SetTrigger(string name) => m_Parameters[name] = true;

        public void SetBool(string name, bool value) => m_Parameters[name] = value;

        public bool GetBool(string name) => m_Parameters.TryGetValue(name, out var value) && value is bool b && b;

        public void SetFloat(string name, float value) => m_Parameters[name] = value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public bool isPlaying { get; private set; }
        public List<AudioClip> played { get; } = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
            Debug.Log(name + ": Play");
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log(name + ": Stop");
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            isPlaying = true;
            played.Add(clip);
            Debug.Log(name + ": PlayOneShot " + clip.name + " at " + volumeScale);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// Returns the screen position unchanged, while Unity maps screen pixels into world space
        /// through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>
        /// Draws nothing, unlike Unity, which shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public int order { get; set; }
    }
}
