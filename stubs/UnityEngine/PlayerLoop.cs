// Plain stand-in for the Unity engine: the player loop, MonoBehaviour, coroutines, Invoke and Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Component> deferred = new List<Component>();
        internal static int frame, building;
        static readonly LoopContext context = new LoopContext();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static void Frame(float seconds) => Run(() =>
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            // Only Start and Update are sent each frame; Unity also sends FixedUpdate and
            // LateUpdate, which this loop never calls.
            var behaviours = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (var b in behaviours)
                if (!b.destroyed && b.isOn && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours)
                if (!b.destroyed && b.isOn && b.started) Call(b, "Update");
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.Ready()) c.Step();
            coroutines.RemoveAll(c => c.done);
            RunInvokes();
            context.Drain();
            while (pendingDestroy.Count > 0)
            {
                var o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            Input.EndFrame();
        });

        public static void Reset()
        {
            foreach (var g in objects.Where(g => g.transform.parentT is null).ToArray()) DestroyNow(g);
            objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); invokes.Clear(); deferred.Clear();
            frame = building = 0;
            context.Clear();
            PlayerPrefs.DeleteAll();
            SceneManager.Reset();
            Resources.Reset();
            Input.Reset();
            Time.Reset();
            AudioListener.volume = 1;
            AudioListener.pause = false;
            Application.Reset();
            Screen.width = 1080;
            Screen.height = 1920;
        }

        // Brings a component's Awake/OnEnable/OnDisable state in line with its object and enabled flag.
        internal static void Refresh(Component c)
        {
            bool active = !c.destroyed && c.gameObject.activeInHierarchy;
            if (active && !c.awoken)
            {
                if (building > 0) { if (!deferred.Contains(c)) deferred.Add(c); return; }
                c.awoken = true;
                Call(c, "Awake");
                active = !c.destroyed && c.gameObject.activeInHierarchy;
            }
            bool on = active && c.awoken && (!(c is Behaviour b) || b.enabled);
            if (on && !c.isOn) { c.isOn = true; Call(c, "OnEnable"); }
            else if (!on && c.isOn) { c.isOn = false; Call(c, "OnDisable"); }
            if (!active) foreach (var co in coroutines) if (ReferenceEquals(co.owner, c)) co.done = true;
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (var o in g.Tree().ToArray())
                foreach (var c in o.components.ToArray()) Refresh(c);
        }

        internal static void RunDeferred()
        {
            var list = deferred.ToArray();
            deferred.Clear();
            foreach (var c in list) Refresh(c);
        }

        internal static void DestroyNow(Object o)
        {
            // Destroying a Transform does nothing here and reports nothing, unlike Unity, which
            // logs an error telling the caller to destroy the game object instead.
            if (o.destroyed || o is Transform) return;
            var tree = o is GameObject g ? g.Tree().ToList() : new List<GameObject>();
            var comps = o is Component one ? new List<Component> { one } : tree.SelectMany(x => x.components).ToList();
            foreach (var c in comps) if (c.isOn) { c.isOn = false; Call(c, "OnDisable"); }
            foreach (var c in comps) if (c.awoken) Call(c, "OnDestroy");
            foreach (var c in comps) c.destroyed = true;
            foreach (var x in tree) { x.destroyed = true; objects.Remove(x); }
            if (o is GameObject root) root.transform.parentT?.children.Remove(root.transform);
            else if (o is Component comp) comp.gameObject.components.Remove(comp);
            o.destroyed = true;
            foreach (var co in coroutines) if (co.owner.destroyed) co.done = true;
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
                while (invokes.Contains(i) && frame > i.frame && Time.now + 1e-5 >= i.at)
                {
                    if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                    Call(i.owner, i.method);
                }
        }

        // Runs f with the loop's SynchronizationContext, so awaits started there come back to Frame.
        internal static T Run<T>(Func<T> f)
        {
            var previous = SynchronizationContext.Current;
            if (previous == context) return f();
            SynchronizationContext.SetSynchronizationContext(context);
            try { return f(); }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
        }

        static void Run(Action a) => Run(() => { a(); return 0; });

        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        // Calls a message by name (any access); with an argument, a parameterless method also answers.
        // Exceptions are logged and the loop goes on, as under Unity.
        internal static void Call(object target, string name, params object[] args)
        {
            var m = Find(target.GetType(), name, args.Length) ?? (args.Length > 0 ? Find(target.GetType(), name, 0) : null);
            if (m == null) return;
            try
            {
                var result = Run(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : args));
                if (result is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e)
            {
                Debug.LogError((e as TargetInvocationException)?.InnerException ?? e);
            }
        }

        sealed class LoopContext : SynchronizationContext
        {
            readonly Queue<(SendOrPostCallback, object)> queue = new Queue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state) { lock (queue) queue.Enqueue((d, state)); }
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override SynchronizationContext CreateCopy() => this;
            internal void Clear() { lock (queue) queue.Clear(); }

            internal void Drain()
            {
                (SendOrPostCallback, object)[] items;
                lock (queue) { items = queue.ToArray(); queue.Clear(); }
                foreach (var (d, state) in items)
                {
                    try { d(state); }
                    catch (Exception e) { Debug.LogError(e); }
                }
            }
        }
    }

    internal sealed class Invocation
    {
        public MonoBehaviour owner;
        public string method;
        public double at;
        public float repeat;
        public int frame;
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float time => (float)now;
        public static float timeScale { get; set; } = 1;
        internal static void Reset() { now = 0; deltaTime = 0; timeScale = 1; }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        int yieldFrame;
        double until;
        Coroutine waitFor;

        internal Coroutine() { }

        internal bool Ready() => PlayerLoop.frame > yieldFrame && (waitFor != null ? waitFor.done : Time.now + 1e-5 >= until);

        internal void Step()
        {
            bool more;
            try { more = !owner.destroyed && PlayerLoop.Run(routine.MoveNext); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            if (!more)
            {
                done = true;
                foreach (var w in PlayerLoop.coroutines.ToArray()) if (w.waitFor == this && !w.done) w.Step();
                return;
            }
            yieldFrame = PlayerLoop.frame;
            waitFor = null;
            until = 0;
            switch (routine.Current)
            {
                case WaitForSeconds w: until = Time.now + w.seconds; break;
                case Coroutine c: waitFor = c; break;
                case IEnumerator e: waitFor = owner.StartCoroutine(e); break;
            }
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set { _enabled = value; PlayerLoop.Refresh(this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = this, routine = routine };
            PlayerLoop.coroutines.Add(c);
            c.Step();
            return c;
        }

        // Started by name (any access), as Unity does; only such a start can be stopped by name.
        public Coroutine StartCoroutine(string methodName)
        {
            // A name with no matching parameterless method throws a NullReferenceException here,
            // unlike Unity, which logs that the coroutine couldn't be started.
            var c = StartCoroutine((IEnumerator)PlayerLoop.Find(GetType(), methodName, 0).Invoke(this, null));
            if (c != null) c.methodName = methodName;
            return c;
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in PlayerLoop.coroutines)
                if (ReferenceEquals(c.owner, this) && c.methodName == methodName) c.done = true;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        /// <summary>
        /// A repeat rate of zero or less gives a single call here, which is how Invoke uses it;
        /// Unity's InvokeRepeating rejects so small a rate with an exception.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            PlayerLoop.invokes.Add(new Invocation
            {
                owner = this, method = methodName, at = Time.now + time, repeat = repeatRate, frame = PlayerLoop.frame
            });

        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));

        public void CancelInvoke(string methodName) =>
            PlayerLoop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
