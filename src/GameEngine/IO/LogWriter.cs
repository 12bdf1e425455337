using System;
using System.IO;
using UnityEngine;
using GameEngine.Utils;
using Logger = GameEngine.Utils.Logger;

namespace GameEngine.IO
{
    /// <summary>
    /// Writes the log lines to one file a day under the persistent data path (Log/yyyy-MM-dd.log) and
    /// echoes them to the engine console behind Logger.LOGGER_PREFIX, which Logger's console capture skips.
    /// </summary>
    public class LogWriter
    {
        private StreamWriter m_writer;
        private string m_path;

        public string LogFilePath
        {
            get { return Path.Combine(Path.Combine(Application.persistentDataPath, "Log"), DateTime.Now.ToString("yyyy-MM-dd") + ".log"); }
        }

        public void WriteLog(string msg, LogLevel level, bool writeEditorLog)
        {
            lock (this)
            {
                string path = LogFilePath;
                if (m_writer == null || m_path != path)
                {
                    Release();
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    m_writer = new StreamWriter(path, true) { AutoFlush = true };
                    m_path = path;
                }
                m_writer.WriteLine(msg);
            }
            if (writeEditorLog)
            {
                if (level >= LogLevel.ERROR)
                    Debug.LogError(Logger.LOGGER_PREFIX + msg);
                else if (level == LogLevel.WARNING)
                    Debug.LogWarning(Logger.LOGGER_PREFIX + msg);
                else
                    Debug.Log(Logger.LOGGER_PREFIX + msg);
            }
        }

        public void Release()
        {
            lock (this)
            {
                if (m_writer != null)
                {
                    m_writer.Dispose();
                    m_writer = null;
                }
            }
        }

        /// <summary>
        /// There is no log server to send to: the day's file stays where it is.
        /// </summary>
        public void UploadTodayLog()
        {
            Debug.Log(Logger.LOGGER_PREFIX + "no log server: " + LogFilePath + " stays local");
        }
    }
}
