using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

using FtpLib;
using SimpleShared.Utils;
using System.Threading;

namespace SimpleSend.Utils.Network
{
    /// <summary>
    /// Summary description for CFtpBrowser.
    /// </summary>
    public class CFtpBrowser : CBaseBrowser
    {

        #region Protected member variables


        /// <summary>
        /// delegate to status screen.  Modulo 100 method
        /// </summary>
        private ReportProgressDelegate m_reportProgress;
        /// <summary>
        /// One FTPFactory per browser, configured once in InitializeFtp; every operation reuses its
        /// session and current directory.
        /// </summary>
        private FTPFactory m_ftp;
        private bool m_bUsePassive;
        private bool m_enableSsl;
        /// <summary>
        /// While this is false HasMoreAttempts is always false, so every failure is rethrown on the
        /// first try.
        /// </summary>
        private bool m_bRetryFlag = false;
        private int m_reconnectNumber = 5;
        private int m_reconnectTimeout = 1000;
        /// <summary>
        /// Per-instance state, like m_reportProgress and m_bytesSent, so one instance can run only
        /// one operation at a time.
        /// </summary>
        private int m_reconnectAttempt;
        /// <summary>
        /// Baseline for the progress deltas computed in FtpProgressChanged; reset to zero at the
        /// start of each upload or download attempt.
        /// </summary>
        private long m_bytesSent;
        private long m_bytesReceived;
        private int m_iFtpTransferMode;
        #endregion

        #region Public enum

        public enum EFTPReconnectType
        {
            Manual = 0,
            Automatic = 1
        }
        #endregion


        #region Constructors

        /// <summary>
        /// The base class receives host and port joined as "host:port"; InitializeFtp takes
        /// RemoteHost and RemotePort from the resulting Uri.
        /// </summary>
        public CFtpBrowser(string strHost, string strUserName, string strPassword, string sPort, bool bUsePassive, 
                           bool enableSsl, int ftpTransfetMode)
            : base(strHost + ":" + sPort, strUserName, strPassword)
        {

            // try to set it as a user name
            if (string.IsNullOrEmpty(strUserName) || strUserName == "anonymous")
            {            // Anonymous connect
                // An empty user name or "anonymous" logs in anonymously with a fixed e-mail style
                // password.
                m_sUserName = "anonymous";
                m_sPassword = "UserName@HostName.com";
            }

            m_bUsePassive = bUsePassive;

            this.m_enableSsl = enableSsl;
            m_iFtpTransferMode = ftpTransfetMode;

            // Must run after the credential and option fields are set, because it copies them into
            // the FTPFactory.
            InitializeFtp();

        }

        #endregion

        #region Indexers
        /// <summary>
        /// SSL encryption enable, disable
        /// </summary>
        public bool EnableSsl
        {
            get { return m_enableSsl; }
            // Setting this after construction also reaches the session, as do UsePassive and
            // FTPTransferMode.
            set { m_enableSsl = value; m_ftp.EnableSsl = value; }
        }

        /// <summary>
        /// Passive mode enable, disable
        /// </summary>
        public bool UsePassive
        {
            get { return m_bUsePassive; }
            set { m_bUsePassive = value; m_ftp.UsePassive = value; }
        }

        /// <summary>
        /// Retry flag 
        /// </summary>
        public bool RetryFlag
        {
            get { return m_bRetryFlag; }
            set { m_bRetryFlag = value; }
        }

        /// <summary>
        /// Reconnect number
        /// </summary>
        public int ReconnectNumber
        {
            get { return m_reconnectNumber; }
            // Total tries per operation, counting the first one; the default 5 allows four
            // retries.
            set { m_reconnectNumber = value; }
        }

        /// <summary>
        /// Reconnect delay, milliseconds
        /// </summary>
        public int ReconnectTimeout
        {
            // Pause before each retry; with the defaults a failing operation waits 4 × 1000 ms
            // before giving up.
            get { return m_reconnectTimeout; }
            set { m_reconnectTimeout = value; }
        }

        public int FTPTransferMode
        {
            get { return m_iFtpTransferMode; }
            set { m_iFtpTransferMode = value; m_ftp.FTPTranfserMode = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Get Current Directory
        /// </summary>
        public string GetCurrentDirectory()
        {
            return m_ftp.GetCurrentDirectory();
        }

        /// <summary>
        /// Get direcory items of specific path
        /// </summary>
        /// <param name="absolutePath">Path on the server</param>
        public List<CFtpItem> GetDirItems(string absolutePath)
        {
            // List for items to return.
            List<CFtpItem> lstItems = new List<CFtpItem>();

            // Escapes become literal characters, so "/My%20Files" is sent to the server as "/My
            // Files".
            absolutePath = Uri.UnescapeDataString(absolutePath);
            m_ftp.chdir(absolutePath);

            // Only folder lines are kept: "<DIR>" marks a folder in DOS-style listings and a
            // leading "d" in Unix-style ones; all other lines are skipped.
            string[] items = m_ftp.getFileListDetailed();

            foreach (string item in items)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    // A type can be folder
                    EFtpItemType type = EFtpItemType.Folder;

                    string fileName = string.Empty;
                    int index;
                    if ((index = item.IndexOf("<DIR>")) != -1)
                        fileName = item.Substring(index + 5);
                    else if (item.StartsWith("d"))
                    {
                        // In a Unix line ending "Jan 5 12:34 docs" the name starts three
                        // characters after the colon, past the minutes and the space.
                        index = item.IndexOf(":");
                        if (index != -1)
                            fileName = item.Substring(index + 3);
                        else
                        {
                            // Without a colon the year fills the time column, and the name is
                            // taken as the text after the last space.
                            index= item.LastIndexOf(" ");
                            fileName = item.Substring(index + 1).Trim();                                                    
                        }
                    }
                    else
                        continue;

                    fileName = fileName.Trim();
                    // The "." and ".." entries are never returned.
                    if (fileName != "." && fileName != "..")
                    {
                        Uri uriItem = new Uri(
                            string.Format("{0}{1}/{2}", GetHostString(Uri), absolutePath, fileName));

                        lstItems.Add(new CFtpItem(uriItem, fileName, type));
                    }
                }
            }

            return lstItems;
        }

        /// <summary>
        /// Returns files only, keyed by folder path, "/" and name; folders are used only to recurse
        /// when doSubDirs is true. Dictionary.Add throws ArgumentException on a repeated key. The
        /// session is left in the last folder listed.
        /// </summary>
        public Dictionary<string, CFtpItem> GetFileItems(string absolutePath, bool doSubDirs)
        {
            // List for items to return.
            Dictionary<string, CFtpItem> lstItems = new Dictionary<string, CFtpItem>();

            List<string> subDirs = new List<string>();

            // Unescape the serverpath so we don't get problems with spaces
            absolutePath = Uri.UnescapeDataString(absolutePath);
            m_ftp.chdir(absolutePath);
            Thread.Sleep(100);
            string[] items = m_ftp.getFileListDetailed();
            Thread.Sleep(100);

            foreach (string item in items)
            {
                if (string.IsNullOrEmpty(item))
                    continue;

                string fileName = string.Empty;
                string lastModified = string.Empty;
                string size = string.Empty;
                int index;
                EFtpItemType type = EFtpItemType.Folder;

                if ((index = item.IndexOf("<DIR>")) != -1)
                {
                    fileName = item.Substring(index + 5);
                    type = EFtpItemType.Folder;
                }
                else if (item.StartsWith("d"))
                {
                    index = item.IndexOf(":");
                    if (index != -1)
                        fileName = item.Substring(index + 3);
                    else
                    {
                        index = item.LastIndexOf(" ");
                        fileName = item.Substring(index + 1).Trim();
                    }
                    type = EFtpItemType.Folder;
                }
                else
                {
                    // Anything not recognised as a folder is treated as a file, in either Unix
                    // ("-" prefix) or DOS listing format.
                    type = EFtpItemType.File;
                    if (item.StartsWith("-"))
                    {
                        // Replace the double spaces with single spaces for file items
                        string doubleSpace = item;
                        // Collapsing runs of spaces fixes the split columns: [4] size, [5] month,
                        // [6] day, [7] time or year.
                        while (doubleSpace.Contains("  "))
                        {
                            doubleSpace = doubleSpace.Replace("  ", " ");
                        }
                        string[] tempArr = doubleSpace.Split(' ');
                        if (tempArr.GetUpperBound(0) >= 7)
                        {
                            // A time in column 7 means the server omitted the year, so the current
                            // year is inserted; a year there gets a midnight time instead.
                            if (tempArr[7].Contains(":"))
                            {
                                lastModified = tempArr[5] + " " + tempArr[6] + " "
                                + DateTime.Now.Year.ToString() + " "
                                + tempArr[7];
                            }
                            else
                            {
                                lastModified = tempArr[5] + " " + tempArr[6] + " "
                                + tempArr[7] + " " + "12:00 AM";
                            }
                            // The name is cut from the original line, not the collapsed one, so
                            // spaces inside the name survive; it starts one character after column
                            // 7, found by counting columns, as its text may also occur earlier.
                            int lastIndex = Regex.Match(item, @"^(\S+\s+){7}\S+\s").Length;
                            fileName = item.Substring(lastIndex);
                            size = tempArr[4];
                        }
                    }
                    else
                    {
                        // DOS-style line: columns are [0] date, [1] time, [2] size.
                        string doubleSpace = item;
                        while (doubleSpace.Contains("  "))
                        {
                            doubleSpace = doubleSpace.Replace("  ", " ");
                        }
                        string[] tempArr = doubleSpace.Split(' ');
                        if (tempArr.GetUpperBound(0) >= 2)
                        {
                            lastModified = tempArr[0] + " " + tempArr[1];
                            size = tempArr[2];
                            // IndexOf points at the space before the size, so adding the size
                            // length plus 2 lands on the first character of the name.
                            int lastIndex = item.IndexOf(" " + tempArr[2] + " ") + tempArr[2].Length + 2;
                            fileName = item.Substring(lastIndex);
                        }
                    }
                }

                fileName = fileName.Trim();
                // File lines that did not parse leave both fileName and size empty and are dropped
                // here, so CFtpItem never gets an empty size.
                if (!fileName.Equals(".")
                    && !fileName.Equals("..")
                    && fileName.Length > 0)
                {
                    if (type == EFtpItemType.File)
                    {
                        Uri uriItem = new Uri(
                        String.Format("{0}{1}/{2}", GetHostString(Uri), absolutePath, fileName));
                        string key = absolutePath + "/" + fileName;
                        lstItems.Add(key, new CFtpItem(uriItem, fileName, type, lastModified, size, absolutePath));
                    }
                    else
                    {
                        subDirs.Add(fileName);
                    }
                }
            }

            if (doSubDirs)
            {
                foreach (string subDir in subDirs)
                {
                    Dictionary<string, CFtpItem> subFiles = new Dictionary<string, CFtpItem>();
                    // change the directory if we are at the root
                    if (absolutePath != "/")
                        subFiles = this.GetFileItems(absolutePath + "/" + subDir, doSubDirs);
                    else
                        subFiles = this.GetFileItems("/" + subDir, doSubDirs);


                    // Subfolder keys carry the longer subfolder path, so they do not collide with
                    // this level's keys.
                    foreach (string key in subFiles.Keys)
                    {
                        lstItems.Add(key, subFiles[key]);
                    }
                }
            }

            return lstItems;
        }

        /// <summary>
        /// Upload file onto the server
        /// </summary>
        /// <param name="fileName">File to Upload - c:/test1/test/search.htm</param>
        /// <param name="absolutePath">/test/test3/</param>
        public void UploadFile(string fileName, string absolutePath, ReportProgressDelegate reportProgress)
        {
            // Check file
            if (!File.Exists(fileName))
                throw new FileNotFoundException("File is not found.", fileName);

            // Initialize attempt
            m_reconnectAttempt = 1;

            // Set reporter
            m_reportProgress = reportProgress;

            // Unescape the serverpath so we don't get problems with spaces; done once, so a retry
            // targets the same folder.
            absolutePath = Uri.UnescapeDataString(absolutePath);

            // Each pass is one attempt; m_reconnectAttempt counts passes and HasMoreAttempts
            // decides whether another follows.
            while (true)
            {
                try
                {
                    // Resetting the baseline keeps the first progress delta of a retry from being
                    // measured against the failed attempt's byte count.
                    m_bytesSent = 0;

                    try
                    {
                        // Check that we are in the right directory
                        m_ftp.chdir(absolutePath);
                    }
                    catch (FtpException ex)
                    {
                        DebugLog.AddToLog("Caught FTP Exception when attempting to change directories: " + ex.ErrorCode.ToString() + " : " + ex.Message, Simple.FileFunctions.DiagLevel.Fatal);
                        // After a 421 reply only a fresh login is done; the polling loop below
                        // then changes into the folder.
                        if (ex.ErrorCode == 421) // ERROR 421: Timeout occured, need to reconnect and login again.
                            m_ftp.login(); //need to reconnect and log back in
                        else
                        {
                            // Walks the path one level at a time, creating missing folders. For
                            // "/a/b" the split gives "", "a", "b" and the loop visits "/", "/a",
                            // "/a/b".
                            string currentBuildDir = string.Empty;
                            string[] directories = absolutePath.Split('/');

                            for (int i = 0; i <= directories.GetUpperBound(0); i++)
                            {
                                try
                                {
                                    if (currentBuildDir == "/")
                                        currentBuildDir = currentBuildDir + directories[i];
                                    else
                                        currentBuildDir = currentBuildDir + "/" + directories[i];
                                    m_ftp.chdir(currentBuildDir);
                                }
                                catch
                                {
                                    // mkdir gets the bare folder name, so it relies on the
                                    // previous chdir having left the parent as the current
                                    // directory.
                                    m_ftp.mkdir(directories[i]);
                                    m_ftp.chdir(currentBuildDir);
                                }
                            }
                        }
                    }
                    int count = 0;
                    // Polls every 5 s, up to 60 times (300 s in all). A trailing slash on either
                    // side does not count, so "/test/test3/" matches "/test/test3".
                    while (m_ftp.GetCurrentDirectory().TrimEnd('/') != absolutePath.TrimEnd('/') && count < 60)
                    {
                        Thread.Sleep(5000);
                        m_ftp.chdir(absolutePath);
                        count++;
                    }
                    // The last chdir may have succeeded, so the folder is checked once more.
                    if (count == 60 && m_ftp.GetCurrentDirectory().TrimEnd('/') != absolutePath.TrimEnd('/'))
                    {
                        // Code 0 is below 500, so this failure is retried like any transient error
                        // while attempts remain.
                        throw new FtpException(0, "CWD", "Unable to switch to desired directory after 5 minutes.");
                    }

                    m_ftp.upload(fileName);
                    break;
                }
                // If it's a closing TreadAbortExeption, we need to rethrow it.
                catch (ThreadAbortException e)
                {
                    throw e;
                }
                // If it's an FTP error fatal (type 5xx)/(connection later), then rethrow it.
                // Otherwise, we need to retry.
                catch (FtpException e)
                {
                    // FTP replies of 500 and above are permanent and never retried; lower codes
                    // are retried while attempts remain.
                    if (e.ErrorCode >= 500 || !HasMoreAttempts())
                    {
                        throw e;
                    }
                }
                // If it's not FTP error/TREadAbortException, then throw it 
                // if we don't have more attempts to reconnect.
                catch (Exception e)
                {
                    // For non-FTP errors the session is re-established with a login before the
                    // next attempt.
                    if (!HasMoreAttempts())
                        throw e;
                    else
                        m_ftp.login();
                }

                // Reached only after a retryable failure; success leaves through the break above.
                Thread.Sleep(m_reconnectTimeout);

                m_reconnectAttempt++;
            }
        }

        public void CloseSession()
        {
            m_ftp.close();
        }

        public void CloseConnection()
        {
            m_ftp.CloseConnection();
        }

        /// <summary>
        /// Download one file from server
        /// </summary>
        /// <param name="fileName">Filename to save on the disk, eg: "c:/mydocuments/file.doc"</param>
        /// <param name="remFileName">Filename and absolute path on the ftp, eg: "/myftpbasedir/file.doc"</param>
        public void DownloadFile(string fileName, string remFileName, ReportProgressDelegate reportProgress)
        {
            // Initalize
            m_reconnectAttempt = 1;

            // Set reporter
            m_reportProgress = reportProgress;

            while (true)
            {
                try
                {
                    // FtpProgressChanged measures deltas against m_bytesSent in both directions,
                    // so downloads reset this same baseline.
                    m_bytesSent = 0;
                    // Download file
                    m_ftp.download(remFileName, fileName);
                    break;
                }
                // If it's a closing TreadAbortExeption, we need to rethrow it.
                catch (ThreadAbortException e)
                {
                    // RE THROW IT!
                    throw e;
                }
                // If it's an FTP error fatal (type 5xx)/(connection later), then rethrow it.
                // Otherwise, we need to retry.
                catch (FtpException e)
                {
                    if (e.ErrorCode >= 500 || !HasMoreAttempts())
                    {
                        throw e;
                    }
                }
                // If it's not FTP error/TREadAbortException, then throw it 
                // if we don't have more attempts to reconnect.
                catch (Exception e)
                {
                    // Unlike UploadFile, no login is attempted before retrying a non-FTP error.
                    if (!HasMoreAttempts())
                        throw e;
                }

                Thread.Sleep(m_reconnectTimeout);

                m_reconnectAttempt++;
            }
        }

        public void RemoveFile(string remFileName)
        {
            
            // Uses the same retry rules as transfers but sets no progress delegate;
            // m_reportProgress stays as the last transfer left it.
            m_reconnectAttempt = 1;

            while (true)
            {
                try
                {
                    m_ftp.deleteRemoteFile(remFileName);
                    break;
                }
                // If it's a closing TreadAbortExeption, we need to rethrow it.
                catch (ThreadAbortException e)
                {
                    // RE THROW IT!
                    throw e;
                }
                // If it's an FTP error fatal (type 5xx)/(connection later), then rethrow it.
                // Otherwise, we need to retry.
                catch (FtpException e)
                {
                    if (e.ErrorCode >= 500 || !HasMoreAttempts())
                    {
                        throw e;
                    }
                }
                // If it's not FTP error/TREadAbortException, then throw it 
                // if we don't have more attempts to reconnect.
                catch (Exception e)
                {
                    if (!HasMoreAttempts())
                        throw e;
                }

                Thread.Sleep(m_reconnectTimeout);

                m_reconnectAttempt++;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Initialize FTP
        /// </summary>
        private void InitializeFtp()
        {
            m_ftp = new FTPFactory();
            // Attached once; the progress handler forwards to whichever m_reportProgress is set
            // when an event fires.
            m_ftp.LogEntry += new EventHandler<LogEntryEventArgs>(FtpLogEntry);
            m_ftp.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(FtpProgressChanged);
            m_ftp.RemoteUser = m_sUserName;
            m_ftp.RemotePassword = m_sPassword;
            m_ftp.RemoteHost = Uri.Host;
            m_ftp.RemotePort = Uri.Port;
            m_ftp.UsePassive = m_bUsePassive;
            m_ftp.EnableSsl = m_enableSsl;
            m_ftp.FTPTranfserMode = m_iFtpTransferMode;
        }

        #region Publicly acessible subroutines
        /// <summary>
        /// Checks if there are more reconnect attempts, necessary for FTP operations to recall upload/download methods.
        /// </summary>
        /// <returns>True, if there are more reconnect attempts.</returns>
        private bool HasMoreAttempts()
        {
            // With the defaults attempts 1 to 4 return true and attempt 5 returns false, so an
            // operation is tried at most five times.
            return m_bRetryFlag && m_reconnectAttempt < m_reconnectNumber;
        }

        /// <summary>
        /// Progress Changed FTP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FtpProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (m_reportProgress != null)
            {
                // calculate bytes changed since last upload block
                long bytesChanged = e.BytesSent - m_bytesSent;
                m_bytesSent = e.BytesSent;

                // The delta goes into BytesRead and the running total into SentBytes.
                CUploadState ups = new CUploadState(e.FileSize, e.BytesSent, bytesChanged, e.FileName);

                //Display GUI controls for the bytes transfered
                m_reportProgress((int)e.PercentDone, ups);
            }
        }

        /// <summary>
        /// Logggin FTP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FtpLogEntry(object sender, LogEntryEventArgs e)
        {
            // Each log line is marked "C" for the client side and "S" otherwise.
            string strExpression = (e.LogSide == LogSide.Client) ? "C" : "S";

            RaiseLoggingEvent(this, new BrowserLoggingEventArgs(strExpression + e.Text));
        }
        #endregion
        #endregion

    }
}
