/*
 * Holds the reconnect and reconcile settings that an FTP transfer reads on each run, and each
 * setter calls MarkDirty only when the value actually changes, so assigning the current value
 * again leaves the object unmarked.
 */
using SimpleSend.Utils.Network;

namespace SimpleSend.BLL
{
    public class CFtpTransferOptions : COptionsObject
    {
        #region Private members

        /// <summary>
        /// Automatic is the only type that turns on the browser's retry flag.
        /// </summary>
        private CFtpBrowser.EFTPReconnectType m_ReconectType = CFtpBrowser.EFTPReconnectType.Automatic;
        /// <summary>
        /// Copied to the browser's ReconnectNumber at the start of each transfer.
        /// </summary>
        private int m_iAttemptsNumber = 5;
        /// <summary>
        /// In seconds; the transfer multiplies it by 1000 before handing it to the browser.
        /// </summary>
        private int m_iSleepPeriod = 5;
        /// <summary>
        /// The four reconcile flags default to off. With all four off, the remote tree is not
        /// listed and files are uploaded without any size or date comparison.
        /// </summary>
        private bool m_bOverwriteOldRemote = false;
        private bool m_bRemoveRemote = false;
        private bool m_bDownloadRemote = false;
        private bool m_bDownloadNewer = false;
        /// <summary>
        /// When on, each run waits until the destination holds no stop file, then places its own
        /// there before sending.
        /// </summary>
        private bool m_bUseStopFiles = false;
        #endregion

        #region Public properties

        public CFtpBrowser.EFTPReconnectType ReconectType
        {
            get
            {
                return m_ReconectType;
            }
            set
            {
                // The value is compared first so that assigning the current value does not mark
                // the options dirty.
                if (m_ReconectType != value)
                {
                    m_ReconectType = value;
                    MarkDirty();
                }
            }
        }
        public int AttemptsNumber
        {
            get
            {
                return m_iAttemptsNumber;
            }
            set
            {
                if (m_iAttemptsNumber != value)
                {
                    m_iAttemptsNumber = value;
                    MarkDirty();
                }
            }
        }
        public int SleepPeriod
        {
            get
            {
                return m_iSleepPeriod;
            }
            set
            {
                if (m_iSleepPeriod != value)
                {
                    m_iSleepPeriod = value;
                    MarkDirty();
                }
            }
        }
        public bool OverwriteOldRemote
        {
            get
            {
                return m_bOverwriteOldRemote;
            }
            set
            {
                if (m_bOverwriteOldRemote != value)
                {
                    m_bOverwriteOldRemote = value;
                    MarkDirty();
                }
            }
        }
        public bool RemoveRemote
        {
            get
            {
                return m_bRemoveRemote;
            }
            set
            {
                if (m_bRemoveRemote != value)
                {
                    m_bRemoveRemote = value;
                    MarkDirty();
                }
            }
        }
        public bool DownloadRemote
        {
            get
            {
                return m_bDownloadRemote;
            }
            set
            {
                if (m_bDownloadRemote != value)
                {
                    m_bDownloadRemote = value;
                    MarkDirty();
                }
            }
        }
        public bool DownloadNewer
        {
            get
            {
                return m_bDownloadNewer;
            }
            set
            {
                if (m_bDownloadNewer != value)
                {
                    m_bDownloadNewer = value;
                    MarkDirty();
                }
            }
        }
        public bool UseStopFiles
        {
            get
            {
                return m_bUseStopFiles;
            }
            set
            {
                if (m_bUseStopFiles != value)
                {
                    m_bUseStopFiles = value;
                    MarkDirty();
                }
            }
        }
        #endregion
    }
}
