// Stand-in for the Unity engine: the player loop (life cycle, messages, destruction, coroutines, invokes, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal sealed class SceneData
    {
        internal readonly int index;
        internal readonly string name;
        internal bool loaded;
        internal SceneData(int index, string name, bool loaded) { this.index = index; this.name = name; this.loaded = loaded; }
    }

    internal sealed class Invocation
    {
        internal MonoBehaviour owner;
        internal string method;
        internal double due;
        internal float rate;
        internal bool cancelled;
    }

    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<AI.NavMeshAgent> agents = new List<AI.NavMeshAgent>();
        internal static readonly List<ParticleSystem> particles = new List<ParticleSystem>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static SceneData active = new SceneData(-1, "", true);
        // depth > 0: inside a frame or a scene load (Destroy and LoadScene wait for its end); suspend > 0: Instantiate is building a clone.
        internal static int depth, suspend, pendingScene = -1;
        internal static double time, unscaledTime;
        const double Eps = 1e-5;

        internal static SceneData SceneOf(GameObject go)
        {
            Transform t = go.transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject.scene;
        }
        internal static bool Visible(GameObject go) => !go.destroyed && go.activeInHierarchy && SceneOf(go) != null;
        internal static bool ShouldLive(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return false;
            SceneData s = SceneOf(go);
            return s != null && s.loaded;
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Player.errors.Add(e);
            Player.output(e.ToString());
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo Message(Type type, string name, int args)
        {
            MethodInfo m;
            if (messages.TryGetValue((type, name, args), out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == name && !x.ContainsGenericParameters && x.GetParameters().Length == args) { m = x; break; }
            return messages[(type, name, args)] = m;
        }

        internal static object Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { return m.Invoke(b, args); }
            catch (Exception e) { Report(e); return null; }
        }
        internal static object Send(MonoBehaviour b, string message)
        {
            MethodInfo m = Message(b.GetType(), message, 0);
            return m == null ? null : Call(b, m, null);
        }
        internal static void SendToAll(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.destroyed) continue;
                MethodInfo m = Message(b.GetType(), message, 1) ?? Message(b.GetType(), message, 0);
                if (m != null) Call(b, m, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
        }

        // --- life cycle ---
        internal static void Attached(Component c)
        {
            if (c is Collider col) colliders.Add(col);
            if (c is AI.NavMeshAgent a) agents.Add(a);
            if (c is ParticleSystem p) particles.Add(p);
        }

        internal static void Activate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                behaviours.Add(b);
                Send(b, "Awake");
            }
            if (b.go.live && b.enabled && !b.onEnabled && !b.destroyed)
            {
                b.onEnabled = true;
                Send(b, "OnEnable");
            }
        }

        static void Deactivate(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            if (b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
            Stop(b);
        }

        internal static void EnabledChanged(Behaviour bh)
        {
            MonoBehaviour b = bh as MonoBehaviour;
            if (b == null || !b.go.live || suspend > 0) return;
            if (b.enabled) Activate(b);
            else if (b.onEnabled) { b.onEnabled = false; Send(b, "OnDisable"); }
        }

        // Brings the object and its children alive, or puts them to sleep, as their active state and scene now say.
        internal static void Refresh(GameObject go)
        {
            if (suspend > 0 || go.destroyed) return;
            bool should = ShouldLive(go);
            if (should != go.live)
            {
                go.live = should;
                foreach (Component c in go.components.ToArray())
                {
                    if (go.live != should) break;
                    if (should) Activate(c); else Deactivate(c);
                }
            }
            foreach (Transform t in go.transform.children.ToArray()) Refresh(t.gameObject);
        }

        internal static void Stop(MonoBehaviour b)
        {
            foreach (Coroutine r in routines) if (ReferenceEquals(r.owner, b)) r.done = true;
            foreach (Invocation i in invokes) if (ReferenceEquals(i.owner, b)) i.cancelled = true;
        }

        internal static void CancelInvokes(MonoBehaviour b, string method)
        {
            foreach (Invocation i in invokes) if (ReferenceEquals(i.owner, b) && (method == null || i.method == method)) i.cancelled = true;
        }

        // --- destruction ---
        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            GameObject g = o as GameObject;
            Component c = o as Component;
            if (g != null)
            {
                Transform p = g.transform.parent;
                Kill(g);
                if (p != null) p.children.Remove(g.transform);
            }
            else if (c != null)
            {
                // Destroying a Transform is silently ignored here; Unity refuses it too, but logs
                // an error saying to destroy the GameObject instead.
                if (c is Transform) return;
                if (c.go.live) Deactivate(c);
                else if (c is MonoBehaviour mb) Stop(mb);
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            bool wasLive = g.live;
            g.live = false;
            foreach (Component c in g.components.ToArray())
            {
                if (wasLive) Deactivate(c);
                else if (c is MonoBehaviour b) Stop(b);
            }
            foreach (Transform t in g.transform.children.ToArray()) Kill(t.gameObject);
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            agents.RemoveAll(o => o.destroyed);
            particles.RemoveAll(o => o.destroyed);
        }

        // --- coroutines and invokes ---
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
        {
            if (e == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Player.output("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine r = new Coroutine(owner, e);
            routines.Add(r);
            Step(r);
            return r;
        }

        // Runs the coroutine up to its next yield; nested IEnumerators run as part of it.
        static void Step(Coroutine r)
        {
            r.wait = null;
            while (!r.done)
            {
                if (r.stack.Count == 0) { Finish(r); break; }
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Report(ex); r.done = true; break; }
                if (r.done) break;
                if (!more) { r.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                if (y is Coroutine c && c.done) continue;
                r.wait = y;
                r.frame = Time.frameCount;
                if (y is WaitForSeconds w) r.until = time + w.seconds;
                break;
            }
        }

        // A coroutine that ends resumes, in the same frame, those that yielded it.
        static void Finish(Coroutine r)
        {
            r.done = true;
            foreach (Coroutine w in routines.ToArray())
                if (!w.done && ReferenceEquals(w.wait, r) && w.owner.go.live) Step(w);
        }

        static bool Ready(Coroutine r)
        {
            if (Time.frameCount <= r.frame) return false;
            switch (r.wait)
            {
                case WaitForSeconds _: return time + Eps >= r.until;
                case WWW w: w.Wait(); return true;
                case AsyncOperation op: return op.isDone;
                case Coroutine c: return c.done;
                default: return true;
            }
        }

        static void RunRoutines()
        {
            foreach (Coroutine r in routines.ToArray())
            {
                if (r.done) continue;
                if (!Object.Alive(r.owner)) { r.done = true; continue; }
                if (r.owner.go.live && Ready(r)) Step(r);
            }
            routines.RemoveAll(r => r.done);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.cancelled || time + Eps < i.due) continue;
                if (!Object.Alive(i.owner)) { i.cancelled = true; continue; }
                if (i.rate > 0) i.due += i.rate; else i.cancelled = true;
                MethodInfo m = Message(i.owner.GetType(), i.method, 0);
                if (m != null) Call(i.owner, m, null);
                else { i.cancelled = true; Player.output("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called."); }
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        // --- frames ---
        static void Phase(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && !b.destroyed && b.isActiveAndEnabled)
                {
                    MethodInfo m = Message(b.GetType(), message, 0);
                    if (m != null) Call(b, m, null);
                }
        }

        internal static void Frame(float seconds)
        {
            depth++;
            try
            {
                float dt = seconds * Time.timeScale;
                Time.frameCount++;
                Time.unscaledDeltaTime = seconds;
                // deltaTime is the scaled frame time with no cap, unlike Unity, which limits it by
                // Time.maximumDeltaTime.
                Time.deltaTime = dt;
                // fixedDeltaTime is overwritten with the frame's dt, and FixedUpdate and
                // Physics.Step run once per frame whenever dt > 0. Unity instead keeps
                // fixedDeltaTime as a setting (0.02 by default) and runs the fixed step as many
                // times as elapsed time calls for, possibly none.
                Time.fixedDeltaTime = dt;
                time += dt;
                unscaledTime += seconds;
                Input.BeginFrame();
                Android.Permission.Answer();
                for (int i = 0; i < behaviours.Count; i++)
                {
                    MonoBehaviour b = behaviours[i];
                    if (b.started || b.destroyed || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator e) b.StartCoroutine(e);
                }
                if (dt > 0) Phase("FixedUpdate");
                foreach (AI.NavMeshAgent a in agents.ToArray()) if (!a.destroyed && a.isActiveAndEnabled) a.Move(dt);
                if (dt > 0) Physics.Step();
                Phase("Update");
                RunRoutines();
                RunInvokes();
                Phase("LateUpdate");
                Phase("OnGUI");
                Phase("OnGUI");// as Unity, a layout and a repaint event each frame
                FlushDestroys();
                AdvanceLoads();
                WWW.Settle();
            }
            finally
            {
                depth--;
                Input.EndFrame();
            }
            if (depth == 0) Settle();
        }

        static void FlushDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
            Compact();
        }

        static void AdvanceLoads()
        {
            foreach (AsyncOperation op in loads.ToArray())
            {
                // Progress rises by a fixed 0.3 per frame, so from 0 it goes 0.3, 0.6, then 0.9,
                // since 0.9 > 0.89. In Unity, progress follows the actual background load.
                if (op.progress < 0.9f) op.progress = op.progress + 0.3f > 0.89f ? 0.9f : op.progress + 0.3f;
                if (op.progress < 0.9f || !op.allowSceneActivation) continue;
                loads.Remove(op);
                LoadNow(op.index);
                op.progress = 1f;
                op.isDone = true;
                foreach (Coroutine r in routines.ToArray())
                    if (!r.done && ReferenceEquals(r.wait, op) && Object.Alive(r.owner) && r.owner.go.live) Step(r);
            }
        }

        // At the end of the outermost frame or load: pending destructions, then a pending scene load.
        static void Settle()
        {
            while (true)
            {
                FlushDestroys();
                if (pendingScene < 0) break;
                int s = pendingScene;
                pendingScene = -1;
                LoadNow(s);
            }
        }

        internal static void LoadNow(int index)
        {
            Action build = SceneManager.Build(index);
            depth++;
            try
            {
                for (int pass = 0; pass < 5; pass++)
                {
                    List<GameObject> roots = objects.FindAll(g => !g.destroyed && g.transform.parent == null && g.scene != null);
                    if (roots.Count == 0) break;
                    foreach (GameObject g in roots) Kill(g);
                }
                active.loaded = false;
                SceneData s = active = new SceneData(index, SceneManager.Name(index), false);
                try { build(); }
                catch (Exception e) { Report(e); }
                s.loaded = true;
                foreach (GameObject g in objects.ToArray())
                {
                    if (g.live || !ShouldLive(g)) continue;
                    g.live = true;
                    foreach (Component c in g.components.ToArray())
                    {
                        if (!g.live) break;
                        Activate(c);
                    }
                }
            }
            finally { depth--; }
            if (depth == 0) Settle();
        }

        internal static void Clear()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.live = false;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); colliders.Clear(); agents.Clear(); particles.Clear();
            pendingDestroy.Clear(); routines.Clear(); invokes.Clear(); loads.Clear();
            Physics.pairs.Clear();
            active = new SceneData(-1, "", true);
            depth = suspend = 0;
            pendingScene = -1;
            time = unscaledTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1f;
            Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Time.fixedDeltaTime = 0.02f;
        }
    }
}
