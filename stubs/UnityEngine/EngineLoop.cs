// Not Unity's API: the engine's own scene list and frame loop, which the example host drives.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    behaviour.Frame();
            Input.heldLastFrame.Clear();
            Input.heldLastFrame.UnionWith(Input.held);
        }
    }
}
