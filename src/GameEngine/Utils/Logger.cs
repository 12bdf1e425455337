/*
 * A static logging facade. Each level method checks its bit in CurrentLogLevels, formats the
 * message and passes it to Log. Log drops a repeat of any of the last ten texts, hands the text to
 * registered callbacks, then timestamps it for LogWriter. The static constructor creates the
 * writer and subscribes to Unity's logMessageReceived, so engine log output re-enters through
 * ProcessExceptionReport with a [SYS_level] tag. Stack details are added only when isShowStack is
 * set, and DebugFilterStr narrows Debug output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using GameEngine.IO;

namespace GameEngine.Utils {
    public class Logger {
        private const bool SHOW_STACK = true;
        public static string LOGGER_PREFIX = "[`Logger`]";

        /// <summary>
        /// A flags value: clearing a bit silences that level both in the level methods and in
        /// ProcessExceptionReport.
        /// </summary>
        public static LogLevel CurrentLogLevels = LogLevel.DEBUG | LogLevel.INFO  | LogLevel.WARNING | LogLevel.ERROR | LogLevel.EXCEPT | LogLevel.CRITICAL;
        private static LogWriter m_logWriter;

        static Logger() {
            m_logWriter = new LogWriter();
            Application.logMessageReceived += new Application.LogCallback(Logger.ProcessExceptionReport);
        }

        /// <summary>
        /// When non-empty, only Debug calls with an equal filter argument are logged, and the
        /// overload without a filter is suppressed.
        /// </summary>
        public static String DebugFilterStr = String.Empty;
        public static bool isShowStack = false;   
         
        public delegate void LogMsgCallBack(String msg, LogLevel level);
        private static LogMsgCallBack m_logMsgCallback = null;
      
        /// <summary>
        /// Delegates compare equal when they have the same target and method. Registering the same
        /// handler twice therefore leaves one copy, and it is called once per message.
        /// </summary>
        public static void RegisterLogMsgCallBack(LogMsgCallBack lmCB)
        {
            if (m_logMsgCallback == null)
            {
                m_logMsgCallback = lmCB;
            }
            else
            {
                Delegate[] funcDelegates = m_logMsgCallback.GetInvocationList();
                foreach (Delegate temp in funcDelegates)
                {
                    if (temp == lmCB)
                    {
                        return;
                    }
                }
                m_logMsgCallback += lmCB;
            }
        }

        public static void UnRegisterLogMsgCallBack(LogMsgCallBack lmCB)
        {
            // Removing a handler that was never added leaves the list unchanged.
            if(m_logMsgCallback!=null)
                m_logMsgCallback -= lmCB;
        }

        /// <summary>  
        /// logger record system  
        /// </summary>  
        public static LogWriter LogWriter {
            get{
                return m_logWriter;
            }
        }

        /// <summary>  
        /// release the logger resource  
        /// </summary>  
        public static void Release() {
            m_logWriter.Release();
        }

        /// <summary>  
        /// upload the log file  
        /// </summary>  
        public static void UploadLogFile() {
            m_logWriter.UploadTodayLog();
        }

        /// <summary>
        /// With no arguments the text is used as is, so braces need no escaping. With arguments, a
        /// bad format string does not throw here; the exception text becomes the logged message
        /// instead. For example, "{0} {1}" with one argument logs the FormatException.
        /// </summary>
        static private string LoggerStringFormat(object message, params object[] argv) {
            string logMsg = "logMsg";
            try {
                if (argv == null || argv.Length == 0) {
                    logMsg = message.ToString();
                } else {
                    logMsg = string.Format(message.ToString(), argv);
                }
            } catch (Exception e) {
                logMsg = e.ToString();
            }
            return logMsg;
        }

        static public void Test(bool comparison, object message = null, params object[] argv)
        {
            // Logs only when the asserted comparison is false. The text goes through Debug, so
            // DebugFilterStr can still hide it.
            if (comparison)
            {
                return;
            }

            if ((CurrentLogLevels & LogLevel.DEBUG) == LogLevel.DEBUG)
            {
                string logMsg = message == null ? string.Empty : LoggerStringFormat(message.ToString(), argv);
                Debug("Assert " + logMsg + " #");
            }
        }

        /// <summary>  
        /// LogDebug  
        /// </summary>  
        static public void Debug(object message, params object[] argv) {
            if (DebugFilterStr != String.Empty)
            {
                return;
            }

            if ((CurrentLogLevels & LogLevel.DEBUG) == LogLevel.DEBUG) {
                string logMsg = LoggerStringFormat(message.ToString(), argv);

                // index is incremented on each logged call, and the suffix makes each text
                // different, so repeated Debug calls are not dropped as repeats. isShowStack
                // prepends the caller as Class.Method().
                Log(" [DEBUG]: " + (isShowStack ? GetStackInfo() : string.Empty) + logMsg + " Index = " + index++, LogLevel.DEBUG);
            }
        }

        /// <summary>
        /// argv is not params here, so callers pass an array or null. This filtered form adds no
        /// Index suffix.
        /// </summary>
        static public void Debug(string filter, object message, object[] argv)
        { 
            if((DebugFilterStr!=String.Empty)&&(DebugFilterStr!=filter))
            {
                return;
            }

            if ((CurrentLogLevels & LogLevel.DEBUG) == LogLevel.DEBUG)
            {
                string logMsg = LoggerStringFormat(message.ToString(), argv);

                Log(" [DEBUG]: " + (isShowStack ? GetStackInfo() : string.Empty) + logMsg, LogLevel.DEBUG);
            }
        }

        static public void ArrayDebug(params object[] values) {
            if ((CurrentLogLevels & LogLevel.DEBUG) == LogLevel.DEBUG) {
                String array = "Array: ";
                for (int i = 0; i < values.Length; i++) {
                    // Values are joined without formatting, and null elements become empty, so (1,
                    // null, "a") logs "Array: 1,,a".
                    array += values[i] + ((i != values.Length - 1) ? "," : string.Empty);
                }
                Log(" [DEBUG]: " + array, LogLevel.DEBUG);
            }
        }

        /// <summary>  
        /// LogInfo  
        /// </summary>  
        static public void Info(object message, params object[] argv) {
            if ((CurrentLogLevels & LogLevel.INFO) == LogLevel.INFO) {
                string logMsg = LoggerStringFormat(message.ToString(), argv);

                Log(" [INFO]: " + (isShowStack ? GetStackInfo() : string.Empty) + logMsg, LogLevel.INFO);
            }
        }

        /// <summary>  
        /// LogWarning  
        /// </summary>  
        static public void Warning(object message, params object[] argv) {
            if ((CurrentLogLevels & LogLevel.WARNING) == LogLevel.WARNING) {
                string logMsg = LoggerStringFormat(message.ToString(), argv);

                Log(" [WARNING]: " + (isShowStack ? GetStackInfo() : string.Empty) + logMsg, LogLevel.WARNING);
            }
        }

        /// <summary>  
        /// LogError  
        /// </summary>  
        static public void Error(object message, params object[] argv) {
            if ((CurrentLogLevels & LogLevel.ERROR) == LogLevel.ERROR) {
                string logMsg = LoggerStringFormat(message.ToString(), argv);

                // Errors and criticals append the remaining stack on a new line, whereas Info and
                // Warning only prefix the immediate caller.
                Log(" [ERROR]: " + logMsg + '\n' + (isShowStack ? GetStacksInfo() : string.Empty), LogLevel.ERROR);
            }
        }

        static public void Critical(object message, params object[] argv) {

            if ((CurrentLogLevels & LogLevel.CRITICAL) == LogLevel.CRITICAL) {
                string logMsg = LoggerStringFormat(message.ToString(), argv);

                Log(" [CRITICAL]: " + logMsg + '\n' + (isShowStack ? GetStacksInfo() : string.Empty), LogLevel.CRITICAL);
            }
        }

        /// <summary>  
        /// exc Exception  
        /// </summary>  
        static public void Except(Exception ex, object message = null) {
            if ((CurrentLogLevels & LogLevel.EXCEPT) == LogLevel.EXCEPT) {
                // Gated by the EXCEPT bit but recorded at CRITICAL level. The text uses the outer
                // exception's message with the innermost exception's stack trace.
                Exception innerException = ex;
                while (innerException.InnerException != null) {
                    innerException = innerException.InnerException;
                }
                Log(" [EXCEPT]: " + (message == null ? string.Empty : message + "\n") + ex.Message + innerException.StackTrace, LogLevel.CRITICAL);
            }
        }

        static private string GetStacksInfo()
        {
            StringBuilder sb = new StringBuilder();
            var st = new StackTrace(true);
            StackFrame[] sfs = st.GetFrames();
            // Starting at frame 2 skips this method and the Logger method that called it, so the
            // trace begins at the caller.
            for (int i = 2; i < sfs.Length; i++) {
                sb.AppendLine(sfs[i].ToString());
            }
            return sb.ToString();
        }

        static private string GetStackInfo() {
            var st = new StackTrace(true);
            if (st.FrameCount > 2) {
                // Frame 2 is the code that called the level method, giving text shaped like
                // "ClassName.MethodName(): ".
                StackFrame frame = st.GetFrame(2);
                var method = frame.GetMethod();
                return string.Format("{0}.{1}(): ",method.ReflectedType.Name,method.Name);
            }
            return "StackInfo";
        }

        static private void Log(string message, LogLevel level, bool writeEditorLog = true) {

            // The repeat check runs before the callback, so dropped messages are not forwarded
            // either. The timestamp is added afterwards, so it does not make texts differ.
            if (Logger.IsRecentRepeat(message))
            {
                return;
            }

            // 如果有调试信息回调，则传递
            if (m_logMsgCallback != null)
            {
                m_logMsgCallback(message, level);
            }

            string stampedMessage = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff") + message;
            m_logWriter.WriteLog(stampedMessage, level, writeEditorLog);
        }
        
        static private int MAX_CACHE_QUEUE_NUM = 10;
        static private Queue<string> recentMessages = null;

        /// <summary>
        /// Keeps the last MAX_CACHE_QUEUE_NUM distinct texts, matched exactly. Repeats are not
        /// enqueued again, so they do not refresh their place. Example: A followed by ten different
        /// messages pushes A out, and the next A is logged again.
        /// </summary>
        static private bool IsRecentRepeat(string str)
        {
            if (recentMessages == null)
            {
                recentMessages = new Queue<string>();
            }

            if (recentMessages.Contains(str))
            {
                return true;
            }

            recentMessages.Enqueue(str);
            while (recentMessages.Count > MAX_CACHE_QUEUE_NUM)
            {
                recentMessages.Dequeue();
            }
            return false;
        }
   
        static private ulong index = 0;

        static public void ProcessExceptionReport(string message, string stackTrace, LogType type)  
        {
            // Messages starting with LOGGER_PREFIX are ignored here, which keeps such text from
            // re-entering Log through this handler.
            if(message.IndexOf(LOGGER_PREFIX)==0)
            {
                return;
            }

            // Assert and plain Log map to DEBUG, and any unlisted type keeps the DEBUG default.
            LogLevel level = LogLevel.DEBUG;

            switch (type)
            {
                case LogType.Assert:
                    level = LogLevel.DEBUG;
                    break;
                case LogType.Error:
                    level = LogLevel.ERROR;
                    break;
                case LogType.Exception:
                    level = LogLevel.EXCEPT;
                    break;
                case LogType.Log:
                    level = LogLevel.DEBUG;
                    break;
                case LogType.Warning:
                    level = LogLevel.WARNING;
                    break;
                default:
                    break;
            }

            // The message is passed only when that level's bit is enabled.
            if ((CurrentLogLevels & level) == level)
            {
                // writeEditorLog is false for these, unlike messages from the level methods.
                Log((" [SYS_" + level + "]: " + message + '\n' + stackTrace), level, false);
            }
        }  
    }
}
