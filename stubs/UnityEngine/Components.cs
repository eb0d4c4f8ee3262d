// Stand-in for the Unity engine (no rendering, no sound, no physics motion): the components that
// the scripts look up. They hold their state and draw, play or move nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// How an object would be drawn.
    /// </summary>
    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);

        public bool flipX;

        public bool flipY;
    }

    /// <summary>
    /// The animation parameters that the scripts set.
    /// </summary>
    public class Animator : Component
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.GetValueOrDefault(name);
        }
    }

    /// <summary>
    /// A sound that plays, silently, for its clip's length in game time.
    /// </summary>
    public class AudioSource : Component
    {
        /// <summary>
        /// Length of the clip in seconds.
        /// </summary>
        public float length = 1f;

        private float playedAt = float.NegativeInfinity;

        public bool isPlaying => Time.time - playedAt < length;

        public void Play()
        {
            playedAt = Time.time;
        }
    }

    /// <summary>
    /// The listener's master volume.
    /// </summary>
    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public enum ForceMode2D
    {
        Impulse
    }

    /// <summary>
    /// A body's velocity and gravity. Nothing integrates them: bodies move only where scripts move
    /// them.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public float gravityScale = 1f;

        public Vector2 position => transform.position;

        /// <summary>
        /// An impulse adds the force to the velocity, for a mass of 1.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force;
        }
    }

    /// <summary>
    /// A collider, taken as an axis-aligned box around its object's position plus offset.
    /// </summary>
    public abstract class Collider2D : Component
    {
        public Vector2 offset;

        internal abstract Vector2 HalfSize { get; }

        internal Vector2 Center => transform.position + (Vector3)offset;

        /// <summary>
        /// How far the point lies outside this box on each axis (0 inside it).
        /// </summary>
        internal Vector2 Gap(Vector2 point)
        {
            return new Vector2(Math.Max(Math.Abs(point.x - Center.x) - HalfSize.x, 0), Math.Max(Math.Abs(point.y - Center.y) - HalfSize.y, 0));
        }

        internal bool Overlaps(Collider2D other)
        {
            return Math.Abs(Center.x - other.Center.x) < HalfSize.x + other.HalfSize.x
                && Math.Abs(Center.y - other.Center.y) < HalfSize.y + other.HalfSize.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 HalfSize => size * 0.5f;
    }

    /// <summary>
    /// A circle, taken as its square.
    /// </summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 HalfSize => new Vector2(radius, radius);
    }

    public static class Physics2D
    {
        /// <summary>
        /// The colliders of active objects whose box comes within radius of the point.
        /// </summary>
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return Object.FindObjectsOfType<Collider2D>().Where(c =>
            {
                Vector2 gap = c.Gap(point);
                return gap.x * gap.x + gap.y * gap.y <= radius * radius;
            }).ToArray();
        }
    }
}
