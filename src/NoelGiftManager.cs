/*
 * The Noel gift: whether it was claimed is saved.
 */
public class NoelGiftManager
{
    bool claimed;

    public void RegisterSaveData()
    {
        Singleton<AFramework.SaveGameManager>.I.Register("noelGift", typeof(bool));
    }

    public void Init()
    {
        claimed = Singleton<AFramework.SaveGameManager>.I.Get<bool>("noelGift");
    }

    public bool IsClaimedGift()
    {
        return claimed;
    }
}
