// Stand-in for the Unity engine's player loop, which is not rebuilt: the host registers the scenes
// and runs frames here. See shared/STANDIN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static string activeScene = "";
        internal static int pendingScene = -1;
        internal static double time;
        static int frame;
        static bool building, mouseWasDown;
        static GameObject mouseTarget;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        /// <summary>Every object that exists, in creation order.</summary>
        public static GameObject[] Objects() => objects.ToArray();

        /// <summary>Adds a scene to the build, in build order; build creates its objects.</summary>
        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>
        /// One frame: input edges, mouse events, pending Starts, Updates, coroutines, rigidbody
        /// motion, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            Input.NextFrame();
            MouseEvents();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Alive(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // Only Start and Update are sent here, while Unity's loop also sends FixedUpdate and
            // LateUpdate.
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && Alive(b)) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && frame > c.yieldFrame && time + 1e-6 >= c.resumeTime) Step(c);
            coroutines.RemoveAll(c => c.done);
            MoveRigidbodies();
            if (pendingScene >= 0) LoadPendingScene();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour b && b.awoken) list.Add(b);
            return list;
        }

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Calls a message method by name, whatever its access, also from a base class.</summary>
        internal static void Call(object target, string message)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, message)] = method;
            }
            if (method == null) return;
            try
            {
                // The return value is dropped, so an IEnumerator Start never runs its body here,
                // while Unity runs it as a coroutine.
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);

        /// <summary>Awake for every behaviour of the object and its children that is now active.</summary>
        internal static void Wake(GameObject go)
        {
            if (building || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.awoken && !b.destroyed && go.activeInHierarchy)
                {
                    b.awoken = true;
                    // Only Awake is sent here, while Unity follows it with OnEnable.
                    Call(b, "Awake");
                }
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return;
            }
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                Report(e);
                return;
            }
            c.yieldFrame = frame;
            // Any yield other than WaitForSeconds, a nested coroutine included, resumes on the
            // next frame, while Unity waits for a yielded coroutine to finish.
            c.resumeTime = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static void StopInactiveCoroutines()
        {
            foreach (Coroutine c in coroutines)
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        /// <summary>
        /// OnMouseDown to the nearest collider under the mouse the frame the button goes down,
        /// OnMouseDrag to it each later frame it is held, OnMouseUp on release.
        /// </summary>
        static void MouseEvents()
        {
            bool down = Input.mouseButton;
            if (down && !mouseWasDown)
            {
                Camera camera = Camera.main;
                mouseTarget = null;
                // The cast runs along the camera's forward from the ray's origin rather than along
                // the ray, so it matches Unity only where the two agree, and OnMouseEnter,
                // OnMouseOver and OnMouseExit are not sent.
                if (camera != null && Physics.Cast(camera.ScreenPointToRay(Input.mousePosition).origin, camera.transform.forward, 0, float.MaxValue, ~(1 << 2), out RaycastHit hit))
                    mouseTarget = hit.collider.gameObject;
                SendMouse("OnMouseDown");
            }
            else if (down) SendMouse("OnMouseDrag");
            else if (mouseWasDown) SendMouse("OnMouseUp");
            mouseWasDown = down;
        }

        static void SendMouse(string message)
        {
            if (mouseTarget == null || !mouseTarget.activeInHierarchy) return;
            foreach (Component c in mouseTarget.components.ToArray())
                if (c is MonoBehaviour b && Alive(b)) Call(b, message);
        }

        /// <summary>
        /// Moves each rigidbody by its velocity, then pushes its box out of other boxes without a
        /// rigidbody along the axis of least overlap, stopping it on that axis.
        /// </summary>
        static void MoveRigidbodies()
        {
            foreach (GameObject go in objects.ToArray())
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb == null || !go.activeInHierarchy) continue;
                go.transform.position += rb.velocity * Time.deltaTime;
                BoxCollider own = go.GetComponent<BoxCollider>();
                if (own == null) continue;
                foreach (GameObject other in objects)
                {
                    BoxCollider box = other.GetComponent<BoxCollider>();
                    // Boxes with a rigidbody are skipped, so two rigidbodies pass through each
                    // other and no collision messages are sent, unlike Unity.
                    if (other == go || box == null || !other.activeInHierarchy || other.GetComponent<Rigidbody>() != null) continue;
                    Vector3 a0 = own.Min, a1 = own.Max, b0 = box.Min, b1 = box.Max;
                    float[] overlap = { Math.Min(a1.x - b0.x, b1.x - a0.x), Math.Min(a1.y - b0.y, b1.y - a0.y), Math.Min(a1.z - b0.z, b1.z - a0.z) };
                    if (overlap[0] <= 0 || overlap[1] <= 0 || overlap[2] <= 0) continue;
                    int axis = overlap[0] < overlap[1] ? (overlap[0] < overlap[2] ? 0 : 2) : (overlap[1] < overlap[2] ? 1 : 2);
                    Vector3 ownCenter = (a0 + a1) / 2, boxCenter = (b0 + b1) / 2;
                    Vector3 push = Vector3.zero;
                    Vector3 v = rb.velocity;
                    if (axis == 0) { push.x = ownCenter.x < boxCenter.x ? -overlap[0] : overlap[0]; v.x = 0; }
                    if (axis == 1) { push.y = ownCenter.y < boxCenter.y ? -overlap[1] : overlap[1]; v.y = 0; }
                    if (axis == 2) { push.z = ownCenter.z < boxCenter.z ? -overlap[2] : overlap[2]; v.z = 0; }
                    go.transform.position += push;
                    rb.velocity = v;
                }
            }
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        static void LoadPendingScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep) Destroy(go);
            activeScene = scenes[index].name;
            building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) Wake(go);
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
                foreach (Component c in go.components.ToArray()) Destroy(c);
                go.destroyed = true;
                objects.Remove(go);
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                // Components go at once with no OnDisable first, while Unity disables them before
                // OnDestroy and destroys at the end of the frame.
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            StopInactiveCoroutines();
        }

        /// <summary>
        /// Copies a hierarchy: each component is made new, then its serialized fields are copied,
        /// with references to objects inside the original pointing at their copies.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            // Every public non-readonly field is copied here, NonSerialized ones included, and
            // plain class instances stay shared, while Unity's Instantiate skips NonSerialized
            // fields and makes new copies of serializable class values.
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component source && !(source is Transform))
                    for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                                f.SetValue(pair.Value, MapValue(f.GetValue(source), map));
            copy.name = original.name + "(Clone)";
            Wake(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                    if (c is Behaviour b) ((Behaviour)made).enabled = b.enabled;
                    go.Attach(made);
                    map[c] = made;
                }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        static object MapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
            if (value is Array array)
            {
                Array made = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) made.SetValue(MapValue(array.GetValue(i), map), i);
                return made;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList made = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) made.Add(MapValue(item, map));
                return made;
            }
            return value;
        }
    }
}
