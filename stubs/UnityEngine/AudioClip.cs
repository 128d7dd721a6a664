// Stand-in for UnityEngine.AudioClip: a plain named asset.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
