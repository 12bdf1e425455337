// Plain stand-in for Unity's trigger events (UnityEngine is not available here): each frame, after LateUpdate,
// every trigger collider is tested against the other enabled colliders (CharacterControllers too) on active
// objects; a pair that starts touching sends OnTriggerEnter(other) to both objects, one that stops
// OnTriggerExit (nothing when one of them is destroyed).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Collider
    {
        static Collider() { Engine.AfterLateUpdate += Physics.CheckTriggers; }
    }

    public static partial class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>A sphere touches a box when the box's nearest point lies within its radius; other shapes by their bounds.</summary>
        static bool Touch(Collider a, Collider b)
        {
            if (b is SphereCollider) { Collider t = a; a = b; b = t; }
            Bounds bb = b.bounds;
            if (!(a is SphereCollider)) return a.bounds.Intersects(bb);
            Bounds sb = a.bounds;
            Vector3 c = sb.center, p = Vector3.Max(bb.min, Vector3.Min(bb.max, c));
            return (p - c).sqrMagnitude <= sb.extents.x * sb.extents.x;
        }

        internal static void CheckTriggers()
        {
            List<Collider> all = Colliders(AllLayers).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && Touch(all[i], all[j]))
                        now.Add((all[i], all[j]));
            foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Send("OnTriggerEnter", p);
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Send("OnTriggerExit", p);
            touching = now;
        }

        static void Send(string message, (Collider, Collider) p)
        {
            if (p.Item1 == null || p.Item2 == null) return;
            p.Item1.gameObject.SendMessage(message, p.Item2, SendMessageOptions.DontRequireReceiver);
            p.Item2.gameObject.SendMessage(message, p.Item1, SendMessageOptions.DontRequireReceiver);
        }
    }
}
