namespace SimpleSend.Forms
{
    partial class FileSetForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tlpFolderTree = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitleSelectFolder = new System.Windows.Forms.Label();
            this.ftwFileSystem = new SimpleShared.Utils.FolderTreeViewShell();
            this.scFileSystem = new System.Windows.Forms.SplitContainer();
            this.tlpFiles = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFilesHeader = new System.Windows.Forms.TableLayoutPanel();
            this.tlpFilter = new System.Windows.Forms.TableLayoutPanel();
            this.lblFilter = new System.Windows.Forms.Label();
            this.txtFileFilter = new System.Windows.Forms.TextBox();
            this.chkSubDirs = new System.Windows.Forms.CheckBox();
            this.btnAddFiles = new System.Windows.Forms.Button();
            this.btnAddDirectory = new System.Windows.Forms.Button();
            this.btnLoadFilesFromIndex = new System.Windows.Forms.Button();
            this.btnSetIndexFile = new System.Windows.Forms.Button();
            this.lblTitleAddFilesOrFolders = new System.Windows.Forms.Label();
            this.lvFiles = new SimpleShared.Utils.FilesListView();
            this.tlpTaskFiles = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitleViewSelectedFiles = new System.Windows.Forms.Label();
            this.lvTaskFiles = new System.Windows.Forms.ListView();
            this.clFullPath = new System.Windows.Forms.ColumnHeader();
            this.btnRemoveTaskFiles = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tlpFolderTree.SuspendLayout();
            this.scFileSystem.Panel1.SuspendLayout();
            this.scFileSystem.Panel2.SuspendLayout();
            this.scFileSystem.SuspendLayout();
            this.tlpFiles.SuspendLayout();
            this.tlpFilesHeader.SuspendLayout();
            this.tlpFilter.SuspendLayout();
            this.tlpTaskFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tlpFolderTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.scFileSystem);
            this.splitContainer1.Size = new System.Drawing.Size(876, 505);
            this.splitContainer1.SplitterDistance = 251;
            this.splitContainer1.TabIndex = 0;
            // 
            // tlpFolderTree
            // 
            this.tlpFolderTree.ColumnCount = 1;
            this.tlpFolderTree.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFolderTree.Controls.Add(this.lblTitleSelectFolder, 0, 0);
            this.tlpFolderTree.Controls.Add(this.ftwFileSystem, 0, 1);
            this.tlpFolderTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFolderTree.Location = new System.Drawing.Point(0, 0);
            this.tlpFolderTree.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFolderTree.Name = "tlpFolderTree";
            this.tlpFolderTree.RowCount = 2;
            this.tlpFolderTree.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFolderTree.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFolderTree.Size = new System.Drawing.Size(251, 505);
            this.tlpFolderTree.TabIndex = 1;
            // 
            // lblTitleSelectFolder
            // 
            this.lblTitleSelectFolder.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitleSelectFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitleSelectFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleSelectFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitleSelectFolder.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitleSelectFolder.Location = new System.Drawing.Point(0, 0);
            this.lblTitleSelectFolder.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitleSelectFolder.Name = "lblTitleSelectFolder";
            this.lblTitleSelectFolder.Size = new System.Drawing.Size(251, 17);
            this.lblTitleSelectFolder.TabIndex = 0;
            this.lblTitleSelectFolder.Text = "_1. Select folder";
            // 
            // ftwFileSystem
            // 
            this.ftwFileSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ftwFileSystem.HideSelection = false;
            this.ftwFileSystem.Location = new System.Drawing.Point(0, 20);
            this.ftwFileSystem.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ftwFileSystem.Name = "ftwFileSystem";
            this.ftwFileSystem.Size = new System.Drawing.Size(251, 485);
            this.ftwFileSystem.TabIndex = 0;
            this.ftwFileSystem.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.NodeBeforeExpand);
            this.ftwFileSystem.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.FileSystemNodeSelected);
            this.ftwFileSystem.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.FileSystemNodeMouseClick);
            this.ftwFileSystem.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.NodeBeforeLabelEdit);
            // 
            // scFileSystem
            // 
            this.scFileSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scFileSystem.Location = new System.Drawing.Point(0, 0);
            this.scFileSystem.Name = "scFileSystem";
            // 
            // scFileSystem.Panel1
            // 
            this.scFileSystem.Panel1.Controls.Add(this.tlpFiles);
            // 
            // scFileSystem.Panel2
            // 
            this.scFileSystem.Panel2.Controls.Add(this.tlpTaskFiles);
            this.scFileSystem.Size = new System.Drawing.Size(621, 505);
            this.scFileSystem.SplitterDistance = 298;
            this.scFileSystem.TabIndex = 1;
            // 
            // tlpFiles
            // 
            this.tlpFiles.ColumnCount = 1;
            this.tlpFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFiles.Controls.Add(this.tlpFilesHeader, 0, 1);
            this.tlpFiles.Controls.Add(this.lblTitleAddFilesOrFolders, 0, 0);
            this.tlpFiles.Controls.Add(this.lvFiles, 0, 2);
            this.tlpFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFiles.Location = new System.Drawing.Point(0, 0);
            this.tlpFiles.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFiles.Name = "tlpFiles";
            this.tlpFiles.RowCount = 3;
            this.tlpFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tlpFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFiles.Size = new System.Drawing.Size(298, 505);
            this.tlpFiles.TabIndex = 3;
            // 
            // tlpFilesHeader
            // 
            this.tlpFilesHeader.ColumnCount = 2;
            this.tlpFilesHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFilesHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpFilesHeader.Controls.Add(this.tlpFilter, 1, 2);
            this.tlpFilesHeader.Controls.Add(this.chkSubDirs, 0, 2);
            this.tlpFilesHeader.Controls.Add(this.btnAddFiles, 1, 1);
            this.tlpFilesHeader.Controls.Add(this.btnAddDirectory, 0, 1);
            this.tlpFilesHeader.Controls.Add(this.btnLoadFilesFromIndex, 0, 0);
            this.tlpFilesHeader.Controls.Add(this.btnSetIndexFile, 1, 0);
            this.tlpFilesHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilesHeader.Location = new System.Drawing.Point(0, 17);
            this.tlpFilesHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFilesHeader.Name = "tlpFilesHeader";
            this.tlpFilesHeader.RowCount = 3;
            this.tlpFilesHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFilesHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFilesHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpFilesHeader.Size = new System.Drawing.Size(298, 90);
            this.tlpFilesHeader.TabIndex = 4;
            // 
            // tlpFilter
            // 
            this.tlpFilter.ColumnCount = 2;
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpFilter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFilter.Controls.Add(this.lblFilter, 0, 0);
            this.tlpFilter.Controls.Add(this.txtFileFilter, 1, 0);
            this.tlpFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFilter.Location = new System.Drawing.Point(149, 58);
            this.tlpFilter.Margin = new System.Windows.Forms.Padding(0);
            this.tlpFilter.Name = "tlpFilter";
            this.tlpFilter.RowCount = 1;
            this.tlpFilter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFilter.Size = new System.Drawing.Size(149, 50);
            this.tlpFilter.TabIndex = 8;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Location = new System.Drawing.Point(4, 8);
            this.lblFilter.Margin = new System.Windows.Forms.Padding(4, 8, 0, 0);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(38, 13);
            this.lblFilter.TabIndex = 5;
            this.lblFilter.Text = "_Filter:";
            // 
            // txtFileFilter
            // 
            this.txtFileFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFileFilter.Location = new System.Drawing.Point(60, 5);
            this.txtFileFilter.Margin = new System.Windows.Forms.Padding(0, 5, 0, 3);
            this.txtFileFilter.Name = "txtFileFilter";
            this.txtFileFilter.Size = new System.Drawing.Size(89, 20);
            this.txtFileFilter.TabIndex = 5;
            this.txtFileFilter.Text = "*.*";
            // 
            // chkSubDirs
            // 
            this.chkSubDirs.AutoSize = true;
            this.chkSubDirs.Location = new System.Drawing.Point(0, 65);
            this.chkSubDirs.Margin = new System.Windows.Forms.Padding(0, 7, 0, 3);
            this.chkSubDirs.Name = "chkSubDirs";
            this.chkSubDirs.Size = new System.Drawing.Size(137, 17);
            this.chkSubDirs.TabIndex = 5;
            this.chkSubDirs.Text = "_Include Subdirectories";
            this.chkSubDirs.UseVisualStyleBackColor = true;
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAddFiles.Location = new System.Drawing.Point(152, 32);
            this.btnAddFiles.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnAddFiles.Name = "btnAddFiles";
            this.btnAddFiles.Size = new System.Drawing.Size(146, 23);
            this.btnAddFiles.TabIndex = 4;
            this.btnAddFiles.Text = "_Add File(s)";
            this.btnAddFiles.UseVisualStyleBackColor = true;
            this.btnAddFiles.Click += new System.EventHandler(this.AddFilesClick);
            // 
            // btnAddDirectory
            // 
            this.btnAddDirectory.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnAddDirectory.Location = new System.Drawing.Point(0, 32);
            this.btnAddDirectory.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnAddDirectory.Name = "btnAddDirectory";
            this.btnAddDirectory.Size = new System.Drawing.Size(146, 23);
            this.btnAddDirectory.TabIndex = 3;
            this.btnAddDirectory.Text = "_Add Directory";
            this.btnAddDirectory.UseVisualStyleBackColor = true;
            this.btnAddDirectory.Click += new System.EventHandler(this.AddDirectoryClick);
            // 
            // btnLoadFilesFromIndex
            // 
            this.btnLoadFilesFromIndex.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnLoadFilesFromIndex.Location = new System.Drawing.Point(0, 3);
            this.btnLoadFilesFromIndex.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.btnLoadFilesFromIndex.Name = "btnLoadFilesFromIndex";
            this.btnLoadFilesFromIndex.Size = new System.Drawing.Size(146, 23);
            this.btnLoadFilesFromIndex.TabIndex = 1;
            this.btnLoadFilesFromIndex.Text = "Load Files from Index...";
            this.btnLoadFilesFromIndex.UseVisualStyleBackColor = true;
            this.btnLoadFilesFromIndex.Click += new System.EventHandler(this.LoadFilesFromIndexClick);
            // 
            // btnSetIndexFile
            // 
            this.btnSetIndexFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnSetIndexFile.Location = new System.Drawing.Point(152, 3);
            this.btnSetIndexFile.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnSetIndexFile.Name = "btnSetIndexFile";
            this.btnSetIndexFile.Size = new System.Drawing.Size(146, 23);
            this.btnSetIndexFile.TabIndex = 2;
            this.btnSetIndexFile.Text = "Set Index File...";
            this.btnSetIndexFile.UseVisualStyleBackColor = true;
            this.btnSetIndexFile.Click += new System.EventHandler(this.SetIndexFileClick);
            // 
            // lblTitleAddFilesOrFolders
            // 
            this.lblTitleAddFilesOrFolders.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitleAddFilesOrFolders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitleAddFilesOrFolders.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleAddFilesOrFolders.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitleAddFilesOrFolders.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitleAddFilesOrFolders.Location = new System.Drawing.Point(0, 0);
            this.lblTitleAddFilesOrFolders.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitleAddFilesOrFolders.Name = "lblTitleAddFilesOrFolders";
            this.lblTitleAddFilesOrFolders.Size = new System.Drawing.Size(298, 17);
            this.lblTitleAddFilesOrFolders.TabIndex = 8;
            this.lblTitleAddFilesOrFolders.Text = "_2. Add files or folders";
            // 
            // lvFiles
            // 
            this.lvFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFiles.FullRowSelect = true;
            this.lvFiles.HideSelection = false;
            this.lvFiles.Location = new System.Drawing.Point(0, 107);
            this.lvFiles.Margin = new System.Windows.Forms.Padding(0);
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(298, 398);
            this.lvFiles.TabIndex = 6;
            this.lvFiles.UseCompatibleStateImageBehavior = false;
            this.lvFiles.View = System.Windows.Forms.View.Details;
            this.lvFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListFilesKeyDown);
            // 
            // tlpTaskFiles
            // 
            this.tlpTaskFiles.ColumnCount = 1;
            this.tlpTaskFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTaskFiles.Controls.Add(this.lblTitleViewSelectedFiles, 0, 0);
            this.tlpTaskFiles.Controls.Add(this.lvTaskFiles, 0, 2);
            this.tlpTaskFiles.Controls.Add(this.btnRemoveTaskFiles, 0, 1);
            this.tlpTaskFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTaskFiles.Location = new System.Drawing.Point(0, 0);
            this.tlpTaskFiles.Margin = new System.Windows.Forms.Padding(0);
            this.tlpTaskFiles.Name = "tlpTaskFiles";
            this.tlpTaskFiles.RowCount = 3;
            this.tlpTaskFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTaskFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpTaskFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTaskFiles.Size = new System.Drawing.Size(319, 505);
            this.tlpTaskFiles.TabIndex = 7;
            // 
            // lblTitleViewSelectedFiles
            // 
            this.lblTitleViewSelectedFiles.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitleViewSelectedFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitleViewSelectedFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleViewSelectedFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitleViewSelectedFiles.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitleViewSelectedFiles.Location = new System.Drawing.Point(0, 0);
            this.lblTitleViewSelectedFiles.Margin = new System.Windows.Forms.Padding(0);
            this.lblTitleViewSelectedFiles.Name = "lblTitleViewSelectedFiles";
            this.lblTitleViewSelectedFiles.Size = new System.Drawing.Size(319, 17);
            this.lblTitleViewSelectedFiles.TabIndex = 9;
            this.lblTitleViewSelectedFiles.Text = "_3. View selected files";
            // 
            // lvTaskFiles
            // 
            this.lvTaskFiles.AllowDrop = true;
            this.lvTaskFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clFullPath});
            this.lvTaskFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTaskFiles.FullRowSelect = true;
            this.lvTaskFiles.HideSelection = false;
            this.lvTaskFiles.Location = new System.Drawing.Point(0, 49);
            this.lvTaskFiles.Margin = new System.Windows.Forms.Padding(0);
            this.lvTaskFiles.Name = "lvTaskFiles";
            this.lvTaskFiles.Size = new System.Drawing.Size(319, 456);
            this.lvTaskFiles.TabIndex = 8;
            this.lvTaskFiles.UseCompatibleStateImageBehavior = false;
            this.lvTaskFiles.View = System.Windows.Forms.View.Details;
            this.lvTaskFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListTaskFilesKeyDown);
            // 
            // clFullPath
            // 
            this.clFullPath.Text = "_Path";
            this.clFullPath.Width = 350;
            // 
            // btnRemoveTaskFiles
            // 
            this.btnRemoveTaskFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnRemoveTaskFiles.Location = new System.Drawing.Point(0, 20);
            this.btnRemoveTaskFiles.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.btnRemoveTaskFiles.Name = "btnRemoveTaskFiles";
            this.btnRemoveTaskFiles.Size = new System.Drawing.Size(319, 23);
            this.btnRemoveTaskFiles.TabIndex = 7;
            this.btnRemoveTaskFiles.Text = "_Remove Selected";
            this.btnRemoveTaskFiles.UseVisualStyleBackColor = true;
            this.btnRemoveTaskFiles.Click += new System.EventHandler(this.RemoveTaskFilesClick);
            // 
            // FileSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(876, 505);
            this.Controls.Add(this.splitContainer1);
            this.Name = "FileSetForm";
            this.Text = "FileSetForm";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tlpFolderTree.ResumeLayout(false);
            this.scFileSystem.Panel1.ResumeLayout(false);
            this.scFileSystem.Panel2.ResumeLayout(false);
            this.scFileSystem.ResumeLayout(false);
            this.tlpFiles.ResumeLayout(false);
            this.tlpFilesHeader.ResumeLayout(false);
            this.tlpFilesHeader.PerformLayout();
            this.tlpFilter.ResumeLayout(false);
            this.tlpFilter.PerformLayout();
            this.tlpTaskFiles.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer scFileSystem;
        private SimpleShared.Utils.FolderTreeViewShell ftwFileSystem;
        private System.Windows.Forms.TextBox txtFileFilter;
        private System.Windows.Forms.TableLayoutPanel tlpFiles;
        private System.Windows.Forms.Label lblFilter;
        private System.Windows.Forms.Button btnAddDirectory;
        private System.Windows.Forms.Button btnAddFiles;
        private System.Windows.Forms.TableLayoutPanel tlpFilesHeader;
        private System.Windows.Forms.TableLayoutPanel tlpFilter;
        private System.Windows.Forms.CheckBox chkSubDirs;
        private SimpleShared.Utils.FilesListView lvFiles;
        private System.Windows.Forms.ListView lvTaskFiles;
        private System.Windows.Forms.ColumnHeader clFullPath;
        private System.Windows.Forms.Button btnRemoveTaskFiles;
        private System.Windows.Forms.TableLayoutPanel tlpTaskFiles;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TableLayoutPanel tlpFolderTree;
        private System.Windows.Forms.Label lblTitleSelectFolder;
        private System.Windows.Forms.Label lblTitleAddFilesOrFolders;
        private System.Windows.Forms.Label lblTitleViewSelectedFiles;
        private System.Windows.Forms.Button btnLoadFilesFromIndex;
        private System.Windows.Forms.Button btnSetIndexFile;
    }
}
