/*
 * Pre-fight intro. Setup skins the two Spine portraits from the fighter config records indexed by
 * GameManager's player and npc. WalkedIn plays the prepare music and starts the slide-in, which
 * ends by entering battle.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using DG.Tweening;

public class PrepareFightView : View
{
    public SkeletonGraphic p1Image;
    public SkeletonGraphic p2Image;

    public override void Setup(ViewParams viewParams)
    {
        base.Setup(viewParams);

        ConfigFighterRecord configInfoP1 = ConfigDataManager.configFighter.records[SingletonMono<GameManager>.I.player];
        // SetSlotsToSetupPose after SetSkin resets the slot attachments, so the new skin's images
        // show.
        p1Image.Skeleton.SetSkin(configInfoP1.skin_name);
        p1Image.Skeleton.SetSlotsToSetupPose();
        ConfigFighterRecord configInfoP2 = ConfigDataManager.configFighter.records[SingletonMono<GameManager>.I.npc];
        p2Image.Skeleton.SetSkin(configInfoP2.skin_name);
        p2Image.Skeleton.SetSlotsToSetupPose();
    }
    
    public override void WalkedIn()
    {
        base.WalkedIn();
        SingletonMono<AudioManager>.I.PlayMusic(MusicIndex.PREPARE);

        StartCoroutine(Effect());
    }

    public override bool PreWalkIn()
    {
        SingletonMono<UI2DManager>.I.ShowUI(UI2DManager.UI2D.ARCADE);
        return base.PreWalkIn();
    }

    public override void WalkedOut()
    {
        SingletonMono<AudioManager>.I.StopMusic();
    }

    IEnumerator Effect()
    {
        // Timing: p1 slides to x 250 over one second. p2 starts half a second later toward -250
        // and finishes at 1.5 s. EnterBattle runs at 3.5 s; these waits use scaled time.
        p1Image.GetComponent<RectTransform>().DOAnchorPosX(250, 1).SetEase(Ease.OutSine);
        yield return new WaitForSeconds(0.5f);
        p2Image.GetComponent<RectTransform>().DOAnchorPosX(-250, 1).SetEase(Ease.OutSine);

        yield return new WaitForSeconds(3f);
        EnterBattle();
    }

    void EnterBattle()
    {
        SingletonMono<GlobalGUI>.I.loadBattle.EnterBattle(()=> {
            ViewManager.SwitchView(ViewIndex.EmptyView);
        });
    }
}
