// Stand-in for the Unity player's part, which the engine does for the scripts: frames, Invoke,
// coroutines, the pointer and its mouse messages, 2D overlaps and their collision messages.
// Not Unity's code: a plain loop that a test or the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>One frame, in seconds of scaled time: exact in binary, so timings add up.</summary>
        public const float FrameTime = 1f / 64;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string name;
            public float resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static GameObject pressed;
        static bool held;

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
            if (behaviour.enabled)
            {
                behaviour.Call("OnEnable");
            }
        }

        /// <summary>Runs the routine up to its first yield, as Unity does.</summary>
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Routine started = new Routine { owner = owner, routine = routine, name = name };
            routines.Add(started);
            Resume(started);
        }

        static void Resume(Routine routine)
        {
            if (!routine.routine.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.resumeAt = Time.time + (routine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        /// <summary>One frame: collisions, mouse messages, Start and Update, then what is due.</summary>
        public static void Step()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Collide();
            if (pressed != null)
            {
                pressed.SendMessage(Input.buttonDown ? "OnMouseDown" : held ? "OnMouseDrag" : "OnMouseUp");
                if (!held)
                {
                    pressed = null;
                }
            }
            List<MonoBehaviour> running = objects.Where(o => o.activeSelf).SelectMany(o => o.Behaviours()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in running)
            {
                behaviour.Call("Update");
            }
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.gameObject.destroyed)
                {
                    invoke.owner.Call(invoke.method);
                }
            }
            foreach (Routine routine in routines.Where(r => r.resumeAt <= Time.time).ToList())
            {
                if (routines.Contains(routine))
                {
                    Resume(routine);
                }
            }
            Input.buttonDown = false;
        }

        /// <summary>Frames for that many seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Ceiling(seconds / FrameTime); frame++)
            {
                Step();
            }
        }

        /// <summary>The pointer goes down at a screen point: OnMouseDown to the nearest box there.</summary>
        public static void Press(Vector2 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.buttonDown = true;
            held = true;
            Vector2 point = Camera.main.ScreenToWorldPoint(screenPoint);
            pressed = objects.Where(o => o.GetComponent<BoxCollider2D>()?.OverlapPoint(point) == true)
                .OrderBy(o => o.transform.position.z).FirstOrDefault();
            Step();
        }

        /// <summary>The held pointer moves: OnMouseDrag to the pressed object.</summary>
        public static void Move(Vector2 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Step();
        }

        public static void Release()
        {
            held = false;
            Step();
        }

        /// <summary>OnCollisionEnter2D to both objects when two boxes begin to overlap, one with a Rigidbody2D.</summary>
        static void Collide()
        {
            List<BoxCollider2D> boxes = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<BoxCollider2D>())
                .Where(b => b != null && b.enabled).ToList();
            var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if ((boxes[i].GetComponent<Rigidbody2D>() != null || boxes[j].GetComponent<Rigidbody2D>() != null) && boxes[i].Overlaps(boxes[j]))
                    {
                        overlapping.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach (var (a, b) in overlapping.Except(touching).ToList())
            {
                a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
            }
            touching = overlapping;
        }

        /// <summary>An empty scene at time 0, no input, no prefs and no ads ready.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            pressed = null;
            held = false;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            Input.mousePosition = default;
            Input.buttonDown = false;
            PlayerPrefs.values.Clear();
            SceneManager.active = default;
            Ads.ready.Clear();
        }
    }
}
