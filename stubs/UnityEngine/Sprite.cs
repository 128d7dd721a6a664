// Stand-in for UnityEngine.Sprite: a plain named asset.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
