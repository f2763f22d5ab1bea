// Stand-in for the Unity engine: the stand-in-only Engine that loads scenes, runs frames, sends the
// scripts' messages, runs invokes and coroutines, and finds trigger and contact pairs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static bool quit;
        public static int exceptions;
        internal static int frameCount;

        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        internal static bool building;
        internal static int loadedLevel = -1, pendingLevel = -1;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider> colliders = new List<Collider>();
        static readonly List<Component> made = new List<Component>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static Dictionary<(Collider, Collider), bool> pairs = new Dictionary<(Collider, Collider), bool>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Invocation { public MonoBehaviour owner; public string method; public float at; }
        class Routine { public MonoBehaviour owner; public string name; public IEnumerator body; public float at; public int frame; public bool timed, done; }

        /// <summary>Makes a GameObject outside the scene: active, sent no messages, kept across loads.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        /// <summary>Runs one frame of 0.02 s.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            behaviours.RemoveAll(b => b.destroyed);
            colliders.RemoveAll(c => c.destroyed);
            objects.RemoveAll(o => o.destroyed);
            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list)
            {
                if (Live(b) && b.awoken && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // Unity runs FixedUpdate zero, one or several times a frame depending on
            // fixedDeltaTime; here it runs exactly once in every frame while timeScale is above
            // zero, and the contact pass runs right after it.
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                PhysicsPass();
            }
            Each("Update");
            RunDue();
            Each("LateUpdate");
            Input.EndFrame();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
        }

        /// <summary>Runs frames for that many seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / 0.02f);
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        /// <summary>Destroys every object, forgets the scenes, and sets time, input, PlayerPrefs, quit and exceptions back.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); colliders.Clear(); made.Clear();
            invokes.Clear(); routines.Clear(); pairs.Clear(); scenes.Clear();
            building = false; loadedLevel = -1; pendingLevel = -1; frameCount = 0;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Input.Reset(); PlayerPrefs.DeleteAll();
            quit = false; exceptions = 0;
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.gameObject.inScene;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && Live(b)) Send(b, message);
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour b) behaviours.Add(b);
            if (c is Collider col) colliders.Add(col);
        }

        internal static T[] Find<T>() where T : Component
        {
            return objects.Where(o => !o.destroyed && o.inScene && o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        // ---- messages ----

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls the named method if the behaviour's class has it; an exception is printed and counted.</summary>
        internal static object Call(Component target, string name, params object[] args)
        {
            MethodInfo m = Method(target.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        /// <summary>Prints an exception on standard error and counts it, as the engine does with a throwing message.</summary>
        public static void Report(Exception e)
        {
            exceptions++;
            Console.Error.WriteLine(e);
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args) { Call(b, message, args); }

        static void Wake(IEnumerable<Component> list)
        {
            foreach (Component c in list.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed || !b.gameObject.activeInHierarchy || !b.gameObject.inScene) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
            }
        }

        internal static void Wake(Component c)
        {
            if (building) made.Add(c);
            else Wake(new[] { c });
        }

        static List<GameObject> Subtree(GameObject go, bool activeOnly)
        {
            List<GameObject> list = new List<GameObject> { go };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform child in list[i].transform.children)
                    if (!activeOnly || child.gameObject.activeSelf) list.Add(child.gameObject);
            return list;
        }

        internal static void ActiveChanged(GameObject go, bool activated)
        {
            if (building || !go.inScene) return;
            List<GameObject> tree = Subtree(go, true);
            if (activated)
            {
                Wake(tree.SelectMany(o => o.components));
                return;
            }
            foreach (GameObject o in tree)
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                {
                    StopRoutines(b, null);
                    if (b.awoken && b.enabled) Send(b, "OnDisable");
                }
        }

        /// <summary>
        /// Unity's Object.Destroy puts off the actual destruction until after the current Update
        /// loop; here OnDisable and OnDestroy are sent and the whole subtree is marked destroyed at
        /// once, so scripts later in the same frame already see it as gone.
        /// </summary>
        internal static void DestroyObject(GameObject go)
        {
            if (go.destroyed) return;
            List<GameObject> tree = Subtree(go, false);
            foreach (GameObject o in tree)
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                    Farewell(b);
            foreach (GameObject o in tree)
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b) Farewell(b);
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        static void Farewell(MonoBehaviour b)
        {
            StopRoutines(b, null);
            if (!b.awoken || !b.gameObject.inScene) return;
            if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnDisable");
            Send(b, "OnDestroy");
        }

        // ---- scenes ----

        static void Load(int index)
        {
            foreach (GameObject o in objects.ToArray())
                if (!o.destroyed && o.inScene && !o.keep && o.transform.parent == null) DestroyObject(o);
            loadedLevel = index;
            made.Clear();
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            List<Component> list = new List<Component>(made);
            made.Clear();
            Wake(list);
        }

        internal static string LevelName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : null; }

        internal static int LevelIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        // ---- invokes and coroutines ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay });
        }

        internal static object StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Step(r);
            return r;
        }

        internal static void StopRoutines(MonoBehaviour owner, string name)
        {
            foreach (Routine r in routines)
                if (r.owner == (object)owner && (name == null || r.name == name)) r.done = true;
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more) r.done = true;
            if (r.done)
            {
                routines.Remove(r);
                return;
            }
            // Unity waits for a yielded nested coroutine until it ends; here any yielded value
            // other than WaitForSeconds, a nested routine included, just resumes the routine in
            // the next frame.
            r.timed = r.body.Current is WaitForSeconds;
            if (r.timed) r.at = Time.time + ((WaitForSeconds)r.body.Current).seconds;
            r.frame = frameCount;
        }

        static bool Due(float at) { return Time.time >= at - 0.0001f; }

        static void RunDue()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!Due(i.at)) continue;
                invokes.Remove(i);
                if (!i.owner.destroyed) Send(i.owner, i.method);
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.done || r.owner.destroyed) routines.Remove(r);
                else if (r.timed ? Due(r.at) : frameCount > r.frame) Step(r);
            }
        }

        // ---- physics ----

        static bool Touching(Collider c)
        {
            return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.inScene;
        }

        /// <summary>
        /// Unity tests the colliders' real shapes; here only axis-aligned bounds are compared, and
        /// the comparison is strict, so boxes that merely share a face do not overlap.
        /// </summary>
        static bool Overlap(Bounds a, Bounds b)
        {
            return Math.Abs(a.center.x - b.center.x) < (a.size.x + b.size.x) / 2
                && Math.Abs(a.center.y - b.center.y) < (a.size.y + b.size.y) / 2
                && Math.Abs(a.center.z - b.center.z) < (a.size.z + b.size.z) / 2;
        }

        /// <summary>
        /// Unity sends trigger messages only when at least one of the pair has a Rigidbody, and
        /// also sends the Stay messages and OnCollisionExit; here a trigger pair fires without any
        /// Rigidbody, and only OnTriggerEnter, OnTriggerExit and OnCollisionEnter are ever sent.
        /// </summary>
        static void PhysicsPass()
        {
            Collider[] live = colliders.Where(Touching).ToArray();
            Bounds[] bounds = live.Select(c => c.bounds).ToArray();
            Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    if (live[i].gameObject == (object)live[j].gameObject || !Overlap(bounds[i], bounds[j])) continue;
                    var key = (live[i], live[j]);
                    if (pairs.TryGetValue(key, out bool trigger)) now[key] = trigger;
                    else
                    {
                        now[key] = live[i].isTrigger || live[j].isTrigger;
                        entered.Add(key);
                    }
                }
            Dictionary<(Collider, Collider), bool> before = pairs;
            pairs = now;
            foreach (var pair in before)
                if (!now.ContainsKey(pair.Key) && pair.Value && Touching(pair.Key.Item1) && Touching(pair.Key.Item2))
                    Tell(pair.Key.Item1, pair.Key.Item2, "OnTriggerExit");
            foreach (var (a, b) in entered)
            {
                if (!Touching(a) || !Touching(b)) continue;
                if (now[(a, b)]) Tell(a, b, "OnTriggerEnter");
                else if (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
                {
                    Vector3 va = Velocity(a), vb = Velocity(b);
                    foreach (MonoBehaviour m in Receivers(a)) Send(m, "OnCollisionEnter", new Collision(b.gameObject, va - vb));
                    foreach (MonoBehaviour m in Receivers(b)) Send(m, "OnCollisionEnter", new Collision(a.gameObject, vb - va));
                }
            }
        }

        static Vector3 Velocity(Collider c)
        {
            Rigidbody body = c.GetComponent<Rigidbody>();
            return body == null ? Vector3.zero : body.velocity;
        }

        static MonoBehaviour[] Receivers(Collider c)
        {
            return c.gameObject.components.OfType<MonoBehaviour>().Where(m => m.awoken && Live(m)).ToArray();
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour m in Receivers(a)) Send(m, message, b);
            if (Touching(b)) foreach (MonoBehaviour m in Receivers(b)) Send(m, message, a);
        }

        internal static Collider[] Overlapping(Vector3 point, float radius)
        {
            return colliders.Where(Touching).Where(c =>
            {
                Bounds b = c.bounds;
                float dx = Math.Max(0, Math.Abs(point.x - b.center.x) - b.size.x / 2);
                float dy = Math.Max(0, Math.Abs(point.y - b.center.y) - b.size.y / 2);
                float dz = Math.Max(0, Math.Abs(point.z - b.center.z) - b.size.z / 2);
                return dx * dx + dy * dy + dz * dz <= radius * radius;
            }).ToArray();
        }

        // ---- Instantiate ----

        internal static GameObject Copy(GameObject original)
        {
            return Copy(original, original.transform.position, original.transform.rotation);
        }

        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> created = new List<Component>();
            GameObject copy = CopyTree(original, map, created);
            foreach (KeyValuePair<object, object> entry in map.ToArray())
                if (entry.Key is Component from && !(from is Transform)) CopyFields(from, entry.Value, map);
            copy.transform.localPos = position;
            copy.transform.localRot = rotation;
            foreach (Component c in created) Wake(c);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<object, object> map, List<Component> created)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPos = original.transform.localPos;
            copy.transform.localRot = original.transform.localRot;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType());
                made.Attach(copy);
                map[c] = made;
                created.Add(made);
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, created);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPos = child.localPos;
                childCopy.transform.localRot = child.localRot;
            }
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            // Unity's Instantiate copies only serialized fields, so private fields without
            // SerializeField start at their defaults in the clone; here every instance field is
            // copied, whatever its access or attributes.
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            if (value is Object) return map.TryGetValue(value, out object mapped) ? mapped : value;
            if (value is Array array)
            {
                Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) result.SetValue(CopyValue(array.GetValue(i), map), i);
                return result;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList result = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) result.Add(CopyValue(item, map));
                return result;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly)
            {
                object result = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, result, map);
                return result;
            }
            return value;
        }
    }
}
