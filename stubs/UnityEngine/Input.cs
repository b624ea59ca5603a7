// Stand-in for Unity's Input: the host holds keys; a key is down on the first frame it is held.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        internal static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !heldLastFrame.Contains(key);
        }
    }
}
