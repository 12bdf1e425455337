// Stands in for the A* Pathfinding Project's Seeker and Path (3.x): a path search on the first grid graph, answered at once.
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public delegate void OnPathDelegate(Path p);

public class Seeker : MonoBehaviour
{
    /// <summary>
    /// Searches from the walkable node nearest start to the one nearest end and calls back before returning.
    /// vectorPath is start and end clamped onto their nodes with the node centres between.
    /// </summary>
    public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
    {
        var p = new Path();
        GridGraph g = null;
        if (AstarPath.active != null)
            foreach (NavGraph ng in AstarPath.active.astarData.graphs) if (g == null) g = ng as GridGraph;
        GraphNode s = g?.GetNearestForce(start, new NNConstraint()).node, e = g?.GetNearestForce(end, new NNConstraint()).node;
        List<GraphNode> nodes = s != null && e != null ? g.Search(s, e) : null;
        if (nodes == null) p.error = true;
        else
        {
            foreach (GraphNode n in nodes) p.vectorPath.Add(n.position);
            if (nodes.Count == 1) p.vectorPath.Add(e.position);
            p.vectorPath[0] = g.ClampToNode(s, start);
            p.vectorPath[p.vectorPath.Count - 1] = g.ClampToNode(e, end);
        }
        if (callback != null) callback(p);
        return p;
    }
}

namespace Pathfinding
{
    public class Path
    {
        public bool error;
        public List<Vector3> vectorPath = new List<Vector3>();

        public float GetTotalLength()
        {
            float len = 0;
            for (int i = 1; i < vectorPath.Count; i++) len += Vector3.Distance(vectorPath[i - 1], vectorPath[i]);
            return len;
        }
    }
}
