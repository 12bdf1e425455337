/*
 * Clears the shared CharaModelPool when the GameObject carrying this component is destroyed.
 */
using UnityEngine;

namespace GameEngine.CharaNS
{
    public class ModelPoolContainer : MonoBehaviour
    {
        void OnDestroy()
        {
            CharaModelPool.Instance.clearPool();
        }
    }
}
