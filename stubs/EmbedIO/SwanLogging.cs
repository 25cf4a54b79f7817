// Stand-in for the NuGet package Swan.Lite 3.x (not served here): the logging members TalneZo
// calls (Logger.NoLogging/RegisterLogger/Info, ILogger, FileLogger). Own code written from the
// callers in src/BBWebServer.cs and src/BBController.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Swan.Logging
{
    public enum LogLevel
    {
        None,
        Trace,
        Debug,
        Info,
        Warning,
        Error,
        Fatal,
    }

    public class LogMessageReceivedEventArgs : EventArgs
    {
        public LogMessageReceivedEventArgs(LogLevel messageType, string message, string source, DateTime utcDate)
        {
            MessageType = messageType;
            Message = message;
            Source = source;
            UtcDate = utcDate;
        }

        public LogLevel MessageType { get; }

        public string Message { get; }

        public string Source { get; }

        public DateTime UtcDate { get; }
    }

    public interface ILogger : IDisposable
    {
        /// <summary>The lowest level this logger writes.</summary>
        LogLevel LogLevel { get; }

        void Log(LogMessageReceivedEventArgs logEvent);
    }

    /// <summary>The registered loggers; none is registered at start.</summary>
    public static class Logger
    {
        private static readonly List<ILogger> Loggers = new List<ILogger>();

        /// <summary>Removes (and disposes) every registered logger.</summary>
        public static void NoLogging()
        {
            List<ILogger> removed;
            lock (Loggers)
            {
                removed = Loggers.ToList();
                Loggers.Clear();
            }

            foreach (var logger in removed)
                logger.Dispose();
        }

        public static void RegisterLogger(ILogger logger)
        {
            if (logger == null)
                throw new ArgumentNullException(nameof(logger));
            lock (Loggers)
                Loggers.Add(logger);
        }

        /// <summary>Logs an information message; usable as "text".Info() or Logger.Info("text").</summary>
        public static void Info(this string message, string source = null)
            => Write(LogLevel.Info, message, source);

        private static void Write(LogLevel level, string message, string source)
        {
            List<ILogger> loggers;
            lock (Loggers)
                loggers = Loggers.ToList();
            var e = new LogMessageReceivedEventArgs(level, message, source, DateTime.UtcNow);
            foreach (var logger in loggers.Where(l => l.LogLevel != LogLevel.None && level >= l.LogLevel))
            {
                try
                {
                    logger.Log(e);
                }
                catch (Exception)
                {
                    // a failing log target must not stop the caller
                }
            }
        }
    }

    /// <summary>
    /// Appends log lines to a text file. A directory path gets the file "Log.txt" in it, or
    /// "Log_yyyyMMdd.txt" (one per day) when dailyFile is set.
    /// </summary>
    public class FileLogger : ILogger
    {
        private readonly object _sync = new object();
        private readonly string _path;
        private readonly bool _dailyFile;

        public FileLogger(string filePath, bool dailyFile)
        {
            _path = filePath ?? throw new ArgumentNullException(nameof(filePath));
            _dailyFile = dailyFile;
        }

        public LogLevel LogLevel { get; set; } = LogLevel.Info;

        public string FilePath
        {
            get
            {
                var isDirectory = Directory.Exists(_path) || _path.EndsWith(Path.DirectorySeparatorChar.ToString()) || _path.EndsWith(Path.AltDirectorySeparatorChar.ToString());
                var directory = isDirectory ? _path : Path.GetDirectoryName(_path);
                var name = isDirectory ? "Log" : Path.GetFileNameWithoutExtension(_path);
                var extension = isDirectory ? ".txt" : Path.GetExtension(_path);
                if (_dailyFile)
                    name += "_" + DateTime.Now.ToString("yyyyMMdd");
                return Path.Combine(directory ?? "", name + extension);
            }
        }

        public void Log(LogMessageReceivedEventArgs logEvent)
        {
            var line = $"{logEvent.UtcDate.ToLocalTime():yyyy-MM-dd HH:mm:ss.fff} {logEvent.MessageType.ToString().ToUpperInvariant()} {(string.IsNullOrEmpty(logEvent.Source) ? "" : logEvent.Source + ": ")}{logEvent.Message}{Environment.NewLine}";
            lock (_sync)
                File.AppendAllText(FilePath, line);
        }

        public void Dispose()
        {
        }
    }
}
