// Stand-in for the Unity engine: Physics casts against box colliders, RaycastHit, Collider, CharacterController, and UnityEngine.AI's NavMeshAgent.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider ? collider.transform : null;
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Vector2 textureCoord { get; internal set; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float height = 2f;
        public float radius = 0.5f;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
            Cast(origin, 0f, direction, out hitInfo, maxDistance);

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity) =>
            Cast(origin, radius, direction, out hitInfo, maxDistance);

        static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = direction.normalized;
            if (direction.sqrMagnitude == 0) return false;
            float best = maxDistance;
            bool any = false;
            // Only enabled BoxColliders are tested here, with no layer mask or trigger setting;
            // Unity casts against every collider type.
            foreach (var c in Engine.FindComponents(typeof(BoxCollider)))
            {
                var box = (BoxCollider)c;
                if (box.enabled && Hit(box, origin, radius, direction, best, ref hitInfo)) { best = hitInfo.distance; any = true; }
            }
            return any;
        }

        // Slab test in the box's local space; a sphere cast widens the box by the radius.
        static bool Hit(BoxCollider box, Vector3 origin, float radius, Vector3 dir, float maxDistance, ref RaycastHit hit)
        {
            var t = box.transform;
            Vector3 s = t.lossyScale;
            Vector3 half = box.size * 0.5f;
            // A sphere cast grows the box by the radius on each axis, so near edges and corners it
            // hits earlier than Unity's rounded sweep would.
            Vector3 grow = new Vector3(radius / Math.Max(Math.Abs(s.x), 1e-6f), radius / Math.Max(Math.Abs(s.y), 1e-6f), radius / Math.Max(Math.Abs(s.z), 1e-6f));
            Vector3 min = box.center - half - grow, max = box.center + half + grow;
            Vector3 o = t.InverseTransformPoint(origin);
            Vector3 d = t.InverseTransformPoint(origin + dir) - o;
            float tMin = 0f, tMax = float.PositiveInfinity;
            int axis = -1;
            float[] oa = { o.x, o.y, o.z }, da = { d.x, d.y, d.z }, mn = { min.x, min.y, min.z }, mx = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(da[i]) < 1e-9f)
                {
                    if (oa[i] < mn[i] || oa[i] > mx[i]) return false;
                    continue;
                }
                float t1 = (mn[i] - oa[i]) / da[i], t2 = (mx[i] - oa[i]) / da[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > tMin) { tMin = t1; axis = i; }
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax) return false;
            }
            if (axis < 0 || tMin > maxDistance) return false;
            Vector3 local = o + d * tMin;
            Vector3 bmin = box.center - half, bmax = box.center + half;
            Vector3 onBox = new Vector3(Mathf.Clamp(local.x, bmin.x, bmax.x), Mathf.Clamp(local.y, bmin.y, bmax.y), Mathf.Clamp(local.z, bmin.z, bmax.z));
            Vector3 size = box.size;
            Vector2 uv = axis == 0 ? new Vector2(Frac(onBox.z, bmin.z, size.z), Frac(onBox.y, bmin.y, size.y))
                       : axis == 2 ? new Vector2(Frac(onBox.x, bmin.x, size.x), Frac(onBox.y, bmin.y, size.y))
                       : new Vector2(Frac(onBox.x, bmin.x, size.x), Frac(onBox.z, bmin.z, size.z));
            hit = new RaycastHit
            {
                collider = box,
                point = t.TransformPoint(onBox),
                normal = t.rotation * new Vector3(axis == 0 ? -Math.Sign(d.x) : 0, axis == 1 ? -Math.Sign(d.y) : 0, axis == 2 ? -Math.Sign(d.z) : 0),
                distance = tMin,
                textureCoord = uv,
            };
            return true;
        }

        static float Frac(float v, float min, float size) => size == 0 ? 0 : (v - min) / size;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float radius = 0.5f;
        public float height = 2f;
    }
}
