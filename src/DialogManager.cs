/*
 * Opens dialogs. Each dialog is the object in the scene named by its DialogIndex.
 */
using System.Linq;
using UnityEngine;

public enum DialogIndex { MessageDialog, MessageWithOptionDialog, BuyStarterPackDialog, BuyFighterPack1Dialog, BuyFighterPack2Dialog, BuyFighterPack3Dialog, BuyFighterPack4Dialog, BuyFighterPack50Dialog, BuyFighterPackAllDialog, BuyComboPack1Dialog, BuyComboPack2Dialog, NoelPackDialog, DailyLoginDialog, ExitGameDialog, RatingDialog, AchievementDialog, NoelGiftDialog }

public static class DialogManager
{
    public static void Show(DialogIndex index, DialogParams dialogParams = null)
    {
        Object.FindObjectsOfType<Dialog>(true).First(d => d.name == index.ToString()).Show(dialogParams);
    }
}
