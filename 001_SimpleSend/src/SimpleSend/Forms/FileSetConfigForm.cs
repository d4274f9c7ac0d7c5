/*
 * Wires up the fileset options dialog. Check boxes enable or disable the inputs that depend on
 * them, and browse buttons fill text boxes from a file dialog or a shared folder dialog. The
 * constructor's call to InitializeComponent builds the controls and subscribes these handlers, so
 * it must run before any handler can fire. Each handler catches any exception and passes its
 * message and stack trace to Diag.Warn rather than letting it escape the event.
 */
using System;
using System.Windows.Forms;

using Simple.FileFunctions;

using SimpleShared.Utils;

namespace SimpleSend.Forms
{
    /// <summary>
    /// A form containing fileset configuration options.
    /// </summary>
    public partial class FileSetConfigForm : Form
    {
        private BrowseForFolderDialog frmBrowseForFolder;

        /// <summary>
        /// Creates the folder dialog on first use and returns the same instance afterwards, so the
        /// relative path prefix and destination folder buttons share one dialog.
        /// </summary>
        private BrowseForFolderDialog BrowseForFolderDialog
        {
            get
            {
                if (frmBrowseForFolder == null)
                {
                    frmBrowseForFolder = new BrowseForFolderDialog();
                }
                return frmBrowseForFolder;
            }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FileSetConfigForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both index check boxes are subscribed to this handler, so a change to either one
        /// recomputes the state of the whole group.
        /// </summary>
        private void IndexOptionsCheckboxCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtIndexFile.Enabled = btnBrowseIndexFile.Enabled = chkAppPathPrefix.Enabled = chkLoadFilesFromIndex.Checked;
                // The prefix inputs need both boxes checked. For example, unchecking
                // chkLoadFilesFromIndex disables them even while chkAppPathPrefix stays checked.
                txtRelativePathPrefix.Enabled = btnBrowseRelativePathPrefix.Enabled = chkLoadFilesFromIndex.Checked && chkAppPathPrefix.Checked;
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }

        private void MoveFilesCheckboxCheckedChanged(object sender, EventArgs e)
        {
            try
            {
                txtDestinationFolder.Enabled = btnBrowseFolder.Enabled = chkMoveFilesAfterComplete.Checked;
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }

        private void IndexFileBrowseButtonClick(object sender, EventArgs e)
        {
            try
            {
                // A cancelled or closed dialog returns early and leaves the current path in the
                // text box.
                if (ofdOpenIndexFile.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                txtIndexFile.Text = ofdOpenIndexFile.FileName;
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }

        private void RelativePathPrefixBrowseButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (BrowseForFolderDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                txtRelativePathPrefix.Text = BrowseForFolderDialog.SelectedPath;
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }

        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            try
            {
                if (BrowseForFolderDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                txtDestinationFolder.Text = BrowseForFolderDialog.SelectedPath;
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }
    }
}
