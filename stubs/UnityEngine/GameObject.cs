// Stand-in for UnityEngine.GameObject: a named, tagged, layered holder of components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keep;

        /// <summary>
        /// Any string is accepted here, while Unity throws when a tag not defined in the tag
        /// manager is assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            StandIn.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) StandIn.Wake(this);
            else StandIn.StopInactiveCoroutines();
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            StandIn.Wake(this);
            return component;
        }

        public bool CompareTag(string value) => tag == value;

        public static GameObject Find(string name)
        {
            return StandIn.objects.Find(go => go.name == name && go.activeInHierarchy);
        }
    }
}
