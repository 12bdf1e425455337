// Stands in for the A* Pathfinding Project's AstarPath component (3.x): the active instance, its graphs read from plain grid text, nearest-node queries.
//
// Graph data (the bytes given to AstarData.DeserializeGraphs) is UTF-8 text, one or more grids:
//   grid <width> <depth> <nodeSize> <originX> <originZ> [<height>]
//   then <depth> rows of <width> characters, the first row z = 0: '.' walkable, '#' blocked.
// Node (x, z) covers originX + x*nodeSize .. +nodeSize (and the same on z), its centre at y = height (default 0).
// Blank lines are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using Pathfinding;

public enum PathLog { None, Normal, Heavy, InGame, OnlyErrors }

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    public AstarData astarData = new AstarData();
    public PathLog logPathResults = PathLog.Normal;
    public bool showNavGraphs;
    public bool showGraphs;

    void Awake() { active = this; }

    void OnDestroy() { if (ReferenceEquals(active, this)) active = null; }

    public NNInfo GetNearest(Vector3 position) { return GetNearest(position, NNConstraint.None); }

    // The closest answer over all graphs.
    public NNInfo GetNearest(Vector3 position, NNConstraint constraint)
    {
        NNInfo best = new NNInfo();
        float bestDist = float.PositiveInfinity;
        foreach (NavGraph g in astarData.graphs)
        {
            NNInfo nn = g.GetNearestForce(position, constraint);
            float d = nn.node == null ? float.PositiveInfinity : (nn.clampedPosition - position).sqrMagnitude;
            if (d < bestDist) { best = nn; bestDist = d; }
        }
        return best;
    }
}

namespace Pathfinding
{
    public class AstarData
    {
        public NavGraph[] graphs = new NavGraph[0];

        public void DeserializeGraphs(byte[] bytes)
        {
            var list = new List<NavGraph>();
            var lines = new List<string>();
            foreach (string l in Encoding.UTF8.GetString(bytes).Split('\n'))
                if (l.Trim().Length > 0) lines.Add(l.Trim());
            for (int i = 0; i < lines.Count; i++)
            {
                string[] h = lines[i].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (h[0] != "grid" || h.Length < 6) throw new FormatException("A* data: expected 'grid <width> <depth> <nodeSize> <originX> <originZ> [<height>]', got: " + lines[i]);
                Func<int, float> f = k => float.Parse(h[k], CultureInfo.InvariantCulture);
                var g = new GridGraph(int.Parse(h[1]), int.Parse(h[2]), f(3), new Vector3(f(4), h.Length > 6 ? f(6) : 0f, f(5)));
                for (int z = 0; z < g.depth; z++)
                {
                    string row = ++i < lines.Count ? lines[i] : "";
                    if (row.Length != g.width) throw new FormatException("A* data: grid row " + z + " must have " + g.width + " cells: " + row);
                    for (int x = 0; x < g.width; x++) g.nodes[z * g.width + x].Walkable = row[x] == '.';
                }
                list.Add(g);
            }
            graphs = list.ToArray();
        }
    }
}
