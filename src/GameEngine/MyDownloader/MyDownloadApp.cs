using System;

namespace GameEngine.MyDownloader
{
    /// <summary>
    /// Only the callback type that DelegateFactory registers: a load event with its sender and
    /// arguments.
    /// </summary>
    public class MyDownloadApp
    {
        public delegate void LoadEventHandler(object sender, EventArgs e);
    }
}
