using System;
using System.Threading;

namespace GameEngine.MyDownloader.Concurrency
{
	/// <summary>
	/// Consider it to be a lock, which is freed at the using directive by disposing the instance.
	/// </summary>
	public class ObjectLocker : IDisposable
	{
		private object obj;

		/// <summary>
		/// Consider it to be a lock, which is freed at the using directive by disposing the instance.
		/// </summary>
		public ObjectLocker(object obj)
		{
			this.obj = obj;
			// Blocks until the monitor is taken; Dispose must run on the same thread, because
			// Monitor.Exit throws otherwise.
			Monitor.Enter(this.obj);
		}

		/// <summary>
		/// Unlocks the locked object.
		/// </summary>
		public void Dispose()
		{
			Monitor.Exit(this.obj);
		}
	}
}
