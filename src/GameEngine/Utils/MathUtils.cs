/*
 * Gameplay math helpers: random chance rolls through UnityEngine.Random, a rectangle hit test
 * flattened onto the XZ plane, packing two 32-bit values into one 64-bit value and back, and color
 * to hex conversion.
 */
using System;
using UnityEngine;

namespace GameEngine.Utils
{
    public class MathUtils
    {
        public MathUtils()
        {
        }

        /// <summary>
        /// Linear interpolation by an integer percent, truncated toward zero: getChanceFix(50, 10,
        /// 30) gives 10 + (int)(20 * 0.5) = 20.
        /// </summary>
        public static int getChanceFix(int percent, int fixMinBound, int fixMaxBound)
        {
            return fixMinBound + (int)((fixMaxBound - fixMinBound) * percent / 100f);
        }
        
        public static bool getChance(float percent)
        {
            return UnityEngine.Random.Range(0.0f, 1.0f) <= percent;
        }
        public static bool getChanceInt(int percent)
        {
            // The int overload of Range excludes its upper bound, so the roll runs 0 to 99 and
            // passes when it is at most percent.
            return UnityEngine.Random.Range(0, 100) <= percent;
        }

        public static Vector3 getRandomPos(float amount)
        {
            return new Vector3(UnityEngine.Random.Range(-amount, amount), 0, UnityEngine.Random.Range(-amount, amount));
        }

        public static bool isInBoxCheck(Vector3 targetPos, Vector3 center, Vector3 dir, float width, float range, float bodyRange, bool cutBack = false)
        {
            targetPos.y = 0;
            center.y = 0;
            dir.y = 0;

            Vector3 targetdir = targetPos - center;

            // Cross length is the sideways distance from the line through center along dir, and
            // the dot product is the signed distance along it; offset (1.2, 0, 2) with dir forward
            // gives 1.2 and 2, inside for width 2, bodyRange 0.5, range 3.
            float distW = Vector3.Cross(targetdir, dir.normalized).magnitude;
            float distR = Vector3.Dot(targetdir, dir.normalized);

            // Without cutBack the box reaches equally in front of and behind center; with it,
            // targets more than bodyRange/2 behind are rejected.
            return distW <= width*0.5f+bodyRange && (cutBack==false || distR > -bodyRange/2) && Mathf.Abs(distR) < range + bodyRange;
        }

        public static bool isInBoxCheck(Vector3 targetPos, Vector3 center, float angle, float width, float range, float bodyRange,bool cutBack = false)
        {
            Vector3 dir = Quaternion.AngleAxis(angle, Vector3.up) * Vector3.forward;
            return isInBoxCheck(targetPos, center, dir, width, range, bodyRange, cutBack);
        }


        public static ulong ConvertToULONG(uint front_value, uint back_value)
        {
            // front_value fills the high 32 bits; SplitULONG returns them as [front, back].
            return (((ulong)front_value) << 32) | back_value;
        }


        public static uint[] SplitULONG(ulong org_value)
        {
            uint[] result = new uint[2];

            result[0] = (uint)(org_value >> 32);
            result[1] = (uint)(org_value & 0xffffffff);

            return result;
        }

        public static string toHexEncoding(Color color)
        {
            return ColorUtility.ToHtmlStringRGB(color);
        }

        /// <summary>
        /// Expects bare hex without '#', the form toHexEncoding produces; null or empty input is
        /// parsed as "#0".
        /// </summary>
        public static Color parseToColor(string c)
        {
            Color color = Color.white;

            if (string.IsNullOrEmpty(c))
            {
                c = "0";
            }

            c = "#" + c;

            if (ColorUtility.TryParseHtmlString(c, out color))
            {
            }

            return color;
        }
    }
}
