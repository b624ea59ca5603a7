/*
 * The player's data. It is registered with SaveGameManager and loaded when the game starts, and
 * every change is saved.
 */
using UnityEngine;

public class DataManager : SingletonMono<DataManager>
{
    /// <summary>
    /// Looked up in SaveGameManager on every access, so it fails until Awake has registered and
    /// loaded "saveData".
    /// </summary>
    public SaveData saveData
    {
        get { return Singleton<AFramework.SaveGameManager>.I.Get<SaveData>("saveData"); }
    }

    public int zeni
    {
        get { return saveData.zeni; }
    }

    public int diamond
    {
        get { return saveData.diamond; }
    }

    void Awake()
    {
        // Register must come before Load, which fills only registered keys. Load(true, true)
        // rereads the file and makes a fresh SaveData if the file lacks one.
        Singleton<AFramework.SaveGameManager>.I.Register("saveData", typeof(SaveData));
        Singleton<AFramework.SaveGameManager>.I.Load(true, true);
    }

    public void SaveGameData()
    {
        Singleton<AFramework.SaveGameManager>.I.Save();
    }

    public void AddZeni(int amount)
    {
        // Each change edits the shared SaveData and then writes the whole save file.
        saveData.zeni += amount;
        SaveGameData();
    }

    public void AddDiamond(int amount)
    {
        saveData.diamond += amount;
        SaveGameData();
    }

    public void SpendDiamond(int amount)
    {
        saveData.diamond -= amount;
        SaveGameData();
    }

    // A new day clears the day's daily mission progress.
    public void CheckResetNewDay()
    {
        // Only calendar dates are compared: 23:59 followed by 00:01 counts as a new day. A fresh
        // save's lastDay is the default DateTime, so the first check resets.
        if (DateTimeHelper.GetTimeNow().Date != saveData.lastDay.Date)
        {
            saveData.lastDay = DateTimeHelper.GetTimeNow();
            saveData.dailyMission.Clear();
            SaveGameData();
        }
    }

    public void UpdateLoginReward(int day)
    {
        saveData.dayLogin = day;
        SaveGameData();
    }

    public void UpdateDailyMission(int id, int amount)
    {
        // A new id leaves progress at 0: UpdateDailyMission(2, 3) stores 3, and a second call
        // stores 6.
        saveData.dailyMission.TryGetValue(id, out int progress);
        saveData.dailyMission[id] = progress + amount;
        SaveGameData();
    }

    public void ViewRewardedAds()
    {
        saveData.rewardVideoView++;
        SaveGameData();
    }
}
