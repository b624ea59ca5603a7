// Stand-in for Spine's Skeleton: SetSkin picks a skin, and the setup pose shows it.
namespace Spine
{
    public class Skeleton
    {
        public string Skin;
        public string ShownSkin;

        public void SetSkin(string skinName)
        {
            Skin = skinName;
        }

        public void SetSlotsToSetupPose()
        {
            ShownSkin = Skin;
        }
    }
}
