// Stand-in for Unity's RectTransform: a UI element's anchored position.
namespace UnityEngine
{
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }
}
