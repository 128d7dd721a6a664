// Stand-in for the VectorSwizzle library, which no registry serves: only xz() is used.
using UnityEngine;

namespace VectorSwizzle
{
    public static class SwizzleExtensions
    {
        public static Vector2 xz(this Vector3 v) => new Vector2(v.x, v.z);
    }
}
