// Stand-in for UnityEngine.RangeAttribute: an inspector slider.
namespace UnityEngine
{
    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
