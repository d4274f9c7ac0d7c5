namespace SimpleSend.TabPages
{
    partial class ProjectOptionsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbLogging;
        private System.Windows.Forms.TextBox txtLogFileName;
        private System.Windows.Forms.Label lbLogFileName;
        private System.Windows.Forms.CheckBox chbOverwriteLogs;
        private System.Windows.Forms.CheckBox chbEnableLogging;
        private System.Windows.Forms.Button btnLogFileNameBrowse;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbLogging = new System.Windows.Forms.GroupBox();
            this.txtLogFileName = new System.Windows.Forms.TextBox();
            this.lbLogFileName = new System.Windows.Forms.Label();
            this.chbOverwriteLogs = new System.Windows.Forms.CheckBox();
            this.chbEnableLogging = new System.Windows.Forms.CheckBox();
            this.btnLogFileNameBrowse = new System.Windows.Forms.Button();
            this.gbLogging.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLogging
            // 
            this.gbLogging.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.gbLogging.Controls.Add( this.txtLogFileName );
            this.gbLogging.Controls.Add( this.lbLogFileName );
            this.gbLogging.Controls.Add( this.chbOverwriteLogs );
            this.gbLogging.Controls.Add( this.chbEnableLogging );
            this.gbLogging.Controls.Add( this.btnLogFileNameBrowse );
            this.gbLogging.Location = new System.Drawing.Point( 12, 12 );
            this.gbLogging.Name = "gbLogging";
            this.gbLogging.Padding = new System.Windows.Forms.Padding( 6 );
            this.gbLogging.Size = new System.Drawing.Size( 441, 110 );
            this.gbLogging.TabIndex = 0;
            this.gbLogging.TabStop = false;
            this.gbLogging.Text = "_Logging";
            // 
            // txtLogFileName
            // 
            this.txtLogFileName.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.txtLogFileName.Location = new System.Drawing.Point( 28, 58 );
            this.txtLogFileName.Name = "txtLogFileName";
            this.txtLogFileName.Size = new System.Drawing.Size( 338, 20 );
            this.txtLogFileName.TabIndex = 3;
            this.txtLogFileName.TextChanged += new System.EventHandler( this.MarkDirtyHandler );
            // 
            // lbLogFileName
            // 
            this.lbLogFileName.AutoSize = true;
            this.lbLogFileName.Location = new System.Drawing.Point( 25, 42 );
            this.lbLogFileName.Name = "lbLogFileName";
            this.lbLogFileName.Size = new System.Drawing.Size( 79, 13 );
            this.lbLogFileName.TabIndex = 2;
            this.lbLogFileName.Text = "_Log Filename:";
            // 
            // chbOverwriteLogs
            // 
            this.chbOverwriteLogs.AutoSize = true;
            this.chbOverwriteLogs.Location = new System.Drawing.Point( 28, 84 );
            this.chbOverwriteLogs.Name = "chbOverwriteLogs";
            this.chbOverwriteLogs.Size = new System.Drawing.Size( 153, 17 );
            this.chbOverwriteLogs.TabIndex = 5;
            this.chbOverwriteLogs.Text = "_Overwrite existing log files";
            this.chbOverwriteLogs.UseVisualStyleBackColor = true;
            this.chbOverwriteLogs.CheckedChanged += new System.EventHandler( this.MarkDirtyHandler );
            // 
            // chbEnableLogging
            // 
            this.chbEnableLogging.AutoSize = true;
            this.chbEnableLogging.Location = new System.Drawing.Point( 9, 22 );
            this.chbEnableLogging.Name = "chbEnableLogging";
            this.chbEnableLogging.Size = new System.Drawing.Size( 106, 17 );
            this.chbEnableLogging.TabIndex = 1;
            this.chbEnableLogging.Text = "_Enable Logging";
            this.chbEnableLogging.UseVisualStyleBackColor = true;
            this.chbEnableLogging.CheckedChanged += new System.EventHandler( this.chbEnableLogging_CheckedChanged );
            // 
            // btnLogFileNameBrowse
            // 
            this.btnLogFileNameBrowse.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btnLogFileNameBrowse.Location = new System.Drawing.Point( 372, 56 );
            this.btnLogFileNameBrowse.Name = "btnLogFileNameBrowse";
            this.btnLogFileNameBrowse.Size = new System.Drawing.Size( 60, 23 );
            this.btnLogFileNameBrowse.TabIndex = 4;
            this.btnLogFileNameBrowse.Text = "_...";
            this.btnLogFileNameBrowse.UseVisualStyleBackColor = true;
            this.btnLogFileNameBrowse.Click += new System.EventHandler( this.btnLogFileNameBrowse_Click );
            // 
            // ProjectOptionsControl
            // 
            this.Controls.Add( this.gbLogging );
            this.Name = "ProjectOptionsControl";
            this.Padding = new System.Windows.Forms.Padding( 9 );
            this.Size = new System.Drawing.Size( 465, 295 );
            this.gbLogging.ResumeLayout( false );
            this.gbLogging.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion
    }
}
