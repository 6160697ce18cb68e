// Part of the stand-in for the Unity engine: Debug, the log written to standard output.
using System;

namespace UnityEngine
{
    /// <summary>Kind of a log message.</summary>
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    /// <summary>The switch of the engine log.</summary>
    public interface ILogger
    {
        bool logEnabled { get; set; }

        LogType filterLogType { get; set; }
    }

    /// <summary>The engine's logger: on/off and the least severe kind written.</summary>
    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;

        public LogType filterLogType { get; set; } = LogType.Log;

        /// <summary>True when a message of the kind is written.</summary>
        public bool IsLogTypeAllowed(LogType logType)
        {
            if (!logEnabled)
            {
                return false;
            }
            if (logType == LogType.Exception || filterLogType == LogType.Exception)
            {
                return true;
            }
            return logType <= filterLogType;
        }
    }

    /// <summary>The engine log: each message is a line on standard output (unless unityLogger is switched off).</summary>
    public static class Debug
    {
        private static readonly object writeLock = new object();
        private static readonly Logger logger = new Logger();

        public static ILogger unityLogger
        {
            get { return logger; }
        }

        internal static void ResetLogger()
        {
            logger.logEnabled = true;
            logger.filterLogType = LogType.Log;
        }

        private static void Write(LogType type, object message, Object context)
        {
            if (!logger.IsLogTypeAllowed(type))
            {
                return;
            }
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : "[" + type + "] ";
            lock (writeLock)
            {
                Console.Out.WriteLine(prefix + text);
                Console.Out.Flush();
            }
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception, null); }
    }
}
