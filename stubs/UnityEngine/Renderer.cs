// Stand-in for UnityEngine.Renderer: draws nothing; its material is made on first use.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material instance;

        public Material material => instance ?? (instance = new Material());
    }
}
