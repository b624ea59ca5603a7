// Jobs 1-10: the main menu.
using System;
using Xunit;

public class MenuTests
{
    [Fact]
    public void EnterMenuOnFreshSave()
    {
        // A fresh save opens the menu with both pack buttons, the Noel gift and a free spin, and
        // saves an empty giftCode list. One second later some promo shows; the regex accepts any
        // Buy…Dialog name.
        Game game = new Game();
        string shown = game.Run();
        Assert.StartsWith("view MenuView", shown);
        Assert.Contains("BTN_STARTER_PACK BTN_PACK_1", shown);
        Assert.Contains("NOEL_GIFT]", shown);
        Assert.Contains("LBL_CASINO_TIME=\"FREE SPIN\"", shown);
        Assert.Contains("music MAIN, sound none | ui MENU, loading False", shown);
        Assert.Contains("\"giftCode\":[]", game.Saved);
        Assert.Matches("dialogs \\[Buy\\w+Dialog\\]", game.Run("wait 1"));
    }

    [Fact]
    public void EnterMenuHidesWhatIsClaimedBoughtOrOver()
    {
        // A claimed Noel gift, a bought starter pack, a fighter pack 1 entry and a free spin 600
        // seconds ago hide their buttons and the casino note, and the countdown reads 00:04:59.
        // The trailing space stops longer names that start with BTN_PACK_1 from matching. A
        // starter pack time just over a day old hides its button too.
        string shown = new Game($$$"""{"lastFreeCasino":"{{{Game.Ago(600)}}}","iapPurchased":{"com.dragon.starterpack":1,"com.dragon.fighter_pack.1":0}}""", true).Run();
        Assert.DoesNotContain("NOEL_GIFT", shown);
        Assert.DoesNotContain("BTN_STARTER_PACK", shown);
        Assert.DoesNotContain("BTN_PACK_1 ", shown);
        Assert.DoesNotContain("OBJ_CASINO_NOTE", shown);
        Assert.Contains("LBL_CASINO_TIME=\"00:04:59\"", shown);
        Assert.DoesNotContain("BTN_STARTER_PACK", new Game($$$"""{"starterPackTime":"{{{Game.Ago(86401)}}}"}""").Run());
    }

    [Fact]
    public void PromoOnlyForAPackNotBought()
    {
        // With the starter pack and packs 1, 2, 3 and 50 bought, the promo is
        // BuyFighterPackAllDialog, and it appears at one second, not at 0.9.
        Game game = new Game("""{"iapPurchased":{"com.dragon.starterpack":1,"com.dragon.fighter_pack.1":1,"com.dragon.fighter_pack.2":1,"com.dragon.fighter_pack.3":1,"com.dragon.fighter_pack.50":1}}""");
        Assert.Contains("dialogs []", game.Run("wait 0.9"));
        Assert.Contains("dialogs [BuyFighterPackAllDialog]", game.Run("wait 0.1"));
        Assert.Contains("dialogs []", new Game("""{"iapPurchased":{"com.dragon.fighter_pack.all":1}}""").Run("wait 1"));
    }

    [Fact]
    public void DailyTaskNoteOnlyForTodaysProgress()
    {
        // Progress dated today shows the note. Dated a day back, the note is gone and the saved
        // dailyMission empties.
        Assert.Contains("OBJ_DAILY_TASK_NOTE", new Game($$$"""{"lastDay":"{{{Game.Ago(0)}}}","dailyMission":{"2":1}}""").Run());
        Game yesterday = new Game($$$"""{"lastDay":"{{{Game.Ago(86400)}}}","dailyMission":{"2":1}}""");
        Assert.DoesNotContain("OBJ_DAILY_TASK_NOTE", yesterday.Run());
        Assert.Contains("\"dailyMission\":{}", yesterday.Saved);
    }

    [Fact]
    public void NavigateThroughTheLoadingView()
    {
        // Each of these menu buttons opens its view through loading: the music stops, CLICK plays
        // and ui stays MENU.
        foreach (string[] pair in new[] { new[] { "OnStartGame", "SelectModeView" }, new[] { "OnShop", "ShopView" }, new[] { "OnHowToPlay", "TutorialView" }, new[] { "OnSetting", "SettingView" }, new[] { "OnCasino", "CasinoView" } })
        {
            string shown = new Game().Run("tap MenuView " + pair[0]);
            Assert.StartsWith("view " + pair[1], shown);
            Assert.Contains("music none, sound CLICK | ui MENU, loading True", shown);
        }
    }

    [Fact]
    public void StarterPackButtonOpensItsDialog()
    {
        Assert.Contains("dialogs [BuyStarterPackDialog]", new Game().Run("tap MenuView OnStarterPack"));
    }

    [Fact]
    public void FighterPackButtonsOpenTheirDialogs()
    {
        string[] dialogs = { "BuyFighterPack1Dialog", "BuyFighterPack2Dialog", "BuyFighterPack3Dialog", "BuyFighterPack4Dialog", "BuyFighterPack50Dialog", "BuyFighterPackAllDialog", "NoelPackDialog" };
        // OnFighterPack with index i opens dialogs[i], so 6 opens the Noel pack.
        for (int i = 0; i < dialogs.Length; i++)
            Assert.Contains("dialogs [" + dialogs[i] + "]", new Game().Run("tap MenuView OnFighterPack " + i));
    }

    [Fact]
    public void DailyMissionButtonTogglesThePanel()
    {
        // Tapping twice opens the task panel and then closes it, the first tap with CLICK and the
        // second with BACK.
        Game game = new Game($$$"""{"lastDay":"{{{Game.Ago(0)}}}","dailyMission":{"1":1}}""");
        string open = game.Run("tap MenuView OnDailyMission");
        Assert.Contains("[OBJ_DAILY_TASK_PANEL LBL", open);
        Assert.Contains("sound CLICK", open);
        string closed = game.Run("tap MenuView OnDailyMission");
        Assert.Contains("[LBL_DAILY_LOGIN_TIME", closed);
        Assert.Contains("sound BACK", closed);
    }

    [Fact]
    public void DailyLoginRewardOncePerDay()
    {
        Game game = new Game();
        // The first claim of the day opens the dialog, hides the note, starts an hh:mm:ss
        // countdown and saves today's day of the month. A save already holding today's day opens
        // nothing.
        string shown = game.Run("tap MenuView OnDailyLoginReward");
        Assert.Contains("dialogs [DailyLoginDialog]", shown);
        Assert.DoesNotContain("OBJ_DAILY_LOGIN_NOTE", shown);
        Assert.Matches("LBL_DAILY_LOGIN_TIME=\"\\d\\d:\\d\\d:\\d\\d\"", shown);
        Assert.Contains("\"dayLogin\":" + DateTime.Now.Day, game.Saved);
        Assert.Contains("dialogs []", new Game("{\"dayLogin\":" + DateTime.Now.Day + "}").Run("tap MenuView OnDailyLoginReward"));
    }

    [Fact]
    public void EscapeOpensExitGameDialog()
    {
        Assert.Contains("dialogs [ExitGameDialog]", new Game().Run("key escape"));
        // Held down over many frames, the key opens the dialog once: closed, it stays closed.
        Game game = new Game();
        game.Run("wait 0.1");
        // Input.held is static and shared, so finally empties it for the next test; tests run one
        // at a time because of the assembly attribute in Game.cs.
        UnityEngine.Input.held.Add(UnityEngine.KeyCode.Escape);
        try
        {
            Assert.Contains("dialogs [ExitGameDialog]", game.Run("wait 0.1"));
            Assert.Contains("dialogs []", game.Run("tap Dialog OnClose", "wait 0.1"));
        }
        finally { UnityEngine.Input.held.Clear(); }
    }

    [Fact]
    public void OfferWallGivesDiamondsOrSaysNotAvailable()
    {
        Game game = new Game();
        // An offer wall paying 7 adds 7 diamonds and says so; with none set up, it reports ads not
        // available.
        string shown = game.Run("ads offerwall 7", "tap MenuView ShowOfferWall");
        Assert.Contains("LBL_MSG=\"You get 7 diamond from free diamond!!\"", shown);
        Assert.Contains("\"diamond\":7", game.Saved);
        Assert.Contains("Ads not available! Please come back later!", new Game().Run("tap MenuView ShowOfferWall"));
    }

    [Fact]
    public void AchievementAndNoelGiftButtonsOpenTheirDialogs()
    {
        // Each button opens only its own dialog on a fresh save.
        Assert.Contains("dialogs [AchievementDialog]", new Game().Run("tap MenuView OnAdsAchievement"));
        Assert.Contains("dialogs [NoelGiftDialog]", new Game().Run("tap MenuView OnNoelGift"));
    }

    [Fact]
    public void LeavingTheMenuStopsMusicAndCountdown()
    {
        // With today's login already claimed, leaving for the shop stops the music. The label is
        // then overwritten with a marker, and a marker that survives 2 seconds of frames shows
        // that the countdown no longer writes it.
        Game game = new Game("{\"dayLogin\":" + DateTime.Now.Day + "}");
        string shown = game.Run("tap MenuView OnDailyLoginReward", "tap MenuView OnShop");
        Assert.Contains("music none", shown);
        Game.Find<MenuView>().LBL_DAILY_LOGIN_TIME.text = "left";
        game.Run("wait 2");
        Assert.Equal("left", Game.Find<MenuView>().LBL_DAILY_LOGIN_TIME.text);
    }
}
