// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run; not Unity's code.
// The frame loop, messages by name, Invoke, scene loads, overlap physics and mouse messages (shared/STANDIN.md).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Host-side control of the stand-in, for the example and the tests; not part of Unity's API.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> world = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static string activeScene = "", pendingScene;
        static readonly List<(MonoBehaviour target, string method, double due, int frame)> invokes = new List<(MonoBehaviour, string, double, int)>();
        static Dictionary<(int, int), (Collider, Collider)> contacts = new Dictionary<(int, int), (Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static GameObject mouseTarget;
        static bool mouseWasHeld;
        static double scaledTime;
        static int frameCount, lastId;

        internal static int NextId() { return ++lastId; }

        internal static void AddToWorld(GameObject go)
        {
            go.inWorld = true;
            world.Add(go);
            components.AddRange(go.components);
        }

        /// <summary>An empty world, as a new player: no objects, timeScale 1, no active scene, nothing pending, the mouse up.</summary>
        public static void Reset()
        {
            foreach (GameObject go in world) go.destroyed = true;
            world.Clear();
            components.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            contacts.Clear();
            activeScene = "";
            pendingScene = null;
            mouseTarget = null;
            mouseWasHeld = false;
            scaledTime = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.mousePosition = new Vector3(0, 0, 0);
            Input.SetMouseButton(0, false);
            Application.quitRequested = false;
        }

        /// <summary>Takes the object and its children out of the world, as a prefab asset.</summary>
        public static void Prefab(GameObject go)
        {
            foreach (GameObject part in Tree(go))
            {
                part.inWorld = false;
                Unlist(part);
            }
        }

        /// <summary>Gives each public GameObject or component field still null a blank, inactive object named after the field.</summary>
        public static void FillBlanks(MonoBehaviour script)
        {
            foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type t = f.FieldType;
                if (!(f.GetValue(script) is null) || (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t))) continue;
                var blank = new GameObject(f.Name);
                blank.SetActive(false);
                if (t == typeof(GameObject)) f.SetValue(script, blank);
                else if (t == typeof(Transform)) f.SetValue(script, blank.transform);
                else f.SetValue(script, blank.AddComponent(t == typeof(Collider) ? typeof(BoxCollider) : t));
            }
        }

        /// <summary>Runs one frame of that many unscaled seconds.</summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            if (pendingScene != null)
            {
                // Only objects whose root is persistent survive a load, and nothing is read from a
                // scene file, unlike Unity's LoadScene, which also builds the new scene's
                // contents; here activeScene only takes the new name.
                foreach (GameObject go in world.ToList())
                    if (!Root(go).persistent) Remove(go);
                activeScene = pendingScene;
                pendingScene = null;
            }
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;

            // Awake waits for the next Frame here, unlike Unity, which runs it inside AddComponent
            // or Instantiate when the object is already active.
            foreach (MonoBehaviour mb in Scripts())
                if (!mb.awoken && mb.gameObject.activeInHierarchy)
                {
                    mb.awoken = true;
                    Send(mb, "Awake", null);
                }
            foreach (MonoBehaviour mb in Scripts())
                if (mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    Send(mb, "Start", null);
                }
            Mouse();
            // Contacts are checked once per frame, after mouse messages and before Update, with no
            // fixed time step, unlike Unity, whose physics runs at its own fixed rate and can step
            // zero or several times in one frame.
            Physics();
            foreach (MonoBehaviour mb in Scripts())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.Dead) Send(mb, "Update", null);
            if (Time.timeScale > 0)
                foreach (var call in invokes.ToList())
                    if (call.frame < frameCount && scaledTime >= call.due - 1e-6)
                    {
                        invokes.Remove(call);
                        if (!call.target.Dead) Send(call.target, call.method, null);
                    }
            foreach (GameObject go in destroyQueue.ToList()) Remove(go);
            destroyQueue.Clear();
        }

        static List<MonoBehaviour> Scripts() { return components.OfType<MonoBehaviour>().ToList(); }

        static GameObject Root(GameObject go) { return go.transform.parent == null ? go : Root(go.transform.parent.gameObject); }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject part in Tree(child.gameObject)) yield return part;
        }

        static void Remove(GameObject go)
        {
            foreach (GameObject part in Tree(go).ToList())
            {
                part.destroyed = true;
                Unlist(part);
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        static void Unlist(GameObject part)
        {
            world.Remove(part);
            components.RemoveAll(c => ReferenceEquals(c.gameObject, part));
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add((target, method, scaledTime + time, frameCount));
        }

        // Calls a script's method by name, public or not; a subclass's method hides its base's.
        // An exception is written to standard error and the frame goes on, as Unity's player does.
        static void Send(Component target, string method, object arg)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                methods[(type, method)] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        static void SendAll(GameObject go, string method, object arg)
        {
            if (go.destroyed) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) Send(mb, method, arg);
        }

        static List<Collider> LiveColliders()
        {
            return components.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
        }

        static void Physics()
        {
            List<Collider> live = LiveColliders();
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            // Each pair of live colliders on different objects is tested, with no Rigidbody or
            // layer rules, unlike Unity, which sends trigger and collision messages only when one
            // collider of the pair has a Rigidbody.
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (live[i].gameObject != live[j].gameObject && live[i].Overlaps(live[j]))
                        now[(live[i].id, live[j].id)] = (live[i], live[j]);
            foreach (var pair in contacts)
                if (!now.ContainsKey(pair.Key)) Contact(pair.Value.Item1, pair.Value.Item2, "Exit");
            foreach (var pair in now)
                Contact(pair.Value.Item1, pair.Value.Item2, contacts.ContainsKey(pair.Key) ? "Stay" : "Enter");
            contacts = now;
        }

        static void Contact(Collider a, Collider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                SendAll(a.gameObject, "OnTrigger" + phase, b);
                SendAll(b.gameObject, "OnTrigger" + phase, a);
            }
            else
            {
                SendAll(a.gameObject, "OnCollision" + phase, new Collision(b));
                SendAll(b.gameObject, "OnCollision" + phase, new Collision(a));
            }
        }

        // OnMouseDown goes to the object whose collider holds the pointer (the nearest to the camera,
        // then the latest made); OnMouseDrag follows it while the button is held, OnMouseUp on release.
        static void Mouse()
        {
            bool held = Input.GetMouseButton(0);
            if (held && !mouseWasHeld)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // The pointer is one point, z included, that must lie inside a collider, unlike
                // Unity's ray from the camera, which can hit a collider at any depth.
                Collider hit = LiveColliders().Where(c => c.Holds(point)).OrderBy(c => c.Front).ThenByDescending(c => c.id).FirstOrDefault();
                mouseTarget = hit == null ? null : hit.gameObject;
                if (mouseTarget != null) SendAll(mouseTarget, "OnMouseDown", null);
            }
            else if (held && mouseTarget != null) SendAll(mouseTarget, "OnMouseDrag", null);
            else if (!held && mouseWasHeld && mouseTarget != null)
            {
                SendAll(mouseTarget, "OnMouseUp", null);
                mouseTarget = null;
            }
            mouseWasHeld = held;
        }

        // Instantiate: copies the object, its components and children; references inside the copied
        // tree point at the copy, as in Unity.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component made in map.Values.OfType<Component>())
                for (Type t = made.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(made) is Object target && map.TryGetValue(target, out Object mapped)) f.SetValue(made, mapped);
            foreach (GameObject part in Tree(copy)) AddToWorld(part);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, activeFlag = source.activeFlag };
            go.transform.local = source.transform.local;
            go.transform.rotation = source.transform.rotation;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components.Skip(1))
            {
                Component made = c.Copy();
                if (made is MonoBehaviour mb) mb.awoken = mb.started = false;
                go.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject part = CopyTree(child.gameObject, map);
                part.transform.parent = go.transform;
                go.transform.children.Add(part.transform);
            }
            return go;
        }
    }
}
