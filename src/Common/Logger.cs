using System;
using System.Diagnostics;
using System.IO;

namespace SelviRio.Common
{
    /// <summary>
    /// Appends lines to SelviRio.log in Utils.AppDataFolder. Usable before StartLogger; a failing
    /// write is dropped so that logging never throws into the caller.
    /// </summary>
    public static class Logger
    {
        public enum LogLevel
        {
            ERROR,
            INFO,
            DEBUG
        }

        private static readonly object _lock = new object();
        private static StreamWriter _writer;
        private static LogLevel _level = LogLevel.INFO;

        private static string LogFilePath => Path.Combine(Utils.AppDataFolder, "SelviRio.log");

        public static void StartLogger()
        {
            Write(LogLevel.INFO, $"{Utils.AppFriendlyName} started in {Process.GetCurrentProcess().ProcessName} (pid {Process.GetCurrentProcess().Id})", 0, null);
        }

        /// <summary>
        /// Debug builds log everything, release builds up to INFO.
        /// </summary>
        public static void SetLogLevel()
        {
#if DEBUG
            _level = LogLevel.DEBUG;
#else
            _level = LogLevel.INFO;
#endif
        }

        /// <param name="addLog">true for an entry that is written whatever the log level (errors).</param>
        public static void Log(string message, bool addLog = false, LogLevel level = LogLevel.INFO, int eventId = 0, string category = null)
        {
            Write(addLog ? LogLevel.ERROR : level, message, eventId, category);
        }

        public static void Log(string message, LogLevel level)
        {
            Write(level, message, 0, null);
        }

        public static void Log(Exception ex, string category = null)
        {
            Write(LogLevel.ERROR, ex?.ToString(), 0, category);
        }

        private static void Write(LogLevel level, string message, int eventId, string category)
        {
            if (level > _level)
                return;

            string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}]"
                          + (category != null ? $" [{category}]" : "")
                          + (eventId != 0 ? $" #{eventId}" : "")
                          + " " + message;
            lock (_lock)
            {
                try
                {
                    if (_writer == null)
                    {
                        Directory.CreateDirectory(Utils.AppDataFolder);
                        var stream = new FileStream(LogFilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                        _writer = new StreamWriter(stream) { AutoFlush = true };
                    }
                    _writer.WriteLine(line);
                }
                catch (Exception)
                {
                    _writer = null;
                }
            }
        }
    }
}
