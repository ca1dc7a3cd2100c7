// Stand-in for the engine's player loop, and the host hooks that player/ and the tests drive:
// frames in simulated game time, life-cycle calls, coroutines, destruction at the end of the
// frame, scene loads, clicks, slider values and a print of what is shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Action> nextFrame = new List<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string sceneToLoad;
        static float fixedTime;

        /// <summary>Everything the game printed, in order.</summary>
        public static readonly List<string> Lines = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested;
        public static int frameCount;
        internal static event Action afterUpdate;

        public static void Print(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }

        internal static void OnAfterUpdate(Action a) { afterUpdate += a; }
        internal static void NextFrame(Action a) { nextFrame.Add(a); }

        // ---------------------------------------------------------------- frames
        public static void Frame(int count = 1)
        {
            for (int i = 0; i < count; i++) OneFrame();
        }

        public static void Wait(float seconds)
        {
            Frame(Math.Max(1, (int)Math.Ceiling(seconds * FrameRate - 1e-4)));
        }

        static int FrameRate { get { return Application.targetFrameRate > 0 ? Application.targetFrameRate : 30; } }

        static void OneFrame()
        {
            frameCount++;
            var actions = nextFrame.ToList();
            nextFrame.Clear();
            foreach (var a in actions) Guard(a);
            // Game time advances a fixed 1/FrameRate per frame, 1/30 s while targetFrameRate is
            // -1, where Unity uses the real time each frame took.
            Time.deltaTime = 1f / FrameRate;
            float now = Time.time + Time.deltaTime;
            RunStarts();
            while (fixedTime + 0.02f <= now + 1e-5f)
            {
                fixedTime += 0.02f;
                Time.time = fixedTime;
                foreach (var b in Live()) Send(b, "FixedUpdate");
            }
            Time.time = now;
            RunStarts();
            foreach (var b in Live()) Send(b, "Update");
            RunCoroutines();
            if (afterUpdate != null) afterUpdate();
            EndOfFrame();
        }

        static List<MonoBehaviour> Live() { return behaviours.Where(b => b.live && !b.destroyed).ToList(); }

        static void RunStarts()
        {
            foreach (var b in Live())
                if (!b.started && b.live && !b.destroyed)
                {
                    b.started = true;
                    Send(b, "Start");
                }
        }

        static void EndOfFrame()
        {
            while (toDestroy.Count > 0)
            {
                var list = toDestroy.ToList();
                toDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                foreach (var go in objects.Where(o => o.transform.parent is null && !o.keep).ToList()) DestroyNow(go);
                SceneManager.Loaded(name);
            }
        }

        internal static void LoadScene(string name) { sceneToLoad = name; }

        // ---------------------------------------------------------------- life cycle
        internal static void ActiveChanged(GameObject root, bool nowActive)
        {
            foreach (var go in Subtree(root, true))
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed || go.destroyed) continue;
                    if (nowActive)
                    {
                        if (!go.activeInHierarchy || b.live) continue;
                        if (!behaviours.Contains(b)) behaviours.Add(b);
                        if (!b.awoken)
                        {
                            b.awoken = true;
                            Send(b, "Awake");
                        }
                        if (b.destroyed || !go.activeInHierarchy) continue;
                        b.live = true;
                        Send(b, "OnEnable");
                    }
                    else if (b.live)
                    {
                        b.live = false;
                        Send(b, "OnDisable");
                    }
                }
        }

        /// <summary>The object and its descendants, parents first; with activeOnly, only the
        /// descendants whose own active flag is set.</summary>
        internal static IEnumerable<GameObject> Subtree(GameObject root, bool activeOnly)
        {
            yield return root;
            foreach (var t in root.transform.children.ToList())
                if (!activeOnly || t.gameObject.activeSelf)
                    foreach (var go in Subtree(t.gameObject, activeOnly)) yield return go;
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            foreach (var root in objects.Where(o => o.transform.parent is null && o.activeSelf && !o.destroyed).ToList())
                foreach (var go in Subtree(root, true)) yield return go;
        }

        internal static void DestroyLater(Object o)
        {
            if (!(o is null) && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.inScene && go.activeInHierarchy) ActiveChanged(go, false);
                var all = Subtree(go, false).ToList();
                foreach (var g in all)
                    foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                        if (b.awoken && !b.destroyed) Send(b, "OnDestroy");
                foreach (var g in all)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) c.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.Link(null);
                behaviours.RemoveAll(b => b.destroyed);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b)
                {
                    if (b.live) { b.live = false; Send(b, "OnDisable"); }
                    if (b.awoken) Send(b, "OnDestroy");
                    behaviours.Remove(b);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        // ---------------------------------------------------------------- reflection calls
        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
            methods[(type, name)] = m;
            return m;
        }

        static void Send(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return;
            object result = Call(b, m, null);
            if (result is IEnumerator e) StartCoroutine(b, e);
        }

        internal static MethodInfo FindMessage(Type type, string name, object value)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    var ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))))
                        return m;
                }
            return null;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Exception(e.InnerException); }
            return null;
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e) { Exception(e); }
        }

        internal static void Exception(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---------------------------------------------------------------- coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            if (Step(co)) coroutines.Add(co);
            return co;
        }

        /// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
        static bool Step(Coroutine co)
        {
            co.frame = frameCount;
            while (true)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Exception(e); return false; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) return false;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return true;
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (co.frame == frameCount) continue;
                if (co.wait is WaitForSeconds && Time.time < co.resumeAt - 1e-5f) continue;
                if (co.wait is WWW www) www.WaitReal();
                if (!Step(co)) coroutines.Remove(co);
            }
        }

        // ---------------------------------------------------------------- host hooks
        /// <summary>Clicks the active object at that path (pointer-click handlers, which a
        /// Button is too, on it or its nearest parent that has one, and OnMouseUp), then runs
        /// one frame. False when no active object is there.</summary>
        public static bool Click(string path)
        {
            // The object is found by path and clicked whatever covers it; Unity's event system
            // sends a click to the topmost raycast target under the pointer.
            GameObject go = GameObject.Find(path);
            if (go == null)
            {
                Print("no active object at " + path);
                return false;
            }
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                var handlers = t.gameObject.GetComponents<IPointerClickHandler>();
                foreach (var h in handlers)
                    if (!((Object)h).destroyed) Guard(() => h.OnPointerClick(new PointerEventData()));
                if (handlers.Length > 0) break;
            }
            // OnMouseUp goes to every behaviour on the clicked object with no Collider needed,
            // where Unity sends it only for a Collider the pointer pressed and released on.
            foreach (var b in go.GetComponents<MonoBehaviour>()) Send(b, "OnMouseUp");
            Frame();
            return true;
        }

        /// <summary>Sets the value of the slider at that path, then runs one frame.</summary>
        public static bool Slide(string path, float value)
        {
            Slider s = GameObject.Find(path)?.GetComponent<Slider>();
            if (s == null)
            {
                Print("no active slider at " + path);
                return false;
            }
            Guard(() => s.value = value);
            Frame();
            return true;
        }

        /// <summary>The active objects under the scene roots, one path a line, with each Text's
        /// text and each Image's sprite.</summary>
        public static string Show()
        {
            var sb = new StringBuilder();
            foreach (var go in ActiveObjects())
            {
                sb.Append(PathOf(go.transform));
                Text text = go.GetComponent<Text>();
                if (text != null) sb.Append(" text=\"").Append(text.text).Append('"');
                Image image = go.GetComponent<Image>();
                if (image != null && image.sprite != null) sb.Append(" sprite=").Append(image.sprite.name);
                sb.AppendLine();
            }
            return sb.ToString();
        }

        public static string PathOf(Transform t)
        {
            return t.parent is null ? t.name : PathOf(t.parent) + "/" + t.name;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int frame;
    }
}
