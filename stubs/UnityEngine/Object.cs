// Stand-in for Unity's UnityEngine.Object: the scene look-ups that the project calls.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public static T FindObjectOfType<T>(bool includeInactive = false) where T : class
        {
            return FindObjectsOfType<T>(includeInactive).FirstOrDefault();
        }

        /// <summary>
        /// Results come in GameObject creation order, then component order; Unity guarantees no
        /// order.
        /// </summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : class
        {
            return EngineLoop.objects.Where(o => includeInactive || o.activeInHierarchy)
                .SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }
}
