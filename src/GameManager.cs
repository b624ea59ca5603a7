/*
 * The match across both scenes: the mode, the fighters, the result the fight hands on, and the
 * scene that comes next.
 */
using UnityEngine;

public enum GameMode { ARCADE, VERSUS, SURVIVAL }

public class GameManager : SingletonMono<GameManager>
{
    public GameMode gameMode;
    public int player;
    public int npc;
    public bool isWin;
    public bool isPerfectWin;
    public int totalBonus;
    public int zeniReward;
    public SceneIndex nextScene;

    public int GetZenieReward()
    {
        return zeniReward;
    }

    public void ClearToMenu()
    {
        nextScene = SceneIndex.MainScene;
    }

    public void ResetNewMatch()
    {
        isWin = false;
        isPerfectWin = false;
        totalBonus = 0;
        zeniReward = 0;
        nextScene = SceneIndex.BattleScene;
    }

    public void ResetVersusMatch()
    {
        ResetNewMatch();
    }
}
