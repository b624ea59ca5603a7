// Stand-in for Unity's GameObject: a node of the scene with components, children and an active flag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string name;
        public readonly GameObject parent;
        public readonly List<Component> components = new List<Component>();
        public readonly List<GameObject> children = new List<GameObject>();
        bool active = true;

        // Unity sets the parent through Transform; the scene builder passes it here.
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            parent?.children.Add(this);
            EngineLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                HierarchyChanged(!was);
        }

        void HierarchyChanged(bool on)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                behaviour.ActiveChanged(on);
            foreach (GameObject child in children.Where(c => c.active).ToArray())
                child.HierarchyChanged(on);
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            // A component added while its GameObject is inactive gets neither Awake nor OnEnable
            // here, and a later SetActive(true) sends only OnEnable, so its Awake never runs;
            // Unity calls Awake on first activation.
            components.Add(component);
            (component as MonoBehaviour)?.Added();
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }
    }
}
