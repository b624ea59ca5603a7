/*
 * Starts the fight: the in-game HUD shows, then the callback runs.
 */
using System;
using UnityEngine;

public class LoadBattle : MonoBehaviour
{
    public void EnterBattle(Action callback)
    {
        SingletonMono<InGameGUI>.I.gameObject.SetActive(true);
        callback();
    }
}
