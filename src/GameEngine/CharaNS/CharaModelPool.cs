/*
 * Pools character model objects by a string key built from a render description, so models of the
 * same look can be reused instead of rebuilt. getModelFormPool hands out a queued object or a
 * fresh one, and pushToPool parks a finished object, hidden, under one shared container object.
 * PrewarmModel loads a model ahead of time, gathers callbacks from repeated requests and runs them
 * together. ReleaseUnuseRes frees pool entries whose stamps fall too far behind the battle and GC
 * counters. Deferred instantiation handlers are queued per model object and run one per
 * HandleInstModels call, and a separate queue recycles shadow objects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using GameEngine.LoadSys;
using GameEngine.Utils;

namespace GameEngine.CharaNS
{
    public class CharaModelPool
    {
        /// <summary>
        /// Upper bound on parked objects per key; pushToPool refuses an object once its key's queue
        /// holds this many.
        /// </summary>
        private const int MAX_POOL_OBJ_NUM = 10;
        private const float check_delta_time = 30f;
        /// <summary>
        /// Once the pool holds at least this many keys, ReleaseUnuseRes switches to stricter age
        /// thresholds.
        /// </summary>
        private const int pool_cnt_limit = 20;

        /// <summary>
        /// Keyed by GenRenderInfoKey; each value holds the parked objects for one render
        /// description plus the counters used to judge its age.
        /// </summary>
        private Dictionary<string, ModelQueueInfo> _pool = new Dictionary<string, ModelQueueInfo>();
        private Queue<GameObject> _shadowPool = new Queue<GameObject>();
        private GameObject _poolObj;
        private Dictionary<string, ModelPrewarmInfo> _prewarmDic = new Dictionary<string, ModelPrewarmInfo>();
        /// <summary>
        /// Pending instantiation handlers per model object; each entry holds a CacheRef on its
        /// LoadResult until it is run or removed.
        /// </summary>
        private Dictionary<CharaModelObj, List<InstHandler>> _instActListDict = new Dictionary<CharaModelObj, List<InstHandler>>();

        /// <summary>
        /// Per-key bookkeeping: last_battle_cnt and last_gc_cnt are the stamps ReleaseUnuseRes
        /// compares against BattleCnt and GCCnt.
        /// </summary>
        private class ModelQueueInfo
        {
            public Queue<CharaModelObj> model_queue = new Queue<CharaModelObj>();
            public float last_update_time;
            public int last_battle_cnt;
            public int last_gc_cnt;
            public float update_count;
            public ACType ac_type;
        }

        private class ModelPrewarmInfo
        {
            public CharaModelObj model_obj;
            public List<ResLoaded> callbackList = new List<ResLoaded>();
        }
        private class InstHandler
        {
            public LoadResult loadResult;
            public Action<LoadResult> handler;

            public void Handle()
            {
                if (handler != null)
                {
                    handler(loadResult);
                }
            }
        }

        private CharaModelPool() { }
        static CharaModelPool instance = null;
        /// <summary>
        /// Created lazily on first access; the constructor is private, so this is the only way to
        /// get a pool.
        /// </summary>
        public static CharaModelPool Instance
        {
            get
            {
                if (instance == null)
                { 
                    instance = new CharaModelPool(); 
                }
                return instance; 
            }
        }

        /// <summary>
        /// The added CacheRef keeps the result alive while the handler waits; HandleInstModels or
        /// RemoveInstActList releases it, so each AddInstAct is matched by exactly one SubRef on
        /// those paths.
        /// </summary>
        internal void AddInstAct(CharaModelObj mpo, LoadResult result, Action<LoadResult> handler)
        {
            InstHandler instHandler = new InstHandler();
            instHandler.loadResult = result;
            instHandler.handler = handler;
            if (!_instActListDict.ContainsKey(mpo))
            {
                _instActListDict.Add(mpo, new List<InstHandler>());
            }
            List<InstHandler> handlerList = _instActListDict[mpo];
            instHandler.loadResult.AddRef(RefType.CacheRef);
            handlerList.Add(instHandler);
        }

        /// <summary>
        /// Drops every pending handler for one model object without running them, releasing the
        /// reference each one held.
        /// </summary>
        internal void RemoveInstActList(CharaModelObj mpo)
        {
            List<InstHandler> handlerList = null;
            if (!_instActListDict.TryGetValue(mpo, out handlerList))
            {
                return;
            }
            for (int i = 0; i < handlerList.Count; i++)
            {
                LoadResult loadResult = handlerList[i].loadResult;
                if (loadResult != null)
                {
                    loadResult.SubRef(RefType.CacheRef);
                }
            }
            handlerList.Clear();
            _instActListDict.Remove(mpo);
        }

        /// <summary>
        /// Runs at most one handler per call: it takes the first entry of the first non-empty list
        /// and stops, spreading the work over successive calls. Lists emptied this way stay in the
        /// dictionary until a call finds nothing to run and clears it all.
        /// </summary>
        internal void HandleInstModels()
        { 
            if (_instActListDict.Count <= 0)
            {
                return;
            }
            bool isRemainTask = false;
            var e = _instActListDict.GetEnumerator();
            while (e.MoveNext())
            {
                List<InstHandler> handlerList = e.Current.Value;
                if (handlerList.Count > 0)
                {
                    isRemainTask = true;
                    InstHandler instHandler = handlerList[0];
                    handlerList.RemoveAt(0);
                    instHandler.Handle();
                    // The handler runs before the reference is released, so the result stays alive
                    // while it is in use.
                    instHandler.loadResult.SubRef(RefType.CacheRef);
                    break;
                }
            }
            if (!isRemainTask)
            {
                _instActListDict.Clear();
            }
        }

        /// <summary>
        /// Also creates the pool container if needed, and on a hit refreshes the age stamps of the
        /// entry and every queued object, so a model checked for is kept from release by
        /// ReleaseUnuseRes.
        /// </summary>
        internal bool isModelExsit(RenderInfo ri)
        {
            string key = GenRenderInfoKey(ri);
            if (_poolObj == null)
            {
                _poolObj = new GameObject("modelPool");
                _poolObj.AddComponent<ModelPoolContainer>();
            }
            if (_pool.ContainsKey(key))
            {
                ModelQueueInfo mqi = _pool[key];
                if (mqi.model_queue.Count > 0)
                {
                    mqi.last_battle_cnt = BattleCnt;
                    mqi.last_gc_cnt = GCCnt;

                    var e = mqi.model_queue.GetEnumerator();
                    while (e.MoveNext())
                    {
                        e.Current._battle_cnt = BattleCnt;
                        e.Current._gc_cnt = GCCnt;
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// onLoadFailed is not used here; only the completion path invokes callbacks, and it always
        /// passes null as the loaded result.
        /// </summary>
        public void PrewarmModel(RenderInfo renderInfo, ResLoaded onLoaded = null, ResLoadFailed onLoadFailed = null, 
            LoadPriority priority = LoadPriority.LOW, object param = null)
        {
            bool isExsit = isModelExsit(renderInfo);
            if (isExsit)
            {
                if (onLoaded != null)
                {
                    onLoaded(null, param);
                }
                return;
            }
            string key = GenRenderInfoKey(renderInfo);
            // A prewarm for the same key is already loading, so this caller only adds its callback
            // to the shared list.
            if (_prewarmDic.ContainsKey(key))
            {
                _prewarmDic[key].callbackList.Add(onLoaded);
                return;
            }
            var charModel = getModelFormPool(renderInfo);
            var warmInfo = new ModelPrewarmInfo();
            warmInfo.model_obj = charModel;
            warmInfo.callbackList.Add(onLoaded);
            _prewarmDic.Add(key, warmInfo);
            charModel._load_priority = priority;
            // When the load finishes, the prewarm object is disposed and every gathered callback
            // is invoked with the param of the first request. If cancelPrewarm or clearPrewarm
            // removed the key before then, the lambda finds nothing and does nothing.
            charModel.loadSync(renderInfo, () =>
            {
                if (_prewarmDic.ContainsKey(key))
                {
                    _prewarmDic[key].model_obj.dispose();
                    int cnt = _prewarmDic[key].callbackList.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        var inst = _prewarmDic[key].callbackList[i];
                        if (inst != null)
                        {
                            inst(null, param);
                        }
                    }
                    _prewarmDic.Remove(key);
                }
            }, true);
        }
        /// <summary>
        /// Disposes every in-flight prewarm object; their completion lambdas later find no entry
        /// and skip their callbacks.
        /// </summary>
        public void clearPrewarm()
        {
            var e = _prewarmDic.GetEnumerator();
            while (e.MoveNext())
            {
                e.Current.Value.model_obj.dispose();
            }
            _prewarmDic.Clear();
        }
        public void cancelPrewarm(RenderInfo ri)
        {
            string key = GenRenderInfoKey(ri);
            if (_prewarmDic.ContainsKey(key))
            {
                _prewarmDic[key].model_obj.dispose();
                _prewarmDic.Remove(key);
            }
        }

        /// <summary>
        /// On a pool hit the object is dequeued and reset; a key whose queue runs dry is removed
        /// from the pool entirely. A miss, or a key with an empty queue, yields a new object that
        /// carries the key so pushToPool can file it later. Both paths stamp the current counters
        /// and the requested acType.
        /// </summary>
        internal CharaModelObj getModelFormPool(RenderInfo ri)
        {
            string key = GenRenderInfoKey(ri);
            if (_poolObj == null)
            {
                _poolObj = new GameObject("modelPool");
                _poolObj.AddComponent<ModelPoolContainer>();
            }
            if (_pool.ContainsKey(key))
            {
                ModelQueueInfo mqi = _pool[key];
                mqi.last_update_time = Time.time;
                mqi.update_count++;
                if (mqi.model_queue.Count > 0)
                {
                    CharaModelObj mpo = mqi.model_queue.Dequeue();
                    if (mqi.model_queue.Count == 0)
                    {
                        _pool.Remove(key);
                    }
                    mpo.reset();
                    mpo._battle_cnt = BattleCnt;
                    mpo._gc_cnt = GCCnt;
                    mpo._acType = ri.acType;
                    return mpo;
                }
                else
                {
                    var mpo = new CharaModelObj();
                    mpo.key = key;
                    mpo._battle_cnt = BattleCnt;
                    mpo._gc_cnt = GCCnt;
                    mpo._acType = ri.acType;
                    return mpo;
                }
            }
            else
            {
                var mpo = new CharaModelObj();
                mpo.key = key;
                mpo._battle_cnt = BattleCnt;
                mpo._gc_cnt = GCCnt;
                mpo._acType = ri.acType;
                return mpo;
            }
        }

        internal bool pushToPool(CharaModelObj cmo)
        {
            // No container means nothing has been fetched from or checked in the pool yet, so
            // there is nowhere to park the object.
            if (_poolObj == null || cmo == null)
            {
                return false;
            }
            if (cmo.model == null)
            {
                Logger.Warning("pushToPool Err" + cmo.key);
                return false;
            }
            ModelQueueInfo mqi = null;
            if (_pool.ContainsKey(cmo.key))
            {
                mqi = _pool[cmo.key];
            }
            else
            {
                mqi = new ModelQueueInfo();
                _pool[cmo.key] = mqi;
            }

            mqi.last_update_time = Time.time;
            mqi.update_count++;
            // Stamps only move forward, so parking an old object does not make a recently used key
            // look stale.
            if (cmo._battle_cnt > mqi.last_battle_cnt)
            {
                mqi.last_battle_cnt = cmo._battle_cnt;
            }
            if (cmo._gc_cnt > mqi.last_gc_cnt)
            {
                mqi.last_gc_cnt = cmo._gc_cnt;
            }
            mqi.ac_type = cmo._acType;

            Queue<CharaModelObj> queue = mqi.model_queue;
            if (queue.Count < MAX_POOL_OBJ_NUM)
            {
                // Reparenting under the container and deactivating hides the model until
                // getModelFormPool hands it out again.
                cmo.model.transform.parent = _poolObj.transform;
                cmo.model.SetActive(false);
                if (!queue.Contains(cmo))
                {
                    queue.Enqueue(cmo);
                }
                else
                {
                    Logger.Error("@@@@@@@@@@@@ 真的重复将CharaModelObj放入队列, key: {0}", cmo.key);
                }
                return true;
            }
            return false;
        }

        private string GenRenderInfoKey(RenderInfo ri)
        {
            // Each of the four fields separates keys; for example modelId 101 and texId 3 give a
            // key starting "101_3_", followed by the acType and juexin values.
            return string.Format("{0}_{1}_{2}_{3}", ri.modelId, ri.texId, ri.acType, ri.juexin);
        }

        public GameObject getShadow()
        {
            // Returns null when no shadow has been collected, so callers must create their own in
            // that case.
            GameObject so = null;
            if (_shadowPool.Count > 0)
            {
                so = _shadowPool.Dequeue();
            }
            return so;
        }

        /// <summary>
        /// Resets rotation and scale so a reused shadow starts from a neutral transform; it is only
        /// reparented if the pool container already exists.
        /// </summary>
        public void collectShadow(GameObject shadow)
        {
            _shadowPool.Enqueue(shadow);
            if (null != _poolObj)
            {
                shadow.transform.parent = _poolObj.transform;
            }
            shadow.transform.rotation = Quaternion.identity;
            shadow.transform.localScale = Vector3.one;
            shadow.SetActive(false);
        }

        /// <summary>
        /// Destroys every parked model and shadow outright and cancels all prewarms, leaving the
        /// pool empty.
        /// </summary>
        public void clearPool()
        {
            clearPrewarm();
            var it = _pool.GetEnumerator();
            while (it.MoveNext())
            {
                KeyValuePair<string, ModelQueueInfo> item = it.Current;
                ModelQueueInfo mqi = item.Value;
                var ie = mqi.model_queue.GetEnumerator();
                while (ie.MoveNext())
                {
                    ie.Current.totalDestroy();
                }
                mqi.model_queue.Clear();
            }
            _pool.Clear();
            foreach (GameObject so in _shadowPool)
                GameObject.Destroy(so);
            _shadowPool.Clear();
        }

        [NoToLua]
        public void update()
        {
            // 暂时不做动态清理
        }
        public int BattleCnt ;//战斗次数
        public int GCCnt ;//GC次数
        public bool use_by_test ;
        private float last_check_time ;
        /// <summary>
        /// A key is freed when its entry is stale by either counter. Under 20 keys, an entry
        /// stamped at battle 5 is freed from battle 7 on, or once GCCnt is three above its stamp;
        /// at 20 or more keys, battle 6 or a GC count one above is enough. use_by_test frees every
        /// non-empty entry regardless.
        /// </summary>
        public void ReleaseUnuseRes()
        {
            var it = _pool.GetEnumerator();
            int poolCnt = _pool.Count;
            int gccnt =  2;//两次gc
            int battlecnt = 1;//两场战斗 由于lua和Csharp写了战斗结束不在gc和不在释放战斗资源
            if (poolCnt >= pool_cnt_limit)
            {
                gccnt = 1;//一次gc
                battlecnt = 0;//0场
            }
            // Keys are collected first and removed after the loop because a Dictionary cannot be
            // modified while it is being enumerated.
            List<String> tobeRemove = new List<String>();
            while (it.MoveNext())
            {
                ModelQueueInfo mqi = it.Current.Value;
                if (mqi.model_queue.Count == 0)//当前池子中的CharaModelObj数量为0则不处理
                {
                    continue;
                }
                bool enable = false;
           
                    if (use_by_test || BattleCnt - mqi.last_battle_cnt > battlecnt || GCCnt - mqi.last_gc_cnt > gccnt)
                        enable = true;
               
                
                if (enable)
                {
                    var ie = mqi.model_queue.GetEnumerator();
                    while (ie.MoveNext())
                    {
                        var item = ie.Current;
                        // totalDestroy is used rather than returning the objects anywhere, so the
                        // models of a freed key are gone for good.
                        item.totalDestroy();
                    }
                    tobeRemove.Add(it.Current.Key);
                    mqi.model_queue.Clear();
                }
            }
            for(int j=0,jmax=tobeRemove.Count;j<jmax;j++){
                _pool.Remove(tobeRemove[j]);
            }
        }
    }
}
