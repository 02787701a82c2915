/*
 * A plain stand-in for Unity, written to let these scripts run without the engine: the host's
 * part. It keeps the live objects and coroutines, runs the frame loop, and passes on the mouse,
 * keys, UI clicks and triggers, calling a script's own methods by name as Unity does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        const double FixedStep = 0.02, Slack = 1e-5;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time, fixedTime;
        static int frame;

        /// <summary>
        /// One frame: OnDrawGizmos, as the editor draws the scene; Awake and Start for behaviours
        /// not yet started; FixedUpdate for each 0.02 s of game time passed; Update; the coroutines
        /// whose wait is over; OnGUI; the coroutines waiting for the end of the frame.
        /// </summary>
        public static void Step(float deltaTime = 0.02f)
        {
            frame++;
            time += deltaTime;
            Send("OnDrawGizmos");
            var fresh = Behaviours().Where(b => !b.started).ToList();
            fresh.ForEach(b => Send(b, "Awake"));
            fresh.ForEach(b => { b.started = true; Send(b, "Start"); });
            Time.deltaTime = (float)FixedStep;
            for (; fixedTime + FixedStep <= time + Slack; fixedTime += FixedStep) Send("FixedUpdate");
            Time.deltaTime = deltaTime;
            Send("Update");
            Resume(c => !(c.wait is WaitForEndOfFrame) && c.frame < frame && (!(c.wait is WaitForSeconds) || c.wake <= time + Slack));
            Send("OnGUI");
            Resume(c => c.wait is WaitForEndOfFrame);
            Input.down = false;
            Input.keys.Clear();
        }

        /// <summary>Frames of 0.02 s for that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (var n = Math.Round(seconds / FixedStep); n > 0; n--) Step();
        }

        public static void MouseDown(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.held = Input.down = true;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(screenPoint), out var hit))
                foreach (var b in Behaviours().Where(b => b.gameObject == hit.transform.gameObject)) Send(b, "OnMouseDown");
        }

        public static void MouseUp() => Input.held = false;

        public static void KeyDown(KeyCode key) => Input.keys.Add(key);

        /// <summary>A pointer click on a UI object; false where a raycast filter lets it pass through.</summary>
        public static bool Click(GameObject target)
        {
            var point = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            if (target.components.OfType<ICanvasRaycastFilter>().Any(f => !f.IsRaycastLocationValid(point, Camera.main))) return false;
            target.GetComponent<Button>()?.onClick.Invoke();
            return true;
        }

        public static void TriggerEnter(GameObject trigger)
        {
            foreach (var b in trigger.components.OfType<MonoBehaviour>()) Send(b, "OnTriggerEnter");
        }

        /// <summary>Forgets every object, the game time and the input, for a fresh scene.</summary>
        public static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
            time = fixedTime = 0;
            frame = 0;
            Input.mousePosition = Vector3.zero;
            Input.held = Input.down = false;
            Input.keys.Clear();
        }

        internal static Coroutine StartCoroutine(Coroutine c)
        {
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.wait = c.routine.Current;
            c.frame = frame;
            if (c.wait is WaitForSeconds w) c.wake = time + w.seconds;
        }

        static void Resume(Func<Coroutine, bool> due)
        {
            foreach (var c in coroutines.Where(due).ToList())
                if (coroutines.Contains(c)) Advance(c);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Send(string message) => Behaviours().ForEach(b => Send(b, message));

        static void Send(MonoBehaviour b, string message)
        {
            var method = b.GetType().GetMethod(message, Methods);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, new object[method.GetParameters().Length], null);
        }
    }
}
