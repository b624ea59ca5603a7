// Stand-in for Unity's Material: no renderer here, only its name.
namespace UnityEngine
{
    public class Material : Object
    {
        public string name;
    }
}
