// Stand-in for UnityEngine.KeyCode: the keys the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space = 32,
        D = 100,
        F = 102,
        LeftShift = 304
    }
}
