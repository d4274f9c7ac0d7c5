/*
 * A WinForms options page for email transfer. It loads a CEMailTransferOptions object into two
 * checkboxes and an index-file text box, tracks user edits in a dirty flag, and writes the values
 * back on request. SetOptions must run before UpdateOptions, because UpdateOptions writes into the
 * object that SetOptions stored. Every edit handler calls MarkDirty, and StateChanged fires only
 * when the dirty flag actually flips. VerifyOptions checks the index file name only while the text
 * box is enabled, which follows the match-and-merge checkbox.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SimpleSend.BLL;
using SimpleSend.Forms;
using SimpleSend.Utils;
using SimpleShared.Utils;

namespace SimpleSend.TabPages
{
	/// <summary>
	/// User control to set options for email transfer.
	/// </summary>
	public class EMailTransferOptionsControl : UserControl, IOptionsControl, IDirty, ILocalizableForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox grMatchAndMerge;
		private System.Windows.Forms.Button btnViewIndexFile;
		private System.Windows.Forms.TextBox txtIndexFileName;
		private System.Windows.Forms.Button btnBrowseIndexFileName;
		private System.Windows.Forms.Label lbIndexFileName;
		private System.Windows.Forms.CheckBox chbEnableMatchAndMerge;
		private System.Windows.Forms.GroupBox gbPrepareOrSend;
		private System.Windows.Forms.CheckBox chbPrepareEmails;

		/// <summary>
		/// Holds the object passed to SetOptions and stays null until then, so UpdateOptions needs
		/// SetOptions called first.
		/// </summary>
		private SimpleSend.BLL.CEMailTransferOptions options;
		private bool m_isDirty;

		public EMailTransferOptionsControl()
		{
			InitializeComponent();
			// Right after InitializeComponent the text box is empty and the checkbox is unchecked,
			// so this leaves the view button disabled.
			EnableViewINdexFileButton();
			Localize();
		}

		#region Static functions

		/// <summary>
		/// Returns the chosen path, or string.Empty when the dialog is cancelled; callers test for
		/// Empty, not null.
		/// </summary>
		public static string BrowseIndexFile()
		{
			using (OpenFileDialog dlg = new OpenFileDialog())
			{
				dlg.Filter = string.Format("{0} (*.idx)|*.idx|{1} (*.*)|*.*",
					Localizer.GetString("FileSetControl_IndexFiles"),
					Localizer.GetString("MainForm_AllFiles"));
				// Puts the process's current directory back after the dialog closes.
				dlg.RestoreDirectory = true;
				if (dlg.ShowDialog() != DialogResult.OK)
					return string.Empty;
				return dlg.FileName;
			}
		}

		public static void OpenIndexFile(string sIndexFile)
		{
			// The name goes through StringHelper.ReplaceSimpleIndexFolders before the existence
			// check, so the path opened in Notepad can differ from the text shown.
			sIndexFile = StringHelper.ReplaceSimpleIndexFolders(sIndexFile);
			if (File.Exists(sIndexFile))
			{
				Process.Start("notepad.exe", sIndexFile);
				return;
			}
			MessageBoxProcessor.Show("EMailTransferOptionsControl_IndexFileNotFound");
		}

		#endregion Static functions

		#region Dirty

		public bool IsDirty
		{
			get { return m_isDirty; }
		}

		public void MarkDirty()
		{
			SetDirtyFlagState(true);
		}

		public void ResetDirty()
		{
			SetDirtyFlagState(false);
		}

		/// <summary>
		/// Raises StateChanged only on a real transition; calling MarkDirty twice in a row fires it
		/// once.
		/// </summary>
		private void SetDirtyFlagState(bool isDirty)
		{
			bool oldDirty = m_isDirty;
			m_isDirty = isDirty;
			if (oldDirty != m_isDirty) OnStateChanged(EventArgs.Empty);
		}
		#endregion Dirty

		#region ControlLogic
		private void EnableViewINdexFileButton()
		{
			// Requires both a non-empty name and match and merge being checked; whitespace-only
			// text still counts as non-empty.
			btnViewIndexFile.Enabled =
				txtIndexFileName.Text != string.Empty &&
				chbEnableMatchAndMerge.Checked;
		}
		#endregion ControlLogic
		#region GUI logic

		private void chbPrepareEmails_CheckedChanged(object sender, EventArgs e)
		{
			MarkDirty();
		}

		private void MatchAndMergeCheckedChanged(object sender, System.EventArgs e)
		{
			lbIndexFileName.Enabled = chbEnableMatchAndMerge.Checked;
			txtIndexFileName.Enabled = chbEnableMatchAndMerge.Checked;
			btnBrowseIndexFileName.Enabled = chbEnableMatchAndMerge.Checked;
			// This is corrected on the next line, so an empty name keeps the view button disabled
			// even when the box is checked.
			btnViewIndexFile.Enabled = chbEnableMatchAndMerge.Checked;
			EnableViewINdexFileButton();
			MarkDirty();
		}

		private void BrowseIndexFileNameClick(object sender, System.EventArgs e)
		{
			string fileName = BrowseIndexFile();
			// Cancelling leaves the existing name untouched; a chosen name fires
			// txtIndexFileName_TextChanged, which marks the control dirty.
			if (fileName != string.Empty)
				txtIndexFileName.Text = fileName;
		}

		private void btnViewIndexFile_Click(object sender, System.EventArgs e)
		{
			OpenIndexFile(txtIndexFileName.Text);
		}

		private void txtIndexFileName_TextChanged(object sender, System.EventArgs e)
		{
			EnableViewINdexFileButton();
			MarkDirty();
		}
		#endregion GUI logic

		#region Localize
		/// <summary>Localize control</summary>
		public void Localize()
		{
			grMatchAndMerge.Text = Localizer.GetString("EMailTransferOptionsControl_MatchMerge");
			btnViewIndexFile.Text = Localizer.GetString("EMailTransferOptionsControl_ViewIndexFile");
			btnBrowseIndexFileName.Text = Localizer.GetString("Common_3Points");
			lbIndexFileName.Text = Localizer.GetString("EMailTransferOptionsControl_IndexFilename");
			chbEnableMatchAndMerge.Text = Localizer.GetString("EMailTransferOptionsControl_Enablematchandmerge");

			gbPrepareOrSend.Text = Localizer.GetString("EMailTransferOptionsControl_PrepareOrSendEmail");
			chbPrepareEmails.Text = Localizer.GetString("EMailTransferOptionsControl_PrepareEmails");
		}
		#endregion Localize

		#region StateChanged
		public event SimpleSend.BLL.StateChangedHandler StateChanged;
		protected virtual void OnStateChanged (EventArgs e)
		{
			if ( StateChanged != null )
				StateChanged (this, e);
		}
		#endregion StateChanged

		#region Options

		// Using the options business object
		public void SetOptions(SimpleSend.BLL.COptionsObject obj)
		{
			// The assignments below fire the CheckedChanged and TextChanged handlers, which mark
			// the control dirty; restoring the saved flag afterwards keeps loading from counting
			// as an edit. StateChanged can still fire twice, first turning dirty on and then off.
			bool old = m_isDirty;
			this.options = (SimpleSend.BLL.CEMailTransferOptions)obj;
			this.chbEnableMatchAndMerge.Checked = options.EnableMatchAndMerge;
			this.txtIndexFileName.Text = options.IndexFileName;
			this.chbPrepareEmails.Checked = options.PrepareEMails;
			// Called directly because CheckedChanged does not fire when the loaded value equals
			// the current one, and the enabled states would otherwise stay as they were.
			MatchAndMergeCheckedChanged( this, null );
			SetDirtyFlagState( old );
		}
		public void SetBusinessObject(SimpleSend.BLL.CBusinessObject bizObj) {}

		public void UpdateOptions()
		{
			options.EnableMatchAndMerge = this.chbEnableMatchAndMerge.Checked;
			options.IndexFileName = this.txtIndexFileName.Text;
			options.PrepareEMails = this.chbPrepareEmails.Checked;
			// After the write-back the control matches its options object, so it is no longer
			// dirty.
			ResetDirty();
		}

		/// <summary>Verify the options; checks whether an index file name
		/// is entered and valid when match and merge is enabled.</summary>
		/// <exception cref="ApplicationException">If the settings are invalid.</exception>
		public void VerifyOptions()
		{
			// The text box's enabled state stands for match and merge being on; when it is off,
			// any name passes, even an empty one.
			if ( txtIndexFileName.Enabled )
			{
				if ( string.IsNullOrEmpty( txtIndexFileName.Text ) )
				{
					// The first failing check throws, so an empty name never reaches
					// PathUtils.IsValidFileName.
					throw new ApplicationException( Localizer.GetString( "EMailTransferOptionsControl_SelectIndexFile" ) );
				}
				if ( !PathUtils.IsValidFileName( txtIndexFileName.Text ) )
				{
					throw new ApplicationException( Localizer.GetString( "EMailTransferOptionsControl_EnteredIndexFilenameIsNotValid" ) );
				}
			}
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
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
			this.grMatchAndMerge = new System.Windows.Forms.GroupBox();
			this.btnViewIndexFile = new System.Windows.Forms.Button();
			this.txtIndexFileName = new System.Windows.Forms.TextBox();
			this.btnBrowseIndexFileName = new System.Windows.Forms.Button();
			this.lbIndexFileName = new System.Windows.Forms.Label();
			this.chbEnableMatchAndMerge = new System.Windows.Forms.CheckBox();
			this.gbPrepareOrSend = new System.Windows.Forms.GroupBox();
			this.chbPrepareEmails = new System.Windows.Forms.CheckBox();
			this.grMatchAndMerge.SuspendLayout();
			this.gbPrepareOrSend.SuspendLayout();
			this.SuspendLayout();
			// 
			// grMatchAndMerge
			// 
			this.grMatchAndMerge.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.grMatchAndMerge.Controls.Add(this.btnViewIndexFile);
			this.grMatchAndMerge.Controls.Add(this.txtIndexFileName);
			this.grMatchAndMerge.Controls.Add(this.btnBrowseIndexFileName);
			this.grMatchAndMerge.Controls.Add(this.lbIndexFileName);
			this.grMatchAndMerge.Controls.Add(this.chbEnableMatchAndMerge);
			this.grMatchAndMerge.Location = new System.Drawing.Point(12, 12);
			this.grMatchAndMerge.Name = "grMatchAndMerge";
			this.grMatchAndMerge.Padding = new System.Windows.Forms.Padding(6);
			this.grMatchAndMerge.Size = new System.Drawing.Size(441, 116);
			this.grMatchAndMerge.TabIndex = 0;
			this.grMatchAndMerge.TabStop = false;
			this.grMatchAndMerge.Text = "_Match and Merge Index File";
			// 
			// btnViewIndexFile
			// 
			this.btnViewIndexFile.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnViewIndexFile.Location = new System.Drawing.Point(215, 84);
			this.btnViewIndexFile.Name = "btnViewIndexFile";
			this.btnViewIndexFile.Size = new System.Drawing.Size(217, 23);
			this.btnViewIndexFile.TabIndex = 4;
			this.btnViewIndexFile.Text = "_View Index File";
			this.btnViewIndexFile.UseVisualStyleBackColor = true;
			this.btnViewIndexFile.Click += new System.EventHandler(this.btnViewIndexFile_Click);
			// 
			// txtIndexFileName
			// 
			this.txtIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtIndexFileName.Location = new System.Drawing.Point(28, 58);
			this.txtIndexFileName.Name = "txtIndexFileName";
			this.txtIndexFileName.Size = new System.Drawing.Size(338, 20);
			this.txtIndexFileName.TabIndex = 2;
			this.txtIndexFileName.TextChanged += new System.EventHandler(this.txtIndexFileName_TextChanged);
			// 
			// btnBrowseIndexFileName
			// 
			this.btnBrowseIndexFileName.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowseIndexFileName.Location = new System.Drawing.Point(372, 56);
			this.btnBrowseIndexFileName.Name = "btnBrowseIndexFileName";
			this.btnBrowseIndexFileName.Size = new System.Drawing.Size(60, 23);
			this.btnBrowseIndexFileName.TabIndex = 3;
			this.btnBrowseIndexFileName.Text = "_...";
			this.btnBrowseIndexFileName.UseVisualStyleBackColor = true;
			this.btnBrowseIndexFileName.Click += new System.EventHandler(this.BrowseIndexFileNameClick);
			// 
			// lbIndexFileName
			// 
			this.lbIndexFileName.AutoSize = true;
			this.lbIndexFileName.Location = new System.Drawing.Point(25, 42);
			this.lbIndexFileName.Name = "lbIndexFileName";
			this.lbIndexFileName.Size = new System.Drawing.Size(87, 13);
			this.lbIndexFileName.TabIndex = 1;
			this.lbIndexFileName.Text = "_Index Filename:";
			// 
			// chbEnableMatchAndMerge
			// 
			this.chbEnableMatchAndMerge.AutoSize = true;
			this.chbEnableMatchAndMerge.Location = new System.Drawing.Point(9, 22);
			this.chbEnableMatchAndMerge.Name = "chbEnableMatchAndMerge";
			this.chbEnableMatchAndMerge.Size = new System.Drawing.Size(217, 17);
			this.chbEnableMatchAndMerge.TabIndex = 0;
			this.chbEnableMatchAndMerge.Text = "_Enable match and merge from index file";
			this.chbEnableMatchAndMerge.UseVisualStyleBackColor = true;
			this.chbEnableMatchAndMerge.CheckedChanged += new System.EventHandler(this.MatchAndMergeCheckedChanged);
			// 
			// gbPrepareOrSend
			// 
			this.gbPrepareOrSend.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.gbPrepareOrSend.Controls.Add(this.chbPrepareEmails);
			this.gbPrepareOrSend.Location = new System.Drawing.Point(12, 134);
			this.gbPrepareOrSend.Name = "gbPrepareOrSend";
			this.gbPrepareOrSend.Padding = new System.Windows.Forms.Padding(6);
			this.gbPrepareOrSend.Size = new System.Drawing.Size(441, 48);
			this.gbPrepareOrSend.TabIndex = 1;
			this.gbPrepareOrSend.TabStop = false;
			this.gbPrepareOrSend.Text = "_Prepare or Send Email";
			// 
			// chbPrepareEmails
			// 
			this.chbPrepareEmails.AutoSize = true;
			this.chbPrepareEmails.Location = new System.Drawing.Point(9, 22);
			this.chbPrepareEmails.Name = "chbPrepareEmails";
			this.chbPrepareEmails.Size = new System.Drawing.Size(254, 17);
			this.chbPrepareEmails.TabIndex = 5;
			this.chbPrepareEmails.Text = "_Prepare emails to be sent but do not send them";
			this.chbPrepareEmails.UseVisualStyleBackColor = true;
			this.chbPrepareEmails.CheckedChanged += new System.EventHandler(this.chbPrepareEmails_CheckedChanged);
			// 
			// EMailTransferOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbPrepareOrSend);
			this.Controls.Add(this.grMatchAndMerge);
			this.Name = "EMailTransferOptionsControl";
			this.Padding = new System.Windows.Forms.Padding(9);
			this.Size = new System.Drawing.Size(465, 295);
			this.grMatchAndMerge.ResumeLayout(false);
			this.grMatchAndMerge.PerformLayout();
			this.gbPrepareOrSend.ResumeLayout(false);
			this.gbPrepareOrSend.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
