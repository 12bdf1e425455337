using UnityEngine;

namespace GameEngine.EffectNS
{
    /// <summary>
    /// Takes over a trail whose effect has gone: the detached trail lives on for its time, then goes.
    /// </summary>
    public static class TailProxy
    {
        public static void takeOverTail(GameObject tail, float time)
        {
            Object.Destroy(tail, time);
        }
    }
}
