// Stand-in for Unity UI's Button: its image; clicks come from the host's tap command.
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public Image image;
    }
}
