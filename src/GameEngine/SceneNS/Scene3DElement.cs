/*
 * Loads scene elements one at a time by path through ResMgr, instantiates each loaded asset under
 * the scene's "scene/static" child and caches the instance by path. A non-empty curLoadElementPath
 * marks a load in flight, and requests that arrive meanwhile wait in _elementLoadList. Both the
 * success and failure handlers clear that path and then call PopElementLoad, which sends the
 * oldest queued request back through LoadSceneElement. Cached paths are answered at once, so a
 * queued request for an element that has since loaded gets the cached instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameEngine.LoadSys;
using GameEngine.Utils;

namespace GameEngine.SceneNS
{
    
    public class Scene3DElement
    {
        /// <summary>
        /// Holds one queued request: the path and the callback to invoke once it is served.
        /// </summary>
        private class SceneElementLoadInfo
        {
            public String element_path;
            public LoadElementCB loaded_func;

            public SceneElementLoadInfo(String elementPath, LoadElementCB onLoaded)
            {
                element_path = elementPath;
                loaded_func = onLoaded;
            }
        }

        //场景对象对象
        protected GameObject _sceneGO;
        //场景对象加载列表
        List<SceneElementLoadInfo> _elementLoadList = new List<SceneElementLoadInfo>();
        //场景对象加载列表
        Dictionary<string, GameObject> _elementDict = new Dictionary<string, GameObject>();
        //当前加载的场景对象路径
        String curLoadElementPath = string.Empty;
        //加载回调方法
        LoadElementCB onElementLoaded;

        public Scene3DElement(GameObject sceneObj)
        {
            _sceneGO = sceneObj;
        }

        /// <summary>
        /// 加载场景对象
        /// </summary>
        /// <param name="path"></param>
        /// <param name="onLoaded"></param>
        public void  LoadSceneElement(string path, LoadElementCB onLoaded)
        {
            //做缓存
            if (_elementDict.ContainsKey(path))
            {
                // On a cache hit the callback gets the stored instance straight away and no load
                // is issued.
                if (onLoaded != null)
                {
                    onLoaded(_elementDict[path]);
                }
                return;
            }

            // Only one load runs at a time, so while curLoadElementPath is set the request waits
            // in the queue.
            if (curLoadElementPath.Length > 0)
            {//如果加载队列非空，则进行场景对象排队
                PushElementLoad(path, onLoaded);
                return;
            }

            // The callback and path live in single fields that the result handlers read to know
            // what finished, so they are set before the request goes out.
            onElementLoaded = onLoaded;
            curLoadElementPath = path;
            // 加载模块地图资源
            ResMgr.instance.GetAssetRes(
                    path,
                    OnSceneElementLoaded,
                    OnSceneElementFailed,
                    LoadPriority.PriorLV2);
        }

        /// <summary>
        /// Returns null for a path that never loaded, failed, or was removed or cleared.
        /// </summary>
        public GameObject GetSceneElement(String path){
           return  _elementDict.ContainsKey(path) ? _elementDict[path] : null;

        }

        /// <summary>
        /// 删除场景对象
        /// </summary>
        /// <param name="path"></param>
        public void RemoveSceneElement(String path)
        {
            // Destroys and forgets the cached instance, then drops any queued request for the
            // path. A load already in flight is cancelled only by ClearSceneElements.
            if (_elementDict.ContainsKey(path))
            {
                GameObject removeGo = _elementDict[path];
                //场景对象应该作为场景的子物体来管理
                UnityEngine.Object.Destroy(removeGo);
                _elementDict.Remove(path);
            }
            RemoveElementLoad(path);
        }

        void PushElementLoad(String path, LoadElementCB onLoaded)
        {
            //首先检测是否已经在加载队列中了，如果是则不再加入
            int i = 0;
            // A path that is already queued is not added twice. The later caller's callback is
            // dropped, so only the first caller is notified.
            for (i = 0; i < _elementLoadList.Count; i++){
                if (_elementLoadList[i].element_path == path){
                    return;
            }
            }
            _elementLoadList.Add(new SceneElementLoadInfo(path,onLoaded));
        }



        void RemoveElementLoad(string path)
        {
            //首先检测是否已经在加载队列中了，如果是则移除
            int i = 0;
            // Removing only the first match is enough because PushElementLoad never stores
            // duplicates.
            for (i = 0; i < _elementLoadList.Count; i++)
            {
                if (_elementLoadList[i].element_path == path)
                {
                    _elementLoadList.RemoveAt(i);
                    return;
                }
            }
        }

        void PopElementLoad()
        {
            //当前没有正在加载的对象时，加载队列中的下一个
            if (curLoadElementPath.Length == 0 && _elementLoadList.Count > 0)
            {
                // Requests are served oldest first. The request is removed before
                // LoadSceneElement, which may answer from the cache or start the next load.
                SceneElementLoadInfo job = _elementLoadList[0];
                _elementLoadList.RemoveAt(0);
                LoadSceneElement(job.element_path, job.loaded_func);
            }
        }

        void OnSceneElementLoaded(LoadResult result, object param)
        {
            GameObject sceneElementObj = UnityEngine.Object.Instantiate(result.asset) as GameObject;
            // If the "scene/static" child is absent, Find returns null and the instance is left at
            // the hierarchy root.
            sceneElementObj.gameObject.transform.parent = _sceneGO.transform.Find("scene/static");
            // The instance is cached and the path cleared before the callback runs. A callback
            // that asks for the same path therefore hits the cache, and one that asks for another
            // path starts loading at once instead of queuing.
            _elementDict.Add(curLoadElementPath,sceneElementObj);
            curLoadElementPath = string.Empty;

            if (onElementLoaded != null)
            {
                onElementLoaded(sceneElementObj);
            }

            // Does nothing if the callback has already begun a new load.
            PopElementLoad();
        }

        void OnSceneElementFailed(LoadResult result, object param)
        {
            // Nothing is cached on failure, so a later request for the path tries again. The
            // caller gets null.
            curLoadElementPath = string.Empty;
            if (onElementLoaded != null)
                onElementLoaded(null);
            PopElementLoad();
        }

        /// <summary>
        /// 清空场景对象
        /// </summary>
        public void ClearSceneElements(bool isDestroy = false)
        {
            // With isDestroy false the instances stay in the scene and are only forgotten here.
            if (isDestroy)
            {
                //遍历记录的场景对象
                foreach (var kv in _elementDict)
                {
                    UnityEngine.Object.Destroy(kv.Value);
                }
            }
     
            //清空场景对象队列
            _elementLoadList.Clear();
            // Later requests for these paths will load fresh instances.
            _elementDict.Clear();
 
            //取消正在加载的场景对象
            if (curLoadElementPath.Length > 0)
            {
                // Cancels with the same handlers the load was registered with. The path is then
                // cleared so the next LoadSceneElement starts immediately.
                ResMgr.instance.CancelGettingRes(curLoadElementPath, OnSceneElementLoaded, null, OnSceneElementFailed, null, true);
                curLoadElementPath = string.Empty;
            }
        }

    }
}
