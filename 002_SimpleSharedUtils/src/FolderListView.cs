/*
 * Shows the subfolders of a remote FTP directory in a details-view list, and activating a row
 * opens that folder. Each listing runs on a new background thread. The thread gets folder items
 * from the CFtpBrowser, then clears and refills the rows through Invoke, so the control is only
 * touched on the UI thread. When the worker ends by success, error or abort, PopulateViewCompleted
 * is raised on the UI thread with the outcome and path. Browser must be set before InitializeView
 * starts the first listing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using SimpleShared.Utils.Network;
using SimpleShared.Utils.Shell;

namespace SimpleShared.Utils
{
	using AddItemDelegate = Action<ListViewItem>;
	using ClearItemsDelegate = Action;
	using OnPopulateViewCompletedDelegate = Action<PopulateViewCompletedEventArgs>;

	public class FolderListView : ListView
	{
		/// <summary>
		/// Worker of the latest listing, replaced by each DoPopulateView call; null until
		/// InitializeView runs.
		/// </summary>
		private Thread m_populateThread;

		private CFtpBrowser m_browser;

		private ColumnHeader m_clDirectory;

		/// <summary>
		/// Written by the worker thread as it resolves the path, so it holds the directory last
		/// requested even when listing it failed.
		/// </summary>
		private string m_absolutePath;


		public event EventHandler<PopulateViewCompletedEventArgs> PopulateViewCompleted;

		public FolderListView ()
			: base()
		{
			InitializeComponent();

			base.DoubleBuffered = true;
		}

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
			get { return m_populateThread != null && m_populateThread.IsAlive; }
		}

		public void InitializeView ()
		{
			SmallImageList = new ImageList();
			SmallImageList.ColorDepth = ColorDepth.Depth32Bit;
			SmallImageList.ImageSize = new Size(16, 16);
			SmallImageList.TransparentColor = Color.Transparent;
			SmallImageList.Images.Add(ShellIcons.GetDirectoryIcon());

			// An empty path makes the worker list the browser's current directory.
			DoPopulateView(string.Empty);
		}

		public void CancelPopulate ()
		{
			try
			{
				if (m_populateThread != null && m_populateThread.IsAlive)
				{
					// The worker catches the resulting ThreadAbortException and reports the run as
					// cancelled; errors from Abort itself are ignored.
					m_populateThread.Abort();
				}
			}
			catch (Exception)
			{
			}
		}

		protected void OnPopulateViewCompleted (PopulateViewCompletedEventArgs e)
		{
			if (this.InvokeRequired)
			{
				OnPopulateViewCompletedDelegate dlg = OnPopulateViewCompleted;

				// Invoke blocks the worker until the UI thread has raised the event.
				this.Invoke(dlg, e);

				return;
			}

			EventHandler<PopulateViewCompletedEventArgs> completed = PopulateViewCompleted;

			if (completed != null)
			{
				completed(this, e);
			}
		}

		private void DoPopulateView (string absolutePath)
		{
			m_populateThread = new Thread(PopulateView);

			m_populateThread.Start(absolutePath);
		}

		private void PopulateView (object parameter)
		{
			Exception error = null;

			bool cancelled = false;

			try
			{
				m_absolutePath = parameter.ToString();

				if(string.IsNullOrEmpty(m_absolutePath))
				{
					m_absolutePath = m_browser.GetCurrentDirectory();
				}

				// Items listed under "/" get URIs whose path starts with "//" (host + "/" + "/" +
				// name), so one slash is removed, e.g. "//docs" becomes "/docs".
				if (m_absolutePath.StartsWith("//"))
				{
					m_absolutePath = m_absolutePath.Remove(0, 1);
				}

				// Listing comes before ClearItems, so if it throws, the previous rows stay on
				// screen.
				List<CFtpItem> folders = m_browser.GetDirItems(m_absolutePath);

				ClearItems();

				if (m_absolutePath != "/")
				{
					string sPath;
					// Parent path: "/a/b" has its last slash at 2 and gives "/a"; "/a" has it at 0
					// and gives "/".
					Int32 lastIndex = m_absolutePath.LastIndexOf('/');
					if (lastIndex > 0)
					{
						sPath = m_absolutePath.Substring(0, lastIndex);
					}
					else
					{
						sPath = "/";
					}

					Uri uriUp = new Uri(CBaseBrowser.GetHostString(m_browser.Uri) + sPath);
					// The ".." row is typed Folder so the loop below keeps it, and activating it
					// navigates to the parent.
					CFtpItem itemUp = new CFtpItem(uriUp, "..", EFtpItemType.Folder);

					folders.Insert(0, itemUp);
				}

				for (Int32 i = 0; i < folders.Count; i++)
				{
					if (folders[i].Type == EFtpItemType.Folder)
					{
						ListViewItem item = new ListViewItem(folders[i].Name, 0);
						item.Tag = folders[i];

						AddItem(item);
					}

				}
			}
			catch (ThreadAbortException)
			{
				cancelled = true;
			}
			catch (Exception ex)
			{
				error = ex;
			}
			finally
			{
				// Always raised, including after an error or abort. The path may already be the
				// new one even when listing failed. A view closed meanwhile has no window left to
				// report to, and the report is dropped.
				try
				{
					OnPopulateViewCompleted(new PopulateViewCompletedEventArgs(error, cancelled, m_absolutePath));
				}
				catch (Exception) when (IsDisposed || Disposing)
				{
				}
			}
		}

		private void ClearItems ()
		{
			if (this.InvokeRequired)
			{
				ClearItemsDelegate dlg = ClearItems;

				this.Invoke(dlg);

				return;
			}

			this.Items.Clear();
		}

		private void AddItem (ListViewItem item)
		{
			if (this.InvokeRequired)
			{
				AddItemDelegate dlg = AddItem;

				this.Invoke(dlg, item);

				return;
			}

			this.Items.Add(item);
		}

		private void InitializeComponent ()
		{
			this.m_clDirectory = new System.Windows.Forms.ColumnHeader();

			this.SuspendLayout();

			this.m_clDirectory.Text = "Directory";
			this.m_clDirectory.Width = 210;

			this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.m_clDirectory });

			this.View = View.Details;

			this.ItemActivate += new EventHandler(FolderListView_ItemActivate);

			this.ResumeLayout(false);
		}

		private void FolderListView_ItemActivate (object sender, EventArgs e)
		{
			// Activation is ignored while a listing runs, so this handler never starts a second
			// worker over a running one.
			if (m_populateThread.IsAlive)
			{
				return;
			}

			if (this.SelectedItems.Count > 0)
			{
				// The URI path is still escaped (for example %20); GetDirItems unescapes it before
				// changing directory.
				DoPopulateView(((CFtpItem) this.SelectedItems[0].Tag).UriItem.AbsolutePath);
			}
		}
	}

	/// <summary>
	/// Outcome of one listing run. Error is null unless an exception other than an abort ended it,
	/// Cancelled is set after an abort, and AbsolutePath is the path resolved by then.
	/// </summary>
	public class PopulateViewCompletedEventArgs : EventArgs
	{
		private Exception m_error;
		private bool m_cancelled;
		private string m_absolutePath;

		public PopulateViewCompletedEventArgs (Exception error, bool cancelled, 
			string absolutePath)
		{
			m_error = error;
			m_cancelled = cancelled;
			m_absolutePath = absolutePath;			
		}

		public Exception Error
		{
			get { return m_error; }
		}

		public bool Cancelled
		{
			get { return m_cancelled; }
		}

		public string AbsolutePath
		{
			get { return m_absolutePath; }
		}
	}
}
