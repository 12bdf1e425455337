/*
 * Hands out Loader objects from a reusable pool, with at most LoadSysConf.LoaderCount in use at
 * once, and records which loader serves which task so the task can be cancelled. HandleLoadTask
 * takes a loader from GetUsableLoader, records it in _usingLoaderDict and starts it. When the
 * loader finishes, it calls OnLoaderFinished, which puts it back in the queue and lowers the
 * in-use count. A new loader is created only when the queue is empty.
 */
using System.Collections.Generic;

namespace GameEngine.LoadSys
{
    public class LoaderMgr
    {
        #region Singleton

        private LoaderMgr() {
        }

        private static readonly LoaderMgr _instance = new LoaderMgr();

        public static LoaderMgr instance
        {
            get { return _instance; }
        }

        #endregion

        /// <summary>
        /// 获取当前可用的Loader数
        /// </summary>
        /// <returns></returns>
        internal int GetUsableLoaderCnt() {
            // For example, with LoaderCount 5 and 3 loaders in use this returns 2; the count goes
            // back up only when a finished loader is recycled.
            return LoadSysConf.LoaderCount - _usingLoaderCount;
        }

        /// <summary>
        /// 处理加载任务
        /// </summary>
        /// <param name="loadTask"></param>
        /// <returns></returns>
        internal void HandleLoadTask(LoadTask loadTask, Loader.OnLoadTaskCompleted onCompleted, Loader.OnLoadTaskFailed onFailed) {
            // With no free loader the task is not started and nothing is reported, so callers
            // check GetUsableLoaderCnt or try again later.
            if (GetUsableLoaderCnt() <= 0) {
                return;
            }
            // 避免出现一个加载任务创建重复Loader的情况
            if (_usingLoaderDict.ContainsKey(loadTask))
            {
                LoadSysUtils.DebugLogError("尝试重复创建加载任务：{0}", LoadSysUtils.LoadSysSrc.LoaderMgr, loadTask.filePath);
            }

            Loader loader = GetUsableLoader();
            // Entries leave this dictionary only through RemoveUsingLoader; recycling a loader
            // does not remove them.
            _usingLoaderDict[loadTask] = loader;
            LoadSysUtils.DebugLog("LoadTask[{2} - {3}]创建Loader[{1}]：{0}", LoadSysUtils.LoadSysSrc.LoaderMgr, loadTask.filePath, loader.uid,loadTask.uid,loadTask.priority.ToString());
            loader.Load(loadTask, onCompleted, onFailed);
        }

        internal void CancelLoadTask(LoadTask loadTask) {
            LoadSysUtils.DebugLog("LoadTask[{1} - {2}]尝试取消任务CancelLoadTask：{0}", LoadSysUtils.LoadSysSrc.LoaderMgr,  loadTask.filePath ,loadTask.uid,loadTask.priority.ToString());
            // A task with no recorded loader is ignored; otherwise the loader's Cancel marks it
            // Canceled.
            if(!_usingLoaderDict.ContainsKey(loadTask)) {
                return;
            }
            Loader loader = _usingLoaderDict[loadTask];
            loader.Cancel();
        }

        /// <summary>
        /// 移除正在工作的Loader
        /// </summary>
        /// <param name="loadTask"></param>
        internal void RemoveUsingLoader(LoadTask loadTask)
        {
            if (_usingLoaderDict.ContainsKey(loadTask))
            {
                _usingLoaderDict.Remove(loadTask);
            }
        }

        /// <summary>
        /// 可用Loader池
        /// </summary>
        private Queue<Loader> _loaderQue = new Queue<Loader>();

        /// <summary>
        /// 正在使用的Loader字典
        /// </summary>
        /// <remarks>
        /// 用来取消任务，暂时保留
        /// </remarks>
        private Dictionary<LoadTask, Loader> _usingLoaderDict = new Dictionary<LoadTask, Loader>();

        /// <summary>
        /// 正在使用的Loader数
        /// </summary>
        private int _usingLoaderCount = 0;

        /// <summary>
        /// 一个Loader要处理多个加载任务的情况下，可以使用这个值标记Loader
        /// </summary>
        private int _static_uid = 0;

        /// <summary>
        /// 循环获得Loader
        /// </summary>
        private Loader GetUsableLoader() {
            Loader loader;
            int uid = -1;
            // When the queue is empty, a new loader is made, wired to OnLoaderFinished and
            // enqueued, so the Dequeue below always has an entry. The local uid is 0 for a new
            // loader and the loader's previous uid otherwise, and it is used only in the log.
            if (_loaderQue.Count <= 0) {
                loader = new Loader();
                loader.onFinished = OnLoaderFinished;
                _loaderQue.Enqueue(loader);
                uid = 0;
            }
            loader = _loaderQue.Dequeue();
            if(uid == -1) {
                uid = loader.uid;
            }
            // Each hand-out takes the next number, so the third loader handed out gets uid 2 even
            // when it is a reused object.
            loader.uid = _static_uid;
            ++_static_uid;
            _usingLoaderCount++;
            LoadSysUtils.DebugLog("申请Loader[{3} - {2}] 当前剩余Loader数：{0}，正在使用数：{1}", LoadSysUtils.LoadSysSrc.LoaderMgr, _loaderQue.Count, _usingLoaderCount, loader.uid, uid);
            return loader;
        }

        private void OnLoaderFinished(Loader loader)
        {
            RecycleLoader(loader);
        }

        private void RecycleLoader(Loader loader)
        {
            _loaderQue.Enqueue(loader);
            _usingLoaderCount--;
            LoadSysUtils.DebugLog("回收Loader[{2}]，当前剩余Loader数：{0}，正在使用数：{1}", LoadSysUtils.LoadSysSrc.LoaderMgr, _loaderQue.Count, _usingLoaderCount, loader.uid);
        }
    }
}
