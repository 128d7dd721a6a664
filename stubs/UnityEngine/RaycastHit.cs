// Stand-in for UnityEngine.RaycastHit.
namespace UnityEngine
{
    /// <summary>
    /// There is no normal or transform here, unlike Unity's RaycastHit.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }
}
