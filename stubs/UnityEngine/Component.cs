// Stand-in for Unity's Component: a part of a GameObject.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public string name => gameObject.name;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            return InChildren<T>(gameObject, includeInactive).ToArray();
        }

        static IEnumerable<T> InChildren<T>(GameObject node, bool includeInactive) where T : class
        {
            if (!includeInactive && !node.activeInHierarchy)
                return Enumerable.Empty<T>();
            return node.components.OfType<T>().Concat(node.children.SelectMany(c => InChildren<T>(c, includeInactive)));
        }
    }
}
