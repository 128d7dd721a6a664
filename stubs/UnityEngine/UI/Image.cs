// Stand-in for UnityEngine.UI.Image: draws nothing; its material is made on first use.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
        Material instance;

        public Material material => instance ?? (instance = new Material());
    }
}
