using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using Simple.FileFunctions;

using SimpleShared.Utils;
using SimpleShared.Utils.Shell;

namespace SimpleSend.Forms
{
    /// <summary>
    /// Form to add/remove files to/from file set.
    /// </summary>
    public partial class FileSetForm : Form, IComponentForm, ILocalizableForm, BLL.IDirty
    {
        #region Fields

        private bool m_isDirty = false;

        private bool m_bIsFilesListViewMousePressed = false;
        private bool m_bIsTreeMousePressed = false;

        #endregion

        #region Constructors

        public FileSetForm()
        {
            InitializeComponent();
            ftwFileSystem.InitFolderTreeView();
            InitializeViewMenuItems();
            lvFiles.ContextMenuStrip = null;
            // Runs after InitializeComponent because it sets text on columns, menu items and
            // labels created there.
            Localize();
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Adds files from index file.
        /// </summary>
        public void AddFilesFromIndex()
        {
            try
            {
                string sIndexFilePath = SimpleSend.TabPages.EMailTransferOptionsControl.BrowseIndexFile();

                if (sIndexFilePath != String.Empty)
                {
                    FolderBrowserDialog fb = new FolderBrowserDialog();
                    fb.Description = BLL.Localizer.GetString("MainForm_SelectFolderToPrefixPathsInIndexFile");
                    fb.ShowNewFolderButton = false;
                    // A cancelled folder dialog passes an empty prefix, and the index paths are
                    // used as they are read.
                    string sFolderName = (fb.ShowDialog() == DialogResult.OK) ? fb.SelectedPath : string.Empty;

                    BLL.CSimpleIndexFile indexFile = new BLL.CSimpleIndexFile(sIndexFilePath, sFolderName);
                    List<string> files = indexFile.GetFilesFromIndexFile();

                    // Every path is checked before any is added, so one missing file cancels the
                    // whole load and leaves the set unchanged.
                    foreach (string sFileName in files)
                    {
                        if (!File.Exists(sFileName))
                        {
                            BLL.MessageBoxProcessor.Show(
                                "MainForm_FilesNotFoundAddCancelled",
                                MessageBoxButtons.OK,
                                sFileName
                            );

                            return;
                        }
                    }

                    // Round trip through AssociatedObject: the getter builds a fresh set from the
                    // list, and the setter rebuilds the list, so entries already present are not
                    // duplicated and the form is marked dirty.
                    BLL.CFileSet fileSet = (BLL.CFileSet) this.AssociatedObject;

                    for (int i = 0; i < files.Count; i++)
                    {
                        fileSet.Items.Add(new BLL.CFileSet.CFile(files[i]));
                    }

                    this.AssociatedObject = fileSet;
                }
            }
            catch (ApplicationException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw new ApplicationException("MainForm_ErrorOccurredDuringAddingFiles", e);
            }
        }

        /// <summary>
        /// Refreshes nodes.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            // Passes null arguments because the handler ignores them; it reloads the file list for
            // the selected folder.
            FileSystemNodeSelected(null, null);
        }

        #endregion

        #region Protected and private methods

        /// <summary>
        /// Initializes list view menu items.
        /// </summary>
        private void InitializeViewMenuItems()
        {
        }

        /// <summary>
        /// Adds files to the task list.
        /// </summary>
        /// <param name="list">The list of files to be added.</param>
        private void AddFilesFromStringList(string[] list)
        {
            Trace.Assert(list != null);

            try
            {
                // The batch is added with AddRange only after the loop, so one bad path, such as
                // one with invalid characters, drops the whole drop.
                ListViewItem[] items = new ListViewItem[list.Length];
                for (int i = 0; i < list.Length; i++)
                {
                    ListViewItem item = new ListViewItem(Path.GetFileName(list[i]));
                    item.SubItems.Add(Path.GetDirectoryName(list[i]));
                    // Tagged and keyed like the items AddFiles makes, so AssociatedObject reads
                    // them as file set items and the duplicate checks see them.
                    item.Tag = new BLL.CFileSet.CFile(list[i]);
                    item.Name = item.Tag.ToString();
                    items[i] = item;
                }
                lvTaskFiles.Items.AddRange(items);
                MarkDirty();
            }
            catch (Exception e)
            {
                Diag.Warn(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Adds files to the task list.
        /// </summary>
        /// <param name="items">Collection to be added.</param>
        private void AddFilesFromListItems(ListView.SelectedListViewItemCollection items)
        {
            Trace.Assert(items != null);

            try
            {
                for (int i = 0; i < items.Count; i++)
                {
                    Trace.Assert(items[i].Tag != null && items[i].Tag is FileInfo);

                    ListViewItem newItem = new ListViewItem(items[i].Text);
                    newItem.SubItems.Add(((FileInfo) items[i].Tag).FullName);
                    newItem.Tag = new BLL.CFileSet.CFile(((FileInfo) items[i].Tag).FullName);
                    newItem.Name = newItem.Tag.ToString();
                    lvTaskFiles.Items.Add(newItem);
                }
                if (items.Count != 0)
                {
                    MarkDirty();
                }
            }
            catch (Exception e)
            {
                Diag.Warn(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Adds files from TreeNode.
        /// </summary>
        /// <param name="node">Node in the file system tree.</param>
        private void AddFilesFromTreeNode(TreeNode node)
        {
            Trace.Assert(node != null);
            Trace.Assert(node.Tag != null);

            try
            {
                String sPath = ShellOperations.GetFilePath(node);

                if (!Directory.Exists(sPath))
                {
                    return;
                }

                DirectoryInfo di = new DirectoryInfo(sPath);
                // Only files directly in the folder are taken; subfolders are not walked. A path
                // that is not a folder adds nothing.
                FileInfo[] fi = di.GetFiles();
                ListViewItem[] items = new ListViewItem[fi.Length];

                for (int i = 0; i < fi.Length; i++)
                {
                    ListViewItem newItem = new ListViewItem(fi[i].Name);
                    newItem.SubItems.Add(fi[i].FullName);
                    newItem.Tag = new BLL.CFileSet.CFile(fi[i].FullName);
                    newItem.Name = newItem.Tag.ToString();
                    items[i] = newItem;
                }

                // As with dropped paths, any exception before this line means none of the folder's
                // files are added.
                lvTaskFiles.Items.AddRange(items);
                MarkDirty();
            }
            catch (Exception e)
            {
                Diag.Warn(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Adds files to the task list.
        /// </summary>
        /// <param name="items">Collection to be added.</param>
        private void AddFiles(ListView.SelectedListViewItemCollection items)
        {
            Trace.Assert(items != null);

            try
            {
                for (int i = 0; i < items.Count; i++)
                {
                    Trace.Assert(items[i].Tag != null && items[i].Tag is FileInfo);

                    // Only files whose names match the filter text are added; the filter applies
                    // to the list selection too.
                    if (StringHelper.StrLike(items[i].Text, txtFileFilter.Text))
                    {
                        BLL.CFileSet.CFile file = new BLL.CFileSet.CFile(((FileInfo) items[i].Tag).FullName);

                        // The CFile's ToString is both the item's key and its text, so the same
                        // file is never listed twice.
                        if (lvTaskFiles.Items.Find(file.ToString(), false).Length == 0)
                        {
                            ListViewItem newItem = new ListViewItem(file.ToString());
                            newItem.Tag = file;
                            newItem.Name = file.ToString();
                            lvTaskFiles.Items.Add(newItem);
                            // The form is marked dirty only when something was actually added.
                            MarkDirty();
                        }
                    }
                }

            }
            catch (Exception e)
            {
                Diag.Warn(e.Message + e.StackTrace);
            }
        }

        /// <summary>
        /// Adds directory into selected list.
        /// </summary>
        /// <param name="node">TreeNode object.</param>
        private void AddDirectory(TreeNode node)
        {
            // With no tree selection the button does nothing.
            if (node == null)
            {
                return;
            }

            Trace.Assert(node.Tag != null);

            String sDirectory = ShellOperations.GetFilePath(node);
            // Both checks throw ApplicationException with a resource key; AddDirectoryClick passes
            // it to the exception processor.
            if (!Directory.Exists(sDirectory))
            {
                throw new ApplicationException("FileSetForm_DirectoryNotExists");
            }
            if (txtFileFilter.Text == String.Empty)
            {
                throw new ApplicationException("FileSetForm_EnterFilter");
            }

            bool bIncludeSubdirs = chkSubDirs.Checked;

            BLL.CFileSet.CDirectory dir =
                new BLL.CFileSet.CDirectory(sDirectory, txtFileFilter.Text, bIncludeSubdirs);

            String sDirName = dir.ToString();
            // The key combines folder, filter and subfolder flag as CDirectory.ToString gives it,
            // so the same folder can appear again with a different filter.
            if (!lvTaskFiles.Items.ContainsKey(sDirName))
            {
                // An image index of -1 shows the item with no icon.
                lvTaskFiles.Items.Add(sDirName, sDirName, -1).Tag = dir;
                MarkDirty();
            }
        }

        #endregion

        #region GUI event handlers

        /// <summary>
        /// Occurs when a different node is selected in the file system tree.
        /// Initiates file system tree updating.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FileSystemNodeSelected(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Errors reading the folder go to the exception processor instead of escaping from
                // the event.
                lvFiles.LoadFilesFromFolder(ftwFileSystem.GetSelectedNodePath());
            }
            catch (Exception ex)
            {
                BLL.ExceptionProcessor.Process(ex);
            }
        }

        /// <summary>
        /// Occurs when a tree node is about to be expanded.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void NodeBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // The first top-level node refreshes its whole subtree; any other top-level node is
            // never refreshed on expand, since Nodes holds only top-level nodes.
            if (e.Node == ftwFileSystem.Nodes[0])
            {
                ftwFileSystem.RefreshRootNode();
            }
            else
            {
                if (!ftwFileSystem.Nodes.Contains(e.Node))
                {
                    ftwFileSystem.RefreshNode(e.Node);
                }
            }
        }

        /// <summary>
        /// Occurs before a tree node's label is edited.
        /// Prevents editing of root node.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void NodeBeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Top-level nodes cannot be renamed.
            if (e.Node.Level == 0)
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Occurs when a tree node is clicked in the file system tree.
        /// Assigns SelectedNode member to the node that was clicked.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FileSystemNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Setting the selection on any click, right click included, makes Add Directory and
            // tree drags use the node just clicked.
            ftwFileSystem.SelectedNode = e.Node;
        }

        /// <summary>
        /// Occurs when Add File(s) button is clicked.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void AddFilesClick(object sender, EventArgs e)
        {
            AddFiles(lvFiles.SelectedItems);
        }

        /// <summary>
        /// Occurs when Add Directory button is clicked.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void AddDirectoryClick(object sender, EventArgs e)
        {
            try
            {
                AddDirectory(ftwFileSystem.SelectedNode);
            }
            catch (Exception ex)
            {
                BLL.ExceptionProcessor.Process(ex);
            }
        }

        /// <summary>
        /// Occurs when Remove Selected button is clicked.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void RemoveTaskFilesClick(object sender, EventArgs e)
        {
            // Walks backwards because removing an item shrinks SelectedItems at once; a forward
            // index would skip every other selected item.
            for (int i = lvTaskFiles.SelectedItems.Count - 1; i >= 0; i--)
            {
                lvTaskFiles.SelectedItems[i].Remove();
                MarkDirty();
            }
        }

        /// <summary>
        /// Occurs when the used object is dragged over the drag/drop area.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void TaskFileListDragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // These names are the type full names that DataObject uses when DoDragDrop is
                // given a plain object, with '+' marking the nested collection type. The list view
                // offers its selection this way and the tree offers its node, so renaming either
                // type breaks the match.
                if (e.Data.GetDataPresent(DataFormats.FileDrop) ||
                    e.Data.GetDataPresent("System.Windows.Forms.ListView+SelectedListViewItemCollection") ||
                    e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Occurs when user drops object to the drag/drop area.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void TaskFilesListDragDrop(object sender, DragEventArgs e)
        {
            // DoDragDrop blocks until the drop ends, so the mouse-up may never reach the source
            // control. Clearing both flags here stops the next mouse move from starting a new
            // drag.
            m_bIsFilesListViewMousePressed = false;
            m_bIsTreeMousePressed = false;

            try
            {
                // The first format present wins: shell files, then the file list's selection, then
                // a tree node.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] files = (string[]) e.Data.GetData("FileDrop");
                    AddFilesFromStringList(files);
                }
                else
                {
                    if (e.Data.GetDataPresent("System.Windows.Forms.ListView+SelectedListViewItemCollection"))
                    {
                        ListView.SelectedListViewItemCollection items =
                            (ListView.SelectedListViewItemCollection)
                            e.Data.GetData("System.Windows.Forms.ListView+SelectedListViewItemCollection");
                        AddFilesFromListItems(items);
                    }
                    else
                    {
                        if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode"))
                        {
                            TreeNode node = (TreeNode) e.Data.GetData("System.Windows.Forms.TreeNode");
                            AddFilesFromTreeNode(node);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Occurs when mouse button is presssed over files list.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FilesListMouseDown(object sender, MouseEventArgs e)
        {
            m_bIsFilesListViewMousePressed = true;
        }

        /// <summary>
        /// Occurs when mouse button is released over files list.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FilesListMouseUp(object sender, MouseEventArgs e)
        {
            m_bIsFilesListViewMousePressed = false;
        }

        /// <summary>
        /// Occures when mouse is moved over files list.
        /// Controls dragging objects from the file list.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FileListMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // A right-button move is ignored so it cannot start a drag, and an empty selection
                // leaves nothing to drag.
                if (!m_bIsFilesListViewMousePressed || e.Button == MouseButtons.Right || lvFiles.SelectedItems.Count == 0)
                {
                    return;
                }

                lvFiles.DoDragDrop(lvFiles.SelectedItems, DragDropEffects.Copy);
                // A drag that ends outside the task list brings no mouse-up, so the flag is
                // cleared here, once the drag is over.
                m_bIsFilesListViewMousePressed = false;
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Occurs when mouse button is presssed over folder tree.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FolderTreeMouseDown(object sender, MouseEventArgs e)
        {
            m_bIsTreeMousePressed = true;
        }

        /// <summary>
        /// Occurs when mouse button is released over folder tree.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FolderTreeMouseUp(object sender, MouseEventArgs e)
        {
            m_bIsTreeMousePressed = false;
        }

        /// <summary>
        /// Occures when mouse is moved over tree.
        /// Controls dragging objects from the tree.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void FolderTreeMouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // The flag is cleared whenever no drag can start, so a later move needs a fresh
                // mouse-down.
                if (!m_bIsTreeMousePressed ||
                    e.Button == MouseButtons.Right ||
                    ftwFileSystem.SelectedNode == null)
                {
                    m_bIsTreeMousePressed = false;
                    return;
                }

                ftwFileSystem.DoDragDrop(ftwFileSystem.SelectedNode, DragDropEffects.Copy);
                m_bIsTreeMousePressed = false;
            }
            catch (Exception ex)
            {
                Diag.Warn(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Occures when key is pressed over files list.
        /// Catches ctrl+a and select all items if multiselect enabled.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void ListFilesKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                // Ctrl+A selects everything only when multiple selection is enabled.
                if (lvFiles.MultiSelect)
                {
                    foreach (ListViewItem item in lvFiles.Items)
                    {
                        item.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Occures when key is pressed over task files list.
        /// Catches ctrl+a and select all items if multiselect enabled.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void ListTaskFilesKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                if (lvTaskFiles.MultiSelect)
                {
                    foreach (ListViewItem item in lvTaskFiles.Items)
                    {
                        item.Selected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when Load Files from Index button is clicked.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void LoadFilesFromIndexClick(object sender, EventArgs e)
        {
            try
            {
                AddFilesFromIndex();
            }
            catch (Exception ex)
            {
                BLL.ExceptionProcessor.Process(ex);
            }
        }

        /// <summary>
        /// Occurs when Set Index File button is clicked.
        /// </summary>
        /// <param name="sender">An object that invokes the event.</param>
        /// <param name="e">Event arguments.</param>
        private void SetIndexFileClick(object sender, EventArgs e)
        {
            Program.MainForm.ShowAdvancedOptionsDialog();
        }

        #endregion

        #region IComponentForm Members

        /// <summary>
        /// Gets or sets associated object.
        /// </summary>
        public object AssociatedObject
        {
            get
            {
                // A new set is built on each read, so changes to the returned object do not reach
                // the list until it is assigned back.
                BLL.CListItems list = new BLL.CListItems();
                for (int i = 0; i < lvTaskFiles.Items.Count; i++)
                {
                    // Every item Tag must implement IFileSetItem, or this cast throws.
                    list.Add((BLL.CFileSet.IFileSetItem) lvTaskFiles.Items[i].Tag);
                }
                // Tag must hold CFileSetOptions or null, or this cast throws.
                return new BLL.CFileSet(Name, list) { Options = (BLL.CFileSetOptions) Tag };
            }
            set
            {
                // A null value is ignored and the current list stays as it is.
                if (value == null)
                {
                    return;
                }

                // A value of any other type only trips the assert here; the cast below then throws
                // InvalidCastException.
                if (!(value is BLL.CFileSet))
                {
                    Trace.Assert(false);
                }

                // Keys are the items' ToString values; ListView key lookup ignores case, so
                // entries differing only in case collapse to the first one.
                List<BLL.CFileSet.IFileSetItem> files = ((BLL.CFileSet) value).Items;

                // Clearing first makes the form show exactly the given set rather than merging it
                // with the current list.
                lvTaskFiles.Items.Clear();

                for(int i = 0; i < files.Count; i++)
                {
                    string sItemKey = files[i].ToString();
                    if (!lvTaskFiles.Items.ContainsKey(sItemKey))
                    {
                        lvTaskFiles.Items.Add(sItemKey, sItemKey, -1).Tag = files[i];
                    }
                }

                // Loading a set marks the form dirty, so a freshly loaded set reads as changed
                // until ResetDirty is called.
                MarkDirty();

                // Options live in the form's Tag; the getter, IsDirty and ResetDirty all read them
                // from there.
                Tag = ((BLL.CFileSet) value).Options;
            }
        }

        /// <summary>
        /// Sets the list of file sets names to be displayed.
        /// </summary>
        /// <param name="lstFileSetNames"></param>
        public void SetFileSets(List<string> lstFileSetNames)
        {
        }

        /// <summary>
        /// Localizes the form acording to the language selected
        /// </summary>
        public void Localize()
        {
            // Expects at least three columns and four view menu items on lvFiles; fewer makes
            // these indexers throw.
            lvFiles.Columns[0].Text = BLL.Localizer.GetString("FileSetForm_Name");
            lvFiles.Columns[1].Text = BLL.Localizer.GetString("FileSetForm_Size");
            lvFiles.Columns[2].Text = BLL.Localizer.GetString("FileSetForm_DateModified");

            lvFiles.FilesViewMenu.Items[0].Text = BLL.Localizer.GetString("FileSetForm_Tiles");
            lvFiles.FilesViewMenu.Items[1].Text = BLL.Localizer.GetString("FileSetForm_Icons");
            lvFiles.FilesViewMenu.Items[2].Text = BLL.Localizer.GetString("FileSetForm_List");
            lvFiles.FilesViewMenu.Items[3].Text = BLL.Localizer.GetString("FileSetForm_Details");

            lblFilter.Text = BLL.Localizer.GetString("FileSetForm_Filter");
            chkSubDirs.Text = BLL.Localizer.GetString("FileSetForm_IncludeSubdirectories");
            btnAddFiles.Text = BLL.Localizer.GetString("FileSetForm_AddFile");
            btnAddDirectory.Text = BLL.Localizer.GetString("FileSetForm_AddDirectory");
            clFullPath.Text = BLL.Localizer.GetString("FileSetForm_Path");
            btnRemoveTaskFiles.Text = BLL.Localizer.GetString("FileSetForm_RemoveSelected");

            lblTitleSelectFolder.Text = BLL.Localizer.GetString("FileSetForm_TitleSelectFolder");
            lblTitleAddFilesOrFolders.Text = BLL.Localizer.GetString("FileSetForm_TitleAddFilesOrFolder");
            lblTitleViewSelectedFiles.Text = BLL.Localizer.GetString("FileSetForm_TitleViewSelectedFiles");

            toolTip.SetToolTip(
                ftwFileSystem,
                BLL.Localizer.GetString("FileSetForm_ToolTipFolderTree")
                );

            toolTip.SetToolTip(
                lvFiles,
                BLL.Localizer.GetString("FileSetForm_ToolTipFileList")
                );

            toolTip.SetToolTip(
                lvTaskFiles,
                BLL.Localizer.GetString("FileSetForm_ToolTipFileListSelected")
                );
        }

        #endregion

        #region IDirty Members

        /// <summary>
        /// Gets dirty flag, true if objec's properties are changed, otherwise false.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // The form counts as dirty if either its own list changed or the options in Tag
                // report changes.
                if (m_isDirty)
                {
                    return true;
                }

                // With anything other than CFileSetOptions in Tag, only the form's own flag
                // counts.
                BLL.CFileSetOptions options = Tag as BLL.CFileSetOptions;

                if (options != null && options.IsDirty)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Sets dirty flag to true.
        /// </summary>
        public void MarkDirty()
        {
            m_isDirty = true;
        }

        /// <summary>
        /// Clears dirty flag.
        /// </summary>
        public void ResetDirty()
        {
            m_isDirty = false;
            // Clears both flags, so IsDirty is false afterwards.
            BLL.CFileSetOptions options = Tag as BLL.CFileSetOptions;
            if (options != null)
            {
                options.ResetDirty();
            }
        }

        #endregion
    }
}
