// Stand-in for UnityEngine.Object: a destroyed object compares equal to null and converts to false.
namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        /// <summary>
        /// Only GameObjects can be copied here, while Unity also accepts components.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)StandIn.Clone(original as GameObject);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = StandIn.Clone(original as GameObject);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(Object)copy;
        }

        /// <summary>
        /// Destruction happens at once here, while Unity defers it until the current frame's Update
        /// loop ends.
        /// </summary>
        public static void Destroy(Object obj) => StandIn.Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in StandIn.objects)
                if (go.activeInHierarchy && go.GetComponent<T>() is T found) return found;
            return null;
        }
    }
}
