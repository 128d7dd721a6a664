// Stand-in for UnityEngine.Physics: casts against axis-aligned boxes.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(ray.origin, ray.direction, 0, maxDistance, layerMask, out hitInfo);
        }

        /// <summary>The same as a ray with every box grown by the radius.</summary>
        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            return Cast(origin, direction.normalized, radius, maxDistance, layerMask, out hitInfo);
        }

        /// <summary>
        /// The nearest active box on a layer of the mask that the ray enters within maxDistance.
        /// </summary>
        internal static bool Cast(Vector3 origin, Vector3 direction, float grow, float maxDistance, int layerMask, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (GameObject go in StandIn.objects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null) continue;
                float enter = Enter(origin, direction, box.Min - new Vector3(grow, grow, grow), box.Max + new Vector3(grow, grow, grow));
                if (enter >= 0 && enter <= maxDistance && enter < best)
                {
                    best = enter;
                    hitInfo = new RaycastHit { collider = box, point = origin + direction * enter, distance = enter };
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Distance at which the ray enters the box, or -1 when it does not.</summary>
        static float Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
        {
            float near = float.MinValue, far = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (ds[i] == 0)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return -1;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }
}
