// Stand-in for Unity UI's Image: the material it is drawn with.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Material material;
    }
}
