/*
 * Drives the main menu screen. Setup loads save data and resets the day. It then sets the
 * free-spin, daily-task and starter pack state and may open a promotion dialog for a pack the
 * player has not bought. Refresh rechecks the starter pack and gift buttons and re-enables each
 * CheckIAP under the view. The countdown coroutines tick once a second, comparing
 * DateTimeHelper.GetTimeNow with timestamps in DataManager.saveData, and switch their label to a
 * claim text when time runs out. Button handlers either open a dialog or switch views, with the
 * switch run as the callback of the loading view.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MenuView : View {
    public DailyTaskPanel OBJ_DAILY_TASK_PANEL;
    public GameObject OBJ_DAILY_TASK_NOTE;

    public Text LBL_DAILY_LOGIN_TIME;
    public GameObject OBJ_DAILY_LOGIN_NOTE;

    public Text LBL_CASINO_TIME;
    public GameObject OBJ_CASINO_NOTE;

    public Button BTN_STARTER_PACK;

    public Button BTN_PACK_1;
    public Button BTN_PACK_2;
    public Button BTN_PACK_3;
    public Button BTN_PACK_4;
    public Button BTN_PACK_50;
    public Button BTN_PACK_ALL;

    public Button NOEL_GIFT;

    /// <summary>
    /// Set to false at the end of every Setup; shared by all instances because it is static.
    /// </summary>
    static bool firstTime = true;
    bool dailyTaskPanelOpen = false;
    /// <summary>
    /// Counts Setup calls on this instance. A promo is considered only when the count is even, so
    /// repeated Setup calls on one instance check promos on the first, third, fifth and so on.
    /// </summary>
    int showCounter= 0;
    /// <summary>
    /// Product ids eligible for a promo dialog. Setup drops each id already present as a key in
    /// saveData.iapPurchased, whatever its stored count.
    /// </summary>
    static readonly string[] sPromoPackage = new string[] { "com.dragon.starterpack", "com.dragon.fighter_pack.1", "com.dragon.fighter_pack.2", "com.dragon.fighter_pack.3", "com.dragon.fighter_pack.50", "com.dragon.fighter_pack.all" };

    public override void Setup(ViewParams viewParams)
    {
        // Both RegisterSaveData calls run before Load, and NoelGiftManager.Init runs after it, so
        // IsClaimedGift below is read only after loading.
        SingletonMono<GiftCodeManager>.I.RegisterSaveData();
        Singleton<NoelGiftManager>.I.RegisterSaveData();
        Singleton<AFramework.SaveGameManager>.I.Load(true,true);
        Singleton<NoelGiftManager>.I.Init();

        NOEL_GIFT.gameObject.SetActive(!Singleton<NoelGiftManager>.I.IsClaimedGift());

        // The day reset runs before the casino, starter pack and daily task checks below, which
        // all read saveData.
        SingletonMono<DataManager>.I.CheckResetNewDay();
        CheckCasino();
        CheckStarterPack();


        // The red note on the daily task button shows only when CheckDailyTask reports something
        // new. The panel is treated as closed after each Setup.
        bool haveNewDailyTask = OBJ_DAILY_TASK_PANEL.CheckDailyTask();
        OBJ_DAILY_TASK_NOTE.SetActive(haveNewDailyTask);
        dailyTaskPanelOpen = false;

        bool iapPurchased = false;
        if ((DateTimeHelper.GetTimeNow() - SingletonMono<DataManager>.I.saveData.starterPackTime).TotalSeconds < 86400  || 
            (SingletonMono<DataManager>.I.saveData.iapPurchased.ContainsKey("com.dragon.starterpack") && SingletonMono<DataManager>.I.saveData.iapPurchased["com.dragon.starterpack"] > 0))
        {
            iapPurchased = true;
        }

        if (showCounter % 2 == 0)
        { 
            List<string> list = new List<string>();
            for(int i =0; i < sPromoPackage.Length; i++)
            {
                // Owning the last id in the array as a key removes every candidate, so the list
                // ends up empty and no promo dialog opens.
                if (!SingletonMono<DataManager>.I.saveData.iapPurchased.ContainsKey(sPromoPackage[i]) &&
                    !SingletonMono<DataManager>.I.saveData.iapPurchased.ContainsKey("com.dragon.fighter_pack.all"))
                {
                    list.Add(sPromoPackage[i]);
                }
            }
            if (list.Count > 0)
            {
                // Random.Range with int arguments excludes the upper bound. For example, with 3
                // candidates it returns 0, 1 or 2.
                string pack = list[UnityEngine.Random.Range(0, list.Count)];
                StartCoroutine(CRShowPromoDialog(pack));
            }
        }
        showCounter++;
        firstTime = false;

        Refresh();
    }

    public override void Refresh()
    {
        base.Refresh();
        // Hides the starter pack button once it has a purchase count above 0, or once 86400
        // seconds (24 hours) have passed since starterPackTime. Nothing here shows the button
        // again.
        if ((SingletonMono<DataManager>.I.saveData.iapPurchased.ContainsKey("com.dragon.starterpack") && SingletonMono<DataManager>.I.saveData.iapPurchased["com.dragon.starterpack"] > 0)
            || (DateTimeHelper.GetTimeNow() - SingletonMono<DataManager>.I.saveData.starterPackTime).TotalSeconds >= 86400)
        {
            BTN_STARTER_PACK.gameObject.SetActive(false);
        }

        // Passing true also collects CheckIAP components on inactive children, so hidden pack
        // buttons are re-enabled too.
        CheckIAP[] list = GetComponentsInChildren<CheckIAP>(true);
        for (int i = 0; i < list.Length; i++)
        {
            list[i].enabled = true;
        }

        NOEL_GIFT.gameObject.SetActive(!Singleton<NoelGiftManager>.I.IsClaimedGift());
    }

    IEnumerator CRShowPromoDialog(string promoPack)
    {
        // The dialog opens one second after Setup starts this coroutine. A null id ends it without
        // a dialog, and an id matching no case opens nothing.
        yield return new WaitForSeconds(1f);

        if (promoPack==null)
            yield break;
        switch (promoPack)
        {
            case "com.dragon.starterpack":
                DialogManager.Show(DialogIndex.BuyStarterPackDialog, new BuyStarterPackDialogParams());
                break;
            case "com.dragon.fighter_pack.1":
                DialogManager.Show(DialogIndex.BuyFighterPack1Dialog, new DialogParams());
                break;
            case "com.dragon.fighter_pack.2":
                DialogManager.Show(DialogIndex.BuyFighterPack2Dialog, new DialogParams());
                break;
            case "com.dragon.fighter_pack.3":
                DialogManager.Show(DialogIndex.BuyFighterPack3Dialog, new DialogParams());
                break;
            case "com.dragon.fighter_pack.4":
                DialogManager.Show(DialogIndex.BuyFighterPack4Dialog, new DialogParams());
                break;
            case "com.dragon.fighter_pack.50":
                DialogManager.Show(DialogIndex.BuyFighterPack50Dialog, new DialogParams());
                break;
            case "com.dragon.fighter_pack.all":
                DialogManager.Show(DialogIndex.BuyFighterPackAllDialog, new DialogParams());
                break;
        }
    }

    IEnumerator CRShowStarterPack()
    {
        yield return new WaitForSeconds(1f);
        DialogManager.Show(DialogIndex.BuyStarterPackDialog, new BuyStarterPackDialogParams());
    }

    IEnumerator CRShowComboPack1()
    {
        yield return new WaitForSeconds(1f);
        DialogManager.Show(DialogIndex.BuyComboPack1Dialog);
    }

    IEnumerator CRShowComboPack2()
    {
        yield return new WaitForSeconds(1f);
        DialogManager.Show(DialogIndex.BuyComboPack2Dialog);
    }

    public override bool PreWalkIn()
    {
        SingletonMono<UI2DManager>.I.ShowUI(UI2DManager.UI2D.MENU);
        return base.PreWalkIn();
    }

    public override void WalkedIn()
    {
        SingletonMono<AudioManager>.I.PlayMusic(MusicIndex.MAIN);

        SingletonMono<GlobalGUI>.I.loadUIView.EndLoadView(() => { });
    }

    public override void WalkedOut()
    {
        SingletonMono<AudioManager>.I.StopMusic();
        // StopCoroutine with a string stops only coroutines started by name. That is why
        // CheckDailyLogin starts DailyLoginCountdown with the string overload.
        StopCoroutine("DailyLoginCountdown");
    }

    public void OnStartGame()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        // The view switch runs inside the callback passed to StartLoadView, so it happens after the
        // loading view has started.
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() => { ViewManager.SwitchView(ViewIndex.SelectModeView); });
    }

    public void OnShop()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() => { ViewManager.SwitchView(ViewIndex.ShopView); });
    }

    public void OnHowToPlay()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() => { ViewManager.SwitchView(ViewIndex.TutorialView); });
    }

    public void OnSetting()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() => { ViewManager.SwitchView(ViewIndex.SettingView); });
    }

    public void OnCasino()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GlobalGUI>.I.loadUIView.StartLoadView(() => { ViewManager.SwitchView(ViewIndex.CasinoView); });
    }

 

    public void OnStarterPack()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        DialogManager.Show(DialogIndex.BuyStarterPackDialog, new BuyStarterPackDialogParams());
    }

    public void OnFighterPack(int index)
    {
        // Index 6 opens the Noel pack dialog instead of a fighter pack.
        if(index == 6)
        {
            DialogManager.Show(DialogIndex.NoelPackDialog);
            return;
        }

        // Any other index is added to BuyFighterPack1Dialog as an enum offset, so index 0 opens
        // that dialog itself.
        DialogManager.Show(DialogIndex.BuyFighterPack1Dialog + index);
    }

    public void OnDailyMission()
    {
        // Each tap flips the open state and plays click on open or back on close. The new-task
        // note is hidden after either tap.
        dailyTaskPanelOpen = !dailyTaskPanelOpen;
        if (dailyTaskPanelOpen)
        {
            SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
            OBJ_DAILY_TASK_PANEL.Open();
        }
        else
        {
            SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.BACK);
            OBJ_DAILY_TASK_PANEL.Close();
        }
        OBJ_DAILY_TASK_NOTE.SetActive(false);
    }

    public void OnDailyLoginReward()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        // Only the day of the month is compared with the saved dayLogin. For example, today the
        // 5th against a saved 4 runs UpdateLoginReward and opens the dialog, while a saved 5 skips
        // straight to CheckDailyLogin.
        int day = DateTimeHelper.GetTimeNow().Day;
        if (day != SingletonMono<DataManager>.I.saveData.dayLogin)
        {
            SingletonMono<DataManager>.I.UpdateLoginReward(day);
            DialogManager.Show(DialogIndex.DailyLoginDialog);
        }

        CheckDailyLogin();
    }

    private void CheckDailyLogin()
    {
        // A different day number means the reward is claimable, so the note and "CAN CLAIM" are
        // shown. Otherwise the countdown to the end of the day runs.
        if(DateTimeHelper.GetTimeNow().Day != SingletonMono<DataManager>.I.saveData.dayLogin)
        {
            OBJ_DAILY_LOGIN_NOTE.SetActive(true);
            LBL_DAILY_LOGIN_TIME.text = "CAN CLAIM";
        }
        else
        {
            StartCoroutine("DailyLoginCountdown");
        }
    }

    IEnumerator DailyLoginCountdown()
    {
        OBJ_DAILY_LOGIN_NOTE.SetActive(false);
        DateTime timeNow;
        // Updates the label with the seconds left until 23:59:59.999, then waits a second. The
        // loop ends once the current day of the month differs from dayLogin, and the note and "CAN
        // CLAIM" come back.
        do
        {
            LBL_DAILY_LOGIN_TIME.text = TimeToString(TimeEndOfDay());
            yield return new WaitForSeconds(1);
            timeNow = DateTimeHelper.GetTimeNow();
            
        } while(timeNow.Day == SingletonMono<DataManager>.I.saveData.dayLogin);

        yield return null;
        OBJ_DAILY_LOGIN_NOTE.SetActive(true);
        LBL_DAILY_LOGIN_TIME.text = "CAN CLAIM";
    }

    private void CheckCasino()
    {
        // The free spin returns 900 seconds (15 minutes) after lastFreeCasino. Before that,
        // CasinoCountdown shows the remaining time.
        if((DateTimeHelper.GetTimeNow() - SingletonMono<DataManager>.I.saveData.lastFreeCasino).TotalSeconds >= 900)
        {
            OBJ_CASINO_NOTE.SetActive(true);
            LBL_CASINO_TIME.text = "FREE SPIN";
        }
        else
        {
            StartCoroutine("CasinoCountdown");
        }
    }

    IEnumerator CasinoCountdown()
    {
        OBJ_CASINO_NOTE.SetActive(false);
        double remainTime = 0;
        do
        {
            // Worked example: lastFreeCasino 600 seconds ago gives 300, shown as "00:05:00". The
            // loop exits after the wait that follows the first negative value.
            remainTime = 900 - (DateTimeHelper.GetTimeNow() - SingletonMono<DataManager>.I.saveData.lastFreeCasino).TotalSeconds;
            LBL_CASINO_TIME.text = TimeToString((int)remainTime);
            yield return new WaitForSeconds(1);
        } while (remainTime >= 0);

        yield return null;
        OBJ_CASINO_NOTE.SetActive(true);
        LBL_CASINO_TIME.text = "FREE SPIN";
    }

    private void CheckStarterPack()
    {
        // Hides the button only. It is hidden once bought, or once the 24-hour window since
        // starterPackTime has passed; otherwise it keeps its scene state.
        if ((SingletonMono<DataManager>.I.saveData.iapPurchased.ContainsKey("com.dragon.starterpack") && SingletonMono<DataManager>.I.saveData.iapPurchased["com.dragon.starterpack"] > 0))
        {
            BTN_STARTER_PACK.gameObject.SetActive(false);
        }
        else if ((DateTimeHelper.GetTimeNow() - SingletonMono<DataManager>.I.saveData.starterPackTime).TotalSeconds >= 86400)
        {
            BTN_STARTER_PACK.gameObject.SetActive(false);
        }
    }

    IEnumerator CRStarterPackCountdown()
    {
        double remainTime = 0;
        do
        {
            remainTime = 86400 - (DateTimeHelper.GetTimeNow() - SingletonMono<DataManager>.I.saveData.starterPackTime).TotalSeconds;
            yield return new WaitForSeconds(1);
        } while (remainTime >= 0);

        yield return null;
    }

    private int TimeEndOfDay()
    {
        DateTime timeNow = DateTimeHelper.GetTimeNow();
        // Worked example: at 23:00:00 the target is 23:59:59.999, so the difference is 3599.999
        // seconds and the int cast gives 3599.
        DateTime dateTime = new DateTime(timeNow.Year, timeNow.Month, timeNow.Day, 23, 59, 59, 999);
        return (int)(dateTime - timeNow).TotalSeconds;
    }

    private string TimeToString(int time)
    {
        // Splits seconds into h:m:s. For example, 3725 gives second 5, minutes 62 % 60 = 2 and
        // hour 1, formatted as "01:02:05".
        int second = time % 60;
        int minutes = (time / 60) % 60;
        int hour = time / 3600;

        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minutes, second);
    }


    void Update()
    {
        // In Unity, the Android back button also reports as KeyCode.Escape.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            DialogManager.Show(DialogIndex.ExitGameDialog);
        }
    }

    public void ShowOfferWall()
    {
        if (SingletonMono<AdsManager>.I.IsOfferWallAvailable())
        {
            // The offer wall callback receives the diamond amount. It shows the amount in a
            // message, adds it and saves immediately.
            if (SingletonMono<AdsManager>.I.ShowOfferWall((int diamond) => {
                MessageDialogParams msgParam = new MessageDialogParams();
                msgParam.msg = string.Format("You get {0} diamond from free diamond!!", diamond);
                DialogManager.Show(DialogIndex.MessageDialog, msgParam);
                SingletonMono<DataManager>.I.AddDiamond(diamond);
                SingletonMono<DataManager>.I.SaveGameData();
            }))
            { }
                
        }
        else
        {
            // Shown when IsOfferWallAvailable is false; the offer wall is not opened.
            MessageDialogParams param = new MessageDialogParams();
            param.msg = "Ads not available! Please come back later!";
            DialogManager.Show(DialogIndex.MessageDialog, param);
        }
    }

    public void OnAdsAchievement()
    {
        DialogManager.Show(DialogIndex.AchievementDialog);
    }

    public void OnNoelGift()
    {
        DialogManager.Show(DialogIndex.NoelGiftDialog);
    }
}
