/*
 * Runs one asset-bundle load task at a time as a coroutine through CoroutineMgr, retries failed
 * attempts, and reports the outcome first to the caller and then to an owner. Load starts
 * LoadAction, which marks the task Loading and runs DoLoad once per attempt. DoLoad opens the
 * bundle with AssetBundle.LoadFromFileAsync, reports progress and may load the main asset. It
 * signals success, failure or release through three closures that set LoadAction's local flags.
 * After the outcome callback, _onFinished lets the owner reclaim the loader, and only then is the
 * current task cleared.
 */
using GameEngine;
using System.Collections;
using UnityEngine;

namespace GameEngine.LoadSys
{
    /// <summary>
    /// AB包加载器
    /// 使用Unity提供的AssetBundle接口加载AB包
    /// WWW已过时，不再使用
    /// </summary>
    public class Loader
    {
        public enum Status
        {
            Init,

            Loading,

            Loaded,

            LoadFailed,

            Canceled,
        }

        public delegate void OnLoadTaskCompleted(LoadTask loadTask);

        public delegate void OnLoadTaskFailed(LoadTask loadTask);

        public delegate void OnFinished(Loader loader);

        /// <summary>
        /// Set by LoaderMgr to a new number each time the loader is handed out, so it names one job
        /// in log lines rather than one object.
        /// </summary>
        public int uid;

        private LoadTask _loadTask;
       
        public LoadTask loadTask
        {
            get { return _loadTask; }
        }

        private Status _status = Status.Init;

        public Status status
        {
            get { return _status; }
        }

        private OnFinished _onFinished = null;
        /// <summary>
        /// Write-only hook fired near the end of every LoadAction that gets past its null-task
        /// check, after onCompleted or onFailed; LoaderMgr sets it to return the loader to its
        /// pool.
        /// </summary>
        public OnFinished onFinished
        {
            set { _onFinished = value; }
        }

        private Coroutine _loadActionCT;

        public void Load(LoadTask loadTask, OnLoadTaskCompleted onCompleted, OnLoadTaskFailed onFailed)
        {
            if(_loadActionCT != null) {
                CoroutineMgr.instance.StopCoroutines(_loadActionCT);
            }
            _loadActionCT = CoroutineMgr.instance.StartCorountine(LoadAction(loadTask, onCompleted, onFailed));
        }

        /// <summary>
        /// Marks the loader Canceled and logs the task path, with no effect when no task is
        /// current; the coroutine keeps running, and LoadAction later overwrites _status with
        /// Loaded or LoadFailed.
        /// </summary>
        public void Cancel()
        {
            string canceledFilePath = null;
            if(_loadTask != null) {
                canceledFilePath = _loadTask.filePath;
                _status = Status.Canceled;
            }
            if(canceledFilePath != null) {
                LoadSysUtils.DebugLog("Loader[{1}]工作完毕（已取消），本次针对资源：{0}", LoadSysUtils.LoadSysSrc.Loader, canceledFilePath, uid);
            }
        }

        private Coroutine _loadCT;

        /// <summary>
        /// 加载的主逻辑
        /// </summary>
        /// <param name="loadTask"></param>
        /// <param name="onCompleted"></param>
        /// <returns></returns>
        private IEnumerator LoadAction(LoadTask loadTask, OnLoadTaskCompleted onCompleted, OnLoadTaskFailed onFailed)
        {
            // A null task ends the run before any state changes or callbacks, including
            // _onFinished.
            if (loadTask == null)
            {
                yield break;
            }
            LoadSysUtils.DebugLog("+++++ Loader[{1}]开始处理加载任务：{0}", LoadSysUtils.LoadSysSrc.Loader, loadTask.filePath, uid);
            // The task is kept in a field because DoLoad and Cancel read _loadTask rather than the
            // parameter.
            _loadTask = loadTask;
            _loadTask.status = LoadTask.Status.Loading;
            _status = Status.Loading;
            bool isFinished = false;
            bool isCancel = false;
            int triedCount = 0;
            _loadCT = null;
            // The closures write LoadAction's locals, which is how each DoLoad attempt reports
            // back: onLoaded sets success, onCancel sets release, and onLoadFailed only logs,
            // leaving both flags false so the loop tries again.
            System.Action onLoaded = delegate () {
                isFinished = true;
            };
            System.Action onLoadFailed = delegate () {
                // triedCount is zero-based, so the first failure logs as attempt 1.
                LoadSysUtils.DebugLogWarning("第{0}次加载失败：{1}", LoadSysUtils.LoadSysSrc.Loader, triedCount + 1, loadTask.filePath);
            };
            System.Action onCancel = delegate () {
                isCancel = true;
            };
            // The <= bound gives LoadRetryCount + 1 attempts; for example, LoadRetryCount = 2 runs
            // DoLoad with triedCount 0, 1 and 2 before giving up.
            while(triedCount <= LoadSysConf.LoadRetryCount)
            {
                _loadCT = CoroutineMgr.instance.StartCorountine(DoLoad(_loadTask, onLoaded, onLoadFailed, onCancel));
                // Yielding the coroutine handle waits for this DoLoad attempt to end before the
                // flags are read.
                yield return _loadCT;
                if (isFinished || isCancel || _loadTask == null)
                {
                    break;
                }
                ++triedCount;
            }
            if(_loadTask == null)
            {
                yield break;
            }
            // A release through onCancel sets isCancel, so it lands in the failure branch: the
            // task becomes LoadFailed and onFailed fires, just as after every attempt has failed.
            if (isFinished && !isCancel)
            {
                LoadSysUtils.DebugLog("~~~~~Loader[{1}] 加载成功，准备回调：{0}", LoadSysUtils.LoadSysSrc.Loader, loadTask.filePath, uid);
                _loadTask.status = LoadTask.Status.Loaded;
                _status = Status.Loaded;
                if (onCompleted != null) {
                    onCompleted(_loadTask);
                }
            }
            else
            {
                LoadSysUtils.DebugLogWarning("加载失败，准备回调：{0}", LoadSysUtils.LoadSysSrc.Loader, loadTask.filePath);
                _loadTask.status = LoadTask.Status.LoadFailed;
                _status = Status.LoadFailed;
                if (onFailed != null) {
                    onFailed(_loadTask);
                }
            }
            if(isFinished) {
                LoadSysUtils.DebugLog("Loader[{1}]工作完毕（已加载成功），本次针对资源：{0}", LoadSysUtils.LoadSysSrc.Loader, _loadTask.filePath, uid);
            }
            else  {
                LoadSysUtils.DebugLogWarning("Loader工作完毕（已加载失败），本次针对资源：{0}", LoadSysUtils.LoadSysSrc.Loader, _loadTask.filePath);
            }
            // The owner is told after the outcome callback, so completion handlers run while this
            // loader still counts as in use.
            if (_onFinished != null)
            {
                _onFinished(this);
            }
            // Clearing the task last means the callbacks and _onFinished can still reach it
            // through loadTask.
            _loadTask = null;
            yield return true;
        }

        private IEnumerator DoLoad(LoadTask loadTask, System.Action onLoaded, System.Action onLoadFailed, System.Action onCancel)
        {
            // DoLoad checks the loader's _loadTask field, not only its parameter, so it stops
            // early whenever the field has been cleared.
            if(_loadTask == null)
                yield break;
                
            // The task's logical path is mapped by PathUtils to the bundle path that is opened.
            string realFilePath = PathUtils.ToABResFilePathForNewLoad(_loadTask.filePath);
            LoadSysUtils.DebugLog("Loader[{1}] DoLoad realPath：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath,uid);
            AssetBundleCreateRequest ab_request = AssetBundle.LoadFromFileAsync(realFilePath);
            LoadSysUtils.DebugLog("Loader[{1}] 加载：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath, uid);
            // Without progress listeners the request is awaited directly. With listeners it is
            // polled once per frame, reporting progress each frame and a final 1 when done, so
            // they always see the load end at 1.
            if (!loadTask.HasLoadProgressCallbacks()) {
                yield return ab_request;
            }
            else {
                while (true) {
                    if (ab_request.isDone) {
                        loadTask.CallLoadProgress(1f);
                        break;
                    }
                    else {
                        loadTask.CallLoadProgress(ab_request.progress);
                        yield return null;
                    }
                }
            }
            // The field is checked again because the task may have been cleared while the request
            // was pending.
            if (_loadTask == null) {
                LoadSysUtils.DebugLog("Loader[{1}] 加载 取消：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath, uid);
                yield break;
            }
            else {
                LoadSysUtils.DebugLog("Loader[{1}] 协程工作完毕：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath, uid);
            }
            if (ab_request.isDone)
            {
                // With no callbacks left on the task, nobody wants the result. The bundle is
                // unloaded with false, which frees the bundle but leaves any already loaded
                // objects, and onCancel ends the retry loop.
                if (_loadTask.CallbackCount() <= 0) {
                    loadTask.asset = null;
                    loadTask.assetBundle = null;
                    if (ab_request.assetBundle != null) {
                        ab_request.assetBundle.Unload(false);
                    }
                    LoadSysUtils.DebugLogWarning("Loader[{1}] 加载 无引用被释放：{0}", LoadSysUtils.LoadSysSrc.LoadResult, realFilePath, uid);
                    if(onCancel != null) {
                        onCancel();
                    }
                    yield break;
                }

                loadTask.assetBundle = ab_request.assetBundle;

                // A finished request with a null assetBundle means the file could not be opened as
                // a bundle; onLoadFailed only logs, so LoadAction retries.
                if (loadTask.assetBundle == null)
                {
                    LoadSysUtils.DebugLogWarning("加载 出错3：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath);
                    if (onLoadFailed != null) {
                        onLoadFailed();
                    }
                }
                else
                {
                    // The main asset is loaded here only when the task asks for it and all its
                    // dependencies are loaded; otherwise success is reported with just the bundle
                    // set.
                    if (loadTask.autoload_asset && _loadTask.IsAllDepLoaded()) {
                        LoadSysUtils.DebugLog("Loader[{1}] 加载完毕开始解析：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath, uid);
                        // The asset name is the file name without the bundle postfix. For example,
                        // with a postfix of ".ab", "ui/icon.ab" gives nameIdx 3, endIdx 7, length
                        // 4 and "icon". A path with no slash starts at 0. The path must contain
                        // the postfix: otherwise endIdx is -1, length is negative and Substring
                        // throws.
                        int nameIdx = loadTask.filePath.LastIndexOf("/") + 1;
                        int endIdx = loadTask.filePath.IndexOf(Global.ABFilePostfix);
                        int length = endIdx - nameIdx;
                        string assetName = loadTask.filePath.Substring(nameIdx, length);
                        AssetBundleRequest assetRequest = loadTask.assetBundle.LoadAssetAsync(assetName);
                        yield return assetRequest;
                        if (assetRequest.isDone && null != assetRequest.asset)
                        {
                            // bundle不是依赖资产并且是需要缓存的，不是音频，直接Unload。
                            if (!loadTask.is_load_dep && loadTask.need_cache_res && !(assetRequest.asset is AudioClip))
                            {
                                // Unload(false) releases the bundle while the loaded asset stays
                                // valid in loadTask.asset; the else branch keeps the bundle on the
                                // task instead.
                                loadTask.asset = assetRequest.asset;
                                loadTask.assetBundle = null;
                                ab_request.assetBundle.Unload(false);

                            }
                            else
                            {
                                loadTask.assetBundle = ab_request.assetBundle;
                            }
                            LoadSysUtils.DebugLog("Loader[{1}] 加载 无错：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath, uid);
                            if (onLoaded != null) {
                                onLoaded();
                            }
                        }
                        else
                        {
                            // Unload(true) also destroys anything loaded from the bundle before
                            // the attempt counts as failed and is retried.
                            ab_request.assetBundle.Unload(true);
                            loadTask.assetBundle = null;
                            LoadSysUtils.DebugLog("加载 出错2：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath);
                            if (onLoadFailed != null)
                            {
                                onLoadFailed();
                            }
                        }
                    }
                    else {
                        LoadSysUtils.DebugLog("Loader[{1}] 加载完毕执行回调：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath, uid);
                        if (onLoaded != null)
                        {
                            onLoaded();
                        }
                    }
                }
            }
            else
            {
                loadTask.assetBundle = null;
                LoadSysUtils.DebugLog("加载 出错1：{0}", LoadSysUtils.LoadSysSrc.Loader, realFilePath);
                if (onLoadFailed != null)
                {
                    onLoadFailed();
                }
            }
            yield return true;
            
        }
    }
}
