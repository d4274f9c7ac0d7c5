// Replacement for Simple.FileFunctions (the maker's library, not available): the debug log,
// written from its callers and from the older in-project version in 002 (DebugLog.cs).
using System;
using System.IO;

namespace Simple.FileFunctions
{
    public enum DiagLevel { Information, Normal, Moderate, Low, Fatal, Full, Warning }

    /// <summary>
    /// A file log: each line is stamped and appended to FileName at once while Enabled is on.
    /// </summary>
    public static class DebugLog
    {
        private static string _sLogText = string.Empty;

        public static bool Enabled { get; set; }

        public static string FileName { get; set; } = string.Empty;

        public static string LogText
        {
            get { return _sLogText; }
        }

        public static void AddToLog(string sLineToAdd, DiagLevel level)
        {
            if (!Enabled)
                return;
            _sLogText += string.Format("{0:yyyy/MM/dd HH:mm:ss} {1}: {2}\r\n", DateTime.Now, level, sLineToAdd.TrimEnd('\r', '\n'));
            SaveLog();
            ResetLog();
        }

        /// <summary>
        /// Appends the pending text to FileName; without a file name the text stays pending.
        /// </summary>
        public static void SaveLog()
        {
            if (!Enabled || string.IsNullOrEmpty(FileName))
                return;
            string sFolder = Path.GetDirectoryName(Path.GetFullPath(FileName));
            Directory.CreateDirectory(sFolder);
            File.AppendAllText(FileName, _sLogText);
        }

        public static void ResetLog()
        {
            _sLogText = string.Empty;
        }
    }

    public static class Diag
    {
        public static void Warn(string sMessage)
        {
            System.Diagnostics.Trace.TraceWarning(sMessage);
            DebugLog.AddToLog(sMessage, DiagLevel.Warning);
        }
    }
}
