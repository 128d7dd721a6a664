// Stand-in for UnityEngine.Texture2D: a plain named asset.
namespace UnityEngine
{
    public class Texture2D : Object
    {
    }
}
