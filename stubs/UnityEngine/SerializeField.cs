// Stand-in for UnityEngine.SerializeField: Instantiate copies fields that carry it.
namespace UnityEngine
{
    public class SerializeField : System.Attribute
    {
    }
}
