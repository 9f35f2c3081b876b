// Stands in for the Unity player loop (no Unity type): it holds the scene, runs frames, calls the
// components' messages and coroutines, and prints every line of the stand-in as "[T] kind: text".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static float time;
        public static int frame;
        public static bool quit;

        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyed = new List<Object>();

        /// <summary>An empty scene at time 0.</summary>
        public static void Reset()
        {
            objects.Clear();
            started.Clear();
            coroutines.Clear();
            destroyed.Clear();
            time = 0;
            frame = 0;
            quit = false;
            Input.held.Clear();
            Input.before.Clear();
            Application.asked.Clear();
            GUI.last = null;
        }

        public static void Print(string kind, string text)
        {
            Out.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:0.00}] {1}: {2}", time, kind, text));
        }

        public static void Error(Exception e)
        {
            Print("error", e.GetType().Name + ": " + e.Message);
        }

        /// <summary>One frame: Start, Update, coroutines due, LateUpdate, OnGUI, then destroys.</summary>
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            foreach (Animation animation in Live().OfType<Animation>())
                animation.Advance(Time.deltaTime);
            foreach (Component c in Live())
                if (started.Add(c))
                    Send(c, "Start");
            foreach (Component c in Live())
                Send(c, "Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (frame < c.frame || time + 0.0001f < c.time)
                    continue;
                try { Step(c); }
                catch (Exception e) { Error(e); c.done = true; }
                if (c.done)
                    coroutines.Remove(c);
            }
            foreach (Component c in Live())
                Send(c, "LateUpdate");
            foreach (Component c in Live())
                Send(c, "OnGUI");
            foreach (GameObject gone in destroyed.OfType<GameObject>().ToArray())
                gone.Remove();
            destroyed.Clear();
            // Coroutines end here only when their object leaves the scene; Unity also stops them
            // when the GameObject is deactivated.
            coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));
            Input.before = new HashSet<KeyCode>(Input.held);
        }

        static List<Component> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();
        }

        static void Send(Component c, string message)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null)
                return;
            try { Invoke(c, m, null); }
            catch (Exception e) { Error(e); }
        }

        /// <summary>Calls m on c; an IEnumerator method starts as a coroutine. Exceptions reach the caller.</summary>
        public static void Invoke(Component c, MethodInfo m, object[] args)
        {
            object result;
            try { result = m.Invoke(c, args); }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine)
                StartCoroutine((MonoBehaviour)c, routine);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            Step(c);
            if (!c.done)
                coroutines.Add(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            c.frame = frame + 1;
            // Any yield but WaitForSeconds, WaitForEndOfFrame included, resumes after the next
            // frame's Update, whereas Unity resumes WaitForEndOfFrame at the end of the same
            // frame.
            c.time = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal float time;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    /// <summary>Always finished.</summary>
    public class AsyncOperation : YieldInstruction
    {
    }
}
