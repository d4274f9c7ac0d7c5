// Replacement for the FtpLib FTP client (not available), written from its callers
// (CFtpBrowser in 001 and 002); the protocol work is handed on to the FluentFTP package.
using System;
using System.IO;
using System.Linq;
using FluentFTP;
using FluentFTP.Exceptions;

namespace FtpLib
{
    public enum LogSide { Client, Server }

    public class LogEntryEventArgs : EventArgs
    {
        public LogEntryEventArgs(LogSide side, string sText) { LogSide = side; Text = sText; }
        public LogSide LogSide { get; private set; }
        public string Text { get; private set; }
    }

    public class ProgressChangedEventArgs : EventArgs
    {
        public ProgressChangedEventArgs(string sFileName, long lFileSize, long lBytesSent, double dPercentDone)
        {
            FileName = sFileName; FileSize = lFileSize; BytesSent = lBytesSent; PercentDone = dPercentDone;
        }
        public string FileName { get; private set; }
        public long FileSize { get; private set; }
        public long BytesSent { get; private set; }
        public double PercentDone { get; private set; }
    }

    /// <summary>
    /// An FTP reply that refused a command: ErrorCode is the reply code (550 for a missing folder).
    /// </summary>
    public class FtpException : Exception
    {
        public FtpException(int iErrorCode, string sCommand, string sMessage) : base(sMessage)
        {
            ErrorCode = iErrorCode; Command = sCommand;
        }
        public int ErrorCode { get; private set; }
        public string Command { get; private set; }
    }

    /// <summary>
    /// One FTP session that logs in on first use. FTPTranfserMode: 0 auto, 1 ASCII, 2 binary.
    /// </summary>
    public class FTPFactory
    {
        private FtpClient m_client;
        private string m_sCurrentDirectory = "/";

        public event EventHandler<LogEntryEventArgs> LogEntry;
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public string RemoteHost { get; set; }
        public int RemotePort { get; set; } = 21;
        public string RemoteUser { get; set; }
        public string RemotePassword { get; set; }
        public bool UsePassive { get; set; } = true;
        public bool EnableSsl { get; set; }
        public int FTPTranfserMode { get; set; }

        public void login()
        {
            CloseConnection();
            m_client = new FtpClient(RemoteHost, RemoteUser, RemotePassword, RemotePort);
            m_client.Config.DataConnectionType = UsePassive ? FtpDataConnectionType.AutoPassive : FtpDataConnectionType.AutoActive;
            m_client.Config.EncryptionMode = EnableSsl ? FtpEncryptionMode.Explicit : FtpEncryptionMode.None;
            m_client.Config.UploadDataType = m_client.Config.DownloadDataType = FTPTranfserMode == 1 ? FtpDataType.ASCII : FtpDataType.Binary;
            m_client.LegacyLogger = Log;
            Run("USER", () => m_client.Connect());
            if (m_sCurrentDirectory != "/")
                Run("CWD", () => m_client.SetWorkingDirectory(m_sCurrentDirectory));
        }

        /// <summary>
        /// Changes the folder; GetCurrentDirectory then gives the path exactly as it was passed.
        /// </summary>
        public void chdir(string sPath)
        {
            Run("CWD", () => Client.SetWorkingDirectory(sPath));
            m_sCurrentDirectory = sPath;
        }

        public string GetCurrentDirectory()
        {
            return m_sCurrentDirectory;
        }

        public void mkdir(string sName)
        {
            Run("MKD", () => Client.CreateDirectory(sName));
        }

        /// <summary>
        /// The raw LIST lines of the current folder.
        /// </summary>
        public string[] getFileListDetailed()
        {
            string[] lines = null;
            Run("LIST", () => lines = Client.GetListing(m_sCurrentDirectory, FtpListOption.ForceList).Select(item => item.Input).ToArray());
            return lines;
        }

        /// <summary>
        /// Uploads a local file into the current folder, under its own name.
        /// </summary>
        public void upload(string sFileName)
        {
            string sRemote = m_sCurrentDirectory.TrimEnd('/') + "/" + Path.GetFileName(sFileName);
            long lSize = new FileInfo(sFileName).Length;
            Run("STOR", () => Client.UploadFile(sFileName, sRemote, FtpRemoteExists.Overwrite, false, FtpVerify.None,
                progress => OnProgress(sFileName, lSize, progress)));
        }

        public void download(string sRemoteFileName, string sLocalFileName)
        {
            Run("RETR", () =>
            {
                long lSize = Client.GetFileSize(sRemoteFileName);
                Client.DownloadFile(sLocalFileName, sRemoteFileName, FtpLocalExists.Overwrite, FtpVerify.None,
                    progress => OnProgress(sRemoteFileName, lSize, progress));
            });
        }

        public void deleteRemoteFile(string sRemoteFileName)
        {
            Run("DELE", () => Client.DeleteFile(sRemoteFileName));
        }

        public void close()
        {
            if (m_client != null && m_client.IsConnected)
                m_client.Disconnect();
        }

        public void CloseConnection()
        {
            if (m_client != null)
                m_client.Dispose();
            m_client = null;
        }

        private FtpClient Client
        {
            get
            {
                if (m_client == null || !m_client.IsConnected)
                    login();
                return m_client;
            }
        }

        /// <summary>
        /// Runs one command, turning a refusing reply into an FtpException with its code.
        /// </summary>
        private static void Run(string sCommand, Action action)
        {
            try
            {
                action();
            }
            catch (FtpCommandException ex)
            {
                int iCode;
                int.TryParse(ex.CompletionCode, out iCode);
                throw new FtpException(iCode, sCommand, ex.Message);
            }
        }

        private void OnProgress(string sFileName, long lSize, FtpProgress progress)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(sFileName, lSize, progress.TransferredBytes, progress.Progress));
        }

        private void Log(FtpTraceLevel level, string sMessage)
        {
            if (LogEntry == null)
                return;
            if (sMessage.StartsWith("Command:"))
                LogEntry(this, new LogEntryEventArgs(LogSide.Client, sMessage.Substring(8).Trim()));
            else if (sMessage.StartsWith("Response:"))
                LogEntry(this, new LogEntryEventArgs(LogSide.Server, sMessage.Substring(9).Trim()));
        }
    }
}
