/*
 * Holds one file's load request: its path, priority, status, the loaded bundle or asset, the
 * callbacks of every requester and which of its dependencies have finished. LoadTaskMgr creates
 * the task, sets depList, marks dependencies loaded as they complete, calls CallLoaded or
 * CallLoadFailed with a result from CreateLoadResult, and finally calls Finish, which disposes the
 * callbacks and drops the task's references.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameEngine.LoadSys
{
	using Logger = GameEngine.Utils.Logger;

	// 加载任务
	public class LoadTask
	{
		/// <summary>
		/// Callbacks from every requester of this file; AddCallback keeps at most one entry per
		/// Equals-equal callback.
		/// </summary>
		private List<LoadCallback> _callbackList = new List<LoadCallback>();

		/// <summary>
		/// Set by LoadTaskMgr from a static counter and used in its log messages.
		/// </summary>
		public int uid;
		public string filePath;
		public bool autoload_asset; //assetbundle加载后是否自动Load资源
		public bool need_cache_res; //是否需要缓存资源内容
		public LoadPriority priority;
		public Status status = LoadTask.Status.Init;
		public float initTime;
		public bool is_load_dep; // 该资源是否是依赖资源
		public AssetBundle assetBundle = null;
		public UnityEngine.Object asset = null;

		private string[] _depList = null;
		/// <summary>
		/// Created only when depList is set to a non-empty array; its keys are the dependency paths
		/// already marked loaded.
		/// </summary>
		private Dictionary<string, bool> _loadedDepDict = null; // 已加载完成的资源字典

		public enum Status
		{
			Init = 0,
			Loading,    // 正在加载中
			Loaded,     // 加载成功
			LoadFailed, // 加载失败
			Canceled,   // 已取消(未占用线程,仅作结果标记)
		}

		public LoadTask()
		{
		}
		
		public void AddCallback(LoadCallback callback)
		{
			// 请勿添加 null
			if(callback == null)
			{
				return;
			}
			
			// Duplicates are found with Equals, so what counts as the same callback is decided by
			// LoadCallback.
			bool is_added_callback = false;
			for(int i=0; i<_callbackList.Count; ++i)
			{
				var exist_callback = _callbackList[i];
				if(exist_callback.Equals(callback))
				{
					is_added_callback = true;

					break;
				}
			}
			
			if(is_added_callback == false)
			{
				// The callback takes this task's path only when it is actually added, so filePath
				// must be set before the first AddCallback.
				callback.filePath = filePath;
				_callbackList.Add(callback);
			}
		}
		
		public void RemoveCallback(LoadCallback callback)
		{
			// 请勿添加 null
			if(callback == null)
			{
				return;
			}
			
			// Only the first Equals match is removed.
			for(int i=0; i<_callbackList.Count; ++i)
			{
				var exist_callback = _callbackList[i];
				if(exist_callback.Equals(callback))
				{
					_callbackList.RemoveAt(i);
					break;
				}
			}
		}
		
		public int CallbackCount()
		{
			return _callbackList.Count;
		}
		
		public LoadResult CreateLoadResult()
		{
			LoadResult result = new LoadResult();
			
			result.filePath = filePath;
			// Only Loaded maps to Loaded; Init, Loading, LoadFailed and Canceled all become
			// LoadFailed.
			result.status = ToLoadResultStatus(status);
			result.is_load_dep = is_load_dep;

			// When both are set, only the bundle goes into the result.
			if(assetBundle != null)
			{
				result.assetBundle = assetBundle;
			}
			else if(asset != null)
			{
				result.asset = asset;
			}
			
			return result;
		}

		private LoadResult.Status ToLoadResultStatus(LoadTask.Status taskStatus)
		{
			if (taskStatus == LoadTask.Status.Loaded)
				return LoadResult.Status.Loaded;
			else
				return LoadResult.Status.LoadFailed;
		}

		public string[] depList
		{
			get { return _depList; }
			set
			{
				_depList = value;
				// A null or empty list leaves _loadedDepDict as it was, so a task without
				// dependencies has none.
				if(_depList != null && _depList.Length > 0)
				{
					// AB包含依赖内容，如果是AB,必须要加载完其所有的依赖项之后，才算加载完成。
					_loadedDepDict = new Dictionary<string, bool>();
				}
			}
		}

		public void MarkDepResLoaded(string depFilePath)
		{
			if(_depList == null)
			{
				Logger.Error("LoadTask.MarkDepLoaded()  filePath: {0}  没有依赖列表信息", filePath);
				return;
			}
			// Dictionary.Add throws on a repeated key, so each dependency may be marked only once.
			_loadedDepDict.Add(depFilePath, true);
		}

		// 是否某个依赖资源已经加载完毕
		public bool isDepResLoaded(string depFilePath)
		{
			// With no dictionary the task has no dependencies, so any path counts as loaded.
			if(_loadedDepDict == null)
			{
				// 没有依赖资源
				return true;
			}

			return _loadedDepDict.ContainsKey(depFilePath);
		}

		// 是否所有依赖资源都加载完毕了
		public bool IsAllDepLoaded()
		{
			if(_depList == null || _depList.Length <= 0)
			{
				// 没有依赖资源
				return true;
			}

			// Every entry of depList must be in the dictionary; with deps [a, b] and only a
			// marked, this returns false.
			bool allLoaded = true;
			
			for(int i=0; i<_depList.Length; ++i)
			{
				if(_loadedDepDict.ContainsKey(_depList[i]) == false)
				{
					allLoaded = false;
					break;
				}
			}
			
			return allLoaded;
		}

		public bool HasLoadProgressCallbacks()
		{
			for(int i=0; i<_callbackList.Count; ++i)
			{
				var callback = _callbackList[i];
				if(null != callback.loadProgress)
				{
					return true;
				}
			}

			return false;
		}

		public void CallLoadProgress(float progress)
		{
			for(int i=0; i<_callbackList.Count; ++i)
			{
				var callback = _callbackList[i];
				callback.CallLoadProgress(progress);
			}
		}

		public bool HasLoadedCallbacks()
		{
			for (int i = 0; i < _callbackList.Count; ++i)
			{
				var callback = _callbackList[i];
				if (null != callback.loaded)
				{
					return true;
				}
			}

			return false;
		}

		public int GetLoadedCallbackCount()
		{
			int count = 0;
			for (int i = 0; i < _callbackList.Count; ++i)
			{
				var callback = _callbackList[i];
				if (null != callback.loaded)
				{
					count++;
				}
			}

			return count;
		}

		public void CallLoaded(LoadResult result)
		{
			for(int i=0; i<_callbackList.Count; ++i)
			{
				var callback = _callbackList[i];
				callback.CallLoaded(result);
			}
		}

		public void CallLoadFailed(LoadResult result)
		{
			for(int i=0; i<_callbackList.Count; ++i)
			{
				var callback = _callbackList[i];
				callback.CallLoadFailed(result);
			}
		}

		public void Finish()
		{
			// Callbacks are disposed but stay in the list.
			for(int i=0; i<_callbackList.Count; ++i)
			{
				var callback = _callbackList[i];
				callback.Dispose();
			}

			// With the list cleared, IsAllDepLoaded returns true and the manager's CancelDep does
			// nothing for this task afterwards.
			_depList = null;

			if(_loadedDepDict != null)
			{
				_loadedDepDict.Clear();
				_loadedDepDict = null;
			}

			// 移交所有权
			this.assetBundle = null;
			this.asset = null;
		}
	}
}
