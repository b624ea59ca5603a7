/*
 * What the first scene does at launch: shows the main menu.
 */
using UnityEngine;

public class Startup : MonoBehaviour
{
    void Start()
    {
        SingletonMono<GlobalGUI>.I.loadMainMenu.ShowBackground(SceneIndex.MainScene);
    }
}
