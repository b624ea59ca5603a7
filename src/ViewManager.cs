/*
 * Switches screens. Each view is the object in the scene named by its ViewIndex; current is the
 * view shown now.
 */
using System;
using System.Linq;
using UnityEngine;

public enum ViewIndex { MenuView, SelectModeView, ShopView, TutorialView, SettingView, CasinoView, PrepareFightView, PauseView, HelpView, RewardView, EmptyView }

public static class ViewManager
{
    public static View current;

    public static void SwitchView(ViewIndex index, ViewParams viewParams = null)
    {
        if (current != null)
        {
            current.WalkedOut();
            current.gameObject.SetActive(false);
        }
        current = UnityEngine.Object.FindObjectsOfType<View>(true).First(v => v.name == index.ToString());
        current.gameObject.SetActive(true);
        current.Setup(viewParams);
        if (current.PreWalkIn())
        {
            current.WalkedIn();
        }
    }

    public static void BackEmptyWithView(ViewIndex index, ViewParams viewParams, Action callback)
    {
        SwitchView(index, viewParams);
        callback?.Invoke();
    }
}
