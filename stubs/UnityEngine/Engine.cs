// Stand-in for the Unity engine (no rendering, no sound, no physics motion): the frame loop, the
// clock, the player's input and the camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The engine's part: holds the scene and runs its frames in Unity's order.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        internal static readonly List<Object> destroyed = new List<Object>();

        internal static int frameCount;

        private static HashSet<(Collider2D, Collider2D)> overlaps = new HashSet<(Collider2D, Collider2D)>();

        private static bool mouseWasHeld;

        private static GameObject mouseTarget;

        /// <summary>
        /// Runs one frame: Start, FixedUpdate, trigger entries, mouse presses, Update, then the
        /// destroyed objects leave and the clock advances.
        /// </summary>
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            Broadcast("FixedUpdate");
            DetectTriggers();
            DetectMouse();
            Broadcast("Update");
            foreach (Object obj in destroyed)
            {
                obj.destroyed = true;
                if (obj is GameObject gameObject)
                {
                    scene.Remove(gameObject);
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                }
            }
            destroyed.Clear();
            frameCount++;
        }

        /// <summary>
        /// Empties the scene and resets the clock and the input.
        /// </summary>
        public static void Unload()
        {
            scene.Clear();
            destroyed.Clear();
            overlaps.Clear();
            frameCount = 0;
            mouseWasHeld = false;
            mouseTarget = null;
            Input.Reset();
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                Send(behaviour, message);
            }
        }

        /// <summary>
        /// Sends a message to a script unless its object has gone inactive.
        /// </summary>
        private static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (behaviour.gameObject.activeSelf)
            {
                behaviour.Send(message, args);
            }
        }

        private static void SendAll(GameObject target, string message, params object[] args)
        {
            target.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, message, args));
        }

        private static void DetectTriggers()
        {
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if (a.gameObject != b.gameObject && a.Overlaps(b))
                    {
                        now.Add((a, b));
                        if (!overlaps.Contains((a, b)))
                        {
                            SendAll(a.gameObject, "OnTriggerEnter2D", b);
                            SendAll(b.gameObject, "OnTriggerEnter2D", a);
                        }
                    }
                }
            }
            overlaps = now;
        }

        private static void DetectMouse()
        {
            bool held = Input.GetMouseButton(0);
            if (held && !mouseWasHeld)
            {
                Vector2 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Collider2D hit = Physics2D.OverlapCircleAll(point, 0).OrderBy(c => c.transform.position.z).FirstOrDefault();
                mouseTarget = hit?.gameObject;
                if (mouseTarget != null)
                {
                    SendAll(mouseTarget, "OnMouseDown");
                }
            }
            else if (!held && mouseWasHeld && mouseTarget != null)
            {
                SendAll(mouseTarget, "OnMouseUp");
                mouseTarget = null;
            }
            mouseWasHeld = held;
        }
    }

    /// <summary>
    /// The game clock: 0.02 s a frame.
    /// </summary>
    public static class Time
    {
        public static float deltaTime => 0.02f;

        public static float time => (float)(Engine.frameCount * 0.02);
    }

    /// <summary>
    /// The player's input. The stand-in's setters take the part of the keyboard and the mouse.
    /// </summary>
    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        private static readonly Dictionary<string, int> pressedInFrame = new Dictionary<string, int>();

        private static bool mouseHeld;

        public static Vector3 mousePosition { get; private set; }

        public static float GetAxis(string axisName)
        {
            return axes.GetValueOrDefault(axisName);
        }

        public static bool GetButton(string buttonName)
        {
            return GetAxis(buttonName) != 0;
        }

        /// <summary>
        /// True only in the frame in which the button went down.
        /// </summary>
        public static bool GetButtonDown(string buttonName)
        {
            return GetButton(buttonName) && pressedInFrame.GetValueOrDefault(buttonName, -1) == Engine.frameCount;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        /// <summary>
        /// Stand-in setter: the player holds an axis or button at this value (0 lets go).
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            if (value != 0 && !GetButton(axisName))
            {
                pressedInFrame[axisName] = Engine.frameCount;
            }
            axes[axisName] = value;
        }

        /// <summary>
        /// Stand-in setter: the mouse is at this screen position, button 0 held or not.
        /// </summary>
        public static void SetMouse(Vector3 position, bool held)
        {
            mousePosition = position;
            mouseHeld = held;
        }

        internal static void Reset()
        {
            axes.Clear();
            pressedInFrame.Clear();
            mouseHeld = false;
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// The main camera, at z -10, seeing screen x, y as the same world x, y.
    /// </summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        /// <summary>
        /// Screen z is the distance in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, position.z - 10);
        }
    }
}
