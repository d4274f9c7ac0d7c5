namespace SimpleSend.Forms
{
    partial class FileSetConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.gbIndexOptions = new System.Windows.Forms.GroupBox();
            this.btnBrowseRelativePathPrefix = new System.Windows.Forms.Button();
            this.txtRelativePathPrefix = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkAppPathPrefix = new System.Windows.Forms.CheckBox();
            this.btnBrowseIndexFile = new System.Windows.Forms.Button();
            this.txtIndexFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkLoadFilesFromIndex = new System.Windows.Forms.CheckBox();
            this.gbCleanUp = new System.Windows.Forms.GroupBox();
            this.chkRemoveFilesAfterComplete = new System.Windows.Forms.CheckBox();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.txtDestinationFolder = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkMoveFilesAfterComplete = new System.Windows.Forms.CheckBox();
            this.ofdOpenIndexFile = new System.Windows.Forms.OpenFileDialog();
            this.gbFileSize = new System.Windows.Forms.GroupBox();
            this.tbIgnoreSize = new System.Windows.Forms.TextBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.cmbSizeTypes = new System.Windows.Forms.ComboBox();
            this.gbIndexOptions.SuspendLayout();
            this.gbCleanUp.SuspendLayout();
            this.gbFileSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbIndexOptions
            // 
            this.gbIndexOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbIndexOptions.Controls.Add(this.btnBrowseRelativePathPrefix);
            this.gbIndexOptions.Controls.Add(this.txtRelativePathPrefix);
            this.gbIndexOptions.Controls.Add(this.label2);
            this.gbIndexOptions.Controls.Add(this.chkAppPathPrefix);
            this.gbIndexOptions.Controls.Add(this.btnBrowseIndexFile);
            this.gbIndexOptions.Controls.Add(this.txtIndexFile);
            this.gbIndexOptions.Controls.Add(this.label1);
            this.gbIndexOptions.Controls.Add(this.chkLoadFilesFromIndex);
            this.gbIndexOptions.Location = new System.Drawing.Point(12, 12);
            this.gbIndexOptions.Name = "gbIndexOptions";
            this.gbIndexOptions.Size = new System.Drawing.Size(449, 116);
            this.gbIndexOptions.TabIndex = 0;
            this.gbIndexOptions.TabStop = false;
            this.gbIndexOptions.Text = "Files from Index Information";
            // 
            // btnBrowseRelativePathPrefix
            // 
            this.btnBrowseRelativePathPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseRelativePathPrefix.Enabled = false;
            this.btnBrowseRelativePathPrefix.Location = new System.Drawing.Point(368, 81);
            this.btnBrowseRelativePathPrefix.Name = "btnBrowseRelativePathPrefix";
            this.btnBrowseRelativePathPrefix.Size = new System.Drawing.Size(75, 22);
            this.btnBrowseRelativePathPrefix.TabIndex = 7;
            this.btnBrowseRelativePathPrefix.Text = "Browse...";
            this.btnBrowseRelativePathPrefix.UseVisualStyleBackColor = true;
            this.btnBrowseRelativePathPrefix.Click += new System.EventHandler(this.RelativePathPrefixBrowseButtonClick);
            // 
            // txtRelativePathPrefix
            // 
            this.txtRelativePathPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRelativePathPrefix.Enabled = false;
            this.txtRelativePathPrefix.Location = new System.Drawing.Point(164, 82);
            this.txtRelativePathPrefix.Name = "txtRelativePathPrefix";
            this.txtRelativePathPrefix.Size = new System.Drawing.Size(198, 20);
            this.txtRelativePathPrefix.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(57, 85);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Relative path prefix:";
            // 
            // chkAppPathPrefix
            // 
            this.chkAppPathPrefix.AutoSize = true;
            this.chkAppPathPrefix.Enabled = false;
            this.chkAppPathPrefix.Location = new System.Drawing.Point(40, 65);
            this.chkAppPathPrefix.Name = "chkAppPathPrefix";
            this.chkAppPathPrefix.Size = new System.Drawing.Size(156, 17);
            this.chkAppPathPrefix.TabIndex = 4;
            this.chkAppPathPrefix.Text = "Add path prefix to filenames";
            this.chkAppPathPrefix.UseVisualStyleBackColor = true;
            this.chkAppPathPrefix.CheckedChanged += new System.EventHandler(this.IndexOptionsCheckboxCheckedChanged);
            // 
            // btnBrowseIndexFile
            // 
            this.btnBrowseIndexFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseIndexFile.Enabled = false;
            this.btnBrowseIndexFile.Location = new System.Drawing.Point(368, 38);
            this.btnBrowseIndexFile.Name = "btnBrowseIndexFile";
            this.btnBrowseIndexFile.Size = new System.Drawing.Size(75, 22);
            this.btnBrowseIndexFile.TabIndex = 3;
            this.btnBrowseIndexFile.Text = "Browse...";
            this.btnBrowseIndexFile.UseVisualStyleBackColor = true;
            this.btnBrowseIndexFile.Click += new System.EventHandler(this.IndexFileBrowseButtonClick);
            // 
            // txtIndexFile
            // 
            this.txtIndexFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIndexFile.Enabled = false;
            this.txtIndexFile.Location = new System.Drawing.Point(95, 39);
            this.txtIndexFile.Name = "txtIndexFile";
            this.txtIndexFile.Size = new System.Drawing.Size(267, 20);
            this.txtIndexFile.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Index file:";
            // 
            // chkLoadFilesFromIndex
            // 
            this.chkLoadFilesFromIndex.AutoSize = true;
            this.chkLoadFilesFromIndex.Location = new System.Drawing.Point(16, 22);
            this.chkLoadFilesFromIndex.Name = "chkLoadFilesFromIndex";
            this.chkLoadFilesFromIndex.Size = new System.Drawing.Size(252, 17);
            this.chkLoadFilesFromIndex.TabIndex = 0;
            this.chkLoadFilesFromIndex.Text = "Load files from index information before transfers";
            this.chkLoadFilesFromIndex.UseVisualStyleBackColor = true;
            this.chkLoadFilesFromIndex.CheckedChanged += new System.EventHandler(this.IndexOptionsCheckboxCheckedChanged);
            // 
            // gbCleanUp
            // 
            this.gbCleanUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCleanUp.Controls.Add(this.chkRemoveFilesAfterComplete);
            this.gbCleanUp.Controls.Add(this.btnBrowseFolder);
            this.gbCleanUp.Controls.Add(this.txtDestinationFolder);
            this.gbCleanUp.Controls.Add(this.label3);
            this.gbCleanUp.Controls.Add(this.chkMoveFilesAfterComplete);
            this.gbCleanUp.Location = new System.Drawing.Point(12, 134);
            this.gbCleanUp.Name = "gbCleanUp";
            this.gbCleanUp.Size = new System.Drawing.Size(449, 97);
            this.gbCleanUp.TabIndex = 1;
            this.gbCleanUp.TabStop = false;
            this.gbCleanUp.Text = "Clean Up";
            // 
            // chkRemoveFilesAfterComplete
            // 
            this.chkRemoveFilesAfterComplete.AutoSize = true;
            this.chkRemoveFilesAfterComplete.Location = new System.Drawing.Point(16, 22);
            this.chkRemoveFilesAfterComplete.Name = "chkRemoveFilesAfterComplete";
            this.chkRemoveFilesAfterComplete.Size = new System.Drawing.Size(318, 17);
            this.chkRemoveFilesAfterComplete.TabIndex = 8;
            this.chkRemoveFilesAfterComplete.Text = "Remove all files in the fileset after all transfers have completed";
            this.chkRemoveFilesAfterComplete.UseVisualStyleBackColor = true;
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowseFolder.Enabled = false;
            this.btnBrowseFolder.Location = new System.Drawing.Point(368, 61);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(75, 22);
            this.btnBrowseFolder.TabIndex = 7;
            this.btnBrowseFolder.Text = "Browse...";
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // txtDestinationFolder
            // 
            this.txtDestinationFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDestinationFolder.Enabled = false;
            this.txtDestinationFolder.Location = new System.Drawing.Point(138, 62);
            this.txtDestinationFolder.Name = "txtDestinationFolder";
            this.txtDestinationFolder.Size = new System.Drawing.Size(221, 20);
            this.txtDestinationFolder.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(37, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Destination Folder:";
            // 
            // chkMoveFilesAfterComplete
            // 
            this.chkMoveFilesAfterComplete.AutoSize = true;
            this.chkMoveFilesAfterComplete.Location = new System.Drawing.Point(16, 45);
            this.chkMoveFilesAfterComplete.Name = "chkMoveFilesAfterComplete";
            this.chkMoveFilesAfterComplete.Size = new System.Drawing.Size(319, 17);
            this.chkMoveFilesAfterComplete.TabIndex = 4;
            this.chkMoveFilesAfterComplete.Text = "Move files to specified folder after all transfers have completed";
            this.chkMoveFilesAfterComplete.UseVisualStyleBackColor = true;
            this.chkMoveFilesAfterComplete.CheckedChanged += new System.EventHandler(this.MoveFilesCheckboxCheckedChanged);
            // 
            // ofdOpenIndexFile
            // 
            this.ofdOpenIndexFile.Filter = "Index files (*.idx)|*.idx|All Files (*.*)|*.*";
            // 
            // gbFileSize
            // 
            this.gbFileSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFileSize.Controls.Add(this.cmbSizeTypes);
            this.gbFileSize.Controls.Add(this.tbIgnoreSize);
            this.gbFileSize.Controls.Add(this.checkBox2);
            this.gbFileSize.Location = new System.Drawing.Point(12, 237);
            this.gbFileSize.Name = "gbFileSize";
            this.gbFileSize.Size = new System.Drawing.Size(449, 48);
            this.gbFileSize.TabIndex = 9;
            this.gbFileSize.TabStop = false;
            this.gbFileSize.Text = "Ignore Files Based on Size";
            // 
            // tbIgnoreSize
            // 
            this.tbIgnoreSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIgnoreSize.Enabled = false;
            this.tbIgnoreSize.Location = new System.Drawing.Point(198, 17);
            this.tbIgnoreSize.Name = "tbIgnoreSize";
            this.tbIgnoreSize.Size = new System.Drawing.Size(128, 20);
            this.tbIgnoreSize.TabIndex = 6;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(16, 19);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(176, 17);
            this.checkBox2.TabIndex = 4;
            this.checkBox2.Text = "Ignore files below a certain size:";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // cmbSizeTypes
            // 
            this.cmbSizeTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSizeTypes.FormattingEnabled = true;
            this.cmbSizeTypes.Items.AddRange(new object[] {
            "Bytes",
            "Kilobytes",
            "Megabytes"});
            this.cmbSizeTypes.Location = new System.Drawing.Point(332, 16);
            this.cmbSizeTypes.Name = "cmbSizeTypes";
            this.cmbSizeTypes.Size = new System.Drawing.Size(111, 21);
            this.cmbSizeTypes.TabIndex = 7;
            // 
            // FileSetConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(473, 303);
            this.Controls.Add(this.gbFileSize);
            this.Controls.Add(this.gbCleanUp);
            this.Controls.Add(this.gbIndexOptions);
            this.MinimumSize = new System.Drawing.Size(380, 270);
            this.Name = "FileSetConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FileSetConfigForm";
            this.gbIndexOptions.ResumeLayout(false);
            this.gbIndexOptions.PerformLayout();
            this.gbCleanUp.ResumeLayout(false);
            this.gbCleanUp.PerformLayout();
            this.gbFileSize.ResumeLayout(false);
            this.gbFileSize.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbIndexOptions;
        private System.Windows.Forms.GroupBox gbCleanUp;
        private System.Windows.Forms.CheckBox chkLoadFilesFromIndex;
        private System.Windows.Forms.TextBox txtIndexFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnBrowseIndexFile;
        private System.Windows.Forms.Button btnBrowseRelativePathPrefix;
        private System.Windows.Forms.TextBox txtRelativePathPrefix;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkAppPathPrefix;
        private System.Windows.Forms.CheckBox chkRemoveFilesAfterComplete;
        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.TextBox txtDestinationFolder;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkMoveFilesAfterComplete;
        private System.Windows.Forms.OpenFileDialog ofdOpenIndexFile;
        private System.Windows.Forms.GroupBox gbFileSize;
        private System.Windows.Forms.TextBox tbIgnoreSize;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.ComboBox cmbSizeTypes;
    }
}
