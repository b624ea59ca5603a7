/*
 * The player's saved data. A fresh save starts the starter pack offer at first launch.
 */
using System;
using System.Collections.Generic;

public class SaveData
{
    public int zeni;
    public int diamond;
    public Dictionary<string, int> iapPurchased = new Dictionary<string, int>();
    public DateTime starterPackTime = DateTimeHelper.GetTimeNow();
    public DateTime lastFreeCasino;
    public int dayLogin;
    public int ratingCounter;
    public bool buffgold;
    public bool isUnlockAds;
    public int rewardVideoView;
    public DateTime lastDay;
    public Dictionary<int, int> dailyMission = new Dictionary<int, int>();
}
