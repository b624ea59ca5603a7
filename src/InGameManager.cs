/*
 * Runs a match: pause, revives, the end of the fight and the change to the next scene.
 */
using UnityEngine;

public class InGameManager : SingletonMono<InGameManager>
{
    public static int sMaxReborn = 1;

    public int RebornCounter;
    public bool isPaused;

    public void OnPause()
    {
        isPaused = true;
    }

    public void OnResume()
    {
        isPaused = false;
    }

    public void Reborn()
    {
        RebornCounter++;
        SingletonMono<InGameGUI>.I.gameObject.SetActive(true);
    }

    // The fight hands on its result here; the result screen shows it.
    public void OnFightEnd(bool isWin, bool isPerfectWin, int zeni, int bonus)
    {
        GameManager gameManager = SingletonMono<GameManager>.I;
        gameManager.isWin = isWin;
        gameManager.isPerfectWin = isPerfectWin;
        gameManager.zeniReward = zeni;
        gameManager.totalBonus = bonus;
        ViewManager.SwitchView(ViewIndex.RewardView);
    }

    public void ChangeScene()
    {
        isPaused = false;
        SingletonMono<GlobalGUI>.I.loadMainMenu.ShowBackground(SingletonMono<GameManager>.I.nextScene);
    }
}
