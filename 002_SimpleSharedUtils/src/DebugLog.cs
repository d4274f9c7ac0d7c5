/*
 * Static, process-wide debug log that timestamps each line and appends it to a file at once.
 * AddToLog builds the line in the shared buffer, SaveLog writes the buffer, and ResetLog empties
 * it, so the buffer only holds text between these calls. Both AddToLog and SaveLog do nothing
 * unless RegSettings.Instance.SendDebug is set. When a file grows past the size limit, writing
 * moves on to numbered sibling files.
 */
using System;
using System.IO;

namespace SimpleShared.Utils
{
    public static class DebugLog
    {
        private static bool _bOverwrite = false;
        private static string _sLogText = "";
        private static string _sErrorsText = "";
        
        private static bool _bHasErrors = false;
        private static bool _bLimitLogSize = true;
        /// <summary>
        /// LogTooBig reads this in units of _fstLimitType. With Bytes it is 1 MiB; switching the
        /// type to Kilobytes would make it 1 GiB.
        /// </summary>
        private static double _dLogSizeLimit = 1 * 1048576; //1 Megabyte 
        private static FileSizeType _fstLimitType = FileSizeType.Bytes;

        private static string _sFilename;
        private static TextWriter _logWriter;

        private static bool _bEmailReporting = false;
        private static string _sServer = string.Empty;
        private static int _iPort = 25;
        private static bool _bUseSSL = false;
        private static string _sUserName = string.Empty;
        private static string _sPassword = string.Empty;
        private static string _sFrom = string.Empty;
        private static string _sTo = string.Empty;

        private static bool _bLogSuccesses;
        private static bool _bLogErrors;
        private static bool _bLogSyncs;
        private static bool _bOnlyReportErrors = false;
        private static bool _bLogMoveAndRemove;

        /// <summary>
        /// Gets or sets the name of the file to log to.
        /// </summary>
        public static string FileName
        {
            // The stored name passes through StringHelper.ReplaceStrings on every read, so SaveLog
            // works with that result rather than the raw value.
            get { return StringHelper.ReplaceStrings(_sFilename); }
            set { _sFilename = value; }
        }

        /// <summary>
        /// Gets the current text to be written to the log file.
        /// </summary>
        public static string LogText
        {
            get { return _sLogText; }
        }

        /// <summary>
        /// Writes the contents of the log to the log file. 
        /// </summary>
        public static void SaveLog()
        {
            if (!RegSettings.Instance.SendDebug)
                return;

            string fileName = FileName;

            // FileName must include a folder part, since that folder is created here when it is
            // missing.
            if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));

            if (_bOverwrite)
            {
                File.WriteAllText(fileName, _sLogText);
            }
            else
            {
                if (_bLimitLogSize)
                {
                    int iCount = 1;
                    string sOriginalLogFileName = fileName;
                    // Tries name-1, name-2 and so on, each built from the original name. If
                    // "debug.log" is full, the next try is "debug-1.log", and if that is full too,
                    // "debug-2.log". The first name that does not exist or still has room receives
                    // the text.
                    while (File.Exists(fileName) && LogTooBig(fileName, _sLogText))
                    {
                        fileName = Path.Combine(Path.GetDirectoryName(sOriginalLogFileName),
                                    Path.GetFileNameWithoutExtension(sOriginalLogFileName) + "-" + iCount.ToString()
                                    + Path.GetExtension(sOriginalLogFileName));
                        iCount++;
                    }
                }
                File.AppendAllText(fileName, _sLogText);
            }
        }

        private static bool LogTooBig(string sLogFileName, string sLogText)
        {
            if (!File.Exists(sLogFileName))
                return false;
            double dActualLogSizeLimit = _dLogSizeLimit;
            switch (_fstLimitType)
            {
                case FileSizeType.Kilobytes:
                    dActualLogSizeLimit = _dLogSizeLimit * 1024;
                    break;
                case FileSizeType.Megabytes:
                    dActualLogSizeLimit = _dLogSizeLimit * 1024 * 1024;
                    break;
            }
            FileInfo fi = new FileInfo(sLogFileName);
            // Adds the file's byte length to the pending text's character count and compares the
            // sum with the limit. A 1,048,000-byte file plus 600 characters gives 1,048,600, which
            // is above the default 1,048,576, so the file counts as full.
            if (fi.Length + sLogText.Length > dActualLogSizeLimit)
                return true;

            return false;
        }


        /// <summary>
        /// Adds a line to the log file.
        /// </summary>
        /// <param name="sLineToAdd"></param>
        public static void AddToLog(string sLineToAdd)
        {
            if (!RegSettings.Instance.SendDebug)
                return;

            // The prefix is a slash-separated date and a 24-hour time, followed by " : ".
            sLineToAdd = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " : " + sLineToAdd;

            // Normalizes the ending to CRLF. Text already ending in CRLF is kept as it is, text
            // ending in LF has every LF turned into CRLF, and anything else gets CRLF appended.
            if (sLineToAdd.EndsWith("\r\n"))
                _sLogText += sLineToAdd;
            else if (sLineToAdd.EndsWith("\n"))
                _sLogText += sLineToAdd.Replace("\n", "\r\n");
            else
                _sLogText += sLineToAdd + "\r\n";

            // Each line is written straight away and the buffer cleared, so LogText is empty
            // between calls.
            SaveLog();
            ResetLog();
        }

        /// <summary>
        /// Clears the current log text.
        /// </summary>
        public static void ResetLog()
        {
            _sLogText = string.Empty;
        }
    }
}
