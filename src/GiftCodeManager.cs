/*
 * Gift codes: the codes already used are saved.
 */
using System.Collections.Generic;

public class GiftCodeManager : SingletonMono<GiftCodeManager>
{
    public void RegisterSaveData()
    {
        Singleton<AFramework.SaveGameManager>.I.Register("giftCode", typeof(List<string>));
    }
}
