// Stand-in for Unity: only the types that the plug-in names.
namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class Sprite
    {
    }
}
