/*
 * Ground and walkability queries for moving characters. Ground height comes from a downward
 * raycast on the Ground layer, while walkability, snapping and line tests go to the A* Pathfinding
 * Project graph, which ActiveAstar(true) must enable first. Until then isWalkable answers true,
 * getWalkablePos returns its input, and hasLineBlock reports a block.
 */
using UnityEngine;
using Pathfinding;

namespace GameEngine.Utils
{
    public class PathFindingUtils
    {
        /// <summary>
        /// Every downward ray starts at this height, so ground higher than this is not found.
        /// </summary>
        private const float USE_TO_CHANGE_Y_NUM = 99;

        public static int groundLayerMask = 1 << LayerMask.NameToLayer("Ground");

        public static bool astarReady = false;

        /// <summary>
        /// The first graph of the active A* data as a GridGraph, or null when that graph is some
        /// other kind or A* is off.
        /// </summary>
        private static GridGraph curGG = null;

        // 步长
        private const float stepOffsetSize = 1f;

        // astar格子的大小
        public static float blockSize = 0.5f;

        //跳过前两个路点
        //角色出生的graph可能是和路点不同，有可能和第三个点特别近，如果真的近了，这个穿线走直，可能会出现p0-p3，会忽略这步路径而突然向p4移动
        private const int ignoreIdx = 2;

        public static void ActiveAstar(bool active)
        {
            astarReady = active;

            if (astarReady)
            {
                // AstarPath.active must already exist when enabling.
                curGG = AstarPath.active.astarData.graphs[0] as GridGraph;
            }
            else
            {
                curGG = null;
            }
        }

        // 获取地面位置
        public static Vector3 getOnGroundPos(Vector3 pos)
        {
            Vector3 onWalkPos = new Vector3(pos.x, USE_TO_CHANGE_Y_NUM, pos.z);
            Ray ray = new Ray(onWalkPos, Vector3.down);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, groundLayerMask))
            {
                onWalkPos.y = hitInfo.point.y;
            }
            else
            {
                // With no ground hit below, the position drops to y = 0.
                onWalkPos.y = 0;
            }

            return onWalkPos;
        }


        public static bool isWalkable(Vector3 point)
        {
            if (astarReady && AstarPath.active != null)
            {
                NNInfo nn = AstarPath.active.GetNearest(point);
                if (nn.node != null)
                {
                    return nn.node.Walkable;
                }
                else
                {
                    // With no node found nearby, the point counts as unwalkable.
                    return false;
                }
            }

            return true;
        }

        public static Vector3 getWalkablePos(Vector3 point)
        {
            if (astarReady && AstarPath.active != null)
            {
                NNConstraint constraint = new NNConstraint();

                if (curGG != null)
                {
                    // Prefers the cached grid graph, snapping the point onto its nearest node
                    // under a default constraint.
                    return curGG.GetNearestForce(point, constraint).clampedPosition;
                }
                else
                {
                    return AstarPath.active.GetNearest(point, constraint).clampedPosition;
                }
            }

            return point;
        }

        /// <summary>
        /// 该线段上是否有阻挡,效率比 isWalkable 高很多
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        public static bool hasLineBlock(Vector3 a, Vector3 b)
        {
            // false 无碰撞
            if (curGG != null)
            {
                // Linecast returns true when the segment from a to b crosses an obstacle on the
                // grid.
                return curGG.Linecast(a, b);
            }

            return true;
        }

        // 从v1出发，尝试往v2走，获得v1到最接近能到达于v2方面路点的那个路点,并且这个点是可走的.
        public static Vector3 getLineWalkPos(Vector3 v1, Vector3 v2)
        {
            v1 = getOnGroundPos(v1);
            v2 = getOnGroundPos(v2);
            var vecDis = v2 - v1;

            // 步长
            var stepOffset = vecDis.normalized * stepOffsetSize;
            // Samples every stepOffsetSize units: for v1 and v2 5.5 apart, max is 6, so the loop
            // tests points 2, 3, 4 and 5 units out.
            var max = Mathf.CeilToInt(vecDis.magnitude / stepOffset.magnitude);

            var lastVec = v2;
            // This fallback is the answer only when no sample is tested or the first one is
            // blocked; otherwise the result is the last walkable sample before the first blocked
            // one.
            if (!isWalkable(lastVec))
            {
                lastVec = v1;
            }
            
            // 跳过前两个路点.当前路点开始
            for (int i = ignoreIdx; i < max; i++)
            {
                var vec = v1 + stepOffset * i;
                vec = getOnGroundPos(vec);

                if (!isWalkable(vec))
                {
                    break;
                }

                lastVec = vec;
            }

            return lastVec;
        }

        // 转场景用（create nav）
        public static Vector3 ConvertPosToTerrianVec3(float x, float z)
        {
            RaycastHit hit;
            Ray ray = new Ray(new Vector3(x, USE_TO_CHANGE_Y_NUM, z), Vector3.down);
            if (Physics.Raycast(ray, out hit, float.PositiveInfinity, groundLayerMask))
            {
                // Returns the ground hit point; with no ground below, it falls back to the nearest
                // walkable position at y = 0.
                return hit.point;
            }
            else
            {
                return getWalkablePos(new Vector3(x, 0, z));
            }
        }
    }
}
