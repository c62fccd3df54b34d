// Stand-in for the Unity engine (not Unity's code): the world state, lifecycle calls and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static partial class Engine
    {
        internal sealed class CoroutineState
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public long resumeFrame;
            public double resumeAt;
            public bool done;
        }

        internal sealed class InvokeState
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
            public bool cancelled;
        }

        internal sealed class AnimatorEventState
        {
            public Animator animator;
            public double due;
            public string message;
        }

        const double Epsilon = 1e-5;

        // Creation order is kept in both lists.
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
        internal static readonly List<InvokeState> invokes = new List<InvokeState>();
        internal static readonly List<AnimatorEventState> animatorEvents = new List<AnimatorEventState>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly List<string> log = new List<string>();
        internal static readonly List<string> errors = new List<string>();
        static readonly List<Component> deferredAwake = new List<Component>();
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        internal static double time;
        internal static double levelStart;
        internal static float deltaTime;
        internal static float timeScale = 1f;
        internal static long frame;
        internal static string sceneName = "";
        internal static string pendingLoad;
        internal static Vector3 mouse;
        internal static bool tapPending;
        internal static bool fire1Down;
        internal static bool hasQuit;
        internal static string openedUrl;
        internal static int buildDepth;

        internal static bool IsLive(GameObject go)
        {
            return !ReferenceEquals(go, null) && !go.destroyed && !go.isAsset;
        }

        internal static bool IsRunning(GameObject go)
        {
            return IsLive(go) && go.activeInHierarchy;
        }

        internal static int SceneIndex(string name)
        {
            return scenes.FindIndex(s => s.Key == name);
        }

        internal static void LogLine(string message)
        {
            Console.WriteLine(message);
            log.Add(message);
        }

        internal static void Report(Exception ex)
        {
            string text = ex.ToString();
            Console.WriteLine("Exception: " + text);
            errors.Add(text);
        }

        internal static void ReportError(string message)
        {
            Console.WriteLine("Error: " + message);
            errors.Add(message);
        }

        // Message methods by name, private ones and base classes included, as Unity finds them.
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
            }
            methodCache[(type, name)] = found;
            return found;
        }

        // Calls a message method if the behaviour has it; exceptions are reported, not thrown.
        internal static bool SendTo(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null)
            {
                return false;
            }
            try
            {
                object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
                if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                {
                    StartCoroutine(b, routine, null);
                }
            }
            catch (Exception ex)
            {
                Report(ex);
            }
            return true;
        }

        internal static void SendMessage(GameObject go, string name, object arg, bool requireReceiver)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    received |= SendTo(b, name, arg);
                }
            }
            if (!received && requireReceiver)
            {
                ReportError("SendMessage " + name + " has no receiver on '" + go.name + "'!");
            }
        }

        internal static void Awaken(Component c)
        {
            if (c.awoken)
            {
                return;
            }
            if (buildDepth > 0)
            {
                if (!deferredAwake.Contains(c))
                {
                    deferredAwake.Add(c);
                }
                return;
            }
            c.awoken = true;
            if (c is MonoBehaviour b)
            {
                SendTo(b, "Awake", null);
            }
        }

        internal static void FlushDeferredAwake()
        {
            Component[] batch = deferredAwake.ToArray();
            deferredAwake.Clear();
            foreach (Component c in batch)
            {
                if (!c.destroyed && IsRunning(c.gameObject))
                {
                    Awaken(c);
                }
            }
        }

        // The object became active in hierarchy: components not yet awoken get Awake.
        internal static void Activated(GameObject go)
        {
            // Only Awake is sent here; Unity also sends OnEnable on activation, and Deactivated
            // sends no OnDisable either.
            if (!IsRunning(go))
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!c.awoken && !c.destroyed)
                {
                    Awaken(c);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Activated(child.gameObject);
            }
        }

        // Coroutines end when their object is deactivated.
        internal static void Deactivated(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                return;
            }
            foreach (CoroutineState s in coroutines)
            {
                if (!s.owner.owner.activeInHierarchy)
                {
                    s.done = true;
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string method)
        {
            if (routine == null || b.destroyed)
            {
                return null;
            }
            if (!b.gameObject.activeInHierarchy)
            {
                ReportError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!");
                return null;
            }
            var s = new CoroutineState { owner = b, routine = routine, method = method };
            coroutines.Add(s);
            Resume(s);
            return new Coroutine();
        }

        static void Resume(CoroutineState s)
        {
            try
            {
                if (!s.routine.MoveNext())
                {
                    s.done = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                s.done = true;
                Report(ex);
                return;
            }
            s.resumeFrame = frame + 1;
            // Only WaitForSeconds delays by time; anything else yielded, a Coroutine included,
            // resumes next frame, where Unity waits for a yielded coroutine to finish.
            s.resumeAt = s.routine.Current is WaitForSeconds w ? time + w.seconds : 0.0;
        }

        static void RunPhase(string message)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b && b.started && !b.destroyed && b.enabled && IsRunning(b.owner))
                {
                    SendTo(b, message, null);
                }
            }
        }

        static void StartPhase()
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b && !b.started && b.awoken && !b.destroyed && b.enabled && IsRunning(b.owner))
                {
                    b.started = true;
                    SendTo(b, "Start", null);
                }
            }
        }

        static void MouseDown()
        {
            Vector3 world = Camera.main.ScreenToWorldPoint(mouse);
            Collider2D hit = null;
            foreach (Collider2D c in ActiveColliders())
            {
                if (c.Touches(world, 0f) && (hit == null || c.gameObject.id > hit.gameObject.id))
                {
                    hit = c;
                }
            }
            if (hit != null)
            {
                SendMessage(hit.gameObject, "OnMouseDown", null, false);
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeState s in invokes.ToArray())
            {
                if (s.cancelled)
                {
                    continue;
                }
                if (s.owner.destroyed)
                {
                    s.cancelled = true;
                    continue;
                }
                if (time + Epsilon < s.due)
                {
                    continue;
                }
                if (s.rate < 0f)
                {
                    s.cancelled = true;
                }
                else
                {
                    s.due = s.rate > 0f ? s.due + s.rate : time;
                }
                if (!SendTo(s.owner, s.method, null))
                {
                    ReportError("Trying to Invoke method: " + s.owner.GetType().Name + "." + s.method + " couldn't be called.");
                }
            }
            invokes.RemoveAll(s => s.cancelled);
        }

        static void RunCoroutines()
        {
            foreach (CoroutineState s in coroutines.ToArray())
            {
                if (s.done)
                {
                    continue;
                }
                if (s.owner.destroyed || !s.owner.owner.activeInHierarchy)
                {
                    s.done = true;
                    continue;
                }
                if (frame >= s.resumeFrame && time + Epsilon >= s.resumeAt)
                {
                    Resume(s);
                }
            }
            coroutines.RemoveAll(s => s.done);
        }

        static void RunAnimatorEvents()
        {
            foreach (AnimatorEventState e in animatorEvents.ToArray())
            {
                if (e.animator.destroyed)
                {
                    animatorEvents.Remove(e);
                }
                else if (time + Epsilon >= e.due)
                {
                    animatorEvents.Remove(e);
                    if (e.animator.enabled && IsRunning(e.animator.owner))
                    {
                        SendMessage(e.animator.owner, e.message, null, true);
                    }
                }
            }
        }

        internal static void FlushDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch)
                {
                    DestroyNow(o);
                }
            }
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        /// <summary>
        /// No OnDestroy is sent to the behaviours removed here, unlike Unity.
        /// </summary>
        static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                go.transform.Attach(null);
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                go.destroyed = true;
            }
            else if (o is Component c)
            {
                // A Transform goes only with its GameObject.
                if (!(c is Transform))
                {
                    c.owner.components.Remove(c);
                    c.destroyed = true;
                }
            }
            else
            {
                o.destroyed = true;
            }
        }

        internal static void LoadNow(string name)
        {
            pendingLoad = null;
            FlushDestroys();
            foreach (GameObject go in objects.ToArray())
            {
                if (IsLive(go) && !go.transform.root.gameObject.keep)
                {
                    DestroyNow(go);
                }
            }
            FlushDestroys();
            sceneName = name;
            levelStart = time;
            int index = SceneIndex(name);
            // An unregistered name has already cleared the scene and become the loaded level name;
            // Unity reports an error and keeps the current scene.
            if (index < 0)
            {
                LogLine("Scene '" + name + "' is not registered: loaded an empty scene.");
                return;
            }
            Host.Build(scenes[index].Value);
        }

        internal static void Step(float dt)
        {
            if (hasQuit)
            {
                return;
            }
            frame++;
            deltaTime = dt * timeScale;
            time += deltaTime;
            fire1Down = tapPending;
            if (tapPending)
            {
                tapPending = false;
                MouseDown();
            }
            StartPhase();
            // FixedUpdate runs once per frame with the frame's scaled delta, even at a time scale
            // of zero, not on Unity's fixed timestep.
            RunPhase("FixedUpdate");
            Physics();
            RunPhase("Update");
            RunInvokes();
            RunCoroutines();
            // OnGUI is sent once per frame; Unity sends it for each GUI event, layout and repaint
            // included.
            RunPhase("OnGUI");
            RunAnimatorEvents();
            FlushDestroys();
            if (pendingLoad != null)
            {
                LoadNow(pendingLoad);
            }
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
            }
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            objects.Clear();
            components.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            animatorEvents.Clear();
            contacts.Clear();
            deferredAwake.Clear();
            scenes.Clear();
            resources.Clear();
            log.Clear();
            errors.Clear();
            buildDepth = 0;
            time = 0.0;
            levelStart = 0.0;
            deltaTime = 0f;
            timeScale = 1f;
            frame = 0;
            sceneName = "";
            pendingLoad = null;
            mouse = Vector3.zero;
            tapPending = false;
            fire1Down = false;
            hasQuit = false;
            openedUrl = null;
        }
    }
}
