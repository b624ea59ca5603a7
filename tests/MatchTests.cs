// Jobs 11-25: a match, from the fight's intro to its result.
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests
{
    [Fact]
    public void PrepareFightSlidesInThenEntersBattle()
    {
        Game game = new Game();
        // The fighters start at x 0 and have slid to ±250 after 1.5 s. At 3.45 s the intro view
        // still shows, and by 3.5 s the match is in EmptyView, which is why Fight waits 3.5.
        string shown = game.Run("play ARCADE 1 2");
        Assert.Contains("p1Image fighter_1 x 0 | p2Image fighter_2 x 0 | music PREPARE, sound none | ui ARCADE", shown);
        Assert.Contains("p1Image fighter_1 x 250 | p2Image fighter_2 x -250", game.Run("wait 1.5"));
        Assert.StartsWith("view PrepareFightView", game.Run("wait 1.95"));
        shown = game.Run("wait 0.05");
        Assert.StartsWith("view EmptyView", shown);
        Assert.Contains("music none, sound none | ui ARCADE, loading False, hud True", shown);
    }

    [Fact]
    public void PauseStopsTheMatch()
    {
        Game game = new Game();
        // Pausing sets timeScale to 0, and a further second of waiting leaves it there, so every
        // scaled deltaTime and WaitForSeconds stands still.
        Assert.Contains("timeScale 0", game.Run("play ARCADE 0 1", "wait 3.5", "tap InGameGUI OnPause"));
        Assert.True(Game.Find<InGameManager>().isPaused);
        Assert.Contains("timeScale 0", game.Run("wait 1"));
    }

    [Fact]
    public void ResumeGoesOn()
    {
        Game game = new Game();
        // Resuming returns to EmptyView with timeScale back at 1 and isPaused cleared.
        string shown = game.Run("play ARCADE 0 1", "wait 3.5", "tap InGameGUI OnPause", "tap PauseView OnResume");
        Assert.StartsWith("view EmptyView", shown);
        Assert.Contains("timeScale 1", shown);
        Assert.False(Game.Find<InGameManager>().isPaused);
    }

    [Fact]
    public void HelpFromPause()
    {
        Assert.StartsWith("view HelpView", new Game().Run("play ARCADE 0 1", "wait 3.5", "tap InGameGUI OnPause", "tap PauseView OnHelp"));
    }

    [Fact]
    public void ExitFromPauseGoesToTheMenu()
    {
        // Exiting from pause reaches the menu with the hud off and timeScale restored to 1, so the
        // menu's scaled waits run again.
        string shown = new Game().Run("play ARCADE 0 1", "wait 3.5", "tap InGameGUI OnPause", "tap PauseView OnExit");
        Assert.StartsWith("view MenuView", shown);
        Assert.Contains("hud False | timeScale 1", shown);
    }

    [Fact]
    public void WinShowsRewardAndAsksForRating()
    {
        // With buffgold, a perfect 40 shows reward x80 and bonus x10, while the fresh save below
        // with a plain win 40 shows bonus x0. The first win on a fresh save raises ratingCounter
        // to 1 and asks for a rating.
        Game game = new Game("""{"buffgold":true}""");
        string shown = game.Fight("ARCADE", "perfect 40");
        Assert.Contains("dialogs [RatingDialog]", shown);
        Assert.Contains("shown [LBL_TITLE LBL_ZENIE LBL_REWARD LBL_BONUS BTN_CLAIM]", shown);
        Assert.Contains("LBL_TITLE=\"YOU WIN\" LBL_ZENIE=\"0\" LBL_REWARD=\"x80\" LBL_BONUS=\"x10\"", shown);
        Assert.Contains("\"ratingCounter\":1", game.Saved);
        Assert.Contains("LBL_BONUS=\"x0\"", new Game().Fight("ARCADE", "win 40"));
    }

    [Fact]
    public void RatingAsksEveryThirdWinUpToTwelve()
    {
        // A counter of 1 gives no dialog and 9 gives one. At 12 the win neither asks nor raises
        // the saved counter.
        Assert.Contains("dialogs []", new Game("""{"ratingCounter":1}""").Fight("ARCADE", "win 1"));
        Assert.Contains("dialogs [RatingDialog]", new Game("""{"ratingCounter":9}""").Fight("ARCADE", "win 1"));
        Game game = new Game("""{"ratingCounter":12}""");
        Assert.Contains("dialogs []", game.Fight("ARCADE", "win 1"));
        Assert.Contains("\"ratingCounter\":12", game.Saved);
    }

    [Fact]
    public void LossShowsResultOrDefeat()
    {
        // Survival ends with RESULT and shows x30 and x5. An Arcade loss is a DEFEAT that shows
        // nothing and offers revives, the video one gray while no video is loaded. After a
        // 5-diamond revive and a second loss, only the main menu button is left.
        string survival = new Game().Fight("SURVIVAL", "lose 30 5");
        Assert.Contains("[LBL_TITLE LBL_ZENIE LBL_REWARD LBL_BONUS BTN_CLAIM]", survival);
        Assert.Contains("LBL_TITLE=\"RESULT\" LBL_ZENIE=\"0\" LBL_REWARD=\"x30\" LBL_BONUS=\"x5\"", survival);
        Game game = new Game("""{"diamond":5}""");
        string defeat = game.Fight("ARCADE", "lose 30 5");
        Assert.Contains("[LBL_TITLE LBL_ZENIE LBL_REWARD LBL_BONUS BTN_MAIN_MENU BTN_REBORN(gray) BTN_REBORN_DIAMOND]", defeat);
        Assert.Contains("LBL_TITLE=\"DEFEAT\" LBL_ZENIE=\"0\" LBL_REWARD=\"x0\" LBL_BONUS=\"x0\"", defeat);
        Assert.Contains("[LBL_TITLE LBL_ZENIE LBL_REWARD LBL_BONUS BTN_MAIN_MENU]", game.Run("tap RewardView OnRebornDiamond", "fight lose 0"));
    }

    [Fact]
    public void EveryResultCountsTowardTheModesDailyMission()
    {
        // The mission key follows the mode whatever the result: ARCADE 2, VERSUS 1, SURVIVAL 3,
        // each at count 1 on a fresh save.
        Assert.Contains("\"dailyMission\":{\"2\":1}", new Game().Fight("ARCADE", "lose 0"));
        Assert.Contains("\"dailyMission\":{\"1\":1}", new Game().Fight("VERSUS", "win 0"));
        Assert.Contains("\"dailyMission\":{\"3\":1}", new Game().Fight("SURVIVAL", "lose 9"));
    }

    [Fact]
    public void VideoReviveGrayWhileNoVideo()
    {
        Game game = new Game();
        // Turning the video on and off changes the gray mark on the shown result without a new
        // fight.
        Assert.Contains("BTN_REBORN(gray)", game.Fight("ARCADE", "lose 0"));
        Assert.Contains("BTN_REBORN BTN_REBORN_DIAMOND", game.Run("ads video on"));
        Assert.Contains("BTN_REBORN(gray)", game.Run("ads video off"));
    }

    [Fact]
    public void InterstitialsPacedOverVisits()
    {
        Game game = new Game();
        game.Run("ads interstitial on");
        // These matches end without waiting out the intro. Over six of them on one save,
        // interstitialsShown reads 0, 1, 1, 1, 2, 3 after each; with isUnlockAds set, none are
        // shown.
        int[] shown = Enumerable.Range(0, 6).Select(_ => { game.Run("play ARCADE 0 1", "fight lose 0"); return Game.Find<AdsManager>().interstitialsShown; }).ToArray();
        Assert.Equal(new[] { 0, 1, 1, 1, 2, 3 }, shown);
        Game unlocked = new Game("""{"isUnlockAds":true}""");
        unlocked.Run("ads interstitial on", "play ARCADE 0 1", "fight lose 0", "play ARCADE 0 1", "fight lose 0");
        Assert.Equal(0, Game.Find<AdsManager>().interstitialsShown);
    }

    [Fact]
    public void ClaimPaysAndGoesToTheMenu()
    {
        Game game = new Game();
        game.Fight("ARCADE", "perfect 40");
        // With no video loaded, the claim offers no doubling and goes straight to the menu, saving
        // zeni 45.
        Assert.StartsWith("view MenuView", game.Run("tap RewardView OnClaim"));
        Assert.Contains("\"zeni\":45", game.Saved);
    }

    [Fact]
    public void ClaimOffersAVideoToDouble()
    {
        // Run i pairs an ending with its pay: Back keeps 45, Watch pays 90 and counts one view,
        // and a Failed video followed by Watch pays 45 and counts none. The rating dialog shows in
        // every case.
        string[] ends = { "tap MessageWithOptionDialog OnBackButton", "tap MessageWithOptionDialog OnOptionButton", "ads end Failed" };
        string[] paid = { "\"zeni\":45,", "\"zeni\":90,", "\"zeni\":45," };
        for (int i = 0; i < 3; i++)
        {
            Game game = new Game();
            game.Fight("ARCADE", "perfect 40");
            string dialog = game.Run("ads video on", "tap RewardView OnClaim");
            Assert.Contains("LBL_MSG=\"Watch ads to x2 your reward (45x2 Zeni)!!\" LBL_OPTION=\"Watch\" LBL_DEFAULT=\"Claim\"", dialog);
            string shown = i == 2 ? game.Run(ends[i], "tap MessageWithOptionDialog OnOptionButton") : game.Run(ends[i]);
            Assert.StartsWith("view MenuView | dialogs [RatingDialog]", shown);
            Assert.Contains(paid[i], game.Saved);
            Assert.Contains("\"rewardVideoView\":" + (i == 1 ? 1 : 0), game.Saved);
        }
        // With 20 views saved, no offer appears and the claim goes straight to the menu.
        Game watchedEnough = new Game("""{"rewardVideoView":20}""");
        watchedEnough.Fight("ARCADE", "win 10");
        Assert.StartsWith("view MenuView", watchedEnough.Run("ads video on", "tap RewardView OnClaim"));
    }

    [Fact]
    public void ReviveForDiamonds()
    {
        // A revive costs 5 diamonds: with 4 a message shows and the balance stays at 4, and with 7
        // play resumes, 2 are left and RebornCounter becomes 1.
        Game poor = new Game("""{"diamond":4}""");
        poor.Fight("ARCADE", "lose 0");
        Assert.Contains("LBL_MSG=\"Don't have enought diamond!!\"", poor.Run("tap RewardView OnRebornDiamond"));
        Assert.Contains("\"diamond\":4", poor.Saved);
        Game game = new Game("""{"diamond":7}""");
        game.Fight("ARCADE", "lose 0");
        Assert.Contains("hud True", game.Run("tap RewardView OnRebornDiamond"));
        Assert.Contains("\"diamond\":2", game.Saved);
        Assert.Equal(1, Game.Find<InGameManager>().RebornCounter);
    }

    [Fact]
    public void ReviveByVideo()
    {
        Game game = new Game();
        game.Fight("ARCADE", "lose 0");
        // Without a video the revive refuses. With one, it resumes play, counts a view and adds
        // daily mission 4 beside the loss's 2. A save at 20 views is refused, and a video set to
        // end Skipped sends the player to the menu instead.
        Assert.Contains("Ads not available!", game.Run("tap RewardView OnReborn"));
        string shown = game.Run("ads video on", "tap RewardView OnReborn");
        Assert.StartsWith("view EmptyView", shown);
        Assert.Contains("hud True", shown);
        Assert.Contains("\"rewardVideoView\":1,", game.Saved);
        Assert.Contains("\"dailyMission\":{\"2\":1,\"4\":1}", game.Saved);
        Assert.Contains("Ads not available!", new Game("""{"rewardVideoView":20}""").Run("ads video on", "play ARCADE 0 1", "fight lose 0", "tap RewardView OnReborn"));
        Assert.StartsWith("view MenuView", new Game().Run("ads video on", "ads end Skipped", "play ARCADE 0 1", "fight lose 0", "tap RewardView OnReborn"));
    }

    [Fact]
    public void MainMenuButtonEndsTheMatch()
    {
        // Leaving through the result reaches the menu with MAIN music, a CLICK sound and the hud
        // off.
        string shown = new Game().Run("play ARCADE 0 1", "wait 3.5", "fight lose 0", "tap RewardView OnMainMenu");
        Assert.StartsWith("view MenuView", shown);
        Assert.Contains("music MAIN, sound CLICK | ui MENU, loading False, hud False", shown);
    }

    [Fact]
    public void ReplayStartsANewMatch()
    {
        // For both VERSUS and ARCADE, replaying after a loss restarts at the intro with the zeni
        // reward and revive count back at 0.
        foreach (string mode in new[] { "VERSUS", "ARCADE" })
        {
            Game game = new Game();
            game.Fight(mode, "lose 30 5");
            Assert.StartsWith("view PrepareFightView", game.Run("tap RewardView OnReplay"));
            Assert.Equal(0, Game.Find<GameManager>().GetZenieReward());
            Assert.Equal(0, Game.Find<InGameManager>().RebornCounter);
        }
    }
}
