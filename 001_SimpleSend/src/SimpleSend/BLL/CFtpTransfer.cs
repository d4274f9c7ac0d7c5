/*
 * Sends a transfer item's files to an FTP destination through a CFtpBrowser and, depending on
 * CFtpTransferOptions, reconciles them with what is already on the server. ProcessTransfer builds
 * the browser from the host, credentials and mode fields. It optionally lists the remote tree, and
 * optionally waits for and places a stop file. It then takes one of two paths. When the file set
 * recreates subdirectories, each local file is compared with its remote counterpart by size and
 * date before it is uploaded, downloaded or skipped, and remote files no local file matched are
 * then removed or downloaded. Otherwise every file name is uploaded into the one destination
 * directory. Results go to the base class's raise methods only when doEvents is set, and browser
 * log messages are forwarded through LoggingEvent.
 */
using System;
using System.Collections.Generic;
using SimpleSend.Utils.Network;
using System.Text.RegularExpressions;
using System.IO;
using System.Threading;
using FtpLib;
using SimpleSend.Forms;
using System.Xml.Serialization;
using SimpleShared.Utils;
using SimpleSend.TabPages;
using SimpleSend.BLL;

namespace SimpleSend.BLL
{
    /// <summary>
    /// Class for transfering files via FTP
    /// </summary>
    public class CFtpTransfer : CBaseNetworkTransfer, ITransfer
    {
        /// <summary>
        /// Starts at the constant default so a transfer made with the parameterless constructor
        /// still has a port; ProcessTransfer hands it to the browser as text.
        /// </summary>
        private int m_iPort = SimpleSend.Utils.Constants.DEFAULT_FTP_PORT;
        /// <summary>
        /// Created at the field rather than in either constructor, so both constructors start from
        /// the option defaults; ProcessTransfer reads reconnect and reconcile settings from it on
        /// every run.
        /// </summary>
        private CFtpTransferOptions m_Options = new CFtpTransferOptions(); 
        private bool m_bUsePassiveMode;
        private bool m_bEnableSsl = false;
        /// <summary>
        /// Passed unchanged to CFtpBrowser; this class does not interpret the number.
        /// </summary>
        private int m_iFtpTransferMode;

        /// <summary>
        /// Constructor
        /// </summary>
        public CFtpTransfer()
        {
            // The protocol prefix is later joined directly to Host to form the browser's address,
            // so it has to be set before ProcessTransfer runs; this constructor sets nothing else.
            sProtocol = SimpleSend.Utils.Constants.FTP_PROTOCOL;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sName">Name of FTP transfer component</param>
        /// <param name="sUserName">UserName used for connect to ftp server</param>
        /// <param name="sPassword">Password used for connect to ftp server</param>
        /// <param name="sHost">Host of ftp server</param>
        /// <param name="dicDirectories">Destination directories</param>
        /// <param name="iPort">Port of ftp server</param>
        /// <param name="bUsePassiveMode">Use passive FTP Transfer</param>
        /// <param name="bEnableSsl">Enable Ssl secure connection</param>
        /// <param name="iFtpTransferMode">FTP Transfer mode</param>
        public CFtpTransfer(string sName, string sUserName, string sPassword, string sHost, CSerializedSortedDictionary<string, List<string>> dicDirectories, int iPort, bool bUsePassiveMode, bool bEnableSsl, int iFtpTransferMode)
            : base(sName, sUserName, sPassword, sHost, dicDirectories)
        {
            m_iPort = iPort;
            m_bUsePassiveMode = bUsePassiveMode;
            m_bEnableSsl = bEnableSsl;
            this.sProtocol = SimpleSend.Utils.Constants.FTP_PROTOCOL;
            m_iFtpTransferMode = iFtpTransferMode;
        }

        /// <summary>
        /// Get or set FTP transfer options
        /// </summary>
        public CFtpTransferOptions Options
        {
            get { return m_Options; }
            set { m_Options = value; }
        }

        /// <summary>
        /// Get or set FTP port
        /// </summary>
        public int Port
        {
            get { return m_iPort; }
            set { m_iPort = value; }
        }

        /// <summary>
        /// Get or set flag for passive FTP mode usage
        /// </summary>
        public bool UsePassiveMode
        {
            get { return m_bUsePassiveMode; }
            set { m_bUsePassiveMode = value; }
        }

        /// <summary>
        /// Get or set flag for SSL usage
        /// </summary>
        public bool EnableSsl
        {
            get { return m_bEnableSsl; }
            set { m_bEnableSsl = value; }
        }

        /// <summary>
        /// Get or set FTP Transfer Mode
        /// </summary>
        public int FTPTransferMode
        {
            get { return m_iFtpTransferMode; }
            set { m_iFtpTransferMode = value; }
        }

        #region Network transfer methods

        /// <summary>
        /// Carries the browser's log messages out to this transfer's subscribers; ProcessTransfer
        /// wires each new browser to it through browser_LoggingEvent.
        /// </summary>
        public event System.EventHandler<BrowserLoggingEventArgs> LoggingEvent;
        /// <summary>
        /// Merge two transfers
        /// </summary>
        /// <param name="cftToMerge">FTP transfer</param>
        public void Merge(CFtpTransfer cftToMerge)
        {
            // The other transfer's scalar settings replace this one's outright; only the directory
            // lists below are combined.
            Name = cftToMerge.Name;
            UserName = cftToMerge.UserName;
            Password = cftToMerge.Password;
            Host = cftToMerge.Host;
            Port = cftToMerge.Port;
            UsePassiveMode = cftToMerge.UsePassiveMode;
            EnableSsl = cftToMerge.EnableSsl;
            FTPTransferMode = cftToMerge.FTPTransferMode;

            // Union per key: each path from the other transfer is appended to this transfer's list
            // under the same key unless an identical string is already there, so existing order is
            // kept. Example: existing ["/a"] and incoming ["/a", "/b"] give ["/a", "/b"].
            foreach (string sKey in cftToMerge.Items.Keys)
            {
                try
                {
                    // When this lookup throws, for example because this transfer lacks the key,
                    // the catch below adds the incoming list under that key instead.
                    List<string> sList = Items[sKey];
                    foreach (string sPath in cftToMerge.Items[sKey])
                    {
                        bool bCont = false;
                        foreach (string sLocalPath in sList)
                        {
                            // The comparison is exact and case-sensitive, so "/A" and "/a" are
                            // kept as two paths.
                            if (sLocalPath == sPath)
                            {
                                bCont = true;
                            }
                        }
                        if (!bCont)
                        {
                            sList.Add(sPath);
                        }
                    }
                }
                catch
                {
                    Items.Add(sKey, cftToMerge.Items[sKey]);
                }
            }
        }

        /// <summary>
        /// Input that does not start with '/' or holds fewer than two '/' does not match the
        /// pattern, and the unmatched group then gives the empty string.
        /// </summary>
        private string SubUserName(string sDirectory)
        {
            Match m = Regex.Match(sDirectory, @"^/(.*)/(.*)$", RegexOptions.RightToLeft);
            if (m.Groups[2] != null)
            {
                return m.Groups[2].Value;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Raises LoggingEvent handler
        /// </summary>
        /// <param name="e"></param>
        protected void OnLoggingEvent(BrowserLoggingEventArgs e)
        {
            // Copying the delegate to a local before the null check keeps an unsubscribe on
            // another thread, between the check and the call, from turning the call into a null
            // invocation.
            EventHandler<BrowserLoggingEventArgs> handler = this.LoggingEvent;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Forwards the Logging event from browser to subscribers of this class
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void browser_LoggingEvent(object sender, BrowserLoggingEventArgs e)
        {
            // Re-raises the event with this transfer as sender instead of the browser.
            this.OnLoggingEvent(e);
        }

        /// <summary>
        /// Runs one item through these steps in order: browser settings, the optional remote
        /// listing, the optional stop-file wait and upload, the upload path chosen by
        /// RecreateSubDirs, and then stop-file removal. The worker delegate is handed to every
        /// browser upload and download.
        /// </summary>
        public void ProcessTransfer(ReportProgressDelegate worker, CTransferItem item, bool doEvents, List<CFileSet> fileSets)
        {
            DebugLog.AddToLog("Beginning processing FTP Transfer.", Simple.FileFunctions.DiagLevel.Normal);
            // The address is the protocol prefix joined to Host with no separator, and the port
            // goes in as text; CloseConnection is called in the finally of whichever upload path
            // runs.
            CFtpBrowser browser = new CFtpBrowser(sProtocol + Host, UserName, Password, m_iPort.ToString(), m_bUsePassiveMode, m_bEnableSsl, m_iFtpTransferMode);
            Dictionary<string, CFtpItem> targetDirectoryList = new Dictionary<string, CFtpItem>();

            browser.ReconnectNumber = m_Options.AttemptsNumber;
            // SleepPeriod is in seconds and this property takes milliseconds, so the default of 5
            // becomes 5000.
            browser.ReconnectTimeout = m_Options.SleepPeriod * 1000; //convert to milliseconds
            // Retrying is on only for the Automatic reconnect type; any other value turns it off.
            browser.RetryFlag = m_Options.ReconectType == CFtpBrowser.EFTPReconnectType.Automatic;
            // The handler is attached to a browser created in this call, so handlers do not pile
            // up across runs.
            browser.LoggingEvent += new EventHandler<BrowserLoggingEventArgs>(browser_LoggingEvent);

            // The remote tree is listed only when an option needs to compare against remote files
            // or act on them. Otherwise the dictionary stays empty, every lookup in the
            // subdirectory path misses, and each file is simply uploaded.
            if (Options.OverwriteOldRemote || Options.RemoveRemote || Options.DownloadNewer || Options.DownloadRemote)
            {
                DebugLog.AddToLog("Starting to collect files on remote server...", Simple.FileFunctions.DiagLevel.Moderate);
                // Keys are remote paths, which the subdirectory loop rebuilds from Destination
                // plus each file's suffix to find a file's remote counterpart.
                targetDirectoryList = browser.GetFileItems(item.Destination, item.FileSet.Options.RecreateSubDirs);
                DebugLog.AddToLog("Done collecting files on remote server...", Simple.FileFunctions.DiagLevel.Moderate);
            }

            if (Options.UseStopFiles)
            {
                // Starts true so the listing runs at least once; the loop polls every 5 seconds
                // while an entry with the stop file's exact name is in the destination.
                bool stopFileFound = true;
                while (stopFileFound)
                {
                    try{
                        Dictionary<string, CFtpItem> stopFileCheckList = browser.GetFileItems(item.Destination, false);
                        stopFileFound = false;  //end loop if stop file not found
                        foreach (var remoteEntry in stopFileCheckList)
                        {
                            if (remoteEntry.Value.Name == RegSettings.Instance.StopFileName)
                            {
                                stopFileFound = true;   //continue if stop file found in remote
                                break;
                            }
                        }
                        if (stopFileFound)
                        {
                            Thread.Sleep(5000);
                            DebugLog.AddToLog("Stop file exists in remote directory " + item.Destination + "...waiting", Simple.FileFunctions.DiagLevel.Moderate);
                        }
                    } catch
                    {
                        // Any listing error ends the wait instead of retrying, and the code goes
                        // on to upload its own stop file.
                        stopFileFound = false;
                    }
                }
                // A one-space file is written to the temp folder under the stop file name so there
                // is something to upload; the local copy is deleted whether or not the upload
                // succeeds.
                string stopFile = Path.Combine(Path.GetTempPath(), RegSettings.Instance.StopFileName);
                try
                {
                    File.WriteAllText(stopFile, " ");

                    DebugLog.AddToLog("Creating and uploading stopfile to " + item.Destination, Simple.FileFunctions.DiagLevel.Moderate);
                    // An upload error here propagates out of ProcessTransfer before any data file
                    // is sent.
                    browser.UploadFile(stopFile, item.Destination, worker);
                }
                finally
                {
                    // A failed delete of the temporary file is ignored, so it cannot replace the
                    // upload's own outcome.
                    try
                    {
                        File.Delete(stopFile);
                    }
                    catch
                    {
                    }
                }
            }
            #region -with recreating subdirs
            // Subdirectory path: each local file is matched against the remote listing, then
            // remote files left unmatched are removed or downloaded.
            if (item.FileSet.Options.RecreateSubDirs)
            {
                List<CFileSet.CFileInfo> fileInfos = item.FileSet.FileInfos;
                try
                {

                    for (int j = 0; j < fileInfos.Count; j++)
                    {
                        DebugLog.AddToLog("Processing file: " + fileInfos[j].FullPath, Simple.FileFunctions.DiagLevel.Moderate);
                        string destinationPath = item.Destination;

                        // The lookup key is Destination followed by the file's FullPathSuffix with
                        // backslashes turned into slashes; it has to match the key format
                        // GetFileItems produces.
                        destinationPath = destinationPath + fileInfos[j].FullPathSuffix.Replace("\\", "/");

                        // verify we are not creating a directory (only create non-empty files)
                        if (!Directory.Exists(fileInfos[j].FullPath))
                        {
                            try
                            {
                                // Throws KeyNotFoundException when no remote file has this path;
                                // the catch below swallows only that case, so such a file falls
                                // through to the upload.
                                CFtpItem remoteItem = targetDirectoryList[destinationPath];
                                // Marks the remote file as having a local counterpart, so the
                                // cleanup loop after this one neither removes nor downloads it.
                                remoteItem.Processed = true;

                                // file sizes are different
                                if (remoteItem.Size != fileInfos[j].FileSize)
                                {
                                    // Sizes differ and the remote copy is at least as new:
                                    // DownloadNewer wins over OverwriteOldRemote, and with neither
                                    // set the file is uploaded. A remote copy older than the local
                                    // file is uploaded over.
                                    if (remoteItem.Date >= fileInfos[j].ModifiedDate)
                                    {
                                        // Other file is newer, we may want to down load both files and rename one of the files.
                                        if (m_Options.DownloadNewer)
                                        {
                                            // Both branches download the remote copy over the
                                            // local file from the same remote path, Destination
                                            // plus FullPathSuffix; they differ only in how the log
                                            // text is built.
                                            if (fileInfos[j].PathSuffix.Length == 0)
                                            {
                                                browser.DownloadFile(fileInfos[j].FullPath, item.Destination + fileInfos[j].FullPathSuffix.Replace("\\", "/"), worker);
                                                if (doEvents)
                                                {
                                                    base.RaiseFileDownloaded(this, new UploadedFileEventArgs(fileInfos[j].FullPath));
                                                }
                                                DebugLog.AddToLog("Downloading file because it's newer:" + item.Destination + fileInfos[j].FullPathSuffix.Replace("\\", "/"), Simple.FileFunctions.DiagLevel.Moderate);
                                            }
                                            else
                                            {
                                                string serverPath = item.Destination;
                                                serverPath = serverPath + fileInfos[j].FullPathSuffix.Replace("\\", "/");
                                                browser.DownloadFile(fileInfos[j].FullPath, serverPath, worker);
                                                if (doEvents)
                                                {
                                                    base.RaiseFileDownloaded(this, new UploadedFileEventArgs(fileInfos[j].FullPath));
                                                }
                                                DebugLog.AddToLog("Downloading file because it's newer:" + serverPath, Simple.FileFunctions.DiagLevel.Moderate);
                                            }
                                            // The downloaded file counts as transferred, and its
                                            // upload is skipped.
                                            fileInfos[j].Transferred = true;
                                            continue;
                                        }
                                        // Other file is newer, we may want to skip it.
                                        else if (Options.OverwriteOldRemote)
                                        {
                                            if (doEvents)
                                            {
                                                base.RaiseFileNotUploaded(this, new UploadedFileEventArgs(fileInfos[j].FullPath));
                                            }
                                            DebugLog.AddToLog("File not uploaded because remote file is newer:" + fileInfos[j].FullPath, Simple.FileFunctions.DiagLevel.Moderate);
                                            continue;
                                        }
                                    }
                                }
                                else
                                {
                                    // Equal sizes are taken as the same file whatever the dates,
                                    // so the file is skipped and reported as not uploaded.
                                    if (doEvents)
                                    {
                                        base.RaiseFileNotUploaded(this, new UploadedFileEventArgs(fileInfos[j].FullPath));
                                    }
                                    DebugLog.AddToLog("File not uploaded because remote file is newer: " + fileInfos[j].FullPath, Simple.FileFunctions.DiagLevel.Moderate);
                                    continue;
                                }
                            }
                            catch (Exception e)
                            {
                                // Any error other than a missing key, such as a failed download,
                                // leaves the loop and ends the whole run; the remaining files are
                                // not processed, the stop file is not removed, and the finally
                                // still closes the connection.
                                if (!(e is KeyNotFoundException))
                                {
                                    throw (e);
                                }
                            }

                            try
                            {
                                // A file with no PathSuffix goes straight into Destination;
                                // otherwise its suffix, with slashes, is appended to give the
                                // target folder.
                                if (fileInfos[j].PathSuffix.Length == 0)
                                {
                                    browser.UploadFile(fileInfos[j].FullPath, item.Destination, worker);
                                    DebugLog.AddToLog(fileInfos[j].FullPath + " uploaded to " + item.Destination, Simple.FileFunctions.DiagLevel.Moderate);
                                }
                                else
                                {
                                    string serverPath = item.Destination;
                                    // With a root destination the suffix alone is used instead of
                                    // being appended to "/".
                                    if (serverPath == "/")
                                    {
                                        serverPath = fileInfos[j].PathSuffix.Replace("\\", "/");
                                    }
                                    else
                                    {
                                        serverPath = serverPath + fileInfos[j].PathSuffix.Replace("\\", "/");
                                    }
                                    browser.UploadFile(fileInfos[j].FullPath, serverPath, worker);

                                    DebugLog.AddToLog(fileInfos[j].FullPath + " uploaded to " + serverPath, Simple.FileFunctions.DiagLevel.Moderate);
                                }

                                if (doEvents)
                                {
                                    base.RaiseFileUploaded(this, new UploadedFileEventArgs(fileInfos[j].FullPath));
                                }
                           
                                fileInfos[j].Transferred = true;
                            }

                            catch (Exception e)
                            {
                                // An upload failure affects only this file: it is flagged,
                                // reported and logged, and the loop moves on.
                                fileInfos[j].Transferred = false;
                                if (doEvents)
                                {
                                    base.RaiseTransferError(this, new TransferErrorFileEventArgs(fileInfos[j].FullPath, e));
                                }
                                DebugLog.AddToLog("Error transfering " + fileInfos[j].FullPath + ": " + e.Message, Simple.FileFunctions.DiagLevel.Low);
                            }
                        }
                    }
                    // Cleanup pass over the remote listing; entries still unprocessed had no local
                    // file at the same path. When the listing was skipped, this loop has nothing
                    // to visit.
                    foreach (KeyValuePair<string, CFtpItem> valuepair in targetDirectoryList)
                    {
                        CFtpItem remoteItem = valuepair.Value;
                        if (!remoteItem.Processed)
                        {
                            // RemoveRemote takes precedence, so a removed file is never also
                            // downloaded.
                            if (m_Options.RemoveRemote)
                            {
                                browser.RemoveFile(remoteItem.AbsolutePath + "/" + remoteItem.Name);
                                if (doEvents)
                                {
                                    base.RaiseRemoteFileRemoved(this, new UploadedFileEventArgs(remoteItem.AbsolutePath + "/" + remoteItem.Name));
                                }
                                DebugLog.AddToLog("Remote file " + remoteItem.AbsolutePath + "/" + remoteItem.Name + " removed.", Simple.FileFunctions.DiagLevel.Moderate);
                                continue;
                            }
                            // Should we download this extra remote file?
                            if (m_Options.DownloadRemote)
                            {
                                string sLocalPath = string.Empty;

                                try
                                {
                                    // The local root is the first file's PathPrefix; with no files
                                    // the index throws and the file set's base directory is used
                                    // instead.
                                    sLocalPath = fileInfos[0].PathPrefix;
                                }
                                catch
                                {
                                    sLocalPath = item.FileSet.GetBaseDirectory;
                                }
                                try
                                {
                                    // The path is built in steps so the separator is added only
                                    // when there is a subfolder.
                                    string sDownloadPath = sLocalPath + @"\";
                                    // Example: local root C:\out, Destination /up, remote folder
                                    // /up/sub and name a.txt give C:\out\sub\a.txt, while a file
                                    // directly in /up gives C:\out\a.txt.
                                    sDownloadPath += remoteItem.AbsolutePath.Replace(item.Destination, "").Replace(@"/", @"\");
                                    sDownloadPath = sDownloadPath.Replace(@"\\", @"\");
                                    if (sDownloadPath != sLocalPath+ @"\")  
                                    {
                                        sDownloadPath += @"\";
                                    }
                                    sDownloadPath += remoteItem.Name;

                                    // A remote folder or name that resolves above the local root,
                                    // for example through .. segments, is logged and skipped
                                    // instead of being written.
                                    if (!IsInsideDirectory(sLocalPath, sDownloadPath))
                                    {
                                        DebugLog.AddToLog("Remote file " + remoteItem.AbsolutePath + "/" + remoteItem.Name + " was not downloaded because its local path lies outside " + sLocalPath + ".", Simple.FileFunctions.DiagLevel.Low);
                                        continue;
                                    }

                                    browser.DownloadFile(sDownloadPath, remoteItem.AbsolutePath + "/" + remoteItem.Name, worker);
                                    DebugLog.AddToLog("Remote file " + remoteItem.AbsolutePath + "/" + remoteItem.Name + " was downloaded.", Simple.FileFunctions.DiagLevel.Moderate);
                                    if (doEvents)
                                    {
                                        base.RaiseFileDownloaded(this, new UploadedFileEventArgs(sDownloadPath));
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failed download is reported and logged, and the loop goes
                                    // on with the next remote file.
                                    if (doEvents)
                                    {
                                        base.RaiseTransferError(this, new TransferErrorFileEventArgs(remoteItem.AbsolutePath + "/" + remoteItem.Name, e));
                                    }
                                    DebugLog.AddToLog("Error downloading " + remoteItem.AbsolutePath + "/" + remoteItem.Name + ": " + e.Message, Simple.FileFunctions.DiagLevel.Low);
                                }

                                // Remote files with neither RemoveRemote nor DownloadRemote set
                                // are left untouched.
                                continue;
                            }
                        }
                    }
                    RemoveStopFile(browser, item);

                }
                finally
                {
                    // Runs after normal completion and also when an error escapes the loop.
                    browser.CloseConnection();
                }
            }
            #endregion with recreating subdirs

            else  // all files go to single destination directory
            {
                // Flat path: every file name goes to Destination with no remote comparison, so the
                // size, date, remove and download options have no effect here.
                List<string> Files = item.FileSet.FileNames;
                try
                {
                    for (int j = 0; j < Files.Count; j++)
                    {
                        try
                        {
                            browser.UploadFile(Files[j], item.Destination, worker);

                            if (doEvents)
                            {
                                base.RaiseFileUploaded(this, new UploadedFileEventArgs(Files[j]));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Application and FTP library errors stop the whole run and leave the
                            // remaining files unsent; any other error is reported for this file
                            // only, and the loop continues.
                            if (ex is ApplicationException || ex is FtpLib.FtpException)
                            {
                                throw ex;
                            }
                            if (doEvents)
                            {
                                // Here a failure is signalled through the FileUploaded event with
                                // the exception attached, not through RaiseTransferError as in the
                                // subdirectory path.
                                base.RaiseFileUploaded(this, new UploadedFileEventArgs(Files[j], ex));
                            }
                        }
                    }
                    RemoveStopFile(browser, item);
                }
                finally
                {
                    browser.CloseConnection();
                }
            }

            DebugLog.AddToLog("Finished processing FTP Transfer", Simple.FileFunctions.DiagLevel.Normal);
        }

        /// <summary>
        /// Removing the stop file signals other senders that the destination is free. Both modes
        /// call this only when their loop finished without an exception.
        /// </summary>
        private void RemoveStopFile(CFtpBrowser browser, CTransferItem item)
        {
            if (Options.UseStopFiles)
            {
                browser.RemoveFile(item.Destination + "/" + RegSettings.Instance.StopFileName);
                DebugLog.AddToLog("Removed remote stopfile: " + item.Destination + "/" + RegSettings.Instance.StopFileName, Simple.FileFunctions.DiagLevel.Moderate);
            }
        }

        private static bool IsInsideDirectory(string baseDirectory, string path)
        {
            // A trailing separator is added so that "C:\data" does not count as containing
            // "C:\data2\x". The compare ignores case, as Windows paths do. GetFullPath gives the
            // system's separator, so the check adds that one.
            string baseFull = Path.GetFullPath(baseDirectory + @"\");
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves .. segments first, so C:\out\..\x becomes C:\x and fails the
            // prefix test against C:\out\.
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        private void SetTransferred(List<CFileSet> fileSets, string fileName)
        {
     
        }
        #endregion
        #region IScheduler Members

        public override SimpleSend.Forms.IComponentForm GetForm()
        {
            return CComponentFormHelper.GetForm<FTPTransferForm>(this);
        }

        public override IOptionsControl GetOptionsControl()
        {
            return CComponentFormHelper.GetOptionsControl<FtpTransferOptionsControl>(this);

        }

        /// <summary>
        /// Returns the live options instance, so changes made through it are what the next
        /// ProcessTransfer reads.
        /// </summary>
        public override COptionsObject GetOptionsObject()
        {
            return m_Options;
        }
        #endregion
    }
}
