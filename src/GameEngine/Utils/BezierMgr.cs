using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

namespace GameEngine.Utils
{
    /// <summary>
    /// Moves transforms along cubic Bezier curves, frame by frame in Update(dt), and calls each move's
    /// Lua function once when it ends.
    /// </summary>
    public static class BezierMgr
    {
        private class BezierMove
        {
            public Transform trans;
            public Vector3 startPos;
            public Vector3 endPos;
            public float time;
            public LuaFunction endFunc;
            public Transform target;
            public float startHeight;
            public float endHeight;
            public float passTime;
        }

        private static List<BezierMove> moveList = new List<BezierMove>();

        /// <summary>
        /// trans moves from startPos to endPos in time seconds, then endFunc is called. When target is
        /// given, the curve ends at the target's position, read each frame. startHeight and endHeight
        /// raise the curve's two control points (at a third and two thirds of the way) above the line.
        /// The four int arguments carry nothing that their types and places tell: they are not used.
        /// </summary>
        public static void StartBezierMove(Transform trans, Vector3 startPos, Vector3 endPos, float time, LuaFunction endFunc,
            Transform target, float startHeight, float endHeight, int arg8, int arg9, int arg10, int arg11)
        {
            BezierMove move = new BezierMove();
            move.trans = trans;
            move.startPos = startPos;
            move.endPos = endPos;
            move.time = time;
            move.endFunc = endFunc;
            move.target = target;
            move.startHeight = startHeight;
            move.endHeight = endHeight;
            moveList.Add(move);
            trans.position = startPos;
        }

        public static void RemoveAllBezier()
        {
            moveList.Clear();
        }

        public static void Update(float dt)
        {
            for (int i = moveList.Count - 1; i >= 0; i--)
            {
                BezierMove move = moveList[i];
                if (move.trans == null)
                {
                    moveList.RemoveAt(i);
                    continue;
                }
                move.passTime += dt;
                float t = move.time > 0 ? Mathf.Clamp01(move.passTime / move.time) : 1f;
                Vector3 endPos = move.target != null ? move.target.position : move.endPos;
                Vector3 p1 = Vector3.Lerp(move.startPos, endPos, 1f / 3f) + Vector3.up * move.startHeight;
                Vector3 p2 = Vector3.Lerp(move.startPos, endPos, 2f / 3f) + Vector3.up * move.endHeight;
                float u = 1f - t;
                move.trans.position = u * u * u * move.startPos + 3f * u * u * t * p1 + 3f * u * t * t * p2 + t * t * t * endPos;
                if (t >= 1f)
                {
                    moveList.Remove(move);
                    if (move.endFunc != null)
                    {
                        move.endFunc.Call();
                    }
                }
            }
        }
    }
}
