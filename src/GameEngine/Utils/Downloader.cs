namespace GameEngine.Utils
{
    /// <summary>
    /// Only the callback types that DelegateFactory registers: a download done, failed, and its
    /// progress.
    /// </summary>
    public class Downloader
    {
        public delegate void OnDownloaded();
        public delegate void OnDownloadFailed();
        public delegate void OnDownloadProgress(float progress);
    }
}
