/*
 * The loading screen: StartLoadView shows it and EndLoadView hides it, each then runs its callback.
 */
using System;
using UnityEngine;

public class LoadUIView : MonoBehaviour
{
    public void StartLoadView(Action callback)
    {
        gameObject.SetActive(true);
        callback();
    }

    public void EndLoadView(Action callback)
    {
        gameObject.SetActive(false);
        callback();
    }
}
