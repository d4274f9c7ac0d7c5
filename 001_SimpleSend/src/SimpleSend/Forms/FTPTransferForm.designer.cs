using SimpleShared;
using SimpleShared.Utils;

namespace SimpleSend.Forms
{
	partial class FTPTransferForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FTPTransferForm));
            this.scFTPTransfer = new System.Windows.Forms.SplitContainer();
            this.cboFTPTransferMode = new System.Windows.Forms.ComboBox();
            this.lblFtrTransferMode = new System.Windows.Forms.Label();
            this.chkEnableSsl = new System.Windows.Forms.CheckBox();
            this.txtPort = new SimpleSend.Controls.CNumericTextBox();
            this.lblTitleFtpSettings = new System.Windows.Forms.Label();
            this.btnCloseConnection = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblFtpMode = new System.Windows.Forms.Label();
            this.cboFTPMode = new System.Windows.Forms.ComboBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lblRemoteHost = new System.Windows.Forms.Label();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.lvBackground = new System.Windows.Forms.ListView();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.scSelectFolder = new System.Windows.Forms.SplitContainer();
            this.lblDirectory = new System.Windows.Forms.Label();
            this.txtDirectory = new System.Windows.Forms.TextBox();
            this.lblFtpBrowser = new System.Windows.Forms.Label();
            this.flvFTP = new SimpleShared.Utils.FolderListView();
            this.lblFtpLog = new System.Windows.Forms.Label();
            this.rtbFTPLog = new System.Windows.Forms.RichTextBox();
            this.lblTitleSelectFolder = new System.Windows.Forms.Label();
            this.lvFTP = new System.Windows.Forms.ListView();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tblDirectories = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitleAddDestination = new System.Windows.Forms.Label();
            this.lvDirectories = new System.Windows.Forms.ListView();
            this.btnRemoveDir = new System.Windows.Forms.Button();
            this.lblDestinationDirectories = new System.Windows.Forms.Label();
            this.btnAddDir = new System.Windows.Forms.Button();
            this.lvBackground3 = new System.Windows.Forms.ListView();
            this.tlpFileSets = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitleSelectFileSets = new System.Windows.Forms.Label();
            this.ctrlFileSet = new SimpleSend.Controls.FileSetControl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.scFTPTransfer.Panel1.SuspendLayout();
            this.scFTPTransfer.Panel2.SuspendLayout();
            this.scFTPTransfer.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.scSelectFolder.Panel1.SuspendLayout();
            this.scSelectFolder.Panel2.SuspendLayout();
            this.scSelectFolder.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tblDirectories.SuspendLayout();
            this.tlpFileSets.SuspendLayout();
            this.SuspendLayout();
            // 
            // scFTPTransfer
            // 
            this.scFTPTransfer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scFTPTransfer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scFTPTransfer.IsSplitterFixed = true;
            this.scFTPTransfer.Location = new System.Drawing.Point(0, 0);
            this.scFTPTransfer.Name = "scFTPTransfer";
            this.scFTPTransfer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scFTPTransfer.Panel1
            // 
            this.scFTPTransfer.Panel1.Controls.Add(this.cboFTPTransferMode);
            this.scFTPTransfer.Panel1.Controls.Add(this.lblFtrTransferMode);
            this.scFTPTransfer.Panel1.Controls.Add(this.chkEnableSsl);
            this.scFTPTransfer.Panel1.Controls.Add(this.txtPort);
            this.scFTPTransfer.Panel1.Controls.Add(this.lblTitleFtpSettings);
            this.scFTPTransfer.Panel1.Controls.Add(this.btnCloseConnection);
            this.scFTPTransfer.Panel1.Controls.Add(this.btnConnect);
            this.scFTPTransfer.Panel1.Controls.Add(this.lblFtpMode);
            this.scFTPTransfer.Panel1.Controls.Add(this.cboFTPMode);
            this.scFTPTransfer.Panel1.Controls.Add(this.lblPort);
            this.scFTPTransfer.Panel1.Controls.Add(this.lblPassword);
            this.scFTPTransfer.Panel1.Controls.Add(this.txtPassword);
            this.scFTPTransfer.Panel1.Controls.Add(this.lblUserName);
            this.scFTPTransfer.Panel1.Controls.Add(this.txtUserName);
            this.scFTPTransfer.Panel1.Controls.Add(this.lblRemoteHost);
            this.scFTPTransfer.Panel1.Controls.Add(this.txtHost);
            this.scFTPTransfer.Panel1.Controls.Add(this.lvBackground);
            // 
            // scFTPTransfer.Panel2
            // 
            this.scFTPTransfer.Panel2.Controls.Add(this.splitContainer1);
            this.scFTPTransfer.Size = new System.Drawing.Size(817, 547);
            this.scFTPTransfer.SplitterDistance = 122;
            this.scFTPTransfer.TabIndex = 0;
            // 
            // cboFTPTransferMode
            // 
            this.cboFTPTransferMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFTPTransferMode.FormattingEnabled = true;
            this.cboFTPTransferMode.Items.AddRange(new object[] {
            "_Auto",
            "_Ascii",
            "_Binary"});
            this.cboFTPTransferMode.Location = new System.Drawing.Point(434, 75);
            this.cboFTPTransferMode.Name = "cboFTPTransferMode";
            this.cboFTPTransferMode.Size = new System.Drawing.Size(121, 21);
            this.cboFTPTransferMode.TabIndex = 19;
            this.cboFTPTransferMode.SelectedIndexChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // lblFtrTransferMode
            // 
            this.lblFtrTransferMode.AutoSize = true;
            this.lblFtrTransferMode.Location = new System.Drawing.Point(431, 60);
            this.lblFtrTransferMode.Name = "lblFtrTransferMode";
            this.lblFtrTransferMode.Size = new System.Drawing.Size(108, 13);
            this.lblFtrTransferMode.TabIndex = 18;
            this.lblFtrTransferMode.Text = "_FTP Transfer Mode:";
            // 
            // chkEnableSsl
            // 
            this.chkEnableSsl.AutoSize = true;
            this.chkEnableSsl.Location = new System.Drawing.Point(15, 102);
            this.chkEnableSsl.Name = "chkEnableSsl";
            this.chkEnableSsl.Size = new System.Drawing.Size(248, 17);
            this.chkEnableSsl.TabIndex = 12;
            this.chkEnableSsl.Text = "_Use SSL when connecting to specified server";
            this.chkEnableSsl.UseVisualStyleBackColor = true;
            this.chkEnableSsl.CheckedChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(225, 36);
            this.txtPort.MaxLength = 5;
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(47, 20);
            this.txtPort.TabIndex = 3;
            this.txtPort.TextChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // lblTitleFtpSettings
            // 
            this.lblTitleFtpSettings.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitleFtpSettings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitleFtpSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleFtpSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitleFtpSettings.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitleFtpSettings.Location = new System.Drawing.Point(0, 0);
            this.lblTitleFtpSettings.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblTitleFtpSettings.Name = "lblTitleFtpSettings";
            this.lblTitleFtpSettings.Size = new System.Drawing.Size(817, 17);
            this.lblTitleFtpSettings.TabIndex = 17;
            this.lblTitleFtpSettings.Text = "_1. Enter FTP server settings";
            // 
            // btnCloseConnection
            // 
            this.btnCloseConnection.Enabled = false;
            this.btnCloseConnection.Location = new System.Drawing.Point(288, 73);
            this.btnCloseConnection.Name = "btnCloseConnection";
            this.btnCloseConnection.Size = new System.Drawing.Size(140, 23);
            this.btnCloseConnection.TabIndex = 11;
            this.btnCloseConnection.Text = "_Close Connection";
            this.btnCloseConnection.UseVisualStyleBackColor = true;
            this.btnCloseConnection.Click += new System.EventHandler(this.CloseConnectClick);
            // 
            // btnConnect
            // 
            this.btnConnect.Image = global::SimpleSend.Properties.Resources.Connect;
            this.btnConnect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnConnect.Location = new System.Drawing.Point(142, 73);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.btnConnect.Size = new System.Drawing.Size(140, 23);
            this.btnConnect.TabIndex = 10;
            this.btnConnect.Text = "_Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.ConnectClick);
            // 
            // lblFtpMode
            // 
            this.lblFtpMode.AutoSize = true;
            this.lblFtpMode.Location = new System.Drawing.Point(12, 59);
            this.lblFtpMode.Name = "lblFtpMode";
            this.lblFtpMode.Size = new System.Drawing.Size(66, 13);
            this.lblFtpMode.TabIndex = 8;
            this.lblFtpMode.Text = "_FTP Mode:";
            // 
            // cboFTPMode
            // 
            this.cboFTPMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFTPMode.FormattingEnabled = true;
            this.cboFTPMode.Items.AddRange(new object[] {
            "_Active",
            "_Passive"});
            this.cboFTPMode.Location = new System.Drawing.Point(15, 74);
            this.cboFTPMode.Name = "cboFTPMode";
            this.cboFTPMode.Size = new System.Drawing.Size(121, 21);
            this.cboFTPMode.TabIndex = 9;
            this.cboFTPMode.SelectedIndexChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(222, 20);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(35, 13);
            this.lblPort.TabIndex = 2;
            this.lblPort.Text = "_Port:";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(402, 20);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(62, 13);
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "_Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(405, 36);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(121, 20);
            this.txtPassword.TabIndex = 7;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(275, 20);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(69, 13);
            this.lblUserName.TabIndex = 4;
            this.lblUserName.Text = "_User Name:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(278, 36);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(121, 20);
            this.txtUserName.TabIndex = 5;
            this.txtUserName.TextChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // lblRemoteHost
            // 
            this.lblRemoteHost.AutoSize = true;
            this.lblRemoteHost.Location = new System.Drawing.Point(12, 20);
            this.lblRemoteHost.Name = "lblRemoteHost";
            this.lblRemoteHost.Size = new System.Drawing.Size(101, 13);
            this.lblRemoteHost.TabIndex = 0;
            this.lblRemoteHost.Text = "_FTP Remote Host:";
            // 
            // txtHost
            // 
            this.txtHost.Location = new System.Drawing.Point(15, 36);
            this.txtHost.Name = "txtHost";
            this.txtHost.Size = new System.Drawing.Size(204, 20);
            this.txtHost.TabIndex = 1;
            this.txtHost.TextChanged += new System.EventHandler(this.MarkDirtyHandler);
            // 
            // lvBackground
            // 
            this.lvBackground.BackColor = System.Drawing.SystemColors.Control;
            this.lvBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBackground.Location = new System.Drawing.Point(0, 0);
            this.lvBackground.MultiSelect = false;
            this.lvBackground.Name = "lvBackground";
            this.lvBackground.Size = new System.Drawing.Size(817, 122);
            this.lvBackground.TabIndex = 12;
            this.lvBackground.UseCompatibleStateImageBehavior = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.scSelectFolder);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitleSelectFolder);
            this.splitContainer1.Panel1.Controls.Add(this.lvFTP);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(817, 421);
            this.splitContainer1.SplitterDistance = 272;
            this.splitContainer1.TabIndex = 0;
            // 
            // scSelectFolder
            // 
            this.scSelectFolder.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scSelectFolder.IsSplitterFixed = true;
            this.scSelectFolder.Location = new System.Drawing.Point(26, 34);
            this.scSelectFolder.Name = "scSelectFolder";
            this.scSelectFolder.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scSelectFolder.Panel1
            // 
            this.scSelectFolder.Panel1.Controls.Add(this.lblDirectory);
            this.scSelectFolder.Panel1.Controls.Add(this.txtDirectory);
            this.scSelectFolder.Panel1.Controls.Add(this.lblFtpBrowser);
            this.scSelectFolder.Panel1.Controls.Add(this.flvFTP);
            this.scSelectFolder.Panel1MinSize = 150;
            // 
            // scSelectFolder.Panel2
            // 
            this.scSelectFolder.Panel2.Controls.Add(this.lblFtpLog);
            this.scSelectFolder.Panel2.Controls.Add(this.rtbFTPLog);
            this.scSelectFolder.Panel2MinSize = 80;
            this.scSelectFolder.Size = new System.Drawing.Size(218, 380);
            this.scSelectFolder.SplitterDistance = 296;
            this.scSelectFolder.TabIndex = 19;
            // 
            // lblDirectory
            // 
            this.lblDirectory.AutoSize = true;
            this.lblDirectory.Location = new System.Drawing.Point(9, 0);
            this.lblDirectory.Name = "lblDirectory";
            this.lblDirectory.Size = new System.Drawing.Size(58, 13);
            this.lblDirectory.TabIndex = 12;
            this.lblDirectory.Text = "_Directory:";
            // 
            // txtDirectory
            // 
            this.txtDirectory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDirectory.Location = new System.Drawing.Point(12, 16);
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.Size = new System.Drawing.Size(191, 20);
            this.txtDirectory.TabIndex = 13;
            // 
            // lblFtpBrowser
            // 
            this.lblFtpBrowser.AutoSize = true;
            this.lblFtpBrowser.Location = new System.Drawing.Point(9, 39);
            this.lblFtpBrowser.Name = "lblFtpBrowser";
            this.lblFtpBrowser.Size = new System.Drawing.Size(77, 13);
            this.lblFtpBrowser.TabIndex = 14;
            this.lblFtpBrowser.Text = "_FTP Browser:";
            // 
            // flvFTP
            // 
            this.flvFTP.AbsolutePath = null;
            this.flvFTP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flvFTP.Browser = null;
            this.flvFTP.Location = new System.Drawing.Point(12, 55);
            this.flvFTP.MultiSelect = false;
            this.flvFTP.Name = "flvFTP";
            this.flvFTP.Size = new System.Drawing.Size(191, 238);
            this.flvFTP.TabIndex = 15;
            this.flvFTP.UseCompatibleStateImageBehavior = false;
            this.flvFTP.View = System.Windows.Forms.View.Details;
            this.flvFTP.PopulateViewCompleted += new System.EventHandler<SimpleShared.Utils.PopulateViewCompletedEventArgs>(this.FtpFolderListPopulated);
            // 
            // lblFtpLog
            // 
            this.lblFtpLog.AutoSize = true;
            this.lblFtpLog.Location = new System.Drawing.Point(9, 0);
            this.lblFtpLog.Name = "lblFtpLog";
            this.lblFtpLog.Size = new System.Drawing.Size(57, 13);
            this.lblFtpLog.TabIndex = 16;
            this.lblFtpLog.Text = "_FTP Log:";
            // 
            // rtbFTPLog
            // 
            this.rtbFTPLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbFTPLog.BackColor = System.Drawing.SystemColors.Window;
            this.rtbFTPLog.DetectUrls = false;
            this.rtbFTPLog.Location = new System.Drawing.Point(12, 16);
            this.rtbFTPLog.Name = "rtbFTPLog";
            this.rtbFTPLog.ReadOnly = true;
            this.rtbFTPLog.Size = new System.Drawing.Size(191, 58);
            this.rtbFTPLog.TabIndex = 17;
            this.rtbFTPLog.Text = "";
            // 
            // lblTitleSelectFolder
            // 
            this.lblTitleSelectFolder.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitleSelectFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitleSelectFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleSelectFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitleSelectFolder.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitleSelectFolder.Location = new System.Drawing.Point(0, 0);
            this.lblTitleSelectFolder.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblTitleSelectFolder.Name = "lblTitleSelectFolder";
            this.lblTitleSelectFolder.Size = new System.Drawing.Size(272, 17);
            this.lblTitleSelectFolder.TabIndex = 18;
            this.lblTitleSelectFolder.Text = "_2. Select or enter folder";
            // 
            // lvFTP
            // 
            this.lvFTP.BackColor = System.Drawing.SystemColors.Control;
            this.lvFTP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvFTP.Location = new System.Drawing.Point(0, 0);
            this.lvFTP.MultiSelect = false;
            this.lvFTP.Name = "lvFTP";
            this.lvFTP.Size = new System.Drawing.Size(272, 421);
            this.lvFTP.TabIndex = 13;
            this.lvFTP.UseCompatibleStateImageBehavior = false;
            this.lvFTP.Resize += new System.EventHandler(this.lvFTP_Resize);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tblDirectories);
            this.splitContainer2.Panel1.Controls.Add(this.lvBackground3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tlpFileSets);
            this.splitContainer2.Size = new System.Drawing.Size(541, 421);
            this.splitContainer2.SplitterDistance = 269;
            this.splitContainer2.TabIndex = 0;
            // 
            // tblDirectories
            // 
            this.tblDirectories.ColumnCount = 1;
            this.tblDirectories.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDirectories.Controls.Add(this.lblTitleAddDestination, 0, 0);
            this.tblDirectories.Controls.Add(this.lvDirectories, 0, 4);
            this.tblDirectories.Controls.Add(this.btnRemoveDir, 0, 2);
            this.tblDirectories.Controls.Add(this.lblDestinationDirectories, 0, 3);
            this.tblDirectories.Controls.Add(this.btnAddDir, 0, 1);
            this.tblDirectories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDirectories.Location = new System.Drawing.Point(0, 0);
            this.tblDirectories.Name = "tblDirectories";
            this.tblDirectories.RowCount = 5;
            this.tblDirectories.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblDirectories.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblDirectories.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblDirectories.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblDirectories.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDirectories.Size = new System.Drawing.Size(269, 421);
            this.tblDirectories.TabIndex = 23;
            // 
            // lblTitleAddDestination
            // 
            this.lblTitleAddDestination.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitleAddDestination.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitleAddDestination.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleAddDestination.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitleAddDestination.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitleAddDestination.Location = new System.Drawing.Point(3, 0);
            this.lblTitleAddDestination.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblTitleAddDestination.Name = "lblTitleAddDestination";
            this.lblTitleAddDestination.Size = new System.Drawing.Size(263, 17);
            this.lblTitleAddDestination.TabIndex = 22;
            this.lblTitleAddDestination.Text = "_3. Add and select destination";
            // 
            // lvDirectories
            // 
            this.lvDirectories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvDirectories.FullRowSelect = true;
            this.lvDirectories.HideSelection = false;
            this.lvDirectories.Location = new System.Drawing.Point(3, 103);
            this.lvDirectories.MultiSelect = false;
            this.lvDirectories.Name = "lvDirectories";
            this.lvDirectories.Size = new System.Drawing.Size(263, 315);
            this.lvDirectories.TabIndex = 21;
            this.lvDirectories.UseCompatibleStateImageBehavior = false;
            this.lvDirectories.View = System.Windows.Forms.View.List;
            this.lvDirectories.SelectedIndexChanged += new System.EventHandler(this.DirectorySelectedIndexChanged);
            // 
            // btnRemoveDir
            // 
            this.btnRemoveDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveDir.Location = new System.Drawing.Point(3, 53);
            this.btnRemoveDir.Name = "btnRemoveDir";
            this.btnRemoveDir.Size = new System.Drawing.Size(263, 23);
            this.btnRemoveDir.TabIndex = 19;
            this.btnRemoveDir.Text = "_Remove Directory";
            this.btnRemoveDir.UseVisualStyleBackColor = true;
            this.btnRemoveDir.Click += new System.EventHandler(this.RemoveDirectoryClick);
            // 
            // lblDestinationDirectories
            // 
            this.lblDestinationDirectories.AutoSize = true;
            this.lblDestinationDirectories.Location = new System.Drawing.Point(3, 83);
            this.lblDestinationDirectories.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblDestinationDirectories.Name = "lblDestinationDirectories";
            this.lblDestinationDirectories.Size = new System.Drawing.Size(120, 13);
            this.lblDestinationDirectories.TabIndex = 20;
            this.lblDestinationDirectories.Text = "_Destination directories:";
            // 
            // btnAddDir
            // 
            this.btnAddDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddDir.Location = new System.Drawing.Point(3, 23);
            this.btnAddDir.Name = "btnAddDir";
            this.btnAddDir.Size = new System.Drawing.Size(263, 23);
            this.btnAddDir.TabIndex = 18;
            this.btnAddDir.Text = "_Add Directory";
            this.btnAddDir.UseVisualStyleBackColor = true;
            this.btnAddDir.Click += new System.EventHandler(this.AddDirectoryClick);
            // 
            // lvBackground3
            // 
            this.lvBackground3.BackColor = System.Drawing.SystemColors.Control;
            this.lvBackground3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvBackground3.Location = new System.Drawing.Point(0, 0);
            this.lvBackground3.MultiSelect = false;
            this.lvBackground3.Name = "lvBackground3";
            this.lvBackground3.Size = new System.Drawing.Size(269, 421);
            this.lvBackground3.TabIndex = 22;
            this.lvBackground3.UseCompatibleStateImageBehavior = false;
            // 
            // tlpFileSets
            // 
            this.tlpFileSets.ColumnCount = 1;
            this.tlpFileSets.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFileSets.Controls.Add(this.lblTitleSelectFileSets, 0, 0);
            this.tlpFileSets.Controls.Add(this.ctrlFileSet, 0, 1);
            this.tlpFileSets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFileSets.Location = new System.Drawing.Point(0, 0);
            this.tlpFileSets.Name = "tlpFileSets";
            this.tlpFileSets.RowCount = 2;
            this.tlpFileSets.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFileSets.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFileSets.Size = new System.Drawing.Size(268, 421);
            this.tlpFileSets.TabIndex = 23;
            // 
            // lblTitleSelectFileSets
            // 
            this.lblTitleSelectFileSets.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblTitleSelectFileSets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitleSelectFileSets.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitleSelectFileSets.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblTitleSelectFileSets.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTitleSelectFileSets.Location = new System.Drawing.Point(3, 0);
            this.lblTitleSelectFileSets.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblTitleSelectFileSets.Name = "lblTitleSelectFileSets";
            this.lblTitleSelectFileSets.Size = new System.Drawing.Size(262, 17);
            this.lblTitleSelectFileSets.TabIndex = 23;
            this.lblTitleSelectFileSets.Text = "_4. Select File Set(s) for selected destination";
            // 
            // ctrlFileSet
            // 
            this.ctrlFileSet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctrlFileSet.CurrentFileSets = ((System.Collections.Generic.List<string>)(resources.GetObject("ctrlFileSet.CurrentFileSets")));
            this.ctrlFileSet.Directories = null;
            this.ctrlFileSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlFileSet.ListCaption = "FileSetControl_FilesetToTransfer";
            this.ctrlFileSet.Location = new System.Drawing.Point(3, 23);
            this.ctrlFileSet.Name = "ctrlFileSet";
            this.ctrlFileSet.Size = new System.Drawing.Size(262, 395);
            this.ctrlFileSet.TabIndex = 22;
            this.ctrlFileSet.ItemAdded += new SimpleSend.Controls.FileSetControl.ItemAddedHandler(this.ctrlFileSet_ItemAdded);
            this.ctrlFileSet.ItemRemoved += new SimpleSend.Controls.FileSetControl.ItemRemovedHandler(this.ctrlFileSet_ItemRemoved);
            // 
            // FTPTransferForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 547);
            this.Controls.Add(this.scFTPTransfer);
            this.Name = "FTPTransferForm";
            this.Text = "FTPTransferForm";
            this.scFTPTransfer.Panel1.ResumeLayout(false);
            this.scFTPTransfer.Panel1.PerformLayout();
            this.scFTPTransfer.Panel2.ResumeLayout(false);
            this.scFTPTransfer.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.scSelectFolder.Panel1.ResumeLayout(false);
            this.scSelectFolder.Panel1.PerformLayout();
            this.scSelectFolder.Panel2.ResumeLayout(false);
            this.scSelectFolder.Panel2.PerformLayout();
            this.scSelectFolder.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tblDirectories.ResumeLayout(false);
            this.tblDirectories.PerformLayout();
            this.tlpFileSets.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.SplitContainer scFTPTransfer;
        private System.Windows.Forms.Label lblRemoteHost;
        private System.Windows.Forms.TextBox txtHost;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblFtpMode;
        private System.Windows.Forms.ComboBox cboFTPMode;
        private System.Windows.Forms.Button btnCloseConnection;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.ListView lvBackground;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblDirectory;
        private System.Windows.Forms.TextBox txtDirectory;
        private System.Windows.Forms.ListView lvFTP;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label lblFtpBrowser;
        private System.Windows.Forms.Button btnRemoveDir;
        private System.Windows.Forms.Button btnAddDir;
        private System.Windows.Forms.Label lblDestinationDirectories;
        private System.Windows.Forms.ListView lvDirectories;
        private System.Windows.Forms.ListView lvBackground3;
        private System.Windows.Forms.Label lblFtpLog;

        private FolderListView flvFTP;
        private Controls.FileSetControl ctrlFileSet;
        private System.Windows.Forms.RichTextBox rtbFTPLog;
        private System.Windows.Forms.TableLayoutPanel tblDirectories;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblTitleFtpSettings;
        private System.Windows.Forms.Label lblTitleSelectFolder;
        private System.Windows.Forms.Label lblTitleAddDestination;
        private System.Windows.Forms.TableLayoutPanel tlpFileSets;
        private System.Windows.Forms.Label lblTitleSelectFileSets;
        private Controls.CNumericTextBox txtPort;
        private System.Windows.Forms.SplitContainer scSelectFolder;
        private System.Windows.Forms.CheckBox chkEnableSsl;
        private System.Windows.Forms.ComboBox cboFTPTransferMode;
        private System.Windows.Forms.Label lblFtrTransferMode;
	}
}
