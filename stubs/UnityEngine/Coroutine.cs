// Stand-in for UnityEngine.Coroutine: a running IEnumerator that StandIn resumes each frame.
using System.Collections;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal int yieldFrame;
        internal double resumeTime;
    }
}
