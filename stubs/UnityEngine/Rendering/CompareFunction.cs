// Stand-in for UnityEngine.Rendering.CompareFunction.
namespace UnityEngine.Rendering
{
    public enum CompareFunction
    {
        NotEqual = 6
    }
}
