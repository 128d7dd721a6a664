// Stand-in for UnityEngine.Rigidbody: StandIn moves it by its velocity each frame and pushes it out of boxes. No gravity.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }
}
