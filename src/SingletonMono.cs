/*
 * A component that the scene holds once; I finds it, even while its object is hidden.
 */
using UnityEngine;

public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T I
    {
        get { return FindObjectOfType<T>(true); }
    }
}
