// Stand-in for UnityEngine.QueryTriggerInteraction. The stand-in has no triggers.
namespace UnityEngine
{
    public enum QueryTriggerInteraction
    {
        Ignore = 1
    }
}
