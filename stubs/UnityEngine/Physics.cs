// Stand-in for Unity's physics, kept plain: axis-aligned boxes (rotation and scale ignored),
// Physics.Raycast, and each frame the enter/exit messages of boxes that start or stop overlapping.
// Nothing is pushed apart: bodies pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal Vector3 Min => transform.position + center - size / 2;
        internal Vector3 Max => transform.position + center + size / 2;

        internal bool Holds(Vector3 p)
        {
            Vector3 a = Min, b = Max;
            return p.x > a.x && p.x < b.x && p.y > a.y && p.y < b.y && p.z > a.z && p.z < b.z;
        }

        internal bool Overlaps(BoxCollider o)
        {
            Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
            return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public static class Physics
    {
        static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes() => Player.SceneObjects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();

        internal static void Clear() => touching.Clear();

        /// <summary>The nearest box the ray meets within the distance; a box that holds the origin is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(origin, direction, out hitInfo, maxDistance, -1, QueryTriggerInteraction.Collide);

        /// <summary>Layers are not kept here, so the mask is not read.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction triggers)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (BoxCollider box in Boxes())
            {
                if (box.Holds(origin) || (box.isTrigger && triggers == QueryTriggerInteraction.Ignore)) continue;
                float near = 0, far = float.MaxValue;
                if (!Slab(origin.x, d.x, box.Min.x, box.Max.x, ref near, ref far)
                    || !Slab(origin.y, d.y, box.Min.y, box.Max.y, ref near, ref far)
                    || !Slab(origin.z, d.z, box.Min.z, box.Max.z, ref near, ref far)
                    || near > best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = box, distance = near, point = origin + d * near };
            }
            return hitInfo.collider != null;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-6f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        internal static void Step()
        {
            List<BoxCollider> boxes = Boxes();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j]))
                        now.Add((boxes[i], boxes[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
                Message(pair, "Enter");
            // A box that left the scene or was switched off leaves its pairs without a message.
            foreach (var pair in touching.Where(p => !now.Contains(p) && boxes.Contains(p.Item1) && boxes.Contains(p.Item2)).ToList())
                if (pair.Item1.isTrigger || pair.Item2.isTrigger) Message(pair, "Exit");
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Message((BoxCollider a, BoxCollider b) pair, string phase)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                Player.SendToObject(pair.a.gameObject, "OnTrigger" + phase, pair.b);
                Player.SendToObject(pair.b.gameObject, "OnTrigger" + phase, pair.a);
            }
            else
            {
                Player.SendToObject(pair.a.gameObject, "OnCollision" + phase, new Collision { collider = pair.b });
                Player.SendToObject(pair.b.gameObject, "OnCollision" + phase, new Collision { collider = pair.a });
            }
        }
    }
}
