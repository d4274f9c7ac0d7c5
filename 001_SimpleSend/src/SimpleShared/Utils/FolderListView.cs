/*
 * A details-mode list view that shows the subfolders of a remote FTP directory and loads each
 * listing on a background thread. InitializeView sets the folder icon and lists the browser's
 * current directory. Activating an item lists that item's path, and a ".." entry leads to the
 * parent. The worker touches the control only through Invoke-marshalled helpers. It finishes by
 * raising PopulateViewCompleted on the UI thread with the error, the cancellation flag and the
 * path. Browser must be set before InitializeView, because the worker calls it directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SimpleSend.Utils.Network;
using SimpleShared.Utils.Shell;

namespace SimpleShared.Utils
{
    public class FolderListView : ListView
    {
        #region Delegates
        private delegate void ClearItemsDelegate();
        private delegate void AddItemDelegate(ListViewItem item);
        private delegate void OnPopulateViewCompletedDelegate(PopulateViewCompletedEventArgs e);
        #endregion

        #region Events
        public event EventHandler<PopulateViewCompletedEventArgs> PopulateViewCompleted;
        #endregion
        #region Members and Properties
        /// <summary>
        /// The worker thread for the current listing; IsBusy, CancelPopulate and ItemActivate all
        /// check whether it is alive.
        /// </summary>
        private Thread m_populateThread = null;
        private CFtpBrowser m_browser = null;
        private ColumnHeader m_clDirectory;

        /// <summary>
        /// Set by the worker thread to the path it actually listed, after normalization.
        /// </summary>
        private string m_absolutePath = string.Empty;


        public CFtpBrowser Browser
        {
            get { return m_browser; }
            set { m_browser = value; }
        }

        public string AbsolutePath
        {
            get { return m_absolutePath; }
            set { m_absolutePath = value; }
        }


        public bool IsBusy
        {
            get { return (m_populateThread != null && m_populateThread.IsAlive); }
        }
        #endregion

        public FolderListView()
        {
            // This call is required by the Windows Forms Designer.
            InitializeComponent();
            // Double buffering reduces flicker while items are added one at a time from the
            // worker.
            this.DoubleBuffered = true;
        }

        #region Methods
        public void InitializeView()
        {
            // Image index 0 is the directory icon, and every item added in PopulateView uses it.
            SmallImageList = new ImageList();
            SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
            SmallImageList.ImageSize = new Size(16, 16);
            SmallImageList.TransparentColor = Color.Transparent;
            SmallImageList.Images.Add(ShellIcons.GetDirectoryIcon());
            // An empty path makes the worker ask the browser for its current directory.
            DoPopulateView(string.Empty);
        }

        public void CancelPopulate()
        {
            try
            {
                // Aborting raises ThreadAbortException in the worker, which PopulateView reports
                // as Cancelled. Exceptions thrown here are only logged as warnings.
                if (m_populateThread != null && m_populateThread.IsAlive) m_populateThread.Abort();
            }
            catch (Exception ex)
            {
                Simple.FileFunctions.Diag.Warn(ex.Message);
            }
        }

        protected void OnPopulateViewCompleted(PopulateViewCompletedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the worker until the handlers have run on the UI thread.
                this.Invoke(new OnPopulateViewCompletedDelegate(OnPopulateViewCompleted), new object[] { e });
            }
            else
            {
                if (PopulateViewCompleted != null) PopulateViewCompleted(this, e);
            }
        }

        private void DoPopulateView(string absolutePath)
        {
            // start the thread
            m_populateThread = new Thread(PopulateView);
            m_populateThread.Start(absolutePath);
        }

        private void PopulateView(object parameter)
        {
            Exception _error = null;
            bool _cancelled = false;

            try
            {
                m_absolutePath = parameter.ToString();
                if (string.IsNullOrEmpty(m_absolutePath)) m_absolutePath = m_browser.GetCurrentDirectory();
                // A leading "//" is cut to "/". For example, "//pub/files" becomes "/pub/files".
                if (m_absolutePath.StartsWith("//")) m_absolutePath = m_absolutePath.Remove(0, 1);
                List<CFtpItem> lItems = m_browser.GetDirItems(m_absolutePath);
                // The list is cleared only after GetDirItems succeeds, so a failed listing leaves
                // the previous entries visible.
                ClearItems();

                // The root has no parent, so it gets no ".." entry.
                if (m_absolutePath != "/")
                {
                    // determine the ".."-folder
                    string parentFritzPath;
                    // For example, "/pub/files" gives pos 4 and parent "/pub". "/pub" gives pos 0
                    // and parent "/".
                    int pos = m_absolutePath.LastIndexOf('/');
                    if (pos > 0)
                        parentFritzPath = m_absolutePath.Substring(0, pos);
                    else
                        parentFritzPath = "/";

                    // create the ".."-metanode
                    CFtpItem folderpath = new CFtpItem(new Uri(CBaseBrowser.GetHostString(m_browser.Uri) + parentFritzPath), "..", EFtpItemType.Folder);
                    // The ".." entry goes first, so it shows at the top. Its Uri is the host plus
                    // the parent path, so activating it lists the parent through
                    // UriItem.AbsolutePath.
                    lItems.Insert(0, folderpath);
                }

                for (int i=0; i< lItems.Count;i++)
                {
                    // Only folders are shown, and file entries are dropped.
                    if(lItems[i].Type == EFtpItemType.Folder)
                    {
                        ListViewItem _item = new ListViewItem(lItems[i].Name, 0);
                        _item.Tag = lItems[i];
                        // Each item is marshalled to the UI thread by its own Invoke call.
                        AddItem(_item);
                    }
                }
                
            }
            catch (ThreadAbortException)
            {
                _cancelled = true;
            }
            catch (Exception ex)
            {
                _error = ex;
            }
            finally
            {
                // A view closed meanwhile has no window left to report to, and the report is
                // dropped.
                try
                {
                    OnPopulateViewCompleted(new PopulateViewCompletedEventArgs(_error, _cancelled, m_absolutePath));
                }
                catch (Exception) when (IsDisposed || Disposing)
                {
                }
            }
        }

        /// <summary>
        /// ClearItems
        /// </summary>
        private void ClearItems()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ClearItemsDelegate(ClearItems));
            }
            else
            {
                Items.Clear();
            }
        }

        private void AddItem(ListViewItem item)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AddItemDelegate(AddItem), new object[] { item });
            }
            else
            {
                Items.Add(item);
            }
        }

        #endregion


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_clDirectory = new ColumnHeader();
            this.SuspendLayout();
            // 
            // m_clDirectory
            // 
            m_clDirectory.Text = "Directory";
            m_clDirectory.Width = 210;
            // 
            // FolderListView
            // 
            Columns.AddRange(new ColumnHeader[] { m_clDirectory });
            View = View.Details;
            ItemActivate += new EventHandler(FolderListView_ItemActivate);
            this.ResumeLayout(false);

        }
        #endregion

        private void FolderListView_ItemActivate(object sender, EventArgs e)
        {
            // Activations while a listing is still loading are ignored.
            if (m_populateThread.IsAlive) return;
            if (this.SelectedItems.Count > 0)
            {
                CFtpItem item;
                item = (CFtpItem)this.SelectedItems[0].Tag;
                // Uses the item's Uri path, which for ".." is the parent path built in
                // PopulateView.
                DoPopulateView(item.UriItem.AbsolutePath);
            }
        }
    }

    /// <summary>
    /// Carries the outcome of one listing. Error is set on failure, Cancelled is set on abort, and
    /// AbsolutePath holds the path attempted, normalized if the worker got that far.
    /// </summary>
    public class PopulateViewCompletedEventArgs : EventArgs
    {

        #region constructors
        public PopulateViewCompletedEventArgs(Exception error, bool cancelled, string absolutePath)
        {
            _error = error;
            _cancelled = cancelled;
            _absolutePath = absolutePath;
        }
        #endregion

        #region properties
        public Exception Error
        {
            get { return _error; }
        }

        public bool Cancelled
        {
            get { return _cancelled; }
        }

        public string AbsolutePath
        {
            get { return _absolutePath; }
        }
        #endregion

        #region members
        private Exception _error;
        private bool _cancelled;
        private string _absolutePath;
        #endregion
    }
}
