using System.Collections.Generic;
using UnityEngine;

namespace GameEngine.EffectNS
{
    /// <summary>
    /// Effect assets kept for reuse, by their bundle key, under a hidden container.
    /// </summary>
    public class EffectObjPool
    {
        private Dictionary<string, Queue<GameObject>> _pool = new Dictionary<string, Queue<GameObject>>();
        private GameObject _poolObj;

        public int BattleCnt;//战斗次数
        public int GCCnt;//GC次数

        private EffectObjPool() { }
        static EffectObjPool instance = null;
        public static EffectObjPool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EffectObjPool();
                }
                return instance;
            }
        }

        public bool isObjExsit(string key)
        {
            Queue<GameObject> queue;
            if (!_pool.TryGetValue(key, out queue))
            {
                return false;
            }
            // Objects destroyed while pooled (their container went with a scene) are dropped.
            while (queue.Count > 0 && queue.Peek() == null)
            {
                queue.Dequeue();
            }
            return queue.Count > 0;
        }

        public GameObject getObjFormPool(string key)
        {
            if (!isObjExsit(key))
            {
                return null;
            }
            return _pool[key].Dequeue();
        }

        /// <summary>
        /// An object from an earlier battle or GC round than the pool's is destroyed instead: the resources
        /// it was made from may have been released since.
        /// </summary>
        public void pushToPool(string key, GameObject obj, Vector3 scale, Quaternion rot, int battleCnt, int gcCnt)
        {
            if (obj == null)
            {
                return;
            }
            if (battleCnt < BattleCnt || gcCnt < GCCnt)
            {
                Object.Destroy(obj);
                return;
            }
            if (_poolObj == null)
            {
                _poolObj = new GameObject("effectPool");
                Object.DontDestroyOnLoad(_poolObj);
            }
            obj.SetActive(false);
            obj.transform.parent = _poolObj.transform;
            obj.transform.localScale = scale;
            obj.transform.localRotation = rot;
            Queue<GameObject> queue;
            if (!_pool.TryGetValue(key, out queue))
            {
                queue = new Queue<GameObject>();
                _pool[key] = queue;
            }
            queue.Enqueue(obj);
        }
    }
}
