/*
 * Pause screen. On entry it calls InGameManager.OnPause and sets Time.timeScale to 0. Resume and
 * exit set timeScale back to 1 before leaving: resume then calls InGameManager.OnResume, and exit
 * clears to the main menu.
 */
using UnityEngine;

public class PauseView : View
{
    public override bool PreWalkIn()
    {
        SingletonMono<InGameManager>.I.OnPause();
        Time.timeScale = 0;
        return base.PreWalkIn();
    }

    public void OnHelp()
    {
        ViewManager.SwitchView(ViewIndex.HelpView);
    }

    public void OnExit()
    {
        Time.timeScale = 1;
        SingletonMono<GameManager>.I.ClearToMenu();
        ViewManager.BackEmptyWithView(ViewIndex.EmptyView, null, () =>
        {
            SingletonMono<GlobalGUI>.I.loadMainMenu.ShowBackground(SceneIndex.MainScene);
        });
    }

    public void OnResume()
    {
        Time.timeScale = 1;
        SingletonMono<InGameManager>.I.OnResume();
        ViewManager.BackEmptyWithView(ViewIndex.EmptyView, null, null);
    }
}
