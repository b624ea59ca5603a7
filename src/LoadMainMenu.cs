/*
 * Loads a scene: the main scene shows the main menu, the battle scene the fight's intro.
 */
using UnityEngine;

public enum SceneIndex { MainScene, BattleScene }

public class LoadMainMenu : MonoBehaviour
{
    public void ShowBackground(SceneIndex scene)
    {
        if (scene == SceneIndex.MainScene)
        {
            SingletonMono<InGameGUI>.I.HideAll();
            ViewManager.SwitchView(ViewIndex.MenuView);
        }
        else
        {
            SingletonMono<InGameManager>.I.RebornCounter = 0;
            ViewManager.SwitchView(ViewIndex.PrepareFightView);
        }
    }
}
