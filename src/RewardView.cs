/*
 * Result screen after a fight. Setup reads the Zeni reward and bonus from GameManager, chooses a
 * win, survival result or defeat layout, and records a daily mission for the game mode. The player
 * can claim the reward, doubled if a rewarded video completes. On defeat the player can instead
 * revive for five diamonds or a video, or return to the menu. An ads-available callback,
 * registered while the view is enabled, grays the video revive button when no video is ready.
 * WalkedIn paces interstitial ads across visits.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardView : View
{
    public Text LBL_TITLE;
    public Text LBL_ZENIE;
    public Text LBL_REWARD;
    public Text LBL_BONUS;

    public GameObject BTN_CLAIM;
    public GameObject BTN_MAIN_MENU;
    public GameObject BTN_REBORN;
    public GameObject BTN_REBORN_DIAMOND;

    int reward;
    int bonus;
    //force view ads in reward view
    int RewardViewForceShowAds = 2;
    /// <summary>
    /// Alternates between 3 and 1 each time an interstitial shows, giving the next gap.
    /// </summary>
    int LastAdsOffset = 1;
    private void OnDisable()
    {
        // Removes the callback that OnEnable registered, so only an enabled view reacts to ad
        // availability changes.
        SingletonMono<AdsManager>.I.UnRegisterAdsAvailableCallback(OnAdsRefresh);
    }

    private void OnEnable()
    {
        SingletonMono<AdsManager>.I.RegisterAdsAvailableCallback(OnAdsRefresh);
    }

    public override void Setup(ViewParams viewParams)
    {
        SingletonMono<InGameGUI>.I.HideAll();

        LBL_ZENIE.text = SingletonMono<DataManager>.I.zeni.ToString();

        if (SingletonMono<GameManager>.I.isWin)
        {
            // The rating prompt shows when ratingCounter is 0, 3, 6 or 9, which is four times in
            // all. The counter stops increasing at 12 and is saved each time it increases.
            if (SingletonMono<DataManager>.I.saveData.ratingCounter < 12)
            {
                if (SingletonMono<DataManager>.I.saveData.ratingCounter % 3 == 0)
                {
                    DialogManager.Show(DialogIndex.RatingDialog, null);
                }
                SingletonMono<DataManager>.I.saveData.ratingCounter++;
                SingletonMono<DataManager>.I.SaveGameData();
            }
            

            LBL_TITLE.text = "YOU WIN";
            // A perfect win adds a fixed bonus of 5 Zeni; any other win adds none.
            if(SingletonMono<GameManager>.I.isPerfectWin)
            {
                bonus = 5;
            }
            else
            {
                bonus = 0;
            }
            reward = SingletonMono<GameManager>.I.GetZenieReward();
            // The gold buff doubles both values. For example, a perfect win with reward 40 shows
            // x80 and bonus x10.
            if(SingletonMono<DataManager>.I.saveData.buffgold)
            {
                bonus *= 2;
                reward *= 2;
            }

            LBL_REWARD.text = string.Format("x{0}", reward);
            LBL_BONUS.text = string.Format("x{0}", bonus);
            BTN_MAIN_MENU.SetActive(false);
            BTN_REBORN.SetActive(false);
            BTN_REBORN_DIAMOND.SetActive(false);
            BTN_CLAIM.SetActive(true);
        }
        else
        {
            // On a loss the bonus comes from GameManager.totalBonus instead of the fixed win
            // bonus.
            bonus = SingletonMono<GameManager>.I.totalBonus;
            reward = SingletonMono<GameManager>.I.GetZenieReward();
            if (SingletonMono<DataManager>.I.saveData.buffgold)
            {
                bonus *= 2;
                reward *= 2;
            }

            // A survival run with a non-zero reward still gets a claimable result. A zero reward,
            // or any other mode, falls through to the defeat layout.
            if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL && reward != 0)
            {
                LBL_TITLE.text = "RESULT";
                LBL_REWARD.text = string.Format("x{0}", reward);
                LBL_BONUS.text = string.Format("x{0}", bonus);
                BTN_CLAIM.SetActive(true);
                BTN_MAIN_MENU.SetActive(false);
                BTN_REBORN.SetActive(false);
                BTN_REBORN_DIAMOND.SetActive(false);
            }
            else
            {
                LBL_TITLE.text = "DEFEAT";
                LBL_REWARD.text = "x0";
                LBL_BONUS.text = "x0";
                BTN_CLAIM.SetActive(false);
                BTN_MAIN_MENU.SetActive(true);
                // Both revive buttons show only while RebornCounter is below
                // InGameManager.sMaxReborn.
                if (SingletonMono<InGameManager>.I.RebornCounter < InGameManager.sMaxReborn)
                {
                    BTN_REBORN_DIAMOND.SetActive(true);
                    BTN_REBORN.SetActive(true);
                }
                else
                {
                    BTN_REBORN_DIAMOND.SetActive(false);
                    BTN_REBORN.SetActive(false);
                }
            }
        }

        // Records one play toward the mode's daily mission on every Setup, whatever the outcome.
        if(SingletonMono<GameManager>.I.gameMode == GameMode.ARCADE)
        {
            SingletonMono<DataManager>.I.UpdateDailyMission(2, 1);
        }
        else if (SingletonMono<GameManager>.I.gameMode == GameMode.VERSUS)
        {
            SingletonMono<DataManager>.I.UpdateDailyMission(1, 1);
        }
        else if (SingletonMono<GameManager>.I.gameMode == GameMode.SURVIVAL)
        {
            SingletonMono<DataManager>.I.UpdateDailyMission(3, 1);
        }

        // Sets the revive button's initial gray state; the argument is not used by OnAdsRefresh.
        OnAdsRefresh(false);
    }

    public override void WalkedIn()
    {
        if (!SingletonMono<DataManager>.I.saveData.isUnlockAds)
        {
            // Skipped when isUnlockAds is set. Trace from 2: visit 1 leaves 1, and visit 2 reaches
            // 0 and shows an ad, which sets 3. Visit 5 shows and sets 1, and visit 6 shows and
            // sets 3. If ShowInterstitial returns false, the counter stays at or below 0 and the
            // next visit tries again.
            RewardViewForceShowAds--;
            if (RewardViewForceShowAds <= 0)
                if (SingletonMono<AdsManager>.I.ShowInterstitial())
                {
                    if(LastAdsOffset == 1)
                        LastAdsOffset = 3;
                    else
                        LastAdsOffset = 1;

                    RewardViewForceShowAds = LastAdsOffset;
                }
                
        }

        base.WalkedIn();
    }

    public void OnClaim()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);

        // The doubling offer appears only while fewer than 20 rewarded videos are recorded and a
        // video is available; otherwise the reward is added directly.
        if(SingletonMono<DataManager>.I.saveData.rewardVideoView < 20
            && SingletonMono<AdsManager>.I.IsVideoAvailable())
        {
            int totalAmount = reward + bonus;
            MessageWithOptionDialogParams param = new MessageWithOptionDialogParams();
            param.option = "Watch";
            param.defaultOption = "Claim";
            // The dialog's back button claims the plain amount without an ad.
            param.OnBackButton = () =>
            {
                SingletonMono<DataManager>.I.AddZeni(reward + bonus);
                SingletonMono<GameManager>.I.ClearToMenu();
                SingletonMono<InGameManager>.I.ChangeScene();
            };
            param.OnOptionButton = () => {
                SingletonMono<AdsManager>.I.ShowVideo((AdsManager.AdsVideoEndError error) =>
                {
                    // Only a video ending with AdsVideoEndError.None doubles the amount and counts
                    // the view. For example, reward 80 plus bonus 10 pays 180, or 90 on any error.
                    int numOfReward = 1;
                    if(error == AdsManager.AdsVideoEndError.None)
                    {
                        numOfReward = 2;
                        SingletonMono<DataManager>.I.ViewRewardedAds();
                    }
                    
                    SingletonMono<DataManager>.I.AddZeni((reward + bonus) * numOfReward);
                    SingletonMono<GameManager>.I.ClearToMenu();
                    SingletonMono<InGameManager>.I.ChangeScene();
                });
            };
            param.msg = string.Format("Watch ads to x2 your reward ({0}x2 Zeni)!!",totalAmount);
            DialogManager.Show(DialogIndex.MessageWithOptionDialog, param);
        }
        else
        {
            SingletonMono<DataManager>.I.AddZeni(reward + bonus);
            SingletonMono<GameManager>.I.ClearToMenu();
            SingletonMono<InGameManager>.I.ChangeScene();
        }
    }

    private void OnAdsRefresh(bool result)
    {
        bool isVideoAvailable = SingletonMono<AdsManager>.I.IsVideoAvailable();
        // A null material restores the image's default material, and the grayscale material marks
        // video revive as unavailable.
        BTN_REBORN.GetComponent<Button>().image.material = isVideoAvailable ? null : SingletonMono<GlobalGUI>.I.GrayscaleMaterial;
    }
    


    public void OnRebornDiamond()
    {
        // Reviving costs 5 diamonds. The check comes before SpendDiamond, so nothing is spent when
        // the player has fewer than 5.
        if (SingletonMono<DataManager>.I.diamond < 5)
        {
            MessageDialogParams param = new MessageDialogParams();
            param.msg = "Don't have enought diamond!!";
            DialogManager.Show(DialogIndex.MessageDialog, param);
            return;
        }

        SingletonMono<DataManager>.I.SpendDiamond(5);
        // Switches the view to EmptyView before InGameManager.Reborn runs.
        ViewManager.SwitchView(ViewIndex.EmptyView);
        SingletonMono<InGameManager>.I.Reborn();
    }

    public void OnReborn()
    {
        // The same limit of 20 recorded videos and the same availability check as OnClaim apply
        // here.
        if (SingletonMono<DataManager>.I.saveData.rewardVideoView >= 20
            || !SingletonMono<AdsManager>.I.IsVideoAvailable())
        {
            MessageDialogParams param = new MessageDialogParams();
            param.msg = "Ads not available! Please come back later!";
            DialogManager.Show(DialogIndex.MessageDialog, param);
            return;
        }

        // The view leaves before the video plays. A completed video counts the view, records daily
        // mission 4 and revives; any other status goes to the main menu through OnMainMenu.
        ViewManager.SwitchView(ViewIndex.EmptyView);
        bool result = SingletonMono<AdsManager>.I.ShowVideo((AdsManager.AdsVideoEndError status) =>
        {
            if(status == AdsManager.AdsVideoEndError.None)
            {
                SingletonMono<DataManager>.I.ViewRewardedAds();
                SingletonMono<DataManager>.I.UpdateDailyMission(4, 1);
                SingletonMono<InGameManager>.I.Reborn();
            }
            else
            {
                OnMainMenu();
            }
        });

        // A false return from ShowVideo shows the same unavailable message.
        if (!result)
        {
            MessageDialogParams param = new MessageDialogParams();
            param.msg = "Ads not available! Please come back later!";
            DialogManager.Show(DialogIndex.MessageDialog, param);
        }
    }

    public void OnMainMenu()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);
        SingletonMono<GameManager>.I.ClearToMenu();
        SingletonMono<InGameManager>.I.ChangeScene();
    }

    public void OnReplay()
    {
        SingletonMono<AudioManager>.I.PlaySound(MenuSoundIndex.CLICK);

        // Versus matches reset through ResetVersusMatch, and every other mode through
        // ResetNewMatch. Both then reload through ChangeScene without ClearToMenu.
        if (SingletonMono<GameManager>.I.gameMode == GameMode.VERSUS)
        {
            SingletonMono<GameManager>.I.ResetVersusMatch();
        }
        else
        {
            SingletonMono<GameManager>.I.ResetNewMatch();
        }

        SingletonMono<InGameManager>.I.ChangeScene();
    }
}
