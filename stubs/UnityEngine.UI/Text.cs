// Stand-in for Unity UI's Text label.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
