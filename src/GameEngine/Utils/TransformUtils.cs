/*
 * Wraps DOTween movement and vector rotation for callers that pass easings as integers and a
 * completion callback. The move helpers stop a transform's running tweens, then tween X, Y and Z
 * as separate tweens of the same duration and hang the callback on the Y tween only. The rotate
 * helpers turn a vector toward a direction or by an angle, with shortcuts for no turn and a
 * half-turn. The last two methods report whether Global has a dll loaded and add components by
 * type name from its assembly.
 */
using UnityEngine;
using DG.Tweening;
using Pathfinding;

namespace GameEngine.Utils
{
    public class TransformUtils {
        /// <summary>
        /// The helpers here always invoke it with no arguments.
        /// </summary>
        public delegate void EndLuaFunction(params object[] args);

        public static void TransformTweenLocalMove(Transform transform, float move_time, Vector3 end_pos, int x_ease, int y_ease, EndLuaFunction onEndLuaFunc)
        {
            if (transform == null)
            {
                return;
            }
            // Killing earlier tweens fires their OnKill, but that callback only reports when the
            // transform is gone, so restarting a move does not signal an end.
            transform.DOKill();
            // x_ease drives X, while y_ease is shared by both Z and Y.
            transform.DOLocalMoveX(end_pos.x, move_time).SetEase((Ease)x_ease);
            transform.DOLocalMoveZ(end_pos.z, move_time).SetEase((Ease)y_ease);
            // Only the Y tween carries callbacks; all three share move_time, so they finish
            // together.
            transform.DOLocalMoveY(end_pos.y, move_time).SetEase((Ease)y_ease).OnKill(() => {
                // Reports on kill only when the transform or its object was destroyed, so the
                // caller still hears of the end if the object vanishes mid-move.
                if (transform == null || transform.gameObject == null)
                {
                    if (onEndLuaFunc != null) {
                        onEndLuaFunc();
                    }
                }
            }).OnComplete(()=> {
                if (onEndLuaFunc != null) {
                    onEndLuaFunc();
                }
            });
        }
        /// <summary>
        /// Same flow as TransformTweenLocalMove, but in world space.
        /// </summary>
        public static void TransformTweenMove(Transform transform, float move_time, Vector3 end_pos, int x_ease, int y_ease, EndLuaFunction onEndLuaFunc)
        {
            if (transform == null)
            {
                return;
            }
            transform.DOKill();
            transform.DOMoveX(end_pos.x, move_time).SetEase((Ease)x_ease);
            transform.DOMoveZ(end_pos.z, move_time).SetEase((Ease)y_ease);
            transform.DOMoveY(end_pos.y, move_time).SetEase((Ease)y_ease).OnKill(() => {
                if (transform == null || transform.gameObject == null)
                {
                    if (onEndLuaFunc != null)
                    {
                        onEndLuaFunc();
                    }
                }
            }).OnComplete(() => {
                if (onEndLuaFunc != null)
                {
                    onEndLuaFunc();
                }
            });
        }
        public static void TransformTweenRotate3D(Transform transform, float move_time, float end_x, float end_y, float end_z, int ease, EndLuaFunction onEndLuaFunc)
        {
            if (transform == null)
            {
                return;
            }
            // Unlike the move helpers, earlier tweens are not killed first and the callback fires
            // only on completion.
            transform.DORotate(new Vector3(end_x, end_y, end_z), move_time, RotateMode.Fast).SetEase((Ease)ease).OnComplete(() => {
                if (onEndLuaFunc != null)
                {
                    onEndLuaFunc();
                }
            });
        }
        /// <summary>
        /// Each axis gets its own ease, and there is no kill callback, so a destroyed object never
        /// calls back.
        /// </summary>
        public static void TransformTweenMove3D(Transform transform, float move_time, float end_x,float end_y,float end_z, int x_ease, int y_ease, int z_ease, EndLuaFunction onEndLuaFunc) {
            if (transform == null) {
                return;
            }
            transform.DOKill();
            transform.DOMoveX(end_x, move_time).SetEase((Ease)x_ease);
            transform.DOMoveZ(end_z, move_time).SetEase((Ease)z_ease);
            transform.DOMoveY(end_y, move_time).SetEase((Ease)y_ease).OnComplete(() => {
                if (onEndLuaFunc != null) {
                    onEndLuaFunc();
                }
            });
        }

        public static Vector3 rotateByDest(Vector3 src, Vector3 forward, Vector3 dest)
        {
                // Direction from src to dest; forward is then turned by the rotation that maps
                // world forward onto it.
                Vector3 dir = (dest - src).normalized;
                return rotateByDir(forward, dir);
            }
        public static Vector3 rotateByDir(Vector3 source, Vector3 dir)
        {
            // Exact-equality shortcut: back negates x and z, a half-turn about the Y axis.
            if (dir == Vector3.back)
            {
                return new Vector3(-source.x, source.y, -source.z);
                    }
            else if (dir == Vector3.forward)
            {
                return source;
                }
            else 
            {
                Quaternion rotation = Quaternion.FromToRotation(Vector3.forward, dir);
                return rotation * source;
                }
            }
        /// <summary>
        /// The 180 shortcut negates x and z whatever the axis, which matches a half-turn about Y
        /// only; other angles rotate about axis, e.g. 90 about up maps (0,0,1) to (1,0,0).
        /// </summary>
        public static Vector3 rotateByAngle(float angle, Vector3 source, Vector3 axis)
        {
            if (angle == 180)
            {
                return new Vector3(-source.x, source.y, -source.z);
            }
            else if (angle == 0)
            {
                return source;
            }
            else
            {
                Quaternion rotation = Quaternion.AngleAxis(angle, axis);
                return rotation * source;
            }
            }

        public static bool isLoadDll() {
            return Global.isLoadDll;
            }

        public static bool AddLibComponent(GameObject go, string scriptName) {
            if (Global.isLoadDll)
            {
                // Looks up scriptName in Global.assembly and adds that type; with no dll loaded,
                // go is left untouched and false is returned.
                go.AddComponent(Global.assembly.GetType(scriptName));

                return true;
            }
            return false;
            }


        }


}
