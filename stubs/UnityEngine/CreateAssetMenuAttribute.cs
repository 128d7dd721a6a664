// Stand-in for UnityEngine.CreateAssetMenuAttribute: an editor menu entry.
namespace UnityEngine
{
    public class CreateAssetMenuAttribute : System.Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
