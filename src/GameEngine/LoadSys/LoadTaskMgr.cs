/*
 * Schedules LoadTask objects for asset bundles. It keeps one unfinished task per file path, queues
 * tasks by priority, and dispatches at most one per OnHandleLoadTasks call to LoaderMgr once all
 * of a task's dependencies are loaded. Dependencies come from the AssetBundleManifest; each one
 * not yet cached gets its own task, recursively, and _depLoadTasksDict records which tasks wait on
 * it. When a task finishes, its result goes to CachePool, dependency reference counts are
 * adjusted, and waiting tasks are marked, finished or failed in turn. InitAssetBundleManifest must
 * run before GenLoadTask, or no dependencies are found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GameEngine.LoadSys
{
	using Logger = GameEngine.Utils.Logger;

	// 负责管理调度LoadTask
	public class LoadTaskMgr
	{
		//loadTask.filePath & loadTask
		private Dictionary<string, LoadTask> _unfinishedLoadTaskDict = new Dictionary<string, LoadTask>();

		//等待加载列表（尚未进入加载队列）
		private List<LoadPriority> _priorityList;
		/// <summary>
		/// One list per LoadPriority; _priorityList holds the keys from highest to lowest numeric
		/// value.
		/// </summary>
		private Dictionary<LoadPriority, List<LoadTask>> _loadTaskListDict;
		/// <summary>
		/// Counts tasks still sitting in the priority lists, not tasks handed to a loader.
		/// </summary>
		private int _waitingLoadTaskCount;

		// 所有的依赖任务：( depFilePath, 依赖depFilePath的任务列表 )
		private Dictionary<string, Dictionary<string, LoadTask>> _depLoadTasksDict = new Dictionary<string, Dictionary<string, LoadTask>>();

		// AB包的依赖项信息
		private AssetBundleManifest m_AssetBundleManifest = null;

		// load_dep资源包中的记录
		private HashSet<string> _loadDepSet = new HashSet<string>();

		/// <summary>
		/// Shared by all tasks; each new task takes the current value and the counter then
		/// increments.
		/// </summary>
		private static int task_uid_ref = 0;

		private LoadTaskMgr()
		{
			// 初始化优先级队列
			// 获取所有的枚举值
			Array arry = Enum.GetValues(typeof(LoadPriority));

			// 排序优先级
			List<int> priorities = new List<int>();
			foreach (LoadPriority priority in arry)
			{
				priorities.Add((int)priority);
			}

			// 最高优先级越靠前
			priorities.Sort(
				(int a, int b) =>
				{
					// Descending order: enum values 0, 1 and 2 give the order 2, 1, 0, so larger
					// values are popped first.
					return b - a;
				}
			);
			
			// 初始化优先级加载任务队列
			_priorityList = new List<LoadPriority>();
			_loadTaskListDict = new Dictionary<LoadPriority, List<LoadTask>>();
			for (int i = 0; i < priorities.Count; ++i)
			{
				LoadPriority priority = (LoadPriority)priorities[i];
				_priorityList.Add(priority);
				_loadTaskListDict.Add(priority, new List<LoadTask>());
			}
		}

		private static readonly LoadTaskMgr _instance = new LoadTaskMgr();

		public static LoadTaskMgr instance
		{
			get
			{
				return _instance;
			}
		}

		private void InitLoadDepSet(UnityEngine.TextAsset load_dep)
		{
			_loadDepSet.Clear(); // 必须要调用！因为本方法可能会被多次调用
			if (load_dep != null)
			{
				// 从asset_load_dep中获取load_dep配置数据
				MemoryStream ms = new MemoryStream(load_dep.bytes);
				BinaryReader br = new BinaryReader(ms);

				// Expected layout: a length-prefixed signature string, an Int32 version, an Int32
				// count, then count path strings; on a signature mismatch the set stays empty.
				string sign = br.ReadString();
				if (sign != "LoadDep") 
					return;
				// The version is read only to move the stream past it.
				Int32 version = br.ReadInt32();
				Int32 dep_cnt = br.ReadInt32();
				for (int i = 0; i < dep_cnt; ++i)
				{
					string filePath = br.ReadString();
					_loadDepSet.Add(filePath);
				}

				// Bytes left over mean the data did not match the count read.
				if (br.BaseStream.Position != br.BaseStream.Length)
				{
					Logger.Error("LoadDep读取出错啦");
				}

				br.Close();
				ms.Close();
			}
		}

		private bool IsLoadDep(string filePath)
		{
			if (_loadDepSet.Contains(filePath))
			{
				return true;
			}
			else
				return false;
		}

		// LoadTaskMgr 负责初始化管理 AssetBundleManifest
		internal void InitAssetBundleManifest(AssetBundleManifest manifest, UnityEngine.TextAsset load_dep)
		{
			m_AssetBundleManifest = manifest;
			InitLoadDepSet(load_dep);
		}

		// 获取AB的依赖列表
		private string[] GetABDepList(string filePath)
		{
			// GetAllDependencies also returns indirect dependencies, so the list covers the whole
			// dependency tree.
			if (m_AssetBundleManifest != null)
			{
				// 同时获取依赖的子依赖项
				return m_AssetBundleManifest.GetAllDependencies(filePath);
			}
			else
			{
				return null;
			}
		}

		// 生成一个加载任务
		internal LoadTask GenLoadTask(string filePath, LoadCallback callback, LoadPriority priority, bool autoload_asset)
		{
			// 先查找未完成加载的任务
			LoadTask loadTask = TryToGetLoadTask(filePath);

			// 用于其他逻辑判断
			bool exist_load_task = (null != loadTask);

			if (null == loadTask)
			{
				loadTask = new LoadTask();
				loadTask.uid = task_uid_ref;
				task_uid_ref ++ ;

				// 依赖项由自己处理
				loadTask.filePath = filePath;
				loadTask.priority = priority;
				loadTask.initTime = Time.time;
				loadTask.autoload_asset = autoload_asset;
				// Because the task is new, this just copies the first callback's flag; later
				// requesters do not change it.
				loadTask.need_cache_res |= callback.need_cache_res;
				loadTask.is_load_dep = IsLoadDep(loadTask.filePath);

				LoadSysUtils.DebugLog("ResMgr 创建新的加载任务LoadTask[{1}]：{0}",
					LoadSysUtils.LoadSysSrc.ResMgr, filePath, loadTask.uid);
			}
			else
			{
				LoadSysUtils.DebugLog("ResMgr 获取旧的加载任务LoadTask[{1}]：{0}",
					LoadSysUtils.LoadSysSrc.ResMgr, filePath, loadTask.uid);
			}

			// 未加载完毕，则需要自己处理依赖项
			loadTask.AddCallback(callback);

			// Existing tasks are already queued and have their dependencies set up, so only the
			// callback is added.
			if (!exist_load_task)
			{
				string[] deps = GetABDepList(filePath);
				loadTask.depList = deps;

				if (deps != null && deps.Length > 0)
				{
					for (int i = 0; i < deps.Length; ++i)
					{
						string dep = deps[i];
						LoadSysUtils.DebugLogWarning("ResMgr depFilePath：{1} LoadTask[{2}]",
							LoadSysUtils.LoadSysSrc.ResMgr, dep, filePath, loadTask.uid);

						string dep_lang = LanguageDefine.instance.getLanguageResPath(dep);

						if (dep_lang != null)
						{
							// 分析出错
							if (UnityEngine.Application.isEditor)
								Logger.Error("多语言版本的依赖资源错误{0},{1} ", filePath, dep);
							else
								Logger.Info("多语言版本的依赖资源错误{0},{1} ", filePath, dep);
						}

						// 如果依赖项目已经被加载，那么不需要重复加载
						// 如果被加载过的话，ResMgr.UnloadCache会使用计数解决这个问题的。					
						if (!CachePool.instance.HasCache(dep) && dep_lang == null)
						{
							LoadCallback dep_callback = new LoadCallback();
							dep_callback.loaded = new ResLoaded(OnABDepLoaded);
							dep_callback.loadFailed = null;
							dep_callback.param = null;
							dep_callback.isParamSensitive = false;
							
							// 依赖项可能已经包含在了任务中
							LoadSysUtils.DebugLogWarning("ResMgr 申请加载依赖资源{0}，本次针对资源：{1} LoadTask[{2}]",
								LoadSysUtils.LoadSysSrc.ResMgr,
								dep, filePath, loadTask.uid);
							LoadTask dep_loadTask = GenLoadTask(dep, dep_callback, priority, false);

							// 记录发起依赖项加载的资源，以便依赖资源加载完毕后，通知原资源表示加载完成
							RecordDepLoadTask(dep, loadTask);

							// 必须优先保证依赖项目被加载
							LoadPriority toPriority = LoadSysUtils.ToLowerPriority(loadTask.priority, dep_loadTask.priority);
							// The task is not in _unfinishedLoadTaskDict yet, so
							// ChangeLoadPriority only updates its priority field, and the list
							// chosen below follows that value.
							if (toPriority != loadTask.priority)
							{
								ChangeLoadPriority(loadTask, toPriority);
							}
						}
						else
						{
							CachePool.instance.AddRef(dep, RefType.DepRef, 1);

							// 标记该依赖项已经被加载了
							loadTask.MarkDepResLoaded(dep);
						}
					}
				}

				// ResMgr跟踪未加载任务
				List<LoadTask> list = _loadTaskListDict[loadTask.priority];
				list.Add(loadTask); // 根据优先级
				// Dictionary.Add throws on a repeated key; TryToGetLoadTask above is what keeps
				// paths unique here.
				_unfinishedLoadTaskDict.Add(filePath, loadTask);

				// 这里计算的是未处理的任务数，因为等待队列中的任务已经处理完毕了（创建entry对象）。
				_waitingLoadTaskCount++;
			}

			return loadTask;
		}

		// 从等待加载列表队列中弹出一个加载指令
		// 根据pop_resident 是否处理
		private LoadTask PopLoadTask(bool pop_resident)
		{
			// 按优先级遍历任务列表，这种方式可以保证不会有不可处理的高权限资源阻塞低权限资源的队列
			for (int i = 0; i < _priorityList.Count; ++i)
			{
				LoadPriority priority = _priorityList[i];
				List<LoadTask> loadTaskList = _loadTaskListDict[priority];

				if (loadTaskList == null || loadTaskList.Count <= 0)
				{
					continue;
				}

				// 当前队列中是否有可以加载的任务
				for (int j = 0; j < loadTaskList.Count; ++j)
				{
					LoadTask loadTask = loadTaskList[j];

					if (pop_resident)
					{
						// With pop_resident set, only tasks that CachePool reports through
						// IsGCLoad are taken; all others stay queued.
						if (CachePool.instance.IsGCLoad(loadTask.filePath) &&
							loadTask.IsAllDepLoaded())
						{
							LoadSysUtils.DebugLogWarning("gc中加载：{0}", 
								LoadSysUtils.LoadSysSrc.LoadResult,
								loadTask.filePath);

							loadTaskList.RemoveAt(j);
							_waitingLoadTaskCount--;
							
							return loadTask;
						}
					}
					else if(loadTask.IsAllDepLoaded())
					{
						loadTaskList.RemoveAt(j);
						_waitingLoadTaskCount--;
						
						return loadTask;
					}
				}
			}

			return null;
		}

		private void ChangeLoadPriority(LoadTask loadTask, LoadPriority newPriority)
		{
			// Tasks not yet tracked as unfinished are in no list, so only the field changes.
			if(!_unfinishedLoadTaskDict.ContainsKey(loadTask.filePath))
			{
				// 只改变优先级，不加入队列
				loadTask.priority = newPriority;
				return;
			}

			List<LoadTask> sourceList = _loadTaskListDict[loadTask.priority];
			List<LoadTask> targetList = _loadTaskListDict[newPriority];

			sourceList.Remove(loadTask);
			targetList.Add(loadTask);
		}

		private void RemoveLoadTask(LoadTask loadTask)
		{
			List<LoadTask> list = _loadTaskListDict[loadTask.priority];
			int index = list.IndexOf(loadTask);
			if(index >= 0)
			{
				list.RemoveAt(index);
				_waitingLoadTaskCount--;

				if(_unfinishedLoadTaskDict.ContainsKey(loadTask.filePath))
				{
					_unfinishedLoadTaskDict.Remove(loadTask.filePath);
				}
			}
			else
			{
				//完成或未添加，但是已经被加载的任务，由LoadResult自行处理，需要依赖计数减少为0的时候才会被处理
				if(loadTask.status == LoadTask.Status.Loading ||
					loadTask.status == LoadTask.Status.Init)
				{
					LoaderMgr.instance.CancelLoadTask(loadTask);
				}
			}
		}

		// 取消一个加载任务
		internal void CancelTask(string filePath, LoadCallback callback)
		{
			if(string.IsNullOrEmpty(filePath))
			{
				Logger.Error("要取消加载的资源路径为空");
				return;
			}

			LoadTask loadTask = LoadTaskMgr.instance.TryToGetLoadTask(filePath);
			if(loadTask == null)
			{
				// 已经被取消或者处理完
				return;
			}
			
			LoadSysUtils.DebugLog("尝试取消加载任务LoadTask[{1}]：{0}",
				LoadSysUtils.LoadSysSrc.ResMgr, filePath, loadTask.uid);
			
			// 移除回调
			loadTask.RemoveCallback(callback);

			// 没有回调等待了
			if(loadTask.CallbackCount() <= 0)
			{
				// 依赖资源的任务也应该被取消
				instance.CancelDep(loadTask);
			
				// 加载队列中的任务可以被取消
				instance.RemoveLoadTask(loadTask);
				
				LoadSysUtils.DebugLog("加载任务LoadTask[{2}]已被取消：{0} 当前状态:{1}",
					LoadSysUtils.LoadSysSrc.ResMgr,
					filePath, loadTask.status.ToString(), loadTask.uid);
				

				// The list comes again from the manifest because CancelDep has already run and the
				// task's own list may be empty after Finish.
				string[] deps = GetABDepList(loadTask.filePath);

				//ResMgr.LoadLevel时，首先调用UnloadUnusedResources，UnloadUnusedResources后，内存中的AB对象会失效
				if (deps != null && deps.Length > 0)
				{
					for (int i = 0; i < deps.Length; ++i)
					{
						string dep = deps[i];
						// A dependency still in _depLoadTasksDict is awaited by another task and
						// must keep loading.
						if (_depLoadTasksDict.ContainsKey(dep))
						{
							continue;
						}
						// A new callback is built for removal, so whether it matches the one
						// registered in GenLoadTask depends on LoadCallback.Equals.
						LoadCallback dep_callback = new LoadCallback();
						dep_callback.loaded = new ResLoaded(OnABDepLoaded);
						dep_callback.loadFailed = null;
						dep_callback.param = null;
						dep_callback.isParamSensitive = false;

						instance.CancelTask(dep, dep_callback);
					}
				}
			}
		}

		// 当任务取消的时候可能减少依赖项的引用计数
		private void CancelDep(LoadTask loadTask)
		{
			// Unrecords this task from each dependency. A DepRef is dropped only for dependencies
			// marked loaded, which are the ones that got a reference in GenLoadTask or in
			// OnFinishLoadTask_Loaded.
			string[] depList = loadTask.depList;
			if(depList != null && depList.Length > 0)
			{
				for(int i=0; i<depList.Length; ++i)
				{
					string depFilePath = depList[i];
					CancelRecordDepLoadTask(depFilePath, loadTask);
					
					// 只有发起过引用计数的任务取消后，才需要减少对应依赖项的引用计数
					if(loadTask.isDepResLoaded(depFilePath) == true)
					{
						CachePool.instance.SubRef(depFilePath, RefType.DepRef, 1);
					}
				}
			}
		}

		// 是否存在倒计的任务
		private bool HasWaitTask()
		{
			return (_waitingLoadTaskCount > 0);
		}

		/// <summary>
		/// Looks in the unfinished map first, then scans the waiting tasks of every dependency,
		/// which is linear in the number of recorded dependencies.
		/// </summary>
		private LoadTask TryToGetLoadTask(string filePath)
		{
			LoadTask lt = null;

			// 完成资源加载任务的任务，应尽快移除
			if(_unfinishedLoadTaskDict.TryGetValue(filePath, out lt))
			{
				return lt;
			}

			// 正在进行但已经完成主任务资源的依赖项中
			if(TryToGetDepLoadTask(filePath, out lt))
			{
				return lt;
			}

			return null;
		}

		// 处理加载任务
		internal void OnHandleLoadTasks(bool pop_resident)
		{
			if(!HasWaitTask())
			{
				return;
			}

			//初始化和AB包文件的Load是一样的，所以单独出来，不然，加载中的任务队列可能挤满，导致初始化的任务队列进不去
			int usableLoaderCnt = LoaderMgr.instance.GetUsableLoaderCnt();
			if(usableLoaderCnt <= 0)
			{
				// 没有线程可以接受加载任务，
				return;
			}

			if(usableLoaderCnt > 1)
			{
				//保留一个给优先级高的使用
				usableLoaderCnt--;
			}

			// 为了以后处理2G网络的流量问题，目前最多只有一个线程在工作
			if (usableLoaderCnt > 1)
			{
				usableLoaderCnt = 1;
			}

			while (usableLoaderCnt > 0)
			{
				LoadTask loadTask = PopLoadTask(pop_resident);

				if(loadTask != null)
				{
					// LoaderMgr reports back through these two methods.
					LoaderMgr.instance.HandleLoadTask(loadTask, OnLoadTaskCompleted, OnLoadTaskFailed);
					usableLoaderCnt--;
				}
				else
				{
					break;
				}
			}
		}

		// 加载任务处理完毕
		private void OnLoadTaskCompleted(LoadTask loadTask)
		{
			// Any status other than Loaded removes the task from the unfinished map, but callbacks
			// are not called and the loader is not released here.
			if(loadTask.status != LoadTask.Status.Loaded)
			{
				// pending中应该被移除
				_unfinishedLoadTaskDict.Remove(loadTask.filePath);

				LoadSysUtils.DebugLogError("LoadTask[{1}]加载任务处理完毕,但状态错误，filePath: {0}, status:{2}",
					LoadSysUtils.LoadSysSrc.ResMgr, 
					loadTask.filePath, loadTask.uid, loadTask.status);
			}

			// 加载成功 && 依赖项全部处理完毕
			if (loadTask.status == LoadTask.Status.Loaded && loadTask.IsAllDepLoaded())
			{
				LoadSysUtils.DebugLog("LoadTask[{1}]加载任务处理成功，filePath: {0}", LoadSysUtils.LoadSysSrc.ResMgr, 
					loadTask.filePath, loadTask.uid);

				_unfinishedLoadTaskDict.Remove(loadTask.filePath);

				OnFinishLoadTask_Loaded(loadTask);

				LoaderMgr.instance.RemoveUsingLoader(loadTask);
			}
		}

		// 加载任务处理成功
		private void OnFinishLoadTask_Loaded(LoadTask loadTask)
		{
			// 通知所有的回调
			LoadResult result = loadTask.CreateLoadResult();

			// When the cached result is disposed, each of its dependencies loses one DepRef.
			result.onDispose += OnLoadResultDispose;

			CachePool.instance.Add(result);
			
			// 进行依赖计数处理
			bool is_dep_loadtask = IsDepLoadTask(loadTask);
			// Example: bundles A and B both wait on C, so when C loads it gains 2 DepRefs and both
			// tasks are marked as having C.
			if(is_dep_loadtask)
			{
				// 加载该依赖资源的主任务
				int depCnt = GetDepCount(loadTask);
				if(depCnt > 0)
				{
					CachePool.instance.AddRef(loadTask.filePath, RefType.DepRef, depCnt);
				}
				
				MarkDepResLoaded(loadTask.filePath);
			}

			// 通知主任务回调
			if(loadTask.HasLoadedCallbacks())
			{
				loadTask.CallLoaded(result);
			}

			if(is_dep_loadtask)
			{
				// 依赖项加载任务完成后，通知其主任务也完成了
				OnFinishAllDepLoadTasks_Loaded(loadTask.filePath);
			}

			// Reset on finished
			loadTask.Finish();
		}

		// 加载任务加载失败
		private void OnLoadTaskFailed(LoadTask loadTask)
		{
			LoadSysUtils.DebugLogWarning("加载任务处理失败，filePath: {0}", LoadSysUtils.LoadSysSrc.ResMgr, loadTask.filePath);

			OnFinishLoadTask_LoadFailed(loadTask);
			
			if(IsDepLoadTask(loadTask))
			{
				// Every task waiting on a failed dependency fails too.
				OnFinishAllDepLoadTasks_LoadFailed(loadTask.filePath);
			}

			LoaderMgr.instance.RemoveUsingLoader(loadTask);
		}

		// 加载任务加载失败
		private void OnFinishLoadTask_LoadFailed(LoadTask loadTask)
		{
			// Dropping the task from the map keeps a later request for the same path from reusing
			// this failed task.
			if (_unfinishedLoadTaskDict.ContainsKey(loadTask.filePath))
			{
				_unfinishedLoadTaskDict.Remove(loadTask.filePath);
			}

			// 失败后取消依赖项的操作
			CancelDep(loadTask);

			LoadResult result = loadTask.CreateLoadResult();

			result.onDispose += OnLoadResultDispose;

			loadTask.CallLoadFailed(result);

			// Reset on finished
			loadTask.Finish();
		}

		// 当依赖项加载完成后，通知所有的主任务资源已经加载完毕了
		private void OnFinishAllDepLoadTasks_Loaded(string depFilePath)
		{
			Dictionary<string, LoadTask> loadTaskDict = _depLoadTasksDict[depFilePath];
			// The dictionary is copied because CancelRecordDepLoadTask removes entries, and the
			// whole key once it is empty, while the loop runs.
			List<KeyValuePair<string, LoadTask>> clones = new List<KeyValuePair<string, LoadTask>>(loadTaskDict);

			for(int i=0; i<clones.Count; ++i)
			{
				LoadTask loadTask = clones[i].Value;

				if(loadTask.status == LoadTask.Status.Loaded && loadTask.IsAllDepLoaded())
				{
					OnFinishLoadTask_Loaded(loadTask);
				}

				CancelRecordDepLoadTask(depFilePath, loadTask);
			}
		}

		// 当依赖项加载失败后，通知所有的主任务加载失败
		private void OnFinishAllDepLoadTasks_LoadFailed(string depFilePath)
		{
			Dictionary<string, LoadTask> loadTaskDict = _depLoadTasksDict[depFilePath];
			// The dictionary is copied because OnFinishLoadTask_LoadFailed, through CancelDep,
			// removes each waiting task from it.
			List<KeyValuePair<string, LoadTask>> clones = new List<KeyValuePair<string, LoadTask>>(loadTaskDict);

			foreach (var kv in clones)
			{
				LoadTask loadTask = kv.Value;

				// A waiting task already handed to a loader is cancelled there before its
				// callbacks are told it failed.
				if (loadTask.status == LoadTask.Status.Loading)
				{
					LoaderMgr.instance.CancelLoadTask(loadTask);
				}
				OnFinishLoadTask_LoadFailed(loadTask);
			}
		}

		// 如果依赖项资源自己被卸载了，那么对应主任务文件的依赖计数应该减少1
		private void OnLoadResultDispose(object obj, EventArgs args)
		{
			LoadResult result = obj as LoadResult;
			if(result == null)
			{
				return;
			}

			// The full dependency list comes from the manifest, one DepRef per entry, matching the
			// references this result's task set up.
			string[] deps = GetABDepList(result.filePath);
			if (deps != null && deps.Length > 0)
			{
				for (int i = 0; i < deps.Length; ++i)
				{
					string dep = deps[i];
					CachePool.instance.SubRef(dep, RefType.DepRef, 1);
				}
			}
		}

		// AB依赖加载完成后被调用
		void OnABDepLoaded(LoadResult result, object param)
		{
			LoadSysUtils.DebugLog("依赖加载任务已完成：{0}", LoadSysUtils.LoadSysSrc.ResMgr, result.filePath);
		}

		// 是否是依赖资源加载任务
		private bool IsDepLoadTask(LoadTask loadTask)
		{
			return _depLoadTasksDict.ContainsKey(loadTask.filePath);
		}

		private bool TryToGetDepLoadTask(string filePath, out LoadTask lt)
		{
			// 在 _depLoadTasksDict 查找到了 filePath
			foreach(KeyValuePair<string, Dictionary<string, LoadTask>> kv in _depLoadTasksDict)
			{
				// The first task found under any dependency key is returned; a path waiting on
				// several dependencies appears under each of them as the same task.
				if(kv.Value.TryGetValue(filePath, out lt))
				{
					return true;
				}
			}

			lt = null;
			return false;
		}

		// 记录所有的从属于依赖加载项的资源
		private void RecordDepLoadTask(string depFilePath, LoadTask loadTask)
		{
			if(!_depLoadTasksDict.ContainsKey(depFilePath))
			{
				_depLoadTasksDict.Add(depFilePath, new Dictionary<string, LoadTask>());
			}

			Dictionary<string, LoadTask> loadTaskDict = _depLoadTasksDict[depFilePath];
			// Dictionary.Add throws if the same task is recorded twice for one dependency.
			loadTaskDict.Add(loadTask.filePath, loadTask);
		}

		// 已取消的任务需要从_depLoadTasksDict中释放掉
		private void CancelRecordDepLoadTask(string depFilePath, LoadTask loadTask)
		{
			Dictionary<string, LoadTask> loadTaskDict = null;
			if(!_depLoadTasksDict.TryGetValue(depFilePath, out loadTaskDict))
			{
				return;
			}

			loadTaskDict.Remove(loadTask.filePath);

			// An empty entry is removed, so IsDepLoadTask becomes false once no task waits on the
			// dependency.
			if(loadTaskDict.Keys.Count <= 0)
			{
				_depLoadTasksDict.Remove(depFilePath);
			}
		}

		private void MarkDepResLoaded(string depFilePath)
		{
			// The indexer throws if no task waits on depFilePath; it is called only after
			// IsDepLoadTask returned true.
			Dictionary<string, LoadTask> loadTaskDict = _depLoadTasksDict[depFilePath];
			foreach(KeyValuePair<string, LoadTask> kv in loadTaskDict)
			{
				LoadTask loadTask = kv.Value;
				loadTask.MarkDepResLoaded(depFilePath);
			}
		}


		// 获取资源depFilePath依赖的资源数量
		private int GetDepCount(LoadTask loadTask)
		{
			if(!IsDepLoadTask(loadTask))
			{
				return 0;
			}

			string depFilePath = loadTask.filePath;

			Dictionary<string, LoadTask> loadTaskDict = _depLoadTasksDict[depFilePath];
			// The count is the number of tasks waiting on this dependency, which becomes the
			// number of DepRefs it receives.
			return loadTaskDict.Keys.Count;
		}
	}
}
