// Stand-in for UnityEngine.Time: every frame lasts a fixed 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 0.02f;
        public static float time => (float)StandIn.time;
    }
}
