// Stands in for the A* Pathfinding Project's GridGraph, nodes and nearest-node queries (3.x): a flat grid of square cells.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class GraphNode
    {
        public bool Walkable;
        /// <summary>
        /// The node's world position is a Vector3 in this stub, while in the A* Pathfinding Project
        /// 3.x GraphNode.position is an Int3 in integer millimetres, so code that converts it with
        /// (Vector3) works only on the real class.
        /// </summary>
        public Vector3 position;
        internal int x, z;
    }

    /// <summary>
    /// This stub carries only node and clampedPosition; the real 3.x NNInfo also has
    /// constrainedNode and constClampedPosition, for the nearest node that meets the constraint,
    /// and these are not available here.
    /// </summary>
    public struct NNInfo
    {
        public GraphNode node;
        /// <summary>The query point moved onto the node's cell.</summary>
        public Vector3 clampedPosition;
    }

    public class NNConstraint
    {
        public bool constrainWalkability = true;
        public bool walkable = true;

        public static NNConstraint None { get { return new NNConstraint { constrainWalkability = false }; } }

        internal bool Suitable(GraphNode node) { return !constrainWalkability || node.Walkable == walkable; }
    }

    public abstract class NavGraph
    {
        public abstract NNInfo GetNearestForce(Vector3 position, NNConstraint constraint);
    }

    public class GridGraph : NavGraph
    {
        public readonly int width, depth;
        public readonly float nodeSize;
        /// <summary>Corner of cell (0, 0); its y is the height of every node.</summary>
        public readonly Vector3 origin;
        public readonly GraphNode[] nodes;

        public GridGraph(int width, int depth, float nodeSize, Vector3 origin)
        {
            this.width = width; this.depth = depth; this.nodeSize = nodeSize; this.origin = origin;
            nodes = new GraphNode[width * depth];
            for (int z = 0; z < depth; z++)
                for (int x = 0; x < width; x++)
                    nodes[z * width + x] = new GraphNode { x = x, z = z, Walkable = true,
                        position = origin + new Vector3((x + 0.5f) * nodeSize, 0, (z + 0.5f) * nodeSize) };
        }

        GraphNode Node(int x, int z) { return x >= 0 && z >= 0 && x < width && z < depth ? nodes[z * width + x] : null; }

        bool Walk(int x, int z) { GraphNode n = Node(x, z); return n != null && n.Walkable; }

        /// <summary>The nearest node that suits the constraint (null: any node), searched over the whole grid.</summary>
        public override NNInfo GetNearestForce(Vector3 position, NNConstraint constraint)
        {
            NNInfo nn = new NNInfo();
            float best = float.PositiveInfinity;
            foreach (GraphNode n in nodes)
            {
                if (constraint != null && !constraint.Suitable(n)) continue;
                float dx = n.position.x - position.x, dz = n.position.z - position.z;
                if (dx * dx + dz * dz < best) { best = dx * dx + dz * dz; nn.node = n; }
            }
            if (nn.node != null) nn.clampedPosition = ClampToNode(nn.node, position);
            return nn;
        }

        internal Vector3 ClampToNode(GraphNode n, Vector3 p)
        {
            float h = nodeSize / 2;
            return new Vector3(Mathf.Clamp(p.x, n.position.x - h, n.position.x + h), n.position.y, Mathf.Clamp(p.z, n.position.z - h, n.position.z + h));
        }

        /// <summary>True when a blocked cell lies on the segment a-b (seen from above). Parts outside the grid block nothing.</summary>
        public bool Linecast(Vector3 a, Vector3 b)
        {
            float ax = (a.x - origin.x) / nodeSize, az = (a.z - origin.z) / nodeSize;
            float dx = (b.x - origin.x) / nodeSize - ax, dz = (b.z - origin.z) / nodeSize - az;
            int x = (int)Math.Floor(ax), z = (int)Math.Floor(az), ex = (int)Math.Floor(ax + dx), ez = (int)Math.Floor(az + dz);
            int sx = Math.Sign(dx), sz = Math.Sign(dz), n = Math.Abs(ex - x) + Math.Abs(ez - z);
            float tdx = dx != 0 ? Math.Abs(1 / dx) : float.PositiveInfinity, tdz = dz != 0 ? Math.Abs(1 / dz) : float.PositiveInfinity;
            float tx = dx > 0 ? (x + 1 - ax) * tdx : dx < 0 ? (ax - x) * tdx : float.PositiveInfinity;
            float tz = dz > 0 ? (z + 1 - az) * tdz : dz < 0 ? (az - z) * tdz : float.PositiveInfinity;
            Func<int, int, bool> blocked = (cx, cz) => Node(cx, cz) != null && !Node(cx, cz).Walkable;
            for (int i = 0; ; i++)
            {
                if (blocked(x, z)) return true;
                if ((x == ex && z == ez) || i > n) return false;
                if (Math.Abs(tx - tz) < 1e-5f)
                {
                    // Through a corner: both cells beside it count.
                    if (blocked(x + sx, z) || blocked(x, z + sz)) return true;
                    x += sx; z += sz; tx += tdx; tz += tdz;
                }
                else if (tx < tz) { x += sx; tx += tdx; }
                else { z += sz; tz += tdz; }
            }
        }

        /// <summary>A* over walkable cells, 8 neighbours, no diagonal past a blocked cell. Null when end can't be reached.</summary>
        internal List<GraphNode> Search(GraphNode start, GraphNode end)
        {
            var g = new float[nodes.Length];
            var from = new GraphNode[nodes.Length];
            var closed = new bool[nodes.Length];
            for (int i = 0; i < g.Length; i++) g[i] = float.PositiveInfinity;
            Func<GraphNode, float> h = nd => { int ddx = Math.Abs(nd.x - end.x), ddz = Math.Abs(nd.z - end.z);
                return (Math.Max(ddx, ddz) + 0.41421356f * Math.Min(ddx, ddz)) * nodeSize; };
            var open = new PriorityQueue<GraphNode, float>();
            g[start.z * width + start.x] = 0;
            open.Enqueue(start, h(start));
            while (open.TryDequeue(out GraphNode cur, out _))
            {
                int ci = cur.z * width + cur.x;
                if (closed[ci]) continue;
                closed[ci] = true;
                if (cur == end)
                {
                    var path = new List<GraphNode>();
                    for (GraphNode p = end; p != null; p = from[p.z * width + p.x]) path.Insert(0, p);
                    return path;
                }
                for (int ox = -1; ox <= 1; ox++)
                    for (int oz = -1; oz <= 1; oz++)
                    {
                        GraphNode nb = Node(cur.x + ox, cur.z + oz);
                        if (nb == null || !nb.Walkable || nb == cur) continue;
                        if (ox != 0 && oz != 0 && !(Walk(cur.x + ox, cur.z) && Walk(cur.x, cur.z + oz))) continue;
                        int ni = nb.z * width + nb.x;
                        float cost = g[ci] + (ox != 0 && oz != 0 ? 1.41421356f : 1f) * nodeSize;
                        if (closed[ni] || cost >= g[ni]) continue;
                        g[ni] = cost; from[ni] = cur;
                        open.Enqueue(nb, cost + h(nb));
                    }
            }
            return null;
        }
    }
}
