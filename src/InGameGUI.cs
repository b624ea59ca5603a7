/*
 * The in-game HUD; its pause button opens the pause screen.
 */
using UnityEngine;

public class InGameGUI : SingletonMono<InGameGUI>
{
    public void HideAll()
    {
        gameObject.SetActive(false);
    }

    public void OnPause()
    {
        ViewManager.SwitchView(ViewIndex.PauseView);
    }
}
