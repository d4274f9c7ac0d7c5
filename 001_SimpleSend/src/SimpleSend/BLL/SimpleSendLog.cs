/*
 * Collects one run's log text in memory, then writes it to a file or emails it.
 * SetOptionFromProject loads the settings; the Add methods then append lines to a full log, gated
 * by per-category flags, and to an error text that takes errors and component info whatever the
 * flags say. SaveLog overwrites the file or appends to it, with optional size-based rollover to
 * numbered files, and ReportLog mails either text through CEMail. ResetLog empties both buffers
 * and the error flag so the next run starts empty.
 */
using System;
using System.Collections.Generic;
using System.IO;

using SimpleShared.Utils;

namespace SimpleSend.BLL
{
    public static class SimpleSendLog
    {
        /// <summary>
        /// Kept exactly as set; the FileName getter runs it through StringHelper.ReplaceStrings on
        /// every read, so SaveLog uses the expanded name.
        /// </summary>
        private static string _sFilename;
        private static bool _bOverwrite = false;

        /// <summary>
        /// Full log buffer, written by SaveLog and mailed by ReportLog; filled only through
        /// AddToLog, with every line ending in CRLF.
        /// </summary>
        private static string _sLogText = "";
        /// <summary>
        /// Error-only buffer, filled through AddToErrorLog.
        /// </summary>
        private static string _sErrorsText = "";
        /// <summary>
        /// Set by AddLogError and cleared by ResetLog, so an errors-only report goes out only for
        /// a run that logged an error.
        /// </summary>
        private static bool _bHasErrors = false;

        private static TextWriter _logWriter = null;

        private static bool _bLimitLogSize = false;
        private static FileSizeType _fstLimitType = FileSizeType.Bytes;
        /// <summary>
        /// Limit in the unit named by _fstLimitType, which LogTooBig converts to bytes; it is
        /// consulted only when _bLimitLogSize is true and overwrite is off.
        /// </summary>
        private static double _dLogSizeLimit = 0;

        /// <summary>
        /// All category flags start false, so until options are loaded only AddComponentInfo
        /// reaches the full log.
        /// </summary>
        private static bool _bLogSuccesses = false;
        private static bool _bLogErrors = false;
        private static bool _bLogSyncs = false;
        private static bool _bLogMoveAndRemove = false;
        private static bool _bEmailReporting = false;
        private static string _sServer = string.Empty;
        private static int _iPort = 25;
        private static bool _bUseSSL = false;
        private static string _sUserName = string.Empty;
        private static string _sPassword = string.Empty;
        private static string _sFrom = string.Empty;
        private static string _sTo = string.Empty;
        private static bool _bOnlyReportErrors = false;

        public static bool LogSuccesses
        {
            get
            {
                return _bLogSuccesses;
            }
            set
            {
                _bLogSuccesses = value;
            }
        }

        public static bool LogErrors
        {
            get
            {
                return _bLogErrors;
            }
            set
            {
                _bLogErrors = value;
            }
        }

        public static bool LogSyncs
        {
            get
            {
                return _bLogSyncs;
            }
            set
            {
                _bLogSyncs = value;
            }
        }

        public static bool LogMoveAndRemove
        {
            get
            {
                return _bLogMoveAndRemove;
            }
            set
            {
                _bLogMoveAndRemove = value;
            }
        }

        public static bool OverwriteExisting
        {
            get
            {
                return _bOverwrite;
            }
            set
            {
                _bOverwrite = value;
            }
        }

        public static string FileName
        {
            get
            {
                return StringHelper.ReplaceStrings(_sFilename);
            }
            set
            {
                _sFilename = value;
            }
        }

        public static string LogText
        {
            get
            {
                return _sLogText;
            }
        }

        /// <summary>
        /// Writes the whole buffer without clearing it, so two calls in append mode write the same
        /// text twice unless ResetLog runs between them.
        /// </summary>
        public static void SaveLog()
        {
            string sLogFileName = FileName;

            if (!Directory.Exists(Path.GetDirectoryName(sLogFileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sLogFileName));
            }
            if (_bOverwrite)
            {
                File.WriteAllText(sLogFileName, _sLogText);
            }
            else
            {
                if (_bLimitLogSize)
                {
                    int iFileNameNumber = 1;
                    string sOriginalLogFileName = sLogFileName;

                    // Candidate names are always built from the original: if app.log is too big,
                    // app-1.log is tried, then app-2.log, stopping at the first name that does not
                    // exist or still has room.
                    while (File.Exists(sLogFileName) && LogTooBig(sLogFileName, _sLogText))
                    {
                        sLogFileName = Path.Combine(Path.GetDirectoryName(sOriginalLogFileName), Path.GetFileNameWithoutExtension(sOriginalLogFileName) + "-" + iFileNameNumber.ToString() + Path.GetExtension(sOriginalLogFileName));
                        iFileNameNumber++;
                    }
                }
                // AppendAllText creates the file if it is absent, so a new rollover name starts a
                // fresh file.
                File.AppendAllText(sLogFileName, _sLogText);
            }
        }

        /// <summary>
        /// Turns the limit into bytes, then checks whether the existing file plus the new text
        /// would exceed it. Example: limit 2 in Kilobytes gives 2048; a 2000-byte file plus 60
        /// characters makes 2060, so true. Text is counted in characters, not encoded bytes, and a
        /// missing file is never too big.
        /// </summary>
        private static bool LogTooBig(string sLogFileName, string sLogText)
        {
            if (File.Exists(sLogFileName))
            {
                double dSizeLimit = _dLogSizeLimit;
                switch (_fstLimitType)
                {
                    case FileSizeType.Kilobytes:
                        dSizeLimit = _dLogSizeLimit * 1024;
                        break;
                    case FileSizeType.Megabytes:
                        dSizeLimit = _dLogSizeLimit * 1024 * 1024;
                        break;
                }
                FileInfo fiLog = new FileInfo(sLogFileName);
                if (fiLog.Length + sLogText.Length > dSizeLimit)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends mail only when email reporting is on. Without errors-only mode the full log is
        /// sent even if it is empty. No attachments are added, and any exception from building or
        /// sending goes to ExceptionProcessor.Process instead of the caller.
        /// </summary>
        public static void ReportLog()
        {
            try
            {
                if (_bEmailReporting)
                {
                    CEMail oEMail = new CEMail();
                    System.Collections.Generic.List<string> vAttachments = new System.Collections.Generic.List<string>();

                    oEMail.To = _sTo;
                    if (_bOnlyReportErrors)
                    {
                        oEMail.Body = _sErrorsText;
                        oEMail.Subject = Localizer.GetString("Common_ApplicationName") + " Error Report";
                        if (_bHasErrors)
                        {
                            oEMail.SendEMailSMTP(_sServer, _sFrom, _sFrom, vAttachments, _iPort, _sUserName, _sPassword, _bUseSSL, false);
                        }
                    }
                    else
                    {
                        oEMail.Body = _sLogText;
                        oEMail.Subject = Localizer.GetString("Common_ApplicationName") + " Log Report";
                        oEMail.SendEMailSMTP(_sServer, _sFrom, _sFrom, vAttachments, _iPort, _sUserName, _sPassword, _bUseSSL, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionProcessor.Process(ex);
            }
        }

        /// <summary>
        /// Appends one entry ending in CRLF. A line already ending in CRLF is kept; one ending in a
        /// bare LF has every LF turned into CRLF, so a\nb\n becomes a\r\nb\r\n; anything else gets
        /// CRLF added.
        /// </summary>
        private static void AddToLog(string sLineToAdd)
        {
            if (sLineToAdd.EndsWith("\r\n"))
            {
                _sLogText = _sLogText + sLineToAdd;
            }
            else
            {
                if (sLineToAdd.EndsWith("\n"))
                {
                    _sLogText = _sLogText + sLineToAdd.Replace("\n", "\r\n");
                }
                else
                {
                    _sLogText = _sLogText + (sLineToAdd + "\r\n");
                }
            }
        }

        /// <summary>
        /// Same line-ending rules as AddToLog, applied to the error buffer.
        /// </summary>
        private static void AddToErrorLog(string sLineToAdd)
        {
            if (sLineToAdd.EndsWith("\r\n"))
            {
                _sErrorsText = _sErrorsText + sLineToAdd;
            }
            else
            {
                if (sLineToAdd.EndsWith("\n"))
                {
                    _sErrorsText = _sErrorsText + sLineToAdd.Replace("\n", "\r\n");
                }
                else
                {
                    _sErrorsText = _sErrorsText + (sLineToAdd + "\r\n");
                }
            }
        }

        /// <summary>
        /// Goes to both buffers with no flag check, so an errors-only report includes these lines
        /// too.
        /// </summary>
        public static void AddComponentInfo(string sLineToAdd)
        {
            AddToLog(sLineToAdd);
            AddToErrorLog(sLineToAdd);
        }

        public static void AddLogSuccess(string sLineToAdd)
        {
            if (LogSuccesses)
            {
                AddToLog(sLineToAdd);
            }
        }

        /// <summary>
        /// The error buffer and _bHasErrors are updated even when LogErrors is off; that flag only
        /// controls the full log.
        /// </summary>
        public static void AddLogError(string sLineToAdd)
        {
            if (LogErrors)
            {
                AddToLog(sLineToAdd);
            }
            AddToErrorLog(sLineToAdd);
            _bHasErrors = true;
        }

        public static void AddLogSync(string sLineToAdd)
        {
            if (LogSyncs)
            {
                AddToLog(sLineToAdd);
            }
        }

        public static void AddLogMoveAndRemove(string sLineToAdd)
        {
            if (LogMoveAndRemove)
            {
                AddToLog(sLineToAdd);
            }
        }

        /// <summary>
        /// Reaches only the error buffer and leaves _bHasErrors unset, so app errors alone do not
        /// trigger an errors-only email.
        /// </summary>
        public static void AddAppError(string sLineToAdd)
        {
            AddToErrorLog(sLineToAdd);
        }

        /// <summary>
        /// Clears the main text, the error text and _bHasErrors for the next run.
        /// </summary>
        public static void ResetLog()
        {
            _sLogText = string.Empty;
            _sErrorsText = string.Empty;
            _bHasErrors = false;
        }

        /// <summary>
        /// Call this before adding lines, because each Add method reads its category flag at the
        /// moment the line arrives.
        /// </summary>
        public static void SetOptionFromProject(CProject project)
        {
            CProjectOptions oOpt = project.Options;

            FileName = oOpt.LogFile;
            OverwriteExisting = oOpt.OverwriteLog;
            LogSuccesses = oOpt.LogSuccesses;
            LogErrors = oOpt.LogErrors;
            LogSyncs = oOpt.LogSyncs;
            LogMoveAndRemove = oOpt.LogMoveAndRemove;
            _bEmailReporting = oOpt.EmailReporting;
            _sServer = oOpt.SMTPServer;
            _iPort = oOpt.SMTPPort;
            _bUseSSL = oOpt.UseSSL;
            _sUserName = oOpt.SMTPUser;
            _sPassword = oOpt.SMTPPassword;
            _sFrom = oOpt.SMTPFrom;
            _sTo = oOpt.SMTPTo;
            _bOnlyReportErrors = oOpt.OnlyReportErrors;
            _bLimitLogSize = oOpt.LimitLogSize;
            try
            {
                // An empty or unparsable value leaves _dLogSizeLimit at what it held before, the
                // last loaded limit rather than necessarily 0; double.Parse uses the current
                // culture's number format.
                if (!string.IsNullOrEmpty(oOpt.LogFileSizeLimit))
                {
                    _dLogSizeLimit = double.Parse(oOpt.LogFileSizeLimit);
                }
            }
            catch
            {
                //use the default
            }
            // Cast by number, so LogLimitType's values must line up with FileSizeType's members.
            _fstLimitType = (SimpleShared.Utils.FileSizeType)oOpt.LogLimitType;
        }
    }
}
