// Stand-in for UnityEngine.HeaderAttribute: an inspector label.
namespace UnityEngine
{
    public class HeaderAttribute : System.Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
