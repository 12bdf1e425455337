/*
 * Lets code outside MonoBehaviours start and stop coroutines by running them on this MonoSingleton
 * component's own methods.
 */
using System.Collections;
using UnityEngine;

namespace GameEngine
{
    /// <summary>
    /// 给非MonoBehaviour的类运行协程
    /// </summary>
    public class CoroutineMgr : MonoSingleton<CoroutineMgr>
    {
        public Coroutine StartCorountine(IEnumerator routine) {
            return StartCoroutine(routine);
        }

        public void StopCoroutines(Coroutine routine) {
            StopCoroutine(routine);
        }
    }
}
