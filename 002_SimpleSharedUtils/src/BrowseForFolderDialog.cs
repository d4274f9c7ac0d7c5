/*
 * Modal folder picker built around a folder tree, with a button that makes a subfolder under the
 * current selection. The tree's AfterSelect handler is the only place the selected path is
 * written, so selecting a node in code, as folder creation does, also updates the result.
 * ShowDialog with a caption and label text rebuilds the tree, reselects the previous path and then
 * shows the form; the parameterless overload passes it the default captions. OK, Enter and Escape
 * close the form with the matching result, and the Cancel button does so through its DialogResult
 * property.
 */
using Localization;
using System;
using System.Windows.Forms;

namespace SimpleShared.Utils
{
    public class BrowseForFolderDialog : Form
    {
        /// <summary>
        /// Null until the tree raises its first AfterSelect. It is not cleared on Cancel, so
        /// callers must check the returned DialogResult before using SelectedPath.
        /// </summary>
        private string strSelectedPath;

        /// <summary>
        /// A Form that enables the selection and creation of Folders.
        /// </summary>
        public BrowseForFolderDialog()
        {
            // This call creates ftvFolders, so it has to run before the tree is filled below.
            InitializeComponent();

            ftvFolders.InitFolderTreeView();
        }

        public string SelectedPath
        {
            get { return strSelectedPath; }
        }

        #region Event Handlers

        /// <summary>
        /// Update the SelectedPath property 
        /// when the user selects a new tree node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ftvFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            strSelectedPath = ftvFolders.GetSelectedNodePath();
        }

        /// <summary>
        /// Close the dialog with an OK result.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Create a child folder of the selected tree node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCreateFolder_Click(object sender, EventArgs e)
        {
            InputBox oInputBox = new InputBox();
            if (oInputBox.ShowDialog(Messages.InputFolderName,
                                     Captions.Folder,
                                     string.Empty) == DialogResult.OK)
            {
                try
                {
                    // The path is built by plain concatenation: "C:\Data" and "New" give
                    // "C:\Data\New". Directory.CreateDirectory does not fail when the folder
                    // already exists.
                    string path = strSelectedPath + @"\" + oInputBox.InputText;
                    System.IO.Directory.CreateDirectory(path);
                    // Reloads the selected node's children so the new folder can be found among
                    // them.
                    ftvFolders.RefreshNode(ftvFolders.SelectedNode);
                    for (int i = 0; i < ftvFolders.SelectedNode.Nodes.Count; i++)
                    {
                        // Compares each node's text with the typed name and takes the first match.
                        // Setting SelectedNode raises AfterSelect, which moves SelectedPath to the
                        // new folder. With no match, the selection stays on the parent.
                        if (ftvFolders.SelectedNode.Nodes[i].Text == oInputBox.InputText)
                        {
                            ftvFolders.SelectedNode = ftvFolders.SelectedNode.Nodes[i];
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A name the file system refuses, or a folder without write access, is shown.
                    MessageBox.Show(this, ex.Message, Captions.Folder, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        #endregion // Event Handlers

        /// <summary>
        /// Allow the user to press [Enter] for OK, and [Escape] for Cancel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmBrowseForFolderDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees these keys before the
            // focused tree does.
            if (e.KeyCode == Keys.Return)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Displays the Browse For Folder dialog and allows the user to
        /// supply a Caption and text for a label describing the purpose of
        /// the dialog. The SelectedPath property holds the user's selection
        /// or an empty string.
        /// </summary>
        /// <param name="caption">The text to use for the dialog caption</param>
        /// <param name="text">The caption to appear to the left of the tree view.</param>
        /// <returns></returns>
        public DialogResult ShowDialog(string caption, string text)
        {
            if (caption != null)
                Text = caption;
            else
                Text = Captions.BrowseForFolder;

            if (text != null)
                lblFolder.Text = text;
            else
                lblFolder.Text = Captions.Folder;

            // Read before the tree is rebuilt, so the earlier choice can be navigated to again.
            string oldSelection = strSelectedPath;
            ftvFolders.InitFolderTreeView();
            ftvFolders.NavigateToFolder(oldSelection);
            // Gives the tree focus, so keyboard navigation starts there when the dialog opens.
            ftvFolders.Select();

            return base.ShowDialog();
        }

        /// <summary>
        /// Declared with new, so it hides Form.ShowDialog only when called through a
        /// BrowseForFolderDialog reference. Through a Form reference, the base version runs without
        /// setting the captions or rebuilding the tree.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            return ShowDialog(Captions.BrowseForFolder,
                              Captions.Folder);
        }

        #region Designer Stuff

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Windows.Forms Form Designer Code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseForFolderDialog));
            this.btCreateFolder = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.ftvFolders = new SimpleShared.Utils.FolderTreeView();
            this.lblFolder = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btCreateFolder
            // 
            resources.ApplyResources(this.btCreateFolder, "btCreateFolder");
            this.btCreateFolder.Name = "btCreateFolder";
            this.btCreateFolder.UseVisualStyleBackColor = true;
            this.btCreateFolder.Click += new System.EventHandler(this.btCreateFolder_Click);
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // ftvFolders
            // 
            resources.ApplyResources(this.ftvFolders, "ftvFolders");
            this.ftvFolders.HideSelection = false;
            this.ftvFolders.HotTracking = true;
            this.ftvFolders.Name = "ftvFolders";
            this.ftvFolders.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes2"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes3"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes4"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes5"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes6"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes7"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes8"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes9"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes10"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes11"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes12"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes13"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes14"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes15"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes16"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes17"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("ftvFolders.Nodes18")))});
            this.ftvFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ftvFolders_AfterSelect);
            // 
            // lblFolder
            // 
            resources.ApplyResources(this.lblFolder, "lblFolder");
            this.lblFolder.Name = "lblFolder";
            // 
            // BrowseForFolderDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btCreateFolder);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.ftvFolders);
            this.Controls.Add(this.lblFolder);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBrowseForFolderDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmBrowseForFolderDialog_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btCreateFolder;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private FolderTreeView ftvFolders;
        private System.Windows.Forms.Label lblFolder;

        #endregion // Designer Stuff
    }
}
